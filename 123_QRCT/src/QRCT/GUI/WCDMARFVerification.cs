/*
 * Builds the WCDMA RF verification panel by laying out the designer controls and then binding each
 * sub-page to an FTM mode: secondary-chain pages use WCDMA_RX1 and the rest use WCDMA_RF.
 */
using System;
using System.Windows.Forms;
using QRCT;
using QMSL;


namespace QRCT.GUI
{
    public partial class WCDMARFVerification : genericTestApi
    {

        public WCDMARFVerification()
        {
            InitializeComponent();
            // This must follow InitializeComponent, because the page fields are created there.
            pageWCDMARFMode1.AddActions(QMSL_FTM_MODE_ID.WCDMA_RF, "");
            pageSetTxOnOff1.AddActions(QMSL_FTM_MODE_ID.WCDMA_RF, "");
            pageSetFreqAdjust1.AddActions(QMSL_FTM_MODE_ID.WCDMA_RF, "");
            pageSetTxPower1.AddActions(QMSL_FTM_MODE_ID.WCDMA_RF, "");
            pageWCDMASetScndChain1.AddActions(QMSL_FTM_MODE_ID.WCDMA_RX1, "");
            
            pageGetRxLeveldBmPri.AddActions(QMSL_FTM_MODE_ID.WCDMA_RF, "");
            pageGetRxLeveldBmSec.AddActions(QMSL_FTM_MODE_ID.WCDMA_RX1, "");

            testApiTitle = "WCDMA";
        }
         
        private void cboTechnology_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

    }
}
