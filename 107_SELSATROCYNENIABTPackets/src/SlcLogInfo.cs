/*
 * Shows an SlcLog packet as an ordered list of named hex fields and writes edited values back into
 * it. The constructor fills the list through UpdateFieldInfoFromPacket, and
 * UpdatePacketFromFieldInfo maps a list position to the matching UserFields member. Every one of
 * the eight fields, Payload included, is a single number, so there is no byte-by-byte splitting.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class SlcLogInfo : PacketInfoBase
	{
		#region Methods

		public SlcLogInfo (SlcLog packet) : base (packet)
		{
			UpdateFieldInfoFromPacket();
		}

		#endregion Methods

		#region Properties

		public override string Name
		{
			get { return "Slc Log"; }
		}

		public override string DisplayGroup
		{
			get { return "Enhanced Logging"; }
		}

		#endregion Properties

		#region Update Methods

		public override void UpdateFieldInfoFromPacket ()
		{
			SlcLog p = ((SlcLog)packet);

			// Clearing first keeps repeated refreshes from adding the same fields twice.
			fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo("Seq_Num",            "",                              8, FormatValue(p.UserFields.SeqNum,           8)));
			fieldInfoList.Add(new PacketFieldInfo("Logs_Lost_Drop",     "",                              8, FormatValue(p.UserFields.LogsLostDrop,     8)));
			fieldInfoList.Add(new PacketFieldInfo("Prod_ID",            "",                              8, FormatValue(p.UserFields.ProdId,           8)));
			// Log_Id also carries the id description table and the readable name of its current
			// value.
			fieldInfoList.Add(new PacketFieldInfo("Log_Id",             SlcLog.UserFieldsWrapper.LogIdInfo.LogIdToDescription(), 16, FormatValue(p.UserFields.LogId, 16), SlcLog.UserFieldsWrapper.LogIdInfo.LogIdToString(SlcLog.UserFieldsWrapper.LogIdInfo.ValueToLogId(p.UserFields.LogId)), "", "", true, true));
			fieldInfoList.Add(new PacketFieldInfo("Log_Format_Level",   "",                              8, FormatValue(p.UserFields.LogFormatLevel,   8)));
			// Here Timestamp carries the extra trailing arguments, not a payload-length field.
			fieldInfoList.Add(new PacketFieldInfo("Timestamp",          "",                             32, FormatValue(p.UserFields.Timestamp,       32), "", "", "", true, true));
			fieldInfoList.Add(new PacketFieldInfo("SLC_Fmt_Specifier",  "",                              2, FormatValue(p.UserFields.SlcFmtSpecifier,   2)));
			fieldInfoList.Add(new PacketFieldInfo("Payload",            "",                              0, FormatValue(p.UserFields.Payload,           0)));
		}

		#endregion Update Methods

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			var temp = (SlcLog)packet;
			int i = -1;


			// Pre-incrementing i gives the branches indices 0 to 7 in the same order as the list
			// above; reordering either one sends edits to the wrong member.
			if (index == ++i) 	// 0
				temp.UserFields.SeqNum = Convert.ToUInt32(value, 16);

			if (index == ++i) 	// 1
				temp.UserFields.LogsLostDrop = Convert.ToUInt32(value, 16);

			if (index == ++i) 	// 2
				temp.UserFields.ProdId = Convert.ToUInt32(value, 16);

			if (index == ++i) 	// 3
				temp.UserFields.LogId = Convert.ToUInt32(value, 16);

			if (index == ++i) 	// 4
				temp.UserFields.LogFormatLevel = Convert.ToUInt32(value, 16);

			if (index == ++i) 	// 5
				temp.UserFields.Timestamp = Convert.ToUInt32(value, 16);

			if (index == ++i) 	// 6
				temp.UserFields.SlcFmtSpecifier = Convert.ToUInt32(value, 16);

			// Payload is parsed as one base-16 number into a 32-bit value.
			if (index == ++i) 	// 7
				temp.UserFields.Payload = Convert.ToUInt32(value, 16);
		}
	}
}
