using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Editor description for the Command Complete event that answers Le Set Periodic Advertising
    /// Enable.
    /// </summary>
    public class CommandCompleteForLeSetPeriodicAdvertisingEnableInfo : PacketInfoBase
    {
        #region Public Constructors

        public CommandCompleteForLeSetPeriodicAdvertisingEnableInfo(CommandCompleteForLeSetPeriodicAdvertisingEnable packet)
            : base(packet)
        {
            // Builds the field list at construction, so indices are valid from the start.
            UpdateFieldInfoFromPacket();
        }

        #endregion

        #region Public Properties

        public override string Name
        {
            get
            {
                return "Command Complete For Le Set Periodic Advertising Enable";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "LE Controller";
            }
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Order is 0 count, 1 opcode, 2 status. The setter checks indices in the same order.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLeSetPeriodicAdvertisingEnable fieldPacket = (CommandCompleteForLeSetPeriodicAdvertisingEnable)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(fieldPacket.UserFields.NumHciCommandPackets, 8), "", "", "", true , false, false));
            // The opcode is shown read-only, with a decoded name from CommandOpcodeInfo.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(fieldPacket.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(fieldPacket.UserFields.CommandOpcode)), "", "", false , true, false));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(fieldPacket.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(fieldPacket.UserFields.Status)), "", "", true , false, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeSetPeriodicAdvertisingEnable fieldPacket = (CommandCompleteForLeSetPeriodicAdvertisingEnable)packet;
            int index2 = -1;
            // Pre-increment from -1 maps the comparisons to 0, 1 and 2 in turn.
            if (index == ++index2)
            {
                fieldPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++index2)
            {
                // The opcode index always throws, so this field cannot be edited from the editor.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++index2)
            {
                fieldPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            }
        }

        #endregion

    }
}
