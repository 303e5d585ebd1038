/*
 * Shows a GenericEnhancedLog packet as an ordered list of named hex fields and writes edited field
 * text back into the packet. The constructor builds the field list at once, and
 * UpdateFieldInfoFromPacket rebuilds it from the packet's UserFields. UpdatePacketFromFieldInfo
 * takes a position in that list plus hex text, so the order of the two methods must match. The
 * last field holds the variable-length PDU list as one hex string.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class GenericEnhancedLogInfo : PacketInfoBase
	{
		#region Methods

		/// <summary>
		/// The field list is filled here, so the object can be shown straight after construction.
		/// </summary>
		public GenericEnhancedLogInfo (GenericEnhancedLog packet) : base (packet)
		{
			UpdateFieldInfoFromPacket();
		}

		#endregion Methods

		#region Properties

		public override string Name
		{
			get { return "Generic Enhanced Log"; }
		}

		public override string DisplayGroup
		{
			get { return "Enhanced Logging"; }
		}

		#endregion Properties

		#region Update Methods

		public override void UpdateFieldInfoFromPacket ()
		{
			GenericEnhancedLog p = ((GenericEnhancedLog)packet);

			// Clearing first lets this run again after edits without stacking duplicate entries.
			fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo("Seq_Num",            "",                              8, FormatValue(p.UserFields.SeqNum,           8)));
			fieldInfoList.Add(new PacketFieldInfo("Logs_Lost_Drop",     "",                              8, FormatValue(p.UserFields.LogsLostDrop,     8)));
			fieldInfoList.Add(new PacketFieldInfo("Prod_ID",            "",                              8, FormatValue(p.UserFields.ProdId,           8)));
			// Besides the raw value, Log_Id carries the id description table and a readable name
			// looked up from the current numeric value through ValueToLogId.
			fieldInfoList.Add(new PacketFieldInfo("Log_Id",             GenericEnhancedLog.UserFieldsWrapper.LogIdInfo.LogIdToDescription(), 16, FormatValue(p.UserFields.LogId, 16), GenericEnhancedLog.UserFieldsWrapper.LogIdInfo.LogIdToString(GenericEnhancedLog.UserFieldsWrapper.LogIdInfo.ValueToLogId(p.UserFields.LogId)), "", "", true, true));
			fieldInfoList.Add(new PacketFieldInfo("Log_Format_Level",   "",                              8, FormatValue(p.UserFields.LogFormatLevel,   8)));
			fieldInfoList.Add(new PacketFieldInfo("Timestamp",          "",                             32, FormatValue(p.UserFields.Timestamp,       32)));
			fieldInfoList.Add(new PacketFieldInfo("Payload_Length",     "",                             16, FormatValue(p.UserFields.PayloadLength,   16), "", "", "", true, true));
			// The width grows with the list, e.g. 4 PDU entries give a width of 32, one byte per
			// entry.
			fieldInfoList.Add(new PacketFieldInfo("PDU", "", p.UserFields.PduList.Count * 8, FormatValue(p.UserFields.PduList,      p.UserFields.PduList.Count * 8)));
		}

		#endregion Update Methods

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			var temp = (GenericEnhancedLog)packet;
			int i = -1;


			// Each ++i moves the counter before the compare, so the branches match indices 0 to 7
			// in the order fields are added above; any other index leaves the packet unchanged.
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
				temp.UserFields.PayloadLength = Convert.ToUInt32(value, 16);

			if (index == ++i) 	// 7
				{
					// The text is padded and length-checked against the current PDU entry count
					// before it is split.
					value = AddLeadingZerosAndCheckValueStringLength(value, temp.UserFields.PduList.Count);

					// Each pass removes two hex digits and stores them in the next entry, e.g.
					// "0A1B" sets PduList[0] to 0x0A and PduList[1] to 0x1B, stopping once the
					// string is empty.
					for(int j = 0; value.Length > 0; j++)
					{
						string pdu_byte = value.Substring(0, 2);

						value = value.Remove(0,2);

						temp.UserFields.PduList[j] = (UInt32)Convert.ToUInt32(pdu_byte, 16);
					}
				}
		}
	}
}
