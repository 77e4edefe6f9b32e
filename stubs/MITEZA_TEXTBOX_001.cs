// Stand-in for the maker's MITEZA_TEXTBOX_001 library, which can't be had: the label with a computed enabled state.
using System.Windows.Forms;

namespace MITEZA_TEXTBOX_001
{
    public class MITEZALabel : Label
    {
        /// <summary>Enabled as computed by the caller.</summary>
        public bool EnabledCalc
        {
            get { return Enabled; }
            set { Enabled = value; }
        }
    }
}
