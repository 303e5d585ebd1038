// Stand-in for Infragistics NetAdvantage for Windows Forms, namespace Infragistics.Win.Layout.
namespace Infragistics.Win.Layout
{
    public enum FillType { None, Horizontal, Vertical, Both }

    /// <summary>A control's cell in a grid-bag layout: its origin, span and fill.</summary>
    public class GridBagConstraint
    {
        public int OriginX { get; set; }
        public int OriginY { get; set; }
        public int SpanX { get; set; } = 1;
        public int SpanY { get; set; } = 1;
        public FillType Fill { get; set; }
    }
}
