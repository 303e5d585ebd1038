/*
 * Shows the Command Complete event for reading the advertising channel transmit power as an
 * editable list of four fields, and writes edited text back into the packet. The constructor fills
 * the list at once. UpdateFieldInfoFromPacket rebuilds the list from the packet's UserFields.
 * UpdatePacketFromFieldInfo takes a list position and hexadecimal text and stores the parsed
 * value. Positions 0 to 3 in the setter follow the order of the Add calls, so the two methods must
 * change together.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeReadAdvertisingChannelTxPowerInfo : PacketInfoBase
    {
        public CommandCompleteForLeReadAdvertisingChannelTxPowerInfo(CommandCompleteForLeReadAdvertisingChannelTxPower packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Le Read Advertising Channel Tx Power"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLeReadAdvertisingChannelTxPower theData = (CommandCompleteForLeReadAdvertisingChannelTxPower)packet;

            // Clearing first lets this run again after an edit without duplicating entries, and it
            // keeps each field at a fixed position.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(theData.UserFields.NumHciCommandPackets, 8), "", "", "", true));
            // This is the only field here that passes false right after its strings, and it is the
            // one whose setter branch throws.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(theData.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(theData.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(theData.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(theData.UserFields.Status)), "", "", true));
            // The stored value is unsigned. A signed octet of -20 is held as 0xEC (256 - 20 = 236)
            // and 10 as 0x0A, and nothing here sign-extends it.
            fieldInfoList.Add(new PacketFieldInfo("Transmit_Power_Level", "Size: 1 Octet (signed integer), Range: -20 ≤ N ≤ 10, Units: dBm, Accuracy: +/- 4 dB" + "\r\n\r\n" + CommandCompleteForLeReadAdvertisingChannelTxPower.UserFieldsWrapper.TransmitPowerLevelInfo.TransmitPowerLevelToDescription(), 8, FormatValue(theData.UserFields.TransmitPowerLevel, 8), CommandCompleteForLeReadAdvertisingChannelTxPower.UserFieldsWrapper.TransmitPowerLevelInfo.TransmitPowerLevelToString(CommandCompleteForLeReadAdvertisingChannelTxPower.UserFieldsWrapper.TransmitPowerLevelInfo.ValueToTransmitPowerLevel(theData.UserFields.TransmitPowerLevel)), "", "", true));
        }

        /// <summary>
        /// value is parsed as hexadecimal, so "1F" stores 31, and text above FFFFFFFF makes Convert
        /// throw OverflowException. Indices beyond 3 match no branch and leave the packet
        /// unchanged.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeReadAdvertisingChannelTxPower theData = (CommandCompleteForLeReadAdvertisingChannelTxPower)packet;
            
            if (index == 0)
            {
                theData.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == 1)
            {
                // The opcode is shown but cannot be edited, so a caller must expect an exception
                // at position 1.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == 2)
            {
                theData.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == 3)
            {
                theData.UserFields.TransmitPowerLevel = Convert.ToUInt32(value, 16);
            }
        }
    }
}
