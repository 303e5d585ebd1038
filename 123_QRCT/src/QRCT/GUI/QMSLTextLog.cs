using System;

namespace QRCT.GUI
{
	/// <summary>
	/// One QMSL text log line of the Windows Forms pages, read like RALNOZA.QRCT.UI.QMSLMessage:
	/// "time, log code, message" (the message keeps its commas). The log code is a
	/// QMSL_TEXT_LOG_CODE, by name or number; the time shown is when the line was read.
	/// </summary>
	public class QMSLTextLog
	{
		public string TimeStamp { get; private set; }
		public string LogCodeName { get; private set; }
		public string Message { get; private set; }
		public int LogCode { get; private set; }
		public bool IsLogCodeValid { get; private set; }

		public QMSLTextLog(string qmslString)
		{
			string[] tokens = (qmslString ?? string.Empty).Split(new char[] { ',' }, 3);
			if (tokens.Length != 3)
			{
				return;
			}
			TimeStamp = DateTime.Now.ToString("mm:ss:fff");
			LogCodeName = tokens[1].Trim();
			Message = tokens[2];
			QMSL_TEXT_LOG_CODE code;
			IsLogCodeValid = Enum.TryParse(LogCodeName, out code) && Enum.IsDefined(typeof(QMSL_TEXT_LOG_CODE), code);
			LogCode = (int)code;
		}
	}
}
