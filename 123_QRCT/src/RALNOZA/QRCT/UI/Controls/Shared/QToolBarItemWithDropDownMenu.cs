using System.Windows;
using System.Windows.Controls;

using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Constants.Arguments;
using RALNOZA.QRCT.ModuleLib.Controllers;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.UI.Mvvm;

using RALNOZA.WPF.Controls.CustomControls;


namespace RALNOZA.QRCT.UI.Controls.Shared
{
    /// <summary>
    /// A QToolBarItem control that also supports a drop-down menu
    /// </summary>
    /// <seealso cref="RALNOZA.WPF.Controls.CustomControls.QToolbarItem" />
    public class QToolBarItemWithDropDownMenu : QToolbarItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="QToolBarItemWithDropDownMenu"/> class.
        /// </summary>
        public QToolBarItemWithDropDownMenu()
        {
            // Disabling the context menu prevents any unwanted behavior
            ContextMenuService.SetIsEnabled(this, false);
        }

        /// <summary>
        /// Handles the OnClick event of the QToolBarItemWithDropDownMenu control.
        /// </summary>
        protected override void OnClick()
        {
            // Right-click opening is disabled in the constructor, so the menu opens only through a
            // click. A missing ContextMenu makes menu null and throws.
            base.OnClick();

            // Look for the context menu in the resource
            var menu = ContextMenuService.GetContextMenu(this);

            // Enable the context menu
            menu.IsEnabled = true;
            // Set the target 
            menu.PlacementTarget = this;
            // Place the context menu under the control
            menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            // Open the menu
            menu.IsOpen = true;
        }
    }
}
