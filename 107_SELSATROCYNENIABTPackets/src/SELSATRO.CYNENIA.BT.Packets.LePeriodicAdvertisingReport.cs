/*
 * Presents the LE Periodic Advertising Report event as eight rows: fixed-width values followed by
 * a variable-length Data row built from UserFields.DataList. Reading formats each value as hex and
 * adds decoded text from the matching helper tables. Writing parses hex back by row index.
 * Subevent_Code is refused, and the Data row is split into bytes that are written into the
 * existing list slots.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    #region LePeriodicAdvertisingReportInfo

    public class LePeriodicAdvertisingReportInfo : PacketInfoBase
    {
        public LePeriodicAdvertisingReportInfo(LePeriodicAdvertisingReport packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Le Periodic Advertising Report"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LePeriodicAdvertisingReport packetAsLocalType = (LePeriodicAdvertisingReport)packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Subevent_Code", "Subevent code for LE Periodic Advertising Report event", 8, FormatValue(packetAsLocalType.UserFields.SubeventCode, 8, false), "", "", "", false));
            fieldInfoList.Add(new PacketFieldInfo("Sync_Handle", "Sync_Handle to be used to identify the periodic advertiser from which data has been received. Range: 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 16, FormatValue(packetAsLocalType.UserFields.SyncHandle, 16, false), "", "0000", "0EFF", true, true));
            // TxPower is held unsigned, so hex "FF" parses to 255. This method does no sign
            // conversion on it.
            fieldInfoList.Add(new PacketFieldInfo("Tx_Power", "Size: 1 Octet (signed integer). Range: -127 ≤ N ≤ +126, Units: dBm. Tx Power information not available (127).\r\n\r\n" + AdvertisingReportTxPowerInfo.AdvertisingReportTxPowerToDescription(),
                8, FormatValue(packetAsLocalType.UserFields.TxPower, 8, false), AdvertisingReportTxPowerInfo.AdvertisingReportTxPowerToString(AdvertisingReportTxPowerInfo.ValueToAdvertisingReportTxPower(packetAsLocalType.UserFields.TxPower)), "", ""));
            fieldInfoList.Add(new PacketFieldInfo("RSSI", "Size: 1 Octet (signed integer). Range: -127 ≤ N ≤ +20, Units: dBm. RSSI is not available (127). Reserved for future use (All other values)\r\n\r\n" + AdvertisingRssiInfo.AdvertisingRssiToDescription(),
                8, FormatValue(packetAsLocalType.UserFields.Rssi, 8, false), AdvertisingRssiInfo.AdvertisingRssiToString(AdvertisingRssiInfo.ValueToAdvertisingRssi(packetAsLocalType.UserFields.Rssi)), "", ""));
            fieldInfoList.Add(new PacketFieldInfo("Supplemental_Type", AodSupplementalTypeInfo.AodSupplementalTypeToDescription(), 8, FormatValue(packetAsLocalType.UserFields.SupplementalType, 8, false), AodSupplementalTypeInfo.AodSupplementalTypeToString(AodSupplementalTypeInfo.ValueToAodSupplementalType(packetAsLocalType.UserFields.SupplementalType)), "", ""));
            fieldInfoList.Add(new PacketFieldInfo("Data_Status", AdvertisingDataStatusInfo.AdvertisingDataStatusToDescription(), 8, FormatValue(packetAsLocalType.UserFields.DataStatus, 8, false), AdvertisingDataStatusInfo.AdvertisingDataStatusToString(AdvertisingDataStatusInfo.ValueToAdvertisingDataStatus(packetAsLocalType.UserFields.DataStatus)), "", ""));
            // Data_Length is its own row and is not derived from DataList.Count. This class does
            // not keep the two in step.
            fieldInfoList.Add(new PacketFieldInfo("Data_Length", "Length of the Data field", 8, FormatValue(packetAsLocalType.UserFields.DataLength, 8, false), "", "00", "F9"));
            // The Data row's width is 8 bits per list entry, so a 3-byte DataList gives a 24-bit
            // row and an empty list gives a width of 0.
            fieldInfoList.Add(new PacketFieldInfo("Data", "Data received from a Periodic Advertising packet", (packetAsLocalType.UserFields.DataList.Count * 8), FormatValue(packetAsLocalType.UserFields.DataList, (packetAsLocalType.UserFields.DataList.Count * 8), false), "", "", "", true));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LePeriodicAdvertisingReport packetAsLocalType = (LePeriodicAdvertisingReport)packet;

            int i = -1;
            if (index == ++i)
            {
                // Subevent_Code is read-only, so editing row 0 throws.
                throw new Exception("Tried to set non-settable field SubeventCode");
            }
            else if (index == ++i)
            {
                packetAsLocalType.UserFields.SyncHandle = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                packetAsLocalType.UserFields.TxPower = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                packetAsLocalType.UserFields.Rssi = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                packetAsLocalType.UserFields.SupplementalType = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                packetAsLocalType.UserFields.DataStatus = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Setting Data_Length here does not resize DataList, so the Data row keeps its
                // previous byte count.
                packetAsLocalType.UserFields.DataLength = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // The entered text goes through AddLeadingZerosAndCheckValueStringLength with the
                // current byte count before parsing. This ties the edit's length to DataList.Count
                // rather than to Data_Length.
                value = AddLeadingZerosAndCheckValueStringLength(value, packetAsLocalType.UserFields.DataList.Count);

                // Each pass takes two hex characters as one byte and stores it in the next
                // DataList slot, so "0A1B" writes 0x0A to DataList[0] and 0x1B to DataList[1].
                // Existing slots are overwritten, and the list is never grown or shrunk here.
                int i2 = 0;
                while (value.Length > 0)
                {
                    string byteString = value.Substring(0, 2);
                    value = value.Remove(0, 2);

                    packetAsLocalType.UserFields.DataList[i2] = Convert.ToUInt32(byteString, 16);

                    i2++;
                }
            }

        }
    }

    #endregion

}
