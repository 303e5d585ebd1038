// Stand-in for the Excel primary interop assembly: the members UltraResults' Excel functions name
// (application event delegate, sheets, list objects, XML map import results). Members are late
// bound (dynamic), as the interop types give them.
namespace Microsoft.Office.Interop.Excel
{
    public delegate void AppEvents_WorkbookBeforeCloseEventHandler(Workbook Wb, ref bool Cancel);

    public enum XlXmlImportResult
    {
        xlXmlImportSuccess = 0,
        xlXmlImportElementsTruncated = 1,
        xlXmlImportValidationFailed = 2,
    }

    public partial class Application
    {
        public dynamic Sheets { get; set; }
    }

    public partial interface Range
    {
        dynamic Value { get; set; }
        dynamic Cut(params object[] args);
    }

    public partial interface Worksheet
    {
        dynamic ListObjects { get; set; }
    }

    public partial interface XmlMap
    {
        dynamic Delete(params object[] args);
    }
}
