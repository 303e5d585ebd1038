/*
 * Shows the LE Set Scan Response Data command as a length field and a byte-array field, and writes
 * edits back into the packet. The length is parsed as one hexadecimal number. The data is a
 * hexadecimal string cut into two-character pieces, each stored in the next entry of the packet's
 * list.
 */
using SELSATRO.Framework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeSetScanResponseDataInfo : PacketInfoBase
    {
        public LeSetScanResponseDataInfo(LeSetScanResponseData packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Le Set Scan Response Data"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LeSetScanResponseData theData = (LeSetScanResponseData)packet;

            fieldInfoList.Clear();

            // "00" to "1F" is 0 to 31, matching the 31 octets the data field describes.
            fieldInfoList.Add(new PacketFieldInfo("Scan_Response_Data_Length", "The number of significant octets in the Scan_Response_Data", 8, FormatValue(theData.UserFields.ScanResponseDataLength, 8), "", "00", "1F", true));
            // The bit width is derived from the list, so 31 entries give 248 bits, and the entry
            // uses byte-array entry.
            fieldInfoList.Add(new PacketFieldInfo("Scan_Response_Data", "31 octets of Scan_Response_Data formatted as defined in BT Specification (ADVERTISING AND SCAN RESPONSE DATA FORMAT Section). All octets zero (default).", theData.UserFields.ScanResponseDataList.Count * 8, FormatValue(theData.UserFields.ScanResponseDataList, theData.UserFields.ScanResponseDataList.Count * 8), "", "", "", true, false, false, DataEntryMode.ByteArray));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeSetScanResponseData theData = (LeSetScanResponseData)packet;
            
            if (index == 0)
            {
                theData.UserFields.ScanResponseDataLength = Convert.ToUInt32(value, 16);
            }
            else if (index == 1)
            {
                // The helper receives the list size so it can work with the expected byte count
                // before the string is split.
                value = AddLeadingZerosAndCheckValueStringLength(value, theData.UserFields.ScanResponseDataList.Count);

                int i = 0;

                // Two characters are removed per pass, so an even length no greater than Count * 2
                // is required. For example, "AB01" stores 171 in entry 0 and 1 in entry 1.
                while (value.Length > 0)
                {
                    string currByte = value.Substring(0, 2);
                    value = value.Remove(0, 2);

                    // Entries beyond the parsed bytes keep whatever they held before.
                    theData.UserFields.ScanResponseDataList[i] = Convert.ToUInt32(currByte, 16);
                    i++;
                }
            }
        }
    }
}
