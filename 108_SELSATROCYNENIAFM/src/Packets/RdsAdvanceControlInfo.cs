/*
 * Presents the advanced RDS control packet as an ordered list of display entries and writes user
 * edits back to it. The list starts with the read-only register address, then an Undefined bit,
 * then seven 1-bit options, each shown with its decoded meaning. Reading and writing are linked
 * only by list position, so the Add order in UpdateFieldInfoFromPacket and the branch order in
 * UpdatePacketFromFieldInfo must stay in step.
 */
namespace SELSATRO.CYNENIA.FM.Packets {
	using System;

	using SELSATRO.Framework;
	public class RdsAdvanceControlInfo : PacketInfoBase {
		public override string Name			{get {return "Rds Advance Control";} }
		public override string DisplayGroup {get { return "RDS Control"; } }

		public RdsAdvanceControlInfo(RdsAdvanceControl packet)
			: base(packet) {
			// Builds the entries immediately, so the field list matches the packet from the start.
			UpdateFieldInfoFromPacket();
		}

		public override void UpdateFieldInfoFromPacket() {
			RdsAdvanceControl aPacket = this.packet as RdsAdvanceControl;

			// Rebuilds from scratch on each call, so old entries are never kept alongside new
			// ones.
			fieldInfoList.Clear();

			// The address is decoded through RegisterMapInfo, using a UInt64 cast rather than the
			// UInt32 cast the option bits use.
			fieldInfoList.Add(new PacketFieldInfo("Register Address", RegisterMapInfo.RegisterMapToDescription(), 8, this.FormatValue((UInt64)aPacket.UserFields.RegisterAddress,8), RegisterMapInfo.RegisterMapToString(RegisterMapInfo.ValueToRegisterMap((UInt64)aPacket.UserFields.RegisterAddress))));
			// Undefined gets no description, no decoded string and none of the extra arguments,
			// and it cannot be set below.
			fieldInfoList.Add(new PacketFieldInfo("Undefined", "", 1, this.FormatValue((UInt64)aPacket.UserFields.Undefined,1)));
			fieldInfoList.Add(new PacketFieldInfo("Automatic AF Search", RdsAdvanceControl.UserFieldsWrapper.AutomaticAfSearchInfo.AutomaticAfSearchToDescription(), 1, this.FormatValue((UInt64)aPacket.UserFields.AutomaticAfSearch,1), RdsAdvanceControl.UserFieldsWrapper.AutomaticAfSearchInfo.AutomaticAfSearchToString(RdsAdvanceControl.UserFieldsWrapper.AutomaticAfSearchInfo.ValueToAutomaticAfSearch((UInt32)aPacket.UserFields.AutomaticAfSearch)),"","",true,false,false,DataEntryMode.Default));
			fieldInfoList.Add(new PacketFieldInfo("Process Alternative Frequency List", RdsAdvanceControl.UserFieldsWrapper.ProcessAlternativeFrequencyListInfo.ProcessAlternativeFrequencyListToDescription(), 1, this.FormatValue((UInt64)aPacket.UserFields.ProcessAlternativeFrequencyList,1), RdsAdvanceControl.UserFieldsWrapper.ProcessAlternativeFrequencyListInfo.ProcessAlternativeFrequencyListToString(RdsAdvanceControl.UserFieldsWrapper.ProcessAlternativeFrequencyListInfo.ValueToProcessAlternativeFrequencyList((UInt32)aPacket.UserFields.ProcessAlternativeFrequencyList)),"","",true,false,false,DataEntryMode.Default));
			fieldInfoList.Add(new PacketFieldInfo("Process Program Service Name", RdsAdvanceControl.UserFieldsWrapper.ProcessProgramServiceNameInfo.ProcessProgramServiceNameToDescription(), 1, this.FormatValue((UInt64)aPacket.UserFields.ProcessProgramServiceName,1), RdsAdvanceControl.UserFieldsWrapper.ProcessProgramServiceNameInfo.ProcessProgramServiceNameToString(RdsAdvanceControl.UserFieldsWrapper.ProcessProgramServiceNameInfo.ValueToProcessProgramServiceName((UInt32)aPacket.UserFields.ProcessProgramServiceName)),"","",true,false,false,DataEntryMode.Default));
			fieldInfoList.Add(new PacketFieldInfo("Process Radio Text", RdsAdvanceControl.UserFieldsWrapper.ProcessRadioTextInfo.ProcessRadioTextToDescription(), 1, this.FormatValue((UInt64)aPacket.UserFields.ProcessRadioText,1), RdsAdvanceControl.UserFieldsWrapper.ProcessRadioTextInfo.ProcessRadioTextToString(RdsAdvanceControl.UserFieldsWrapper.ProcessRadioTextInfo.ValueToProcessRadioText((UInt32)aPacket.UserFields.ProcessRadioText)),"","",true,false,false,DataEntryMode.Default));
			fieldInfoList.Add(new PacketFieldInfo("Pass Block-E", RdsAdvanceControl.UserFieldsWrapper.PassBlockEInfo.PassBlockEToDescription(), 1, this.FormatValue((UInt64)aPacket.UserFields.PassBlockE,1), RdsAdvanceControl.UserFieldsWrapper.PassBlockEInfo.PassBlockEToString(RdsAdvanceControl.UserFieldsWrapper.PassBlockEInfo.ValueToPassBlockE((UInt32)aPacket.UserFields.PassBlockE)),"","",true,false,false,DataEntryMode.Default));
			fieldInfoList.Add(new PacketFieldInfo("Pass Uncorrectable Blocks", RdsAdvanceControl.UserFieldsWrapper.PassUncorrectableBlocksInfo.PassUncorrectableBlocksToDescription(), 1, this.FormatValue((UInt64)aPacket.UserFields.PassUncorrectableBlocks,1), RdsAdvanceControl.UserFieldsWrapper.PassUncorrectableBlocksInfo.PassUncorrectableBlocksToString(RdsAdvanceControl.UserFieldsWrapper.PassUncorrectableBlocksInfo.ValueToPassUncorrectableBlocks((UInt32)aPacket.UserFields.PassUncorrectableBlocks)),"","",true,false,false,DataEntryMode.Default));
			// ChangeFilter is the seventh 1-bit option. With the 1-bit Undefined field, the widths
			// after the address total 8 bits.
			fieldInfoList.Add(new PacketFieldInfo("Change Filter", RdsAdvanceControl.UserFieldsWrapper.ChangeFilterInfo.ChangeFilterToDescription(), 1, this.FormatValue((UInt64)aPacket.UserFields.ChangeFilter,1), RdsAdvanceControl.UserFieldsWrapper.ChangeFilterInfo.ChangeFilterToString(RdsAdvanceControl.UserFieldsWrapper.ChangeFilterInfo.ValueToChangeFilter((UInt32)aPacket.UserFields.ChangeFilter)),"","",true,false,false,DataEntryMode.Default));

		}

		public override void UpdatePacketFromFieldInfo(int index, string value) {
			// Each ++n moves the counter up by one, so branch k handles index k. For example,
			// index 6 passes n = 0 to 5 and matches at 6, which sets PassBlockE.
			int n=-1;

			// The as cast gives null if the packet is a different type, and any later field access
			// would then throw.
			RdsAdvanceControl aPacket = this.packet as RdsAdvanceControl;

			// Indices 0 and 1, the address and Undefined, are read-only and throw
			// System.Exception.
			if (index == ++n) {
				throw new System.Exception("Tried to set non-settable field RegisterAddress");
			} else if (index == ++n) {
				throw new System.Exception("Tried to set non-settable field Undefined");
			} else if (index == ++n) {
				// Values are parsed as hex, so "01" stores 1 and "0" stores 0. Text that is not
				// hex throws FormatException.
				aPacket.UserFields.AutomaticAfSearch = Convert.ToUInt32(value,16);
			} else if (index == ++n) {
				aPacket.UserFields.ProcessAlternativeFrequencyList = Convert.ToUInt32(value,16);
			} else if (index == ++n) {
				aPacket.UserFields.ProcessProgramServiceName = Convert.ToUInt32(value,16);
			} else if (index == ++n) {
				aPacket.UserFields.ProcessRadioText = Convert.ToUInt32(value,16);
			} else if (index == ++n) {
				aPacket.UserFields.PassBlockE = Convert.ToUInt32(value,16);
			} else if (index == ++n) {
				aPacket.UserFields.PassUncorrectableBlocks = Convert.ToUInt32(value,16);
			} else if (index == ++n) {
				// ChangeFilter is the last settable entry, at index 8. Larger indices match no
				// branch and change nothing.
				aPacket.UserFields.ChangeFilter = Convert.ToUInt32(value,16);
			}
		}
	}
}
