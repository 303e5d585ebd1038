using System.Drawing;

namespace SELSATRO.CYNENIA.BT.Properties
{
    /// <summary>
    /// The images of the device list and script tab. Their image files are not in the sources, so
    /// each is drawn as a 16x16 tile in its own colour with a short label.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap Remote { get { return Tile("R", Color.SteelBlue); } }
        internal static Bitmap Connect { get { return Tile("C", Color.SeaGreen); } }
        internal static Bitmap BTLocal { get { return Tile("B", Color.RoyalBlue); } }
        internal static Bitmap LELocal { get { return Tile("L", Color.MediumPurple); } }
        internal static Bitmap Sniff { get { return Tile("Sn", Color.Goldenrod); } }
        internal static Bitmap Hold { get { return Tile("H", Color.DarkOrange); } }
        internal static Bitmap Park { get { return Tile("P", Color.Gray); } }
        internal static Bitmap SCO { get { return Tile("S", Color.Teal); } }
        internal static Bitmap ESCO { get { return Tile("E", Color.DarkCyan); } }
        internal static Bitmap Unpin { get { return Tile("u", Color.Silver); } }
        internal static Bitmap Pin { get { return Tile("p", Color.DimGray); } }
        internal static Bitmap Run { get { return Tile(">", Color.Green); } }
        internal static Bitmap Stop { get { return Tile("#", Color.Firebrick); } }
        internal static Bitmap Disallow { get { return Tile("x", Color.LightGray); } }

        private static Bitmap Tile(string label, Color color)
        {
            Bitmap bitmap = new Bitmap(16, 16);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (Font font = new Font(FontFamily.GenericSansSerif, 6f))
            {
                graphics.Clear(color);
                graphics.DrawString(label, font, Brushes.White, 1, 2);
            }
            return bitmap;
        }
    }
}
