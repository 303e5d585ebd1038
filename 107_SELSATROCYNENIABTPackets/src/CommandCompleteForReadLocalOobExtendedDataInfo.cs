/*
 * Shows the completion reply for reading local out-of-band extended data as three scalar header
 * fields followed by four byte lists, C_192, R_192, C_256 and R_256, and writes edits back. Each
 * list-backed entry takes its bit width from the list's current length. An edit to one of those
 * entries is split into two-character hex pairs and stored one byte per list element. The position
 * of each Add in UpdateFieldInfoFromPacket is the index UpdatePacketFromFieldInfo tests against.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForReadLocalOobExtendedDataInfo : PacketInfoBase
    {
        public CommandCompleteForReadLocalOobExtendedDataInfo(CommandCompleteForReadLocalOobExtendedData packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Read Local Oob Extended Data"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForReadLocalOobExtendedData packetInfoPacket = (CommandCompleteForReadLocalOobExtendedData)packet;
            fieldInfoList.Clear();
            // Entries must stay in this order, because the setter below identifies fields purely
            // by position.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packetInfoPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, (DataEntryMode)0));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packetInfoPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetInfoPacket.UserFields.CommandOpcode)), "", "", false, true, false, (DataEntryMode)0));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packetInfoPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetInfoPacket.UserFields.Status)), "", "", true, false, false, (DataEntryMode)0));
            // Width is Count × 8, taken from the packet's list at refresh time, so a 16-entry list
            // is shown as 128 bits and an empty list as 0 bits.
            fieldInfoList.Add(new PacketFieldInfo("C_192", "Simple Pairing Hash C derived from the P-192 public key", packetInfoPacket.UserFields.C192List.Count * 8, FormatValue(packetInfoPacket.UserFields.C192List, packetInfoPacket.UserFields.C192List.Count * 8, false), "", "", "", true, true, false, (DataEntryMode)0));
            fieldInfoList.Add(new PacketFieldInfo("R_192", "Simple Pairing Randomizer associated with the P-192 public key", packetInfoPacket.UserFields.R192List.Count * 8, FormatValue(packetInfoPacket.UserFields.R192List, packetInfoPacket.UserFields.R192List.Count * 8, false), "", "", "", true, true, false, (DataEntryMode)0));
            fieldInfoList.Add(new PacketFieldInfo("C_256", "Simple Pairing Hash C derived from the P-256 public key", packetInfoPacket.UserFields.C256List.Count * 8, FormatValue(packetInfoPacket.UserFields.C256List, packetInfoPacket.UserFields.C256List.Count * 8, false), "", "", "", true, true, false, (DataEntryMode)0));
            fieldInfoList.Add(new PacketFieldInfo("R_256", "Simple Pairing Randomizer associated with the P-256 public key", packetInfoPacket.UserFields.R256List.Count * 8, FormatValue(packetInfoPacket.UserFields.R256List, packetInfoPacket.UserFields.R256List.Count * 8, false), "", "", "", true, true, false, (DataEntryMode)0));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForReadLocalOobExtendedData packetInfoPacket = (CommandCompleteForReadLocalOobExtendedData)packet;
            // Indices map 0 to Num HCI Command Packets, 1 to Command OpCode, 2 to Status, 3 to
            // C_192, 4 to R_192, 5 to C_256 and 6 to R_256; any other index is ignored.
            int currentIndex = -1;
            if (index == ++currentIndex)
            {
                packetInfoPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                // The opcode cannot be changed through this path: index 1 always throws.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++currentIndex)
            {
                packetInfoPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                // The helper is given the list's element count. The loop below assumes the string
                // it returns has an even length of at most two characters per element; otherwise
                // Substring or the list indexer throws.
                value = AddLeadingZerosAndCheckValueStringLength(value, packetInfoPacket.UserFields.C192List.Count);
                int userPayloadIndex = 0;
                while(value.Length > 0)
                {
                    // Each pass takes the first two characters and then removes them, so "1A2B"
                    // writes C192List[0] = 0x1A (26) and C192List[1] = 0x2B (43), filling from
                    // index 0 upward.
                    string tempValueString = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    packetInfoPacket.UserFields.C192List[userPayloadIndex] = Convert.ToUInt32(tempValueString, 16);
                    userPayloadIndex++;
                }
            }
            else if (index == ++currentIndex)
            {
                // This is the same pair-by-pair fill as C_192, but applied to R192List.
                value = AddLeadingZerosAndCheckValueStringLength(value, packetInfoPacket.UserFields.R192List.Count);
                int userPayloadIndex = 0;
                while (value.Length > 0)
                {
                    string tempValueString = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    packetInfoPacket.UserFields.R192List[userPayloadIndex] = Convert.ToUInt32(tempValueString, 16);
                    userPayloadIndex++;
                }
            }
            else if (index == ++currentIndex)
            {
                // This is the same pair-by-pair fill, applied to C256List.
                value = AddLeadingZerosAndCheckValueStringLength(value, packetInfoPacket.UserFields.C256List.Count);
                int userPayloadIndex = 0;
                while (value.Length > 0)
                {
                    string tempValueString = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    packetInfoPacket.UserFields.C256List[userPayloadIndex] = Convert.ToUInt32(tempValueString, 16);
                    userPayloadIndex++;
                }
            }
            else if (index == ++currentIndex)
            {
                // This is the same pair-by-pair fill, applied to R256List.
                value = AddLeadingZerosAndCheckValueStringLength(value, packetInfoPacket.UserFields.R256List.Count);
                int userPayloadIndex = 0;
                while (value.Length > 0)
                {
                    string tempValueString = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    packetInfoPacket.UserFields.R256List[userPayloadIndex] = Convert.ToUInt32(tempValueString, 16);
                    userPayloadIndex++;
                }
            }
        }
    }
}
