// Stand-in for Infragistics NetAdvantage for Windows Forms, namespace Infragistics.Win.UltraWinToolbars.
// The toolbars manager keeps its tools by key; each toolbar becomes a MenuStrip (main menu bar) or
// ToolStrip in the container's top dock area, each popup menu tool a drop-down and each popup menu
// a context menu (SetContextMenuUltra). A click on any instance raises the manager's ToolClick with
// the tool. Shared properties (caption, enabled, visible) reach every instance of the tool.
// Only the members the project uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    #region Enums

    public enum ToolbarStyle { Default, Office2000, OfficeXP, Office2003, VisualStudio2005, Office2007 }
    public enum DockedPosition { Top, Bottom, Left, Right, Floating }
    public enum StateButtonMenuDisplayStyle { DisplayCheckmark, DisplayToolImage }
    public enum RuntimeCustomizationOptions { Default, None, All }
    public enum ToolDisplayStyle { Default, ImageOnlyOnToolbars, ImageAndText, TextOnlyAlways, TextOnlyInMenus, DefaultForToolType }

    #endregion

    #region Events

    public class ToolClickEventArgs : EventArgs
    {
        public ToolClickEventArgs(ToolBase tool) { Tool = tool; }
        public ToolBase Tool { get; private set; }
    }

    public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

    public class CancelableToolEventArgs : System.ComponentModel.CancelEventArgs
    {
        public CancelableToolEventArgs(ToolBase tool) { Tool = tool; }
        public ToolBase Tool { get; private set; }
    }

    public delegate void CancelableToolEventHandler(object sender, CancelableToolEventArgs e);

    #endregion

    #region Tool properties

    public class AppearancesHolder
    {
        public Appearance Appearance { get; set; }
        public Appearance AppearanceOnMenu { get; set; }
        public Appearance AppearanceOnToolbar { get; set; }
    }

    /// <summary>Properties shared by every instance of a tool; a change is applied to each instance's item.</summary>
    public class SharedProps
    {
        private readonly ToolBase tool;
        private string caption;
        private bool enabled = true, visible = true;
        private string toolTipText;

        internal SharedProps(ToolBase tool) { this.tool = tool; }

        public string Category { get; set; }
        public string CustomizerCaption { get; set; }
        public Shortcut Shortcut { get; set; }
        public AppearancesHolder AppearancesSmall { get; } = new AppearancesHolder();
        public AppearancesHolder AppearancesLarge { get; } = new AppearancesHolder();

        public string Caption { get { return caption; } set { caption = value; tool.Refresh(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; tool.Refresh(); } }
        public bool Visible { get { return visible; } set { visible = value; tool.Refresh(); } }
        public string ToolTipText { get { return toolTipText; } set { toolTipText = value; tool.Refresh(); } }
    }

    public class InstanceProps
    {
        public bool IsFirstInGroup { get; set; }
    }

    #endregion

    #region Tools

    public class ToolBase
    {
        internal readonly List<ToolStripItem> items = new List<ToolStripItem>();

        public ToolBase(string key)
        {
            Key = key;
            SharedPropsInternal = new SharedProps(this);
            InstanceProps = new InstanceProps();
        }

        public string Key { get; private set; }
        public SharedProps SharedPropsInternal { get; private set; }
        public InstanceProps InstanceProps { get; private set; }
        internal UltraToolbarsManager Manager { get; set; }
        internal ToolBase Shared { get { return Manager != null && Manager.Tools.Exists(Key) ? Manager.Tools[Key] : this; } }

        /// <summary>The shared properties: those of the manager's tool of the same key.</summary>
        public SharedProps SharedProps { get { return Shared.SharedPropsInternal; } }

        /// <summary>An item showing this tool in a strip or menu; clicks raise the manager's ToolClick.</summary>
        internal virtual ToolStripItem CreateItem(bool inMenu)
        {
            ToolStripItem item = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            item.Click += delegate { OnClick(); };
            Shared.items.Add(item);
            Shared.Apply(item);
            return item;
        }

        protected virtual void OnClick()
        {
            Manager?.OnToolClick(Shared);
        }

        internal void Refresh()
        {
            foreach (ToolStripItem item in items) Apply(item);
        }

        protected virtual void Apply(ToolStripItem item)
        {
            SharedProps props = SharedPropsInternal;
            item.Text = props.Caption ?? Key;
            item.Enabled = props.Enabled;
            item.Visible = props.Visible;
            // Mono's strip keeps a shown item where its overflow menu had it until it lays out again.
            item.Owner?.PerformLayout();
            item.ToolTipText = props.ToolTipText;
            if (item is ToolStripMenuItem && props.Shortcut != Shortcut.None)
                ((ToolStripMenuItem)item).ShortcutKeys = (Keys)props.Shortcut;
        }
    }

    public class ButtonTool : ToolBase
    {
        public ButtonTool(string key) : base(key) { }
    }

    public class StateButtonTool : ToolBase
    {
        private bool isChecked;

        public StateButtonTool(string key) : base(key) { }
        public StateButtonTool(string key, string optionSetKey) : base(key) { OptionSetKey = optionSetKey; }

        public StateButtonMenuDisplayStyle MenuDisplayStyle { get; set; }
        public string OptionSetKey { get; set; }

        public bool Checked
        {
            get { return ((StateButtonTool)Shared).isChecked; }
            set { ((StateButtonTool)Shared).isChecked = value; Shared.Refresh(); }
        }

        protected override void OnClick()
        {
            Checked = !Checked;
            base.OnClick();
        }

        protected override void Apply(ToolStripItem item)
        {
            base.Apply(item);
            if (item is ToolStripMenuItem) ((ToolStripMenuItem)item).Checked = isChecked;
            else if (item is ToolStripButton) ((ToolStripButton)item).Checked = isChecked;
        }
    }

    public class PopupMenuTool : ToolBase
    {
        public PopupMenuTool(string key) : base(key) { Tools = new ToolsCollection(null); }

        public ToolsCollection Tools { get; private set; }

        internal override ToolStripItem CreateItem(bool inMenu)
        {
            ToolStripDropDownItem item = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            Apply(item);
            Shared.items.Add(item);
            // The drop-down is filled now (its tools' shortcuts work before it opens) and again when
            // it opens, so tools added later show too.
            item.DropDownOpening += delegate { Fill(item.DropDownItems); };
            Fill(item.DropDownItems);
            if (item.DropDownItems.Count == 0) item.DropDownItems.Add(new ToolStripMenuItem());
            return item;
        }

        internal void Fill(ToolStripItemCollection target)
        {
            target.Clear();
            PopupMenuTool shared = (PopupMenuTool)Shared;
            foreach (ToolBase tool in shared.Tools)
            {
                tool.Manager = Manager;
                if (tool.InstanceProps.IsFirstInGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                target.Add(tool.CreateItem(true));
            }
        }
    }

    public class OptionSet
    {
        public OptionSet(string key) { Key = key; }
        public string Key { get; private set; }
        public bool AllowAllUp { get; set; }
    }

    #endregion

    #region Collections

    public class ToolsCollection : IEnumerable
    {
        private readonly List<ToolBase> tools = new List<ToolBase>();
        private readonly UltraToolbarsManager manager;

        internal ToolsCollection(UltraToolbarsManager manager) { this.manager = manager; }

        public int Count { get { return tools.Count; } }
        public ToolBase this[int index] { get { return tools[index]; } }

        public ToolBase this[string key]
        {
            get
            {
                ToolBase tool = tools.Find(t => t.Key == key);
                if (tool == null) throw new KeyNotFoundException(key);
                return tool;
            }
        }

        public void Add(ToolBase tool) { tool.Manager = manager ?? tool.Manager; tools.Add(tool); }
        public void AddRange(ToolBase[] newTools) { foreach (ToolBase tool in newTools) Add(tool); }
        public void Remove(ToolBase tool) { tools.Remove(tool); }
        public bool Exists(string key) { return tools.Exists(t => t.Key == key); }
        public int IndexOf(ToolBase tool) { return tools.IndexOf(tool); }
        public int IndexOf(string key) { return tools.FindIndex(t => t.Key == key); }

        /// <summary>Adds to a toolbar or menu an instance of the manager's tool of that key.</summary>
        public ToolBase AddTool(string key)
        {
            ToolBase shared = manager.Tools[key];
            ToolBase instance = (ToolBase)Activator.CreateInstance(shared.GetType(), key);
            Add(instance);
            return instance;
        }

        public IEnumerator GetEnumerator() { return tools.GetEnumerator(); }
    }

    public class UltraToolbarSettings
    {
        public DefaultableBoolean AllowCustomize { get; set; }
        public DefaultableBoolean AllowHiding { get; set; }
        public ToolDisplayStyle ToolDisplayStyle { get; set; }
    }

    public class UltraToolbar
    {
        public UltraToolbar(string key)
        {
            Key = key;
            Text = key;
            NonInheritedTools = new ToolsCollection(null);
            Settings = new UltraToolbarSettings();
        }

        public string Key { get; private set; }
        public string Text { get; set; }
        public bool IsMainMenuBar { get; set; }
        public bool Visible { get; set; } = true;
        public int DockedColumn { get; set; }
        public int DockedRow { get; set; }
        public Point FloatingLocation { get; set; }
        public Size FloatingSize { get; set; }
        public ToolsCollection NonInheritedTools { get; private set; }
        public ToolsCollection Tools { get { return NonInheritedTools; } }
        public UltraToolbarSettings Settings { get; private set; }
        internal ToolStrip Strip { get; set; }
    }

    public class ToolbarsCollection : IEnumerable
    {
        private readonly List<UltraToolbar> toolbars = new List<UltraToolbar>();
        private readonly UltraToolbarsManager manager;

        internal ToolbarsCollection(UltraToolbarsManager manager) { this.manager = manager; }

        public int Count { get { return toolbars.Count; } }
        public UltraToolbar this[int index] { get { return toolbars[index]; } }
        public UltraToolbar this[string key] { get { return toolbars.Find(t => t.Key == key); } }
        public bool Exists(string key) { return toolbars.Exists(t => t.Key == key); }

        public void Add(UltraToolbar toolbar) { toolbars.Add(toolbar); manager.Layout(); }
        public UltraToolbar AddToolbar(string key) { UltraToolbar toolbar = new UltraToolbar(key); Add(toolbar); return toolbar; }
        public void AddRange(UltraToolbar[] newToolbars) { toolbars.AddRange(newToolbars); manager.Layout(); }

        /// <summary>Adds a toolbar for each key.</summary>
        public void AddToolbarRange(string[] keys) { foreach (string key in keys) toolbars.Add(new UltraToolbar(key)); manager.Layout(); }
        public void Remove(UltraToolbar toolbar) { toolbars.Remove(toolbar); manager.Layout(); }
        public IEnumerator GetEnumerator() { return toolbars.GetEnumerator(); }
    }

    public class OptionSetsCollection
    {
        private readonly List<OptionSet> sets = new List<OptionSet>();
        public void Add(OptionSet set) { sets.Add(set); }
    }

    #endregion

    /// <summary>Fills the container's top dock area with the toolbars; the strips are built again when the layout changes.</summary>
    public class UltraToolbarsManager : Component, ISupportInitialize
    {
        private Control dockWithinContainer;
        private bool initializing;

        public UltraToolbarsManager() { Tools = new ToolsCollection(this); Toolbars = new ToolbarsCollection(this); }
        public UltraToolbarsManager(IContainer container) : this() { container?.Add(this); }

        public event ToolClickEventHandler ToolClick;

        public ToolsCollection Tools { get; private set; }
        public ToolbarsCollection Toolbars { get; private set; }
        public OptionSetsCollection OptionSets { get; } = new OptionSetsCollection();
        public UltraToolbarSettings ToolbarSettings { get; } = new UltraToolbarSettings();
        public DefaultableBoolean AlwaysShowMenusExpanded { get; set; }
        public int DesignerFlags { get; set; }
        public Type DockWithinContainerBaseType { get; set; }
        public ImageList ImageListSmall { get; set; }
        public Color ImageTransparentColor { get; set; }
        public RuntimeCustomizationOptions RuntimeCustomizationOptions { get; set; }
        public int ShowFullMenusDelay { get; set; }
        public bool ShowShortcutsInToolTips { get; set; }
        public ToolbarStyle Style { get; set; }
        private bool visible = true;

        /// <summary>A manager kept for its menus (e.g. a context menu) shows none of its toolbars.</summary>
        public bool Visible { get { return visible; } set { visible = value; Layout(); } }

        public Control DockWithinContainer
        {
            get { return dockWithinContainer; }
            set { dockWithinContainer = value; Layout(); }
        }

        internal void OnToolClick(ToolBase tool)
        {
            ToolClick?.Invoke(this, new ToolClickEventArgs(tool));
        }

        /// <summary>Shows or hides the tool of that key everywhere.</summary>
        public void SetVisible(string key, bool visible)
        {
            if (Tools.Exists(key)) Tools[key].SharedPropsInternal.Visible = visible;
        }

        /// <summary>Gives the control the popup menu tool of that key as its context menu; an empty key removes it.</summary>
        public void SetContextMenuUltra(Control control, string key)
        {
            if (string.IsNullOrEmpty(key) || !Tools.Exists(key) || !(Tools[key] is PopupMenuTool))
            {
                control.ContextMenuStrip = null;
                return;
            }
            PopupMenuTool menu = (PopupMenuTool)Tools[key];
            ContextMenuStrip strip = new ContextMenuStrip();
            strip.Opening += delegate { menu.Fill(strip.Items); };
            strip.Items.Add(new ToolStripMenuItem());
            control.ContextMenuStrip = strip;
        }

        public void BeginInit() { initializing = true; }
        public void EndInit() { initializing = false; Layout(); }

        internal void Layout()
        {
            if (initializing || dockWithinContainer == null) return;
            UltraToolbarsDockArea top = null;
            foreach (Control c in dockWithinContainer.Controls)
                if (c is UltraToolbarsDockArea && ((UltraToolbarsDockArea)c).DockedPosition == DockedPosition.Top
                    && ((UltraToolbarsDockArea)c).ToolbarsManager == this) top = (UltraToolbarsDockArea)c;
            if (top == null) return;
            top.SuspendLayout();
            top.Controls.Clear();
            List<UltraToolbar> ordered = new List<UltraToolbar>();
            foreach (UltraToolbar t in Toolbars) ordered.Add(t);
            ordered.Sort((a, b) => a.DockedRow.CompareTo(b.DockedRow));
            int height = 0;
            for (int i = ordered.Count - 1; i >= 0; i--)
            {
                UltraToolbar toolbar = ordered[i];
                ToolStrip strip = toolbar.IsMainMenuBar ? new MenuStrip() : new ToolStrip();
                strip.Dock = DockStyle.Top;
                strip.Visible = toolbar.Visible && visible;
                foreach (ToolBase tool in toolbar.NonInheritedTools)
                {
                    tool.Manager = this;
                    if (tool.InstanceProps.IsFirstInGroup && strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator());
                    strip.Items.Add(tool.CreateItem(toolbar.IsMainMenuBar));
                }
                toolbar.Strip = strip;
                top.Controls.Add(strip);
                if (toolbar.Visible && visible) height += strip.PreferredSize.Height;
            }
            top.Height = height;
            top.ResumeLayout();
        }
    }

    /// <summary>The strip of the form where the manager's toolbars dock.</summary>
    public class UltraToolbarsDockArea : Panel
    {
        private UltraToolbarsManager toolbarsManager;
        private DockedPosition dockedPosition;

        public UltraToolbarsManager ToolbarsManager
        {
            get { return toolbarsManager; }
            set { toolbarsManager = value; toolbarsManager?.Layout(); }
        }

        public DockedPosition DockedPosition
        {
            get { return dockedPosition; }
            set
            {
                dockedPosition = value;
                Dock = value == DockedPosition.Top ? DockStyle.Top : value == DockedPosition.Bottom ? DockStyle.Bottom
                    : value == DockedPosition.Left ? DockStyle.Left : value == DockedPosition.Right ? DockStyle.Right : DockStyle.None;
                if (value != DockedPosition.Top) Size = Size.Empty;
                toolbarsManager?.Layout();
            }
        }
    }
}
