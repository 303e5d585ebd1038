using System;
using System.Windows.Forms;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Informational object for the CommandCompleteForWriteVoiceSetting packet
    /// </summary>
    public class CommandCompleteForWriteVoiceSettingInfo : PacketInfoBase
    {
        #region Construction
        /// <summary>
        /// Constructs an CommandCompleteForWriteVoiceSettingInfo for the specified packet
        /// </summary>
        /// <param name="packet">Packet to build the CommandCompleteForWriteVoiceSettingInfo for</param>
        public CommandCompleteForWriteVoiceSettingInfo(CommandCompleteForWriteVoiceSetting packet) : base(packet)
        {
            // The field list is filled here so the info object is usable at once; the override
            // runs before any subclass field initializers would matter, and this class has none.
            UpdateFieldInfoFromPacket();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the display name of the type of packet represented
        /// </summary>
        public override string Name
        {
            get { return "Command Complete For Write Voice Setting"; }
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
            CommandCompleteForWriteVoiceSetting comInfo = (CommandCompleteForWriteVoiceSetting)packet;

            // Clearing first keeps repeated refreshes from appending duplicate rows, since the
            // list is rebuilt from scratch each call.
            fieldInfoList.Clear();

            // Row order here defines the index used by UpdatePacketFromFieldInfo; reordering rows
            // without reordering the checks there writes edits into the wrong field.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(comInfo.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.DropDown));
            // The opcode is 16 bits wide, so it is formatted as four hex digits while the other
            // fields use two.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(comInfo.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(comInfo.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.DropDown));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(comInfo.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(comInfo.UserFields.Status)), "", "", true, false, false, DataEntryMode.DropDown));
        }

        /// <summary>
        /// Updates the packet following a validation of values in the containing collection
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForWriteVoiceSetting comInfo = (CommandCompleteForWriteVoiceSetting)packet;

            // Starting at -1 makes the first pre-increment compare against 0, so each check
            // matches the next row in display order.
            int current = -1;

            // Values arrive as hex text, so "0A" sets 10; text that is not hex makes Convert throw
            // a FormatException.
            if (index == ++current) // "Num HCI Command Packets"
            { comInfo.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; }

            // The opcode row is shown but not editable, so an edit at this index is rejected
            // rather than silently ignored.
            if (index == ++current) // "Command OpCode"
            { throw new Exception("Tried to set non-settable field CommandOpcode"); }

            if (index == ++current) // "Status"
            { comInfo.UserFields.Status = Convert.ToUInt32(value, 16); return; }

        }
        #endregion
    }
}
