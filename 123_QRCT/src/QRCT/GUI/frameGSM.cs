/*
 * Builds the GSM RF control page for one FTM mode. The constructor calls CreateCtls before
 * InitializeComponent. CreateCtls creates a GSM basic view, fills the inherited top, right, left
 * and bottom lists with GSM control pages, and passes the mode to the pages that take actions. It
 * then calls CreatePanes to lay them out. The title is set afterwards from the mode, one for the
 * main chain and one for C2.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Global;
using QCN;
using QMSL;

namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for frameGSM.
	/// </summary>
	public class frameGSM : QRCT.GUI.genericPage
	{
		private System.ComponentModel.IContainer components;

		public frameGSM(QMSL_FTM_MODE_ID modeID)
		{
			//
			// Required for Windows Form Designer support
			//

			CreateCtls(modeID);
			// Runs after CreateCtls, so the name and the 750x450 size are applied once the panes
			// exist.
			InitializeComponent();
            // Only GSM_RF and GSM_C2_RF set a title. Any other mode leaves Title as the base class
            // has it.
            if (modeID == QMSL_FTM_MODE_ID.GSM_RF)
			{
				this.Title = "GSM RF";
			}
            else if (modeID == QMSL_FTM_MODE_ID.GSM_C2_RF)
			{
				this.Title = "GSM RF (C2)";
			}
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            // 
            // frameGSM
            // 
            this.Name = "frameGSM";
            this.Size = new System.Drawing.Size(750, 450);

		}
		#endregion

		/// <summary>
		/// Within each list, the order of the Add calls is the order in which the pages reach
		/// CreatePanes. CreatePanes runs last, after every list is filled.
		/// </summary>
		private void CreateCtls(QMSL_FTM_MODE_ID modeID)
		{
			// Create new panes

			basicView = new basicViewGSM(modeID);

			pageGSMRFMode pageRFMode = new pageGSMRFMode();
            // AddActions gets the mode and an empty second argument. Pages that never call
            // AddActions, such as the PDM and sweep pages, are not given the mode here.
            pageRFMode.AddActions(modeID, "");
			topCtls.Add(pageRFMode);

            pageGSMPDM pagePDMInput = new pageGSMPDM();
            topCtls.Add(pagePDMInput);

            pageGSMTxOnOff pageTxOnOff = new pageGSMTxOnOff();
            pageTxOnOff.AddActions(modeID, "");
            rightCtls.Add(pageTxOnOff);
           
            pageGSMTxCalSweep pageTxCalSweep = new pageGSMTxCalSweep();
            rightCtls.Add(pageTxCalSweep);
            
            pageGSMSetTx pageSetTx = new pageGSMSetTx();
            pageSetTx.AddActions(modeID, "");
            rightCtls.Add(pageSetTx);

            pageGSMTxFrameMatrix pageTxFrameMatrix = new pageGSMTxFrameMatrix();
            pageTxFrameMatrix.AddActions(modeID, "");
            rightCtls.Add(pageTxFrameMatrix);

            pageGSMGetRSSI pageRSSI = new pageGSMGetRSSI();
            pageRSSI.AddActions(modeID, "");
            leftCtls.Add(pageRSSI);

            pageGSMRxLNARange pageRxLNARange = new pageGSMRxLNARange();
            pageRxLNARange.AddActions(modeID, "");
            leftCtls.Add(pageRxLNARange);

            pageGSMRxOnOff pageRxOnOffCDMA = new pageGSMRxOnOff();
            pageRxOnOffCDMA.AddActions(modeID, "");
            leftCtls.Add(pageRxOnOffCDMA);

            pageGSMRxGainRangeCal pageRxGainRangeCal = new pageGSMRxGainRangeCal();
            pageRxGainRangeCal.AddActions(modeID, "");
            leftCtls.Add(pageRxGainRangeCal);

            pageGetRxIM2 pageGetRxIM2 = new pageGetRxIM2();
            pageGetRxIM2.AddActions(modeID, "");
            leftCtls.Add(pageGetRxIM2);

            // None of the bottom-row power amplifier and power-level pages is given the mode.
            pageGSMPADACInput pagePADAC = new pageGSMPADACInput();            
            bottomCtls.Add(pagePADAC);

            pageGSMPAStartDelta pageStart = new pageGSMPAStartDelta();
            bottomCtls.Add(pageStart);
            
            pageGSMPAStopDelta pageStop = new pageGSMPAStopDelta();
            bottomCtls.Add(pageStop);

            pageGSMTxPowerLevel pageTxPowerLevel = new pageGSMTxPowerLevel();
            bottomCtls.Add(pageTxPowerLevel);

            pageGSMSetPAProfile pageSetPAProfile = new pageGSMSetPAProfile();
            bottomCtls.Add(pageSetPAProfile);

			// Lays out the panes from the lists filled above.
			CreatePanes();
		}
	}
}
