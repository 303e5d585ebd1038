/*
 * Shows a Read Encryption Key Size command as one 16-bit Connection_Handle field, and writes
 * edited hex text back into it. The "0000" and "0EFF" strings given with the field match the range
 * in its description. Only index 0 is handled, and other indexes change nothing. "0EFF" stores
 * 3839, and non-hex text makes Convert throw.
 */
using System;
using System.Linq;
using SELSATRO.Framework;
namespace SELSATRO.CYNENIA.BT.Packets
{
public class ReadEncryptionKeySizeInfo : PacketInfoBase
{
public ReadEncryptionKeySizeInfo(ReadEncryptionKeySize packet) : base(packet)
{
UpdateFieldInfoFromPacket();
}
public override string Name
{
get
{
return "Read Encryption Key Size";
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
ReadEncryptionKeySize packet = (ReadEncryptionKeySize)this.packet;
fieldInfoList.Clear();
// Connection_Handle
fieldInfoList.Add(new PacketFieldInfo(
"Connection_Handle",
"Connection_Handle for the encryption key size to be read from. Range: 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)",
16,
FormatValue(packet.UserFields.ConnectionHandle, 16),
"",
"0000",
"0EFF",
true,
true,
false,
DataEntryMode.Complete));
}
public override void UpdatePacketFromFieldInfo(int index, string value)
{
ReadEncryptionKeySize packet = (ReadEncryptionKeySize)this.packet;
int internalIndex = -1;
// Connection_Handle
if (index == ++internalIndex) packet.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
}
}
}
