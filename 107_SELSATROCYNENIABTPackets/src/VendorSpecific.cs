/*
 * Supplies field views for two vendor-specific commands, a broadcast-audio enable command and a
 * burst broadcast audio command, plus the command-complete event for each. Every wrapper clears
 * and rebuilds fieldInfoList from the packet's UserFields, once in its constructor and again on
 * each UpdateFieldInfoFromPacket call. UpdatePacketFromFieldInfo maps one edited hex string back
 * to a single user field by its list position. That mapping is the shared contract, so the Add
 * order and the ++iter sequence must list the fields identically. Most fields are single numbers
 * parsed from hex, but the private key is a list that is filled two hex digits per entry.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;
using QC.QMSLPhone;

using SELSATRO.CYNENIA;

namespace SELSATRO.CYNENIA.BT.Packets
{
    #region VS_BCAUD_ENABLE

    /// <summary>
    /// Wraps the thirteen-field VsBcaudEnable command, the longest field list in these files. Its
    /// fields include a private key whose length comes from the packet's own list rather than from
    /// a fixed size.
    /// </summary>
    public class VsBcaudEnableInfo : PacketInfoBase
    {
        public VsBcaudEnableInfo(VsBcaudEnable packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Vs Bcaud Enable"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            VsBcaudEnable VsBcaudEnablePacket = (VsBcaudEnable)packet;

            fieldInfoList.Clear();

            // The description here is a fixed literal rather than a table lookup. The first
            // trailing flag is false, matching the throw at setter position 0.
            fieldInfoList.Add(new PacketFieldInfo("SubOpCode", "HCI_VS_BCA_TX_CONFIG", 8, FormatValue(VsBcaudEnablePacket.UserFields.Subopcode, 8), "", "", "", false, false));
            // Stream ID, Codec, Sample Rate and Encoding Scheme each show a text name for their
            // raw byte, taken from that field's lookup table on the packet.
            fieldInfoList.Add(new PacketFieldInfo("Stream ID", VsBcaudEnable.UserFieldsWrapper.StreamIdInfo.StreamIdToDescription(), 8, FormatValue(VsBcaudEnablePacket.UserFields.StreamId, 8), VsBcaudEnable.UserFieldsWrapper.StreamIdInfo.StreamIdToString(VsBcaudEnable.UserFieldsWrapper.StreamIdInfo.ValueToStreamId(VsBcaudEnablePacket.UserFields.StreamId)), "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("LT Address", "LT address of CSB", 8, FormatValue(VsBcaudEnablePacket.UserFields.LtAddress, 8), "", "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("Codec", VsBcaudEnable.UserFieldsWrapper.CodecInfo.CodecToDescription(), 8, FormatValue(VsBcaudEnablePacket.UserFields.Codec, 8), VsBcaudEnable.UserFieldsWrapper.CodecInfo.CodecToString(VsBcaudEnable.UserFieldsWrapper.CodecInfo.ValueToCodec(VsBcaudEnablePacket.UserFields.Codec)), "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("Sample Rate", VsBcaudEnable.UserFieldsWrapper.SampleRateInfo.SampleRateToDescription(), 8, FormatValue(VsBcaudEnablePacket.UserFields.SampleRate, 8), VsBcaudEnable.UserFieldsWrapper.SampleRateInfo.SampleRateToString(VsBcaudEnable.UserFieldsWrapper.SampleRateInfo.ValueToSampleRate(VsBcaudEnablePacket.UserFields.SampleRate)), "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("Max Packet Size", "", 16, FormatValue(VsBcaudEnablePacket.UserFields.MaxPacketSize, 16), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Encoding Scheme", VsBcaudEnable.UserFieldsWrapper.EncodingSchemeInfo.EncodingSchemeToDescription(), 8, FormatValue(VsBcaudEnablePacket.UserFields.EncodingScheme, 8), VsBcaudEnable.UserFieldsWrapper.EncodingSchemeInfo.EncodingSchemeToString(VsBcaudEnable.UserFieldsWrapper.EncodingSchemeInfo.ValueToEncodingScheme(VsBcaudEnablePacket.UserFields.EncodingScheme)), "", "", true, false));
            // The TTP offset is a full 32-bit field. Its setter's ToUInt32 parse covers exactly
            // that range.
            fieldInfoList.Add(new PacketFieldInfo("TTP Offset in us", "", 32, FormatValue(VsBcaudEnablePacket.UserFields.TtpOffsetInUs, 32), "", "", "", true, true));
            // The key's bit width is derived from the list size: a list of 16 entries gives 16 * 8
            // = 128 bits. That width serves both as the field size and as the FormatValue width,
            // and an empty list gives a width of 0.
            fieldInfoList.Add(new PacketFieldInfo("Private key", "Random key used in encryption", VsBcaudEnablePacket.UserFields.PrivateKeyList.Count * 8, FormatValue(VsBcaudEnablePacket.UserFields.PrivateKeyList, VsBcaudEnablePacket.UserFields.PrivateKeyList.Count * 8), "", "", "", true, true));
            // The init vector is 64 bits wide, beyond UInt32, so its setter parses it with
            // ToUInt64.
            fieldInfoList.Add(new PacketFieldInfo("Init Vector", "Random init vector", 64, FormatValue(VsBcaudEnablePacket.UserFields.InitVector, 64), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Volume", "Volume level", 8, FormatValue(VsBcaudEnablePacket.UserFields.Volume, 8), "", "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("Transmission power", "", 8, FormatValue(VsBcaudEnablePacket.UserFields.TransmissionPower, 8), "", "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("PCM samples per frame", "", 16, FormatValue(VsBcaudEnablePacket.UserFields.PcmSamplesPerFrame, 16), "", "", "", true, true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            VsBcaudEnable VsBcaudEnablePacket = (VsBcaudEnable)packet;

            // Positions run from 0 to 12 in the same order as the Add calls above. An index
            // outside that range matches no test and leaves the packet unchanged.
            int iter = -1;
            if (index == ++iter) { throw new Exception("Tried to set non-settable field Subopcode"); }
            if (index == ++iter) { VsBcaudEnablePacket.UserFields.StreamId = Convert.ToUInt32(value, 16); return; }
            if (index == ++iter) { VsBcaudEnablePacket.UserFields.LtAddress = Convert.ToUInt32(value, 16); return; }
            if (index == ++iter) { VsBcaudEnablePacket.UserFields.Codec = Convert.ToUInt32(value, 16); return; }
            if (index == ++iter) { VsBcaudEnablePacket.UserFields.SampleRate = Convert.ToUInt32(value, 16); return; }
            if (index == ++iter) { VsBcaudEnablePacket.UserFields.MaxPacketSize = Convert.ToUInt32(value, 16); return; }
            if (index == ++iter) { VsBcaudEnablePacket.UserFields.EncodingScheme = Convert.ToUInt32(value, 16); return; }
            if (index == ++iter) { VsBcaudEnablePacket.UserFields.TtpOffsetInUs = Convert.ToUInt32(value, 16); return; }
            // The key is written one entry at a time. After
            // AddLeadingZerosAndCheckValueStringLength processes the string with the list count,
            // each loop pass cuts off the first two hex characters and stores them in the next
            // slot. For example, "0A1B" stores 0x0A at [0] and 0x1B at [1], and the loop ends when
            // the string is empty. This branch has no return, but every later test compares index
            // with 9 or more and cannot match, so nothing else is set.
            if (index == ++iter) { value = AddLeadingZerosAndCheckValueStringLength(value, VsBcaudEnablePacket.UserFields.PrivateKeyList.Count); for (uint iter5 = 0; value.Length > 0; iter5++) { string valueString = value.Substring(0, 2); value = value.Remove(0, 2); VsBcaudEnablePacket.UserFields.PrivateKeyList[(int)iter5] = Convert.ToUInt32(valueString, 16); } }
            if (index == ++iter) { VsBcaudEnablePacket.UserFields.InitVector = Convert.ToUInt64(value, 16); return; }
            if (index == ++iter) { VsBcaudEnablePacket.UserFields.Volume = Convert.ToUInt32(value, 16); return; }
            if (index == ++iter) { VsBcaudEnablePacket.UserFields.TransmissionPower = Convert.ToUInt32(value, 16); return; }
            if (index == ++iter) { VsBcaudEnablePacket.UserFields.PcmSamplesPerFrame = Convert.ToUInt32(value, 16); return; }
        }
    }
    #endregion

    #region COMMAND_COMPLETE_FOR_VS_BCAUD_ENABLE

    public class CommandCompleteForVsBcaudEnableInfo : PacketInfoBase
    {
        public CommandCompleteForVsBcaudEnableInfo(CommandCompleteForVsBcaudEnable packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Command Complete For Vs Bcaud Enable"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        /// <summary>
        /// The list is cleared before rebuilding, so refreshing the reply after an edit shows the
        /// new values instead of doubling the entries.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForVsBcaudEnable CommandCompleteForVsBcaudEnablePacket = (CommandCompleteForVsBcaudEnable)packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(CommandCompleteForVsBcaudEnablePacket.UserFields.NumHciCommandPackets, 8), "", "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(CommandCompleteForVsBcaudEnablePacket.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(CommandCompleteForVsBcaudEnablePacket.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(CommandCompleteForVsBcaudEnablePacket.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(CommandCompleteForVsBcaudEnablePacket.UserFields.Status)), "", "", true, false));
            // Sub Opcode is editable in this reply: its first trailing flag is true, and setter
            // position 3 writes it.
            fieldInfoList.Add(new PacketFieldInfo("Sub Opcode", CommandCompleteForVsBcaudEnable.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue(CommandCompleteForVsBcaudEnablePacket.UserFields.SubOpcode, 8), CommandCompleteForVsBcaudEnable.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(CommandCompleteForVsBcaudEnable.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(CommandCompleteForVsBcaudEnablePacket.UserFields.SubOpcode)), "", "", true, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForVsBcaudEnable CommandCompleteForVsBcaudEnablePacket = (CommandCompleteForVsBcaudEnable)packet;

            // Only index 1, the opcode, is refused. Positions 0, 2 and 3 parse hex into the count,
            // the status and the subopcode.
            int iter = -1;
            if (index == ++iter) { CommandCompleteForVsBcaudEnablePacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; }
            if (index == ++iter) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            if (index == ++iter) { CommandCompleteForVsBcaudEnablePacket.UserFields.Status = Convert.ToUInt32(value, 16); return; }
            if (index == ++iter) { CommandCompleteForVsBcaudEnablePacket.UserFields.SubOpcode = Convert.ToUInt32(value, 16); return; }
        }
    }
    #endregion

    #region BURST_BROADCAST_AUDIO

    /// <summary>
    /// Wraps the burst broadcast audio command's five one-byte fields. All five can be edited
    /// through the setter.
    /// </summary>
    public class BurstBroadcastAudioInfo : PacketInfoBase
    {
        public BurstBroadcastAudioInfo(BurstBroadcastAudio packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Burst Broadcast Audio"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            BurstBroadcastAudio BurstBroadcastAudioPacket = (BurstBroadcastAudio)packet;

            fieldInfoList.Clear();

            // These descriptions join a fixed explanation and the lookup table's description, with
            // a blank line ("\r\n\r\n") between them, so both texts appear in one string.
            fieldInfoList.Add(new PacketFieldInfo("Enable", "0x00 – Disable 0x01- Enable\r\n\r\n" + BurstBroadcastAudio.UserFieldsWrapper.EnableInfo.EnableToDescription(), 8, FormatValue(BurstBroadcastAudioPacket.UserFields.Enable, 8), BurstBroadcastAudio.UserFieldsWrapper.EnableInfo.EnableToString(BurstBroadcastAudio.UserFieldsWrapper.EnableInfo.ValueToEnable(BurstBroadcastAudioPacket.UserFields.Enable)), "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("Total number of packets", "Total number of packets in a CSB burst event. Similar to ‘M’ in N:M\r\n\r\n" + BurstBroadcastAudio.UserFieldsWrapper.TotalNumberOfPacketsInfo.TotalNumberOfPacketsToDescription(), 8, FormatValue(BurstBroadcastAudioPacket.UserFields.TotalNumberOfPackets, 8), BurstBroadcastAudio.UserFieldsWrapper.TotalNumberOfPacketsInfo.TotalNumberOfPacketsToString(BurstBroadcastAudio.UserFieldsWrapper.TotalNumberOfPacketsInfo.ValueToTotalNumberOfPackets(BurstBroadcastAudioPacket.UserFields.TotalNumberOfPackets)), "", "", true, false));
            // Total number of packets (M) and Minimum packets (N) are separate entries, each
            // written independently by setter positions 1 and 2.
            fieldInfoList.Add(new PacketFieldInfo("Minimum packets", "Number of min packets to be received in CSB event. Similar to ‘N’ in N:M\r\n\r\n" + BurstBroadcastAudio.UserFieldsWrapper.MinimumPacketsInfo.MinimumPacketsToDescription(), 8, FormatValue(BurstBroadcastAudioPacket.UserFields.MinimumPackets, 8), BurstBroadcastAudio.UserFieldsWrapper.MinimumPacketsInfo.MinimumPacketsToString(BurstBroadcastAudio.UserFieldsWrapper.MinimumPacketsInfo.ValueToMinimumPackets(BurstBroadcastAudioPacket.UserFields.MinimumPackets)), "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("CSB packet type", "CSB_Packet_Type parameter specifies whether BR/EDR packets or QHS packets are being used on the CSB logical transport\r\n\r\n" + BurstBroadcastAudio.UserFieldsWrapper.CsbPacketTypeInfo.CsbPacketTypeToDescription(), 8, FormatValue(BurstBroadcastAudioPacket.UserFields.CsbPacketType, 8), BurstBroadcastAudio.UserFieldsWrapper.CsbPacketTypeInfo.CsbPacketTypeToString(BurstBroadcastAudio.UserFieldsWrapper.CsbPacketTypeInfo.ValueToCsbPacketType(BurstBroadcastAudioPacket.UserFields.CsbPacketType)), "", "", true, false));
            // The description says only even values are supported. The setter at position 4 stores
            // whatever hex value parses.
            fieldInfoList.Add(new PacketFieldInfo("Packet interval", "Gap between two consecutive CSB packets in a CSB event. (only even values supported)", 8, FormatValue(BurstBroadcastAudioPacket.UserFields.PacketInterval, 8), "", "", "", true, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            BurstBroadcastAudio BurstBroadcastAudioPacket = (BurstBroadcastAudio)packet;

            // Each position parses a hex string into a 32-bit value; for example, "0C" at index 1
            // sets TotalNumberOfPackets to 12. A non-hex string throws FormatException, and an
            // index of 5 or more changes nothing.
            int iter = -1;
            if (index == ++iter) { BurstBroadcastAudioPacket.UserFields.Enable = Convert.ToUInt32(value, 16); return; }
            if (index == ++iter) { BurstBroadcastAudioPacket.UserFields.TotalNumberOfPackets = Convert.ToUInt32(value, 16); return; }
            if (index == ++iter) { BurstBroadcastAudioPacket.UserFields.MinimumPackets = Convert.ToUInt32(value, 16); return; }
            if (index == ++iter) { BurstBroadcastAudioPacket.UserFields.CsbPacketType = Convert.ToUInt32(value, 16); return; }
            if (index == ++iter) { BurstBroadcastAudioPacket.UserFields.PacketInterval = Convert.ToUInt32(value, 16); return; }
        }
    }
    #endregion

    #region COMMAND_COMPLETE_FOR_BURST_BROADCAST_AUDIO

    /// <summary>
    /// The burst reply has only three fields and no subopcode. It takes its Status names from this
    /// packet's own StatusInfo table instead of the shared ErrorCodeInfo used by the other replies
    /// in these files.
    /// </summary>
    public class CommandCompleteForBurstBroadcastAudioInfo : PacketInfoBase
    {
        public CommandCompleteForBurstBroadcastAudioInfo(CommandCompleteForBurstBroadcastAudio packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Command Complete For Burst Broadcast Audio"; } }
        public override string DisplayGroup { get { return "Vendor Specific"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForBurstBroadcastAudio CommandCompleteForBurstBroadcastAudioPacket = (CommandCompleteForBurstBroadcastAudio)packet;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(CommandCompleteForBurstBroadcastAudioPacket.UserFields.NumHciCommandPackets, 8), "", "", "", true, false));
            // The opcode passes false as its first trailing flag, which matches the throw at
            // setter position 1.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(CommandCompleteForBurstBroadcastAudioPacket.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(CommandCompleteForBurstBroadcastAudioPacket.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", CommandCompleteForBurstBroadcastAudio.UserFieldsWrapper.StatusInfo.StatusToDescription(), 8, FormatValue(CommandCompleteForBurstBroadcastAudioPacket.UserFields.Status, 8), CommandCompleteForBurstBroadcastAudio.UserFieldsWrapper.StatusInfo.StatusToString(CommandCompleteForBurstBroadcastAudio.UserFieldsWrapper.StatusInfo.ValueToStatus(CommandCompleteForBurstBroadcastAudioPacket.UserFields.Status)), "", "", true, false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForBurstBroadcastAudio CommandCompleteForBurstBroadcastAudioPacket = (CommandCompleteForBurstBroadcastAudio)packet;

            // An index of 1 always throws because the opcode cannot be edited. An index of 3 or
            // above matches nothing and returns.
            int iter = -1;
            if (index == ++iter) { CommandCompleteForBurstBroadcastAudioPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return; }
            if (index == ++iter) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            if (index == ++iter) { CommandCompleteForBurstBroadcastAudioPacket.UserFields.Status = Convert.ToUInt32(value, 16); return; }
        }
    }
    #endregion
}
