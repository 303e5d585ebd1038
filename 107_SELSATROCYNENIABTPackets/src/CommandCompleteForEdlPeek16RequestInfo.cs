using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Describes the command complete event for a 16-bit peek, which echoes address and length and
    /// carries the read data.
    /// </summary>
    public class CommandCompleteForEdlPeek16RequestInfo : PacketInfoBase
    {
        public CommandCompleteForEdlPeek16RequestInfo(CommandCompleteForEdlPeek16Request packet)
            : base(packet)
        {
            // Built at construction so fields exist before first display.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Edl Peek16 Request"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForEdlPeek16Request commandCompleteForEdlPeek16Request = (CommandCompleteForEdlPeek16Request)packet;

            // Cleared so refreshes replace the seven entries.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(commandCompleteForEdlPeek16Request.UserFields.NumHciCommandPackets, 8), "", "", "", true, false));
            // Command OpCode text is decoded from the raw value and the field is read-only.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(commandCompleteForEdlPeek16Request.UserFields.CommandOpcode, 16),
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandCompleteForEdlPeek16Request.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", "EDL Status Info\r\n\r\n" + EdlErrorCodeInfo.EdlErrorCodeToDescription(), 8, FormatValue(commandCompleteForEdlPeek16Request.UserFields.Status, 8),
                EdlErrorCodeInfo.EdlErrorCodeToString(EdlErrorCodeInfo.ValueToEdlErrorCode(commandCompleteForEdlPeek16Request.UserFields.Status)), "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", CommandCompleteForEdlPeek16Request.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue(commandCompleteForEdlPeek16Request.UserFields.SubOpcode, 8),
                CommandCompleteForEdlPeek16Request.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(CommandCompleteForEdlPeek16Request.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(commandCompleteForEdlPeek16Request.UserFields.SubOpcode)), "", "", false, false));
            // Address and Data Length here have empty descriptions, unlike the request packets.
            fieldInfoList.Add(new PacketFieldInfo("Address", "", 32, FormatValue(commandCompleteForEdlPeek16Request.UserFields.Address, 32), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Data Length", "", 8, FormatValue(commandCompleteForEdlPeek16Request.UserFields.DataLength, 8), "", "", "", true, false));
            // Data width follows the list size: 4 entries make a 32-bit field.
            fieldInfoList.Add(new PacketFieldInfo("Data", "Data value", commandCompleteForEdlPeek16Request.UserFields.DataList.Count * 8, FormatValue(commandCompleteForEdlPeek16Request.UserFields.DataList, commandCompleteForEdlPeek16Request.UserFields.DataList.Count * 8), "", "", "", true, true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForEdlPeek16Request commandCompleteForEdlPeek16Request = (CommandCompleteForEdlPeek16Request)packet;
            // Starts at -1 so the first ++i matches index 0; order must match the seven Add calls.
            int i = -1;

            if (index == ++i)
            {
                commandCompleteForEdlPeek16Request.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Command OpCode is read-only and refuses edits.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++i)
            {
                commandCompleteForEdlPeek16Request.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Sub OpCode is read-only and refuses edits.
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
            else if (index == ++i)
            {
                commandCompleteForEdlPeek16Request.UserFields.Address = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                commandCompleteForEdlPeek16Request.UserFields.DataLength = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Pads to DataList.Count bytes so the loop always takes complete two-digit pairs.
                value = AddLeadingZerosAndCheckValueStringLength(value, commandCompleteForEdlPeek16Request.UserFields.DataList.Count);

                // Two hex digits per entry, leftmost first: "0A0B" gives 0x0A then 0x0B.
                for (int j = 0; value.Length > 0; j++)
                {
                    string valueString = value.Substring(0, 2);
                    value = value.Remove(0, 2);

                    // Writes by index; the list length is fixed by the packet and never changes
                    // here.
                    commandCompleteForEdlPeek16Request.UserFields.DataList[j] = Convert.ToUInt32(valueString, 16);
                }
            }
        }
    }
}
