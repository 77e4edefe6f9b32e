/*
 * Abstract base for scale models: it holds a display name and an identifier set through paired
 * setters, and offers a shared number parser with fixed culture rules. It also declares virtual
 * parsing, flag and command-string members whose defaults are a null parse result, false flags and
 * null strings, which a model class overrides as needed.
 */
using System.Collections.Generic;
using System.Globalization;

namespace SOLTEBEX
{
    public abstract class ScaleMain
    {
        /// <summary>
        /// Besides its getter and setter, this field is public, so it can be read or written
        /// directly.
        /// </summary>
        public string _8F2D4FE743AC4FE68341B883BCAC3C47;

        private string _scaleId;

        /// <summary>
        /// Every "." is turned into "," and the text is parsed with de-DE rules, so "1.234" and
        /// "1,234" both give 1.234. Any failure inside the try, such as an empty string once spaces
        /// are removed, is rethrown as a plain Exception without the original cause. A null
        /// argument throws from the first Replace, outside the try.
        /// </summary>
        public static double _C30C2E3256EA4A47B596F602551D026C(string d)
        {
            d = d.Replace(" ", string.Empty);

            try
            {
                return System.Convert.ToDouble(d.Replace(".", ","), CultureInfo.GetCultureInfo("de-DE"));
            }
            catch
            {
                throw new System.Exception("Parsing failed");
            }
        }

        public string _B15731220C7A4FBE934812E35E2A0A12()
        {
            return _8F2D4FE743AC4FE68341B883BCAC3C47;
        }

        public string _366000CFEF1C480AA45705B717805CC1()
        {
            return _scaleId;
        }

        public void _A3C43204B59F486A95D313F98F8628C8(string s)
        {
            _8F2D4FE743AC4FE68341B883BCAC3C47 = s;
        }

        public void _D1836303801C42ECB5E79CF8C72099AF(string s)
        {
            _scaleId = s;
        }

        /// <summary>
        /// The default returns null, so a model that does not override it gives callers no result
        /// array.
        /// </summary>
        public virtual object[] _74DEEE3589B443DB867ECEAB28501D01(List<string> data)
        {
            return null;
        }

        /// <summary>
        /// Every flag below defaults to false and every string to null; a model changes only those
        /// it overrides.
        /// </summary>
        public virtual bool _FD6343B14D1743A4AB75310E34227611()
        {
            return false;
        }

        public virtual bool _15D9FCA517E64E85AF61FC1ECAA785AF()
        {
            return false;
        }

        public virtual bool _EE6BDF1BABE249F69B9B5244E789510B()
        {
            return false;
        }

        public virtual bool _6BAAD2EAF9ED4379B82FFE42A646FDC3()
        {
            return false;
        }

        public virtual bool _67805CDE68264239BB2BBAB4D6202080()
        {
            return false;
        }

        public virtual bool _C67276ED9CF5492E91A01C8600923AA5()
        {
            return false;
        }

        public virtual bool _3C7AF341A4D5424A9FCF81193D33B5E8()
        {
            return false;
        }

        public virtual bool _518EA600F7184E7BBA9FC1F086C902A3()
        {
            return false;
        }

        public virtual string _28BA7E2DB05D4CFC9C5AF73113223A9C()
        {
            return null;
        }

        public virtual string _2527B5E6D41D42CC9211066A2851CC60()
        {
            return null;
        }

        public virtual string _DC8154DE1FAB4E9FB7D9BCAD1B5F84ED()
        {
            return null;
        }

        public virtual string _059EBFD8218845549321F3403EC5B0F3()
        {
            return null;
        }

        public virtual string _A50DD9FC76864759A7373391650AED61()
        {
            return null;
        }

        public virtual string _5F910CE05722412C92561BB0788A6EA3()
        {
            return null;
        }

        public virtual string _4670ED9BA5BD4C3FAE4E188DFDCDF4CE()
        {
            return null;
        }

        public virtual string _D9270C049B4349D896F2868146F07F2F()
        {
            return null;
        }
    }
}
