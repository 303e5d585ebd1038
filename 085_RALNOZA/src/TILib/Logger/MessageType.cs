/*
 * Lists message categories grouped by origin (hardware interface, driver or external), each split
 * into user, verbose, raw read/write or exception kinds.
 */
namespace RALNOZA.TILib.Logger
{
    public enum MessageType{
                    HW_INTERFACE_USER_MESSAGE,
                    HW_INTERFACE_VERBOSE_USER_MESSAGE,
                    HW_INTERFACE_RAW_DATA_READ,
                    HW_INTERFACE_RAW_DATA_WRITE,
                    HW_INTERFACE_EXCEPTION,
                    DRIVER_USER_MESSAGE,
                    DRIVER_VERBOSE_USER_MESSAGE,
                    DRIVER_EXCEPTION,
                    EXTERNAL_MESSAGE
    };
}
