/*
 * Presents the LE read-buffer-size command-complete packet as five display fields and applies
 * edits back to it. After the count, opcode and status come the LE data packet length and the
 * total number of LE data packets. Their descriptions and value names come from info types nested
 * in the packet's UserFieldsWrapper. UpdatePacketFromFieldInfo relies on the list order built
 * here, so adding or moving a field means changing both methods together.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class CommandCompleteForLeReadBufferSizeInfo:PacketInfoBase
	{
		public CommandCompleteForLeReadBufferSizeInfo(CommandCompleteForLeReadBufferSize packet):base(packet)
		{
			UpdateFieldInfoFromPacket();
		}


		public override string Name
		{
	      get{ return "Command Complete For Le Read Buffer Size";}
		}


		public override string DisplayGroup
		{
			get{ return "LE Controller";}
		}



        #region IPacketInfo Members

        public override void UpdateFieldInfoFromPacket()
		{
			CommandCompleteForLeReadBufferSize packet = (CommandCompleteForLeReadBufferSize)(this.packet);

			// Rebuilding from scratch keeps the list at exactly five entries however often it is
			// refreshed.
			fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",
				"",
				8,
				FormatValue(packet.UserFields.NumHciCommandPackets,8,false),
				"","","",
				true,false,
				false,DataEntryMode.Default));

			fieldInfoList.Add(new PacketFieldInfo("Command OpCode",
				CommandOpcodeInfo.CommandOpcodeToDescription(),
				16,
				FormatValue(packet.UserFields.CommandOpcode,16,false),
				CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)),
				"","",
				false,true,
				false,DataEntryMode.Default));

			fieldInfoList.Add(new PacketFieldInfo("Status",
				ErrorCodeInfo.ErrorCodeToDescription(),
				8,
				FormatValue(packet.UserFields.Status,8,false),
				ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)),
				"","",
				true,false,
				false,DataEntryMode.Default));

			// The length is a 16-bit field, and its text comes from converting the raw value to
			// the nested type and naming it.
			fieldInfoList.Add(new PacketFieldInfo("HC_LE_Data_Packet_Length",
				CommandCompleteForLeReadBufferSize.UserFieldsWrapper.HcLeDataPacketLengthInfo.HcLeDataPacketLengthToDescription(),
				16,
				FormatValue(packet.UserFields.HcLeDataPacketLength,16,false),
				CommandCompleteForLeReadBufferSize.UserFieldsWrapper.HcLeDataPacketLengthInfo.HcLeDataPacketLengthToString(CommandCompleteForLeReadBufferSize.UserFieldsWrapper.HcLeDataPacketLengthInfo.ValueToHcLeDataPacketLength(packet.UserFields.HcLeDataPacketLength)),
				"","",
				true,true,
				false,DataEntryMode.Default));

			// The total count is 8 bits wide, unlike the 16-bit length before it.
			fieldInfoList.Add(new PacketFieldInfo("HC_Total_Num_LE_Data_Packets",
				CommandCompleteForLeReadBufferSize.UserFieldsWrapper.HcTotalNumLeDataPacketsInfo.HcTotalNumLeDataPacketsToDescription(),
				8,
				FormatValue(packet.UserFields.HcTotalNumLeDataPackets,8,false),
				CommandCompleteForLeReadBufferSize.UserFieldsWrapper.HcTotalNumLeDataPacketsInfo.HcTotalNumLeDataPacketsToString(CommandCompleteForLeReadBufferSize.UserFieldsWrapper.HcTotalNumLeDataPacketsInfo.ValueToHcTotalNumLeDataPackets(packet.UserFields.HcTotalNumLeDataPackets)),
				"","",
				true,false,
				false,DataEntryMode.Default));

		}

	    public override void UpdatePacketFromFieldInfo(int index,string value)
		{
			CommandCompleteForLeReadBufferSize packet = (CommandCompleteForLeReadBufferSize)(this.packet);

		    int tempIndex=-1;

	        // Index 3 with "1B" stores 27 in HcLeDataPacketLength, and index 4 with "0F" stores 15
	        // in HcTotalNumLeDataPackets. Index 1 throws because the opcode is not settable, and
	        // indexes past 4 do nothing. Values are parsed as unsigned 32-bit hex, so text above
	        // FFFFFFFF raises an OverflowException.
	        if(index==++tempIndex)
				packet.UserFields.NumHciCommandPackets=Convert.ToUInt32(value,16);

	        else if(index==++tempIndex)
				throw new Exception("Tried to set non-settable field CommandOpcode");

	        else if(index==++tempIndex)
				packet.UserFields.Status=Convert.ToUInt32(value,16);

	        else if(index==++tempIndex)
				packet.UserFields.HcLeDataPacketLength=Convert.ToUInt32(value,16);

	        else if(index==++tempIndex)
				packet.UserFields.HcTotalNumLeDataPackets=Convert.ToUInt32(value,16);

		}
        #endregion

	}
}
