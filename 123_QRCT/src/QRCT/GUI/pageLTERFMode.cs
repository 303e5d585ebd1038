/*
 * Builds an LTE RF mode and channel panel whose combos and text boxes supply the data for device
 * commands. The constructor only lays out the controls. AddActions must run afterward to fill the
 * band and bandwidth lists, register controls in ctrlTable, and bind action lists to the band
 * combo, both bandwidth combos and the Set UL Channel button. Each of those lists starts with the
 * same mode-ID action, followed by a command that reads its value from the bound control. The
 * channel button also feeds the band and channel into helper actions whose outputs are bound to
 * the two read-only UHF boxes.
 */
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using QRCT.Protocol;


namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for pageLTERFMode.
	/// </summary>
	public class pageLTERFMode : genericTestApi
	{
		private System.Windows.Forms.ComboBox cboBoxModeRFBand;
		private System.Windows.Forms.Label labelRFBand;
		private System.Windows.Forms.TextBox txtChannel;		
		private System.Windows.Forms.TextBox txtRxUHF;
		private System.Windows.Forms.Label labelRxUHF;
		private System.Windows.Forms.TextBox txtTxUHF;
		private System.Windows.Forms.Label labelTxUHF;
		private System.Windows.Forms.Button bnSetChannel;
        private System.Windows.Forms.Label labelRxBW;
        private System.Windows.Forms.ComboBox cboRxBandwidth;
        private System.Windows.Forms.Label labelTxBW;
        private System.Windows.Forms.ComboBox cboTxBandwidth;
        private GroupBox groupBoxRFModeChannel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Only creates and places the controls; the combo boxes stay empty and no control is bound
		/// to an action until AddActions is called.
		/// </summary>
		public pageLTERFMode() 
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		}
		
		public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
		{
			// The caller's title is joined directly to the suffix with no separator, so a title of
			// "LTE " gives "LTE RF Frequency".
			testApiTitle = title +"RF Frequency";  
			

			// The key handler is attached here rather than in the constructor, so the channel box
			// has it only once AddActions has run.
			txtChannel.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);
			//add items for RF band
			ArrayList alModeRFBand = new ArrayList();
 
            // The blank first pair puts an entry with empty display text and an empty-string value
            // ahead of the real bands, and binding shows it as the initial selection.
            alModeRFBand.Add(new CFtmDataPair("", ""));
			alModeRFBand.Add(new CFtmDataPair("LTE BC1", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_BC1)); 
            alModeRFBand.Add(new CFtmDataPair("LTE BC2", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B2));
            alModeRFBand.Add(new CFtmDataPair("LTE BC3", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B3));
            alModeRFBand.Add(new CFtmDataPair("LTE BC4", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_BC4));
            alModeRFBand.Add(new CFtmDataPair("LTE BC5", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B5));
            alModeRFBand.Add(new CFtmDataPair("LTE BC7", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_BC7));
			alModeRFBand.Add(new CFtmDataPair("LTE BC8", 	FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B8));
            alModeRFBand.Add(new CFtmDataPair("LTE BC9", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B9));
            alModeRFBand.Add(new CFtmDataPair("LTE BC11", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_BC11));
            alModeRFBand.Add(new CFtmDataPair("LTE BC12", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B12));
            alModeRFBand.Add(new CFtmDataPair("LTE BC13", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_BC13));
			alModeRFBand.Add(new CFtmDataPair("LTE BC17", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_BC17)); 
            alModeRFBand.Add(new CFtmDataPair("LTE BC18", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B18));
            alModeRFBand.Add(new CFtmDataPair("LTE BC19", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B19));
            alModeRFBand.Add(new CFtmDataPair("LTE BC20", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B20));
            alModeRFBand.Add(new CFtmDataPair("LTE BC21", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B21));
            alModeRFBand.Add(new CFtmDataPair("LTE BC24", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B24));
			alModeRFBand.Add(new CFtmDataPair("LTE BC25", 	FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B25));
            alModeRFBand.Add(new CFtmDataPair("LTE BC26", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B26));
            alModeRFBand.Add(new CFtmDataPair("LTE BC27", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B27));
            alModeRFBand.Add(new CFtmDataPair("LTE BC28", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B28));
            alModeRFBand.Add(new CFtmDataPair("LTE BC29", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B29));
			alModeRFBand.Add(new CFtmDataPair("LTE BC30", 	FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B30));
            alModeRFBand.Add(new CFtmDataPair("LTE BC31", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B31));
            alModeRFBand.Add(new CFtmDataPair("LTE BC33", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B33));
            alModeRFBand.Add(new CFtmDataPair("LTE BC34", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B34));
            alModeRFBand.Add(new CFtmDataPair("LTE BC38", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_BC38));
			alModeRFBand.Add(new CFtmDataPair("LTE BC39", 	FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B39));
            alModeRFBand.Add(new CFtmDataPair("LTE BC40", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_BC40));
            alModeRFBand.Add(new CFtmDataPair("LTE BC41", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B41));
            alModeRFBand.Add(new CFtmDataPair("LTE BC45", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B45));

			// The combo shows each pair's displayMember and yields its valueMember; choosing "LTE
			// BC1", for example, yields PHONE_MODE_LTE_BC1.
			cboBoxModeRFBand.ValueMember = "valueMember";
            cboBoxModeRFBand.DisplayMember = "displayMember";
            cboBoxModeRFBand.DataSource = alModeRFBand;
            //create fta action
			ftmValueData data_ftmMode = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
			// This one mode-ID action object heads every action list below: the band combo, the Rx
			// bandwidth combo, the channel button, and the Tx bandwidth combo when that combo is
			// enabled.
			ftmAction inAction = new ftmAction(this);
            inAction.addInput(data_ftmMode);
            inAction.apiTestName = "QLIB_FTM_SET_MODE_ID";

			// Renaming the two frequency boxes before the ctrlTable calls makes their keys "TxUHF"
			// and "RxUHF" rather than the designer names; the channel box and band combo keep
			// their designer names as keys.
			txtTxUHF.Name = "TxUHF";
			txtRxUHF.Name = "RxUHF";
			// register controls for automation
			ctrlTable.Add(txtTxUHF.Name, txtTxUHF);
			ctrlTable.Add(this.txtChannel.Name, this.txtChannel);
			ctrlTable.Add(txtRxUHF.Name, txtRxUHF);
			ctrlTable.Add(this.cboBoxModeRFBand.Name, this.cboBoxModeRFBand);

			//action for QLIB_FTM_SET_MODE and test description 
			// execute QLIB_FTM_SET_MODE only when cboBoxModeRFBand is changed
			ftmCtrlData data_ModeRFBand = new ftmCtrlData(cboBoxModeRFBand, FTMDATASIZE.FTM_USHORT);
			ftmAction actionSetMode = new ftmAction(this);
            actionSetMode.addInput(data_ModeRFBand);
			actionSetMode.apiTestName = "QLIB_FTM_SET_MODE";
			actionSetMode.testBriefDesp = "Set LTE RF Mode";
			ArrayList alcboModeRFBand = new ArrayList();
			alcboModeRFBand.Add(inAction); 
			alcboModeRFBand.Add(actionSetMode);
			Actions2ComboBox(alcboModeRFBand, cboBoxModeRFBand) ;


            AddControl(cboTxBandwidth, 0, "Transmit (UL) bandwidth");
            ArrayList alDataTxbandwidth = new ArrayList();
            // The stored value is a 0-based code, not the bandwidth itself: choosing "10MHz"
            // yields 3, which the action below sends as an unsigned char.
            alDataTxbandwidth.Add(new CFtmDataPair("1.4MHz", 0));
            alDataTxbandwidth.Add(new CFtmDataPair("3MHz", 1));
            alDataTxbandwidth.Add(new CFtmDataPair("5MHz", 2));
            alDataTxbandwidth.Add(new CFtmDataPair("10MHz", 3));
            alDataTxbandwidth.Add(new CFtmDataPair("15MHz", 4));
            alDataTxbandwidth.Add(new CFtmDataPair("20MHz", 5));

            // For LTE_C3 and LTE_C5 the Tx combo is disabled and gets neither items nor actions;
            // the Rx bandwidth setup below runs for every mode ID.
            if ((QMSL_FTM_MODE_ID.LTE_C3 == modeID) || (QMSL_FTM_MODE_ID.LTE_C5 == modeID))
            {
                cboTxBandwidth.Enabled = false;
            }
            else
            {
                cboTxBandwidth.ValueMember = "valueMember";
                cboTxBandwidth.DisplayMember = "displayMember";
                cboTxBandwidth.DataSource = alDataTxbandwidth;

                ftmAction queryActionGetTxBW = new ftmAction(this);
                ftmCtrlData data_setTxBW = new ftmCtrlData(cboTxBandwidth, FTMDATASIZE.FTM_UCHAR);
                queryActionGetTxBW.addInput(data_setTxBW);
                queryActionGetTxBW.apiTestName = "QLIB_FTM_LTE_SET_TX_BANDWIDTH";
                queryActionGetTxBW.testBriefDesp = "Sets the transmit (UL) bandwith";
                ArrayList alGetTxBW = new ArrayList();
                alGetTxBW.Add(inAction);
                alGetTxBW.Add(queryActionGetTxBW);
                // The same list is bound twice, once to entering the combo and once to its
                // selection, so the bandwidth command is tied to both events.
                Actions2Control_OnEnter(alGetTxBW, cboTxBandwidth);
                Actions2ComboBox(alGetTxBW, cboTxBandwidth);
            }

            //set received BW
            AddControl(cboRxBandwidth, 0, "Receive (DL) bandwidth");
            // Uses the same 0-to-5 codes as the Tx list, but the Rx list is bound whatever the
            // mode ID.
            ArrayList alDataRxbandwidth = new ArrayList(); 
            alDataRxbandwidth.Add(new CFtmDataPair("1.4MHz", 0));
            alDataRxbandwidth.Add(new CFtmDataPair("3MHz", 1));
            alDataRxbandwidth.Add(new CFtmDataPair("5MHz", 2));
            alDataRxbandwidth.Add(new CFtmDataPair("10MHz", 3));
            alDataRxbandwidth.Add(new CFtmDataPair("15MHz", 4));
            alDataRxbandwidth.Add(new CFtmDataPair("20MHz", 5));

            cboRxBandwidth.ValueMember = "valueMember";
            cboRxBandwidth.DisplayMember = "displayMember";
            cboRxBandwidth.DataSource = alDataRxbandwidth;

            ftmAction queryActionGetRxBW = new ftmAction(this);
            ftmCtrlData data_setRxBW = new ftmCtrlData(cboRxBandwidth, FTMDATASIZE.FTM_UCHAR);
            queryActionGetRxBW.addInput(data_setRxBW);
            queryActionGetRxBW.apiTestName = "QLIB_FTM_LTE_SET_RX_BANDWIDTH";
            queryActionGetRxBW.testBriefDesp = "Sets the receive (DL) bandwith";

            ArrayList alGetRxBW = new ArrayList();
            alGetRxBW.Add(inAction);
            alGetRxBW.Add(queryActionGetRxBW);
            Actions2Control_OnEnter(alGetRxBW, cboRxBandwidth);
            Actions2ComboBox(alGetRxBW, cboRxBandwidth);

			//action for QLIB_FTM_SET_CHAN and test description 
			ftmAction actionSetChan = new ftmAction(this);
			// The channel box feeds two data objects: an unsigned short for the set-channel
			// command and a long for the helper actions below.
			ftmCtrlData data_Chan = new ftmCtrlData(txtChannel, FTMDATASIZE.FTM_USHORT);            
			actionSetChan.apiTestName = "QLIB_FTM_SET_CHAN";
			actionSetChan.addInput(data_Chan);
			actionSetChan.testBriefDesp = "Set RF Channel";
			//action for Helper_CalculateFrequency 
			ftmAction actionCalculateFrequency = new ftmAction(this);
			actionCalculateFrequency.apiTestName = "Helper_CalculateFrequency";			
			// The band combo is read here as an int, while the set-mode action reads the same
			// combo as an unsigned short.
			ftmCtrlData data_InCdmaBand = new ftmCtrlData(cboBoxModeRFBand, FTMDATASIZE.FTM_INT);
			ftmCtrlData data_Channel = new ftmCtrlData(txtChannel, FTMDATASIZE.FTM_LONG);
			ftmCtrlData data_TxUHF = new ftmCtrlData(txtTxUHF, FTMDATASIZE.FTM_DOUBLE);
			ftmCtrlData data_RxUHF = new ftmCtrlData(txtRxUHF, FTMDATASIZE.FTM_DOUBLE);
			
			actionCalculateFrequency.addInput(data_InCdmaBand);
			actionCalculateFrequency.addInput(data_Channel);
			// Rx is added as an output before Tx; both targets are read-only in the designer, so
			// they display results rather than typed input.
			actionCalculateFrequency.addOutput(data_RxUHF);
			actionCalculateFrequency.addOutput(data_TxUHF);

			// The validity check shares the band and channel data objects of the frequency helper,
			// so both helpers see the same inputs.
			ftmAction actionIsChannelValid= new ftmAction(this);
				actionIsChannelValid.apiTestName = "Helper_IsValidULChannel";
			actionIsChannelValid.addInput(data_InCdmaBand);
			actionIsChannelValid.addInput(data_Channel);

			// The button's list order is mode ID, frequency calculation, set channel, then the UL
			// channel validity check last.
			ArrayList alChannelOut = new ArrayList(); 
			alChannelOut.Add(inAction);
			alChannelOut.Add(actionCalculateFrequency); 
            alChannelOut.Add(actionSetChan);
			alChannelOut.Add(actionIsChannelValid);
			Actions2Button(alChannelOut, bnSetChannel);
        }
		#region Component Designer generated code
		/// <summary>
		/// Disposes the designer container only on an explicit dispose and when it exists, then
		/// always lets the base class finish.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Places every control inside one group box; the two UHF boxes are read-only,
		/// Info-coloured and skipped by Tab. Layout is suspended on both the group box and the page
		/// until all controls are added.
		/// </summary>
		private void InitializeComponent()
		{
            this.cboBoxModeRFBand = new System.Windows.Forms.ComboBox();
            this.labelRFBand = new System.Windows.Forms.Label();
            this.txtChannel = new System.Windows.Forms.TextBox();
            this.txtRxUHF = new System.Windows.Forms.TextBox();
            this.labelRxUHF = new System.Windows.Forms.Label();
            this.txtTxUHF = new System.Windows.Forms.TextBox();
            this.labelTxUHF = new System.Windows.Forms.Label();
            this.bnSetChannel = new System.Windows.Forms.Button();
            this.labelRxBW = new System.Windows.Forms.Label();
            this.cboRxBandwidth = new System.Windows.Forms.ComboBox();
            this.labelTxBW = new System.Windows.Forms.Label();
            this.cboTxBandwidth = new System.Windows.Forms.ComboBox();
            this.groupBoxRFModeChannel = new System.Windows.Forms.GroupBox();
            this.groupBoxRFModeChannel.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboBoxModeRFBand
            // 
            this.cboBoxModeRFBand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBoxModeRFBand.Location = new System.Drawing.Point(6, 22);
            this.cboBoxModeRFBand.Name = "cboBoxModeRFBand";
            this.cboBoxModeRFBand.Size = new System.Drawing.Size(100, 21);
            this.cboBoxModeRFBand.TabIndex = 0;
            // 
            // labelRFBand
            // 
            this.labelRFBand.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelRFBand.Location = new System.Drawing.Point(112, 24);
            this.labelRFBand.Name = "labelRFBand";
            this.labelRFBand.Size = new System.Drawing.Size(64, 16);
            this.labelRFBand.TabIndex = 5;
            this.labelRFBand.Text = "RF Band";
            // 
            // txtChannel
            // 
            this.txtChannel.Location = new System.Drawing.Point(6, 103);
            this.txtChannel.Name = "txtChannel";
            this.txtChannel.Size = new System.Drawing.Size(100, 20);
            this.txtChannel.TabIndex = 1;
            // 
            // txtRxUHF
            // 
            this.txtRxUHF.BackColor = System.Drawing.SystemColors.Info;
            this.txtRxUHF.Location = new System.Drawing.Point(6, 151);
            this.txtRxUHF.Name = "txtRxUHF";
            this.txtRxUHF.ReadOnly = true;
            this.txtRxUHF.Size = new System.Drawing.Size(100, 20);
            this.txtRxUHF.TabIndex = 4;
            this.txtRxUHF.TabStop = false;
            // 
            // labelRxUHF
            // 
            this.labelRxUHF.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelRxUHF.Location = new System.Drawing.Point(110, 153);
            this.labelRxUHF.Name = "labelRxUHF";
            this.labelRxUHF.Size = new System.Drawing.Size(96, 16);
            this.labelRxUHF.TabIndex = 7;
            this.labelRxUHF.Text = "Rx UHF (MHz)";
            // 
            // txtTxUHF
            // 
            this.txtTxUHF.BackColor = System.Drawing.SystemColors.Info;
            this.txtTxUHF.Location = new System.Drawing.Point(6, 127);
            this.txtTxUHF.Name = "txtTxUHF";
            this.txtTxUHF.ReadOnly = true;
            this.txtTxUHF.Size = new System.Drawing.Size(100, 20);
            this.txtTxUHF.TabIndex = 3;
            this.txtTxUHF.TabStop = false;
            // 
            // labelTxUHF
            // 
            this.labelTxUHF.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelTxUHF.Location = new System.Drawing.Point(110, 129);
            this.labelTxUHF.Name = "labelTxUHF";
            this.labelTxUHF.Size = new System.Drawing.Size(88, 16);
            this.labelTxUHF.TabIndex = 6;
            this.labelTxUHF.Text = "Tx UHF (MHz)";
            // 
            // bnSetChannel
            // 
            this.bnSetChannel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnSetChannel.Location = new System.Drawing.Point(110, 103);
            this.bnSetChannel.Name = "bnSetChannel";
            this.bnSetChannel.Size = new System.Drawing.Size(110, 20);
            this.bnSetChannel.TabIndex = 2;
            this.bnSetChannel.Text = "Set UL Channel";
            // 
            // labelRxBW
            // 
            this.labelRxBW.Location = new System.Drawing.Point(110, 78);
            this.labelRxBW.Name = "labelRxBW";
            this.labelRxBW.Size = new System.Drawing.Size(80, 16);
            this.labelRxBW.TabIndex = 114;
            this.labelRxBW.Text = "Rx Bandwidth";
            // 
            // cboRxBandwidth
            // 
            this.cboRxBandwidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRxBandwidth.DropDownWidth = 100;
            this.cboRxBandwidth.Location = new System.Drawing.Point(6, 76);
            this.cboRxBandwidth.Name = "cboRxBandwidth";
            this.cboRxBandwidth.Size = new System.Drawing.Size(100, 21);
            this.cboRxBandwidth.TabIndex = 112;
            this.cboRxBandwidth.Tag = "1";
            // 
            // labelTxBW
            // 
            this.labelTxBW.Location = new System.Drawing.Point(110, 51);
            this.labelTxBW.Name = "labelTxBW";
            this.labelTxBW.Size = new System.Drawing.Size(88, 16);
            this.labelTxBW.TabIndex = 113;
            this.labelTxBW.Text = "Tx Bandwidth";
            // 
            // cboTxBandwidth
            // 
            this.cboTxBandwidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTxBandwidth.DropDownWidth = 100;
            this.cboTxBandwidth.Location = new System.Drawing.Point(6, 49);
            this.cboTxBandwidth.Name = "cboTxBandwidth";
            this.cboTxBandwidth.Size = new System.Drawing.Size(100, 21);
            this.cboTxBandwidth.TabIndex = 111;
            this.cboTxBandwidth.Tag = "1";
            // 
            // groupBoxRFModeChannel
            // 
            this.groupBoxRFModeChannel.Controls.Add(this.txtRxUHF);
            this.groupBoxRFModeChannel.Controls.Add(this.labelRxBW);
            this.groupBoxRFModeChannel.Controls.Add(this.cboBoxModeRFBand);
            this.groupBoxRFModeChannel.Controls.Add(this.cboRxBandwidth);
            this.groupBoxRFModeChannel.Controls.Add(this.labelRFBand);
            this.groupBoxRFModeChannel.Controls.Add(this.labelTxBW);
            this.groupBoxRFModeChannel.Controls.Add(this.bnSetChannel);
            this.groupBoxRFModeChannel.Controls.Add(this.cboTxBandwidth);
            this.groupBoxRFModeChannel.Controls.Add(this.labelTxUHF);
            this.groupBoxRFModeChannel.Controls.Add(this.txtChannel);
            this.groupBoxRFModeChannel.Controls.Add(this.labelRxUHF);
            this.groupBoxRFModeChannel.Controls.Add(this.txtTxUHF);
            this.groupBoxRFModeChannel.Location = new System.Drawing.Point(3, 3);
            this.groupBoxRFModeChannel.Name = "groupBoxRFModeChannel";
            this.groupBoxRFModeChannel.Size = new System.Drawing.Size(228, 180);
            this.groupBoxRFModeChannel.TabIndex = 115;
            this.groupBoxRFModeChannel.TabStop = false;
            this.groupBoxRFModeChannel.Text = "RF Mode & Channel";
            // 
            // pageLTERFMode
            // 
            this.Controls.Add(this.groupBoxRFModeChannel);
            this.Name = "pageLTERFMode";
            this.Size = new System.Drawing.Size(235, 186);
            this.Tag = "";
            this.groupBoxRFModeChannel.ResumeLayout(false);
            this.groupBoxRFModeChannel.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion
	}
}
