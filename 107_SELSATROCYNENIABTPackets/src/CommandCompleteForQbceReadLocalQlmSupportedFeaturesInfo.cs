/*
 * Builds the display rows for a command-complete event that returns local QLM feature bits, and
 * maps edits of those rows back onto the packet by position. The six rows are fixed, so row index
 * n in UpdatePacketFromFieldInfo names the nth row added in UpdateFieldInfoFromPacket. The
 * constructor runs UpdateFieldInfoFromPacket, so the list is ready as soon as the object exists.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForQbceReadLocalQlmSupportedFeaturesInfo : PacketInfoBase
    {
        public CommandCompleteForQbceReadLocalQlmSupportedFeaturesInfo(CommandCompleteForQbceReadLocalQlmSupportedFeatures packet)
            : base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Command Complete For Qbce Read Local Qlm Supported Features";
            }
        }
        public override string DisplayGroup
        {
            get
            {
                return "Vendor Specific";
            }
        }
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForQbceReadLocalQlmSupportedFeatures typedPacket = packet as CommandCompleteForQbceReadLocalQlmSupportedFeatures;

            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(typedPacket.UserFields.NumHciCommandPackets, 8), "", "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(typedPacket.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(typedPacket.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(typedPacket.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(typedPacket.UserFields.Status)), "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("SubOpcode", "", 8, FormatValue(typedPacket.UserFields.Subopcode, 8)));
            // The 64-bit mask is shown with a lead line and a blank line ahead of the shared
            // QlmFeaturesInfo description, and it is decoded through QlmFeaturesInfo for its text
            // form.
            fieldInfoList.Add(new PacketFieldInfo("QLMP_Features", "QLM feature bit Mask\r\n\r\n" + QlmFeaturesInfo.QlmFeaturesToDescription(), 64, FormatValue(typedPacket.UserFields.QlmpFeatures, 64), QlmFeaturesInfo.QlmFeaturesToString(QlmFeaturesInfo.ValueToQlmFeatures(typedPacket.UserFields.QlmpFeatures)), "", "", true, true));
            // Only the name, description, width and value are passed for the second mask, so it
            // gets no decoded text.
            fieldInfoList.Add(new PacketFieldInfo("QLMP_Features_1", "", 64, FormatValue(typedPacket.UserFields.QlmpFeatures1, 64)));
        }
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForQbceReadLocalQlmSupportedFeatures typedPacket = packet as CommandCompleteForQbceReadLocalQlmSupportedFeatures;

            int curIndex = -1;

            // Rows 1, 3 and 5 (opcode, subopcode and second mask) throw instead of writing. Rows
            // 0, 2 and 4 parse the text as hex. QlmpFeatures uses ToUInt64 because it is 64 bits
            // wide, so a value such as FFFFFFFFFFFFFFFF is accepted there, while the 32-bit parses
            // would overflow on it.
            if (index == ++curIndex) // Num HCI Command Packets
                typedPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            else if (index == ++curIndex) // Command OpCode
                throw new Exception("Tried to set non-settable field CommandOpcode");
            else if (index == ++curIndex) // Status
                typedPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            else if (index == ++curIndex) // Subopcode
                throw new Exception("Tried to set non-settable field Subopcode");
            else if (index == ++curIndex) // QLMP_Features
                typedPacket.UserFields.QlmpFeatures = Convert.ToUInt64(value, 16);
            else if (index == ++curIndex) // QLMP_Features_1
                throw new Exception("Tried to set non-settable field QlmpFeatures1");
        }
    }
}
