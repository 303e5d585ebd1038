/*
 * Presents a receive-statistics request and its command-complete reply as lists of named fields.
 * The request carries only a sub-opcode, which is shown but cannot be edited. The reply adds six
 * 32-bit statistics fields after the usual command-complete header. As in the other packet info
 * classes, UpdateFieldInfoFromPacket builds each list and UpdatePacketFromFieldInfo writes back by
 * list position, so both depend on the same field order. Edited values are parsed from hexadecimal
 * strings.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    #region ProdTestRxStatsEnhancedInfo

    /// <summary>
    /// ProdTestRxStatsEnhancedInfo - calculates and stores info for fields data in the packet structure.
    /// </summary>
    public class ProdTestRxStatsEnhancedInfo : PacketInfoBase
    {
        public ProdTestRxStatsEnhancedInfo(ProdTestRxStatsEnhanced packet)
            : base(packet)
        {
            // The request list is built here and holds a single entry.
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Prod Test Rx Stats Enhanced"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }


        public override void UpdateFieldInfoFromPacket()
        {
            ProdTestRxStatsEnhanced packet = (ProdTestRxStatsEnhanced)this.packet;
            this.fieldInfoList.Clear();
            // This is the request's only field. It is decoded to text through ValueToSubopcode and
            // SubopcodeToString, and it carries false in the eighth argument like the other
            // non-editable entries.
            this.fieldInfoList.Add(new PacketFieldInfo("SubOpCode", ProdTestRxStatsEnhanced.UserFieldsWrapper.SubopcodeInfo.SubopcodeToDescription(),8, FormatValue(packet.UserFields.Subopcode,8), ProdTestRxStatsEnhanced.UserFieldsWrapper.SubopcodeInfo.SubopcodeToString(ProdTestRxStatsEnhanced.UserFieldsWrapper.SubopcodeInfo.ValueToSubopcode(packet.UserFields.Subopcode)), "", "", false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ProdTestRxStatsEnhanced packet = (ProdTestRxStatsEnhanced)this.packet;
            int currentIndex = -1;

            // Index 0 always throws and any other index matches nothing, so this setter can never
            // change the request packet.
            if (index == ++currentIndex)
            {
                throw new System.Exception("Tried to set non-settable field Subopcode");
            }
        }
    }

    #endregion

    #region CommandCompleteForProdTestRxStatsEnhancedInfo

    /// <summary>
    /// CommandCompleteForProdTestRxStatsEnhancedInfo - calculates and stores info for fields data in the packet structure.
    /// </summary>
    public class CommandCompleteForProdTestRxStatsEnhancedInfo : PacketInfoBase
    {
        public CommandCompleteForProdTestRxStatsEnhancedInfo(CommandCompleteForProdTestRxStatsEnhanced packet)
            : base(packet)
        {
            // Populates the reply list at construction, before any caller reads the entries.
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Command Complete For Prod Test Rx Stats Enhanced"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }


        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForProdTestRxStatsEnhanced packet = (CommandCompleteForProdTestRxStatsEnhanced)this.packet;
            this.fieldInfoList.Clear();
            // Header fields come first and take indices 0 to 3; the statistics that follow take
            // indices 4 to 9.
            this.fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets,8), ""));
            this.fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(),16, FormatValue(packet.UserFields.CommandOpcode,16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true));
            this.fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(),8, FormatValue(packet.UserFields.Status,8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status))));
            this.fieldInfoList.Add(new PacketFieldInfo("SubOpcode", CommandCompleteForProdTestRxStatsEnhanced.UserFieldsWrapper.SubopcodeInfo.SubopcodeToDescription(),8, FormatValue(packet.UserFields.Subopcode,8), CommandCompleteForProdTestRxStatsEnhanced.UserFieldsWrapper.SubopcodeInfo.SubopcodeToString(CommandCompleteForProdTestRxStatsEnhanced.UserFieldsWrapper.SubopcodeInfo.ValueToSubopcode(packet.UserFields.Subopcode)), "", "", false));
            // Each statistic is a plain 32-bit number with no decoded text; only its description
            // string explains it.
            this.fieldInfoList.Add(new PacketFieldInfo("Packets_Received", "Number of packets received (no access code error)", 32, FormatValue(packet.UserFields.PacketsReceived,32), "", "", "", true, true));
            this.fieldInfoList.Add(new PacketFieldInfo("Access_Code_Errors", "Number of packets with access code errors (not received)", 32, FormatValue(packet.UserFields.AccessCodeErrors,32), "", "", "", true, true));
            this.fieldInfoList.Add(new PacketFieldInfo("HEC_Errors", "Number of packets with HEC errors", 32, FormatValue(packet.UserFields.HecErrors,32), "", "", "", true, true));
            this.fieldInfoList.Add(new PacketFieldInfo("CRC_Errors", "Number of packets with CRC errors", 32, FormatValue(packet.UserFields.CrcErrors,32), "", "", "", true, true));
            this.fieldInfoList.Add(new PacketFieldInfo("Total_Bit_Errors", "Packet Bit error count", 32, FormatValue(packet.UserFields.TotalBitErrors,32), "", "", "", true, true));
            // The value is held unsigned, so a negative average is carried as its two's complement
            // bit pattern. For example, -60 becomes 4294967296 minus 60, which is 4294967236, or
            // 0xFFFFFFC4.
            this.fieldInfoList.Add(new PacketFieldInfo("Rssi", "Average RSSI in 2's complement format", 32, FormatValue(packet.UserFields.Rssi,32), "", "", "", true, true));
        }

        /// <summary>
        /// Indices 1 and 3 throw for the opcode and sub-opcode. Indices 0, 2 and 4 to 9 parse value
        /// as hexadecimal, and any index outside 0 to 9 leaves the packet unchanged.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForProdTestRxStatsEnhanced packet = (CommandCompleteForProdTestRxStatsEnhanced)this.packet;
            int currentIndex = -1;

            if (index == ++currentIndex)
            {
                packet.UserFields.NumHciCommandPackets = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                throw new System.Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++currentIndex)
            {
                packet.UserFields.Status = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                throw new System.Exception("Tried to set non-settable field Subopcode");
            }
            else if (index == ++currentIndex)
            {
                // Counters accept any value up to FFFFFFFF; a larger value raises
                // OverflowException from Convert, and nothing is stored.
                packet.UserFields.PacketsReceived = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                packet.UserFields.AccessCodeErrors = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                packet.UserFields.HecErrors = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                packet.UserFields.CrcErrors = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                packet.UserFields.TotalBitErrors = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                // To set a negative RSSI, enter its two's complement hex form, such as FFFFFFC4
                // for -60, because Convert.ToUInt32 rejects a minus sign when the base is 16.
                packet.UserFields.Rssi = System.Convert.ToUInt32(value, 16);
            }
        }
    }

    #endregion
}
