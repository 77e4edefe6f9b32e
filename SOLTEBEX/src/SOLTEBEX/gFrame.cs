using System.IO.Ports;
using MITEZA_GLOBALS_001;

namespace SOLTEBEX
{
    /// <summary>
    /// The frame's data: the current session and its measuring state, the weighing block's data and the port helpers.
    /// </summary>
    public static class gFrame
    {
        public class Status
        {
            public bool autoRefresh, initding, jumpToThePresent, listAddOnSingleValues, specialDisplayFlags;
            public int jumpToThePresentCounter, monitorTabOrder;
        }

        public static ScSession sc_meas;
        public static bool sc_meas_now;
        public static ScValues sc_tara;
        public static bool sc_drawing_mode;
        public static bool sc_search_now;
        public static bool sc_subFolder;
        public static bool sc_tab_refresh;
        public static FormElement sc_data = new FormElement();
        public static Status sc_status = new Status();
        public static string sparr = "";

        /// <summary>Opens the port if it is closed; false when it can't be opened.</summary>
        public static bool Machine_Port_open(SerialPort port)
        {
            try
            {
                if (!port.IsOpen)
                    port.Open();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>Closes the port; with cutControlChars what is still unread is dropped first.</summary>
        public static void Machine_Port_close(SerialPort port, bool cutControlChars)
        {
            if (!port.IsOpen)
                return;
            if (cutControlChars)
                port.DiscardInBuffer();
            port.Close();
        }
    }
}
