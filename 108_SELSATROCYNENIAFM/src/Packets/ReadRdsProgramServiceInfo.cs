/*
 * Presents a read-RDS-program-service packet as two read-only entries, the register address and
 * XFR Mode, each shown with its decoded meaning. Nothing in the packet can be edited through this
 * class.
 */
namespace SELSATRO.CYNENIA.FM.Packets {
	using System;

	using SELSATRO.Framework;
	public class ReadRdsProgramServiceInfo : PacketInfoBase {
		public override string Name			{get {return "Read Rds Program Service";} }
		public override string DisplayGroup {get { return "RDS Control"; } }

		public ReadRdsProgramServiceInfo(ReadRdsProgramService packet)
			: base(packet) {
			UpdateFieldInfoFromPacket();
		}

		public override void UpdateFieldInfoFromPacket() {
			ReadRdsProgramService aPacket = this.packet as ReadRdsProgramService;

			fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo("Register Address", RegisterMapInfo.RegisterMapToDescription(), 8, this.FormatValue((UInt64)aPacket.UserFields.RegisterAddress,8), RegisterMapInfo.RegisterMapToString(RegisterMapInfo.ValueToRegisterMap((UInt64)aPacket.UserFields.RegisterAddress))));
			fieldInfoList.Add(new PacketFieldInfo("XFR Mode", XfrModeMapInfo.XfrModeMapToDescription(), 8, this.FormatValue((UInt64)aPacket.UserFields.XfrMode,8), XfrModeMapInfo.XfrModeMapToString(XfrModeMapInfo.ValueToXfrModeMap((UInt32)aPacket.UserFields.XfrMode))));

		}

		/// <summary>
		/// Index 0 and index 1 each throw System.Exception, and any other index leaves the packet
		/// as it is.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value) {
			int n=-1;

			ReadRdsProgramService aPacket = this.packet as ReadRdsProgramService;

			if (index == ++n) {
				throw new System.Exception("Tried to set non-settable field RegisterAddress");
			} else if (index == ++n) {
				throw new System.Exception("Tried to set non-settable field XfrMode");
			}
		}
	}
}
