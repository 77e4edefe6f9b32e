/*
 * Decodes a scale's raw text lines into weights, units and timestamps, and reports which commands
 * the scale supports. The constructor sets the description and GUID through the ScaleMain setters.
 * The decode override walks the buffered lines and returns three parallel lists. The capability
 * and request overrides turn on zero, tare and print with one-letter commands.
 */
using System;
using System.Collections.Generic;

namespace SOLTEBEX
{
    public class ScaleInfo : ScaleMain
    {
        public ScaleInfo()
        {
            SetDescription("MITEZA-SW Serie");
            SetGUID("2859C175E4B4437A992CD6904AE13497");
        }
        /// <summary>
        /// Values are added only after parsing succeeds, so the three lists always keep the same
        /// length. A line too short to cut throws inside the try and is skipped.
        /// </summary>
        public override object[] _74DEEE3589B443DB867ECEAB28501D01(List<string> _RawMemory)
        {
            object[] ret = new object[3];

            List<double> scalemeasures = new List<double>();
            List<DateTime> timestamps = new List<DateTime>(); //TIMESTAMP
            List<string> units = new List<string>();//MEASURE UNIT

            for (int a = 0; a < _RawMemory.Count; a++)
            {
                // An empty line has no first character and is read as a moving line with no 'G'.
                if (_RawMemory[a].StartsWith("S", StringComparison.Ordinal)) //stable
                {
                    try
                    {
                        // The unit is the last two characters.
                        string _FinalMeasurementUnit = _RawMemory[a].Remove(0, _RawMemory[a].Length - 2);
                        // The number lies between the first six characters and the unit. For
                        // example, "S" plus five characters plus "12.5kg" gives "12.5", which
                        // ConvertFromString turns into 12.5.
                        string _FinalMeasurementData = _RawMemory[a].Remove(0, 6);
                        _FinalMeasurementData = _FinalMeasurementData.Remove(_FinalMeasurementData.Length - 2, 2);

                        double weight = ConvertFromString(_FinalMeasurementData);
                        scalemeasures.Add(weight);

                        units.Add(_FinalMeasurementUnit);
                        // The timestamp is the decode time, not a time sent by the device.
                        timestamps.Add(DateTime.Now);
                    }
                    catch { }
                }
                else //moving
                {
                    // The first 'G' in the line marks a reading; the line is read once.
                    for (int c = 0; c < _RawMemory[a].Length; c++)
                    {
                        if (_RawMemory[a][c] == 'G')
                        {
                            try
                            {
                                string _FinalMeasurementUnit = _RawMemory[a].Remove(0, _RawMemory[a].Length - 2);
                                // Moving lines skip seven leading characters instead of six.
                                string _FinalMeasurementData = _RawMemory[a].Remove(0, 7);
                                _FinalMeasurementData = _FinalMeasurementData.Remove(_FinalMeasurementData.Length - 2, 2);

                                double weight = ConvertFromString(_FinalMeasurementData);
                                scalemeasures.Add(weight);

                                units.Add(_FinalMeasurementUnit);
                                timestamps.Add(DateTime.Now);
                            }
                            catch { }
                            break;
                        }
                    }
                }
            }

            // The caller's buffer is emptied, so the same lines are never decoded twice.
            _RawMemory.Clear();

            ret[0] = scalemeasures;
            ret[1] = timestamps;
            ret[2] = units;
            return ret;
        }

        public override bool GeneralCanZero() { return true; }
        public override bool GeneralCanTare() { return true; }
        public override bool GeneralCanPrint() { return true; }

        /// <summary>
        /// Each request is sent only where the matching GeneralCan method returns true.
        /// </summary>
        public override string GetZeroRequest() { return "Z"; }
        public override string GetTareRequest() { return "T"; }
        public override string GetPrintRequest() { return "P"; }
    }
}
