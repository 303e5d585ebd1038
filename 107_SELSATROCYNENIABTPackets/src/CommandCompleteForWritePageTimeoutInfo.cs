using System;


namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Event Packet Info for CommandCompleteForWritePageTimeout
    /// </summary>
    public class CommandCompleteForWritePageTimeoutInfo : SELSATRO.Framework.PacketInfoBase
    {
        #region Constructors
        /// <summary>
        /// Constructor specifying CommandCompleteForWritePageTimeout
        /// </summary>
        /// <param name="packet">The packet containing the CommandCompleteForWritePageTimeout</param>
        public CommandCompleteForWritePageTimeoutInfo(CommandCompleteForWritePageTimeout packet)
            : base(packet)
        {
            // Pull the information from the packet.
            UpdateFieldInfoFromPacket();
        }
        #endregion

        #region Base Class Overrides
        /// <summary>
        /// Gets the name of the packet
        /// </summary>
        public override string Name
        {
            get { return "Command Complete For Write Page Timeout"; }
        }

        /// <summary>
        /// Gets the display group of the packet
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        /// <summary>
        /// Updates the list of GUI data elements based on the current
        /// contents of the packet object.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The list is rebuilt each refresh, so the shown values always match the packet.
            CommandCompleteForWritePageTimeout Command = (CommandCompleteForWritePageTimeout)packet;
            fieldInfoList.Clear();

            // The Add order fixes the indices: 0 is the packet count, 1 is the opcode and 2 is the
            // status. The write path counts the same way.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(Command.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Integer));
            // The opcode can be seen with its decoded name but cannot be written.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(Command.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(Command.UserFields.CommandOpcode)), "", "", false, true, false, SELSATRO.Framework.DataEntryMode.Integer));
            // The Write command returns only a status, so no further field follows.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(Command.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(Command.UserFields.Status)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Integer));
            
        }

        /// <summary>
        /// Populates the packet from the GUI data elements.
        /// </summary>
        /// <param name="index">The index of the GUI data element being updated</param>
        /// <param name="value">The new value of the GUI data element being updated</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForWritePageTimeout Command = (CommandCompleteForWritePageTimeout)packet;
            int curIndex = -1;
            // ++curIndex walks the Add order. Indices of 3 or more are ignored.
            if (index == ++curIndex)
            {
                // The value is parsed as hex. "05" stores 5, and bad text throws FormatException.
                Command.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++curIndex)
            {
                // The opcode of this event is fixed, so edits throw.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++curIndex)
            {
                // The status is parsed as hex, so "00" stores 0. There is no check against the 8
                // bits shown.
                Command.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            
        }
        #endregion
    }
    
}
