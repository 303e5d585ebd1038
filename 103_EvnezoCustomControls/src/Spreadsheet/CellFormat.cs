/*
 * Holds a cell's background and foreground colors, both settable after construction.
 */
using System.Windows.Media;

namespace Evnezo.CustomControls.Spreadsheet
{
    public class CellFormat
    {
        public CellFormat()
        {

        }

        public Color BackgroundColor { get; set; }

        public Color ForegroundColor { get; set; }
    }
}
