/*
 * Presents an NVM write confirmation as six ordered fields, PacketLength, ProtocolID, Event Code,
 * Length, Status and NVMTag, and writes edited hex values back. UpdateFieldInfoFromPacket clears
 * and rebuilds the list from the packet's user fields and runs once from the constructor.
 * UpdatePacketFromFieldInfo treats its index as a position in that list, so adding or moving a
 * field needs the same change in both methods.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
public class VsNvmSetConfirmationInfo : PacketInfoBase
{
    public VsNvmSetConfirmationInfo(VsNvmSetConfirmation packet) : base(packet)
    {
        this.UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
        get { return "Vs Nvm Set Confirmation";  }
    }
    
    public override string DisplayGroup
    {
        get { return "MLME Confirmation Packets";  }
    }
    
    public override void UpdateFieldInfoFromPacket()
    {
        // The cast through object is resolved at run time; a non-null packet of another type
        // throws InvalidCastException.
        VsNvmSetConfirmation _typedPacket = (VsNvmSetConfirmation)(object)packet;
        
        fieldInfoList.Clear();
        fieldInfoList.Add(new PacketFieldInfo("PacketLength", @"", 32, FormatValue(_typedPacket.UserFields.Packetlength, 32, false), "", "", "", true, true));

        // The field name and a blank line precede the shared ProtocolID description, and the
        // decoded protocol name is passed alongside the hex value.
        fieldInfoList.Add(new PacketFieldInfo("ProtocolID", "ProtocolID\r\n\r\n"+ProtocolIdInfo.ProtocolIdToDescription(), 8, FormatValue(_typedPacket.UserFields.Protocolid, 8, false), ProtocolIdInfo.ProtocolIdToString(ProtocolIdInfo.ValueToProtocolId(_typedPacket.UserFields.Protocolid)), "", "", true, false ));

        fieldInfoList.Add(new PacketFieldInfo("Event Code", CommandOpcodeInfo.CommandOpcodeToDescription(), 8, FormatValue(_typedPacket.UserFields.EventCode, 8, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(_typedPacket.UserFields.EventCode)), "", "", false, false ));

        fieldInfoList.Add(new PacketFieldInfo("Length", @"Payload Length", 16, FormatValue(_typedPacket.UserFields.Length, 16, false), "", "", "", true, true));

        fieldInfoList.Add(new PacketFieldInfo("Status", "Status\r\n\r\n"+ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(_typedPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(_typedPacket.UserFields.Status)), "", "", true, false ));

        fieldInfoList.Add(new PacketFieldInfo("NVMTag", @"", 16, FormatValue(_typedPacket.UserFields.Nvmtag, 16, false), "", "", "", true, true));
     }
     
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
        VsNvmSetConfirmation _typedPacket = (VsNvmSetConfirmation)(object)packet;
        
        // The pre-increment makes branch n compare against n, so index 0 is PacketLength and index
        // 5 is NVMTag; other indices change nothing.
        int i = -1;
        if( index == ++i ) { _typedPacket.UserFields.Packetlength = Convert.ToUInt32(value, 16); return; }
        if( index == ++i ) { _typedPacket.UserFields.Protocolid = Convert.ToUInt32(value, 16); return; }
        // Index 2, Event Code, has no setter and always throws.
        if( index == ++i ) { throw new Exception("Tried to set non-settable field EventCode"); }
        if( index == ++i ) { _typedPacket.UserFields.Length = Convert.ToUInt32(value, 16); return; }
        if( index == ++i ) { _typedPacket.UserFields.Status = Convert.ToUInt32(value, 16); return; }
        // NVMTag is the last index; its value is parsed as hex with no check against the 16-bit
        // width used for display.
        if( index == ++i ) { _typedPacket.UserFields.Nvmtag = Convert.ToUInt32(value, 16); return; }
    }

}

}
