/*
 * Keeps a most-recent list of files with no duplicate paths and at most MaxRecentFileCount
 * entries, enforced as items are inserted.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Serialization;

namespace RALNOZA.PritaLio.PritaLioInterface
{
    [Serializable]
    public class RecentFileCollection : ObservableCollection<RecentFileItem>
    {
        private int maxRecentFileCount = 10;
        public int MaxRecentFileCount
        {
            get { return maxRecentFileCount; }
            set { maxRecentFileCount = value; }
        }

        protected override void InsertItem(int index, RecentFileItem fileItem)
        {
            // A path already present, compared case-sensitively, is moved to the front instead of
            // being added, whatever index was asked for.
            if (this.Any(recentFileItem => recentFileItem.FilePath == fileItem.FilePath))
            {
                this.MoveItem(this.IndexOf(this.First(recentFileItem => recentFileItem.FilePath == fileItem.FilePath)), 0);
                return;
            }

            if (MaxRecentFileCount == this.Count)
            {
                this.RemoveAt(Count - 1);
                // After the last item is dropped, an Add at the old end (index 10 with ten items)
                // becomes index 9, so it still appends.
                if (index > Count)
                    index--;
            }

            base.InsertItem(index, fileItem);
        }
    }
}
