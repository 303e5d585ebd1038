/*
 * Presents the fields of the RF discovery, discovery-select, interface-activation and deactivation
 * packets as editable rows, with one PacketInfoBase subclass per packet type. Each constructor
 * builds its rows at once by calling UpdateFieldInfoFromPacket. That method empties the inherited
 * fieldInfoList and appends one PacketFieldInfo per packet field, carrying its bit size, its
 * hex-formatted value and, where a lookup class exists, a decoded name and description.
 * UpdatePacketFromFieldInfo works the other way: given a row index and hex text, it walks the same
 * field order with a counter and writes the parsed number into the matching packet field. The two
 * methods therefore share one ordering rule: the order in which rows are added must match the
 * order of the index tests, or an edit lands in the wrong field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELSATRO.Framework;
using System.Linq.Expressions;

namespace SELSATRO.CYNENIA.NFC.Packets
{
    /// <summary>
    /// Rows for the discover command: row 0 holds the configuration count, followed by two rows for
    /// each entry of ConfigurationList.
    /// </summary>
    public class RfDiscoverCmdInfo : PacketInfoBase
    {
        /// <summary>
        /// The constructor only accepts an RfDiscoverCmd, so the casts of the inherited packet back
        /// to RfDiscoverCmd in the methods below hold for packets passed in here. Building the rows
        /// here means fieldInfoList is filled before any index is edited.
        /// </summary>
        public RfDiscoverCmdInfo(RfDiscoverCmd packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// This fixed label differs for every class in this file, while DisplayGroup is the same
        /// for all of them.
        /// </summary>
        public override string Name
        {
            get { return "Rf Discover Cmd"; }
        }

        /// <summary>
        /// Every packet type in this file reports the same group, RF Management.
        /// </summary>
        public override string DisplayGroup
        {
            get
            {
                return "RF Management";
            }
        }

		/// <summary>
		/// Rebuilds every row from the packet's current UserFields. The list is cleared first, so
		/// calling this again after edits or after a list changes size replaces the rows instead of
		/// appending duplicates.
		/// </summary>
		public override void UpdateFieldInfoFromPacket()
        {
            // get access to the actual packet
            RfDiscoverCmd specificPacket = (RfDiscoverCmd)packet;

            // clear out the previous info
            fieldInfoList.Clear();

			// This is row 0. The count is shown as stored and is not tied to ConfigurationList
			// here, because the loop below adds one row pair per list entry. A count of 2 with a
			// three-entry list still yields 1 + 3 * 2 = 7 rows.
			fieldInfoList.Add(new PacketFieldInfo(	"Number of Configurations",
													"The number of Configuration fields to follow (n). n can be 0 if the RF Discovery is enabled for NFCEE(s) only (e.g. in response to a RF_NFCEE_DISCOVERY_REQ_NTF and an NFCEE(s) providing configuration settings directly to the NFCC). If n is 0, this Command contains no Configuration fields.",														// Description
													8,														// FieldBitSize
													FormatValue(specificPacket.UserFields.NumberOfConfigurations, 8, false),						// Value
													"",		// EnumValue
													"",														// MinLimit
													"",														// MaxLimit
													true,													// isEditable
													false,													// isResevedOrRFU
													false,													// isOpcodeField
													DataEntryMode.Hex ));	// DataEntryMode

			// The rows for configuration i sit at 1 + 2 * i and 2 + 2 * i, and with an empty list
			// row 0 is the only row. For example, two configurations give rows 0 to 4, and row 3
			// is the RfTechnologyAndMode of entry 1.
			for (int i = 0; i < specificPacket.UserFields.ConfigurationList.Count; i++)
			{
				// The EnumValue text is found by mapping the raw byte through
				// ValueToRfTechnologyAndMode and then naming the result. The description text is
				// the same for every entry.
				fieldInfoList.Add(new PacketFieldInfo(	"RF Technology and Mode[" + i.ToString() + "]",
														RfTechnologyAndModeInfo.RfTechnologyAndModeToDescription(),		// Description
														8,														// FieldBitSize
														FormatValue(specificPacket.UserFields.ConfigurationList[i].RfTechnologyAndMode, 8, false),						// Value
														RfTechnologyAndModeInfo.RfTechnologyAndModeToString(RfTechnologyAndModeInfo.ValueToRfTechnologyAndMode((UInt32)(specificPacket.UserFields.ConfigurationList[i].RfTechnologyAndMode))),		// EnumValue
														"",														// MinLimit
														"",														// MaxLimit
														true,													// isEditable
														false,													// isResevedOrRFU
														false,													// isOpcodeField
														DataEntryMode.Hex ));	// DataEntryMode

				// The discovery frequency uses the lookup nested in
				// RfDiscoverCmd.ConfigurationSubField, not a shared top-level one.
				fieldInfoList.Add(new PacketFieldInfo(	"Discovery Frequency[" + i.ToString() + "]",
														RfDiscoverCmd.ConfigurationSubField.DiscoveryFrequencyInfo.DiscoveryFrequencyToDescription(),		// Description
														8,														// FieldBitSize
														FormatValue(specificPacket.UserFields.ConfigurationList[i].DiscoveryFrequency, 8, false),						// Value
														RfDiscoverCmd.ConfigurationSubField.DiscoveryFrequencyInfo.DiscoveryFrequencyToString(RfDiscoverCmd.ConfigurationSubField.DiscoveryFrequencyInfo.ValueToDiscoveryFrequency((UInt32)(specificPacket.UserFields.ConfigurationList[i].DiscoveryFrequency))),		// EnumValue
														"",														// MinLimit
														"",														// MaxLimit
														true,													// isEditable
														false,													// isResevedOrRFU
														false,													// isOpcodeField
														DataEntryMode.Hex ));	// DataEntryMode

			}
        }

        /// <summary>
        /// Writes one edited row back into the packet. This method does not call
        /// UpdateFieldInfoFromPacket itself, so the row text in fieldInfoList keeps the old value
        /// until the rows are rebuilt.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // get access to the actual packet
            RfDiscoverCmd specificPacket = (RfDiscoverCmd)packet;
			// current starts at -1 and is pre-incremented before each test, so the first test
			// checks row 0, the next checks row 1, and so on in the order the rows were added. An
			// index below 0 or past the last row matches no test and changes nothing.
			int current = -1;

            if (index == ++current)
            {
				// Convert.ToUInt32 with base 16 parses hex text and throws on non-hex characters
				// or on values that do not fit in 32 bits. The result is stored without masking to
				// the 8 bits the row declares. Changing the count does not add or remove entries
				// of ConfigurationList here.
				specificPacket.UserFields.NumberOfConfigurations = Convert.ToUInt32(value, 16);
            }
			else
			{
				// Each iteration spends up to two counter steps, one per row of entry i. Tracing
				// index 3: the row-0 test makes current 0; entry 0 raises it to 1 and 2 without a
				// match; entry 1's first test makes it 3 and writes RfTechnologyAndMode. After a
				// match current only grows, so no later entry can match again.
				for (int i = 0; i < specificPacket.UserFields.ConfigurationList.Count; i++)
				{
					if (index == ++current)
					{
						specificPacket.UserFields.ConfigurationList[i].RfTechnologyAndMode = Convert.ToUInt32(value, 16);
					}
					else if (index == ++current)
					{
						// This test runs only when the first test for this entry missed, so the
						// second increment happens only in that case.
						specificPacket.UserFields.ConfigurationList[i].DiscoveryFrequency = Convert.ToUInt32(value, 16);
					}
				}
			}
        }
    }

    /// <summary>
    /// Rows for the discover response: a single Status byte.
    /// </summary>
    public class RfDiscoverRspInfo : PacketInfoBase
    {
        public RfDiscoverRspInfo(RfDiscoverRsp packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Rf Discover Rsp"; }
        }

        public override string DisplayGroup
        {
            get
            {
                return "RF Management";
            }
        }

		/// <summary>
		/// Builds a single row, in which Status is both shown raw and decoded through
		/// StatusCodesInfo.
		/// </summary>
		public override void UpdateFieldInfoFromPacket()
        {
            // get access to the actual packet
            RfDiscoverRsp specificPacket = (RfDiscoverRsp)packet;

            // clear out the previous info
            fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo(	"Status",
													StatusCodesInfo.StatusCodesToDescription(),		// Description
													8,														// FieldBitSize
													FormatValue(specificPacket.UserFields.Status, 8, false),						// Value
													StatusCodesInfo.StatusCodesToString(StatusCodesInfo.ValueToStatusCodes((UInt32)(specificPacket.UserFields.Status))),		// EnumValue
													"",														// MinLimit
													"",														// MaxLimit
													true,													// isEditable
													false,													// isResevedOrRFU
													false,													// isOpcodeField
													DataEntryMode.Hex ));	// DataEntryMode

        }

        /// <summary>
        /// With only one row, index 0 is the only index that reaches the write, and every other
        /// index is ignored.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // get access to the actual packet
            RfDiscoverRsp specificPacket = (RfDiscoverRsp)packet;
			int current = -1;

            if (index == ++current)
            {
				// The value is parsed as base-16 text, and invalid hex throws before anything is
				// stored.
				specificPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            }
        }
    }

    /// <summary>
    /// Rows for the discover notification: six rows in a fixed order, with the technology-specific
    /// parameters shown as one multi-byte row.
    /// </summary>
    public class RfDiscoverNtfInfo : PacketInfoBase
    {
        public RfDiscoverNtfInfo(RfDiscoverNtf packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Rf Discover Ntf"; }
        }

        public override string DisplayGroup
        {
            get
            {
                return "RF Management";
            }
        }

		/// <summary>
		/// The rows are added as 0 RF Discovery ID, 1 RF Protocol, 2 RF Technology and Mode, 3
		/// parameter length, 4 parameter bytes and 5 Notification Type. UpdatePacketFromFieldInfo
		/// relies on exactly this numbering.
		/// </summary>
		public override void UpdateFieldInfoFromPacket()
        {
            // get access to the actual packet
            RfDiscoverNtf specificPacket = (RfDiscoverNtf)packet;

            // clear out the previous info
            fieldInfoList.Clear();

			// The discovery ID is decoded through RfDiscoveryIdInfo, the same lookup used by the
			// select command and the activated notification.
			fieldInfoList.Add(new PacketFieldInfo(	"RF Discovery ID",
													RfDiscoveryIdInfo.RfDiscoveryIdToDescription(),		// Description
													8,														// FieldBitSize
													FormatValue(specificPacket.UserFields.RfDiscoveryId, 8, false),						// Value
													RfDiscoveryIdInfo.RfDiscoveryIdToString(RfDiscoveryIdInfo.ValueToRfDiscoveryId((UInt32)(specificPacket.UserFields.RfDiscoveryId))),		// EnumValue
													"",														// MinLimit
													"",														// MaxLimit
													true,													// isEditable
													false,													// isResevedOrRFU
													false,													// isOpcodeField
													DataEntryMode.Hex ));	// DataEntryMode

			fieldInfoList.Add(new PacketFieldInfo(	"RF Protocol",
													RfProtocolsInfo.RfProtocolsToDescription(),		// Description
													8,														// FieldBitSize
													FormatValue(specificPacket.UserFields.RfProtocol, 8, false),						// Value
													RfProtocolsInfo.RfProtocolsToString(RfProtocolsInfo.ValueToRfProtocols((UInt32)(specificPacket.UserFields.RfProtocol))),		// EnumValue
													"",														// MinLimit
													"",														// MaxLimit
													true,													// isEditable
													false,													// isResevedOrRFU
													false,													// isOpcodeField
													DataEntryMode.Hex ));	// DataEntryMode

			fieldInfoList.Add(new PacketFieldInfo(	"RF Technology and Mode",
													RfTechnologyAndModeInfo.RfTechnologyAndModeToDescription(),		// Description
													8,														// FieldBitSize
													FormatValue(specificPacket.UserFields.RfTechnologyAndMode, 8, false),						// Value
													RfTechnologyAndModeInfo.RfTechnologyAndModeToString(RfTechnologyAndModeInfo.ValueToRfTechnologyAndMode((UInt32)(specificPacket.UserFields.RfTechnologyAndMode))),		// EnumValue
													"",														// MinLimit
													"",														// MaxLimit
													true,													// isEditable
													false,													// isResevedOrRFU
													false,													// isOpcodeField
													DataEntryMode.Hex ));	// DataEntryMode

			// The length byte is shown as stored and is not compared with the size of
			// RfTechnologySpecificParametersList here.
			fieldInfoList.Add(new PacketFieldInfo(	"Length of RF Technology Specific Parameters",
													"The length of RF Technology Specific Parameters field to follow.",														// Description
													8,														// FieldBitSize
													FormatValue(specificPacket.UserFields.LengthOfRfTechnologySpecificParameters, 8, false),						// Value
													"",		// EnumValue
													"",														// MinLimit
													"",														// MaxLimit
													true,													// isEditable
													false,													// isResevedOrRFU
													false,													// isOpcodeField
													DataEntryMode.Hex ));	// DataEntryMode

			// The bit size follows the list, not the length byte before it: three bytes give 3 * 8
			// = 24 bits, and an empty list gives a 0-bit row. The whole list is formatted as one
			// value of that width.
			fieldInfoList.Add(new PacketFieldInfo(	"RF Technology Specific Parameters",
													"Depends on poll mode.",														// Description
													((int)specificPacket.UserFields.RfTechnologySpecificParametersList.Count * 8),														// FieldBitSize
													FormatValue(specificPacket.UserFields.RfTechnologySpecificParametersList, (int)specificPacket.UserFields.RfTechnologySpecificParametersList.Count * 8, false),						// Value
													"",		// EnumValue
													"",														// MinLimit
													"",														// MaxLimit
													true,													// isEditable
													false,													// isResevedOrRFU
													false,													// isOpcodeField
													DataEntryMode.Hex ));	// DataEntryMode

			// The notification type uses the lookup nested in RfDiscoverNtf.UserFieldsWrapper
			// instead of a shared one.
			fieldInfoList.Add(new PacketFieldInfo(	"Notification Type",
													RfDiscoverNtf.UserFieldsWrapper.NotificationTypeInfo.NotificationTypeToDescription(),		// Description
													8,														// FieldBitSize
													FormatValue(specificPacket.UserFields.NotificationType, 8, false),						// Value
													RfDiscoverNtf.UserFieldsWrapper.NotificationTypeInfo.NotificationTypeToString(RfDiscoverNtf.UserFieldsWrapper.NotificationTypeInfo.ValueToNotificationType((UInt32)(specificPacket.UserFields.NotificationType))),		// EnumValue
													"",														// MinLimit
													"",														// MaxLimit
													true,													// isEditable
													false,													// isResevedOrRFU
													false,													// isOpcodeField
													DataEntryMode.Hex ));	// DataEntryMode

        }

        /// <summary>
        /// Maps indexes 0 to 5 onto the six fields in row order; any other index is ignored.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // get access to the actual packet
            RfDiscoverNtf specificPacket = (RfDiscoverNtf)packet;
			// The counter mirrors the row numbers from UpdateFieldInfoFromPacket, and each else-if
			// moves it one row further.
			int current = -1;

            if (index == ++current)
            {
				specificPacket.UserFields.RfDiscoveryId = Convert.ToUInt32(value, 16);
            }
            else if (index == ++current)
            {
				specificPacket.UserFields.RfProtocol = Convert.ToUInt32(value, 16);
            }
            else if (index == ++current)
            {
				specificPacket.UserFields.RfTechnologyAndMode = Convert.ToUInt32(value, 16);
            }
            else if (index == ++current)
            {
				// Editing the length does not resize RfTechnologySpecificParametersList, so the
				// parameter row keeps its old width until the list itself changes.
				specificPacket.UserFields.LengthOfRfTechnologySpecificParameters = Convert.ToUInt32(value, 16);
            }
            else if (index == ++current)
            {

					// The helper receives the list's current byte count. The loop below writes
					// into the existing list by index, so it needs the returned text to hold whole
					// two-character pairs and no more pairs than the list has entries.
					value = AddLeadingZerosAndCheckValueStringLength(value, (int)specificPacket.UserFields.RfTechnologySpecificParametersList.Count);
					
					int i = 0;
					// Consumes the text two hex characters at a time from the front, so the first
					// pair goes to element 0. If the helper returns 0A1B2C for a three-byte list,
					// elements 0, 1 and 2 become 0x0A, 0x1B and 0x2C. The list is never appended
					// to, so its length does not change.
					while (value.Length > 0)
					{
						// Substring(0, 2) throws if only one character is left, so the text must
						// have an even length by this point.
						String valueByte = value.Substring(0, 2);
						value = value.Remove(0, 2);
						specificPacket.UserFields.RfTechnologySpecificParametersList[i] = Convert.ToUInt32(valueByte, 16);
						i++;
					}

            }
            else if (index == ++current)
            {
				// Row 5 is the last one; its value is parsed as hex and stored without checking it
				// against NotificationTypeInfo.
				specificPacket.UserFields.NotificationType = Convert.ToUInt32(value, 16);
            }
        }
    }

    /// <summary>
    /// Rows for the discover select command: three one-byte rows for discovery ID, protocol and
    /// interface, in that order.
    /// </summary>
    public class RfDiscoverSelectCmdInfo : PacketInfoBase
    {
        public RfDiscoverSelectCmdInfo(RfDiscoverSelectCmd packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Rf Discover Select Cmd"; }
        }

        public override string DisplayGroup
        {
            get
            {
                return "RF Management";
            }
        }

		/// <summary>
		/// The rows are numbered 0 RF Discovery ID, 1 RF Protocol and 2 RF Interface, which matches
		/// the order of the tests in UpdatePacketFromFieldInfo.
		/// </summary>
		public override void UpdateFieldInfoFromPacket()
        {
            // get access to the actual packet
            RfDiscoverSelectCmd specificPacket = (RfDiscoverSelectCmd)packet;

            // clear out the previous info
            fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo(	"RF Discovery ID",
													RfDiscoveryIdInfo.RfDiscoveryIdToDescription(),		// Description
													8,														// FieldBitSize
													FormatValue(specificPacket.UserFields.RfDiscoveryId, 8, false),						// Value
													RfDiscoveryIdInfo.RfDiscoveryIdToString(RfDiscoveryIdInfo.ValueToRfDiscoveryId((UInt32)(specificPacket.UserFields.RfDiscoveryId))),		// EnumValue
													"",														// MinLimit
													"",														// MaxLimit
													true,													// isEditable
													false,													// isResevedOrRFU
													false,													// isOpcodeField
													DataEntryMode.Hex ));	// DataEntryMode

			fieldInfoList.Add(new PacketFieldInfo(	"RF Protocol",
													RfProtocolsInfo.RfProtocolsToDescription(),		// Description
													8,														// FieldBitSize
													FormatValue(specificPacket.UserFields.RfProtocol, 8, false),						// Value
													RfProtocolsInfo.RfProtocolsToString(RfProtocolsInfo.ValueToRfProtocols((UInt32)(specificPacket.UserFields.RfProtocol))),		// EnumValue
													"",														// MinLimit
													"",														// MaxLimit
													true,													// isEditable
													false,													// isResevedOrRFU
													false,													// isOpcodeField
													DataEntryMode.Hex ));	// DataEntryMode

			// The interface is decoded through RfInterfacesInfo, which the activated notification
			// also uses.
			fieldInfoList.Add(new PacketFieldInfo(	"RF Interface",
													RfInterfacesInfo.RfInterfacesToDescription(),		// Description
													8,														// FieldBitSize
													FormatValue(specificPacket.UserFields.RfInterface, 8, false),						// Value
													RfInterfacesInfo.RfInterfacesToString(RfInterfacesInfo.ValueToRfInterfaces((UInt32)(specificPacket.UserFields.RfInterface))),		// EnumValue
													"",														// MinLimit
													"",														// MaxLimit
													true,													// isEditable
													false,													// isResevedOrRFU
													false,													// isOpcodeField
													DataEntryMode.Hex ));	// DataEntryMode
        }

        /// <summary>
        /// Indexes 0 to 2 write the three fields in row order, and any other index leaves the
        /// packet unchanged.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // get access to the actual packet
            RfDiscoverSelectCmd specificPacket = (RfDiscoverSelectCmd)packet;
			int current = -1;

            if (index == ++current)
            {
				specificPacket.UserFields.RfDiscoveryId = Convert.ToUInt32(value, 16);
            }
            else if (index == ++current)
            {
				specificPacket.UserFields.RfProtocol = Convert.ToUInt32(value, 16);
            }
            else if (index == ++current)
            {
				specificPacket.UserFields.RfInterface = Convert.ToUInt32(value, 16);
            }
        }
    }

    /// <summary>
    /// Rows for the select response: one Status byte, laid out the same way as RfDiscoverRspInfo.
    /// </summary>
    public class RfDiscoverSelectRspInfo : PacketInfoBase
    {
        public RfDiscoverSelectRspInfo(RfDiscoverSelectRsp packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Rf Discover Select Rsp"; }
        }

        public override string DisplayGroup
        {
            get
            {
                return "RF Management";
            }
        }

		/// <summary>
		/// Builds one row, with Status decoded through StatusCodesInfo.
		/// </summary>
		public override void UpdateFieldInfoFromPacket()
        {
            // get access to the actual packet
            RfDiscoverSelectRsp specificPacket = (RfDiscoverSelectRsp)packet;

            // clear out the previous info
            fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo(	"Status",
													StatusCodesInfo.StatusCodesToDescription(),		// Description
													8,														// FieldBitSize
													FormatValue(specificPacket.UserFields.Status, 8, false),						// Value
													StatusCodesInfo.StatusCodesToString(StatusCodesInfo.ValueToStatusCodes((UInt32)(specificPacket.UserFields.Status))),		// EnumValue
													"",														// MinLimit
													"",														// MaxLimit
													true,													// isEditable
													false,													// isResevedOrRFU
													false,													// isOpcodeField
													DataEntryMode.Hex ));	// DataEntryMode

        }

        /// <summary>
        /// Only index 0 writes Status; every other index is ignored.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // get access to the actual packet
            RfDiscoverSelectRsp specificPacket = (RfDiscoverSelectRsp)packet;
			int current = -1;

            if (index == ++current)
            {
				specificPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            }
        }
    }

    /// <summary>
    /// Rows for the interface-activated notification: thirteen rows, two of which are
    /// variable-length byte lists.
    /// </summary>
    public class RfIntfActivatedNtfInfo : PacketInfoBase
    {
        public RfIntfActivatedNtfInfo(RfIntfActivatedNtf packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Rf Intf Activated Ntf"; }
        }

        public override string DisplayGroup
        {
            get
            {
                return "RF Management";
            }
        }

		/// <summary>
		/// Row numbers are 0 discovery ID, 1 interface, 2 protocol, 3 activation technology and
		/// mode, 4 max payload size, 5 credits, 6 parameter length, 7 parameter bytes, 8
		/// data-exchange technology and mode, 9 transmit bit rate, 10 receive bit rate, 11
		/// activation parameter length and 12 activation parameter bytes. Interface comes before
		/// protocol here, unlike in the discover notification.
		/// </summary>
		public override void UpdateFieldInfoFromPacket()
        {
            // get access to the actual packet
            RfIntfActivatedNtf specificPacket = (RfIntfActivatedNtf)packet;

            // clear out the previous info
            fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo(	"RF Discovery ID",
													RfDiscoveryIdInfo.RfDiscoveryIdToDescription(),		// Description
													8,														// FieldBitSize
													FormatValue(specificPacket.UserFields.RfDiscoveryId, 8, false),						// Value
													RfDiscoveryIdInfo.RfDiscoveryIdToString(RfDiscoveryIdInfo.ValueToRfDiscoveryId((UInt32)(specificPacket.UserFields.RfDiscoveryId))),		// EnumValue
													"",														// MinLimit
													"",														// MaxLimit
													true,													// isEditable
													false,													// isResevedOrRFU
													false,													// isOpcodeField
													DataEntryMode.Hex ));	// DataEntryMode

			fieldInfoList.Add(new PacketFieldInfo(	"RF Interface",
													RfInterfacesInfo.RfInterfacesToDescription(),		// Description
													8,														// FieldBitSize
													FormatValue(specificPacket.UserFields.RfInterface, 8, false),						// Value
													RfInterfacesInfo.RfInterfacesToString(RfInterfacesInfo.ValueToRfInterfaces((UInt32)(specificPacket.UserFields.RfInterface))),		// EnumValue
													"",														// MinLimit
													"",														// MaxLimit
													true,													// isEditable
													false,													// isResevedOrRFU
													false,													// isOpcodeField
													DataEntryMode.Hex ));	// DataEntryMode

			fieldInfoList.Add(new PacketFieldInfo(	"RF Protocol",
													RfProtocolsInfo.RfProtocolsToDescription(),		// Description
													8,														// FieldBitSize
													FormatValue(specificPacket.UserFields.RfProtocol, 8, false),						// Value
													RfProtocolsInfo.RfProtocolsToString(RfProtocolsInfo.ValueToRfProtocols((UInt32)(specificPacket.UserFields.RfProtocol))),		// EnumValue
													"",														// MinLimit
													"",														// MaxLimit
													true,													// isEditable
													false,													// isResevedOrRFU
													false,													// isOpcodeField
													DataEntryMode.Hex ));	// DataEntryMode

			// Both technology-and-mode rows, for activation and for data exchange, share the
			// RfTechnologyAndModeInfo lookup and description.
			fieldInfoList.Add(new PacketFieldInfo(	"Activation RF Technology and Mode",
													RfTechnologyAndModeInfo.RfTechnologyAndModeToDescription(),		// Description
													8,														// FieldBitSize
													FormatValue(specificPacket.UserFields.ActivationRfTechnologyAndMode, 8, false),						// Value
													RfTechnologyAndModeInfo.RfTechnologyAndModeToString(RfTechnologyAndModeInfo.ValueToRfTechnologyAndMode((UInt32)(specificPacket.UserFields.ActivationRfTechnologyAndMode))),		// EnumValue
													"",														// MinLimit
													"",														// MaxLimit
													true,													// isEditable
													false,													// isResevedOrRFU
													false,													// isOpcodeField
													DataEntryMode.Hex ));	// DataEntryMode

			// The 32 to 255 range appears only in the description text. MinLimit and MaxLimit are
			// left empty, so no bound is attached to this row.
			fieldInfoList.Add(new PacketFieldInfo(	"Max Data Packet Payload Size",
													"Max Data Packet Payload Size the NFCC can receive for the Static RF Connection. A number from 32 – 255.",														// Description
													8,														// FieldBitSize
													FormatValue(specificPacket.UserFields.MaxDataPacketPayloadSize, 8, false),						// Value
													"",		// EnumValue
													"",														// MinLimit
													"",														// MaxLimit
													true,													// isEditable
													false,													// isResevedOrRFU
													false,													// isOpcodeField
													DataEntryMode.Hex ));	// DataEntryMode

			// The credits byte is shown as a plain hex number and has no lookup, so its EnumValue
			// is empty.
			fieldInfoList.Add(new PacketFieldInfo(	"Initial Number of Credits",
													"Initial Number of Credits given by the NFCC to the DH for the Static RF Connection.",														// Description
													8,														// FieldBitSize
													FormatValue(specificPacket.UserFields.InitialNumberOfCredits, 8, false),						// Value
													"",		// EnumValue
													"",														// MinLimit
													"",														// MaxLimit
													true,													// isEditable
													false,													// isResevedOrRFU
													false,													// isOpcodeField
													DataEntryMode.Hex ));	// DataEntryMode

			// The length byte is shown independently of the list that follows it, just as in the
			// discover notification.
			fieldInfoList.Add(new PacketFieldInfo(	"Length of RF Technology Specific Parameters",
													"The length of RF Technology Specific Parameters field to follow.",														// Description
													8,														// FieldBitSize
													FormatValue(specificPacket.UserFields.LengthOfRfTechnologySpecificParameters, 8, false),						// Value
													"",		// EnumValue
													"",														// MinLimit
													"",														// MaxLimit
													true,													// isEditable
													false,													// isResevedOrRFU
													false,													// isOpcodeField
													DataEntryMode.Hex ));	// DataEntryMode

			// The width is the list size times 8, so five bytes give 40 bits, whatever the length
			// row before it says.
			fieldInfoList.Add(new PacketFieldInfo(	"RF Technology Specific Parameters",
													"Depends on poll mode.",														// Description
													((int)specificPacket.UserFields.RfTechnologySpecificParametersList.Count * 8),														// FieldBitSize
													FormatValue(specificPacket.UserFields.RfTechnologySpecificParametersList, (int)specificPacket.UserFields.RfTechnologySpecificParametersList.Count * 8, false),						// Value
													"",		// EnumValue
													"",														// MinLimit
													"",														// MaxLimit
													true,													// isEditable
													false,													// isResevedOrRFU
													false,													// isOpcodeField
													DataEntryMode.Hex ));	// DataEntryMode

			fieldInfoList.Add(new PacketFieldInfo(	"Data Exchange RF Technology and Mode",
													RfTechnologyAndModeInfo.RfTechnologyAndModeToDescription(),		// Description
													8,														// FieldBitSize
													FormatValue(specificPacket.UserFields.DataExchangeRfTechnologyAndMode, 8, false),						// Value
													RfTechnologyAndModeInfo.RfTechnologyAndModeToString(RfTechnologyAndModeInfo.ValueToRfTechnologyAndMode((UInt32)(specificPacket.UserFields.DataExchangeRfTechnologyAndMode))),		// EnumValue
													"",														// MinLimit
													"",														// MaxLimit
													true,													// isEditable
													false,													// isResevedOrRFU
													false,													// isOpcodeField
													DataEntryMode.Hex ));	// DataEntryMode

			// The transmit and receive bit rates are separate rows that share the BitRatesInfo
			// lookup and description.
			fieldInfoList.Add(new PacketFieldInfo(	"Data Exchange Transmit Bit Rate",
													BitRatesInfo.BitRatesToDescription(),		// Description
													8,														// FieldBitSize
													FormatValue(specificPacket.UserFields.DataExchangeTransmitBitRate, 8, false),						// Value
													BitRatesInfo.BitRatesToString(BitRatesInfo.ValueToBitRates((UInt32)(specificPacket.UserFields.DataExchangeTransmitBitRate))),		// EnumValue
													"",														// MinLimit
													"",														// MaxLimit
													true,													// isEditable
													false,													// isResevedOrRFU
													false,													// isOpcodeField
													DataEntryMode.Hex ));	// DataEntryMode

			fieldInfoList.Add(new PacketFieldInfo(	"Data Exchange Receive Bit Rate",
													BitRatesInfo.BitRatesToDescription(),		// Description
													8,														// FieldBitSize
													FormatValue(specificPacket.UserFields.DataExchangeReceiveBitRate, 8, false),						// Value
													BitRatesInfo.BitRatesToString(BitRatesInfo.ValueToBitRates((UInt32)(specificPacket.UserFields.DataExchangeReceiveBitRate))),		// EnumValue
													"",														// MinLimit
													"",														// MaxLimit
													true,													// isEditable
													false,													// isResevedOrRFU
													false,													// isOpcodeField
													DataEntryMode.Hex ));	// DataEntryMode

			// The activation parameter length is also shown as stored and is not compared with
			// ActivationParametersList here.
			fieldInfoList.Add(new PacketFieldInfo(	"Length of Activation Parameters",
													"The length of Activation Parameters field to follow.",														// Description
													8,														// FieldBitSize
													FormatValue(specificPacket.UserFields.LengthOfActivationParameters, 8, false),						// Value
													"",		// EnumValue
													"",														// MinLimit
													"",														// MaxLimit
													true,													// isEditable
													false,													// isResevedOrRFU
													false,													// isOpcodeField
													DataEntryMode.Hex ));	// DataEntryMode

			// This row uses the same list-driven width as the technology parameters, so an empty
			// ActivationParametersList yields a 0-bit row.
			fieldInfoList.Add(new PacketFieldInfo(	"Activation Parameters",
													"Activation Parameters are defined in the RF Interface section that corresponds to the RF Interface value. If a proprietary interface is activated, proprietary parameters MAY be used.",														// Description
													((int)specificPacket.UserFields.ActivationParametersList.Count * 8),														// FieldBitSize
													FormatValue(specificPacket.UserFields.ActivationParametersList, (int)specificPacket.UserFields.ActivationParametersList.Count * 8, false),						// Value
													"",		// EnumValue
													"",														// MinLimit
													"",														// MaxLimit
													true,													// isEditable
													false,													// isResevedOrRFU
													false,													// isOpcodeField
													DataEntryMode.Hex ));	// DataEntryMode

        }

        /// <summary>
        /// Runs thirteen chained tests, one per row in build order. An index of 13 or more, or
        /// below 0, writes nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // get access to the actual packet
            RfIntfActivatedNtf specificPacket = (RfIntfActivatedNtf)packet;
			int current = -1;

            if (index == ++current)
            {
				specificPacket.UserFields.RfDiscoveryId = Convert.ToUInt32(value, 16);
            }
            else if (index == ++current)
            {
				specificPacket.UserFields.RfInterface = Convert.ToUInt32(value, 16);
            }
            else if (index == ++current)
            {
				specificPacket.UserFields.RfProtocol = Convert.ToUInt32(value, 16);
            }
            else if (index == ++current)
            {
				specificPacket.UserFields.ActivationRfTechnologyAndMode = Convert.ToUInt32(value, 16);
            }
            else if (index == ++current)
            {
				specificPacket.UserFields.MaxDataPacketPayloadSize = Convert.ToUInt32(value, 16);
            }
            else if (index == ++current)
            {
				specificPacket.UserFields.InitialNumberOfCredits = Convert.ToUInt32(value, 16);
            }
            else if (index == ++current)
            {
				// Length fields are written on their own, and neither byte list is resized here.
				specificPacket.UserFields.LengthOfRfTechnologySpecificParameters = Convert.ToUInt32(value, 16);
            }
            else if (index == ++current)
            {

					// Row 7 uses the same pairwise byte write as RfDiscoverNtfInfo, bounded by the
					// current size of RfTechnologySpecificParametersList.
					value = AddLeadingZerosAndCheckValueStringLength(value, (int)specificPacket.UserFields.RfTechnologySpecificParametersList.Count);
					
					int i = 0;
					// i counts the bytes written so far. Each pass removes the two characters it
					// has just parsed, so the loop ends when the text is used up.
					while (value.Length > 0)
					{
						String valueByte = value.Substring(0, 2);
						value = value.Remove(0, 2);
						specificPacket.UserFields.RfTechnologySpecificParametersList[i] = Convert.ToUInt32(valueByte, 16);
						i++;
					}

            }
            else if (index == ++current)
            {
				specificPacket.UserFields.DataExchangeRfTechnologyAndMode = Convert.ToUInt32(value, 16);
            }
            else if (index == ++current)
            {
				specificPacket.UserFields.DataExchangeTransmitBitRate = Convert.ToUInt32(value, 16);
            }
            else if (index == ++current)
            {
				specificPacket.UserFields.DataExchangeReceiveBitRate = Convert.ToUInt32(value, 16);
            }
            else if (index == ++current)
            {
				specificPacket.UserFields.LengthOfActivationParameters = Convert.ToUInt32(value, 16);
            }
            else if (index == ++current)
            {

					// Row 12 applies the same pairwise write to ActivationParametersList, sized by
					// that list's own current count.
					value = AddLeadingZerosAndCheckValueStringLength(value, (int)specificPacket.UserFields.ActivationParametersList.Count);
					
					int i = 0;
					// This loop has its own index i, declared inside its branch and separate from
					// the one in row 7.
					while (value.Length > 0)
					{
						String valueByte = value.Substring(0, 2);
						value = value.Remove(0, 2);
						specificPacket.UserFields.ActivationParametersList[i] = Convert.ToUInt32(valueByte, 16);
						i++;
					}

            }
        }
    }

    /// <summary>
    /// Rows for the deactivate command: one Deactivation Type byte, decoded through
    /// DeactivationTypesInfo.
    /// </summary>
    public class RfDeactivateCmdInfo : PacketInfoBase
    {
        public RfDeactivateCmdInfo(RfDeactivateCmd packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Rf Deactivate Cmd"; }
        }

        public override string DisplayGroup
        {
            get
            {
                return "RF Management";
            }
        }

		/// <summary>
		/// Builds a single row; the deactivate notification below reuses the same type lookup for
		/// its first row.
		/// </summary>
		public override void UpdateFieldInfoFromPacket()
        {
            // get access to the actual packet
            RfDeactivateCmd specificPacket = (RfDeactivateCmd)packet;

            // clear out the previous info
            fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo(	"Deactivation Type",
													DeactivationTypesInfo.DeactivationTypesToDescription(),		// Description
													8,														// FieldBitSize
													FormatValue(specificPacket.UserFields.DeactivationType, 8, false),						// Value
													DeactivationTypesInfo.DeactivationTypesToString(DeactivationTypesInfo.ValueToDeactivationTypes((UInt32)(specificPacket.UserFields.DeactivationType))),		// EnumValue
													"",														// MinLimit
													"",														// MaxLimit
													true,													// isEditable
													false,													// isResevedOrRFU
													false,													// isOpcodeField
													DataEntryMode.Hex ));	// DataEntryMode

        }

        /// <summary>
        /// Only index 0 writes DeactivationType; any other index is ignored.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // get access to the actual packet
            RfDeactivateCmd specificPacket = (RfDeactivateCmd)packet;
			int current = -1;

            if (index == ++current)
            {
				specificPacket.UserFields.DeactivationType = Convert.ToUInt32(value, 16);
            }
        }
    }

    /// <summary>
    /// Rows for the deactivate response: one Status byte, decoded through StatusCodesInfo.
    /// </summary>
    public class RfDeactivateRspInfo : PacketInfoBase
    {
        public RfDeactivateRspInfo(RfDeactivateRsp packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Rf Deactivate Rsp"; }
        }

        public override string DisplayGroup
        {
            get
            {
                return "RF Management";
            }
        }

		public override void UpdateFieldInfoFromPacket()
        {
            // get access to the actual packet
            RfDeactivateRsp specificPacket = (RfDeactivateRsp)packet;

            // clear out the previous info
            fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo(	"Status",
													StatusCodesInfo.StatusCodesToDescription(),		// Description
													8,														// FieldBitSize
													FormatValue(specificPacket.UserFields.Status, 8, false),						// Value
													StatusCodesInfo.StatusCodesToString(StatusCodesInfo.ValueToStatusCodes((UInt32)(specificPacket.UserFields.Status))),		// EnumValue
													"",														// MinLimit
													"",														// MaxLimit
													true,													// isEditable
													false,													// isResevedOrRFU
													false,													// isOpcodeField
													DataEntryMode.Hex ));	// DataEntryMode

        }

        /// <summary>
        /// Only index 0 writes Status.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // get access to the actual packet
            RfDeactivateRsp specificPacket = (RfDeactivateRsp)packet;
			int current = -1;

            if (index == ++current)
            {
				specificPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            }
        }
    }

    /// <summary>
    /// Rows for the deactivate notification: row 0 is the Deactivation Type and row 1 is the
    /// Deactivation Reason.
    /// </summary>
    public class RfDeactivateNtfInfo : PacketInfoBase
    {
        public RfDeactivateNtfInfo(RfDeactivateNtf packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Rf Deactivate Ntf"; }
        }

        public override string DisplayGroup
        {
            get
            {
                return "RF Management";
            }
        }

		/// <summary>
		/// The type and reason rows are added in that order, and the index tests below rely on it.
		/// </summary>
		public override void UpdateFieldInfoFromPacket()
        {
            // get access to the actual packet
            RfDeactivateNtf specificPacket = (RfDeactivateNtf)packet;

            // clear out the previous info
            fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo(	"Deactivation Type",
													DeactivationTypesInfo.DeactivationTypesToDescription(),		// Description
													8,														// FieldBitSize
													FormatValue(specificPacket.UserFields.DeactivationType, 8, false),						// Value
													DeactivationTypesInfo.DeactivationTypesToString(DeactivationTypesInfo.ValueToDeactivationTypes((UInt32)(specificPacket.UserFields.DeactivationType))),		// EnumValue
													"",														// MinLimit
													"",														// MaxLimit
													true,													// isEditable
													false,													// isResevedOrRFU
													false,													// isOpcodeField
													DataEntryMode.Hex ));	// DataEntryMode

			fieldInfoList.Add(new PacketFieldInfo(	"Deactivation Reason",
													DeactivationReasonsInfo.DeactivationReasonsToDescription(),		// Description
													8,														// FieldBitSize
													FormatValue(specificPacket.UserFields.DeactivationReason, 8, false),						// Value
													DeactivationReasonsInfo.DeactivationReasonsToString(DeactivationReasonsInfo.ValueToDeactivationReasons((UInt32)(specificPacket.UserFields.DeactivationReason))),		// EnumValue
													"",														// MinLimit
													"",														// MaxLimit
													true,													// isEditable
													false,													// isResevedOrRFU
													false,													// isOpcodeField
													DataEntryMode.Hex ));	// DataEntryMode

        }

        /// <summary>
        /// Indexes 0 and 1 map to type and reason respectively; every other index is ignored.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // get access to the actual packet
            RfDeactivateNtf specificPacket = (RfDeactivateNtf)packet;
			int current = -1;

            if (index == ++current)
            {
				specificPacket.UserFields.DeactivationType = Convert.ToUInt32(value, 16);
            }
            else if (index == ++current)
            {
				specificPacket.UserFields.DeactivationReason = Convert.ToUInt32(value, 16);
            }
        }
    }
}
