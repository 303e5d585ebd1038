/*
 * Six UDAS option values, numbered implicitly from zero in the listed order.
 */
namespace RALNOZA.TILib.Kratos
{
    public enum UDASOptions
    {
        CHECKCALIBRATION,
        IGNORESELFCALIBRATION,
        IGNOREEXTERNALCALIBRATION,
        ENFORCEMAXTARGETVOLTAGE,
        CHECKCONNECTIONS,
        AUTOSAVEDATA,
    }
}
