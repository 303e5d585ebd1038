/*
 * Presents a transmit-test request and its command-complete reply as editable lists of named
 * fields. UpdateFieldInfoFromPacket rebuilds each list from the packet's UserFields, and
 * UpdatePacketFromFieldInfo picks the field to change solely by its position in that list. Adding,
 * removing or reordering an entry in one method therefore needs the same change in the other.
 * Enumerated fields are decoded to text through the packet type's nested info helpers, while the
 * reply decodes its opcode and status through CommandOpcodeInfo and ErrorCodeInfo. Edited values
 * are hexadecimal strings parsed with Convert.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    #region ProdTestTxEnhancedInfo

    /// <summary>
    /// ProdTestTxEnhancedInfo - calculates and stores info for fields data in the packet structure.
    /// </summary>
    public class ProdTestTxEnhancedInfo : PacketInfoBase
    {
        public ProdTestTxEnhancedInfo(ProdTestTxEnhanced packet)
            : base(packet)
        {
            // The list is built during construction, so the object is complete once created. The
            // constructor's parameter type ensures the casts in the other methods match.
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Prod Test Tx Enhanced"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }


        public override void UpdateFieldInfoFromPacket()
        {
            ProdTestTxEnhanced packet = (ProdTestTxEnhanced)this.packet;
            // The list is rebuilt from scratch on every call, so repeated calls never duplicate
            // entries.
            this.fieldInfoList.Clear();
            this.fieldInfoList.Add(new PacketFieldInfo("SubOpCode", ProdTestTxEnhanced.UserFieldsWrapper.SubopcodeInfo.SubopcodeToDescription(),8, FormatValue(packet.UserFields.Subopcode,8), ProdTestTxEnhanced.UserFieldsWrapper.SubopcodeInfo.SubopcodeToString(ProdTestTxEnhanced.UserFieldsWrapper.SubopcodeInfo.ValueToSubopcode(packet.UserFields.Subopcode)), "", "", false));
            // This is the entry at index 1; each following Add takes the next index in the setter.
            this.fieldInfoList.Add(new PacketFieldInfo("Channel", "", 8, FormatValue(packet.UserFields.Channel,8), "", "", "4E"));
            this.fieldInfoList.Add(new PacketFieldInfo("Packet_Type", ProdTestTxEnhanced.UserFieldsWrapper.PacketTypeInfo.PacketTypeToDescription(),8, FormatValue(packet.UserFields.PacketType,8), ProdTestTxEnhanced.UserFieldsWrapper.PacketTypeInfo.PacketTypeToString(ProdTestTxEnhanced.UserFieldsWrapper.PacketTypeInfo.ValueToPacketType(packet.UserFields.PacketType))));
            this.fieldInfoList.Add(new PacketFieldInfo("Payload_Length", "", 16, FormatValue(packet.UserFields.PayloadLength,16), "", "", "", true, true));
            this.fieldInfoList.Add(new PacketFieldInfo("Payload_Type", ProdTestTxEnhanced.UserFieldsWrapper.PayloadTypeInfo.PayloadTypeToDescription(),8, FormatValue(packet.UserFields.PayloadType,8), ProdTestTxEnhanced.UserFieldsWrapper.PayloadTypeInfo.PayloadTypeToString(ProdTestTxEnhanced.UserFieldsWrapper.PayloadTypeInfo.ValueToPayloadType(packet.UserFields.PayloadType))));
            this.fieldInfoList.Add(new PacketFieldInfo("Payload_Pattern", "Pattern to be used in test packets when Payload_Type = 0x08", 32, FormatValue(packet.UserFields.PayloadPattern,32), "", "", "", true, true));
            // Transmit_Type sits at index 6, the same position Receive_Type has in the receive
            // request. The two setters therefore line up branch for branch, apart from this field
            // and the last one.
            this.fieldInfoList.Add(new PacketFieldInfo("Transmit_Type", ProdTestTxEnhanced.UserFieldsWrapper.TransmitTypeInfo.TransmitTypeToDescription(),8, FormatValue(packet.UserFields.TransmitType,8), ProdTestTxEnhanced.UserFieldsWrapper.TransmitTypeInfo.TransmitTypeToString(ProdTestTxEnhanced.UserFieldsWrapper.TransmitTypeInfo.ValueToTransmitType(packet.UserFields.TransmitType))));
            this.fieldInfoList.Add(new PacketFieldInfo("LT_ADDR", ProdTestTxEnhanced.UserFieldsWrapper.LtAddrInfo.LtAddrToDescription(),8, FormatValue(packet.UserFields.LtAddr,8), ProdTestTxEnhanced.UserFieldsWrapper.LtAddrInfo.LtAddrToString(ProdTestTxEnhanced.UserFieldsWrapper.LtAddrInfo.ValueToLtAddr(packet.UserFields.LtAddr))));
            this.fieldInfoList.Add(new PacketFieldInfo("Hopping", ProdTestTxEnhanced.UserFieldsWrapper.HoppingInfo.HoppingToDescription(),8, FormatValue(packet.UserFields.Hopping,8), ProdTestTxEnhanced.UserFieldsWrapper.HoppingInfo.HoppingToString(ProdTestTxEnhanced.UserFieldsWrapper.HoppingInfo.ValueToHopping(packet.UserFields.Hopping))));
            // This field is 48 bits wide, more than a uint holds, so the setter uses ToUInt64 for
            // this entry alone.
            this.fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "", 48, FormatValue(packet.UserFields.BdAddr,48), "", "", "", true, true));
            this.fieldInfoList.Add(new PacketFieldInfo("Max_Packets", "", 32, FormatValue(packet.UserFields.MaxPackets,32), "", "", "", true, true));
            this.fieldInfoList.Add(new PacketFieldInfo("Off_Slots", "Number of off slots between TX packets. Note - field only for burst mode (not continuous)", 8, FormatValue(packet.UserFields.OffSlots,8), ""));
            // The range given in the description is not enforced in this class; the setter stores
            // whatever hex value it parses.
            this.fieldInfoList.Add(new PacketFieldInfo("Power_Level", "0x00 = Lowest power, 0x0B = Highest power (depends on chip)", 8, FormatValue(packet.UserFields.PowerLevel,8), ""));
        }

        /// <summary>
        /// Finds the field by counting one branch per entry, in the order the entries are added
        /// above, then parses value as base 16; for example, index 11 with "3" stores 3 in
        /// OffSlots. Negative indices or ones past 12 change nothing. Non-hex text raises
        /// FormatException, and a value above FFFFFFFF raises OverflowException for the 32-bit
        /// fields.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ProdTestTxEnhanced packet = (ProdTestTxEnhanced)this.packet;
            // The pre-increments in each test start from -1, so the first comparison is against 0.
            int currentIndex = -1;

            if (index == ++currentIndex)
            {
                // Leaving by exception here keeps index 0 from reaching the separate if below; the
                // sub-opcode is read-only.
                throw new System.Exception("Tried to set non-settable field Subopcode");
            }
            if (index == ++currentIndex)
            {
                // For example, "0x27" and "27" both store 39, since Convert accepts an optional 0x
                // prefix in base 16.
                packet.UserFields.Channel = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                packet.UserFields.PacketType = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                packet.UserFields.PayloadLength = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                packet.UserFields.PayloadType = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                packet.UserFields.PayloadPattern = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                packet.UserFields.TransmitType = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                packet.UserFields.LtAddr = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                packet.UserFields.Hopping = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                // Up to sixteen hex digits parse, so bits above the 48 shown are not rejected
                // here.
                packet.UserFields.BdAddr = System.Convert.ToUInt64(value, 16);
            }
            else if (index == ++currentIndex)
            {
                packet.UserFields.MaxPackets = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                packet.UserFields.OffSlots = System.Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                // Index 12 is the last branch; higher indices fall through without effect.
                packet.UserFields.PowerLevel = System.Convert.ToUInt32(value, 16);
            }
        }
    }

    #endregion

    #region CommandCompleteForProdTestTxEnhancedInfo

    /// <summary>
    /// CommandCompleteForProdTestTxEnhancedInfo - calculates and stores info for fields data in the packet structure.
    /// </summary>
    public class CommandCompleteForProdTestTxEnhancedInfo : PacketInfoBase
    {
        /// <summary>
        /// Builds the reply's four-entry list at construction.
        /// </summary>
        public CommandCompleteForProdTestTxEnhancedInfo(CommandCompleteForProdTestTxEnhanced packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Command Complete For Prod Test Tx Enhanced"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }


        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForProdTestTxEnhanced packet = (CommandCompleteForProdTestTxEnhanced)this.packet;
            this.fieldInfoList.Clear();
            this.fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets,8), ""));
            // The 16-bit opcode is decoded to text through the shared CommandOpcodeInfo helper
            // and, like SubOpcode below, cannot be edited.
            this.fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(),16, FormatValue(packet.UserFields.CommandOpcode,16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true));
            // Status text comes from ErrorCodeInfo, which maps the raw 8-bit value before
            // converting it to a string.
            this.fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(),8, FormatValue(packet.UserFields.Status,8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status))));
            this.fieldInfoList.Add(new PacketFieldInfo("SubOpcode", CommandCompleteForProdTestTxEnhanced.UserFieldsWrapper.SubopcodeInfo.SubopcodeToDescription(),8, FormatValue(packet.UserFields.Subopcode,8), CommandCompleteForProdTestTxEnhanced.UserFieldsWrapper.SubopcodeInfo.SubopcodeToString(CommandCompleteForProdTestTxEnhanced.UserFieldsWrapper.SubopcodeInfo.ValueToSubopcode(packet.UserFields.Subopcode)), "", "", false));
        }

        /// <summary>
        /// Only indices 0 and 2 store a value; indices 1 and 3 throw, and any other index leaves
        /// the reply unchanged.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForProdTestTxEnhanced packet = (CommandCompleteForProdTestTxEnhanced)this.packet;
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
        }
    }

    #endregion
}
