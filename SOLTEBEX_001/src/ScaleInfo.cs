/*
 * Turns raw text lines into numeric readings. The parse override finds a unit in each line, takes
 * the text before it, removes a plus sign and parses it with TryParseValue. It returns three
 * index-aligned lists of values, time stamps and units. The other overrides return fixed flags and
 * strings.
 */
using System;
using System.Collections.Generic;

namespace SOLTEBEX
{
    public class ScaleInfo : ScaleMain
    {
        public ScaleInfo()
        {
            _A3C43204B59F486A95D313F98F8628C8("MITEZA-PB N Serie");
            _D1836303801C42ECB5E79CF8C72099AF("29DD2F0AE95846CE8B0EC67CD62A5ED7");
        }
        /// <summary>
        /// Each line adds at most one entry, and all three lists are appended together. A line with
        /// no known unit, a unit at index 0, an unparsable number or any exception adds nothing.
        /// </summary>
        public override object[] _74DEEE3589B443DB867ECEAB28501D01(List<string> d)
        {
            object[] data = new object[3];
            List<double> mv = new List<double>();
            List<DateTime> t = new List<DateTime>();
            List<string> u = new List<string>();
            for (int i = 0; i < d.Count; i++)
            {
                try
                {
                    double m = double.NaN;
                    string un = "";
                    DateTime dt = DateTime.Now;
                    int p = -1;
                    
                    // The first unit found wins, and "kg" is tried before "g". Example: in "+
                    // 12.50 N" the N is at index 8, which leaves " 12.50 " once '+' is removed,
                    // and that parses to 12.5.
                    if ((p = d[i].IndexOf("N")) >= 0)
                        un = "N";
                    else if ((p = d[i].IndexOf("lb")) >= 0)
                        un = "lb";
                    else if ((p = d[i].IndexOf("kg")) >= 0)
                        un = "kg";
                    else if ((p = d[i].IndexOf("g")) >= 0)
                        un = "g";
                    // p > 0 also rejects a unit at index 0, which would leave no number text.
                    if(p > 0)
                    {
                        string ds = d[i].Substring(0, p);
                        if ((p = ds.IndexOf("+")) >= 0)
                            ds = ds.Remove(p, 1);
                        if (TryParseValue(ds, ref m))
                        {
                            mv.Add(m);
                            t.Add(dt);
                            u.Add(un);
                        }
                    }
                }
                catch { }
            }
            // The caller's list is emptied, skipped lines included.
            d.Clear();
            data[0] = mv;
            data[1] = t;
            data[2] = u;
            return data;
        }

        /// <summary>
        /// Splits at the first dot and parses each side as a whole number, so the culture's decimal
        /// separator plays no part. The fraction is scaled by 10 to the power of its digit count
        /// and signed by the leading '-'. Example: "-0.5" gives 0, then -5/10, so -0.5.
        /// </summary>
        bool TryParseValue(string s, ref double val)
        {
            bool r = false;
            int x = -1, len1 = 0;
            string s2;
            s = s.Trim();
            if ((x = s.IndexOf(".")) > 0)
            {
                try
                {
                    val = Convert.ToDouble(s.Substring(0, x));
                    s2 = s.Substring(x + 1);
                    len1 = s2.Length;
                    val += (s.StartsWith("-") ? -1 : 1) * Convert.ToDouble(s2) / Math.Pow(10, len1);
                    r = true;
                }
                catch { }
            }
            else
            {
                try
                {
                    val = Convert.ToDouble(s);
                    r = true;
                }
                catch { }
            }
            return r;
        }
        /// <summary>
        /// These two overrides return true where the base returns false, and the two below return
        /// strings ending in CR LF instead of null.
        /// </summary>
        public override bool _3C7AF341A4D5424A9FCF81193D33B5E8()
        {
            return true;
        }
        public override bool _FD6343B14D1743A4AB75310E34227611()
        {
            return true;
        }

        public override string _059EBFD8218845549321F3403EC5B0F3()
        {
            return "Sx\r\n";
        }
        public override string _DC8154DE1FAB4E9FB7D9BCAD1B5F84ED()
        {
            return "ST\r\n";
        }
    }
}
