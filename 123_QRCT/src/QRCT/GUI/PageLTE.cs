namespace QRCT.GUI
{
	/// <summary>
	/// The LTE RF page of frameLTE, made for the primary or a secondary cell's mode. No part holds its
	/// code; frameLTE only creates it and lays it out, so it is the page under that name, with nothing on it.
	/// </summary>
	public class PageLTE : genericTestApi
	{
		public PageLTE(QMSL_FTM_MODE_ID modeID)
		{
		}
	}
}
