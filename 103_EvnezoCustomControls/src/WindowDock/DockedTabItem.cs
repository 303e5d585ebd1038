/*
 * Pairs a TabPage with the text used to list and sort it, and keeps the page reference for
 * selection.
 */
namespace Evnezo.CustomControls.WindowDock
{
    public class DockedTabItem
    {
        public DockedTabItem(string displayMember, TabPage reference)
        {
            this.DisplayMember = displayMember;
            this.Reference = reference;
        }

        public string DisplayMember { get; set; }

        public TabPage Reference { get; set; }
    }
}
