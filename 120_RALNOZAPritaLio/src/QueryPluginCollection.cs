using System.Collections.ObjectModel;
using RALNOZA.PritaLio.PritaLioInterface;

namespace RALNOZA.PritaLio
{
    /// <summary>
    /// Collection of QueryPlugins
    /// It is a custom collection to support 
    /// WPF Observable Collection
    /// </summary>
    public class QueryPluginCollection : ObservableCollection<QueryPlugin>
    {
    }
}
