/*
 * Builds the display rows for a vendor-specific LE APCF service data command-complete event and
 * writes edited row values back into that packet. UpdateFieldInfoFromPacket rebuilds fieldInfoList
 * as six rows in a fixed order. UpdatePacketFromFieldInfo maps a row index back to a field by
 * counting through that same order, so the two methods must list fields identically. The
 * constructor fills the rows once, and a write changes only the packet, so the rows show old
 * values until UpdateFieldInfoFromPacket runs again. Edited values arrive as hexadecimal text.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Provides wrapper around base class PacketInfoBase.
    /// Provides decode information for all user facing fields of the CommandCompleteForLeApcfServiceData event.
    /// </summary>
    public class CommandCompleteForLeApcfServiceDataInfo : PacketInfoBase
    {
        // ------------------------------------------
        #region Construction
        // ------------------------------------------

        /// <summary>
        /// Constructor for this class.
        /// </summary>
        public CommandCompleteForLeApcfServiceDataInfo(CommandCompleteForLeApcfServiceData packet) : base(packet)
        {
            // Fills the row list at construction, so a new instance can be displayed without a
            // separate refresh call.
            UpdateFieldInfoFromPacket();
        }

        #endregion

        // ------------------------------------------
        #region Public Properties
        // ------------------------------------------

        /// <summary>
        /// User facing name of the packet.
        /// </summary>
        public override string Name { get { return "Command Complete For Le Apcf Service Data"; } }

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
            // The cast depends on packet holding the CommandCompleteForLeApcfServiceData passed to
            // the constructor; any other type would throw InvalidCastException.
            CommandCompleteForLeApcfServiceData pkt = (CommandCompleteForLeApcfServiceData)packet;
            // Clearing first means a second call after an edit replaces the six rows rather than
            // appending another six.
            fieldInfoList.Clear();


            // Row 0. Each row carries a name, description, bit width and formatted value, then
            // decoded text, min and max strings. This field has no lookup table, so the decoded,
            // min and max slots are empty.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "",
                                                   8,
                                                   FormatValue(pkt.UserFields.NumHciCommandPackets, 8, false),
                                                   "", "", "",
                                                   true, false, false, DataEntryMode.normal));


            // Row 1, 16 bits wide. The raw number is turned into its opcode enum and then into
            // text for the decoded column. Its first flag is false, matching the setter below,
            // which refuses this index.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(),
                                                   16,
                                                   FormatValue(pkt.UserFields.CommandOpcode, 16, false),
                                                   CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(pkt.UserFields.CommandOpcode)),
                                                   "", "",
                                                   false, true, false, DataEntryMode.normal));


            // Row 2: the status value goes through the shared error-code tables, first to an enum
            // and then to display text.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(),
                                                   8,
                                                   FormatValue(pkt.UserFields.Status, 8, false),
                                                   ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(pkt.UserFields.Status)),
                                                   "", "",
                                                   true, false, false, DataEntryMode.normal));


            // Row 3 has the same false first flag as Command OpCode, and the setter rejects it
            // too.
            fieldInfoList.Add(new PacketFieldInfo("APCF_opcode", "Service Data",
                                                   8,
                                                   FormatValue(pkt.UserFields.ApcfOpcode, 8, false),
                                                   "", "", "",
                                                   false, false, false, DataEntryMode.normal));


            // Row 4 decodes the action value through the packet's own nested ApcfActionInfo lookup
            // rather than a shared table.
            fieldInfoList.Add(new PacketFieldInfo("APCF_Action", CommandCompleteForLeApcfServiceData.UserFieldsWrapper.ApcfActionInfo.ApcfActionToDescription(),
                                                   8,
                                                   FormatValue(pkt.UserFields.ApcfAction, 8, false),
                                                   CommandCompleteForLeApcfServiceData.UserFieldsWrapper.ApcfActionInfo.ApcfActionToString(CommandCompleteForLeApcfServiceData.UserFieldsWrapper.ApcfActionInfo.ValueToApcfAction(pkt.UserFields.ApcfAction)),
                                                   "", "",
                                                   true, false, false, DataEntryMode.normal));


            // Row 5 is the last row; it must stay at index 5 so the final branch of
            // UpdatePacketFromFieldInfo still targets it.
            fieldInfoList.Add(new PacketFieldInfo("APCF_AvailableSpaces", "Number of free entries still available for Service Data table",
                                                   8,
                                                   FormatValue(pkt.UserFields.ApcfAvailablespaces, 8, false),
                                                   "", "", "",
                                                   true, false, false, DataEntryMode.normal));




        }

        /// <summary>
        /// Update the packet with the specified value.
        /// </summary>
        /// <param name="index">index of field to update</param>
        /// <param name="value">new value of field</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // index counts rows in the order UpdateFieldInfoFromPacket added them; value is
            // hexadecimal text.
            CommandCompleteForLeApcfServiceData pkt = (CommandCompleteForLeApcfServiceData)packet;
            // Starting at -1 makes the pre-increments yield 0, 1, 2 and so on. For example, index
            // 2 fails two checks and matches the third, which writes Status. An index above 5
            // matches nothing, and the method returns without changing the packet.
            int i = -1;

            if (index == ++i)
            {
                // Parsed as base 16, so "1A" stores 26. Non-hex text throws FormatException and
                // text beyond 32 bits throws OverflowException, both before anything is stored. No
                // 8-bit limit is applied in this method, so "1FF" stores 511.
                pkt.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i)
            {
                // Rows 1 and 3 are display-only; editing either throws instead of returning, so
                // the caller sees the failure.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }

            if (index == ++i)
            {
                pkt.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i)
            {
                throw new Exception("Tried to set non-settable field ApcfOpcode");
            }

            if (index == ++i)
            {
                pkt.UserFields.ApcfAction = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i)
            {
                // Index 5 is the last index handled; it writes the free-entry count with the same
                // hex parsing.
                pkt.UserFields.ApcfAvailablespaces = Convert.ToUInt32(value, 16);
                return;
            }
        } 
        #endregion
    }

}
