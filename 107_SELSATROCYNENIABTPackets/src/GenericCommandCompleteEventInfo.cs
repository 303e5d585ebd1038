/*
 * Shows a GenericCommandCompleteEvent as three fields: packet count, command opcode and status. It
 * writes hex text back to any of them by list position.
 */
using System;
using SELSATRO.CYNENIA.BT.Packets;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class GenericCommandCompleteEventInfo : SELSATRO.Framework.PacketInfoBase
    {
        public GenericCommandCompleteEventInfo(GenericCommandCompleteEvent packet) : base(packet)
        { 
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Generic Command Complete Event"; } }

        public override string DisplayGroup { get { return "Generic"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            GenericCommandCompleteEvent pkt = (GenericCommandCompleteEvent)this.packet;
            // Clearing makes every refresh start from an empty list rather than appending
            // duplicates.
            fieldInfoList.Clear();

               fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(pkt.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Automatic));

 // The opcode is shown both as raw hex and as text, obtained by mapping the number to a
 // CommandOpcodeInfo value and then to a string. Status does the same through ErrorCodeInfo.
 fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(pkt.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(pkt.UserFields.CommandOpcode)), "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Automatic));

 fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(pkt.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(pkt.UserFields.Status)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Automatic));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            GenericCommandCompleteEvent pkt = (GenericCommandCompleteEvent)this.packet;                
            
            // Positions 0, 1 and 2 follow the Add order above, and every field is settable. Values
            // parse as hex, so "0C03" stores 0x0C03 as the opcode. Any other index changes
            // nothing.
            int fieldNumber = -1;
            if (index == ++fieldNumber)
               pkt.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
else if (index == ++fieldNumber)
               pkt.UserFields.CommandOpcode = Convert.ToUInt32(value, 16);
else if (index == ++fieldNumber)
               pkt.UserFields.Status = Convert.ToUInt32(value, 16);
        }
    }

}
