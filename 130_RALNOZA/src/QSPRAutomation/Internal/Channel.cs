/*
 * Builds a TCP remoting channel on the given port and registers it with the process-wide
 * ChannelServices. Its server-side binary formatter runs at full type filtering, so delegates and
 * by-reference objects can cross the channel, and it accepts requests from the local machine only.
 */
using System;
using System.Collections;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;

namespace RALNOZA.QSPRAutomation.Internal
{
	public class Channel
	{
		public static void Register(int port)
		{
			IDictionary channelProperties = new Hashtable();
			
			BinaryClientFormatterSinkProvider clientProvider = null;
			BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();

			serverProvider.TypeFilterLevel = TypeFilterLevel.Full;

			channelProperties["port"] = port.ToString();
            channelProperties["typeFilterLevel"] = TypeFilterLevel.Full;
            // A new GUID name each time lets the process register more than one such channel
            // without a duplicate-name clash.
            channelProperties["name"] = Guid.NewGuid().ToString();
            channelProperties["rejectRemoteRequests"] = true;
			TcpChannel channel = new TcpChannel(channelProperties,clientProvider,serverProvider);

			ChannelServices.RegisterChannel(channel,false);
			channelProperties.Clear();
			channelProperties = null;
		}
	}
}
