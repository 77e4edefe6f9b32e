// Stand-in for the maker's MITEZA_GDI_OBJECTS_001 library, which can't be had: only the members the project calls.
using System.Drawing;

namespace MITEZA_GDI_OBJECTS_001
{
    public static class helpClass
    {
        public static Color getColor(int r, int g, int b)
        {
            return Color.FromArgb(r, g, b);
        }
    }
}
