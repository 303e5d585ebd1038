/*
 * Presents the RDS configuration packet as an ordered list of display entries and writes edits
 * back by list position. Unlike the bit-flag packets, most entries here are multi-byte numbers
 * with fixed description text and no decoded string. The register address and XFR Mode are
 * read-only. Seven fields after them can be edited, and the branch order in
 * UpdatePacketFromFieldInfo must match the Add order.
 */
namespace SELSATRO.CYNENIA.FM.Packets {
	using System;

	using SELSATRO.Framework;
	public class RdsConfigInfo : PacketInfoBase {
		public override string Name			{get {return "Rds Config";} }
		public override string DisplayGroup {get { return "RDS Control"; } }

		public RdsConfigInfo(RdsConfig packet)
			: base(packet) {
			// Fills the entries right away, so the list reflects the packet from construction on.
			UpdateFieldInfoFromPacket();
		}

		public override void UpdateFieldInfoFromPacket() {
			RdsConfig aPacket = this.packet as RdsConfig;

			fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo("Register Address", RegisterMapInfo.RegisterMapToDescription(), 8, this.FormatValue((UInt64)aPacket.UserFields.RegisterAddress,8), RegisterMapInfo.RegisterMapToString(RegisterMapInfo.ValueToRegisterMap((UInt64)aPacket.UserFields.RegisterAddress))));
			// XFR Mode is shown with a decoded meaning, as the address is, and is also read-only
			// below.
			fieldInfoList.Add(new PacketFieldInfo("XFR Mode", XfrModeMapInfo.XfrModeMapToDescription(), 8, this.FormatValue((UInt64)aPacket.UserFields.XfrMode,8), XfrModeMapInfo.XfrModeMapToString(XfrModeMapInfo.ValueToXfrModeMap((UInt32)aPacket.UserFields.XfrMode))));
			fieldInfoList.Add(new PacketFieldInfo("RDS Group Flush Timer", "RDS group buffer flush timer (sec) to prevent data from sitting in buffer; 0 = disable flush timer", 8, this.FormatValue((UInt64)aPacket.UserFields.RdsGroupFlushTimer,8),"","","",true,false,false,DataEntryMode.Default));
			// This entry alone passes "01" and "16" where the other entries pass empty strings.
			fieldInfoList.Add(new PacketFieldInfo("RDS Group Buffer Depth", "Number of RDS data groups to buffer before setting the RDSDAT and interrupting the Host", 8, this.FormatValue((UInt64)aPacket.UserFields.RdsGroupBufferDepth,8),"","01","16",true,false,false,DataEntryMode.Default));
			fieldInfoList.Add(new PacketFieldInfo("Block-B Match", "Block-B matching condition; used in conjunction with Block-B mask bits; if match occurs, BLOCKB interrupt bit is set", 16, this.FormatValue((UInt64)aPacket.UserFields.BlockBMatch,16),"","","",true,false,false,DataEntryMode.Default));
			fieldInfoList.Add(new PacketFieldInfo("Block-B Mask", "Set bits for parts of Block-B for which match is required", 16, this.FormatValue((UInt64)aPacket.UserFields.BlockBMask,16),"","","",true,false,false,DataEntryMode.Default));
			fieldInfoList.Add(new PacketFieldInfo("Fast PI Check", "Program Identification (PI) code for fast PI check; if PI matches, the PROGID interrupt bit is set", 16, this.FormatValue((UInt64)aPacket.UserFields.FastPiCheck,16),"","","",true,false,false,DataEntryMode.Default));
			// This 32-bit field is the widest entry, which matches the largest value
			// Convert.ToUInt32 can return when it is written back.
			fieldInfoList.Add(new PacketFieldInfo("RDS Group Filter", "Bit 0=1: discard group 0A; bit 1=1: discard group 0B, etc.", 32, this.FormatValue((UInt64)aPacket.UserFields.RdsGroupFilter,32),"","","",true,false,false,DataEntryMode.Default));
			fieldInfoList.Add(new PacketFieldInfo("Program Service Config", "Bit 0=1: pass all PS strings to host; bit 1=1: enable PI match checking", 8, this.FormatValue((UInt64)aPacket.UserFields.ProgramServiceConfig,8),"","","",true,false,false,DataEntryMode.Default));

		}

		public override void UpdatePacketFromFieldInfo(int index, string value) {
			// Pre-incrementing n makes branch k handle index k. For example, index 5 passes n = 0
			// to 4 and sets BlockBMask.
			int n=-1;

			RdsConfig aPacket = this.packet as RdsConfig;

			if (index == ++n) {
				throw new System.Exception("Tried to set non-settable field RegisterAddress");
			} else if (index == ++n) {
				throw new System.Exception("Tried to set non-settable field XfrMode");
			} else if (index == ++n) {
				// Parsing is hex, so typing "10" stores 16, not 10.
				aPacket.UserFields.RdsGroupFlushTimer = Convert.ToUInt32(value,16);
			} else if (index == ++n) {
				aPacket.UserFields.RdsGroupBufferDepth = Convert.ToUInt32(value,16);
			} else if (index == ++n) {
				aPacket.UserFields.BlockBMatch = Convert.ToUInt32(value,16);
			} else if (index == ++n) {
				aPacket.UserFields.BlockBMask = Convert.ToUInt32(value,16);
			} else if (index == ++n) {
				aPacket.UserFields.FastPiCheck = Convert.ToUInt32(value,16);
			} else if (index == ++n) {
				aPacket.UserFields.RdsGroupFilter = Convert.ToUInt32(value,16);
			} else if (index == ++n) {
				// ProgramServiceConfig is the last branch, at index 8. Higher indices leave the
				// packet unchanged.
				aPacket.UserFields.ProgramServiceConfig = Convert.ToUInt32(value,16);
			}
		}
	}
}
