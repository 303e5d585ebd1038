/*
 * Bundles the x and y axis captions, the chart kind and the series collection that one chart
 * needs, so a chart control can be set up from one object; the constructor copies each argument
 * into its settable property unchanged.
 */
using EVNEZO.CustomControls.QChart.Enums;
using EVNEZO.CustomControls.QChart.Model.Concrete;
using System.Collections.ObjectModel;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls
{
    public class ChartDataModel
    {
        public ChartDataModel(string xAxisLabel, string yAxisLabel, ChartType chartType, ObservableCollection<QChartCollection> itemsSource)
        {
            XAxisLabel = xAxisLabel;
            YAxisLabel = yAxisLabel;
            ChartType = chartType;
            ItemsSource = itemsSource;
        }

        public string XAxisLabel { get; set; }
        public string YAxisLabel { get; set; }
        public ChartType ChartType { get; set; }
        public ObservableCollection<QChartCollection> ItemsSource { get; set; }
    }
}
