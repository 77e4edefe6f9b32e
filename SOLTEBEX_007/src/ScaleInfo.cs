/*
 * Turns lines of text from a scale into numeric readings. An abstract base holds a public string
 * and a private identifier, each with a setter and a getter, plus a static decimal parser and
 * virtual members that default to false or null. ScaleInfo sets both strings and overrides only
 * the line-parsing method.
 */
using System;
using System.Collections.Generic;
using MITEZA_GLOBALS_001;

namespace SOLTEBEX
{
    public abstract class ScaleMain
    {
        protected ScaleMain()
        { }

        public string _8F2D4FE743AC4FE68341B883BCAC3C47;
        string identifier;

        /// <summary>
        /// Removes all spaces, turns every dot into a comma and parses under de-DE, where the comma
        /// is the decimal mark, so " 1 234.5" becomes "1234,5" and yields 1234.5. Any conversion
        /// failure is rethrown as a plain Exception with the message "Parsing failed".
        /// </summary>
        public static double _C30C2E3256EA4A47B596F602551D026C(string d)
        {


            d = d.Replace(" ", string.Empty);
            try { return Convert.ToDouble(d.Replace(".", ","), System.Globalization.CultureInfo.GetCultureInfo("de-DE")); }
            catch { throw new Exception("Parsing failed"); }
        }
        
        
        public string _B15731220C7A4FBE934812E35E2A0A12()
        {
            return _8F2D4FE743AC4FE68341B883BCAC3C47;
        }
        public string _366000CFEF1C480AA45705B717805CC1()
        {
            return identifier;
        }
        public void _A3C43204B59F486A95D313F98F8628C8(string s)
        {
            this._8F2D4FE743AC4FE68341B883BCAC3C47 = s;
        }
        public void _D1836303801C42ECB5E79CF8C72099AF(string s)
        {
            this.identifier = s;
        }

        /// <summary>
        /// The base version returns null. ScaleInfo's override returns a three-element array of
        /// lists.
        /// </summary>
        public virtual object[] _74DEEE3589B443DB867ECEAB28501D01(List<string> data)
        {
            return null;
        }

        /// <summary>
        /// Each of these returns false or null unless a subclass overrides it. ScaleInfo overrides
        /// none of them.
        /// </summary>
        public virtual bool _FD6343B14D1743A4AB75310E34227611() { return false; }
        public virtual bool _15D9FCA517E64E85AF61FC1ECAA785AF() { return false; }
        public virtual bool _EE6BDF1BABE249F69B9B5244E789510B() { return false; }
        public virtual bool _6BAAD2EAF9ED4379B82FFE42A646FDC3() { return false; }
        public virtual bool _67805CDE68264239BB2BBAB4D6202080() { return false; }
        public virtual bool _C67276ED9CF5492E91A01C8600923AA5() { return false; }
        public virtual bool _3C7AF341A4D5424A9FCF81193D33B5E8() { return false; }
        public virtual bool _518EA600F7184E7BBA9FC1F086C902A3() { return false; }
        public virtual string _28BA7E2DB05D4CFC9C5AF73113223A9C() { return null; }
        public virtual string _2527B5E6D41D42CC9211066A2851CC60() { return null; }
        public virtual string _DC8154DE1FAB4E9FB7D9BCAD1B5F84ED() { return null; }
        public virtual string _059EBFD8218845549321F3403EC5B0F3() { return null; }
        public virtual string _A50DD9FC76864759A7373391650AED61() { return null; }
        public virtual string _5F910CE05722412C92561BB0788A6EA3() { return null; }
        public virtual string _4670ED9BA5BD4C3FAE4E188DFDCDF4CE() { return null; }
        public virtual string _D9270C049B4349D896F2868146F07F2F() { return null; }

    }

    public class ScaleInfo : ScaleMain
    {
        public ScaleInfo()
        {
            this._A3C43204B59F486A95D313F98F8628C8("MITEZA-PCS 30");
            this._D1836303801C42ECB5E79CF8C72099AF("9B2904B4B818479FAB9D31F13EA1B737");
        }

        public override object[] _74DEEE3589B443DB867ECEAB28501D01(List<string> data)
        {
            object[] result = new object[3];
            List<double> values = new List<double>();
            List<DateTime> times = new List<DateTime>();
            List<string> units = new List<string>();
            int i;
            string text, number, unit;
            bool inNumber;
            double outNum=0;
            for (i = 0; i < data.Count; i++)
            {
                // The first six characters are dropped before parsing; a shorter line leaves
                // nothing to parse.
                text = data[i].Length < 6 ? "" : data[i].Remove(0, 6); number = ""; unit = ""; inNumber = true;




                // Everything before the first lowercase ASCII letter is the number, and everything
                // from that letter on is the unit. For example, " 12.5kg" splits into " 12.5" and
                // "kg". Uppercase letters, signs and spaces stay in the number, and digits that
                // follow the unit stay in the unit.
                for (int j = 0; j < text.Length; j++)
                {
                    if (text[j] >= 'a' && text[j] <= 'z')
                        inNumber = false;
                    if (inNumber)
                        number += text[j].ToString();
                    else
                        unit += text[j].ToString();
                }
                // A line adds an entry only when ParseDouble accepts it. All three lists then grow
                // together, so index k refers to the same reading in each. The timestamp is when
                // this loop runs.
                if (MITEZA_Globals.ParseDouble(number, ref outNum))
                {
                    times.Add(DateTime.Now);
                    units.Add(unit);
                    values.Add(outNum);     
                }
            }

            // The caller's list is emptied, so each line is consumed by a single call.
            data.Clear();
            // Slot 0 holds the values, slot 1 the times and slot 2 the units.
            result[0] = values;
            result[1] = times;
            result[2] = units;
            return result;
        }
    }
}
