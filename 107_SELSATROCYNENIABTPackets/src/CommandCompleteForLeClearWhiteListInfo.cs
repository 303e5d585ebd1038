/*
 * Turns a command-complete packet for clearing the LE white list into three display fields and
 * writes edited values back. UpdateFieldInfoFromPacket runs from the constructor and on later
 * refreshes, and lists the command-packet count, the opcode and the status.
 * UpdatePacketFromFieldInfo maps a list position back to one of those fields.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class CommandCompleteForLeClearWhiteListInfo:PacketInfoBase
	{
		public CommandCompleteForLeClearWhiteListInfo(CommandCompleteForLeClearWhiteList packet):base(packet)
		{
			UpdateFieldInfoFromPacket();
		}


		public override string Name
		{
	      get{ return "Command Complete For Le Clear White List";}
		}


		public override string DisplayGroup
		{
			get{ return "LE Controller";}
		}



        #region IPacketInfo Members

        public override void UpdateFieldInfoFromPacket()
		{
			CommandCompleteForLeClearWhiteList packet = (CommandCompleteForLeClearWhiteList)(this.packet);

			fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",
				"",
				8,
				FormatValue(packet.UserFields.NumHciCommandPackets,8,false),
				"","","",
				true,false,
				false,DataEntryMode.Default));

			// The opcode is shown both as a 16-bit raw value and as the name found by converting
			// it to a CommandOpcode. Edits to it are refused below.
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

		}

	    public override void UpdatePacketFromFieldInfo(int index,string value)
		{
			CommandCompleteForLeClearWhiteList packet = (CommandCompleteForLeClearWhiteList)(this.packet);

		    int tempIndex=-1;

	        // Example: index 2 with value "0C" sets Status to 12. The hex string may carry a 0x
	        // prefix, and non-hex text makes Convert throw a FormatException.
	        if(index==++tempIndex)
				packet.UserFields.NumHciCommandPackets=Convert.ToUInt32(value,16);

	        else if(index==++tempIndex)
				throw new Exception("Tried to set non-settable field CommandOpcode");

	        else if(index==++tempIndex)
				packet.UserFields.Status=Convert.ToUInt32(value,16);

		}
        #endregion

	}
}
