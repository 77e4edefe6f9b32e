// Stand-in for the maker's MITEZA_TABPAGEUC_001 library, which can't be had: the panel shift, without animation.
using System.Windows.Forms;

namespace MITEZA_TABPAGEUC_001
{
    public class clsShift
    {
        public enum Shift { Left, Right }

        readonly Panel shown, hidden;

        /// <summary>outgoing leaves, incoming takes its place.</summary>
        public clsShift(ref Panel outgoing, ref Panel incoming)
        {
            hidden = outgoing;
            shown = incoming;
        }

        /// <summary>Swaps the two panels; the four directions name the animation, which is not played here.</summary>
        public void Shown(Shift outStart, Shift outEnd, Shift inStart, Shift inEnd)
        {
            hidden.Visible = false;
            shown.Visible = true;
        }
    }
}
