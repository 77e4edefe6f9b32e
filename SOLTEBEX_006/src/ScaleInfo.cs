using System;
using System.Collections.Generic;
using MITEZA_GLOBALS_001;
namespace SOLTEBEX
{
    public class ScaleInfo : ScaleMain
    {
        public ScaleInfo()
        {
            // Name and ComID are set in the constructor, so every new instance describes this
            // model.
            this.SetName("MITEZA-DPS 25"); //Model name of indicator
            this.SetComId("E312AD322DAE4D4894CD2EB4BBADAD04"); //ComID of this indicator (used for system)
        }

        public override object[] _74DEEE3589B443DB867ECEAB28501D01(List<string> lines)
        {
            object[] data = new object[3];
            List<double> weights = new List<double>();
            List<DateTime> times = new List<DateTime>();
            List<string> units = new List<string>();
            for (int i = 0; i < lines.Count; i++)
            {
                if (lines[i].StartsWith("WT :") && lines[i].Length >= 6)
                {
                    // Drops the four-character "WT :" prefix. The last two characters are the
                    // unit, and everything before them is the number. For example, "WT : 12.5kg"
                    // gives "kg" and " 12.5".
                    String message = lines[i].Remove(0, 4);
                    string unit = message.Remove(0, message.Length - 2);
                    double weight = 0;
                    // The message holds at least two characters, as checked above. A value that
                    // fails to parse skips all three lists, so they stay index-aligned.
                    if (MITEZA_Globals.ParseDouble(message.Remove(message.Length - 2, 2), ref weight))
                    {
                        // Stamps the time of processing, not the time the scale sent the line.
                        times.Add(DateTime.Now);
                        units.Add(unit);
                        weights.Add(weight);
                    }                   
                }
            }
            // Empties the caller's list, including lines that did not start with "WT :".
            lines.Clear();
            data[0] = weights;
            data[1] = times;
            data[2] = units;
            return data;
        }
    }
}
