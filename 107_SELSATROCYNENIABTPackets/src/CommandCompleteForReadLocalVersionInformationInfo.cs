/*
 * Builds an eight-entry view of a read-local-version-information command-complete packet and
 * writes edited hex text back into it. The constructor fills the list immediately.
 * UpdateFieldInfoFromPacket adds the entries in a fixed order. Several of those entries carry a
 * readable name looked up from the raw number. UpdatePacketFromFieldInfo walks the same order by
 * index, so the two methods must list fields identically. Only the opcode refuses edits.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForReadLocalVersionInformationInfo : PacketInfoBase
    {	
        public CommandCompleteForReadLocalVersionInformationInfo(CommandCompleteForReadLocalVersionInformation packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

		public override string Name
		{
			get { return "Command Complete For Read Local Version Information"; }
        }
		
		public override string DisplayGroup
		{
			get { return "Information Parameters"; }
		}
		
		public override void UpdateFieldInfoFromPacket()
		{
            CommandCompleteForReadLocalVersionInformation packet = (CommandCompleteForReadLocalVersionInformation)this.packet;
			// Without the clear, a refresh would append a second set of eight entries and shift
			// every later index.
			fieldInfoList.Clear();
			
			fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, DataEntryMode.Tested));
			// ValueToCommandOpcode turns the raw number into a typed value, and
			// CommandOpcodeToString gives its display text. The status, version and manufacturer
			// entries below use the same two-step lookup with their own tables.
			fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Tested));
			fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.Tested));
			// HCI Version and LMP PAL Version are both 8 bits wide and share the
			// AssignedNumbersInfo table for their text. HCI Revision and LMP PAL Subversion are 16
			// bits wide and get no lookup text.
			fieldInfoList.Add(new PacketFieldInfo("HCI Version", AssignedNumbersInfo.AssignedNumbersToDescription(), 8, FormatValue(packet.UserFields.HciVersion, 8), AssignedNumbersInfo.AssignedNumbersToString(AssignedNumbersInfo.ValueToAssignedNumbers(packet.UserFields.HciVersion)), "", "", true, false, false, DataEntryMode.Tested));
			fieldInfoList.Add(new PacketFieldInfo("HCI Revision", "", 16, FormatValue(packet.UserFields.HciRevision, 16), "", "", "", true, true, false, DataEntryMode.Tested));
			fieldInfoList.Add(new PacketFieldInfo("LMP PAL Version", AssignedNumbersInfo.AssignedNumbersToDescription(), 8, FormatValue(packet.UserFields.LmpPalVersion, 8), AssignedNumbersInfo.AssignedNumbersToString(AssignedNumbersInfo.ValueToAssignedNumbers(packet.UserFields.LmpPalVersion)), "", "", true, false, false, DataEntryMode.Tested));
			// The manufacturer entry is a 16-bit number whose display text comes from the
			// CompanyIdentifiersInfo table. The name itself is not stored as text.
			fieldInfoList.Add(new PacketFieldInfo("Manufacturer Name", CompanyIdentifiersInfo.CompanyIdentifiersToDescription(), 16, FormatValue(packet.UserFields.ManufacturerName, 16), CompanyIdentifiersInfo.CompanyIdentifiersToString(CompanyIdentifiersInfo.ValueToCompanyIdentifiers(packet.UserFields.ManufacturerName)), "", "", true, true, false, DataEntryMode.Tested));
			fieldInfoList.Add(new PacketFieldInfo("LMP PAL Subversion", "", 16, FormatValue(packet.UserFields.LmpPalSubversion, 16), "", "", "", true, true, false, DataEntryMode.Tested));
		}
		
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
            CommandCompleteForReadLocalVersionInformation packet = (CommandCompleteForReadLocalVersionInformation)this.packet;
            // The counter runs 0 to 7 in add order: count, opcode, status, HCI version, HCI
            // revision, LMP PAL version, manufacturer and LMP PAL subversion. An index of 8 or
            // more changes nothing.
            int fieldInfoIndex = -1;
            if (index == ++fieldInfoIndex)
            {
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldInfoIndex)
            {
                // The opcode is the only entry built with false as its first flag, and the only
                // branch that throws.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++fieldInfoIndex)
            {
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldInfoIndex)
            {
                // The value is parsed as hex, so "0C" stores 12. The stored number then picks the
                // AssignedNumbersInfo text on the next refresh.
                packet.UserFields.HciVersion = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldInfoIndex)
            {
                packet.UserFields.HciRevision = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldInfoIndex)
            {
                packet.UserFields.LmpPalVersion = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldInfoIndex)
            {
                // Setting position 6 changes only the stored number. The displayed company text
                // follows from the lookup on the next UpdateFieldInfoFromPacket.
                packet.UserFields.ManufacturerName = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldInfoIndex)
            {
                // Position 7 is the last entry. Non-hex text throws FormatException, and more than
                // eight hex digits throws OverflowException.
                packet.UserFields.LmpPalSubversion = Convert.ToUInt32(value, 16);
            }
		}
	}
}
