using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForLeApcfSetFilteringParametersInfo : PacketInfoBase
    {
        public CommandCompleteForLeApcfSetFilteringParametersInfo(CommandCompleteForLeApcfSetFilteringParameters packet)
            : base(packet)
        {
            // Builds the entries right away so a new object already reflects the packet it wraps.
            UpdateFieldInfoFromPacket();
        }

        // this needs to be implemented only so it can be easily displayed in the UI
        public override string Name
        {
            get
            {
                return "Command Complete For Le Apcf Set Filtering Parameters";
            }
        }

        public override string DisplayGroup { get { return "Vendor Specific"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            // This relies on the constructor taking only this packet type.
            CommandCompleteForLeApcfSetFilteringParameters thisPacket = (CommandCompleteForLeApcfSetFilteringParameters)packet;
            
            // Without Clear, each refresh would add another six entries after the old ones.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(thisPacket.UserFields.NumHciCommandPackets, 8)));
            // The raw opcode is mapped to a command opcode and then to a name, so an edit screen
            // can show a readable label beside the 16-bit value.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue((uint)thisPacket.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(thisPacket.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue((uint)thisPacket.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(thisPacket.UserFields.Status))));
            fieldInfoList.Add(new PacketFieldInfo("APCF_opcode", "APCF Set Filtering Parameters", 8, FormatValue(thisPacket.UserFields.ApcfOpcode, 8), "", "", "", false));
            fieldInfoList.Add(new PacketFieldInfo("APCF_Action", CommandCompleteForLeApcfSetFilteringParameters.UserFieldsWrapper.ApcfActionInfo.ApcfActionToDescription(), 8, FormatValue((uint)thisPacket.UserFields.ApcfAction, 8), CommandCompleteForLeApcfSetFilteringParameters.UserFieldsWrapper.ApcfActionInfo.ApcfActionToString(CommandCompleteForLeApcfSetFilteringParameters.UserFieldsWrapper.ApcfActionInfo.ValueToApcfAction(thisPacket.UserFields.ApcfAction))));
            // Reports how many entries are still free in the filters table, as an 8-bit value.
            fieldInfoList.Add(new PacketFieldInfo("APCF_AvailableSpaces", "Number of available entries in filters table", 8, FormatValue(thisPacket.UserFields.ApcfAvailablespaces, 8)));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForLeApcfSetFilteringParameters thisPacket = (CommandCompleteForLeApcfSetFilteringParameters)packet;
            // Each ++i advances the position being tested, so the branches match entries 0 to 5 in
            // list order. For example, index 5 reaches the last branch and sets
            // ApcfAvailablespaces. Any other index falls through with no change.
            int i = -1;

            // Values are parsed as base-16: "0A" becomes 10. Bad hex text makes Convert throw, and
            // the field keeps its old value.
            if (index == ++i) { thisPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            else if (index == ++i) { thisPacket.UserFields.Status = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { throw new Exception("Tried to set non-settable field ApcfOpcode"); }
            else if (index == ++i) { thisPacket.UserFields.ApcfAction = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { thisPacket.UserFields.ApcfAvailablespaces = Convert.ToUInt32(value, 16); }
        }
    }
}
