/*
 * Shows a Command Complete For Set Mute Mode packet as three ordered field descriptors (count,
 * opcode, status) and writes edited hex text back. UpdateFieldInfoFromPacket and
 * UpdatePacketFromFieldInfo agree only through the order of the entries, which the setter walks
 * with a counter.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
// Packet Info Class interface for Command Complete For Set Mute Mode (auto generated).

public class CommandCompleteForSetMuteModeInfo:PacketInfoBase
{
    public CommandCompleteForSetMuteModeInfo(CommandCompleteForSetMuteMode packet)
        :base(packet)
    {
        // Builds the descriptors at construction, so the list is ready before first use.
        UpdateFieldInfoFromPacket();
    }

    public override string Name { get { return "Command Complete For Set Mute Mode"; } }
    public override string DisplayGroup { get { return "Receiver Control"; } }

    // Build the PacketFieldInfo list used for display and editing.
    public override void UpdateFieldInfoFromPacket()
    {
        CommandCompleteForSetMuteMode packet = (CommandCompleteForSetMuteMode)this.packet;
        // Clearing keeps the list at exactly three entries across repeated refreshes.
        fieldInfoList.Clear();
        fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false));
        fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true));
        fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false));
    }

    // Change the packet fields based on the changed field info.
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
        CommandCompleteForSetMuteMode packet = (CommandCompleteForSetMuteMode)this.packet;

        // The counter begins at -1 so the first test is index 0. Indices 0 and 2 parse hex into
        // the count and status, 1 throws, and any other index does nothing.
        int i = -1;

        if (index == ++i)
        {
            // "FF" stores 255; non-hex text throws FormatException.
            packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
        }
        else if (index == ++i)
        {
            throw new Exception("Tried to set non-settable field CommandOpcode");
        }
        else if (index == ++i)
        {
            packet.UserFields.Status = Convert.ToUInt32(value, 16);
        }
    }
}

}
