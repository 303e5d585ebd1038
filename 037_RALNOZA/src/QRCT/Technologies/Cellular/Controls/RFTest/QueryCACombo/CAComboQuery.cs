using System;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.RadioConfigure;
using RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.IRATConfigure;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.QueryCACombo
{
    /// <summary>
    /// The CA combination query dialog the radio configure and IRAT configure panels open; its RFM
    /// context row is shown or hidden by the panel according to the target.
    /// </summary>
    public class CAComboQuery : Window
    {
        public StackPanel spRFMContext { get; } = new StackPanel { Orientation = Orientation.Horizontal };

        public RadioConfigureUserControl RadioConfigureUserControl { get; set; }
        public IRATConfigureUserControl IRATConfigureUserControl { get; set; }
        public Delegate LogMessageDelegate { get; set; }
        public Constants.Targets Target { get; set; }

        public CAComboQuery()
        {
            Title = "CA Combo Query";
            SizeToContent = SizeToContent.WidthAndHeight;
            spRFMContext.Children.Add(new TextBlock { Text = "RFM Context", Margin = new Thickness(5) });
            StackPanel panel = new StackPanel();
            panel.Children.Add(spRFMContext);
            Content = panel;
        }
    }
}
