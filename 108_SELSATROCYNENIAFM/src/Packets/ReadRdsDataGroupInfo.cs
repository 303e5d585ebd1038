/*
 * Presents a read-RDS-data-group packet whose only listed field is the read-only register address,
 * shown with its decoded register meaning. The constructor fills that single entry.
 */
namespace SELSATRO.CYNENIA.FM.Packets {
	using System;

	using SELSATRO.Framework;
	public class ReadRdsDataGroupInfo : PacketInfoBase {
		public override string Name			{get {return "Read Rds Data Group";} }
		public override string DisplayGroup {get { return "RDS Control"; } }

		public ReadRdsDataGroupInfo(ReadRdsDataGroup packet)
			: base(packet) {
			UpdateFieldInfoFromPacket();
		}

		public override void UpdateFieldInfoFromPacket() {
			ReadRdsDataGroup aPacket = this.packet as ReadRdsDataGroup;

			fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo("Register Address", RegisterMapInfo.RegisterMapToDescription(), 8, this.FormatValue((UInt64)aPacket.UserFields.RegisterAddress,8), RegisterMapInfo.RegisterMapToString(RegisterMapInfo.ValueToRegisterMap((UInt64)aPacket.UserFields.RegisterAddress))));

		}

		/// <summary>
		/// Index 0 is the only entry and it throws; any other index matches nothing and changes
		/// nothing.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value) {
			int n=-1;

			ReadRdsDataGroup aPacket = this.packet as ReadRdsDataGroup;

			if (index == ++n) {
				throw new System.Exception("Tried to set non-settable field RegisterAddress");
			}
		}
	}
}
