/*
 * Presents a command that adds a device by Bluetooth address as two display fields: the fixed
 * sub-opcode and the 48-bit Bd_Addr. It also lets the address be edited. The constructor builds
 * the list, and UpdatePacketFromFieldInfo finds the field by its list position, so position 0 must
 * stay the sub-opcode and position 1 the address.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class HeadlessAddAvDeviceInfo : PacketInfoBase
    {
        public HeadlessAddAvDeviceInfo(HeadlessAddAvDevice packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Headless Add Av Device";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Vendor Specific";
            }
        }
        
        public override void UpdateFieldInfoFromPacket()
        {
            HeadlessAddAvDevice headlessAddAvDevice = (HeadlessAddAvDevice)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "HCI_VSC_ADD_AV_DEVICE_TO_HEADLESS", 8, FormatValue(headlessAddAvDevice.UserFields.SubOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.NONE));
            // The address is formatted as a 48-bit value, but the setter below parses it as a
            // 64-bit unsigned number.
            fieldInfoList.Add(new PacketFieldInfo("Bd_Addr", "Bluetooth Address of remote device", 48, FormatValue(headlessAddAvDevice.UserFields.BdAddr, 48, false), "", "", "", true, true, false, DataEntryMode.NONE));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            HeadlessAddAvDevice headlessAddAvDevice = (HeadlessAddAvDevice)packet;
            int num = -1;
            // Position 0 is the sub-opcode and always throws. Position 1 is the address, and
            // higher indexes do nothing.
            if (index == ++num)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
            if (index == ++num)
            {
                // The hex text is parsed into a ulong, so "001122334455" stores 0x001122334455.
                headlessAddAvDevice.UserFields.BdAddr = Convert.ToUInt64(value, 16);
            }
        }
    }
}
