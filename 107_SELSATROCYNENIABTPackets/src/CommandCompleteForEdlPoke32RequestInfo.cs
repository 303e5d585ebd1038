using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Describes the command complete event for a 32-bit poke; the list order is the edit index
    /// contract.
    /// </summary>
    public class CommandCompleteForEdlPoke32RequestInfo : PacketInfoBase
    {
        public CommandCompleteForEdlPoke32RequestInfo(CommandCompleteForEdlPoke32Request packet)
            : base(packet)
        {
            // Built at construction so fields exist before display.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Edl Poke32 Request"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForEdlPoke32Request commandCompleteForEdlPoke32Request = (CommandCompleteForEdlPoke32Request)packet;

            // Cleared so refreshes replace the six entries.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(commandCompleteForEdlPoke32Request.UserFields.NumHciCommandPackets, 8), "", "", "", true, false));
            // Command OpCode text is derived from the raw value; the field is read-only.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(commandCompleteForEdlPoke32Request.UserFields.CommandOpcode, 16),
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandCompleteForEdlPoke32Request.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", "EDL Status Info\r\n\r\n" + EdlErrorCodeInfo.EdlErrorCodeToDescription(), 8, FormatValue(commandCompleteForEdlPoke32Request.UserFields.Status, 8),
                EdlErrorCodeInfo.EdlErrorCodeToString(EdlErrorCodeInfo.ValueToEdlErrorCode(commandCompleteForEdlPoke32Request.UserFields.Status)), "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", CommandCompleteForEdlPoke32Request.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue(commandCompleteForEdlPoke32Request.UserFields.SubOpcode, 8),
                CommandCompleteForEdlPoke32Request.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(CommandCompleteForEdlPoke32Request.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(commandCompleteForEdlPoke32Request.UserFields.SubOpcode)), "", "", false, false));
            fieldInfoList.Add(new PacketFieldInfo("Product ID", ProductIdInfo.ProductIdToDescription(), 8, FormatValue(commandCompleteForEdlPoke32Request.UserFields.ProductId, 8),
                ProductIdInfo.ProductIdToString(ProductIdInfo.ValueToProductId(commandCompleteForEdlPoke32Request.UserFields.ProductId)), "", "", true, false));
            // Passes "03" as an extra string argument with the decoded app type.
            fieldInfoList.Add(new PacketFieldInfo("EDL App Type", CommandCompleteForEdlPoke32Request.UserFieldsWrapper.EdlAppTypeInfo.EdlAppTypeToDescription(), 8, FormatValue(commandCompleteForEdlPoke32Request.UserFields.EdlAppType, 8),
                CommandCompleteForEdlPoke32Request.UserFieldsWrapper.EdlAppTypeInfo.EdlAppTypeToString(CommandCompleteForEdlPoke32Request.UserFieldsWrapper.EdlAppTypeInfo.ValueToEdlAppType(commandCompleteForEdlPoke32Request.UserFields.EdlAppType)), "", "03", true, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForEdlPoke32Request commandCompleteForEdlPoke32Request = (CommandCompleteForEdlPoke32Request)packet;
            // Starts at -1 so the first ++i matches index 0; branch order follows the Add calls.
            int i = -1;

            if (index == ++i)
            {
                // Hex parse; bad text or values over 32 bits throw from Convert.
                commandCompleteForEdlPoke32Request.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Command OpCode is read-only and refuses edits.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++i)
            {
                commandCompleteForEdlPoke32Request.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Sub OpCode is read-only and refuses edits.
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
            else if (index == ++i)
            {
                commandCompleteForEdlPoke32Request.UserFields.ProductId = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                commandCompleteForEdlPoke32Request.UserFields.EdlAppType = Convert.ToUInt32(value, 16);
            }
        }
    }
}
