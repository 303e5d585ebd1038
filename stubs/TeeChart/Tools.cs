// Stand-in for Steema TeeChart for .NET (Steema.TeeChart.Tools, Steema.TeeChart.Editors): the
// annotation (a text box with a callout), the mouse cursor line, and the chart editor dialog.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;

namespace Steema.TeeChart.Tools
{
    public class Tool : Component
    {
        internal Chart chart;
        private bool active = true;

        public bool Active
        {
            get { return active; }
            set { active = value; chart?.Invalidate(); }
        }

        internal virtual void Draw(Graphics g, Font font) { }
    }

    public class ToolSeries : Tool
    {
        public Series Series { get; set; }
    }

    /// <summary>A vertical line through the mouse (FollowMouse), inside the chart rectangle.</summary>
    public class CursorTool : ToolSeries
    {
        public bool FollowMouse { get; set; }
        public bool UseChartRect { get; set; }

        internal override void Draw(Graphics g, Font font)
        {
            Rectangle r = chart.ChartRect;
            Point m = chart.parent.mouse;
            if (FollowMouse && r.Contains(m)) g.DrawLine(Pens.DarkGray, m.X, r.Top, m.X, r.Bottom);
        }
    }

    public class TextShape
    {
        public int BorderRound { get; set; }
        public int Left { get; set; }
        public int Top { get; set; }
        public int Right { get; set; }
        public int Bottom { get; set; }
        public bool CustomPosition { get; set; }
        public ChartBrush Brush { get; } = new ChartBrush { Color = Color.White };
        public ChartFont Font { get; } = new ChartFont();
        public string[] Lines { get; set; } = new string[0];
        public ChartPen Pen { get; } = new ChartPen();
        public Shadow Shadow { get; } = new Shadow();
        public TextShapeStyle ShapeStyle { get; set; }
    }

    public class Callout
    {
        public ChartPen Arrow { get; set; } = new ChartPen();
        public int XPosition { get; set; }
        public int YPosition { get; set; }
        public int ZPosition { get; set; }
    }

    /// <summary>A text box at (Left, Top) with a callout line to (Callout.XPosition, YPosition).</summary>
    public class Annotation : Tool
    {
        public Cursor Cursor { get; set; }
        public TextShape Shape { get; } = new TextShape();
        public Callout Callout { get; } = new Callout();

        public string Text
        {
            get { return string.Join("\n", Shape.Lines); }
            set { Shape.Lines = (value ?? "").Split('\n'); chart?.Invalidate(); }
        }

        public int Left
        {
            get { return Shape.Left; }
            set { Shape.Left = value; chart?.Invalidate(); }
        }

        public int Top
        {
            get { return Shape.Top; }
            set { Shape.Top = value; chart?.Invalidate(); }
        }

        internal override void Draw(Graphics g, Font font)
        {
            using (Font f = new Font(font.FontFamily, Shape.Font.Size))
            using (SolidBrush b = new SolidBrush(Color.FromArgb(255, Shape.Brush.Color)))
            using (Pen pen = new Pen(Color.FromArgb(255, Shape.Pen.Color)))
            using (Pen arrow = new Pen(Color.FromArgb(255, Callout.Arrow.Color)))
            {
                SizeF size = g.MeasureString(Text, f);
                Rectangle box = new Rectangle(Left, Top - (int)size.Height, (int)size.Width + 4, (int)size.Height + 2);
                if (Callout.XPosition != 0 || Callout.YPosition != 0)
                    g.DrawLine(arrow, Left, Top, Callout.XPosition, Callout.YPosition);
                g.FillRectangle(b, box);
                g.DrawRectangle(pen, box);
                g.DrawString(Text, f, Brushes.Black, box.Left + 2, box.Top + 1);
            }
        }
    }
}

namespace Steema.TeeChart.Editors
{
    public enum ChartEditorTabs { Series, Export }

    /// <summary>The chart editor: a modal dialog on the chart's series (Series) or the chart (others).</summary>
    public static class ChartEditor
    {
        public static DialogResult ShowModal(Chart chart, ChartEditorTabs tab)
        {
            using (Form form = new Form { Text = "TeeChart Editor - " + tab, Size = new Size(400, 500) })
            {
                PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill };
                grid.SelectedObject = tab == ChartEditorTabs.Series && chart.Series.Count > 0 ? (object)chart.Series[0] : chart;
                form.Controls.Add(grid);
                DialogResult result = form.ShowDialog();
                chart.Invalidate();
                return result;
            }
        }
    }
}
