/*
 * Presents the listen-mode routing notification as editable rows and writes edited rows back into
 * it: two header rows, More and the entry count, then three rows per routing entry for Type,
 * Length and the Value bytes. The constructor builds the rows through UpdateFieldInfoFromPacket.
 * UpdatePacketFromFieldInfo walks the same order with a counter to find which field an index
 * names, so the two methods must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELSATRO.Framework;
using System.Linq.Expressions;

namespace SELSATRO.CYNENIA.NFC.Packets
{
    public class RfGetListenModeRoutingNtfInfo : PacketInfoBase
    {
        public RfGetListenModeRoutingNtfInfo(RfGetListenModeRoutingNtf packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Rf Get Listen Mode Routing Ntf"; }
        }

        public override string DisplayGroup
        {
            get
            {
                return "RF Management";
            }
        }

        /// <summary>
        /// Rebuilds the rows from RoutingEntryList, so the number of entry rows follows the list,
        /// not NumberOfRoutingEntries.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // get access to the actual packet
            RfGetListenModeRoutingNtf specificPacket = (RfGetListenModeRoutingNtf)packet;

            // clear out the previous info
            fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo(	"More",
													MoreFieldValuesInfo.MoreFieldValuesToDescription(),		// Description
													8,														// FieldBitSize
													FormatValue(specificPacket.UserFields.More, 8, false),						// Value
													MoreFieldValuesInfo.MoreFieldValuesToString(MoreFieldValuesInfo.ValueToMoreFieldValues((UInt32)(specificPacket.UserFields.More))),		// EnumValue
													"",														// MinLimit
													"",														// MaxLimit
													true,													// isEditable
													false,													// isResevedOrRFU
													false,													// isOpcodeField
													DataEntryMode.Hex ));	// DataEntryMode

			fieldInfoList.Add(new PacketFieldInfo(	"Number of Routing Entries",
													"The number of Routing Entry fields to follow (n). If the Listen Mode Routing Table is empty, the value of this field is 0x00 and there are no Routing Entries following.",														// Description
													8,														// FieldBitSize
													FormatValue(specificPacket.UserFields.NumberOfRoutingEntries, 8, false),						// Value
													"",		// EnumValue
													"",														// MinLimit
													"",														// MaxLimit
													true,													// isEditable
													false,													// isResevedOrRFU
													false,													// isOpcodeField
													DataEntryMode.Hex ));	// DataEntryMode

			// Entry i occupies rows 2 + 3 * i to 4 + 3 * i. For example, two entries give rows 0
			// to 7, and row 6 is the Length of entry 1.
			for (int i = 0; i < specificPacket.UserFields.RoutingEntryList.Count; i++)
			{
				fieldInfoList.Add(new PacketFieldInfo("Type[" + i.ToString() + "]",
														TlvCodingForListenModeRoutingInfo.TlvCodingForListenModeRoutingToDescription(),		// Description
														8,														// FieldBitSize
														FormatValue(specificPacket.UserFields.RoutingEntryList[i].Type, 8, false),						// Value
														TlvCodingForListenModeRoutingInfo.TlvCodingForListenModeRoutingToString(TlvCodingForListenModeRoutingInfo.ValueToTlvCodingForListenModeRouting((UInt32)(specificPacket.UserFields.RoutingEntryList[i].Type))),		// EnumValue
														"",														// MinLimit
														"",														// MaxLimit
														true,													// isEditable
														false,													// isResevedOrRFU
														false,													// isOpcodeField
														DataEntryMode.Hex ));	// DataEntryMode

				// The length byte is shown as stored and is not compared with the size of that
				// entry's ValueList.
				fieldInfoList.Add(new PacketFieldInfo("Length[" + i.ToString() + "]",
														"The length of Value (x).",														// Description
														8,														// FieldBitSize
														FormatValue(specificPacket.UserFields.RoutingEntryList[i].Length, 8, false),						// Value
														"",		// EnumValue
														"",														// MinLimit
														"",														// MaxLimit
														true,													// isEditable
														false,													// isResevedOrRFU
														false,													// isOpcodeField
														DataEntryMode.Hex ));	// DataEntryMode

				// The width is ValueList.Count * 8, so a 4-byte value gives 32 bits. Unlike Type
				// and Length, this row passes true for the reserved/RFU argument.
				fieldInfoList.Add(new PacketFieldInfo("Value[" + i.ToString() + "]",
														"Value of the Routing TLV.",														// Description
														((int)specificPacket.UserFields.RoutingEntryList[i].ValueList.Count * 8),														// FieldBitSize
														FormatValue(specificPacket.UserFields.RoutingEntryList[i].ValueList, (int)specificPacket.UserFields.RoutingEntryList[i].ValueList.Count * 8, false),						// Value
														"",		// EnumValue
														"",														// MinLimit
														"",														// MaxLimit
														true,													// isEditable
														true,													// isResevedOrRFU
														false,													// isOpcodeField
														DataEntryMode.Hex ));	// DataEntryMode
			}
        }

        /// <summary>
        /// Rows 0 and 1 are tested first, and any other index falls into the loop, where each entry
        /// spends up to three counter steps.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // get access to the actual packet
            RfGetListenModeRoutingNtf specificPacket = (RfGetListenModeRoutingNtf)packet;
			int current = -1;

            if (index == ++current)
            {
				specificPacket.UserFields.More = Convert.ToUInt32(value, 16);
            }
            else if (index == ++current)
            {
				specificPacket.UserFields.NumberOfRoutingEntries = Convert.ToUInt32(value, 16);
            }
			else
			{
				// Tracing index 6: rows 0 and 1 miss; entry 0 steps current to 2, 3 and 4; entry 1
				// reaches 5 on Type and 6 on Length, and Length is written.
				for (int i = 0; i < specificPacket.UserFields.RoutingEntryList.Count; i++)
				{
					if (index == ++current)
					{
						specificPacket.UserFields.RoutingEntryList[i].Type = Convert.ToUInt32(value, 16);
					}
					else if (index == ++current)
					{
						specificPacket.UserFields.RoutingEntryList[i].Length = Convert.ToUInt32(value, 16);
					}
					else if (index == ++current)
					{
							// The value bytes are written pairwise into the existing ValueList,
							// two hex characters per element, and the Length field is not updated
							// to match.
							value = AddLeadingZerosAndCheckValueStringLength(value, (int)specificPacket.UserFields.RoutingEntryList[i].ValueList.Count);
							
							int j = 0;
							// j indexes ValueList and the list is never appended to, so its size
							// stays as it was.
							while (value.Length > 0)
							{
								String valueByte = value.Substring(0, 2);
								value = value.Remove(0, 2);
								specificPacket.UserFields.RoutingEntryList[i].ValueList[j] = Convert.ToUInt32(valueByte, 16);
								j++;
							}
					}
				}
			}
        }
    }
}
