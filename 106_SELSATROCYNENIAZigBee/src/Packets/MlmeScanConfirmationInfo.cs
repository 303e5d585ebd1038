/*
 * Shows an MlmeScanConfirmation packet as nine fixed field rows followed by fourteen rows for each
 * PAN descriptor in PandescriptorList, and writes edited hex values back into the packet.
 * UpdateFieldInfoFromPacket, first run from the constructor, sets the row order.
 * UpdatePacketFromFieldInfo finds the target field by counting through the same order with one
 * shared counter, across the fixed fields and then descriptor by descriptor. Any row added,
 * removed or reordered in one method must be mirrored in the other, or edits will land on the
 * wrong field. The Event Code row cannot be written.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    /// <summary>
    /// Used to report the result of the channel scan request.
    /// </summary>
    public class MlmeScanConfirmationInfo : PacketInfoBase
    {
        /// <summary>
        /// Mlme Scan Confirmation Packet Info class
        /// </summary>
        public MlmeScanConfirmationInfo(MlmeScanConfirmation packet) : base(packet)
        {
            // Builds every fixed and per-descriptor row at construction, so the row count matches
            // the current descriptor list.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Mlme Scan Confirmation packet name
        /// </summary>
        public override string Name
        {
            get
            {
                return "Mlme Scan Confirmation";
            }
        }

        /// <summary>
        /// Mlme Scan Confirmation packet display group name
        /// </summary>
        public override string DisplayGroup
        {
            get
            {
                return "MLME Confirmation Packets";
            }
        }

        /// <summary>
        /// Packet to FieldInfo update 
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {

            MlmeScanConfirmation packet = (MlmeScanConfirmation)this.packet;
            // Clearing before rebuilding keeps the row count equal to 9 + 14 ×
            // PandescriptorList.Count on every refresh instead of growing.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("PacketLength", "", 32, FormatValue(packet.UserFields.Packetlength, 32, false), "", "", "", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("ProtocolID", "ProtocolID" + "\r\n\r\n" + ProtocolIdInfo.ProtocolIdToDescription(), 8, FormatValue(packet.UserFields.Protocolid, 8, false), ProtocolIdInfo.ProtocolIdToString(ProtocolIdInfo.ValueToProtocolId(packet.UserFields.Protocolid)), "", "", true, false, false));
            // Event Code sits at index 2; the write path throws for exactly that index.
            fieldInfoList.Add(new PacketFieldInfo("Event Code", CommandOpcodeInfo.CommandOpcodeToDescription(), 8, FormatValue(packet.UserFields.EventCode, 8, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.EventCode)), "", "", false, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Length", "Payload Length", 16, FormatValue(packet.UserFields.Length, 16, false), "", "", "", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Status", "Status" + "\r\n\r\n" + ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false));
            // The scan type is shown both as hex and as the name found through MlmeScanTypeInfo;
            // the "0x01" and "0x03" arguments differ from the ED scan view, which passes "0x00"
            // twice.
            fieldInfoList.Add(new PacketFieldInfo("ScanType", "0x00 = ED scan (optional for RFD).0x01 = active scan (optional for RFD).0x02 = passive scan.0x03 = orphan scan." + "\r\n\r\n" + MlmeScanTypeInfo.MlmeScanTypeToDescription(), 8, FormatValue(packet.UserFields.Scantype, 8, false), MlmeScanTypeInfo.MlmeScanTypeToString(MlmeScanTypeInfo.ValueToMlmeScanType(packet.UserFields.Scantype)), "0x01", "0x03", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("ChPage", "The channel page on which to perform the scan", 8, FormatValue(packet.UserFields.Chpage, 8, false), "", "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("UnscannedChannels", "Indicates which channels given in the request were not scanned (1 = not scanned, 0 = scanned or not requested). This parameter is not valid for ED scans.", 32, FormatValue(packet.UserFields.Unscannedchannels, 32, false), "", "", "", true, true, false));
            // Editing ResultListSize changes only this number; the descriptor rows that follow are
            // driven by PandescriptorList.Count.
            fieldInfoList.Add(new PacketFieldInfo("ResultListSize", "The number of elements returned in the appropriate result lists. This value is zero for the result of an orphan scan.", 8, FormatValue(packet.UserFields.Resultlistsize, 8, false), "", "", "", true, false, false));
            // Descriptor i occupies rows 9 + 14i through 22 + 14i; for example, descriptor 1
            // starts at row 23. With an empty list, only the nine fixed rows exist.
            for (int i = 0; i < packet.UserFields.PandescriptorList.Count; i++)
            {
                // The addressing mode is shown as hex plus a name from DutaddressmodeInfo; the
                // "[i]" suffix keeps row names distinct across descriptors.
                fieldInfoList.Add(new PacketFieldInfo("CoordAddrMode[" + i + "]", "The coordinator addressing mode for this primitive and subsequent MPDU" + "\r\n\r\n" + DutaddressmodeInfo.DutaddressmodeToDescription(), 8, FormatValue(packet.UserFields.PandescriptorList[i].Coordaddrmode, 8, false), DutaddressmodeInfo.DutaddressmodeToString(DutaddressmodeInfo.ValueToDutaddressmode(packet.UserFields.PandescriptorList[i].Coordaddrmode)), "2", "3", true, false, false));
                fieldInfoList.Add(new PacketFieldInfo("CoordPANId[" + i + "]", "The identifier of the PAN with which to associate", 16, FormatValue(packet.UserFields.PandescriptorList[i].Coordpanid, 16, false), "", "0000", "0xFFFF", true, true, false));
                // A 64-bit row; its write branch uses ToUInt64 so the full value fits.
                fieldInfoList.Add(new PacketFieldInfo("CoordAddress[" + i + "]", "The address of the coordinator with which to associate", 64, FormatValue(packet.UserFields.PandescriptorList[i].Coordaddress, 64, false), "", "", "", true, true, false));
                fieldInfoList.Add(new PacketFieldInfo("LogicalChannel[" + i + "]", "The logical channel on which to attempt association", 8, FormatValue(packet.UserFields.PandescriptorList[i].Logicalchannel, 8, false), "", "", "", true, false, false));
                fieldInfoList.Add(new PacketFieldInfo("ChannelPage[" + i + "]", "The channel page on which to attempt association", 8, FormatValue(packet.UserFields.PandescriptorList[i].Channelpage, 8, false), "", "", "", true, false, false));
                fieldInfoList.Add(new PacketFieldInfo("SuperframeSpec[" + i + "]", "", 16, FormatValue(packet.UserFields.PandescriptorList[i].Superframespec, 16, false), "", "", "", true, true, false));
                fieldInfoList.Add(new PacketFieldInfo("GTSPermit[" + i + "]", "", 8, FormatValue(packet.UserFields.PandescriptorList[i].Gtspermit, 8, false), "", "", "", true, false, false));
                fieldInfoList.Add(new PacketFieldInfo("LinkQuality[" + i + "]", "", 16, FormatValue(packet.UserFields.PandescriptorList[i].Linkquality, 16, false), "", "", "", true, false, false));
                // Timestamp is a 32-bit row and is written back through ToUInt32, so hex text of
                // up to eight digits is accepted.
                fieldInfoList.Add(new PacketFieldInfo("Timestamp[" + i + "]", "", 32, FormatValue(packet.UserFields.PandescriptorList[i].Timestamp, 32, false), "", "", "", true, true, false));
                fieldInfoList.Add(new PacketFieldInfo("SecurityFailure[" + i + "]", "", 8, FormatValue(packet.UserFields.PandescriptorList[i].Securityfailure, 8, false), "", "", "", true, false, false));
                // The security level is shown as hex plus its SecurityLevelOptionsInfo name; per
                // its help text, KeyIdMode, KeySource and KeyIndex below depend on it.
                fieldInfoList.Add(new PacketFieldInfo("SecurityLevel[" + i + "]", "The security level to be used" + "\r\n\r\n" + SecurityLevelOptionsInfo.SecurityLevelOptionsToDescription(), 8, FormatValue(packet.UserFields.PandescriptorList[i].Securitylevel, 8, false), SecurityLevelOptionsInfo.SecurityLevelOptionsToString(SecurityLevelOptionsInfo.ValueToSecurityLevelOptions(packet.UserFields.PandescriptorList[i].Securitylevel)), "0", "7", true, false, false));
                fieldInfoList.Add(new PacketFieldInfo("KeyIdMode[" + i + "]", "The mode used to identify the key to be used. This parameter is ignored if the SecurityLevel parameter is set to 0x00", 8, FormatValue(packet.UserFields.PandescriptorList[i].Keyidmode, 8, false), "", "0", "3", true, false, false));
                // The second 64-bit row in each descriptor; its write branch also parses with
                // ToUInt64.
                fieldInfoList.Add(new PacketFieldInfo("KeySource[" + i + "]", "The originator of the key to be used. This parameter is ignored if the KeyIdMode parameter is ignored or set to 0x00", 64, FormatValue(packet.UserFields.PandescriptorList[i].Keysource, 64, false), "", "", "", true, false, false));
                // The fourteenth and last row for a descriptor; the write loop's else-if chain
                // must list the same fourteen fields in this order.
                fieldInfoList.Add(new PacketFieldInfo("KeyIndex[" + i + "]", "The index of the key to be used. This parameter is ignored if the KeyIdMode parameter is ignored or set to 0x00", 8, FormatValue(packet.UserFields.PandescriptorList[i].Keyindex, 8, false), "", "", "", true, false, false));
            }
        }

        /// <summary>
        /// FieldInfo to Packet update 
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // Pre-incremented from -1, the counter compares 0 to 8 across the fixed fields, then
            // continues into the descriptor loop from 9.
            int fieldIndex = -1;

            MlmeScanConfirmation packet = (MlmeScanConfirmation)this.packet;
            if (index == ++fieldIndex) 
            {
                // Hex text, with or without a "0x" prefix, is parsed into 32 bits; bad text throws
                // FormatException and too many digits throw OverflowException, with nothing
                // written.
                packet.UserFields.Packetlength = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) 
            {
                packet.UserFields.Protocolid = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) 
            {
                // Index 2 always throws, before the descriptor loop runs.
                throw new Exception("Tried to set non-settable field EventCode");
            }
            else if (index == ++fieldIndex) 
            {
                packet.UserFields.Length = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) 
            {
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) 
            {
                packet.UserFields.Scantype = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) 
            {
                packet.UserFields.Chpage = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) 
            {
                packet.UserFields.Unscannedchannels = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) 
            {
                // A fixed-field match stops the chain with fieldIndex equal to index, so every
                // later number in the loop is larger and no descriptor field is touched.
                packet.UserFields.Resultlistsize = Convert.ToUInt32(value, 16);
            }
            // With no fixed match, fieldIndex enters at 8. Each descriptor that does not contain
            // the index consumes all fourteen increments; for example, index 24 skips descriptor 0
            // (9 to 22), then lands on the second test of descriptor 1, so Coordpanid of
            // PandescriptorList[1] is written.
            for (int i = 0; i < packet.UserFields.PandescriptorList.Count; i++)
            {
                // Once a branch matches, the rest of the chain is skipped, and later descriptors
                // only yield larger numbers, so at most one field is written per call.
                if (index == ++fieldIndex) 
                {
                    packet.UserFields.PandescriptorList[i].Coordaddrmode = Convert.ToUInt32(value, 16);
                }
                else if (index == ++fieldIndex) 
                {
                    packet.UserFields.PandescriptorList[i].Coordpanid = Convert.ToUInt32(value, 16);
                }
                else if (index == ++fieldIndex) 
                {
                    // Parsed as 64 bits to match the 64-bit address row; up to sixteen hex digits
                    // are accepted.
                    packet.UserFields.PandescriptorList[i].Coordaddress = Convert.ToUInt64(value, 16);
                }
                else if (index == ++fieldIndex) 
                {
                    packet.UserFields.PandescriptorList[i].Logicalchannel = Convert.ToUInt32(value, 16);
                }
                else if (index == ++fieldIndex) 
                {
                    packet.UserFields.PandescriptorList[i].Channelpage = Convert.ToUInt32(value, 16);
                }
                else if (index == ++fieldIndex) 
                {
                    packet.UserFields.PandescriptorList[i].Superframespec = Convert.ToUInt32(value, 16);
                }
                else if (index == ++fieldIndex) 
                {
                    packet.UserFields.PandescriptorList[i].Gtspermit = Convert.ToUInt32(value, 16);
                }
                else if (index == ++fieldIndex) 
                {
                    packet.UserFields.PandescriptorList[i].Linkquality = Convert.ToUInt32(value, 16);
                }
                else if (index == ++fieldIndex) 
                {
                    packet.UserFields.PandescriptorList[i].Timestamp = Convert.ToUInt32(value, 16);
                }
                else if (index == ++fieldIndex) 
                {
                    packet.UserFields.PandescriptorList[i].Securityfailure = Convert.ToUInt32(value, 16);
                }
                else if (index == ++fieldIndex) 
                {
                    packet.UserFields.PandescriptorList[i].Securitylevel = Convert.ToUInt32(value, 16);
                }
                else if (index == ++fieldIndex) 
                {
                    packet.UserFields.PandescriptorList[i].Keyidmode = Convert.ToUInt32(value, 16);
                }
                else if (index == ++fieldIndex) 
                {
                    // KeySource is also a 64-bit row, so it uses ToUInt64 like the address.
                    packet.UserFields.PandescriptorList[i].Keysource = Convert.ToUInt64(value, 16);
                }
                else if (index == ++fieldIndex) 
                {
                    // An index past the last descriptor field matches nothing and leaves the
                    // packet unchanged; the row list is not rebuilt here.
                    packet.UserFields.PandescriptorList[i].Keyindex = Convert.ToUInt32(value, 16);
                }
            }
        }
    }
}
