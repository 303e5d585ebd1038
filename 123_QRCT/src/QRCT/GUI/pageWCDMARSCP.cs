namespace QRCT.GUI
{
	/// <summary>
	/// Written from its caller (pageWCDMABERSession), after pageTDSCDMARSCP, with the WCDMA BER command.
	/// Page with one Get button that runs QLIB_FTM_WCDMA_BER_RSCP and fills four read-only boxes:
	/// Ec/Io and RSCP for receivers Rx0 and Rx1.
	/// </summary>
	public class pageWCDMARSCP : pageTDSCDMARSCP
	{
		public pageWCDMARSCP()
		{
			this.Name = "pageWCDMARSCP";
		}

		// picked: named after the TD-SCDMA page's QLIB_FTM_TDSCDMA_BER_RSCP
		protected override string berCommand => "QLIB_FTM_WCDMA_BER_RSCP";
	}
}
