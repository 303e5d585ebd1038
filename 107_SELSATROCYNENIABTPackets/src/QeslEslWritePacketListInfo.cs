using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Describes the packet-list write command, with a length and a byte array for each command
    /// entry.
    /// </summary>
    public class QeslEslWritePacketListInfo : PacketInfoBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="packet">The packet to describe.</param>
        public QeslEslWritePacketListInfo(QeslEslWritePacketList packet)
            : base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Returns a friendly name representing the packet.
        /// </summary>
        /// <returns>Friendly name string.</returns>
        public override string Name
        {
            get { return "Qesl Esl Write Packet List"; }
        }

        /// <summary>
        /// Gets the group that this packet should be listed under.
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        /// <summary>
        /// Updates the list of PacketFieldInfo objects based on the current values in the QeslEslWritePacketList.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            QeslEslWritePacketList packet = (QeslEslWritePacketList)this.packet;

            fieldInfoList.Clear();

            // SubOpcode is always row 0 and Num_Commands row 1; each entry then adds two rows, so
            // entry j has its length at row 2+2j and its bytes at row 3+2j.
            fieldInfoList.Add(new PacketFieldInfo("SubOpcode", QeslEslWritePacketList.UserFieldsWrapper.SubopcodeInfo.SubopcodeToDescription(), 8, FormatValue(packet.UserFields.Subopcode, 8), QeslEslWritePacketList.UserFieldsWrapper.SubopcodeInfo.SubopcodeToString(QeslEslWritePacketList.UserFieldsWrapper.SubopcodeInfo.ValueToSubopcode(packet.UserFields.Subopcode)), "", "", false, false));
            // The "0B" text goes in a slot of PacketFieldInfo whose meaning is not shown here.
            fieldInfoList.Add(new PacketFieldInfo("Num_Commands", "", 8, FormatValue(packet.UserFields.NumCommands, 8), "", "", "0B", true, false));
            for (int i = 0; i < packet.UserFields.CommandParametersList.Count; i++)
            {
                fieldInfoList.Add(new PacketFieldInfo("Packet_Length[" + i.ToString() + "]", "", 8, FormatValue(packet.UserFields.CommandParametersList[i].PacketLength, 8), "", "", "", true, false));
                // The bit width follows the current byte count of the entry, so an entry of 3
                // bytes is shown as a 24-bit field.
                fieldInfoList.Add(new PacketFieldInfo("Packet_Command[" + i.ToString() + "]", "", packet.UserFields.CommandParametersList[i].PacketCommandList.Count * 8, FormatValue(packet.UserFields.CommandParametersList[i].PacketCommandList, packet.UserFields.CommandParametersList[i].PacketCommandList.Count * 8), "", "", "", true, false));
            }
        }

        /// <summary>
        /// Updates the QeslEslWritePacketList based on the current values in the list of PacketFieldInfo objects.
        /// </summary>
        /// <param name="index">The index of the Field to be updated.</param>
        /// <param name="value">The value of the Field to be updated.</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QeslEslWritePacketList packet = (QeslEslWritePacketList)this.packet;

            int i = -1;

            if (index == ++i)
                throw new Exception("Tried to set non-settable field Subopcode");
            else if (index == ++i)
                packet.UserFields.NumCommands = Convert.ToUInt32(value, 16);
            else
            {
                // i keeps counting from 1, so the loop walks the same row order that
                // UpdateFieldInfoFromPacket produced.
                for (int j = 0; j < packet.UserFields.CommandParametersList.Count; j++)
                {
                    if (index == ++i)
                        packet.UserFields.CommandParametersList[j].PacketLength = Convert.ToUInt32(value, 16);
                    else if (index == ++i)
                    {
                        // The hex text is padded to the entry's byte count before splitting; after
                        // that, each pair of hex digits goes into one element, in order.
                        value = AddLeadingZerosAndCheckValueStringLength(value, packet.UserFields.CommandParametersList[j].PacketCommandList.Count);
                        int arrayindex = 0;
                        while (value.Length > 0)
                        {
                            // Two hex characters make one byte; for example "0A1B" writes 0x0A
                            // into element 0 and 0x1B into element 1.
                            string val = value.Substring(0, 2);
                            value = value.Remove(0, 2);
                            packet.UserFields.CommandParametersList[j].PacketCommandList[arrayindex] = Convert.ToUInt32(val, 16);
                            arrayindex++;
                        }

                    }
                }
            }
        }

    }
    
}
