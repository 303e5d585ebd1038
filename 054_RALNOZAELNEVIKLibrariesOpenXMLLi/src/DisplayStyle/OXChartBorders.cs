/*
 * Enumerations for chart border options: line colour mode, line end cap, compound line style, dash
 * pattern and corner join, each numbered from zero in declaration order.
 */
using System;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle;

namespace RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle
{
    public enum OXChartBorderColorType
    {
        NoLine, Solid, Automatic
    }
    public enum OXChartBorderCapValues
    {
        Square, Round, Cap
    }
    public enum OXChartBorderCompundStyleValues
    {
        Simple, Double, ThinThick, ThickThin, Triple
    }
    public enum OXChartBorderDashStyleValues
    {
        Solid, RoundDot, SquareDot, Dash, DashDot, LongDash, LongDashDot, LongDashDotDot
    }
    public enum OXChartBorderJoinValues
    {
        Round, Bevel, Milter
    }
}
