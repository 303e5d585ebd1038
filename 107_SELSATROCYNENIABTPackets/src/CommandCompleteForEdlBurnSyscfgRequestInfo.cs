using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets 
{
    /// <summary>
    /// Describes the command-complete event returned for the burn syscfg request. Its field layout
    /// matches the other EDL burn command-complete packets.
    /// </summary>
    public class CommandCompleteForEdlBurnSyscfgRequestInfo : PacketInfoBase
    {
        public CommandCompleteForEdlBurnSyscfgRequestInfo(CommandCompleteForEdlBurnSyscfgRequest packet): base(packet)
        {
            // Fills the field list right away, so the display is ready before any edit arrives.
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Command Complete For Edl Burn Syscfg Request"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        
        #region Implementation of IPacketInfo

        public override void UpdateFieldInfoFromPacket()
        {
         CommandCompleteForEdlBurnSyscfgRequest p = (CommandCompleteForEdlBurnSyscfgRequest)packet;
            // The list must be rebuilt in this exact order, because the edit indexes depend on the
            // position of each entry.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(p.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false));
            // The opcode is shown in 16-bit hex alongside its decoded name. It cannot be edited,
            // so writing it back throws.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(p.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)), "", "", false, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Status", "EDL Status Info"+"\r\n\r\n"+EdlErrorCodeInfo.EdlErrorCodeToDescription(), 8, FormatValue(p.UserFields.Status, 8, false), EdlErrorCodeInfo.EdlErrorCodeToString(EdlErrorCodeInfo.ValueToEdlErrorCode(p.UserFields.Status)), "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", CommandCompleteForEdlBurnSyscfgRequest.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue(p.UserFields.SubOpcode, 8, false), CommandCompleteForEdlBurnSyscfgRequest.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(CommandCompleteForEdlBurnSyscfgRequest.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(p.UserFields.SubOpcode)), "", "", false, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Product ID", ProductIdInfo.ProductIdToDescription(), 8, FormatValue(p.UserFields.ProductId, 8, false), ProductIdInfo.ProductIdToString(ProductIdInfo.ValueToProductId(p.UserFields.ProductId)), "", "", true, false, false));
            // "03" is passed as the default for EDL App Type, the same value the other burn
            // command-complete packets use.
            fieldInfoList.Add(new PacketFieldInfo("EDL App Type", CommandCompleteForEdlBurnSyscfgRequest.UserFieldsWrapper.EdlAppTypeInfo.EdlAppTypeToDescription(), 8, FormatValue(p.UserFields.EdlAppType, 8, false), CommandCompleteForEdlBurnSyscfgRequest.UserFieldsWrapper.EdlAppTypeInfo.EdlAppTypeToString(CommandCompleteForEdlBurnSyscfgRequest.UserFieldsWrapper.EdlAppTypeInfo.ValueToEdlAppType(p.UserFields.EdlAppType)), "", "03", true, false, false));

            
        }

        /// <summary>
        /// The index is matched against fi, which is incremented once per branch. Index 0 is
        /// NumHciCommandPackets and index 5 is EdlAppType, and any index above 5 does nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForEdlBurnSyscfgRequest p = (CommandCompleteForEdlBurnSyscfgRequest)packet;
            
            int fi = -1;
            // The hex text is parsed into a UInt32 without being masked to the 8-bit field width.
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
