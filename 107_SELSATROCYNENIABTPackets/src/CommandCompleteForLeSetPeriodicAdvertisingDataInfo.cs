using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Editor description for the Command Complete event that answers Le Set Periodic Advertising
    /// Data.
    /// </summary>
    public class CommandCompleteForLeSetPeriodicAdvertisingDataInfo : PacketInfoBase
    {
        #region Public Constructors

        public CommandCompleteForLeSetPeriodicAdvertisingDataInfo(CommandCompleteForLeSetPeriodicAdvertisingData packet)
            : base(packet)
        {
            // Builds the field list up front, so it exists before any write-back by index.
            UpdateFieldInfoFromPacket();
        }

        #endregion

        #region Public Properties

        public override string Name
        {
            get
            {
                return "Command Complete For Le Set Periodic Advertising Data";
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
        /// Field positions are 0 count, 1 opcode, 2 status, and they must stay in step with the
        /// setter below.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLeSetPeriodicAdvertisingData fieldPacket = (CommandCompleteForLeSetPeriodicAdvertisingData)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(fieldPacket.UserFields.NumHciCommandPackets, 8), "", "", "", true , false, false));
            // The opcode is shown and decoded but marked not editable. The setter throws for its
            // index.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(fieldPacket.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(fieldPacket.UserFields.CommandOpcode)), "", "", false , true, false));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(fieldPacket.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(fieldPacket.UserFields.Status)), "", "", true , false, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeSetPeriodicAdvertisingData fieldPacket = (CommandCompleteForLeSetPeriodicAdvertisingData)packet;
            // -1 plus a pre-increment makes the first comparison against index 0.
            int index2 = -1;
            if (index == ++index2)
            {
                fieldPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++index2)
            {
                // Throwing here keeps the echoed opcode fixed. An edit to it surfaces as an
                // exception, not a silent change.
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
