using System;
using System.IO;
using System.Windows.Forms;
using LateBinding;

namespace SOLTEBEX
{
    static class Program
    {
        /// <summary>
        /// Starts in the program's folder with the drivers of its Scales folder in the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(CreateMainWindow());
        }

        /// <summary>fmMain with one scaleDll per driver DLL in Scales, its Name and Guid from its SOLTEBEX.ScaleInfo.</summary>
        internal static fmMain CreateMainWindow()
        {
            string home = SOLTEBEX.getCurrentPath();
            fmMain main = new fmMain();
            string[] drivers = Directory.GetFiles(Path.Combine(home, "Scales"), "*.dll");
            Array.Sort(drivers);
            foreach (string path in drivers)
            {
                object info = System.Reflection.Assembly.LoadFrom(path).CreateInstance("SOLTEBEX.ScaleInfo");
                main.scalePaths.Add(new scaleDll
                {
                    Name = (string)LateBinder.CallMethod(info, "_B15731220C7A4FBE934812E35E2A0A12"),
                    Path = path,
                    Guid = (string)LateBinder.CallMethod(info, "_366000CFEF1C480AA45705B717805CC1"),
                });
            }
            return main;
        }
    }
}
