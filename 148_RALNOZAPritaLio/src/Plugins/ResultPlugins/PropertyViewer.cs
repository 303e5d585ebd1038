/*
 * Declares the delegate signature that handlers of E2PEventArgs events must match.
 */
namespace RALNOZA.PritaLio.Plugins.ResultPlugins
{
    /// <summary>
    /// Handlers receive the raising object as sender, plus the event data.
    /// </summary>
    public delegate void RunE2PEventHandler(object sender, E2PEventArgs e2pEventArgs);
}
