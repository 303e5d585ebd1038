/*
 * Shows a Command Complete packet for an EDL erase-flash request as six ordered fields and copies
 * edited hex text back into the packet. Where a lookup class exists, each field also gets a
 * decoded name. The constructor fills the list at once. UpdateFieldInfoFromPacket rebuilds the
 * list from UserFields, and UpdatePacketFromFieldInfo uses the same positions 0 to 5, so the list
 * order and the branch order must change together. Command OpCode and SubOpCode are shown but
 * refused on write.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForEdlEraseFlashRequestInfo : PacketInfoBase
    {
        public CommandCompleteForEdlEraseFlashRequestInfo(CommandCompleteForEdlEraseFlashRequest packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Edl Erase Flash Request";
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
            // The cast works because the base holds the packet given to the constructor, and the
            // constructor only accepts this packet type.
            CommandCompleteForEdlEraseFlashRequest CcForEdlEraseFlashReq = (CommandCompleteForEdlEraseFlashRequest)packet;
            // Clearing first lets the method run again after an edit without duplicating entries.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(CcForEdlEraseFlashReq.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.BasicRadix16));
            // Command OpCode is the only 16-bit entry here and the only one with the second flag
            // true. Its decoded text comes from turning the raw value into an opcode and then into
            // a string.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(CcForEdlEraseFlashReq.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(CcForEdlEraseFlashReq.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.BasicRadix16));
            // The description puts a fixed heading in front of the error-code description table.
            // The decoded string names the current status value.
            fieldInfoList.Add(new PacketFieldInfo("Status", "EDL Status Info\r\n\r\n" + EdlErrorCodeInfo.EdlErrorCodeToDescription(), 8, FormatValue(CcForEdlEraseFlashReq.UserFields.Status, 8, false), EdlErrorCodeInfo.EdlErrorCodeToString(EdlErrorCodeInfo.ValueToEdlErrorCode(CcForEdlEraseFlashReq.UserFields.Status)), "", "", true, false, false, DataEntryMode.BasicRadix16));
            // SubOpCode has the first flag false, matching the setter that throws for position 3.
            fieldInfoList.Add(new PacketFieldInfo("SubOpCode", CommandCompleteForEdlEraseFlashRequest.UserFieldsWrapper.SubopcodeInfo.SubopcodeToDescription(), 8, FormatValue(CcForEdlEraseFlashReq.UserFields.Subopcode, 8, false), CommandCompleteForEdlEraseFlashRequest.UserFieldsWrapper.SubopcodeInfo.SubopcodeToString(CommandCompleteForEdlEraseFlashRequest.UserFieldsWrapper.SubopcodeInfo.ValueToSubopcode(CcForEdlEraseFlashReq.UserFields.Subopcode)), "", "", false, false, false, DataEntryMode.BasicRadix16));
            fieldInfoList.Add(new PacketFieldInfo("Product ID", ProductIdInfo.ProductIdToDescription(), 8, FormatValue(CcForEdlEraseFlashReq.UserFields.ProductId, 8, false), ProductIdInfo.ProductIdToString(ProductIdInfo.ValueToProductId(CcForEdlEraseFlashReq.UserFields.ProductId)), "", "", true, false, false, DataEntryMode.BasicRadix16));
            // EDL App Type is the only entry with text ("03") in the last string slot; the setter
            // does not check input against it.
            fieldInfoList.Add(new PacketFieldInfo("EDL App Type", CommandCompleteForEdlEraseFlashRequest.UserFieldsWrapper.EdlAppTypeInfo.EdlAppTypeToDescription(), 8, FormatValue(CcForEdlEraseFlashReq.UserFields.EdlAppType, 8, false), CommandCompleteForEdlEraseFlashRequest.UserFieldsWrapper.EdlAppTypeInfo.EdlAppTypeToString(CommandCompleteForEdlEraseFlashRequest.UserFieldsWrapper.EdlAppTypeInfo.ValueToEdlAppType(CcForEdlEraseFlashReq.UserFields.EdlAppType)), "", "03", true, false, false, DataEntryMode.BasicRadix16));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForEdlEraseFlashRequest CcForEdlEraseFlashReq = (CommandCompleteForEdlEraseFlashRequest)packet;
            // Pre-incrementing from -1 compares index against 0 through 5 in the order the entries
            // were added above; positions past 5 fall through silently.
            int field = -1;

            if (index == ++field)
            {
                CcForEdlEraseFlashReq.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field)
            {
                // This throws plain System.Exception, so a handler that catches only
                // FormatException will not catch it.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++field)
            {
                // Base 16 parsing turns "1F" into 31 and throws OverflowException above FFFFFFFF.
                // The result is not narrowed to the 8 bits the list shows.
                CcForEdlEraseFlashReq.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field)
            {
                throw new Exception("Tried to set non-settable field Subopcode");
            }
            else if (index == ++field)
            {
                CcForEdlEraseFlashReq.UserFields.ProductId = Convert.ToUInt32(value, 16);
            }
            else if (index == ++field)
            {
                // The field list is not rebuilt here, so its formatted and decoded strings keep
                // the old value until UpdateFieldInfoFromPacket runs again.
                CcForEdlEraseFlashReq.UserFields.EdlAppType = Convert.ToUInt32(value, 16);
            }
        }
    }
}
