/*
 * Presents the basic RDS control packet as the read-only register address, a read-only 5-bit
 * Undefined field and three 1-bit settings, and writes edits back by position. The constructor
 * builds the list. Both methods rely on the same index order.
 */
namespace SELSATRO.CYNENIA.FM.Packets {
	using System;

	using SELSATRO.Framework;
	public class RdsControlInfo : PacketInfoBase {
		public override string Name			{get {return "Rds Control";} }
		public override string DisplayGroup {get { return "RDS Control"; } }

		public RdsControlInfo(RdsControl packet)
			: base(packet) {
			// Builds the entries at construction so the list is usable immediately.
			UpdateFieldInfoFromPacket();
		}

		public override void UpdateFieldInfoFromPacket() {
			RdsControl aPacket = this.packet as RdsControl;

			fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo("Register Address", RegisterMapInfo.RegisterMapToDescription(), 8, this.FormatValue((UInt64)aPacket.UserFields.RegisterAddress,8), RegisterMapInfo.RegisterMapToString(RegisterMapInfo.ValueToRegisterMap((UInt64)aPacket.UserFields.RegisterAddress))));
			// The 5-bit Undefined field plus the three 1-bit settings after it make up 8 bits.
			fieldInfoList.Add(new PacketFieldInfo("Undefined", "", 5, this.FormatValue((UInt64)aPacket.UserFields.Undefined,5)));
			fieldInfoList.Add(new PacketFieldInfo("Synchronization", RdsControl.UserFieldsWrapper.SynchronizationInfo.SynchronizationToDescription(), 1, this.FormatValue((UInt64)aPacket.UserFields.Synchronization,1), RdsControl.UserFieldsWrapper.SynchronizationInfo.SynchronizationToString(RdsControl.UserFieldsWrapper.SynchronizationInfo.ValueToSynchronization((UInt32)aPacket.UserFields.Synchronization)),"","",true,false,false,DataEntryMode.Default));
			fieldInfoList.Add(new PacketFieldInfo("Standard", RdsControl.UserFieldsWrapper.StandardInfo.StandardToDescription(), 1, this.FormatValue((UInt64)aPacket.UserFields.Standard,1), RdsControl.UserFieldsWrapper.StandardInfo.StandardToString(RdsControl.UserFieldsWrapper.StandardInfo.ValueToStandard((UInt32)aPacket.UserFields.Standard)),"","",true,false,false,DataEntryMode.Default));
			fieldInfoList.Add(new PacketFieldInfo("Control", RdsControl.UserFieldsWrapper.ControlInfo.ControlToDescription(), 1, this.FormatValue((UInt64)aPacket.UserFields.Control,1), RdsControl.UserFieldsWrapper.ControlInfo.ControlToString(RdsControl.UserFieldsWrapper.ControlInfo.ValueToControl((UInt32)aPacket.UserFields.Control)),"","",true,false,false,DataEntryMode.Default));

		}

		public override void UpdatePacketFromFieldInfo(int index, string value) {
			// n counts up from -1 with each branch, so index 4 passes n = 0 to 3 and matches at 4,
			// which sets Control.
			int n=-1;

			RdsControl aPacket = this.packet as RdsControl;

			// Indices 0 and 1, the address and Undefined, throw System.Exception instead of
			// writing.
			if (index == ++n) {
				throw new System.Exception("Tried to set non-settable field RegisterAddress");
			} else if (index == ++n) {
				throw new System.Exception("Tried to set non-settable field Undefined");
			} else if (index == ++n) {
				aPacket.UserFields.Synchronization = Convert.ToUInt32(value,16);
			} else if (index == ++n) {
				aPacket.UserFields.Standard = Convert.ToUInt32(value,16);
			} else if (index == ++n) {
				// Values are parsed as hex. Indices above 4 match nothing, and the packet stays as
				// it was.
				aPacket.UserFields.Control = Convert.ToUInt32(value,16);
			}
		}
	}
}
