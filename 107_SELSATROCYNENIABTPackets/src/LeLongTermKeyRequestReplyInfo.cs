/*
 * Shows the LE long-term-key reply command as two editable fields: the connection handle and a key
 * held as a list of byte-sized elements. The key's width is taken from the list's length. Edited
 * key text is split into two-digit hex pairs and written element by element, so the text must line
 * up with the list size.
 */
using System;
using System.Collections.Generic;

using SELSATRO.Framework;
using SELSATRO.CYNENIA;
using SELSATRO.CYNENIA.BT;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeLongTermKeyRequestReplyInfo : PacketInfoBase
    {
        public LeLongTermKeyRequestReplyInfo(LeLongTermKeyRequestReply packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get 
            {
                return "Le Long Term Key Request Reply";
            }

        }

        public override string DisplayGroup
        {
            get 
            {
                return "LE Controller";
            }
        } 

        public override void UpdateFieldInfoFromPacket()
        {
            LeLongTermKeyRequestReply packet = (LeLongTermKeyRequestReply)base.packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "Connection_Handle to be used to identify a connection. Range: 0x0000-0x0EFF. Reserved for future use (0x0F00 - 0x0FFF)", 16, FormatValue(packet.UserFields.ConnectionHandle, 16), "", "0000", "0EFF", true, true, false));
            // The width is the element count times 8 bits, so a 16-element list gives 128 bits.
            fieldInfoList.Add(new PacketFieldInfo("Long_Term_Key", "128 bit long term key for the given connection", packet.UserFields.LongTermKeyList.Count * 8, FormatValue(packet.UserFields.LongTermKeyList, packet.UserFields.LongTermKeyList.Count * 8), "", "", "", true, false, false));        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeLongTermKeyRequestReply packet = (LeLongTermKeyRequestReply)base.packet;

            int i = -1; ;

            if (index == ++i)
            {
                packet.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // The list's count is passed in, and the loop below needs the returned text to be
                // whole two-digit pairs, one per element.
                value = base.AddLeadingZerosAndCheckValueStringLength(value, packet.UserFields.LongTermKeyList.Count);
                int listIndex = 0;
                // The first pair goes to element 0 and the next to element 1. For example,
                // "0A1B..." sets element 0 to 10 and element 1 to 27.
                while (value.Length != 0)
                {
                    //------ Each value of the list is composed of 2 hex digits. ----------------------------
                    string arrayElementValue = value.Substring(0, 2);
                    // Removing the pair just read shortens the string, which is what ends the
                    // loop. A single leftover character would make Substring(0, 2) throw
                    // ArgumentOutOfRangeException.
                    value = value.Remove(0, 2);
                    packet.UserFields.LongTermKeyList[listIndex] = Convert.ToUInt32(arrayElementValue, 16);
                    listIndex++;
                }

            }
        }
    }
}
