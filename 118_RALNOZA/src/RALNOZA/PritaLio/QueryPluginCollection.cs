/*
 * Observable list of query plugins that notifies listeners when items change.
 */
using System.Collections.ObjectModel;

using RALNOZA.PritaLio.PritaLioInterface;

namespace RALNOZA.PritaLio
{
	public class QueryPluginCollection:ObservableCollection<QueryPlugin>
	{

	}
}
