// Stand-in for Infragistics NetAdvantage for Windows Forms, namespace Infragistics.Win.Misc.
// The grid-bag panel is a TableLayoutPanel placing each control at its constraint's cell; the flow
// layout manager flows its container's controls left to right. Only the members the project uses.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Layout;

namespace Infragistics.Win.Misc
{
    public class UltraButton : System.Windows.Forms.Button
    {
        public Infragistics.Win.Appearance Appearance { get; set; } = new Infragistics.Win.Appearance();
    }

    public class UltraLabel : Label
    {
        public Infragistics.Win.Appearance Appearance { get; set; } = new Infragistics.Win.Appearance();
        public Infragistics.Win.Appearance HotTrackAppearance { get; set; } = new Infragistics.Win.Appearance();
        public DefaultableBoolean UseHotTracking { get; set; }
    }

    public partial class UltraGridBagLayoutPanel : TableLayoutPanel, System.ComponentModel.ISupportInitialize
    {
        public bool ExpandToFitHeight { get; set; }
        public bool ExpandToFitWidth { get; set; }

        public void SetGridBagConstraint(Control control, GridBagConstraint constraint)
        {
            while (ColumnCount < constraint.OriginX + constraint.SpanX) ColumnCount++;
            while (RowCount < constraint.OriginY + constraint.SpanY) RowCount++;
            SetCellPosition(control, new TableLayoutPanelCellPosition(constraint.OriginX, constraint.OriginY));
            SetColumnSpan(control, constraint.SpanX);
            SetRowSpan(control, constraint.SpanY);
            control.Anchor = constraint.Fill == FillType.Both ? AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
                : constraint.Fill == FillType.Horizontal ? AnchorStyles.Left | AnchorStyles.Right
                : constraint.Fill == FillType.Vertical ? AnchorStyles.Top | AnchorStyles.Bottom : AnchorStyles.Left;
        }

        public void SetPreferredSize(Control control, Size size) { control.Size = size; }
    }

    /// <summary>Lays out the container's controls; the designer's positions are kept.</summary>
    public partial class UltraGridBagLayoutManager : Component, System.ComponentModel.ISupportInitialize
    {
        public UltraGridBagLayoutManager() { }
        public UltraGridBagLayoutManager(IContainer container) { container?.Add(this); }
        public Control ContainerControl { get; set; }
    }

    /// <summary>Flows the container's visible controls left to right, wrapping at its width.</summary>
    public partial class UltraFlowLayoutManager : Component, System.ComponentModel.ISupportInitialize
    {
        private Control containerControl;

        public UltraFlowLayoutManager() { }
        public UltraFlowLayoutManager(IContainer container) { container?.Add(this); }

        public Control ContainerControl
        {
            get { return containerControl; }
            set
            {
                if (containerControl != null) containerControl.Layout -= OnLayout;
                containerControl = value;
                if (containerControl != null) containerControl.Layout += OnLayout;
            }
        }

        private void OnLayout(object sender, LayoutEventArgs e)
        {
            int x = 0, y = 0, rowHeight = 0;
            foreach (Control c in containerControl.Controls)
            {
                if (!c.Visible) continue;
                if (x > 0 && x + c.Width > containerControl.ClientSize.Width) { x = 0; y += rowHeight; rowHeight = 0; }
                c.Location = new Point(x, y);
                x += c.Width + c.Margin.Horizontal;
                rowHeight = System.Math.Max(rowHeight, c.Height + c.Margin.Vertical);
            }
        }
    }
}
