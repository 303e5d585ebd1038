using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
// Packet Info Class interface for Disable Receiver (auto generated).

public class DisableReceiverInfo:PacketInfoBase
{
    /// <summary>
    /// This command has no user fields, so its list stays empty and edits are ignored.
    /// </summary>
    public DisableReceiverInfo(DisableReceiver packet)
        :base(packet)
    {
        UpdateFieldInfoFromPacket();
    }

    public override string Name { get { return "Disable Receiver"; } }
    public override string DisplayGroup { get { return "Receiver Control"; } }

    // Build the PacketFieldInfo list used for display and editing.
    public override void UpdateFieldInfoFromPacket()
    {
        // The cast still checks the packet type even though no fields are read.
        DisableReceiver packet = (DisableReceiver)this.packet;
        fieldInfoList.Clear();
    }

    // Change the packet fields based on the changed field info.
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
    }
}

}
