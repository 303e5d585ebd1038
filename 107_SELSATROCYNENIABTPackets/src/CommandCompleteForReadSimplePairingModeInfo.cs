/*
 * Shows a Command Complete packet for the read of simple pairing mode as four ordered field
 * entries and writes edited hex text back into the packet. The constructor hands the packet to
 * PacketInfoBase and then builds the entries. The index UpdatePacketFromFieldInfo receives is an
 * entry's position in fieldInfoList, so both methods must keep the same order.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForReadSimplePairingModeInfo : PacketInfoBase
    {
        #region Constructors
        public CommandCompleteForReadSimplePairingModeInfo( CommandCompleteForReadSimplePairingMode packet )
            : base( (PacketBase)packet )
        {
            UpdateFieldInfoFromPacket();
        }
        #endregion

        #region Public Properties
        public override string Name
        {
            get { return "Command Complete For Read Simple Pairing Mode"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }
        #endregion

        #region Public Methods
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForReadSimplePairingMode commandCompleteForReadSimplePairingMode = (CommandCompleteForReadSimplePairingMode)packet;

            // Cleared first so a second call replaces rather than appends.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(commandCompleteForReadSimplePairingMode.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, default(DataEntryMode)));
            // Writes to this opcode entry's index are refused by the setter; the text beside its
            // 16-wide hex comes from ValueToCommandOpcode then CommandOpcodeToString.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(commandCompleteForReadSimplePairingMode.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandCompleteForReadSimplePairingMode.UserFields.CommandOpcode)), "", "", false, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(commandCompleteForReadSimplePairingMode.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(commandCompleteForReadSimplePairingMode.UserFields.Status)), "", "", true, false, false, default(DataEntryMode)));
            // The mode value is decoded the same way, ValueToSimplePairingMode then
            // SimplePairingModeToString, for the text shown beside its 8-wide hex.
            fieldInfoList.Add(new PacketFieldInfo("Simple Pairing Mode", SimplePairingModeInfo.SimplePairingModeToDescription(), 8, FormatValue(commandCompleteForReadSimplePairingMode.UserFields.SimplePairingMode, 8, false), SimplePairingModeInfo.SimplePairingModeToString(SimplePairingModeInfo.ValueToSimplePairingMode(commandCompleteForReadSimplePairingMode.UserFields.SimplePairingMode)), "", "", true, false, false, default(DataEntryMode)));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForReadSimplePairingMode commandCompleteForReadSimplePairingMode = (CommandCompleteForReadSimplePairingMode)packet;

            // Indices run 0 NumHciCommandPackets, 1 CommandOpcode, 2 Status, 3 SimplePairingMode;
            // anything else leaves the packet unchanged.
            int i = -1;

            // Parsing is base 16, so "01" stores 1; the field list is not refreshed by this
            // method.
            if (index == ++i) commandCompleteForReadSimplePairingMode.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++i) throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++i) commandCompleteForReadSimplePairingMode.UserFields.Status = Convert.ToUInt32(value, 16);
            else if (index == ++i) commandCompleteForReadSimplePairingMode.UserFields.SimplePairingMode = Convert.ToUInt32(value, 16);
        }
        #endregion
    }
}
