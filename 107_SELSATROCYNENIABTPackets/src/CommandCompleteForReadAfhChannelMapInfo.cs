/*
 * Shows a Command Complete event for reading the AFH channel map as a list of named, sized fields,
 * and writes edited hex text back into the packet. UpdateFieldInfoFromPacket rebuilds the list in
 * a fixed order. UpdatePacketFromFieldInfo turns a field index back into a position in that same
 * order, so the two methods must be changed together. Scalar fields are parsed as one hex number
 * each. The channel map is a list of byte values and is parsed two hex digits per entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELSATRO.Framework;
namespace SELSATRO.CYNENIA.BT.Packets
{
public class CommandCompleteForReadAfhChannelMapInfo : PacketInfoBase
{
/// <summary>
/// Builds the field list straight away, so it matches the packet before anything reads it.
/// </summary>
public CommandCompleteForReadAfhChannelMapInfo(CommandCompleteForReadAfhChannelMap packet) : base(packet)
{
UpdateFieldInfoFromPacket();
}
public override string Name
{
get
{
return "Command Complete For Read Afh Channel Map";
}
}
public override string DisplayGroup
{
get
{
return "Status Parameters";
}
}
public override void UpdateFieldInfoFromPacket()
{
CommandCompleteForReadAfhChannelMap packet = (CommandCompleteForReadAfhChannelMap)this.packet;
// Clearing first lets repeated calls rebuild the six entries without piling up duplicates. The
// channel map width is eight bits per list entry, so a ten-entry list is shown as one 80-bit
// value.
fieldInfoList.Clear();
// Num HCI Command Packets
fieldInfoList.Add(new PacketFieldInfo(
"Num HCI Command Packets",
"",
8,
FormatValue(packet.UserFields.NumHciCommandPackets, 8),
"",
"",
"",
true,
false,
false,
DataEntryMode.Complete));
// Command OpCode
fieldInfoList.Add(new PacketFieldInfo(
"Command OpCode",
CommandOpcodeInfo.CommandOpcodeToDescription(),
16,
FormatValue(packet.UserFields.CommandOpcode, 16),
CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)),
"",
"",
false,
true,
false,
DataEntryMode.Complete));
// Status
fieldInfoList.Add(new PacketFieldInfo(
"Status",
ErrorCodeInfo.ErrorCodeToDescription(),
8,
FormatValue(packet.UserFields.Status, 8),
ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)),
"",
"",
true,
false,
false,
DataEntryMode.Complete));
// Connection_Handle
fieldInfoList.Add(new PacketFieldInfo(
"Connection_Handle",
"The Connection_Handle for the connection for which the Channel Map is to be read. Range: 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)",
16,
FormatValue(packet.UserFields.ConnectionHandle, 16),
"",
"",
"",
true,
true,
false,
DataEntryMode.Complete));
// AFH_Mode
fieldInfoList.Add(new PacketFieldInfo(
"AFH_Mode",
CommandCompleteForReadAfhChannelMap.UserFieldsWrapper.AfhModeInfo.AfhModeToDescription(),
8,
FormatValue(packet.UserFields.AfhMode, 8),
CommandCompleteForReadAfhChannelMap.UserFieldsWrapper.AfhModeInfo.AfhModeToString(CommandCompleteForReadAfhChannelMap.UserFieldsWrapper.AfhModeInfo.ValueToAfhMode(packet.UserFields.AfhMode)),
"",
"",
true,
false,
false,
DataEntryMode.Complete));
// AFH_Channel_Map
fieldInfoList.Add(new PacketFieldInfo(
"AFH_Channel_Map",
"If AFH_Mode is AFH enabled then this parameter contains 79 1-bit fields, otherwise the contents are reserved. The nth such field (in the range 0 to 78) contains the value for channel n: Channel n is unused = 0, Channel n is used = 1. Range: 0x00000000000000000000-0x7FFFFFFFFFFFFFFFFFFF (0x80000000000000000000-0xFFFFFFFFFFFFFFFFFFFF Reserved for future use).",
packet.UserFields.AfhChannelMapList.Count * 8,
FormatValue(packet.UserFields.AfhChannelMapList, packet.UserFields.AfhChannelMapList.Count * 8),
"",
"",
"",
true,
true,
false,
DataEntryMode.Complete));
}
public override void UpdatePacketFromFieldInfo(int index, string value)
{
CommandCompleteForReadAfhChannelMap packet = (CommandCompleteForReadAfhChannelMap)this.packet;
// Starting at -1 and incrementing before each test makes the first branch match index 0. The order
// is 0 Num HCI Command Packets, 1 Command OpCode, 2 Status, 3 Connection_Handle, 4 AFH_Mode and 5
// AFH_Channel_Map. Any other index changes nothing. Index 1 always throws, so callers must not
// edit the opcode. Scalar text is read as base 16, so "1A" stores 26. Non-hex text, or a value too
// big for 32 bits, makes Convert throw.
int internalIndex = -1;
// Num HCI Command Packets
if (index == ++internalIndex) packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
// Command OpCode
else if (index == ++internalIndex) throw new Exception("Tried to set non-settable field CommandOpcode");
// Status
else if (index == ++internalIndex) packet.UserFields.Status = Convert.ToUInt32(value, 16);
// Connection_Handle
else if (index == ++internalIndex) packet.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
// AFH_Mode
else if (index == ++internalIndex) packet.UserFields.AfhMode = Convert.ToUInt32(value, 16);
// AFH_Channel_Map
else if (index == ++internalIndex)
{
value = AddLeadingZerosAndCheckValueStringLength(value, packet.UserFields.AfhChannelMapList.Count);
// Each pass cuts the leftmost two digits into entry i, so "01FF" stores 0x01 in entry 0 and 0xFF
// in entry 1. The loop stops when the string runs out, not when the list does.
for (int i = 0; value.Length > 0; i++)
{
string byteValueString = value.Substring(0, 2);
value = value.Remove(0, 2);
packet.UserFields.AfhChannelMapList[i] = Convert.ToUInt32(byteValueString, 16);
}
}
}
}
}
