/*
 * Presents the command-complete event for the LE controller activity energy query as seven display
 * rows and writes hexadecimal edits back into the packet. UpdateFieldInfoFromPacket clears and
 * rebuilds fieldInfoList in a fixed order: first the three common command-complete rows, then four
 * 32-bit counters. UpdatePacketFromFieldInfo walks the same order with a counter to find which
 * field an index names. Adding, removing or reordering a row in one method therefore needs the
 * same change in the other.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Provides wrapper around base class PacketInfoBase.
    /// Provides decode information for all user facing fields of the CommandCompleteForLeGetControllerActivityEnergyInfo event.
    /// </summary>
    public class CommandCompleteForLeGetControllerActivityEnergyInfoInfo : PacketInfoBase
    {
        // ------------------------------------------
        #region Construction
        // ------------------------------------------

        /// <summary>
        /// Constructor for this class.
        /// </summary>
        public CommandCompleteForLeGetControllerActivityEnergyInfoInfo(CommandCompleteForLeGetControllerActivityEnergyInfo packet) : base(packet)
        {
            // Builds the rows immediately, so the object can be displayed right after
            // construction.
            UpdateFieldInfoFromPacket();
        }

        #endregion

        // ------------------------------------------
        #region Public Properties
        // ------------------------------------------

        /// <summary>
        /// User facing name of the packet.
        /// </summary>
        public override string Name { get { return "Command Complete For Le Get Controller Activity Energy Info"; } }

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
            // Casting the stored packet back to its concrete type gives access to UserFields. The
            // cast only succeeds for the packet type this constructor accepts.
            CommandCompleteForLeGetControllerActivityEnergyInfo pkt = (CommandCompleteForLeGetControllerActivityEnergyInfo)packet;
            // The list is rebuilt from empty on every call, so repeated refreshes never leave
            // duplicate or outdated rows.
            fieldInfoList.Clear();


            // Row 0 is an 8-bit count with no decode table, hence the empty decoded, min and max
            // strings.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "",
                                                   8,
                                                   FormatValue(pkt.UserFields.NumHciCommandPackets, 8, false),
                                                   "", "", "",
                                                   true, false, false, DataEntryMode.normal));


            // Row 1: the opcode value is mapped to its enum and then to a name for the decoded
            // column. The false first flag marks the one row the setter below refuses.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(),
                                                   16,
                                                   FormatValue(pkt.UserFields.CommandOpcode, 16, false),
                                                   CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(pkt.UserFields.CommandOpcode)),
                                                   "", "",
                                                   false, true, false, DataEntryMode.normal));


            // Row 2: Status is decoded through the shared error-code tables.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(),
                                                   8,
                                                   FormatValue(pkt.UserFields.Status, 8, false),
                                                   ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(pkt.UserFields.Status)),
                                                   "", "",
                                                   true, false, false, DataEntryMode.normal));


            // Rows 3 to 6 are 32-bit counters with no decode table or bounds. Like every field
            // wider than 8 bits in these classes, their second flag is true.
            fieldInfoList.Add(new PacketFieldInfo("total_tx_time_ms", "total time performing tx",
                                                   32,
                                                   FormatValue(pkt.UserFields.TotalTxTimeMs, 32, false),
                                                   "", "", "",
                                                   true, true, false, DataEntryMode.normal));


            fieldInfoList.Add(new PacketFieldInfo("total_rx_time_ms", "total time performing rx",
                                                   32,
                                                   FormatValue(pkt.UserFields.TotalRxTimeMs, 32, false),
                                                   "", "", "",
                                                   true, true, false, DataEntryMode.normal));


            fieldInfoList.Add(new PacketFieldInfo("total_idle_time_ms", "total time in idle(non-sleep low power states)",
                                                   32,
                                                   FormatValue(pkt.UserFields.TotalIdleTimeMs, 32, false),
                                                   "", "", "",
                                                   true, true, false, DataEntryMode.normal));


            // The description gives the unit as current times voltage times time. For example, 10
            // mA at 3 V for 100 ms would read 3000.
            fieldInfoList.Add(new PacketFieldInfo("total_energy_used", "total energy used [product of current (mA), voltage(V) and time(ms)]",
                                                   32,
                                                   FormatValue(pkt.UserFields.TotalEnergyUsed, 32, false),
                                                   "", "", "",
                                                   true, true, false, DataEntryMode.normal));




        }

        /// <summary>
        /// Update the packet with the specified value.
        /// </summary>
        /// <param name="index">index of field to update</param>
        /// <param name="value">new value of field</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // Row indices follow the order of UpdateFieldInfoFromPacket: 0 count, 1 opcode, 2
            // status, and 3 to 6 the four counters.
            CommandCompleteForLeGetControllerActivityEnergyInfo pkt = (CommandCompleteForLeGetControllerActivityEnergyInfo)packet;
            // Pre-incrementing from -1 numbers the checks 0 through 6; index 5 passes five checks
            // and writes TotalIdleTimeMs. Negative or larger indices change nothing.
            int i = -1;

            if (index == ++i)
            {
                // Base-16 parse, so "0A" gives 10. Invalid hex throws FormatException and more
                // than 32 bits throws OverflowException, leaving the field unchanged.
                pkt.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i)
            {
                // The opcode is display-only; an edit attempt surfaces as an exception rather than
                // a silent no-op.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }

            if (index == ++i)
            {
                pkt.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i)
            {
                // Each counter takes up to eight hex digits, the full 32-bit range; "FFFFFFFF"
                // stores 4294967295.
                pkt.UserFields.TotalTxTimeMs = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i)
            {
                pkt.UserFields.TotalRxTimeMs = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i)
            {
                pkt.UserFields.TotalIdleTimeMs = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++i)
            {
                // Index 6 is the last one handled; any higher index leaves the method without a
                // write.
                pkt.UserFields.TotalEnergyUsed = Convert.ToUInt32(value, 16);
                return;
            }
        } 
        #endregion
    }

}
