// Stand-in for Infragistics NetAdvantage for Windows Forms, namespace Infragistics.Win.UltraWinTabControl.
// UltraTabControl is a TabControl; each UltraTab is one of its TabPages, showing the tab's page
// control. A page control added to the tab control without a tab gets a new tab (the last one).
// Only the members the project uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
    public class SelectedTabChangedEventArgs : EventArgs
    {
        public SelectedTabChangedEventArgs(UltraTab previous, UltraTab tab) { PreviousSelectedTab = previous; Tab = tab; }
        public UltraTab PreviousSelectedTab { get; private set; }
        public UltraTab Tab { get; private set; }
    }

    public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);

    public class ActiveTabChangedEventArgs : EventArgs
    {
        public ActiveTabChangedEventArgs(UltraTab previous, UltraTab tab) { PreviousActiveTab = previous; Tab = tab; }
        public UltraTab PreviousActiveTab { get; private set; }
        public UltraTab Tab { get; private set; }
    }

    public delegate void ActiveTabChangedEventHandler(object sender, ActiveTabChangedEventArgs e);

    /// <summary>The panel that holds a tab's controls.</summary>
    public class UltraTabPageControl : Panel
    {
        public UltraTab Tab { get; internal set; }
    }

    /// <summary>Controls shown on every tab; kept out of view, as the designer places it.</summary>
    public class UltraTabSharedControlsPage : Panel
    {
    }

    public class UltraTab
    {
        private UltraTabPageControl tabPage;

        public UltraTab() { Page = new TabPage(); }
        public UltraTab(string key, string text) : this() { Key = key; Text = text; }

        internal TabPage Page { get; private set; }
        internal UltraTabControl Control { get; set; }
        /// <summary>Made for a page control added without a tab; given up when the designer's tab takes the page.</summary>
        internal bool Auto { get; set; }

        public string Key { get; set; }
        public string Text { get { return Page.Text; } set { Page.Text = value; } }
        public bool Visible { get; set; } = true;
        public int Index { get { return Control != null ? Control.Tabs.IndexOf(this) : -1; } }

        public UltraTabPageControl TabPage
        {
            get { return tabPage; }
            set
            {
                tabPage = value;
                if (value.Tab != null && value.Tab != this && value.Tab.Auto && value.Tab.Control != null)
                    value.Tab.Control.Tabs.Remove(value.Tab);
                tabPage.Tab = this;
                tabPage.Dock = DockStyle.Fill;
                Page.Controls.Add(tabPage);
            }
        }

        public bool Selected
        {
            get { return Control != null && Control.SelectedTab == this; }
            set { if (value && Control != null) Control.SelectedTab = this; }
        }

        public bool Active { get { return Selected; } set { Selected = value; } }
    }

    public class UltraTabsCollection : IEnumerable
    {
        private readonly List<UltraTab> tabs = new List<UltraTab>();
        private readonly UltraTabControl owner;

        internal UltraTabsCollection(UltraTabControl owner) { this.owner = owner; }

        public int Count { get { return tabs.Count; } }
        public UltraTab this[int index] { get { return tabs[index]; } }
        public UltraTab this[string key] { get { return tabs.Find(t => t.Key == key || t.Text == key); } }
        public int IndexOf(UltraTab tab) { return tabs.IndexOf(tab); }
        public bool Exists(string key) { return this[key] != null; }

        public void Add(UltraTab tab)
        {
            tab.Control = owner;
            tabs.Add(tab);
            owner.TabPages.Add(tab.Page);
        }

        public UltraTab Add(string key, string text) { UltraTab tab = new UltraTab(key, text); Add(tab); return tab; }
        public void AddRange(UltraTab[] newTabs) { foreach (UltraTab tab in newTabs) Add(tab); }

        public void Remove(UltraTab tab)
        {
            tabs.Remove(tab);
            owner.TabPages.Remove(tab.Page);
        }

        public IEnumerator GetEnumerator() { return tabs.GetEnumerator(); }
    }

    public partial class UltraTabControl : TabControl, System.ComponentModel.ISupportInitialize
    {
        private UltraTab previous;

        public UltraTabControl() { Tabs = new UltraTabsCollection(this); }

        public UltraTabsCollection Tabs { get; private set; }
        public UltraTabSharedControlsPage SharedControlsPage { get; set; }
        public bool AllowTabMoving { get; set; }
        public DefaultableBoolean UseHotTracking { get; set; }

        public new event SelectedTabChangedEventHandler SelectedTabChanged;

        public new UltraTab SelectedTab
        {
            get
            {
                foreach (UltraTab tab in Tabs) if (tab.Page == base.SelectedTab) return tab;
                return null;
            }
            set { base.SelectedTab = value?.Page; }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            UltraTab current = SelectedTab;
            SelectedTabChangedEventArgs args = new SelectedTabChangedEventArgs(previous, current);
            previous = current;
            SelectedTabChanged?.Invoke(this, args);
        }

        protected override Control.ControlCollection CreateControlsInstance() { return new UltraTabControlControls(this); }

        /// <summary>Takes the page controls and the shared page, which a TabControl would refuse.</summary>
        private class UltraTabControlControls : TabControl.ControlCollection
        {
            private readonly UltraTabControl owner;

            public UltraTabControlControls(UltraTabControl owner) : base(owner) { this.owner = owner; }

            public override void Add(Control value)
            {
                if (value is UltraTabSharedControlsPage) return;
                UltraTabPageControl page = value as UltraTabPageControl;
                if (page != null)
                {
                    if (page.Tab == null) owner.Tabs.Add(new UltraTab { TabPage = page, Auto = true });
                    return;
                }
                base.Add(value);
            }
        }
    }

    /// <summary>The area of the tab headers (built by no stand-in).</summary>
    public class TabHeaderAreaUIElement : Infragistics.Win.UIElement
    {
        public TabHeaderAreaUIElement(Infragistics.Win.UIElement parent) : base(parent) { }
    }
}
