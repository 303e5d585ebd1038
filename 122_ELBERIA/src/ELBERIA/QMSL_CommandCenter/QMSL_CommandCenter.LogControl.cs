namespace ELBERIA.QMSL_CommandCenter
{
	/// <summary>
	/// Starts and stops the phone's streaming of diagnostic log codes; received packets come back
	/// through OnLogReceived. StopLogging stops every diagnostic log code started.
	/// </summary>
	public unsafe partial class CLogDispatcher
	{
		public byte StartLogging(byte equipmentId, ushort logId)
		{
			return Module1.qcc_log_start((equipmentId << 16) | logId);
		}

		public byte StopLogging()
		{
			return Module1.qcc_log_stop_all_diag();
		}
	}

	/// <summary>
	/// Starts and stops the phone's streaming of an FTM log code; received packets come back
	/// through OnFTMLogReceived.
	/// </summary>
	public unsafe partial class CFTMLogDispatcher
	{
		public byte StartFTMLogging(ushort ftmLogCode, uint interval, uint numBuffers)
		{
			return Module1.qcc_log_start(0x1000000 | ftmLogCode);
		}

		public byte StopFTMLogging(ushort ftmLogCode)
		{
			return Module1.qcc_log_stop(0x1000000 | ftmLogCode);
		}
	}
}
