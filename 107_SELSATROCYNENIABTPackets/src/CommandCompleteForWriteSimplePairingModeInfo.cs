/*
 * Shows a Command Complete packet for the write of simple pairing mode as three ordered entries,
 * count, opcode and status, and writes edited hex text back into the packet. The constructor
 * passes the packet to PacketInfoBase and fills the list, and the setter's index chain follows
 * that same order.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForWriteSimplePairingModeInfo : PacketInfoBase
    {
        #region Constructors
        public CommandCompleteForWriteSimplePairingModeInfo( CommandCompleteForWriteSimplePairingMode packet )
            : base( (PacketBase)packet )
        {
            UpdateFieldInfoFromPacket();
        }
        #endregion

        #region Public Properties
        public override string Name
        {
            get { return "Command Complete For Write Simple Pairing Mode"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }
        #endregion

        #region Public Methods
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForWriteSimplePairingMode commandCompleteForWriteSimplePairingMode = (CommandCompleteForWriteSimplePairingMode)packet;

            // Clearing first keeps the list at three entries however often it is rebuilt.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(commandCompleteForWriteSimplePairingMode.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, default(DataEntryMode)));
            // The setter refuses this opcode entry's index; its text comes from
            // ValueToCommandOpcode passed to CommandOpcodeToString.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(commandCompleteForWriteSimplePairingMode.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandCompleteForWriteSimplePairingMode.UserFields.CommandOpcode)), "", "", false, true, false, default(DataEntryMode)));
            // Status is shown as 8-wide hex with text from ValueToErrorCode then
            // ErrorCodeToString.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(commandCompleteForWriteSimplePairingMode.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(commandCompleteForWriteSimplePairingMode.UserFields.Status)), "", "", true, false, false, default(DataEntryMode)));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForWriteSimplePairingMode commandCompleteForWriteSimplePairingMode = (CommandCompleteForWriteSimplePairingMode)packet;

            // Starting at -1, ++i gives 0 for NumHciCommandPackets, 1 for CommandOpcode and 2 for
            // Status; other indices change nothing.
            int i = -1;

            // Values are parsed as base 16, so "0A" stores 10; the field list is not refreshed
            // here.
            if (index == ++i) commandCompleteForWriteSimplePairingMode.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++i) throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++i) commandCompleteForWriteSimplePairingMode.UserFields.Status = Convert.ToUInt32(value, 16);
        }
        #endregion
    }
}
