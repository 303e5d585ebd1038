/*
 * Shows the completion packet for the Tws Esco setup command as three ordered entries: command
 * count, command opcode and status. It also writes hex edits back into the packet. The constructor
 * fills the list, UpdateFieldInfoFromPacket rebuilds it, and UpdatePacketFromFieldInfo matches an
 * edit to a field by the same list position.
 */
using System;
using SELSATRO.Framework;
using QC;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForTwsEscoSetupInfo : PacketInfoBase
    {
        public CommandCompleteForTwsEscoSetupInfo(CommandCompleteForTwsEscoSetup packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Tws Esco Setup";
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
            CommandCompleteForTwsEscoSetup p = (CommandCompleteForTwsEscoSetup)packet;
            // The old entries are removed first, so positions 0 to 2 always refer to this packet's
            // three fields.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(p.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(p.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)), "", "", false, true, false));
            // The status byte is mapped to an error-code enum and then to its text, so the entry
            // shows both the number and its name.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(p.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)), "", "", true, false, false));
        }
        
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForTwsEscoSetup p = (CommandCompleteForTwsEscoSetup)packet;
            // The counter is raised before each compare. Index 0 sets the count, 1 throws, and 2
            // sets the status. Index 3 or higher matches nothing and does nothing.
            int count = -1;

            if (index == ++count) {
                p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            } else if (index == ++count) {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            } else if (index == ++count) {
                p.UserFields.Status = Convert.ToUInt32(value, 16);
            }
        }
    }
}
