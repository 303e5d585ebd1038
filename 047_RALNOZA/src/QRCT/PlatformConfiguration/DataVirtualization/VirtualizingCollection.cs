using System.Collections.Generic;

namespace RALNOZA.QRCT.PlatformConfiguration.DataVirtualization
{
    /// <summary>
    /// Gives the count of a long list and fetches a range of its items.
    /// </summary>
    public interface IItemsProvider<T>
    {
        int FetchCount();

        IList<T> FetchRange(int startIndex, int count);
    }

    /// <summary>
    /// A read-only list that fetches its items from an IItemsProvider one page at a time, when an
    /// item of that page is first asked for.
    /// </summary>
    public class VirtualizingCollection<T>
    {
        private readonly Dictionary<int, IList<T>> pages = new Dictionary<int, IList<T>>();
        private int count = -1;

        public VirtualizingCollection(IItemsProvider<T> itemsProvider, int pageSize)
        {
            ItemsProvider = itemsProvider;
            PageSize = pageSize;
        }

        public IItemsProvider<T> ItemsProvider { get; private set; }

        public int PageSize { get; private set; }

        public int Count
        {
            get
            {
                if (count == -1)
                    count = ItemsProvider.FetchCount();
                return count;
            }
        }

        public T this[int index]
        {
            get
            {
                int pageIndex = index / PageSize;
                IList<T> page;
                if (!pages.TryGetValue(pageIndex, out page))
                {
                    page = ItemsProvider.FetchRange(pageIndex * PageSize, PageSize);
                    pages[pageIndex] = page;
                }
                return page[index % PageSize];
            }
        }
    }
}
