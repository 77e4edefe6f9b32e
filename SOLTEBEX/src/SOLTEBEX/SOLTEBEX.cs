/*
 * Holds program-wide constants and shared static state: custom window message numbers, resource
 * and registry path strings, a set of token strings, a delimiter table, and helpers that turn enum
 * choices into a number format string or a delimiter string. getCurrentPath also switches the
 * process's working directory to the program's home directory. The static fields are shared by
 * every user of the class, with no locking.
 */
namespace SOLTEBEX
{
    using System.Windows.Forms;

    public class SOLTEBEX
    {
        public const int WM_HOTKEY_MSG_ID = 786;

        public const int WM_USER = 1024;

        /// <summary>
        /// The WM_SEND_ messages are consecutive offsets from WM_USER (1024), the start of the
        /// Windows range for application-defined messages, so WM_SEND_NEW is 1029.
        /// </summary>
        public const int WM_SEND_REFRESH_DATA = WM_USER;

        public const int WM_SEND_GETDATA = WM_USER + 1;

        public const int WM_SEND_ADD_MODUL = WM_USER + 2;

        public const int WM_SEND_REFRESH_STRIPS = WM_USER + 3;

        public const int WM_SEND_SENDKEYS = WM_USER + 4;

        public const int WM_SEND_NEW = WM_USER + 5;

        public const string PROJECT_GUID = "A0FDA43C6E9E41FB85EDA71F6B172C8D";

        public const string PROJECT_GUID_2 = "38F76FB3A5F14219917B693E27E039E6";

        public const string csLocation = "SOLTEBEX.Resources.Sprachen.Texte";

        public const string csGlobal = "SOLTEBEX.Properties.Resources";

        public const string csRegistry = "Software\\MITEZA Instruments\\MITEZA-SOFT SC\\";

        /// <summary>
        /// Indexed by the _Delimiter value, so the entries must stay in the same order as that
        /// enum: COMMA is 3 and selects the comma entry.
        /// </summary>
        public static string[] Delimiter = new string[] { "", " ", ";", ",", "\t", "\r\n", "\r" };

        public static TabPage tabPageFormat = new TabPage();

        public static int sessionCounter;

        public static string csTokenUnit = "Einheit";

        public static string csTokenPort = "Port";

        public static string csTokenBaud = "Baudrate";

        public static string csTokenDatabits = "Datenbit";

        public static string csTokenParity = "Parität";

        public static string csTokenStopbits = "Stopbit";

        public static string csTokenScale = "Waage";

        public static string csTokenStable = "Stabilität";

        public static string csTokenCurrent = "Aktuell";

        public static string csTokenAutoRead = "AutomatischAbfragen";

        public static string csTokenAutoValue = "AutomatischAlleWerte";

        public static string csTokenAutoTime = "AutoAbfragenTimerInterval";

        public static string csTokenOutCursor = "SchreibeAnCursor";

        public static string csTokenOutFile = "SchreibeInDatei";

        public static string csTokenFile = "DateiPfad";

        public static string csTokenKeyValue = "Konstantekraft";

        public static string csTokenKeyTara = "Tarakraft";

        public static string csTokenKeyZero = "Nullkraft";

        public static string csTokenFieldCount = "FeldAnzahlWerte";

        public static string csTokenFieldUnit = "FeldEinheit";

        public static string csTokenFieldDate = "FeldDatum";

        public static string csTokenFieldTotal = "FeldGesamt";

        public static string csTokenFieldValue = "FeldWert";

        public static string csTokenFieldAverage = "FeldMittel";

        public static string csTokenFieldAfter = "FeldNachkommastellen";

        public static string csTokenFieldBetween = "FeldDatenTrennzeichen";

        public static string csTokenLimitLow = "WertLimitUnten";

        public static string csTokenLimitHigh = "WertLimitOben";

        public static string csTokenValues = "BPValues";

        public static string ExeLocation;

        /// <summary>
        /// returns YFormat with number of decimal places
        /// </summary>
        public static string GetYFormatString(GlobalDecPlaces decPlaces)
        {
            // Builds a standard fixed-point format string: GlobalDecPlaces.TWO has value 2 and
            // gives F2, which formats 3.14159 as 3.14 with the current culture's decimal
            // separator.
            return "F" + (int)decPlaces;
        }

        /// <summary>
        /// returns Char of 'delimiter'
        /// </summary>
        /// <returns>string</returns>
        public static string printDelimiter(_Delimiter delimiter)
        {
            // A value outside 0 to 6 throws IndexOutOfRangeException.
            return Delimiter[(int)delimiter];
        }

        /// <summary>
        /// returns Current working directory to path of MITEZA-SOFT SC
        /// </summary>
        /// <returns>path to location of MITEZA-SOFT SC</returns>
        public static string getCurrentPath()
        {
            // Also updates the static ExeLocation and changes the process-wide current directory,
            // so relative paths used anywhere afterwards resolve against this directory.
            ExeLocation = soltebex.GlobalPath.HomeDir;
            System.IO.Directory.SetCurrentDirectory(ExeLocation);
            return ExeLocation;
        }

        public enum ExportType
        {
            SELECTED_RECORDS,
            ALL_RECORDS
        }

        /// <summary>
        /// Order matters: each member's integer (NONE 0 up to FOUR 4) is used directly as the
        /// decimal count by GetYFormatString.
        /// </summary>
        public enum GlobalDecPlaces
        {
            NONE,
            ONE,
            TWO,
            THREE,
            FOUR
        }

        /// <summary>
        /// These are Strings to represent Special Characters
        /// </summary>
        public enum _Delimiter : short
        {
            /// <summary>
            /// Values are explicit and must stay aligned with the positions in the Delimiter array.
            /// </summary>
            NONE = 0,
            SPACE = 1,
            SEMICOLON = 2,
            COMMA = 3,
            TABULATOR = 4,
            CRLF = 5,
            CR = 6
        }
    }
}
