/*
 * Shows a Command Complete packet for the write of the inquiry transmit power level as three
 * ordered entries, the count, opcode and status, and writes edited hex text back into the packet.
 * The constructor passes the packet to PacketInfoBase and builds the entries at once, and the
 * setter's index order matches the order they are added.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForWriteInquiryTransmitPowerLevelInfo : PacketInfoBase
    {
        #region Constructors
        public CommandCompleteForWriteInquiryTransmitPowerLevelInfo( CommandCompleteForWriteInquiryTransmitPowerLevel packet )
            : base( (PacketBase)packet )
        {
            UpdateFieldInfoFromPacket();
        }
        #endregion

        #region Public Properties
        public override string Name
        {
            get { return "Command Complete For Write Inquiry Transmit Power Level"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }
        #endregion

        #region Public Methods
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForWriteInquiryTransmitPowerLevel commandCompleteForWriteInquiryTransmitPowerLevel = (CommandCompleteForWriteInquiryTransmitPowerLevel)packet;

            // Clearing first means repeated calls replace the three entries instead of adding
            // more.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(commandCompleteForWriteInquiryTransmitPowerLevel.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, default(DataEntryMode)));
            // The opcode's index, 1, is the one the setter rejects with an exception.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(commandCompleteForWriteInquiryTransmitPowerLevel.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandCompleteForWriteInquiryTransmitPowerLevel.UserFields.CommandOpcode)), "", "", false, true, false, default(DataEntryMode)));
            // Status text comes from ValueToErrorCode followed by ErrorCodeToString; the raw value
            // is shown as 8-wide hex.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(commandCompleteForWriteInquiryTransmitPowerLevel.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(commandCompleteForWriteInquiryTransmitPowerLevel.UserFields.Status)), "", "", true, false, false, default(DataEntryMode)));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForWriteInquiryTransmitPowerLevel commandCompleteForWriteInquiryTransmitPowerLevel = (CommandCompleteForWriteInquiryTransmitPowerLevel)packet;

            // Indices map 0 NumHciCommandPackets, 1 CommandOpcode, 2 Status; 3 or higher, or a
            // negative index, changes nothing.
            int i = -1;

            // Hex text is parsed to uint, so "FF" stores 255.
            if (index == ++i) commandCompleteForWriteInquiryTransmitPowerLevel.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++i) throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++i) commandCompleteForWriteInquiryTransmitPowerLevel.UserFields.Status = Convert.ToUInt32(value, 16);
        }
        #endregion
    }
}
