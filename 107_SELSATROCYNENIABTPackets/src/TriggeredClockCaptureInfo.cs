/*
 * Shows a Triggered Clock Capture event as four named fields and writes edited hex text back into
 * the packet. UpdateFieldInfoFromPacket lists Connection_Handle, Which_Clock, Clock and
 * Slot_Offset in that order. UpdatePacketFromFieldInfo maps indexes 0-3 onto the same order, so
 * both must change together.
 */
using System;
using System.Linq;
using SELSATRO.Framework;
namespace SELSATRO.CYNENIA.BT.Packets
{
public class TriggeredClockCaptureInfo : PacketInfoBase
{
public TriggeredClockCaptureInfo(TriggeredClockCapture packet) : base(packet)
{
UpdateFieldInfoFromPacket();
}
public override string Name
{
get
{
return "Triggered Clock Capture";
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
TriggeredClockCapture packet = (TriggeredClockCapture)this.packet;
// Clearing first keeps four entries per call. Clock is shown as 32 bits and Slot_Offset as 16.
// Only Which_Clock gets a readable name, taken from the packet's nested info class.
fieldInfoList.Clear();
// Connection_Handle
fieldInfoList.Add(new PacketFieldInfo(
"Connection_Handle",
"Connection Handle to be used to identify a connection. Range: 0x0000 - 0x0EFF (0x0F00 - 0x0FFF Reserved for future use).",
16,
FormatValue(packet.UserFields.ConnectionHandle, 16),
"",
"0000",
"0EFF",
true,
true,
false,
DataEntryMode.Complete));
// Which_Clock
fieldInfoList.Add(new PacketFieldInfo(
"Which_Clock",
TriggeredClockCapture.UserFieldsWrapper.WhichClockInfo.WhichClockToDescription(),
8,
FormatValue(packet.UserFields.WhichClock, 8),
TriggeredClockCapture.UserFieldsWrapper.WhichClockInfo.WhichClockToString(TriggeredClockCapture.UserFieldsWrapper.WhichClockInfo.ValueToWhichClock(packet.UserFields.WhichClock)),
"",
"",
true,
false,
false,
DataEntryMode.Complete));
// Clock
fieldInfoList.Add(new PacketFieldInfo(
"Clock",
"Bluetooth clock of the device requested with bits 1 and 0 set to 0b.",
32,
FormatValue(packet.UserFields.Clock, 32),
"",
"",
"",
true,
true,
false,
DataEntryMode.Complete));
// Slot_Offset
fieldInfoList.Add(new PacketFieldInfo(
"Slot_Offset",
"Number of microseconds from the selected clock attaining the value Clock until the triggering event. Range: 0 to 1249.",
16,
FormatValue(packet.UserFields.SlotOffset, 16),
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
TriggeredClockCapture packet = (TriggeredClockCapture)this.packet;
// Index 0 sets Connection_Handle, 1 Which_Clock, 2 Clock and 3 Slot_Offset, and any other index is
// ignored. Values are base-16 text with no range check here. So "4E1" stores 1249, the top of the
// Slot_Offset range in its description, and "4E2" is stored just as readily.
int internalIndex = -1;
// Connection_Handle
if (index == ++internalIndex) packet.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
// Which_Clock
else if (index == ++internalIndex) packet.UserFields.WhichClock = Convert.ToUInt32(value, 16);
// Clock
else if (index == ++internalIndex) packet.UserFields.Clock = Convert.ToUInt32(value, 16);
// Slot_Offset
else if (index == ++internalIndex) packet.UserFields.SlotOffset = Convert.ToUInt32(value, 16);
}
}
}
