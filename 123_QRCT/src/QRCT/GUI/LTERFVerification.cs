/*
 * Builds the LTE verification panel by creating the page controls, binding each page to a mode ID
 * through AddActions, and setting the title on the base class. The PCell setup, transmit and
 * primary receive pages use LTE. The PCell secondary-chain selector and secondary receive pages
 * use LTE_RX1. The SCell RF-mode and primary receive pages use LTE_C3, and its secondary-chain
 * selector and secondary receive pages use LTE_C4.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace QRCT.GUI {
    public partial class LTERFVerification : genericTestApi {
        public LTERFVerification()
        {
            // InitializeComponent must run before the AddActions calls because it creates every
            // page field; a call made earlier would act on a null field.
            InitializeComponent();
            //NOTE: calling AddActions for quick implementations
            pageLTERFModePcell.AddActions(QMSL_FTM_MODE_ID.LTE, "");
            pageSetTxOnOff1.AddActions(QMSL_FTM_MODE_ID.LTE, "");
            pageSetFreqAdjust1.AddActions(QMSL_FTM_MODE_ID.LTE, "");
            pageLTETxConfigure1.AddActions(QMSL_FTM_MODE_ID.LTE, "");
            pageSetNS1.AddActions(QMSL_FTM_MODE_ID.LTE, "");
            pageSetTxPower1.AddActions(QMSL_FTM_MODE_ID.LTE, "");
            pageLTESetScndChain1.AddActions(QMSL_FTM_MODE_ID.LTE_RX1, "");
            pageLTESetLNAStatePrim.AddActions(QMSL_FTM_MODE_ID.LTE, "");
            pageGetRxLeveldBmPrim.AddActions(QMSL_FTM_MODE_ID.LTE, "");
            pageLTESetLNAStateSec.AddActions(QMSL_FTM_MODE_ID.LTE_RX1, "");
            pageGetRxLeveldBmSec.AddActions(QMSL_FTM_MODE_ID.LTE_RX1, "");
            //Scell
            pageLTERFModeScell.AddActions(QMSL_FTM_MODE_ID.LTE_C3, "");
            pageLTESetScndChainScell.AddActions(QMSL_FTM_MODE_ID.LTE_C4, "");
            pageLTESetLNAStateScellPrim.AddActions(QMSL_FTM_MODE_ID.LTE_C3, "");
            pageGetRxLeveldBmScellPrim.AddActions(QMSL_FTM_MODE_ID.LTE_C3, "");
            pageLTESetLNAStateScellSec.AddActions(QMSL_FTM_MODE_ID.LTE_C4, "");
            pageGetRxLeveldBmScellSec.AddActions(QMSL_FTM_MODE_ID.LTE_C4, "");
            
            base.testApiTitle = "LTE";
        }
        
        private void cboTechnology_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

    }
}
