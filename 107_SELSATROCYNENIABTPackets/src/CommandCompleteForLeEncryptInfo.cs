using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	///<Summary>
	/// Packet information for CommandCompleteForLeEncryptInfo
	///</Summary>
	public class CommandCompleteForLeEncryptInfo : PacketInfoBase
	{
		public CommandCompleteForLeEncryptInfo(CommandCompleteForLeEncrypt packet) :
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
				return "Command Complete For Le Encrypt";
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
			CommandCompleteForLeEncrypt myPacket = (CommandCompleteForLeEncrypt) packet;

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
				 // The encrypted block's width also follows its list length: 8 bits per entry.
				 fieldInfoList.Add(new PacketFieldInfo("Encrypted_Data", 
					 "128 bit encrypted data block. The most significant octet of the Encrypted_Data corresponds to out[0] using the notation specified in FIPS 197",
                    myPacket.UserFields.EncryptedDataList.Count * 8,
                    FormatValue(myPacket.UserFields.EncryptedDataList, myPacket.UserFields.EncryptedDataList.Count * 8, false),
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
			CommandCompleteForLeEncrypt myPacket = (CommandCompleteForLeEncrypt) packet;

			// Index 0 is the count, 1 the opcode (throws), 2 the status, and 3 the encrypted data.
			// Other indices are ignored.
			int fieldIndex = -1;

			if (index == ++fieldIndex)
				myPacket.UserFields.NumHciCommandPackets = System.Convert.ToUInt32(value, 16);
			else if (index == ++fieldIndex)
				throw new System.Exception("Tried to set non-settable field CommandOpcode");
			else if (index == ++fieldIndex)
				myPacket.UserFields.Status = System.Convert.ToUInt32(value, 16);
			else if (index == ++fieldIndex) {
                // The encrypted data is split the same way as the key: two hex characters per
                // entry, and the leftmost pair goes to entry 0.
                value = AddLeadingZerosAndCheckValueStringLength(value, myPacket.UserFields.EncryptedDataList.Count);
                int k = 0;

                while (value.Length > 0)
                {
                    string b = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    myPacket.UserFields.EncryptedDataList[k] = System.Convert.ToUInt32(b, 16);
                    k++;
                }
            }
		}

	}
}
#endregion
