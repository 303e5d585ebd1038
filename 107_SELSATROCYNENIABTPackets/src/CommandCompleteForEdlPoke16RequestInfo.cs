using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Describes the command complete event for a 16-bit poke; fields are listed in event order and
    /// the list index drives UpdatePacketFromFieldInfo.
    /// </summary>
    public class CommandCompleteForEdlPoke16RequestInfo : PacketInfoBase
    {
        public CommandCompleteForEdlPoke16RequestInfo(CommandCompleteForEdlPoke16Request packet)
            : base(packet)
        {
            // Built at construction so the view has fields before any refresh.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Edl Poke16 Request"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForEdlPoke16Request commandCompleteForEdlPoke16Request = (CommandCompleteForEdlPoke16Request)packet;

            // Cleared so a refresh replaces rather than appends entries.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(commandCompleteForEdlPoke16Request.UserFields.NumHciCommandPackets, 8), "", "", "", true, false));
            // Command OpCode is read-only; its text is decoded from the raw value so the display
            // follows the packet.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(commandCompleteForEdlPoke16Request.UserFields.CommandOpcode, 16),
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandCompleteForEdlPoke16Request.UserFields.CommandOpcode)), "", "", false, true));
            // The status description is prefixed with a heading above the shared EDL error code
            // table.
            fieldInfoList.Add(new PacketFieldInfo("Status", "EDL Status Info\r\n\r\n" + EdlErrorCodeInfo.EdlErrorCodeToDescription(), 8, FormatValue(commandCompleteForEdlPoke16Request.UserFields.Status, 8),
                EdlErrorCodeInfo.EdlErrorCodeToString(EdlErrorCodeInfo.ValueToEdlErrorCode(commandCompleteForEdlPoke16Request.UserFields.Status)), "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", CommandCompleteForEdlPoke16Request.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue(commandCompleteForEdlPoke16Request.UserFields.SubOpcode, 8),
                CommandCompleteForEdlPoke16Request.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(CommandCompleteForEdlPoke16Request.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(commandCompleteForEdlPoke16Request.UserFields.SubOpcode)), "", "", false, false));
            fieldInfoList.Add(new PacketFieldInfo("Product ID", ProductIdInfo.ProductIdToDescription(), 8, FormatValue(commandCompleteForEdlPoke16Request.UserFields.ProductId, 8),
                ProductIdInfo.ProductIdToString(ProductIdInfo.ValueToProductId(commandCompleteForEdlPoke16Request.UserFields.ProductId)), "", "", true, false));
            // Passes "03" as an extra string argument alongside the decoded app type text.
            fieldInfoList.Add(new PacketFieldInfo("EDL App Type", CommandCompleteForEdlPoke16Request.UserFieldsWrapper.EdlAppTypeInfo.EdlAppTypeToDescription(), 8, FormatValue(commandCompleteForEdlPoke16Request.UserFields.EdlAppType, 8),
                CommandCompleteForEdlPoke16Request.UserFieldsWrapper.EdlAppTypeInfo.EdlAppTypeToString(CommandCompleteForEdlPoke16Request.UserFieldsWrapper.EdlAppTypeInfo.ValueToEdlAppType(commandCompleteForEdlPoke16Request.UserFields.EdlAppType)), "", "03", true, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForEdlPoke16Request commandCompleteForEdlPoke16Request = (CommandCompleteForEdlPoke16Request)packet;
            // Starts at -1 so the first ++i hits index 0; keep branches in the same order as the
            // six Add calls.
            int i = -1;

            if (index == ++i)
            {
                // Hex input; non-hex text or values beyond 32 bits make Convert throw.
                commandCompleteForEdlPoke16Request.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Command OpCode is shown read-only, so setting it is refused.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++i)
            {
                commandCompleteForEdlPoke16Request.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Sub OpCode is read-only in the view as well.
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
            else if (index == ++i)
            {
                commandCompleteForEdlPoke16Request.UserFields.ProductId = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                commandCompleteForEdlPoke16Request.UserFields.EdlAppType = Convert.ToUInt32(value, 16);
            }
        }
    }
}
