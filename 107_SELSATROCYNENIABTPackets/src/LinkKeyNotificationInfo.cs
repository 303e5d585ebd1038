/*
 * Presents a link key notification as three editable fields: device address, link key values and
 * key type. It builds the list from the packet's UserFields at construction and writes single
 * edits back by position, with the key edited two hex digits per list element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELSATRO.Framework;

//<WARNING>
// All edits to this file will be overwritten
//</WARNING>

namespace SELSATRO.CYNENIA.BT.Packets
{
    #region class LinkKeyNotificationInfo

    public class LinkKeyNotificationInfo : PacketInfoBase
    {
        public LinkKeyNotificationInfo(LinkKeyNotification packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Link Key Notification";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Link Control";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LinkKeyNotification linkKeyNotification = (LinkKeyNotification)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "BD_ADDR of the Device for which the new link key has been generated.", 48, FormatValue(linkKeyNotification.UserFields.BdAddr, 48, false), "", "", "", true, true, false, DataEntryMode.Hex));
            // The key's bit width is its list length times 8, so a 16-entry list gives 128 bits,
            // and that same value goes to FormatValue.
            fieldInfoList.Add(new PacketFieldInfo("Link_Key", "Link Key for the associated BD_ADDR.", linkKeyNotification.UserFields.LinkKeyList.Count * 8, FormatValue(linkKeyNotification.UserFields.LinkKeyList, linkKeyNotification.UserFields.LinkKeyList.Count * 8, false), "", "", "", true, true, false, DataEntryMode.Hex));
            fieldInfoList.Add(new PacketFieldInfo("Key_Type", LinkKeyNotification.UserFieldsWrapper.KeyTypeInfo.KeyTypeToDescription(), 8, FormatValue(linkKeyNotification.UserFields.KeyType, 8, false), LinkKeyNotification.UserFieldsWrapper.KeyTypeInfo.KeyTypeToString(LinkKeyNotification.UserFieldsWrapper.KeyTypeInfo.ValueToKeyType(linkKeyNotification.UserFields.KeyType)), "", "", true, false, false, DataEntryMode.Hex));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LinkKeyNotification linkKeyNotification = (LinkKeyNotification)packet;
            int i = -1;
            if (index == ++i)
            {
                linkKeyNotification.UserFields.BdAddr = Convert.ToUInt64(value, 16);
            }
            else if (index == ++i)
            {
                // The helper gets the list's element count, and its result replaces value. Each
                // loop pass then moves two hex characters into the next element, so "0A1B" sets
                // elements 0 and 1 to 10 and 27.
                value = AddLeadingZerosAndCheckValueStringLength(value, linkKeyNotification.UserFields.LinkKeyList.Count);
                int ArrayIndex = 0;
                while (value.Length > 0)
                {
                    string strByte = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    linkKeyNotification.UserFields.LinkKeyList[ArrayIndex] = Convert.ToUInt32(strByte, 16);
                    ArrayIndex++;
                }
            }
            else if (index == ++i)
            {
                // Index 2 is the key type. Its lookup text comes from the KeyTypeInfo helper
                // nested in the packet's UserFieldsWrapper and changes only when the field list is
                // rebuilt.
                linkKeyNotification.UserFields.KeyType = Convert.ToUInt32(value, 16);
            }
        }
    }

    #endregion
}
