/*
 * Builds a channel-to-frequency calculator panel on the genericTestApi base, with a band dropdown,
 * a channel entry box and two read-only Tx and Rx frequency boxes. The constructor binds a fixed
 * list of label/mode pairs to the dropdown and registers the controls in the base's ctrlTable. It
 * wraps those controls in ftmCtrlData objects typed by data size and builds two ftmAction objects
 * that share the band and channel inputs. Both actions are then handed to base-class helpers tied
 * to the dropdown and the channel box. InitializeComponent must run first, since every later step
 * uses the controls it creates.
 */
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Interop.XtremeSuiteControls;
using Interop.XtremeCommandBars;
using QRCT_Wrapper;
using QLIB;

namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for pageBandHelper.
	/// </summary>
	public class pageBandHelper : genericTestApi
	{
		/// <summary>
		/// Selects the band; its bound value is the FTM_PHONE_MODE_ENUM member paired with the
		/// shown label.
		/// </summary>
		private System.Windows.Forms.ComboBox cboBoxMode;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtChannel;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// The Tx and Rx boxes are set ReadOnly in InitializeComponent and are filled as action
		/// outputs, not typed into.
		/// </summary>
		private System.Windows.Forms.TextBox txtTxUHF;
		private System.Windows.Forms.TextBox txtRxUHF;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public pageBandHelper()
		{

			InitializeComponent();
			testApiTitle = "Channel Freq Calculator";

			// Only the channel box gets the digit filter; the frequency boxes are read-only, so
			// they need none.
			txtChannel.KeyPress += new KeyPressEventHandler( this.digitOnly_KeyPress );
			ArrayList RFModeArr = new ArrayList();

			// The order of these entries is the order shown in the dropdown, and each pairs a
			// display label with the mode value the band input carries; for example, choosing "GSM
			// 900" makes the selected value PHONE_MODE_GSM_900.
			RFModeArr.Add( new CFtmDataPair( "Band I", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_IMT ));
			RFModeArr.Add( new CFtmDataPair( "Band II Gen", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_1900B ));
			RFModeArr.Add( new CFtmDataPair( "Band II Add", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_1900A ));
			RFModeArr.Add( new CFtmDataPair( "Band III", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_1800 ));
			RFModeArr.Add( new CFtmDataPair( "Band IV", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_BC4 ) );
			RFModeArr.Add( new CFtmDataPair( "Band V Gen", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_800 ));
			RFModeArr.Add( new CFtmDataPair( "Band V Add", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_800A ));
			RFModeArr.Add( new CFtmDataPair( "Band VIII", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_BC8 ));
			RFModeArr.Add( new CFtmDataPair( "Band IX", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_BC9 ));
			RFModeArr.Add( new CFtmDataPair( "Band XI", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_1500 ));
			RFModeArr.Add( new CFtmDataPair( "Band XIX", FTM_PHONE_MODE_ENUM.PHONE_MODE_WCDMA_BC19 ));
			RFModeArr.Add( new CFtmDataPair( "CDMA BC0", FTM_PHONE_MODE_ENUM.PHONE_MODE_CDMA_800 ));
			RFModeArr.Add( new CFtmDataPair( "CDMA BC1", FTM_PHONE_MODE_ENUM.PHONE_MODE_CDMA_1900 ));
			RFModeArr.Add( new CFtmDataPair( "CDMA BC3", FTM_PHONE_MODE_ENUM.PHONE_MODE_J_CDMA ));
			RFModeArr.Add( new CFtmDataPair( "CDMA BC4", FTM_PHONE_MODE_ENUM.PHONE_MODE_CDMA_1800 ));
			RFModeArr.Add( new CFtmDataPair( "CDMA BC5", FTM_PHONE_MODE_ENUM.PHONE_MODE_CDMA_450 ));
			RFModeArr.Add( new CFtmDataPair( "CDMA BC6", FTM_PHONE_MODE_ENUM.PHONE_MODE_CDMA_IMT ));
			RFModeArr.Add( new CFtmDataPair( "CDMA BC10", FTM_PHONE_MODE_ENUM.PHONE_MODE_CDMA_800_SEC ));
			RFModeArr.Add( new CFtmDataPair( "CDMA BC11", FTM_PHONE_MODE_ENUM.PHONE_MODE_CDMA_BC11 ));
			RFModeArr.Add( new CFtmDataPair( "CDMA BC14", FTM_PHONE_MODE_ENUM.PHONE_MODE_CDMA_1900_EXT ));
			RFModeArr.Add( new CFtmDataPair( "CDMA BC15", FTM_PHONE_MODE_ENUM.PHONE_MODE_CDMA_BC15 ));
			RFModeArr.Add( new CFtmDataPair( "GSM 900", FTM_PHONE_MODE_ENUM.PHONE_MODE_GSM_900 ));
			RFModeArr.Add( new CFtmDataPair( "GSM 1800", FTM_PHONE_MODE_ENUM.PHONE_MODE_GSM_1800 ));
			RFModeArr.Add( new CFtmDataPair( "GSM 1900", FTM_PHONE_MODE_ENUM.PHONE_MODE_GSM_1900 ));
			RFModeArr.Add( new CFtmDataPair( "GSM 850", FTM_PHONE_MODE_ENUM.PHONE_MODE_GSM_850 ));
			RFModeArr.Add( new CFtmDataPair( "LTE BC1", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_BC1 ));
			RFModeArr.Add( new CFtmDataPair( "LTE BC2", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B2 ));
			RFModeArr.Add( new CFtmDataPair( "LTE BC3", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B3 ));
			RFModeArr.Add( new CFtmDataPair( "LTE BC4", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_BC4 ));
			RFModeArr.Add( new CFtmDataPair( "LTE BC5", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B5 ));
			RFModeArr.Add( new CFtmDataPair( "LTE BC7", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_BC7 ));
			RFModeArr.Add( new CFtmDataPair( "LTE BC8", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B8 ));
			RFModeArr.Add( new CFtmDataPair( "LTE BC11", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_BC11 ));
			RFModeArr.Add( new CFtmDataPair( "LTE BC13", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_BC13 ));
			RFModeArr.Add( new CFtmDataPair( "LTE BC17", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_BC17 ));
			RFModeArr.Add( new CFtmDataPair( "LTE BC18", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B18 ));
			RFModeArr.Add( new CFtmDataPair( "LTE BC20", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B20 ));
			RFModeArr.Add( new CFtmDataPair( "LTE BC25", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B25 ));
			RFModeArr.Add( new CFtmDataPair( "LTE BC26", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B26 ));
			RFModeArr.Add( new CFtmDataPair( "LTE BC27", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B27 ));
			RFModeArr.Add( new CFtmDataPair( "LTE BC28", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B28 ));
			RFModeArr.Add( new CFtmDataPair( "LTE BC29", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B29 ));
			RFModeArr.Add( new CFtmDataPair( "LTE BC30", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B30 ));
			RFModeArr.Add( new CFtmDataPair( "LTE BC31", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B31 ));
			RFModeArr.Add( new CFtmDataPair( "LTE BC33", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B33 ));
			RFModeArr.Add( new CFtmDataPair( "LTE BC34", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B34 ));
			RFModeArr.Add( new CFtmDataPair( "LTE BC38", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_BC38 ));
			RFModeArr.Add( new CFtmDataPair( "LTE BC39", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B39 ));
			RFModeArr.Add( new CFtmDataPair( "LTE BC40", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_BC40 ));
			RFModeArr.Add( new CFtmDataPair( "LTE BC41", FTM_PHONE_MODE_ENUM.PHONE_MODE_LTE_B41 ));
			RFModeArr.Add( new CFtmDataPair( "TDSCDMA BC34", FTM_PHONE_MODE_ENUM.PHONE_MODE_TDSCDMA_B34 ));
			RFModeArr.Add( new CFtmDataPair( "TDSCDMA BC39", FTM_PHONE_MODE_ENUM.PHONE_MODE_TDSCDMA_B39 ));
			RFModeArr.Add( new CFtmDataPair( "TDSCDMA BC40", FTM_PHONE_MODE_ENUM.PHONE_MODE_TDSCDMA_B40 ));


        	// ValueMember and DisplayMember are set before DataSource so the binding uses these
        	// member names from the start; the strings name members of CFtmDataPair that WinForms
        	// looks up by name, so they must match those members exactly.
        	cboBoxMode.ValueMember	 = "valueMember";
            cboBoxMode.DisplayMember = "displayMember";
    		cboBoxMode.DataSource	= RFModeArr;

			// The renames must come before the ctrlTable.Add calls, because each entry is keyed by
			// the control's Name at the moment it is added: the Tx and Rx boxes get the keys
			// "TxUHF" and "RxUHF", while the channel box and dropdown keep their designer names
			// "txtChannel" and "cboBoxMode".
			txtTxUHF.Name = "TxUHF";
			txtRxUHF.Name = "RxUHF";
			ctrlTable.Add( txtTxUHF.Name, txtTxUHF );
			ctrlTable.Add( txtChannel.Name, txtChannel );
			ctrlTable.Add( txtRxUHF.Name, txtRxUHF );
			ctrlTable.Add( cboBoxMode.Name, cboBoxMode );

			// Each wrapper pairs a control with the size of value it carries: the band as FTM_INT,
			// the channel as FTM_LONG and both frequencies as FTM_DOUBLE. ftmBandA and ftmChanA
			// are shared by both actions below, so both read the same two controls.
			ftmCtrlData ftmBandA = new ftmCtrlData( cboBoxMode, FTMDATASIZE.FTM_INT );
			ftmCtrlData ftmChanA = new ftmCtrlData( txtChannel, FTMDATASIZE.FTM_LONG );
			ftmCtrlData ftmTxUHFA = new ftmCtrlData( txtTxUHF, FTMDATASIZE.FTM_DOUBLE );
			ftmCtrlData ftmRxUHFA = new ftmCtrlData( txtRxUHF, FTMDATASIZE.FTM_DOUBLE );

			// Calls "Helper_IsValidULChannel" with band and channel and registers no outputs, so
			// it fills none of the frequency boxes.
			ftmAction convFreq2ChanA = new ftmAction( this );
			convFreq2ChanA.apiTestName = "Helper_IsValidULChannel";
			convFreq2ChanA.addInput( ftmBandA );
			convFreq2ChanA.addInput( ftmChanA );

			ftmAction convChan2FreqA = new ftmAction( this );
			// Uses the same band and channel inputs and registers two double outputs, the Rx box
			// first and then the Tx box.
			convChan2FreqA.apiTestName = "Helper_CalculateFrequency";
			convChan2FreqA.addInput( ftmBandA );
			convChan2FreqA.addInput( ftmChanA );
			convChan2FreqA.addOutput( ftmRxUHFA ); // Yes RxUHF as Output
			convChan2FreqA.addOutput( ftmTxUHFA );

			// Both actions are attached to the dropdown and to the channel box through base-class
			// helpers, and the list puts the channel check ahead of the frequency calculation.
			ArrayList actionList = new ArrayList();
			actionList.Add( convFreq2ChanA );
			actionList.Add( convChan2FreqA );
			Actions2ComboBox( actionList, cboBoxMode );
			Actions2Control_OnEnter( actionList, txtChannel );
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit dispose, while base.Dispose
			// runs in both cases.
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
		private void InitializeComponent() {
			this.cboBoxMode = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtChannel = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtTxUHF = new System.Windows.Forms.TextBox();
			this.txtRxUHF = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// cboBoxMode
			// 
			this.cboBoxMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboBoxMode.Location = new System.Drawing.Point(8, 24);
			this.cboBoxMode.Name = "cboBoxMode";
			this.cboBoxMode.Size = new System.Drawing.Size(100, 21);
			this.cboBoxMode.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "RF Mode";
			// 
			// txtChannel
			// 
			this.txtChannel.Location = new System.Drawing.Point(112, 24);
			this.txtChannel.Name = "txtChannel";
			this.txtChannel.TabIndex = 3;
			this.txtChannel.Text = "";
			// 
			// label4
			// 
			this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label4.Location = new System.Drawing.Point(112, 56);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(96, 16);
			this.label4.TabIndex = 6;
			this.label4.Text = "Rx UHF (MHz)";
			// 
			// label5
			// 
			this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label5.Location = new System.Drawing.Point(8, 56);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(88, 16);
			this.label5.TabIndex = 4;
			this.label5.Text = "Tx UHF (MHz)";
			// 
			// label2
			// 
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Location = new System.Drawing.Point(128, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Channel";
			// 
			// txtTxUHF
			// 
			this.txtTxUHF.Location = new System.Drawing.Point(8, 72);
			this.txtTxUHF.Name = "txtTxUHF";
			this.txtTxUHF.ReadOnly = true;
			this.txtTxUHF.TabIndex = 5;
			this.txtTxUHF.Text = "";
			// 
			// txtRxUHF
			// 
			this.txtRxUHF.Location = new System.Drawing.Point(112, 72);
			this.txtRxUHF.Name = "txtRxUHF";
			this.txtRxUHF.ReadOnly = true;
			this.txtRxUHF.TabIndex = 7;
			this.txtRxUHF.Text = "";
			// 
			// pageBandHelper
			// 
			this.Controls.Add(this.txtRxUHF);
			this.Controls.Add(this.txtTxUHF);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtChannel);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cboBoxMode);
			this.Name = "pageBandHelper";
			this.Size = new System.Drawing.Size(232, 104);
			this.ResumeLayout(false);
		}
		#endregion

	}
}
