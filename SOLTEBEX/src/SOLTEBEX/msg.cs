/*
 * Holds the product names and message texts as constants, so that callers refer to a message by
 * its name rather than repeating its text.
 */
namespace SOLTEBEX
{
    /// <summary>
    /// The program's messages.
    /// </summary>
    public static class msg
    {
        public const string productNameShort = "miteza-soft sc";
        public const string productNameLong = "Waagen-Steuerungs-Oberfläche für MITEZA-Waagen";
        public const string fmMain_message05 = "Warning";
        public const string fmMain_message06 = "Error";
        public const string fmMain_message07 = "The manual was not found.";
        public const string fmMain_message114 = "Please fill in all mandatory fields.";
        public const string fmMain_message132 = "Factory setting: 1 = NRTO, 2 = NTRB, 3 = NRTA, 4 = NRTR";
    }
}
