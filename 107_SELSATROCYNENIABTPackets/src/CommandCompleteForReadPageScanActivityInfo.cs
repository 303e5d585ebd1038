using System;


namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Event Packet Info for CommandCompleteForReadPageScanActivity
    /// </summary>
    public class CommandCompleteForReadPageScanActivityInfo : SELSATRO.Framework.PacketInfoBase
    {
        #region Constructors
        /// <summary>
        /// Constructor specifying CommandCompleteForReadPageScanActivity
        /// </summary>
        /// <param name="packet">The packet containing the CommandCompleteForReadPageScanActivity</param>
        public CommandCompleteForReadPageScanActivityInfo(CommandCompleteForReadPageScanActivity packet)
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
            get { return "Command Complete For Read Page Scan Activity"; }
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
            // The list is rebuilt on each refresh, so edits made through the write path show up
            // after the next update.
            CommandCompleteForReadPageScanActivity Command = (CommandCompleteForReadPageScanActivity)packet;
            fieldInfoList.Clear();

            // The order of the Adds sets the indices 0 through 4. The write ladder below must keep
            // the same sequence.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(Command.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Integer));
            // The opcode is shown with its decoded name but refused on write at index 1.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(Command.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(Command.UserFields.CommandOpcode)), "", "", false, true, false, SELSATRO.Framework.DataEntryMode.Integer));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(Command.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(Command.UserFields.Status)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Integer));
            // Interval and window are 16-bit fields, and each carries its own pair of extra
            // strings to PacketFieldInfo.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Page Scan Interval", "", 16, FormatValue(Command.UserFields.PageScanInterval, 16, false), "", "0012", "1000", true, true, false, SELSATRO.Framework.DataEntryMode.Integer));
            // The window takes a different first string from the interval, so the two field
            // entries are not interchangeable.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Page Scan Window", "", 16, FormatValue(Command.UserFields.PageScanWindow, 16, false), "", "0011", "1000", true, true, false, SELSATRO.Framework.DataEntryMode.Integer));
            
        }

        /// <summary>
        /// Populates the packet from the GUI data elements.
        /// </summary>
        /// <param name="index">The index of the GUI data element being updated</param>
        /// <param name="value">The new value of the GUI data element being updated</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForReadPageScanActivity Command = (CommandCompleteForReadPageScanActivity)packet;
            int curIndex = -1;
            // ++curIndex steps through the Add order. An index of 5 or more is ignored.
            if (index == ++curIndex)
            {
                // The value is hex, so "01" stores 1. Bad text throws, and the packet is left
                // unchanged.
                Command.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++curIndex)
            {
                // The opcode is fixed, so an edit attempt throws.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++curIndex)
            {
                Command.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++curIndex)
            {
                // The interval is parsed as base 16, so "0800" stores 2048. Nothing here checks it
                // against the strings passed to the display.
                Command.UserFields.PageScanInterval = Convert.ToUInt32(value, 16);
            }
            else if (index == ++curIndex)
            {
                // The window is also parsed as hex, so "0012" stores 18. No check relates it to
                // the interval.
                Command.UserFields.PageScanWindow = Convert.ToUInt32(value, 16);
            }
            
        }
        #endregion
    }
    
}
