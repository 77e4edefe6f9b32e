/*
 * Turns raw text lines from one scale model into parallel lists of weights, times and units, and
 * gives the shared ScaleMain base that model's name, identifier, flag values and command strings.
 * The constructor stores the name and id through the base setters. The parsing override accepts
 * bare 14-character readings or lines labelled GROSS, RESULT or NET, and hands each number to the
 * base parser.
 */
using System;
using System.Collections.Generic;

namespace SOLTEBEX
{
    public class ScaleInfo : ScaleMain
    {
        public ScaleInfo()
        {
            _A3C43204B59F486A95D313F98F8628C8("MITEZA-LS Serie");
            _D1836303801C42ECB5E79CF8C72099AF("4335ECC2F56340DB9CAB7705CA57BA00");
        }

        public override object[] _74DEEE3589B443DB867ECEAB28501D01(List<string> data)
        {
            // Slot 0 gets the weights, slot 1 the times and slot 2 the units; entry n of each list
            // is one reading.
            var result = new object[3];
            var values = new List<double>();
            var times = new List<DateTime>();
            var units = new List<string>();
            for (var i = 0; i < data.Count; i++)
            {
                // A 14-character line is read as a bare reading first. The last 3 characters are
                // the unit and the rest is the number. A line whose number does not parse, such as
                // a short labelled line, is read as a labelled line below.
                if (data[i].Length == 14)
                {
                    try
                    {
                        // Example: "      1.234 kg" is 14 characters; without its last 3
                        // characters and its spaces it is "1.234", giving 1.234 with unit "kg".
                        values.Add(_C30C2E3256EA4A47B596F602551D026C(data[i].Remove(data[i].Length - 3, 3).Replace(" ", "")));
                        // The time is taken when the line is parsed, not read from the line.
                        times.Add(DateTime.Now);
                        units.Add(data[i].Remove(0, data[i].Length - 3).Replace(" ", ""));
                        continue;
                    }
                    catch
                    {
                        // not a bare reading
                    }
                }

                // Only the text between the first colon and any second colon is used, and the
                // label must match exactly once spaces are removed; a line with no colon adds
                // nothing.
                var parts = data[i].Split(':');
                parts[0] = parts[0].Replace(" ", string.Empty);
                if (parts.Length > 1)
                {
                    if (parts[0] == "GROSS" || parts[0] == "RESULT" || parts[0] == "NET")
                    {
                        try
                        {
                            // Example: " 1.500 kg" parses to 1.5, and its unit keeps its spaces as
                            // " kg", unlike in the bare form.
                            if (parts[1].Length > 2)
                            {
                                // The weight is added before its time and unit. If parsing throws,
                                // none is added, so the three lists stay paired.
                                values.Add(_C30C2E3256EA4A47B596F602551D026C(parts[1].Remove(parts[1].Length - 3, 3)));
                                times.Add(DateTime.Now);
                                units.Add(parts[1].Remove(0, parts[1].Length - 3));
                            }
                            else
                            {
                                data[i] = null;
                            }
                        }
                        catch
                        {
                            // ignored
                        }
                    }
                }
            }

            // Every call empties the caller's list, whether or not its lines were parsed.
            data.Clear();
            result[0] = values;
            result[1] = times;
            result[2] = units;
            return result;
        }

        /// <summary>
        /// This model returns true for six of the base's eight flags; the two not overridden stay
        /// false.
        /// </summary>
        public override bool _3C7AF341A4D5424A9FCF81193D33B5E8()
        {
            return true;
        }

        public override bool _518EA600F7184E7BBA9FC1F086C902A3()
        {
            return true;
        }

        public override bool _15D9FCA517E64E85AF61FC1ECAA785AF()
        {
            return true;
        }

        public override bool _FD6343B14D1743A4AB75310E34227611()
        {
            return true;
        }

        public override bool _67805CDE68264239BB2BBAB4D6202080()
        {
            return true;
        }

        public override bool _C67276ED9CF5492E91A01C8600923AA5()
        {
            return true;
        }

        /// <summary>
        /// The command strings end in CR LF; two carry a {0} composite-format placeholder, and the
        /// base's two other strings stay null.
        /// </summary>
        public override string _059EBFD8218845549321F3403EC5B0F3()
        {
            return "Sx1\r\n";
        }

        public override string _5F910CE05722412C92561BB0788A6EA3()
        {
            return "SI\r\n";
        }

        public override string _D9270C049B4349D896F2868146F07F2F()
        {
            return "SZ\r\n";
        }

        public override string _DC8154DE1FAB4E9FB7D9BCAD1B5F84ED()
        {
            return "ST\r\n";
        }

        public override string _4670ED9BA5BD4C3FAE4E188DFDCDF4CE()
        {
            return "SL{0}\r\n";
        }

        public override string _2527B5E6D41D42CC9211066A2851CC60()
        {
            return "SH{0}\r\n";
        }
    }
}
