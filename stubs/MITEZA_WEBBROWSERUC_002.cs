// Stand-in for the maker's MITEZA_WEBBROWSERUC_002 library, which can't be had: the page colours of the session list.
using System.Drawing;

namespace MITEZA_WEBBROWSERUC_002
{
    public class cHtmlPageColor
    {
        public enum HtmlPageColor { PREFIX_COLOR_USER_1, PREFIX_COLOR_USER_3, PREFIX_COLOR_USER_4 }

        public Color getSessionListColor(HtmlPageColor c)
        {
            switch (c)
            {
                case HtmlPageColor.PREFIX_COLOR_USER_1: return Color.SteelBlue;
                case HtmlPageColor.PREFIX_COLOR_USER_3: return Color.Black;
                default: return Color.White;
            }
        }
    }
}
