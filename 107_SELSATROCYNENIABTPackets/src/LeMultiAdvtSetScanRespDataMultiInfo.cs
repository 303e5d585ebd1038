using System;
using System.Collections.Generic;
using System.Linq;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Field view for the set-scan-response-data sub-command. The Add order below is the index
    /// order used by UpdatePacketFromFieldInfo.
    /// </summary>
    public class LeMultiAdvtSetScanRespDataMultiInfo : PacketInfoBase
    {
        /// <summary>
        /// Creates a new LE Multi Advt Set Scan Resp Data Multi packet info from a packet.
        /// </summary>
        /// <param name="packet">The packet</param>
        public LeMultiAdvtSetScanRespDataMultiInfo(LeMultiAdvtSetScanRespDataMulti packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// The name of the packet: LE Multi Advt Set Scan Resp Data Multi .
        /// </summary>
        public override string Name
        {
            get { return "Le Multi Advt Set Scan Resp Data Multi"; }
        }

        /// <summary>
        /// The groups that this profile applies to
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        /// <summary>
        /// Updates the field info list from the data in the packet.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            LeMultiAdvtSetScanRespDataMulti packetTyped = (LeMultiAdvtSetScanRespDataMulti)packet;

            // Cleared first so that calling this again replaces the fields rather than adding a
            // second set.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Multi_advt_opcode",
                "Set_Scan_Resp_Data_Multi_Sub_Cmd", 8,
                FormatValue(packetTyped.UserFields.MultiAdvtOpcode, 8), "",
                "", "", false, false, false, DataEntryMode.NormalTextBox));

            // 0x1F is 31, matching the 31 octets in the data description. The length is kept
            // separately from the list and is not updated when the data is edited.
            fieldInfoList.Add(new PacketFieldInfo("Scan_Response_Data_Length",
                "The number of significant octets in the Scan_Response_Data", 8,
                FormatValue(packetTyped.UserFields.ScanResponseDataLength, 8), "",
                "00", "1F", true, false, false, DataEntryMode.NormalTextBox));

            // The width is the list count times 8, so 31 entries give 248 bits. The field is
            // entered as a blob.
            fieldInfoList.Add(new PacketFieldInfo("Scan_Response_Data",
                "31 octets of Scan_Response_Data formatted as defined in BT Specification (ADVERTISING AND SCAN RESPONSE DATA FORMAT Section). All octets zero (default).", packetTyped.UserFields.ScanResponseDataList.Count * 8,
                FormatValue(packetTyped.UserFields.ScanResponseDataList, packetTyped.UserFields.ScanResponseDataList.Count * 8), "",
                "", "", true, false, false, DataEntryMode.Blob));

            fieldInfoList.Add(new PacketFieldInfo("Advertising_Instance",
                "Specifies the applicability of the above parameters to an instance.", 8,
                FormatValue(packetTyped.UserFields.AdvertisingInstance, 8), "",
                "01", "", true, false, false, DataEntryMode.NormalTextBox));

        }

        /// <summary>
        /// Takes the data from this field info and send it back to the packet
        /// </summary>
        /// <param name="index">The field to update</param>
        /// <param name="value">The new value</param>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeMultiAdvtSetScanRespDataMulti packetTyped = (LeMultiAdvtSetScanRespDataMulti)packet;

            int indexOffset = -1;

            if (index == ++indexOffset)
                throw new Exception("Tried to set non-settable field MultiAdvtOpcode");
            else if (index == ++indexOffset)
                packetTyped.UserFields.ScanResponseDataLength = Convert.ToUInt32(value, 16);
            else if (index == ++indexOffset)
            {
                // The string below is read two hex digits at a time into successive list entries.
                // For example, "0A09" sets entry 0 to 0x0A and entry 1 to 0x09.
                value = AddLeadingZerosAndCheckValueStringLength(value, packetTyped.UserFields.ScanResponseDataList.Count);

                int i = 0;
                // Relies on an even length and at most one pair per list entry. An odd final digit
                // makes Substring throw, and a surplus pair indexes past the list.
                while (value.Length > 0)
                {
                    string data = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    packetTyped.UserFields.ScanResponseDataList[i] = Convert.ToUInt32(data, 16);
                    ++i;
                }

            }
            else if (index == ++indexOffset)
                packetTyped.UserFields.AdvertisingInstance = Convert.ToUInt32(value, 16);
        }

    }

}
