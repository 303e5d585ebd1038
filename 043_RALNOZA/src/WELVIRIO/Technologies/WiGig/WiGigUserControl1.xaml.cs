/*
 * Builds a frequency chart with the legend turned on, showing one blue series labelled Frequency
 * made from ten sample points.
 */
using EVNEZO.CustomControls.QChart.Model.Concrete;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    /// <summary>
    /// Interaction logic for UserControl1.xaml
    /// </summary>
    public partial class UserControl1 : UserControl
    {
        public UserControl1()
        {
            InitializeComponent();
            Frequencydomain.ShowLegend = true;

            List<QChartPointData> points = new List<QChartPointData>();
            // i runs from 0 to 9, and each point is built from (i, i), giving ten points from
            // (0,0) through (9,9).
            for (int i = 0; i < 10; i++)
            {
                points.Add(new QChartPointData(i, i));
            }
            QChartCollection Freq= new QChartCollection(points, Brushes.Blue,"Frequency");
            // The chart takes a collection of series; this one holds only Freq.
            ObservableCollection<QChartCollection> Collection = new ObservableCollection<QChartCollection>();
            Collection.Add(Freq);
            Frequencydomain.ItemsSource = Collection;
        }
    }
}
