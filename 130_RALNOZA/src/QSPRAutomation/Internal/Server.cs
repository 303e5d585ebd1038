/*
 * Registers the TCP channel on the port, then publishes one shared RemoteableObject under the URI
 * "QSPRAutomationPlugin" for all clients.
 */
namespace RALNOZA.QSPRAutomation.Internal
{
	using System.Runtime.Remoting;

	public class Server
    {
		public static void Start(int port)
        {
			Channel.Register(port);
			RemotingConfiguration.RegisterWellKnownServiceType(typeof (RemoteableObject),"QSPRAutomationPlugin",WellKnownObjectMode.Singleton);        
		}
	}
}
