/*
 * Wraps the LE Generate DHKey command, whose single field is the remote P-256 public key held as a
 * byte list. Index 0 is the only edit that does anything. It splits the hex text across the list's
 * elements in order.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeGenerateDhkeyInfo : PacketInfoBase
    {
        /// <summary>
        /// The key's field entry is built immediately from the packet.
        /// </summary>
        public LeGenerateDhkeyInfo(LeGenerateDhkey packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Le Generate Dhkey";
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
            LeGenerateDhkey myPacket = (LeGenerateDhkey)packet;

            fieldInfoList.Clear();

            // The width follows the element count: 64 elements show as 512 bits.
            fieldInfoList.Add(new PacketFieldInfo("Remote P-256 Public Key", @"The remote P-256 public key: X, Y format Octets 31-0: X co-ordinate Octets 63-32: Y co-ordinate", myPacket.UserFields.RemoteP256PublicKeyList.Count * 8, FormatValue(myPacket.UserFields.RemoteP256PublicKeyList, myPacket.UserFields.RemoteP256PublicKeyList.Count * 8), "", "", "", true, true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeGenerateDhkey myPacket = (LeGenerateDhkey)packet;
            // Any index other than 0 matches nothing and is ignored.
            int index_now = 0 - 1;

            if (index == ++index_now)
            {
                // RemoteP256PublicKeyList
                value = AddLeadingZerosAndCheckValueStringLength(value, myPacket.UserFields.RemoteP256PublicKeyList.Count);

                // Each pass takes two hex digits off the front and stores them in the next
                // element. For example, "0A0B" gives element 0 the value 10 and element 1 the
                // value 11.
                int i = 0;
                while (value.Length > 0)
                {
                    string temp = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    myPacket.UserFields.RemoteP256PublicKeyList[i] = Convert.ToUInt32(temp, 16);
                    i++;
                }

                return;
            }
        }
    }
}
