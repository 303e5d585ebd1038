/*
 * Plots one line series of amplitude against frequency in a TeeChart chart and lets the user place
 * up to three marker annotations on it. Callers supply points through AddLine. Clicking the line
 * snaps to the nearest plotted point, moves the annotation for the checked radio button there, and
 * writes the reading into the read-only Marker Math box. That box alternates between a single
 * reading and a pair plus their difference, tracked by markerMathBoxContents and
 * previousLineSegment. Reset hides the annotations and restarts that cycle, and hovering shows the
 * reading under the mouse in the top text box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;
using Steema.TeeChart.Drawing;

namespace QRCT.GUI
{
	public class SpectrumAnalyzer : System.Windows.Forms.Form
	{
		private Steema.TeeChart.TChart tChart1;
		private Steema.TeeChart.Styles.Line lineSeries1;
		private Steema.TeeChart.Tools.Annotation annotation1;
		private Steema.TeeChart.Tools.Annotation annotation2;
		private Steema.TeeChart.Tools.Annotation annotation3;
		private Steema.TeeChart.ButtonPen buttonPen1;
		private Steema.TeeChart.Tools.CursorTool cursorTool;
		private System.Windows.Forms.RichTextBox rtbMarkerMath;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox chkEnableMarkers;
		private System.Windows.Forms.RadioButton rbMarker1;
		private System.Windows.Forms.RadioButton rbMarker2;
		private System.Windows.Forms.RadioButton rbMarker3;
		/// <summary>
		/// Number of readings in the Marker Math box: 0 after construction or Reset, 1 after a
		/// first click, 2 after a second; AddToMarkerMathBox uses it to choose between starting
		/// over and appending.
		/// </summary>
		private int markerMathBoxContents;
		/// <summary>
		/// Index of the point chosen by the previous click, used as the reference for the
		/// difference shown on the next click.
		/// </summary>
		private int previousLineSegment;
		private System.Windows.Forms.Button bnReset;
		private System.Windows.Forms.TextBox txtCurrentMarker;

		private System.ComponentModel.Container components = null;

		public SpectrumAnalyzer()
		{
			InitializeComponent();
			((CustomPoint)lineSeries1).Pointer.Visible = false;
			((Custom)lineSeries1).ClickableLine = true;
			buttonPen1.Pen = ((Callout)annotation1.Callout).Arrow;
			rbMarker1.Enabled = true;		
			markerMathBoxContents = 0;
			previousLineSegment = 0;
			cursorTool.FollowMouse = true;
			((ToolSeries)cursorTool).Series = (Series)lineSeries1;
			((Tool)annotation1).Active = false;
			((Tool)annotation2).Active = false;
			((Tool)annotation3).Active = false;
		}

		public void AddLine(double val)
		{
			((Series)lineSeries1).Add(val);
		}
		/// <summary>
		/// X is expected in raw frequency units; the display code divides it by 1000 to show kHz.
		/// </summary>
		public void AddLine(double x, double y)
		{
			((Series)lineSeries1).Add(x, y);
		}
		/// <summary>
		/// Clean up any resources being used.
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
			this.tChart1 = new Steema.TeeChart.TChart();
			this.lineSeries1 = new Steema.TeeChart.Styles.Line();
			this.annotation1 = new Steema.TeeChart.Tools.Annotation();
			this.annotation2 = new Steema.TeeChart.Tools.Annotation();
			this.annotation3 = new Steema.TeeChart.Tools.Annotation();
			this.cursorTool = new Steema.TeeChart.Tools.CursorTool();
			this.buttonPen1 = new Steema.TeeChart.ButtonPen();
			this.rtbMarkerMath = new System.Windows.Forms.RichTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtCurrentMarker = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.bnReset = new System.Windows.Forms.Button();
			this.rbMarker3 = new System.Windows.Forms.RadioButton();
			this.rbMarker2 = new System.Windows.Forms.RadioButton();
			this.rbMarker1 = new System.Windows.Forms.RadioButton();
			this.chkEnableMarkers = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tChart1
			// 
			this.tChart1.Aspect.View3D = false;
			this.tChart1.Axes.Bottom.Labels.Lines = new String[] {
																	 "Frequency X 1000"};
			this.tChart1.Axes.Left.Labels.Lines = new String[] {
																   "dB"};
			this.tChart1.Cursor = System.Windows.Forms.Cursors.Default;
			this.tChart1.Header.Lines = new String[] {
														 "F-Domain"};
			this.tChart1.Legend.Visible = false;
			this.tChart1.Location = new System.Drawing.Point(160, 8);
			this.tChart1.Name = "tChart1";
			this.tChart1.Panel.Brush.Color = System.Drawing.Color.FromArgb(((System.Byte)(254)), ((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.tChart1.Series.Add(this.lineSeries1);
			this.tChart1.Size = new System.Drawing.Size(528, 504);
			this.tChart1.TabIndex = 0;
			this.tChart1.Tools.Add(this.annotation1);
			this.tChart1.Tools.Add(this.annotation2);
			this.tChart1.Tools.Add(this.annotation3);
			this.tChart1.Tools.Add(this.cursorTool);
			this.tChart1.DoubleClick += new System.EventHandler(this.tChart1_DoubleClick);
			this.tChart1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tChart1_MouseMove);
			// 
			// lineSeries1
			// 
			this.lineSeries1.Brush.Color = System.Drawing.Color.Red;
			this.lineSeries1.Cursor = System.Windows.Forms.Cursors.Cross;
			this.lineSeries1.LinePen.Color = System.Drawing.Color.Red;
			this.lineSeries1.Pointer.Brush.Color = System.Drawing.Color.FromArgb(((System.Byte)(254)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.lineSeries1.Pointer.Style = Steema.TeeChart.Styles.PointerStyles.Rectangle;
			this.lineSeries1.Title = "line1";
			this.lineSeries1.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
			this.lineSeries1.Click += new System.Windows.Forms.MouseEventHandler(this.lineSeries1_Click);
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
			// annotation3
			// 
			this.annotation3.Active = false;
			this.annotation3.Cursor = System.Windows.Forms.Cursors.Default;
			this.annotation3.Shape.BorderRound = 10;
			this.annotation3.Shape.Brush.Color = System.Drawing.Color.Magenta;
			this.annotation3.Shape.Font.Size = 7;
			this.annotation3.Shape.Shadow.Visible = true;
			this.annotation3.Shape.ShapeStyle = Steema.TeeChart.Drawing.TextShapeStyle.RoundRectangle;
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
			// rtbMarkerMath
			// 
			this.rtbMarkerMath.Location = new System.Drawing.Point(8, 56);
			this.rtbMarkerMath.Name = "rtbMarkerMath";
			this.rtbMarkerMath.ReadOnly = true;
			this.rtbMarkerMath.Size = new System.Drawing.Size(136, 48);
			this.rtbMarkerMath.TabIndex = 2;
			this.rtbMarkerMath.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "Marker Math";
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
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.bnReset);
			this.groupBox1.Controls.Add(this.rbMarker3);
			this.groupBox1.Controls.Add(this.rbMarker2);
			this.groupBox1.Controls.Add(this.rbMarker1);
			this.groupBox1.Controls.Add(this.chkEnableMarkers);
			this.groupBox1.Location = new System.Drawing.Point(8, 120);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(136, 112);
			this.groupBox1.TabIndex = 5;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Active Marker";
			// 
			// bnReset
			// 
			this.bnReset.Location = new System.Drawing.Point(8, 58);
			this.bnReset.Name = "bnReset";
			this.bnReset.Size = new System.Drawing.Size(48, 23);
			this.bnReset.TabIndex = 4;
			this.bnReset.Text = "Reset";
			this.bnReset.Click += new System.EventHandler(this.bnReset_Click);
			// 
			// rbMarker3
			// 
			this.rbMarker3.Location = new System.Drawing.Point(64, 80);
			this.rbMarker3.Name = "rbMarker3";
			this.rbMarker3.Size = new System.Drawing.Size(67, 14);
			this.rbMarker3.TabIndex = 3;
			this.rbMarker3.Text = "Marker 3";
			// 
			// rbMarker2
			// 
			this.rbMarker2.Location = new System.Drawing.Point(64, 64);
			this.rbMarker2.Name = "rbMarker2";
			this.rbMarker2.Size = new System.Drawing.Size(67, 14);
			this.rbMarker2.TabIndex = 2;
			this.rbMarker2.Text = "Marker 2";
			// 
			// rbMarker1
			// 
			this.rbMarker1.Checked = true;
			this.rbMarker1.Location = new System.Drawing.Point(64, 48);
			this.rbMarker1.Name = "rbMarker1";
			this.rbMarker1.Size = new System.Drawing.Size(67, 14);
			this.rbMarker1.TabIndex = 1;
			this.rbMarker1.TabStop = true;
			this.rbMarker1.Text = "Marker 1";
			// 
			// chkEnableMarkers
			// 
			this.chkEnableMarkers.Checked = true;
			this.chkEnableMarkers.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkEnableMarkers.Location = new System.Drawing.Point(8, 16);
			this.chkEnableMarkers.Name = "chkEnableMarkers";
			this.chkEnableMarkers.TabIndex = 0;
			this.chkEnableMarkers.Text = "Enable Markers";
			// 
			// SpectrumAnalyzer
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(696, 516);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.txtCurrentMarker);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.rtbMarkerMath);
			this.Controls.Add(this.tChart1);
			this.Name = "SpectrumAnalyzer";
			this.Text = "SpectrumAnalyzer";
			this.Load += new System.EventHandler(this.AnnotationCallout_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private void AnnotationCallout_Load(object sender, System.EventArgs e)
		{
			tChart1.Invalidate();
			tChart1.Aspect.Zoom = 100;
		}

		private void lineSeries1_Click(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(chkEnableMarkers.Checked)
			{
				// Snaps the click to the closest vertex by pixel distance, so clicking anywhere
				// along a segment selects one of its end points.
				int lineSegment = NearestPoint(lineSeries1, e.X, e.Y);
				SetAnnotations(lineSegment);
				AddToMarkerMathBox(lineSegment);
			}
		}

		private void tChart1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(chkEnableMarkers.Checked)
			{
				// A return of -1 means the mouse is not over the line, and the text box then keeps
				// its last reading.
				int lineSegment = lineSeries1.Clicked(e.X,e.Y);
				if (lineSegment!=-1)
				{
					txtCurrentMarker.Text = GetPositionString(lineSegment);
				}
			}
		}

		private void  SetAnnotations(int lineSegment)
		{
			// Only the annotation for the checked radio button is moved, and the other annotations
			// keep their positions.
			if(rbMarker1.Checked)
			{
				((Tool)annotation1).Active = true;
				annotation1.Text = GetPositionString(lineSegment);
				annotation1.Left = (lineSeries1).CalcXPos(lineSegment);
				// The -2 lifts the annotation two pixels above the point.
				annotation1.Top = (lineSeries1).CalcYPos(lineSegment)-2;
			}
			else if(rbMarker2.Checked)
			{
				((Tool)annotation2).Active = true;
				annotation2.Text = GetPositionString(lineSegment);
				annotation2.Left = (lineSeries1).CalcXPos(lineSegment);
				annotation2.Top = (lineSeries1).CalcYPos(lineSegment)-2;
			}
			else if(rbMarker3.Checked)
			{
				((Tool)annotation3).Active = true;
				annotation3.Text = GetPositionString(lineSegment);
				annotation3.Left = (lineSeries1).CalcXPos(lineSegment);
				annotation3.Top = (lineSeries1).CalcYPos(lineSegment)-2;
			}
			else
				throw new Exception("Invalid Marker Number");

			// The callout arrow is set on annotation1 whichever marker is selected, and it points
			// 10 pixels left of the chosen point.
			annotation1.Callout.XPosition = (lineSeries1).CalcXPos(lineSegment) - 10;
			annotation1.Callout.YPosition = (lineSeries1).CalcYPos(lineSegment);
			annotation1.Callout.ZPosition = 0;
		}
		private void AddToMarkerMathBox(int lineSegment)
		{
			string positionString = GetPositionString(lineSegment);
			// Trace: the first click (0) writes one reading and sets 1. The second click (1)
			// appends the reading and the difference and sets 2. The third click (2) clears the
			// box and starts again at 1.
			if(markerMathBoxContents==0 || markerMathBoxContents > 1)
			{
				//Clear previously calculated marker positions and determine new marker frequency/amplitude values
				rtbMarkerMath.Clear();
				rtbMarkerMath.Text = "";
				rtbMarkerMath.Text = positionString;
				markerMathBoxContents=1;
			}
			else
			{
				//Add frequency/amplitude position data to Marker Math box
				string difference = GetPositionDifference(previousLineSegment,lineSegment);
				rtbMarkerMath.Text = rtbMarkerMath.Text +"\n"+ positionString +"\n"+difference;
				markerMathBoxContents=2;
			}

			// Stored on every click so that the next difference is measured from this point.
			previousLineSegment = lineSegment;
		}
		/// <summary>
		/// Finds the difference between two points on the line chart and determines the associated frequency and amplitude values
		/// </summary>
		/// <param name="lineSegment1">The first point</param>
		/// <param name="lineSegment2">The second point</param>
		private string GetPositionDifference(int lineSegment1, int lineSegment2)
		{
			//Conversion to real magnitude and frequency values
			double yValue1 = Math.Round(((lineSeries1)[lineSegment1].Y),2);
			// Example: an x of 12346 becomes 12.35 after dividing by 1000 and rounding to two
			// places.
			double xValue1 = Math.Round(((lineSeries1)[lineSegment1].X)/1000,2);
			
			double yValue2 = Math.Round(((lineSeries1)[lineSegment2].Y),2);
			double xValue2 = Math.Round(((lineSeries1)[lineSegment2].X)/1000,2);

			//Difference between each instance of frequency and amplitude
			double r2 = Math.Round(xValue1 - xValue2, 2);
			double magr2 = Math.Round(yValue1 - yValue2, 2);
			return magr2.ToString() +"dB " + r2.ToString() + "KHz";
		}

		/// <summary>
		/// Determines frequency and amplitude values associated with a selected point on the chart
		/// </summary>
		/// <param name="lineSegment">The specified point on the chart</param>
		private string GetPositionString(int lineSegment)
		{
			double valY = Math.Round(((lineSeries1)[lineSegment].Y),2);
			double valX = Math.Round(((lineSeries1)[lineSegment].X)/1000,2);
			
			string valToString = valY.ToString() +"dB " + valX.ToString() + "KHz";
			return valToString;
		}

		///<summary>
		///Finds the nearest point on the chart based on Pythagorean theorm
		///</summary>
		/// <param name="x">x position</param>
		/// <param name="y">y position</param>
		private int NearestPoint(Series ASeries, int x, int y)
		{
			int result=-1;
			int tmpDist,t;

			int dX;
			int dY;
			int index=-1;
			for (t=0; t<ASeries.Count; t++)
			{
				dX=(ASeries.CalcXPos(t)-x);
				dY=(ASeries.CalcYPos(t)-y);

				// Rounded Euclidean pixel distance; the strict < below keeps the earliest index
				// when two points tie.
				tmpDist=Utils.Round(Math.Sqrt(Utils.Sqr(dX)+Utils.Sqr(dY)));
				if ((result==-1) || (tmpDist<result)) 
				{
					result=tmpDist;
					index=t;
				}
			}
			// Stays -1 only when the series has no points.
			return index;
		}

		private void tChart1_DoubleClick(object sender, System.EventArgs e)
		{
			// A double-click opens the TeeChart editor modally on its Export tab.
			Steema.TeeChart.Editors.ChartEditor.ShowModal(this.tChart1.Chart, Steema.TeeChart.Editors.ChartEditorTabs.Export);
		}

		private void bnReset_Click(object sender, System.EventArgs e)
		{
			((Tool)annotation1).Active = false;
			((Tool)annotation2).Active = false;
			((Tool)annotation3).Active = false;
			rtbMarkerMath.Clear();
			// With the counter back at 0, the next click starts a fresh single reading.
			markerMathBoxContents = 0;
		}
	}
}
