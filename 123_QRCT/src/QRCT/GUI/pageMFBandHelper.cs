/*
 * Builds a MediaFlo channel-to-frequency panel on genericTestApi, where a band dropdown and an AIS
 * channel box feed one ftmAction that calls "Helper_MediafloConvertChannelToFreq" and writes a
 * double result to a read-only Rx frequency box. The controls are registered in ctrlTable and
 * wrapped as ftmCtrlData with fixed data sizes. The action is then attached to both input
 * controls.
 */
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Interop.XtremeSuiteControls;
using Interop.XtremeCommandBars;
using QRCT_Wrapper;

namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for pageMFBandHelper.
	/// </summary>
	public class pageMFBandHelper : genericTestApi
	{
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtRxFreq;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtAISChannel;
		private System.Windows.Forms.ComboBox cboBand;
		private System.Windows.Forms.Label label1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public pageMFBandHelper()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			testApiTitle = "MediaFlo Channel<->Freq";

			// These are renamed before the ctrlTable.Add calls, so the two boxes are keyed
			// "AISChannel" and "RxFreq", while cboBand keeps its designer name as its key.
			txtAISChannel.Name = "AISChannel";
			txtRxFreq.Name = "RxFreq";
			ctrlTable.Add( cboBand.Name, cboBand );
			ctrlTable.Add( txtAISChannel.Name, txtAISChannel );
			ctrlTable.Add( txtRxFreq.Name, txtRxFreq );

			ArrayList bandArr = new ArrayList();
			// The list order is the dropdown order, and each label maps to an FTM_MEDIAFLO_BAND
			// value that becomes the band input.
			bandArr.Add( new CFtmDataPair( "VHF", FTM_MEDIAFLO_BAND.FTM_BH_MEDIAFLO_BAND_VHF ) );
			bandArr.Add( new CFtmDataPair( "UHF", FTM_MEDIAFLO_BAND.FTM_BH_MEDIAFLO_BAND_UHF ) );
			bandArr.Add( new CFtmDataPair( "US", FTM_MEDIAFLO_BAND.FTM_BH_MEDIAFLO_BAND_US ) );
			bandArr.Add( new CFtmDataPair( "L_Band", FTM_MEDIAFLO_BAND.FTM_BH_MEDIAFLO_BAND_L_BAND ) );

			ComboDataBind( cboBand, bandArr );
			cboBand.Tag = 2; // So we can select cboBand as RF Mode Combo Box

			txtAISChannel.KeyPress += new KeyPressEventHandler(this.digitOnly_KeyPress);
			
			// The band is sent as FTM_ULONG and the channel as FTM_USHORT, unlike the signed sizes
			// on the other band page; the frequency comes back as FTM_DOUBLE.
			ftmCtrlData ftmBandA = new ftmCtrlData( cboBand, FTMDATASIZE.FTM_ULONG );
			ftmCtrlData ftmCh = new ftmCtrlData( txtAISChannel, FTMDATASIZE.FTM_USHORT );
			ftmCtrlData ftmRxFreq = new ftmCtrlData( txtRxFreq, FTMDATASIZE.FTM_DOUBLE );
			ftmAction convChan2Freq = new ftmAction( this );
			convChan2Freq.addInput( ftmBandA );
			convChan2Freq.addInput( ftmCh );
			convChan2Freq.addOutput( ftmRxFreq );
			convChan2Freq.apiTestName = "Helper_MediafloConvertChannelToFreq";

			ArrayList actionList = new ArrayList();
			actionList.Add( convChan2Freq );
			// The single action is handed to the helpers for both the channel box and the band
			// dropdown, so it is tied to both inputs.
			Actions2Control_OnEnter( actionList, txtAISChannel );
			Actions2ComboBox( actionList, cboBand );
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit dispose, while the base class
			// is disposed either way.
			if( disposing )
			{
				if(components != null)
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
			this.txtRxFreq = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtAISChannel = new System.Windows.Forms.TextBox();
			this.cboBand = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// txtRxFreq
			// 
			this.txtRxFreq.Location = new System.Drawing.Point(8, 56);
			this.txtRxFreq.Name = "txtRxFreq";
			this.txtRxFreq.ReadOnly = true;
			this.txtRxFreq.TabIndex = 2;
			this.txtRxFreq.Text = "";
			// 
			// label3
			// 
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.Location = new System.Drawing.Point(112, 56);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 16);
			this.label3.TabIndex = 3;
			this.label3.Text = "Rx Frequency";
			// 
			// label2
			// 
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Location = new System.Drawing.Point(112, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(112, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "FLO AIS Channel";
			// 
			// txtAISChannel
			// 
			this.txtAISChannel.Location = new System.Drawing.Point(8, 32);
			this.txtAISChannel.Name = "txtAISChannel";
			this.txtAISChannel.TabIndex = 1;
			this.txtAISChannel.Text = "";
			// 
			// cboBand
			// 
			this.cboBand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboBand.Location = new System.Drawing.Point(8, 8);
			this.cboBand.Name = "cboBand";
			this.cboBand.Size = new System.Drawing.Size(104, 21);
			this.cboBand.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(112, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 16);
			this.label1.TabIndex = 5;
			this.label1.Text = "Band";
			// 
			// pageMFBandHelper
			// 
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cboBand);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtRxFreq);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtAISChannel);
			this.Name = "pageMFBandHelper";
			this.Size = new System.Drawing.Size(232, 80);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
