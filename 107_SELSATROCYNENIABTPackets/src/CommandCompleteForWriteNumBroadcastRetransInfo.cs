using System;
using System.Windows.Forms;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Informational object for the CommandCompleteForWriteNumBroadcastRetrans packet
    /// </summary>
    public class CommandCompleteForWriteNumBroadcastRetransInfo : PacketInfoBase
    {
        #region Construction
        /// <summary>
        /// Constructs an CommandCompleteForWriteNumBroadcastRetransInfo for the specified packet
        /// </summary>
        /// <param name="packet">Packet to build the CommandCompleteForWriteNumBroadcastRetransInfo for</param>
        public CommandCompleteForWriteNumBroadcastRetransInfo(CommandCompleteForWriteNumBroadcastRetrans packet) : base(packet)
        {
            // Fills the field list on construction so the three rows are ready for display.
            UpdateFieldInfoFromPacket();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the display name of the type of packet represented
        /// </summary>
        public override string Name
        {
            get { return "Command Complete For Write Num Broadcast Retrans"; }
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
            CommandCompleteForWriteNumBroadcastRetrans comInfo = (CommandCompleteForWriteNumBroadcastRetrans)packet;

            // Clearing first keeps repeated refreshes from appending duplicate rows.
            fieldInfoList.Clear();

            // Row order sets the index used by UpdatePacketFromFieldInfo; keep both methods in
            // step.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(comInfo.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.DropDown));
            // The opcode is 16 bits, four hex digits, and is refused on edit below.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(comInfo.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(comInfo.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.DropDown));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(comInfo.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(comInfo.UserFields.Status)), "", "", true, false, false, DataEntryMode.DropDown));
        }

        /// <summary>
        /// Updates the packet following a validation of values in the containing collection
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForWriteNumBroadcastRetrans comInfo = (CommandCompleteForWriteNumBroadcastRetrans)packet;

            // Starting at -1 lets each pre-increment match the next row index from 0.
            int current = -1;

            // Values are parsed as hex, so "0A" stores 10; non-hex text makes Convert throw.
            if (index == ++current) // "Num HCI Command Packets"
            { comInfo.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; }

            // Editing the opcode row throws, so it cannot be changed through this path.
            if (index == ++current) // "Command OpCode"
            { throw new Exception("Tried to set non-settable field CommandOpcode"); }

            if (index == ++current) // "Status"
            { comInfo.UserFields.Status = Convert.ToUInt32(value, 16); return; }

        }
        #endregion
    }
}
