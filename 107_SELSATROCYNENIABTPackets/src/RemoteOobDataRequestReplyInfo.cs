/*
 * Presents a RemoteOobDataRequestReply packet under Link Control as three editable entries: a
 * 48-bit address and two byte lists, C and R, each shown as one hex value. The byte lists have no
 * fixed width here; their bit size is the list length times 8. Editing them splits a hex string
 * into byte pairs, which are written back slot by slot.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    using System;
    using System.Collections.Generic;
    using SELSATRO.Framework;

    public class RemoteOobDataRequestReplyInfo: PacketInfoBase
    {
        public RemoteOobDataRequestReplyInfo(RemoteOobDataRequestReply packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override String Name
        {
            get
            {
                return "Remote Oob Data Request Reply";
            }
        }

        public override String DisplayGroup
        {
            get
            {
                return "Link Control";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            RemoteOobDataRequestReply remote_oob_data_request_reply_packet = (RemoteOobDataRequestReply)packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "BD_ADDR of remote device from which the C and R values were received.", 48, FormatValue(remote_oob_data_request_reply_packet.UserFields.BdAddr, 48), "", "", "", true, true, false, DataEntryMode.HEX));
            // Width follows the list length, so a 16-entry CList is shown as 128 bits.
            fieldInfoList.Add(new PacketFieldInfo("C", "Simple Pairing Hash C.", remote_oob_data_request_reply_packet.UserFields.CList.Count * 8, FormatValue(remote_oob_data_request_reply_packet.UserFields.CList, remote_oob_data_request_reply_packet.UserFields.CList.Count * 8), "", "", "", true, true, false, DataEntryMode.HEX));
            fieldInfoList.Add(new PacketFieldInfo("R", "Simple Pairing Randomizer R.", remote_oob_data_request_reply_packet.UserFields.RList.Count * 8, FormatValue(remote_oob_data_request_reply_packet.UserFields.RList, remote_oob_data_request_reply_packet.UserFields.RList.Count * 8), "", "", "", true, true, false, DataEntryMode.HEX));
        }

        public override void UpdatePacketFromFieldInfo(int index, String value)
        {
            RemoteOobDataRequestReply remote_oob_data_request_reply_packet = (RemoteOobDataRequestReply)packet;
            int currentIndex = -1;

            if (index == ++currentIndex)
            {
                remote_oob_data_request_reply_packet.UserFields.BdAddr = Convert.ToUInt64(value, 16);
            }
            else if (index == ++currentIndex)
            {
                // The helper's result is consumed two characters per list slot, so the loop relies
                // on it having exactly Count*2 characters; an odd leftover would make Substring
                // throw, and extra pairs would index past the list.
                value = AddLeadingZerosAndCheckValueStringLength(value, remote_oob_data_request_reply_packet.UserFields.CList.Count);
                
                int list_index = 0;
                // Each pass removes two characters, so the loop ends when the string is used up,
                // and the leftmost pair lands in CList[0]. For a 2-entry list, "AB01" sets
                // CList[0] to 171 and CList[1] to 1.
                while (value.Length > 0)
                {
                    String value_byte = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    remote_oob_data_request_reply_packet.UserFields.CList[list_index] = Convert.ToUInt32(value_byte, 16);
                    ++list_index;
                }
            }
            else if (index == ++currentIndex)
            {
                // R is filled exactly as C is, against RList's own length.
                value = AddLeadingZerosAndCheckValueStringLength(value, remote_oob_data_request_reply_packet.UserFields.RList.Count);
                
                int list_index = 0;
                while (value.Length > 0)
                {
                    String value_byte = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    remote_oob_data_request_reply_packet.UserFields.RList[list_index] = Convert.ToUInt32(value_byte, 16);
                    ++list_index;
                }
            }
        }
    }
}
