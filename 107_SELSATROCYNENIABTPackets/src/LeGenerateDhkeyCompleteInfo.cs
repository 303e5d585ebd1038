/*
 * Describes the LE Generate DHKey Complete event as three fields: the subevent code, the status
 * and the DH key byte list. It writes status and key edits back into UserFields. The subevent code
 * cannot be changed through the edit method. The key is handled element by element, and its width
 * is taken from the list length, so the display and parsing adapt to however many elements the
 * list holds.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeGenerateDhkeyCompleteInfo : PacketInfoBase
    {
        /// <summary>
        /// The fields are populated as soon as the wrapper is created.
        /// </summary>
        public LeGenerateDhkeyCompleteInfo(LeGenerateDhkeyComplete packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Le Generate Dhkey Complete";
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
            LeGenerateDhkeyComplete myPacket = (LeGenerateDhkeyComplete)packet;

            fieldInfoList.Clear();

            // The subevent code uses the shorter PacketFieldInfo constructor with only a name,
            // description, width and value. Edits at index 0 throw.
            fieldInfoList.Add(new PacketFieldInfo("Subevent_Code", @"Subevent code for LE Read Local P-256 Public Key Complete event", 8, FormatValue(myPacket.UserFields.SubeventCode, 8)));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(myPacket.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(myPacket.UserFields.Status)), "", "", true));
            // The width is Count times 8, so a 32-element key is shown as 256 bits.
            fieldInfoList.Add(new PacketFieldInfo("DH_Key", @"Diffie Hellman Key", myPacket.UserFields.DhKeyList.Count * 8, FormatValue(myPacket.UserFields.DhKeyList, myPacket.UserFields.DhKeyList.Count * 8), "", "", "", true, true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeGenerateDhkeyComplete myPacket = (LeGenerateDhkeyComplete)packet;
            // Index 0 is the subevent code, index 1 the status and index 2 the key list.
            int index_now = 0 - 1;

            if (index == ++index_now)
            {
                // SubeventCode
                throw new Exception("Tried to set non-settable field SubeventCode");
            }

            else if (index == ++index_now)
            {
                // Status
                myPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            }

            else if (index == ++index_now)
            {
                // DhKeyList
                value = AddLeadingZerosAndCheckValueStringLength(value, myPacket.UserFields.DhKeyList.Count);

                // The key text is cut into two-hex-digit chunks, each filling the next list
                // element from index 0. For example, "00FF" yields 0x00 then 0xFF.
                int i = 0;
                while (value.Length > 0)
                {
                    string temp = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    myPacket.UserFields.DhKeyList[i] = Convert.ToUInt32(temp, 16);
                    i++;
                }

                return;
            }
        }
    }
}
