/*
 * Turns each NCI Core connection and error packet into an ordered list of field entries, and
 * writes edited hex text back into the matching packet field. Each class wraps one packet type.
 * Its constructor builds the list at once, and UpdateFieldInfoFromPacket clears and refills the
 * list from the packet's UserFields. UpdatePacketFromFieldInfo takes a position in that list and
 * finds the field that produced it. The two methods must walk the fields in the same order,
 * including the per-entry loops, or an edit at one index lands in a different field. Every class
 * here reports the same "NCI Core" display group.
 */
using System;
using System.Collections.Generic;

namespace SELSATRO.CYNENIA.NFC.Packets
{
    #region Packet Info CoreConnCreateCmd
    /// <summary>
    /// Field view of a connection create command. It lists a destination type and a parameter
    /// count, then a Type, Length and Value entry for each item in
    /// DestinationSpecificParameterList. Value is a byte list whose size varies from item to item.
    /// </summary>
    public class CoreConnCreateCmdInfo : Framework.PacketInfoBase
    {
        #region Constructor
        // ---------------------------------------------------------------------
        // Constructor
        // ---------------------------------------------------------------------
        public CoreConnCreateCmdInfo(CoreConnCreateCmd packet)
          : base(packet)
        {
            // Fills the field list during construction, so a new instance already holds its
            // entries before any explicit refresh.
            UpdateFieldInfoFromPacket();
        }

        #endregion

        #region Properties
        // ---------------------------------------------------------------------
        // Properties
        // ---------------------------------------------------------------------       

        public override String Name
        {
            get { return "Core Conn Create Cmd"; }
        }

        /// <summary>
        /// Returns the same group text as every other class in this set, so they are grouped
        /// together.
        /// </summary>
        public override String DisplayGroup
        {
            get { return "NCI Core"; }
        }

        #endregion

        #region Public Methods
        // ---------------------------------------------------------------------
        // Public Methods
        // ---------------------------------------------------------------------

        public override void UpdateFieldInfoFromPacket()
        {
            // The cast throws InvalidCastException if packet holds anything other than a
            // CoreConnCreateCmd.
            CoreConnCreateCmd p = (CoreConnCreateCmd)packet;

            // Clear the field info list
            fieldInfoList.Clear();

            // The last argument turns the raw number into a name. ValueToDestinationType maps the
            // number, the result is cast to DestinationTypeEnum, and DestinationTypeToString
            // produces the text.
            fieldInfoList.Add(new Framework.PacketFieldInfo("Destination Type",
                                                             CoreConnCreateCmd.UserFieldsWrapper.DestinationTypeInfo.DestinationTypeToDescription(),
                                                             8,
                                                             FormatValue(p.UserFields.DestinationType, 8),
                                                             CoreConnCreateCmd.UserFieldsWrapper.DestinationTypeInfo.DestinationTypeToString((CoreConnCreateCmd.UserFieldsWrapper.DestinationTypeEnum)CoreConnCreateCmd.UserFieldsWrapper.DestinationTypeInfo.ValueToDestinationType(p.UserFields.DestinationType))));
            
            // The count is its own entry at index 1. It does not set how many times the loop below
            // runs.
            fieldInfoList.Add(new Framework.PacketFieldInfo("Number of Destination-specific Parameters",
                                                             "Based on the Destination Type of the connection, the number of Destination-specific Parameter fields following (n).",
                                                             8,
                                                             FormatValue(p.UserFields.NumberOfDestinationSpecificParameters, 8)));
                        
                // The loop runs over the list's Count and adds three entries per parameter:
                // Type[i], Length[i], Value[i]. With two parameters the list holds 2 + 2*3 = 8
                // entries, at indexes 0 to 7.
                for (int i = 0; i < p.UserFields.DestinationSpecificParameterList.Count; i++)
                {
                    fieldInfoList.Add(new Framework.PacketFieldInfo(("Type[" + i.ToString() + "]"),
                                                                     CoreConnCreateCmd.DestinationSpecificParameterSubField.TypeInfo.TypeToDescription(),
                                                                     8,
                                                                     FormatValue(p.UserFields.DestinationSpecificParameterList[i].Type, 8),
                                                                     CoreConnCreateCmd.DestinationSpecificParameterSubField.TypeInfo.TypeToString((CoreConnCreateCmd.DestinationSpecificParameterSubField.TypeEnum)CoreConnCreateCmd.DestinationSpecificParameterSubField.TypeInfo.ValueToType(p.UserFields.DestinationSpecificParameterList[i].Type))));

                    // Length is listed as stored. Nothing here compares it with the number of
                    // bytes in ValueList.
                    fieldInfoList.Add(new Framework.PacketFieldInfo(("Length[" + i.ToString() + "]"),
                                                                     "Length of Value (m).",
                                                                     8,
                                                                     FormatValue(p.UserFields.DestinationSpecificParameterList[i].Length, 8)));

                    // The width is 8 bits per byte in ValueList, so a 3-byte value becomes a
                    // single 24-bit entry. The whole list is passed to FormatValue with that
                    // width.
                    fieldInfoList.Add(new Framework.PacketFieldInfo(("Value[" + i.ToString() + "]"),
                                                                     "Value of the Destination-specific Parameter.",
                                                                     (p.UserFields.DestinationSpecificParameterList[i].ValueList.Count * 8),
                                                                     FormatValue(p.UserFields.DestinationSpecificParameterList[i].ValueList, (p.UserFields.DestinationSpecificParameterList[i].ValueList.Count * 8)),
                                                                     isVendorDefinedValue: true));
                }

        }

        /// <summary>
        /// Maps a field-list index back to one packet field and parses value as hex. fieldInfoIndex
        /// is pre-incremented before each test, so it counts entries in the order
        /// UpdateFieldInfoFromPacket added them, and the first match writes its field. Example with
        /// two parameters: index 6 passes 0 and 1, then 2, 3 and 4 for parameter 0 and 5 for
        /// Type[1], and matches at 6, writing Length[1].
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            CoreConnCreateCmd p = (CoreConnCreateCmd)packet;
            int fieldInfoIndex = -1; // Start at -1 the fieldInfoIndex will be incremented to 0 in the if statement


            if (index == ++fieldInfoIndex)
            {
                // Convert.ToUInt32 with base 16 reads "A0" as 160. Non-hex text throws
                // FormatException and a value over 32 bits throws OverflowException, in either
                // case before the field is assigned.
                p.UserFields.DestinationType = Convert.ToUInt32(value, 16);
                return;
            }
            
            if (index == ++fieldInfoIndex)
            {
                // Changing the count does not add or remove items in
                // DestinationSpecificParameterList, so the field list keeps the same number of
                // entries after this edit.
                p.UserFields.NumberOfDestinationSpecificParameters = Convert.ToUInt32(value, 16);
                return;
            }
            
            // Walks the same list as the display loop, so each parameter uses three index
            // positions, starting at 2.
            for (int i = 0; i < p.UserFields.DestinationSpecificParameterList.Count; i++)
            {
                if (index == ++fieldInfoIndex)
                {
                    p.UserFields.DestinationSpecificParameterList[i].Type = Convert.ToUInt32(value, 16);
                    return;
                }

                if (index == ++fieldInfoIndex)
                {
                    p.UserFields.DestinationSpecificParameterList[i].Length = Convert.ToUInt32(value, 16);
                    return;
                }

                if (index == ++fieldInfoIndex)
                {
                    // The helper gets the byte count of ValueList. The string it returns is then
                    // consumed from the front, two hex characters per byte.
                    value = AddLeadingZerosAndCheckValueStringLength(value, p.UserFields.DestinationSpecificParameterList[i].ValueList.Count);

                    // j is the byte slot being written. This branch has no return, but the
                    // remaining loop passes test larger counters, so they cannot match again.
                    int j = 0;
                    // Splits the text into byte pairs. For example "0A1B" writes 10 to
                    // ValueList[0] and 27 to ValueList[1]. Bytes are written into existing slots
                    // by index, and the list is not grown.
                    while (0 < value.Length)
                    {
                        String byteStr = value.Substring(0, 2);
                        value = value.Remove(0, 2);
                        p.UserFields.DestinationSpecificParameterList[i].ValueList[j] = Convert.ToUInt32(byteStr, 16);
                        j++;
                    }
                }
            }
        }

        #endregion
    }
    #endregion

    #region Packet Info CoreConnCreateRsp
    /// <summary>
    /// Field view of a connection create response with four fixed one-byte fields. Status, Max Data
    /// Packet Payload Size, Initial Number of Credits and Conn ID sit at indexes 0 to 3.
    /// </summary>
    public class CoreConnCreateRspInfo : Framework.PacketInfoBase
    {
        #region Constructor
        // ---------------------------------------------------------------------
        // Constructor
        // ---------------------------------------------------------------------
        public CoreConnCreateRspInfo(CoreConnCreateRsp packet)
          : base(packet)
        {
            // Builds the four entries at construction time.
            UpdateFieldInfoFromPacket();
        }

        #endregion

        #region Properties
        // ---------------------------------------------------------------------
        // Properties
        // ---------------------------------------------------------------------       

        public override String Name
        {
            get { return "Core Conn Create Rsp"; }
        }

        public override String DisplayGroup
        {
            get { return "NCI Core"; }
        }

        #endregion

        #region Public Methods
        // ---------------------------------------------------------------------
        // Public Methods
        // ---------------------------------------------------------------------

        public override void UpdateFieldInfoFromPacket()
        {
            // The cast throws InvalidCastException if packet is not a CoreConnCreateRsp.
            CoreConnCreateRsp p = (CoreConnCreateRsp)packet;

            // Clear the field info list
            fieldInfoList.Clear();

            // Status text comes from the shared StatusCodesInfo lookup, which the other status
            // fields in this file also use.
            fieldInfoList.Add(new Framework.PacketFieldInfo("Status",
                                                             StatusCodesInfo.StatusCodesToDescription(),
                                                             8,
                                                             FormatValue(p.UserFields.Status, 8),
                                                             StatusCodesInfo.StatusCodesToString((StatusCodesEnum)StatusCodesInfo.ValueToStatusCodes(p.UserFields.Status))));
            
            // The 32–255 range appears only in the description text. Neither method checks it, so
            // any hex value that fits a uint is stored.
            fieldInfoList.Add(new Framework.PacketFieldInfo("Max Data Packet Payload Size",
                                                             "A number from 32 – 255",
                                                             8,
                                                             FormatValue(p.UserFields.MaxDataPacketPayloadSize, 8), "", "20"));
            
            // The credits name comes from the same map, cast and ToString chain used for the
            // destination type.
            fieldInfoList.Add(new Framework.PacketFieldInfo("Initial Number of Credits",
                                                             CoreConnCreateRsp.UserFieldsWrapper.InitialNumberOfCreditsInfo.InitialNumberOfCreditsToDescription(),
                                                             8,
                                                             FormatValue(p.UserFields.InitialNumberOfCredits, 8),
                                                             CoreConnCreateRsp.UserFieldsWrapper.InitialNumberOfCreditsInfo.InitialNumberOfCreditsToString((CoreConnCreateRsp.UserFieldsWrapper.InitialNumberOfCreditsEnum)CoreConnCreateRsp.UserFieldsWrapper.InitialNumberOfCreditsInfo.ValueToInitialNumberOfCredits(p.UserFields.InitialNumberOfCredits))));
            
            // The whole octet is shown and stored. Nothing here masks it to the low four bits, so
            // the upper bits are kept as entered.
            fieldInfoList.Add(new Framework.PacketFieldInfo("Conn ID",
                                                             "The four least significant bits of the octet SHALL contain the Conn ID as defined in Table 4. The four most significant bits are RFU.",
                                                             8,
                                                             FormatValue(p.UserFields.ConnId, 8)));
            
        }

        /// <summary>
        /// Four fixed positions and no loop: index 0 is Status, 1 is the payload size, 2 is the
        /// credits and 3 is the Conn ID. Any other index changes nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            CoreConnCreateRsp p = (CoreConnCreateRsp)packet;
            int fieldInfoIndex = -1; // Start at -1 the fieldInfoIndex will be incremented to 0 in the if statement


            if (index == ++fieldInfoIndex)
            {
                p.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
            
            if (index == ++fieldInfoIndex)
            {
                p.UserFields.MaxDataPacketPayloadSize = Convert.ToUInt32(value, 16);
                return;
            }
            
            if (index == ++fieldInfoIndex)
            {
                p.UserFields.InitialNumberOfCredits = Convert.ToUInt32(value, 16);
                return;
            }
            
            // The last test needs no return because the method ends right after it.
            if (index == ++fieldInfoIndex)
            {
                p.UserFields.ConnId = Convert.ToUInt32(value, 16);
            }
        }

        #endregion
    }
    #endregion

    #region Packet Info CoreConnCloseCmd
    /// <summary>
    /// Single-field view of a connection close command, where index 0, the Conn ID, is the only
    /// entry.
    /// </summary>
    public class CoreConnCloseCmdInfo : Framework.PacketInfoBase
    {
        #region Constructor
        // ---------------------------------------------------------------------
        // Constructor
        // ---------------------------------------------------------------------
        public CoreConnCloseCmdInfo(CoreConnCloseCmd packet)
          : base(packet)
        {
            // Builds the one-entry list at construction time.
            UpdateFieldInfoFromPacket();
        }

        #endregion

        #region Properties
        // ---------------------------------------------------------------------
        // Properties
        // ---------------------------------------------------------------------       

        public override String Name
        {
            get { return "Core Conn Close Cmd"; }
        }

        public override String DisplayGroup
        {
            get { return "NCI Core"; }
        }

        #endregion

        #region Public Methods
        // ---------------------------------------------------------------------
        // Public Methods
        // ---------------------------------------------------------------------

        public override void UpdateFieldInfoFromPacket()
        {
            CoreConnCloseCmd p = (CoreConnCloseCmd)packet;

            // Clear the field info list
            fieldInfoList.Clear();
            
            // Like the response's Conn ID, the full 8-bit value is listed without masking.
            fieldInfoList.Add(new Framework.PacketFieldInfo("Conn ID",
                                                             "The identifier of the connection to be closed.  The four least significant bits of the octet SHALL contain the Conn ID as defined in Table 4. The four most significant bits are RFU.",
                                                             8,
                                                             FormatValue(p.UserFields.ConnId, 8)));
            
        }

        /// <summary>
        /// Only index 0 writes anything. Every other index falls through with the packet unchanged.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            CoreConnCloseCmd p = (CoreConnCloseCmd)packet;
            int fieldInfoIndex = -1; // Start at -1 the fieldInfoIndex will be incremented to 0 in the if statement


            if (index == ++fieldInfoIndex)
            {
                // A hex string is parsed into ConnId, so "3" stores 3. Text wider than 32 bits
                // throws OverflowException.
                p.UserFields.ConnId = Convert.ToUInt32(value, 16);
            }
        }

        #endregion
    }
    #endregion

    #region Packet Info CoreConnCloseRsp
    /// <summary>
    /// Single-field view of a connection close response, holding only its status byte.
    /// </summary>
    public class CoreConnCloseRspInfo : Framework.PacketInfoBase
    {
        #region Constructor
        // ---------------------------------------------------------------------
        // Constructor
        // ---------------------------------------------------------------------
        public CoreConnCloseRspInfo(CoreConnCloseRsp packet)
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
            get { return "Core Conn Close Rsp"; }
        }

        public override String DisplayGroup
        {
            get { return "NCI Core"; }
        }

        #endregion

        #region Public Methods
        // ---------------------------------------------------------------------
        // Public Methods
        // ---------------------------------------------------------------------

        public override void UpdateFieldInfoFromPacket()
        {
            CoreConnCloseRsp p = (CoreConnCloseRsp)packet;

            // Clear the field info list
            fieldInfoList.Clear();
            
            // The status name is resolved through StatusCodesInfo, the same way as the create
            // response.
            fieldInfoList.Add(new Framework.PacketFieldInfo("Status",
                                                             StatusCodesInfo.StatusCodesToDescription(),
                                                             8,
                                                             FormatValue(p.UserFields.Status, 8),
                                                             StatusCodesInfo.StatusCodesToString((StatusCodesEnum)StatusCodesInfo.ValueToStatusCodes(p.UserFields.Status))));
            
        }

        /// <summary>
        /// Index 0 maps to Status, and any other index is ignored.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            CoreConnCloseRsp p = (CoreConnCloseRsp)packet;
            int fieldInfoIndex = -1; // Start at -1 the fieldInfoIndex will be incremented to 0 in the if statement


            if (index == ++fieldInfoIndex)
            {
                p.UserFields.Status = Convert.ToUInt32(value, 16);
            }
        }

        #endregion
    }
    #endregion

    #region Packet Info CoreConnCreditsNtf
    /// <summary>
    /// Field view of a credits notification. An entry count comes first, then a Conn ID and Credits
    /// pair for each item in EntryList.
    /// </summary>
    public class CoreConnCreditsNtfInfo : Framework.PacketInfoBase
    {
        #region Constructor
        // ---------------------------------------------------------------------
        // Constructor
        // ---------------------------------------------------------------------
        public CoreConnCreditsNtfInfo(CoreConnCreditsNtf packet)
          : base(packet)
        {
            // Fills the entries at construction time, so their number follows EntryList.Count at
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
            get { return "Core Conn Credits Ntf"; }
        }

        public override String DisplayGroup
        {
            get { return "NCI Core"; }
        }

        #endregion

        #region Public Methods
        // ---------------------------------------------------------------------
        // Public Methods
        // ---------------------------------------------------------------------

        public override void UpdateFieldInfoFromPacket()
        {
            CoreConnCreditsNtf p = (CoreConnCreditsNtf)packet;

            // Clear the field info list
            fieldInfoList.Clear();
            
            // The count is listed as stored and does not control how many pairs follow.
            fieldInfoList.Add(new Framework.PacketFieldInfo("Number of Entries",
                                                             "Number of Entry fields to follow (n).",
                                                             8,
                                                             FormatValue(p.UserFields.NumberOfEntries, 8)));
           
                // Two entries per item follow the count, so item i sits at indexes 1+2i and 2+2i.
                // Three items give 7 entries.
                for (int i = 0; i < p.UserFields.EntryList.Count; i++)
                {
                    fieldInfoList.Add(new Framework.PacketFieldInfo(("Conn ID[" + i.ToString() + "]"),
                                                                     "The identifier of the Logical Connection for which credits are given. The four least significant bits of the octet SHALL contain the Conn ID as defined in Table 4. The four most significant bits are RFU.",
                                                                     8,
                                                                     FormatValue(p.UserFields.EntryList[i].ConnId, 8)));

                    fieldInfoList.Add(new Framework.PacketFieldInfo(("Credits[" + i.ToString() + "]"),
                                                                     "The number of credits given.",
                                                                     8,
                                                                     FormatValue(p.UserFields.EntryList[i].Credits, 8)));
                }

        }

        /// <summary>
        /// Index example: index 4 passes 0 for the count and 1 and 2 for item 0, then 3 for Conn
        /// ID[1], and matches at 4, writing Credits[1].
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            CoreConnCreditsNtf p = (CoreConnCreditsNtf)packet;
            int fieldInfoIndex = -1; // Start at -1 the fieldInfoIndex will be incremented to 0 in the if statement


            if (index == ++fieldInfoIndex)
            {
                // Editing the count leaves EntryList at its current length.
                p.UserFields.NumberOfEntries = Convert.ToUInt32(value, 16);
                return;
            }
            
            // Walks EntryList in display order, two index positions per item.
            for (int i = 0; i < p.UserFields.EntryList.Count; i++)
            {
                if (index == ++fieldInfoIndex)
                {
                    p.UserFields.EntryList[i].ConnId = Convert.ToUInt32(value, 16);
                    return;
                }

                if (index == ++fieldInfoIndex)
                {
                    p.UserFields.EntryList[i].Credits = Convert.ToUInt32(value, 16);
                    return;
                }
            }
        }

        #endregion
    }
    #endregion

    #region Packet Info CoreGenericErrorNtf
    /// <summary>
    /// Single-field view of a generic error notification. Its one entry is the status at index 0.
    /// </summary>
    public class CoreGenericErrorNtfInfo : Framework.PacketInfoBase
    {
        #region Constructor
        // ---------------------------------------------------------------------
        // Constructor
        // ---------------------------------------------------------------------
        public CoreGenericErrorNtfInfo(CoreGenericErrorNtf packet)
          : base(packet)
        {
            // Builds the status entry at construction time.
            UpdateFieldInfoFromPacket();
        }

        #endregion

        #region Properties
        // ---------------------------------------------------------------------
        // Properties
        // ---------------------------------------------------------------------       

        public override String Name
        {
            get { return "Core Generic Error Ntf"; }
        }

        public override String DisplayGroup
        {
            get { return "NCI Core"; }
        }

        #endregion

        #region Public Methods
        // ---------------------------------------------------------------------
        // Public Methods
        // ---------------------------------------------------------------------

        public override void UpdateFieldInfoFromPacket()
        {
            CoreGenericErrorNtf p = (CoreGenericErrorNtf)packet;

            // Clear the field info list
            fieldInfoList.Clear();
            
            // The status byte and its name come from StatusCodesInfo, as in the response classes.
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
            CoreGenericErrorNtf p = (CoreGenericErrorNtf)packet;
            int fieldInfoIndex = -1; // Start at -1 the fieldInfoIndex will be incremented to 0 in the if statement


            if (index == ++fieldInfoIndex)
            {
                p.UserFields.Status = Convert.ToUInt32(value, 16);
            }
        }

        #endregion
    }
    #endregion

    #region Packet Info CoreInterfaceErrorNtf
    /// <summary>
    /// Field view of an interface error notification. Status is at index 0 and the Conn ID of the
    /// affected Logical Connection is at index 1.
    /// </summary>
    public class CoreInterfaceErrorNtfInfo : Framework.PacketInfoBase
    {
        #region Constructor
        // ---------------------------------------------------------------------
        // Constructor
        // ---------------------------------------------------------------------
        public CoreInterfaceErrorNtfInfo(CoreInterfaceErrorNtf packet)
          : base(packet)
        {
            // Builds both entries at construction time.
            UpdateFieldInfoFromPacket();
        }

        #endregion

        #region Properties
        // ---------------------------------------------------------------------
        // Properties
        // ---------------------------------------------------------------------       

        public override String Name
        {
            get { return "Core Interface Error Ntf"; }
        }

        public override String DisplayGroup
        {
            get { return "NCI Core"; }
        }

        #endregion

        #region Public Methods
        // ---------------------------------------------------------------------
        // Public Methods
        // ---------------------------------------------------------------------

        public override void UpdateFieldInfoFromPacket()
        {
            CoreInterfaceErrorNtf p = (CoreInterfaceErrorNtf)packet;

            // Clear the field info list
            fieldInfoList.Clear();
            
            // Status is resolved through the shared StatusCodesInfo lookup.
            fieldInfoList.Add(new Framework.PacketFieldInfo("Status",
                                                             StatusCodesInfo.StatusCodesToDescription(),
                                                             8,
                                                             FormatValue(p.UserFields.Status, 8),
                                                             StatusCodesInfo.StatusCodesToString((StatusCodesEnum)StatusCodesInfo.ValueToStatusCodes(p.UserFields.Status))));
            
            // The Conn ID is listed as a full octet, with no masking.
            fieldInfoList.Add(new Framework.PacketFieldInfo("Conn ID",
                                                             "The identifier of the Logical Connection where the error occurred. The four least significant bits of the octet SHALL contain the Conn ID as defined in Table 4. The four most significant bits are RFU.",
                                                             8,
                                                             FormatValue(p.UserFields.ConnId, 8)));

        }

        /// <summary>
        /// Two fixed positions: index 0 writes Status and then returns, and index 1 writes ConnId.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            CoreInterfaceErrorNtf p = (CoreInterfaceErrorNtf)packet;
            int fieldInfoIndex = -1; // Start at -1 the fieldInfoIndex will be incremented to 0 in the if statement


            if (index == ++fieldInfoIndex)
            {
                p.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
            
            if (index == ++fieldInfoIndex)
            {
                p.UserFields.ConnId = Convert.ToUInt32(value, 16);
            }
        }

        #endregion
    }
    #endregion
}
