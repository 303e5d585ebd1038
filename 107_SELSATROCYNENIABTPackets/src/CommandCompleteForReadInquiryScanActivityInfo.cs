using System;


namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Event Packet Info for CommandCompleteForReadInquiryScanActivity
    /// </summary>
    public class CommandCompleteForReadInquiryScanActivityInfo : SELSATRO.Framework.PacketInfoBase
    {
        #region Constructors
        /// <summary>
        /// Constructor specifying CommandCompleteForReadInquiryScanActivity
        /// </summary>
        /// <param name="packet">The packet containing the CommandCompleteForReadInquiryScanActivity</param>
        public CommandCompleteForReadInquiryScanActivityInfo(CommandCompleteForReadInquiryScanActivity packet)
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
            get { return "Command Complete For Read Inquiry Scan Activity"; }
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
            // The list is rebuilt each time, so it reflects the current packet and never
            // duplicates entries.
            CommandCompleteForReadInquiryScanActivity Command = (CommandCompleteForReadInquiryScanActivity)packet;
            fieldInfoList.Clear();

            // The Add order fixes the indices 0 through 4. The write ladder must list the fields
            // in this same order.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(Command.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Integer));
            // The opcode is shown with its decoded name, and writes to index 1 throw.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(Command.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(Command.UserFields.CommandOpcode)), "", "", false, true, false, SELSATRO.Framework.DataEntryMode.Integer));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(Command.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(Command.UserFields.Status)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Integer));
            // The interval is index 3 and is shown as a 16-bit value with its own pair of extra
            // strings.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Inquiry Scan Interval", "", 16, FormatValue(Command.UserFields.InquiryScanInterval, 16, false), "", "0012", "1000", true, true, false, SELSATRO.Framework.DataEntryMode.Integer));
            // The window is index 4 and takes a different first string from the interval.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Inquiry Scan Window", "", 16, FormatValue(Command.UserFields.InquiryScanWindow, 16, false), "", "0011", "1000", true, true, false, SELSATRO.Framework.DataEntryMode.Integer));
            
        }

        /// <summary>
        /// Populates the packet from the GUI data elements.
        /// </summary>
        /// <param name="index">The index of the GUI data element being updated</param>
        /// <param name="value">The new value of the GUI data element being updated</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForReadInquiryScanActivity Command = (CommandCompleteForReadInquiryScanActivity)packet;
            int curIndex = -1;
            // Each ++curIndex matches the next Add. An index of 5 or more changes nothing.
            if (index == ++curIndex)
            {
                // The value is hex, so "01" stores 1. Null gives 0, and text that is not hex
                // throws FormatException.
                Command.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++curIndex)
            {
                // The opcode is fixed, so an edit is refused with an exception.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++curIndex)
            {
                Command.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++curIndex)
            {
                // The interval is parsed as base 16, so "1000" stores 4096. Its range is not
                // enforced here.
                Command.UserFields.InquiryScanInterval = Convert.ToUInt32(value, 16);
            }
            else if (index == ++curIndex)
            {
                // The window is parsed as hex, so "0011" stores 17. It is not checked against the
                // interval.
                Command.UserFields.InquiryScanWindow = Convert.ToUInt32(value, 16);
            }
            
        }
        #endregion
    }
    
}
