/*
 * Presents an LePeriodicAdvertisingSyncTransferReceived event as eleven ordered field entries and
 * writes edited hex text back by list position. The constructor builds the list.
 * UpdateFieldInfoFromPacket fixes the order, and UpdatePacketFromFieldInfo walks the same order
 * with a pre-incremented counter, so inserting or moving an entry means changing both.
 * Subevent_Code is shown but rejected by the setter, and the 48-bit advertiser address is the one
 * field parsed as a 64-bit number.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class LePeriodicAdvertisingSyncTransferReceivedInfo : Framework.PacketInfoBase
	{

		public LePeriodicAdvertisingSyncTransferReceivedInfo(LePeriodicAdvertisingSyncTransferReceived packet) : base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get 
			{
				return "Le Periodic Advertising Sync Transfer Received" ;
			}
		}
		
		public override string DisplayGroup
		{
			get 
			{
				return "LE Controller";
			}
		}
		
		public override void UpdateFieldInfoFromPacket()
		{	
			LePeriodicAdvertisingSyncTransferReceived lePeriodicAdvertisingSyncTransferReceived = (LePeriodicAdvertisingSyncTransferReceived) packet;
			
			fieldInfoList.Clear();
			// All three flags are false only on this entry; its setter branch throws instead of
			// writing the value.
			fieldInfoList.Add(new Framework.PacketFieldInfo(
				"Subevent_Code",
				"Subevent code for LE Periodic Advertising Sync Transfer Received",
				8,
				FormatValue(lePeriodicAdvertisingSyncTransferReceived.UserFields.SubeventCode, 8),
				"",
				"",
				"",
				false,
				false,
				false,
				Framework.DataEntryMode.Default));
			fieldInfoList.Add(new Framework.PacketFieldInfo(
				"Status",
				Packets.ErrorCodeInfo.ErrorCodeToDescription(),
				8,
				FormatValue(lePeriodicAdvertisingSyncTransferReceived.UserFields.Status, 8),
				Packets.ErrorCodeInfo.ErrorCodeToString(Packets.ErrorCodeInfo.ValueToErrorCode(lePeriodicAdvertisingSyncTransferReceived.UserFields.Status)),
				"",
				"",
				true,
				false,
				false,
				Framework.DataEntryMode.Default));
			// The sixth and seventh arguments carry "0000" and "0EFF" here. Sync_Handle uses the
			// same pair, and most other entries leave both empty.
			fieldInfoList.Add(new Framework.PacketFieldInfo(
				"Connection_Handle",
				"Handle of LE connection receiving PAST",
				16,
				FormatValue(lePeriodicAdvertisingSyncTransferReceived.UserFields.ConnectionHandle, 16),
				"",
				"0000",
				"0EFF",
				true,
				true,
				false,
				Framework.DataEntryMode.Default));
			fieldInfoList.Add(new Framework.PacketFieldInfo(
				"Service_Data",
				"Host Specific Data.",
				16,
				FormatValue(lePeriodicAdvertisingSyncTransferReceived.UserFields.ServiceData, 16),
				"",
				"",
				"",
				true,
				true,
				false,
				Framework.DataEntryMode.Default));
			fieldInfoList.Add(new Framework.PacketFieldInfo(
				"Sync_Handle",
				"Handle of sync connection established",
				16,
				FormatValue(lePeriodicAdvertisingSyncTransferReceived.UserFields.SyncHandle, 16),
				"",
				"0000",
				"0EFF",
				true,
				true,
				false,
				Framework.DataEntryMode.Default));
			fieldInfoList.Add(new Framework.PacketFieldInfo(
				"Advertising_Sid",
				"Sid of the periodic advertiser.",
				8,
				FormatValue(lePeriodicAdvertisingSyncTransferReceived.UserFields.AdvertisingSid, 8),
				"",
				"",
				"",
				true,
				false,
				false,
				Framework.DataEntryMode.Default));
			// This entry is the one that passes "0" and "1" as its sixth and seventh arguments,
			// and it decodes the raw value through the nested AdvertisingAddresstypeInfo helper.
			fieldInfoList.Add(new Framework.PacketFieldInfo(
				"Advertising_AddressType",
				Packets.LePeriodicAdvertisingSyncTransferReceived.UserFieldsWrapper.AdvertisingAddresstypeInfo.AdvertisingAddresstypeToDescription(),
				8,
				FormatValue(lePeriodicAdvertisingSyncTransferReceived.UserFields.AdvertisingAddresstype, 8),
				Packets.LePeriodicAdvertisingSyncTransferReceived.UserFieldsWrapper.AdvertisingAddresstypeInfo.AdvertisingAddresstypeToString(Packets.LePeriodicAdvertisingSyncTransferReceived.UserFieldsWrapper.AdvertisingAddresstypeInfo.ValueToAdvertisingAddresstype(lePeriodicAdvertisingSyncTransferReceived.UserFields.AdvertisingAddresstype)),
				"0",
				"1",
				true,
				false,
				false,
				Framework.DataEntryMode.Default));
			// The 48-bit width is why the setter parses this field with ToUInt64 rather than
			// ToUInt32.
			fieldInfoList.Add(new Framework.PacketFieldInfo(
				"Advertising_Address",
				"Address of the periodic advertiser.",
				48,
				FormatValue(lePeriodicAdvertisingSyncTransferReceived.UserFields.AdvertisingAddress, 48),
				"",
				"",
				"",
				true,
				true,
				false,
				Framework.DataEntryMode.Default));
			fieldInfoList.Add(new Framework.PacketFieldInfo(
				"Advertising_PHY",
				"PHY mask of the periodic advertiser.",
				8,
				FormatValue(lePeriodicAdvertisingSyncTransferReceived.UserFields.AdvertisingPhy, 8),
				"",
				"",
				"",
				true,
				false,
				false,
				Framework.DataEntryMode.Default));
			fieldInfoList.Add(new Framework.PacketFieldInfo(
				"Periodic_Advertising_Interval ",
				"Interval of the periodic advertiser.",
				16,
				FormatValue(lePeriodicAdvertisingSyncTransferReceived.UserFields.PeriodicAdvertisingInterval, 16),
				"",
				"",
				"",
				true,
				true,
				false,
				Framework.DataEntryMode.Default));
			fieldInfoList.Add(new Framework.PacketFieldInfo(
				"Advertiser_ClockAccuracy",
				"Clock accuracy of the periodic advertiser.",
				8,
				FormatValue(lePeriodicAdvertisingSyncTransferReceived.UserFields.AdvertiserClockaccuracy, 8),
				"",
				"",
				"",
				true,
				false,
				false,
				Framework.DataEntryMode.Default));    
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
        	LePeriodicAdvertisingSyncTransferReceived lePeriodicAdvertisingSyncTransferReceived = (LePeriodicAdvertisingSyncTransferReceived) packet;
        	
        	// Positions: 0 Subevent_Code (throws), 1 Status, 2 Connection_Handle, 3 Service_Data,
        	// 4 Sync_Handle, 5 Advertising_Sid, 6 address type, 7 address, 8 PHY, 9 interval, 10
        	// clock accuracy. An index of 11 or more matches no branch, and the packet stays as it
        	// was.
        	int fieldIndex = -1;
            if (index == ++fieldIndex)
            {
            	//SubeventCode
            	//Settable value, but not settable from here
            	throw new System.Exception("Tried to set non-settable field SubeventCode");
            }
            else if (index == ++fieldIndex)
            {
				lePeriodicAdvertisingSyncTransferReceived.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
				lePeriodicAdvertisingSyncTransferReceived.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
				lePeriodicAdvertisingSyncTransferReceived.UserFields.ServiceData = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
				lePeriodicAdvertisingSyncTransferReceived.UserFields.SyncHandle = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
				lePeriodicAdvertisingSyncTransferReceived.UserFields.AdvertisingSid = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
				lePeriodicAdvertisingSyncTransferReceived.UserFields.AdvertisingAddresstype = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
				// A six-byte address such as "112233445566" is 0x112233445566, which is larger
				// than 32 bits. ToUInt32 would throw an OverflowException for it, while ToUInt64
				// stores it whole.
				lePeriodicAdvertisingSyncTransferReceived.UserFields.AdvertisingAddress = Convert.ToUInt64(value, 16);
            }
            else if (index == ++fieldIndex)
            {
				lePeriodicAdvertisingSyncTransferReceived.UserFields.AdvertisingPhy = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
				lePeriodicAdvertisingSyncTransferReceived.UserFields.PeriodicAdvertisingInterval = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
				// This is the last branch, and it matches index 10, the final entry added by
				// UpdateFieldInfoFromPacket.
				lePeriodicAdvertisingSyncTransferReceived.UserFields.AdvertiserClockaccuracy = Convert.ToUInt32(value, 16);
            }
            
		}

	}
}
