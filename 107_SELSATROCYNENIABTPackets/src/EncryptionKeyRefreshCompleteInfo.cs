/*
 * Exposes an Encryption Key Refresh Complete event as two editable fields, status and connection
 * handle. Edits made by list position go back into packet.UserFields. UpdateFieldInfoFromPacket
 * defines the positions, and UpdatePacketFromFieldInfo relies on that same order.
 */
using System;

using SELSATRO.Framework;
using SELSATRO.CYNENIA;
using SELSATRO.CYNENIA.BT;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class EncryptionKeyRefreshCompleteInfo : PacketInfoBase
    {
        public EncryptionKeyRefreshCompleteInfo(EncryptionKeyRefreshComplete packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get 
            {
                return "Encryption Key Refresh Complete";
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
            EncryptionKeyRefreshComplete packet = (EncryptionKeyRefreshComplete)base.packet;

            fieldInfoList.Clear();

            // Status is shown as hex and decoded with the error-code table, for example 0x00 or
            // 0x06.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false));
            // The handle keeps the usual bound of 0000 to 0EFF (up to 3839) in its min and max
            // strings.
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "Connection Handle for the ACL connection to have the encryption key refreshed on. Range: 0x0000-0x0EFF. Reserved for future use (0x0F00 - 0x0FFF) ", 16, FormatValue(packet.UserFields.ConnectionHandle, 16), "", "0000", "0EFF", true, true, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EncryptionKeyRefreshComplete packet = (EncryptionKeyRefreshComplete)base.packet;

            // Only index 0 (status) and index 1 (handle) are matched. Higher indexes fall through
            // without effect.
            int i = -1; ;

            if (index == ++i)
            {
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Non-hex text throws FormatException here before the handle is changed.
                packet.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            }
        }
    }
}
