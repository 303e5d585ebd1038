namespace RALNOZA.QTM.Plugins.TPL2Plugin.Properties
{
    using System.Drawing;

    /// <summary>
    /// The menu images of the plug-in (its .resx is not in the sources): drawn here.
    /// </summary>
    internal class Resources
    {
        internal static Bitmap Delete
        {
            get
            {
                Bitmap bmp = new Bitmap(16, 16);
                using (Graphics g = Graphics.FromImage(bmp))
                using (Pen pen = new Pen(Color.Red, 2))
                {
                    g.DrawLine(pen, 3, 3, 12, 12);
                    g.DrawLine(pen, 12, 3, 3, 12);
                }
                return bmp;
            }
        }
    }
}
