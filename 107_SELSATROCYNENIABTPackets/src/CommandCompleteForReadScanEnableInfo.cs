using System;


namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Event Packet Info for CommandCompleteForReadScanEnable
    /// </summary>
    public class CommandCompleteForReadScanEnableInfo : SELSATRO.Framework.PacketInfoBase
    {
        #region Constructors
        /// <summary>
        /// Constructor specifying CommandCompleteForReadScanEnable
        /// </summary>
        /// <param name="packet">The packet containing the CommandCompleteForReadScanEnable</param>
        public CommandCompleteForReadScanEnableInfo(CommandCompleteForReadScanEnable packet)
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
            get { return "Command Complete For Read Scan Enable"; }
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
            // Clearing before adding keeps repeated refreshes from piling up duplicate fields.
            CommandCompleteForReadScanEnable Command = (CommandCompleteForReadScanEnable)packet;
            fieldInfoList.Clear();

            // Indices follow this Add order, 0 through 3, and the write ladder below must use the
            // same order.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(Command.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Integer));
            // The opcode is shown with its decoded name, and index 1 refuses writes.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(Command.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(Command.UserFields.CommandOpcode)), "", "", false, true, false, SELSATRO.Framework.DataEntryMode.Integer));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(Command.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(Command.UserFields.Status)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Integer));
            // The scan enable value is shown as a raw 8-bit number next to the name found by the
            // ScanEnableInfo lookup.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Scan Enable", ScanEnableInfo.ScanEnableToDescription(), 8, FormatValue(Command.UserFields.ScanEnable, 8, false), ScanEnableInfo.ScanEnableToString(ScanEnableInfo.ValueToScanEnable(Command.UserFields.ScanEnable)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Integer));
            
        }

        /// <summary>
        /// Populates the packet from the GUI data elements.
        /// </summary>
        /// <param name="index">The index of the GUI data element being updated</param>
        /// <param name="value">The new value of the GUI data element being updated</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForReadScanEnable Command = (CommandCompleteForReadScanEnable)packet;
            int curIndex = -1;
            // Each ++curIndex matches the next Add above. An index past 3 changes nothing.
            if (index == ++curIndex)
            {
                // The text is parsed as hex, so "01" stores 1. Null gives 0, and text that is not
                // hex throws.
                Command.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++curIndex)
            {
                // The opcode is read-only, so a write attempt throws.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++curIndex)
            {
                Command.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++curIndex)
            {
                // The value is read as base 16, so "03" stores 3. Values above 8 bits are not
                // rejected here.
                Command.UserFields.ScanEnable = Convert.ToUInt32(value, 16);
            }
            
        }
        #endregion
    }
    
}
