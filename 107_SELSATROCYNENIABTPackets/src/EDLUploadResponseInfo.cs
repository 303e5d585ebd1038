using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Table view of an upload reply that carries an address and a run of byte values.
    /// </summary>
    public class EdlUploadResponseInfo : PacketInfoBase
    {
        public EdlUploadResponseInfo(EdlUploadResponse packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                    // Use this name. If this name is too long, it may be wrapped
                    // when displayed in code we have no control over.
                    return "Edl Upload Response";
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
            EdlUploadResponse typedPacket = ((EdlUploadResponse)(packet));

            // Clear the table before updating it, otherwise the data will just keep growing
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Vendor Event Class",
                                                                                                    "HCI_DOWNLOAD_EVENT_CODE",
                                                                                                    8,
                                                                                                    FormatValue(typedPacket.UserFields.VendorEventClass, 8),
                                                                                                    "", "", "", false));

            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode",
                                                                                                    "EDL_UPLOAD_RESPONSE",
                                                                                                    8,
                                                                                                    FormatValue(typedPacket.UserFields.SubOpcode, 8),
                                                                                                    "", "", "", false));

            fieldInfoList.Add(new PacketFieldInfo("Address",
                                                                                                    "Memory address",
                                                                                                    32,
                                                                                                    FormatValue(typedPacket.UserFields.Address, 32),
                                                                                                    "", "", "", true, true));

            // Data Length is stored on its own and is never recomputed from the data list, so the
            // two can disagree in crafted packets.
            fieldInfoList.Add(new PacketFieldInfo("Data Length",
                                                                                                    "Length of address and download data",
                                                                                                    8,
                                                                                                    FormatValue(typedPacket.UserFields.DataLength, 8),
                                                                                                    "", "", "", true));

            // The bit width comes from the number of entries, so three bytes show as a 24-bit
            // field of six hex digits.
            fieldInfoList.Add(new PacketFieldInfo("Data",
                                                                                                    "Data value",
                                                                                                    typedPacket.UserFields.DataList.Count * 8,
                                                                                                    FormatValue(typedPacket.UserFields.DataList, typedPacket.UserFields.DataList.Count * 8),
                                                                                                    "", "", "", true, true));
        }

        /// <summary>
        /// Row 4 replaces the existing data bytes in place; the number of bytes never changes here.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EdlUploadResponse typedPacket = ((EdlUploadResponse)(packet));

            Int32 fieldIndex = -1;

            if (index == ++fieldIndex)
            {
                throw new Exception("Tried to set non-settable field VendorEventClass");
            }
            else if (index == ++fieldIndex)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
            else if (index == ++fieldIndex)
            {
                typedPacket.UserFields.Address = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                typedPacket.UserFields.DataLength = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                // The input is padded with zeros up to the list size in bytes, so "1" for a
                // two-byte list becomes "0001" before it is split.
                value = AddLeadingZerosAndCheckValueStringLength(value, typedPacket.UserFields.DataList.Count);

                Int32 i = 0;
                // Takes two hex digits per pass, filling entries from index 0; "0A0B" stores 0x0A
                // and then 0x0B.
                while (value.Length > 0)
                {
                    String valueString = value.Substring(0, 2);
                    value = value.Remove(0, 2);

                    typedPacket.UserFields.DataList[i] = Convert.ToUInt32(valueString, 16);

                    i++;
                }
            }
        }
    }
}
