/*
 * Registers the Technology (default LTE), Subscription and SubTechnology (default 0) dependency
 * properties of TxMeasureUserControl and draws a frequency-domain IQ chart for one carrier.
 * LoadTxIqCharts takes that carrier's first IQ set, builds a graph through
 * RFTestUtilities.LoadFDomainPreviewImage, adds it to GraphGrid and then swaps which text blocks
 * are shown. Any exception on that path is logged instead of thrown.
 */
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.TxMeasure;
using RALNOZA.QRCT.ModuleLib;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.WPF.Controls.Common;
using EVNEZO.CustomControls.QChart;
using System;
using System.Linq;
using RALNOZA.WPF.Controls.CustomControls;
using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.TxMeasure
{
    /// <summary>
    /// Interaction logic for TxMeasureUserControl.xaml
    /// </summary>
    public partial class TxMeasureUserControl : QUserControl
    {
        /// <summary>
        /// Technology dependency property obj definiton
        /// </summary>
        public static readonly DependencyProperty TechnologyProperty =
                DependencyProperty.Register("Technology", typeof(Constants.Technology), typeof(TxMeasureUserControl), new PropertyMetadata(Constants.Technology.LTE));

        /// <summary>
        /// Subscription dependency property obj definiton
        /// </summary>
        public static readonly DependencyProperty SubscriptionProperty =
                DependencyProperty.Register("Subscription", typeof(int), typeof(TxMeasureUserControl), new PropertyMetadata(0));

        /// <summary>
        /// SubTechnology dependency property obj definition
        /// </summary>
        public static readonly DependencyProperty SubTechnologyProperty =
                DependencyProperty.Register("SubTechnology", typeof(int), typeof(TxMeasureUserControl), new PropertyMetadata(0));        

        /// <summary>
        /// selectedCarrier indexes TxMeasurePropertiesResponsePerCarrier, and only entry 0 of that
        /// carrier's TxIqSetPerCarrier is charted.
        /// </summary>
        private void LoadTxIqCharts(int selectedCarrier)
        {
            try
            {
                // Frequencies and IQDataF go in as two separate lists taken from the same IQ set.
                QGraph curveView = RFTestUtilities.LoadFDomainPreviewImage(
                    TxMeasurePropertiesResponsePerCarrier[selectedCarrier].TxIqSetPerCarrier[0].Frequencies.ToList(),
                    TxMeasurePropertiesResponsePerCarrier[selectedCarrier].TxIqSetPerCarrier[0].IQDataF.ToList());
                GraphGrid.Children.Add(curveView);
                // The text blocks are toggled only after the graph is added, so a failed load
                // leaves them as they were.
                txbRxMeasMessage.Visibility = Visibility.Collapsed;
                txbExpandRxMeasChart.Visibility = Visibility.Visible;
            }
            catch (Exception ex)
            {
                // Only this fixed text reaches the log area; the exception is not passed on.
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", "Failed to load IQ charts.");
            }
        }
    }
}
