/*
 * Presents a poke confirmation as six ordered fields ending with a 32-bit Address, and writes
 * edited values back into the packet. The constructor fills the list through
 * UpdateFieldInfoFromPacket, which clears it before adding fields, so later calls rebuild rather
 * than append. UpdatePacketFromFieldInfo takes a position in that list, so the Add order and the
 * branch order must match.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
public class VsPokeConfirmationInfo : PacketInfoBase
{
    public VsPokeConfirmationInfo(VsPokeConfirmation packet) : base(packet)
    {
        this.UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
        get { return "Vs Poke Confirmation";  }
    }
    
    public override string DisplayGroup
    {
        get { return "MLME Confirmation Packets";  }
    }
    
    public override void UpdateFieldInfoFromPacket()
    {
        // The run-time cast through object throws InvalidCastException if a non-null packet of
        // another type is held.
        VsPokeConfirmation _typedPacket = (VsPokeConfirmation)(object)packet;
        
        fieldInfoList.Clear();
        fieldInfoList.Add(new PacketFieldInfo("PacketLength", @"", 32, FormatValue(_typedPacket.UserFields.Packetlength, 32, false), "", "", "", true, true));

        fieldInfoList.Add(new PacketFieldInfo("ProtocolID", "ProtocolID\r\n\r\n"+ProtocolIdInfo.ProtocolIdToDescription(), 8, FormatValue(_typedPacket.UserFields.Protocolid, 8, false), ProtocolIdInfo.ProtocolIdToString(ProtocolIdInfo.ValueToProtocolId(_typedPacket.UserFields.Protocolid)), "", "", true, false ));

        fieldInfoList.Add(new PacketFieldInfo("Event Code", CommandOpcodeInfo.CommandOpcodeToDescription(), 8, FormatValue(_typedPacket.UserFields.EventCode, 8, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(_typedPacket.UserFields.EventCode)), "", "", false, false ));

        fieldInfoList.Add(new PacketFieldInfo("Length", @"Payload Length", 16, FormatValue(_typedPacket.UserFields.Length, 16, false), "", "", "", true, true));

        // Status is shown both as hex and as the error code name derived through ValueToErrorCode
        // and ErrorCodeToString.
        fieldInfoList.Add(new PacketFieldInfo("Status", "Status\r\n\r\n"+ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(_typedPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(_typedPacket.UserFields.Status)), "", "", true, false ));

        // Address is shown as 32 bits, the same width as PacketLength.
        fieldInfoList.Add(new PacketFieldInfo("Address", @"", 32, FormatValue(_typedPacket.UserFields.Address, 32, false), "", "", "", true, true));
     }
     
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
        VsPokeConfirmation _typedPacket = (VsPokeConfirmation)(object)packet;
        
        // Starting at -1 lets each ++i step to the next list position; an index outside 0 to 5
        // returns without touching the packet.
        int i = -1;
        if( index == ++i ) { _typedPacket.UserFields.Packetlength = Convert.ToUInt32(value, 16); return; }
        if( index == ++i ) { _typedPacket.UserFields.Protocolid = Convert.ToUInt32(value, 16); return; }
        // Editing Event Code at index 2 throws instead of storing a value.
        if( index == ++i ) { throw new Exception("Tried to set non-settable field EventCode"); }
        if( index == ++i ) { _typedPacket.UserFields.Length = Convert.ToUInt32(value, 16); return; }
        if( index == ++i ) { _typedPacket.UserFields.Status = Convert.ToUInt32(value, 16); return; }
        // Address is index 5; hex text up to FFFFFFFF fits, and a larger value throws
        // OverflowException.
        if( index == ++i ) { _typedPacket.UserFields.Address = Convert.ToUInt32(value, 16); return; }
    }

}

}
