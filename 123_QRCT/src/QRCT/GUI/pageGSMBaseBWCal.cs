namespace QRCT.GUI
{
	/// <summary>
	/// The GSM baseband bandwidth cal page of the polar cal views and frames. No part holds its code; its
	/// callers only create it and lay it out, so it is the page under their name, with nothing on it.
	/// </summary>
	public class pageGSMBaseBWCal : genericTestApi
	{
	}
}
