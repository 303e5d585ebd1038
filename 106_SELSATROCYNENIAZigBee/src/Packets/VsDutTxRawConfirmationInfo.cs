/*
 * Presents a raw-transmit confirmation as five ordered fields, PacketLength, ProtocolID, Event
 * Code, Length and Status, and writes edited values back into the packet.
 * UpdateFieldInfoFromPacket rebuilds the field list and is called from the constructor, so the
 * list is ready once the object exists. UpdatePacketFromFieldInfo receives a position in that
 * list, so field order must stay the same in both methods.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
public class VsDutTxRawConfirmationInfo : PacketInfoBase
{
    public VsDutTxRawConfirmationInfo(VsDutTxRawConfirmation packet) : base(packet)
    {
        this.UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
        get { return "Vs Dut Tx Raw Confirmation";  }
    }
    
    public override string DisplayGroup
    {
        get { return "MLME Confirmation Packets";  }
    }
    
    public override void UpdateFieldInfoFromPacket()
    {
        // The cast through object is only checked at run time; a non-null packet of another type
        // throws InvalidCastException here.
        VsDutTxRawConfirmation _typedPacket = (VsDutTxRawConfirmation)(object)packet;
        
        // Without this clear, each refresh would append a second set of entries after the first.
        fieldInfoList.Clear();
        fieldInfoList.Add(new PacketFieldInfo("PacketLength", @"", 32, FormatValue(_typedPacket.UserFields.Packetlength, 32, false), "", "", "", true, true));

        fieldInfoList.Add(new PacketFieldInfo("ProtocolID", "ProtocolID\r\n\r\n"+ProtocolIdInfo.ProtocolIdToDescription(), 8, FormatValue(_typedPacket.UserFields.Protocolid, 8, false), ProtocolIdInfo.ProtocolIdToString(ProtocolIdInfo.ValueToProtocolId(_typedPacket.UserFields.Protocolid)), "", "", true, false ));

        fieldInfoList.Add(new PacketFieldInfo("Event Code", CommandOpcodeInfo.CommandOpcodeToDescription(), 8, FormatValue(_typedPacket.UserFields.EventCode, 8, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(_typedPacket.UserFields.EventCode)), "", "", false, false ));

        // Length is formatted as 16 bits, while ProtocolID, Event Code and Status use 8 and
        // PacketLength uses 32.
        fieldInfoList.Add(new PacketFieldInfo("Length", @"Payload Length", 16, FormatValue(_typedPacket.UserFields.Length, 16, false), "", "", "", true, true));

        fieldInfoList.Add(new PacketFieldInfo("Status", "Status\r\n\r\n"+ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(_typedPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(_typedPacket.UserFields.Status)), "", "", true, false ));
     }
     
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
        VsDutTxRawConfirmation _typedPacket = (VsDutTxRawConfirmation)(object)packet;
        
        int i = -1;
        // Every settable field is parsed from hexadecimal text, so "1A" sets 26; non-hex text
        // throws FormatException before anything is stored.
        if( index == ++i ) { _typedPacket.UserFields.Packetlength = Convert.ToUInt32(value, 16); return; }
        if( index == ++i ) { _typedPacket.UserFields.Protocolid = Convert.ToUInt32(value, 16); return; }
        // Index 2 always throws, as Event Code has no setter branch.
        if( index == ++i ) { throw new Exception("Tried to set non-settable field EventCode"); }
        if( index == ++i ) { _typedPacket.UserFields.Length = Convert.ToUInt32(value, 16); return; }
        if( index == ++i ) { _typedPacket.UserFields.Status = Convert.ToUInt32(value, 16); return; }
    }

}

}
