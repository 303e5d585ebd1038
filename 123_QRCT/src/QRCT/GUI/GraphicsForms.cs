using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Functions;
using Steema.TeeChart.Tools;
using Steema.TeeChart.Editors;

namespace QRCT.GUI
{
	public class Oscilloscope : System.Windows.Forms.Form
	{
        private Steema.TeeChart.TChart tChart1;
        private Steema.TeeChart.Styles.Line lineSeries1;
        private Steema.TeeChart.Axis axis1;
        private Steema.TeeChart.Tools.Annotation annotation1;
        private Steema.TeeChart.Tools.Annotation annotation2;
        private Steema.TeeChart.ButtonPen buttonPen1;
        private Steema.TeeChart.Tools.CursorTool cursorTool1;
        private Steema.TeeChart.Styles.Line lineSeries2;
        private System.Windows.Forms.TextBox txtCurrentMarker1;
        private System.Windows.Forms.TextBox txtCurrentMarker2;
        private Steema.TeeChart.Tools.CursorTool cursorTool2;
        private Steema.TeeChart.Tools.CursorTool cursorTool3;
        private System.ComponentModel.IContainer components;

        public Oscilloscope()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // The two traces get separate vertical axes so they do not overlap: the left axis
            // spans 5 to 45 percent of the chart height and axis1 spans 55 to 95 percent.
            lineSeries1.VertAxis = VerticalAxis.Left;
            lineSeries2.CustomVertAxis = this.axis1;

            // Points are drawn even when they fall outside the axis rectangle.
            tChart1.Aspect.ClipPoints = false;
            lineSeries1.Pointer.Visible = false;

            // Pointers are hidden, so the line itself must be clickable for Clicked() and the
            // Click event to detect hits on segments.
            lineSeries1.ClickableLine = true;

            lineSeries2.Pointer.Visible = false;
            lineSeries2.ClickableLine = true;

            // The pen button edits the callout arrow of annotation1.
            buttonPen1.Pen = annotation1.Callout.Arrow;

            // Annotations stay hidden until the user clicks a series, which makes SetAnnotations
            // activate them.
            annotation1.Active = false;
            annotation2.Active = false;

        }

        /// <summary>
        /// With a single value, TeeChart supplies the X value itself, so the trace advances one
        /// step per call.
        /// </summary>
        public void AddLine1(double val)
        {
            lineSeries1.Add(val);
        }

        /// <summary>
        /// XValues is ordered ascending, so points are kept sorted by x rather than by the order
        /// they were added.
        /// </summary>
        public void AddLine1(double x, double y)
        {
            lineSeries1.Add(x,y);
        }

        public void AddLine2(double val)
        {
            lineSeries2.Add(val);
        }

        public void AddLine2(double x, double y)
        {
            lineSeries2.Add(x,y);
        }

        /// <summary>
        /// The components container owns axis1, so disposing it also releases the custom axis.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.tChart1 = new Steema.TeeChart.TChart();
            this.axis1 = new Steema.TeeChart.Axis(this.components);
            this.lineSeries1 = new Steema.TeeChart.Styles.Line();
            this.lineSeries2 = new Steema.TeeChart.Styles.Line();
            this.annotation1 = new Steema.TeeChart.Tools.Annotation();
            this.annotation2 = new Steema.TeeChart.Tools.Annotation();
            this.buttonPen1 = new Steema.TeeChart.ButtonPen();
            this.txtCurrentMarker1 = new System.Windows.Forms.TextBox();
            this.cursorTool1 = new Steema.TeeChart.Tools.CursorTool();
            this.txtCurrentMarker2 = new System.Windows.Forms.TextBox();
            this.cursorTool2 = new Steema.TeeChart.Tools.CursorTool();
            this.cursorTool3 = new Steema.TeeChart.Tools.CursorTool();
            this.SuspendLayout();
            // 
            // tChart1
            // 
            this.tChart1.Aspect.View3D = false;
            this.tChart1.Axes.Bottom.Labels.Exponent = true;
            this.tChart1.Axes.Bottom.Labels.Lines = new string[] {
                        "Time"};
            this.tChart1.Axes.Bottom.Labels.ValueFormat = "0.#0e-0";
            this.tChart1.Axes.Bottom.Title.Caption = "Time";
            this.tChart1.Axes.Bottom.Title.Lines = new string[] {
                        "Time"};
            this.tChart1.Axes.Custom.Add(this.axis1);
            this.tChart1.Axes.Left.EndPosition = 45;
            this.tChart1.Axes.Left.Labels.Lines = new string[] {
                        "Label"};
            this.tChart1.Axes.Left.StartPosition = 5;
            this.tChart1.Axes.Left.Title.Caption = "I Amplitude";
            this.tChart1.Axes.Left.Title.Lines = new string[] {
                        "I Amplitude"};
            this.tChart1.Cursor = System.Windows.Forms.Cursors.Default;
            this.tChart1.Header.Lines = new string[] {
                        "T-Domain"};
            this.tChart1.Legend.Visible = false;
            this.tChart1.Location = new System.Drawing.Point(160, 8);
            this.tChart1.Name = "tChart1";
            this.tChart1.Panel.Brush.Color = System.Drawing.Color.FromArgb(((System.Byte)(254)), ((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.tChart1.Series.Add(this.lineSeries1);
            this.tChart1.Series.Add(this.lineSeries2);
            this.tChart1.Size = new System.Drawing.Size(528, 504);
            this.tChart1.TabIndex = 0;
            this.tChart1.Tools.Add(this.annotation1);
            this.tChart1.Tools.Add(this.annotation2);
            this.tChart1.Tools.Add(this.cursorTool2);
            this.tChart1.Tools.Add(this.cursorTool3);
            this.tChart1.DoubleClick += new System.EventHandler(this.tChart1_DoubleClick);
            this.tChart1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tChart1_MouseMove);
            // 
            // axis1
            // 
            this.axis1.EndPosition = 95;
            this.axis1.Horizontal = false;
            this.axis1.OtherSide = false;
            this.axis1.StartPosition = 55;
            this.axis1.Title.Angle = 90;
            this.axis1.Title.Caption = "Q Amplitude";
            this.axis1.Title.Lines = new string[] {
                        "Q Amplitude"};
            // 
            // lineSeries1
            // 
            this.lineSeries1.Brush.Color = System.Drawing.Color.Red;
            this.lineSeries1.Cursor = System.Windows.Forms.Cursors.Cross;
            this.lineSeries1.LinePen.Color = System.Drawing.Color.Red;
            this.lineSeries1.Pointer.Brush.Color = System.Drawing.Color.FromArgb(((System.Byte)(254)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.lineSeries1.Pointer.Style = Steema.TeeChart.Styles.PointerStyles.Rectangle;
            this.lineSeries1.Title = "I Amplitude";
            this.lineSeries1.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            this.lineSeries1.Click += new System.Windows.Forms.MouseEventHandler(this.lineSeries1_Click);
            // 
            // lineSeries2
            // 
            this.lineSeries2.Brush.Color = System.Drawing.Color.Red;
            this.lineSeries2.Cursor = System.Windows.Forms.Cursors.Cross;
            this.lineSeries2.Pointer.Brush.Color = System.Drawing.Color.FromArgb(((System.Byte)(254)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.lineSeries2.Pointer.Style = Steema.TeeChart.Styles.PointerStyles.Rectangle;
            this.lineSeries2.Title = "line2";
            this.lineSeries2.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            this.lineSeries2.Click += new System.Windows.Forms.MouseEventHandler(this.lineSeries2_Click);
            // 
            // annotation1
            // 
            this.annotation1.Active = false;
            this.annotation1.Cursor = System.Windows.Forms.Cursors.Default;
            this.annotation1.Left = 180;
            this.annotation1.Shape.BorderRound = 1;
            this.annotation1.Shape.Bottom = 42;
            this.annotation1.Shape.Brush.Color = System.Drawing.Color.Yellow;
            this.annotation1.Shape.CustomPosition = true;
            this.annotation1.Shape.Font.Size = 7;
            this.annotation1.Shape.Left = 180;
            this.annotation1.Shape.Lines = new string[] {
                        ""};
            this.annotation1.Shape.Pen.Color = System.Drawing.Color.FromArgb(((System.Byte)(254)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(255)));
            this.annotation1.Shape.Right = 189;
            this.annotation1.Shape.Shadow.Visible = true;
            this.annotation1.Shape.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.RoundRectangle;
            this.annotation1.Shape.Top = 25;
            this.annotation1.Top = 25;
            // 
            // annotation2
            // 
            this.annotation2.Active = false;
            this.annotation2.Cursor = System.Windows.Forms.Cursors.Default;
            this.annotation2.Shape.BorderRound = 1;
            this.annotation2.Shape.Brush.Color = System.Drawing.Color.SpringGreen;
            this.annotation2.Shape.Font.Size = 7;
            this.annotation2.Shape.Shadow.Visible = true;
            this.annotation2.Shape.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.RoundRectangle;
            // 
            // buttonPen1
            // 
            this.buttonPen1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPen1.Location = new System.Drawing.Point(116, 8);
            this.buttonPen1.Name = "buttonPen1";
            this.buttonPen1.Size = new System.Drawing.Size(64, 24);
            this.buttonPen1.TabIndex = 2;
            this.buttonPen1.Text = "Border...";
            // 
            // txtCurrentMarker1
            // 
            this.txtCurrentMarker1.Location = new System.Drawing.Point(8, 144);
            this.txtCurrentMarker1.Name = "txtCurrentMarker1";
            this.txtCurrentMarker1.ReadOnly = true;
            this.txtCurrentMarker1.Size = new System.Drawing.Size(136, 20);
            this.txtCurrentMarker1.TabIndex = 4;
            this.txtCurrentMarker1.Text = "";
            // 
            // cursorTool1
            // 
            this.cursorTool1.FollowMouse = true;
            this.cursorTool1.UseChartRect = true;
            // 
            // txtCurrentMarker2
            // 
            this.txtCurrentMarker2.Location = new System.Drawing.Point(8, 344);
            this.txtCurrentMarker2.Name = "txtCurrentMarker2";
            this.txtCurrentMarker2.ReadOnly = true;
            this.txtCurrentMarker2.Size = new System.Drawing.Size(136, 20);
            this.txtCurrentMarker2.TabIndex = 5;
            this.txtCurrentMarker2.Text = "";
            // 
            // cursorTool2
            // 
            this.cursorTool2.FollowMouse = true;
            // 
            // cursorTool3
            // 
            this.cursorTool3.FollowMouse = true;
            this.cursorTool3.Series = this.lineSeries2;
            // 
            // Oscilloscope
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(696, 516);
            this.Controls.Add(this.txtCurrentMarker2);
            this.Controls.Add(this.txtCurrentMarker1);
            this.Controls.Add(this.tChart1);
            this.Name = "Oscilloscope";
            this.Text = "Oscilloscope";
            this.Load += new System.EventHandler(this.AnnotationCallout_Load);
            this.ResumeLayout(false);

        }
		/// <summary>
		/// Forces a repaint and resets the zoom to 100 percent when the form first loads.
		/// </summary>
		private void AnnotationCallout_Load(object sender, System.EventArgs e)
        {
            tChart1.Invalidate();
            tChart1.Aspect.Zoom=100;
        }

        private void lineSeries1_Click(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            int point=NearestPoint(lineSeries1,e.X,e.Y);
            SetAnnotations(1,point);
        }

        private void lineSeries2_Click(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            int point=NearestPoint(lineSeries2,e.X,e.Y);
            SetAnnotations(2,point);
        }

        /// <summary>
        /// Clicked returns the index of the point under the mouse, or -1 when there is none. On -1
        /// the text box keeps its last value, so it shows the most recent point hovered.
        /// </summary>
        private void tChart1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // See if the mouse is over the series
            int pos=lineSeries1.Clicked(e.X,e.Y);
            if (pos != -1)
            {
                txtCurrentMarker1.Text = GetPositionString(lineSeries1, pos);
            }
            // Both traces are tested independently, so each text box follows its own trace.
            pos=lineSeries2.Clicked(e.X,e.Y);
            if (pos != -1)
            {
                txtCurrentMarker2.Text = GetPositionString(lineSeries2, pos);
            }
        }
        
        private void SetAnnotations(int lineSeries, int lineSegment)
        {
            if(lineSeries==1)
            {
                annotation1.Active=true;

                   // set the annotation's text to the nearest point clicked:
                annotation1.Text = this.GetPositionString(lineSeries1, lineSegment);
                // position the annotation's arrow start at this series mouse click point:
                annotation1.Left = lineSeries1.CalcXPos(lineSegment);
                // The annotation is positioned in screen pixels, and its top is set 2 pixels above
                // the sample.
                annotation1.Top = lineSeries1.CalcYPos(lineSegment)-2;
            }
            else
            {
                annotation2.Active=true;
                annotation2.Text = this.GetPositionString(lineSeries2, lineSegment);
                // position the annotation's arrow start at this series mouse click point:
                annotation2.Left = lineSeries2.CalcXPos(lineSegment);
                annotation2.Top = lineSeries2.CalcYPos(lineSegment)-2;
            }
        }

        /// <summary>
        /// Formats X in scientific notation and Y rounded to two places. For example, X 0.000125
        /// and Y 3.456 produce "1.250000E-004sec 3.46dB", with the decimal separator following the
        /// current culture.
        /// </summary>
        private string GetPositionString(Series series, int lineSegment)
        {
            // return the x,y values as a string -
            //   rounding y to 2 decimal places:
            double y = System.Math.Round ( series[lineSegment].Y, 2);
            double val = series[lineSegment].X;
            return val.ToString("E") + "sec " + y.ToString() + "dB";
        }

        // Find nearest point 
        private int NearestPoint(Series ASeries, int x, int y)
        {
            // Dist uses -1 to mean no distance measured yet, so the first point always becomes the
            // initial best.
            int	result;
            int	d;
            int	Dist=-1; 
            int Xdist,Ydist;
            int i;

            result=-1;
            // Scans every point and compares pixel distances rounded to whole numbers. For
            // example, a click at (100,50) and a point at (103,54) give dx 3 and dy 4, so d is 5.
            // A tie keeps the earlier index, and an empty series returns -1.
            for (i=0; i<ASeries.Count; i++)
            {
                Xdist = ASeries.CalcXPos(i) - x;
                Ydist = ASeries.CalcYPos(i) - y;

                d = Utils.Round(System.Math.Sqrt(Utils.Sqr(Xdist) + Utils.Sqr(Ydist)));

                if ((Dist==-1) || (d< Dist))
                {
                    Dist=d;
                    result=i;
                }
            }
            return result;
        }

        /// <summary>
        /// Opens the editor on the Series tab and blocks until it closes. Any changes made there
        /// apply directly to this chart.
        /// </summary>
        private void tChart1_DoubleClick(object sender, System.EventArgs e)
        {
            // launch Chart Editor.
            Steema.TeeChart.Editors.ChartEditor.ShowModal(this.tChart1.Chart, Steema.TeeChart.Editors.ChartEditorTabs.Series);
        }
	}

    public class Polar : System.Windows.Forms.Form
    {
        private Steema.TeeChart.TChart tChart1;
        private Steema.TeeChart.ButtonPen buttonPen1;
        private System.Windows.Forms.TextBox txtCurrentMarker;
        private System.ComponentModel.Container components;
        private Steema.TeeChart.Styles.Points points1;
        private Steema.TeeChart.Tools.Annotation annotation1;

        public Polar()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// XValues is ordered ascending, so the points are stored sorted by x.
        /// </summary>
        public void AddPoint(double x, double y)
        {
            points1.Add(x,y);
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.tChart1 = new Steema.TeeChart.TChart();
            this.points1 = new Steema.TeeChart.Styles.Points();
            this.buttonPen1 = new Steema.TeeChart.ButtonPen();
            this.txtCurrentMarker = new System.Windows.Forms.TextBox();
            this.annotation1 = new Steema.TeeChart.Tools.Annotation();
            this.SuspendLayout();
            // 
            // tChart1
            // 
            this.tChart1.Aspect.View3D = false;
            this.tChart1.Axes.Bottom.Automatic = false;
            this.tChart1.Axes.Bottom.AutomaticMaximum = false;
            this.tChart1.Axes.Bottom.AutomaticMinimum = false;
            this.tChart1.Axes.Bottom.Labels.Lines = new string[] {
                        "Frequency X 1000"};
            this.tChart1.Axes.Bottom.Maximum = 8;
            this.tChart1.Axes.Bottom.Minimum = -8;
            this.tChart1.Axes.Bottom.Title.Caption = "I";
            this.tChart1.Axes.Bottom.Title.Lines = new string[] {
                        "I"};
            this.tChart1.Axes.Left.Automatic = false;
            this.tChart1.Axes.Left.AutomaticMaximum = false;
            this.tChart1.Axes.Left.AutomaticMinimum = false;
            this.tChart1.Axes.Left.Labels.Lines = new string[] {
                        "dB"};
            this.tChart1.Axes.Left.Maximum = 8;
            this.tChart1.Axes.Left.Minimum = -8;
            this.tChart1.Axes.Left.Title.Angle = 0;
            this.tChart1.Axes.Left.Title.Caption = "Q";
            this.tChart1.Axes.Left.Title.Lines = new string[] {
                        "Q"};
            this.tChart1.Cursor = System.Windows.Forms.Cursors.Default;
            this.tChart1.Header.Lines = new string[] {
                        "I vs Q"};
            this.tChart1.Legend.Visible = false;
            this.tChart1.Location = new System.Drawing.Point(160, 8);
            this.tChart1.Name = "tChart1";
            this.tChart1.Panel.Brush.Color = System.Drawing.Color.FromArgb(((System.Byte)(254)), ((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.tChart1.Series.Add(this.points1);
            this.tChart1.Size = new System.Drawing.Size(488, 496);
            this.tChart1.TabIndex = 0;
            this.tChart1.Tools.Add(this.annotation1);
            this.tChart1.DoubleClick += new System.EventHandler(this.tChart1_DoubleClick);
            this.tChart1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tChart1_MouseMove);
            // 
            // points1
            // 
            this.points1.Cursor = System.Windows.Forms.Cursors.Cross;
            this.points1.Pointer.Brush.Color = System.Drawing.Color.FromArgb(((System.Byte)(254)), ((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.points1.Pointer.Dark3D = false;
            this.points1.Pointer.Draw3D = false;
            this.points1.Pointer.HorizSize = 2;
            this.points1.Pointer.Pen.Visible = false;
            this.points1.Pointer.Style = Steema.TeeChart.Styles.PointerStyles.Circle;
            this.points1.Pointer.VertSize = 2;
            this.points1.Title = "point1";
            this.points1.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            this.points1.Click += new System.Windows.Forms.MouseEventHandler(this.points1_Click);
            // 
            // buttonPen1
            // 
            this.buttonPen1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPen1.Location = new System.Drawing.Point(116, 8);
            this.buttonPen1.Name = "buttonPen1";
            this.buttonPen1.Size = new System.Drawing.Size(64, 24);
            this.buttonPen1.TabIndex = 2;
            this.buttonPen1.Text = "Border...";
            // 
            // txtCurrentMarker
            // 
            this.txtCurrentMarker.Location = new System.Drawing.Point(8, 8);
            this.txtCurrentMarker.Name = "txtCurrentMarker";
            this.txtCurrentMarker.ReadOnly = true;
            this.txtCurrentMarker.Size = new System.Drawing.Size(136, 20);
            this.txtCurrentMarker.TabIndex = 4;
            this.txtCurrentMarker.Text = "";
            // 
            // annotation1
            // 
            this.annotation1.Active = false;
            this.annotation1.Cursor = System.Windows.Forms.Cursors.Default;
            this.annotation1.Left = 6;
            this.annotation1.Shape.BorderRound = 1;
            this.annotation1.Shape.Bottom = 25;
            this.annotation1.Shape.Brush.Color = System.Drawing.Color.Yellow;
            this.annotation1.Shape.CustomPosition = true;
            this.annotation1.Shape.Font.Size = 7;
            this.annotation1.Shape.Left = 6;
            this.annotation1.Shape.Right = 15;
            this.annotation1.Shape.Shadow.Visible = true;
            this.annotation1.Shape.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.RoundRectangle;
            this.annotation1.Shape.Top = 8;
            this.annotation1.Top = 8;
            // 
            // Polar
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(696, 516);
            this.Controls.Add(this.txtCurrentMarker);
            this.Controls.Add(this.tChart1);
            this.Name = "Polar";
            this.Text = "SpectrumAnalyzer";
            this.Load += new System.EventHandler(this.AnnotationCallout_Load);
            this.ResumeLayout(false);

        }

        #region Click event handlers
        /// <summary>
        /// Repaints the chart and resets the zoom to 100 percent when the form loads.
        /// </summary>
        private void AnnotationCallout_Load(object sender, System.EventArgs e)
        {
            tChart1.Invalidate();
            tChart1.Aspect.Zoom=100;
        }

        /// <summary>
        /// Activates the single annotation, shows the point's values and anchors it 2 pixels above
        /// the point's screen position.
        /// </summary>
        private void SetAnnotation(int point)
        {
            annotation1.Active=true;
            annotation1.Text = this.GetPositionString(point);
            // position the annotation's arrow start at this series mouse click point:
            annotation1.Left = points1.CalcXPos(point);
            annotation1.Top = points1.CalcYPos(point)-2;
        }

        private void points1_Click(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            int point=NearestPoint(points1,e.X,e.Y);
            SetAnnotation(point);
        }

        /// <summary>
        /// Updates the text box only while the mouse is over a point, so it keeps the last value
        /// shown.
        /// </summary>
        private void tChart1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // See if the mouse is over the series
            int pos=points1.Clicked(e.X,e.Y);
            if (pos != -1)
            {
                txtCurrentMarker.Text = GetPositionString(pos);
            }
        }
        #endregion

        /// <summary>
        /// Rounds both coordinates to one place. For example, (2.345, -1.06) becomes "X = 2.3   Y =
        /// -1.1".
        /// </summary>
        private string GetPositionString(int point)
        {
            // return the values as a string - rounding x and y to 1 decimal place:
            double y = System.Math.Round ( points1[point].Y, 1);
            double val = System.Math.Round ( points1[point].X, 1);
            return "X = " + val.ToString() + "   Y = " + y.ToString();
        }

        // Find nearest point 
        private int NearestPoint(Series ASeries, int x, int y)
        {
            // The search matches Oscilloscope's: rounded pixel distance, with the first point
            // found kept on ties, and -1 returned for an empty series.
            int	result;
            int	d;
            int	Dist=-1; 
            int Xdist,Ydist;
            int i;

            result=-1;
            for (i=0; i<ASeries.Count; i++)
            {
                Xdist = ASeries.CalcXPos(i) - x;
                Ydist = ASeries.CalcYPos(i) - y;

                d = Utils.Round(System.Math.Sqrt(Utils.Sqr(Xdist) + Utils.Sqr(Ydist)));

                if ((Dist==-1) || (d< Dist))
                {
                    Dist=d;
                    result=i;
                }
            }
            return result;
        }

        /// <summary>
        /// Opens the editor modally on the Series tab.
        /// </summary>
        private void tChart1_DoubleClick(object sender, System.EventArgs e)
        {
            // launch Chart Editor.
            Steema.TeeChart.Editors.ChartEditor.ShowModal(this.tChart1.Chart, Steema.TeeChart.Editors.ChartEditorTabs.Series);
        }
    }
}
