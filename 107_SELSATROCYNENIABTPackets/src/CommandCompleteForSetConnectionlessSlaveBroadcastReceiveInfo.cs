/*
 * Shows the Command Complete event for Set Connectionless Slave Broadcast Receive as an ordered
 * list of field entries and writes edited hex strings back into its user fields. The constructor
 * builds the list. UpdatePacketFromFieldInfo finds a field by its position in that list, so both
 * methods share one order: Num HCI Command Packets, Command OpCode, Status, BD_ADDR, LT_ADDR. A
 * new field must be inserted at the same position in both methods.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class
        CommandCompleteForSetConnectionlessSlaveBroadcastReceiveInfo : PacketInfoBase
    {
        public
            CommandCompleteForSetConnectionlessSlaveBroadcastReceiveInfo(
            CommandCompleteForSetConnectionlessSlaveBroadcastReceive packet)
            : base(packet)
        {
            // Fills the list at construction, so the entries match the packet before any edit
            // arrives.
            UpdateFieldInfoFromPacket();
        }//public CommandCompleteForSetConnectionlessSlaveBroadcastReceiveInfo(CommandCompleteForSetConnectionlessSlaveBroadcastReceive packet)

        public override string Name
        {
            get { return "Command Complete For Set Connectionless Slave Broadcast Receive"; }
        }

        public override string DisplayGroup { get { return "Link Control"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForSetConnectionlessSlaveBroadcastReceive cc =
                (CommandCompleteForSetConnectionlessSlaveBroadcastReceive)packet;

            // Clearing stops repeated calls from doubling the entries and moving the positions the
            // setter counts on.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8,
                                                  FormatValue(cc.UserFields.NumHciCommandPackets, 8, false), "",
                                                  "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16,
                                                  FormatValue(cc.UserFields.CommandOpcode, 16, false),
                                                  CommandOpcodeInfo.CommandOpcodeToString(
                                                      CommandOpcodeInfo.ValueToCommandOpcode(
                                                          cc.UserFields.CommandOpcode)), "", "", false, true, false));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8,
                                                  FormatValue(cc.UserFields.Status, 8, false),
                                                  ErrorCodeInfo.ErrorCodeToString(
                                                      ErrorCodeInfo.ValueToErrorCode(cc.UserFields.Status)), "", "",
                                                  true, false, false));
            // BD_ADDR is 48 bits wide, which is more than a uint holds, so the setter below parses
            // it with Convert.ToUInt64.
            fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "", 48,
                                                  FormatValue(cc.UserFields.BdAddr, 48, false), "",
                                                  "", "", true, true, false));
            fieldInfoList.Add(new PacketFieldInfo("LT_ADDR", "", 8,
                                                  FormatValue(cc.UserFields.LtAddr, 8, false), "",
                                                  "", "", true, false, false));
        }//public override void UpdateFieldInfoFromPacket()

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForSetConnectionlessSlaveBroadcastReceive cc =
                (CommandCompleteForSetConnectionlessSlaveBroadcastReceive)packet;

            // Each ++i advances one position: 0 packets, 1 opcode (always throws), 2 Status, 3
            // BD_ADDR, 4 LT_ADDR. Any other index changes nothing. Hex input such as
            // "001122334455" gives BD_ADDR 0x001122334455. A value too large for the target type
            // raises OverflowException, and text that is not hex raises FormatException.
            int i = -1;

            // Num HCI Command Packets
            if (index == ++i)
                cc.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);

            // Command OpCode
            else if (index == ++i)
                throw new Exception("Tried to set non-settable field CommandOpcode");

            // Status
            else if (index == ++i)
                cc.UserFields.Status = Convert.ToUInt32(value, 16);

            // BD_ADDR
            else if (index == ++i)
                cc.UserFields.BdAddr = Convert.ToUInt64(value, 16);

            // LT_ADDR
            else if (index == ++i)
                cc.UserFields.LtAddr = Convert.ToUInt32(value, 16);
        }//public override void UpdatePacketFromFieldInfo(int index, string value)
    }
}
