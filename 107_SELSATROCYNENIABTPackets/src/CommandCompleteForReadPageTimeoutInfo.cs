using System;


namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Event Packet Info for CommandCompleteForReadPageTimeout
    /// </summary>
    public class CommandCompleteForReadPageTimeoutInfo : SELSATRO.Framework.PacketInfoBase
    {
        #region Constructors
        /// <summary>
        /// Constructor specifying CommandCompleteForReadPageTimeout
        /// </summary>
        /// <param name="packet">The packet containing the CommandCompleteForReadPageTimeout</param>
        public CommandCompleteForReadPageTimeoutInfo(CommandCompleteForReadPageTimeout packet)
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
            get { return "Command Complete For Read Page Timeout"; }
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
            // Clearing first keeps repeated refreshes from adding the same fields twice.
            CommandCompleteForReadPageTimeout Command = (CommandCompleteForReadPageTimeout)packet;
            fieldInfoList.Clear();

            // The index of each field follows the order of these Add calls. The write ladder below
            // must use the same order.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(Command.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Integer));
            // The opcode is shown with its decoded name but is read-only, because index 1 throws
            // on write.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(Command.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(Command.UserFields.CommandOpcode)), "", "", false, true, false, SELSATRO.Framework.DataEntryMode.Integer));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(Command.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(Command.UserFields.Status)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Integer));
            // The returned page timeout is index 3 and is shown as a 16-bit value.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Page Timeout", "", 16, FormatValue(Command.UserFields.PageTimeout, 16, false), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Integer));
            
        }

        /// <summary>
        /// Populates the packet from the GUI data elements.
        /// </summary>
        /// <param name="index">The index of the GUI data element being updated</param>
        /// <param name="value">The new value of the GUI data element being updated</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForReadPageTimeout Command = (CommandCompleteForReadPageTimeout)packet;
            int curIndex = -1;
            // Each ++curIndex advances to the next field in the Add order. An unknown index does
            // nothing.
            if (index == ++curIndex)
            {
                // The value is hex, so "10" stores 16. Null gives 0, and bad text throws
                // FormatException.
                Command.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++curIndex)
            {
                // Editing the opcode is refused with an exception.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++curIndex)
            {
                Command.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++curIndex)
            {
                // The timeout is parsed as hex, so "2000" stores 8192. There is no range check
                // against the 16 bits shown.
                Command.UserFields.PageTimeout = Convert.ToUInt32(value, 16);
            }
            
        }
        #endregion
    }
    
}
