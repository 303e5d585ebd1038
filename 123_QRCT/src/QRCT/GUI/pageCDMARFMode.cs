/*
 * Builds a CDMA RF page where the user picks a band and enters a channel, and wires those controls
 * into ftmAction chains. AddActions fills the band list and registers the controls in ctrlTable.
 * It hands mode ID plus set mode to Actions2ComboBox with the combo. It hands mode ID, frequency
 * calculation, set channel and a channel check to Actions2Button with Set Channel. Both lists
 * share one mode-ID action object.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for pageCDMARFMode.
	/// </summary>
	public class pageCDMARFMode : genericTestApi
	{
		private System.Windows.Forms.ComboBox cboBoxMode;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtChannel;
		/// <summary>
		/// Read-only box that skips tab stops and receives the Rx frequency output of the
		/// calculation step; the Tx box below is set up the same way.
		/// </summary>
		private System.Windows.Forms.TextBox txtRxUHF;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtTxUHF;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button bnSetChannel;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Only lays out controls; no actions or ctrlTable entries exist until AddActions runs.
		/// </summary>
		public pageCDMARFMode():base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		public void AddActions(QMSL_FTM_MODE_ID modeID, String title)
		{
			// No separator is inserted, so a title of "Main" gives "MainRF Frequency".
			testApiTitle = title + "RF Frequency";

			txtChannel.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);

			ArrayList cboitems = new ArrayList();
			// Blank first entry with an empty-string value, so the list can show no band chosen.
			cboitems.Add(new CFtmDataPair("", ""));
			cboitems.Add(new CFtmDataPair("CDMA BC0", FTM_PHONE_MODE_ENUM.PHONE_MODE_CDMA_800));
			cboitems.Add(new CFtmDataPair("CDMA BC1", FTM_PHONE_MODE_ENUM.PHONE_MODE_CDMA_1900));
			cboitems.Add(new CFtmDataPair("CDMA BC3", FTM_PHONE_MODE_ENUM.PHONE_MODE_J_CDMA));
			cboitems.Add(new CFtmDataPair("CDMA BC4", FTM_PHONE_MODE_ENUM.PHONE_MODE_CDMA_1800));
			cboitems.Add(new CFtmDataPair("CDMA BC5", FTM_PHONE_MODE_ENUM.PHONE_MODE_CDMA_450));
			cboitems.Add(new CFtmDataPair("CDMA BC6", FTM_PHONE_MODE_ENUM.PHONE_MODE_CDMA_IMT));
			cboitems.Add(new CFtmDataPair("CDMA BC10", FTM_PHONE_MODE_ENUM.PHONE_MODE_CDMA_800_SEC));
			cboitems.Add(new CFtmDataPair("CDMA BC11", FTM_PHONE_MODE_ENUM.PHONE_MODE_CDMA_BC11));
			cboitems.Add(new CFtmDataPair("CDMA BC14", FTM_PHONE_MODE_ENUM.PHONE_MODE_CDMA_1900_EXT));			// Added for BC14
			cboitems.Add(new CFtmDataPair("CDMA BC15", FTM_PHONE_MODE_ENUM.PHONE_MODE_CDMA_BC15));				// Added for BC15
			cboitems.Add(new CFtmDataPair("GPS", FTM_PHONE_MODE_ENUM.PHONE_MODE_GPS));

			// Binding is by property name, so these strings must match CFtmDataPair's property
			// names; both are set before DataSource so the binding uses them immediately.
			cboBoxMode.ValueMember			= "valueMember";
			cboBoxMode.DisplayMember		= "displayMember";
			cboBoxMode.DataSource			= cboitems;

			ftmValueData modeFid = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
			ftmAction modeFidAction = new ftmAction(this);
			modeFidAction.addInput(modeFid);
			modeFidAction.apiTestName = "QLIB_FTM_SET_MODE_ID";

			// Renamed before the ctrlTable adds, so these boxes are keyed "TxUHF" and "RxUHF"
			// while the channel box and combo keep their designer names.
			txtTxUHF.Name = "TxUHF";
			txtRxUHF.Name = "RxUHF";

			ctrlTable.Add(txtTxUHF.Name, txtTxUHF);
			ctrlTable.Add(txtChannel.Name, txtChannel);
			ctrlTable.Add(txtRxUHF.Name, txtRxUHF);
			ctrlTable.Add(cboBoxMode.Name, cboBoxMode);


			//Set mode
			ftmCtrlData mode = new ftmCtrlData(cboBoxMode, FTMDATASIZE.FTM_USHORT);
			
			ftmAction modeAction = new ftmAction(this);
			modeAction.addInput(mode);
			modeAction.apiTestName = "QLIB_FTM_SET_MODE";
			modeAction.testBriefDesp = "Set FTM RF Mode";

			ArrayList actions = new ArrayList();
			actions.Add(modeFidAction);
			actions.Add(modeAction);
			Actions2ComboBox(actions, cboBoxMode);

			// Set Channel
			ftmAction chAction = new ftmAction(this);
			ftmCtrlData chdata = new ftmCtrlData(txtChannel, FTMDATASIZE.FTM_USHORT);

			chAction.apiTestName = "QLIB_FTM_SET_CHAN";
			chAction.addInput(chdata);
			chAction.testBriefDesp = "Set RF Channel";

			// Calculate Freq
			ftmAction calFreqAction = new ftmAction(this);
			calFreqAction.apiTestName = "Helper_CalculateFrequency";

			// The same combo and channel box are read again, here as int and long, where the
			// set-mode and set-channel actions read them as ushort.
			ftmCtrlData techType = new ftmCtrlData(cboBoxMode, FTMDATASIZE.FTM_INT);
			ftmCtrlData chNumber = new ftmCtrlData(txtChannel, FTMDATASIZE.FTM_LONG);
			ftmCtrlData txFreq = new ftmCtrlData(txtTxUHF, FTMDATASIZE.FTM_DOUBLE);
			ftmCtrlData rxFreq = new ftmCtrlData(txtRxUHF, FTMDATASIZE.FTM_DOUBLE);

			calFreqAction.addInput(techType);
			calFreqAction.addInput(chNumber);
			calFreqAction.addOutput(rxFreq);
			calFreqAction.addOutput(txFreq);

			ftmAction validChAction = new ftmAction(this);
			validChAction.apiTestName = "Helper_IsValidULChannel";
			
			// Shares the techType and chNumber data objects with the frequency calculation.
			validChAction.addInput(techType);
			validChAction.addInput(chNumber);

			// Run order for the button: mode ID, frequency calculation, set channel, channel
			// check.
			ArrayList actionsCh = new ArrayList();
			actionsCh.Add(modeFidAction);
			actionsCh.Add(calFreqAction);
			actionsCh.Add(chAction);
			actionsCh.Add(validChAction);

			Actions2Button(actionsCh, bnSetChannel);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is disposed only on explicit disposal; base.Dispose runs either way.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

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
			this.label1.TabIndex = 5;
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
			this.txtRxUHF.TabIndex = 4;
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
			this.txtTxUHF.TabIndex = 3;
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
			this.bnSetChannel.TabIndex = 2;
			this.bnSetChannel.Text = "Set Channel";
			// 
			// pageCDMARFMode
			// 
			this.Controls.Add(this.txtChannel);
			this.Controls.Add(this.txtRxUHF);
			this.Controls.Add(this.txtTxUHF);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.bnSetChannel);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cboBoxMode);
			this.Name = "pageCDMARFMode";
			this.Size = new System.Drawing.Size(232, 112);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
