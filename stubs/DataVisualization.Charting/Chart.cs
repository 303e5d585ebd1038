// Stand-in for the Chart control of System.Windows.Forms.DataVisualization, whose Mono build throws
// on BeginInit and lacks TitleCollection.Add(string): titles, a chart area with its X, primary and
// secondary Y axes (titles, limits, grid), a docked legend, and line and point series of data
// points with their markers and tooltips, drawn on a Windows Forms control; and the statistics of its
// data manipulator (the standard normal distribution).
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Line, Point }

    public enum AxisType { Primary, Secondary }

    public enum Docking { Top, Right, Bottom, Left }

    public enum MarkerStyle { None, Square, Circle, Diamond, Triangle, Cross, Star6, Star10 }

    public class Title { public string Text { get; set; } }

    public class TitleCollection : Collection<Title>
    {
        public Title Add(string text)
        {
            Title title = new Title { Text = text };
            Add(title);
            return title;
        }
    }

    public class AxisScaleView { public bool Zoomable { get; set; } }

    public class AxisScrollBar { public bool IsPositionedInside { get; set; } }

    public class Grid { public Color LineColor { get; set; } = Color.Black; } // picked

    public class Cursor { public bool IsUserSelectionEnabled { get; set; } }

    /// <summary>An axis; a Minimum or Maximum that is not a finite number leaves that end to the data.</summary>
    public class Axis
    {
        public string Title { get; set; }
        public double Minimum { get; set; } = double.NaN;
        public double Maximum { get; set; } = double.NaN;
        public AxisScaleView ScaleView { get; } = new AxisScaleView();
        public AxisScrollBar ScrollBar { get; } = new AxisScrollBar();
        public Grid MajorGrid { get; } = new Grid();
    }

    public class ChartArea
    {
        public string Name { get; set; }
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public Axis AxisY2 { get; } = new Axis();
        public Cursor CursorX { get; } = new Cursor();
        public Cursor CursorY { get; } = new Cursor();
    }

    public class Legend
    {
        public string Name { get; set; }
        public string Title { get; set; }
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; } = 1; // picked
        public StringAlignment Alignment { get; set; }
        public Docking Docking { get; set; } = Docking.Right; // picked
    }

    public class DataPoint
    {
        public string AxisLabel { get; set; }
        public double[] YValues { get; set; } = new double[1];
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        internal Series series;

        public void AddY(double y) { Add(new DataPoint { YValues = new[] { y } }); }

        protected override void InsertItem(int index, DataPoint item)
        {
            base.InsertItem(index, item);
            series?.chart?.Invalidate();
        }
    }

    public class Series
    {
        internal Chart chart;

        public Series() { Points = new DataPointCollection { series = this }; }

        public string Name { get; set; }
        public string ChartArea { get; set; }
        public string Legend { get; set; }
        public SeriesChartType ChartType { get; set; }
        public Color Color { get; set; }
        public Color MarkerColor { get; set; }
        public AxisType YAxisType { get; set; }
        public int MarkerSize { get; set; } = 5; // picked
        public MarkerStyle MarkerStyle { get; set; }
        public string ToolTip { get; set; }
        public bool IsVisibleInLegend { get; set; } = true;
        public DataPointCollection Points { get; }
    }

    public class SeriesCollection : Collection<Series>
    {
        internal Chart chart;

        public Series this[string name] { get { return this.First(s => s.Name == name); } }

        public Series FindByName(string name) { return this.FirstOrDefault(s => s.Name == name); }

        public Series Add(string name)
        {
            Series series = new Series { Name = name };
            Add(series);
            return series;
        }

        protected override void InsertItem(int index, Series item)
        {
            base.InsertItem(index, item);
            item.chart = chart;
            chart?.Invalidate();
        }
    }

    /// <summary>The chart's statistical formulas.</summary>
    public class StatisticFormula
    {
        /// <summary>
        /// The standard normal distribution's cumulative probability at zValue: erfc(-z/sqrt 2) / 2, erfc by its
        /// Chebyshev fit (fractional error below 1.2e-7, Numerical Recipes' erfcc).
        /// </summary>
        public double NormalDistribution(double zValue)
        {
            double x = -zValue / Math.Sqrt(2), t = 1 / (1 + 0.5 * Math.Abs(x));
            double erfc = t * Math.Exp(-x * x - 1.26551223 + t * (1.00002368 + t * (0.37409196 + t * (0.09678418 + t * (-0.18628806
                + t * (0.27886807 + t * (-1.13520398 + t * (1.48851587 + t * (-0.82215223 + t * 0.17087277)))))))));
            return (x >= 0 ? erfc : 2 - erfc) / 2;
        }
    }

    public class DataManipulator
    {
        public StatisticFormula Statistics { get; } = new StatisticFormula();
    }

    public class Chart : Control, ISupportInitialize
    {
        private static readonly Color[] Palette = { Color.Blue, Color.Red, Color.Green, Color.Orange, Color.Purple };
        private readonly ToolTip tip = new ToolTip();
        /// <summary>Where each point was drawn at the last paint, for the tooltips.</summary>
        private readonly List<Tuple<RectangleF, Series, DataPoint, double>> drawn = new List<Tuple<RectangleF, Series, DataPoint, double>>();

        public Chart()
        {
            Series = new SeriesCollection { chart = this };
            BackColor = Color.White;
            DoubleBuffered = true;
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public TitleCollection Titles { get; } = new TitleCollection();
        public List<ChartArea> ChartAreas { get; } = new List<ChartArea>();
        public List<Legend> Legends { get; } = new List<Legend>();
        public SeriesCollection Series { get; }
        public DataManipulator DataManipulator { get; } = new DataManipulator();

        public void BeginInit() { }

        public void EndInit() { Invalidate(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) tip.Dispose();
            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            drawn.Clear();
            RectangleF rest = new RectangleF(0, 0, Width, Height);
            using (Font font = new Font(FontFamily.GenericSansSerif, 8f))
            using (Font titleFont = new Font(FontFamily.GenericSansSerif, 10f, FontStyle.Bold))
            {
                foreach (Title title in Titles)
                {
                    SizeF size = g.MeasureString(title.Text, titleFont);
                    g.DrawString(title.Text, titleFont, Brushes.Black, rest.Left + (rest.Width - size.Width) / 2, rest.Top + 2);
                    rest.Y += size.Height + 4;
                    rest.Height -= size.Height + 4;
                }
                if (Legends.Count > 0) rest = DrawLegend(g, font, Legends[0], rest);
                DrawArea(g, font, ChartAreas.Count > 0 ? ChartAreas[0] : new ChartArea(), rest);
            }
        }

        private Color ColorOf(Series series)
        {
            return series.Color.IsEmpty ? Palette[Series.IndexOf(series) % Palette.Length] : series.Color;
        }

        /// <summary>A Point series with no marker style still shows its points, as circles (picked).</summary>
        private static MarkerStyle MarkerOf(Series series)
        {
            return series.MarkerStyle == MarkerStyle.None && series.ChartType == SeriesChartType.Point ? MarkerStyle.Circle : series.MarkerStyle;
        }

        /// <summary>Draws the legend on its docked edge and returns what is left for the chart area.</summary>
        private RectangleF DrawLegend(Graphics g, Font font, Legend legend, RectangleF rest)
        {
            List<Series> entries = Series.Where(s => s.IsVisibleInLegend).ToList();
            bool titled = !string.IsNullOrEmpty(legend.Title);
            float row = font.Height + 2;
            float w = entries.Select(s => g.MeasureString(s.Name, font).Width + 30)
                .Concat(new[] { titled ? g.MeasureString(legend.Title, font).Width + 8 : 0 }).DefaultIfEmpty(0).Max();
            float h = (entries.Count + (titled ? 1 : 0)) * row + 4;
            bool side = legend.Docking == Docking.Left || legend.Docking == Docking.Right;
            float free = side ? rest.Height - h : rest.Width - w;
            float offset = legend.Alignment == StringAlignment.Near ? 0 : legend.Alignment == StringAlignment.Center ? free / 2 : free;
            float x = side ? (legend.Docking == Docking.Left ? rest.Left : rest.Right - w) : rest.Left + offset;
            float y = side ? rest.Top + offset : (legend.Docking == Docking.Top ? rest.Top : rest.Bottom - h);
            if (side)
            {
                if (legend.Docking == Docking.Left) rest.X += w;
                rest.Width -= w;
            }
            else
            {
                if (legend.Docking == Docking.Top) rest.Y += h;
                rest.Height -= h;
            }
            if (legend.BorderWidth > 0 && !legend.BorderColor.IsEmpty)
                using (Pen pen = new Pen(legend.BorderColor, legend.BorderWidth)) g.DrawRectangle(pen, x, y, w - 1, h - 1);
            float top = y + 2;
            if (titled)
            {
                g.DrawString(legend.Title, font, Brushes.Black, x + (w - g.MeasureString(legend.Title, font).Width) / 2, top);
                top += row;
            }
            foreach (Series s in entries)
            {
                float mid = top + row / 2;
                if (s.ChartType == SeriesChartType.Line)
                    using (Pen pen = new Pen(ColorOf(s), 2)) g.DrawLine(pen, x + 4, mid, x + 22, mid);
                DrawMarker(g, s, MarkerOf(s), new PointF(x + 13, mid), Math.Min(s.MarkerSize, (int)row - 2));
                g.DrawString(s.Name, font, Brushes.Black, x + 26, top);
                top += row;
            }
            return rest;
        }

        private void DrawArea(Graphics g, Font font, ChartArea area, RectangleF rest)
        {
            bool secondary = Series.Any(s => s.YAxisType == AxisType.Secondary);
            double min, max, min2, max2;
            Range(area.AxisY, Series.Where(s => s.YAxisType == AxisType.Primary), out min, out max);
            Range(area.AxisY2, Series.Where(s => s.YAxisType == AxisType.Secondary), out min2, out max2);
            // Room beside the plot for the widest value label and the upright axis title.
            Func<double, double, float> margin = (lo, hi) => Math.Max(60, font.Height + 9 + Enumerable.Range(0, 6)
                .Max(k => g.MeasureString((lo + k * (hi - lo) / 5).ToString("G4"), font).Width));
            RectangleF plot = RectangleF.FromLTRB(rest.Left + margin(min, max), rest.Top + 10, rest.Right - (secondary ? margin(min2, max2) : 15), rest.Bottom - 45);
            if (plot.Width <= 0 || plot.Height <= 0) return;
            Series longest = Series.OrderByDescending(s => s.Points.Count).FirstOrDefault();
            int count = longest == null ? 0 : longest.Points.Count;
            // Points stand at their index 1 to n on an X axis from 0 to n + 1.
            Func<int, float> xOf = i => plot.Left + (i + 1) * plot.Width / (count + 1);
            Func<double, double, double, float> yOf = (v, lo, hi) => (float)(plot.Bottom - (v - lo) / (hi - lo) * plot.Height);

            using (Pen gridX = new Pen(area.AxisX.MajorGrid.LineColor))
            using (Pen gridY = new Pen(area.AxisY.MajorGrid.LineColor))
            {
                int step = Math.Max(1, (int)Math.Ceiling(count * 50f / plot.Width));
                for (int i = 0; i < count; i += step)
                {
                    float x = xOf(i);
                    g.DrawLine(gridX, x, plot.Top, x, plot.Bottom);
                    string label = longest.Points[i].AxisLabel ?? (i + 1).ToString();
                    g.DrawString(label, font, Brushes.Black, x - g.MeasureString(label, font).Width / 2, plot.Bottom + 3);
                }
                for (int k = 0; k <= 5; k++)
                {
                    float y = plot.Bottom - k * plot.Height / 5;
                    g.DrawLine(gridY, plot.Left, y, plot.Right, y);
                    string label = (min + k * (max - min) / 5).ToString("G4");
                    g.DrawString(label, font, Brushes.Black, plot.Left - 3 - g.MeasureString(label, font).Width, y - font.Height / 2);
                    if (secondary) g.DrawString((min2 + k * (max2 - min2) / 5).ToString("G4"), font, Brushes.Black, plot.Right + 3, y - font.Height / 2);
                }
            }
            g.DrawRectangle(Pens.Black, plot.X, plot.Y, plot.Width, plot.Height);
            if (!string.IsNullOrEmpty(area.AxisX.Title))
                g.DrawString(area.AxisX.Title, font, Brushes.Black, plot.Left + (plot.Width - g.MeasureString(area.AxisX.Title, font).Width) / 2, plot.Bottom + 5 + font.Height);
            DrawUpright(g, font, area.AxisY.Title, rest.Left + 2, plot);
            if (secondary) DrawUpright(g, font, area.AxisY2.Title, rest.Right - 2 - font.Height, plot);

            Region clip = g.Clip;
            g.SetClip(plot, CombineMode.Intersect);
            foreach (Series s in Series)
            {
                double lo = s.YAxisType == AxisType.Secondary ? min2 : min, hi = s.YAxisType == AxisType.Secondary ? max2 : max;
                List<DataPoint> points = s.Points.Where(p => p.YValues != null && p.YValues.Length > 0).ToList();
                if (s.ChartType == SeriesChartType.Line && points.Count > 1)
                    using (Pen pen = new Pen(ColorOf(s), 2))
                        g.DrawLines(pen, points.Select(p => new PointF(xOf(s.Points.IndexOf(p)), yOf(p.YValues[0], lo, hi))).ToArray());
                // A point that holds several Y values shows a marker for each; the line runs through the first.
                foreach (DataPoint p in points)
                    foreach (double v in p.YValues)
                    {
                        PointF at = new PointF(xOf(s.Points.IndexOf(p)), yOf(v, lo, hi));
                        DrawMarker(g, s, MarkerOf(s), at, s.MarkerSize);
                        float r = Math.Max(s.MarkerSize, 6) / 2f;
                        drawn.Add(Tuple.Create(new RectangleF(at.X - r, at.Y - r, 2 * r, 2 * r), s, p, v));
                    }
            }
            g.Clip = clip;
        }

        private static void DrawUpright(Graphics g, Font font, string text, float x, RectangleF plot)
        {
            if (string.IsNullOrEmpty(text)) return;
            GraphicsState state = g.Save();
            g.TranslateTransform(x, plot.Top + (plot.Height + g.MeasureString(text, font).Width) / 2);
            g.RotateTransform(-90);
            g.DrawString(text, font, Brushes.Black, 0, 0);
            g.Restore(state);
        }

        /// <summary>The axis range: its Minimum and Maximum where set, else the series' Y values.</summary>
        private static void Range(Axis axis, IEnumerable<Series> series, out double min, out double max)
        {
            List<double> values = series.SelectMany(s => s.Points).Where(p => p.YValues != null).SelectMany(p => p.YValues)
                .Where(v => !double.IsNaN(v) && !double.IsInfinity(v)).ToList();
            bool fixedMin = !double.IsNaN(axis.Minimum) && !double.IsInfinity(axis.Minimum);
            bool fixedMax = !double.IsNaN(axis.Maximum) && !double.IsInfinity(axis.Maximum);
            min = fixedMin ? axis.Minimum : values.DefaultIfEmpty(0).Min();
            max = fixedMax ? axis.Maximum : values.DefaultIfEmpty(1).Max();
            if (max <= min)
            {
                if (fixedMin && !fixedMax) max = min + 1;
                else min = max - 1;
            }
        }

        private void DrawMarker(Graphics g, Series series, MarkerStyle style, PointF at, int size)
        {
            if (style == MarkerStyle.None || size <= 0) return;
            float r = size / 2f;
            Color color = series.MarkerColor.IsEmpty ? ColorOf(series) : series.MarkerColor;
            using (Brush brush = new SolidBrush(color))
            using (Pen pen = new Pen(color, 2))
                switch (style)
                {
                    case MarkerStyle.Square: g.FillRectangle(brush, at.X - r, at.Y - r, size, size); break;
                    case MarkerStyle.Circle: g.FillEllipse(brush, at.X - r, at.Y - r, size, size); break;
                    case MarkerStyle.Diamond: g.FillPolygon(brush, Shape(at, 4, r, r)); break;
                    case MarkerStyle.Triangle: g.FillPolygon(brush, Shape(at, 3, r, r)); break;
                    case MarkerStyle.Cross:
                        g.DrawLine(pen, at.X - r, at.Y - r, at.X + r, at.Y + r);
                        g.DrawLine(pen, at.X - r, at.Y + r, at.X + r, at.Y - r);
                        break;
                    case MarkerStyle.Star6: g.FillPolygon(brush, Shape(at, 12, r, r / 2)); break;
                    case MarkerStyle.Star10: g.FillPolygon(brush, Shape(at, 20, r, r / 2)); break;
                }
        }

        /// <summary>Corners spread evenly from the top, every second one at the inner radius (a star).</summary>
        private static PointF[] Shape(PointF at, int corners, float outer, float inner)
        {
            return Enumerable.Range(0, corners).Select(i =>
            {
                double angle = 2 * Math.PI * i / corners - Math.PI / 2;
                float r = i % 2 == 0 ? outer : inner;
                return new PointF(at.X + r * (float)Math.Cos(angle), at.Y + r * (float)Math.Sin(angle));
            }).ToArray();
        }

        /// <summary>Over a drawn point, shows its series' ToolTip with #SERIESNAME, #AXISLABEL and #VALY filled in.</summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var hit = drawn.LastOrDefault(d => d.Item1.Contains(e.Location));
            string text = hit == null || string.IsNullOrEmpty(hit.Item2.ToolTip) ? null : hit.Item2.ToolTip
                .Replace("#SERIESNAME", hit.Item2.Name).Replace("#AXISLABEL", hit.Item3.AxisLabel).Replace("#VALY", hit.Item4.ToString());
            if (tip.GetToolTip(this) != (text ?? "")) tip.SetToolTip(this, text);
        }
    }
}
