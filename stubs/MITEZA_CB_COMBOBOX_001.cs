// Stand-in for the maker's MITEZA_CB_COMBOBOX_001 library, which can't be had: the group box with a check state.
using System.Windows.Forms;

namespace MITEZA_CB_COMBOBOX_001
{
    public class MITEZAGroupBox : GroupBox
    {
        public bool Checked { get; set; }
    }
}
