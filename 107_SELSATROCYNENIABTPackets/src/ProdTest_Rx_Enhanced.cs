/*
 * Presents a receive-test request packet and its command-complete reply as editable lists of named
 * fields. Each class fills its field list from the packet's UserFields in
 * UpdateFieldInfoFromPacket. It writes an edited value back in UpdatePacketFromFieldInfo, which
 * finds the target field only by its position in that list, so both methods must keep the same
 * field order. Enumerated fields show the raw number plus text produced by mapping the value
 * through the packet type's nested info helpers. Edited values arrive as hexadecimal strings and
 * are parsed with Convert before being stored.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    #region ProdTestRxEnhancedInfo

    /// <summary>
    /// ProdTestRxEnhancedInfo - calculates and stores info for fields data in the packet structure.
    /// </summary>
    public class ProdTestRxEnhancedInfo : PacketInfoBase
    {
        /// <summary>
        /// Fills the field list at construction, so the entries are ready before any caller reads
        /// them. Taking the concrete packet type here is what lets the casts of this.packet in the
        /// other methods succeed.
        /// </summary>
        public ProdTestRxEnhancedInfo(ProdTestRxEnhanced packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Prod Test Rx Enhanced"; } }
        /// <summary>
        /// Every class in these files returns the same group, so all of them are listed together.
        /// </summary>
        public override string DisplayGroup { get { return "Vendor Specific"; } }


        public override void UpdateFieldInfoFromPacket()
        {
            ProdTestRxEnhanced packet = (ProdTestRxEnhanced)this.packet;
            // Clearing first makes each call a full rebuild rather than an append. The position at
            // which each entry is added is the index UpdatePacketFromFieldInfo later receives for
            // it.
            this.fieldInfoList.Clear();
            // The raw value is turned into text in two steps, ValueToSubopcode then
            // SubopcodeToString, and the same pattern repeats for every enumerated field below.
            // The eighth argument is false only on entries whose index the setter rejects.
            this.fieldInfoList.Add(new PacketFieldInfo("SubOpCode", ProdTestRxEnhanced.UserFieldsWrapper.SubopcodeInfo.SubopcodeToDescription(),8, FormatValue(packet.UserFields.Subopcode,8), ProdTestRxEnhanced.UserFieldsWrapper.SubopcodeInfo.SubopcodeToString(ProdTestRxEnhanced.UserFieldsWrapper.SubopcodeInfo.ValueToSubopcode(packet.UserFields.Subopcode)), "", "", false));
            this.fieldInfoList.Add(new PacketFieldInfo("Channel", "", 8, FormatValue(packet.UserFields.Channel,8), "", "", "4E"));
            this.fieldInfoList.Add(new PacketFieldInfo("Packet_Type", ProdTestRxEnhanced.UserFieldsWrapper.PacketTypeInfo.PacketTypeToDescription(),8, FormatValue(packet.UserFields.PacketType,8), ProdTestRxEnhanced.UserFieldsWrapper.PacketTypeInfo.PacketTypeToString(ProdTestRxEnhanced.UserFieldsWrapper.PacketTypeInfo.ValueToPacketType(packet.UserFields.PacketType))));
            this.fieldInfoList.Add(new PacketFieldInfo("Payload_Length", "", 16, FormatValue(packet.UserFields.PayloadLength,16), "", "", "", true, true));
            this.fieldInfoList.Add(new PacketFieldInfo("Payload_Type", ProdTestRxEnhanced.UserFieldsWrapper.PayloadTypeInfo.PayloadTypeToDescription(),8, FormatValue(packet.UserFields.PayloadType,8), ProdTestRxEnhanced.UserFieldsWrapper.PayloadTypeInfo.PayloadTypeToString(ProdTestRxEnhanced.UserFieldsWrapper.PayloadTypeInfo.ValueToPayloadType(packet.UserFields.PayloadType))));
            this.fieldInfoList.Add(new PacketFieldInfo("Payload_Pattern", "Pattern to be used in test packets when Payload_Type = 0x08", 32, FormatValue(packet.UserFields.PayloadPattern,32), "", "", "", true, true));
            this.fieldInfoList.Add(new PacketFieldInfo("Receive_Type", ProdTestRxEnhanced.UserFieldsWrapper.ReceiveTypeInfo.ReceiveTypeToDescription(),8, FormatValue(packet.UserFields.ReceiveType,8), ProdTestRxEnhanced.UserFieldsWrapper.ReceiveTypeInfo.ReceiveTypeToString(ProdTestRxEnhanced.UserFieldsWrapper.ReceiveTypeInfo.ValueToReceiveType(packet.UserFields.ReceiveType))));
            this.fieldInfoList.Add(new PacketFieldInfo("LT_ADDR", ProdTestRxEnhanced.UserFieldsWrapper.LtAddrInfo.LtAddrToDescription(),8, FormatValue(packet.UserFields.LtAddr,8), ProdTestRxEnhanced.UserFieldsWrapper.LtAddrInfo.LtAddrToString(ProdTestRxEnhanced.UserFieldsWrapper.LtAddrInfo.ValueToLtAddr(packet.UserFields.LtAddr))));
            this.fieldInfoList.Add(new PacketFieldInfo("Hopping", ProdTestRxEnhanced.UserFieldsWrapper.HoppingInfo.HoppingToDescription(),8, FormatValue(packet.UserFields.Hopping,8), ProdTestRxEnhanced.UserFieldsWrapper.HoppingInfo.HoppingToString(ProdTestRxEnhanced.UserFieldsWrapper.HoppingInfo.ValueToHopping(packet.UserFields.Hopping))));
            // This is the only 48-bit field here, which is why the setter parses it with ToUInt64
            // instead of ToUInt32.
            this.fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "", 48, FormatValue(packet.UserFields.BdAddr,48), "", "", "", true, true));
            this.fieldInfoList.Add(new PacketFieldInfo("Max_Packets", "", 32, FormatValue(packet.UserFields.MaxPackets,32), "", "", "", true, true));
            this.fieldInfoList.Add(new PacketFieldInfo("Off_Slots", "Number of off slots between RX packets. Note - field only for burst mode (not continuous)", 8, FormatValue(packet.UserFields.OffSlots,8), ""));
            this.fieldInfoList.Add(new PacketFieldInfo("RX_SW_Gain", ProdTestRxEnhanced.UserFieldsWrapper.RxSwGainInfo.RxSwGainToDescription(),8, FormatValue(packet.UserFields.RxSwGain,8), ProdTestRxEnhanced.UserFieldsWrapper.RxSwGainInfo.RxSwGainToString(ProdTestRxEnhanced.UserFieldsWrapper.RxSwGainInfo.ValueToRxSwGain(packet.UserFields.RxSwGain))));
        }

        /// <summary>
        /// Maps index to a field by counting one branch per entry, in the order the entries are
        /// added above, then parses value as base 16; for example, index 3 with "1F" stores 31 in
        /// PayloadLength. A negative index or one above 12 matches no branch and leaves the packet
        /// unchanged. Text that is not valid hexadecimal raises FormatException, and a value above
        /// FFFFFFFF raises OverflowException for the 32-bit parses.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ProdTestRxEnhanced packet = (ProdTestRxEnhanced)this.packet;
            // Starts at -1 so the first pre-increment tests against 0; each later test advances it
            // by one.
            int currentIndex = -1;

            if (index == ++currentIndex)
            {
                // Index 0 leaves through this exception, so the separate if chain that follows
                // never sees it; SubOpCode can only be read.
                throw new System.Exception("Tried to set non-settable field Subopcode");
            }
            if (index == ++currentIndex)
            {
                // No range check against the field's 8-bit width is made here: any value up to
                // FFFFFFFF is stored as given.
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
                packet.UserFields.ReceiveType = System.Convert.ToUInt32(value, 16);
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
                // ToUInt64 accepts up to sixteen hex digits, so a value wider than the 48 bits
                // shown still parses.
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
                // Index 12 is the last entry added; higher indices fall through every test.
                packet.UserFields.RxSwGain = System.Convert.ToUInt32(value, 16);
            }
        }
    }

    #endregion

    #region CommandCompleteForProdTestRxEnhancedInfo

    /// <summary>
    /// CommandCompleteForProdTestRxEnhancedInfo - calculates and stores info for fields data in the packet structure.
    /// </summary>
    public class CommandCompleteForProdTestRxEnhancedInfo : PacketInfoBase
    {
        /// <summary>
        /// Same constructor pattern as the request class: the field list is built immediately from
        /// the reply packet.
        /// </summary>
        public CommandCompleteForProdTestRxEnhancedInfo(CommandCompleteForProdTestRxEnhanced packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Command Complete For Prod Test Rx Enhanced"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }


        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForProdTestRxEnhanced packet = (CommandCompleteForProdTestRxEnhanced)this.packet;
            this.fieldInfoList.Clear();
            // The reply fields are listed in the order NumHciCommandPackets, CommandOpcode,
            // Status, SubOpcode, giving setter indices 0 to 3.
            this.fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets,8), ""));
            // Unlike the request fields, the opcode and status are decoded through
            // CommandOpcodeInfo and ErrorCodeInfo rather than through helpers nested in the packet
            // type.
            this.fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(),16, FormatValue(packet.UserFields.CommandOpcode,16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true));
            this.fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(),8, FormatValue(packet.UserFields.Status,8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status))));
            this.fieldInfoList.Add(new PacketFieldInfo("SubOpcode", CommandCompleteForProdTestRxEnhanced.UserFieldsWrapper.SubopcodeInfo.SubopcodeToDescription(),8, FormatValue(packet.UserFields.Subopcode,8), CommandCompleteForProdTestRxEnhanced.UserFieldsWrapper.SubopcodeInfo.SubopcodeToString(CommandCompleteForProdTestRxEnhanced.UserFieldsWrapper.SubopcodeInfo.ValueToSubopcode(packet.UserFields.Subopcode)), "", "", false));
        }

        /// <summary>
        /// Indices 0 and 2 are parsed as hexadecimal and stored. Indices 1 and 3 throw because the
        /// opcode and sub-opcode are not editable, and any other index does nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForProdTestRxEnhanced packet = (CommandCompleteForProdTestRxEnhanced)this.packet;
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
