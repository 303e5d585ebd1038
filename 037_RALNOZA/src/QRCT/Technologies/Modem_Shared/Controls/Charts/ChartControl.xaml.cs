/*
 * Hosts a Windows Forms chart inside a WPF user control and rebuilds it whenever the ChartData
 * dependency property changes. The change callback passes the new data to ChartFactory.GetChart
 * and replaces the host's child. A null value leaves the current chart in place.
 */
using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.Controls.Charts
{ 
    /// <summary>
    /// Interaction logic for ChartControl.xaml
    /// </summary>
    public partial class ChartControl : UserControl
    {
        /// <summary>
        /// Bindings and styles call SetValue directly and skip the CLR setter below, so the chart is
        /// rebuilt in the property changed callback.
        /// </summary>
        public static readonly DependencyProperty ChartDataProperty =
            DependencyProperty.Register("ChartData", typeof(ChartData), typeof(ChartControl),
                                        new UIPropertyMetadata(null, OnChartDataChanged));

        private static void OnChartDataChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (ChartControl)d;
            var value = e.NewValue as ChartData;
            if (value != null)
            {
                control.wfhChartHost.Child = ChartFactory.GetChart(value, forceAxis: control._forceAxisXCenter);
            }
        }
        public ChartData ChartData
        {
            get
            {
                return (ChartData)GetValue(ChartDataProperty);
            }
            set
            {
                SetValue(ChartDataProperty, value);
            }
        }

        /// <summary>
        /// This flag is read only when a chart is built. The second constructor sets it after
        /// InitializeComponent, so any ChartData applied during component initialization is built
        /// without centering.
        /// </summary>
        private bool _forceAxisXCenter = false;

        public ChartControl()
        {
            InitializeClassMembers();
        }

        public ChartControl(bool forceAxisXCenter)
        {
            InitializeClassMembers();
            _forceAxisXCenter = forceAxisXCenter;
        }

        void InitializeClassMembers()
        {
            InitializeComponent();
        }
    }
}
