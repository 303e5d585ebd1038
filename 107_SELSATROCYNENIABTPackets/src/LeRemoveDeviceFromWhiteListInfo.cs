/*
 * Shows an LE remove-device-from-white-list command as its address type and 48-bit address, and
 * applies edits back to the packet. The field order from UpdateFieldInfoFromPacket is the index
 * scheme for UpdatePacketFromFieldInfo.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class LeRemoveDeviceFromWhiteListInfo:PacketInfoBase
	{
		public LeRemoveDeviceFromWhiteListInfo(LeRemoveDeviceFromWhiteList packet):base(packet)
		{
			UpdateFieldInfoFromPacket();
		}


		public override string Name
		{
	      get{ return "Le Remove Device From White List";}
		}


		public override string DisplayGroup
		{
			get{ return "LE Controller";}
		}



        #region IPacketInfo Members

        public override void UpdateFieldInfoFromPacket()
		{
			LeRemoveDeviceFromWhiteList packet = (LeRemoveDeviceFromWhiteList)(this.packet);

			fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo("Address_Type",
				WhiteListAddressTypeInfo.WhiteListAddressTypeToDescription(),
				8,
				FormatValue(packet.UserFields.AddressType,8,false),
				WhiteListAddressTypeInfo.WhiteListAddressTypeToString(WhiteListAddressTypeInfo.ValueToWhiteListAddressType(packet.UserFields.AddressType)),
				"","",
				true,false,
				false,DataEntryMode.Default));

			// The address has fixed description text and no named value, and it is formatted as 48
			// bits.
			fieldInfoList.Add(new PacketFieldInfo("Address",
				"Public Device Address or Random Device Address of the device to be removed from the White List",
				48,
				FormatValue(packet.UserFields.Address,48,false),
				"","","",
				true,true,
				false,DataEntryMode.Default));

		}

	    public override void UpdatePacketFromFieldInfo(int index,string value)
		{
			LeRemoveDeviceFromWhiteList packet = (LeRemoveDeviceFromWhiteList)(this.packet);

		    int tempIndex=-1;

	        // Index 0 parses into AddressType as UInt32, and index 1 parses into Address as
	        // UInt64. For example, "0" at index 0 stores 0, and "A1B2C3D4E5F6" at index 1 stores
	        // that 48-bit value. Indexes above 1 are ignored.
	        if(index==++tempIndex)
				packet.UserFields.AddressType=Convert.ToUInt32(value,16);

	        else if(index==++tempIndex)
				packet.UserFields.Address=Convert.ToUInt64(value,16);

		}
        #endregion

	}
}
