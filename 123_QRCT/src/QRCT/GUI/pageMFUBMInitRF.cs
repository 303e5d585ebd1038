/*
 * Builds the panel for the RF initialize call. RF mode and bandwidth are picked from drop-down
 * lists and the frequency is typed in kHz. After InitializeComponent, the constructor registers
 * the three inputs in ctrlTable, sets tooltips, limits the frequency box to integer keys and fills
 * both lists. It then describes the call to an ftmAction with three inputs and no output, which
 * Actions2Button binds to the button.
 */
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace QRCT.GUI
{
	public class pageMFUBMInitRF : QRCT.GUI.genericTestApi
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboRFMode;
        private System.Windows.Forms.TextBox txtFreq;
        private System.Windows.Forms.Button bnRFInitialize;
        private System.Windows.Forms.ComboBox cboBandwidth;
        private System.Windows.Forms.Label label3;
        private System.ComponentModel.IContainer components;

        public pageMFUBMInitRF()
		{
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Update the default API title
            testApiTitle = "RF Initialize";

            // No control is renamed on this page, so the keys are the designer names "cboRFMode",
            // "txtFreq" and "cboBandwidth".
            ctrlTable.Add(this.cboRFMode.Name, this.cboRFMode);
            ctrlTable.Add(this.txtFreq.Name, this.txtFreq);
            ctrlTable.Add(this.cboBandwidth.Name, this.cboBandwidth);

            // Set the tooltips
            this.apiToolTip.SetToolTip(this.cboRFMode, "The RF Mode");
            this.apiToolTip.SetToolTip(this.txtFreq, "The initial frequency in kHz");
            this.apiToolTip.SetToolTip(this.cboBandwidth, "The bandwidth of the MediaFLO signal");

            // Register the text control to handle integer key inputs
            this.txtFreq.KeyPress += new KeyPressEventHandler(this.integerOnly_KeyPress);

            //Set the list items
            ArrayList dataPair = new ArrayList();
            // The blank first item carries an empty string; the others carry the mode index, e.g.
            // "2 - UHF" carries 2.
            dataPair.Add(new CFtmDataPair("", ""));
            dataPair.Add(new CFtmDataPair("0 - UHF(US)", 0));
            dataPair.Add(new CFtmDataPair("1 - VHF", 1));
            dataPair.Add(new CFtmDataPair("2 - UHF", 2));
            dataPair.Add(new CFtmDataPair("3 - L-Band", 3));
            ComboDataBind(this.cboRFMode, dataPair);

            ArrayList dataPair2 = new ArrayList();
            dataPair2.Add(new CFtmDataPair("", ""));
            // Bandwidth items carry the MHz count itself rather than a list position, so "8MHz"
            // carries 8.
            dataPair2.Add(new CFtmDataPair("5MHz", 5));
            dataPair2.Add(new CFtmDataPair("6MHz", 6));
            dataPair2.Add(new CFtmDataPair("7MHz", 7));
            dataPair2.Add(new CFtmDataPair("8MHz", 8));
            ComboDataBind(this.cboBandwidth, dataPair2);
         
            ftmAction actRFInitialize = new ftmAction(this);
            ftmCtrlData rfMode = new ftmCtrlData(this.cboRFMode, FTMDATASIZE.FTM_UCHAR);
            // The frequency goes as an unsigned long in kHz, so 600 MHz is typed as 600000, a
            // value too large for a 16-bit field.
            ftmCtrlData freq = new ftmCtrlData(this.txtFreq, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData bandwidth = new ftmCtrlData(this.cboBandwidth, FTMDATASIZE.FTM_UCHAR);
            actRFInitialize.addInput(rfMode);
            actRFInitialize.addInput(freq);
            actRFInitialize.addInput(bandwidth);
            actRFInitialize.apiTestName = "QLIB_FTM_UBM_MF_RF_INITIALIZE";
            actRFInitialize.testBriefDesp = "Initialize MediaFLO FTM";

            ArrayList qrctActions = new ArrayList();
            qrctActions.Add(actRFInitialize);
            Actions2Button(qrctActions, this.bnRFInitialize);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
            this.txtFreq = new System.Windows.Forms.TextBox();
            this.bnRFInitialize = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cboRFMode = new System.Windows.Forms.ComboBox();
            this.cboBandwidth = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtFreq
            // 
            this.txtFreq.BackColor = System.Drawing.SystemColors.Window;
            this.txtFreq.Location = new System.Drawing.Point(8, 32);
            this.txtFreq.Name = "txtFreq";
            this.txtFreq.TabIndex = 1;
            this.txtFreq.Text = "";
            // 
            // bnRFInitialize
            // 
            this.bnRFInitialize.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnRFInitialize.Location = new System.Drawing.Point(8, 80);
            this.bnRFInitialize.Name = "bnRFInitialize";
            this.bnRFInitialize.Size = new System.Drawing.Size(110, 20);
            this.bnRFInitialize.TabIndex = 3;
            this.bnRFInitialize.Text = "RF Initialize";
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(112, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "RF Mode";
            // 
            // label2
            // 
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Location = new System.Drawing.Point(112, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "Frequency (kHz)";
            // 
            // cboRFMode
            // 
            this.cboRFMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRFMode.Location = new System.Drawing.Point(8, 8);
            this.cboRFMode.Name = "cboRFMode";
            this.cboRFMode.Size = new System.Drawing.Size(100, 21);
            this.cboRFMode.TabIndex = 0;
            // 
            // cboBandwidth
            // 
            this.cboBandwidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBandwidth.Location = new System.Drawing.Point(8, 56);
            this.cboBandwidth.Name = "cboBandwidth";
            this.cboBandwidth.Size = new System.Drawing.Size(100, 21);
            this.cboBandwidth.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Location = new System.Drawing.Point(112, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 16);
            this.label3.TabIndex = 7;
            this.label3.Text = "Bandwidth";
            // 
            // pageMFUBMInitRF
            // 
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cboBandwidth);
            this.Controls.Add(this.cboRFMode);
            this.Controls.Add(this.txtFreq);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bnRFInitialize);
            this.Name = "pageMFUBMInitRF";
            this.Size = new System.Drawing.Size(208, 104);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
