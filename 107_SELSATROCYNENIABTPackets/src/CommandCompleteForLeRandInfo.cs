using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	///<Summary>
	/// Packet information for CommandCompleteForLeRandInfo
	///</Summary>
	public class CommandCompleteForLeRandInfo : PacketInfoBase
	{
		/// <summary>
		/// The random number comes back in this Command Complete event, not in the command.
		/// </summary>
		public CommandCompleteForLeRandInfo(CommandCompleteForLeRand packet) :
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
				return "Command Complete For Le Rand";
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
			CommandCompleteForLeRand myPacket = (CommandCompleteForLeRand) packet;

            fieldInfoList.Clear();
				 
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
				 // The random number is a single 64-bit value, so it is parsed whole with ToUInt64
				 // and not split into bytes.
				 fieldInfoList.Add(new PacketFieldInfo("Random_Number", 
					 "Random Number",
                    64,
                    FormatValue(myPacket.UserFields.RandomNumber, 64, false),
                    string.Empty,
					 string.Empty, 
					 string.Empty, 
					 true, 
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
			CommandCompleteForLeRand myPacket = (CommandCompleteForLeRand) packet;

			// Index 0 is the count, 1 the opcode (throws), 2 the status, and 3 the 64-bit random
			// number. Other indices are ignored.
			int fieldIndex = -1;

			if (index == ++fieldIndex)
				myPacket.UserFields.NumHciCommandPackets = System.Convert.ToUInt32(value, 16);
			else if (index == ++fieldIndex)
				throw new System.Exception("Tried to set non-settable field CommandOpcode");
			else if (index == ++fieldIndex)
				myPacket.UserFields.Status = System.Convert.ToUInt32(value, 16);
			else if (index == ++fieldIndex)
				myPacket.UserFields.RandomNumber = System.Convert.ToUInt64(value, 16);
		}

	}
}
#endregion
