/*
 * Describes an MlmeScan request as eight editable fields, from scan type and channel mask through
 * the security parameters, and parses edited hex strings back into the packet. The constructor
 * fills the list once via UpdateFieldInfoFromPacket, which rebuilds it from UserFields each time
 * it runs. UpdatePacketFromFieldInfo dispatches on the list index, 0 through 7, in the same order
 * as the Add calls. ScanType and SecurityLevel also carry a decoded name built from the current
 * number. The setter does not rebuild the list itself, so those names change only when
 * UpdateFieldInfoFromPacket runs again.
 */
using System;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    public class MlmeScanInfo : SELSATRO.Framework.PacketInfoBase
    {
        public MlmeScanInfo(MlmeScan packet)
            : base((SELSATRO.Framework.PacketBase)packet)
        {
            UpdateFieldInfoFromPacket();
        }

        override public String Name { get { return "Mlme Scan"; } }
        override public String DisplayGroup { get { return "MLME Request Packets"; } }

        override public void UpdateFieldInfoFromPacket()
        {
            MlmeScan userPacket = (MlmeScan)this.packet;

            // Clearing first keeps the list at exactly eight entries across repeated refreshes.
            fieldInfoList.Clear();

            // The readable name comes from passing the number through ValueToMlmeScanType and
            // MlmeScanTypeToString. The helper's description is appended to the fixed text after a
            // blank line.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("ScanType", "0x00 = ED scan (optional for RFD)."+"0x01 = active scan (optional for RFD)."+"0x02 = passive scan."+"0x03 = orphan scan."+"\r\n\r\n" + MlmeScanTypeInfo.MlmeScanTypeToDescription(), 8, FormatValue(userPacket.UserFields.Scantype, 8), MlmeScanTypeInfo.MlmeScanTypeToString(MlmeScanTypeInfo.ValueToMlmeScanType(userPacket.UserFields.Scantype)), "", "0x03", true, false, false, SELSATRO.Framework.DataEntryMode.Normal));
            // Shown as a 32-bit mask. The setter accepts up to eight hex digits, so "07FFF800"
            // parses to 0x07FFF800, which sets bits 11 to 26.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("ScanChannels", "The 27 bits (b0, b1,... b26) indicate which channels are to be scanned (1 = scan, 0 = do not scan) for each of the 27 channels supported by the ChannelPage parameter", 32, FormatValue(userPacket.UserFields.Scanchannels, 32), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Normal));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("ScanDuration", "A value used to calculate the length of time to spend scanning each channel for ED, active, and passive scans. This parameter is ignored for orphan scans. The time spent scanning each channel is [aBaseSuperframeDuration * (2n + 1)] symbols, where n is the value of the ScanDuration parameter", 32, FormatValue(userPacket.UserFields.Scanduration, 32), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Normal));
            // ChannelPage and the security fields after it take positions 3 to 7, which are the
            // indices the setter tests for them.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("ChannelPage", "The channel page on which to perform the scan", 8, FormatValue(userPacket.UserFields.Channelpage, 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Normal));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("SecurityLevel", "The security level to be used" + "\r\n\r\n" + SecurityLevelOptionsInfo.SecurityLevelOptionsToDescription(), 8, FormatValue(userPacket.UserFields.Securitylevel, 8), SecurityLevelOptionsInfo.SecurityLevelOptionsToString(SecurityLevelOptionsInfo.ValueToSecurityLevelOptions(userPacket.UserFields.Securitylevel)), "0", "7", true, false, false, SELSATRO.Framework.DataEntryMode.Normal));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("KeyIdMode", "The mode used to identify the key to be used. This parameter is ignored if the SecurityLevel parameter is set to 0x00", 8, FormatValue(userPacket.UserFields.Keyidmode, 8), "", "0", "3", true, false, false, SELSATRO.Framework.DataEntryMode.Normal));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("KeySource", "The originator of the key to be used. This parameter is ignored if the KeyIdMode parameter is ignored or set to 0x00", 64, FormatValue(userPacket.UserFields.Keysource, 64), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Normal));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("KeyIndex", "The index of the key to be used. This parameter is ignored if the KeyIdMode parameter is ignored or set to 0x00", 8, FormatValue(userPacket.UserFields.Keyindex, 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Normal));
    
        }

        override public void UpdatePacketFromFieldInfo(int index, String value)
        {
            MlmeScan userPacket = (MlmeScan)this.packet;

            // An index outside 0 to 7 falls through every test and leaves the packet unchanged.
            if (index == 0)
            {
                userPacket.UserFields.Scantype = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == 1)
            {
                // Like every field, this is parsed as hex, so callers must send hex text rather
                // than decimal; "10" stores 16.
                userPacket.UserFields.Scanchannels = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == 2)
            {
                userPacket.UserFields.Scanduration = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == 3)
            {
                userPacket.UserFields.Channelpage = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == 4)
            {
                userPacket.UserFields.Securitylevel = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == 5)
            {
                userPacket.UserFields.Keyidmode = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == 6)
            {
                // KeySource needs ToUInt64 because it is the 64-bit entry; the other seven fields
                // parse as UInt32.
                userPacket.UserFields.Keysource = Convert.ToUInt64(value, 16);
                return;
            }
            if (index == 7)
            {
                userPacket.UserFields.Keyindex = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}
