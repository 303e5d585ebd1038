/*
 * Declares two logging contracts. IAsyncLog starts logging for an equipment ID and log code and
 * raises log. IFTMLog starts and stops logging per FTM log code, with an interval and a buffer
 * count, and raises ftmLog.
 */
namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    public delegate void DeviceChangedEventHandler(string MPSSStringID);
    public delegate void FTMLogReceivedEventHandler(object sender, FTMLogReceivedEventArgs e);
    
    
    public interface IAsyncLog
    {
        void StopLogging();
        void StartLogging(byte iEquipmentID, ushort log_code) ;
        event LogReceivedEventHandler log;

    }

    public interface IFTMLog
    {
        void StartFTMLogging(ushort ftm_log_code, uint interval, uint numBuffers);
        void StopFTMLogging(ushort ftm_log_code);
        event FTMLogReceivedEventHandler ftmLog;
        void ClearLogPackets();
    }	
}
