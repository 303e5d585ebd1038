/*
 * Represents the LE Read Local P-256 Public Key Complete event as a read-only subevent code, a
 * status and the local public key held as a byte list. UpdateFieldInfoFromPacket lays out the
 * three entries in that order. UpdatePacketFromFieldInfo decodes an edit by position: it throws
 * for the subevent code, parses status as hex, and splits key text across the list's elements.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeReadLocalP256PublicKeyCompleteInfo : PacketInfoBase
    {
        /// <summary>
        /// The field list is built immediately so the wrapper describes the packet from creation.
        /// </summary>
        public LeReadLocalP256PublicKeyCompleteInfo(LeReadLocalP256PublicKeyComplete packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Le Read Local P256 Public Key Complete";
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
            LeReadLocalP256PublicKeyComplete myPacket = (LeReadLocalP256PublicKeyComplete)packet;

            // Rebuilding after a clear keeps the entries matched to the current list length and
            // values.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Subevent_Code", @"Subevent code for LE Read Local P-256 Public Key Complete event", 8, FormatValue(myPacket.UserFields.SubeventCode, 8)));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(myPacket.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(myPacket.UserFields.Status)), "", "", true));
            // The key's width is the element count times 8, so 64 elements display as 512 bits.
            fieldInfoList.Add(new PacketFieldInfo("Local P-256 Public Key", @"Local P-256 public key", myPacket.UserFields.LocalP256PublicKeyList.Count * 8, FormatValue(myPacket.UserFields.LocalP256PublicKeyList, myPacket.UserFields.LocalP256PublicKeyList.Count * 8), "", "", "", true, true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeReadLocalP256PublicKeyComplete myPacket = (LeReadLocalP256PublicKeyComplete)packet;
            // The indexes 0, 1 and 2 correspond to the subevent code, the status and the key.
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
                // LocalP256PublicKeyList
                value = AddLeadingZerosAndCheckValueStringLength(value, myPacket.UserFields.LocalP256PublicKeyList.Count);

                // Two hex digits at a time are removed from the front and stored into consecutive
                // elements starting at 0. For example, "1F20" sets element 0 to 0x1F and element 1
                // to 0x20.
                int i = 0;
                while (value.Length > 0)
                {
                    string temp = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    myPacket.UserFields.LocalP256PublicKeyList[i] = Convert.ToUInt32(temp, 16);
                    i++;
                }

                return;
            }
        }
    }
}
