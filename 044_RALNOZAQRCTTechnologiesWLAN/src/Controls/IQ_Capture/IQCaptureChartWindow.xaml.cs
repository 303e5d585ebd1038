/*
 * Shows frequency-domain spectrum data in a separate window. The constructor stores the frequency
 * and amplitude lists. PlotFDomain must then be called to build a chart tab from them before the
 * window is shown. PlotFDomain pairs the two lists point by point, feeds the pairs into a log-axis
 * chart, adds the chart as a new tab and reports success through its return value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.WPF.Controls.CustomControls;
using RALNOZA.QRCT.Technologies.WLAN.Controls.Common;
using System.Windows.Forms.DataVisualization.Charting;

using RALNOZA.QRCT.ModuleLib.Controls.Charts;

namespace RALNOZA.QRCT.Technologies.WLAN.Controls.IQ_Capture
{
    /// <summary>
    /// Interaction logic for IQCaptureChartWindow.xaml
    /// </summary>
    public partial class IQCaptureChartWindow : Window
    {
        private List<double> Frequency { get; set; }
        private List<double> FDomainData { get; set; }
        private List<double> Time { get; set; }
        private List<double> TimeI { get; set; }
        private List<double> TimeQ { get; set; }

        public IQCaptureChartWindow(List<double> Frequency, List<double> FDomainData)
        {
            InitializeComponent();
            this.Frequency = Frequency;
            this.FDomainData = FDomainData;
        }

        public bool PlotFDomain()
        {
            bool flag = false;
            try
            {
                TabItem tabItem = new TabItem();
                tabItem.Header = "Frequency Domain";

                // Zip pairs elements by index and stops at the shorter list, so any frequency or
                // value without a partner is dropped.
                var serie = Frequency.Zip(FDomainData, (freq, data) => new { Freq = freq, Data = data });

                ChartSeries chartSeries = new ChartSeries(null, "Frequency Domain");

                foreach (var s in serie)
                {
                    // Point stores integers, so Convert.ToInt32 rounds each value to the nearest
                    // whole number and sends halves to the even neighbour: 2412.5 becomes 2412 and
                    // -71.6 becomes -72.
                    chartSeries.Points.Add(new System.Drawing.Point(Convert.ToInt32(s.Freq), Convert.ToInt32(s.Data)));
                }

                ChartData chartdata = new ChartData(null, ChartData.ChartType.LOGAXIS, "Frequency(KHz)", "Data(dB)");
                chartdata.Serieses.Add(chartSeries);

                ChartControl chart = new ChartControl();
                chart.ChartData = chartdata;


                tabItem.Content = chart;
                tabIQChart.Items.Add(tabItem);
                flag = true;
            }
            catch (Exception)
            {

            }
            // Any exception while building the tab is swallowed and leaves flag false, so the
            // returned value is the only sign of failure.
            return flag;
        }
    }
}
