using System;
using System.Collections.Generic;
using System.Globalization;

namespace SOLTEBEX
{
    /// <summary>
    /// Base for scale model plug-ins. Every feature check answers false and every command answers
    /// null until a model overrides it.
    /// </summary>
    public abstract class ScaleMain
    {
        /// <summary>
        /// Spaces are dropped and a dot becomes a comma, so both separators parse under de-DE
        /// rules: "1 234.5" gives "1234,5" and then 1234.5.
        /// </summary>
        public static double ParseWeight(string d)
        {
            // A null input fails here, outside the try, with the runtime's own exception rather
            // than "Parsing failed".
            d = d.Replace(" ", string.Empty);
            try
            {               
                    return Convert.ToDouble(d.Replace(".",","), CultureInfo.GetCultureInfo("de-DE"));
            }
            catch
            {
                // Any parse failure ends up as this plain exception, and the original error is not
                // kept as the inner exception.
                throw new Exception("Parsing failed");
            }
        } //Return useable double when the weight value is received              
        public string Name;//Name        
        public string _B15731220C7A4FBE934812E35E2A0A12()
        {
            return this.Name;
        }//Name (public)      
        private string comId;//ComID               
        public string _366000CFEF1C480AA45705B717805CC1()
        {
            return comId;
        } //ComID (public)

        public void SetName(string s)
        {
            Name = s;
        }//Set Name (public)      

        public void SetComId(string s)
        {
            comId = s;
        } //Set ComID (public)       
        /// <summary>
        /// Answers null unless a model overrides it, so callers must handle a null result.
        /// </summary>
        public virtual object[] _74DEEE3589B443DB867ECEAB28501D01(List<string> data)
        {
            return null;
        } //Receive Protocol String  

        public virtual bool IsNetSwitchInstalled()
        {
            return false;
        }//Net Switch installed (if control id get "N" from serial port)

        public virtual bool IsKeyboardSupported()
        {
            return false;
        } //Keyboard supported (if keyboard is available)

        public virtual bool IsDisplaySupported()
        {
            return false;
        } //Display supported (if display (LCD) is available)

        public virtual bool IsSpecialCommandSupported()
        {
            return false;
        }//Special command supported (if scale has special commands)

        public virtual bool IsScaleReader()
        {
            return false;
        }//Scale reader (if Scale has automatic reader for Quoting)

        public virtual bool IsPlatformScale()
        {
            return false;
        }//is Plattform Scale (A single Scale which require constant size and get only required in kg or pound units)        
        public virtual bool IsMetalDetector()
        {
            return false;
        }//is a Metal detector
        public virtual bool IsPrinter()
        {
            return false;
        }//is a printer     
        /// <summary>
        /// Null means the device has no such command.
        /// </summary>
        public virtual string CommandZero()
        {
            return null;
        }//Command Zero (Only for Scale)   

        public virtual string CommandFunctionKey1()
        {
            return null;
        }//Command Function key 1 (only if Special command supported)       

        public virtual string CommandFunctionKey2()
        {
            return null;
        }//Command Function key 2 (only if Special command supported)       

        public virtual string CommandFunctionKey3()
        {
            return null;
        }//Command Function key 3 (only if Special command supported)             

        public virtual string CommandFunctionKey4()
        {
            return null;
        }//Command Function key 4 (only if Special command supported)       

        public virtual string CommandFunctionKey5()
        {
            return null;
        }//Command Function key 5 (only if Special command supported)       

        public virtual string CommandFunctionKey6()
        {
            return null;
        }//Command Function key 6 (only if Special command supported)        

        public virtual string CommandFunctionKey7()
        {
            return null;
        }//Command Function key 7 (only if Special command supported)        
    }

}
