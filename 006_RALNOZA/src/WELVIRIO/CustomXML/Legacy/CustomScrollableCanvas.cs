using System.Linq;
using System.Windows.Controls;

namespace RALNOZA.QRCT.CustomXML.Legacy
{
    public class CustomScrollableCanvas:Canvas
    {
        /// <summary>
        /// Sizes the canvas to its largest child, so a parent scroll viewer can scroll it. With no
        /// children, the size is zero.
        /// </summary>
        protected override System.Windows.Size MeasureOverride(System.Windows.Size constraint)
        {
            base.MeasureOverride(constraint);
            var childrenWidths = from child in this.InternalChildren.OfType<System.Windows.UIElement>() select child.DesiredSize.Width;
            var childrenHeights = from child in this.InternalChildren.OfType<System.Windows.UIElement>() select child.DesiredSize.Height;

            // Width and height come from possibly different children, e.g. child A 300x50 and
            // child B 100x400 give 300x400.
            return new System.Windows.Size(childrenWidths.DefaultIfEmpty(0).Max(), childrenHeights.DefaultIfEmpty(0).Max());
        }
    }
}
