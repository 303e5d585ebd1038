// Stand-in for the ActiveX host wrapper of the Codejock Xtreme SuiteControls tab control
// (AxXtremeSuiteControls.AxTabControl): pages made its children are shown as tabs; InsertItem
// names the page by its window handle, and the selected tab's page fills the control below the
// tab strip.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using XtremeSuiteControls;

namespace AxXtremeSuiteControls
{
    public class AxTabControl : Control, System.ComponentModel.ISupportInitialize
    {
        private const int StripHeight = 24;
        private readonly List<TabControlItem> items = new List<TabControlItem>();
        private TabControlItem selected;
        // the tabs in rows as many as they take (a tab past the control's width was hidden in a one-row strip)
        private readonly FlowLayoutPanel strip = new FlowLayoutPanel { Dock = DockStyle.Top, Height = StripHeight, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };

        public AxTabControl()
        {
            Controls.Add(strip);
            strip.SizeChanged += (s, e) => { if (selected != null) Select(selected); };
        }

        /// <summary>The control's saved ActiveX state (the designer's resource); not read.</summary>
        public AxHost.State OcxState { get; set; }

        public int ItemCount => items.Count;

        public TabControlItem this[int index] => items[index];

        /// <summary>Adds a tab at index (or at the end) for the child window handle; the first tab is selected.</summary>
        public TabControlItem InsertItem(int index, string caption, int handle, int image)
        {
            Control page = null;
            foreach (Control c in Controls)
                if (c != strip && c.IsHandleCreated && c.Handle.ToInt32() == handle) page = c;
            TabControlItem item = new TabControlItem(caption, page, Select, i => i == selected);
            index = Math.Max(0, Math.Min(index, items.Count));
            items.Insert(index, item);
            Button tab = new Button { Text = caption, AutoSize = true, Height = StripHeight - 2 };
            tab.Click += (s, e) => Select(item);
            strip.Controls.Add(tab);
            strip.Controls.SetChildIndex(tab, index);
            if (items.Count == 1) Select(item); else if (page != null) page.Visible = false;
            return item;
        }

        private void Select(TabControlItem item)
        {
            selected = item;
            foreach (TabControlItem other in items)
                if (other.Page != null) other.Page.Visible = other == item;
            if (item.Page != null)
            {
                item.Page.SetBounds(0, strip.Height, ClientSize.Width, Math.Max(0, ClientSize.Height - strip.Height));
                item.Page.BringToFront();
            }
        }

        /// <summary>The selected tab's page keeps filling the control when it is resized.</summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (selected != null) Select(selected);
        }

        public void BeginInit() { }

        public void EndInit() { }
    }
}
