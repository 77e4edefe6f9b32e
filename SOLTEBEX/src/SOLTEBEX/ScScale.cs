using System.IO.Ports;

namespace SOLTEBEX
{
    /// <summary>
    /// The active scale: its driver (a SOLTEBEX.ScaleInfo of its DLL) and the port it is joined to.
    /// </summary>
    public class ScScale
    {
        public scaleDll Dll;
        public object Driver;
        SerialPort port;

        public ScScale(scaleDll dll, object driver, SerialPort port)
        {
            Dll = dll;
            Driver = driver;
            this.port = port;
        }

        /// <summary>Sends the setting value to the scale's port; false when the port is not open.</summary>
        public bool setScale(ScSession session, string value)
        {
            if (port == null || !port.IsOpen)
                return false;
            port.Write(value);
            return true;
        }
    }
}
