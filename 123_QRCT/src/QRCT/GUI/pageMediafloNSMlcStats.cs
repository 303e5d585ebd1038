namespace QRCT.GUI
{
	/// <summary>
	/// The MediaFLO network-simulator MLC statistics tab of pageMediafloNS and pageMediafloNSUBM2. No part holds its code; its
	/// callers only create it and lay it out, so it is the page under their name, with nothing on it.
	/// </summary>
	public class pageMediafloNSMlcStats : genericTestApi
	{
	}
}
