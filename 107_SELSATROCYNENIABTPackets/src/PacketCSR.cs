/*
 * Describes seven vendor-specific CSR packet types as ordered lists of named fields, and writes
 * edited values back into the packets. Each class wraps one packet object given to its constructor
 * and rebuilds its field list from the packet's UserFields right away. The list always starts with
 * a common header: an 8-bit RESERVED field, then 16-bit TYPE, LENGTH, SEQNO, VARID and STATUS
 * fields. Except in the warm reset class, TESTID and the type-specific fields follow.
 * UpdatePacketFromFieldInfo takes a position in that list, so list order and branch order must
 * stay in step. Header positions throw, and settable positions parse the new value as hexadecimal.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets 
{
/// <summary>
/// Field view of a CSRRxData1 packet: seven header fields followed by the Freq, Highside and ATTN
/// fields, which are the only three that can be changed.
/// </summary>
public class CSRRxData1Info : PacketInfoBase
{
    public CSRRxData1Info(CSRRxData1 packet)
        : base(packet)
    {
        // The list is filled here so it is populated as soon as the object exists; later changes
        // to the packet show up only after this method is called again.
        UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
        get
        {
            return "C S R Rx Data 1";
        }
    }

    public override string DisplayGroup
    {
        get
        {
            // All seven classes in this namespace return this same group string.
            return "Vendor Specific CSR";
        }
    }

    public override void UpdateFieldInfoFromPacket()
    {
        // The constructor accepts only a CSRRxData1, so this cast matches the object that was
        // passed in at construction.
        CSRRxData1 fieldSource = (CSRRxData1)packet;

        // Clearing first lets this method run any number of times without adding a second copy of
        // every field.
        fieldInfoList.Clear();
        // The position of each Add is the index that UpdatePacketFromFieldInfo expects, so
        // RESERVED is 0, TYPE is 1, and so on up to ATTN at 9. The width given to PacketFieldInfo
        // and to FormatValue is the same number on every line.
        fieldInfoList.Add(new PacketFieldInfo("RESERVED", "", 8, FormatValue(fieldSource.UserFields.Reserved,8, false), "", "", "", false, false, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("TYPE", "", 16, FormatValue(fieldSource.UserFields.Type,16, false), "", "", "", false, true, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("LENGTH", "", 16, FormatValue(fieldSource.UserFields.Length,16, false), "", "", "", false, true, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("SEQNO", "", 16, FormatValue(fieldSource.UserFields.Seqno,16, false), "", "", "", false, true, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("VARID", "", 16, FormatValue(fieldSource.UserFields.Varid,16, false), "", "", "", false, true, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("STATUS", "", 16, FormatValue(fieldSource.UserFields.Status,16, false), "", "", "", false, false, false, DataEntryMode.DontCare));
        // TESTID is the only header field in this class with a non-empty description.
        fieldInfoList.Add(new PacketFieldInfo("TESTID", "RX DATA 1", 16, FormatValue(fieldSource.UserFields.Testid,16, false), "", "", "", false, true, false, DataEntryMode.DontCare));
        // The eighth argument is true for exactly the three fields that UpdatePacketFromFieldInfo
        // assigns, and false for every field that throws there.
        fieldInfoList.Add(new PacketFieldInfo("Freq", "", 16, FormatValue(fieldSource.UserFields.Freq,16, false), "", "", "", true, true, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("Highside", "", 16, FormatValue(fieldSource.UserFields.Highside,16, false), "", "", "", true, true, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("ATTN", "", 16, FormatValue(fieldSource.UserFields.Attn,16, false), "", "", "", true, false, false, DataEntryMode.DontCare));
    }

    /// <summary>
    /// Maps a list position to a packet field. Each else-if pre-increments fieldIndex before
    /// comparing, so the branches test 0, 1, 2 and so on in order. An index outside 0 to 9,
    /// including a negative one, matches no branch, and the method returns without changing
    /// anything.
    /// </summary>
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
        CSRRxData1 fieldSource = (CSRRxData1)packet;
        // Starting at -1 means the first ++fieldIndex produces 0, so the first branch handles
        // position 0.
        int fieldIndex = -1;
        if (index == ++fieldIndex)
        { //Reserved
            // The header fields cannot be written through this method. Every position from 0
            // through 6 throws before the packet is touched.
            throw (new Exception("Tried to set non-settable field Reserved"));
        }
        else if (index == ++fieldIndex) 
        { //Type
            throw (new Exception("Tried to set non-settable field Type"));
        }
        else if (index == ++fieldIndex) 
        { //Length
            throw (new Exception("Tried to set non-settable field Length"));
        }
        else if (index == ++fieldIndex) 
        { //Seqno
            throw (new Exception("Tried to set non-settable field Seqno"));
        }
        else if (index == ++fieldIndex) 
        { //Varid
            throw (new Exception("Tried to set non-settable field Varid"));
        }
        else if (index == ++fieldIndex) 
        { //Status
            throw (new Exception("Tried to set non-settable field Status"));
        }
        else if (index == ++fieldIndex) 
        { //Testid
            throw (new Exception("Tried to set non-settable field Testid"));
        }
        else if (index == ++fieldIndex) 
        { //Freq
            // The text is parsed as base 16, so "1A" stores 26 and "0x1A" also stores 26. Letters
            // that are not hex digits raise FormatException, and values above 0xFFFFFFFF raise
            // OverflowException. In either case the field is left unchanged.
            fieldSource.UserFields.Freq = Convert.ToUInt32(value, 16);
        }
        else if (index == ++fieldIndex) 
        { //Highside
            fieldSource.UserFields.Highside = Convert.ToUInt32(value, 16);
        }
        else if (index == ++fieldIndex) 
        { //ATTN
            // This is the last branch, so position 9 is the highest index that has any effect. The
            // field list is not rebuilt here, so the displayed text stays as it was until
            // UpdateFieldInfoFromPacket runs again.
            fieldSource.UserFields.Attn = Convert.ToUInt32(value, 16);
        }
    }
}

/// <summary>
/// Field view of a CSRConfigTxPower packet: the common header and TESTID, then a 16-bit DB field
/// and a 32-bit RSVD field. Only DB can be changed.
/// </summary>
public class CSRConfigTxPowerInfo : PacketInfoBase
{
    public CSRConfigTxPowerInfo(CSRConfigTxPower packet)
        : base(packet)
    {
        // Builds the list at construction, in the same way as the other classes here.
        UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
        get
        {
            return "C S R Config Tx Power";
        }
    }

    public override string DisplayGroup
    {
        get
        {
            return "Vendor Specific CSR";
        }
    }

    public override void UpdateFieldInfoFromPacket()
    {
        // Safe to cast because the constructor takes only a CSRConfigTxPower.
        CSRConfigTxPower fieldSource = (CSRConfigTxPower)packet;

        // Without this Clear, repeated refreshes would append duplicates and shift every index
        // past the first copy.
        fieldInfoList.Clear();
        fieldInfoList.Add(new PacketFieldInfo("RESERVED", "", 8, FormatValue(fieldSource.UserFields.Reserved,8, false), "", "", "", false, false, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("TYPE", "", 16, FormatValue(fieldSource.UserFields.Type,16, false), "", "", "", false, true, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("LENGTH", "", 16, FormatValue(fieldSource.UserFields.Length,16, false), "", "", "", false, true, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("SEQNO", "", 16, FormatValue(fieldSource.UserFields.Seqno,16, false), "", "", "", false, true, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("VARID", "", 16, FormatValue(fieldSource.UserFields.Varid,16, false), "", "", "", false, true, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("STATUS", "", 16, FormatValue(fieldSource.UserFields.Status,16, false), "", "", "", false, false, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("TESTID", "", 16, FormatValue(fieldSource.UserFields.Testid,16, false), "", "", "", false, true, false, DataEntryMode.DontCare));
        // DB is at position 7 and is the only entry here whose eighth argument is true, which
        // matches the single assigning branch below.
        fieldInfoList.Add(new PacketFieldInfo("DB", "", 16, FormatValue(fieldSource.UserFields.Db,16, false), "", "", "", true, true, false, DataEntryMode.DontCare));
        // RSVD is 32 bits wide here, compared with 16 in the packet-type class and 64 in the warm
        // reset class. The width passed to FormatValue follows the same value.
        fieldInfoList.Add(new PacketFieldInfo("RSVD", "", 32, FormatValue(fieldSource.UserFields.Rsvd,32, false), "", "", "", false, false, false, DataEntryMode.DontCare));
    }

    /// <summary>
    /// Positions 0 to 6 and position 8 throw, position 7 writes DB, and any other index does
    /// nothing.
    /// </summary>
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
        CSRConfigTxPower fieldSource = (CSRConfigTxPower)packet;
        // Same -1 start as the other classes, so that the first compare is against 0.
        int fieldIndex = -1;
        if (index == ++fieldIndex)
        { //Reserved
            throw (new Exception("Tried to set non-settable field Reserved"));
        }
        else if (index == ++fieldIndex) 
        { //Type
            throw (new Exception("Tried to set non-settable field Type"));
        }
        else if (index == ++fieldIndex) 
        { //Length
            throw (new Exception("Tried to set non-settable field Length"));
        }
        else if (index == ++fieldIndex) 
        { //Seqno
            throw (new Exception("Tried to set non-settable field Seqno"));
        }
        else if (index == ++fieldIndex) 
        { //Varid
            throw (new Exception("Tried to set non-settable field Varid"));
        }
        else if (index == ++fieldIndex) 
        { //Status
            throw (new Exception("Tried to set non-settable field Status"));
        }
        else if (index == ++fieldIndex) 
        { //Testid
            throw (new Exception("Tried to set non-settable field Testid"));
        }
        else if (index == ++fieldIndex) 
        { //Db
            // Hex text such as "FF" becomes 255 in Db. A parse failure throws before the
            // assignment, so Db keeps its old value.
            fieldSource.UserFields.Db = Convert.ToUInt32(value, 16);
        }
        else if (index == ++fieldIndex) 
        { //Rsvd
            // RSVD is the final position, 8, and is read-only. A request to write it throws just
            // like the header fields.
            throw (new Exception("Tried to set non-settable field Rsvd"));
        }
    }
}

/// <summary>
/// Field view of a CSRConfigPktType packet. After the header it lists PacketType, PacketSize and a
/// 16-bit RSVD. PacketType is the only field in these classes that also shows a decoded name next
/// to its raw value.
/// </summary>
public class CSRConfigPktTypeInfo : PacketInfoBase
{
    public CSRConfigPktTypeInfo(CSRConfigPktType packet)
        : base(packet)
    {
        // Populates the list immediately, so the PacketType lookups below also run during
        // construction.
        UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
        get
        {
            return "C S R Config Pkt Type";
        }
    }

    public override string DisplayGroup
    {
        get
        {
            return "Vendor Specific CSR";
        }
    }

    public override void UpdateFieldInfoFromPacket()
    {
        // The cast matches the constructor's parameter type.
        CSRConfigPktType fieldSource = (CSRConfigPktType)packet;

        // Resets the list so each call yields exactly ten entries, at positions 0 to 9.
        fieldInfoList.Clear();
        fieldInfoList.Add(new PacketFieldInfo("RESERVED", "", 8, FormatValue(fieldSource.UserFields.Reserved,8, false), "", "", "", false, false, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("TYPE", "", 16, FormatValue(fieldSource.UserFields.Type,16, false), "", "", "", false, true, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("LENGTH", "", 16, FormatValue(fieldSource.UserFields.Length,16, false), "", "", "", false, true, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("SEQNO", "", 16, FormatValue(fieldSource.UserFields.Seqno,16, false), "", "", "", false, true, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("VARID", "", 16, FormatValue(fieldSource.UserFields.Varid,16, false), "", "", "", false, true, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("STATUS", "", 16, FormatValue(fieldSource.UserFields.Status,16, false), "", "", "", false, false, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("TESTID", "", 16, FormatValue(fieldSource.UserFields.Testid,16, false), "", "", "", false, true, false, DataEntryMode.DontCare));
        // The raw Packettype number goes through ValueToCsrPacketType and then
        // CsrPacketTypeToString, and the result is passed as the fifth argument. The description
        // comes from CsrPacketTypeToDescription, which takes no argument, so it does not depend on
        // the current value.
        fieldInfoList.Add(new PacketFieldInfo("PacketType", CsrPacketTypeInfo.CsrPacketTypeToDescription(), 16, FormatValue(fieldSource.UserFields.Packettype,16, false), CsrPacketTypeInfo.CsrPacketTypeToString(CsrPacketTypeInfo.ValueToCsrPacketType(fieldSource.UserFields.Packettype)), "", "", true, true, false, DataEntryMode.DontCare));
        // PacketSize sits at position 8. Both it and PacketType pass true as the eighth argument,
        // matching their assigning branches.
        fieldInfoList.Add(new PacketFieldInfo("PacketSize", "", 16, FormatValue(fieldSource.UserFields.Packetsize,16, false), "", "", "", true, true, false, DataEntryMode.DontCare));
        // The trailing RSVD field, 16 bits wide here, is at position 9 and passes false, matching
        // the throwing branch for it.
        fieldInfoList.Add(new PacketFieldInfo("RSVD", "", 16, FormatValue(fieldSource.UserFields.Rsvd,16, false), "", "", "", false, false, false, DataEntryMode.DontCare));
    }

    /// <summary>
    /// Positions 7 and 8 are writable. Positions 0 to 6 and 9 throw, and every other index does
    /// nothing.
    /// </summary>
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
        CSRConfigPktType fieldSource = (CSRConfigPktType)packet;
        // fieldIndex counts up from 0 through the branches, one step per else-if.
        int fieldIndex = -1;
        if (index == ++fieldIndex)
        { //Reserved
            throw (new Exception("Tried to set non-settable field Reserved"));
        }
        else if (index == ++fieldIndex) 
        { //Type
            throw (new Exception("Tried to set non-settable field Type"));
        }
        else if (index == ++fieldIndex) 
        { //Length
            throw (new Exception("Tried to set non-settable field Length"));
        }
        else if (index == ++fieldIndex) 
        { //Seqno
            throw (new Exception("Tried to set non-settable field Seqno"));
        }
        else if (index == ++fieldIndex) 
        { //Varid
            throw (new Exception("Tried to set non-settable field Varid"));
        }
        else if (index == ++fieldIndex) 
        { //Status
            throw (new Exception("Tried to set non-settable field Status"));
        }
        else if (index == ++fieldIndex) 
        { //Testid
            throw (new Exception("Tried to set non-settable field Testid"));
        }
        else if (index == ++fieldIndex) 
        { //Packettype
            // Writes the raw number only. The decoded name in the list is not updated until
            // UpdateFieldInfoFromPacket runs again, so "3" stores 3 and the old name still shows
            // until then.
            fieldSource.UserFields.Packettype = Convert.ToUInt32(value, 16);
        }
        else if (index == ++fieldIndex) 
        { //Packetsize
            // Parsed as hex like every other setter, so "100" sets Packetsize to 256, not 100.
            fieldSource.UserFields.Packetsize = Convert.ToUInt32(value, 16);
        }
        else if (index == ++fieldIndex) 
        { //Rsvd
            // Position 9 is read-only, matching the false flag in the list.
            throw (new Exception("Tried to set non-settable field Rsvd"));
        }
    }
}

/// <summary>
/// Field view of a CSRCfgFreq packet. After the header it has three editable 16-bit timing fields:
/// TxRxFREQ, Loopback and ReportInterval. These are the first fields in this group with long
/// descriptions.
/// </summary>
public class CSRCfgFreqInfo : PacketInfoBase
{
    public CSRCfgFreqInfo(CSRCfgFreq packet)
        : base(packet)
    {
        // Fills the list at construction so it is never empty when read.
        UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
        get
        {
            return "C S R Cfg Freq";
        }
    }

    public override string DisplayGroup
    {
        get
        {
            return "Vendor Specific CSR";
        }
    }

    public override void UpdateFieldInfoFromPacket()
    {
        // The cast is valid because the constructor accepts only a CSRCfgFreq.
        CSRCfgFreq fieldSource = (CSRCfgFreq)packet;

        // Clearing first keeps the entry count fixed at ten.
        fieldInfoList.Clear();
        fieldInfoList.Add(new PacketFieldInfo("RESERVED", "", 8, FormatValue(fieldSource.UserFields.Reserved,8, false), "", "", "", false, false, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("TYPE", "", 16, FormatValue(fieldSource.UserFields.Type,16, false), "", "", "", false, true, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("LENGTH", "", 16, FormatValue(fieldSource.UserFields.Length,16, false), "", "", "", false, true, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("SEQNO", "", 16, FormatValue(fieldSource.UserFields.Seqno,16, false), "", "", "", false, true, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("VARID", "", 16, FormatValue(fieldSource.UserFields.Varid,16, false), "", "", "", false, true, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("STATUS", "", 16, FormatValue(fieldSource.UserFields.Status,16, false), "", "", "", false, false, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("TESTID", "", 16, FormatValue(fieldSource.UserFields.Testid,16, false), "", "", "", false, true, false, DataEntryMode.DontCare));
        // These three fields pass DataEntryMode.UnsignedValue, unlike the DontCare used in the
        // first three classes. The text describes the value in microseconds.
        fieldInfoList.Add(new PacketFieldInfo("TxRxFREQ", "Interval in microseconds between transmissions and expected receptions", 16, FormatValue(fieldSource.UserFields.Txrxfreq,16, false), "", "", "", true, true, false, DataEntryMode.UnsignedValue));
        fieldInfoList.Add(new PacketFieldInfo("Loopback", "Offset in microseconds between a reception event and retransmission of the data in loopback", 16, FormatValue(fieldSource.UserFields.Loopback,16, false), "", "", "", true, true, false, DataEntryMode.UnsignedValue));
        // ReportInterval is at position 9. Its description gives seconds, while the two fields
        // before it give microseconds.
        fieldInfoList.Add(new PacketFieldInfo("ReportInterval", "Interval in seconds between reports sent to the host for the sets of RXData and BER tests", 16, FormatValue(fieldSource.UserFields.Reportinterval,16, false), "", "", "", true, true, false, DataEntryMode.UnsignedValue));
    }

    /// <summary>
    /// Positions 7, 8 and 9 are assigned. Positions 0 to 6 throw, and other indexes do nothing.
    /// </summary>
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
        CSRCfgFreq fieldSource = (CSRCfgFreq)packet;
        // The first ++ makes this 0, so branch order equals list order.
        int fieldIndex = -1;
        if (index == ++fieldIndex)
        { //Reserved
            throw (new Exception("Tried to set non-settable field Reserved"));
        }
        else if (index == ++fieldIndex) 
        { //Type
            throw (new Exception("Tried to set non-settable field Type"));
        }
        else if (index == ++fieldIndex) 
        { //Length
            throw (new Exception("Tried to set non-settable field Length"));
        }
        else if (index == ++fieldIndex) 
        { //Seqno
            throw (new Exception("Tried to set non-settable field Seqno"));
        }
        else if (index == ++fieldIndex) 
        { //Varid
            throw (new Exception("Tried to set non-settable field Varid"));
        }
        else if (index == ++fieldIndex) 
        { //Status
            throw (new Exception("Tried to set non-settable field Status"));
        }
        else if (index == ++fieldIndex) 
        { //Testid
            throw (new Exception("Tried to set non-settable field Testid"));
        }
        else if (index == ++fieldIndex) 
        { //Txrxfreq
            // The parse is base 16 even though these values are described as time spans, so "64"
            // stores 100 microseconds, not 64.
            fieldSource.UserFields.Txrxfreq = Convert.ToUInt32(value, 16);
        }
        else if (index == ++fieldIndex) 
        { //Loopback
            // Loopback, at position 8, uses the same hex parse as the others.
            fieldSource.UserFields.Loopback = Convert.ToUInt32(value, 16);
        }
        else if (index == ++fieldIndex) 
        { //Reportinterval
            // ReportInterval is the last position here. Writing "A" stores 10 seconds.
            fieldSource.UserFields.Reportinterval = Convert.ToUInt32(value, 16);
        }
    }
}

/// <summary>
/// Field view of a CSRBer1 packet. After the header it lists LOFreq, Highside and RX_Attenuation.
/// Only the first two can be changed, even though all three use UnsignedValue entry.
/// </summary>
public class CSRBer1Info : PacketInfoBase
{
    public CSRBer1Info(CSRBer1 packet)
        : base(packet)
    {
        // The constructor builds the list straight away, as in the classes before it.
        UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
        get
        {
            return "C S R Ber 1";
        }
    }

    public override string DisplayGroup
    {
        get
        {
            return "Vendor Specific CSR";
        }
    }

    public override void UpdateFieldInfoFromPacket()
    {
        // Casting to the concrete type gives access to this packet's UserFields members.
        CSRBer1 fieldSource = (CSRBer1)packet;

        // Prevents repeated refreshes from stacking entries.
        fieldInfoList.Clear();
        fieldInfoList.Add(new PacketFieldInfo("RESERVED", "", 8, FormatValue(fieldSource.UserFields.Reserved,8, false), "", "", "", false, false, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("TYPE", "", 16, FormatValue(fieldSource.UserFields.Type,16, false), "", "", "", false, true, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("LENGTH", "", 16, FormatValue(fieldSource.UserFields.Length,16, false), "", "", "", false, true, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("SEQNO", "", 16, FormatValue(fieldSource.UserFields.Seqno,16, false), "", "", "", false, true, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("VARID", "", 16, FormatValue(fieldSource.UserFields.Varid,16, false), "", "", "", false, true, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("STATUS", "", 16, FormatValue(fieldSource.UserFields.Status,16, false), "", "", "", false, false, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("TESTID", "", 16, FormatValue(fieldSource.UserFields.Testid,16, false), "", "", "", false, true, false, DataEntryMode.DontCare));
        // LOFreq, at position 7, is one of two entries here whose eighth argument is true.
        fieldInfoList.Add(new PacketFieldInfo("LOFreq", "LO Frequency", 16, FormatValue(fieldSource.UserFields.Lofreq,16, false), "", "", "", true, true, false, DataEntryMode.UnsignedValue));
        fieldInfoList.Add(new PacketFieldInfo("Highside", "", 16, FormatValue(fieldSource.UserFields.Highside,16, false), "", "", "", true, true, false, DataEntryMode.UnsignedValue));
        // RX_Attenuation passes false as the eighth argument, and the setter throws for position
        // 9, even though the entry still uses UnsignedValue.
        fieldInfoList.Add(new PacketFieldInfo("RX_Attenuation", "", 16, FormatValue(fieldSource.UserFields.RxAttenuation,16, false), "", "", "", false, true, false, DataEntryMode.UnsignedValue));
    }

    /// <summary>
    /// Only positions 7 and 8 assign. Position 9 throws like the header fields, and any other index
    /// does nothing.
    /// </summary>
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
        CSRBer1 fieldSource = (CSRBer1)packet;
        // Same counter pattern, starting at -1 so the first compare is against 0.
        int fieldIndex = -1;
        if (index == ++fieldIndex)
        { //Reserved
            throw (new Exception("Tried to set non-settable field Reserved"));
        }
        else if (index == ++fieldIndex) 
        { //Type
            throw (new Exception("Tried to set non-settable field Type"));
        }
        else if (index == ++fieldIndex) 
        { //Length
            throw (new Exception("Tried to set non-settable field Length"));
        }
        else if (index == ++fieldIndex) 
        { //Seqno
            throw (new Exception("Tried to set non-settable field Seqno"));
        }
        else if (index == ++fieldIndex) 
        { //Varid
            throw (new Exception("Tried to set non-settable field Varid"));
        }
        else if (index == ++fieldIndex) 
        { //Status
            throw (new Exception("Tried to set non-settable field Status"));
        }
        else if (index == ++fieldIndex) 
        { //Testid
            throw (new Exception("Tried to set non-settable field Testid"));
        }
        else if (index == ++fieldIndex) 
        { //Lofreq
            // "9C4" stores 2500 in Lofreq. If the parse fails, the field is left unchanged.
            fieldSource.UserFields.Lofreq = Convert.ToUInt32(value, 16);
        }
        else if (index == ++fieldIndex) 
        { //Highside
            // Highside is at position 8, as in the RxData1 class, and uses the same hex parse.
            fieldSource.UserFields.Highside = Convert.ToUInt32(value, 16);
        }
        else if (index == ++fieldIndex) 
        { //RxAttenuation
            // This read-only branch is the last one, so index 9 always throws in this class.
            throw (new Exception("Tried to set non-settable field RxAttenuation"));
        }
    }
}

/// <summary>
/// Field view of a CSRConfigBitErr packet. After the header it adds a 32-bit BitCount and a 16-bit
/// Reset, both editable.
/// </summary>
public class CSRConfigBitErrInfo : PacketInfoBase
{
    public CSRConfigBitErrInfo(CSRConfigBitErr packet)
        : base(packet)
    {
        // Builds the list on construction so both editable fields are listed from the start.
        UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
        get
        {
            return "C S R Config Bit Err";
        }
    }

    public override string DisplayGroup
    {
        get
        {
            return "Vendor Specific CSR";
        }
    }

    public override void UpdateFieldInfoFromPacket()
    {
        // The cast matches the constructor parameter type.
        CSRConfigBitErr fieldSource = (CSRConfigBitErr)packet;

        // Keeps the list at exactly nine entries, at positions 0 to 8.
        fieldInfoList.Clear();
        fieldInfoList.Add(new PacketFieldInfo("RESERVED", "", 8, FormatValue(fieldSource.UserFields.Reserved,8, false), "", "", "", false, false, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("TYPE", "", 16, FormatValue(fieldSource.UserFields.Type,16, false), "", "", "", false, true, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("LENGTH", "", 16, FormatValue(fieldSource.UserFields.Length,16, false), "", "", "", false, true, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("SEQNO", "", 16, FormatValue(fieldSource.UserFields.Seqno,16, false), "", "", "", false, true, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("VARID", "", 16, FormatValue(fieldSource.UserFields.Varid,16, false), "", "", "", false, true, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("STATUS", "", 16, FormatValue(fieldSource.UserFields.Status,16, false), "", "", "", false, false, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("TESTID", "", 16, FormatValue(fieldSource.UserFields.Testid,16, false), "", "", "", false, true, false, DataEntryMode.DontCare));
        // BitCount is the only 32-bit editable field in these classes. A hex value up to
        // "FFFFFFFF" fits, and that value is 4294967295.
        fieldInfoList.Add(new PacketFieldInfo("BitCount", "Total number of bits to receive before the counter is reset to zero", 32, FormatValue(fieldSource.UserFields.Bitcount,32, false), "", "", "", true, true, false, DataEntryMode.UnsignedValue));
        // Reset is at position 8 and passes true, matching its assigning branch.
        fieldInfoList.Add(new PacketFieldInfo("Reset", "", 16, FormatValue(fieldSource.UserFields.Reset,16, false), "", "", "", true, true, false, DataEntryMode.UnsignedValue));
    }

    /// <summary>
    /// Positions 7 and 8 assign. Positions 0 to 6 throw, and other indexes do nothing.
    /// </summary>
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
        CSRConfigBitErr fieldSource = (CSRConfigBitErr)packet;
        // Starts at -1 so the branch sequence begins at 0.
        int fieldIndex = -1;
        if (index == ++fieldIndex)
        { //Reserved
            throw (new Exception("Tried to set non-settable field Reserved"));
        }
        else if (index == ++fieldIndex) 
        { //Type
            throw (new Exception("Tried to set non-settable field Type"));
        }
        else if (index == ++fieldIndex) 
        { //Length
            throw (new Exception("Tried to set non-settable field Length"));
        }
        else if (index == ++fieldIndex) 
        { //Seqno
            throw (new Exception("Tried to set non-settable field Seqno"));
        }
        else if (index == ++fieldIndex) 
        { //Varid
            throw (new Exception("Tried to set non-settable field Varid"));
        }
        else if (index == ++fieldIndex) 
        { //Status
            throw (new Exception("Tried to set non-settable field Status"));
        }
        else if (index == ++fieldIndex) 
        { //Testid
            throw (new Exception("Tried to set non-settable field Testid"));
        }
        else if (index == ++fieldIndex) 
        { //Bitcount
            // "F4240" parses to 1000000, which is stored in Bitcount.
            fieldSource.UserFields.Bitcount = Convert.ToUInt32(value, 16);
        }
        else if (index == ++fieldIndex) 
        { //Reset
            // Reset is the last branch, so index 9 and above match nothing here.
            fieldSource.UserFields.Reset = Convert.ToUInt32(value, 16);
        }
    }
}

/// <summary>
/// Field view of a CSRWarmReset packet: the header without TESTID, plus a 64-bit RSVD field. No
/// field in this class can be changed.
/// </summary>
public class CSRWarmResetInfo : PacketInfoBase
{
    public CSRWarmResetInfo(CSRWarmReset packet)
        : base(packet)
    {
        // Builds the seven-entry list at construction.
        UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
        get
        {
            return "C S R Warm Reset";
        }
    }

    public override string DisplayGroup
    {
        get
        {
            return "Vendor Specific CSR";
        }
    }

    public override void UpdateFieldInfoFromPacket()
    {
        // The cast follows the constructor parameter type.
        CSRWarmReset fieldSource = (CSRWarmReset)packet;

        // Clearing keeps the count at seven, at positions 0 to 6.
        fieldInfoList.Clear();
        fieldInfoList.Add(new PacketFieldInfo("RESERVED", "", 8, FormatValue(fieldSource.UserFields.Reserved,8, false), "", "", "", false, false, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("TYPE", "", 16, FormatValue(fieldSource.UserFields.Type,16, false), "", "", "", false, true, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("LENGTH", "", 16, FormatValue(fieldSource.UserFields.Length,16, false), "", "", "", false, true, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("SEQNO", "", 16, FormatValue(fieldSource.UserFields.Seqno,16, false), "", "", "", false, true, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("VARID", "", 16, FormatValue(fieldSource.UserFields.Varid,16, false), "", "", "", false, true, false, DataEntryMode.DontCare));
        fieldInfoList.Add(new PacketFieldInfo("STATUS", "", 16, FormatValue(fieldSource.UserFields.Status,16, false), "", "", "", false, false, false, DataEntryMode.DontCare));
        // RSVD at position 6 is the widest field here, at 64 bits. TESTID is missing, so RSVD
        // takes the position TESTID has in the other classes.
        fieldInfoList.Add(new PacketFieldInfo("RSVD", "", 64, FormatValue(fieldSource.UserFields.Rsvd,64, false), "", "", "", false, false, false, DataEntryMode.DontCare));
    }

    /// <summary>
    /// Every position from 0 to 6 throws, and any other index falls through without effect, so this
    /// method never changes the packet.
    /// </summary>
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
        CSRWarmReset fieldSource = (CSRWarmReset)packet;
        // The same -1 start applies, even though no branch assigns anything.
        int fieldIndex = -1;
        if (index == ++fieldIndex)
        { //Reserved
            throw (new Exception("Tried to set non-settable field Reserved"));
        }
        else if (index == ++fieldIndex) 
        { //Type
            throw (new Exception("Tried to set non-settable field Type"));
        }
        else if (index == ++fieldIndex) 
        { //Length
            throw (new Exception("Tried to set non-settable field Length"));
        }
        else if (index == ++fieldIndex) 
        { //Seqno
            throw (new Exception("Tried to set non-settable field Seqno"));
        }
        else if (index == ++fieldIndex) 
        { //Varid
            throw (new Exception("Tried to set non-settable field Varid"));
        }
        else if (index == ++fieldIndex) 
        { //Status
            throw (new Exception("Tried to set non-settable field Status"));
        }
        else if (index == ++fieldIndex) 
        { //Rsvd
            // Position 6, RSVD, is the last position and is read-only like the rest.
            throw (new Exception("Tried to set non-settable field Rsvd"));
        }
    }
}

}
