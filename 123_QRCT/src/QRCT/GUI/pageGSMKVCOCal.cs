namespace QRCT.GUI
{
	/// <summary>
	/// The GSM KVCO cal page of basicViewGSM ("KVCO Cal"). No part holds its code; its
	/// callers only create it and lay it out, so it is the page under their name, with nothing on it.
	/// </summary>
	public class pageGSMKVCOCal : genericTestApi
	{
	}
}
