/*
 * Provides display rows and edit write-back for two vendor-specific packets: the LE extended set
 * scan parameters command and its command-complete event. Each class rebuilds its fieldInfoList in
 * a fixed order in UpdateFieldInfoFromPacket. Its UpdatePacketFromFieldInfo counts through that
 * same order to map a row index to a field, so the two methods in a class must change together.
 * The command's five rows all accept hexadecimal edits, while the event's three rows follow the
 * common command-complete layout and refuse edits to the opcode. Both constructors build their
 * rows at once.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Provides wrapper around base class PacketInfoBase.
    /// Provides decode information for all user facing fields of the LeExtendedSetScanParameters command.
    /// </summary>
    public class LeExtendedSetScanParametersInfo : PacketInfoBase
    {
        // ------------------------------------------
        #region Construction
        // ------------------------------------------

        /// <summary>
        /// Constructor for this class.
        /// </summary>
        public LeExtendedSetScanParametersInfo(LeExtendedSetScanParameters packet) : base(packet)
        {
            // Builds the five rows at construction.
            UpdateFieldInfoFromPacket();
        }

        #endregion

        // ------------------------------------------
        #region Public Properties
        // ------------------------------------------

        /// <summary>
        /// User facing name of the packet.
        /// </summary>
        public override string Name { get { return "Le Extended Set Scan Parameters"; } }

        /// <summary>
        /// Name of the display group that the packet is a member of.
        /// </summary>
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        #endregion

        // ------------------------------------------
        #region Public Methods
        // ------------------------------------------

        /// <summary>
        /// Update the arrays of information regarding the fields of the packet,
        ///   based on the current state of the packet.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast succeeds only for the LeExtendedSetScanParameters given to the constructor.
            LeExtendedSetScanParameters pkt = (LeExtendedSetScanParameters)packet;
            // The list is emptied first, so each refresh produces exactly five rows.
            fieldInfoList.Clear();


            // Row 0: the scan type is decoded through the lookup nested in the packet's
            // UserFieldsWrapper.
            fieldInfoList.Add(new PacketFieldInfo("LE_Ex_Scan_Type", LeExtendedSetScanParameters.UserFieldsWrapper.LeExScanTypeInfo.LeExScanTypeToDescription(),
                                                   8,
                                                   FormatValue(pkt.UserFields.LeExScanType, 8, false),
                                                   LeExtendedSetScanParameters.UserFieldsWrapper.LeExScanTypeInfo.LeExScanTypeToString(LeExtendedSetScanParameters.UserFieldsWrapper.LeExScanTypeInfo.ValueToLeExScanType(pkt.UserFields.LeExScanType)),
                                                   "", "",
                                                   true, false, false, DataEntryMode.normal));


            // Row 1 is 32 bits, with min and max passed as eight-digit hex strings matching that
            // width. The value counts 0.625 ms slots, so the default 0x0010 is 16 × 0.625 = 10 ms
            // and the minimum 0x0004 is 2.5 ms.
            fieldInfoList.Add(new PacketFieldInfo("LE_Ex_Scan_Interval", "This is defined as the time interval from when the Controller started its last LE scan until it begins the subsequent LE scan,Range: 0x0004 to 0x00FFFFFF, Default: 0x0010 (10 ms), Time = N * 0.625 msec, Time Range: 2.5 msec to 10442.25 seconds ",
                                                   32,
                                                   FormatValue(pkt.UserFields.LeExScanInterval, 32, false),
                                                   "", "00000004", "00FFFFFF",
                                                   true, true, false, DataEntryMode.normal));


            // Row 2 uses the same unit, and its max string 0000FFFF limits the value to 16 bits
            // although the field is 32 bits wide. The rule that the window must not exceed the
            // interval appears only in the description; neither method here compares the two rows.
            fieldInfoList.Add(new PacketFieldInfo("LE_Ex_Scan_Window", "The duration of the LE scan. LE_Scan_Window shall be less than or equal to LE_Scan_Interval, Range: 0x0004 to 0xFFFF, Default: 0x0010 (10 ms), Time = N * 0.625 msec, Time Range: 2.5 msec to 40.95 seconds",
                                                   32,
                                                   FormatValue(pkt.UserFields.LeExScanWindow, 32, false),
                                                   "", "00000004", "0000FFFF",
                                                   true, true, false, DataEntryMode.normal));


            // Row 3 shares the device address type tables with other packets.
            fieldInfoList.Add(new PacketFieldInfo("Own_Address_Type", DeviceAddressTypeInfo.DeviceAddressTypeToDescription(),
                                                   8,
                                                   FormatValue(pkt.UserFields.OwnAddressType, 8, false),
                                                   DeviceAddressTypeInfo.DeviceAddressTypeToString(DeviceAddressTypeInfo.ValueToDeviceAddressType(pkt.UserFields.OwnAddressType)),
                                                   "", "",
                                                   true, false, false, DataEntryMode.normal));


            // Row 4 is the last row, and setter index 4 must keep pointing here.
            fieldInfoList.Add(new PacketFieldInfo("LE_Ex_Scan_Filter_Policy", LeExtendedSetScanParameters.UserFieldsWrapper.LeExScanFilterPolicyInfo.LeExScanFilterPolicyToDescription(),
                                                   8,
                                                   FormatValue(pkt.UserFields.LeExScanFilterPolicy, 8, false),
                                                   LeExtendedSetScanParameters.UserFieldsWrapper.LeExScanFilterPolicyInfo.LeExScanFilterPolicyToString(LeExtendedSetScanParameters.UserFieldsWrapper.LeExScanFilterPolicyInfo.ValueToLeExScanFilterPolicy(pkt.UserFields.LeExScanFilterPolicy)),
                                                   "", "",
                                                   true, false, false, DataEntryMode.normal));




        }

        /// <summary>
        /// Update the packet with the specified value.
        /// </summary>
        /// <param name="index">index of field to update</param>
        /// <param name="value">new value of field</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // Index order: 0 type, 1 interval, 2 window, 3 own address type, 4 filter policy.
            LeExtendedSetScanParameters pkt = (LeExtendedSetScanParameters)packet;
            // Each ++i yields the next row number, starting at 0. An index outside 0 to 4 leaves
            // the packet unchanged.
            int i = -1;

            if (index == ++i)
            {
                // Hex parse, so "01" stores 1; invalid text throws before anything is stored.
                pkt.UserFields.LeExScanType = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i)
            {
                // Stores any 32-bit value. The 00000004 to 00FFFFFF bounds handed to the row are
                // not checked in this method, so "1000000" would be accepted here.
                pkt.UserFields.LeExScanInterval = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i)
            {
                // Likewise, the 0000FFFF max and the relation to the interval are not checked when
                // the window is written.
                pkt.UserFields.LeExScanWindow = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i)
            {
                pkt.UserFields.OwnAddressType = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i)
            {
                pkt.UserFields.LeExScanFilterPolicy = Convert.ToUInt32(value, 16);
                return;
            }
        } 
        #endregion
    }

    /// <summary>
    /// Provides wrapper around base class PacketInfoBase.
    /// Provides decode information for all user facing fields of the CommandCompleteForLeExtendedSetScanParameters event.
    /// </summary>
    public class CommandCompleteForLeExtendedSetScanParametersInfo : PacketInfoBase
    {
        // ------------------------------------------
        #region Construction
        // ------------------------------------------

        /// <summary>
        /// Constructor for this class.
        /// </summary>
        public CommandCompleteForLeExtendedSetScanParametersInfo(CommandCompleteForLeExtendedSetScanParameters packet) : base(packet)
        {
            // Fills the three common command-complete rows straight away.
            UpdateFieldInfoFromPacket();
        }

        #endregion

        // ------------------------------------------
        #region Public Properties
        // ------------------------------------------

        /// <summary>
        /// User facing name of the packet.
        /// </summary>
        public override string Name { get { return "Command Complete For Le Extended Set Scan Parameters"; } }

        /// <summary>
        /// Name of the display group that the packet is a member of.
        /// </summary>
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        #endregion

        // ------------------------------------------
        #region Public Methods
        // ------------------------------------------

        /// <summary>
        /// Update the arrays of information regarding the fields of the packet,
        ///   based on the current state of the packet.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast is valid only for the event type this class wraps.
            CommandCompleteForLeExtendedSetScanParameters pkt = (CommandCompleteForLeExtendedSetScanParameters)packet;
            // Cleared so that the three rows are replaced, not appended, on refresh.
            fieldInfoList.Clear();


            // Row 0 is an 8-bit count with no decode table.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "",
                                                   8,
                                                   FormatValue(pkt.UserFields.NumHciCommandPackets, 8, false),
                                                   "", "", "",
                                                   true, false, false, DataEntryMode.normal));


            // Row 1 is display-only: its first flag is false and the setter throws for it.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(),
                                                   16,
                                                   FormatValue(pkt.UserFields.CommandOpcode, 16, false),
                                                   CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(pkt.UserFields.CommandOpcode)),
                                                   "", "",
                                                   false, true, false, DataEntryMode.normal));


            // Row 2: the status text comes from the shared error-code tables.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(),
                                                   8,
                                                   FormatValue(pkt.UserFields.Status, 8, false),
                                                   ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(pkt.UserFields.Status)),
                                                   "", "",
                                                   true, false, false, DataEntryMode.normal));




        }

        /// <summary>
        /// Update the packet with the specified value.
        /// </summary>
        /// <param name="index">index of field to update</param>
        /// <param name="value">new value of field</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // Indices: 0 count, 1 opcode, 2 status.
            CommandCompleteForLeExtendedSetScanParameters pkt = (CommandCompleteForLeExtendedSetScanParameters)packet;
            // Starting at -1 makes the first ++i check compare against 0; an index above 2 causes
            // no write.
            int i = -1;

            if (index == ++i)
            {
                pkt.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i)
            {
                // Index 1 always throws, so any caller that offers edits on the opcode row must
                // handle this exception.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }

            if (index == ++i)
            {
                // Parsed as hex; the 8-bit width is not enforced here.
                pkt.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
        } 
        #endregion
    }

}
