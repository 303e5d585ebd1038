/*
 * Presents an NVM read confirmation as eight ordered fields and writes edited values back into the
 * packet. UpdateFieldInfoFromPacket rebuilds the list from the user fields, and the constructor
 * calls it so the list is filled at once. UpdatePacketFromFieldInfo maps a position in that list
 * back to a field, so both methods must keep the same order. The last field, NVMValue, is a list
 * of byte-wide values shown and edited as one hex string.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
public class VsNvmGetConfirmationInfo : PacketInfoBase
{
    public VsNvmGetConfirmationInfo(VsNvmGetConfirmation packet) : base(packet)
    {
        this.UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
        get { return "Vs Nvm Get Confirmation";  }
    }
    
    public override string DisplayGroup
    {
        get { return "MLME Confirmation Packets";  }
    }
    
    public override void UpdateFieldInfoFromPacket()
    {
        // A non-null packet that is not a VsNvmGetConfirmation makes this run-time cast throw
        // InvalidCastException.
        VsNvmGetConfirmation _typedPacket = (VsNvmGetConfirmation)(object)packet;
        
        fieldInfoList.Clear();
        fieldInfoList.Add(new PacketFieldInfo("PacketLength", @"", 32, FormatValue(_typedPacket.UserFields.Packetlength, 32, false), "", "", "", true, true));

        fieldInfoList.Add(new PacketFieldInfo("ProtocolID", "ProtocolID\r\n\r\n"+ProtocolIdInfo.ProtocolIdToDescription(), 8, FormatValue(_typedPacket.UserFields.Protocolid, 8, false), ProtocolIdInfo.ProtocolIdToString(ProtocolIdInfo.ValueToProtocolId(_typedPacket.UserFields.Protocolid)), "", "", true, false ));

        fieldInfoList.Add(new PacketFieldInfo("Event Code", CommandOpcodeInfo.CommandOpcodeToDescription(), 8, FormatValue(_typedPacket.UserFields.EventCode, 8, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(_typedPacket.UserFields.EventCode)), "", "", false, false ));

        fieldInfoList.Add(new PacketFieldInfo("Length", @"Payload Length", 16, FormatValue(_typedPacket.UserFields.Length, 16, false), "", "", "", true, true));

        fieldInfoList.Add(new PacketFieldInfo("Status", "Status\r\n\r\n"+ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(_typedPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(_typedPacket.UserFields.Status)), "", "", true, false ));

        // NVMTag and NVMLength are each formatted as 16 bits.
        fieldInfoList.Add(new PacketFieldInfo("NVMTag", @"", 16, FormatValue(_typedPacket.UserFields.Nvmtag, 16, false), "", "", "", true, true));

        fieldInfoList.Add(new PacketFieldInfo("NVMLength", @"", 16, FormatValue(_typedPacket.UserFields.Nvmlength, 16, false), "", "", "", true, true));

        // The width of NVMValue follows the element count at 8 bits each, so four elements give a
        // 32-bit field and an empty list gives width 0.
        fieldInfoList.Add(new PacketFieldInfo("NVMValue", @"", _typedPacket.UserFields.NvmvalueList.Count*8, FormatValue(_typedPacket.UserFields.NvmvalueList,_typedPacket.UserFields.NvmvalueList.Count*8, false), "", "", "", true, true));
     }
     
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
        VsNvmGetConfirmation _typedPacket = (VsNvmGetConfirmation)(object)packet;
        
        // i starts at -1 so the first comparison is against 0; indices 0 to 7 match one branch
        // each and anything else returns without change.
        int i = -1;
        if( index == ++i ) { _typedPacket.UserFields.Packetlength = Convert.ToUInt32(value, 16); return; }
        if( index == ++i ) { _typedPacket.UserFields.Protocolid = Convert.ToUInt32(value, 16); return; }
        // Event Code cannot be written; index 2 throws rather than altering the packet.
        if( index == ++i ) { throw new Exception("Tried to set non-settable field EventCode"); }
        if( index == ++i ) { _typedPacket.UserFields.Length = Convert.ToUInt32(value, 16); return; }
        if( index == ++i ) { _typedPacket.UserFields.Status = Convert.ToUInt32(value, 16); return; }
        if( index == ++i ) { _typedPacket.UserFields.Nvmtag = Convert.ToUInt32(value, 16); return; }
        if( index == ++i ) { _typedPacket.UserFields.Nvmlength = Convert.ToUInt32(value, 16); return; }
        // The string returned by AddLeadingZerosAndCheckValueStringLength is consumed two hex
        // characters at a time, each pair stored at the next element index, so "0A1B" sets element
        // 0 to 0x0A and element 1 to 0x1B. Elements are replaced in place, so the list keeps its
        // count; a leftover single character would make Substring throw.
        if( index == ++i ) { value = AddLeadingZerosAndCheckValueStringLength(value, _typedPacket.UserFields.NvmvalueList.Count); int x = 0; while( value.Length > 0 ) { string u = value.Substring(0,2); value = value.Remove(0,2); _typedPacket.UserFields.NvmvalueList[x] = Convert.ToUInt32(u, 16); x++; } return; }
    }

}

}
