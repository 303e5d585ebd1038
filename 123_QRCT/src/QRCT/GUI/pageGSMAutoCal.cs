namespace QRCT.GUI
{
	/// <summary>
	/// The GSM auto cal page of the internal polar cal (basicViewGSMPolarInt, frameGSMPolarInt). No part holds its code; its
	/// callers only create it and lay it out, so it is the page under their name, with nothing on it.
	/// </summary>
	public class pageGSMAutoCal : genericTestApi
	{
	}
}
