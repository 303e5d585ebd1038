/*
 * Event handler signature for received logs, carrying LogReceivedEventArgs.
 */
namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    public delegate void LogReceivedEventHandler(object sender, LogReceivedEventArgs e);
}
