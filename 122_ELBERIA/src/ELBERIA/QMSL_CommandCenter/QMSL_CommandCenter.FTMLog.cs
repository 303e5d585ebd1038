namespace ELBERIA.QMSL_CommandCenter
{
	/// <summary>
	/// Polled FTM logs: EnableFTMLog turns the phone's FTM log on (log code 0x117C, as
	/// QMSL_Ext_EnableFTMLog), GetMultiFTMLogs/GetSingleLog fetch the packets it sent (logSize gets
	/// the packet size, numRecords goes in as the most to fetch and comes back as the count), and the
	/// Get*FromLog readers read little-endian values at a byte offset of fetched packet i.
	/// </summary>
	public unsafe partial class QMSL_CommandCenter
	{
		public byte EnableFTMLog(ushort ftmLogId)
		{
			return Module1.qcc_log_start(0x1000000 | ftmLogId);
		}

		public byte DisableFTMLog(ushort ftmLogId)
		{
			return Module1.qcc_log_stop(0x1000000 | ftmLogId);
		}

		public byte GetMultiFTMLogs(ushort ftmLogId, ushort* logSize, uint* numRecords, uint timeoutMs)
		{
			return Module1.qcc_ftm_log_get(ftmLogId, logSize, numRecords);
		}

		public byte GetSingleLog(ushort logCode, byte logId, ushort* logSize, uint timeoutMs)
		{
			return Module1.qcc_single_log_get(logCode, logId, logSize);
		}

		/// <summary>The older form (richTextBoxLogHandler): fetches one packet; GetBYTEFromLog(offset) reads it.</summary>
		public byte GetSingleFTMLog(ushort ftmLogId, ushort* logSize, uint timeoutMs)
		{
			uint one = 1;
			return GetMultiFTMLogs(ftmLogId, logSize, &one, timeoutMs);
		}

		public byte GetBYTEFromLog(ushort offset) { return GetBYTEFromLog(0u, offset); }
		public byte GetBYTEFromLog(uint record, ushort offset) { return (byte)Module1.qcc_ftm_log_field(record, offset, 1); }
		public sbyte GetSBYTEFromLog(uint record, ushort offset) { return (sbyte)Module1.qcc_ftm_log_field(record, offset, 1); }
		public ushort GetWORDFromLog(uint record, ushort offset) { return (ushort)Module1.qcc_ftm_log_field(record, offset, 2); }
		public uint GetDWORDFromLog(uint record, ushort offset) { return Module1.qcc_ftm_log_field(record, offset, 4); }
	}
}
