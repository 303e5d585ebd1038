using System;
using System.Windows.Forms;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Informational object for the CommandCompleteForReadNumBroadcastRetrans packet
    /// </summary>
    public class CommandCompleteForReadNumBroadcastRetransInfo : PacketInfoBase
    {
        #region Construction
        /// <summary>
        /// Constructs an CommandCompleteForReadNumBroadcastRetransInfo for the specified packet
        /// </summary>
        /// <param name="packet">Packet to build the CommandCompleteForReadNumBroadcastRetransInfo for</param>
        public CommandCompleteForReadNumBroadcastRetransInfo(CommandCompleteForReadNumBroadcastRetrans packet) : base(packet)
        {
            // Fills the field list at once so the four rows are ready before the info object is
            // displayed.
            UpdateFieldInfoFromPacket();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the display name of the type of packet represented
        /// </summary>
        public override string Name
        {
            get { return "Command Complete For Read Num Broadcast Retrans"; }
        }

        /// <summary>
        /// Gets the display group to which this packet belongs
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Updates the collection of packet fieldInfoList, using values from the containing packet.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForReadNumBroadcastRetrans comInfo = (CommandCompleteForReadNumBroadcastRetrans)packet;

            // Clearing first keeps repeated refreshes from appending duplicate rows.
            fieldInfoList.Clear();

            // Row order sets the index checked by UpdatePacketFromFieldInfo; the two methods must
            // change together.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(comInfo.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.DropDown));
            // The opcode row is 16 bits wide and is the one row refused on edit below.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(comInfo.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(comInfo.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.DropDown));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(comInfo.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(comInfo.UserFields.Status)), "", "", true, false, false, DataEntryMode.DropDown));
            // The retransmission count is appended last, so it is index 3 in the edit method.
            fieldInfoList.Add(new PacketFieldInfo("Num Broadcast Retransmissions", "", 8, FormatValue(comInfo.UserFields.NumBroadcastRetransmissions, 8, false), "", "", "", true, false, false, DataEntryMode.DropDown));
        }

        /// <summary>
        /// Updates the packet following a validation of values in the containing collection
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForReadNumBroadcastRetrans comInfo = (CommandCompleteForReadNumBroadcastRetrans)packet;

            // Starting at -1 lets each pre-increment match the next row index, beginning at 0.
            int current = -1;

            // Values are parsed as hex, so "0A" stores 10; non-hex text makes Convert throw.
            if (index == ++current) // "Num HCI Command Packets"
            { comInfo.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; }

            // The opcode row cannot be set; an edit at index 1 throws instead of being dropped.
            if (index == ++current) // "Command OpCode"
            { throw new Exception("Tried to set non-settable field CommandOpcode"); }

            if (index == ++current) // "Status"
            { comInfo.UserFields.Status = Convert.ToUInt32(value, 16); return; }

            // An index past the last row falls through every check and changes nothing.
            if (index == ++current) // "Num Broadcast Retransmissions"
            { comInfo.UserFields.NumBroadcastRetransmissions = Convert.ToUInt32(value, 16); return; }

        }
        #endregion
    }
}
