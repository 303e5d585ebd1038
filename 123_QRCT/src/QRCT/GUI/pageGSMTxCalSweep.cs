namespace QRCT.GUI
{
	/// <summary>
	/// The GSM Tx cal sweep page of basicViewGSM and frameGSM. No part holds its code; its
	/// callers only create it and lay it out, so it is the page under their name, with nothing on it.
	/// </summary>
	public class pageGSMTxCalSweep : genericTestApi
	{
	}
}
