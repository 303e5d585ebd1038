using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets 
{
    /// <summary>
    /// Describes the command-complete event for the burn topcfg request. It has the same six fields
    /// as the other burn command-complete packets.
    /// </summary>
    public class CommandCompleteForEdlBurnTopcfgRequestInfo : PacketInfoBase
    {
        public CommandCompleteForEdlBurnTopcfgRequestInfo(CommandCompleteForEdlBurnTopcfgRequest packet): base(packet)
        {
            // Builds the field list as soon as the object is constructed.
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Command Complete For Edl Burn Topcfg Request"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        
        #region Implementation of IPacketInfo

        public override void UpdateFieldInfoFromPacket()
        {
         CommandCompleteForEdlBurnTopcfgRequest p = (CommandCompleteForEdlBurnTopcfgRequest)packet;
            // Clearing first stops entries from doubling when the method runs again after an edit.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(p.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(p.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)), "", "", false, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Status", "EDL Status Info"+"\r\n\r\n"+EdlErrorCodeInfo.EdlErrorCodeToDescription(), 8, FormatValue(p.UserFields.Status, 8, false), EdlErrorCodeInfo.EdlErrorCodeToString(EdlErrorCodeInfo.ValueToEdlErrorCode(p.UserFields.Status)), "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", CommandCompleteForEdlBurnTopcfgRequest.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue(p.UserFields.SubOpcode, 8, false), CommandCompleteForEdlBurnTopcfgRequest.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(CommandCompleteForEdlBurnTopcfgRequest.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(p.UserFields.SubOpcode)), "", "", false, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Product ID", ProductIdInfo.ProductIdToDescription(), 8, FormatValue(p.UserFields.ProductId, 8, false), ProductIdInfo.ProductIdToString(ProductIdInfo.ValueToProductId(p.UserFields.ProductId)), "", "", true, false, false));
            // The default shown for EDL App Type is "03".
            fieldInfoList.Add(new PacketFieldInfo("EDL App Type", CommandCompleteForEdlBurnTopcfgRequest.UserFieldsWrapper.EdlAppTypeInfo.EdlAppTypeToDescription(), 8, FormatValue(p.UserFields.EdlAppType, 8, false), CommandCompleteForEdlBurnTopcfgRequest.UserFieldsWrapper.EdlAppTypeInfo.EdlAppTypeToString(CommandCompleteForEdlBurnTopcfgRequest.UserFieldsWrapper.EdlAppTypeInfo.ValueToEdlAppType(p.UserFields.EdlAppType)), "", "03", true, false, false));

            
        }

        /// <summary>
        /// The branch order mirrors the list order. Index 1 (CommandOpcode) and index 3 (SubOpcode)
        /// always throw.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForEdlBurnTopcfgRequest p = (CommandCompleteForEdlBurnTopcfgRequest)packet;
            
            int fi = -1;
            // Parsing is in hex, so "10" is stored as 16.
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
