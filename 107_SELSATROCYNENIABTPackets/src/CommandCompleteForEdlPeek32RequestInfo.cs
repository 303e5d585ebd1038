using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Describes the command complete event for a 32-bit peek, echoing address and length and
    /// carrying the read data.
    /// </summary>
    public class CommandCompleteForEdlPeek32RequestInfo : PacketInfoBase
    {
        public CommandCompleteForEdlPeek32RequestInfo(CommandCompleteForEdlPeek32Request packet)
            : base(packet)
        {
            // Built at construction so fields exist before first display.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Edl Peek32 Request"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForEdlPeek32Request commandCompleteForEdlPeek32Request = (CommandCompleteForEdlPeek32Request)packet;

            // Cleared so refreshes replace the seven entries.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(commandCompleteForEdlPeek32Request.UserFields.NumHciCommandPackets, 8), "", "", "", true, false));
            // Command OpCode text is decoded from the raw value; the field is read-only.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(commandCompleteForEdlPeek32Request.UserFields.CommandOpcode, 16),
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandCompleteForEdlPeek32Request.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", "EDL Status Info\r\n\r\n" + EdlErrorCodeInfo.EdlErrorCodeToDescription(), 8, FormatValue(commandCompleteForEdlPeek32Request.UserFields.Status, 8),
                EdlErrorCodeInfo.EdlErrorCodeToString(EdlErrorCodeInfo.ValueToEdlErrorCode(commandCompleteForEdlPeek32Request.UserFields.Status)), "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", CommandCompleteForEdlPeek32Request.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue(commandCompleteForEdlPeek32Request.UserFields.SubOpcode, 8),
                CommandCompleteForEdlPeek32Request.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(CommandCompleteForEdlPeek32Request.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(commandCompleteForEdlPeek32Request.UserFields.SubOpcode)), "", "", false, false));
            // Address and Data Length carry empty descriptions here, unlike the request packets.
            fieldInfoList.Add(new PacketFieldInfo("Address", "", 32, FormatValue(commandCompleteForEdlPeek32Request.UserFields.Address, 32), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Data Length", "", 8, FormatValue(commandCompleteForEdlPeek32Request.UserFields.DataLength, 8), "", "", "", true, false));
            // Data width follows the list size: 8 entries make a 64-bit field.
            fieldInfoList.Add(new PacketFieldInfo("Data", "Data value", commandCompleteForEdlPeek32Request.UserFields.DataList.Count * 8, FormatValue(commandCompleteForEdlPeek32Request.UserFields.DataList, commandCompleteForEdlPeek32Request.UserFields.DataList.Count * 8), "", "", "", true, true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForEdlPeek32Request commandCompleteForEdlPeek32Request = (CommandCompleteForEdlPeek32Request)packet;
            // Starts at -1 so the first ++i matches index 0; order must match the seven Add calls.
            int i = -1;

            if (index == ++i)
            {
                commandCompleteForEdlPeek32Request.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Command OpCode is read-only and refuses edits.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++i)
            {
                commandCompleteForEdlPeek32Request.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Sub OpCode is read-only and refuses edits.
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
            else if (index == ++i)
            {
                commandCompleteForEdlPeek32Request.UserFields.Address = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                commandCompleteForEdlPeek32Request.UserFields.DataLength = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Pads to DataList.Count bytes so the loop always takes whole two-digit pairs.
                value = AddLeadingZerosAndCheckValueStringLength(value, commandCompleteForEdlPeek32Request.UserFields.DataList.Count);

                // Two hex digits per entry, leftmost first: "0102" gives 0x01 then 0x02.
                for (int j = 0; value.Length > 0; j++)
                {
                    string valueString = value.Substring(0, 2);
                    value = value.Remove(0, 2);

                    // Writes by index; the list keeps the length set by the packet.
                    commandCompleteForEdlPeek32Request.UserFields.DataList[j] = Convert.ToUInt32(valueString, 16);
                }
            }
        }
    }
}
