namespace QRCT.GUI.pages.RF.PageWCDMA
{
	/// <summary>
	/// Written from its caller (basicViewWCDMA, the strip under the "Tx Controls" box): the WCDMA transmitter's
	/// output power set in dBm (tenths), enabled or not, after the FTM mode, with QLIB_FTM_SET_TX_POWER_DBM
	/// as the common pageSetTxPower sends it (picked: what the strip holds is not in the first commit).
	/// </summary>
	public class pageWCDMAFTMRF : PageTDSCDMA.pageTDSCDMAFTMRF
	{
		public pageWCDMAFTMRF()
		{
			this.Name = "pageWCDMAFTMRF";
		}

		protected override string systemName => "WCDMA";
	}
}
