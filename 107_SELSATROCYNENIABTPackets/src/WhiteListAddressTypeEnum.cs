/*
 * Names the four address-type codes of a white-list entry.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    public enum WhiteListAddressTypeEnum
    {
        Public_Device_Address           = 0,
        Random_Device_Address           = 1,
        Reserved_for_future_use         = 2,
        Devices_sending_anonymous_advertisements = 3,

        /// <summary>
        /// Implicitly 4, one past the last defined code.
        /// </summary>
        InvalidWhiteListAddressTypeValue
    };
};
