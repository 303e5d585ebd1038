using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	///<Summary>
	/// Packet information for CommandCompleteForLeSetHostChannelClassificationInfo
	///</Summary>
	public class CommandCompleteForLeSetHostChannelClassificationInfo : PacketInfoBase
	{
		public CommandCompleteForLeSetHostChannelClassificationInfo(CommandCompleteForLeSetHostChannelClassification packet) :
			base((PacketBase) packet)
		{
			UpdateFieldInfoFromPacket();
		}

	#region IPacketInfo Members
		/// <summary>
		/// Gets the name of the packet
		/// </summary>
		public override string Name
		{
			get
			{
				return "Command Complete For Le Set Host Channel Classification";
			}
		}

		/// <summary>
		/// Gets the subsystem or group that the packet is included in for display purposes.
		/// </summary>
		public override string DisplayGroup
		{
			get { return "LE Controller"; }
		}

		/// <summary>
		/// Updates the packet information that is shown in the packet packetContents (fieldInfoList) from the 
		/// values defined in the underlying packet object
		/// </summary>
		public override void UpdateFieldInfoFromPacket()
		{
			CommandCompleteForLeSetHostChannelClassification myPacket = (CommandCompleteForLeSetHostChannelClassification) packet;

            fieldInfoList.Clear();
				 
				 // The rows run in this order: command count, opcode, status.
				 // UpdatePacketFromFieldInfo uses the same index order.
				 fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", 
					 "",
                    8,
                    FormatValue(myPacket.UserFields.NumHciCommandPackets, 8, false),
                    string.Empty,
					 string.Empty, 
					 string.Empty, 
					 true, 
					 false, 
					 false, 
					 DataEntryMode.Text)
				 );
				 // The opcode is shown with its decoded command name. Index 1 refuses edits, so
				 // this row is display only.
				 fieldInfoList.Add(new PacketFieldInfo("Command OpCode", 
					CommandOpcodeInfo.CommandOpcodeToDescription(), 
					16,
					FormatValue(myPacket.UserFields.CommandOpcode, 16, false),
					CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(myPacket.UserFields.CommandOpcode)),
					string.Empty, 
					string.Empty, 
					false, 
					true, 
					false, 
					DataEntryMode.Text)
				 );
				 fieldInfoList.Add(new PacketFieldInfo("Status", 
					ErrorCodeInfo.ErrorCodeToDescription(), 
					8,
					FormatValue(myPacket.UserFields.Status, 8, false),
					ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(myPacket.UserFields.Status)),
					string.Empty, 
					string.Empty, 
					true, 
					false, 
					false, 
					DataEntryMode.Text)
				 );
		}

		/// <summary>
		/// Updates the packet information from the display to the underlying packet information.
		/// </summary>
		/// <param name="index">Index of the changed packet information</param>
		/// <param name="value">Updated value</param>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandCompleteForLeSetHostChannelClassification myPacket = (CommandCompleteForLeSetHostChannelClassification) packet;

			// Index 0 is the command count, 1 the opcode (refused), and 2 the status. Any other
			// index is ignored.
			int fieldIndex = -1;

			if (index == ++fieldIndex)
				myPacket.UserFields.NumHciCommandPackets = System.Convert.ToUInt32(value, 16);
			else if (index == ++fieldIndex)
				throw new System.Exception("Tried to set non-settable field CommandOpcode");
			else if (index == ++fieldIndex)
				myPacket.UserFields.Status = System.Convert.ToUInt32(value, 16);
		}
		#endregion
	}
}
