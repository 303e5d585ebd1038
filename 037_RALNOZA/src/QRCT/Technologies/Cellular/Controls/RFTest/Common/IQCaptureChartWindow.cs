using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common
{
    /// <summary>
    /// The IQ capture charts of the Rx/Tx measure and IQ capture panels: per capture (outer key)
    /// its charts (inner key), each a ChartMeasureModel of the captured IQ set.
    /// </summary>
    public class IQCaptureChartViewModel
    {
        public IQCaptureChartViewModel(Dictionary<string, Dictionary<string, ChartMeasureModel>> source)
        {
            Source = source;
        }

        public Dictionary<string, Dictionary<string, ChartMeasureModel>> Source { get; private set; }

        /// <summary>"capture: chart" for every chart of every capture.</summary>
        public IEnumerable<string> Charts
        {
            get { return Source.SelectMany(capture => capture.Value.Keys.Select(chart => capture.Key + ": " + chart)); }
        }
    }

    /// <summary>The window that lists the charts of its IQCaptureChartViewModel (DataContext).</summary>
    public class IQCaptureChartWindow : Window
    {
        public IQCaptureChartWindow()
        {
            Title = "IQ Capture";
            Width = 600;
            Height = 400;
            ListBox charts = new ListBox();
            charts.SetBinding(ItemsControl.ItemsSourceProperty, "Charts");
            Content = charts;
        }
    }
}
