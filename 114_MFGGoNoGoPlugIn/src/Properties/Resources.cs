// Written for the build: the first commit holds no Resources.resx for the plug-in; the cycle picture
// (loop.png) is embedded beside this file.
using System.Drawing;

namespace MFG_GoNoGoPlugIn.Properties
{
    internal static class Resources
    {
        internal static Bitmap loop
        {
            get { return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("MFG_GoNoGoPlugIn.Properties.loop.png")); }
        }
    }
}
