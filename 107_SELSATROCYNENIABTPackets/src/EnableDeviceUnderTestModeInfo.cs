/*
 * Describes the Enable Device Under Test Mode command, listed under "Testing". It has no
 * parameters: the field list is emptied and stays empty, and edits at any index are ignored.
 */
using SELSATRO.Framework;
namespace SELSATRO.CYNENIA.BT.Packets
{
public class EnableDeviceUnderTestModeInfo : PacketInfoBase
{
public EnableDeviceUnderTestModeInfo(EnableDeviceUnderTestMode packet) : base(packet)
{
UpdateFieldInfoFromPacket();
}
public override string Name
{
get
{
return "Enable Device Under Test Mode";
}
}
public override string DisplayGroup
{
get
{
return "Testing";
}
}
public override void UpdateFieldInfoFromPacket()
{
EnableDeviceUnderTestMode packet = (EnableDeviceUnderTestMode)this.packet;
fieldInfoList.Clear();
}
public override void UpdatePacketFromFieldInfo(int index, string value)
{
}
}
}
