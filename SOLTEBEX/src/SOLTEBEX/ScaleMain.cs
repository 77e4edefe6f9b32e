/*
 * Defines the base type for a scale. It stores a code and a serial through plain read and write
 * accessors, and parses decimal-dot text readings into doubles. It also declares virtual status,
 * identity and payload members whose base versions return false or null until a derived class
 * overrides them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
namespace SOLTEBEX
{
    public abstract class ScaleMain
    {
        public string ScaleCode;
        private string serial;

        /// <summary>
        /// Returns 0 for null or empty input, and -30 whenever the conversion throws, such as for
        /// text with no dot or with non-numeric parts. Only the first two dot-separated parts are
        /// used, so "1.2.3" gives 1.2. PadRight never truncates, so "12.345" stays 12.345.
        /// </summary>
        public static double ParseValue(string d) {
            if (d == "" || d == null)
            {
                return 0;
            }
            else {
                
                try
                {
                    
                    string[] parts = d.Split('.');

                    // The parts are rejoined with a comma for de-DE parsing. "12.5" becomes
                    // "12,50", which is 12.5. Input without a dot fails on parts[1].
                    return Convert.ToDouble(parts[0]+","+ parts[1].PadRight(2, '0'), CultureInfo.GetCultureInfo("de-DE"));
                }
                catch (Exception) {
                    return -30;
                }
            }
        }
        public string ReadCode() {
            return this.ScaleCode;
        }
        /// <summary>
        /// Returns the stored serial field, not the value from GetSerialNumber.
        /// </summary>
        public string ReadSerial()
        {
            return this.serial;
        }
        public void WriteSerial(string s)
        {
            this.serial = s;
        }
        
        public void WriteCode(string s)
        {
            this.ScaleCode = s;
        }
       
       /// <summary>
       /// The base version returns null, so a derived scale that does not override it yields null
       /// to every caller.
       /// </summary>
       public virtual object[] BuildPayload(List<string> data) {
           return null;
       }
       
        /// <summary>
        /// Every base status check returns false, so a check a derived scale leaves unimplemented
        /// reads as a negative state rather than raising an error.
        /// </summary>
        public virtual bool IsConnected()
        {
            return false;
        }
        public virtual bool IsStable()
        {
            return false;
        }
        public virtual bool IsCalibrated()
        {
            return false;
        }
        public virtual bool IsZeroed()
        {
            return false;
        }
        public virtual bool IsOverloaded()
        {
            return false;
        }
        public virtual bool IsTared()
        {
            return false;
        }
        public virtual bool IsReady()
        {
            return false;
        }
        public virtual bool IsStopped()
        {
            return false;
        }
        /// <summary>
        /// Every base text getter returns null until a derived scale overrides it.
        /// </summary>
        public virtual string GetModel()
        {
            return null;
        }
        public virtual string GetFirmwareVersion()
        {
            return null;
        }
        public virtual string GetSerialNumber()
        {
            return null;
        }
        public virtual string GetVendor()
        {
            return null;
        }
        public virtual string GetUnit()
        {
            return null;
        }
        public virtual string GetDisplayText()
        {
            return null;
        }
        public virtual string GetStatus()
        {
            return null;
        }
        public virtual string GetLabel()
        {
            return null;
        }
    }
}
