/*
 * Holds one chart series as a list of integer points plus legend text. A null point list becomes
 * an empty list, so GetChart can loop over Points without a null check.
 */
using System.Collections.Generic;
using System.Drawing;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.Controls.Charts
{
    public class ChartSeries
    {
        public ChartSeries(List<Point> points = null, string legendText = "")
        {
            if (points == null)
            {
                points = new List<Point>();
            }
            this.Points = points;
            this.LegendText = legendText;
        }

        public List<Point> Points { get; set; }
        public string LegendText { get; set; }
    }
}
