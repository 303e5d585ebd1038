using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	///<Summary>
	/// Packet information for CommandStatusForLeReadRemoteFeaturesInfo
	///</Summary>
	public class CommandStatusForLeReadRemoteFeaturesInfo : PacketInfoBase
	{
		public CommandStatusForLeReadRemoteFeaturesInfo(CommandStatusForLeReadRemoteFeatures packet) :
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
				return "Command Status For Le Read Remote Features";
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
			CommandStatusForLeReadRemoteFeatures myPacket = (CommandStatusForLeReadRemoteFeatures) packet;

            fieldInfoList.Clear();
				 // The status decides which table names the value. 0 is decoded as a command
				 // status, 1 to 0xFF as an error code, and anything wider gets no decoding or help
				 // text. In every case the row stays at index 0.
				 if (myPacket.UserFields.Status == 0)
				 {
						fieldInfoList.Add(new PacketFieldInfo("Status", 
						CommandStatusInfo.CommandStatusToDescription(), 
						8,
						FormatValue(myPacket.UserFields.Status, 8, false),
						CommandStatusInfo.CommandStatusToString(CommandStatusInfo.ValueToCommandStatus(myPacket.UserFields.Status)),
						string.Empty, 
						string.Empty, 
						true, 
						false, 
						false, 
						DataEntryMode.Text)
					 );
				 } 
				 else if ((myPacket.UserFields.Status >= 0x1) && (myPacket.UserFields.Status <= 0xff))
				 {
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
				 else
				 {
						fieldInfoList.Add(new PacketFieldInfo("Status", 
						string.Empty, 
						8,
						FormatValue(myPacket.UserFields.Status, 8, false),
						string.Empty,
						string.Empty, 
						string.Empty, 
						true, 
						false, 
						false, 
						DataEntryMode.Text)
					 );
				 }
				 // Unlike Command Complete, the status comes first here and the command count
				 // second. The index chain below matches this order.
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
		}

		/// <summary>
		/// Updates the packet information from the display to the underlying packet information.
		/// </summary>
		/// <param name="index">Index of the changed packet information</param>
		/// <param name="value">Updated value</param>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandStatusForLeReadRemoteFeatures myPacket = (CommandStatusForLeReadRemoteFeatures) packet;

			// Index 0 is the status, 1 the command count, and 2 the opcode, which throws.
			int fieldIndex = -1;

			if (index == ++fieldIndex)
				myPacket.UserFields.Status = System.Convert.ToUInt32(value, 16);
			else if (index == ++fieldIndex)
				myPacket.UserFields.NumHciCommandPackets = System.Convert.ToUInt32(value, 16);
			else if (index == ++fieldIndex)
				throw new System.Exception("Tried to set non-settable field CommandOpcode");
		}
		#endregion
	}
}
