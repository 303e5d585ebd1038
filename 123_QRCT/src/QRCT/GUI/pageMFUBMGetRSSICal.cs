/*
 * Builds the panel that reads one signed 16-bit RSSI calibration point. The user picks a gain
 * state and types an input power and an averaging count, and a read-only box receives the result.
 * The constructor does its wiring after InitializeComponent has created the controls, so that call
 * must stay first. It then describes the fields to an ftmAction, which names the QLIB call and
 * each field's data width, and Actions2Button ties that action to the single button.
 */
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace QRCT.GUI
{
	public class pageMFUBMGetRSSICal : QRCT.GUI.genericTestApi
	{
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cboGainState;
        private System.Windows.Forms.TextBox txtInputPwr;
        private System.Windows.Forms.TextBox txtAverages;
        private System.Windows.Forms.TextBox txtRSSICalPoint;
        private System.Windows.Forms.Button bnGetRSSICalPoint;
        private System.ComponentModel.IContainer components;

        public pageMFUBMGetRSSICal()
		{
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Update the default API title
            testApiTitle = "Get RSSI Cal Point";

            // Set the control names
            this.txtInputPwr.Name = "InputPower";
            // These renames replace the designer names and must run before the ctrlTable.Add calls
            // below, which take each key from the control's Name at that moment.
            this.txtAverages.Name = "Averages";
            this.txtRSSICalPoint.Name = "RSSICalPoint";

            // cboGainState is not renamed, so its key stays "cboGainState" while the text boxes
            // use the keys set above.
            ctrlTable.Add(this.cboGainState.Name, this.cboGainState);
            ctrlTable.Add(this.txtInputPwr.Name, this.txtInputPwr);
            ctrlTable.Add(this.txtAverages.Name, this.txtAverages);
            ctrlTable.Add(this.txtRSSICalPoint.Name, this.txtRSSICalPoint);

            // Set the tooltips
            this.apiToolTip.SetToolTip(this.txtInputPwr, "The receiver input power, 1dB resolution");
            this.apiToolTip.SetToolTip(this.txtAverages, "The number of readings to average");
            this.apiToolTip.SetToolTip(this.txtRSSICalPoint, "The RSSI cal point for the requested gain state");

            // Register the text control to handle integer key inputs
            this.txtInputPwr.KeyPress += new KeyPressEventHandler(this.integerOnly_KeyPress);
            // Only the two typed inputs get the integer key handler; the read-only result box
            // needs none.
            this.txtAverages.KeyPress += new KeyPressEventHandler(this.integerOnly_KeyPress);
            
            ArrayList dataPair = new ArrayList();
            // The first item pairs an empty label with an empty string rather than a number,
            // giving a blank choice; the others carry the gain index, e.g. "3" carries 3.
            dataPair.Add(new CFtmDataPair("", ""));
            dataPair.Add(new CFtmDataPair("0 - highest", 0));
            dataPair.Add(new CFtmDataPair("1", 1));
            dataPair.Add(new CFtmDataPair("2", 2));
            dataPair.Add(new CFtmDataPair("3", 3));
            dataPair.Add(new CFtmDataPair("4", 4));
            dataPair.Add(new CFtmDataPair("5 - lowest (MBP2600)", 5));
            dataPair.Add(new CFtmDataPair("6 - lowest (MBP2700)", 6));
            ComboDataBind(this.cboGainState, dataPair);
            
            ftmAction actGetRSSICalPoint = new ftmAction(this);
            // Input power is a signed short so a negative level such as -70 dBm fits; averages is
            // unsigned, and the result is signed like the cal point it holds.
            ftmCtrlData gainState = new ftmCtrlData(this.cboGainState, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData inputPwr = new ftmCtrlData(this.txtInputPwr, FTMDATASIZE.FTM_SHORT);
            ftmCtrlData averages = new ftmCtrlData(this.txtAverages, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData rssiCalPoint = new ftmCtrlData(this.txtRSSICalPoint, FTMDATASIZE.FTM_SHORT);
            actGetRSSICalPoint.addInput(gainState);
            actGetRSSICalPoint.addInput(inputPwr);
            actGetRSSICalPoint.addInput(averages);
            actGetRSSICalPoint.addOutput(rssiCalPoint);
            actGetRSSICalPoint.apiTestName = "QLIB_FTM_UBM_MF_GET_RSSI_CAL_POINT";
            actGetRSSICalPoint.testBriefDesp = "Get a 16-bit signed RSSI cal point for the requested gain state";

            ArrayList qrctActions = new ArrayList();
            qrctActions.Add(actGetRSSICalPoint);
           
            // Actions2Button takes a list, so the single action is wrapped in one.
            Actions2Button(qrctActions, this.bnGetRSSICalPoint);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is released only on an explicit dispose, while base.Dispose runs in both
			// cases.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
            this.txtInputPwr = new System.Windows.Forms.TextBox();
            this.bnGetRSSICalPoint = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cboGainState = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtRSSICalPoint = new System.Windows.Forms.TextBox();
            this.txtAverages = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtInputPwr
            // 
            this.txtInputPwr.BackColor = System.Drawing.SystemColors.Window;
            this.txtInputPwr.Location = new System.Drawing.Point(8, 32);
            this.txtInputPwr.Name = "txtInputPwr";
            this.txtInputPwr.TabIndex = 1;
            this.txtInputPwr.Text = "";
            // 
            // bnGetRSSICalPoint
            // 
            this.bnGetRSSICalPoint.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnGetRSSICalPoint.Location = new System.Drawing.Point(8, 104);
            this.bnGetRSSICalPoint.Name = "bnGetRSSICalPoint";
            this.bnGetRSSICalPoint.Size = new System.Drawing.Size(110, 20);
            this.bnGetRSSICalPoint.TabIndex = 3;
            this.bnGetRSSICalPoint.Text = "Get RSSI Cal Point";
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(112, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "Gain State";
            // 
            // label2
            // 
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Location = new System.Drawing.Point(112, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "Input Power (dBm)";
            // 
            // cboGainState
            // 
            this.cboGainState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGainState.Location = new System.Drawing.Point(8, 8);
            this.cboGainState.Name = "cboGainState";
            this.cboGainState.Size = new System.Drawing.Size(100, 21);
            this.cboGainState.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label4.Location = new System.Drawing.Point(112, 82);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 16);
            this.label4.TabIndex = 6;
            this.label4.Text = "RSSI Cal Point";
            // 
            // txtRSSICalPoint
            // 
            this.txtRSSICalPoint.Location = new System.Drawing.Point(8, 80);
            this.txtRSSICalPoint.Name = "txtRSSICalPoint";
            this.txtRSSICalPoint.ReadOnly = true;
            this.txtRSSICalPoint.TabIndex = 2;
            this.txtRSSICalPoint.Text = "";
            // 
            // txtAverages
            // 
            this.txtAverages.Location = new System.Drawing.Point(8, 56);
            this.txtAverages.Name = "txtAverages";
            this.txtAverages.TabIndex = 1;
            this.txtAverages.Text = "";
            // 
            // label3
            // 
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Location = new System.Drawing.Point(112, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(88, 16);
            this.label3.TabIndex = 7;
            this.label3.Text = "Averages";
            // 
            // pageMFUBMGetRSSICal
            // 
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtAverages);
            this.Controls.Add(this.txtRSSICalPoint);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cboGainState);
            this.Controls.Add(this.txtInputPwr);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bnGetRSSICalPoint);
            this.Name = "pageMFUBMGetRSSICal";
            this.Size = new System.Drawing.Size(208, 128);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
