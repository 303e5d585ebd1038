using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    /// <summary>
    /// The correlator graph window: an empty correlator chart.
    /// </summary>
    public class Form_CorrelatorGraph : Form
    {
        public Form_CorrelatorGraph()
        {
            Text = "Correlator";
            Width = 800;
            Height = 500;
            Chart chart = new Chart { Dock = DockStyle.Fill };
            chart.ChartAreas.Add(new ChartArea("Correlator"));
            chart.Series.Add(new Series("Correlation") { ChartType = SeriesChartType.Line, ChartArea = "Correlator" });
            Controls.Add(chart);
        }
    }
}
