/*
 * Checks each scale driver DLL as the program loads it. Each test covers the driver's name and id,
 * which lines its decode method turns into readings and units, and the fixed values some of its
 * other methods return. Every test feeds a list of raw port lines and expects the driver to empty
 * that list, which is how the main form's pending lines get consumed.
 */
using System.Collections.Generic;
using Xunit;

namespace SOLTEBEX.Tests
{
    public class DriverTests
    {
        /// <summary>
        /// number picks the DLL. Every reading must carry one timestamp, and every line must be
        /// consumed, including those that give no reading.
        /// </summary>
        static void Check(string number, string name, string id, List<string> lines, double[] values, string[] units)
        {
            object driver = Drivers.Load(number);
            Assert.Equal(name, Drivers.Call(driver, Drivers.Name));
            Assert.Equal(id, Drivers.Call(driver, Drivers.Id));
            var r = Drivers.Run(driver, lines);
            Assert.Equal(values, r.values.ToArray());
            Assert.Equal(units, r.units.ToArray());
            Assert.Equal(values.Length, r.times.Count);
            Assert.Empty(lines);
        }

        [Fact]
        public void PB_reads_value_before_unit()
        {
            // "kg" alone and "none" hold no value and are skipped.
            Check("001", "MITEZA-PB N Serie", "29DD2F0AE95846CE8B0EC67CD62A5ED7",
                new List<string> { "+12.5 kg", "-0.5 g", "3 lb", "10 N", "kg", "none" },
                new[] { 12.5, -0.5, 3, 10 }, new[] { "kg", "g", "lb", "N" });
            object driver = Drivers.Load("001");
            // "N" is tested first, so a line that starts with it has no value before its unit
            Assert.Empty(Drivers.Run(driver, new List<string> { "NET 5 kg" }).values);
            // These calls pin the fixed values that the driver returns from its other members.
            Assert.Equal(true, Drivers.Call(driver, "_3C7AF341A4D5424A9FCF81193D33B5E8"));
            Assert.Equal("Sx\r\n", Drivers.Call(driver, "_059EBFD8218845549321F3403EC5B0F3"));
            Assert.Equal("ST\r\n", Drivers.Call(driver, "_DC8154DE1FAB4E9FB7D9BCAD1B5F84ED"));
            Assert.Null(Drivers.Call(driver, "_28BA7E2DB05D4CFC9C5AF73113223A9C"));
        }

        [Fact]
        public void BSH_reads_W_and_M_lines_of_sixteen()
        {
            // Only "W +  12.345   kg" and "M -   0.500    g" give readings. The shorter "W + 1.0
            // kg", the line starting with X and the line without digits are dropped.
            Check("002", "MITEZA-BSH Serie", "BF590F230D4F48EDB5AA70A6CCB1F7E1",
                new List<string> { "W +  12.345   kg", "M -   0.500    g", "W + 1.0  kg", "X +  12.345   kg", "W +  xx.xxx   kg" },
                new[] { 12.345, -0.5 }, new[] { "kg", "g" });
            Assert.False((bool)Drivers.Call(Drivers.Load("002"), "_FD6343B14D1743A4AB75310E34227611"));
        }

        [Fact]
        public void LS_reads_bare_and_labelled_lines()
        {
            object driver = Drivers.Load("003");
            Assert.Equal("MITEZA-LS Serie", Drivers.Call(driver, Drivers.Name));
            Assert.Equal("4335ECC2F56340DB9CAB7705CA57BA00", Drivers.Call(driver, Drivers.Id));
            var lines = new List<string> { "     12.500 kg", "GROSS:  12.5 kg", "NET: -1.25  g", "TARE: 1.0 kg", "RESULT:ab" };
            var r = Drivers.Run(driver, lines);
            // The bare line and the GROSS and NET lines give readings; the TARE line and the
            // non-numeric RESULT line do not.
            Assert.Equal(new[] { 12.5, 12.5, -1.25 }, r.values.ToArray());
            // a labelled line keeps the space before its unit
            Assert.Equal(new[] { "kg", " kg", "  g" }, r.units.ToArray());
            Assert.Equal(3, r.times.Count);
            Assert.Empty(lines);
            // a 14-character line that is no bare reading is read as a labelled line, or skipped
            lines = new List<string> { "NET:  11.75 kg", "abcdefghijk kg" };
            Assert.Equal(new[] { 11.75 }, Drivers.Run(driver, lines).values.ToArray());
            Assert.Empty(lines);
            Assert.Equal("SL{0}\r\n", Drivers.Call(driver, "_4670ED9BA5BD4C3FAE4E188DFDCDF4CE"));
            // The format item in these strings is what changeScaleState fills with the unit's
            // ordinal.
            Assert.Equal("SH{0}\r\n", Drivers.Call(driver, "_2527B5E6D41D42CC9211066A2851CC60"));
            Assert.Equal(true, Drivers.Call(driver, "_15D9FCA517E64E85AF61FC1ECAA785AF"));
        }

        [Fact]
        public void SW_reads_stable_and_moving_lines()
        {
            // Of the four lines, only two give readings, 12.5 kg and -1.25 kg; the line with xx
            // holds no digits.
            Check("004", "MITEZA-SW Serie", "2859C175E4B4437A992CD6904AE13497",
                new List<string> { "ST,GS,  12.50kg", "US,GS, -1.25kg", "US,NT, -1.25kg", "ST,GS,    xxkg" },
                new[] { 12.5, -1.25 }, new[] { "kg", "kg" });
            object driver = Drivers.Load("004");
            // a moving line gives one reading, however many 'G' it holds; an empty line none
            Assert.Equal(new[] { 2.0 }, Drivers.Run(driver, new List<string> { "UG,GS,+ 2.00kg", "" }).values.ToArray());
            Assert.Equal("Z", Drivers.Call(driver, "GetZeroRequest"));
            Assert.Equal("T", Drivers.Call(driver, "GetTareRequest"));
            Assert.Equal(true, Drivers.Call(driver, "GeneralCanPrint"));
            Assert.Equal(false, Drivers.Call(driver, "GeneralCanCalibrate"));
        }

        [Fact]
        public void ABT_keeps_digits_and_drops_labels_from_units()
        {
            // The empty line and "no value" give nothing, and the QUANTITY label is dropped, so
            // only PCS remains as the unit.
            Check("005", "MITEZA-ABT Serie", "FB31C18906F54C0A8FAFB9A26029873F",
                new List<string> { "+12.5 g", "-3.2 kg", "QUANTITY 7 PCS", "", "no value" },
                new[] { 12.5, -3.2, 7 }, new[] { "g", "kg", "PCS" });
            Assert.Null(Drivers.Call(Drivers.Load("005"), "SendZeroCommand"));
        }

        [Fact]
        public void DPS_reads_WT_lines()
        {
            // A comma decimal mark is read too: "-1,25" gives -1.25. The ST line, the xx line and
            // the bare "WT :" give nothing.
            Check("006", "MITEZA-DPS 25", "E312AD322DAE4D4894CD2EB4BBADAD04",
                new List<string> { "WT : 12.5kg", "WT : -1,25kg", "ST : 3.0kg", "WT : xxkg", "WT :" },
                new[] { 12.5, -1.25 }, new[] { "kg", "kg" });
            Assert.False((bool)Drivers.Call(Drivers.Load("006"), "IsPrinter"));
        }

        [Fact]
        public void PCS_splits_at_the_first_lowercase_letter()
        {
            // The line "ST,GS,OL" holds no number and gives no reading.
            Check("007", "MITEZA-PCS 30", "9B2904B4B818479FAB9D31F13EA1B737",
                new List<string> { "ST,GS,  12.5kg", "ST,GS,+0.5g", "ST,GS,OL" },
                new[] { 12.5, 0.5 }, new[] { "kg", "g" });
            // a line of fewer than six characters is skipped
            Assert.Equal(new[] { 1.5 }, Drivers.Run(Drivers.Load("007"), new List<string> { "ST", "ST,GS,1.5kg" }).values.ToArray());
        }

        [Fact]
        public void PS_reads_the_line_after_the_marker()
        {
            // Of the five lines only 12.5 kg is read, though all five are consumed.
            Check("008", "MITEZA-PS Serie", "2439E118F9FA4AA7AB9D1CE5F5418D38",
                new List<string> { "noise", "add:   Y", "GS:    12.50  kg", "add:   Y", "GS:     1.00  kg" },
                new[] { 12.5 }, new[] { "kg" });
            // a marker on the last line is left with the lines, unread
            var last = new List<string> { "GS:    12.50  kg", "add:   Y" };
            // Nothing is read and both lines stay, the marker waiting for the line after it.
            Assert.Empty(Drivers.Run(Drivers.Load("008"), last).values);
            Assert.Equal(2, last.Count);
        }
    }
}
