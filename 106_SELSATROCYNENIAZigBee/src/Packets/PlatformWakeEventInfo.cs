/*
 * Presents a platform wake event as three ordered fields, PacketLength, CmdID and WakeReason, and
 * writes edited hex values back. UpdateFieldInfoFromPacket rebuilds the list from the packet's
 * user fields and runs once from the constructor. UpdatePacketFromFieldInfo maps a list index back
 * to the matching field, so the order of the Add calls and of the index branches must agree.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
public class PlatformWakeEventInfo : PacketInfoBase
{
    public PlatformWakeEventInfo(PlatformWakeEvent packet) : base(packet)
    {
        this.UpdateFieldInfoFromPacket();
    }

    public override string Name
    {
        get { return "Platform Wake Event";  }
    }
    
    public override string DisplayGroup
    {
        get { return "MLME Confirmation Packets";  }
    }
    
    public override void UpdateFieldInfoFromPacket()
    {
        PlatformWakeEvent _typedPacket = (PlatformWakeEvent)(object)packet;
        
        fieldInfoList.Clear();
        fieldInfoList.Add(new PacketFieldInfo("PacketLength", @"", 32, FormatValue(_typedPacket.UserFields.Packetlength, 32, false), "", "", "", true, true));

        fieldInfoList.Add(new PacketFieldInfo("CmdID", @"", 8, FormatValue(_typedPacket.UserFields.Cmdid, 8, false), "", "", "", false, false ));

        // The description and the decoded name come from the WakereasonInfo helper nested in
        // PlatformWakeEvent.UserFieldsWrapper, not from a shared table.
        fieldInfoList.Add(new PacketFieldInfo("WakeReason", PlatformWakeEvent.UserFieldsWrapper.WakereasonInfo.WakereasonToDescription(), 8, FormatValue(_typedPacket.UserFields.Wakereason, 8, false), PlatformWakeEvent.UserFieldsWrapper.WakereasonInfo.WakereasonToString(PlatformWakeEvent.UserFieldsWrapper.WakereasonInfo.ValueToWakereason(_typedPacket.UserFields.Wakereason)), "", "", true, true ));
     }
     
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
        PlatformWakeEvent _typedPacket = (PlatformWakeEvent)(object)packet;
        
        int i = -1;
        if( index == ++i ) { _typedPacket.UserFields.Packetlength = Convert.ToUInt32(value, 16); return; }
        // Index 1 is CmdID, which cannot be set; the exception reaches the caller.
        if( index == ++i ) { throw new Exception("Tried to set non-settable field Cmdid"); }
        if( index == ++i ) { _typedPacket.UserFields.Wakereason = Convert.ToUInt32(value, 16); return; }
    }

}

}
