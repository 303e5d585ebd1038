/*
 * Describes a column span by start and end index strings, with display styling and an integer
 * width for the span.
 */
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle;

namespace RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.WorkSheetDetails
{
    public class OXColumn
    {
        public string StartIndex { get; set; }
        public string EndIndex { get; set; }
        public OXDisplayStyleProperties ColStyle { get; set; }
        public int ColWidth { get; set; }
        
    }
}
