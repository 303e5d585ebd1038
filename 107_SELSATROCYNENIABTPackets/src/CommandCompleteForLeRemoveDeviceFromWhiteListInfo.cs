/*
 * Shows a command-complete packet for removing a device from the LE white list as three display
 * fields, and maps edits back onto it. The constructor populates the list immediately. Each later
 * call to UpdateFieldInfoFromPacket replaces the list's contents with fresh values from
 * UserFields.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class CommandCompleteForLeRemoveDeviceFromWhiteListInfo:PacketInfoBase
	{
		public CommandCompleteForLeRemoveDeviceFromWhiteListInfo(CommandCompleteForLeRemoveDeviceFromWhiteList packet):base(packet)
		{
			UpdateFieldInfoFromPacket();
		}


		public override string Name
		{
	      get{ return "Command Complete For Le Remove Device From White List";}
		}


		public override string DisplayGroup
		{
			get{ return "LE Controller";}
		}



        #region IPacketInfo Members

        public override void UpdateFieldInfoFromPacket()
		{
			CommandCompleteForLeRemoveDeviceFromWhiteList packet = (CommandCompleteForLeRemoveDeviceFromWhiteList)(this.packet);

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

			// Status is 8 bits wide, and its display text comes from converting the raw value to
			// an ErrorCode and naming it.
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
			CommandCompleteForLeRemoveDeviceFromWhiteList packet = (CommandCompleteForLeRemoveDeviceFromWhiteList)(this.packet);

		    int tempIndex=-1;

	        // Index 0 sets NumHciCommandPackets, 1 throws for the read-only opcode, and 2 sets
	        // Status. For instance, index 0 with "1" stores 1, and an index of 3 or more matches
	        // no branch.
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
