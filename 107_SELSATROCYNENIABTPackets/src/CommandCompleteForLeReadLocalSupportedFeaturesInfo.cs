/*
 * Describes the LE read-local-supported-features command-complete packet as four display fields
 * and copies edited values back. Besides the count, opcode and status, it shows the 64-bit
 * LE_Features bit mask, named through LeFeaturesInfo. The field order set in
 * UpdateFieldInfoFromPacket is the index scheme that UpdatePacketFromFieldInfo expects.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class CommandCompleteForLeReadLocalSupportedFeaturesInfo:PacketInfoBase
	{
		public CommandCompleteForLeReadLocalSupportedFeaturesInfo(CommandCompleteForLeReadLocalSupportedFeatures packet):base(packet)
		{
			UpdateFieldInfoFromPacket();
		}


		public override string Name
		{
	      get{ return "Command Complete For Le Read Local Supported Features";}
		}


		public override string DisplayGroup
		{
			get{ return "LE Controller";}
		}



        #region IPacketInfo Members

        public override void UpdateFieldInfoFromPacket()
		{
			CommandCompleteForLeReadLocalSupportedFeatures packet = (CommandCompleteForLeReadLocalSupportedFeatures)(this.packet);

			// Clearing first means each refresh replaces the four entries rather than appending to
			// them.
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

			// The description joins a fixed spec reference, two line breaks and the text that
			// LeFeaturesInfo supplies, so both parts appear together.
			fieldInfoList.Add(new PacketFieldInfo("LE_Features",
				"Bit Mask List of supported LE features. See [Vol 6] Part B, Section 4.6.\r\n\r\n" +LeFeaturesInfo.LeFeaturesToDescription(),
				64,
				FormatValue(packet.UserFields.LeFeatures,64,false),
				LeFeaturesInfo.LeFeaturesToString(LeFeaturesInfo.ValueToLeFeatures(packet.UserFields.LeFeatures)),
				"","",
				true,true,
				false,DataEntryMode.Default));

		}

	    public override void UpdatePacketFromFieldInfo(int index,string value)
		{
			CommandCompleteForLeReadLocalSupportedFeatures packet = (CommandCompleteForLeReadLocalSupportedFeatures)(this.packet);

		    int tempIndex=-1;

	        // Positions run 0 to 3 in Add order, and the opcode at 1 throws. LeFeatures at 3 is
	        // parsed with ToUInt64 because the mask is 64 bits wide: "FFFFFFFFFFFFFFFF" fits,
	        // while ToUInt32 would overflow on anything past eight hex digits.
	        if(index==++tempIndex)
				packet.UserFields.NumHciCommandPackets=Convert.ToUInt32(value,16);

	        else if(index==++tempIndex)
				throw new Exception("Tried to set non-settable field CommandOpcode");

	        else if(index==++tempIndex)
				packet.UserFields.Status=Convert.ToUInt32(value,16);

	        else if(index==++tempIndex)
				packet.UserFields.LeFeatures=Convert.ToUInt64(value,16);

		}
        #endregion

	}
}
