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
            object[] array = new object[3];
            List<double> list = new List<double>();
            List<DateTime> list2 = new List<DateTime>();
            List<string> list3 = new List<string>();
            for (int i = 0; i < data.Count; i++)
            {
                // The reading is on the line after the marker, so the marker on the last line is
                // ignored.
                if (data[i] == "add:   Y" && i + 1 < data.Count)
                {
                    string text = data[i + 1];
                    try
                    {
                        // The value sits between a 4-character prefix and a 4-character unit
                        // suffix: on a 16-character line it is characters 4 to 11. A line shorter
                        // than eight characters is skipped.
                        string text2 = text.Remove(0, 4);
                        text2 = text2.Remove(text2.Length - 4, 4).Replace(" ", string.Empty);
                        string text3 = text.Remove(0, text.Length - 4).Replace(" ", string.Empty);
                        list.Add(ParseDouble(text2));
                        // The timestamp and unit are added only after the value parses, so the
                        // three lists stay the same length.
                        list2.Add(DateTime.Now);
                        list3.Add(text3);
                    }
                    catch
                    {
                    }
                    // Clearing the caller's list ends the loop, so at most one reading is taken
                    // per call.
                    data.Clear();
                }
            }
            array[0] = list;
            array[1] = list2;
            array[2] = list3;
            return array;
        }
    }
}
