namespace QRCT.GUI.pages.RF.commonPage
{
	/// <summary>
	/// The antenna tuner scenario-override page of pageCommonMainControls. No part holds its code; its
	/// callers only create it and lay it out, so it is the page under their name, with nothing on it.
	/// </summary>
	public class pageTunerScenarioOverride : QRCT.GUI.genericTestApi
	{
	}
}
