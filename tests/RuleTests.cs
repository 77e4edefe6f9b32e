/*
 * Checks the session rules and the helpers outside the drivers: statistics and limits, value
 * ordering, the delimited print, format and delimiter helpers, label-value pairs, unit conversion
 * and value parsing. Sessions are built the same way the main form builds them from decoded
 * readings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DORDEREX.Properties;
using TextValueModels;
using Xunit;

namespace SOLTEBEX.Tests
{
    public class RuleTests
    {
        static ScSession Session(double low, double high, params double[] values)
        {
            // Mirrors refreshStrips_Template_Values: readings are numbered in measuring order,
            // added to both lists, sorted and then counted.
            ScSession s = new ScSession { values = new List<ScValues>(), dupli = new List<ScValues>(), limitLow = low, limitHigh = high };
            foreach (double v in values)
            {
                ScValues x = new ScValues { Number = s.dupli.Count + 1, dVal = v, sUnit = "g", Timestamp = new DateTime(2026, 5, 6, 7, 8, 9) };
                s.dupli.Add(x);
                s.values.Add(x);
            }
            s.values.Sort(ScSession.CompareData);
            s.calculateStats();
            return s;
        }

        [Fact]
        public void Session_statistics_without_and_with_limits()
        {
            ScSession s = Session(0, 0, 25, 5, 15);
            Assert.Equal(5, s.Mini);
            Assert.Equal(25, s.Maxi);
            Assert.Equal(3, s.OkCount);
            Assert.Equal(45, s.Summe);
            Assert.Equal(15, s.calcAri());
            // Sample deviation: the deviations from 15 are 10, -10 and 0, their squares sum to
            // 200, dividing by n-1 = 2 gives 100, and its root is 10.
            Assert.Equal(10, s.calcStdAbw(15), 9);
            // a reading equal to a limit is accepted; rejected ones leave the sum
            s = Session(10, 20, 5, 10, 20, 20.1);
            // Only 10 and 20 lie within 10 to 20; 5 and 20.1 are rejected.
            Assert.Equal(2, s.OkCount);
            Assert.Equal(2, s.BadCount);
            Assert.Equal(30, s.Summe);
            // Mini still covers the rejected 5, while the sum holds only 10 + 20.
            Assert.Equal(5, s.Mini);
            // average and deviation of the accepted readings alone
            Assert.Equal(15, s.Average);
            // The accepted 10 and 20 deviate from 15 by -5 and 5; their squares sum to 50, and
            // dividing by n-1 = 1 leaves 50.
            Assert.Equal(Math.Sqrt(50), s.StdAbw, 9);
            // limits changed afterwards count again
            s.limitLow = 0;
            s.calculateStats();
            // With a low limit of 0, the readings 5, 10 and 20 are accepted and only 20.1 is
            // rejected.
            Assert.Equal(3, s.OkCount);
        }

        [Fact]
        public void CompareData_orders_nulls_first_then_values_then_numbers()
        {
            ScValues a = new ScValues { Number = 2, dVal = 2 }, b = new ScValues { Number = 3, dVal = 1 }, c = new ScValues { Number = 1, dVal = 2 };
            List<ScValues> list = new List<ScValues> { a, null, b, c };
            list.Sort(ScSession.CompareData);
            // b has the smallest value; c and a share the value 2 and are ordered by number, 1
            // before 2.
            Assert.Equal(new[] { null, b, c, a }, list);
            // a (2) sorts before b (1) when ordering by descending value.
            Assert.Equal(-1, ScValues.CompareByValueDesc(a, b));
            Assert.Equal(1, ScValues.CompareByNumberAsc(a, c));
        }

        [Fact]
        public void Print_appends_one_line_per_value_in_measuring_order()
        {
            string file = Path.GetTempFileName();
            ScSession s = Session(0, 0, 2.5, -1);
            // As the expected lines show, true writes the decimal mark as a comma and false as a
            // point; the second call appends to the same file.
            Assert.True(s.print(s, file, "\t", true));
            Assert.True(s.print(s, file, ";", false));
            // Lines follow the reading numbers, so -1 comes second, though the sorted values list
            // holds it first. Each line gives the number, value, unit and timestamp.
            Assert.Equal(new[] { "1\t2,5\tg\t2026-05-06 07:08:09", "2\t-1\tg\t2026-05-06 07:08:09", "1;2.5;g;2026-05-06 07:08:09", "2;-1;g;2026-05-06 07:08:09" }, File.ReadAllLines(file));
            // A path below a file cannot be written, and print reports this by returning false.
            Assert.False(s.print(s, Path.Combine(file, "no", "folder"), ";", false));
        }

        [Fact]
        public void Helpers_give_formats_delimiters_and_the_program_folder()
        {
            Assert.Equal("F0", SOLTEBEX.GetYFormatString(SOLTEBEX.GlobalDecPlaces.NONE));
            // THREE gives three decimals with rounding, so 12.3456 becomes 12.346.
            Assert.Equal("12.346", 12.3456.ToString(SOLTEBEX.GetYFormatString(SOLTEBEX.GlobalDecPlaces.THREE), System.Globalization.CultureInfo.InvariantCulture));
            Assert.Equal("", SOLTEBEX.printDelimiter(SOLTEBEX._Delimiter.NONE));
            Assert.Equal("\t", SOLTEBEX.printDelimiter(SOLTEBEX._Delimiter.TABULATOR));
            Assert.Equal("\r\n", SOLTEBEX.printDelimiter(SOLTEBEX._Delimiter.CRLF));
            string home = SOLTEBEX.getCurrentPath();
            Assert.True(File.Exists(Path.Combine(home, "SOLTEBEX.exe")));
            // The test expects to run from the program folder.
            Assert.Equal(Path.GetFullPath(home).TrimEnd('/'), Directory.GetCurrentDirectory().TrimEnd('/'));
        }

        [Fact]
        public void LabelValuePair_shows_its_text_and_equals_by_text_and_value()
        {
            scaleDll dll = new scaleDll { Name = "X" };
            LabelValuePair<string, scaleDll> pair = new LabelValuePair<string, scaleDll>("X", dll);
            Assert.Equal("X", pair.ToString());
            Assert.Same(dll, pair.Value);
            // Equal text with the same value makes equal pairs; a different value or text does
            // not, and a plain string never equals a pair.
            Assert.Equal(pair, new LabelValuePair<string, scaleDll>("X", dll));
            Assert.NotEqual(pair, new LabelValuePair<string, scaleDll>("X", new scaleDll()));
            Assert.NotEqual(pair, new LabelValuePair<string, scaleDll>("Y", dll));
            Assert.False(pair.Equals("X"));
        }

        [Fact]
        public void ConvertUnit_between_all_units()
        {
            Assert.Equal(2.5, mathConverter.convertUnit("g", "Kg", 2500));
            Assert.Equal(2500, mathConverter.convertUnit("Kg", "g", 2.5));
            // 2 Kg times 2.2046 gives 4.4092 Lb.
            Assert.Equal(4.4092, mathConverter.convertUnit("Kg", "Lb", 2), 9);
            Assert.Equal(5000, mathConverter.convertUnit("Kg", "Ct", 1));
            Assert.Equal(35.274, mathConverter.convertUnit("Kg", "Oz", 1), 9);
            Assert.Equal(2, mathConverter.convertUnit("g", "Lb", 907.184), 9);
            Assert.Equal(5, mathConverter.convertUnit("g", "Ct", 1), 5);
            Assert.Equal(1, mathConverter.convertUnit("g", "Oz", 28.3495231), 9);
            Assert.Equal(0.453592, mathConverter.convertUnit("Lb", "Kg", 1), 9);
            Assert.Equal(453.592, mathConverter.convertUnit("Lb", "g", 1), 9);
            // 1 Lb is 453.592 g, and at 5 carats per gram that is 2267.96.
            Assert.Equal(2267.96, mathConverter.convertUnit("Lb", "Ct", 1), 9);
            Assert.Equal(16, mathConverter.convertUnit("Lb", "Oz", 1));
            Assert.Equal(0.2, mathConverter.convertUnit("Ct", "g", 1), 6);
            Assert.Equal(0.0002, mathConverter.convertUnit("Ct", "Kg", 1), 9);
            Assert.Equal(0.2 / 453.6, mathConverter.convertUnit("Ct", "Lb", 1), 6);
            Assert.Equal(0.2 / 28.3495231, mathConverter.convertUnit("Ct", "Oz", 1), 6);
            Assert.Equal(28.3495231, mathConverter.convertUnit("Oz", "g", 1), 9);
            Assert.Equal(0.0283495231, mathConverter.convertUnit("Oz", "Kg", 1), 9);
            Assert.Equal(0.0625, mathConverter.convertUnit("Oz", "Lb", 1));
            // 1 Oz is 28.3495231 g, and times 5 that gives 141.7476155.
            Assert.Equal(141.7476155, mathConverter.convertUnit("Oz", "Ct", 1), 9);
        }

        [Fact]
        public void ConvertUnit_rejects_negative_and_unknown_units()
        {
            // A negative amount gives -1 when the units differ.
            Assert.Equal(-1, mathConverter.convertUnit("Kg", "g", -2));
            Assert.Equal(-1, mathConverter.convertUnit("Oz", "Ct", -0.1));
            // equal units skip the check
            Assert.Equal(-2, mathConverter.convertUnit("Kg", "Kg", -2));
            // Unit names are case-sensitive, so "kg" is not "Kg", and an unknown unit gives 0.
            Assert.Equal(0, mathConverter.convertUnit("kg", "g", 2));
            Assert.Equal(0, mathConverter.convertUnit("Kg", "t", 2));
        }

        [Fact]
        public void ParseValue_branches()
        {
            // Empty and null both give 0.
            Assert.Equal(0, ScaleMain.ParseValue(""));
            Assert.Equal(0, ScaleMain.ParseValue(null));
            Assert.Equal(12.5, ScaleMain.ParseValue("12.5"));
            Assert.Equal(12.05, ScaleMain.ParseValue("12.05"));
            // Only the first point counts, so "1.2.3" reads as 1.2.
            Assert.Equal(1.2, ScaleMain.ParseValue("1.2.3"));
            // "12" has no point and "a.b" has no digits, and both give -30.
            Assert.Equal(-30, ScaleMain.ParseValue("12"));
            Assert.Equal(-30, ScaleMain.ParseValue("a.b"));
        }

        [Fact]
        public void Settings_Default_is_the_one_instance()
        {
            Assert.NotNull(Settings.Default);
            // Every access returns the same instance.
            Assert.Same(Settings.Default, Settings.Default);
        }
    }
}
