// Stand-in for the Codejock Xtreme CommandBars ActiveX control (the XtremeCommandBars type library
// and its host wrapper AxXtremeCommandBars): a menu bar of buttons and edit fields on a Windows
// Forms ToolStrip; clicking a button raises Execute with that control, as the original does.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace XtremeCommandBars
{
    public enum XTPControlType { xtpControlCustom = 0, xtpControlButton = 1, xtpControlPopup = 2, xtpControlEdit = 5 }

    public enum XTPVisualTheme { xtpThemeOffice2000 = 0, xtpThemeOfficeXP = 1, xtpThemeOffice2003 = 2 }

    public interface ICommandBarEdit { string Text { get; set; } bool Visible { get; set; } }

    public class CommandBarControl
    {
        internal readonly ToolStripItem Item;
        internal CommandBarControl(ToolStripItem item, int id) { Item = item; Id = id; }
        public int Id { get; private set; }
        public bool BeginGroup { get; set; }
        public bool Visible { get { return Item.Visible; } set { Item.Visible = value; } }
        public string DescriptionText { get { return Item.ToolTipText; } set { Item.ToolTipText = value; } }
        public bool Enabled { get { return Item.Enabled; } set { Item.Enabled = value; } }
        public string Caption { get { return Item.Text; } set { Item.Text = value; } }
        public virtual string Text { get { return Item.Text; } set { Item.Text = value; } }
        public int Width { get { return Item.Width; } set { Item.Width = value; } }
    }

    public class CommandBarEdit : CommandBarControl, ICommandBarEdit
    {
        internal CommandBarEdit(ToolStripTextBox box, int id, string caption) : base(box, id) { box.ToolTipText = caption; }
        public override string Text { get { return Item.Text; } set { Item.Text = value; } }
    }

    public class CommandBarControls
    {
        private readonly ToolStrip strip;
        private readonly Action<CommandBarControl> execute;
        internal readonly List<CommandBarControl> Items = new List<CommandBarControl>();

        internal CommandBarControls(ToolStrip strip, Action<CommandBarControl> execute) { this.strip = strip; this.execute = execute; }

        public int Count { get { return Items.Count; } }

        /// <summary>Adds a control of the type at Before (-1: at the end).</summary>
        public CommandBarControl Add(XTPControlType type, int id, string caption, object before, object temporary)
        {
            CommandBarControl control;
            if (type == XTPControlType.xtpControlEdit)
                control = new CommandBarEdit(new ToolStripTextBox(), id, caption);
            else
            {
                var button = new ToolStripButton(caption);
                control = new CommandBarControl(button, id);
                button.Click += (s, e) => execute(control);
            }
            int at = before is int && (int)before >= 0 && (int)before < strip.Items.Count ? (int)before : strip.Items.Count;
            strip.Items.Insert(at, control.Item);
            Items.Add(control);
            return control;
        }
    }

    public class CommandBar
    {
        public CommandBar(CommandBarControls controls) { Controls = controls; }
        public CommandBarControls Controls { get; private set; }
    }
}

namespace AxXtremeCommandBars
{
    using XtremeCommandBars;

    public class _DCommandBarsEvents_ExecuteEvent
    {
        public CommandBarControl control;
        public _DCommandBarsEvents_ExecuteEvent(CommandBarControl control) { this.control = control; }
    }

    public delegate void _DCommandBarsEvents_ExecuteEventHandler(object sender, _DCommandBarsEvents_ExecuteEvent e);

    public class AxCommandBars : ToolStrip, System.ComponentModel.ISupportInitialize
    {
        public AxCommandBars()
        {
            ActiveMenuBar = new CommandBar(new CommandBarControls(this, c => { if (Execute != null) Execute(this, new _DCommandBarsEvents_ExecuteEvent(c)); }));
        }

        public event _DCommandBarsEvents_ExecuteEventHandler Execute;
        public CommandBar ActiveMenuBar { get; private set; }
        public XTPVisualTheme VisualTheme { get; set; }
        public AxHost.State OcxState { get; set; }

        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(); }

        public void RecalcLayout() { PerformLayout(); }

        // Whether the bars themselves are shown, while the page that holds them may still be hidden.
        private bool shown = true;
        protected override void SetVisibleCore(bool value) { shown = value; base.SetVisibleCore(value); }

        /// <summary>The client area the bars leave free in the parent.</summary>
        public void GetClientRect(out int left, out int top, out int right, out int bottom)
        {
            var area = Parent != null ? Parent.ClientRectangle : ClientRectangle;
            left = area.Left;
            top = area.Top + (shown ? Height : 0);
            right = area.Right;
            bottom = area.Bottom;
        }
    }
}
