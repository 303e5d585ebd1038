/*
 * Provides a menu item for the toolbar drop-down menu that differs from a plain MenuItem only by
 * painting its background white.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.TextFormatting;

using RALNOZA.QRCT.ModuleLib.Constants.Arguments;
using RALNOZA.QRCT.ModuleLib.Controllers;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Macro;
using RALNOZA.QRCT.UI.Mvvm;

using System.Windows.Media;

namespace RALNOZA.QRCT.UI.Controls.Shared
{
    /// <summary>
    /// Represents a MenuItem in the QToolBarItemWithDropDownMenu control.
    /// </summary>
    /// <seealso cref="System.Windows.Controls.MenuItem" />
    public class QToolBarItemMenuItem : MenuItem
    {
        public QToolBarItemMenuItem()
        {
            // White is set as a local value, so it outranks any style setter for Background, but a
            // Background attribute in XAML is applied after the constructor and replaces it.
            this.Background = Brushes.White;
        }
    }
}
