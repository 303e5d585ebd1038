/*
 * Shows the fields of an RF NFCEE discovery request notification as an editable list and writes
 * edited hex strings back into the packet. The constructor fills the list at once.
 * UpdateFieldInfoFromPacket rebuilds it from the packet's UserFields, and
 * UpdatePacketFromFieldInfo maps a list position back to the same field. Both walk the count field
 * first and then three fields per information entry, so the two methods must add and test fields
 * in the same order.
 */
namespace SELSATRO.CYNENIA.NFC.Packets
{
using System;												// Used for UInt32.
using SELSATRO.Framework;										// Used for Conversions, PacketFieldInfo, PacketInfoBase  

	public class RfNfceeDiscoveryReqNtfInfo : PacketInfoBase
	{
		#region Constructors

		/// <summary>
		/// Create a RfNfceeDiscoveryReqNtfInfo object.
		/// </summary>
		/// <param name="packet">The corresponding RfNfceeDiscoveryReqNtf packet.</param>
		public RfNfceeDiscoveryReqNtfInfo(RfNfceeDiscoveryReqNtf packet)
			: base(packet)
		{
			// Fills fieldInfoList at creation, so the list is ready before any edit arrives.
			UpdateFieldInfoFromPacket();
		}

		#endregion

		#region Public Properties

        public override string Name
        {
			get { return "Rf Nfcee Discovery Req Ntf"; }
        }

        public override string DisplayGroup
        {
            get { return "RF Management"; }
        }

		#endregion

		#region Public Methods

		/// <summary>
		/// Updates the display strings list from the packet byte data.
		/// </summary>
		public override void UpdateFieldInfoFromPacket()
		{
			RfNfceeDiscoveryReqNtf	packetX	= (RfNfceeDiscoveryReqNtf) packet; // For convenience

			// Clearing first makes every call a full rebuild, so repeated calls never duplicate
			// rows.
			fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo("Number Of Information Entries",
												  "The number of information entries to follow (n).",
												  8, // Field Length
												  FormatValue(packetX.UserFields.NumberOfInformationEntries, 8)));

			// Rows come from InformationEntryList.Count, not from the NumberOfInformationEntries
			// value, so editing the count alone neither adds nor removes rows.
			for (int i = 0; i < packetX.UserFields.InformationEntryList.Count ; i++)
			{
				fieldInfoList.Add(new PacketFieldInfo("Type"+ "[" + i.ToString() + "]",
													  RfNfceeDiscoveryReqNtf.InformationEntrySubField.TypeInfo.TypeToDescription(),
													  8, // Field Length
													  FormatValue(packetX.UserFields.InformationEntryList[i].Type, 8),
													  RfNfceeDiscoveryReqNtf.InformationEntrySubField.TypeInfo.TypeToString(RfNfceeDiscoveryReqNtf.InformationEntrySubField.TypeInfo.ValueToType(packetX.UserFields.InformationEntryList[i].Type))));

				fieldInfoList.Add(new PacketFieldInfo("Length"+ "[" + i.ToString() + "]",
													  "The length of Value (x).",
													  8, // Field Length
													  FormatValue(packetX.UserFields.InformationEntryList[i].Length, 8)));

                // The choice rests on the stored Length, not on ValueList.Count. With Length 3 the
                // value bytes go through Conversions.UintListToUint and are shown decoded by
                // ValueInfo, with its description after a blank line. Any other length shows only
                // the raw bytes.
                if (packetX.UserFields.InformationEntryList[i].Length == 3)
                {
                    // Width in bits is the list count times eight, so three value bytes give a
                    // 24-bit field.
                    fieldInfoList.Add(new PacketFieldInfo("Value" + "[" + i.ToString() + "]",
												          "Value of the Information Entry.\r\n\r\n" + RfNfceeDiscoveryReqNtf.InformationEntrySubField.ValueInfo.ValueToDescription(),
												          packetX.UserFields.InformationEntryList[i].ValueList.Count * 8, // Field Length
												          FormatValue(packetX.UserFields.InformationEntryList[i].ValueList, packetX.UserFields.InformationEntryList[i].ValueList.Count * 8),
                                                          RfNfceeDiscoveryReqNtf.InformationEntrySubField.ValueInfo.ValueToString(RfNfceeDiscoveryReqNtf.InformationEntrySubField.ValueInfo.ValueToValue(Conversions.UintListToUint(packetX.UserFields.InformationEntryList[i].ValueList)))));
                }
                else
                {
				    fieldInfoList.Add(new PacketFieldInfo("Value"+ "[" + i.ToString() + "]",
													      "Value of the Information Entry.",
													      packetX.UserFields.InformationEntryList[i].ValueList.Count * 8, // Field Length
													      FormatValue(packetX.UserFields.InformationEntryList[i].ValueList, packetX.UserFields.InformationEntryList[i].ValueList.Count * 8)));
                }
			}
		}

		/// <summary>
		/// Updates the packet byte data from the display strings list.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			RfNfceeDiscoveryReqNtf packetX = (RfNfceeDiscoveryReqNtf)packet;	// For convenience

			UInt32 fieldIndex = 0u;

			// Comparing the int index with the UInt32 counter widens both to long, so a negative
			// index matches nothing. Each test also advances the counter, which keeps it aligned
			// with the display order.
			if (index == fieldIndex++)
			{
				packetX.UserFields.NumberOfInformationEntries = Convert.ToUInt32(value, 16);
				return;
			}

			// Entry i owns positions 1+3i (Type), 2+3i (Length) and 3+3i (Value). For example,
			// index 5 lands on i = 1, Length. An index past the last Value row falls through with
			// no change.
			for (int i = 0; i < packetX.UserFields.InformationEntryList.Count ; i++)
			{
				if (index == fieldIndex++)
				{
					packetX.UserFields.InformationEntryList[i].Type = Convert.ToUInt32(value, 16);
					return;
				}

				if (index == fieldIndex++)
				{
					packetX.UserFields.InformationEntryList[i].Length = Convert.ToUInt32(value, 16);
					return;
				}

				if (index == fieldIndex++)
				{
					// The value string for list fields will not include leading zeros, so add them here
					// for correct value length checking.
					value = AddLeadingZerosAndCheckValueStringLength(value,
																	 packetX.UserFields.InformationEntryList[i].ValueList.Count);

					int listIndex = 0;

					// Each pass takes two hex characters as one list entry, so the string must
					// have even length and no more pairs than ValueList has entries, or Substring
					// or the list indexer throws. With three entries, "1A2B" padded to "001A2B"
					// stores 0x00, 0x1A and 0x2B.
					while (value.Length > 0)
					{
						string s = value.Substring(0, 2);
						value = value.Remove(0, 2);

						packetX.UserFields.InformationEntryList[i].ValueList[listIndex] = Convert.ToUInt32(s, 16);

						listIndex++;
					}
				}
			}
		}

		#endregion
	}
}
