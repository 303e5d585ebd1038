/*
 * Builds the CDMA basic test view: the designer code creates and positions the Rx, Tx and misc
 * page controls, then the constructor passes each page the mode ID with an empty second argument
 * through AddActions and adjusts a few pages afterward.
 */
using System;
using System.Windows.Forms;

using System.Windows.Forms.Layout;
using EDIT_CONTROLS;
using QRCT.Controls.BasicTestView;

using System.ComponentModel.Design;

namespace QRCT.GUI
{
    public partial class basicViewCDMA_Cn : genericTestApi
    {
        public basicViewCDMA_Cn(QMSL_FTM_MODE_ID modeID)
            : base()
        {
            // This must run first, because it creates every page field used below; calling
            // AddActions before it would hit null fields.
            InitializeComponent();
            testApiTitle = "CDMA Tests -- Basic View";
 
            pageADCCtrl1.AddActions(modeID,"");
            pageCDMARFFreq1.AddActions(modeID,"");
            pageCDMARFFreq1.DisableTRKLO();
            pageCDMARFMode1.AddActions(modeID,"");

            pageCDMARxDVGAOffset1.AddActions(modeID, "");

            pageCDMARxLNAOffset1.AddActions(modeID, "");

            pageCDMATxWaveform1.AddActions(modeID,"");
            pageCDMATxWaveform1.Add_CW_CDMA_Only();

            pageGetRxAGC1.AddActions(modeID,"");

            pageGetRxCtoN1.AddActions(modeID, "");

            // This page still gets its actions even though the designer leaves it and its IM2
            // group box hidden and disabled.
            pageGetRxIM21.AddActions(modeID, "");

            pageSetRxLNARange1.AddActions(modeID, "");

            pageSetTxAGC1.AddActions(modeID,"");
            pageSetTxAGC1.SetButtonName("RGI");

            pageSetTxOnOff1.AddActions(modeID,"");

            pageSetTxPARange1.AddActions(modeID, "");

            pageSetTxPAState1.AddActions(modeID,"");

            pageTxSweep1.AddActions(modeID, "");
            pageTxSweep1.DisableGetHDETArrary();

            pageSetSMPS.AddActions(modeID, "");

            pageSetTxPower.AddActions(modeID, "");

            pageCDMASetScndChain2.AddActions(modeID, "");
        }
        

        /// <summary>
        /// Both Load handlers are empty but are hooked up in the designer code, so removing either
        /// method also means removing its event hookup there.
        /// </summary>
        private void basicViewCDMA_Cn_Load(object sender, EventArgs e)
        {

        }

        private void pageCDMATxWaveform1_Load(object sender, EventArgs e)
        {

        }
    }
}
