/*
 * Holds a hyperlink's cell reference, target location and display text.
 */
namespace RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle
{
    public class OXHyperlink
    {
        public string CellRef { get; set; }
        public string Location { get; set; }
        public string DisplayText { get; set; }
    }
}
