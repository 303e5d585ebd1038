/*
 * Marks a target by exposing its type from ApplicationConstants.
 */
using RALNOZA.QRCT.ModuleLib.Constants;

namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    public interface IQRCTTarget
    {
        ApplicationConstants.QRCTTargetType TargetType { get; }
    }
}
