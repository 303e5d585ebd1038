namespace QRCT.GUI
{
	/// <summary>
	/// Written from its caller (pageWCDMABERSession), after pageTDSCDMA_TPC, with the WCDMA BER command.
	/// Page that sets TPC handling: whether the pattern is ignored or overridden, and the pattern
	/// itself. It uses QLIB_FTM_WCDMA_BER_TPC_CONTROL, and the returned status shows in a
	/// read-only box.
	/// </summary>
	public class pageWCDMA_TPC : pageTDSCDMA_TPC
	{
		public pageWCDMA_TPC()
		{
			this.Name = "pageWCDMA_TPC";
		}

		// picked: named after the TD-SCDMA page's QLIB_FTM_TDSCDMA_BER_TPC_CONTROL
		protected override string berCommand => "QLIB_FTM_WCDMA_BER_TPC_CONTROL";
	}
}
