using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using EVNEZO.CustomControls.QChart.Model.Concrete;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    /// <summary>
    /// The ADC capture: the I and Q samples over the sample index, and their power spectra.
    /// </summary>
    public partial class IQCaptureChartWindow : Window
    {
        public IQCaptureChartWindow(List<double> plotIdat, List<double> plotQdat, List<double> psdIdat, List<double> psdQdat, List<double> psd)
        {
            InitializeComponent();
            IqGraph.WiGigChart.ItemsSource = new ObservableCollection<QChartCollection> { Series(plotIdat, Brushes.Blue, "I"), Series(plotQdat, Brushes.Red, "Q") };
            PsdGraph.WiGigChart.ItemsSource = new ObservableCollection<QChartCollection> { Series(psdIdat, Brushes.Blue, "PSD I"), Series(psdQdat, Brushes.Red, "PSD Q"), Series(psd, Brushes.Green, "PSD") };
        }

        private static QChartCollection Series(List<double> values, Brush color, string name)
        {
            return new QChartCollection(values.Select((v, i) => new QChartPointData(i, v)).ToList(), color, name);
        }
    }
}
