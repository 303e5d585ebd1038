/*
 * Builds the TD-SCDMA verification panel by creating the page controls, binding each page to a
 * mode ID through AddActions, and setting the title on the base class. The setup, transmit and
 * primary receive pages use TDSCDMA_RF, while the secondary-chain selector and secondary receive
 * pages use TDSCDMA_RX1.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace QRCT.GUI {
    public partial class TDSCDMARFVerification : genericTestApi {
        public TDSCDMARFVerification()
        {
            // This call must come before the AddActions calls below, since it creates the page
            // fields they use.
            InitializeComponent();

            //NOTE: calling AddActions for quick implementations
            pageTDSCDMARFMode1.AddActions(QMSL_FTM_MODE_ID.TDSCDMA_RF, "");
            pageSetFreqAdjust1.AddActions(QMSL_FTM_MODE_ID.TDSCDMA_RF, "");
            pageTDSCDMABurstTx1.AddActions(QMSL_FTM_MODE_ID.TDSCDMA_RF, "");
            pageTDSCDMABurstTxParams1.AddActions(QMSL_FTM_MODE_ID.TDSCDMA_RF, "");
            pageSetScndChain1.AddActions(QMSL_FTM_MODE_ID.TDSCDMA_RX1, "");
            pageTDSCDMABurstRxPri.AddActions(QMSL_FTM_MODE_ID.TDSCDMA_RF, "");
            pageGetRxLeveldBmPri.AddActions(QMSL_FTM_MODE_ID.TDSCDMA_RF, "");
            pageTDSCDMABurstRxSec.AddActions(QMSL_FTM_MODE_ID.TDSCDMA_RX1, "");
            pageGetRxLeveldBmSec.AddActions(QMSL_FTM_MODE_ID.TDSCDMA_RX1, "");

            base.testApiTitle = "TD-SCDMA";
        }

        private void cboTechnology_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

    }
}
