/*
 * Exposes a command-complete packet for adding a device to the LE white list as a list of display
 * fields, and lets edits flow back into it. The constructor fills the list at once.
 * UpdateFieldInfoFromPacket rebuilds the list from the packet's UserFields.
 * UpdatePacketFromFieldInfo takes a position in that list and a hex string, and stores the parsed
 * number in the matching field.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class CommandCompleteForLeAddDeviceToWhiteListInfo:PacketInfoBase
	{
		public CommandCompleteForLeAddDeviceToWhiteListInfo(CommandCompleteForLeAddDeviceToWhiteList packet):base(packet)
		{
			UpdateFieldInfoFromPacket();
		}


		public override string Name
		{
	      get{ return "Command Complete For Le Add Device To White List";}
		}


		public override string DisplayGroup
		{
			get{ return "LE Controller";}
		}



        #region IPacketInfo Members

        public override void UpdateFieldInfoFromPacket()
		{
			CommandCompleteForLeAddDeviceToWhiteList packet = (CommandCompleteForLeAddDeviceToWhiteList)(this.packet);

			// Clearing before adding keeps repeated refreshes from stacking duplicate entries.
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

		}

	    public override void UpdatePacketFromFieldInfo(int index,string value)
		{
			CommandCompleteForLeAddDeviceToWhiteList packet = (CommandCompleteForLeAddDeviceToWhiteList)(this.packet);

		    int tempIndex=-1;

	        // Each test pre-increments tempIndex from -1, so the branches match 0, 1 and 2 in the
	        // same order as the Add calls. Index 1 (the opcode) throws, and any other index leaves
	        // the packet unchanged.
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
