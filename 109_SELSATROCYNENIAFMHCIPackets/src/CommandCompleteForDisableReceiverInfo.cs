/*
 * Shows a Command Complete For Disable Receiver packet as three ordered field descriptors (count,
 * opcode, status) and writes edited text back into the packet. The constructor fills the list at
 * once. UpdateFieldInfoFromPacket rebuilds the list from the packet's UserFields.
 * UpdatePacketFromFieldInfo maps a list position back to a field, so both methods must keep the
 * same order.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
// Packet Info Class interface for Command Complete For Disable Receiver (auto generated).

public class CommandCompleteForDisableReceiverInfo:PacketInfoBase
{
    public CommandCompleteForDisableReceiverInfo(CommandCompleteForDisableReceiver packet)
        :base(packet)
    {
        // Runs during construction, so the descriptor list is filled before any caller reads it.
        UpdateFieldInfoFromPacket();
    }

    public override string Name { get { return "Command Complete For Disable Receiver"; } }
    public override string DisplayGroup { get { return "Receiver Control"; } }

    // Build the PacketFieldInfo list used for display and editing.
    public override void UpdateFieldInfoFromPacket()
    {
        CommandCompleteForDisableReceiver packet = (CommandCompleteForDisableReceiver)this.packet;
        // Clearing first makes each refresh replace the three entries rather than append a second
        // copy.
        fieldInfoList.Clear();
        fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false));
        fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true));
        fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false));
    }

    // Change the packet fields based on the changed field info.
    public override void UpdatePacketFromFieldInfo(int index, string value)
    {
        CommandCompleteForDisableReceiver packet = (CommandCompleteForDisableReceiver)this.packet;

        // Starting at -1 makes the first ++i compare against 0. Index 0 is the count, 1 the opcode
        // and 2 the status; any other index matches no branch and changes nothing.
        int i = -1;

        if (index == ++i)
        {
            packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
        }
        else if (index == ++i)
        {
            // The opcode's list position, 1, is never writable; an edit routed here always throws.
            throw new Exception("Tried to set non-settable field CommandOpcode");
        }
        else if (index == ++i)
        {
            packet.UserFields.Status = Convert.ToUInt32(value, 16);
        }
    }
}

}
