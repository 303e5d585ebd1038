/*
 * Observable list of result plugins that notifies listeners when items change.
 */
using System.Collections.ObjectModel;

using RALNOZA.PritaLio.PritaLioInterface;

namespace RALNOZA.PritaLio
{
	public class ResultPluginCollection:ObservableCollection<ResultsPlugin>
	{

	}
}
