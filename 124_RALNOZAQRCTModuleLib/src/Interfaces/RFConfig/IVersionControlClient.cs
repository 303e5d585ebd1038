/*
 * Supplies the version control client's UI as an RF configuration control.
 */
namespace RALNOZA.QRCT.ModuleLib.Interfaces.RFConfig
{
    public interface IVersionControlClient
    {
        IRFConfigControl GetUserControl();
    }
}
