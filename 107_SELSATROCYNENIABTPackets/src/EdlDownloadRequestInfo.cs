/*
 * Shows an EDL download request as four fields and writes edited text back into it. The fields are
 * a fixed SubOpCode, the data length, a 32-bit address, and the data bytes.
 * UpdateFieldInfoFromPacket sets the order, and UpdatePacketFromFieldInfo must index the same way.
 * The Data field is parsed two hex digits per byte into the existing DataList, so the list's
 * current length fixes both the shown width and how many bytes a write fills.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;

using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT.Packets;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Summary description for EdlDownloadRequestInfo.
    /// </summary>
    public class EdlDownloadRequestInfo : PacketInfoBase
    {
        /// <summary>
        /// Builds the field list at construction.
        /// </summary>
        public EdlDownloadRequestInfo(EdlDownloadRequest packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Edl Download Request";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Vendor Specific";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            EdlDownloadRequest packet = (EdlDownloadRequest)base.packet;

            // Cleared first so the four entries always sit at indexes 0 to 3.
            fieldInfoList.Clear();


            // Index 0 has fixed help text and no decoded name. Writes to it throw.
            fieldInfoList.Add(new PacketFieldInfo("SubOpCode",
                              "EDL_DOWNLOAD_REQUEST",
                              8,
                              this.FormatValue(packet.UserFields.Subopcode, 8, false),
                              "",
                              "",
                              "",
                              false,
                              false,
                              false,
                              DataEntryMode.String));


            // Index 1 here is the length, not the address. EdlUploadRequestInfo puts these two
            // fields the other way round.
            fieldInfoList.Add(new PacketFieldInfo("Data_Length",
                              "Length of address and download data",
                              8,
                              this.FormatValue(packet.UserFields.DataLength, 8, false),
                              "",
                              "",
                              "",
                              true,
                              false,
                              false,
                              DataEntryMode.String));


            fieldInfoList.Add(new PacketFieldInfo("Address",
                              "Memory address",
                              32,
                              this.FormatValue(packet.UserFields.Address, 32, false),
                              "",
                              "",
                              "",
                              true,
                              true,
                              false,
                              DataEntryMode.String));


            // The width is eight bits per DataList entry; three entries give 24 bits.
            fieldInfoList.Add(new PacketFieldInfo("Data",
                              "Data value",
                              packet.UserFields.DataList.Count * 8,
                              this.FormatValue(packet.UserFields.DataList, (int)packet.UserFields.DataList.Count * 8, false),
                              "",
                              "",
                              "",
                              true,
                              false,
                              false,
                              DataEntryMode.String));
        }

        /// <summary>
        /// Index mapping: 0 SubOpCode, which throws; 1 DataLength; 2 Address; 3 Data. Any other
        /// index changes nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EdlDownloadRequest packet = (EdlDownloadRequest)base.packet;

            int fieldCount = -1;
            if (index == ++fieldCount)
            {
                throw new Exception("Tried to set non-settable field Subopcode");
            }

            if (index == ++fieldCount)
            {
                // Hex parse, so "14" stores 20. Nothing here checks this value against
                // DataList.Count.
                packet.UserFields.DataLength = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++fieldCount)
            {
                packet.UserFields.Address = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++fieldCount)
            {
                // The helper is given the entry count. The loop below needs an even-length result,
                // two digits per byte.
                value = base.AddLeadingZerosAndCheckValueStringLength(value, packet.UserFields.DataList.Count);

                UInt32 arrayIndex = 0;

                // Each pass cuts off two digits, so "FF00" writes 255 to DataList[0] and 0 to
                // DataList[1], then stops when the text is empty.
                while (value.Length > 0)
                {
                    String arrayByteValue = value.Substring(0, 2);

                    value = value.Remove(0, 2);

                    packet.UserFields.DataList[(int)arrayIndex] = Convert.ToUInt32(arrayByteValue, 16);

                    arrayIndex++;
                }
            }
        }
    }
}
