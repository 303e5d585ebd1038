/*
 * Shows a Command Complete event for setting triggered clock capture, and writes edits back into
 * the packet. It has only three fields: the command count, the opcode and the status.
 * UpdateFieldInfoFromPacket sets their order. UpdatePacketFromFieldInfo relies on that same order
 * to choose which value an index sets.
 */
using System;
using SELSATRO.Framework;
namespace SELSATRO.CYNENIA.BT.Packets
{
public class CommandCompleteForSetTriggeredClockCaptureInfo : PacketInfoBase
{
public CommandCompleteForSetTriggeredClockCaptureInfo(CommandCompleteForSetTriggeredClockCapture packet) : base(packet)
{
UpdateFieldInfoFromPacket();
}
public override string Name
{
get
{
return "Command Complete For Set Triggered Clock Capture";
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
CommandCompleteForSetTriggeredClockCapture packet = (CommandCompleteForSetTriggeredClockCapture)this.packet;
// Clearing first keeps the list at exactly three entries on every call. The opcode and status
// entries also carry readable names looked up from their numeric values.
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
}
public override void UpdatePacketFromFieldInfo(int index, string value)
{
CommandCompleteForSetTriggeredClockCapture packet = (CommandCompleteForSetTriggeredClockCapture)this.packet;
// Index 0 sets Num HCI Command Packets, index 1 always throws because the opcode is not editable,
// and index 2 sets Status. Anything else is ignored. Values are base-16 text, so "0C" stores 12.
int internalIndex = -1;
// Num HCI Command Packets
if (index == ++internalIndex) packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
// Command OpCode
else if (index == ++internalIndex) throw new Exception("Tried to set non-settable field CommandOpcode");
// Status
else if (index == ++internalIndex) packet.UserFields.Status = Convert.ToUInt32(value, 16);
}
}
}
