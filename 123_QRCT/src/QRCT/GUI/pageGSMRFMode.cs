/*
 * Builds a GSM RF page with an RF mode drop-down, a channel box and read-only Tx and Rx frequency
 * boxes, and ties them to FTM actions. The drop-down lists four GSM bands after a blank entry, and
 * its action list sets the mode id and then the RF mode. The Set Channel button runs four actions:
 * a frequency helper that fills the two read-only boxes, set mode id, set channel, and a channel
 * check. The same mode-id action object sits in both lists. AddActions reads controls made by
 * InitializeComponent, so it must run after the constructor.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QRCT.ExternalDevice;
using QRCT;

namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for pageGSMRFMode.
	/// </summary>
	public class pageGSMRFMode : QRCT.GUI.genericTestApi
	{
		private System.Windows.Forms.TextBox txtChannel;
		private System.Windows.Forms.TextBox txtRxUHF;
		private System.Windows.Forms.TextBox txtTxUHF;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button bnSetChannel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cboBoxMode;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region Add on Action List API
		public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
		{		
			testApiTitle = "RF Frequency";

			txtChannel.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);

			ArrayList comboboxItems = new ArrayList();

			// The blank first pair has an empty display text and value, so the list starts on no
			// band; the four bands follow in the order they appear in the drop-down.
			comboboxItems.Add(new CFtmDataPair("",""));
			comboboxItems.Add(new CFtmDataPair("GSM 1800", FTM_PHONE_MODE_ENUM.PHONE_MODE_GSM_1800));
			comboboxItems.Add(new CFtmDataPair("GSM 1900", FTM_PHONE_MODE_ENUM.PHONE_MODE_GSM_1900));
			comboboxItems.Add(new CFtmDataPair("GSM 850", FTM_PHONE_MODE_ENUM.PHONE_MODE_GSM_850));
			comboboxItems.Add(new CFtmDataPair("GSM 900", FTM_PHONE_MODE_ENUM.PHONE_MODE_GSM_900));

			/* Binding combo-box content to the ArrayList */
			cboBoxMode.ValueMember = "valueMember";
			// These member names must match the property names on CFtmDataPair exactly, and they
			// are set before DataSource so the binding uses them when the list is attached.
			cboBoxMode.DisplayMember = "displayMember";
			cboBoxMode.DataSource = comboboxItems;
			
			// The mode id comes from the caller and is sent as an unsigned int; this one action
			// object is reused in both the combo-box list and the button list.
			ftmValueData ftmModeId = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
			ftmAction ftmLib_SetModeId = new ftmAction(this);
			ftmLib_SetModeId.addInput(ftmModeId);
			ftmLib_SetModeId.apiTestName = "QLIB_FTM_SET_MODE_ID";

			// The selected band value goes out as an unsigned short here, while the helper actions
			// below read the same combo box as an int.
			ftmCtrlData ftmRfMode = new ftmCtrlData(cboBoxMode, FTMDATASIZE.FTM_USHORT);		// FTM Mode
			ftmAction ftmSetRFMode = new ftmAction(this); 
			ftmSetRFMode.addInput(ftmRfMode);
			ftmSetRFMode.apiTestName = "QLIB_FTM_SET_MODE";
			ftmSetRFMode.testBriefDesp = "Set FTM RF Mode";

			ArrayList modeActionList = new ArrayList();
			modeActionList.Add(ftmLib_SetModeId);
			modeActionList.Add(ftmSetRFMode);
			// Order matters in this list: the mode id is set before the RF mode.
			Actions2ComboBox(modeActionList, cboBoxMode);

			// Name is changed before the ctrlTable entries are added because each key is read from
			// Name at the time of Add; txtChannel and cboBoxMode keep their designer names as
			// keys.
			txtTxUHF.Name = "TxUHF";
			txtRxUHF.Name = "RxUHF";
			ctrlTable.Add(txtTxUHF.Name, txtTxUHF);
			ctrlTable.Add(txtChannel.Name, txtChannel);
			ctrlTable.Add(txtRxUHF.Name, txtRxUHF);
			ctrlTable.Add(cboBoxMode.Name, cboBoxMode);

			ftmAction ftmSetRFChannel = new ftmAction(this);
			ftmCtrlData ftmChannel = new ftmCtrlData(txtChannel, FTMDATASIZE.FTM_USHORT);	// Channel
			ftmSetRFChannel.apiTestName = "QLIB_FTM_SET_CHAN";
			ftmSetRFChannel.addInput(ftmChannel);
			ftmSetRFChannel.testBriefDesp = "Set RF Channel";

			ftmAction ftmLib_GetMinMaxChannel = new ftmAction(this);
			ftmLib_GetMinMaxChannel.apiTestName = "Helper_CalculateFrequency";
			// The helpers read the same two controls at wider sizes (int and long) than the
			// set-mode and set-channel calls (unsigned short).
			ftmCtrlData rfModeInt = new ftmCtrlData(cboBoxMode, FTMDATASIZE.FTM_INT);
			ftmCtrlData channelLong = new ftmCtrlData(txtChannel, FTMDATASIZE.FTM_LONG);
			ftmCtrlData TxUHF = new ftmCtrlData(txtTxUHF, FTMDATASIZE.FTM_DOUBLE);
			ftmCtrlData RxUHF = new ftmCtrlData(txtRxUHF, FTMDATASIZE.FTM_DOUBLE);
			ftmLib_GetMinMaxChannel.addInput(rfModeInt);
			ftmLib_GetMinMaxChannel.addInput(channelLong);
			// Outputs are registered with the Rx box first and the Tx box second.
			ftmLib_GetMinMaxChannel.addOutput(RxUHF);
			ftmLib_GetMinMaxChannel.addOutput(TxUHF);

			ftmAction ftmLib_IsValidULChannel = new ftmAction(this);
			ftmLib_IsValidULChannel.apiTestName = "Helper_IsValidULChannel";
			// Reuses the rfModeInt and channelLong objects from the frequency helper, and declares
			// no outputs.
			ftmLib_IsValidULChannel.addInput(rfModeInt);
			ftmLib_IsValidULChannel.addInput(channelLong);

			// Button order: frequencies from the typed channel first, then mode id, then set
			// channel, with the channel check last.
			ArrayList setChannelActions = new ArrayList();  // Stores action lists for each individual buttons.
			setChannelActions.Add(ftmLib_GetMinMaxChannel);
			setChannelActions.Add(ftmLib_SetModeId);
			setChannelActions.Add(ftmSetRFChannel);
			setChannelActions.Add(ftmLib_IsValidULChannel);
			Actions2Button(setChannelActions, bnSetChannel);
		}
		#endregion

		#region Constructor and Destructor
		public pageGSMRFMode()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is released only on an explicit dispose; the base class is
			// disposed in both cases.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtChannel = new System.Windows.Forms.TextBox();
			this.txtRxUHF = new System.Windows.Forms.TextBox();
			this.txtTxUHF = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.bnSetChannel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.cboBoxMode = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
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
			// label4
			// 
			this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label4.Location = new System.Drawing.Point(112, 82);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(96, 16);
			this.label4.TabIndex = 7;
			this.label4.Text = "Rx Freq (MHz)";
			// 
			// label5
			// 
			this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label5.Location = new System.Drawing.Point(112, 58);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(88, 16);
			this.label5.TabIndex = 6;
			this.label5.Text = "Tx Freq (MHz)";
			// 
			// bnSetChannel
			// 
			this.bnSetChannel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnSetChannel.Location = new System.Drawing.Point(112, 32);
			this.bnSetChannel.Name = "bnSetChannel";
			this.bnSetChannel.Size = new System.Drawing.Size(110, 20);
			this.bnSetChannel.TabIndex = 5;
			this.bnSetChannel.Text = "Set Channel";
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(115, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 16);
			this.label1.TabIndex = 4;
			this.label1.Text = "RF Mode";
			// 
			// cboBoxMode
			// 
			this.cboBoxMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboBoxMode.Location = new System.Drawing.Point(8, 8);
			this.cboBoxMode.Name = "cboBoxMode";
			this.cboBoxMode.Size = new System.Drawing.Size(100, 21);
			this.cboBoxMode.TabIndex = 0;
			// 
			// pageGSMRFMode
			// 
			this.Controls.Add(this.txtChannel);
			this.Controls.Add(this.txtRxUHF);
			this.Controls.Add(this.txtTxUHF);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.bnSetChannel);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cboBoxMode);
			this.Name = "pageGSMRFMode";
			this.Size = new System.Drawing.Size(232, 112);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
