/*
 * Shows a Command Complete packet for LE Reject CIS Request as an ordered list of field entries,
 * and writes hex text given for an entry back into the packet. UpdateFieldInfoFromPacket builds
 * the list. UpdatePacketFromFieldInfo picks the packet field by the entry's position in that list,
 * so both methods must keep the same field order.
 */
using QC.QMSLPhone;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeRejectCisRequestInfo : PacketInfoBase
    {
        public CommandCompleteForLeRejectCisRequestInfo(CommandCompleteForLeRejectCisRequest packet)
            : base(packet)
        {
            // Builds the entry list during construction, so a new instance already reflects the
            // packet's values.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return @"Command Complete For Le Reject Cis Request"; }
        }

        public override string DisplayGroup
        {
            get { return @"LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLeRejectCisRequest pkt = (CommandCompleteForLeRejectCisRequest)packet;
            // Clearing first lets repeated calls rebuild the four entries instead of appending
            // duplicates.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(pkt.UserFields.NumHciCommandPackets, 8), "", "", "", true));
            // The opcode entry pairs the hex value with its decoded name; writing index 1 throws
            // below.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(pkt.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(pkt.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(pkt.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(pkt.UserFields.Status)), "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "Connection handle of the Connected Isochronous Stream.", 16, FormatValue(pkt.UserFields.ConnectionHandle, 16), "", "0000", "0EFF", true, true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeRejectCisRequest pkt = (CommandCompleteForLeRejectCisRequest)packet;
            // Starting at -1 makes the first ++i test index 0. Each later branch tests the next
            // position, so index 3 is Connection_Handle.
            int i = -1;

            if (index == ++i)
            {
                // The text is parsed as hexadecimal, so "10" stores 16, and text that is not hex
                // throws. The entry list is not rebuilt here.
                pkt.UserFields.NumHciCommandPackets =  Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++i)
            {
                pkt.UserFields.Status =  Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Any index above 3 matches no branch, so the call returns without changing the
                // packet.
                pkt.UserFields.ConnectionHandle =  Convert.ToUInt32(value, 16);
            }
        }
    }
}
