/*
 * UserControl that passes its Background property, the name "UserControlBackground" and a new
 * QUserControlSkin to Bindings.SetBindings.
 */
using System.Windows.Controls;

namespace RALNOZA.WPF.Controls.CustomControls
{
    public class QUserControl : UserControl
    {
        public QUserControl()
        {
            // Load the skin and set the style.
            Bindings.SetBindings(UserControl.BackgroundProperty, "UserControlBackground", new RALNOZA.WPF.Controls.Common.Skins.QUserControlSkin(), this);
        }
    }
}
