/*
 * Shows a Command Complete packet for the write of LE host support as three ordered entries and
 * writes edited hex text back into the packet. The constructor hands the packet to PacketInfoBase
 * and builds the entries immediately; the setter's index chain follows the same order as the list.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForWriteLeHostSupportInfo : PacketInfoBase
    {
        #region Constructors
        public CommandCompleteForWriteLeHostSupportInfo( CommandCompleteForWriteLeHostSupport packet )
            : base( (PacketBase)packet )
        {
            UpdateFieldInfoFromPacket();
        }
        #endregion

        #region Public Properties
        public override string Name
        {
            get { return "Command Complete For Write Le Host Support"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }
        #endregion

        #region Public Methods
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForWriteLeHostSupport commandCompleteForWriteLeHostSupport = (CommandCompleteForWriteLeHostSupport)packet;

            // Emptied before the three entries are added so that repeated calls do not duplicate
            // them.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(commandCompleteForWriteLeHostSupport.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, default(DataEntryMode)));
            // A 16-wide opcode whose decoded text comes from ValueToCommandOpcode and
            // CommandOpcodeToString; the setter throws when asked to write it.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(commandCompleteForWriteLeHostSupport.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandCompleteForWriteLeHostSupport.UserFields.CommandOpcode)), "", "", false, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(commandCompleteForWriteLeHostSupport.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(commandCompleteForWriteLeHostSupport.UserFields.Status)), "", "", true, false, false, default(DataEntryMode)));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForWriteLeHostSupport commandCompleteForWriteLeHostSupport = (CommandCompleteForWriteLeHostSupport)packet;

            // Starting from -1, ++i gives 0 for NumHciCommandPackets, 1 for CommandOpcode and 2
            // for Status; other indices fall through.
            int i = -1;

            // Base-16 parsing means "0C" stores 12; non-hex text raises FormatException before
            // anything is assigned.
            if (index == ++i) commandCompleteForWriteLeHostSupport.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++i) throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++i) commandCompleteForWriteLeHostSupport.UserFields.Status = Convert.ToUInt32(value, 16);
        }
        #endregion
    }
}
