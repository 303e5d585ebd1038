/*
 * Holds the input for one chart: its series, a chart kind, and the X and Y axis titles.
 */
using System;
using System.Collections.Generic;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.Controls.Charts
{
    public class ChartData
    {
        public enum ChartType
        {
            Line,
            Bar,
            Point,
        }

        public List<ChartSeries> Serieses { get; set; }
        public ChartType Type { get; set; }
        public string XAxisText { get; set; }
        public string YAxisText { get; set; }

        public ChartData(List<ChartSeries> serieses = null, ChartType type = ChartType.Line, string xAxisText = "", string yAxisText = "")
        {
            // A null list is replaced with an empty one, so GetChart can iterate Serieses without
            // a null check.
            if (serieses == null)
            {
                serieses = new List<ChartSeries>();
            }
            this.Serieses = serieses;
            this.Type = type;
            this.XAxisText = xAxisText;
            this.YAxisText = yAxisText;
        }
    }
}
