// Stand-in for Infragistics NetAdvantage for Windows Forms, namespace Infragistics.Win.UltraWinDock.
// A docking area is a panel docked on the host; it shows its dockable windows as tabs, one window per
// control pane. The designer code builds the areas and windows itself; panes added at run time get
// an area and a window made by the manager. Floating areas are kept but not shown. Unpinning hides
// a pane's tab (an area with no tab shown is hidden); Activate and Flyout bring it to the front.
// A pane repositioned into another shown area's group moves its tab there. Only the members the
// project uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
    #region Enums

    public enum DockedLocation { DockedLeft, DockedRight, DockedTop, DockedBottom, Floating }
    public enum ChildPaneStyle { HorizontalSplit, VerticalSplit, TabGroup, SlidingGroup }
    public enum WindowStyle { Standard, Office2003, VisualStudio2005, Office2007, Office2007ToolWindow }
    public enum DockAreaLayoutStyle { FillContainer, Default }
    public enum PaneDoubleClickAction { Default, None, ToggleDockedState, Maximize }
    public enum PinButtonBehavior { Default, PinPane, PinTabGroup }
    public enum PanePosition { Default, Left, Right, Top, Bottom }

    #endregion

    public partial class PaneSettings
    {
        public DefaultableBoolean AllowClose { get; set; }
        public DefaultableBoolean AllowResize { get; set; }
        public DefaultableBoolean AllowFloating { get; set; }
        public DefaultableBoolean AllowMaximize { get; set; }
        public DefaultableBoolean AllowDockLeft { get; set; }
        public DefaultableBoolean AllowDockRight { get; set; }
        public DefaultableBoolean AllowDockTop { get; set; }
        public DefaultableBoolean AllowDockBottom { get; set; }
        public DefaultableBoolean ShowMenuButton { get; set; }
        public DefaultableBoolean ShowMaximizeButton { get; set; }
        public PaneDoubleClickAction DoubleClickAction { get; set; }
        public PinButtonBehavior PinButtonBehavior { get; set; }
        public Appearance Appearance { get; set; }
        public Appearance TabAppearance { get; set; }
    }

    public abstract class DockablePaneBase
    {
        private string text;

        protected DockablePaneBase() : this(Guid.NewGuid()) { }
        protected DockablePaneBase(Guid id) { Id = id; }

        public Guid Id { get; private set; }
        public string Key { get; set; }
        private Size size;
        public Size Size { get { return size; } set { size = value; OnSizeChanged(); } }
        protected virtual void OnSizeChanged() { }
        public PaneSettings Settings { get; } = new PaneSettings();
        public bool Maximized { get; set; }
        public Size MaximumSize { get; set; }
        public string TextTab { get; set; }
        internal DockAreaPane ParentArea { get; set; }

        /// <summary>Moves this pane into the group that holds the other pane.</summary>
        public void RepositionToPane(DockablePaneBase pane, PanePosition position)
        {
            DockAreaPane target = pane.DockAreaPane;
            if (target == null || target == ParentArea) return;
            ParentArea?.Panes.Remove(this);
            target.Panes.Add(this);
        }

        /// <summary>The area this pane stands in.</summary>
        public DockAreaPane DockAreaPane { get { return this as DockAreaPane ?? ParentArea; } }

        public string Text { get { return text; } set { text = value; OnTextChanged(); } }
        protected virtual void OnTextChanged() { }
    }

    public class DockableControlPane : DockablePaneBase
    {
        private bool pinned = true;

        public DockableControlPane() { }
        public DockableControlPane(Control control) { Control = control; }
        /// <summary>The designer's form: the pane's id, its floating parent and position, its docked parent and position.</summary>
        public DockableControlPane(Guid id, Guid floatingParentId, int floatingIndex, Guid dockedParentId, int dockedIndex) : base(id) { }

        public Control Control { get; set; }
        public Rectangle OriginalControlBounds { get; set; }
        public Size FlyoutSize { get; set; }
        public bool IsMdiChild { get; set; }

        internal TabPage Page
        {
            get
            {
                for (Control c = Control; c != null; c = c.Parent)
                    if (c is TabPage) return (TabPage)c;
                return null;
            }
        }

        private WindowDockingArea area;

        /// <summary>The area the pane shows in (kept while its tab is hidden, its page then being out of the area).</summary>
        internal WindowDockingArea Area
        {
            get
            {
                for (Control c = Control; c != null; c = c.Parent)
                    if (c is WindowDockingArea) return area = (WindowDockingArea)c;
                return area;
            }
        }

        protected override void OnTextChanged()
        {
            if (Page != null) Page.Text = Text;
        }

        /// <summary>An unpinned pane's tab is hidden until the pane is pinned, activated or flown out.</summary>
        public bool Pinned
        {
            get { return pinned; }
            set { pinned = value; Area?.SetShown(this, value); }
        }

        public void Unpin() { Pinned = false; }

        public void Activate()
        {
            WindowDockingArea area = Area;
            if (area == null) return;
            area.SetShown(this, true);
            area.Select(this);
        }

        public void Flyout() { Activate(); }

        /// <summary>Moves the pane into the other area's group.</summary>
        public void RepositionToGroup(DockAreaPane area)
        {
            ParentArea?.Panes.Remove(this);
            area.Panes.Add(this);
        }
    }

    public class DockablePanesCollection : IEnumerable
    {
        private readonly List<DockablePaneBase> panes = new List<DockablePaneBase>();
        private readonly DockableGroupPane owner;

        internal DockablePanesCollection(DockableGroupPane owner) { this.owner = owner; }

        public int Count { get { return panes.Count; } }
        public DockablePaneBase this[int index] { get { return panes[index]; } }

        /// <summary>The group the panes form.</summary>
        public DockableGroupPane Group { get { return owner; } }

        public void Add(DockablePaneBase pane)
        {
            panes.Add(pane);
            pane.ParentArea = owner.DockAreaPane;
            pane.ParentArea?.Manager?.Place(pane.ParentArea, pane as DockableControlPane);
        }

        public void AddRange(DockablePaneBase[] newPanes) { foreach (DockablePaneBase pane in newPanes) Add(pane); }
        public void Remove(DockablePaneBase pane) { panes.Remove(pane); pane.ParentArea = null; }
        public IEnumerator GetEnumerator() { return panes.GetEnumerator(); }
    }

    /// <summary>A group of panes; a docked area is the outermost group.</summary>
    public class DockableGroupPane : DockablePaneBase
    {
        public DockableGroupPane() : this(Guid.NewGuid()) { }
        public DockableGroupPane(Guid id) : base(id) { Panes = new DockablePanesCollection(this); }

        public DockablePanesCollection Panes { get; private set; }
        public ChildPaneStyle ChildPaneStyle { get; set; }
    }

    public class DockAreaPane : DockableGroupPane
    {
        public DockAreaPane(DockedLocation location) : this(location, Guid.NewGuid()) { }

        public DockAreaPane(DockedLocation location, Guid id) : base(id)
        {
            DockedLocation = location;
        }

        public DockedLocation DockedLocation { get; set; }
        public Guid DockedBefore { get; set; }
        public Point FloatingLocation { get; set; }
        public int SelectedTabIndex { get; set; }
        internal UltraDockManager Manager { get; set; }
        internal WindowDockingArea Area { get; set; }

        public Size ActualSize { get { return Area != null ? Area.Size : Size; } }

        /// <summary>A docked area's new size is its shown area's.</summary>
        protected override void OnSizeChanged() { if (Area != null && !Size.IsEmpty) Area.Size = Size; }
    }

    public class DockAreasCollection : IEnumerable
    {
        private readonly List<DockAreaPane> areas = new List<DockAreaPane>();
        private readonly UltraDockManager manager;

        internal DockAreasCollection(UltraDockManager manager) { this.manager = manager; }

        public int Count { get { return areas.Count; } }
        public DockAreaPane this[int index] { get { return areas[index]; } }

        public void Add(DockAreaPane area)
        {
            areas.Add(area);
            area.Manager = manager;
            foreach (DockablePaneBase pane in area.Panes) manager.Place(area, pane as DockableControlPane);
        }

        public void AddRange(DockAreaPane[] newAreas) { foreach (DockAreaPane area in newAreas) Add(area); }
        public void Remove(DockAreaPane area) { areas.Remove(area); }
        public IEnumerator GetEnumerator() { return areas.GetEnumerator(); }
    }

    public class ControlPanesCollection : IEnumerable
    {
        private readonly UltraDockManager manager;

        internal ControlPanesCollection(UltraDockManager manager) { this.manager = manager; }

        private List<DockableControlPane> All()
        {
            List<DockableControlPane> list = new List<DockableControlPane>();
            foreach (DockAreaPane area in manager.DockAreas)
                foreach (DockablePaneBase pane in area.Panes)
                    if (pane is DockableControlPane) list.Add((DockableControlPane)pane);
            return list;
        }

        public int Count { get { return All().Count; } }
        public DockableControlPane this[int index] { get { return All()[index]; } }
        public DockableControlPane this[Control control] { get { return All().Find(p => p.Control == control); } }
        public DockableControlPane this[string key] { get { return All().Find(p => p.Key == key || p.Text == key); } }
        public void Remove(DockableControlPane pane) { pane.ParentArea?.Panes.Remove(pane); }
        public IEnumerator GetEnumerator() { return All().GetEnumerator(); }
    }

    public class UltraDockManager : Component, ISupportInitialize
    {
        private Control hostControl;
        private bool initializing;

        public UltraDockManager() { DockAreas = new DockAreasCollection(this); ControlPanes = new ControlPanesCollection(this); }
        public UltraDockManager(IContainer container) : this() { container?.Add(this); }

        public DockAreasCollection DockAreas { get; private set; }
        public ControlPanesCollection ControlPanes { get; private set; }
        public PaneSettings DefaultPaneSettings { get; } = new PaneSettings();
        public PaneSettings DefaultGroupSettings { get; } = new PaneSettings();
        public WindowStyle WindowStyle { get; set; }
        public DockAreaLayoutStyle LayoutStyle { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool ShowDisabledButtons { get; set; }
        public DefaultableBoolean ShowMenuButton { get; set; }
        public bool ShowMaximizeButton { get; set; }
        public bool AnimationEnabled { get; set; }
        public bool CompressUnpinnedTabs { get; set; }
        public int AutoHideDelay { get; set; }
        public int SplitterBarWidth { get; set; }
        public Color DragWindowColor { get; set; }
        public IUIElementCreationFilter CreationFilter { get; set; }

        public Control HostControl
        {
            get { return hostControl; }
            set
            {
                hostControl = value;
                foreach (DockAreaPane area in DockAreas)
                    foreach (DockablePaneBase pane in area.Panes) Place(area, pane as DockableControlPane);
            }
        }

        public DockableControlPane PaneFromControl(Control control) { return ControlPanes[control]; }

        /// <summary>
        /// Shows the pane's control: in the designer's window if it has one, else in a window of the area's own
        /// docking area. Within BeginInit/EndInit the designer has not yet put the controls in its windows: EndInit places them.
        /// </summary>
        internal void Place(DockAreaPane area, DockableControlPane pane)
        {
            if (initializing || pane == null || pane.Control == null) return;
            if (pane.Area != null && area.Area != null && pane.Area != area.Area) area.Area.Take(pane);
            if (pane.Text != null && pane.Page != null) pane.Page.Text = pane.Text;
            if (pane.Area != null)
            {
                pane.Area.Pane = area;
                if (pane.Control.Parent is DockableWindow) ((DockableWindow)pane.Control.Parent).Pane = pane;
                // The tab stands for the window's caption: the control fills the window.
                pane.Control.Dock = DockStyle.Fill;
            }
            if (pane.Area != null || hostControl == null || area.DockedLocation == DockedLocation.Floating) return;
            if (area.Area == null)
            {
                area.Area = new WindowDockingArea { Owner = this, Pane = area };
                area.Area.Dock = area.DockedLocation == DockedLocation.DockedLeft ? DockStyle.Left
                    : area.DockedLocation == DockedLocation.DockedRight ? DockStyle.Right
                    : area.DockedLocation == DockedLocation.DockedTop ? DockStyle.Top : DockStyle.Bottom;
                if (!area.Size.IsEmpty) area.Area.Size = area.Size;
                hostControl.Controls.Add(area.Area);
            }
            DockableWindow window = new DockableWindow { Owner = this, Pane = pane };
            window.Controls.Add(pane.Control);
            pane.Control.Dock = DockStyle.Fill;
            area.Area.Controls.Add(window);
            if (pane.Text != null) pane.Page.Text = pane.Text;
            if (!pane.Pinned) area.Area.SetShown(pane, false);
        }

        /// <summary>Writes each control pane's text and pinned state.</summary>
        public void SaveAsBinary(Stream stream)
        {
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write(ControlPanes.Count);
            foreach (DockableControlPane pane in ControlPanes)
            {
                writer.Write(pane.Text ?? "");
                writer.Write(pane.Pinned);
            }
            writer.Flush();
        }

        public void SaveAsBinary(string fileName)
        {
            using (FileStream stream = File.Create(fileName)) SaveAsBinary(stream);
        }

        public void LoadFromBinary(string fileName)
        {
            using (FileStream stream = File.OpenRead(fileName)) LoadFromBinary(stream);
        }

        /// <summary>Reads back what SaveAsBinary wrote and pins or unpins the panes of those texts.</summary>
        public void LoadFromBinary(Stream stream)
        {
            BinaryReader reader = new BinaryReader(stream);
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                string text = reader.ReadString();
                bool pinned = reader.ReadBoolean();
                DockableControlPane pane = ControlPanes[text];
                if (pane != null) pane.Pinned = pinned;
            }
        }

        public void BeginInit() { initializing = true; }
        public void EndInit() { initializing = false; HostControl = hostControl; }
        public void BeginUpdate() { }
        public void EndUpdate() { }
        public void EndUpdate(bool verifyStructure) { EndUpdate(); }

        /// <summary>The pane whose control holds the focus.</summary>
        public DockableControlPane ActivePane
        {
            get
            {
                foreach (DockableControlPane pane in ControlPanes)
                    if (pane.Control != null && pane.Control.ContainsFocus) return pane;
                return null;
            }
        }
        public void SuspendLayout() { hostControl?.SuspendLayout(); }
        public void ResumeLayout() { hostControl?.ResumeLayout(); }
        public void ResumeLayout(bool performLayout) { hostControl?.ResumeLayout(performLayout); }
    }

    /// <summary>A docked area: shows its dockable windows as the tabs of a tab control.</summary>
    public class WindowDockingArea : Panel
    {
        private readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        private readonly List<TabPage> hidden = new List<TabPage>();

        public WindowDockingArea() { base.Controls.Add(tabs); Visible = false; }

        public UltraDockManager Owner { get; set; }
        public DockAreaPane Pane { get; internal set; }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is DockableWindow)
            {
                Controls.Remove(e.Control);
                TabPage page = new TabPage(e.Control.Controls.Count > 0 ? e.Control.Controls[0].Text : e.Control.Name);
                e.Control.Dock = DockStyle.Fill;
                page.Controls.Add(e.Control);
                tabs.TabPages.Add(page);
                Visible = true;
                // The area's selected tab (SelectedTabIndex) is the one shown, so its control is created.
                DockAreaPane area = e.Control.Controls.Count > 0 ? ((DockableWindow)e.Control).Owner?.ControlPanes[e.Control.Controls[0]]?.ParentArea : null;
                if (area != null && area.SelectedTabIndex < area.Panes.Count && (area.Panes[area.SelectedTabIndex] as DockableControlPane)?.Control == e.Control.Controls[0]) tabs.SelectedTab = page;
            }
        }

        internal void SetShown(DockableControlPane pane, bool shown)
        {
            TabPage page = pane.Page;
            if (page == null) return;
            if (shown && hidden.Remove(page)) tabs.TabPages.Add(page);
            else if (!shown && tabs.TabPages.Contains(page)) { tabs.TabPages.Remove(page); hidden.Add(page); }
            Visible = tabs.TabPages.Count > 0;
        }

        /// <summary>Moves the pane's tab from the area it shows in to this one (a pane repositioned to this area's group).</summary>
        internal void Take(DockableControlPane pane)
        {
            WindowDockingArea from = pane.Area;
            TabPage page = pane.Page;
            if (page == null) return;
            from.tabs.TabPages.Remove(page);
            from.hidden.Remove(page);
            from.Visible = from.tabs.TabPages.Count > 0;
            tabs.TabPages.Add(page);
            Visible = true;
            if (!pane.Pinned) SetShown(pane, false);
        }

        internal void Select(DockableControlPane pane)
        {
            if (pane.Page != null && tabs.TabPages.Contains(pane.Page)) tabs.SelectedTab = pane.Page;
        }
    }

    /// <summary>Holds one pane's control inside a docking area.</summary>
    public class DockableWindow : Panel
    {
        public UltraDockManager Owner { get; set; }
        public DockableControlPane Pane { get; internal set; }
    }

    /// <summary>The strip where unpinned panes' tabs would show; unpinned panes are hidden instead.</summary>
    public class UnpinnedTabArea : Panel
    {
        public UltraDockManager Owner { get; set; }
    }

    /// <summary>The flyout host of unpinned panes; a flown-out pane is shown in its area instead.</summary>
    public class AutoHideControl : Panel
    {
        public AutoHideControl() { Visible = false; }
        public UltraDockManager Owner { get; set; }
    }

    /// <summary>A pane's drawn area (built by no stand-in).</summary>
    public class PaneUIElement : Infragistics.Win.UIElement
    {
        public PaneUIElement(Infragistics.Win.UIElement parent) : base(parent) { }
        public DockablePaneBase Pane { get; set; }
    }
}
