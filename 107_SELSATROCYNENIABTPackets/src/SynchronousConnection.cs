/*
 * Builds the display rows for nine link-control packets from this Bluetooth HCI packet family, and
 * writes edited hex values back into each packet's UserFields. Each class derives from
 * PacketInfoBase and gives a fixed display name and the "Link Control" group. Its constructor runs
 * UpdateFieldInfoFromPacket, which rebuilds fieldInfoList from the packet.
 * UpdatePacketFromFieldInfo maps a row index back to one packet field by counting positions in the
 * same order the rows were added. An edit changes only the packet; the rows show the new value
 * only after UpdateFieldInfoFromPacket runs again.
 */
using System;
using System.Linq;
using SELSATRO.Framework;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Info for CommandStatusForHciSetupSynchronousConnection.
    /// </summary>
    public class CommandStatusForHciSetupSynchronousConnectionInfo : PacketInfoBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public CommandStatusForHciSetupSynchronousConnectionInfo(CommandStatusForHciSetupSynchronousConnection packet)
            : base(packet) { UpdateFieldInfoFromPacket(); }

        /// <summary>
        /// Name of the packet.
        /// </summary>
        public override string Name { get { return "Command Status For Hci Setup Synchronous Connection"; } }

        /// <summary>
        /// Packet display group.
        /// </summary>
        public override string DisplayGroup { get { return "Link Control"; } }

        /// <summary>
        /// Update the local list of fields.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast throws InvalidCastException if packet is any type other than
            // CommandStatusForHciSetupSynchronousConnection.
            CommandStatusForHciSetupSynchronousConnection tmpPkt = (CommandStatusForHciSetupSynchronousConnection)packet;

            // The list is cleared first, so a repeat call rebuilds the three rows instead of
            // appending a second copy of them.
            fieldInfoList.Clear();

            // Status picks its lookup table by value. 0 uses the command-status table, 1 to 255
            // uses the error-code table, and anything larger gets a plain row with no description
            // or decoded text.
            if (tmpPkt.UserFields.Status == 0u)
            {
                // Only the value 0 reaches this branch, so CommandStatusToString always receives
                // the zero status.
                fieldInfoList.Add(new PacketFieldInfo("Status", CommandStatusInfo.CommandStatusToDescription(), 8, FormatValue(tmpPkt.UserFields.Status, 8, false), CommandStatusInfo.CommandStatusToString(CommandStatusInfo.ValueToCommandStatus(tmpPkt.UserFields.Status)), "", "", true, false, false));
            }
            else if (tmpPkt.UserFields.Status >= 1u && tmpPkt.UserFields.Status <= 255u)
            {
                // For example, a Status of 0x0C (12) lands here and is decoded through
                // ErrorCodeInfo. The upper bound of 255 matches the 8-bit width given for the row.
                fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(tmpPkt.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(tmpPkt.UserFields.Status)), "", "", true, false, false));
            }
            else
            {
                // Status is a uint that UpdatePacketFromFieldInfo can set to any 32-bit value, so
                // a value such as 0x1FF (511) falls through to this undecoded row.
                fieldInfoList.Add(new PacketFieldInfo("Status", "", 8, FormatValue(tmpPkt.UserFields.Status, 8, false), "", "", "", true, false, false));
            }
            // Row order here fixes the indices that UpdatePacketFromFieldInfo expects: Status is
            // 0, Num HCI Command Packets is 1 and Command OpCode is 2.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(tmpPkt.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false));
            // The first flag is false only on this row, and index 2 in UpdatePacketFromFieldInfo
            // throws instead of writing the opcode.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(tmpPkt.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(tmpPkt.UserFields.CommandOpcode)), "", "", false, true, false));
        }

        /// <summary>
        /// Update the packet from a field value.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // This uses the same cast as the read side, so the same type rule applies.
            CommandStatusForHciSetupSynchronousConnection tmpPkt = (CommandStatusForHciSetupSynchronousConnection)packet;

            // i starts at -1 and each ++i in a test moves it to the next row position. The tests
            // therefore compare index with 0, 1, 2 in turn; an index of 2 fails the first two and
            // matches the third.
            int i = -1;
            // The value is parsed as base 16, so "1A" gives 26. A non-hex string throws
            // FormatException, and a value beyond the uint range throws OverflowException. An
            // index past the last branch matches nothing and the packet is left unchanged.
            if (index == ++i) { tmpPkt.UserFields.Status = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { tmpPkt.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
        }
    }

    /// <summary>
    /// Info for SynchronousConnectionCompleteEvent.
    /// </summary>
    public class SynchronousConnectionCompleteEventInfo : PacketInfoBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public SynchronousConnectionCompleteEventInfo(SynchronousConnectionCompleteEvent packet)
            : base(packet) { UpdateFieldInfoFromPacket(); }

        /// <summary>
        /// Name of the packet.
        /// </summary>
        public override string Name { get { return "Synchronous Connection Complete Event"; } }

        /// <summary>
        /// Packet display group.
        /// </summary>
        public override string DisplayGroup { get { return "Link Control"; } }

        /// <summary>
        /// Update the local list of fields.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast throws InvalidCastException unless packet is a
            // SynchronousConnectionCompleteEvent.
            SynchronousConnectionCompleteEvent tmpPkt = (SynchronousConnectionCompleteEvent)packet;

            // Clearing keeps a second call from doubling the nine rows this method adds.
            fieldInfoList.Clear();

            // This event decodes Status through ErrorCodeInfo alone, with no branch on the value,
            // unlike the command-status packets in this file.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(tmpPkt.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(tmpPkt.UserFields.Status)), "", "", true, false, false));
            // Connection Handle is row 1, which matches the second branch of
            // UpdatePacketFromFieldInfo.
            fieldInfoList.Add(new PacketFieldInfo("Connection Handle", "Connection_Handle for which the Link Key has been changed for all devices in the same piconet.", 16, FormatValue(tmpPkt.UserFields.ConnectionHandle, 16, false), "", "", "", true, true, false));
            // BD_ADDR is 48 bits wide, which is too wide for a uint. The write side therefore
            // parses it with Convert.ToUInt64; for example, "001122334455" becomes 0x001122334455.
            fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "BD_ADDR of the other connected device forming the connection", 48, FormatValue(tmpPkt.UserFields.BdAddr, 48, false), "", "", "", true, true, false));
            // Link_Type is decoded through lookup helpers nested in this packet's
            // UserFieldsWrapper rather than a shared table: ValueToLinkType converts the number
            // and LinkTypeToString names it.
            fieldInfoList.Add(new PacketFieldInfo("Link_Type", SynchronousConnectionCompleteEvent.UserFieldsWrapper.LinkTypeInfo.LinkTypeToDescription(), 8, FormatValue(tmpPkt.UserFields.LinkType, 8, false), SynchronousConnectionCompleteEvent.UserFieldsWrapper.LinkTypeInfo.LinkTypeToString(SynchronousConnectionCompleteEvent.UserFieldsWrapper.LinkTypeInfo.ValueToLinkType(tmpPkt.UserFields.LinkType)), "", "", true, true, false));
            // Transmission_Interval and Retransmission_window have empty descriptions and no
            // decoded text, so only the formatted 8-bit value is shown.
            fieldInfoList.Add(new PacketFieldInfo("Transmission_Interval", "", 8, FormatValue(tmpPkt.UserFields.TransmissionInterval, 8, false), "", "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Retransmission_window", "", 8, FormatValue(tmpPkt.UserFields.RetransmissionWindow, 8, false), "", "", "", true, false, false));
            // The Rx and Tx packet lengths are 16-bit rows at indices 6 and 7. Their order must
            // stay the same as the branches that write RxPacketLength and TxPacketLength.
            fieldInfoList.Add(new PacketFieldInfo("Rx_Packet_Length", "", 16, FormatValue(tmpPkt.UserFields.RxPacketLength, 16, false), "", "", "", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Tx_Packet_Length", "", 16, FormatValue(tmpPkt.UserFields.TxPacketLength, 16, false), "", "", "", true, true, false));
            // Air_Mode is the last row (index 8) and is decoded through the nested AirModeInfo
            // helpers in the same way as Link_Type.
            fieldInfoList.Add(new PacketFieldInfo("Air_Mode", SynchronousConnectionCompleteEvent.UserFieldsWrapper.AirModeInfo.AirModeToDescription(), 8, FormatValue(tmpPkt.UserFields.AirMode, 8, false), SynchronousConnectionCompleteEvent.UserFieldsWrapper.AirModeInfo.AirModeToString(SynchronousConnectionCompleteEvent.UserFieldsWrapper.AirModeInfo.ValueToAirMode(tmpPkt.UserFields.AirMode)), "", "", true, true, false));
        }

        /// <summary>
        /// Update the packet from a field value.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // This cast has the same type requirement as the one in UpdateFieldInfoFromPacket.
            SynchronousConnectionCompleteEvent tmpPkt = (SynchronousConnectionCompleteEvent)packet;

            // With nine rows, the counter reaches indices 0 to 8. For example, index 2 writes
            // BdAddr and index 8 writes AirMode.
            int i = -1;
            // Each branch parses the edited text as hex and stores it in the field at the same
            // position as the row. Reordering either list without the other would write a value
            // into the wrong field.
            if (index == ++i) { tmpPkt.UserFields.Status = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { tmpPkt.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { tmpPkt.UserFields.BdAddr = Convert.ToUInt64(value, 16); }
            else if (index == ++i) { tmpPkt.UserFields.LinkType = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { tmpPkt.UserFields.TransmissionInterval = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { tmpPkt.UserFields.RetransmissionWindow = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { tmpPkt.UserFields.RxPacketLength = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { tmpPkt.UserFields.TxPacketLength = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { tmpPkt.UserFields.AirMode = Convert.ToUInt32(value, 16); }
        }
    }

    /// <summary>
    /// Info for SynchronousConnectionChanged.
    /// </summary>
    public class SynchronousConnectionChangedInfo : PacketInfoBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public SynchronousConnectionChangedInfo(SynchronousConnectionChanged packet)
            : base(packet) { UpdateFieldInfoFromPacket(); }

        /// <summary>
        /// Name of the packet.
        /// </summary>
        public override string Name { get { return "Synchronous Connection Changed"; } }

        /// <summary>
        /// Packet display group.
        /// </summary>
        public override string DisplayGroup { get { return "Link Control"; } }

        /// <summary>
        /// Update the local list of fields.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast throws InvalidCastException unless packet is a
            // SynchronousConnectionChanged.
            SynchronousConnectionChanged tmpPkt = (SynchronousConnectionChanged)packet;

            // Because the list is cleared on each call, the six rows always reflect the packet's
            // current values.
            fieldInfoList.Clear();

            // This packet has no BD_ADDR row, so its indices differ from the complete event: here
            // index 2 is Transmission_Interval, not BD_ADDR.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(tmpPkt.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(tmpPkt.UserFields.Status)), "", "", true, false, false));
            // This is the only row in this file that passes non-empty strings ("0000" and "0EFF")
            // in the two positions after the decoded-text argument.
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "Connection_Handle to be used to identify a connection between two BR/EDR Controllers.", 16, FormatValue(tmpPkt.UserFields.ConnectionHandle, 16, false), "", "0000", "0EFF", true, true, false));
            // Transmission_Interval is formatted at 8 bits, but the write side accepts any uint.
            fieldInfoList.Add(new PacketFieldInfo("Transmission_Interval", "Time between two consecutive SCO/eSCO instants measured in slots.", 8, FormatValue(tmpPkt.UserFields.TransmissionInterval, 8, false), "", "", "", true, false, false));
            // The description gives a rule for SCO links, but nothing in this class checks that
            // rule when the value is written.
            fieldInfoList.Add(new PacketFieldInfo("Retransmission_Window", "The size of the retransmission window measured in slots. Must be zero forSCO links.", 8, FormatValue(tmpPkt.UserFields.RetransmissionWindow, 8, false), "", "", "", true, false, false));
            // Rx_Packet_Length is row 4 and Tx_Packet_Length is row 5, which matches the last two
            // branches of UpdatePacketFromFieldInfo.
            fieldInfoList.Add(new PacketFieldInfo("Rx_Packet_Length", "Length in bytes of the SCO/eSCO payload in the receive direction.", 16, FormatValue(tmpPkt.UserFields.RxPacketLength, 16, false), "", "", "", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Tx_Packet_Length", "Length in bytes of the SCO/eSCO payload in the transmit direction.", 16, FormatValue(tmpPkt.UserFields.TxPacketLength, 16, false), "", "", "", true, true, false));
        }

        /// <summary>
        /// Update the packet from a field value.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // This cast has the same type requirement as the read side.
            SynchronousConnectionChanged tmpPkt = (SynchronousConnectionChanged)packet;

            // Six rows map to indices 0 to 5; any other index leaves the packet untouched.
            int i = -1;
            // Each field is parsed from hex text with Convert.ToUInt32, so a string that is empty
            // or not hex throws before any field is changed.
            if (index == ++i) { tmpPkt.UserFields.Status = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { tmpPkt.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { tmpPkt.UserFields.TransmissionInterval = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { tmpPkt.UserFields.RetransmissionWindow = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { tmpPkt.UserFields.RxPacketLength = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { tmpPkt.UserFields.TxPacketLength = Convert.ToUInt32(value, 16); }
        }
    }

    /// <summary>
    /// Info for AcceptSynchronousConnectionRequest.
    /// </summary>
    public class AcceptSynchronousConnectionRequestInfo : PacketInfoBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public AcceptSynchronousConnectionRequestInfo(AcceptSynchronousConnectionRequest packet)
            : base(packet) { UpdateFieldInfoFromPacket(); }

        /// <summary>
        /// Name of the packet.
        /// </summary>
        public override string Name { get { return "Accept Synchronous Connection Request"; } }

        /// <summary>
        /// Packet display group.
        /// </summary>
        public override string DisplayGroup { get { return "Link Control"; } }

        /// <summary>
        /// Update the local list of fields.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast throws InvalidCastException unless packet is an
            // AcceptSynchronousConnectionRequest.
            AcceptSynchronousConnectionRequest tmpPkt = (AcceptSynchronousConnectionRequest)packet;

            // The list is emptied first so the seven rows below are the whole list after each
            // call.
            fieldInfoList.Clear();

            // BD_ADDR is row 0 and is written back through Convert.ToUInt64 because of its 48-bit
            // width.
            fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "BD_ADDR of the device requesting the connection.", 48, FormatValue(tmpPkt.UserFields.BdAddr, 48, false), "", "", "", true, true, false));
            // Transmit_Bandwidth is a 32-bit row, which fits the uint it is parsed into. Its text
            // comes from the TransmitBandwidthInfo helpers nested in this packet's
            // UserFieldsWrapper.
            fieldInfoList.Add(new PacketFieldInfo("Transmit_Bandwidth", AcceptSynchronousConnectionRequest.UserFieldsWrapper.TransmitBandwidthInfo.TransmitBandwidthToDescription(), 32, FormatValue(tmpPkt.UserFields.TransmitBandwidth, 32, false), AcceptSynchronousConnectionRequest.UserFieldsWrapper.TransmitBandwidthInfo.TransmitBandwidthToString(AcceptSynchronousConnectionRequest.UserFieldsWrapper.TransmitBandwidthInfo.ValueToTransmitBandwidth(tmpPkt.UserFields.TransmitBandwidth)), "", "", true, true, false));
            // Receive_Bandwidth uses its own nested helper class, with the same 32-bit width and
            // the same decode pattern as Transmit_Bandwidth.
            fieldInfoList.Add(new PacketFieldInfo("Receive_Bandwidth", AcceptSynchronousConnectionRequest.UserFieldsWrapper.ReceiveBandwidthInfo.ReceiveBandwidthToDescription(), 32, FormatValue(tmpPkt.UserFields.ReceiveBandwidth, 32, false), AcceptSynchronousConnectionRequest.UserFieldsWrapper.ReceiveBandwidthInfo.ReceiveBandwidthToString(AcceptSynchronousConnectionRequest.UserFieldsWrapper.ReceiveBandwidthInfo.ValueToReceiveBandwidth(tmpPkt.UserFields.ReceiveBandwidth)), "", "", true, true, false));
            // Max_Latency has no description and no decoded text, so it appears as its raw 16-bit
            // value.
            fieldInfoList.Add(new PacketFieldInfo("Max_Latency", "", 16, FormatValue(tmpPkt.UserFields.MaxLatency, 16, false), "", "", "", true, true, false));
            // Voice_Setting shows only its formatted 16-bit value and a fixed description; no
            // lookup table decodes it.
            fieldInfoList.Add(new PacketFieldInfo("Voice_Setting", "See VOICE SETTING parameter in BT specification document.", 16, FormatValue(tmpPkt.UserFields.VoiceSetting, 16, false), "", "", "", true, true, false));
            // Retransmission_Effort is decoded through nested helpers. Unlike most rows in this
            // class, its second flag is false.
            fieldInfoList.Add(new PacketFieldInfo("Retransmission_Effort", AcceptSynchronousConnectionRequest.UserFieldsWrapper.RetransmissionEffortInfo.RetransmissionEffortToDescription(), 8, FormatValue(tmpPkt.UserFields.RetransmissionEffort, 8, false), AcceptSynchronousConnectionRequest.UserFieldsWrapper.RetransmissionEffortInfo.RetransmissionEffortToString(AcceptSynchronousConnectionRequest.UserFieldsWrapper.RetransmissionEffortInfo.ValueToRetransmissionEffort(tmpPkt.UserFields.RetransmissionEffort)), "", "", true, false, false));
            // Packet_Type is decoded through EnhancedSynchronousPacketTypeInfo, which sits outside
            // this packet's wrapper and so can serve other packets too.
            fieldInfoList.Add(new PacketFieldInfo("Packet_Type", EnhancedSynchronousPacketTypeInfo.EnhancedSynchronousPacketTypeToDescription(), 16, FormatValue(tmpPkt.UserFields.PacketType, 16, false), EnhancedSynchronousPacketTypeInfo.EnhancedSynchronousPacketTypeToString(EnhancedSynchronousPacketTypeInfo.ValueToEnhancedSynchronousPacketType(tmpPkt.UserFields.PacketType)), "", "", true, true, false));
        }

        /// <summary>
        /// Update the packet from a field value.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // This cast has the same type requirement as the read side.
            AcceptSynchronousConnectionRequest tmpPkt = (AcceptSynchronousConnectionRequest)packet;

            // The seven branches below follow the row order above, from BdAddr at index 0 to
            // PacketType at index 6.
            int i = -1;
            // Only BdAddr uses a 64-bit parse; every other field in this packet is parsed with
            // Convert.ToUInt32.
            if (index == ++i) { tmpPkt.UserFields.BdAddr = Convert.ToUInt64(value, 16); }
            else if (index == ++i) { tmpPkt.UserFields.TransmitBandwidth = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { tmpPkt.UserFields.ReceiveBandwidth = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { tmpPkt.UserFields.MaxLatency = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { tmpPkt.UserFields.VoiceSetting = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { tmpPkt.UserFields.RetransmissionEffort = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { tmpPkt.UserFields.PacketType = Convert.ToUInt32(value, 16); }
        }
    }

    /// <summary>
    /// Info for CommandStatusForAcceptSynchronousConnectionRequest.
    /// </summary>
    public class CommandStatusForAcceptSynchronousConnectionRequestInfo : PacketInfoBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public CommandStatusForAcceptSynchronousConnectionRequestInfo(CommandStatusForAcceptSynchronousConnectionRequest packet)
            : base(packet) { UpdateFieldInfoFromPacket(); }

        /// <summary>
        /// Name of the packet.
        /// </summary>
        public override string Name { get { return "Command Status For Accept Synchronous Connection Request"; } }

        /// <summary>
        /// Packet display group.
        /// </summary>
        public override string DisplayGroup { get { return "Link Control"; } }

        /// <summary>
        /// Update the local list of fields.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast throws InvalidCastException unless packet is a
            // CommandStatusForAcceptSynchronousConnectionRequest.
            CommandStatusForAcceptSynchronousConnectionRequest tmpPkt = (CommandStatusForAcceptSynchronousConnectionRequest)packet;

            // As in the other command-status classes, clearing first keeps the list at exactly
            // three rows.
            fieldInfoList.Clear();

            // The status row's tables depend on the value: 0 goes to the command-status table, 1
            // to 255 to the error-code table, and larger values to an undecoded row.
            if (tmpPkt.UserFields.Status == 0u)
            {
                // Only the zero status reaches this branch.
                fieldInfoList.Add(new PacketFieldInfo("Status", CommandStatusInfo.CommandStatusToDescription(), 8, FormatValue(tmpPkt.UserFields.Status, 8, false), CommandStatusInfo.CommandStatusToString(CommandStatusInfo.ValueToCommandStatus(tmpPkt.UserFields.Status)), "", "", true, false, false));
            }
            else if (tmpPkt.UserFields.Status >= 1u && tmpPkt.UserFields.Status <= 255u)
            {
                // For example, a Status of 5 falls in the 1 to 255 range and is named from
                // ErrorCodeInfo.
                fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(tmpPkt.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(tmpPkt.UserFields.Status)), "", "", true, false, false));
            }
            else
            {
                // A value above 255 can get here only after a 32-bit write through
                // UpdatePacketFromFieldInfo; it is shown without decoding.
                fieldInfoList.Add(new PacketFieldInfo("Status", "", 8, FormatValue(tmpPkt.UserFields.Status, 8, false), "", "", "", true, false, false));
            }
            // Num HCI Command Packets is fixed at index 1 for the write side.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(tmpPkt.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false));
            // This row at index 2 is the one whose edit throws in UpdatePacketFromFieldInfo, and
            // it is the only row here with a false first flag.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(tmpPkt.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(tmpPkt.UserFields.CommandOpcode)), "", "", false, true, false));
        }

        /// <summary>
        /// Update the packet from a field value.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // This cast has the same type requirement as the read side.
            CommandStatusForAcceptSynchronousConnectionRequest tmpPkt = (CommandStatusForAcceptSynchronousConnectionRequest)packet;

            // The counter compares index with 0, 1 and 2 in turn, in the same order as the three
            // rows.
            int i = -1;
            // Indices 0 and 1 parse hex into Status and NumHciCommandPackets. Index 2 throws a
            // plain Exception, so a caller editing the opcode row must expect that exception.
            if (index == ++i) { tmpPkt.UserFields.Status = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { tmpPkt.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
        }
    }

    /// <summary>
    /// Info for RejectSynchronousConnectionRequest.
    /// </summary>
    public class RejectSynchronousConnectionRequestInfo : PacketInfoBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public RejectSynchronousConnectionRequestInfo(RejectSynchronousConnectionRequest packet)
            : base(packet) { UpdateFieldInfoFromPacket(); }

        /// <summary>
        /// Name of the packet.
        /// </summary>
        public override string Name { get { return "Reject Synchronous Connection Request"; } }

        /// <summary>
        /// Packet display group.
        /// </summary>
        public override string DisplayGroup { get { return "Link Control"; } }

        /// <summary>
        /// Update the local list of fields.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast throws InvalidCastException unless packet is a
            // RejectSynchronousConnectionRequest.
            RejectSynchronousConnectionRequest tmpPkt = (RejectSynchronousConnectionRequest)packet;

            // Clearing first leaves exactly two rows after each rebuild.
            fieldInfoList.Clear();

            // BD_ADDR is row 0 and is written back with a 64-bit parse.
            fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "BD_ADDR of the device requesting the connection.", 48, FormatValue(tmpPkt.UserFields.BdAddr, 48, false), "", "", "", true, true, false));
            // Reason is shown at 32 bits and decoded through the ReasonInfo helpers nested in this
            // packet's wrapper.
            fieldInfoList.Add(new PacketFieldInfo("Reason", RejectSynchronousConnectionRequest.UserFieldsWrapper.ReasonInfo.ReasonToDescription(), 32, FormatValue(tmpPkt.UserFields.Reason, 32, false), RejectSynchronousConnectionRequest.UserFieldsWrapper.ReasonInfo.ReasonToString(RejectSynchronousConnectionRequest.UserFieldsWrapper.ReasonInfo.ValueToReason(tmpPkt.UserFields.Reason)), "", "", true, true, false));
        }

        /// <summary>
        /// Update the packet from a field value.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // This cast has the same type requirement as the read side.
            RejectSynchronousConnectionRequest tmpPkt = (RejectSynchronousConnectionRequest)packet;

            // Only indices 0 and 1 match a branch; any other index writes nothing.
            int i = -1;
            // BdAddr is parsed with Convert.ToUInt64 and Reason with Convert.ToUInt32, both from
            // hex text.
            if (index == ++i) { tmpPkt.UserFields.BdAddr = Convert.ToUInt64(value, 16); }
            else if (index == ++i) { tmpPkt.UserFields.Reason = Convert.ToUInt32(value, 16); }
        }
    }

    /// <summary>
    /// Info for CommandStatusForRejectSynchronousConnectionRequest.
    /// </summary>
    public class CommandStatusForRejectSynchronousConnectionRequestInfo : PacketInfoBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public CommandStatusForRejectSynchronousConnectionRequestInfo(CommandStatusForRejectSynchronousConnectionRequest packet)
            : base(packet) { UpdateFieldInfoFromPacket(); }

        /// <summary>
        /// Name of the packet.
        /// </summary>
        public override string Name { get { return "Command Status For Reject Synchronous Connection Request"; } }

        /// <summary>
        /// Packet display group.
        /// </summary>
        public override string DisplayGroup { get { return "Link Control"; } }

        /// <summary>
        /// Update the local list of fields.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast throws InvalidCastException unless packet is a
            // CommandStatusForRejectSynchronousConnectionRequest.
            CommandStatusForRejectSynchronousConnectionRequest tmpPkt = (CommandStatusForRejectSynchronousConnectionRequest)packet;

            // Clearing first keeps a rebuild from leaving old status rows behind.
            fieldInfoList.Clear();

            // The three-way Status branch has the same ranges as in the other command-status
            // classes: 0, then 1 to 255, then anything larger.
            if (tmpPkt.UserFields.Status == 0u)
            {
                // A zero status is named from the command-status table.
                fieldInfoList.Add(new PacketFieldInfo("Status", CommandStatusInfo.CommandStatusToDescription(), 8, FormatValue(tmpPkt.UserFields.Status, 8, false), CommandStatusInfo.CommandStatusToString(CommandStatusInfo.ValueToCommandStatus(tmpPkt.UserFields.Status)), "", "", true, false, false));
            }
            else if (tmpPkt.UserFields.Status >= 1u && tmpPkt.UserFields.Status <= 255u)
            {
                // Nonzero statuses up to 255 are named from the error-code table; for example,
                // 0x12 (18) is looked up there.
                fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(tmpPkt.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(tmpPkt.UserFields.Status)), "", "", true, false, false));
            }
            else
            {
                // Larger values get the formatted number only, with empty description and decoded
                // text.
                fieldInfoList.Add(new PacketFieldInfo("Status", "", 8, FormatValue(tmpPkt.UserFields.Status, 8, false), "", "", "", true, false, false));
            }
            // This row sits at index 1, which the write side maps to NumHciCommandPackets.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(tmpPkt.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false));
            // Command OpCode is shown read-only here: its first flag is false, and editing index 2
            // throws.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(tmpPkt.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(tmpPkt.UserFields.CommandOpcode)), "", "", false, true, false));
        }

        /// <summary>
        /// Update the packet from a field value.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // This cast has the same type requirement as the read side.
            CommandStatusForRejectSynchronousConnectionRequest tmpPkt = (CommandStatusForRejectSynchronousConnectionRequest)packet;

            // The indices match the row order: 0 is Status, 1 is NumHciCommandPackets and 2 is the
            // opcode.
            int i = -1;
            // Status is parsed as hex into a uint, so the write itself accepts values above 255;
            // the read side then shows those values in the undecoded row.
            if (index == ++i) { tmpPkt.UserFields.Status = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { tmpPkt.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
        }
    }

    /// <summary>
    /// Info for IoCapabilityRequest.
    /// </summary>
    public class IoCapabilityRequestInfo : PacketInfoBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public IoCapabilityRequestInfo(IoCapabilityRequest packet)
            : base(packet) { UpdateFieldInfoFromPacket(); }

        /// <summary>
        /// Name of the packet.
        /// </summary>
        public override string Name { get { return "Io Capability Request"; } }

        /// <summary>
        /// Packet display group.
        /// </summary>
        public override string DisplayGroup { get { return "Link Control"; } }

        /// <summary>
        /// Update the local list of fields.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast throws InvalidCastException unless packet is an IoCapabilityRequest.
            IoCapabilityRequest tmpPkt = (IoCapabilityRequest)packet;

            // Clearing first leaves a single row after each rebuild.
            fieldInfoList.Clear();

            // BD_ADDR is the only row, so index 0 is the only index the write side handles.
            fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "BD_ADDR of remote device involved in simple pairing process", 48, FormatValue(tmpPkt.UserFields.BdAddr, 48, false), "", "", "", true, true, false));
        }

        /// <summary>
        /// Update the packet from a field value.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // This cast has the same type requirement as the read side.
            IoCapabilityRequest tmpPkt = (IoCapabilityRequest)packet;

            // With one row, the counter reaches only 0.
            int i = -1;
            // The 48-bit address is parsed with Convert.ToUInt64; any index other than 0 leaves
            // the packet unchanged.
            if (index == ++i) { tmpPkt.UserFields.BdAddr = Convert.ToUInt64(value, 16); }
        }
    }

    /// <summary>
    /// Info for IoCapabilityRequestReply.
    /// </summary>
    public class IoCapabilityRequestReplyInfo : PacketInfoBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public IoCapabilityRequestReplyInfo(IoCapabilityRequestReply packet)
            : base(packet) { UpdateFieldInfoFromPacket(); }

        /// <summary>
        /// Name of the packet.
        /// </summary>
        public override string Name { get { return "Io Capability Request Reply"; } }

        /// <summary>
        /// Packet display group.
        /// </summary>
        public override string DisplayGroup { get { return "Link Control"; } }

        /// <summary>
        /// Update the local list of fields.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast throws InvalidCastException unless packet is an IoCapabilityRequestReply.
            IoCapabilityRequestReply tmpPkt = (IoCapabilityRequestReply)packet;

            // Clearing first keeps the list at exactly four rows.
            fieldInfoList.Clear();

            // BD_ADDR is row 0 and is written back with a 64-bit parse.
            fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "BD_ADDR of remote device involved in simple pairing process.", 48, FormatValue(tmpPkt.UserFields.BdAddr, 48, false), "", "", "", true, true, false));
            // IO_Capability is decoded through the shared IoCapabilityInfo table, not a helper
            // nested in this packet.
            fieldInfoList.Add(new PacketFieldInfo("IO_Capability", IoCapabilityInfo.IoCapabilityToDescription(), 8, FormatValue(tmpPkt.UserFields.IoCapability, 8, false), IoCapabilityInfo.IoCapabilityToString(IoCapabilityInfo.ValueToIoCapability(tmpPkt.UserFields.IoCapability)), "", "", true, false, false));
            // OOB_Data_Present uses helpers nested in this packet's UserFieldsWrapper:
            // ValueToOobDataPresent converts the number and OobDataPresentToString names it.
            fieldInfoList.Add(new PacketFieldInfo("OOB_Data_Present", IoCapabilityRequestReply.UserFieldsWrapper.OobDataPresentInfo.OobDataPresentToDescription(), 8, FormatValue(tmpPkt.UserFields.OobDataPresent, 8, false), IoCapabilityRequestReply.UserFieldsWrapper.OobDataPresentInfo.OobDataPresentToString(IoCapabilityRequestReply.UserFieldsWrapper.OobDataPresentInfo.ValueToOobDataPresent(tmpPkt.UserFields.OobDataPresent)), "", "", true, false, false));
            // Authentication_Requirements is the last row (index 3) and is decoded through the
            // shared AuthenticationRequirementsInfo table.
            fieldInfoList.Add(new PacketFieldInfo("Authentication_Requirements", AuthenticationRequirementsInfo.AuthenticationRequirementsToDescription(), 8, FormatValue(tmpPkt.UserFields.AuthenticationRequirements, 8, false), AuthenticationRequirementsInfo.AuthenticationRequirementsToString(AuthenticationRequirementsInfo.ValueToAuthenticationRequirements(tmpPkt.UserFields.AuthenticationRequirements)), "", "", true, false, false));
        }

        /// <summary>
        /// Update the packet from a field value.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            // This cast has the same type requirement as the read side.
            IoCapabilityRequestReply tmpPkt = (IoCapabilityRequestReply)packet;

            // Four branches cover indices 0 to 3, in the same order as the rows above.
            int i = -1;
            // BdAddr takes a 64-bit parse, and the three 8-bit fields after it are parsed into
            // uints, so a value such as "1FF" is stored even though the row is 8 bits wide.
            if (index == ++i) { tmpPkt.UserFields.BdAddr = Convert.ToUInt64(value, 16); }
            else if (index == ++i) { tmpPkt.UserFields.IoCapability = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { tmpPkt.UserFields.OobDataPresent = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { tmpPkt.UserFields.AuthenticationRequirements = Convert.ToUInt32(value, 16); }
        }
    }
}
