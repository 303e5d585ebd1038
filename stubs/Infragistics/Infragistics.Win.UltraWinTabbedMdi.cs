// Stand-in for Infragistics NetAdvantage for Windows Forms, namespace Infragistics.Win.UltraWinTabbedMdi.
// The MDI children of the parent form stay ordinary MDI windows (one tab group holding a tab per
// child); closing a child raises TabClosing, which may cancel it. Only the members the project uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabbedMdi
{
    public enum ViewStyle { Standard, Office2003, VisualStudio2005, Office2007 }
    public enum MdiTabCloseAction { Default, Close, Hide, None }

    public class MdiTab
    {
        internal MdiTab(Form form) { Form = form; }
        public Form Form { get; private set; }
        public string Text { get { return Form.Text; } }
    }

    public class MdiTabsCollection : IEnumerable
    {
        private readonly List<MdiTab> tabs;
        internal MdiTabsCollection(List<MdiTab> tabs) { this.tabs = tabs; }
        public int Count { get { return tabs.Count; } }
        public MdiTab this[int index] { get { return tabs[index]; } }
        public IEnumerator GetEnumerator() { return tabs.GetEnumerator(); }
    }

    public class MdiTabGroup
    {
        internal MdiTabGroup(List<MdiTab> tabs) { Tabs = new MdiTabsCollection(tabs); }
        public MdiTabsCollection Tabs { get; private set; }
    }

    public class MdiTabGroupsCollection : IEnumerable
    {
        private readonly List<MdiTabGroup> groups = new List<MdiTabGroup>();
        internal MdiTabGroupsCollection(UltraTabbedMdiManager manager)
        {
            if (manager.MdiParent != null && manager.MdiParent.MdiChildren.Length > 0) groups.Add(new MdiTabGroup(manager.Tabs()));
        }
        public int Count { get { return groups.Count; } }
        public MdiTabGroup this[int index] { get { return groups[index]; } }
        public IEnumerator GetEnumerator() { return groups.GetEnumerator(); }
    }

    public class MdiTabSettings
    {
        public DefaultableBoolean AllowClose { get; set; }
        public DefaultableBoolean HotTrack { get; set; }
        public MdiTabCloseAction TabCloseAction { get; set; }
    }

    public class CancelableMdiTabEventArgs : CancelEventArgs
    {
        public CancelableMdiTabEventArgs(MdiTab tab) { Tab = tab; }
        public MdiTab Tab { get; private set; }
    }

    public class MdiTabContextMenuEventArgs : CancelEventArgs
    {
        public MdiTabContextMenuEventArgs(MdiTab tab) { Tab = tab; }
        public MdiTab Tab { get; private set; }
    }

    public delegate void CancelableMdiTabEventHandler(object sender, CancelableMdiTabEventArgs e);
    public delegate void MdiTabContextMenuEventHandler(object sender, MdiTabContextMenuEventArgs e);

    public partial class UltraTabbedMdiManager : Component, System.ComponentModel.ISupportInitialize
    {
        private Form mdiParent;
        private readonly HashSet<Form> hooked = new HashSet<Form>();

        public UltraTabbedMdiManager() { }
        public UltraTabbedMdiManager(IContainer container) { container?.Add(this); }

        public event CancelableMdiTabEventHandler TabClosing;
        public event MdiTabContextMenuEventHandler InitializeContextMenu;

        public MdiTabSettings TabSettings { get; } = new MdiTabSettings();
        public ViewStyle ViewStyle { get; set; }
        public MdiTabGroupsCollection TabGroups { get { return new MdiTabGroupsCollection(this); } }

        public Form MdiParent
        {
            get { return mdiParent; }
            set
            {
                if (mdiParent != null) mdiParent.MdiChildActivate -= OnChildActivate;
                mdiParent = value;
                if (mdiParent != null) mdiParent.MdiChildActivate += OnChildActivate;
            }
        }

        internal List<MdiTab> Tabs()
        {
            List<MdiTab> tabs = new List<MdiTab>();
            foreach (Form child in mdiParent.MdiChildren) tabs.Add(new MdiTab(child));
            return tabs;
        }

        private void OnChildActivate(object sender, EventArgs e)
        {
            Form child = mdiParent.ActiveMdiChild;
            if (child == null || !hooked.Add(child)) return;
            child.FormClosing += (s, args) =>
            {
                if (args.CloseReason != CloseReason.UserClosing) return;
                CancelableMdiTabEventArgs closing = new CancelableMdiTabEventArgs(new MdiTab(child));
                TabClosing?.Invoke(this, closing);
                args.Cancel = closing.Cancel;
            };
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Opening += (s, args) =>
            {
                MdiTabContextMenuEventArgs init = new MdiTabContextMenuEventArgs(new MdiTab(child));
                InitializeContextMenu?.Invoke(this, init);
                args.Cancel = init.Cancel;
            };
            child.ContextMenuStrip = child.ContextMenuStrip ?? menu;
        }

        /// <summary>Writes each MDI child's text and window state.</summary>
        public void SaveAsBinary(Stream stream)
        {
            BinaryWriter writer = new BinaryWriter(stream);
            Form[] children = mdiParent != null ? mdiParent.MdiChildren : new Form[0];
            writer.Write(children.Length);
            foreach (Form child in children) { writer.Write(child.Text ?? ""); writer.Write((int)child.WindowState); }
            writer.Flush();
        }

        /// <summary>Reads back what SaveAsBinary wrote and restores the window state of the children of those texts.</summary>
        public void LoadFromBinary(Stream stream)
        {
            BinaryReader reader = new BinaryReader(stream);
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                string text = reader.ReadString();
                FormWindowState state = (FormWindowState)reader.ReadInt32();
                if (mdiParent == null) continue;
                foreach (Form child in mdiParent.MdiChildren)
                    if (child.Text == text) child.WindowState = state;
            }
        }
    }
}
