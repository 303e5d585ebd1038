// Stand-in for Steema TeeChart for .NET (Steema.TeeChart.Styles): the series kinds QRCT's graph
// forms use (Line, Points), holding their points, placing them on the chart's axes and hit-testing
// the mouse against them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Steema.TeeChart.Drawing;

namespace Steema.TeeChart.Styles
{
    public enum ValueListOrder { None, Ascending, Descending }

    public enum PointerStyles { Rectangle, Circle }

    public class ValueList
    {
        public ValueListOrder Order { get; set; }
    }

    public struct SeriesXYPoint
    {
        public double X;
        public double Y;
    }

    public class Series : Component
    {
        internal Chart chart;
        private readonly List<double> xs = new List<double>();
        private readonly List<double> ys = new List<double>();
        private Axis customVertAxis;

        public string Title { get; set; }
        public Cursor Cursor { get; set; }
        public ChartBrush Brush { get; } = new ChartBrush();
        public ValueList XValues { get; } = new ValueList();
        public VerticalAxis VertAxis { get; set; }
        public Axis CustomVertAxis
        {
            get { return customVertAxis; }
            set { customVertAxis = value; VertAxis = VerticalAxis.Custom; }
        }

        public event MouseEventHandler Click;

        internal void OnClick(MouseEventArgs e) { Click?.Invoke(this, e); }

        public int Count => xs.Count;

        public SeriesXYPoint this[int index] => new SeriesXYPoint { X = xs[index], Y = ys[index] };

        /// <summary>Adds a point at the next index.</summary>
        public int Add(double y)
        {
            return Add((double)xs.Count, y);
        }

        /// <summary>Adds a point; in an ascending series it goes where its x keeps the order.</summary>
        public int Add(double x, double y)
        {
            int at = xs.Count;
            if (XValues.Order == ValueListOrder.Ascending)
                while (at > 0 && xs[at - 1] > x) at--;
            xs.Insert(at, x);
            ys.Insert(at, y);
            chart?.Invalidate();
            return at;
        }

        internal Axis HorizAxisOf() { return chart?.Axes.Bottom; }

        internal Axis VertAxisOf()
        {
            if (chart == null) return null;
            if (VertAxis == VerticalAxis.Custom && customVertAxis != null) return customVertAxis;
            return VertAxis == VerticalAxis.Right ? chart.Axes.Right : chart.Axes.Left;
        }

        public int CalcXPos(int index) { return HorizAxisOf().CalcPosValue(xs[index]); }

        public int CalcYPos(int index) { return VertAxisOf().CalcPosValue(ys[index]); }

        /// <summary>The index of the point under (x, y), or -1.</summary>
        public virtual int Clicked(int x, int y)
        {
            if (chart == null) return -1;
            for (int i = 0; i < Count; i++)
                if (Math.Abs(CalcXPos(i) - x) <= 3 && Math.Abs(CalcYPos(i) - y) <= 3) return i;
            return -1;
        }

        internal virtual void Draw(Graphics g) { }
    }

    public class SeriesPointer
    {
        public bool Visible { get; set; } = true;
        public ChartBrush Brush { get; } = new ChartBrush();
        public ChartPen Pen { get; } = new ChartPen();
        public PointerStyles Style { get; set; }
        public bool Dark3D { get; set; } = true;
        public bool Draw3D { get; set; } = true;
        public int HorizSize { get; set; } = 4;
        public int VertSize { get; set; } = 4;
    }

    public class CustomPoint : Series
    {
        public SeriesPointer Pointer { get; } = new SeriesPointer();

        /// <summary>The index of the point whose pointer is under (x, y), or -1.</summary>
        public override int Clicked(int x, int y)
        {
            if (chart == null || !Pointer.Visible) return -1;
            for (int i = 0; i < Count; i++)
                if (Math.Abs(CalcXPos(i) - x) <= Pointer.HorizSize && Math.Abs(CalcYPos(i) - y) <= Pointer.VertSize) return i;
            return -1;
        }

        internal override void Draw(Graphics g)
        {
            if (!Pointer.Visible) return;
            using (SolidBrush b = new SolidBrush(Color.FromArgb(255, Pointer.Brush.Color)))
                for (int i = 0; i < Count; i++)
                {
                    Rectangle r = new Rectangle(CalcXPos(i) - Pointer.HorizSize, CalcYPos(i) - Pointer.VertSize, 2 * Pointer.HorizSize, 2 * Pointer.VertSize);
                    if (Pointer.Style == PointerStyles.Circle) g.FillEllipse(b, r); else g.FillRectangle(b, r);
                }
        }
    }

    public class Custom : CustomPoint
    {
        public bool ClickableLine { get; set; } = true;
        public ChartPen LinePen { get; } = new ChartPen();

        /// <summary>
        /// The pointer hit first; else, with ClickableLine, the index starting the segment within
        /// 3 pixels of (x, y); else -1.
        /// </summary>
        public override int Clicked(int x, int y)
        {
            int hit = base.Clicked(x, y);
            if (hit != -1 || !ClickableLine || chart == null) return hit;
            for (int i = 0; i + 1 < Count; i++)
                if (SegmentDistance(x, y, CalcXPos(i), CalcYPos(i), CalcXPos(i + 1), CalcYPos(i + 1)) <= 3) return i;
            return -1;
        }

        private static double SegmentDistance(int px, int py, int ax, int ay, int bx, int by)
        {
            double dx = bx - ax, dy = by - ay, len = dx * dx + dy * dy;
            double t = len == 0 ? 0 : Math.Max(0, Math.Min(1, ((px - ax) * dx + (py - ay) * dy) / len));
            double cx = ax + t * dx - px, cy = ay + t * dy - py;
            return Math.Sqrt(cx * cx + cy * cy);
        }

        internal override void Draw(Graphics g)
        {
            using (Pen pen = new Pen(Color.FromArgb(255, LinePen.Color)))
                for (int i = 0; i + 1 < Count; i++)
                    g.DrawLine(pen, CalcXPos(i), CalcYPos(i), CalcXPos(i + 1), CalcYPos(i + 1));
            base.Draw(g);
        }
    }

    public class Line : Custom
    {
    }

    public class Points : CustomPoint
    {
    }
}
