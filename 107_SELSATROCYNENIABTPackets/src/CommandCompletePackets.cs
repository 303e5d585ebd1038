/*
 * Adapts Bluetooth LE controller HCI packets to editable lists of field descriptors. The packets
 * covered are ISO data path setup and removal, the ISO transmit, receive, counter and end tests,
 * the peer sleep clock accuracy event, and the matching Command Complete events. Each class wraps
 * one packet type, and its constructor fills the inherited fieldInfoList from the packet's
 * UserFields with a name, description, bit width, hex-formatted value and, for coded fields,
 * decoded text from a lookup helper. Edits flow back through UpdatePacketFromFieldInfo, which
 * parses a hex string into the UserFields member at the same list position, so the order of the
 * Add calls and of the if/else chain must stay aligned. Writing a field does not rebuild the list,
 * so UpdateFieldInfoFromPacket must run again before the displayed values follow.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    using System;
    using SELSATRO.Framework;

    /// <summary>
    /// Describes the peer sleep clock accuracy completion event as four fields, in this order:
    /// subevent code, status, connection handle and SCA; the subevent code is shown but cannot be
    /// edited.
    /// </summary>
    public class LeRequestPeerScaCompleteInfo : PacketInfoBase
    {
        /// <summary>
        /// The field list is built here, so a new instance can be displayed without a separate
        /// refresh call.
        /// </summary>
        public LeRequestPeerScaCompleteInfo(LeRequestPeerScaComplete packet)
          : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// Fixed label for this packet type; each class in this file returns its own.
        /// </summary>
        public override string Name
        {
            get { return "Le Request Peer Sca Complete"; }
        }

        /// <summary>
        /// Every class in this file returns the same group text, so they are all listed together.
        /// </summary>
        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }
        /// <summary>
        /// Rebuilds the four descriptors from the current UserFields values. The position of each
        /// Add is the index that UpdatePacketFromFieldInfo uses to write that field back.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast throws InvalidCastException if packet holds any other type; the constructor
            // only accepts LeRequestPeerScaComplete.
            var packetAsLeRequestPeerScaComplete = (LeRequestPeerScaComplete)packet;

            // Clearing first makes repeated calls replace the list instead of appending a second
            // set of four entries.
            fieldInfoList.Clear();
            // Marked settable: false, which matches the exception the setter raises for position
            // 0.
            fieldInfoList.Add(new PacketFieldInfo("Subevent_Code",
                "Subevent Code for LE_Request_Peer_SCA_Complete event.",
                8,
                FormatValue(packetAsLeRequestPeerScaComplete.UserFields.SubeventCode, 8, false),
                "", "", "",
                settable: false, littleEndianTransport: false));
            // Status takes its long description from ErrorCodeInfo. Its short text comes from
            // mapping the raw value to an error code and then to a string, so an unmapped value
            // shows whatever those helpers return for it.
            fieldInfoList.Add(new PacketFieldInfo("Status",
                ErrorCodeInfo.ErrorCodeToDescription(),
                8,
                FormatValue(packetAsLeRequestPeerScaComplete.UserFields.Status, 8, false),
                ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetAsLeRequestPeerScaComplete.UserFields.Status))));
            // The 16-bit handle carries the hex strings 0000 and 0EFF. 0EFF is 3839 in decimal,
            // and four hex digits fill the 16-bit width.
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle",
                "Connection Handle is the handle of the ACL connection.",
                16,
                FormatValue(packetAsLeRequestPeerScaComplete.UserFields.ConnectionHandle, 16, false),
                "", "0000", "0EFF", settable: true, littleEndianTransport: true));
            // The SCA description puts a fixed line and two CRLF pairs in front of the
            // ClockAccuracyInfo text. The decoded text uses the same value-to-enum-to-string chain
            // as Status.
            fieldInfoList.Add(new PacketFieldInfo("SCA",
                "Sleep clock accuracy.\r\n\r\n" + ClockAccuracyInfo.ClockAccuracyToDescription(),
                8,
                FormatValue(packetAsLeRequestPeerScaComplete.UserFields.Sca, 8, false),
                ClockAccuracyInfo.ClockAccuracyToString(ClockAccuracyInfo.ValueToClockAccuracy(packetAsLeRequestPeerScaComplete.UserFields.Sca))));
        }

        /// <summary>
        /// Writes one edited hex string back into UserFields, where index is the field's list
        /// position. An index past the last field matches no branch and changes nothing. Only the
        /// packet changes here; the displayed list keeps the old text until
        /// UpdateFieldInfoFromPacket runs again.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            var packetAsLeRequestPeerScaComplete = (LeRequestPeerScaComplete)packet;
            // Starting at -1 lets each ++fieldIndex test the next position (0, 1, 2, 3) in the
            // order of the Add calls. For example, index 2 fails two tests and sets
            // ConnectionHandle on the third. Convert.ToUInt32 with base 16 throws FormatException
            // on non-hex text and OverflowException above FFFFFFFF. Nothing here checks the value
            // against the field's bit width.
            int fieldIndex = -1;

            // Position 0 is SubeventCode; editing it is refused with an exception, even though its
            // field info is built with littleEndianTransport: false.
            if (index == ++fieldIndex)
                throw new Exception("Tried to set non-settable field SubeventCode");
            else if (index == ++fieldIndex)
                packetAsLeRequestPeerScaComplete.UserFields.Status = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex)
                packetAsLeRequestPeerScaComplete.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex)
                packetAsLeRequestPeerScaComplete.UserFields.Sca = Convert.ToUInt32(value, 16);
        }
    }



    /// <summary>
    /// Describes the ISO data path setup command with seven fields. The last field is a
    /// variable-length list of codec configuration bytes whose displayed width follows the list's
    /// current size.
    /// </summary>
    public class LeSetupIsoDataPathInfo : PacketInfoBase
    {
        public LeSetupIsoDataPathInfo(LeSetupIsoDataPath packet)
          : base(packet)
        {
            // Same immediate build as the other classes, so the seven entries exist before the
            // first display.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Le Setup Iso Data Path"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }
        /// <summary>
        /// Each descriptor's bit width equals the width passed to FormatValue: 16, 8, 8, 40, 24 and
        /// 8, then eight bits per Codec_CFG entry.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast throws InvalidCastException if packet is not a LeSetupIsoDataPath.
            var packetAsLeSetupIsoDataPath = (LeSetupIsoDataPath)packet;

            fieldInfoList.Clear();
            // This handle has an empty description but the same 0000 and 0EFF strings as every
            // other Connection_Handle in this file.
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle",
                "",
                16,
                FormatValue(packetAsLeSetupIsoDataPath.UserFields.ConnectionHandle, 16, false),
                "", "0000", "0EFF", settable: true, littleEndianTransport: true));
            // Direction decodes through DirectionInfo, mapping the raw value to an enum and then
            // to display text.
            fieldInfoList.Add(new PacketFieldInfo("Data_Path_Direction",
                DirectionInfo.DirectionToDescription(),
                8,
                FormatValue(packetAsLeSetupIsoDataPath.UserFields.DataPathDirection, 8, false),
                DirectionInfo.DirectionToString(DirectionInfo.ValueToDirection(packetAsLeSetupIsoDataPath.UserFields.DataPathDirection))));
            // Path ID decodes the same way through IsoDataPathIdInfo, and its description comes
            // from that helper rather than a literal.
            fieldInfoList.Add(new PacketFieldInfo("Data_Path_ID",
                IsoDataPathIdInfo.IsoDataPathIdToDescription(),
                8,
                FormatValue(packetAsLeSetupIsoDataPath.UserFields.DataPathId, 8, false),
                IsoDataPathIdInfo.IsoDataPathIdToString(IsoDataPathIdInfo.ValueToIsoDataPathId(packetAsLeSetupIsoDataPath.UserFields.DataPathId))));
            // Codec_ID is 40 bits (five bytes), which is why the setter parses it with ToUInt64
            // instead of ToUInt32.
            fieldInfoList.Add(new PacketFieldInfo("Codec_ID",
                "",
                40,
                FormatValue(packetAsLeSetupIsoDataPath.UserFields.CodecId, 40, false),
                "", "", "", settable: true, littleEndianTransport: true));
            // Controller_Delay is 24 bits. Its upper string 3D0900 is 4,000,000 in decimal, and
            // six hex digits fill the 24-bit width.
            fieldInfoList.Add(new PacketFieldInfo("Controller_Delay",
                "",
                24,
                FormatValue(packetAsLeSetupIsoDataPath.UserFields.ControllerDelay, 24, false),
                "", "000000", "3D0900", settable: true, littleEndianTransport: true));
            // Shown from the stored CodecCfgLength value, not from CodecCfgList.Count. It is built
            // with the shorter constructor, which passes no decoded text, limits or flags.
            fieldInfoList.Add(new PacketFieldInfo("Codec_CFG_Length",
                "",
                8,
                FormatValue(packetAsLeSetupIsoDataPath.UserFields.CodecCfgLength, 8, false)));
            // Bit width is the list size times eight, so three entries give 24 bits and an empty
            // list gives 0. The same product goes to FormatValue, so the hex text covers every
            // entry.
            fieldInfoList.Add(new PacketFieldInfo("Codec_CFG",
                "",
                packetAsLeSetupIsoDataPath.UserFields.CodecCfgList.Count * 8,
                FormatValue(packetAsLeSetupIsoDataPath.UserFields.CodecCfgList, packetAsLeSetupIsoDataPath.UserFields.CodecCfgList.Count * 8, false),
                "", "", "", settable: true, littleEndianTransport: true));
        }

        /// <summary>
        /// Indexes 0 to 5 each parse one scalar. Index 6 overwrites the codec configuration bytes
        /// in place without changing the list's size. Any higher index is ignored.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            var packetAsLeSetupIsoDataPath = (LeSetupIsoDataPath)packet;
            // Positions run 0 to 6 in the same order as the Add calls above. Inserting a field in
            // one place and not the other would make edits land in the wrong member.
            int fieldIndex = -1;

            if (index == ++fieldIndex)
                packetAsLeSetupIsoDataPath.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex)
                packetAsLeSetupIsoDataPath.UserFields.DataPathDirection = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex)
                packetAsLeSetupIsoDataPath.UserFields.DataPathId = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex)
                packetAsLeSetupIsoDataPath.UserFields.CodecId = Convert.ToUInt64(value, 16);
            else if (index == ++fieldIndex)
                packetAsLeSetupIsoDataPath.UserFields.ControllerDelay = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex)
                packetAsLeSetupIsoDataPath.UserFields.CodecCfgLength = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex)
            {
                // The helper receives the list size, which is the number of entries the loop may
                // fill. The loop indexes the list directly, so the returned string has to be of
                // even length with at most two hex digits per entry.
                value = AddLeadingZerosAndCheckValueStringLength(value, packetAsLeSetupIsoDataPath.UserFields.CodecCfgList.Count);

                // Each pass consumes two characters. The loop stops when the string is empty, not
                // when the list ends.
                for (int loopIndex = 0; value.Length > 0; loopIndex++)
                {
                    // Worked example: with three entries and the string 01A2FF, the passes write
                    // 0x01 = 1, 0xA2 = 162 and 0xFF = 255 into entries 0, 1 and 2. The first pair
                    // always goes to entry 0.
                    string subStr = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    // A pair that is not hex throws FormatException partway through, and the
                    // entries written before it stay overwritten.
                    packetAsLeSetupIsoDataPath.UserFields.CodecCfgList[loopIndex] = Convert.ToUInt32(subStr, 16);
                }
            }
        }
    }



    /// <summary>
    /// Describes the Command Complete event for the ISO data path setup: command packet count,
    /// opcode, status and connection handle. The opcode is display-only.
    /// </summary>
    public class CommandCompleteForLeSetupIsoDataPathInfo : PacketInfoBase
    {
        public CommandCompleteForLeSetupIsoDataPathInfo(CommandCompleteForLeSetupIsoDataPath packet)
          : base(packet)
        {
            // Builds the four entries at construction, like every class here.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Le Setup Iso Data Path"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }
        /// <summary>
        /// Uses the same four-field layout as the other Command Complete classes in this file; only
        /// the packet type in the cast differs.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast throws InvalidCastException if packet holds a different Command Complete
            // type.
            var packetAsCommandCompleteForLeSetupIsoDataPath = (CommandCompleteForLeSetupIsoDataPath)packet;

            fieldInfoList.Clear();
            // Built with the shorter constructor, so it passes no decoded text, limits or flags.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",
                "",
                8,
                FormatValue(packetAsCommandCompleteForLeSetupIsoDataPath.UserFields.NumHciCommandPackets, 8, false)));
            // Description and decoded name come from CommandOpcodeInfo. The field is marked
            // settable: false with littleEndianTransport: true.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode",
                CommandOpcodeInfo.CommandOpcodeToDescription(),
                16,
                FormatValue(packetAsCommandCompleteForLeSetupIsoDataPath.UserFields.CommandOpcode, 16, false),
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetAsCommandCompleteForLeSetupIsoDataPath.UserFields.CommandOpcode)),
                settable: false, littleEndianTransport: true));
            // Status decoding follows the same ErrorCodeInfo chain used by the sleep clock
            // accuracy event.
            fieldInfoList.Add(new PacketFieldInfo("Status",
                ErrorCodeInfo.ErrorCodeToDescription(),
                8,
                FormatValue(packetAsCommandCompleteForLeSetupIsoDataPath.UserFields.Status, 8, false),
                ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetAsCommandCompleteForLeSetupIsoDataPath.UserFields.Status))));
            // Same 16-bit handle bounds as the command it answers.
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle",
                "",
                16,
                FormatValue(packetAsCommandCompleteForLeSetupIsoDataPath.UserFields.ConnectionHandle, 16, false),
                "", "0000", "0EFF", settable: true, littleEndianTransport: true));
        }

        /// <summary>
        /// Index 1 throws a plain Exception because the opcode cannot be edited. Indexes 0, 2 and 3
        /// parse hex into the packet count, status and handle, and any other index does nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            var packetAsCommandCompleteForLeSetupIsoDataPath = (CommandCompleteForLeSetupIsoDataPath)packet;
            // The -1 start makes the first test compare against position 0, the packet count.
            int fieldIndex = -1;

            if (index == ++fieldIndex)
                packetAsCommandCompleteForLeSetupIsoDataPath.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex)
                throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++fieldIndex)
                packetAsCommandCompleteForLeSetupIsoDataPath.UserFields.Status = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex)
                packetAsCommandCompleteForLeSetupIsoDataPath.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
        }
    }



    /// <summary>
    /// Describes the ISO data path removal command: a connection handle followed by a data path
    /// direction.
    /// </summary>
    public class LeRemoveIsoDataPathInfo : PacketInfoBase
    {
        public LeRemoveIsoDataPathInfo(LeRemoveIsoDataPath packet)
          : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Le Remove Iso Data Path"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }
        /// <summary>
        /// Rebuilds two entries, handle at position 0 and direction at position 1.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            var packetAsLeRemoveIsoDataPath = (LeRemoveIsoDataPath)packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle",
                "",
                16,
                FormatValue(packetAsLeRemoveIsoDataPath.UserFields.ConnectionHandle, 16, false),
                "", "0000", "0EFF", settable: true, littleEndianTransport: true));
            // Direction decodes through DataPathDirectionInfo, which is nested in
            // LeRemoveIsoDataPath.UserFieldsWrapper, rather than through the DirectionInfo helper
            // used by the setup command.
            fieldInfoList.Add(new PacketFieldInfo("Data_Path_Direction",
                LeRemoveIsoDataPath.UserFieldsWrapper.DataPathDirectionInfo.DataPathDirectionToDescription(),
                8,
                FormatValue(packetAsLeRemoveIsoDataPath.UserFields.DataPathDirection, 8, false),
                LeRemoveIsoDataPath.UserFieldsWrapper.DataPathDirectionInfo.DataPathDirectionToString(LeRemoveIsoDataPath.UserFieldsWrapper.DataPathDirectionInfo.ValueToDataPathDirection(packetAsLeRemoveIsoDataPath.UserFields.DataPathDirection))));
        }

        /// <summary>
        /// Index 0 sets the handle and index 1 the direction. The parsed value is stored as given,
        /// with no check against the 8-bit width or the decoded direction set.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            var packetAsLeRemoveIsoDataPath = (LeRemoveIsoDataPath)packet;
            int fieldIndex = -1;

            if (index == ++fieldIndex)
                packetAsLeRemoveIsoDataPath.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex)
                packetAsLeRemoveIsoDataPath.UserFields.DataPathDirection = Convert.ToUInt32(value, 16);
        }
    }



    /// <summary>
    /// Command Complete for the removal command, with the same four-field layout and edit rules as
    /// the one for the setup command.
    /// </summary>
    public class CommandCompleteForLeRemoveIsoDataPathInfo : PacketInfoBase
    {
        public CommandCompleteForLeRemoveIsoDataPathInfo(CommandCompleteForLeRemoveIsoDataPath packet)
          : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Le Remove Iso Data Path"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }
        /// <summary>
        /// Positions 0 to 3 hold packet count, opcode, status and handle, and the setter below
        /// follows the same order.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            var packetAsCommandCompleteForLeRemoveIsoDataPath = (CommandCompleteForLeRemoveIsoDataPath)packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",
                "",
                8,
                FormatValue(packetAsCommandCompleteForLeRemoveIsoDataPath.UserFields.NumHciCommandPackets, 8, false)));
            // Opcode stays display-only here too, and the setter throws for index 1.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode",
                CommandOpcodeInfo.CommandOpcodeToDescription(),
                16,
                FormatValue(packetAsCommandCompleteForLeRemoveIsoDataPath.UserFields.CommandOpcode, 16, false),
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetAsCommandCompleteForLeRemoveIsoDataPath.UserFields.CommandOpcode)),
                settable: false, littleEndianTransport: true));
            fieldInfoList.Add(new PacketFieldInfo("Status",
                ErrorCodeInfo.ErrorCodeToDescription(),
                8,
                FormatValue(packetAsCommandCompleteForLeRemoveIsoDataPath.UserFields.Status, 8, false),
                ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetAsCommandCompleteForLeRemoveIsoDataPath.UserFields.Status))));
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle",
                "",
                16,
                FormatValue(packetAsCommandCompleteForLeRemoveIsoDataPath.UserFields.ConnectionHandle, 16, false),
                "", "0000", "0EFF", settable: true, littleEndianTransport: true));
        }

        /// <summary>
        /// An edit to any index other than 1 writes straight into UserFields. The list is not
        /// refreshed until UpdateFieldInfoFromPacket is called again.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            var packetAsCommandCompleteForLeRemoveIsoDataPath = (CommandCompleteForLeRemoveIsoDataPath)packet;
            int fieldIndex = -1;

            if (index == ++fieldIndex)
                packetAsCommandCompleteForLeRemoveIsoDataPath.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex)
                throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++fieldIndex)
                packetAsCommandCompleteForLeRemoveIsoDataPath.UserFields.Status = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex)
                packetAsCommandCompleteForLeRemoveIsoDataPath.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
        }
    }



    /// <summary>
    /// Describes the ISO transmit test command: a connection handle and a payload type, with the
    /// payload type decoded through IsoPayloadtypeInfo.
    /// </summary>
    public class LeIsoTransmitTestInfo : PacketInfoBase
    {
        public LeIsoTransmitTestInfo(LeIsoTransmitTest packet)
          : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Le Iso Transmit Test"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }
        /// <summary>
        /// Two entries: handle at position 0, payload type at position 1.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            var packetAsLeIsoTransmitTest = (LeIsoTransmitTest)packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle",
                "",
                16,
                FormatValue(packetAsLeIsoTransmitTest.UserFields.ConnectionHandle, 16, false),
                "", "0000", "0EFF", settable: true, littleEndianTransport: true));
            // The displayed name is PayloadType while the UserFields member is Payloadtype; only
            // the list position links the entry to the setter branch.
            fieldInfoList.Add(new PacketFieldInfo("PayloadType",
                IsoPayloadtypeInfo.IsoPayloadtypeToDescription(),
                8,
                FormatValue(packetAsLeIsoTransmitTest.UserFields.Payloadtype, 8, false),
                IsoPayloadtypeInfo.IsoPayloadtypeToString(IsoPayloadtypeInfo.ValueToIsoPayloadtype(packetAsLeIsoTransmitTest.UserFields.Payloadtype))));
        }

        /// <summary>
        /// Both fields are editable. Indexes beyond 1 fall through every test and leave the packet
        /// unchanged.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            var packetAsLeIsoTransmitTest = (LeIsoTransmitTest)packet;
            int fieldIndex = -1;

            if (index == ++fieldIndex)
                packetAsLeIsoTransmitTest.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex)
                packetAsLeIsoTransmitTest.UserFields.Payloadtype = Convert.ToUInt32(value, 16);
        }
    }



    /// <summary>
    /// Command Complete for the transmit test, using the shared four-field layout with a
    /// non-editable opcode.
    /// </summary>
    public class CommandCompleteForLeIsoTransmitTestInfo : PacketInfoBase
    {
        public CommandCompleteForLeIsoTransmitTestInfo(CommandCompleteForLeIsoTransmitTest packet)
          : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Le Iso Transmit Test"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }
        /// <summary>
        /// Rebuilds the same four entries as the other Command Complete classes, read from this
        /// packet's UserFields.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            var packetAsCommandCompleteForLeIsoTransmitTest = (CommandCompleteForLeIsoTransmitTest)packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",
                "",
                8,
                FormatValue(packetAsCommandCompleteForLeIsoTransmitTest.UserFields.NumHciCommandPackets, 8, false)));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode",
                CommandOpcodeInfo.CommandOpcodeToDescription(),
                16,
                FormatValue(packetAsCommandCompleteForLeIsoTransmitTest.UserFields.CommandOpcode, 16, false),
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetAsCommandCompleteForLeIsoTransmitTest.UserFields.CommandOpcode)),
                settable: false, littleEndianTransport: true));
            fieldInfoList.Add(new PacketFieldInfo("Status",
                ErrorCodeInfo.ErrorCodeToDescription(),
                8,
                FormatValue(packetAsCommandCompleteForLeIsoTransmitTest.UserFields.Status, 8, false),
                ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetAsCommandCompleteForLeIsoTransmitTest.UserFields.Status))));
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle",
                "",
                16,
                FormatValue(packetAsCommandCompleteForLeIsoTransmitTest.UserFields.ConnectionHandle, 16, false),
                "", "0000", "0EFF", settable: true, littleEndianTransport: true));
        }

        /// <summary>
        /// Index 1 throws and the other three positions parse hex into UserFields. Non-hex text
        /// throws FormatException before anything is written.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            var packetAsCommandCompleteForLeIsoTransmitTest = (CommandCompleteForLeIsoTransmitTest)packet;
            int fieldIndex = -1;

            if (index == ++fieldIndex)
                packetAsCommandCompleteForLeIsoTransmitTest.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex)
                throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++fieldIndex)
                packetAsCommandCompleteForLeIsoTransmitTest.UserFields.Status = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex)
                packetAsCommandCompleteForLeIsoTransmitTest.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
        }
    }



    /// <summary>
    /// Describes the ISO receive test command with the same two fields and payload type helper as
    /// the transmit test.
    /// </summary>
    public class LeIsoReceiveTestInfo : PacketInfoBase
    {
        public LeIsoReceiveTestInfo(LeIsoReceiveTest packet)
          : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Le Iso Receive Test"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }
        /// <summary>
        /// Handle first, then payload type, matching the setter's two branches.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            var packetAsLeIsoReceiveTest = (LeIsoReceiveTest)packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle",
                "",
                16,
                FormatValue(packetAsLeIsoReceiveTest.UserFields.ConnectionHandle, 16, false),
                "", "0000", "0EFF", settable: true, littleEndianTransport: true));
            fieldInfoList.Add(new PacketFieldInfo("PayloadType",
                IsoPayloadtypeInfo.IsoPayloadtypeToDescription(),
                8,
                FormatValue(packetAsLeIsoReceiveTest.UserFields.Payloadtype, 8, false),
                IsoPayloadtypeInfo.IsoPayloadtypeToString(IsoPayloadtypeInfo.ValueToIsoPayloadtype(packetAsLeIsoReceiveTest.UserFields.Payloadtype))));
        }

        /// <summary>
        /// Writes handle or payload type from hex; out-of-range indexes are ignored.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            var packetAsLeIsoReceiveTest = (LeIsoReceiveTest)packet;
            int fieldIndex = -1;

            if (index == ++fieldIndex)
                packetAsLeIsoReceiveTest.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex)
                packetAsLeIsoReceiveTest.UserFields.Payloadtype = Convert.ToUInt32(value, 16);
        }
    }



    /// <summary>
    /// Command Complete for the receive test, laid out and edited like the transmit test version.
    /// </summary>
    public class CommandCompleteForLeIsoReceiveTestInfo : PacketInfoBase
    {
        public CommandCompleteForLeIsoReceiveTestInfo(CommandCompleteForLeIsoReceiveTest packet)
          : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Le Iso Receive Test"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }
        /// <summary>
        /// Four entries rebuilt from scratch on every call.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            var packetAsCommandCompleteForLeIsoReceiveTest = (CommandCompleteForLeIsoReceiveTest)packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",
                "",
                8,
                FormatValue(packetAsCommandCompleteForLeIsoReceiveTest.UserFields.NumHciCommandPackets, 8, false)));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode",
                CommandOpcodeInfo.CommandOpcodeToDescription(),
                16,
                FormatValue(packetAsCommandCompleteForLeIsoReceiveTest.UserFields.CommandOpcode, 16, false),
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetAsCommandCompleteForLeIsoReceiveTest.UserFields.CommandOpcode)),
                settable: false, littleEndianTransport: true));
            fieldInfoList.Add(new PacketFieldInfo("Status",
                ErrorCodeInfo.ErrorCodeToDescription(),
                8,
                FormatValue(packetAsCommandCompleteForLeIsoReceiveTest.UserFields.Status, 8, false),
                ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetAsCommandCompleteForLeIsoReceiveTest.UserFields.Status))));
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle",
                "",
                16,
                FormatValue(packetAsCommandCompleteForLeIsoReceiveTest.UserFields.ConnectionHandle, 16, false),
                "", "0000", "0EFF", settable: true, littleEndianTransport: true));
        }

        /// <summary>
        /// Opcode at index 1 throws; the rest parse into UserFields without refreshing the list.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            var packetAsCommandCompleteForLeIsoReceiveTest = (CommandCompleteForLeIsoReceiveTest)packet;
            int fieldIndex = -1;

            if (index == ++fieldIndex)
                packetAsCommandCompleteForLeIsoReceiveTest.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex)
                throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++fieldIndex)
                packetAsCommandCompleteForLeIsoReceiveTest.UserFields.Status = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex)
                packetAsCommandCompleteForLeIsoReceiveTest.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
        }
    }



    /// <summary>
    /// A single-field packet holding only the connection handle, so only index 0 writes anything.
    /// </summary>
    public class LeIsoReadTestCountersInfo : PacketInfoBase
    {
        public LeIsoReadTestCountersInfo(LeIsoReadTestCounters packet)
          : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Le Iso Read Test Counters"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }
        /// <summary>
        /// Clears and adds the one handle entry with the usual 0000 and 0EFF strings.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            var packetAsLeIsoReadTestCounters = (LeIsoReadTestCounters)packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle",
                "",
                16,
                FormatValue(packetAsLeIsoReadTestCounters.UserFields.ConnectionHandle, 16, false),
                "", "0000", "0EFF", settable: true, littleEndianTransport: true));
        }

        /// <summary>
        /// Any index other than 0 is ignored.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            var packetAsLeIsoReadTestCounters = (LeIsoReadTestCounters)packet;
            int fieldIndex = -1;

            if (index == ++fieldIndex)
                packetAsLeIsoReadTestCounters.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
        }
    }



    /// <summary>
    /// Adds three 32-bit counters at positions 4, 5 and 6 to the common Command Complete layout.
    /// </summary>
    public class CommandCompleteForLeIsoReadTestCountersInfo : PacketInfoBase
    {
        public CommandCompleteForLeIsoReadTestCountersInfo(CommandCompleteForLeIsoReadTestCounters packet)
          : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Le Iso Read Test Counters"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }
        /// <summary>
        /// Seven entries in setter order: packet count, opcode, status, handle, then received,
        /// missed and failed counts.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            var packetAsCommandCompleteForLeIsoReadTestCounters = (CommandCompleteForLeIsoReadTestCounters)packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",
                "",
                8,
                FormatValue(packetAsCommandCompleteForLeIsoReadTestCounters.UserFields.NumHciCommandPackets, 8, false)));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode",
                CommandOpcodeInfo.CommandOpcodeToDescription(),
                16,
                FormatValue(packetAsCommandCompleteForLeIsoReadTestCounters.UserFields.CommandOpcode, 16, false),
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetAsCommandCompleteForLeIsoReadTestCounters.UserFields.CommandOpcode)),
                settable: false, littleEndianTransport: true));
            fieldInfoList.Add(new PacketFieldInfo("Status",
                ErrorCodeInfo.ErrorCodeToDescription(),
                8,
                FormatValue(packetAsCommandCompleteForLeIsoReadTestCounters.UserFields.Status, 8, false),
                ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetAsCommandCompleteForLeIsoReadTestCounters.UserFields.Status))));
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle",
                "",
                16,
                FormatValue(packetAsCommandCompleteForLeIsoReadTestCounters.UserFields.ConnectionHandle, 16, false),
                "", "0000", "0EFF", settable: true, littleEndianTransport: true));
            // Each counter is 32 bits, or eight hex digits, so any value ToUInt32 accepts fits the
            // width. No limit strings are given, unlike the handle.
            fieldInfoList.Add(new PacketFieldInfo("Received_Packet_Count",
                "",
                32,
                FormatValue(packetAsCommandCompleteForLeIsoReadTestCounters.UserFields.ReceivedPacketCount, 32, false),
                "", "", "", settable: true, littleEndianTransport: true));
            // Same shape as the received count, one position later.
            fieldInfoList.Add(new PacketFieldInfo("Missed_Packet_Count",
                "",
                32,
                FormatValue(packetAsCommandCompleteForLeIsoReadTestCounters.UserFields.MissedPacketCount, 32, false),
                "", "", "", settable: true, littleEndianTransport: true));
            // Last entry, at position 6; an edit to index 7 or above matches no branch.
            fieldInfoList.Add(new PacketFieldInfo("Failed_Packet_Count",
                "",
                32,
                FormatValue(packetAsCommandCompleteForLeIsoReadTestCounters.UserFields.FailedPacketCount, 32, false),
                "", "", "", settable: true, littleEndianTransport: true));
        }

        /// <summary>
        /// Seven branches mirror the seven Add calls, and index 1 still throws for the opcode. For
        /// example, index 5 passes five failed tests and writes MissedPacketCount.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            var packetAsCommandCompleteForLeIsoReadTestCounters = (CommandCompleteForLeIsoReadTestCounters)packet;
            int fieldIndex = -1;

            if (index == ++fieldIndex)
                packetAsCommandCompleteForLeIsoReadTestCounters.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex)
                throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++fieldIndex)
                packetAsCommandCompleteForLeIsoReadTestCounters.UserFields.Status = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex)
                packetAsCommandCompleteForLeIsoReadTestCounters.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex)
                packetAsCommandCompleteForLeIsoReadTestCounters.UserFields.ReceivedPacketCount = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex)
                packetAsCommandCompleteForLeIsoReadTestCounters.UserFields.MissedPacketCount = Convert.ToUInt32(value, 16);
            else if (index == ++fieldIndex)
                packetAsCommandCompleteForLeIsoReadTestCounters.UserFields.FailedPacketCount = Convert.ToUInt32(value, 16);
        }
    }



    /// <summary>
    /// Like the read counters command, carries a single connection handle at index 0.
    /// </summary>
    public class LeIsoTestEndInfo : PacketInfoBase
    {
        public LeIsoTestEndInfo(LeIsoTestEnd packet)
          : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Le Iso Test End"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }
        /// <summary>
        /// Rebuilds the one handle entry from UserFields.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            var packetAsLeIsoTestEnd = (LeIsoTestEnd)packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle",
                "",
                16,
                FormatValue(packetAsLeIsoTestEnd.UserFields.ConnectionHandle, 16, false),
                "", "0000", "0EFF", settable: true, littleEndianTransport: true));
        }

        /// <summary>
        /// Only index 0 is handled; it parses hex into ConnectionHandle, and non-hex text throws
        /// FormatException.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            var packetAsLeIsoTestEnd = (LeIsoTestEnd)packet;
            int fieldIndex = -1;

            if (index == ++fieldIndex)
                packetAsLeIsoTestEnd.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
        }
    }
}
