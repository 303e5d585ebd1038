// Stand-in for Infragistics NetAdvantage for Windows Forms, namespace Infragistics.Win.UltraWinStatusBar.
// UltraStatusBar is a StatusStrip; each panel is shown by a label (a marquee panel's text too; a progress
// bar for a progress panel) that follows the panel's text, width and visibility. Only the members the project uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinStatusBar
{
    public enum ViewStyle { Default, Standard, Office2003, VisualStudio2005, Office2007 }
    public enum PanelSizingMode { Fixed, Automatic, Spring, Adjustable }
    public enum PanelStyle { Text, AutoStatusText, Progress, Marquee, Date, Time, KeyState, Button, StateButton, ControlContainer, MDIList }

    /// <summary>The progress panel's bar: its value and range show on the panel's bar.</summary>
    public class ProgressBarInfo
    {
        private int value, minimum, maximum = 100;

        internal ToolStripProgressBar Bar { get; set; }

        public Appearance FillAppearance { get; set; } = new Appearance();
        public int Value { get { return value; } set { this.value = value; Apply(); } }
        public int Minimum { get { return minimum; } set { minimum = value; Apply(); } }
        public int Maximum { get { return maximum; } set { maximum = value; Apply(); } }

        internal void Apply()
        {
            if (Bar == null) return;
            Bar.Minimum = Math.Min(minimum, maximum);
            Bar.Maximum = maximum;
            Bar.Value = Math.Max(Bar.Minimum, Math.Min(value, maximum));
        }
    }

    public class MarqueeInfo
    {
        public int Delay { get; set; }
    }

    public class UltraStatusPanel
    {
        private string text;
        private int width;
        private bool visible = true;
        private PanelSizingMode sizingMode;
        private PanelStyle style;

        public UltraStatusPanel() { }

        internal ToolStripItem Item { get; private set; }

        public string Key { get; set; }
        public string AccessibleName { get; set; }
        public string ToolTipText { get; set; }
        public ProgressBarInfo ProgressBarInfo { get; } = new ProgressBarInfo();
        public MarqueeInfo MarqueeInfo { get; } = new MarqueeInfo();

        public string Text { get { return text; } set { text = value; Apply(); } }
        public int Width { get { return width; } set { width = value; Apply(); } }
        public bool Visible { get { return visible; } set { visible = value; Apply(); } }
        public PanelSizingMode SizingMode { get { return sizingMode; } set { sizingMode = value; Apply(); } }
        public PanelStyle Style { get { return style; } set { style = value; Item = null; } }

        internal ToolStripItem CreateItem()
        {
            if (style == PanelStyle.Progress)
            {
                ToolStripProgressBar bar = new ToolStripProgressBar();
                ProgressBarInfo.Bar = bar;
                ProgressBarInfo.Apply();
                Item = bar;
            }
            else
                Item = new ToolStripStatusLabel { TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
            Apply();
            return Item;
        }

        private void Apply()
        {
            if (Item == null) return;
            if (!(Item is ToolStripProgressBar)) Item.Text = text;
            Item.ToolTipText = ToolTipText;
            Item.Visible = visible;
            Item.AutoSize = sizingMode == PanelSizingMode.Automatic;
            if (Item is ToolStripStatusLabel) ((ToolStripStatusLabel)Item).Spring = sizingMode == PanelSizingMode.Spring;
            if (width > 0 && !Item.AutoSize) Item.Width = width;
        }
    }

    public class PanelsCollection : IEnumerable
    {
        private readonly List<UltraStatusPanel> panels = new List<UltraStatusPanel>();
        private readonly UltraStatusBar bar;

        internal PanelsCollection(UltraStatusBar bar) { this.bar = bar; }

        public int Count { get { return panels.Count; } }
        public UltraStatusPanel this[int index] { get { return panels[index]; } }
        public UltraStatusPanel this[string key] { get { return panels.Find(p => p.Key == key); } }
        public bool Exists(string key) { return panels.Exists(p => p.Key == key); }

        public void Add(UltraStatusPanel panel) { panels.Add(panel); bar.Items.Add(panel.CreateItem()); }
        public void AddRange(UltraStatusPanel[] newPanels) { foreach (UltraStatusPanel panel in newPanels) Add(panel); }
        public IEnumerator GetEnumerator() { return panels.GetEnumerator(); }
    }

    /// <summary>The status bar's drawn element; the stand-in bar raises the element events with it.</summary>
    public class UltraStatusBarUIElement : UIElement
    {
        public UltraStatusBarUIElement(UltraStatusBar bar) { StatusBar = bar; }
        public UltraStatusBar StatusBar { get; private set; }
    }

    public partial class UltraStatusBar : StatusStrip, System.ComponentModel.ISupportInitialize
    {
        public UltraStatusBar()
        {
            Panels = new PanelsCollection(this);
            ShowItemToolTips = true;
        }

        public PanelsCollection Panels { get; private set; }
        public ViewStyle ViewStyle { get; set; }
        public bool WrapText { get; set; }

        public event UIElementEventHandler MouseEnterElement;
        public event UIElementEventHandler MouseLeaveElement;

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            MouseEnterElement?.Invoke(this, new UIElementEventArgs(new UltraStatusBarUIElement(this)));
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            MouseLeaveElement?.Invoke(this, new UIElementEventArgs(new UltraStatusBarUIElement(this)));
        }
    }
}
