namespace QRCT.GUI
{
	/// <summary>
	/// The MediaFLO UBM load-RSSI-cal-point page of basicViewMFUBM2Cmds. No part holds its code; its
	/// callers only create it and lay it out, so it is the page under their name, with nothing on it.
	/// </summary>
	public class pageMFUBMLoadRSSICalPoint : genericTestApi
	{
	}
}
