/*
 * Shows a Command Complete packet for LE Remove CIG as four ordered field entries, and writes hex
 * text back into the packet fields. The constructor fills the entries from the packet.
 * UpdatePacketFromFieldInfo chooses the target field only by the entry's position, so the Add
 * order and the branch order are tied together.
 */
using QC.QMSLPhone;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeRemoveCigInfo : PacketInfoBase
    {
        public CommandCompleteForLeRemoveCigInfo(CommandCompleteForLeRemoveCig packet)
            : base(packet)
        {
            // Fills the entries from the packet while the wrapper is being created.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return @"Command Complete For Le Remove Cig"; }
        }

        public override string DisplayGroup
        {
            get { return @"LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLeRemoveCig pkt = (CommandCompleteForLeRemoveCig)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(pkt.UserFields.NumHciCommandPackets, 8), "", "", "", true));
            // This is entry 1, which the setter refuses. Moving it would shift every later index.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(pkt.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(pkt.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(pkt.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(pkt.UserFields.Status)), "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("CIG_ID", "", 8, FormatValue(pkt.UserFields.CigId, 8), "", "0", "EF", true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeRemoveCig pkt = (CommandCompleteForLeRemoveCig)packet;
            // Each ++i moves to the next entry: 0 is Num HCI Command Packets, 1 is Command OpCode,
            // 2 is Status and 3 is CIG_ID.
            int i = -1;

            if (index == ++i)
            {
                pkt.UserFields.NumHciCommandPackets =  Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Throws a plain Exception, so a caller writing index 1 must catch it or avoid the
                // call.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++i)
            {
                pkt.UserFields.Status =  Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // The text is parsed as hex and stored as parsed: "1FF" stores 511, although
                // CIG_ID is shown 8 bits wide with the strings 0 and EF. Indexes above 3 are
                // ignored.
                pkt.UserFields.CigId =  Convert.ToUInt32(value, 16);
            }
        }
    }
}
