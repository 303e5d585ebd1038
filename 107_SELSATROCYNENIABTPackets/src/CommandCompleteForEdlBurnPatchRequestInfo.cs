using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets 
{
    /// <summary>
    /// Exposes a command-complete event for the EDL burn patch request as a list of display fields
    /// that can be edited and written back into the packet.
    /// </summary>
    public class CommandCompleteForEdlBurnPatchRequestInfo : PacketInfoBase
    {
        public CommandCompleteForEdlBurnPatchRequestInfo(CommandCompleteForEdlBurnPatchRequest packet): base(packet)
        {
            // The field list is built once here, so it mirrors the packet's values at construction
            // time.
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Command Complete For Edl Burn Patch Request"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        
        #region Implementation of IPacketInfo

        public override void UpdateFieldInfoFromPacket()
        {
         CommandCompleteForEdlBurnPatchRequest p = (CommandCompleteForEdlBurnPatchRequest)packet;
            // Clearing before adding makes this safe to call again after an edit, and keeps list
            // positions equal to the indexes used by UpdatePacketFromFieldInfo.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(p.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(p.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)), "", "", false, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Status", "EDL Status Info"+"\r\n\r\n"+EdlErrorCodeInfo.EdlErrorCodeToDescription(), 8, FormatValue(p.UserFields.Status, 8, false), EdlErrorCodeInfo.EdlErrorCodeToString(EdlErrorCodeInfo.ValueToEdlErrorCode(p.UserFields.Status)), "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", CommandCompleteForEdlBurnPatchRequest.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue(p.UserFields.SubOpcode, 8, false), CommandCompleteForEdlBurnPatchRequest.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(CommandCompleteForEdlBurnPatchRequest.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(p.UserFields.SubOpcode)), "", "", false, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Product ID", ProductIdInfo.ProductIdToDescription(), 8, FormatValue(p.UserFields.ProductId, 8, false), ProductIdInfo.ProductIdToString(ProductIdInfo.ValueToProductId(p.UserFields.ProductId)), "", "", true, false, false));
            // The "03" argument is a fixed default for EDL App Type. The field list has no other
            // default besides this one.
            fieldInfoList.Add(new PacketFieldInfo("EDL App Type", CommandCompleteForEdlBurnPatchRequest.UserFieldsWrapper.EdlAppTypeInfo.EdlAppTypeToDescription(), 8, FormatValue(p.UserFields.EdlAppType, 8, false), CommandCompleteForEdlBurnPatchRequest.UserFieldsWrapper.EdlAppTypeInfo.EdlAppTypeToString(CommandCompleteForEdlBurnPatchRequest.UserFieldsWrapper.EdlAppTypeInfo.ValueToEdlAppType(p.UserFields.EdlAppType)), "", "03", true, false, false));

            
        }

        /// <summary>
        /// The index must follow the order of fieldInfoList. Each ++fi moves to the next field, so
        /// adding or reordering a field here without changing the list writes to the wrong member.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForEdlBurnPatchRequest p = (CommandCompleteForEdlBurnPatchRequest)packet;
            
            int fi = -1;
            // The value is parsed as hex. A bad string throws FormatException, and anything above
            // 0xFFFFFFFF throws OverflowException, even though the field is 8 bits wide.
            if (index == ++fi) p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++fi) throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++fi) p.UserFields.Status = Convert.ToUInt32(value, 16);
            else if (index == ++fi) throw new Exception("Tried to set non-settable field SubOpcode");
            else if (index == ++fi) p.UserFields.ProductId = Convert.ToUInt32(value, 16);
            else if (index == ++fi) p.UserFields.EdlAppType = Convert.ToUInt32(value, 16);
        }

        #endregion
    }
}
