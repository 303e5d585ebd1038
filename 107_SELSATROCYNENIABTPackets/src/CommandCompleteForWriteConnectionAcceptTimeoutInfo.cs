using System;


namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Event Packet Info for CommandCompleteForWriteConnectionAcceptTimeout
    /// </summary>
    public class CommandCompleteForWriteConnectionAcceptTimeoutInfo : SELSATRO.Framework.PacketInfoBase
    {
        #region Constructors
        /// <summary>
        /// Constructor specifying CommandCompleteForWriteConnectionAcceptTimeout
        /// </summary>
        /// <param name="packet">The packet containing the CommandCompleteForWriteConnectionAcceptTimeout</param>
        public CommandCompleteForWriteConnectionAcceptTimeoutInfo(CommandCompleteForWriteConnectionAcceptTimeout packet)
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
            get { return "Command Complete For Write Connection Accept Timeout"; }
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
            // The list is rebuilt from scratch each time, so the display always matches the
            // current packet fields.
            CommandCompleteForWriteConnectionAcceptTimeout Command = (CommandCompleteForWriteConnectionAcceptTimeout)packet;
            fieldInfoList.Clear();

            // The field indices follow this Add order: 0 is the packet count, 1 is the opcode and
            // 2 is the status. The write path depends on that order.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(Command.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Integer));
            // The opcode appears with its decoded name but is refused on write at index 1.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(Command.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(Command.UserFields.CommandOpcode)), "", "", false, true, false, SELSATRO.Framework.DataEntryMode.Integer));
            // This event carries no return parameter after the status, so the list ends here.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(Command.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(Command.UserFields.Status)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Integer));
            
        }

        /// <summary>
        /// Populates the packet from the GUI data elements.
        /// </summary>
        /// <param name="index">The index of the GUI data element being updated</param>
        /// <param name="value">The new value of the GUI data element being updated</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForWriteConnectionAcceptTimeout Command = (CommandCompleteForWriteConnectionAcceptTimeout)packet;
            int curIndex = -1;
            // The ++curIndex steps follow the Add order above. An index of 3 or more matches
            // nothing and is ignored.
            if (index == ++curIndex)
            {
                // The input is read as hex, so "01" stores 1. A malformed string throws before
                // anything is assigned.
                Command.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++curIndex)
            {
                // The opcode is refused so that the event keeps the opcode it was built with.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++curIndex)
            {
                // The status is parsed as hex, so "0C" stores 12. Any value that fits a uint is
                // accepted, with no check against the 8 bits shown.
                Command.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            
        }
        #endregion
    }
    
}
