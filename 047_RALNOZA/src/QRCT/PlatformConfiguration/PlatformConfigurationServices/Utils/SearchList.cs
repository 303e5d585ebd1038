using System.Collections.Generic;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.Utils
{
    /// <summary>
    /// A list with a wrapping cursor used to step through matches forward and backward.
    /// </summary>
    public class SearchList<T>:List<T>
    {
        private int index;

        public SearchList(IEnumerable<T> t) : base(t)
        {
            
        }

        /// <summary>
        /// Get current item in list
        /// </summary>
        /// <returns></returns>
        public T GetCurrent()
        {
            // On an empty list this returns the default of T instead of throwing.
            if (Count == 0) return default(T);
            return this[index];
        }

        /// <summary>
        /// Get next item in list
        /// </summary>
        public void MoveNext()
        {
            if (Count == 0) return;
            if (index == (Count - 1))
            {
                // Stepping past the last item wraps to the first, e.g. with 3 items index 2 goes
                // to 0.
                index = 0;
                return;
            }
            index++;
        }

        /// <summary>
        /// Get previous item in list
        /// </summary>
        public void MovePrevious()
        {
            if (Count == 0) return;
            if (index == 0)
            {
                // Stepping before the first item wraps to the last, e.g. with 3 items index 0 goes
                // to 2.
                index = Count - 1;
                return;
            }
            index--;
        }
    }
}
