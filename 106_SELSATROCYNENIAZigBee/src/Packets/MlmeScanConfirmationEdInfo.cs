/*
 * Shows an MlmeScanConfirmationEd packet as nine fixed field rows followed by one Ch row per entry
 * in PayloadList, and writes edited hex values back to the packet. UpdateFieldInfoFromPacket
 * builds the rows in a fixed order and runs once from the constructor. UpdatePacketFromFieldInfo
 * walks the same order with a shared counter, first through the fixed fields and then through the
 * list, so the two methods must be changed together. Event Code is the one row that cannot be
 * written.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    /// <summary>
    /// Used to report the result of the channel scan request.
    /// </summary>
    public class MlmeScanConfirmationEdInfo : PacketInfoBase
    {
        /// <summary>
        /// Mlme Scan Confirmation Ed Packet Info class
        /// </summary>
        public MlmeScanConfirmationEdInfo(MlmeScanConfirmationEd packet) : base(packet)
        {
            // Ensures the row list, including one row per payload entry, exists as soon as the
            // object is created.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Mlme Scan Confirmation Ed packet name
        /// </summary>
        public override string Name
        {
            get
            {
                return "Mlme Scan Confirmation Ed";
            }
        }

        /// <summary>
        /// Mlme Scan Confirmation Ed packet display group name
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

            MlmeScanConfirmationEd packet = (MlmeScanConfirmationEd)this.packet;
            // Clearing first means a refresh after the payload list changes size yields the right
            // number of rows.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("PacketLength", "", 32, FormatValue(packet.UserFields.Packetlength, 32, false), "", "", "", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("ProtocolID", "ProtocolID" + "\r\n\r\n" + ProtocolIdInfo.ProtocolIdToDescription(), 8, FormatValue(packet.UserFields.Protocolid, 8, false), ProtocolIdInfo.ProtocolIdToString(ProtocolIdInfo.ValueToProtocolId(packet.UserFields.Protocolid)), "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Event Code", CommandOpcodeInfo.CommandOpcodeToDescription(), 8, FormatValue(packet.UserFields.EventCode, 8, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.EventCode)), "", "", false, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Length", "Payload Length", 16, FormatValue(packet.UserFields.Length, 16, false), "", "", "", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Status", "Status" + "\r\n\r\n" + ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false));
            // Unlike the non-ED scan view, which passes "0x01" and "0x03" here, this row passes
            // "0x00" in both positions; the description text maps 0x00 to an ED scan.
            fieldInfoList.Add(new PacketFieldInfo("ScanType", "0x00 = ED scan (optional for RFD).0x01 = active scan (optional for RFD).0x02 = passive scan.0x03 = orphan scan." + "\r\n\r\n" + MlmeScanTypeInfo.MlmeScanTypeToDescription(), 8, FormatValue(packet.UserFields.Scantype, 8, false), MlmeScanTypeInfo.MlmeScanTypeToString(MlmeScanTypeInfo.ValueToMlmeScanType(packet.UserFields.Scantype)), "0x00", "0x00", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("ChPage", "The channel page on which to perform the scan", 8, FormatValue(packet.UserFields.Chpage, 8, false), "", "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("UnscannedChannels", "Indicates which channels given in the request were not scanned (1 = not scanned, 0 = scanned or not requested). This parameter is not valid for ED scans.", 32, FormatValue(packet.UserFields.Unscannedchannels, 32, false), "", "", "", true, true, false));
            // ResultListSize is only displayed and edited as a number; the number of Ch rows below
            // comes from PayloadList.Count, so editing this value does not add or remove rows.
            fieldInfoList.Add(new PacketFieldInfo("ResultListSize", "The number of elements returned in the appropriate result lists. This value is zero for the result of an orphan scan.", 8, FormatValue(packet.UserFields.Resultlistsize, 8, false), "", "", "", true, false, false));
            // Appends one row per payload entry after the nine fixed rows, so PayloadList[i] sits
            // at row index 9 + i; an empty list yields only the fixed rows.
            for (int i = 0; i < packet.UserFields.PayloadList.Count; i++)
            {
                fieldInfoList.Add(new PacketFieldInfo("Ch[" + i + "]", "", 8, FormatValue(packet.UserFields.PayloadList[i].Ch, 8, false), "", "", "", true, false, false));
            }
        }

        /// <summary>
        /// FieldInfo to Packet update 
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // Pre-incrementing from -1 numbers the fixed tests 0 to 8, matching the row order
            // above.
            int fieldIndex = -1;

            MlmeScanConfirmationEd packet = (MlmeScanConfirmationEd)this.packet;
            if (index == ++fieldIndex) 
            {
                packet.UserFields.Packetlength = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) 
            {
                packet.UserFields.Protocolid = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex) 
            {
                // Index 2 throws before the payload loop is reached, so nothing is written.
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
                // If a fixed field matched, the remaining else-if tests are skipped and fieldIndex
                // stops at that index; the loop below then only produces larger numbers, so no
                // payload entry matches by mistake.
                packet.UserFields.Resultlistsize = Convert.ToUInt32(value, 16);
            }
            // When no fixed field matched, fieldIndex is 8 here, and each entry takes the next
            // number; for example, index 10 gives 9 for entry 0 and 10 for entry 1, so
            // PayloadList[1].Ch is written.
            for (int i = 0; i < packet.UserFields.PayloadList.Count; i++)
            {
                if (index == ++fieldIndex) 
                {
                    // An index beyond 8 + PayloadList.Count matches no entry and the packet is
                    // left as it was.
                    packet.UserFields.PayloadList[i].Ch = Convert.ToUInt32(value, 16);
                }
            }
        }
    }
}
