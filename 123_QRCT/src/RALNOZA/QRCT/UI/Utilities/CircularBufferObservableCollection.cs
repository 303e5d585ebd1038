using System.Collections.ObjectModel;

namespace RALNOZA.QRCT.UI.Utilities
{
    /// <summary>
    /// A fixed-capacity list that drops its oldest item when full, exposing an ObservableCollection
    /// for binding.
    /// </summary>
    public class CircularBufferObservableCollection<T>
    {
        private int _length;

        /// <summary>
        /// Circular Buffered Observable Collection 
        /// </summary>
        /// <param name="length">Size of cicular Buffered collection</param>
        public CircularBufferObservableCollection(int length)
        {
            Collection = new ObservableCollection<T>();
            _length = length;
        }

        /// <summary>
        /// Add to Collection
        /// </summary>
        public void Add(T obj)
        {
            // Only one item is removed per add, so this assumes the count never goes above
            // _length. For example, with length 3, adding to [a,b,c] gives [b,c,d].
            if (Collection.Count == _length)
            {
                Collection.RemoveAt(0);
                Collection.Add(obj);
            }
            else
                Collection.Add(obj);
        }

        /// <summary>
        /// Clear collection
        /// </summary>
        public void Clear()
        {
            Collection.Clear();
        }

        /// <summary>
        /// Internal Observable collection
        /// </summary>
        public ObservableCollection<T> Collection { get; private set; }
    }
}
