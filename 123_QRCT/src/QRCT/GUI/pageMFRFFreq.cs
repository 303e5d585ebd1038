/*
 * Builds a page that takes a FLO AIS channel number and offers two buttons, each bound to a
 * two-action list. One list ends in a set-channel call and the other in a PLL-tune call. Both
 * lists place a channel-to-frequency helper ahead of the device call, and the helper writes its
 * result into the read-only Rx Frequency box. One ftmCtrlData wraps the channel box and is the
 * input of all four actions. Another wraps the frequency box and is the output of both helpers.
 */
using System.Windows.Forms;
using System.Collections;

namespace QRCT.GUI
{
	public class pageMFRFFreq : genericTestApi
	{
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtRxFreq;
		private System.Windows.Forms.Button bnSetChannel;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtAISChannel;
		private System.Windows.Forms.Button bnTunePLL;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public pageMFRFFreq()
		{
			InitializeComponent();
			testApiTitle = "Rx Frequency";

			ctrlTable.Add(txtAISChannel.Name,txtAISChannel);			
			ctrlTable.Add(txtRxFreq.Name,txtRxFreq);

			// The range 0 to 8191 fits in the FTM_USHORT input below, whose upper limit is 65535.
			apiToolTip.SetToolTip(this.txtAISChannel,"The desired channel (0 - 8191)");
			txtAISChannel.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);

			ftmCtrlData aisChannelData = new ftmCtrlData(txtAISChannel, FTMDATASIZE.FTM_USHORT);
			ftmCtrlData rfFreqData = new ftmCtrlData(txtRxFreq, FTMDATASIZE.FTM_DOUBLE);

			ftmAction actSetChannel = new ftmAction(this);
			actSetChannel.addInput(aisChannelData);
			actSetChannel.apiTestName = "QLIB_FTM_SET_CHAN";
			actSetChannel.testBriefDesp = "Set the state of SW_CTL1 and SW_CTL2, enable and LNA and tune the RF synth to the new channel";
			ftmAction actConvChannel = new ftmAction(this);
			actConvChannel.addInput(aisChannelData);
			actConvChannel.addOutput(rfFreqData);
			actConvChannel.apiTestName = "Helper_MediafloConvertChannelToFreq";

			ArrayList actSetActionList = new ArrayList();
			// The helper is added before QLIB_FTM_SET_CHAN, so the list opens with the frequency
			// conversion. Swapping these two Add calls changes that order.
			actSetActionList.Add(actConvChannel);
			actSetActionList.Add(actSetChannel);
			Actions2Button(actSetActionList, bnSetChannel);

			ftmAction actTunePll = new ftmAction(this);
			actTunePll.addInput(aisChannelData);
			actTunePll.apiTestName = "QLIB_FTM_MF_TUNE_PLL";
			actTunePll.testBriefDesp = "Tune the PLL for the new channel. Does not affect SW_CTL1 and SW_CTL2 or the current LNA setting";
			// This is a separate helper action from actConvChannel, built the same way, because
			// each button gets its own list.
			ftmAction actFreq2 = new ftmAction(this);
			actFreq2.addInput(aisChannelData);
			actFreq2.addOutput(rfFreqData);
			actFreq2.apiTestName = "Helper_MediafloConvertChannelToFreq";

			ArrayList actFetActionList = new ArrayList();
			actFetActionList.Add(actFreq2);
			actFetActionList.Add(actTunePll);
			Actions2Button(actFetActionList, bnTunePLL);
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtRxFreq = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.bnSetChannel = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.txtAISChannel = new System.Windows.Forms.TextBox();
			this.bnTunePLL = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtRxFreq
			// 
			this.txtRxFreq.Location = new System.Drawing.Point(8, 8);
			this.txtRxFreq.Name = "txtRxFreq";
			this.txtRxFreq.ReadOnly = true;
			this.txtRxFreq.TabIndex = 0;
			this.txtRxFreq.Text = "";
			// 
			// label3
			// 
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.Location = new System.Drawing.Point(112, 10);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Rx Frequency";
			// 
			// bnSetChannel
			// 
			this.bnSetChannel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnSetChannel.Location = new System.Drawing.Point(8, 56);
			this.bnSetChannel.Name = "bnSetChannel";
			this.bnSetChannel.Size = new System.Drawing.Size(110, 20);
			this.bnSetChannel.TabIndex = 2;
			this.bnSetChannel.Text = "Set Channel";
			// 
			// label2
			// 
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Location = new System.Drawing.Point(112, 34);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 16);
			this.label2.TabIndex = 5;
			this.label2.Text = "FLO AIS Ch";
			// 
			// txtAISChannel
			// 
			this.txtAISChannel.Location = new System.Drawing.Point(8, 32);
			this.txtAISChannel.Name = "txtAISChannel";
			this.txtAISChannel.TabIndex = 1;
			this.txtAISChannel.Text = "";
			// 
			// bnTunePLL
			// 
			this.bnTunePLL.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bnTunePLL.Location = new System.Drawing.Point(8, 80);
			this.bnTunePLL.Name = "bnTunePLL";
			this.bnTunePLL.Size = new System.Drawing.Size(110, 20);
			this.bnTunePLL.TabIndex = 3;
			this.bnTunePLL.Text = "Tune PLL";
			// 
			// pageMFRFFreq
			// 
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtRxFreq);
			this.Controls.Add(this.bnSetChannel);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtAISChannel);
			this.Controls.Add(this.bnTunePLL);
			this.Name = "pageMFRFFreq";
			this.Size = new System.Drawing.Size(184, 112);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
