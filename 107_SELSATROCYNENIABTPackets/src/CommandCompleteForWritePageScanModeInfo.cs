/*
 * Shows a Command Complete packet for the write of page scan mode as three ordered entries, count,
 * opcode and status, and writes edited hex text back into the packet. The constructor passes the
 * packet to PacketInfoBase and fills the list, whose order the setter's index chain mirrors.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForWritePageScanModeInfo : PacketInfoBase
    {
        #region Constructors
        public CommandCompleteForWritePageScanModeInfo( CommandCompleteForWritePageScanMode packet )
            : base( (PacketBase)packet )
        {
            UpdateFieldInfoFromPacket();
        }
        #endregion

        #region Public Properties
        public override string Name
        {
            get { return "Command Complete For Write Page Scan Mode"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }
        #endregion

        #region Public Methods
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForWritePageScanMode commandCompleteForWritePageScanMode = (CommandCompleteForWritePageScanMode)packet;

            // Clearing first keeps the list at three entries however often it is rebuilt.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(commandCompleteForWritePageScanMode.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, default(DataEntryMode)));
            // Only this opcode entry is rejected by the setter; its text comes from a
            // ValueToCommandOpcode lookup passed to CommandOpcodeToString.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(commandCompleteForWritePageScanMode.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandCompleteForWritePageScanMode.UserFields.CommandOpcode)), "", "", false, true, false, default(DataEntryMode)));
            // Status is 8 wide and decoded through ValueToErrorCode and ErrorCodeToString.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(commandCompleteForWritePageScanMode.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(commandCompleteForWritePageScanMode.UserFields.Status)), "", "", true, false, false, default(DataEntryMode)));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForWritePageScanMode commandCompleteForWritePageScanMode = (CommandCompleteForWritePageScanMode)packet;

            // Index 0 sets NumHciCommandPackets, 1 throws, 2 sets Status; others change nothing,
            // and fieldInfoList is not rebuilt here.
            int i = -1;

            // The string is parsed as base 16, so "05" stores 5.
            if (index == ++i) commandCompleteForWritePageScanMode.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++i) throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++i) commandCompleteForWritePageScanMode.UserFields.Status = Convert.ToUInt32(value, 16);
        }
        #endregion
    }
}
