/*
 * Represents an EDL get-app-version response as four display fields and writes edits back.
 * Positions 0 and 1 hold the response code and sub-opcode, which are display only and throw on
 * edit. Position 2 holds the length byte. Position 3 is a variable-width version string whose bit
 * width comes from the number of bytes in VersionStringList. In UpdatePacketFromFieldInfo, Data
 * Length and the version bytes are written separately, so editing one does not change the other.
 */
using System;
using System.Collections.Generic;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class EdlGetAppVerResponseInfo :
        PacketInfoBase
    {
        public EdlGetAppVerResponseInfo(EdlGetAppVerResponse packet) : base(packet)
        {
            // Builds the four entries during construction.
            this.UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Edl Get App Ver Response"; }
        }

        public override string DisplayGroup
        {
            get { return "Firmware Patching"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            EdlGetAppVerResponse packet =
                (EdlGetAppVerResponse)this.packet;

            // Clear first so the list always reflects the current VersionStringList length rather
            // than an earlier one.
            this.fieldInfoList.Clear();

            // Positions 0 and 1 carry fixed descriptions and all-false flags, the same pattern as
            // the other non-editable entries here.
            this.fieldInfoList.Add(new PacketFieldInfo("Vendor Download Response",
                "HCI_DOWNLOAD_EVENT_CODE",
                8,
                this.FormatValue(
                    packet.UserFields.VendorDownloadResponse, 8, false),
                "",
                "",
                "",
                false,
                false,
                false,
                DataEntryMode.ByteString));

            this.fieldInfoList.Add(new PacketFieldInfo("Sub OpCode",
                "EDL_GET_APP_VER_RESPONSE",
                8,
                this.FormatValue(
                    packet.UserFields.SubOpcode, 8, false),
                "",
                "",
                "",
                false,
                false,
                false,
                DataEntryMode.ByteString));

            // Data Length is stored and edited on its own, and nothing in this class keeps it
            // equal to VersionStringList.Count.
            this.fieldInfoList.Add(new PacketFieldInfo("Data Length",
                "Length of version string",
                8,
                this.FormatValue(
                    packet.UserFields.DataLength, 8, false),
                "",
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.ByteString));

            // Width is 8 bits per list element, so a 5-byte version string is shown as a 40-bit
            // field and formatted at that width.
            this.fieldInfoList.Add(new PacketFieldInfo("Version String",
                "EDL application version string",
                packet.UserFields.VersionStringList.Count * 8,
                this.FormatValue(
                    packet.UserFields.VersionStringList,
                    packet.UserFields.VersionStringList.Count * 8,
                    false),
                "",
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.ByteString));

        }

        public override void UpdatePacketFromFieldInfo(int index,
            string value)
        {
            EdlGetAppVerResponse packet =
                (EdlGetAppVerResponse)this.packet;

            int fieldIndex = -1;

            // Pre-incremented fieldIndex gives 0, 1, 2, 3. The first two throw, and index 4 or
            // above changes nothing.
            if (index == ++fieldIndex)
            {
                throw new Exception(
                    "Tried to set non-settable field VendorDownloadResponse");
            }
            else if (index == ++fieldIndex)
            {
                throw new Exception(
                    "Tried to set non-settable field SubOpcode");
            }
            else if (index == ++fieldIndex)
            {
                // Parsed as hex, for example "05" gives 5. This does not resize VersionStringList.
                packet.UserFields.DataLength = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                // The text is passed through the helper with the current element count before it
                // is split into bytes.
                value = this.AddLeadingZerosAndCheckValueStringLength(value, packet.UserFields.VersionStringList.Count);
                // Consumes two hex characters per step into list[i]. With Count 3, "010203" gives
                // list[0]=1, list[1]=2 and list[2]=3. The remaining string must have even length
                // and at most 2 × Count characters. Otherwise Substring throws on a one-character
                // tail, or the indexer is reached with i equal to Count.
                for (int i = 0; value.Length > 0; i++)
                {
                    string str = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    packet.UserFields.VersionStringList[i] = Convert.ToUInt32(str, 16);
                }
            }
        }
    }
}
