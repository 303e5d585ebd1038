// Written for the build: the first commit holds no Resources.resx for the form; the cycle picture
// (Cycle_Large1.png) is embedded beside this file.
using System.Drawing;

namespace MFG_GoNoGoApp.UI.Properties
{
    internal static class Resources
    {
        internal static Bitmap Cycle_Large1
        {
            get { return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("MFG_GoNoGoApp.UI.Properties.Cycle_Large1.png")); }
        }
    }
}
