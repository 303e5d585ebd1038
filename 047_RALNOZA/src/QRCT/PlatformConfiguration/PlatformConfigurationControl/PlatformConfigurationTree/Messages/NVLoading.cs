/*
 * Message carrying a loading flag and an optional collection of loaded items. When no collection
 * is passed, LoadedItems stays null. IsLoading is fixed at construction, while LoadedItems can be
 * replaced later.
 */
using System.Collections.Generic;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.Messages
{
    public class NVLoading
    {
        #region Constructor
        public NVLoading(bool isLoading, ICollection<object> loadedItems = null)
        {
            IsLoading = isLoading;
            LoadedItems = loadedItems;
        }
        #endregion

        #region Public Properties
        public bool IsLoading
        {
            get; private set;
        }
        public ICollection<object> LoadedItems
        {
            get; set;
        }
        #endregion
    }
}
