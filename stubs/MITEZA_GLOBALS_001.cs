// Stand-in for the maker's MITEZA_GLOBALS_001 library, which can't be had: only the members the project calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace MITEZA_GLOBALS_001
{
    public static class MITEZA_Globals
    {
        /// <summary>Spaces are dropped, '.' or ',' is the decimal mark, a sign may lead; false when the text is no number.</summary>
        public static bool ParseDouble(string s, ref double value)
        {
            if (s == null)
                return false;
            double d;
            if (!double.TryParse(s.Replace(" ", string.Empty).Replace(',', '.'), NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out d))
                return false;
            value = d;
            return true;
        }
    }

    /// <summary>Keys of the program's global data.</summary>
    public enum GlobalSCVars { dateFormat, scDecPlaces, scDefaultPlaces, scResolution, scShiftIp, scShiftIpCom, scShiftIpInput, scShiftIpSetGs, scShiftIpSetIfm, scShiftIpSetLog, scShiftIpSetRev, scShiftIpSetUs }
    public enum scButtonBaseData { dataCus1001, dataDep0100, dataMat100, dataMatDom7001, dataMatDom7002, dataMsg8002, dataMsg8003, dataPlantDom7003, dataPlantDom7004, dataPlantDom7005 }
    public enum scStateBaseData { autoListFillWithSingleValues, autoRefresh, isInitding, isRobot, specalDisplayFlags }
    public enum scIntBaseData { isRobotCounter, monitorTabOrder }

    /// <summary>The program's global data: a getter returns what was stored under its key, else the type's empty value.</summary>
    public class MITEZAProps
    {
        static readonly Dictionary<Enum, object> store = new Dictionary<Enum, object>();

        public MITEZAProps(Form owner)
        {
        }

        T get<T>(Enum key, T empty)
        {
            object v;
            return store.TryGetValue(key, out v) ? (T)v : empty;
        }

        public string getStringGlobaldata(Enum key) { return get(key, ""); }
        public int getIntGlobaldata(Enum key) { return get(key, 0); }
        public int getBinaryGlobaldata(Enum key) { return get(key, 0); }
        public double getDblGlobaldata(Enum key) { return get(key, 0.0); }
        public bool getStateGlobaldata(Enum key) { return get(key, false); }
        public void setIntGlobaldata(Enum key, int value) { store[key] = value; }
        public void setStateGlobaldata(Enum key, bool value) { store[key] = value; }
    }

    /// <summary>Data of one weighing block: session fields (e_gh…), timestamps and weights.</summary>
    public class FormElement
    {
        public string e_gh10 = "", e_gh30 = "", e_gh40 = "", e_gh50 = "", e_gh60 = "", e_gh61 = "", e_gh62 = "", e_gh63 = "", e_gh64 = "", e_gh80 = "", e_gh90 = "", e_gh91 = "";
        public DateTime e_dt_ts, e_dt_ts1;
        public double e_ww_brutto, e_ww_netto, e_ww_tara, e_ww_self;
        public bool e_implausible;
        public int decPlaces;
        public double resolution;

        public void clearMeasurements(int decPlaces, double resolution)
        {
            e_ww_brutto = e_ww_netto = e_ww_tara = e_ww_self = 0;
            this.decPlaces = decPlaces;
            this.resolution = resolution;
        }
    }

    public static class expandTimeExtension
    {
        /// <summary>A wait in milliseconds, stretched by the global time factor (1 here).</summary>
        public static int expandTime(this int milliseconds) { return milliseconds; }
    }
}
