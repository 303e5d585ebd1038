/*
 * Groups a row number, its cells, row-level styling and an integer height; Cells stays null until
 * assigned.
 */
using System.Collections.Generic;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle;
namespace RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.WorkSheetDetails
{
    public class OXRow
    {
       
        public int RowID { get; set; }
        public List<OXCell> Cells { get; set; }
        public OXDisplayStyleProperties RowStyle { get; set; }
        public int RowHeight { get; set; }
    }
}
