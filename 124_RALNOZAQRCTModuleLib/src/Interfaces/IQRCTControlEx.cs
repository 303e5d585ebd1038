/*
 * Adds the wrapped UI object to the control contract, and the out parameter makes it covariant for
 * derived control types.
 */
namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    public interface IQRCTControlEx<out T>:IQRCTControl
    {
        T Control { get; }
    }
}
