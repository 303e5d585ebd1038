// Stand-in for the ActiveX host wrapper of the Codejock Xtreme DockingPane control
// (AxXtremeDockingPane.AxDockingPane): panes are docked Windows Forms panels; a pane shows the
// window whose handle its owner gives it in AttachPaneEvent, as the original does.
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
        public bool ShowCaptionMaximizeButton { get; set; }
        public bool HideGroupOnButtonClick { get; set; }
        public bool HideClient { get; set; }
    }

    public class AxDockingPane : Control, System.ComponentModel.ISupportInitialize
    {
        private readonly List<DockedPane> panes = new List<DockedPane>();

        public AxDockingPane() { Options = new DockingPaneOptions(); }

        public event _DDockingPaneEvents_AttachPaneEventHandler AttachPaneEvent;
        public DockingPaneOptions Options { get; private set; }
        public AxHost.State OcxState { get; set; }
        /// <summary>The form or page the panes dock in (AxHost.ContainingControl).</summary>
        public ContainerControl ContainingControl { get; set; }

        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(); }

        /// <summary>Creates a pane docked on the side named (in the page that holds this control).</summary>
        public Pane CreatePane(int id, int width, int height, DockingDirection direction, Pane neighbour)
        {
            var pane = new DockedPane(this, id) { Width = width, Height = height, Direction = direction };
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

        internal class DockedPane : Pane
        {
            private readonly AxDockingPane owner;
            private Control content;

            public DockedPane(AxDockingPane owner, int id) { this.owner = owner; Id = id; }

            public int Id { get; private set; }
            public string Title { get; set; }
            public PaneOptions Options { get; set; }
            public int Width { get; set; }
            public int Height { get; set; }
            public DockingDirection Direction { get; set; }
            public bool Closed { get; private set; }

            public bool Selected
            {
                get { return content != null && content.Visible; }
                set { if (value) Show(); }
            }

            public int Handle
            {
                get { return content == null ? 0 : content.Handle.ToInt32(); }
                set { SetHandle(value); }
            }

            /// <summary>Shows the window of the handle in the pane, docked on the pane's side of the page.</summary>
            public void SetHandle(int hWnd)
            {
                content = Control.FromHandle(new IntPtr(hWnd));
                var host = owner.Parent;
                if (content == null || host == null)
                    return;
                content.Dock = Direction == DockingDirection.DockLeftOf ? DockStyle.Left
                    : Direction == DockingDirection.DockRightOf ? DockStyle.Right
                    : Direction == DockingDirection.DockBottomOf ? DockStyle.Bottom
                    : Id == 1000 ? DockStyle.Fill : DockStyle.Top;
                if (content.Parent != host)
                    host.Controls.Add(content);
                content.Visible = true;
            }

            internal void Show()
            {
                Closed = false;
                if (content == null)
                    owner.Attach(this);
                else
                    content.Visible = true;
            }

            public void Hide() { if (content != null) content.Visible = false; }
            public void Close() { Hide(); Closed = true; }
            public void Select() { Show(); }
            public void AttachTo(Pane neighbour) { }
        }
    }
}
