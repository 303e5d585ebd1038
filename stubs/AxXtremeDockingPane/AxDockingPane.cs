// Stand-in for the ActiveX host wrapper of the Codejock Xtreme DockingPane control
// (AxXtremeDockingPane.AxDockingPane): a pane shows the window whose handle its owner gives it in
// AttachPaneEvent, as the original does, in a group docked on its side of the page with the pane's
// title above it; a pane made beside a neighbour docks beside it in its group, a pane attached to a
// neighbour becomes a tab of its group.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using XtremeDockingPane;

namespace AxXtremeDockingPane
{
    public class _DDockingPaneEvents_AttachPaneEvent
    {
        public Pane item;
        public _DDockingPaneEvents_AttachPaneEvent(Pane item) { this.item = item; }
    }

    public delegate void _DDockingPaneEvents_AttachPaneEventHandler(object sender, _DDockingPaneEvents_AttachPaneEvent e);

    public class DockingPaneOptions
    {
        private readonly AxDockingPane owner;
        private bool hideClient;
        internal DockingPaneOptions(AxDockingPane owner) { this.owner = owner; }
        public bool ShowCaptionMaximizeButton { get; set; }
        public bool HideGroupOnButtonClick { get; set; }
        /// <summary>No client area: the first open group of panes takes the space the others leave.</summary>
        public bool HideClient { get { return hideClient; } set { hideClient = value; owner.FillClient(); } }
    }

    public class AxDockingPane : Control, System.ComponentModel.ISupportInitialize
    {
        private readonly List<DockedPane> panes = new List<DockedPane>();
        private readonly List<PaneFrame> frames = new List<PaneFrame>();

        public AxDockingPane() { Options = new DockingPaneOptions(this); }

        // The manager itself takes no room and shows nothing (it stays a control that can hold the
        // focus): only its panes are seen.
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            base.SetBoundsCore(x, y, 0, 0, specified);
        }

        public event _DDockingPaneEvents_AttachPaneEventHandler AttachPaneEvent;
        public DockingPaneOptions Options { get; private set; }
        public AxHost.State OcxState { get; set; }
        /// <summary>The form or page the panes dock in (AxHost.ContainingControl).</summary>
        public ContainerControl ContainingControl { get; set; }

        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(); }

        /// <summary>
        /// Creates a pane docked on the side named: of the page that holds this control, or, given a
        /// neighbour, of the neighbour inside the neighbour's group.
        /// </summary>
        public Pane CreatePane(int id, int width, int height, DockingDirection direction, Pane neighbour)
        {
            var pane = new DockedPane(this, id, neighbour as DockedPane) { Width = width, Height = height, Direction = direction };
            panes.Add(pane);
            pane.Show();
            return pane;
        }

        public Pane FindPane(int id)
        {
            return panes.Find(p => p.Id == id && !p.Closed);
        }

        public void CloseAll()
        {
            foreach (var pane in panes)
                pane.Close();
        }

        /// <summary>The layout is the ids of the open panes, comma separated.</summary>
        public string SaveStateToString()
        {
            return string.Join(",", panes.FindAll(p => !p.Closed).ConvertAll(p => p.Id.ToString()).ToArray());
        }

        public void LoadStateFromString(string layout)
        {
            foreach (var id in (layout ?? "").Split(','))
            {
                int value;
                var pane = int.TryParse(id, out value) ? panes.Find(p => p.Id == value) : null;
                if (pane != null)
                    pane.Show();
            }
        }

        public void RedrawPanes() { Refresh(); }

        internal void Attach(DockedPane pane)
        {
            if (AttachPaneEvent != null)
                AttachPaneEvent(this, new _DDockingPaneEvents_AttachPaneEvent(pane));
        }

        internal PaneFrame NewFrame(DockedPane root)
        {
            var frame = new PaneFrame(root);
            frames.Add(frame);
            Parent.Controls.Add(frame);
            FillClient();
            return frame;
        }

        internal void FillClient()
        {
            if (!Options.HideClient)
                return;
            var fill = frames.Find(f => !f.Root.Closed);
            if (fill != null && fill.Dock != DockStyle.Fill)
            {
                fill.Dock = DockStyle.Fill;
                fill.BringToFront();
            }
        }

        private static DockStyle Side(DockingDirection direction)
        {
            return direction == DockingDirection.DockLeftOf ? DockStyle.Left
                : direction == DockingDirection.DockRightOf ? DockStyle.Right
                : direction == DockingDirection.DockBottomOf ? DockStyle.Bottom : DockStyle.Top;
        }

        /// <summary>
        /// A group of panes docked in the page: its first pane with its caption, the panes docked
        /// beside it, and the panes attached to it as tabs. Like the original's pane windows it takes
        /// no font or colours from the page.
        /// </summary>
        internal class PaneFrame : Panel
        {
            internal readonly DockedPane Root;
            internal readonly List<DockedPane> Members = new List<DockedPane>();
            internal TabControl Tabs;
            private readonly Label caption = new Label { Dock = DockStyle.Top, Height = 18, BackColor = System.Drawing.SystemColors.ActiveCaption, ForeColor = System.Drawing.SystemColors.ActiveCaptionText };

            internal PaneFrame(DockedPane root)
            {
                Root = root;
                Font = Control.DefaultFont;
                ForeColor = System.Drawing.SystemColors.ControlText;
                BackColor = System.Drawing.SystemColors.Control;
                Dock = root.Id == 1000 ? DockStyle.Fill : Side(root.Direction);
                Members.Add(root);
                root.Content.Dock = DockStyle.Fill;
                Controls.Add(root.Content);
                Controls.Add(caption);
                Fit();
            }

            internal void Beside(DockedPane pane)
            {
                Members.Add(pane);
                pane.Content.Dock = Side(pane.Direction);
                Controls.Add(pane.Content);
                Fit();
            }

            /// <summary>Moves the pane into the tabs of this group (the group's first pane the first tab).</summary>
            internal void Tab(DockedPane pane)
            {
                if (Tabs == null)
                {
                    // the tab row at the font's height (Mono sizes it to the first tab's caption, none when it is empty)
                    Tabs = new TabControl { Dock = DockStyle.Fill, ItemSize = new System.Drawing.Size(0, Font.Height + 5) };
                    Controls.Add(Tabs);
                    Tabs.BringToFront();
                    ToTab(Root);
                }
                if (!Members.Contains(pane))
                    Members.Add(pane);
                ToTab(pane);
                Fit();
            }

            private void ToTab(DockedPane pane)
            {
                pane.Tab = new TabPage(pane.Title ?? "");
                // at the pane's size, in a holder of its own (Mono puts a control that leaves a dock back where it was docked)
                var holder = new Panel { Bounds = new System.Drawing.Rectangle(0, 0, pane.Width, pane.Height) };
                pane.Content.Dock = DockStyle.Fill;
                holder.Controls.Add(pane.Content);
                pane.Tab.Controls.Add(holder);
                Tabs.TabPages.Add(pane.Tab);
            }

            /// <summary>Sizes the group to hold its panes, and shows the first pane's title above it.</summary>
            internal void Fit()
            {
                caption.Text = Root.Title;
                caption.Visible = Tabs == null && (Root.Options & PaneOptions.PaneNoCaption) == 0;
                int w = Root.Width, h = Root.Height;
                foreach (var pane in Members)
                {
                    if (pane.Tab != null)
                    {
                        w = Math.Max(w, pane.Width + 8);
                        h = Math.Max(h, pane.Height + 28);
                    }
                    else if (pane != Root && (pane.Content.Dock == DockStyle.Left || pane.Content.Dock == DockStyle.Right))
                    {
                        w += pane.Width;
                        h = Math.Max(h, pane.Height);
                    }
                    else if (pane != Root)
                    {
                        h += pane.Height;
                        w = Math.Max(w, pane.Width);
                    }
                }
                Size = new System.Drawing.Size(w, h + (caption.Visible ? caption.Height : 0));
                bool open = Members.Exists(p => !p.Closed);
                if (Visible != open)
                    Visible = open;
            }
        }

        internal class DockedPane : Pane
        {
            private readonly AxDockingPane owner;
            private readonly DockedPane neighbour;
            private PaneFrame frame;
            private string title;
            private PaneOptions options;
            internal Control Content;
            internal TabPage Tab;

            public DockedPane(AxDockingPane owner, int id, DockedPane neighbour) { this.owner = owner; this.neighbour = neighbour; Id = id; }

            public int Id { get; private set; }
            public string Title
            {
                get { return title; }
                set { title = value; if (Tab != null) Tab.Text = value ?? ""; if (frame != null) frame.Fit(); }
            }
            public PaneOptions Options
            {
                get { return options; }
                set { options = value; if (frame != null) frame.Fit(); }
            }
            public int Width { get; set; }
            public int Height { get; set; }
            public DockingDirection Direction { get; set; }
            public bool Closed { get; private set; }

            public bool Selected
            {
                get { return Content != null && Content.Visible && (Tab == null || Tab.Parent is TabControl && ((TabControl)Tab.Parent).SelectedTab == Tab); }
                set
                {
                    if (!value) return;
                    Show();
                    if (Tab != null && Tab.Parent is TabControl) ((TabControl)Tab.Parent).SelectedTab = Tab;
                }
            }

            public int Handle
            {
                get { return Content == null ? 0 : Content.Handle.ToInt32(); }
                set { SetHandle(value); }
            }

            /// <summary>Shows the window of the handle in the pane: in a group of its own on its side of the page, or beside its neighbour.</summary>
            public void SetHandle(int hWnd)
            {
                Content = Control.FromHandle(new IntPtr(hWnd));
                if (Content == null || owner.Parent == null)
                    return;
                Content.Visible = true;
                if (neighbour != null && neighbour.frame != null)
                {
                    frame = neighbour.frame;
                    frame.Beside(this);
                }
                else
                    frame = owner.NewFrame(this);
            }

            internal void Show()
            {
                Closed = false;
                if (Content == null)
                    owner.Attach(this);
                else
                    Content.Visible = true;
                if (frame != null)
                {
                    frame.Fit();
                    owner.FillClient();
                }
            }

            public void Hide() { if (Content != null) Content.Visible = false; }
            public void Close() { Hide(); Closed = true; if (frame != null) frame.Fit(); }
            public void Select() { Selected = true; }
            /// <summary>Joins the neighbour's group as a tab.</summary>
            public void AttachTo(Pane neighbour)
            {
                var other = neighbour as DockedPane;
                if (Content == null || other == null || other.frame == null)
                    return;
                if (frame != null)
                    frame.Controls.Remove(Content);
                if (frame != null && frame != other.frame)
                {
                    // the group it leaves sizes itself to the panes it keeps (hidden when none is left)
                    frame.Members.Remove(this);
                    frame.Fit();
                }
                frame = other.frame;
                frame.Tab(this);
            }
        }
    }
}
