using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
// Packet Info Class interface for Get Receiver Configuration (auto generated).

public class GetReceiverConfigurationInfo:PacketInfoBase
{
    /// <summary>
    /// This request has no user fields, so the list is empty and edits do nothing.
    /// </summary>
    public GetReceiverConfigurationInfo(GetReceiverConfiguration packet)
        :base(packet)
    {
        UpdateFieldInfoFromPacket();
    }

    public override string Name { get { return "Get Receiver Configuration"; } }
    public override string DisplayGroup { get { return "Receiver Control"; } }

    // Build the PacketFieldInfo list used for display and editing.
    public override void UpdateFieldInfoFromPacket()
    {
        // The cast fails fast if the wrong packet type was given.
        GetReceiverConfiguration packet = (GetReceiverConfiguration)this.packet;
        fieldInfoList.Clear();
    }

    // Change the packet fields based on the changed field info.
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
    }
}

}
