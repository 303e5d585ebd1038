/*
 * Represents an EDL get-download-version response as four display fields and applies edits back.
 * Positions 0 and 1 hold the response code and sub-opcode and reject edits. Position 2 holds the
 * length byte. Position 3 holds the version string, one byte per VersionStringList element.
 * UpdatePacketFromFieldInfo tests the same four positions that UpdateFieldInfoFromPacket creates,
 * in the same order.
 */
using System;
using System.Collections.Generic;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class EdlGetdlverResponseInfo :
        PacketInfoBase
    {
        public EdlGetdlverResponseInfo(EdlGetdlverResponse packet) : base(packet)
        {
            // The four entries exist as soon as construction finishes.
            this.UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Edl Getdlver Response"; }
        }

        public override string DisplayGroup
        {
            get { return "Firmware Patching"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            EdlGetdlverResponse packet =
                (EdlGetdlverResponse)this.packet;

            // Because the version entry's width depends on the list length, rebuilding from
            // scratch keeps that width current.
            this.fieldInfoList.Clear();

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
                "EDL_GETDLVER_RESPONSE",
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

            // Shown and edited as an independent byte. Changing it here leaves VersionStringList's
            // length as it was.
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

            // Each element contributes 8 bits, so 3 elements give a 24-bit field whose value text
            // covers all 3 bytes.
            this.fieldInfoList.Add(new PacketFieldInfo("Version String",
                "Current EDL version string",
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
            EdlGetdlverResponse packet =
                (EdlGetdlverResponse)this.packet;

            // Positions 0 and 1 throw, 2 and 3 write to the packet, and anything else is ignored.
            int fieldIndex = -1;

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
                // Hex text such as "10" stores 16.
                packet.UserFields.DataLength = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                // The text goes through the helper with the element count as its argument.
                value = this.AddLeadingZerosAndCheckValueStringLength(value, packet.UserFields.VersionStringList.Count);
                // Splits the text into two-character hex pairs written to consecutive elements.
                // For example, "0A0B" with Count 2 sets elements 0 and 1 to 10 and 11. An odd
                // length or more than 2 × Count characters at this point makes Substring or the
                // indexer throw.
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
