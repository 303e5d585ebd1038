/*
 * Shows the LE Start Encryption command as four editable fields: handle, 64-bit random number,
 * 16-bit encrypted diversifier and a byte-list long-term key. Scalar fields are parsed straight
 * from hex. The key's text is split into two-digit pairs, one per list element. The setter's
 * indexes follow the list order built from the packet.
 */
using System;
using System.Collections.Generic;

using SELSATRO.Framework;
using SELSATRO.CYNENIA;
using SELSATRO.CYNENIA.BT;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeStartEncryptionInfo : PacketInfoBase
    {
        public LeStartEncryptionInfo(LeStartEncryption packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get 
            {
                return "Le Start Encryption";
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
            LeStartEncryption packet = (LeStartEncryption)base.packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "Connection_Handle for which the link layer encryption has been enabled/disabled for all Connection_Handles with the same BR/EDR Controller endpoint as the specified Connection_Handle. Range: 0x0000-0x0EFF. Reserved for future use (0x0F00 - 0x0FFF)", 16, FormatValue(packet.UserFields.ConnectionHandle, 16), "", "0000", "0EFF", true, true, false));
            // Neither this field nor the diversifier has min or max strings, so any value of the
            // stated width can be shown.
            fieldInfoList.Add(new PacketFieldInfo("Random_Number", "64 bit random number", 64, FormatValue(packet.UserFields.RandomNumber, 64), "", "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Encrypted_Diversifier", "16 bit encrypted diversifier", 16, FormatValue(packet.UserFields.EncryptedDiversifier, 16), "", "", "", true, false, false));
            // The key's width is not fixed. It is the list count times 8, so 16 elements show as
            // 128 bits.
            fieldInfoList.Add(new PacketFieldInfo("Long_Term_Key", "128 bit long term key", packet.UserFields.LongTermKeyList.Count * 8, FormatValue(packet.UserFields.LongTermKeyList, packet.UserFields.LongTermKeyList.Count * 8), "", "", "", true, false, false));        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeStartEncryption packet = (LeStartEncryption)base.packet;

            int i = -1; ;

            if (index == ++i)
            {
                packet.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // A 64-bit parse is needed here because sixteen hex digits can exceed the 32-bit
                // range.
                packet.UserFields.RandomNumber = Convert.ToUInt64(value, 16);
            }
            else if (index == ++i)
            {
                packet.UserFields.EncryptedDiversifier = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // The loop below reads exactly two digits per pass, so the returned text must have
                // an even length.
                value = base.AddLeadingZerosAndCheckValueStringLength(value, packet.UserFields.LongTermKeyList.Count);
                int listIndex = 0;
                while (value.Length != 0)
                {
                    //------ Each value of the list is composed of 2 hex digits. ----------------------------
                    string arrayElementValue = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    // Pairs are stored in reading order. With "A0B1...", element 0 becomes 160 and
                    // element 1 becomes 177.
                    packet.UserFields.LongTermKeyList[listIndex] = Convert.ToUInt32(arrayElementValue, 16);
                    listIndex++;
                }

            }
        }
    }
}
