/*
 * Device address type: 0 public, 1 random, 2 reserved, 3 invalid.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    public enum DeviceAddressTypeEnum
    {
        Public_Device_Address = 0, 
        Random_Device_Address = 1, 
        Reserved_for_future_use = 2, 
        InvalidDeviceAddressTypeValue = 3, 
    }
}
