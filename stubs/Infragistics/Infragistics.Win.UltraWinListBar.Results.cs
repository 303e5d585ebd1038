// Stand-in for Infragistics NetAdvantage for Windows Forms, namespace Infragistics.Win.UltraWinListBar
// (and UltraWinGrid.ExcelExport's exporter component). UltraListBar is a Panel showing each group's
// title and a button for each of its items; a click raises ItemSelected with that item. Only the
// members the project uses.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListBar
{
    public class Item
    {
        public string Key { get; set; }
        public string Text { get; set; }
        public int LargeImageIndex { get; set; } = -1;
        public Appearance Appearance { get; set; }
    }

    public class Group
    {
        public Group() { }
        public Group(bool expanded) { }
        public string Text { get; set; }
        public ItemsCollection Items { get; } = new ItemsCollection();
    }

    public class ItemsCollection : List<Item>
    {
        internal Action Changed;

        public void AddRange(Item[] items) { base.AddRange(items); Changed?.Invoke(); }

        public bool Exists(string key) { return Exists(item => item.Key == key); }

        /// <summary>Inserts a new item at index and gives it for its key and text to be set.</summary>
        public Item Insert(int index)
        {
            Item item = new Item();
            Insert(Math.Min(index, Count), item);
            Changed?.Invoke();
            return item;
        }
    }

    public class ItemEventArgs : EventArgs
    {
        public ItemEventArgs(Item item) { Item = item; }
        public Item Item { get; }
    }

    public delegate void ItemEventHandler(object sender, ItemEventArgs e);

    public class UltraListBar : Panel
    {
        public List<Group> Groups { get; } = new List<Group>();
        public Appearance Appearance { get; set; }
        public Appearance HeaderAppearance { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public ImageList LargeImageList { get; set; }
        public bool ShowContextMenus { get; set; }
        public event ItemEventHandler ItemSelected;

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            ShowItems();
        }

        /// <summary>Shows the groups' items in one column (scrolled when taller than the bar); again whenever an item is added.</summary>
        private void ShowItems()
        {
            Controls.Clear();
            FlowLayoutPanel list = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
            foreach (Group group in Groups)
            {
                group.Items.Changed = () => BeginInvoke(new Action(ShowItems));
                list.Controls.Add(new Label { Text = group.Text, AutoSize = true });
                foreach (Item item in group.Items)
                {
                    Button button = new Button { Text = item.Text, Name = item.Key, Width = Width - 10 - SystemInformation.VerticalScrollBarWidth, Height = 56, TextImageRelation = TextImageRelation.ImageAboveText };
                    if (LargeImageList != null && item.LargeImageIndex >= 0 && item.LargeImageIndex < LargeImageList.Images.Count)
                        button.Image = LargeImageList.Images[item.LargeImageIndex];
                    Item selected = item;
                    button.Click += (sender, e) => ItemSelected?.Invoke(this, new ItemEventArgs(selected));
                    list.Controls.Add(button);
                }
            }
            Controls.Add(list);
        }
    }
}

namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
    public class UltraGridExcelExporter : Component
    {
    }
}
