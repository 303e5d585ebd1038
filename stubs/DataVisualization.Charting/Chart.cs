// Stand-in for the Chart control of System.Windows.Forms.DataVisualization, whose Mono build only
// throws NotImplementedException: line series of Y values, drawn over the control's area.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Line }

    public class ChartArea { public string Name { get; set; } }

    public class Legend { public string Name { get; set; } }

    public class DataPointCollection : List<double>
    {
        public void AddY(double y) { Add(y); }
    }

    public class Series
    {
        public string Name { get; set; }
        public string ChartArea { get; set; }
        public string Legend { get; set; }
        public SeriesChartType ChartType { get; set; }
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class SeriesCollection : Collection<Series>
    {
        public Series this[string name] { get { return this.First(s => s.Name == name); } }
    }

    public class Chart : Control, ISupportInitialize
    {
        public List<ChartArea> ChartAreas { get; } = new List<ChartArea>();
        public List<Legend> Legends { get; } = new List<Legend>();
        public SeriesCollection Series { get; } = new SeriesCollection();

        public void BeginInit() { }

        public void EndInit() { Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            double max = Series.SelectMany(s => s.Points).DefaultIfEmpty(1).Max();
            Color[] colors = { Color.Blue, Color.Red, Color.Green, Color.Orange, Color.Purple };
            for (int i = 0; i < Series.Count; i++)
            {
                var points = Series[i].Points;
                if (points.Count < 2) continue;
                e.Graphics.DrawLines(new Pen(colors[i % colors.Length]), points.Select((y, x) => new PointF(
                    x * (Width - 1f) / (points.Count - 1), (float)(Height - 1 - y / max * (Height - 1)))).ToArray());
            }
        }
    }
}
