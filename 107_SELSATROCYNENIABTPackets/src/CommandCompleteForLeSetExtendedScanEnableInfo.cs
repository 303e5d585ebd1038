using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Editor description for the Command Complete event that answers Le Set Extended Scan Enable.
    /// </summary>
    public class CommandCompleteForLeSetExtendedScanEnableInfo : PacketInfoBase
    {
        #region Public Constructors

        public CommandCompleteForLeSetExtendedScanEnableInfo(CommandCompleteForLeSetExtendedScanEnable packet)
            : base(packet)
        {
            // The field list is built on construction, before any edit arrives.
            UpdateFieldInfoFromPacket();
        }

        #endregion

        #region Public Properties

        public override string Name
        {
            get
            {
                return "Command Complete For Le Set Extended Scan Enable";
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
        /// The rows are 0 count, 1 opcode, 2 status. The setter depends on this order.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLeSetExtendedScanEnable fieldPacket = (CommandCompleteForLeSetExtendedScanEnable)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(fieldPacket.UserFields.NumHciCommandPackets, 8), "", "", "", true , false, false));
            // The opcode is displayed with its decoded name but marked not editable.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(fieldPacket.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(fieldPacket.UserFields.CommandOpcode)), "", "", false , true, false));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(fieldPacket.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(fieldPacket.UserFields.Status)), "", "", true , false, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeSetExtendedScanEnable fieldPacket = (CommandCompleteForLeSetExtendedScanEnable)packet;
            int index2 = -1;
            // The pre-increment from -1 walks the indices 0, 1 and 2.
            if (index == ++index2)
            {
                fieldPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++index2)
            {
                // Always throws, so the echoed opcode cannot be changed through the editor.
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
