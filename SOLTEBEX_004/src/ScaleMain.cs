using System;
using System.Collections.Generic;
using System.Globalization;
namespace SOLTEBEX
{
    /// <summary>
    /// Base for scale plug-ins. Every capability check answers false and every command getter
    /// returns null until a subclass overrides it, so a null command means the scale does not offer
    /// it.
    /// </summary>
    public abstract class ScaleMain
    {

        public string description;
        private string _guid;

        /// <summary>
        /// Static helper shared by the parsers; returns the value in the reading's own unit, with
        /// no conversion.
        /// </summary>
        public static double ConvertFromString(string d)
        {
            d = d.Replace(" ", string.Empty);
            try
            {
                // Spaces are stripped and every dot becomes a comma before parsing with the de-DE
                // culture, so both "12.5" and "12,5" read as 12.5. A group separator is lost:
                // "1.234,5" becomes "1,234,5", which does not parse.
                return System.Convert.ToDouble(d.Replace(".", ","), CultureInfo.GetCultureInfo("de-DE"));
            }
            catch
            {
                // Any parse error, including a null or empty input, surfaces as a plain Exception
                // and the original exception is dropped, so callers can only catch Exception.
                throw new Exception("Parsing failed");
            }
        }

        public string _B15731220C7A4FBE934812E35E2A0A12()
        {
            return description;
        }

        public string _366000CFEF1C480AA45705B717805CC1()
        {
            return _guid;
        }
        public void SetDescription(string s)
        {
            description = s;
        }
        public void SetGUID(string s)
        {
            _guid = s;
        }


        /*****************************ABSTRACT METHODS*******************************/
        /// <summary>
        /// Return the parsed data for RETRIEVE DATA method: <br />
        /// ret[0] = values (List&lt;double&gt;) -  (N&lt;WxxW&gt;) <br />
        /// ret[1] = timestamp (List&lt;DateTime&gt;) <br />
        /// ret[2] = units (List&lt;string&gt;) <br />
        /// </summary>
        /// <param name="data"></param>
        /// <returns>object array wich contains (List&lt;double&gt;) +  (List&lt;DateTime&gt;) + (List&lt;string&gt;) </returns>
        public virtual object[] _74DEEE3589B443DB867ECEAB28501D01(List<string> data) 
        {
            // The base gives null rather than an empty result, so a caller must check for null
            // when a scale does not override the decode method.
            return null;
        }

        /// <summary>
        /// This methods detect if there is SWITCH MEASURE UNIT available
        /// </summary>
        /// <returns></returns>
        public virtual bool GeneralCanSwitchUnitMeasure() { return false; }

        /// <summary>
        /// This methods detect if there is SWITCH TORQUE UNIT available
        /// </summary>
        /// <returns></returns>
        public virtual bool GeneralCanSwitchTorqueMeasure() { return false; }

        /// <summary>
        /// This methods detect if there is ZERO available
        /// </summary>
        /// <returns></returns>
        public virtual bool GeneralCanZero() { return false; }

        /// <summary>
        /// This methods detect if there is TARE available
        /// </summary>
        /// <returns></returns>
        public virtual bool GeneralCanTare() { return false; }

        /// <summary>
        /// This methods detect if there is PRINT available
        /// </summary>
        /// <returns></returns>
        public virtual bool GeneralCanPrint() { return false; }

        /// <summary>
        /// This methods detect if there is RETRIEVE DATA available
        /// </summary>
        /// <returns></returns>
        public virtual bool GeneralCanRetrieveData() { return false; }

        /// <summary>
        /// Erase-memory support, off by default like the other capability checks.
        /// </summary>
        public virtual bool GeneralCanEraseMemory() { return false; }

        /// <summary>
        /// This methods detect if there is CALIBRATION available
        /// </summary>
        /// <returns></returns>
        public virtual bool GeneralCanCalibrate() { return false; }

        /// <summary>
        /// Command for PRINT
        /// </summary>
        /// <returns></returns>
        public virtual string GetPrintRequest() { return null; }

        /// <summary>
        /// Command for SWITCH MEASURE UNIT
        /// </summary>
        /// <returns></returns>
        public virtual string GetSwitchScaleMeasureUnit() { return null; }


        /// <summary>
        /// Command for ZERO
        /// </summary>
        /// <returns></returns>
        public virtual string GetZeroRequest() { return null; }


        /// <summary>
        /// Command for TARE
        /// </summary>
        /// <returns></returns>
        public virtual string GetTareRequest() { return null; }

      
        /// <summary>
        /// Command for SWITCH TORQUE UNIT
        /// </summary>
        /// <returns></returns>
        public virtual string GetSwitchTorqueUnit() { return null; }

        /// <summary>
        /// Command for RETRIEVE DATA
        /// </summary>
        /// <returns></returns>
        public virtual string GetRetrieveDataRequest() { return null; }

        /// <summary>
        /// Command for erasing the scale memory; null when unsupported.
        /// </summary>
        public virtual string GetEraseMemoryRequest() { return null; }

        /// <summary>
        /// Command for CALIBRATION
        /// </summary>
        /// <returns></returns>
        public virtual string GetCalibrationRequest() { return null; }
    }


}
