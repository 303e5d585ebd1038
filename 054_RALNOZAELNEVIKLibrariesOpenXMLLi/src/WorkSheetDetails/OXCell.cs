/*
 * Holds one cell's value as text, a string reference, row and column numbers, optional display
 * styling and an assembly-internal style index.
 */
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle;
namespace RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.WorkSheetDetails
{
    public class OXCell
    {
        public string CellVal { get; set; }
        public string CellRef { get; set; }
        public int RowRef {get;set;}
        public int ColRef { get; set; }
       
        public OXDisplayStyleProperties DisplayProps { get; set; }
        internal string CellStyleIndex { get; set; }
    }
}
