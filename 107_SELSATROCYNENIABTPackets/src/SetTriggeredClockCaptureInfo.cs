/*
 * Shows a Set Triggered Clock Capture command as five named fields and writes edited hex text back
 * into the packet. The fields are a 16-bit Connection_Handle and four 8-bit settings. Each setting
 * takes its description and readable name from a matching nested info class on the packet's
 * UserFieldsWrapper. UpdateFieldInfoFromPacket fixes the field order. UpdatePacketFromFieldInfo
 * uses the same order to pick the value an index sets, so they must be changed together. Unlike
 * the Command Complete views, no field here throws on edit.
 */
using System;
using SELSATRO.Framework;
namespace SELSATRO.CYNENIA.BT.Packets
{
public class SetTriggeredClockCaptureInfo : PacketInfoBase
{
public SetTriggeredClockCaptureInfo(SetTriggeredClockCapture packet) : base(packet)
{
UpdateFieldInfoFromPacket();
}
public override string Name
{
get
{
return "Set Triggered Clock Capture";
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
SetTriggeredClockCapture packet = (SetTriggeredClockCapture)this.packet;
// Rebuilding from an empty list gives exactly five entries per call. For each 8-bit setting, the
// current value is converted to its named form, so the display follows what the packet holds.
fieldInfoList.Clear();
// Connection_Handle
fieldInfoList.Add(new PacketFieldInfo(
"Connection_Handle",
"Connection Handle to be used to identify a connection.. Range: 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)",
16,
FormatValue(packet.UserFields.ConnectionHandle, 16),
"",
"0000",
"0EFF",
true,
true,
false,
DataEntryMode.Complete));
// Enable
fieldInfoList.Add(new PacketFieldInfo(
"Enable",
SetTriggeredClockCapture.UserFieldsWrapper.EnableInfo.EnableToDescription(),
8,
FormatValue(packet.UserFields.Enable, 8),
SetTriggeredClockCapture.UserFieldsWrapper.EnableInfo.EnableToString(SetTriggeredClockCapture.UserFieldsWrapper.EnableInfo.ValueToEnable(packet.UserFields.Enable)),
"",
"",
true,
false,
false,
DataEntryMode.Complete));
// Which_Clock
fieldInfoList.Add(new PacketFieldInfo(
"Which_Clock",
SetTriggeredClockCapture.UserFieldsWrapper.WhichClockInfo.WhichClockToDescription(),
8,
FormatValue(packet.UserFields.WhichClock, 8),
SetTriggeredClockCapture.UserFieldsWrapper.WhichClockInfo.WhichClockToString(SetTriggeredClockCapture.UserFieldsWrapper.WhichClockInfo.ValueToWhichClock(packet.UserFields.WhichClock)),
"",
"",
true,
false,
false,
DataEntryMode.Complete));
// LPO_Allowed
fieldInfoList.Add(new PacketFieldInfo(
"LPO_Allowed",
SetTriggeredClockCapture.UserFieldsWrapper.LpoAllowedInfo.LpoAllowedToDescription(),
8,
FormatValue(packet.UserFields.LpoAllowed, 8),
SetTriggeredClockCapture.UserFieldsWrapper.LpoAllowedInfo.LpoAllowedToString(SetTriggeredClockCapture.UserFieldsWrapper.LpoAllowedInfo.ValueToLpoAllowed(packet.UserFields.LpoAllowed)),
"",
"",
true,
false,
false,
DataEntryMode.Complete));
// Num_Clock_Captures_To_Filter
fieldInfoList.Add(new PacketFieldInfo(
"Num_Clock_Captures_To_Filter",
SetTriggeredClockCapture.UserFieldsWrapper.NumClockCapturesToFilterInfo.NumClockCapturesToFilterToDescription(),
8,
FormatValue(packet.UserFields.NumClockCapturesToFilter, 8),
SetTriggeredClockCapture.UserFieldsWrapper.NumClockCapturesToFilterInfo.NumClockCapturesToFilterToString(SetTriggeredClockCapture.UserFieldsWrapper.NumClockCapturesToFilterInfo.ValueToNumClockCapturesToFilter(packet.UserFields.NumClockCapturesToFilter)),
"",
"",
true,
false,
false,
DataEntryMode.Complete));
}
public override void UpdatePacketFromFieldInfo(int index, string value)
{
SetTriggeredClockCapture packet = (SetTriggeredClockCapture)this.packet;
// Counting up from -1 gives these positions: 0 Connection_Handle, 1 Enable, 2 Which_Clock, 3
// LPO_Allowed and 4 Num_Clock_Captures_To_Filter. An index outside 0-4 does nothing. Each value is
// read as base-16 text into a 32-bit unsigned number with no width or range check here. So "0F00"
// is accepted for the handle even though it lies outside the displayed 0000-0EFF bounds.
int internalIndex = -1;
// Connection_Handle
if (index == ++internalIndex) packet.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
// Enable
else if (index == ++internalIndex) packet.UserFields.Enable = Convert.ToUInt32(value, 16);
// Which_Clock
else if (index == ++internalIndex) packet.UserFields.WhichClock = Convert.ToUInt32(value, 16);
// LPO_Allowed
else if (index == ++internalIndex) packet.UserFields.LpoAllowed = Convert.ToUInt32(value, 16);
// Num_Clock_Captures_To_Filter
else if (index == ++internalIndex) packet.UserFields.NumClockCapturesToFilter = Convert.ToUInt32(value, 16);
}
}
}
