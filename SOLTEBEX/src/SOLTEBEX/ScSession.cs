using System;
using System.Collections.Generic;

namespace SOLTEBEX
{
    /*
     * Class ScSession to handle the scale sessions
    */
    public class ScSession
    {
        private List<ScValues> values_unsorted;

        /// <summary>
        /// Exposed as values. calculateStats takes the first and last entries as minimum and
        /// maximum, so this list must be sorted ascending by dVal beforehand, for example with
        /// CompareData.
        /// </summary>
        private List<ScValues> values_sorted;

        public bool bShowDots;

        private string name, unit;

        private int lastOutputIdx;

        DateTime dt;

        private bool bGetData;

        private bool changes;

        private double mini, maxi, stdabw, ari, sum;

        private int anzOk, anzBad;

        /// <summary>
        /// A limit of 0 means that side is not checked, so exactly 0 cannot serve as a real limit.
        /// </summary>
        double highLimit, lowLimit;

        /*
         * Property Mini to get the minimum value of the session.
         * 
         * @return double the minimum value of the session
        */
        public double Mini
        { get { return mini; } }

        /*
         * Property Maxi to get the maximum value of the session.
         * 
         * @return double the maximum value of the session
        */
        public double Maxi
        { get { return maxi; } }

        /*
         * Property StdAbw to get the standard deviation of the session.
         * 
         * @return double the standard deviation of the session
        */
        public double StdAbw
        { get { return stdabw; } }

        /*
         * Property Average to get the average value of the session.
         * 
         * @return double the average value of the session
        */
        public double Average
        { get { return ari; } }

        /*
         * Property Summe to get the sum of all values of the session.
         * 
         * @return double the sum of all values of the session
        */
        public double Summe
        { get { return sum; } }

        /*
         * Property OkCount to get the number of accepted values of the session.
         * 
         * @return integer the number of accepted values of the session
        */
        public int OkCount
        { get { return anzOk; } }

        /*
         * Property BadCount to get the number of unaccepted values of the session.
         * 
         * @return integer the number of unaccepted values of the session
        */
        public int BadCount
        { get { return anzBad; } }

        /*
         * Property limitHigh to get or set the high limit for rejecting values of the session.
         * 
         * @return double high limit for rejecting values
        */
        public double limitHigh {
            set { this.highLimit = value; }
            get { return this.highLimit; }
        }

        /*
         * Property limitLow to get or set the low limit for rejecting values of the session.
         * 
         * @return double low limit for rejecting values
        */
        public double limitLow
        {
            set { this.lowLimit = value; }
            get { return this.lowLimit; }
        }

        /*
         * Property values to get or set the list of values of the session.
         * 
         * @return List<ScValues> the list of values of the session
        */
        public List<ScValues> values
        {
            // values and dupli hand out the lists themselves; callers that change them must run
            // calculateStats again.
            set { this.values_sorted = value; }
            get { return this.values_sorted; }
        }

        /*
         * Property dupli to get or set the duplicated list of values of the session.
         * 
         * @return List<ScValues> the duplicated list of values of the session
        */
        public List<ScValues> dupli
        {
            set { this.values_unsorted = value; }
            get { return this.values_unsorted; }
        }

        /*
         * Property getData to get or set if all values have yet been loaded.
         * 
         * @return true if all values have been loaded, if not false!
        */
        public bool getData
        {
            set { this.bGetData = value; }
            get { return this.bGetData; }
        }

        /*
         * Property Name to get or set the name of the session.
         * 
         * @return string the name of the session
        */
        public string Name
        {
            set { this.name = value; }
            get { return this.name; }
        }

        /*
         * Property Unit to get or set the unit of the session.
         * 
         * @return string the unit of the session
        */
        public string Unit
        {
            set { this.unit = value; }
            get { return this.unit; }
        }

        /*
         * Property lastOutput to get or set the index of the last output of the session.
         * 
         * @return integer the index of the last output
        */
        public int lastOutput
        {
            set { this.lastOutputIdx = value; }
            get { return this.lastOutputIdx; }
        }

        /*
         * Property Timestamp to get or set the dateTime of the session.
         * 
         * @return DateTime dateTime of the session
        */
        public DateTime Timestamp
        {
            set { this.dt = value; }
            get { return this.dt; }
        }

        /*
         * Property Changes to get or set if the data of the session have changes.
         * 
         * @return true if data have been changed, if not false! 
        */
        public bool Changes
        {
            set { this.changes = value; }
            get { return this.changes; }
        }

        /**
         * Constructor of ScSession
        */
        public ScSession()
        {
        }

        /*
         * Function calculateStats to calculate the general stats.
        */
        public void calculateStats()
        {
            // With a null or empty list, mini and maxi keep whatever they held before.
            if (this.values_sorted != null && this.values_sorted.Count > 0)
            {
                this.mini = this.values_sorted[0].dVal;
                this.maxi = this.values_sorted[this.values_sorted.Count - 1].dVal;
            }

            // Counted in locals and copied at the end, so a null or empty list leaves both counts
            // at 0. sum is reset only inside countValues and keeps its previous value then.
            int anzOk = 0;
            int anzBad = 0;

            if(this.values_sorted != null && this.values_sorted.Count > 0)
            {
                this.countValues(ref anzOk, ref anzBad);
            }

            this.anzOk = anzOk;
            this.anzBad = anzBad;

            if (this.values_sorted != null && this.values_sorted.Count > 0)
            {
                this.ari = this.calcAri();
                this.stdabw = this.calcStdAbw(this.ari);
            }
        }

        /*
         * Function CompareData to compare two scale values.
         * 
         * @param  ScValues values
         * @param  ScValues values
         * @return 1, 0 or -1 for biggest, same or lowest
        */
        public static int CompareData(ScValues x, ScValues y)
        {
            // Nulls sort before every reading, and two nulls compare equal.
            if (x == null)
            {
                if (y == null) // If x is null and y is null, they're equal.
                {
                    return 0;
                }
                else // If x is null and y is not null, y is greater.
                {
                    return -1;
                }
            }
            else
            { // If x is not null...
                if (y == null) // ...and y is null, x is greater.
                {
                    return 1;
                }
                else // ...and y is not null, compare the values.
                {
                    // Double.CompareTo orders NaN below every number, so a NaN reading would come
                    // first in the sorted list and become mini.
                    int retval = x.dVal.CompareTo(y.dVal);

                    if (retval != 0)
                    { // If the values are not equal, return the compare result.
                        return retval;
                    }
                    else
                    { // If the values are equal, compare the numbers.
                        // Equal weights fall back to Number, so List.Sort, which is not stable,
                        // still gives a fixed order.
                        return x.Number.CompareTo(y.Number);
                    }
                }
            }
        }

        /// <summary>
        /// Each reading counts once: the high limit is tested first, and a reading above it is not
        /// tested again against the low limit.
        /// </summary>
        private void countValues(ref int anzOk, ref int anzBad) 
        {
            anzOk = 0;
            anzBad = 0;
            // Reset here so repeated calls do not add onto the previous total.
            this.sum = 0.0;

            for (int iA = 0; iA < this.values_sorted.Count; iA++)
            {
                // Strict comparison, so a reading equal to a limit is accepted. With limits 10 and
                // 20, a reading of 20 is ok and 20.1 is bad.
                if(this.limitHigh != 0 && this.values_sorted[iA].dVal > this.limitHigh)
                {
                    anzBad++;
                }
                else if(this.limitLow != 0 && this.values_sorted[iA].dVal < this.limitLow)
                {
                    anzBad++;
                }
                else
                {
                    // Only accepted readings enter sum; rejected ones are left out.
                    sum = sum + this.values_sorted[iA].dVal;
                    anzOk++;
                }
            }
        }

        /*
         * Function calcAri to calculate the average.
         * 
         * @return double the average
        */
        public double calcAri()
        {
            // Uses sum and the accepted count from the last calculateStats run, so call that first.
            return sum / this.anzOk;

        }

        /*
         * Function calcStdAbw to calculate the standard deviation.
         * 
         * @param double the average value
         * @return double the standard deviation
        */
        public double calcStdAbw(double ari)
        {
            int count = this.values_sorted.Count;

            double v = 0;
            for (int iA = 0; iA < count; iA++)
            {
                // Only the readings that countValues accepts contribute.
                if ((this.limitHigh == 0 || this.values_sorted[iA].dVal <= this.limitHigh)
                    && (this.limitLow == 0 || this.values_sorted[iA].dVal >= this.limitLow))
                {
                    double dTemp = this.values_sorted[iA].dVal - ari;
                    dTemp = dTemp * dTemp;
                    v = v + dTemp;
                }
            }
            // Divides by the accepted count less one, the sample form of the standard deviation.
            v = v / (this.anzOk-1);
            v = Math.Sqrt(v);

            return v;
        }

        /*
         * Function print to append the values of a session to a file, one line per value in
         * the order they were measured: number, value, unit and timestamp.
         * 
         * @param  ScSession the session
         * @param  string the file
         * @param  string the delimiter between the fields
         * @param  bool true for a decimal comma
         * @return true if the file was written, if not false!
        */
        public bool print(ScSession ss, string filename, string delimiter, bool decimalComma)
        {
            try
            {
                System.Text.StringBuilder text = new System.Text.StringBuilder();
                foreach (ScValues v in ss.dupli)
                {
                    string value = v.dVal.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    if (decimalComma)
                    {
                        value = value.Replace('.', ',');
                    }
                    text.Append(v.Number + delimiter + value + delimiter + v.sUnit + delimiter + v.Timestamp.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n");
                }
                System.IO.File.AppendAllText(filename, text.ToString());
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    /**
     * Class ScValues to handle the scale values.
    */
    public class ScValues
    {
        /// <summary>
        /// Number is the tie-breaker ScSession.CompareData uses for equal weights.
        /// </summary>
        private int nr;

        private string unit;

        private double dValue;

        private DateTime dt;

        /*
         * Property Number to get or set the number of a preset singlesession.
         * 
         * @return integer the index number of a singlesession
        */
        public int Number
        {
            set { this.nr = value; }
            get { return this.nr; }
        }

        /*
         * Property sUnit to get or set the unit of a preset singlesession.
         * 
         * @return string the unit of a singlesession
        */
        public string sUnit
        {
            set { this.unit = value; }
            get { return this.unit; }
        }

        /*
         * Property dVal to get or set the value of a preset singlesession.
         * 
         * @return double the value of a singlesession
        */
        public double dVal
        {
            set { this.dValue = value; }
            get { return this.dValue; }
        }

        /*
         * Property Timestamp to get or set the date and time of a preset singlesession.
         * 
         * @return DateTime the datetime of a singlesession
        */
        public DateTime Timestamp
        {
            set { this.dt = value; }
            get { return this.dt; }
        }

        /*
         * Function CompareByNumberAsc to sort singlesessions ascending by index numbers.
         * 
         * @param  ScValues the value of the first singlesession
         * @param  ScValues the value of the second singlesession
         * @return 1, 0 or -1 for biggest, same or lowest
        */
        public static int CompareByNumberAsc(ScValues obj1, ScValues obj2)
        {
            // Unlike CompareData, these comparers read both arguments directly, so lists sorted
            // with them must hold no null entries.
            return obj1.Number.CompareTo(obj2.Number);
        }

        /*
         * Function CompareByNumberDesc to sort singlesessions descending by index numbers.
         * 
         * @param  ScValues the value of the first singlesession
         * @param  ScValues the value of the second singlesession
         * @return -1, 0 or 1 for biggest, same or lowest
        */
        public static int CompareByNumberDesc(ScValues obj1, ScValues obj2)
        {
            // Descending order comes from swapping the arguments rather than negating the result.
            return obj2.Number.CompareTo(obj1.Number);
        }

        /*
         * Function CompareByTimeAsc to sort singlesessions ascending by time of session.
         * 
         * @param  ScValues the value of the first singlesession
         * @param  ScValues the value of the second singlesession
         * @return 1, 0 or -1 for biggest, same or lowest
        */
        public static int CompareByTimeAsc(ScValues obj1, ScValues obj2)
        {
            return obj1.Timestamp.CompareTo(obj2.Timestamp);
        }

        /*
         * Function CompareByTimeDesc to sort singlesessions descending by time of session.
         * 
         * @param  ScValues the value of the first singlesession
         * @param  ScValues the value of the second singlesession
         * @return -1, 0 or 1 for biggest, same or lowest
        */
        public static int CompareByTimeDesc(ScValues obj1, ScValues obj2)
        {
            return obj2.Timestamp.CompareTo(obj1.Timestamp);
        }

        /*
         * Function CompareByValueAsc to sort singlesessions ascending by values.
         * 
         * @param  ScValues the value of the first singlesession
         * @param  ScValues the value of the second singlesession
         * @return 1, 0 or -1 for biggest, same or lowest
        */
        public static int CompareByValueAsc(ScValues obj1, ScValues obj2)
        {
            // Double.CompareTo places NaN first in ascending order.
            return obj1.dVal.CompareTo(obj2.dVal);
        }

        /*
         * Function CompareByValueDesc to sort singlesessions descending by values.
         * 
         * @param  ScValues the value of the first singlesession
         * @param  ScValues the value of the second singlesession
         * @return -1, 0 or 1 for biggest, same or lowest
        */
        public static int CompareByValueDesc(ScValues obj1, ScValues obj2)
        {
            return obj2.dVal.CompareTo(obj1.dVal);
        }
    }
}
