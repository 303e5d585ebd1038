/*
 * Builds the WCDMA band and channel panel: a band dropdown, a channel box and two read-only
 * frequency boxes. AddActions is called after the constructor and fills the dropdown with pairs
 * that map band labels to phone modes. It then registers the controls in ctrlTable and binds two
 * ordered action lists. The dropdown is given the mode-ID action and then a set-mode action that
 * reads its selected value. The "Set UL Channel" button is given the mode-ID action, a frequency
 * helper whose outputs are bound to the frequency boxes, the set-channel request and a
 * channel-validity helper. The mode-ID action and the band and channel data objects are each
 * shared between lists.
 */
namespace QRCT.GUI
{
    using System.Windows.Forms;
    using System.Drawing;
    using System.Collections;

    /// <summary>
    /// Summary description for pageWCDMARFMode.
    /// </summary>
    public class pageWCDMARFMode : QRCT.GUI.genericTestApi
	{

		#region Component Designer generated code
		/// <summary>
		/// The DropDownList style limits it to the entries in bandTypes. Its selected value is read
		/// as an unsigned short for set-mode and as an int for the frequency and validity helpers.
		/// </summary>
		private System.Windows.Forms.ComboBox cboBoxMode;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtChannel;
		private System.Windows.Forms.TextBox txtRxUHF;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtTxUHF;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button bnSetChannel;
		private System.ComponentModel.IContainer components;
		#endregion

		#region Public Methods 

        public pageWCDMARFMode()
        {
            InitializeComponent();
        }

        public void AddActions( QMSL_FTM_MODE_ID modeID, string title) 
		{
			testApiTitle = title + "RF Frequency";

			this.txtChannel.KeyPress +=new KeyPressEventHandler(digitOnly_KeyPress);

			ArrayList bandTypes = new ArrayList();
			// The leading empty pair makes the first dropdown entry blank, so the list starts with
			// no band label shown.
			bandTypes.Add( new CFtmDataPair("",""));
			        
			// Band I
			bandTypes.Add(new CFtmDataPair("Band I", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_IMT));

			// Band II
			bandTypes.Add(new CFtmDataPair("Band II Gen", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_1900B));
			bandTypes.Add(new CFtmDataPair("Band II Add", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_1900A));
			
			// Band III
			bandTypes.Add(new CFtmDataPair("Band III", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_1800));
			
			// BAND IV
			bandTypes.Add(new CFtmDataPair("Band IV", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_BC4));

			// Band V
			bandTypes.Add(new CFtmDataPair("Band V Gen", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_800));
			bandTypes.Add(new CFtmDataPair("Band V Add", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_800A));

			// Band VIII
			bandTypes.Add(new CFtmDataPair("Band VIII", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_BC8));

			// Band IX
			bandTypes.Add(new CFtmDataPair("Band IX", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_BC9));
			
			// Band XI
			bandTypes.Add(new CFtmDataPair("Band XI", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_1500));
			
			// Band XIX
			bandTypes.Add(new CFtmDataPair("Band XIX", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_BC19));

			// These strings must match property names on CFtmDataPair. They are set before
			// DataSource so the binding uses them from the start.
			cboBoxMode.ValueMember   = "valueMember";
            cboBoxMode.DisplayMember = "displayMember";
			cboBoxMode.DataSource    = bandTypes;

            // Renaming before ctrlTable.Add makes the keys "TxUHF" and "RxUHF"; the channel box
            // and the dropdown keep their designer names as keys.
            this.txtTxUHF.Name = "TxUHF";
            this.txtRxUHF.Name = "RxUHF";

            ctrlTable.Add( this.txtTxUHF.Name, txtTxUHF);
            ctrlTable.Add( this.txtChannel.Name, txtChannel);
            ctrlTable.Add( this.txtRxUHF.Name, txtRxUHF);
            ctrlTable.Add( this.cboBoxMode.Name, cboBoxMode);

            ////////////////////////////////////////////////////////
			// Set_Mode_ID
			ftmValueData modeIDData = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
			ftmAction setModeIDAction = new ftmAction(this);
			setModeIDAction.addInput(modeIDData);
			setModeIDAction.apiTestName = "QLIB_FTM_SET_MODE_ID";

			//////////////////////////////////////////////////////////////////////////
			// Set_Mode_BAND_CLASS
			ftmCtrlData modeData = new ftmCtrlData(cboBoxMode, FTMDATASIZE.FTM_USHORT); 
			ftmAction setModeAction = new ftmAction(this);
			setModeAction.addInput(modeData);
			setModeAction.apiTestName = "QLIB_FTM_SET_MODE";
			setModeAction.testBriefDesp = "Set FTM RF Mode";

			ArrayList actionlist = new ArrayList();
			actionlist.Add(setModeIDAction);
			actionlist.Add(setModeAction);
			Actions2ComboBox(actionlist, cboBoxMode);

			////////////////////////////////////////////////////////
			// Set_CHAN
			ftmAction setChannelAction = new ftmAction(this);
			ftmCtrlData chanCtrlData = new ftmCtrlData(this.txtChannel, FTMDATASIZE.FTM_USHORT);
			setChannelAction.apiTestName = "QLIB_FTM_SET_CHAN";
			setChannelAction.addInput(chanCtrlData);
			setChannelAction.testBriefDesp = "Set RF Channel";
            
			ftmAction calFreqAction = new ftmAction(this);
            calFreqAction.apiTestName = "Helper_CalculateFrequency";
            // The same dropdown and channel box are read again at wider sizes (int and long) for
            // the helper. These two data objects are reused by the validity check below.
            ftmCtrlData bandClassData = new ftmCtrlData(cboBoxMode, FTMDATASIZE.FTM_INT);
            ftmCtrlData arfcn = new ftmCtrlData(txtChannel, FTMDATASIZE.FTM_LONG);
            ftmCtrlData dlfreq = new ftmCtrlData(txtTxUHF, FTMDATASIZE.FTM_DOUBLE);
            ftmCtrlData ulfreq = new ftmCtrlData(txtRxUHF, FTMDATASIZE.FTM_DOUBLE);
            calFreqAction.addInput(bandClassData);
            calFreqAction.addInput(arfcn);
			calFreqAction.addOutput(ulfreq);
            calFreqAction.addOutput(dlfreq);

			ftmAction isValidULChannel = new ftmAction(this);
			isValidULChannel.apiTestName = "Helper_IsValidULChannel";
			isValidULChannel.addInput(bandClassData);
			isValidULChannel.addInput(arfcn);

			// The mode ID is set first, the frequencies are computed before the channel is sent,
			// and the validity helper is placed last.
			ArrayList channelActionList = new ArrayList();
			channelActionList.Add(setModeIDAction);
            channelActionList.Add(calFreqAction);
			channelActionList.Add(setChannelAction);
			channelActionList.Add(isValidULChannel);
			Actions2Button(channelActionList, bnSetChannel);

		}
		#endregion

		#region Private Methods 

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is disposed only on an explicit dispose with a non-null container; base
			// disposal always follows.
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cboBoxMode = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtChannel = new System.Windows.Forms.TextBox();
			this.txtRxUHF = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtTxUHF = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.bnSetChannel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// cboBoxMode
			// 
			this.cboBoxMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboBoxMode.Location = new System.Drawing.Point(8, 8);
			this.cboBoxMode.Name = "cboBoxMode";
			this.cboBoxMode.Size = new System.Drawing.Size(100, 21);
			this.cboBoxMode.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(114, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 16);
			this.label1.TabIndex = 4;
			this.label1.Text = "RF Mode";
			// 
			// txtChannel
			// 
			this.txtChannel.Location = new System.Drawing.Point(8, 32);
			this.txtChannel.Name = "txtChannel";
			this.txtChannel.TabIndex = 1;
			this.txtChannel.Text = "";
			// 
			// txtRxUHF
			// 
			this.txtRxUHF.BackColor = System.Drawing.SystemColors.Info;
			this.txtRxUHF.Location = new System.Drawing.Point(8, 80);
			this.txtRxUHF.Name = "txtRxUHF";
			this.txtRxUHF.ReadOnly = true;
			this.txtRxUHF.TabIndex = 3;
			this.txtRxUHF.TabStop = false;
			this.txtRxUHF.Text = "";
			// 
			// label4
			// 
			this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label4.Location = new System.Drawing.Point(112, 82);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(96, 16);
			this.label4.TabIndex = 7;
			this.label4.Text = "Rx UHF (MHz)";
			// 
			// txtTxUHF
			// 
			this.txtTxUHF.BackColor = System.Drawing.SystemColors.Info;
			this.txtTxUHF.Location = new System.Drawing.Point(8, 56);
			this.txtTxUHF.Name = "txtTxUHF";
			this.txtTxUHF.ReadOnly = true;
			this.txtTxUHF.TabIndex = 2;
			this.txtTxUHF.TabStop = false;
			this.txtTxUHF.Text = "";
			// 
			// label5
			// 
			this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label5.Location = new System.Drawing.Point(112, 58);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(88, 16);
			this.label5.TabIndex = 6;
			this.label5.Text = "Tx UHF (MHz)";
			// 
			// bnSetChannel
			// 
			this.bnSetChannel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnSetChannel.Location = new System.Drawing.Point(112, 32);
			this.bnSetChannel.Name = "bnSetChannel";
			this.bnSetChannel.Size = new System.Drawing.Size(110, 20);
			this.bnSetChannel.TabIndex = 5;
			this.bnSetChannel.Text = "Set UL Channel";
			// 
			// pageWCDMARFMode
			// 
			this.Controls.Add(this.txtChannel);
			this.Controls.Add(this.txtRxUHF);
			this.Controls.Add(this.txtTxUHF);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.bnSetChannel);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cboBoxMode);
			this.Name = "pageWCDMARFMode";
			this.Size = new System.Drawing.Size(232, 112);
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}
}
