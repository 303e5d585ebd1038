/*
 * Enumerations for cell and shape formatting: horizontal and vertical text alignment, cell border
 * line styles, pattern fill modes and shadow kinds.
 */
using DocumentFormat.OpenXml.Drawing;
using DDOX = DocumentFormat.OpenXml.Drawing;
using DDOXC = DocumentFormat.OpenXml.Drawing.Charts;

namespace RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle
{
    public enum OXHorizontalAlignmentValues
    {
        General, Left, Center, Right, Fill, Justify, CenterContinuous, Distributed
    }
    public enum OXVerticalAlignmentValues
    {
        Top, Center, Bottom, Justify, Distributed
    }
    /// <summary>
    /// None comes first, so a default-initialized field of this type holds None (value 0).
    /// </summary>
    public enum OXCellBorderStyles
    {
        None, Thin, Medium, Dashed, Dotted, Thick, Double, Hair, MediumDashed, DashDot, MediumDashDot, DashDotDot, MediumDashDotDot, SlantDashDot
    }
    public enum OXPatternFillValues
    {
        NoFill, SolidFill, Automatic, Gray
    }
    public enum OXShadowTypes
    {
        NoShadow, Outer, Inner, Perspective
    }
}
