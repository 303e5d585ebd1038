using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.Common.NonSignaling
{
    /// <summary>An item of a check-box list: the item and whether it is checked.</summary>
    public class CheckedListItem<T> : CommandObject
    {
        private bool isChecked;

        public CheckedListItem(T item, bool isChecked)
        {
            Item = item;
            this.isChecked = isChecked;
        }

        public T Item { get; private set; }

        public bool IsChecked { get { return isChecked; } set { Set(ref isChecked, value); } }
    }
}
