/*
 * Presents a CCA scan confirmation as five ordered fields and writes edited values back. The
 * constructor fills the list by calling UpdateFieldInfoFromPacket, which clears it and adds
 * PacketLength, ProtocolID, Event Code, Length and Status in that order. UpdatePacketFromFieldInfo
 * uses that position as its index, so the two methods must list fields in the same order.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
public class VsDutCcaScanConfirmationInfo : PacketInfoBase
{
    public VsDutCcaScanConfirmationInfo(VsDutCcaScanConfirmation packet) : base(packet)
    {
        this.UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
        get { return "Vs Dut Cca Scan Confirmation";  }
    }
    
    public override string DisplayGroup
    {
        get { return "MLME Confirmation Packets";  }
    }
    
    public override void UpdateFieldInfoFromPacket()
    {
        VsDutCcaScanConfirmation _typedPacket = (VsDutCcaScanConfirmation)(object)packet;
        
        fieldInfoList.Clear();
        fieldInfoList.Add(new PacketFieldInfo("PacketLength", @"", 32, FormatValue(_typedPacket.UserFields.Packetlength, 32, false), "", "", "", true, true));

        fieldInfoList.Add(new PacketFieldInfo("ProtocolID", "ProtocolID\r\n\r\n"+ProtocolIdInfo.ProtocolIdToDescription(), 8, FormatValue(_typedPacket.UserFields.Protocolid, 8, false), ProtocolIdInfo.ProtocolIdToString(ProtocolIdInfo.ValueToProtocolId(_typedPacket.UserFields.Protocolid)), "", "", true, false ));

        // Unlike ProtocolID and Status, the Event Code description is the shared opcode text with
        // no field-name prefix.
        fieldInfoList.Add(new PacketFieldInfo("Event Code", CommandOpcodeInfo.CommandOpcodeToDescription(), 8, FormatValue(_typedPacket.UserFields.EventCode, 8, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(_typedPacket.UserFields.EventCode)), "", "", false, false ));

        fieldInfoList.Add(new PacketFieldInfo("Length", @"Payload Length", 16, FormatValue(_typedPacket.UserFields.Length, 16, false), "", "", "", true, true));

        // Status is shown both as hex and as the error code name that ValueToErrorCode and
        // ErrorCodeToString derive from it.
        fieldInfoList.Add(new PacketFieldInfo("Status", "Status\r\n\r\n"+ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(_typedPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(_typedPacket.UserFields.Status)), "", "", true, false ));
     }
     
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
        VsDutCcaScanConfirmation _typedPacket = (VsDutCcaScanConfirmation)(object)packet;
        
        // Each ++i advances to the next list position, so index 4 reaches Status after four failed
        // comparisons; an index of 5 or more matches nothing and returns silently.
        int i = -1;
        if( index == ++i ) { _typedPacket.UserFields.Packetlength = Convert.ToUInt32(value, 16); return; }
        if( index == ++i ) { _typedPacket.UserFields.Protocolid = Convert.ToUInt32(value, 16); return; }
        // Event Code is read-only here; an edit to index 2 throws instead of changing the packet.
        if( index == ++i ) { throw new Exception("Tried to set non-settable field EventCode"); }
        if( index == ++i ) { _typedPacket.UserFields.Length = Convert.ToUInt32(value, 16); return; }
        if( index == ++i ) { _typedPacket.UserFields.Status = Convert.ToUInt32(value, 16); return; }
    }

}

}
