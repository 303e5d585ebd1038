using System;
using System.Windows.Forms;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Informational object for the CommandCompleteForSetControllerToHostFlowControl packet
    /// </summary>
    public class CommandCompleteForSetControllerToHostFlowControlInfo : PacketInfoBase
    {
        #region Construction
        /// <summary>
        /// Constructs an CommandCompleteForSetControllerToHostFlowControlInfo for the specified packet
        /// </summary>
        /// <param name="packet">Packet to build the CommandCompleteForSetControllerToHostFlowControlInfo for</param>
        public CommandCompleteForSetControllerToHostFlowControlInfo(CommandCompleteForSetControllerToHostFlowControl packet) : base(packet)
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
            get { return "Command Complete For Set Controller To Host Flow Control"; }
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
            CommandCompleteForSetControllerToHostFlowControl comInfo = (CommandCompleteForSetControllerToHostFlowControl)packet;

            // Clearing first keeps repeated refreshes from appending duplicate rows.
            fieldInfoList.Clear();

            // Row order sets the index used by UpdatePacketFromFieldInfo; keep both methods in
            // step.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(comInfo.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.DropDown));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(comInfo.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(comInfo.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.DropDown));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(comInfo.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(comInfo.UserFields.Status)), "", "", true, false, false, DataEntryMode.DropDown));
        }

        /// <summary>
        /// Updates the packet following a validation of values in the containing collection
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForSetControllerToHostFlowControl comInfo = (CommandCompleteForSetControllerToHostFlowControl)packet;

            // Starting at -1 lets each pre-increment match the next row index from 0.
            int current = -1;

            // Values are parsed as hex, so "0A" stores 10; non-hex text makes Convert throw.
            if (index == ++current) // "Num HCI Command Packets"
            { comInfo.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; }

            // The opcode row cannot be set; an edit at index 1 throws.
            if (index == ++current) // "Command OpCode"
            { throw new Exception("Tried to set non-settable field CommandOpcode"); }

            if (index == ++current) // "Status"
            { comInfo.UserFields.Status = Convert.ToUInt32(value, 16); return; }

        }
        #endregion
    }
}
