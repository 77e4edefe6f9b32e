// Stand-in for the maker's MITEZA_LOCATIONCLASS_001 library, which can't be had: only the members the project calls.
using System;
using System.IO;

namespace MITEZA_LOCATIONCLASS_001
{
    /// <summary>
    /// Reads a lexicon file: lines "[section language]" open a section, lines "key=text" follow.
    /// A key that the section lacks throws.
    /// </summary>
    public class cLexiconDLLOps
    {
        readonly string file;

        public cLexiconDLLOps(string file)
        {
            this.file = file.Replace('\\', Path.DirectorySeparatorChar);
        }

        public string getStringFromName(string section, string language, string key)
        {
            bool inSection = false;
            foreach (string line in File.ReadAllLines(file))
            {
                if (line.StartsWith("["))
                    inSection = line == "[" + section + " " + language + "]";
                else if (inSection && line.StartsWith(key + "="))
                    return line.Substring(key.Length + 1);
            }
            throw new ArgumentException("no text for " + key + " in " + section + " " + language);
        }
    }

    public static class c_Locale
    {
        /// <summary>Date and time as text: format 0 the culture's general form, else ISO order.</summary>
        public static string timestampToDateString(DateTime dt, int format, bool timeOnly, bool dateOnly)
        {
            return dt.ToString(format == 0 ? "G" : "yyyy-MM-dd HH:mm:ss");
        }
    }
}
