using System;


namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Event Packet Info for CommandCompleteForWritePageScanActivity
    /// </summary>
    public class CommandCompleteForWritePageScanActivityInfo : SELSATRO.Framework.PacketInfoBase
    {
        #region Constructors
        /// <summary>
        /// Constructor specifying CommandCompleteForWritePageScanActivity
        /// </summary>
        /// <param name="packet">The packet containing the CommandCompleteForWritePageScanActivity</param>
        public CommandCompleteForWritePageScanActivityInfo(CommandCompleteForWritePageScanActivity packet)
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
            get { return "Command Complete For Write Page Scan Activity"; }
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
            // Clearing first keeps a repeated refresh from duplicating the fields.
            CommandCompleteForWritePageScanActivity Command = (CommandCompleteForWritePageScanActivity)packet;
            fieldInfoList.Clear();

            // The indices follow the Add order: 0 is the packet count, 1 is the opcode and 2 is
            // the status. The write path uses the same order.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(Command.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Integer));
            // The opcode is shown with its decoded name and cannot be changed.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(Command.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(Command.UserFields.CommandOpcode)), "", "", false, true, false, SELSATRO.Framework.DataEntryMode.Integer));
            // The Write command returns only a status, so the list ends here.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(Command.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(Command.UserFields.Status)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Integer));
            
        }

        /// <summary>
        /// Populates the packet from the GUI data elements.
        /// </summary>
        /// <param name="index">The index of the GUI data element being updated</param>
        /// <param name="value">The new value of the GUI data element being updated</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForWritePageScanActivity Command = (CommandCompleteForWritePageScanActivity)packet;
            int curIndex = -1;
            // ++curIndex walks the Add order, and an index of 3 or more does nothing.
            if (index == ++curIndex)
            {
                // The text is read as base 16, so "02" stores 2. Malformed text throws.
                Command.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++curIndex)
            {
                // The opcode is read-only for this event.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++curIndex)
            {
                // The status is parsed as hex, so "12" stores 18. There is no range check against
                // 8 bits.
                Command.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            
        }
        #endregion
    }
    
}
