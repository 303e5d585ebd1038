/*
 * Presents an LE add-device-to-white-list command as two editable fields, the address type and the
 * 48-bit device address. Edits are written back into the packet's UserFields by list position.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class LeAddDeviceToWhiteListInfo:PacketInfoBase
	{
		public LeAddDeviceToWhiteListInfo(LeAddDeviceToWhiteList packet):base(packet)
		{
			UpdateFieldInfoFromPacket();
		}


		public override string Name
		{
	      get{ return "Le Add Device To White List";}
		}


		public override string DisplayGroup
		{
			get{ return "LE Controller";}
		}



        #region IPacketInfo Members

        public override void UpdateFieldInfoFromPacket()
		{
			LeAddDeviceToWhiteList packet = (LeAddDeviceToWhiteList)(this.packet);

			fieldInfoList.Clear();

			// The address type is named by converting the raw 8-bit value through
			// WhiteListAddressTypeInfo.
			fieldInfoList.Add(new PacketFieldInfo("Address_Type",
				WhiteListAddressTypeInfo.WhiteListAddressTypeToDescription(),
				8,
				FormatValue(packet.UserFields.AddressType,8,false),
				WhiteListAddressTypeInfo.WhiteListAddressTypeToString(WhiteListAddressTypeInfo.ValueToWhiteListAddressType(packet.UserFields.AddressType)),
				"","",
				true,false,
				false,DataEntryMode.Default));

			fieldInfoList.Add(new PacketFieldInfo("Address",
				"Public Device Address or Random Device Address of the device to be added to the White List",
				48,
				FormatValue(packet.UserFields.Address,48,false),
				"","","",
				true,true,
				false,DataEntryMode.Default));

		}

	    public override void UpdatePacketFromFieldInfo(int index,string value)
		{
			LeAddDeviceToWhiteList packet = (LeAddDeviceToWhiteList)(this.packet);

		    int tempIndex=-1;

	        // Index 0 sets AddressType and index 1 sets Address. The address is parsed with
	        // ToUInt64 because 48 bits exceed UInt32, so "112233445566" stores 0x112233445566.
	        // Other indexes do nothing.
	        if(index==++tempIndex)
				packet.UserFields.AddressType=Convert.ToUInt32(value,16);

	        else if(index==++tempIndex)
				packet.UserFields.Address=Convert.ToUInt64(value,16);

		}
        #endregion

	}
}
