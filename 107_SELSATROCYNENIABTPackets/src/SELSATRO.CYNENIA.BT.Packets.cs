/*
 * Adapts five Bluetooth LE isochronous-channel HCI packets to the framework's editable field view:
 * CIG parameter setup, its test variant, the Command Complete events for both, and CIS creation.
 * Each class wraps one packet, and its constructor fills the inherited fieldInfoList from the
 * packet's UserFields in a fixed order. The fixed header fields come first, then one block of rows
 * for each entry of a repeated list. UpdatePacketFromFieldInfo goes the other way: it takes a row
 * index and a hex string and writes the parsed value into the matching UserFields member. The two
 * methods share only that row order, so a field's position in one must match its position in the
 * other, or an edit lands on the wrong member.
 */
using System;
using SELSATRO.Framework;
using QC;
using QC.QMSLPhone;

namespace SELSATRO.CYNENIA.BT.Packets
{
#region LeSetCigParameters packets declaration

/// <summary>
/// Field view for the LE Set CIG Parameters command. It has nine fixed rows, then seven rows for
/// each entry of CisParametersList, so the row count is 9 + 7 × entries; two entries give 23 rows.
/// </summary>
public class LeSetCigParametersInfo : PacketInfoBase
{
    /// <summary>
    /// Builds the rows at once, so the field list is filled as soon as the object exists. The casts
    /// inside the update methods rely on base.packet holding a LeSetCigParameters, which this
    /// parameter type ensures.
    /// </summary>
    public LeSetCigParametersInfo(LeSetCigParameters packet)
        : base(packet)
    {
        UpdateFieldInfoFromPacket();
    }

    /// <summary>
    /// Human-readable title for this packet in the field view.
    /// </summary>
    public override string Name
    {
        get
        {
            return "Le Set Cig Parameters";
        }
    }

    /// <summary>
    /// All five classes here return this same group string.
    /// </summary>
    public override string DisplayGroup
    {
        get
        {
            return "LE Controller";
        }
    }

    /// <summary>
    /// Rebuilds the whole row list from the packet's current values. Clearing first means that
    /// calling it again after an edit replaces the rows instead of appending a second copy. Rows
    /// are added in exactly the order UpdatePacketFromFieldInfo counts them.
    /// </summary>
    public override void UpdateFieldInfoFromPacket()
    {
        LeSetCigParameters packet = (LeSetCigParameters)base.packet;

        // Clear the old field information values
        fieldInfoList.Clear();

        // Each row passes a name, help text, a bit width, the value formatted to that width and a
        // decoded text. The two hex strings after that bound the value, here 0 to EF, which is 0
        // to 239.
        fieldInfoList.Add(new PacketFieldInfo("CIG_ID", string.Format(""), 8, FormatValue(packet.UserFields.CigId, 8), "", "0", "EF"));
        // A 24-bit field: FormatValue gets width 24, and the range FF to FFFFF covers 255 to
        // 1,048,575 microseconds.
        fieldInfoList.Add(new PacketFieldInfo("SDU_Interval_M_TO_S", string.Format("Interval in microseconds of periodic SDUs."), 24, FormatValue(packet.UserFields.SduIntervalMToS, 24), "", "FF", "FFFFF", true, true));
        fieldInfoList.Add(new PacketFieldInfo("SDU_Interval_S_TO_M", string.Format("Interval in microseconds of periodic SDUs."), 24, FormatValue(packet.UserFields.SduIntervalSToM, 24), "", "FF", "FFFFF", true, true));
        // Enumerated fields take their help text from the shared helper and show a decoded name:
        // ValueToClockAccuracy maps the raw value to an enum, which is then turned into text.
        // These rows pass an empty string where the ranged fields pass bounds.
        fieldInfoList.Add(new PacketFieldInfo("SCA", string.Format("Slave’s sleep clock accuracy.\r\n\r\n{0}", ClockAccuracyInfo.ClockAccuracyToDescription()), 8, FormatValue(packet.UserFields.Sca, 8), ClockAccuracyInfo.ClockAccuracyToString(ClockAccuracyInfo.ValueToClockAccuracy(packet.UserFields.Sca)), ""));
        fieldInfoList.Add(new PacketFieldInfo("Packing", string.Format("{0}", IsoPackingInfo.IsoPackingToDescription()), 8, FormatValue(packet.UserFields.Packing, 8), IsoPackingInfo.IsoPackingToString(IsoPackingInfo.ValueToIsoPacking(packet.UserFields.Packing)), ""));
        fieldInfoList.Add(new PacketFieldInfo("Framing", string.Format("{0}", IsoFramingInfo.IsoFramingToDescription()), 8, FormatValue(packet.UserFields.Framing, 8), IsoFramingInfo.IsoFramingToString(IsoFramingInfo.ValueToIsoFraming(packet.UserFields.Framing)), ""));
        // The range 0005 to 0FA0 is 5 to 4000 in decimal, in the milliseconds the help text names.
        fieldInfoList.Add(new PacketFieldInfo("Max_Transport_Latency_M_TO_S", string.Format("The transport delay time in miliseconds."), 16, FormatValue(packet.UserFields.MaxTransportLatencyMToS, 16), "", "0005", "0FA0", true, true));
        fieldInfoList.Add(new PacketFieldInfo("Max_Transport_Latency_S_TO_M", string.Format("The transport delay time in miliseconds."), 16, FormatValue(packet.UserFields.MaxTransportLatencySToM, 16), "", "0005", "0FA0", true, true));
        // CIS_Count is shown and edited as a plain value. The loop below sizes itself from
        // CisParametersList.Count, so changing this count does not add or remove CIS rows.
        fieldInfoList.Add(new PacketFieldInfo("CIS_Count", string.Format("Total number of Connected Isochronous Stream."), 8, FormatValue(packet.UserFields.CisCount, 8), "", "0", "1F"));

        // Adds one block of seven rows for each list entry, with each name suffixed by its index,
        // e.g. CIS_ID[0] then Max_SDU_M_TO_S[0]. An empty list leaves only the nine fixed rows.
        for(int i=0;i<packet.UserFields.CisParametersList.Count;i++)
        {
            fieldInfoList.Add(new PacketFieldInfo("CIS_ID[" + i + "]", string.Format("Used to identify a Connected Isochronous Stream."), 8, FormatValue(packet.UserFields.CisParametersList[i].CisId, 8), "", "0", "EF"));
            fieldInfoList.Add(new PacketFieldInfo("Max_SDU_M_TO_S[" + i + "]", string.Format("Maximum size of an SDU in octets from the master Host."), 16, FormatValue(packet.UserFields.CisParametersList[i].MaxSduMToS, 16), "", "0", "FFF", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Max_SDU_S_TO_M[" + i + "]", string.Format("Maximum size of an SDU in octets from the slave Host."), 16, FormatValue(packet.UserFields.CisParametersList[i].MaxSduSToM, 16), "", "0", "FFF", true, true));
            // Both PHY rows use the transmitter PHY preference helper for their help text and
            // decoded display.
            fieldInfoList.Add(new PacketFieldInfo("PHY_M_TO_S[" + i + "]", string.Format("{0}", TransmitterPhyPreferenceInfo.TransmitterPhyPreferenceToDescription()), 8, FormatValue(packet.UserFields.CisParametersList[i].PhyMToS, 8), TransmitterPhyPreferenceInfo.TransmitterPhyPreferenceToString(TransmitterPhyPreferenceInfo.ValueToTransmitterPhyPreference(packet.UserFields.CisParametersList[i].PhyMToS)), ""));
            fieldInfoList.Add(new PacketFieldInfo("PHY_S_TO_M[" + i + "]", string.Format("{0}", TransmitterPhyPreferenceInfo.TransmitterPhyPreferenceToDescription()), 8, FormatValue(packet.UserFields.CisParametersList[i].PhySToM, 8), TransmitterPhyPreferenceInfo.TransmitterPhyPreferenceToString(TransmitterPhyPreferenceInfo.ValueToTransmitterPhyPreference(packet.UserFields.CisParametersList[i].PhySToM)), ""));
            // Retransmission counts are bounded at F, which is 15.
            fieldInfoList.Add(new PacketFieldInfo("RTN_M_TO_S[" + i + "]", string.Format("Maximum number of times every CIS Data PDU should be retransmitted from the master to slave."), 8, FormatValue(packet.UserFields.CisParametersList[i].RtnMToS, 8), "", "0", "F"));
            fieldInfoList.Add(new PacketFieldInfo("RTN_S_TO_M[" + i + "]", string.Format("Maximum number of times every CIS Data PDU should be retransmitted from the slave to master."), 8, FormatValue(packet.UserFields.CisParametersList[i].RtnSToM, 8), "", "0", "F"));
        }
    }

    /// <summary>
    /// Writes one edited row back into the packet. The index is the row position produced by
    /// UpdateFieldInfoFromPacket, and the value is a hex string that is not range-checked here.
    /// Convert.ToUInt32 with base 16 throws FormatException on non-hex text and OverflowException
    /// above FFFFFFFF. An index past the last row, or a negative one, matches nothing, and the
    /// packet is left unchanged.
    /// </summary>
    public override void UpdatePacketFromFieldInfo( int index, string value )
    {
        LeSetCigParameters packet = (LeSetCigParameters)base.packet;

        // vindex starts at -1 and each test pre-increments it, so the checks compare index with 0,
        // 1, 2 and so on in row order. Every branch returns, so at most one member is written.
        int vindex = -1;
        if (index == ++vindex)
        {
            packet.UserFields.CigId = Convert.ToUInt32(value, 16);
            return;
        }
        if (index == ++vindex)
        {
            packet.UserFields.SduIntervalMToS = Convert.ToUInt32(value, 16);
            return;
        }
        if (index == ++vindex)
        {
            packet.UserFields.SduIntervalSToM = Convert.ToUInt32(value, 16);
            return;
        }
        if (index == ++vindex)
        {
            packet.UserFields.Sca = Convert.ToUInt32(value, 16);
            return;
        }
        if (index == ++vindex)
        {
            packet.UserFields.Packing = Convert.ToUInt32(value, 16);
            return;
        }
        if (index == ++vindex)
        {
            packet.UserFields.Framing = Convert.ToUInt32(value, 16);
            return;
        }
        if (index == ++vindex)
        {
            packet.UserFields.MaxTransportLatencyMToS = Convert.ToUInt32(value, 16);
            return;
        }
        if (index == ++vindex)
        {
            packet.UserFields.MaxTransportLatencySToM = Convert.ToUInt32(value, 16);
            return;
        }
        if (index == ++vindex)
        {
            // Index 8 sets only the count value. CisParametersList keeps its length, so the number
            // of editable CIS rows stays the same.
            packet.UserFields.CisCount = Convert.ToUInt32(value, 16);
            return;
        }

        // Counting continues from 9, so entry i occupies indexes 9 + 7i through 15 + 7i. For index
        // 17, entry 0 uses 9 to 15, entry 1 starts at 16, and its second check matches, which sets
        // MaxSduMToS of entry 1.
        for(int i=0;i<packet.UserFields.CisParametersList.Count;i++)
        {
            if (index == ++vindex)
            {
                packet.UserFields.CisParametersList[i].CisId = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++vindex)
            {
                packet.UserFields.CisParametersList[i].MaxSduMToS = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++vindex)
            {
                packet.UserFields.CisParametersList[i].MaxSduSToM = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++vindex)
            {
                packet.UserFields.CisParametersList[i].PhyMToS = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++vindex)
            {
                packet.UserFields.CisParametersList[i].PhySToM = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++vindex)
            {
                packet.UserFields.CisParametersList[i].RtnMToS = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++vindex)
            {
                packet.UserFields.CisParametersList[i].RtnSToM = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}

#endregion

#region CommandCompleteForLeSetCigParameters packets declaration

/// <summary>
/// Field view for the Command Complete event that answers LE Set CIG Parameters. It has five fixed
/// rows, then one Connection_Handle row for each entry of ConnectionHandlesList.
/// </summary>
public class CommandCompleteForLeSetCigParametersInfo : PacketInfoBase
{
    public CommandCompleteForLeSetCigParametersInfo(CommandCompleteForLeSetCigParameters packet)
        : base(packet)
    {
        UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
        get
        {
            return "Command Complete For Le Set Cig Parameters";
        }
    }

    public override string DisplayGroup
    {
        get
        {
            return "LE Controller";
        }
    }

    /// <summary>
    /// Status and Command OpCode show both the raw value and a decoded name from the shared
    /// error-code and opcode helpers. Num HCI Command Packets and CIS_Count carry no range strings.
    /// </summary>
    public override void UpdateFieldInfoFromPacket()
    {
        CommandCompleteForLeSetCigParameters packet = (CommandCompleteForLeSetCigParameters)base.packet;

        // Clear the old field information values
        fieldInfoList.Clear();

        fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", string.Format(""), 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8), "", ""));
        // The 16-bit opcode row can be displayed but not edited: the matching branch of
        // UpdatePacketFromFieldInfo throws instead of storing a value.
        fieldInfoList.Add(new PacketFieldInfo("Command OpCode", string.Format("{0}", CommandOpcodeInfo.CommandOpcodeToDescription()), 16, FormatValue(packet.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true));
        fieldInfoList.Add(new PacketFieldInfo("Status", string.Format("{0}", ErrorCodeInfo.ErrorCodeToDescription()), 8, FormatValue(packet.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), ""));
        fieldInfoList.Add(new PacketFieldInfo("CIG_ID", string.Format(""), 8, FormatValue(packet.UserFields.CigId, 8), "", "0", "EF"));
        fieldInfoList.Add(new PacketFieldInfo("CIS_Count", string.Format("Total number of Connected Isochronous Streams."), 8, FormatValue(packet.UserFields.CisCount, 8), "", ""));

        // The number of rows follows ConnectionHandlesList.Count, not CisCount, so the two can
        // disagree. Handles are bounded by 0000 to 0EFF, which is 0 to 3839.
        for(int i=0;i<packet.UserFields.ConnectionHandlesList.Count;i++)
        {
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle[" + i + "]", string.Format(""), 16, FormatValue(packet.UserFields.ConnectionHandlesList[i].ConnectionHandle, 16), "", "0000", "0EFF", true, true));
        }
    }

    /// <summary>
    /// Indexes 0 to 4 map to the fixed fields and index 5 + i to handle i; for example, index 6
    /// writes the second entry's handle.
    /// </summary>
    public override void UpdatePacketFromFieldInfo( int index, string value )
    {
        CommandCompleteForLeSetCigParameters packet = (CommandCompleteForLeSetCigParameters)base.packet;

        int vindex = -1;
        if (index == ++vindex)
        {
            packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            return;
        }
        if (index == ++vindex)
        {
            // Index 1 is the opcode. An edit to this row reaches the caller as a plain Exception,
            // and the packet is left unchanged.
            throw( new Exception("Tried to set non-settable field CommandOpcode") );
        }
        if (index == ++vindex)
        {
            packet.UserFields.Status = Convert.ToUInt32(value, 16);
            return;
        }
        if (index == ++vindex)
        {
            packet.UserFields.CigId = Convert.ToUInt32(value, 16);
            return;
        }
        if (index == ++vindex)
        {
            packet.UserFields.CisCount = Convert.ToUInt32(value, 16);
            return;
        }

        // Counting continues from index 5. An index at or beyond 5 + list count falls through and
        // leaves the packet unchanged.
        for(int i=0;i<packet.UserFields.ConnectionHandlesList.Count;i++)
        {
            if (index == ++vindex)
            {
                packet.UserFields.ConnectionHandlesList[i].ConnectionHandle = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}

#endregion

#region LeSetCigParametersTest packets declaration

/// <summary>
/// Field view for the test variant of LE Set CIG Parameters. It has ten fixed rows, which add flush
/// timeouts and ISO_Interval and drop the transport latencies, then ten rows for each
/// CisParametersList entry.
/// </summary>
public class LeSetCigParametersTestInfo : PacketInfoBase
{
    public LeSetCigParametersTestInfo(LeSetCigParametersTest packet)
        : base(packet)
    {
        UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
        get
        {
            return "Le Set Cig Parameters Test";
        }
    }

    public override string DisplayGroup
    {
        get
        {
            return "LE Controller";
        }
    }

    /// <summary>
    /// Adds rows in the order the setter below counts them. Inserting a row here without doing the
    /// same there shifts every later edit onto the wrong member.
    /// </summary>
    public override void UpdateFieldInfoFromPacket()
    {
        LeSetCigParametersTest packet = (LeSetCigParametersTest)base.packet;

        // Clear the old field information values
        fieldInfoList.Clear();

        fieldInfoList.Add(new PacketFieldInfo("CIG_ID", string.Format(""), 8, FormatValue(packet.UserFields.CigId, 8), "", "0", "EF"));
        fieldInfoList.Add(new PacketFieldInfo("SDU_Interval_M_TO_S", string.Format("Interval in microseconds of periodic SDUs."), 24, FormatValue(packet.UserFields.SduIntervalMToS, 24), "", "FF", "FFFFF", true, true));
        fieldInfoList.Add(new PacketFieldInfo("SDU_Interval_S_TO_M", string.Format("Interval in microseconds of periodic SDUs."), 24, FormatValue(packet.UserFields.SduIntervalSToM, 24), "", "FF", "FFFFF", true, true));
        // Flush timeouts start at 1, not 0; the range 1 to FF is 1 to 255.
        fieldInfoList.Add(new PacketFieldInfo("FT_M_TO_S", string.Format("The flush timeout for a payload from the master."), 8, FormatValue(packet.UserFields.FtMToS, 8), "", "1", "FF"));
        fieldInfoList.Add(new PacketFieldInfo("FT_S_TO_M", string.Format("The flush timeout for a payload from the slave."), 8, FormatValue(packet.UserFields.FtSToM, 8), "", "1", "FF"));
        // The range 0004 to 0C80 is 4 to 3200 units; at 1.25 ms each, that spans 5 ms to 4000 ms.
        fieldInfoList.Add(new PacketFieldInfo("ISO_Interval", string.Format("ISO_Interval is in multiples of 1.25 ms."), 16, FormatValue(packet.UserFields.IsoInterval, 16), "", "0004", "0C80", true, true));
        fieldInfoList.Add(new PacketFieldInfo("SCA", string.Format("Slave’s sleep clock accuracy.\r\n\r\n{0}", ClockAccuracyInfo.ClockAccuracyToDescription()), 8, FormatValue(packet.UserFields.Sca, 8), ClockAccuracyInfo.ClockAccuracyToString(ClockAccuracyInfo.ValueToClockAccuracy(packet.UserFields.Sca)), ""));
        fieldInfoList.Add(new PacketFieldInfo("Packing", string.Format("{0}", IsoPackingInfo.IsoPackingToDescription()), 8, FormatValue(packet.UserFields.Packing, 8), IsoPackingInfo.IsoPackingToString(IsoPackingInfo.ValueToIsoPacking(packet.UserFields.Packing)), ""));
        fieldInfoList.Add(new PacketFieldInfo("Framing", string.Format("{0}", IsoFramingInfo.IsoFramingToDescription()), 8, FormatValue(packet.UserFields.Framing, 8), IsoFramingInfo.IsoFramingToString(IsoFramingInfo.ValueToIsoFraming(packet.UserFields.Framing)), ""));
        fieldInfoList.Add(new PacketFieldInfo("CIS_Count", string.Format("Total number of Connected Isochronous Stream."), 8, FormatValue(packet.UserFields.CisCount, 8), "", "0", "1F"));

        // Each entry adds ten rows, so the total is 10 + 10 × entries; two entries give 30 rows.
        for(int i=0;i<packet.UserFields.CisParametersList.Count;i++)
        {
            fieldInfoList.Add(new PacketFieldInfo("CIS_ID[" + i + "]", string.Format("Used to identify a Connected Isochronous Stream."), 8, FormatValue(packet.UserFields.CisParametersList[i].CisId, 8), "", "0", "EF"));
            // The NSE range 1 to 1F is 1 to 31 subevents.
            fieldInfoList.Add(new PacketFieldInfo("NSE[" + i + "]", string.Format("Maximum number of subevents in each interval of Connected Isochronous Stream."), 8, FormatValue(packet.UserFields.CisParametersList[i].Nse, 8), "", "1", "1F"));
            fieldInfoList.Add(new PacketFieldInfo("Max_SDU_M_TO_S[" + i + "]", string.Format("Maximum size of an SDU in octets from the master Host."), 16, FormatValue(packet.UserFields.CisParametersList[i].MaxSduMToS, 16), "", "0", "FFF", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Max_SDU_S_TO_M[" + i + "]", string.Format("Maximum size of an SDU in octets from the slave Host."), 16, FormatValue(packet.UserFields.CisParametersList[i].MaxSduSToM, 16), "", "0", "FFF", true, true));
            // PDU sizes are bounded at 3FB, which is 1019 octets, a tighter limit than the FFF
            // (4095) bound on SDU sizes.
            fieldInfoList.Add(new PacketFieldInfo("Max_PDU_M_TO_S[" + i + "]", string.Format("Maximum size, in octets, of the payload from master Link Layer to slave Link Layer."), 16, FormatValue(packet.UserFields.CisParametersList[i].MaxPduMToS, 16), "", "0", "3FB", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Max_PDU_S_TO_M[" + i + "]", string.Format("Maximum size, in octets, of the payload from slave Link Layer to master Link Layer."), 16, FormatValue(packet.UserFields.CisParametersList[i].MaxPduSToM, 16), "", "0", "3FB", true, true));
            fieldInfoList.Add(new PacketFieldInfo("PHY_M_TO_S[" + i + "]", string.Format("{0}", TransmitterPhyPreferenceInfo.TransmitterPhyPreferenceToDescription()), 8, FormatValue(packet.UserFields.CisParametersList[i].PhyMToS, 8), TransmitterPhyPreferenceInfo.TransmitterPhyPreferenceToString(TransmitterPhyPreferenceInfo.ValueToTransmitterPhyPreference(packet.UserFields.CisParametersList[i].PhyMToS)), ""));
            fieldInfoList.Add(new PacketFieldInfo("PHY_S_TO_M[" + i + "]", string.Format("{0}", TransmitterPhyPreferenceInfo.TransmitterPhyPreferenceToDescription()), 8, FormatValue(packet.UserFields.CisParametersList[i].PhySToM, 8), TransmitterPhyPreferenceInfo.TransmitterPhyPreferenceToString(TransmitterPhyPreferenceInfo.ValueToTransmitterPhyPreference(packet.UserFields.CisParametersList[i].PhySToM)), ""));
            fieldInfoList.Add(new PacketFieldInfo("BN_M_TO_S[" + i + "]", string.Format("The burst number for master to slave transmission."), 8, FormatValue(packet.UserFields.CisParametersList[i].BnMToS, 8), "", "0", "F"));
            fieldInfoList.Add(new PacketFieldInfo("BN_S_TO_M[" + i + "]", string.Format("The burst number for slave to master transmission."), 8, FormatValue(packet.UserFields.CisParametersList[i].BnSToM, 8), "", "0", "F"));
        }
    }

    /// <summary>
    /// The fixed fields occupy indexes 0 to 9, and the per-entry loop then continues the same
    /// counter.
    /// </summary>
    public override void UpdatePacketFromFieldInfo( int index, string value )
    {
        LeSetCigParametersTest packet = (LeSetCigParametersTest)base.packet;

        int vindex = -1;
        if (index == ++vindex)
        {
            packet.UserFields.CigId = Convert.ToUInt32(value, 16);
            return;
        }
        if (index == ++vindex)
        {
            packet.UserFields.SduIntervalMToS = Convert.ToUInt32(value, 16);
            return;
        }
        if (index == ++vindex)
        {
            packet.UserFields.SduIntervalSToM = Convert.ToUInt32(value, 16);
            return;
        }
        if (index == ++vindex)
        {
            packet.UserFields.FtMToS = Convert.ToUInt32(value, 16);
            return;
        }
        if (index == ++vindex)
        {
            packet.UserFields.FtSToM = Convert.ToUInt32(value, 16);
            return;
        }
        if (index == ++vindex)
        {
            packet.UserFields.IsoInterval = Convert.ToUInt32(value, 16);
            return;
        }
        if (index == ++vindex)
        {
            packet.UserFields.Sca = Convert.ToUInt32(value, 16);
            return;
        }
        if (index == ++vindex)
        {
            packet.UserFields.Packing = Convert.ToUInt32(value, 16);
            return;
        }
        if (index == ++vindex)
        {
            packet.UserFields.Framing = Convert.ToUInt32(value, 16);
            return;
        }
        // Index 9 stores only the count, and CisParametersList keeps its length.
        if (index == ++vindex)
        {
            packet.UserFields.CisCount = Convert.ToUInt32(value, 16);
            return;
        }

        // Entry i occupies indexes 10 + 10i through 19 + 10i. For index 23, entry 0 takes 10 to
        // 19, entry 1 starts at 20, and the fourth check matches, which sets MaxSduSToM of entry
        // 1.
        for(int i=0;i<packet.UserFields.CisParametersList.Count;i++)
        {
            if (index == ++vindex)
            {
                packet.UserFields.CisParametersList[i].CisId = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++vindex)
            {
                packet.UserFields.CisParametersList[i].Nse = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++vindex)
            {
                packet.UserFields.CisParametersList[i].MaxSduMToS = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++vindex)
            {
                packet.UserFields.CisParametersList[i].MaxSduSToM = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++vindex)
            {
                packet.UserFields.CisParametersList[i].MaxPduMToS = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++vindex)
            {
                packet.UserFields.CisParametersList[i].MaxPduSToM = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++vindex)
            {
                packet.UserFields.CisParametersList[i].PhyMToS = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++vindex)
            {
                packet.UserFields.CisParametersList[i].PhySToM = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++vindex)
            {
                packet.UserFields.CisParametersList[i].BnMToS = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++vindex)
            {
                packet.UserFields.CisParametersList[i].BnSToM = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}

#endregion

#region CommandCompleteForLeSetCigParametersTest packets declaration

/// <summary>
/// Command Complete view for the test variant. Its rows and index layout match
/// CommandCompleteForLeSetCigParametersInfo; only the packet type and Name differ.
/// </summary>
public class CommandCompleteForLeSetCigParametersTestInfo : PacketInfoBase
{
    public CommandCompleteForLeSetCigParametersTestInfo(CommandCompleteForLeSetCigParametersTest packet)
        : base(packet)
    {
        UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
        get
        {
            return "Command Complete For Le Set Cig Parameters Test";
        }
    }

    public override string DisplayGroup
    {
        get
        {
            return "LE Controller";
        }
    }

    /// <summary>
    /// Five fixed rows, then one handle row for each ConnectionHandlesList entry; the list length
    /// alone decides how many handle rows appear.
    /// </summary>
    public override void UpdateFieldInfoFromPacket()
    {
        CommandCompleteForLeSetCigParametersTest packet = (CommandCompleteForLeSetCigParametersTest)base.packet;

        // Clear the old field information values
        fieldInfoList.Clear();

        fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", string.Format(""), 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8), "", ""));
        fieldInfoList.Add(new PacketFieldInfo("Command OpCode", string.Format("{0}", CommandOpcodeInfo.CommandOpcodeToDescription()), 16, FormatValue(packet.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true));
        fieldInfoList.Add(new PacketFieldInfo("Status", string.Format("{0}", ErrorCodeInfo.ErrorCodeToDescription()), 8, FormatValue(packet.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), ""));
        fieldInfoList.Add(new PacketFieldInfo("CIG_ID", string.Format(""), 8, FormatValue(packet.UserFields.CigId, 8), "", "0", "EF"));
        fieldInfoList.Add(new PacketFieldInfo("CIS_Count", string.Format("Total number of Connected Isochronous Streams."), 8, FormatValue(packet.UserFields.CisCount, 8), "", ""));

        for(int i=0;i<packet.UserFields.ConnectionHandlesList.Count;i++)
        {
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle[" + i + "]", string.Format(""), 16, FormatValue(packet.UserFields.ConnectionHandlesList[i].ConnectionHandle, 16), "", "0000", "0EFF", true, true));
        }
    }

    /// <summary>
    /// The index layout is 0 NumHciCommandPackets, 1 opcode (which throws), 2 Status, 3 CigId, 4
    /// CisCount, and 5 onward for the handles.
    /// </summary>
    public override void UpdatePacketFromFieldInfo( int index, string value )
    {
        CommandCompleteForLeSetCigParametersTest packet = (CommandCompleteForLeSetCigParametersTest)base.packet;

        int vindex = -1;
        if (index == ++vindex)
        {
            packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            return;
        }
        if (index == ++vindex)
        {
            throw( new Exception("Tried to set non-settable field CommandOpcode") );
        }
        if (index == ++vindex)
        {
            packet.UserFields.Status = Convert.ToUInt32(value, 16);
            return;
        }
        if (index == ++vindex)
        {
            packet.UserFields.CigId = Convert.ToUInt32(value, 16);
            return;
        }
        if (index == ++vindex)
        {
            packet.UserFields.CisCount = Convert.ToUInt32(value, 16);
            return;
        }

        // For example, with three handles, index 7 writes entry 2 and index 8 matches nothing.
        for(int i=0;i<packet.UserFields.ConnectionHandlesList.Count;i++)
        {
            if (index == ++vindex)
            {
                packet.UserFields.ConnectionHandlesList[i].ConnectionHandle = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}

#endregion

#region LeCreateCis packets declaration

/// <summary>
/// Field view for LE Create CIS. It has one count row, then a CIS handle row and an ACL handle row
/// for each ConnectionHandlesList entry, giving 1 + 2 × entries rows.
/// </summary>
public class LeCreateCisInfo : PacketInfoBase
{
    public LeCreateCisInfo(LeCreateCis packet)
        : base(packet)
    {
        UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
        get
        {
            return "Le Create Cis";
        }
    }

    public override string DisplayGroup
    {
        get
        {
            return "LE Controller";
        }
    }

    public override void UpdateFieldInfoFromPacket()
    {
        LeCreateCis packet = (LeCreateCis)base.packet;

        // Clear the old field information values
        fieldInfoList.Clear();

        // Unlike the CIG commands, the count here is bounded from 1 to 1F, which is 1 to 31.
        fieldInfoList.Add(new PacketFieldInfo("CIS_Count", string.Format("Total number of CISes."), 8, FormatValue(packet.UserFields.CisCount, 8), "", "1", "1F"));

        // Each entry yields a CIS/ACL pair, both 16-bit and both bounded by 0000 to 0EFF.
        for(int i=0;i<packet.UserFields.ConnectionHandlesList.Count;i++)
        {
            fieldInfoList.Add(new PacketFieldInfo("CIS_Connection_Handle[" + i + "]", string.Format("Connection handle of the CIS."), 16, FormatValue(packet.UserFields.ConnectionHandlesList[i].CisConnectionHandle, 16), "", "0000", "0EFF", true, true));
            fieldInfoList.Add(new PacketFieldInfo("ACL_Connection_Handle[" + i + "]", string.Format("Connection handle of the ACL."), 16, FormatValue(packet.UserFields.ConnectionHandlesList[i].AclConnectionHandle, 16), "", "0000", "0EFF", true, true));
        }
    }

    /// <summary>
    /// Index 0 is CisCount. Entry i's CIS handle is at index 1 + 2i and its ACL handle at 2 + 2i.
    /// For index 4, the checks pass entry 0 (indexes 1 and 2) and entry 1's CIS check (index 3),
    /// then match the ACL handle of entry 1.
    /// </summary>
    public override void UpdatePacketFromFieldInfo( int index, string value )
    {
        LeCreateCis packet = (LeCreateCis)base.packet;

        int vindex = -1;
        if (index == ++vindex)
        {
            // Setting the count does not resize ConnectionHandlesList, so the number of handle
            // rows stays the same.
            packet.UserFields.CisCount = Convert.ToUInt32(value, 16);
            return;
        }

        for(int i=0;i<packet.UserFields.ConnectionHandlesList.Count;i++)
        {
            if (index == ++vindex)
            {
                packet.UserFields.ConnectionHandlesList[i].CisConnectionHandle = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++vindex)
            {
                packet.UserFields.ConnectionHandlesList[i].AclConnectionHandle = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}

#endregion
}
