// Stand-in for the Codejock Xtreme SuiteControls type library (Interop.XtremeSuiteControls): a tab
// of the tab control (AxXtremeSuiteControls.AxTabControl), showing its page when selected.
namespace XtremeSuiteControls
{
    public class TabControlItem
    {
        private readonly System.Action<TabControlItem> select;
        private readonly System.Func<TabControlItem, bool> isSelected;

        public TabControlItem(string caption, System.Windows.Forms.Control page, System.Action<TabControlItem> select, System.Func<TabControlItem, bool> isSelected)
        {
            Caption = caption;
            Page = page;
            this.select = select;
            this.isSelected = isSelected;
        }

        public string Caption { get; set; }

        /// <summary>The window the tab shows (the control whose handle InsertItem was given).</summary>
        public System.Windows.Forms.Control Page { get; }

        public bool Selected
        {
            get { return isSelected(this); }
            set { if (value) select(this); }
        }
    }
}
