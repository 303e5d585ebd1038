/*
 * Builds a fixed control panel on top of genericTestApi: the constructor runs InitializeComponent
 * once, which creates the command pages and places each inside a captioned group box. Two
 * top-level boxes are added to the control: "RF Controls", holding seven sub-boxes, and
 * "Calibration", holding two. Only construction and disposal run here.
 */
using System.Data.OleDb;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QMSL;

namespace QRCT.GUI
{
	public class basicViewMFUBM2Cmds : genericTestApi
	{
		/// <summary>
		/// Box numbers do not follow screen order: groupBox6 is the outer "RF Controls" box at (8,
		/// 8), and groupBox5 is the outer "Calibration" box beside it.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.GroupBox groupBox6;
		private QRCT.GUI.pageMFUBMInitRF pageMFUBMInitRF1;
		private QRCT.GUI.pageMFUBMRFFreq pageMFUBMRFFreq1;
		private QRCT.GUI.pageMFUBMAntTune pageMFUBMAntTune1;
		private QRCT.GUI.pageMFUBMLNASelect pageMFUBMLNASelect1;
		private QRCT.GUI.pageMFUBMSetGainState pageMFUBMSetGainState1;
		private QRCT.GUI.pageMFUBMSetAGCDefault pageMFUBMSetAGCDefault1;
		private QRCT.GUI.pageMFUBMGetAGCState pageMFUBMGetAGCState1;
		private QRCT.GUI.pageMFUBMGetSynthLock pageMFUBMGetSynthLock1;
		private QRCT.GUI.pageMFUBMGetRSSI pageMFUBMGetRSSI1;
		private System.Windows.Forms.GroupBox groupBox10;
		private QRCT.GUI.pageMFUBMSetRFOn pageMFUBMSetRFOn1;
		private QRCT.GUI.pageMFUBMPowerUpRF pageMFUBMPowerUpRF1;
		private QRCT.GUI.pageMFUBMPowerDownRF pageMFUBMPowerDownRF1;
		private QRCT.GUI.pageMFUBMSetLNA pageMFUBMSetLNA1;
		private QRCT.GUI.pageMFUBMToggleTCXOOn pageMFUBMToggleTCXOOn1;
		private QRCT.GUI.pageMFUBMGetRSSICal pageMFUBMGetRSSICal1;
		private QRCT.GUI.pageMFUBMLoadRSSICalPoint pageMFUBMLoadRSSICalPoint1;
		private QRCT.GUI.pageMFUBMWriteCalDataToNV pageMFUBMWriteCalDataToNV1;
		private System.Windows.Forms.GroupBox groupBox7;
		private QRCT.GUI.pageMFUBMLoadAGCCalChanList pageMFUBMLoadAGCCalChanList1;
        private GroupBox groupBox11;
        private pageMFUBMDemodConfig pageMFUBMDemodConfig1;
		/// <summary>
		/// Container that Dispose releases; it is checked for null before use.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public basicViewMFUBM2Cmds()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}
		
		protected override void Dispose( bool disposing )
		{
			// Managed children are released only on an explicit Dispose call (disposing true), not
			// from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Runs in both cases so the base class can release its own resources.
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pageMFUBMInitRF1 = new QRCT.GUI.pageMFUBMInitRF();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pageMFUBMRFFreq1 = new QRCT.GUI.pageMFUBMRFFreq();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.pageMFUBMLNASelect1 = new QRCT.GUI.pageMFUBMLNASelect();
            this.pageMFUBMAntTune1 = new QRCT.GUI.pageMFUBMAntTune();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.pageMFUBMGetRSSI1 = new QRCT.GUI.pageMFUBMGetRSSI();
            this.pageMFUBMGetSynthLock1 = new QRCT.GUI.pageMFUBMGetSynthLock();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.pageMFUBMLoadAGCCalChanList1 = new QRCT.GUI.pageMFUBMLoadAGCCalChanList();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.pageMFUBMWriteCalDataToNV1 = new QRCT.GUI.pageMFUBMWriteCalDataToNV();
            this.pageMFUBMLoadRSSICalPoint1 = new QRCT.GUI.pageMFUBMLoadRSSICalPoint();
            this.pageMFUBMGetRSSICal1 = new QRCT.GUI.pageMFUBMGetRSSICal();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.pageMFUBMGetAGCState1 = new QRCT.GUI.pageMFUBMGetAGCState();
            this.pageMFUBMSetAGCDefault1 = new QRCT.GUI.pageMFUBMSetAGCDefault();
            this.pageMFUBMSetGainState1 = new QRCT.GUI.pageMFUBMSetGainState();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.pageMFUBMDemodConfig1 = new QRCT.GUI.pageMFUBMDemodConfig();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.pageMFUBMToggleTCXOOn1 = new QRCT.GUI.pageMFUBMToggleTCXOOn();
            this.pageMFUBMSetLNA1 = new QRCT.GUI.pageMFUBMSetLNA();
            this.pageMFUBMPowerDownRF1 = new QRCT.GUI.pageMFUBMPowerDownRF();
            this.pageMFUBMPowerUpRF1 = new QRCT.GUI.pageMFUBMPowerUpRF();
            this.pageMFUBMSetRFOn1 = new QRCT.GUI.pageMFUBMSetRFOn();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pageMFUBMInitRF1);
            this.groupBox1.Location = new System.Drawing.Point(8, 248);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(224, 128);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Initialization";
            // 
            // pageMFUBMInitRF1
            // 
            this.pageMFUBMInitRF1.AutoScroll = true;
            this.pageMFUBMInitRF1.Location = new System.Drawing.Point(8, 16);
            this.pageMFUBMInitRF1.Name = "pageMFUBMInitRF1";
            this.pageMFUBMInitRF1.Size = new System.Drawing.Size(208, 104);
            this.pageMFUBMInitRF1.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pageMFUBMRFFreq1);
            this.groupBox2.Location = new System.Drawing.Point(8, 384);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(224, 80);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Rx Frequency";
            // 
            // pageMFUBMRFFreq1
            // 
            this.pageMFUBMRFFreq1.AutoScroll = true;
            this.pageMFUBMRFFreq1.Location = new System.Drawing.Point(8, 16);
            this.pageMFUBMRFFreq1.Name = "pageMFUBMRFFreq1";
            this.pageMFUBMRFFreq1.Size = new System.Drawing.Size(208, 56);
            this.pageMFUBMRFFreq1.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.pageMFUBMLNASelect1);
            this.groupBox3.Controls.Add(this.pageMFUBMAntTune1);
            this.groupBox3.Location = new System.Drawing.Point(240, 208);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(224, 304);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Configuration (MBP2700)";
            // 
            // pageMFUBMLNASelect1
            // 
            this.pageMFUBMLNASelect1.AutoScroll = true;
            this.pageMFUBMLNASelect1.Location = new System.Drawing.Point(8, 168);
            this.pageMFUBMLNASelect1.Name = "pageMFUBMLNASelect1";
            this.pageMFUBMLNASelect1.Size = new System.Drawing.Size(208, 128);
            this.pageMFUBMLNASelect1.TabIndex = 1;
            // 
            // pageMFUBMAntTune1
            // 
            this.pageMFUBMAntTune1.AutoScroll = true;
            this.pageMFUBMAntTune1.Location = new System.Drawing.Point(8, 16);
            this.pageMFUBMAntTune1.Name = "pageMFUBMAntTune1";
            this.pageMFUBMAntTune1.Size = new System.Drawing.Size(208, 152);
            this.pageMFUBMAntTune1.TabIndex = 0;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.pageMFUBMGetRSSI1);
            this.groupBox4.Controls.Add(this.pageMFUBMGetSynthLock1);
            this.groupBox4.Location = new System.Drawing.Point(8, 472);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(224, 160);
            this.groupBox4.TabIndex = 2;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Phone Status";
            // 
            // pageMFUBMGetRSSI1
            // 
            this.pageMFUBMGetRSSI1.AutoScroll = true;
            this.pageMFUBMGetRSSI1.Location = new System.Drawing.Point(8, 72);
            this.pageMFUBMGetRSSI1.Name = "pageMFUBMGetRSSI1";
            this.pageMFUBMGetRSSI1.Size = new System.Drawing.Size(208, 80);
            this.pageMFUBMGetRSSI1.TabIndex = 1;
            // 
            // pageMFUBMGetSynthLock1
            // 
            this.pageMFUBMGetSynthLock1.AutoScroll = true;
            this.pageMFUBMGetSynthLock1.Location = new System.Drawing.Point(8, 16);
            this.pageMFUBMGetSynthLock1.Name = "pageMFUBMGetSynthLock1";
            this.pageMFUBMGetSynthLock1.Size = new System.Drawing.Size(208, 56);
            this.pageMFUBMGetSynthLock1.TabIndex = 0;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.groupBox7);
            this.groupBox5.Controls.Add(this.groupBox8);
            this.groupBox5.Location = new System.Drawing.Point(488, 8);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(512, 576);
            this.groupBox5.TabIndex = 1;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Calibration";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.pageMFUBMLoadAGCCalChanList1);
            this.groupBox7.Location = new System.Drawing.Point(232, 16);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(272, 472);
            this.groupBox7.TabIndex = 1;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Frequency Table";
            // 
            // pageMFUBMLoadAGCCalChanList1
            // 
            this.pageMFUBMLoadAGCCalChanList1.AutoScroll = true;
            this.pageMFUBMLoadAGCCalChanList1.Location = new System.Drawing.Point(8, 16);
            this.pageMFUBMLoadAGCCalChanList1.Name = "pageMFUBMLoadAGCCalChanList1";
            this.pageMFUBMLoadAGCCalChanList1.Size = new System.Drawing.Size(256, 448);
            this.pageMFUBMLoadAGCCalChanList1.TabIndex = 0;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.pageMFUBMWriteCalDataToNV1);
            this.groupBox8.Controls.Add(this.pageMFUBMLoadRSSICalPoint1);
            this.groupBox8.Controls.Add(this.pageMFUBMGetRSSICal1);
            this.groupBox8.Location = new System.Drawing.Point(8, 16);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(216, 336);
            this.groupBox8.TabIndex = 0;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "RSSI";
            // 
            // pageMFUBMWriteCalDataToNV1
            // 
            this.pageMFUBMWriteCalDataToNV1.AutoScroll = true;
            this.pageMFUBMWriteCalDataToNV1.Location = new System.Drawing.Point(8, 248);
            this.pageMFUBMWriteCalDataToNV1.Name = "pageMFUBMWriteCalDataToNV1";
            this.pageMFUBMWriteCalDataToNV1.Size = new System.Drawing.Size(200, 80);
            this.pageMFUBMWriteCalDataToNV1.TabIndex = 2;
            // 
            // pageMFUBMLoadRSSICalPoint1
            // 
            this.pageMFUBMLoadRSSICalPoint1.AutoScroll = true;
            this.pageMFUBMLoadRSSICalPoint1.Location = new System.Drawing.Point(8, 144);
            this.pageMFUBMLoadRSSICalPoint1.Name = "pageMFUBMLoadRSSICalPoint1";
            this.pageMFUBMLoadRSSICalPoint1.Size = new System.Drawing.Size(200, 104);
            this.pageMFUBMLoadRSSICalPoint1.TabIndex = 1;
            // 
            // pageMFUBMGetRSSICal1
            // 
            this.pageMFUBMGetRSSICal1.AutoScroll = true;
            this.pageMFUBMGetRSSICal1.Location = new System.Drawing.Point(8, 16);
            this.pageMFUBMGetRSSICal1.Name = "pageMFUBMGetRSSICal1";
            this.pageMFUBMGetRSSICal1.Size = new System.Drawing.Size(200, 128);
            this.pageMFUBMGetRSSICal1.TabIndex = 0;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.pageMFUBMGetAGCState1);
            this.groupBox9.Controls.Add(this.pageMFUBMSetAGCDefault1);
            this.groupBox9.Controls.Add(this.pageMFUBMSetGainState1);
            this.groupBox9.Location = new System.Drawing.Point(240, 520);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(224, 160);
            this.groupBox9.TabIndex = 3;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "AGC State";
            // 
            // pageMFUBMGetAGCState1
            // 
            this.pageMFUBMGetAGCState1.AutoScroll = true;
            this.pageMFUBMGetAGCState1.Location = new System.Drawing.Point(8, 72);
            this.pageMFUBMGetAGCState1.Name = "pageMFUBMGetAGCState1";
            this.pageMFUBMGetAGCState1.Size = new System.Drawing.Size(184, 80);
            this.pageMFUBMGetAGCState1.TabIndex = 2;
            // 
            // pageMFUBMSetAGCDefault1
            // 
            this.pageMFUBMSetAGCDefault1.AutoScroll = true;
            this.pageMFUBMSetAGCDefault1.Location = new System.Drawing.Point(8, 40);
            this.pageMFUBMSetAGCDefault1.Name = "pageMFUBMSetAGCDefault1";
            this.pageMFUBMSetAGCDefault1.Size = new System.Drawing.Size(184, 32);
            this.pageMFUBMSetAGCDefault1.TabIndex = 1;
            // 
            // pageMFUBMSetGainState1
            // 
            this.pageMFUBMSetGainState1.AutoScroll = true;
            this.pageMFUBMSetGainState1.Location = new System.Drawing.Point(8, 16);
            this.pageMFUBMSetGainState1.Name = "pageMFUBMSetGainState1";
            this.pageMFUBMSetGainState1.Size = new System.Drawing.Size(184, 24);
            this.pageMFUBMSetGainState1.TabIndex = 0;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.groupBox11);
            this.groupBox6.Controls.Add(this.groupBox3);
            this.groupBox6.Controls.Add(this.groupBox1);
            this.groupBox6.Controls.Add(this.groupBox2);
            this.groupBox6.Controls.Add(this.groupBox10);
            this.groupBox6.Controls.Add(this.groupBox9);
            this.groupBox6.Controls.Add(this.groupBox4);
            this.groupBox6.Location = new System.Drawing.Point(8, 8);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(472, 688);
            this.groupBox6.TabIndex = 0;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "RF Controls";
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.pageMFUBMDemodConfig1);
            this.groupBox11.Location = new System.Drawing.Point(8, 16);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(224, 224);
            this.groupBox11.TabIndex = 4;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Demodulation Configuration";
            // 
            // pageMFUBMDemodConfig1
            // 
            this.pageMFUBMDemodConfig1.AutoScroll = true;
            this.pageMFUBMDemodConfig1.Location = new System.Drawing.Point(8, 16);
            this.pageMFUBMDemodConfig1.Name = "pageMFUBMDemodConfig1";
            this.pageMFUBMDemodConfig1.Size = new System.Drawing.Size(208, 200);
            this.pageMFUBMDemodConfig1.TabIndex = 0;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.pageMFUBMToggleTCXOOn1);
            this.groupBox10.Controls.Add(this.pageMFUBMSetLNA1);
            this.groupBox10.Controls.Add(this.pageMFUBMPowerDownRF1);
            this.groupBox10.Controls.Add(this.pageMFUBMPowerUpRF1);
            this.groupBox10.Controls.Add(this.pageMFUBMSetRFOn1);
            this.groupBox10.Location = new System.Drawing.Point(240, 16);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(224, 184);
            this.groupBox10.TabIndex = 2;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Control";
            // 
            // pageMFUBMToggleTCXOOn1
            // 
            this.pageMFUBMToggleTCXOOn1.AutoScroll = true;
            this.pageMFUBMToggleTCXOOn1.Location = new System.Drawing.Point(8, 144);
            this.pageMFUBMToggleTCXOOn1.Name = "pageMFUBMToggleTCXOOn1";
            this.pageMFUBMToggleTCXOOn1.Size = new System.Drawing.Size(208, 32);
            this.pageMFUBMToggleTCXOOn1.TabIndex = 4;
            // 
            // pageMFUBMSetLNA1
            // 
            this.pageMFUBMSetLNA1.AutoScroll = true;
            this.pageMFUBMSetLNA1.Location = new System.Drawing.Point(8, 112);
            this.pageMFUBMSetLNA1.Name = "pageMFUBMSetLNA1";
            this.pageMFUBMSetLNA1.Size = new System.Drawing.Size(208, 32);
            this.pageMFUBMSetLNA1.TabIndex = 3;
            // 
            // pageMFUBMPowerDownRF1
            // 
            this.pageMFUBMPowerDownRF1.AutoScroll = true;
            this.pageMFUBMPowerDownRF1.Location = new System.Drawing.Point(8, 80);
            this.pageMFUBMPowerDownRF1.Name = "pageMFUBMPowerDownRF1";
            this.pageMFUBMPowerDownRF1.Size = new System.Drawing.Size(208, 32);
            this.pageMFUBMPowerDownRF1.TabIndex = 2;
            // 
            // pageMFUBMPowerUpRF1
            // 
            this.pageMFUBMPowerUpRF1.AutoScroll = true;
            this.pageMFUBMPowerUpRF1.Location = new System.Drawing.Point(8, 48);
            this.pageMFUBMPowerUpRF1.Name = "pageMFUBMPowerUpRF1";
            this.pageMFUBMPowerUpRF1.Size = new System.Drawing.Size(208, 32);
            this.pageMFUBMPowerUpRF1.TabIndex = 1;
            // 
            // pageMFUBMSetRFOn1
            // 
            this.pageMFUBMSetRFOn1.AutoScroll = true;
            this.pageMFUBMSetRFOn1.Location = new System.Drawing.Point(8, 16);
            this.pageMFUBMSetRFOn1.Name = "pageMFUBMSetRFOn1";
            this.pageMFUBMSetRFOn1.Size = new System.Drawing.Size(208, 32);
            this.pageMFUBMSetRFOn1.TabIndex = 0;
            // 
            // basicViewMFUBM2Cmds
            // 
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox5);
            this.Name = "basicViewMFUBM2Cmds";
            this.Size = new System.Drawing.Size(1008, 704);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
