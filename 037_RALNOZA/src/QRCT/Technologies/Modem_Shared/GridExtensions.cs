using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Controls;

namespace RALNOZA.QRCT.Technologies.Modem_Shared
{
    /// <summary>The control in a cell of a grid (ControlFactory's), asked of the grid itself.</summary>
    internal static class GridExtensions
    {
        public static UIElement GetControlFromGrid(this Grid grid, int row, int column)
        {
            return ControlFactory.GetControlFromGrid(grid, row, column);
        }
    }
}
