namespace QRCT.GUI
{
	/// <summary>
	/// Written from its caller (basicViewWCDMA), after pageTDSCDMATxWaveform, whose enum names this
	/// page's WCDMA waveform.
	/// Panel that sets the uplink transmit waveform and, for offset CW, the tone offset.
	/// </summary>
	public class pageWCDMATxWaveform : pageTDSCDMATxWaveform
	{
		public pageWCDMATxWaveform()
		{
			this.Name = "pageWCDMATxWaveform";
			this.Size = new System.Drawing.Size(192, 104);
		}

		protected override string waveformName => "WCDMA";
	}
}
