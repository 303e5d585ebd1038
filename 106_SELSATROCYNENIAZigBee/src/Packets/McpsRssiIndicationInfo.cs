/*
 * Presents an RSSI indication packet as an ordered list of five fields (PacketLength, ProtocolID,
 * Event Code, Length, RSSI) and writes edited values back into the packet. The constructor fills
 * the list at once through UpdateFieldInfoFromPacket. UpdatePacketFromFieldInfo takes an index
 * into that same list, so both methods must keep the same field order.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
public class McpsRssiIndicationInfo : PacketInfoBase
{
    public McpsRssiIndicationInfo(McpsRssiIndication packet) : base(packet)
    {
        this.UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
        get { return "Mcps Rssi Indication";  }
    }
    
    public override string DisplayGroup
    {
        get { return "MLME Indication Packets";  }
    }
    
    public override void UpdateFieldInfoFromPacket()
    {
        // The cast through object is checked only at run time, so a non-null packet of another
        // type fails here with an InvalidCastException.
        McpsRssiIndication _typedPacket = (McpsRssiIndication)(object)packet;
        
        // Clearing first lets this run again after edits without appending a second copy of every
        // field.
        fieldInfoList.Clear();
        fieldInfoList.Add(new PacketFieldInfo("PacketLength", @"", 32, FormatValue(_typedPacket.UserFields.Packetlength, 32, false), "", "", "", true, true));

        // The description puts the field name and a blank line ahead of the shared ProtocolID
        // text; the fifth argument is the raw value decoded to its name.
        fieldInfoList.Add(new PacketFieldInfo("ProtocolID", "ProtocolID\r\n\r\n"+ProtocolIdInfo.ProtocolIdToDescription(), 8, FormatValue(_typedPacket.UserFields.Protocolid, 8, false), ProtocolIdInfo.ProtocolIdToString(ProtocolIdInfo.ValueToProtocolId(_typedPacket.UserFields.Protocolid)), "", "", true, false ));

        fieldInfoList.Add(new PacketFieldInfo("Event Code", CommandOpcodeInfo.CommandOpcodeToDescription(), 8, FormatValue(_typedPacket.UserFields.EventCode, 8, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(_typedPacket.UserFields.EventCode)), "", "", false, false ));

        fieldInfoList.Add(new PacketFieldInfo("Length", @"Payload Length", 16, FormatValue(_typedPacket.UserFields.Length, 16, false), "", "", "", true, true));

        fieldInfoList.Add(new PacketFieldInfo("RSSI", @"", 8, FormatValue(_typedPacket.UserFields.Rssi, 8, false), "", "", "", true, false ));
     }
     
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
        McpsRssiIndication _typedPacket = (McpsRssiIndication)(object)packet;
        
        // Starting at -1 makes the first ++i compare index with 0, so each branch matches one list
        // position; an index past the last field falls through and changes nothing.
        int i = -1;
        // Values are parsed as hexadecimal: text that is not hex throws FormatException, and a
        // value above FFFFFFFF throws OverflowException.
        if( index == ++i ) { _typedPacket.UserFields.Packetlength = Convert.ToUInt32(value, 16); return; }
        if( index == ++i ) { _typedPacket.UserFields.Protocolid = Convert.ToUInt32(value, 16); return; }
        if( index == ++i ) { throw new Exception("Tried to set non-settable field EventCode"); }
        if( index == ++i ) { _typedPacket.UserFields.Length = Convert.ToUInt32(value, 16); return; }
        // No check against RSSI's 8-bit display width is made here, so text such as 1FF still
        // parses.
        if( index == ++i ) { _typedPacket.UserFields.Rssi = Convert.ToUInt32(value, 16); return; }
    }

}

}
