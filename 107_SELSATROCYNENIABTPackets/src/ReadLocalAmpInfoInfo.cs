/*
 * Describes the Read Local Amp Info command, which has no parameters. Its field list is emptied
 * and left empty, and edits at any index are ignored.
 */
using SELSATRO.Framework;
namespace SELSATRO.CYNENIA.BT.Packets
{
public class ReadLocalAmpInfoInfo : PacketInfoBase
{
public ReadLocalAmpInfoInfo(ReadLocalAmpInfo packet) : base(packet)
{
UpdateFieldInfoFromPacket();
}
public override string Name
{
get
{
return "Read Local Amp Info";
}
}
public override string DisplayGroup
{
get
{
return "Status Parameters";
}
}
public override void UpdateFieldInfoFromPacket()
{
ReadLocalAmpInfo packet = (ReadLocalAmpInfo)this.packet;
fieldInfoList.Clear();
}
public override void UpdatePacketFromFieldInfo(int index, string value)
{
}
}
}
