/*
 * Presents an I/O-control packet as one read-only register address followed by seven writable
 * control fields, and writes edits back into the packet. The entries are rebuilt from the packet
 * in a fixed order. The write-back method finds a field only by its position in that order, so
 * adding or moving an entry means changing both methods together. The constructor builds the list
 * at once.
 */
namespace SELSATRO.CYNENIA.FM.Packets {
	using System;

	using SELSATRO.Framework;
	public class IoControlInfo : PacketInfoBase {
		public override string Name			{get {return "Io Control";} }
		public override string DisplayGroup {get { return "Control"; } }

		public IoControlInfo(IoControl packet)
			: base(packet) {
			// Populates the entries at construction, so the list is never empty once the object
			// exists.
			UpdateFieldInfoFromPacket();
		}

		public override void UpdateFieldInfoFromPacket() {
			IoControl aPacket = this.packet as IoControl;

			// Clearing before adding means repeated refreshes replace the entries instead of
			// appending to them.
			fieldInfoList.Clear();

			// The address entry uses the shorter PacketFieldInfo constructor and casts to UInt64.
			// Each control field casts to UInt32 for its decoder and also passes the trailing flag
			// arguments.
			fieldInfoList.Add(new PacketFieldInfo("Register Address", RegisterMapInfo.RegisterMapToDescription(), 8, this.FormatValue((UInt64)aPacket.UserFields.RegisterAddress,8), RegisterMapInfo.RegisterMapToString(RegisterMapInfo.ValueToRegisterMap((UInt64)aPacket.UserFields.RegisterAddress))));
			fieldInfoList.Add(new PacketFieldInfo("Mono Stereo Switch", IoControl.UserFieldsWrapper.MonoStereoSwitchInfo.MonoStereoSwitchToDescription(), 1, this.FormatValue((UInt64)aPacket.UserFields.MonoStereoSwitch,1), IoControl.UserFieldsWrapper.MonoStereoSwitchInfo.MonoStereoSwitchToString(IoControl.UserFieldsWrapper.MonoStereoSwitchInfo.ValueToMonoStereoSwitch((UInt32)aPacket.UserFields.MonoStereoSwitch)),"","",true,false,false,DataEntryMode.Default));
			fieldInfoList.Add(new PacketFieldInfo("Antenna", IoControl.UserFieldsWrapper.AntennaInfo.AntennaToDescription(), 1, this.FormatValue((UInt64)aPacket.UserFields.Antenna,1), IoControl.UserFieldsWrapper.AntennaInfo.AntennaToString(IoControl.UserFieldsWrapper.AntennaInfo.ValueToAntenna((UInt32)aPacket.UserFields.Antenna)),"","",true,false,false,DataEntryMode.Default));
			fieldInfoList.Add(new PacketFieldInfo("Interference Blending", IoControl.UserFieldsWrapper.InterferenceBlendingInfo.InterferenceBlendingToDescription(), 1, this.FormatValue((UInt64)aPacket.UserFields.InterferenceBlending,1), IoControl.UserFieldsWrapper.InterferenceBlendingInfo.InterferenceBlendingToString(IoControl.UserFieldsWrapper.InterferenceBlendingInfo.ValueToInterferenceBlending((UInt32)aPacket.UserFields.InterferenceBlending)),"","",true,false,false,DataEntryMode.Default));
			fieldInfoList.Add(new PacketFieldInfo("Signal Blending", IoControl.UserFieldsWrapper.SignalBlendingInfo.SignalBlendingToDescription(), 1, this.FormatValue((UInt64)aPacket.UserFields.SignalBlending,1), IoControl.UserFieldsWrapper.SignalBlendingInfo.SignalBlendingToString(IoControl.UserFieldsWrapper.SignalBlendingInfo.ValueToSignalBlending((UInt32)aPacket.UserFields.SignalBlending)),"","",true,false,false,DataEntryMode.Default));
			fieldInfoList.Add(new PacketFieldInfo("Mono Stereo Mode", IoControl.UserFieldsWrapper.MonoStereoModeInfo.MonoStereoModeToDescription(), 1, this.FormatValue((UInt64)aPacket.UserFields.MonoStereoMode,1), IoControl.UserFieldsWrapper.MonoStereoModeInfo.MonoStereoModeToString(IoControl.UserFieldsWrapper.MonoStereoModeInfo.ValueToMonoStereoMode((UInt32)aPacket.UserFields.MonoStereoMode)),"","",true,false,false,DataEntryMode.Default));
			fieldInfoList.Add(new PacketFieldInfo("Soft Mute", IoControl.UserFieldsWrapper.SoftMuteInfo.SoftMuteToDescription(), 1, this.FormatValue((UInt64)aPacket.UserFields.SoftMute,1), IoControl.UserFieldsWrapper.SoftMuteInfo.SoftMuteToString(IoControl.UserFieldsWrapper.SoftMuteInfo.ValueToSoftMute((UInt32)aPacket.UserFields.SoftMute)),"","",true,false,false,DataEntryMode.Default));
			// Hard Mute is the only 2-bit field here. With the six 1-bit fields before it, the
			// entries after the address cover 8 bits.
			fieldInfoList.Add(new PacketFieldInfo("Hard Mute", IoControl.UserFieldsWrapper.HardMuteInfo.HardMuteToDescription(), 2, this.FormatValue((UInt64)aPacket.UserFields.HardMute,2), IoControl.UserFieldsWrapper.HardMuteInfo.HardMuteToString(IoControl.UserFieldsWrapper.HardMuteInfo.ValueToHardMute((UInt32)aPacket.UserFields.HardMute)),"","",true,false,false,DataEntryMode.Default));

		}

		public override void UpdatePacketFromFieldInfo(int index, string value) {
			// n starts at -1 and each branch pre-increments it, so branch k tests index k. For
			// example, index 3 fails at n = 0, 1 and 2 and matches at 3, which sets
			// InterferenceBlending.
			int n=-1;

			IoControl aPacket = this.packet as IoControl;

			// Only the address at index 0 is refused with an exception; indices 1 to 7 can all be
			// written.
			if (index == ++n) {
				throw new System.Exception("Tried to set non-settable field RegisterAddress");
			} else if (index == ++n) {
				// Convert.ToUInt32 with base 16 throws FormatException for text that is not hex
				// and OverflowException for values above FFFFFFFF.
				aPacket.UserFields.MonoStereoSwitch = Convert.ToUInt32(value,16);
			} else if (index == ++n) {
				aPacket.UserFields.Antenna = Convert.ToUInt32(value,16);
			} else if (index == ++n) {
				aPacket.UserFields.InterferenceBlending = Convert.ToUInt32(value,16);
			} else if (index == ++n) {
				aPacket.UserFields.SignalBlending = Convert.ToUInt32(value,16);
			} else if (index == ++n) {
				aPacket.UserFields.MonoStereoMode = Convert.ToUInt32(value,16);
			} else if (index == ++n) {
				aPacket.UserFields.SoftMute = Convert.ToUInt32(value,16);
			} else if (index == ++n) {
				// Any index past 7 falls through every branch and leaves the packet unchanged.
				aPacket.UserFields.HardMute = Convert.ToUInt32(value,16);
			}
		}
	}
}
