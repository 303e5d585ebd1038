/*
 * Displays a version-information reply, header fields followed by four 32-bit version numbers, and
 * turns hex edits back into packet values. Entries are built in the constructor and rebuilt on
 * every UpdateFieldInfoFromPacket call. UpdatePacketFromFieldInfo picks a field by its position in
 * that list, so both methods must keep the same seven-field order. The opcode entry is
 * display-only and throws when edited.
 */
using System;
using System.Linq;
using SELSATRO.Framework;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForReadVersionInfoInfo : PacketInfoBase
    {
        //------------
        public CommandCompleteForReadVersionInfoInfo(CommandCompleteForReadVersionInfo packet)
        : base((PacketBase)packet)
        {
            UpdateFieldInfoFromPacket();
        }

        //------------
        public override string Name
        {
            get
            {
                return "Command Complete For Read Version Info";
            }
        }

        //------------
        public override string DisplayGroup
        {
            get
            {
                return "Vendor Specific";
            }
        } 
        

        //------------
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForReadVersionInfo pkt = (CommandCompleteForReadVersionInfo)packet;
            
            // Clearing makes a rebuild replace the seven entries rather than append to them.
            fieldInfoList.Clear();

            // This count entry carries a full description, unlike the same field in the other
            // replies here; it is 8 bits wide and editable.
            fieldInfoList.Add(new PacketFieldInfo("Num_HCI_Command_Packets", "The Number of HCI command packets which are allowed to be sent to the Controller from the Host", 8, FormatValue(pkt.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, DataEntryMode.Byte));
            // The opcode is shown both as a 16-bit number and as the text produced by
            // CommandOpcodeToString from its typed value.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(pkt.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString((CommandOpcodeInfo.ValueToCommandOpcode(pkt.UserFields.CommandOpcode))), "", "", false, true, false, DataEntryMode.Byte));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(pkt.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString((ErrorCodeInfo.ValueToErrorCode(pkt.UserFields.Status))), "", "", true, false, false, DataEntryMode.Byte));
            // The four version entries are 32-bit with no decoded text and occupy indexes 3 to 6,
            // in the order Rom, Ram, Chip, NVM.
            fieldInfoList.Add(new PacketFieldInfo("Rom_Version", "Rom Version", 32, FormatValue(pkt.UserFields.RomVersion, 32), "", "", "", true, true, false, DataEntryMode.Byte));
            fieldInfoList.Add(new PacketFieldInfo("Ram_Version", "Ram Version", 32, FormatValue(pkt.UserFields.RamVersion, 32), "", "", "", true, true, false, DataEntryMode.Byte));
            fieldInfoList.Add(new PacketFieldInfo("Chip_Version", "Chip Version", 32, FormatValue(pkt.UserFields.ChipVersion, 32), "", "", "", true, true, false, DataEntryMode.Byte));
            fieldInfoList.Add(new PacketFieldInfo("NVM_Version", "NVM Version", 32, FormatValue(pkt.UserFields.NvmVersion, 32), "", "", "", true, true, false, DataEntryMode.Byte));
        }

         //---------
         public override void UpdatePacketFromFieldInfo(int index, String value)
         {
            CommandCompleteForReadVersionInfo pkt = (CommandCompleteForReadVersionInfo)packet;

            // i is advanced before each comparison, so the tests run over 0 to 6. For example,
            // index 4 passes 0 to 3 and stores RamVersion, while index 7 or more leaves the packet
            // as it was.
            int i = -1;

            if (index == ++i)
            {
                // NumHciCommandPackets
                pkt.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }

            if (index == ++i)
            {
                // CommandOpcode - Settable = false
		        throw new Exception("Tried to set non-settable field CommandOpcode");
            }

            if (index == ++i)
            {
                // Status
                pkt.UserFields.Status = Convert.ToUInt32(value, 16);
            }

            if (index == ++i)
            {
                // RomVersion
                pkt.UserFields.RomVersion = Convert.ToUInt32(value, 16);
            }

            if (index == ++i)
            {
                // RamVersion
                pkt.UserFields.RamVersion = Convert.ToUInt32(value, 16);
            }

            if (index == ++i)
            {
                // ChipVersion
                pkt.UserFields.ChipVersion = Convert.ToUInt32(value, 16);
            }

            if (index == ++i)
            {
                // NvmVersion
                pkt.UserFields.NvmVersion = Convert.ToUInt32(value, 16);
            }
        }
    }
}
