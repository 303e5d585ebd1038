// Stand-in for the Excel primary interop assembly (Microsoft.Office.Interop.Excel): the types and
// members MelvaTo and XMLMelvaTo name. Excel itself is not on this machine: creating the
// Application fails as COM does where Excel is not installed (class not registered), so a job
// that drives Excel ends there. Members are late bound (dynamic), as the interop types give them.
using System;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public partial class Application
    {
        public Application()
        {
            throw new COMException("Retrieving the COM class factory for Excel.Application failed: class not registered", unchecked((int)0x80040154));
        }
        public dynamic ActiveSheet { get; set; }
        public dynamic ActiveWindow { get; set; }
        public dynamic ActiveWorkbook { get; set; }
        public dynamic DisplayAlerts { get; set; }
        public dynamic Quit(params object[] args) { return null; }
        public dynamic UserControl { get; set; }
        public dynamic Visible { get; set; }
        public dynamic Workbooks { get; set; }
    }

    public class ApplicationClass : Application
    {
    }
    public interface Axis
    {
        dynamic AxisTitle { get; set; }
        dynamic Border { get; set; }
        dynamic CrossesAt { get; set; }
        dynamic HasDisplayUnitLabel { get; set; }
        dynamic HasMajorGridlines { get; set; }
        dynamic HasMinorGridlines { get; set; }
        dynamic HasTitle { get; set; }
        dynamic MajorGridlines { get; set; }
        dynamic MajorUnit { get; set; }
        dynamic MaximumScale { get; set; }
        dynamic MinimumScale { get; set; }
        dynamic TickLabels { get; set; }
    }

    public interface Chart
    {
        dynamic Axes(params object[] args);
        dynamic ChartGroups(params object[] args);
        dynamic ChartTitle { get; set; }
        dynamic ChartType { get; set; }
        void ChartWizard(object Source = null, object Gallery = null, object Format = null, object PlotBy = null, object CategoryLabels = null, object SeriesLabels = null, object HasLegend = null, object Title = null, object CategoryTitle = null, object ValueTitle = null, object ExtraTitle = null);
        dynamic DataTable { get; set; }
        dynamic HasDataTable { get; set; }
        dynamic HasLegend { get; set; }
        dynamic HasTitle { get; set; }
        dynamic Legend { get; set; }
        dynamic Location(params object[] args);
        dynamic PlotArea { get; set; }
        dynamic PlotBy { get; set; }
        dynamic SeriesCollection(params object[] args);
        dynamic SetSourceData(params object[] args);
    }

    public interface ChartGroup
    {
        dynamic GapWidth { get; set; }
        dynamic HasDropLines { get; set; }
        dynamic HasHiLoLines { get; set; }
        dynamic HasUpDownBars { get; set; }
        dynamic UpBars { get; set; }
    }

    public interface ChartGroups
    {
    }

    public interface ChartObject
    {
        dynamic Chart { get; set; }
        dynamic TopLeftCell { get; set; }
    }

    public interface ChartObjects
    {
        dynamic Add(params object[] args);
        dynamic Count { get; set; }
    }

    public interface FormatCondition
    {
        dynamic Interior { get; set; }
    }

    public interface LegendEntry
    {
        dynamic LegendKey { get; set; }
    }

    public partial interface Range
    {
        dynamic AutoFill(params object[] args);
        dynamic Borders { get; set; }
        dynamic Column { get; set; }
        dynamic ColumnWidth { get; set; }
        dynamic Columns { get; set; }
        dynamic Copy(params object[] args);
        dynamic EntireColumn { get; set; }
        dynamic EntireRow { get; set; }
        dynamic FormatConditions { get; set; }
        dynamic HorizontalAlignment { get; set; }
        dynamic Hyperlinks { get; set; }
        dynamic Left { get; set; }
        dynamic PasteSpecial(params object[] args);
        dynamic Row { get; set; }
        dynamic Select(params object[] args);
        dynamic Text { get; set; }
        dynamic Top { get; set; }
        dynamic Value2 { get; set; }
        dynamic VerticalAlignment { get; set; }
        dynamic WrapText { get; set; }
        dynamic get_Address(params object[] args);
        dynamic get_End(params object[] args);
        dynamic get_Range(params object[] args);
        dynamic get_Resize(params object[] args);
        dynamic set_Value(params object[] args);
    }

    public interface Series
    {
        dynamic Border { get; set; }
        dynamic ChartType { get; set; }
        dynamic Delete(params object[] args);
        dynamic ErrorBar(params object[] args);
        dynamic ErrorBars { get; set; }
        dynamic Interior { get; set; }
        dynamic MarkerBackgroundColorIndex { get; set; }
        dynamic MarkerForegroundColor { get; set; }
        dynamic MarkerForegroundColorIndex { get; set; }
        dynamic MarkerSize { get; set; }
        dynamic MarkerStyle { get; set; }
        dynamic Name { get; set; }
        dynamic Shadow { get; set; }
        dynamic Smooth { get; set; }
        dynamic Values { get; set; }
        dynamic XValues { get; set; }
    }

    public interface SeriesCollection
    {
        dynamic Count { get; set; }
        dynamic NewSeries(params object[] args);
    }

    public interface Window
    {
        dynamic ScrollColumn { get; set; }
        dynamic ScrollRow { get; set; }
    }

    public interface Workbook
    {
        dynamic Activate(params object[] args);
        dynamic Charts { get; set; }
        dynamic Close(params object[] args);
        dynamic FullName { get; set; }
        dynamic Save(params object[] args);
        dynamic SaveAs(params object[] args);
        dynamic Sheets { get; set; }
        dynamic Worksheets { get; set; }
        dynamic XmlImport(string url, out XmlMap importMap, object overwrite, object destination);
        dynamic XmlMaps { get; set; }
    }

    public interface Workbooks
    {
        dynamic Count { get; set; }
        dynamic OpenXML(params object[] args);
        dynamic get_Item(params object[] args);
        Workbook this[object index] { get; }
    }

    public partial interface Worksheet
    {
        dynamic Activate(params object[] args);
        dynamic Cells { get; set; }
        dynamic ChartObjects(params object[] args);
        dynamic Hyperlinks { get; set; }
        dynamic Name { get; set; }
        dynamic Rows { get; set; }
        dynamic Shapes { get; set; }
        dynamic UsedRange { get; set; }
        dynamic get_Range(params object[] args);
    }

    public partial interface XmlMap
    {
        dynamic Name { get; set; }
    }

    public interface XmlMaps
    {
        dynamic Count { get; set; }
        dynamic get_Item(params object[] args);
        XmlMap this[object index] { get; }
    }

    public enum XlAutoFillType
    {
        xlFillDefault = 1,
    }

    public enum XlAxisGroup
    {
        xlPrimary = 1,
    }

    public enum XlAxisType
    {
        xlValue = 1,
        xlCategory = 2,
    }

    public enum XlBorderWeight
    {
        xlHairline = 1,
        xlThin = 2,
        xlMedium = 3,
    }

    public enum XlChartLocation
    {
        xlLocationAsObject = 1,
    }

    public enum XlChartType
    {
        xlXYScatter = 1,
        xlColumnClustered = 2,
        xlLine = 3,
        xlLineMarkers = 4,
    }

    public enum XlColorIndex
    {
        xlColorIndexNone = 1,
    }

    public enum XlDirection
    {
        xlUp = 1,
        xlToRight = 2,
        xlDown = 3,
        xlToLeft = 4,
    }

    public enum XlErrorBarDirection
    {
        xlX = 1,
    }

    public enum XlErrorBarInclude
    {
        xlErrorBarIncludeBoth = 1,
    }

    public enum XlErrorBarType
    {
        xlErrorBarTypeFixedValue = 1,
    }

    public enum XlFormatConditionOperator
    {
        xlEqual = 1,
        xlNotBetween = 2,
        xlGreater = 5,
        xlLess = 6,
    }

    public enum XlFormatConditionType
    {
        xlCellValue = 1,
    }

    public enum XlLineStyle
    {
        xlContinuous = 1,
        xlLineStyleNone = 2,
    }

    public enum XlMarkerStyle
    {
        xlMarkerStyleNone = 1,
        xlMarkerStyleDiamond = 2,
        xlMarkerStyleTriangle = 3,
        xlMarkerStylePlus = 4,
        xlMarkerStyleCircle = 5,
        xlMarkerStyleDash = 6,
    }

    public enum XlPasteSpecialOperation
    {
        xlPasteSpecialOperationNone = 1,
    }

    public enum XlPasteType
    {
        xlPasteFormats = 1,
        xlPasteAll = 2,
    }

    public enum XlPattern
    {
        xlSolid = 1,
    }

    public enum XlPlatform
    {
        xlWindows = 1,
    }

    public enum XlReferenceStyle
    {
        xlA1 = 1,
        xlR1C1 = 2,
    }

    public enum XlRowCol
    {
        xlRows = 1,
    }

    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1,
    }

    public enum XlTickLabelOrientation
    {
        xlTickLabelOrientationHorizontal = 1,
    }

    public enum XlXmlLoadOption
    {
        xlXmlLoadImportToList = 1,
    }

}
