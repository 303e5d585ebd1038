/*
 * Builds the panel for the LNA select call. RF mode and LNA choice come from drop-down lists and a
 * start and end frequency are typed in. After InitializeComponent, the constructor sets tooltips,
 * limits both frequency boxes to integer keys and fills the two lists. It then describes all four
 * fields as inputs of one ftmAction, which has no output, and Actions2Button binds that action to
 * the button.
 */
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace QRCT.GUI
{
	public class pageMFUBMLNASelect : QRCT.GUI.genericTestApi
	{
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cboRFMode;
        private System.Windows.Forms.ComboBox cboLNASelect;
        private System.Windows.Forms.TextBox txtStartFreq;
        private System.Windows.Forms.TextBox txtEndFreq;
        private System.Windows.Forms.Button bnLNASelect;
        private System.ComponentModel.IContainer components;
        
        public pageMFUBMLNASelect()
		{
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Update the default API title
            testApiTitle = "LNA Select";

            // The LNA list is registered under its designer name "cboLNASelect", since no control
            // on this page is renamed.
            ctrlTable.Add(this.cboLNASelect.Name, this.cboLNASelect);
            
            // Set the tooltips
            this.apiToolTip.SetToolTip(this.cboRFMode, "The RF Mode");
            this.apiToolTip.SetToolTip(this.cboLNASelect, "The LNA Selection");
            this.apiToolTip.SetToolTip(this.txtStartFreq, "The Start Frequency in MHz");
            this.apiToolTip.SetToolTip(this.txtEndFreq, "The End Frequency in MHz");

            // Register the text control to handle integer key inputs
            this.txtStartFreq.KeyPress += new KeyPressEventHandler(this.integerOnly_KeyPress);
            this.txtEndFreq.KeyPress += new KeyPressEventHandler(this.integerOnly_KeyPress);

            //Set the list items
            ArrayList dataPair = new ArrayList();
            dataPair.Add(new CFtmDataPair("", ""));
            dataPair.Add(new CFtmDataPair("0 - UHF(US)", 0));
            dataPair.Add(new CFtmDataPair("1 - VHF", 1));
            dataPair.Add(new CFtmDataPair("2 - UHF", 2));
            dataPair.Add(new CFtmDataPair("3 - L-Band", 3));
            ComboDataBind(this.cboRFMode, dataPair);

            ArrayList dataPair2 = new ArrayList();
            dataPair2.Add(new CFtmDataPair("", ""));
            // Each label names the part the choice applies to, and the value is the index passed
            // on, e.g. "2 - LNA1 (MBP2700)" carries 2.
            dataPair2.Add(new CFtmDataPair("0 - UHF1 (MBP2600)", 0));
            dataPair2.Add(new CFtmDataPair("1 - L-Band (MBP2700)", 1));
            dataPair2.Add(new CFtmDataPair("2 - LNA1 (MBP2700)", 2));
            dataPair2.Add(new CFtmDataPair("3 - LNA2 (MBP2700)", 3));
            ComboDataBind(this.cboLNASelect, dataPair2);

            ftmAction actLNASelect = new ftmAction(this);
            ftmCtrlData rfMode = new ftmCtrlData(this.cboRFMode, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData lnaSelect = new ftmCtrlData(this.cboLNASelect, FTMDATASIZE.FTM_UCHAR);
            // Both frequencies go as unsigned longs, but the tooltips here give MHz rather than
            // the kHz of the RF initialize page, so 600 MHz is typed as 600.
            ftmCtrlData startFreq = new ftmCtrlData(this.txtStartFreq, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData endFreq = new ftmCtrlData(this.txtEndFreq, FTMDATASIZE.FTM_ULONG);
            // Inputs are added in the order RF mode, LNA selection, start, end; with no addOutput
            // call, nothing is written back to the page.
            actLNASelect.addInput(rfMode);
            actLNASelect.addInput(lnaSelect);
            actLNASelect.addInput(startFreq);
            actLNASelect.addInput(endFreq);
            actLNASelect.apiTestName = "QLIB_FTM_UBM_MF_LNA_SELECT_2";
            actLNASelect.testBriefDesp = "LNA Select";

            ArrayList qrctActions = new ArrayList();
            qrctActions.Add(actLNASelect);
            Actions2Button(qrctActions, this.bnLNASelect);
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
            this.label2 = new System.Windows.Forms.Label();
            this.cboLNASelect = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtEndFreq = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtStartFreq = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cboRFMode = new System.Windows.Forms.ComboBox();
            this.bnLNASelect = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Location = new System.Drawing.Point(112, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "LNA Selection";
            // 
            // cboLNASelect
            // 
            this.cboLNASelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLNASelect.Location = new System.Drawing.Point(8, 32);
            this.cboLNASelect.Name = "cboLNASelect";
            this.cboLNASelect.Size = new System.Drawing.Size(100, 21);
            this.cboLNASelect.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label4.Location = new System.Drawing.Point(112, 82);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(88, 16);
            this.label4.TabIndex = 21;
            this.label4.Text = "End Frequency";
            // 
            // txtEndFreq
            // 
            this.txtEndFreq.BackColor = System.Drawing.SystemColors.Window;
            this.txtEndFreq.Location = new System.Drawing.Point(8, 80);
            this.txtEndFreq.Name = "txtEndFreq";
            this.txtEndFreq.TabIndex = 20;
            this.txtEndFreq.Text = "";
            // 
            // label3
            // 
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Location = new System.Drawing.Point(112, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(88, 16);
            this.label3.TabIndex = 19;
            this.label3.Text = "Start Frequency";
            // 
            // txtStartFreq
            // 
            this.txtStartFreq.BackColor = System.Drawing.SystemColors.Window;
            this.txtStartFreq.Location = new System.Drawing.Point(8, 56);
            this.txtStartFreq.Name = "txtStartFreq";
            this.txtStartFreq.TabIndex = 18;
            this.txtStartFreq.Text = "";
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(112, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 16);
            this.label1.TabIndex = 17;
            this.label1.Text = "RF Mode";
            // 
            // cboRFMode
            // 
            this.cboRFMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRFMode.Location = new System.Drawing.Point(8, 8);
            this.cboRFMode.Name = "cboRFMode";
            this.cboRFMode.Size = new System.Drawing.Size(100, 21);
            this.cboRFMode.TabIndex = 16;
            // 
            // bnLNASelect
            // 
            this.bnLNASelect.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnLNASelect.Location = new System.Drawing.Point(8, 104);
            this.bnLNASelect.Name = "bnLNASelect";
            this.bnLNASelect.Size = new System.Drawing.Size(110, 20);
            this.bnLNASelect.TabIndex = 15;
            this.bnLNASelect.Text = "LNA Select";
            // 
            // pageMFUBMLNASelect
            // 
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtEndFreq);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtStartFreq);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cboRFMode);
            this.Controls.Add(this.bnLNASelect);
            this.Controls.Add(this.cboLNASelect);
            this.Controls.Add(this.label2);
            this.Name = "pageMFUBMLNASelect";
            this.Size = new System.Drawing.Size(208, 128);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
