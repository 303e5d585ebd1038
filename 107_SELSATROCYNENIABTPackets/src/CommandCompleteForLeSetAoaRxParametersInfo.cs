/*
 * Lists a command-complete event as rows for the packet count, the opcode and the status, and
 * copies edited row text back into the packet. Rows come from UserFields when the object is built
 * and whenever UpdateFieldInfoFromPacket runs. UpdatePacketFromFieldInfo locates the field for a
 * row by its position, which only works while both methods add and test fields in the same order.
 */
using System;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT.Packets;


namespace SELSATRO.CYNENIA.BT.Packets
{
    ///*******************************************************************************
    public class CommandCompleteForLeSetAoaRxParametersInfo : PacketInfoBase
    {
        ///*******************************************************************************
        public CommandCompleteForLeSetAoaRxParametersInfo(CommandCompleteForLeSetAoaRxParameters packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        ///*******************************************************************************
        public override string Name
        {
            get { return "Command Complete For Le Set Aoa Rx Parameters"; }
        }

        ///*******************************************************************************
        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        ///*******************************************************************************
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForLeSetAoaRxParameters tPacket = (CommandCompleteForLeSetAoaRxParameters) packet;
            // Without this clear, each refresh would leave the old rows in front of the new ones
            // and shift every index.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(tPacket.UserFields.NumHciCommandPackets, 8)));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(tPacket.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(tPacket.UserFields.CommandOpcode)), "", "", false, true));
            // The status row shows the raw 8-bit value and the text ErrorCodeInfo maps it to.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(tPacket.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(tPacket.UserFields.Status))));
        }

        ///*******************************************************************************
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeSetAoaRxParameters tPacket = (CommandCompleteForLeSetAoaRxParameters) packet;
            // Row positions are counted from -1 with a pre-increment, giving 0 for the packet
            // count, 1 for the opcode and 2 for the status.
            int fieldInfoCounter = -1;
            if (index == ++fieldInfoCounter)
            {
                tPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); 
                return;
            }
            if (index == ++fieldInfoCounter)
            {
                // The opcode cannot be edited; this exception is the only outcome for index 1.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            if (index == ++fieldInfoCounter)
            {
                tPacket.UserFields.Status = Convert.ToUInt32(value, 16); 
                return;
            }
        }
    }
}
