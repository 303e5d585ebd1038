namespace QRCT.GUI
{
	/// <summary>
	/// The GSM Tx RSB/DC sweep page of the external polar cal (basicViewGSMPolarExt, frameGSMPolarExt). No part holds its code; its
	/// callers only create it and lay it out, so it is the page under their name, with nothing on it.
	/// </summary>
	public class pageGSMTxRsbDcSweep : genericTestApi
	{
	}
}
