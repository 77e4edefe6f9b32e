/*
 * Defines process-wide static settings and paths that the rest of the program reads, plus the
 * enums for modes, grid columns, scale state and physical units. Paths derive from the folder of
 * the assembly holding these classes, so data files, the database and the lexicon sit beside the
 * program.
 */
using System;
using System.IO;

namespace SOLTEBEX
{
    /// <summary>
    /// The product's globals: its folders and files, its version's modes and the session and device data.
    /// </summary>
    public static class soltebex
    {
        public static class GlobalPath
        {
            /// <summary>
            /// Resolved once, when the type is initialised, from the assembly's own location;
            /// fmMain builds its default data file path from it.
            /// </summary>
            public static readonly string HomeDir = Path.GetDirectoryName(typeof(soltebex).Assembly.Location);
            public static string locationSubDir = "Lexicon";
        }

        public static class Global_Path_Filenames
        {
            public const string FILENAME_LOCATION_DLL = "SOLTEBEX.lexicon";
        }

        public static class GlobalDB
        {
            /// <summary>Path of the app database of that version.</summary>
            public static string getAppDB(string appVersionControl)
            {
                // With the default version "SC", this gives SC.db in the program folder.
                return Path.Combine(GlobalPath.HomeDir, appVersionControl + ".db");
            }
        }

        public static class GlobalapVersion
        {
            public static ApMode apMode = ApMode.AP_NO;
            public static ApCpuIdMode apCpuIdMode = ApCpuIdMode.AP_CPUID_ELEMENT;
            public static ServiceMode serviceMode = ServiceMode.SM_YES;
            public static SessionListMode sessionListMode = SessionListMode.S_SHOW_ALWAYS;
            public static bool hasEntryPaging = false;
            public static bool hasChartRealTime = false;
            public static bool hasUpdate = false;
            public static string appVersionControl = "SC";
            public static string sessionPref = "S";
            public static string mainOb_Session = "SESSION";
        }

        public static class GlobalSession
        {
            public static string[] termArr;
            public static ExpMode expMode = ExpMode.EXP_IDLE;
        }

        public static class GlobalCommunication
        {
            public static string[] comDataArr;
        }

        public static class GlobalDevice
        {
            /// <summary>
            /// Read once, when GlobalDevice is first used.
            /// </summary>
            public static string machine_id = Environment.MachineName;
            public static string pc_ip_string = "";
        }

        public static class GlobalSI
        {
            public static string sn_string = "";
        }
    }

    public enum ApMode { AP_NO, AP_TCPIP, AP_NFC }
    public enum ApCpuIdMode { AP_CPUID_ELEMENT }
    public enum ServiceMode { SM_YES }
    public enum SessionListMode { S_SHOW_ALWAYS }
    public enum ExpMode { EXP_IDLE }
    /// <summary>
    /// The member names double as the session list's column names in callMasterDataSet.
    /// </summary>
    public enum DataGridViewColumnsSearch { SESSION_TIME, SESSION_ID, SESSION_NAME, NUMBER, LOT, MATERIAL, ORDER, CUSTOMER }
    /// <summary>
    /// fmMain casts an int column index to this enum, so the member order fixes which button gets
    /// which field.
    /// </summary>
    public enum DataGridViewColumnsInput { SESSION_ID, SESSION_NAME, SESSION_COUNT, SESSION_TIME }
    public enum ScScaleState { SLC_STAT_NAWI0632 }
    /// <summary>
    /// A unit's ordinal fills the driver's unit command, from 0 for SLC_PU_NRTO to 3 for
    /// SLC_PU_NRTR.
    /// </summary>
    public enum ScScalePhysicalUnit { SLC_PU_NRTO, SLC_PU_NTRB, SLC_PU_NRTA, SLC_PU_NRTR }
}
