using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Editor description for the Command Complete event that answers Le Set Extended Scan
    /// Parameters.
    /// </summary>
    public class CommandCompleteForLeSetExtendedScanParametersInfo : PacketInfoBase
    {
        #region Public Constructors

        public CommandCompleteForLeSetExtendedScanParametersInfo(CommandCompleteForLeSetExtendedScanParameters packet)
            : base(packet)
        {
            // The field list is populated on construction, so the editor can use it right away.
            UpdateFieldInfoFromPacket();
        }

        #endregion

        #region Public Properties

        public override string Name
        {
            get
            {
                return "Command Complete For Le Set Extended Scan Parameters";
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
        /// The three rows are the count, the opcode and the status. Their indices 0 to 2 are
        /// matched in the setter.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLeSetExtendedScanParameters fieldPacket = (CommandCompleteForLeSetExtendedScanParameters)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(fieldPacket.UserFields.NumHciCommandPackets, 8), "", "", "", true , false, false));
            // The opcode row is not editable. The setter throws if asked to change it.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(fieldPacket.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(fieldPacket.UserFields.CommandOpcode)), "", "", false , true, false));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(fieldPacket.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(fieldPacket.UserFields.Status)), "", "", true , false, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeSetExtendedScanParameters fieldPacket = (CommandCompleteForLeSetExtendedScanParameters)packet;
            // Starting at -1 lets each pre-increment advance to the next row index.
            int index2 = -1;
            if (index == ++index2)
            {
                fieldPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++index2)
            {
                // Keeps the opcode unchanged by throwing instead of converting the value.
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
