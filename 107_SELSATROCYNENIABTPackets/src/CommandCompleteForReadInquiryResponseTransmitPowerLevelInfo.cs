/*
 * Shows a Command Complete packet for the read of the inquiry response transmit power level as an
 * ordered list of field entries, and writes edited hex text back into that packet. The constructor
 * passes the packet to PacketInfoBase and builds the list at once. Both update methods depend on
 * the same field order: the position of an entry in fieldInfoList is the index
 * UpdatePacketFromFieldInfo receives for it.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForReadInquiryResponseTransmitPowerLevelInfo : PacketInfoBase
    {
        #region Constructors
        public CommandCompleteForReadInquiryResponseTransmitPowerLevelInfo( CommandCompleteForReadInquiryResponseTransmitPowerLevel packet )
            : base( (PacketBase)packet )
        {
            UpdateFieldInfoFromPacket();
        }
        #endregion

        #region Public Properties
        public override string Name
        {
            get { return "Command Complete For Read Inquiry Response Transmit Power Level"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }
        #endregion

        #region Public Methods
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForReadInquiryResponseTransmitPowerLevel commandCompleteForReadInquiryResponseTransmitPowerLevel = (CommandCompleteForReadInquiryResponseTransmitPowerLevel)packet;

            // Clearing first lets the method rerun after the packet changes without piling up
            // duplicate entries.
            fieldInfoList.Clear();

            // The width 8 is given both to the entry and to FormatValue, so the two stay in step
            // and must be changed together.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(commandCompleteForReadInquiryResponseTransmitPowerLevel.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, default(DataEntryMode)));
            // The opcode is decoded in two steps, ValueToCommandOpcode then CommandOpcodeToString,
            // to get the text shown beside its 16-wide hex value; its flag pair is the reverse of
            // its neighbours', and the setter throws for its index.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(commandCompleteForReadInquiryResponseTransmitPowerLevel.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandCompleteForReadInquiryResponseTransmitPowerLevel.UserFields.CommandOpcode)), "", "", false, true, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(commandCompleteForReadInquiryResponseTransmitPowerLevel.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(commandCompleteForReadInquiryResponseTransmitPowerLevel.UserFields.Status)), "", "", true, false, false, default(DataEntryMode)));
            fieldInfoList.Add(new PacketFieldInfo("Tx Power", "", 8, FormatValue(commandCompleteForReadInquiryResponseTransmitPowerLevel.UserFields.TxPower, 8, false), "", "", "", true, false, false, default(DataEntryMode)));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForReadInquiryResponseTransmitPowerLevel commandCompleteForReadInquiryResponseTransmitPowerLevel = (CommandCompleteForReadInquiryResponseTransmitPowerLevel)packet;

            // Each ++i yields the next index, so the chain maps 0 to NumHciCommandPackets, 1 to
            // CommandOpcode, 2 to Status and 3 to TxPower, the order used above; any other index
            // changes nothing.
            int i = -1;

            // Text is read as base 16, so "1F" stores 31; only the packet changes here, and
            // fieldInfoList is not rebuilt.
            if (index == ++i) commandCompleteForReadInquiryResponseTransmitPowerLevel.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++i) throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++i) commandCompleteForReadInquiryResponseTransmitPowerLevel.UserFields.Status = Convert.ToUInt32(value, 16);
            else if (index == ++i) commandCompleteForReadInquiryResponseTransmitPowerLevel.UserFields.TxPower = Convert.ToUInt32(value, 16);
        }
        #endregion
    }
}
