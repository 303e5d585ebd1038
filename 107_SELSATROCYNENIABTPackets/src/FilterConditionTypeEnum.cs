using System.Security.Cryptography;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// 0x00 = All Devices
    /// 
    /// 0x01 = Devices with specific Class of Device
    /// 
    /// 0x02 = Devices with specific BD_ADDR
    /// 
    /// 3 = RFU
    /// </summary>
    public enum FilterConditionTypeEnum
    {
        /// <summary>
        /// 0x00 = All Devices
        /// </summary>
        All_Devices = 0,
        /// <summary>
        /// Members keep the order of the summary, so each value is its listed code.
        /// </summary>
        Device_with_specific_Class_of_Device = 1,
        Device_with_specific_BD_ADDR = 2,
        /// <summary>
        /// Stands for the RFU code 3.
        /// </summary>
        RESERVED = 3,
        /// <summary>
        /// Marks a value that matches no entry. It is one past RESERVED.
        /// </summary>
        InvalidFilterConditionTypeValue = 4,
    };
}
