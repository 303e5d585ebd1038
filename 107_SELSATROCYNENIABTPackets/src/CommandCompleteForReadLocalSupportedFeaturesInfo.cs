/*
 * Lists the fields of the Read Local Supported Features command-complete packet for display and
 * editing, and parses edited hex values back into it by list position. The four Add calls fix
 * indexes 0 to 3. UpdatePacketFromFieldInfo counts through the same order, so the LMP feature
 * bitmap is index 3.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    // The _Info class is used by the packet editor UI to visualize and edit the packet
    public class CommandCompleteForReadLocalSupportedFeaturesInfo : PacketInfoBase
    {
        public CommandCompleteForReadLocalSupportedFeaturesInfo(CommandCompleteForReadLocalSupportedFeatures packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Command Complete For Read Local Supported Features"; } }
        public override string DisplayGroup { get { return "Information Parameters"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForReadLocalSupportedFeatures tPacket = (CommandCompleteForReadLocalSupportedFeatures)packet;

            // Clearing keeps the four indexes stable when the list is rebuilt after an edit.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8,
                FormatValue(tPacket.UserFields.NumHciCommandPackets, 8, false), "",
                "", "", true, false, false, DataEntryMode.TextBox));

            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16,
                FormatValue(tPacket.UserFields.CommandOpcode, 16, false),
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(tPacket.UserFields.CommandOpcode)),
                "", "", false, true, false, DataEntryMode.TextBox));

            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8,
                FormatValue(tPacket.UserFields.Status, 8, false),
                ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(tPacket.UserFields.Status)),
                "", "", true, false, false, DataEntryMode.TextBox));

            // The 64-bit LMP feature bitmap is shown as hex and also decoded through
            // SupportedFeaturesInfo; unlike the extended-features packet, this entry always uses
            // that one table.
            fieldInfoList.Add(new PacketFieldInfo("LMP Features", SupportedFeaturesInfo.SupportedFeaturesToDescription(), 64,
                FormatValue(tPacket.UserFields.LmpFeatures, 64, false),
                SupportedFeaturesInfo.SupportedFeaturesToString(SupportedFeaturesInfo.ValueToSupportedFeatures(tPacket.UserFields.LmpFeatures)),
                "", "", true, true, false, DataEntryMode.TextBox));

        }
        /// <summary>
        /// Stores the parsed value into UserFields only; the displayed entry keeps its old hex and
        /// decoded text until UpdateFieldInfoFromPacket is called.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {

            CommandCompleteForReadLocalSupportedFeatures tPacket = (CommandCompleteForReadLocalSupportedFeatures)packet;

            // With c starting at -1, the successive ++c comparisons test indexes 0, 1, 2 and 3 in
            // turn.
            int c = -1;

            if (index == ++c)
            {
                tPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++c)
            {
                // Index 1, the opcode, is refused with an exception.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++c)
            {
                tPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++c)
            {
                // Parsed with ToUInt64, so all 64 bits can be set; "FF" sets the low eight bits
                // and clears the rest.
                tPacket.UserFields.LmpFeatures = Convert.ToUInt64(value, 16);
            }
        }
    }
}
