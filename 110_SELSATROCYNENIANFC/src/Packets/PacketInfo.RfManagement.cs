/*
 * Builds field lists for RF Management packets and writes edited hex text back into them, one
 * class per packet type. Every class fills its list in the constructor and clears and rebuilds it
 * in UpdateFieldInfoFromPacket. UpdatePacketFromFieldInfo resolves an index by counting entries in
 * that same order. Packets with repeated entries add a fixed number of fields per list item after
 * their header fields, so any change to the display order must be copied into the update method.
 * Enumerated bytes get readable names from lookup helpers, and byte-list values are split into
 * two-character hex pairs when written back.
 */
using System;
using System.Collections.Generic;

namespace SELSATRO.CYNENIA.NFC.Packets
{
	#region Packet Info RfDiscoverMapCmd
    /// <summary>
    /// Field view of a discover map command. A mapping count comes first, then RF Protocol, Mode
    /// and RF Interface entries for each item in MappingConfigurationList.
    /// </summary>
    public class RfDiscoverMapCmdInfo : Framework.PacketInfoBase
	{
        #region Constructor
	    // ---------------------------------------------------------------------
	    // Constructor
	    // ---------------------------------------------------------------------
        public RfDiscoverMapCmdInfo(RfDiscoverMapCmd packet)
			: base(packet)
		{
			// Builds the entries at construction time, so their number follows the list's Count at
			// that moment.
			UpdateFieldInfoFromPacket();
		}

	    #endregion

	    #region Properties
	    // ---------------------------------------------------------------------
	    // Properties
	    // ---------------------------------------------------------------------       

		public override String Name
		{
			get { return "Rf Discover Map Cmd"; }
		}

		public override String DisplayGroup
		{
            // All six classes in this set return this same group text.
            get { return "RF Management"; }
		}

	    #endregion

	    #region Public Methods
	    // ---------------------------------------------------------------------
	    // Public Methods
	    // ---------------------------------------------------------------------

		public override void UpdateFieldInfoFromPacket()
		{
            // The cast throws InvalidCastException if packet is not an RfDiscoverMapCmd.
            RfDiscoverMapCmd p = (RfDiscoverMapCmd)packet;

			// Clear the field info list
			fieldInfoList.Clear();
            
            // The count is listed at index 0 and does not size the loop below.
            fieldInfoList.Add(new Framework.PacketFieldInfo("Number of Mapping Configurations",
                                                             "The number of Mapping Configuration fields to follow (n).",
                                                             8,
                                                             FormatValue(p.UserFields.NumberOfMappingConfigurations, 8)));
            
            // Three entries per mapping (RF Protocol[i], Mode[i], RF Interface[i]) sit at indexes
            // 1+3i to 3+3i. Two mappings give 7 entries.
            for (int i = 0; i < p.UserFields.MappingConfigurationList.Count; i++)
            {
                // The protocol name comes from the shared RfProtocolsInfo lookup: the raw value is
                // mapped, cast to RfProtocolsEnum and turned into text.
                fieldInfoList.Add(new Framework.PacketFieldInfo(("RF Protocol[" + i.ToString() + "]"),
                                                                 RfProtocolsInfo.RfProtocolsToDescription(),
                                                                 8,
                                                                 FormatValue(p.UserFields.MappingConfigurationList[i].RfProtocol, 8),
                                                                 RfProtocolsInfo.RfProtocolsToString((RfProtocolsEnum)RfProtocolsInfo.ValueToRfProtocols(p.UserFields.MappingConfigurationList[i].RfProtocol))));

                // The Mode lookup belongs to this command's own MappingConfigurationSubField type,
                // unlike the shared protocol and interface tables.
                fieldInfoList.Add(new Framework.PacketFieldInfo(("Mode[" + i.ToString() + "]"),
                                                                 RfDiscoverMapCmd.MappingConfigurationSubField.ModeInfo.ModeToDescription(),
                                                                 8,
                                                                 FormatValue(p.UserFields.MappingConfigurationList[i].Mode, 8),
                                                                 RfDiscoverMapCmd.MappingConfigurationSubField.ModeInfo.ModeToString((RfDiscoverMapCmd.MappingConfigurationSubField.ModeEnum)RfDiscoverMapCmd.MappingConfigurationSubField.ModeInfo.ValueToMode(p.UserFields.MappingConfigurationList[i].Mode))));

                // The interface name follows the same map, cast and ToString chain through
                // RfInterfacesInfo.
                fieldInfoList.Add(new Framework.PacketFieldInfo(("RF Interface[" + i.ToString() + "]"),
                                                                 RfInterfacesInfo.RfInterfacesToDescription(),
                                                                 8,
                                                                 FormatValue(p.UserFields.MappingConfigurationList[i].RfInterface, 8),
                                                                 RfInterfacesInfo.RfInterfacesToString((RfInterfacesEnum)RfInterfacesInfo.ValueToRfInterfaces(p.UserFields.MappingConfigurationList[i].RfInterface))));
            }
        }

		/// <summary>
		/// Index example with two mappings: index 5 passes 0 for the count, 1 to 3 for mapping 0
		/// and 4 for RF Protocol[1], then matches at 5, writing Mode[1]. Each match parses value as
		/// hex and returns.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, String value)
		{
            RfDiscoverMapCmd p = (RfDiscoverMapCmd)packet;
			int fieldInfoIndex = -1; // Start at -1 the fieldInfoIndex will be incremented to 0 in the if statement


			if (index == ++fieldInfoIndex)
			{
                // Changing the count does not add or remove mapping items.
                p.UserFields.NumberOfMappingConfigurations = Convert.ToUInt32(value, 16);
                return;
			}
            
            // Walks the same list as the display loop, three index positions per mapping.
            for (int i = 0; i < p.UserFields.MappingConfigurationList.Count; i++)
            {
                if (index == ++fieldInfoIndex)
                {
                    p.UserFields.MappingConfigurationList[i].RfProtocol = Convert.ToUInt32(value, 16);
                    return;
                }

                if (index == ++fieldInfoIndex)
                {
                    p.UserFields.MappingConfigurationList[i].Mode = Convert.ToUInt32(value, 16);
                    return;
                }

                if (index == ++fieldInfoIndex)
                {
                    p.UserFields.MappingConfigurationList[i].RfInterface = Convert.ToUInt32(value, 16);
                    return;
                }
            }
		}

	    #endregion
	}
	#endregion

	#region Packet Info RfDiscoverMapRsp
    /// <summary>
    /// Single-field view of a discover map response, holding only a status byte at index 0.
    /// </summary>
    public class RfDiscoverMapRspInfo : Framework.PacketInfoBase
	{
        #region Constructor
	    // ---------------------------------------------------------------------
	    // Constructor
	    // ---------------------------------------------------------------------
        public RfDiscoverMapRspInfo(RfDiscoverMapRsp packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

	    #endregion

	    #region Properties
	    // ---------------------------------------------------------------------
	    // Properties
	    // ---------------------------------------------------------------------       

		public override String Name
		{
			get { return "Rf Discover Map Rsp"; }
		}

		public override String DisplayGroup
		{
            get { return "RF Management"; }
		}

	    #endregion

	    #region Public Methods
	    // ---------------------------------------------------------------------
	    // Public Methods
	    // ---------------------------------------------------------------------

		public override void UpdateFieldInfoFromPacket()
		{
            RfDiscoverMapRsp p = (RfDiscoverMapRsp)packet;

			// Clear the field info list
			fieldInfoList.Clear();
            
            // Status text comes from the shared StatusCodesInfo lookup.
            fieldInfoList.Add(new Framework.PacketFieldInfo("Status",
                                                             StatusCodesInfo.StatusCodesToDescription(),
                                                             8,
                                                             FormatValue(p.UserFields.Status, 8),
                                                             StatusCodesInfo.StatusCodesToString((StatusCodesEnum)StatusCodesInfo.ValueToStatusCodes(p.UserFields.Status))));
            
		}

		/// <summary>
		/// Only index 0 writes to the packet.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, String value)
		{
            RfDiscoverMapRsp p = (RfDiscoverMapRsp)packet;
			int fieldInfoIndex = -1; // Start at -1 the fieldInfoIndex will be incremented to 0 in the if statement


			if (index == ++fieldInfoIndex)
			{
                p.UserFields.Status = Convert.ToUInt32(value, 16);
			}
		}

	    #endregion
	}
	#endregion

	#region Packet Info RfSetListenModeRoutingCmd
    /// <summary>
    /// Field view of a listen mode routing command. It lists a More value and a routing entry
    /// count, then Type, Length and Value entries for each routing entry. Value is a byte list
    /// whose size varies from entry to entry.
    /// </summary>
    public class RfSetListenModeRoutingCmdInfo : Framework.PacketInfoBase
	{
        #region Constructor
	    // ---------------------------------------------------------------------
	    // Constructor
	    // ---------------------------------------------------------------------
        public RfSetListenModeRoutingCmdInfo(RfSetListenModeRoutingCmd packet)
			: base(packet)
		{
			// Builds the entries at construction time.
			UpdateFieldInfoFromPacket();
		}

	    #endregion

	    #region Properties
	    // ---------------------------------------------------------------------
	    // Properties
	    // ---------------------------------------------------------------------       

		public override String Name
		{
			get { return "Rf Set Listen Mode Routing Cmd"; }
		}

		public override String DisplayGroup
		{
            get { return "RF Management"; }
		}

	    #endregion

	    #region Public Methods
	    // ---------------------------------------------------------------------
	    // Public Methods
	    // ---------------------------------------------------------------------

		public override void UpdateFieldInfoFromPacket()
		{
            RfSetListenModeRoutingCmd p = (RfSetListenModeRoutingCmd)packet;

			// Clear the field info list
			fieldInfoList.Clear();
            
            // The More value gets its name from MoreFieldValuesInfo, using the same map, cast and
            // ToString steps as the other lookups.
            fieldInfoList.Add(new Framework.PacketFieldInfo("More",
                                                             MoreFieldValuesInfo.MoreFieldValuesToDescription(),
                                                             8,
                                                             FormatValue(p.UserFields.More, 8),
                                                             MoreFieldValuesInfo.MoreFieldValuesToString((MoreFieldValuesEnum)MoreFieldValuesInfo.ValueToMoreFieldValues(p.UserFields.More))));
            
            // The "at least one" rule is description text only. With an empty RoutingEntryList
            // only the two header entries are listed.
            fieldInfoList.Add(new Framework.PacketFieldInfo("Number of Routing Entries",
                                                             "The number of Routing Entry fields to follow (n). This Control Message SHALL be at least one Routing Entry.",
                                                             8,
                                                             FormatValue(p.UserFields.NumberOfRoutingEntries, 8)));

            // Three entries per routing entry sit at indexes 2+3i to 4+3i. Two routing entries
            // give 2 + 6 = 8 entries.
            for (int i = 0; i < p.UserFields.RoutingEntryList.Count; i++)
            {
                // The Type name comes from the TlvCodingForListenModeRoutingInfo lookup.
                fieldInfoList.Add(new Framework.PacketFieldInfo(("Type[" + i.ToString() + "]"),
                                                                 TlvCodingForListenModeRoutingInfo.TlvCodingForListenModeRoutingToDescription(),
                                                                 8,
                                                                 FormatValue(p.UserFields.RoutingEntryList[i].Type, 8),
                                                                 TlvCodingForListenModeRoutingInfo.TlvCodingForListenModeRoutingToString((TlvCodingForListenModeRoutingEnum)TlvCodingForListenModeRoutingInfo.ValueToTlvCodingForListenModeRouting(p.UserFields.RoutingEntryList[i].Type))));

                fieldInfoList.Add(new Framework.PacketFieldInfo(("Length[" + i.ToString() + "]"),
                                                                 "The length of Value (x).",
                                                                 8,
                                                                 FormatValue(p.UserFields.RoutingEntryList[i].Length, 8)));

                // The width is 8 bits per value byte, so a 4-byte value becomes one 32-bit entry.
                fieldInfoList.Add(new Framework.PacketFieldInfo(("Value[" + i.ToString() + "]"),
                                                                 "Value of the Routing TLV.",
                                                                 (p.UserFields.RoutingEntryList[i].ValueList.Count * 8),
                                                                 FormatValue(p.UserFields.RoutingEntryList[i].ValueList, (p.UserFields.RoutingEntryList[i].ValueList.Count * 8)),
                                                                 isVendorDefinedValue: true));
            }
		}

		/// <summary>
		/// Index example with two routing entries: index 7 passes 0 and 1, 2 to 4 for entry 0, 5
		/// for Type[1] and 6 for Length[1], then matches at 7, writing Value[1]. Header and
		/// Type/Length edits return right after writing.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, String value)
		{
            RfSetListenModeRoutingCmd p = (RfSetListenModeRoutingCmd)packet;
			int fieldInfoIndex = -1; // Start at -1 the fieldInfoIndex will be incremented to 0 in the if statement


			if (index == ++fieldInfoIndex)
			{
                p.UserFields.More = Convert.ToUInt32(value, 16);
                return;
			}
            
            if (index == ++fieldInfoIndex)
            {
                // Editing the count leaves RoutingEntryList at its current length.
                p.UserFields.NumberOfRoutingEntries = Convert.ToUInt32(value, 16);
                return;
            }

            // Walks the same list as the display loop, so the index positions line up with the
            // rows above.
            for (int i = 0; i < p.UserFields.RoutingEntryList.Count; i++)
            {
                if (index == ++fieldInfoIndex)
                {
                    p.UserFields.RoutingEntryList[i].Type = Convert.ToUInt32(value, 16);
                    return;
                }

                if (index == ++fieldInfoIndex)
                {
                    p.UserFields.RoutingEntryList[i].Length = Convert.ToUInt32(value, 16);
                    return;
                }

                if (index == ++fieldInfoIndex)
                {
                    // The helper gets the byte count of ValueList. Its result is then consumed
                    // from the front, two hex characters at a time.
                    value = AddLeadingZerosAndCheckValueStringLength(value, p.UserFields.RoutingEntryList[i].ValueList.Count);

                    int j = 0;
                    // Each pass takes two characters for slot j. For example "C0FF" stores 192 in
                    // ValueList[0] and 255 in ValueList[1]. Later loop passes cannot match because
                    // the counter only grows.
                    while (0 < value.Length)
                    {
                        String byteStr = value.Substring(0, 2);
                        value = value.Remove(0, 2);
                        p.UserFields.RoutingEntryList[i].ValueList[j] = Convert.ToUInt32(byteStr, 16);
                        j++;
                    }
                }


            }
		}

	    #endregion
	}
	#endregion

	#region Packet Info RfSetListenModeRoutingRsp
    /// <summary>
    /// Single-field view of a listen mode routing response, holding only a status byte at index 0.
    /// </summary>
    public class RfSetListenModeRoutingRspInfo : Framework.PacketInfoBase
	{
        #region Constructor
	    // ---------------------------------------------------------------------
	    // Constructor
	    // ---------------------------------------------------------------------
        public RfSetListenModeRoutingRspInfo(RfSetListenModeRoutingRsp packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

	    #endregion

	    #region Properties
	    // ---------------------------------------------------------------------
	    // Properties
	    // ---------------------------------------------------------------------       

		public override String Name
		{
			get { return "Rf Set Listen Mode Routing Rsp"; }
		}

		public override String DisplayGroup
		{
            get { return "RF Management"; }
		}

	    #endregion

	    #region Public Methods
	    // ---------------------------------------------------------------------
	    // Public Methods
	    // ---------------------------------------------------------------------

		public override void UpdateFieldInfoFromPacket()
		{
            RfSetListenModeRoutingRsp p = (RfSetListenModeRoutingRsp)packet;

			// Clear the field info list
			fieldInfoList.Clear();
            
            // Status text comes from the shared StatusCodesInfo lookup.
            fieldInfoList.Add(new Framework.PacketFieldInfo("Status",
                                                             StatusCodesInfo.StatusCodesToDescription(),
                                                             8,
                                                             FormatValue(p.UserFields.Status, 8),
                                                             StatusCodesInfo.StatusCodesToString((StatusCodesEnum)StatusCodesInfo.ValueToStatusCodes(p.UserFields.Status))));
            
		}

		/// <summary>
		/// Only index 0 writes to the packet.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, String value)
		{
            RfSetListenModeRoutingRsp p = (RfSetListenModeRoutingRsp)packet;
			int fieldInfoIndex = -1; // Start at -1 the fieldInfoIndex will be incremented to 0 in the if statement


			if (index == ++fieldInfoIndex)
			{
                p.UserFields.Status = Convert.ToUInt32(value, 16);
			}
		}

	    #endregion
	}
	#endregion

	#region Packet Info RfGetListenModeRoutingCmd
    /// <summary>
    /// The get-routing command has no user fields listed here, so its field list stays empty after
    /// every refresh.
    /// </summary>
    public class RfGetListenModeRoutingCmdInfo : Framework.PacketInfoBase
	{
        #region Constructor
	    // ---------------------------------------------------------------------
	    // Constructor
	    // ---------------------------------------------------------------------
        public RfGetListenModeRoutingCmdInfo(RfGetListenModeRoutingCmd packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

	    #endregion

	    #region Properties
	    // ---------------------------------------------------------------------
	    // Properties
	    // ---------------------------------------------------------------------       

		public override String Name
		{
			get { return "Rf Get Listen Mode Routing Cmd"; }
		}

		public override String DisplayGroup
		{
            get { return "RF Management"; }
		}

	    #endregion

	    #region Public Methods
	    // ---------------------------------------------------------------------
	    // Public Methods
	    // ---------------------------------------------------------------------

		public override void UpdateFieldInfoFromPacket()
		{
            // The list is only cleared and no entries are added.
            RfGetListenModeRoutingCmd p = (RfGetListenModeRoutingCmd)packet;

			// Clear the field info list
			fieldInfoList.Clear();
		}

		/// <summary>
		/// The body is empty, so a call with any index leaves the packet unchanged.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, String value)
		{
		}

	    #endregion
	}
	#endregion

	#region Packet Info RfGetListenModeRoutingRsp
    /// <summary>
    /// Single-field view of a get-routing response, holding only a status byte at index 0.
    /// </summary>
    public class RfGetListenModeRoutingRspInfo : Framework.PacketInfoBase
	{
        #region Constructor
	    // ---------------------------------------------------------------------
	    // Constructor
	    // ---------------------------------------------------------------------
        public RfGetListenModeRoutingRspInfo(RfGetListenModeRoutingRsp packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

	    #endregion

	    #region Properties
	    // ---------------------------------------------------------------------
	    // Properties
	    // ---------------------------------------------------------------------       

		public override String Name
		{
			get { return "Rf Get Listen Mode Routing Rsp"; }
		}

		public override String DisplayGroup
		{
            get { return "RF Management"; }
		}

	    #endregion

	    #region Public Methods
	    // ---------------------------------------------------------------------
	    // Public Methods
	    // ---------------------------------------------------------------------

		public override void UpdateFieldInfoFromPacket()
		{
            RfGetListenModeRoutingRsp p = (RfGetListenModeRoutingRsp)packet;

			// Clear the field info list
			fieldInfoList.Clear();
            
            // Status text comes from the shared StatusCodesInfo lookup.
            fieldInfoList.Add(new Framework.PacketFieldInfo("Status",
                                                             StatusCodesInfo.StatusCodesToDescription(),
                                                             8,
                                                             FormatValue(p.UserFields.Status, 8),
                                                             StatusCodesInfo.StatusCodesToString((StatusCodesEnum)StatusCodesInfo.ValueToStatusCodes(p.UserFields.Status))));
            
		}

		/// <summary>
		/// Only index 0 writes to the packet. The value is parsed as hex into Status.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, String value)
		{
            RfGetListenModeRoutingRsp p = (RfGetListenModeRoutingRsp)packet;
			int fieldInfoIndex = -1; // Start at -1 the fieldInfoIndex will be incremented to 0 in the if statement


			if (index == ++fieldInfoIndex)
			{
                p.UserFields.Status = Convert.ToUInt32(value, 16);
			}
		}

	    #endregion
	}
	#endregion
}
