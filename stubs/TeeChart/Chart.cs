// Stand-in for Steema TeeChart for .NET (TeeChart.dll, Steema.TeeChart): the chart control, its axes,
// panel and titles, with the members QRCT's Oscilloscope, Polar and SpectrumAnalyzer forms use. The
// control draws its series, axes, cursor and annotations on a Windows Forms control.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;

namespace Steema.TeeChart
{
    public enum VerticalAxis { Left, Right, Both, Custom }

    public class Aspect
    {
        public bool View3D { get; set; } = true;
        public bool ClipPoints { get; set; } = true;
        public int Zoom { get; set; } = 100;
    }

    public class Legend
    {
        public bool Visible { get; set; } = true;
    }

    public class Title
    {
        public string[] Lines { get; set; } = new string[0];
        public string Caption
        {
            get { return string.Join("\n", Lines); }
            set { Lines = (value ?? "").Split('\n'); }
        }
        public int Angle { get; set; }
    }

    public class AxisLabels
    {
        public bool Exponent { get; set; }
        public string[] Lines { get; set; } = new string[0];
        public string ValueFormat { get; set; } = "#,##0.###";
    }

    public class ChartPanel
    {
        public ChartBrush Brush { get; } = new ChartBrush { Color = Color.White };
    }

    /// <summary>
    /// An axis: its range (automatic from the series that use it, or Minimum/Maximum) and where it
    /// lies along the chart rectangle (StartPosition/EndPosition, percent).
    /// </summary>
    public class Axis : Component
    {
        internal Chart chart;

        public Axis() { }
        public Axis(IContainer container) { container?.Add(this); }
        internal Axis(bool horizontal) { Horizontal = horizontal; }

        public bool Horizontal { get; set; }
        public bool OtherSide { get; set; }
        public int StartPosition { get; set; }
        public int EndPosition { get; set; } = 100;
        public bool Automatic { get; set; } = true;
        public bool AutomaticMaximum { get; set; } = true;
        public bool AutomaticMinimum { get; set; } = true;
        public double Minimum { get; set; }
        public double Maximum { get; set; }
        public AxisLabels Labels { get; } = new AxisLabels();
        public Title Title { get; } = new Title();

        /// <summary>The range drawn: the set limits, or the data's extent where automatic.</summary>
        internal void Range(out double min, out double max)
        {
            min = Minimum; max = Maximum;
            if (chart == null || !(Automatic || AutomaticMinimum || AutomaticMaximum)) return;
            double lo = double.MaxValue, hi = double.MinValue;
            foreach (Series s in chart.Series)
                if (s.HorizAxisOf() == this || s.VertAxisOf() == this)
                    for (int i = 0; i < s.Count; i++)
                    {
                        double v = Horizontal ? s[i].X : s[i].Y;
                        lo = Math.Min(lo, v); hi = Math.Max(hi, v);
                    }
            if (lo > hi) { lo = 0; hi = 1; }
            if (lo == hi) { lo -= 1; hi += 1; }
            if (Automatic || AutomaticMinimum) min = lo;
            if (Automatic || AutomaticMaximum) max = hi;
        }

        /// <summary>The pixel position of a value on this axis.</summary>
        public int CalcPosValue(double value)
        {
            double min, max;
            Range(out min, out max);
            Rectangle r = chart.ChartRect;
            double f = (value - min) / (max - min);
            if (Horizontal)
            {
                double a = r.Left + r.Width * StartPosition / 100.0, b = r.Left + r.Width * EndPosition / 100.0;
                return (int)Math.Round(a + f * (b - a));
            }
            double top = r.Top + r.Height * StartPosition / 100.0, bottom = r.Top + r.Height * EndPosition / 100.0;
            return (int)Math.Round(bottom - f * (bottom - top));
        }
    }

    public class Axes
    {
        public Axis Bottom { get; } = new Axis(true);
        public Axis Left { get; } = new Axis(false);
        public Axis Right { get; } = new Axis(false) { OtherSide = true };
        public AxisCollection Custom { get; }

        internal Axes(Chart chart)
        {
            Bottom.chart = Left.chart = Right.chart = chart;
            Custom = new AxisCollection(chart);
        }
    }

    public class AxisCollection : List<Axis>
    {
        private readonly Chart chart;
        internal AxisCollection(Chart chart) { this.chart = chart; }
        public new void Add(Axis axis) { axis.chart = chart; base.Add(axis); }
    }

    public class SeriesCollection : List<Series>
    {
        private readonly Chart chart;
        internal SeriesCollection(Chart chart) { this.chart = chart; }
        public new void Add(Series s) { s.chart = chart; base.Add(s); }
    }

    public class ToolsCollection : List<Tool>
    {
        private readonly Chart chart;
        internal ToolsCollection(Chart chart) { this.chart = chart; }
        public new void Add(Tool t) { t.chart = chart; base.Add(t); }
    }

    /// <summary>The chart's content, kept apart from the control that shows it.</summary>
    public class Chart
    {
        internal TChart parent;
        public Aspect Aspect { get; } = new Aspect();
        public Axes Axes { get; }
        public Title Header { get; } = new Title();
        public Legend Legend { get; } = new Legend();
        public ChartPanel Panel { get; } = new ChartPanel();
        public SeriesCollection Series { get; }
        public ToolsCollection Tools { get; }

        public Chart()
        {
            Axes = new Axes(this);
            Series = new SeriesCollection(this);
            Tools = new ToolsCollection(this);
        }

        /// <summary>The plotting rectangle: the control less room for the header and axis labels.</summary>
        public Rectangle ChartRect
        {
            get
            {
                Size size = parent != null ? parent.ClientSize : new Size(400, 300);
                return new Rectangle(60, 30, Math.Max(1, size.Width - 80), Math.Max(1, size.Height - 70));
            }
        }

        public void Invalidate() { parent?.Invalidate(); }
    }

    /// <summary>The chart control: draws the chart's header, axes, series, cursor and annotations.</summary>
    public class TChart : Control
    {
        public Chart Chart { get; } = new Chart();
        internal Point mouse = new Point(-1, -1);

        public TChart()
        {
            Chart.parent = this;
            DoubleBuffered = true;
        }

        public Aspect Aspect => Chart.Aspect;
        public Axes Axes => Chart.Axes;
        public Title Header => Chart.Header;
        public Legend Legend => Chart.Legend;
        public ChartPanel Panel => Chart.Panel;
        public SeriesCollection Series => Chart.Series;
        public ToolsCollection Tools => Chart.Tools;

        protected override void OnMouseMove(MouseEventArgs e)
        {
            mouse = e.Location;
            base.OnMouseMove(e);
            Invalidate();
        }

        /// <summary>A click on a series raises that series' Click.</summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            foreach (Series s in Chart.Series)
                if (s.Clicked(e.X, e.Y) != -1) s.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r = Chart.ChartRect;
            g.Clear(Chart.Panel.Brush.Color.A == 0 ? Color.White : Color.FromArgb(255, Chart.Panel.Brush.Color));
            using (Font f = new Font(FontFamily.GenericSansSerif, 8f))
            {
                g.DrawString(Chart.Header.Caption, f, Brushes.Black, r.Left, 8);
                g.DrawRectangle(Pens.Gray, r);
                DrawAxisLabels(g, f, Chart.Axes.Bottom);
                DrawAxisLabels(g, f, Chart.Axes.Left);
                foreach (Axis a in Chart.Axes.Custom) DrawAxisLabels(g, f, a);
                foreach (Series s in Chart.Series) s.Draw(g);
                foreach (Tool t in Chart.Tools) if (t.Active) t.Draw(g, f);
            }
            base.OnPaint(e);
        }

        private void DrawAxisLabels(Graphics g, Font f, Axis axis)
        {
            double min, max;
            axis.Range(out min, out max);
            Rectangle r = Chart.ChartRect;
            foreach (double v in new[] { min, max })
            {
                string text = v.ToString(axis.Labels.Exponent ? axis.Labels.ValueFormat : "G4");
                int p = axis.CalcPosValue(v);
                // the last label ends at the axis' end, within the control
                if (axis.Horizontal) g.DrawString(text, f, Brushes.Black, v == max ? p - g.MeasureString(text, f).Width : p - 10, r.Bottom + 4);
                else g.DrawString(text, f, Brushes.Black, 14, p - 6);
            }
            if (axis.Horizontal) g.DrawString(axis.Title.Caption, f, Brushes.Black, r.Left + r.Width / 2 - 20, r.Bottom + 20);
            else // turned up beside its labels, along the part of the chart the axis spans
            {
                g.TranslateTransform(0, (axis.CalcPosValue(min) + axis.CalcPosValue(max)) / 2 + g.MeasureString(axis.Title.Caption, f).Width / 2);
                g.RotateTransform(-90);
                g.DrawString(axis.Title.Caption, f, Brushes.Black, 0, 0);
                g.ResetTransform();
            }
        }
    }

    /// <summary>A button that edits a chart pen: a click picks the pen's colour.</summary>
    public class ButtonPen : Button
    {
        public ChartPen Pen { get; set; } = new ChartPen();

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (ColorDialog dialog = new ColorDialog { Color = Pen.Color })
                if (dialog.ShowDialog(this) == DialogResult.OK) Pen.Color = dialog.Color;
            Invalidate();
        }
    }

    public static class Utils
    {
        public static int Round(double value) { return (int)Math.Round(value); }
        public static double Sqr(double value) { return value * value; }
    }
}

namespace Steema.TeeChart.Drawing
{
    public enum TextShapeStyle { Rectangle, RoundRectangle }

    public class ChartBrush { public System.Drawing.Color Color { get; set; } }

    public class ChartPen
    {
        public System.Drawing.Color Color { get; set; } = System.Drawing.Color.Black;
        public bool Visible { get; set; } = true;
    }

    public class ChartFont { public int Size { get; set; } = 8; }

    public class Shadow { public bool Visible { get; set; } }
}
