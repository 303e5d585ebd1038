/*
 * Presents a signal-threshold command-complete packet as four display rows and writes edited rows
 * back to it in the same index order. UpdateFieldInfoFromPacket builds rows 0 to 3 from
 * UserFields. UpdatePacketFromFieldInfo walks that order with a pre-incremented counter and
 * rejects row 1, the opcode, with an exception.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class CommandCompleteForGetSignalThresholdInfo : PacketInfoBase
    {
        public CommandCompleteForGetSignalThresholdInfo(CommandCompleteForGetSignalThreshold packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Get Signal Threshold";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Receiver Control";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForGetSignalThreshold packetObj = (CommandCompleteForGetSignalThreshold)packet;

            // Clearing first makes a refresh replace the rows instead of appending to them, which
            // keeps indices 0 to 3 stable.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packetObj.UserFields.NumHciCommandPackets, 8, false), "", "", ""));
            // The opcode row carries its decoded name, and the write-back method below treats it
            // as read-only.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packetObj.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetObj.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packetObj.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetObj.UserFields.Status)), "", ""));
            fieldInfoList.Add(new PacketFieldInfo("Signal Threshold", "", 8, FormatValue(packetObj.UserFields.SignalThreshold, 8, false), "", "", ""));
        }

        /// <summary>
        /// The value is parsed as hexadecimal, so "2A" stores 42. Malformed text throws from
        /// Convert, and an index above 3 falls through every branch and leaves the packet
        /// unchanged.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForGetSignalThreshold packetObj = (CommandCompleteForGetSignalThreshold)packet;
            int curIndex = -1;
            if (index == ++curIndex)
                packetObj.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++curIndex)
                throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++curIndex)
                packetObj.UserFields.Status = Convert.ToUInt32(value, 16);
            else if (index == ++curIndex)
                packetObj.UserFields.SignalThreshold = Convert.ToUInt32(value, 16);
        }
    }
}
