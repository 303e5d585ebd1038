using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Editor description for the Command Complete event that answers Le Set Periodic Advertising
    /// Parameters. It shows the packet count, the echoed opcode and the status.
    /// </summary>
    public class CommandCompleteForLeSetPeriodicAdvertisingParametersInfo : PacketInfoBase
    {
        #region Public Constructors

        public CommandCompleteForLeSetPeriodicAdvertisingParametersInfo(CommandCompleteForLeSetPeriodicAdvertisingParameters packet)
            : base(packet)
        {
            // Fills the field list straight away, so the editor can index it as soon as the object
            // is constructed.
            UpdateFieldInfoFromPacket();
        }

        #endregion

        #region Public Properties

        public override string Name
        {
            get
            {
                return "Command Complete For Le Set Periodic Advertising Parameters";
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
        /// Field order here matches the indices checked in UpdatePacketFromFieldInfo: 0 count, 1
        /// opcode, 2 status.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLeSetPeriodicAdvertisingParameters fieldPacket = (CommandCompleteForLeSetPeriodicAdvertisingParameters)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(fieldPacket.UserFields.NumHciCommandPackets, 8), "", "", "", true , false, false));
            // The first flag is false only for the opcode. It is the one field the setter below
            // refuses to write.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(fieldPacket.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(fieldPacket.UserFields.CommandOpcode)), "", "", false , true, false));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(fieldPacket.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(fieldPacket.UserFields.Status)), "", "", true , false, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeSetPeriodicAdvertisingParameters fieldPacket = (CommandCompleteForLeSetPeriodicAdvertisingParameters)packet;
            int index2 = -1;
            // Index 1 always throws, so the opcode stays as built. Any other index outside 0 to 2
            // changes nothing.
            if (index == ++index2)
            {
                fieldPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++index2)
            {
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
