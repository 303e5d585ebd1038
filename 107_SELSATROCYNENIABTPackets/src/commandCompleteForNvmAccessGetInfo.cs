using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Table view of the command complete event for an NVM read, ending with the tag's bytes.
    /// </summary>
    public class CommandCompleteForNvmAccessGetInfo : PacketInfoBase
    {
        public CommandCompleteForNvmAccessGetInfo(CommandCompleteForNvmAccessGet packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                    // Use this name. If this name is too long, it may be wrapped
                    // when displayed in code we have no control over.
                    return "Command Complete For Nvm Access Get";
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
            CommandCompleteForNvmAccessGet typedPacket = ((CommandCompleteForNvmAccessGet)(packet));

            // Clear the table before updating it, otherwise the data will just keep growing
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",
                                                                                                    "",
                                                                                                    8,
                                                                                                    FormatValue(typedPacket.UserFields.NumHciCommandPackets, 8),
                                                                                                    "", "", "", true));

            fieldInfoList.Add(new PacketFieldInfo("Command OpCode",
                                                                                                    CommandOpcodeInfo.CommandOpcodeToDescription(),
                                                                                                    16,
                                                                                                    FormatValue(typedPacket.UserFields.CommandOpcode, 16),
                                                                                                    CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(typedPacket.UserFields.CommandOpcode)), "", "", false, true));

            fieldInfoList.Add(new PacketFieldInfo("Status",
                                                                                                    ErrorCodeInfo.ErrorCodeToDescription(),
                                                                                                    8,
                                                                                                    FormatValue(typedPacket.UserFields.Status, 8),
                                                                                                    ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(typedPacket.UserFields.Status)), "", "", true));

            // The description names the fixed sub opcode and is not decoded from the value.
            fieldInfoList.Add(new PacketFieldInfo("Sub-Opcode",
                                                                                                    "NVM_ACCESS_GET",
                                                                                                    8,
                                                                                                    FormatValue(typedPacket.UserFields.SubOpcode, 8),
                                                                                                    "", "", "", false));

            fieldInfoList.Add(new PacketFieldInfo("Tag Number",
                                                                                                    "",
                                                                                                    8,
                                                                                                    FormatValue(typedPacket.UserFields.TagNumber, 8),
                                                                                                    "", "", "", true));

            // The tag length is shown as stored and is not derived from the tag value list.
            fieldInfoList.Add(new PacketFieldInfo("Tag Length",
                                                                                                    "",
                                                                                                    8,
                                                                                                    FormatValue(typedPacket.UserFields.TagLength, 8),
                                                                                                    "", "", "", true));

            // Width equals eight bits per stored byte, so four bytes are shown as eight hex
            // digits.
            fieldInfoList.Add(new PacketFieldInfo("Tag Value",
                                                                                                    "",
                                                                                                    typedPacket.UserFields.TagValueList.Count * 8,
                                                                                                    FormatValue(typedPacket.UserFields.TagValueList, typedPacket.UserFields.TagValueList.Count * 8),
                                                                                                    "", "", "", true));
        }

        /// <summary>
        /// The branch order must follow the seven rows above; inserting a row means updating both
        /// methods in the same way.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForNvmAccessGet typedPacket = ((CommandCompleteForNvmAccessGet)(packet));

            Int32 fieldIndex = -1;

            if (index == ++fieldIndex)
            {
                typedPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++fieldIndex)
            {
                typedPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                // Sub opcode is read-only, like the command opcode two rows earlier.
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
            else if (index == ++fieldIndex)
            {
                typedPacket.UserFields.TagNumber = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                // Editing the length leaves the value list unchanged, which allows mismatched test
                // packets.
                typedPacket.UserFields.TagLength = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                // The string is fitted to the current byte count and then consumed two hex digits
                // at a time.
                value = AddLeadingZerosAndCheckValueStringLength(value, typedPacket.UserFields.TagValueList.Count);

                Int32 i = 0;
                while (value.Length > 0)
                {
                    String valueString = value.Substring(0, 2);
                    value = value.Remove(0, 2);

                    typedPacket.UserFields.TagValueList[i] = Convert.ToUInt32(valueString, 16);

                    i++;
                }
            }
        }
    }
}
