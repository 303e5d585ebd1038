namespace QRCT.GUI
{
    /// <summary>
    /// Written from its caller (basicViewGSMLinear, the "Tx Env DC CS Sweep" box): the file-driven page
    /// of pageGSMTxDACal, running the GSM Tx envelope DC / CS sweep from a file the user names or picks,
    /// and opening that file in Notepad.
    /// </summary>
    public class pageGSMTxEnvDcCsSweep : pageGSMTxDACal
    {
        public pageGSMTxEnvDcCsSweep()
        {
            this.Name = "pageGSMTxEnvDcCsSweep";
            this.Controls["bnGSMTxDACal"].Text = "Execute Sweep";
        }

        protected override string calTitle => "GSM Tx Env DC CS Sweep";
        // picked: no part names the command; named after QLIB_FTM_TX_CS_SWEEP
        protected override string calCommand => "QLIB_FTM_TX_ENV_DC_CS_SWEEP";
        protected override string calDescription => "Performs GSM Tx Env DC CS Sweep";
    }
}
