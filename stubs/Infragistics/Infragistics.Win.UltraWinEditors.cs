// Stand-in for Infragistics NetAdvantage for Windows Forms, namespace Infragistics.Win.UltraWinEditors.
// UltraTextEditor is a TextBox (its null text shown as the cue while empty); UltraOptionSet a panel
// of radio buttons, one per item, whose value is the checked item's data value.
// Only the members the project uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    public partial class UltraTextEditor : TextBox, System.ComponentModel.ISupportInitialize
    {
        private string nullText;

        public bool AlwaysInEditMode { get; set; }
        public Appearance NullTextAppearance { get; set; }

        public ScrollBars Scrollbars
        {
            get { return ScrollBars; }
            set { Multiline = value != System.Windows.Forms.ScrollBars.None || Multiline; ScrollBars = value; }
        }

        /// <summary>Shown while the editor is empty and not focused.</summary>
        public string NullText
        {
            get { return nullText; }
            set { nullText = value; Invalidate(); }
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            const int WM_PAINT = 0x000F;
            if (m.Msg == WM_PAINT && string.IsNullOrEmpty(Text) && !Focused && !string.IsNullOrEmpty(nullText))
            {
                using (Graphics g = CreateGraphics())
                    TextRenderer.DrawText(g, nullText, Font, ClientRectangle, SystemColors.GrayText, TextFormatFlags.Left);
            }
        }
    }

    public class ValueListItemsCollection : IEnumerable
    {
        private readonly List<ValueListItem> items = new List<ValueListItem>();
        private readonly UltraOptionSet owner;

        internal ValueListItemsCollection(UltraOptionSet owner) { this.owner = owner; }

        public int Count { get { return items.Count; } }
        public ValueListItem this[int index] { get { return items[index]; } }
        public void Add(ValueListItem item) { items.Add(item); owner.Rebuild(); }
        public ValueListItem Add(object dataValue, string displayText) { ValueListItem item = new ValueListItem(dataValue, displayText); Add(item); return item; }
        public void AddRange(ValueListItem[] newItems) { items.AddRange(newItems); owner.Rebuild(); }
        public void Clear() { items.Clear(); owner.Rebuild(); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    /// <summary>A radio button per item; Value and CheckedIndex follow the checked button.</summary>
    public partial class UltraOptionSet : FlowLayoutPanel, System.ComponentModel.ISupportInitialize
    {
        private readonly List<RadioButton> buttons = new List<RadioButton>();
        private int checkedIndex = -1;

        public UltraOptionSet()
        {
            Items = new ValueListItemsCollection(this);
        }

        public event EventHandler ValueChanged;

        public ValueListItemsCollection Items { get; private set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public Appearance ItemAppearance { get; set; }
        public int ItemSpacingHorizontal { get; set; }
        public int ItemSpacingVertical { get; set; }

        public int CheckedIndex
        {
            get { return checkedIndex; }
            set
            {
                if (checkedIndex == value) return;
                checkedIndex = value;
                for (int i = 0; i < buttons.Count; i++) buttons[i].Checked = i == value;
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public ValueListItem CheckedItem { get { return checkedIndex >= 0 && checkedIndex < Items.Count ? Items[checkedIndex] : null; } }

        /// <summary>The checked item's data value; setting it checks the item whose data value or text matches.</summary>
        public object Value
        {
            get { return CheckedItem?.DataValue; }
            set
            {
                for (int i = 0; i < Items.Count; i++)
                    if (Equals(Items[i].DataValue, value) || (value != null && Equals(Convert.ToString(Items[i].DataValue), Convert.ToString(value))))
                    {
                        CheckedIndex = i;
                        return;
                    }
                CheckedIndex = -1;
            }
        }

        internal void Rebuild()
        {
            Controls.Clear();
            buttons.Clear();
            for (int i = 0; i < Items.Count; i++)
            {
                int index = i;
                RadioButton button = new RadioButton { Text = Items[i].DisplayText ?? Convert.ToString(Items[i].DataValue), AutoSize = true, Checked = i == checkedIndex, Margin = Padding.Empty };
                button.CheckedChanged += delegate { if (button.Checked) CheckedIndex = index; };
                buttons.Add(button);
                Controls.Add(button);
                // An item is as high as its text (picked): the designers' sets give each item that room; Mono's auto size (18 px and a margin) hid the last items.
                int width = button.PreferredSize.Width;
                button.AutoSize = false;
                button.Size = new Size(width, button.Font.Height + 1);
            }
        }
    }

    /// <summary>Hosts a control as a grid cell's editor; the stand-in grid edits in its own cells, so this only keeps the controls.</summary>
    public partial class UltraControlContainerEditor : Component, System.ComponentModel.ISupportInitialize
    {
        public UltraControlContainerEditor() { }
        public UltraControlContainerEditor(IContainer container) { container?.Add(this); }

        public Control EditingControl { get; set; }
        public Control RenderingControl { get; set; }
        public Control ContainingControl { get; set; }
        public string Name { get; set; }
    }
}
