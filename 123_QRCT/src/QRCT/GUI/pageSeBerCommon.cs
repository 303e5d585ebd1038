/*
 * Builds a panel for SE BER logging whose Start Log and Stop Log buttons each carry one ftmAction.
 * The constructor only lays out the controls and records where the MCS box sits. AddActions then
 * fills the four drop-downs with label/value pairs, registers controls and their Tags, attaches
 * the two actions to the buttons and hooks the Load handler. Choosing a loopback type shows or
 * hides the MCS box and moves both buttons into place below the visible controls.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for pageSeBerCommon.
	/// </summary>
	public class pageSeBerCommon : genericTestApi
	{
		#region Constructor
		public pageSeBerCommon()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            // Saved once so that the loopback handler can always place the MCS box and the buttons
            // from the same point, and repeated selections cannot shift the layout.
            cboMCS_DefaultLocation = cboSeBer_MCS.Location;
		}
		/// <summary>
		/// add actions to page
		/// </summary>
		public void AddActions(string title)
		{
			testApiTitle = title;

			ArrayList optArr = new ArrayList();

			// ComboBox NumReports
			optArr.Add(new CFtmDataPair("8",8));
			// Each pair couples the shown text with the value bound to the item; here the reports
			// per log are 8, 16, 32 or 64.
			optArr.Add(new CFtmDataPair("16",16));
			optArr.Add(new CFtmDataPair("32",32));
			optArr.Add(new CFtmDataPair("64",64));
			ComboDataBind(cboSeBer_NumReports,optArr);
			optArr = null;

			// ComboBox PnType
			ArrayList optArrPn = new ArrayList();
			optArrPn.Add(new CFtmDataPair("PN9",  SE_BER_PN_SEQ_TYPE_Enum.PN9));
			optArrPn.Add(new CFtmDataPair("PN11", SE_BER_PN_SEQ_TYPE_Enum.PN11));
			optArrPn.Add(new CFtmDataPair("PN15", SE_BER_PN_SEQ_TYPE_Enum.PN15));
			ComboDataBind(cboSeBer_PnType,optArrPn);
			optArrPn = null;

			// ComboBox Loopback
			ArrayList optArrLoopback = new ArrayList();
			// The three EGPRS entries are the only ones that leave the MCS box visible; the
			// loopback handler hides it for every WCDMA, GSM and TDS entry.
			optArrLoopback.Add(new CFtmDataPair("WCDMA 12.2K", SE_BER_LOOPBACK_TYPE_Enum.WCDMA_RMC122K));
			optArrLoopback.Add(new CFtmDataPair("WCDMA 64K",   SE_BER_LOOPBACK_TYPE_Enum.WCDMA_RMC64K));
			optArrLoopback.Add(new CFtmDataPair("WCDMA 384K",  SE_BER_LOOPBACK_TYPE_Enum.WCDMA_RMC384K));
			optArrLoopback.Add(new CFtmDataPair("GSM A",       SE_BER_LOOPBACK_TYPE_Enum.GSM_A));
			optArrLoopback.Add(new CFtmDataPair("GSM B",       SE_BER_LOOPBACK_TYPE_Enum.GSM_B));
			optArrLoopback.Add(new CFtmDataPair("GSM C",       SE_BER_LOOPBACK_TYPE_Enum.GSM_C));
			optArrLoopback.Add(new CFtmDataPair("EGPRS 4",     SE_BER_LOOPBACK_TYPE_Enum.EGPRS_SRB_4));
			optArrLoopback.Add(new CFtmDataPair("EGPRS 5-6",   SE_BER_LOOPBACK_TYPE_Enum.EGPRS_SRB_5_6));
			optArrLoopback.Add(new CFtmDataPair("EGPRS 7-9",   SE_BER_LOOPBACK_TYPE_Enum.EGPRS_SRB_7_9));
			optArrLoopback.Add(new CFtmDataPair("TDS 12.2K"    , SE_BER_LOOPBACK_TYPE_Enum.TDSCDMA_RMC12p2K));
			optArrLoopback.Add(new CFtmDataPair("TDS 64K"      , SE_BER_LOOPBACK_TYPE_Enum.TDSCDMA_RMC64K));
			optArrLoopback.Add(new CFtmDataPair("TDS 144K"     , SE_BER_LOOPBACK_TYPE_Enum.TDSCDMA_RMC144K));
			optArrLoopback.Add(new CFtmDataPair("TDS 384K"     , SE_BER_LOOPBACK_TYPE_Enum.TDSCDMA_RMC384K));

			ComboDataBind(cboSeBer_Loopback,optArrLoopback);
			optArrLoopback = null;

            // ComboBox MCS
            ArrayList optArrMCS = new ArrayList();
            // Item values are the plain MCS numbers 4 to 9, matching their labels.
            optArrMCS.Add(new CFtmDataPair("MCS4", 4));
            optArrMCS.Add(new CFtmDataPair("MCS5", 5));
            optArrMCS.Add(new CFtmDataPair("MCS6", 6));
            optArrMCS.Add(new CFtmDataPair("MCS7", 7));
            optArrMCS.Add(new CFtmDataPair("MCS8", 8));
            optArrMCS.Add(new CFtmDataPair("MCS9", 9));

            ComboDataBind(cboSeBer_MCS, optArrMCS);
            optArrMCS = null;

			// Both helpers use controls that are already bound above, and the Load handler is
			// hooked only after they run.
			seBerStartLog();
			seBerStopLog();
		

			//add event handler
			Load+=new EventHandler(loadDefaultValues_Load);
		}		
		#endregion
		#region Start Log
		/// <summary>
		/// Registers the start-log controls by name, restricts both threshold boxes through
		/// digitOnly_KeyPress and assigns Tags. It then builds one action whose seven inputs follow
		/// the order they are added. The MCS box is registered and used as an input but gets no
		/// Tag.
		/// </summary>
		void seBerStartLog()
		{
			// control Name -> Object Pair
			ctrlTable.Add(cboSeBer_NumReports.Name,cboSeBer_NumReports);
			ctrlTable.Add(cboSeBer_PnType.Name,cboSeBer_PnType);
			ctrlTable.Add(chkSeBer_InvertPn.Name,chkSeBer_InvertPn);
			ctrlTable.Add(txtSeBer_AcqThreshold.Name,txtSeBer_AcqThreshold);
			ctrlTable.Add(txtSeBer_AcqLostThreshold.Name,txtSeBer_AcqLostThreshold);
			ctrlTable.Add(cboSeBer_Loopback.Name,cboSeBer_Loopback);

			ctrlTable.Add(cboSeBer_MCS.Name, cboSeBer_MCS);
			
			
			txtSeBer_AcqThreshold.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);
			txtSeBer_AcqLostThreshold.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);
			
			// control Name -> CtrlID Pair
			cboSeBer_NumReports.Tag    = (Int32)0;
			cboSeBer_PnType.Tag        = (Int32)0;
			chkSeBer_InvertPn.Tag      = (Int32)0;
			txtSeBer_AcqThreshold.Tag  = "20";
			txtSeBer_AcqLostThreshold.Tag = "30";
			cboSeBer_Loopback.Tag      = SE_BER_LOOPBACK_TYPE_Enum.WCDMA_RMC122K;
			ftmAction beraction = new ftmAction(this);
			beraction.apiTestName = "QLIB_FTM_SE_BER_Start_Log";
			beraction.testBriefDesp = "high level function to start SE BER Logs";
                
			ArrayList actionList = new ArrayList();
			// Each input pairs a control with the size it is sent as. Reports, PN type, both
			// thresholds and MCS go as unsigned shorts, the invert flag as an unsigned char and
			// the loopback type as an unsigned long.
			ftmCtrlData ctrldata1 = new ftmCtrlData(cboSeBer_NumReports,FTMDATASIZE.FTM_USHORT);
			ftmCtrlData ctrldata2 = new ftmCtrlData(cboSeBer_PnType,    FTMDATASIZE.FTM_USHORT);
			ftmCtrlData ctrldata3 = new ftmCtrlData(chkSeBer_InvertPn,  FTMDATASIZE.FTM_UCHAR);
			ftmCtrlData ctrldata4 = new ftmCtrlData(txtSeBer_AcqThreshold,FTMDATASIZE.FTM_USHORT);
			ftmCtrlData ctrldata5 = new ftmCtrlData(txtSeBer_AcqLostThreshold,FTMDATASIZE.FTM_USHORT);
			ftmCtrlData ctrldata6 = new ftmCtrlData(cboSeBer_Loopback,  FTMDATASIZE.FTM_ULONG);
			ftmCtrlData ctrldata7 = new ftmCtrlData(cboSeBer_MCS, FTMDATASIZE.FTM_USHORT);
			
			beraction.addInput(ctrldata1);
			beraction.addInput(ctrldata2);
			beraction.addInput(ctrldata3);
			beraction.addInput(ctrldata4);
			beraction.addInput(ctrldata5);
			beraction.addInput(ctrldata6);
			// MCS stays in the input list even when the loopback handler hides and disables its
			// box.
			beraction.addInput(ctrldata7);

			actionList.Add(beraction);
			Actions2Button(actionList,bnSeBer_StartLog);
		}
		#endregion
		#region StopLog
		void seBerStopLog()
		{
			// The stop action is given no inputs, so only the API name and description are set.
			ftmAction beraction = new ftmAction(this);
			beraction.apiTestName = "QLIB_FTM_SE_BER_Stop_Log";
			beraction.testBriefDesp = "high level function to stop SE BER Logs";
                
			ArrayList actionList = new ArrayList();
			actionList.Add(beraction);
			Actions2Button(actionList,bnSeBer_StopLog);
		}
		#endregion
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.label58 = new System.Windows.Forms.Label();
            this.cboSeBer_Loopback = new System.Windows.Forms.ComboBox();
            this.label51 = new System.Windows.Forms.Label();
            this.txtSeBer_AcqLostThreshold = new System.Windows.Forms.TextBox();
            this.label59 = new System.Windows.Forms.Label();
            this.txtSeBer_AcqThreshold = new System.Windows.Forms.TextBox();
            this.chkSeBer_InvertPn = new System.Windows.Forms.CheckBox();
            this.label60 = new System.Windows.Forms.Label();
            this.cboSeBer_PnType = new System.Windows.Forms.ComboBox();
            this.label55 = new System.Windows.Forms.Label();
            this.cboSeBer_NumReports = new System.Windows.Forms.ComboBox();
            this.bnSeBer_StartLog = new System.Windows.Forms.Button();
            this.bnSeBer_StopLog = new System.Windows.Forms.Button();
            this.labelMCS = new System.Windows.Forms.Label();
            this.cboSeBer_MCS = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label58
            // 
            this.label58.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label58.Location = new System.Drawing.Point(108, 127);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(88, 16);
            this.label58.TabIndex = 33;
            this.label58.Text = "Loopback Type";
            // 
            // cboSeBer_Loopback
            // 
            this.cboSeBer_Loopback.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSeBer_Loopback.Location = new System.Drawing.Point(4, 125);
            this.cboSeBer_Loopback.Name = "cboSeBer_Loopback";
            this.cboSeBer_Loopback.Size = new System.Drawing.Size(100, 21);
            this.cboSeBer_Loopback.TabIndex = 5;
            this.cboSeBer_Loopback.SelectedIndexChanged += new System.EventHandler(this.cboSeBer_Loopback_SelectedIndexChanged);
            // 
            // label51
            // 
            this.label51.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label51.Location = new System.Drawing.Point(108, 104);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(96, 14);
            this.label51.TabIndex = 31;
            this.label51.Text = "Acq Lost Threshold";
            // 
            // txtSeBer_AcqLostThreshold
            // 
            this.txtSeBer_AcqLostThreshold.Location = new System.Drawing.Point(4, 101);
            this.txtSeBer_AcqLostThreshold.Name = "txtSeBer_AcqLostThreshold";
            this.txtSeBer_AcqLostThreshold.TabIndex = 4;
            this.txtSeBer_AcqLostThreshold.Text = "";
            // 
            // label59
            // 
            this.label59.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label59.Location = new System.Drawing.Point(108, 80);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(80, 14);
            this.label59.TabIndex = 29;
            this.label59.Text = "Acq Threshold";
            // 
            // txtSeBer_AcqThreshold
            // 
            this.txtSeBer_AcqThreshold.Location = new System.Drawing.Point(4, 77);
            this.txtSeBer_AcqThreshold.Name = "txtSeBer_AcqThreshold";
            this.txtSeBer_AcqThreshold.TabIndex = 3;
            this.txtSeBer_AcqThreshold.Text = "";
            // 
            // chkSeBer_InvertPn
            // 
            this.chkSeBer_InvertPn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkSeBer_InvertPn.Location = new System.Drawing.Point(4, 53);
            this.chkSeBer_InvertPn.Name = "chkSeBer_InvertPn";
            this.chkSeBer_InvertPn.Size = new System.Drawing.Size(160, 24);
            this.chkSeBer_InvertPn.TabIndex = 2;
            this.chkSeBer_InvertPn.Text = "Invert PN Stream";
            // 
            // label60
            // 
            this.label60.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label60.Location = new System.Drawing.Point(108, 31);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(72, 16);
            this.label60.TabIndex = 25;
            this.label60.Text = "PN Type";
            // 
            // cboSeBer_PnType
            // 
            this.cboSeBer_PnType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSeBer_PnType.Location = new System.Drawing.Point(4, 29);
            this.cboSeBer_PnType.Name = "cboSeBer_PnType";
            this.cboSeBer_PnType.Size = new System.Drawing.Size(100, 21);
            this.cboSeBer_PnType.TabIndex = 1;
            // 
            // label55
            // 
            this.label55.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label55.Location = new System.Drawing.Point(108, 7);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(80, 16);
            this.label55.TabIndex = 27;
            this.label55.Text = "Reports per Log";
            // 
            // cboSeBer_NumReports
            // 
            this.cboSeBer_NumReports.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSeBer_NumReports.Location = new System.Drawing.Point(4, 5);
            this.cboSeBer_NumReports.Name = "cboSeBer_NumReports";
            this.cboSeBer_NumReports.Size = new System.Drawing.Size(100, 21);
            this.cboSeBer_NumReports.TabIndex = 0;
            // 
            // bnSeBer_StartLog
            // 
            this.bnSeBer_StartLog.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnSeBer_StartLog.Location = new System.Drawing.Point(4, 176);
            this.bnSeBer_StartLog.Name = "bnSeBer_StartLog";
            this.bnSeBer_StartLog.Size = new System.Drawing.Size(110, 20);
            this.bnSeBer_StartLog.TabIndex = 6;
            this.bnSeBer_StartLog.Text = "Start Log";
            // 
            // bnSeBer_StopLog
            // 
            this.bnSeBer_StopLog.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnSeBer_StopLog.Location = new System.Drawing.Point(4, 200);
            this.bnSeBer_StopLog.Name = "bnSeBer_StopLog";
            this.bnSeBer_StopLog.Size = new System.Drawing.Size(110, 20);
            this.bnSeBer_StopLog.TabIndex = 7;
            this.bnSeBer_StopLog.Text = "Stop Log";
            // 
            // labelMCS
            // 
            this.labelMCS.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelMCS.Location = new System.Drawing.Point(111, 152);
            this.labelMCS.Name = "labelMCS";
            this.labelMCS.Size = new System.Drawing.Size(88, 16);
            this.labelMCS.TabIndex = 35;
            this.labelMCS.Text = "MCS";
            // 
            // cboSeBer_MCS
            // 
            this.cboSeBer_MCS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSeBer_MCS.Location = new System.Drawing.Point(4, 150);
            this.cboSeBer_MCS.Name = "cboSeBer_MCS";
            this.cboSeBer_MCS.Size = new System.Drawing.Size(100, 21);
            this.cboSeBer_MCS.TabIndex = 34;
            // 
            // pageSeBerCommon
            // 
            this.Controls.Add(this.labelMCS);
            this.Controls.Add(this.cboSeBer_MCS);
            this.Controls.Add(this.label58);
            this.Controls.Add(this.cboSeBer_Loopback);
            this.Controls.Add(this.label51);
            this.Controls.Add(this.txtSeBer_AcqLostThreshold);
            this.Controls.Add(this.label59);
            this.Controls.Add(this.txtSeBer_AcqThreshold);
            this.Controls.Add(this.chkSeBer_InvertPn);
            this.Controls.Add(this.label60);
            this.Controls.Add(this.cboSeBer_PnType);
            this.Controls.Add(this.label55);
            this.Controls.Add(this.cboSeBer_NumReports);
            this.Controls.Add(this.bnSeBer_StartLog);
            this.Controls.Add(this.bnSeBer_StopLog);
            this.Name = "pageSeBerCommon";
            this.Size = new System.Drawing.Size(206, 224);
            this.ResumeLayout(false);

		}
		#endregion
		private System.Windows.Forms.Label label58;
		private System.Windows.Forms.ComboBox cboSeBer_Loopback;
		private System.Windows.Forms.Label label51;
		private System.Windows.Forms.TextBox txtSeBer_AcqLostThreshold;
		private System.Windows.Forms.Label label59;
		private System.Windows.Forms.TextBox txtSeBer_AcqThreshold;
		private System.Windows.Forms.CheckBox chkSeBer_InvertPn;
		private System.Windows.Forms.Label label60;
		private System.Windows.Forms.ComboBox cboSeBer_PnType;
		private System.Windows.Forms.Label label55;
		private System.Windows.Forms.ComboBox cboSeBer_NumReports;
		private System.Windows.Forms.Button bnSeBer_StartLog;
		private System.Windows.Forms.Button bnSeBer_StopLog;
		private System.Windows.Forms.ComboBox cboSeBer_MCS;
		private System.Windows.Forms.Label labelMCS;
		private System.ComponentModel.IContainer components;

        private Point cboMCS_DefaultLocation;

        /// <summary>
        /// Reads the selected loopback enum to decide the layout. Non-EGPRS types hide the MCS box
        /// and put Start where the box was, with Stop 25 px lower. EGPRS types show the box and put
        /// the buttons 25 and 50 px below it. With the designer point (4,150), a GSM choice puts
        /// Start at (4,150) and Stop at (4,175). An EGPRS choice puts them at (4,175) and (4,200).
        /// </summary>
        private void cboSeBer_Loopback_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cboLoopback = (ComboBox)sender;
            switch ((SE_BER_LOOPBACK_TYPE_Enum)cboLoopback.SelectedValue)
            {
                case SE_BER_LOOPBACK_TYPE_Enum.WCDMA_RMC122K:
                case SE_BER_LOOPBACK_TYPE_Enum.WCDMA_RMC64K:
                case SE_BER_LOOPBACK_TYPE_Enum.GSM_C:
                case SE_BER_LOOPBACK_TYPE_Enum.GSM_A:
                case SE_BER_LOOPBACK_TYPE_Enum.GSM_B:
                case SE_BER_LOOPBACK_TYPE_Enum.WCDMA_RMC384K:
                case SE_BER_LOOPBACK_TYPE_Enum.TDSCDMA_RMC12p2K:
                case SE_BER_LOOPBACK_TYPE_Enum.TDSCDMA_RMC64K:                
                case SE_BER_LOOPBACK_TYPE_Enum.TDSCDMA_RMC144K:                
                case SE_BER_LOOPBACK_TYPE_Enum.TDSCDMA_RMC384K:                
                    labelMCS.Visible = false;
                    cboSeBer_MCS.Enabled = false;
                    cboSeBer_MCS.Visible = false;
                    // Restored before the buttons are computed from it, so every selection starts
                    // from the same point.
                    cboSeBer_MCS.Location = cboMCS_DefaultLocation;
                    bnSeBer_StartLog.Location = new System.Drawing.Point(cboSeBer_MCS.Location.X, cboSeBer_MCS.Location.Y);
                    bnSeBer_StopLog.Location = new System.Drawing.Point(cboSeBer_MCS.Location.X, cboSeBer_MCS.Location.Y + 25);
                    break;
                // EGPRS 5-6 and 7-9 have no case of their own and reach this branch through
                // default, along with any other value.
                case SE_BER_LOOPBACK_TYPE_Enum.EGPRS_SRB_4:
                default:
                    labelMCS.Visible = true;
                    cboSeBer_MCS.Enabled = true;
                    cboSeBer_MCS.Visible = true;
                    cboSeBer_MCS.Location = cboMCS_DefaultLocation;
                    bnSeBer_StartLog.Location = new System.Drawing.Point(cboSeBer_MCS.Location.X, cboSeBer_MCS.Location.Y + 25);
                    bnSeBer_StopLog.Location = new System.Drawing.Point(cboSeBer_MCS.Location.X, cboSeBer_MCS.Location.Y + 50);
                    break;
            }
        }
		
	}
}
