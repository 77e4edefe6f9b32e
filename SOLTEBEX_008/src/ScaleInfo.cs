/*
 * Extracts one reading from raw scale output: after the marker line "add:   Y", the next line is
 * split into a numeric value, parsed by the base class's ParseDouble, and a unit suffix, stamped
 * with the current time. The results come back as three parallel lists in an object array.
 */
using System;
using System.Collections.Generic;

namespace SOLTEBEX
{
    public class ScaleInfo : ScaleMain
    {
        public ScaleInfo()
        {
            SetName("MITEZA-PS Serie");

            SetId("2439E118F9FA4AA7AB9D1CE5F5418D38");
        }

        public override object[] _74DEEE3589B443DB867ECEAB28501D01(List<string> data)
        {
            object[] result = new object[3];
            List<double> values = new List<double>();
            List<DateTime> times = new List<DateTime>();
            List<string> units = new List<string>();
            for (int i = 0; i < data.Count; i++)
            {
                if (data[i] == "add:   Y" && i + 1 < data.Count)
                {
                    string line = data[i + 1];
                    try
                    {
                        // The value sits between a 4-character prefix and a 4-character unit
                        // suffix: on a 16-character line it is characters 4 to 11. A line shorter
                        // than eight characters is skipped.
                        string valueText = line.Remove(0, 4);
                        valueText = valueText.Remove(valueText.Length - 4, 4).Replace(" ", string.Empty);
                        string unit = line.Remove(0, line.Length - 4).Replace(" ", string.Empty);
                        // The lists are added to only after parsing succeeds, so a failed line
                        // adds nothing and the three lists stay equal in length.
                        values.Add(ParseDouble(valueText));
                        times.Add(DateTime.Now);
                        units.Add(unit);
                    }
                    catch
                    {
                    }
                    // Clearing the caller's list consumes the input and also ends the loop, since
                    // Count drops to zero, so each call yields at most one reading.
                    data.Clear();
                }
            }
            result[0] = values;
            result[1] = times;
            result[2] = units;
            return result;
        }
    }
}
