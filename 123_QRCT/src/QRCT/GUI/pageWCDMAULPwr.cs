namespace QRCT.GUI
{
	/// <summary>
	/// Written from its caller (pageWCDMABERSession), after pageTDSCDMAULPwr, with the WCDMA BER command.
	/// Page that sends an uplink power override, an on/off flag plus a level, through
	/// QLIB_FTM_WCDMA_BER_SET_UL_POWER when Set is pressed.
	/// </summary>
	public class pageWCDMAULPwr : pageTDSCDMAULPwr
	{
		public pageWCDMAULPwr()
		{
			this.groupBox1.Text = "WCDMA (TxAGC) Power Override";
			this.Name = "pageWCDMAULPwr";
		}

		// picked: named after the TD-SCDMA page's QLIB_FTM_TDSCDMA_BER_SET_UL_POWER
		protected override string berCommand => "QLIB_FTM_WCDMA_BER_SET_UL_POWER";
	}
}
