using System;

namespace RALNOZA.TILib.InterfaceDefinitions
{
    /// <summary>
    /// The bits of the IEEE 488.2 standard event status register (*ESR?).
    /// </summary>
    [Flags]
    public enum ESR_Flags : byte
    {
        operation_complete = 0x01,
        request_control = 0x02,
        query_error = 0x04,
        device_specific_error = 0x08,
        execution_error = 0x10,
        command_error = 0x20,
        user_request = 0x40,
        power_on = 0x80
    }
}
