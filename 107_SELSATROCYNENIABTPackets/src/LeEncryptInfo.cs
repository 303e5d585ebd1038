using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	///<Summary>
	/// Packet information for LeEncryptInfo
	///</Summary>
	public class LeEncryptInfo : PacketInfoBase
	{
		public LeEncryptInfo(LeEncrypt packet) :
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
				return "Le Encrypt";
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
			LeEncrypt myPacket = (LeEncrypt) packet;

            fieldInfoList.Clear();
				 
				 // The width follows the list length, 8 bits per entry, so 16 entries give 128
				 // bits.
				 fieldInfoList.Add(new PacketFieldInfo("key", 
					 "128 bit key for the encryption of the data given in the command. The most significant octet of the key corresponds to key[0] using the notation specified in FIPS 197",
                    myPacket.UserFields.KeyList.Count * 8,
                    FormatValue(myPacket.UserFields.KeyList, myPacket.UserFields.KeyList.Count * 8, false),
                    string.Empty,
					 string.Empty, 
					 string.Empty, 
					 true, 
					 true, 
					 false, 
					 DataEntryMode.Text)
				 );
				 fieldInfoList.Add(new PacketFieldInfo("Plaintext_Data", 
					 "128 bit data block that is requested to be encrypted. The most significant octet of the PlainText_Data corresponds to in[0] using the notation specified in FIPS 197",
                    myPacket.UserFields.PlaintextDataList.Count * 8,
                    FormatValue(myPacket.UserFields.PlaintextDataList, myPacket.UserFields.PlaintextDataList.Count * 8, false),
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
			LeEncrypt myPacket = (LeEncrypt) packet;

			// Index 0 is the key list and index 1 the plaintext list. Other indices are ignored.
			int fieldIndex = -1;

			if (index == ++fieldIndex) {
                // The helper pads or checks the text against the list length. The loop then takes
                // two hex characters per entry, so it expects 2 * Count characters, for example 32
                // characters for 16 entries.
                value = AddLeadingZerosAndCheckValueStringLength(value, myPacket.UserFields.KeyList.Count);
                int k = 0;

                while (value.Length > 0)
                {
                    // The leftmost pair goes to entry 0, so with "0A1B..." entry 0 gets 0x0A and
                    // entry 1 gets 0x1B.
                    string b = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    // The list is overwritten in place; its length is never changed. k can only
                    // stay in range if the text has exactly two characters per entry.
                    myPacket.UserFields.KeyList[k] = System.Convert.ToUInt32(b, 16);
                    k++;
                }
            }
			else if (index == ++fieldIndex) {
                value = AddLeadingZerosAndCheckValueStringLength(value, myPacket.UserFields.PlaintextDataList.Count);
                int k = 0;

                while (value.Length > 0)
                {
                    string b = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    myPacket.UserFields.PlaintextDataList[k] = System.Convert.ToUInt32(b, 16);
                    k++;
                }
            }
		}

	}
}
#endregion
