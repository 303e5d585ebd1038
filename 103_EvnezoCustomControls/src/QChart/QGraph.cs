namespace EVNEZO.CustomControls.QChart
{
    using System.Collections.ObjectModel;
    using System.Windows.Controls;
    using Model.Concrete;

    /// <summary>
    /// The chart control: one QChartManager a control, whose chart settings the control's properties set.
    /// </summary>
    public class QGraph : UserControl
    {
        public QGraph()
        {
            Manager = new QChartManager();
        }

        public QChartManager Manager { get; }

        public bool ShowLegend { get => Manager.ChartInfrastructure.ShowLegend; set => Manager.ChartInfrastructure.ShowLegend = value; }

        public int XAxisGridInterval { get => Manager.ChartInfrastructure.XAxisGridInterval; set => Manager.ChartInfrastructure.XAxisGridInterval = value; }

        public int YAxisGridInterval { get => Manager.ChartInfrastructure.YAxisGridInterval; set => Manager.ChartInfrastructure.YAxisGridInterval = value; }

        public ObservableCollection<QChartCollection> ItemsSource { get => Manager.ChartInfrastructure.ItemsSource; set => Manager.ChartInfrastructure.ItemsSource = value; }
    }
}
