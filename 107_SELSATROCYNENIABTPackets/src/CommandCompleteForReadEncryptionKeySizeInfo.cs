/*
 * Shows a Command Complete event for reading an encryption key size as named fields, and writes
 * edited hex text back into the packet. UpdateFieldInfoFromPacket fixes the field order.
 * UpdatePacketFromFieldInfo uses the same order to pick which packet value an index sets, so the
 * two must stay aligned. Key_Size is held as a list of byte values rather than a single number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELSATRO.Framework;
namespace SELSATRO.CYNENIA.BT.Packets
{
public class CommandCompleteForReadEncryptionKeySizeInfo : PacketInfoBase
{
public CommandCompleteForReadEncryptionKeySizeInfo(CommandCompleteForReadEncryptionKeySize packet) : base(packet)
{
UpdateFieldInfoFromPacket();
}
public override string Name
{
get
{
return "Command Complete For Read Encryption Key Size";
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
CommandCompleteForReadEncryptionKeySize packet = (CommandCompleteForReadEncryptionKeySize)this.packet;
// Rebuilding from an empty list keeps the five entries unique. Key_Size is eight bits per list
// entry, so a one-entry list is shown as an 8-bit field.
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
"Connection_Handle for the encryption key size. Range: 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)",
16,
FormatValue(packet.UserFields.ConnectionHandle, 16),
"",
"",
"",
true,
true,
false,
DataEntryMode.Complete));
// Key_Size
fieldInfoList.Add(new PacketFieldInfo(
"Key_Size",
"Encryption key size. See BT specification (PARAMETER DEFINITIONS Section)",
packet.UserFields.KeySizeList.Count * 8,
FormatValue(packet.UserFields.KeySizeList, packet.UserFields.KeySizeList.Count * 8),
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
CommandCompleteForReadEncryptionKeySize packet = (CommandCompleteForReadEncryptionKeySize)this.packet;
// Pre-incrementing from -1 maps 0 to Num HCI Command Packets, 1 to Command OpCode, 2 to Status, 3
// to Connection_Handle and 4 to Key_Size. Other indexes do nothing, and index 1 always throws.
int internalIndex = -1;
// Num HCI Command Packets
if (index == ++internalIndex) packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
// Command OpCode
else if (index == ++internalIndex) throw new Exception("Tried to set non-settable field CommandOpcode");
// Status
else if (index == ++internalIndex) packet.UserFields.Status = Convert.ToUInt32(value, 16);
// Connection_Handle
else if (index == ++internalIndex) packet.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
// Key_Size
else if (index == ++internalIndex)
{
value = AddLeadingZerosAndCheckValueStringLength(value, packet.UserFields.KeySizeList.Count);
// Two hex digits per pass go into consecutive list entries, so "10" stores 16 in entry 0.
for (int i = 0; value.Length > 0; i++)
{
string byteValueString = value.Substring(0, 2);
value = value.Remove(0, 2);
packet.UserFields.KeySizeList[i] = Convert.ToUInt32(byteValueString, 16);
}
}
}
}
}
