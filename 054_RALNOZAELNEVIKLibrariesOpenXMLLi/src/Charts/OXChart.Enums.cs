/*
 * Enumerations naming the choices for chart style, scatter drawing, marker shape, legend placement
 * and series axis. Each member's underlying integer follows its declaration position from zero, so
 * reordering members changes those numbers.
 */
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle;

namespace RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.Charts
{
    public enum OXBarChartStyles
    {
        ClusteredColumn, StackedColumn, PercentStackedColumn, StandardColumn,StackedBar, PercentStackedBar, StandardBar, ClusteredBar
    }
    public enum OXLineChartStyles
    {
        StandardLine,   PercentStackedLine,  StackedLine
    }
    public enum OXScatterChartStyles
    {
        Line, LineMarker, Marker, Smooth, SmoothMarker
    }
    public enum OXHistogramChartStyles
    {
        StandardNormalDistribution, SkewedDistribution
    }
    /// <summary>
    /// By position Auto is 0 and X is 11, twelve members in all.
    /// </summary>
    public enum OXMarkerTypes
    {
        Auto, 
        Circle, 
        Dash, 
        Diamond,
        Dot, 
        None,
        Picture, 
        Plus,
        Square, 
        Star, 
        Triangle, 
        X

    }
    public enum OXLegendPositionValues
    {
        Top, Bottom, Left, Right, off
    }
    public enum OXSeriesTypes
    {
        Primary, Secondary
    }
}
