using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Shows the command complete reply to an EDL get status request, with the opcode, status and
    /// product ID decoded to names.
    /// </summary>
    public class CommandCompleteForEdlGetStatusRequestInfo : PacketInfoBase
    {
        public CommandCompleteForEdlGetStatusRequestInfo(CommandCompleteForEdlGetStatusRequest packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Edl Get Status Request"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        /// <summary>
        /// Field order here defines the indices that UpdatePacketFromFieldInfo expects, so both
        /// must change together.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForEdlGetStatusRequest acgsp005 = (CommandCompleteForEdlGetStatusRequest)packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(acgsp005.UserFields.NumHciCommandPackets, 8), "", "", "", true));
            // The command opcode is 16 bits wide, so it is formatted as four hex digits while the
            // other fields use two.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(acgsp005.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(acgsp005.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", "EDL Status Info" + "\r\n\r\n" + EdlErrorCodeInfo.EdlErrorCodeToDescription(), 8, FormatValue(acgsp005.UserFields.Status, 8), EdlErrorCodeInfo.EdlErrorCodeToString(EdlErrorCodeInfo.ValueToEdlErrorCode(acgsp005.UserFields.Status)), "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", CommandCompleteForEdlGetStatusRequest.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue(acgsp005.UserFields.SubOpcode, 8), CommandCompleteForEdlGetStatusRequest.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(CommandCompleteForEdlGetStatusRequest.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(acgsp005.UserFields.SubOpcode))));
            fieldInfoList.Add(new PacketFieldInfo("Product ID", ProductIdInfo.ProductIdToDescription(), 8, FormatValue(acgsp005.UserFields.ProductId, 8), ProductIdInfo.ProductIdToString(ProductIdInfo.ValueToProductId(acgsp005.UserFields.ProductId)), "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("EDL App Type", "", 8, FormatValue(acgsp005.UserFields.EdlAppType, 8), "", "", "", true));

        }

        /// <summary>
        /// Indices follow list order: 0 packet count, 1 opcode, 2 status, 3 sub opcode, 4 product
        /// ID, 5 app type. Opcode and sub opcode are fixed and throw; any other index is ignored.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForEdlGetStatusRequest acgsp005 = (CommandCompleteForEdlGetStatusRequest)packet;

            int idx = -1;
            // Convert.ToUInt32 with base 16 throws a FormatException on non-hex text and an
            // OverflowException past FFFFFFFF.
            if(index == ++idx) { acgsp005.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); }
            if(index == ++idx) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            if(index == ++idx) { acgsp005.UserFields.Status = Convert.ToUInt32(value, 16); }
            if(index == ++idx) { throw new Exception("Tried to set non-settable field SubOpcode"); }
            if(index == ++idx) { acgsp005.UserFields.ProductId = Convert.ToUInt32(value, 16); }
            if(index == ++idx) { acgsp005.UserFields.EdlAppType = Convert.ToUInt32(value, 16); }
        }
    }
}
