/*
 * Maps the two parameters of the LE command that adds a device to the white list, Address_Type and
 * a 48-bit Address, to display entries and back. Address_Type is also shown by name through
 * WhiteListAddressTypeInfo.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class LeAddDeviceToWhiteListInfo : SELSATRO.Framework.PacketInfoBase
	{
		public LeAddDeviceToWhiteListInfo(LeAddDeviceToWhiteList packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get { return "Le Add Device To White List"; }
		}

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

		public override void UpdateFieldInfoFromPacket()
		{
			LeAddDeviceToWhiteList currentPacket = (LeAddDeviceToWhiteList)packet;
			fieldInfoList.Clear();
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Address_Type", WhiteListAddressTypeInfo.WhiteListAddressTypeToDescription(), 8, FormatValue(currentPacket.UserFields.AddressType, 8, false), WhiteListAddressTypeInfo.WhiteListAddressTypeToString(WhiteListAddressTypeInfo.ValueToWhiteListAddressType(currentPacket.UserFields.AddressType)), "", "", true));
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Address", "Public Device Address or Random Device Address of the device to be added to the White List", 48, FormatValue(currentPacket.UserFields.Address, 48, false), "", "", "", true, true));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			LeAddDeviceToWhiteList currentPacket = (LeAddDeviceToWhiteList)packet;
			int count = -1;
			if (index == ++count)
			{
				// Index 0 is Address_Type, stored as parsed hex.
				currentPacket.UserFields.AddressType = Convert.ToUInt32(value, 16);
				return;
			}
			if (index == ++count)
			{
				// The 48-bit address does not fit in 32 bits, so it is parsed with ToUInt64.
				// Twelve hex digits such as "112233445566" fit, while more than sixteen throw an
				// OverflowException.
				currentPacket.UserFields.Address = Convert.ToUInt64(value, 16);
				return;
			}
		}
	}
}
