using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.RadioConfigure;
using RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.IRATConfigure;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.QueryTRM
{
    /// <summary>
    /// The TRM query dialog the radio configure and IRAT configure panels open: the TRM query page
    /// (carrier counts, band, bandwidth and channels) in a window, under the labels the panels hide
    /// when they query a single carrier.
    /// </summary>
    public class TRMCard : Window
    {
        private readonly TRMQuery trmQuery = new TRMQuery();

        public TextBlock tblULCount { get; } = new TextBlock { Text = "UL carriers", Margin = new Thickness(5) };
        public TextBlock tblDLCount { get; } = new TextBlock { Text = "DL carriers", Margin = new Thickness(5) };
        public TextBlock tblBandwidth { get; } = new TextBlock { Text = "Bandwidth", Margin = new Thickness(5) };

        public ComboBox cmbULCount { get { return trmQuery.cmbULCount; } }
        public ComboBox cmbDLCount { get { return trmQuery.cmbDLCount; } }

        /// <summary>The panel the query's result goes back to (one of the two is set).</summary>
        public RadioConfigureUserControl RadioConfigureUserControl { get; set; }
        public IRATConfigureUserControl IRATConfigureUserControl { get; set; }

        public TRMCard()
        {
            Title = "TRM Query";
            SizeToContent = SizeToContent.WidthAndHeight;
            StackPanel panel = new StackPanel();
            panel.Children.Add(tblULCount);
            panel.Children.Add(tblDLCount);
            panel.Children.Add(tblBandwidth);
            panel.Children.Add(trmQuery);
            Content = panel;
        }

        public void RepopulateDataSelection(int ulCount, int dlCount)
        {
            trmQuery.RepopulateDataSelection(ulCount, dlCount);
        }

        public void RemoveCarriers()
        {
            trmQuery.RemoveCarriers();
        }
    }
}
