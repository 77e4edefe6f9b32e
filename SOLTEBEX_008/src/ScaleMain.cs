/*
 * Abstract base for scale models: subclass constructors set a name and identifier through the
 * setters, and the getters return them. Subclasses override the parse method to turn raw output
 * lines into readings with the static ParseDouble helper. They may also override the eight paired
 * SupportsCommand and GetCommand members, which by default report no support and return null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace SOLTEBEX
{
    public abstract class ScaleMain
    {
        public string name;
        private string id;

        /// <summary>
        /// Spaces are stripped and every '.' becomes ',' before parsing with German culture, where
        /// ',' is the decimal separator, so "12.50" becomes "12,50" and yields 12.5. A null input
        /// throws at the first Replace, outside the try, and any conversion failure is rethrown as
        /// a plain Exception without the original error.
        /// </summary>
        public static double ParseDouble(string d)
        {
            d = d.Replace(" ", string.Empty);
            try
            {
                return Convert.ToDouble(d.Replace(".", ","), CultureInfo.GetCultureInfo("de-DE"));
            }
            catch
            {
                throw new Exception("Parsing failed");
            }
        }

        public string _B15731220C7A4FBE934812E35E2A0A12()
        {
            return name;
        }

        public string _366000CFEF1C480AA45705B717805CC1()
        {
            return id;
        }

        public void SetName(string s)
        {
            name = s;
        }

        public void SetId(string s)
        {
            id = s;
        }

        /// <summary>
        /// Returns null here; the ScaleInfo override returns values, times and units as lists at
        /// indexes 0 to 2.
        /// </summary>
        public virtual object[] _74DEEE3589B443DB867ECEAB28501D01(List<string> data)
        {
            return null;
        }

        public virtual bool SupportsCommand1()
        {
            return false;
        }

        public virtual bool SupportsCommand2()
        {
            return false;
        }

        public virtual bool SupportsCommand3()
        {
            return false;
        }

        public virtual bool SupportsCommand4()
        {
            return false;
        }

        public virtual bool SupportsCommand5()
        {
            return false;
        }

        public virtual bool SupportsCommand6()
        {
            return false;
        }

        public virtual bool SupportsCommand7()
        {
            return false;
        }

        public virtual bool SupportsCommand8()
        {
            return false;
        }

        public virtual string GetCommand1()
        {
            return null;
        }

        public virtual string GetCommand2()
        {
            return null;
        }

        public virtual string GetCommand3()
        {
            return null;
        }

        public virtual string GetCommand4()
        {
            return null;
        }

        public virtual string GetCommand5()
        {
            return null;
        }

        public virtual string GetCommand6()
        {
            return null;
        }

        public virtual string GetCommand7()
        {
            return null;
        }

        public virtual string GetCommand8()
        {
            return null;
        }
    }
}
