/*
 * Turns raw text lines from a scale into parallel lists of weights, timestamps and units. The
 * constructor stores the model name and driver ID through the ScaleMain setters.
 * _74DEEE3589B443DB867ECEAB28501D01 does the parsing, and each line that parses adds one entry to
 * all three lists.
 */
using System;
using System.Collections.Generic;

namespace SOLTEBEX
{
    public class ScaleInfo : ScaleMain {

        public ScaleInfo() 
        {
            this.set_Name("MITEZA-ABT Serie");
            this.set_DriverID("FB31C18906F54C0A8FAFB9A26029873F");
        }

        // Data segmentation
        public override object[] _74DEEE3589B443DB867ECEAB28501D01(List<string> data)
        {
            object[] result = new object[3];
            List<double> values = new List<double>();
            List<DateTime> times = new List<DateTime>();
            List<string> units = new List<string>();

            for (int i = 0; i < data.Count; i++)
            {
                //Punkte replaced 
                string line = data[i].Replace('.', ',');

                // Erstes Zeichen löschen wenn + vorhanden OHNE TRIM()
                if (data[i].StartsWith("+"))
                {
                    // The + check runs on the original line. For example, "+ 12.50 g" becomes "
                    // 12,50 g", and the number filter then leaves "12,50", which the de culture
                    // reads as 12.5.
                    line = line.Remove(0, 1);
                }

                // Einheiten entfernen CR LF
                string number = System.Text.RegularExpressions.Regex.Replace(line, "[^0-9,-]", "");

                // Kommazahl aus String machen auf Basis der CultureInfo
                System.Globalization.CultureInfo provider = new System.Globalization.CultureInfo("de");

                try
                {
                    // A line with no digits leaves an empty number, which fails to parse. The
                    // catch skips it without touching any list, so the same index in each list
                    // refers to the same reading.
                    double weight = double.Parse(number, provider);

                    // Units string generate
                    string unit = System.Text.RegularExpressions.Regex.Replace(line, "[\\d-]", string.Empty);
                    // The label words below are removed before the single "E". Removing "E" first
                    // would break up "WEIGHT" and the others so they no longer match.
                    unit = unit.Replace(" ", "").Replace(",", "");

                    // Unnötige Units entfernen
                    unit = unit.Replace("WEIGHT", "").Replace("+", "").Replace("QUANTITY", "").Replace("DENSITY", "").Replace("PERCENTAGE", "").Replace("E", "").Replace("*", "");

                    // Hinzufügen
                    units.Add(unit);
                    values.Add(weight);
                    // The time is taken when the line is parsed, not read from the data.
                    times.Add(DateTime.Now);
                }
                catch
                {
                    continue;
                }
            }

            // Alle Daten löschen
            data.Clear();
            // The caller's list is empty on return. The result holds values, times and units in
            // slots 0, 1 and 2.
            result[0] = values;
            result[1] = times;
            result[2] = units;
            return result;
        }
    }
}
