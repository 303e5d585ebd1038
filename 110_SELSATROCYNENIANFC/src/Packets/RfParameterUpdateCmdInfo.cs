/*
 * Turns an RF parameter update command into an editable field list and writes edited hex strings
 * back into its UserFields. The list holds the parameter count, then ID, Length and Value rows for
 * each RF communication parameter. The Value row is decoded only when it has one to four bytes,
 * and the ID picks the decoder. UpdatePacketFromFieldInfo counts positions in the same order
 * UpdateFieldInfoFromPacket adds rows, so adding, removing or reordering a row in one method must
 * be mirrored in the other.
 */
namespace SELSATRO.CYNENIA.NFC.Packets
{
using System;												// Used for UInt32.
using SELSATRO.Framework;										// Used for Conversions, PacketFieldInfo, PacketInfoBase  

	public class RfParameterUpdateCmdInfo : PacketInfoBase
	{
		#region Constructors

		/// <summary>
		/// Create a RfParameterUpdateCmdInfo object.
		/// </summary>
		/// <param name="packet">The corresponding RfParameterUpdateCmd packet.</param>
		public RfParameterUpdateCmdInfo(RfParameterUpdateCmd packet)
			: base(packet)
		{
			// Builds the rows right away, so a new object already matches its packet.
			UpdateFieldInfoFromPacket();
		}

		#endregion

		#region Public Properties

        public override string Name
        {
			get { return "Rf Parameter Update Cmd"; }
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
			RfParameterUpdateCmd	packetX	= (RfParameterUpdateCmd) packet; // For convenience

			// The list is rebuilt from scratch each time, so repeated calls never stack duplicate
			// rows.
			fieldInfoList.Clear();

			// The count row is always first and sits at index 0 for UpdatePacketFromFieldInfo.
			fieldInfoList.Add(new PacketFieldInfo("Number of Parameters",
												  "The number of RF Communication Parameter fields to follow (n).",
												  8, // Field Length
												  FormatValue(packetX.UserFields.NumberOfParameters, 8)));

			// Rows follow RfCommunicationParameterList.Count, not NumberOfParameters, so a count
			// edited out of step with the list changes no row count.
			for (int i = 0; i < packetX.UserFields.RfCommunicationParameterList.Count ; i++)
			{
				fieldInfoList.Add(new PacketFieldInfo("ID"+ "[" + i.ToString() + "]",
													  RfParameterUpdateCmd.RfCommunicationParameterSubField.IdInfo.IdToDescription(),
													  8, // Field Length
													  FormatValue(packetX.UserFields.RfCommunicationParameterList[i].Id, 8),
													  RfParameterUpdateCmd.RfCommunicationParameterSubField.IdInfo.IdToString(RfParameterUpdateCmd.RfCommunicationParameterSubField.IdInfo.ValueToId(packetX.UserFields.RfCommunicationParameterList[i].Id))));

				// Length is shown as stored. The Value row's width comes from ValueList.Count
				// instead, so the two can disagree without any error here.
				fieldInfoList.Add(new PacketFieldInfo("Length"+ "[" + i.ToString() + "]",
													  "The length of Value (x).",
													  8, // Field Length
													  FormatValue(packetX.UserFields.RfCommunicationParameterList[i].Length, 8)));

                // Decoding is tried only for one to four value bytes, because each decoder takes
                // the single number that Conversions.UintListToUint builds, and four 8-bit entries
                // fill 32 bits. Empty or longer lists fall to the raw display in the final else
                // branch.
                if (packetX.UserFields.RfCommunicationParameterList[i].ValueList.Count > 0 &&
                    packetX.UserFields.RfCommunicationParameterList[i].ValueList.Count <= 4)
                {
                    // The stored Id picks the decoder: 0 uses RfTechnologyAndModeInfo, 1 and 2 use
                    // BitRatesInfo, 3 uses NfcbDataExchangeConfigurationInfo, and any other Id
                    // shows raw bytes only. For example, Id 2 with one value byte is shown as a
                    // bit rate. An Id edited through UpdatePacketFromFieldInfo changes the decoder
                    // only after this method runs again.
                    if (packetX.UserFields.RfCommunicationParameterList[i].Id == 0)
                    {
				        // The decoder's description follows the generic text after a blank line,
				        // and its string form of the combined value becomes the decoded text.
				        fieldInfoList.Add(new PacketFieldInfo("Value"+ "[" + i.ToString() + "]",
													          "Value of the RF Communication Parameter.\r\n\r\n" + RfTechnologyAndModeInfo.RfTechnologyAndModeToDescription(),
													          packetX.UserFields.RfCommunicationParameterList[i].ValueList.Count * 8, // Field Length
													          FormatValue(packetX.UserFields.RfCommunicationParameterList[i].ValueList, packetX.UserFields.RfCommunicationParameterList[i].ValueList.Count * 8),
                                                              RfTechnologyAndModeInfo.RfTechnologyAndModeToString(RfTechnologyAndModeInfo.ValueToRfTechnologyAndMode(Conversions.UintListToUint(packetX.UserFields.RfCommunicationParameterList[i].ValueList))),
                                                              "",
                                                              "",
                                                              true,
                                                              true));
                    }
                    else if (packetX.UserFields.RfCommunicationParameterList[i].Id >= 1 &&
                             packetX.UserFields.RfCommunicationParameterList[i].Id <= 2)
                    {
				        // Ids 1 and 2 share one decoder through a single range test, so both show
				        // the same bit-rate text for the same value.
				        fieldInfoList.Add(new PacketFieldInfo("Value"+ "[" + i.ToString() + "]",
													          "Value of the RF Communication Parameter.\r\n\r\n" + BitRatesInfo.BitRatesToDescription(),
													          packetX.UserFields.RfCommunicationParameterList[i].ValueList.Count * 8, // Field Length
													          FormatValue(packetX.UserFields.RfCommunicationParameterList[i].ValueList, packetX.UserFields.RfCommunicationParameterList[i].ValueList.Count * 8),
                                                              BitRatesInfo.BitRatesToString(BitRatesInfo.ValueToBitRates(Conversions.UintListToUint(packetX.UserFields.RfCommunicationParameterList[i].ValueList))),
                                                              "",
                                                              "",
                                                              true,
                                                              true));
                    }
                    else if (packetX.UserFields.RfCommunicationParameterList[i].Id == 3)
                    {
				        // Id 3 uses the NFC-B data exchange configuration decoder and keeps the
				        // same trailing arguments as the other decoded rows.
				        fieldInfoList.Add(new PacketFieldInfo("Value"+ "[" + i.ToString() + "]",
													          "Value of the RF Communication Parameter.\r\n\r\n" + NfcbDataExchangeConfigurationInfo.NfcbDataExchangeConfigurationToDescription(),
													          packetX.UserFields.RfCommunicationParameterList[i].ValueList.Count * 8, // Field Length
													          FormatValue(packetX.UserFields.RfCommunicationParameterList[i].ValueList, packetX.UserFields.RfCommunicationParameterList[i].ValueList.Count * 8),
                                                              NfcbDataExchangeConfigurationInfo.NfcbDataExchangeConfigurationToString(NfcbDataExchangeConfigurationInfo.ValueToNfcbDataExchangeConfiguration(Conversions.UintListToUint(packetX.UserFields.RfCommunicationParameterList[i].ValueList))),
                                                              "",
                                                              "",
                                                              true,
                                                              true));
                    }
                    else
                    {
				        // An unknown Id keeps the same layout and trailing arguments but gives an
				        // empty decoded string, so the row differs from decoded rows only in its
				        // text.
				        fieldInfoList.Add(new PacketFieldInfo("Value"+ "[" + i.ToString() + "]",
													          "Value of the RF Communication Parameter.",
													          packetX.UserFields.RfCommunicationParameterList[i].ValueList.Count * 8, // Field Length
													          FormatValue(packetX.UserFields.RfCommunicationParameterList[i].ValueList, packetX.UserFields.RfCommunicationParameterList[i].ValueList.Count * 8),
                                                              "",
                                                              "",
                                                              "",
                                                              true,
                                                              true));
                    }
                }
                else
                {
				    // Reached for an empty value list or one longer than four bytes, where no
				    // single UInt32 could hold the combined value.
				    fieldInfoList.Add(new PacketFieldInfo("Value"+ "[" + i.ToString() + "]",
													      "Value of the RF Communication Parameter.",
													      packetX.UserFields.RfCommunicationParameterList[i].ValueList.Count * 8, // Field Length
													      FormatValue(packetX.UserFields.RfCommunicationParameterList[i].ValueList, packetX.UserFields.RfCommunicationParameterList[i].ValueList.Count * 8),
                                                          "",
                                                          "",
                                                          "",
                                                          true,
                                                          true));
                }
			}
		}

		/// <summary>
		/// Updates the packet byte data from the display strings list.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			RfParameterUpdateCmd packetX = (RfParameterUpdateCmd)packet;	// For convenience

			UInt32 fieldIndex = 0u;

			// Index 0 is the count. Convert.ToUInt32 with base 16 throws on non-hex text, so a bad
			// edit leaves the field unchanged.
			if (index == fieldIndex++)
			{
				packetX.UserFields.NumberOfParameters = Convert.ToUInt32(value, 16);
				return;
			}

			for (int i = 0; i < packetX.UserFields.RfCommunicationParameterList.Count ; i++)
			{
				// Parameter i owns positions 1+3i (ID), 2+3i (Length) and 3+3i (Value). For
				// example, index 6 gives i = 1, Value. The counter advances on every test, so each
				// position is tried once, and an index past the last row changes nothing.
				if (index == fieldIndex++)
				{
					packetX.UserFields.RfCommunicationParameterList[i].Id = Convert.ToUInt32(value, 16);
					return;
				}

				if (index == fieldIndex++)
				{
					packetX.UserFields.RfCommunicationParameterList[i].Length = Convert.ToUInt32(value, 16);
					return;
				}

				if (index == fieldIndex++)
				{
					// The value string for list fields will not include leading zeros, so add them here
					// for correct value length checking.
					value = AddLeadingZerosAndCheckValueStringLength(value,
																	 packetX.UserFields.RfCommunicationParameterList[i].ValueList.Count);

					int listIndex = 0;

					// The loop reads two hex characters per value byte and needs an even-length
					// string with no more pairs than ValueList has entries, or Substring or the
					// indexer throws. For two entries, "0102" stores 0x01 then 0x02.
					while (value.Length > 0)
					{
						string s = value.Substring(0, 2);
						value = value.Remove(0, 2);

						packetX.UserFields.RfCommunicationParameterList[i].ValueList[listIndex] = Convert.ToUInt32(s, 16);

						listIndex++;
					}
				}
			}
		}

		#endregion
	}
}
