using System;


namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Event Packet Info for CommandCompleteForReadConnectionAcceptTimeout
    /// </summary>
    public class CommandCompleteForReadConnectionAcceptTimeoutInfo : SELSATRO.Framework.PacketInfoBase
    {
        #region Constructors
        /// <summary>
        /// Constructor specifying CommandCompleteForReadConnectionAcceptTimeout
        /// </summary>
        /// <param name="packet">The packet containing the CommandCompleteForReadConnectionAcceptTimeout</param>
        public CommandCompleteForReadConnectionAcceptTimeoutInfo(CommandCompleteForReadConnectionAcceptTimeout packet)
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
            get { return "Command Complete For Read Connection Accept Timeout"; }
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
            // The list is cleared before it is rebuilt, so refreshing the same packet again never
            // duplicates entries.
            CommandCompleteForReadConnectionAcceptTimeout Command = (CommandCompleteForReadConnectionAcceptTimeout)packet;
            fieldInfoList.Clear();

            // The order of these Add calls sets the index of each field. UpdatePacketFromFieldInfo
            // counts in the same order, so a field inserted or moved here must be moved there as
            // well.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(Command.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Integer));
            // The opcode is shown as a raw value with a decoded name next to it. The write path
            // refuses index 1, so this field can be viewed but not changed.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(Command.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(Command.UserFields.CommandOpcode)), "", "", false, true, false, SELSATRO.Framework.DataEntryMode.Integer));
            // The status value also goes through the error code lookup, so a readable name is
            // shown beside the number.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(Command.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(Command.UserFields.Status)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Integer));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Connection Accept Timeout", "", 16, FormatValue(Command.UserFields.ConnectionAcceptTimeout, 16, false), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Integer));
            
        }

        /// <summary>
        /// Populates the packet from the GUI data elements.
        /// </summary>
        /// <param name="index">The index of the GUI data element being updated</param>
        /// <param name="value">The new value of the GUI data element being updated</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForReadConnectionAcceptTimeout Command = (CommandCompleteForReadConnectionAcceptTimeout)packet;
            int curIndex = -1;
            // Each ++curIndex moves to the next index in the order the fields were added above. An
            // index past the last field matches no branch and leaves the packet unchanged.
            if (index == ++curIndex)
            {
                // The value is parsed as hexadecimal, so "1A" stores 26. A null string gives 0,
                // text that is not hex throws FormatException, and more than eight hex digits
                // throws OverflowException.
                Command.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++curIndex)
            {
                // The opcode is fixed for this event, so an edit attempt is refused with an
                // exception rather than ignored silently.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++curIndex)
            {
                Command.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++curIndex)
            {
                // The value is hex as well, so "1F40" stores 8000. Nothing here limits the value
                // to the 16 bits shown.
                Command.UserFields.ConnectionAcceptTimeout = Convert.ToUInt32(value, 16);
            }
            
        }
        #endregion
    }
    
}
