/*
 * Shows a Command Complete event for reading local AMP information as thirteen named fields, and
 * writes edited hex text back into the packet. UpdateFieldInfoFromPacket sets both the display
 * order and each field's bit width. UpdatePacketFromFieldInfo finds the packet value to set by
 * counting through that same order. Adding, removing or moving a field in one method without the
 * other makes later indexes write the wrong value. Every value is a single number here. None is a
 * byte list, so each edit is a single base-16 parse.
 */
using System;
using SELSATRO.Framework;
namespace SELSATRO.CYNENIA.BT.Packets
{
public class CommandCompleteForReadLocalAmpInfoInfo : PacketInfoBase
{
public CommandCompleteForReadLocalAmpInfoInfo(CommandCompleteForReadLocalAmpInfo packet) : base(packet)
{
// Fills the field list at once, so it reflects the packet from the first read.
UpdateFieldInfoFromPacket();
}
public override string Name
{
get
{
return "Command Complete For Read Local Amp Info";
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
CommandCompleteForReadLocalAmpInfo packet = (CommandCompleteForReadLocalAmpInfo)this.packet;
// Starting from an empty list means each call yields exactly thirteen entries. The widths follow
// the packet layout. Total_Bandwidth, Max_Guaranteed_Bandwidth, Min_Latency and both flush
// timeouts are 32 bits. Max_PDU_Size, PAL_Capabilities and Max_AMP_ASSOC_Length are 16 bits. The
// status and type fields are 8 bits. Only Command OpCode and Status also carry a readable name,
// looked up from the numeric value.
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
// AMP_Status
fieldInfoList.Add(new PacketFieldInfo(
"AMP_Status",
"",
8,
FormatValue(packet.UserFields.AmpStatus, 8),
"",
"",
"",
true,
false,
false,
DataEntryMode.Complete));
// Total_Bandwidth
fieldInfoList.Add(new PacketFieldInfo(
"Total_Bandwidth",
"An upper bound on the total data rate that can be achieved by the AMP over HCI. It accounts for the total bandwidth provided by the HCI transport. No sustained combination of transmit and receive operations shall exceed this value. This can be used to help in AMP selection and admission control. Expressed in kbps.",
32,
FormatValue(packet.UserFields.TotalBandwidth, 32),
"",
"",
"",
true,
true,
false,
DataEntryMode.Complete));
// Max_Guaranteed_Bandwidth
fieldInfoList.Add(new PacketFieldInfo(
"Max_Guaranteed_Bandwidth",
"An upper bound on the maximum data the AMP can guarantee for a single logical link over HCI. Any request made by an application above this threshold would be rejected. It accounts for any bandwidth limitations of the HCI transport. No sustained combination of transmit and receive operations shall exceed this value. This can be used to help in AMP selection and admission control. Expressed in kbps.",
32,
FormatValue(packet.UserFields.MaxGuaranteedBandwidth, 32),
"",
"",
"",
true,
true,
false,
DataEntryMode.Complete));
// Min_Latency
fieldInfoList.Add(new PacketFieldInfo(
"Min_Latency",
"A lower bound on the latency in microseconds that the AMP can guarantee for a logical channel. It accounts for the minimum latency of the HCI transport. This can be used to help in AMP selection and admission control.",
32,
FormatValue(packet.UserFields.MinLatency, 32),
"",
"",
"",
true,
true,
false,
DataEntryMode.Complete));
// Max_PDU_Size
fieldInfoList.Add(new PacketFieldInfo(
"Max_PDU_Size",
"An upper bound on the size of L2CAP PDU which may be provided for transmission or reception on this AMP. The Host shall not require the AMP to transport L2CAP PDUs larger than this value. Expressed in octets. The Maximum PDU Size parameter described in (BT Specification, RETRANSMISSION AND FLOW CONTROL OPTION Section) for any connection over this AMP should not exceed this value.",
16,
FormatValue(packet.UserFields.MaxPduSize, 16),
"",
"",
"",
true,
true,
false,
DataEntryMode.Complete));
// Controller_Type
fieldInfoList.Add(new PacketFieldInfo(
"Controller_Type",
"See Bluetooth Assigned Numbers.",
8,
FormatValue(packet.UserFields.ControllerType, 8),
"",
"",
"",
true,
false,
false,
DataEntryMode.Complete));
// PAL_Capabilities
fieldInfoList.Add(new PacketFieldInfo(
"PAL_Capabilities",
"Bit 0: (Service Type = Guaranteed) is supported by PAL = 1. Bits 15-1: Reserved (shall be set to 0). See BT Specification, EXTENDED FLOW SPECIFICATION OPTION Section.",
16,
FormatValue(packet.UserFields.PalCapabilities, 16),
"",
"",
"",
true,
true,
false,
DataEntryMode.Complete));
// Max_AMP_ASSOC_Length
fieldInfoList.Add(new PacketFieldInfo(
"Max_AMP_ASSOC_Length",
"AMP_ASSOC maximum length for this local AMP Controller. For use with Read and Write AMP_ASSOC commands. This value is sent to the remote AMP Manager in the AMP Get Info Response (See BT Specifiction, AMP GET INFO RESPONSE (CODE 0X07) Section).",
16,
FormatValue(packet.UserFields.MaxAmpAssocLength, 16),
"",
"",
"",
true,
true,
false,
DataEntryMode.Complete));
// Max_Flush_Timeout
fieldInfoList.Add(new PacketFieldInfo(
"Max_Flush_Timeout",
"Maximum time period, in microseconds, which the AMP device uses to attempt to transmit a frame on a Guaranteed Logical Link. If the Controller is configured to retry frames for an unbounded time (i.e. there is no flushing at all), then it shall set this value to 0xFFFFFFFF.",
32,
FormatValue(packet.UserFields.MaxFlushTimeout, 32),
"",
"",
"",
true,
true,
false,
DataEntryMode.Complete));
// Best_Effort_Flush_Timeout
fieldInfoList.Add(new PacketFieldInfo(
"Best_Effort_Flush_Timeout",
"The typical time period, in microseconds, which the AMP device may use to attempt to transmit a frame on a Best Effort Logical Link. The value shall not exceed the value given in Max_Flush_Timeout. If the Controller is configured to retry frames for an unbounded time (i.e. there is no flushing at all), then it shall set this value to 0xFFFFFFFF.",
32,
FormatValue(packet.UserFields.BestEffortFlushTimeout, 32),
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
CommandCompleteForReadLocalAmpInfo packet = (CommandCompleteForReadLocalAmpInfo)this.packet;
// Incrementing from -1 before each test gives these positions: 0 Num HCI Command Packets, 1
// Command OpCode, 2 Status, 3 AMP_Status, 4 Total_Bandwidth, 5 Max_Guaranteed_Bandwidth, 6
// Min_Latency, 7 Max_PDU_Size, 8 Controller_Type, 9 PAL_Capabilities, 10 Max_AMP_ASSOC_Length, 11
// Max_Flush_Timeout and 12 Best_Effort_Flush_Timeout. An index past 12 changes nothing, and index
// 1 always throws. Every value is parsed as a 32-bit unsigned number whatever its shown width, and
// this method does no width check. For example, "FFFFFFFF" at index 11 stores 4294967295. Text
// with non-hex characters or over eight digits makes Convert throw.
int internalIndex = -1;
// Num HCI Command Packets
if (index == ++internalIndex) packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
// Command OpCode
else if (index == ++internalIndex) throw new Exception("Tried to set non-settable field CommandOpcode");
// Status
else if (index == ++internalIndex) packet.UserFields.Status = Convert.ToUInt32(value, 16);
// AMP_Status
else if (index == ++internalIndex) packet.UserFields.AmpStatus = Convert.ToUInt32(value, 16);
// Total_Bandwidth
else if (index == ++internalIndex) packet.UserFields.TotalBandwidth = Convert.ToUInt32(value, 16);
// Max_Guaranteed_Bandwidth
else if (index == ++internalIndex) packet.UserFields.MaxGuaranteedBandwidth = Convert.ToUInt32(value, 16);
// Min_Latency
else if (index == ++internalIndex) packet.UserFields.MinLatency = Convert.ToUInt32(value, 16);
// Max_PDU_Size
else if (index == ++internalIndex) packet.UserFields.MaxPduSize = Convert.ToUInt32(value, 16);
// Controller_Type
else if (index == ++internalIndex) packet.UserFields.ControllerType = Convert.ToUInt32(value, 16);
// PAL_Capabilities
else if (index == ++internalIndex) packet.UserFields.PalCapabilities = Convert.ToUInt32(value, 16);
// Max_AMP_ASSOC_Length
else if (index == ++internalIndex) packet.UserFields.MaxAmpAssocLength = Convert.ToUInt32(value, 16);
// Max_Flush_Timeout
else if (index == ++internalIndex) packet.UserFields.MaxFlushTimeout = Convert.ToUInt32(value, 16);
// Best_Effort_Flush_Timeout
else if (index == ++internalIndex) packet.UserFields.BestEffortFlushTimeout = Convert.ToUInt32(value, 16);
}
}
}
