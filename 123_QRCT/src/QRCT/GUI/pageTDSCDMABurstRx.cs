/*
 * Builds a small panel that switches burst reception on or off. AddActions is called after
 * construction; it pairs a mode-ID command with a burst Rx command and binds both to the single
 * button. The burst command takes its values from the expected-power text box and the Enable check
 * box.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace QRCT.GUI
{
	/// <summary>
	/// This class is used to create an UI to control the burst Rx.
	/// </summary>
	public class pageTDSCDMABurstRx : genericTestApi
	{
		#region Constructor
        public pageTDSCDMABurstRx()
		{
			InitializeComponent();
		}
		#endregion

		#region Class internal methods
		/// <summary>
		/// Add all QCAT test commands into this UI
		/// </summary>
		public void AddActions(QMSL_FTM_MODE_ID modeID, String title)
		{
			// The title is the caller's prefix plus a fixed suffix, so a prefix of "TDSCDMA "
			// gives "TDSCDMA Burst Rx ON_OFF".
			testApiTitle = title + "Burst Rx ON_OFF";

			ftmValueData e1 = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
			ftmAction a1 = new ftmAction(this);
			a1.addInput(e1);
			a1.apiTestName = "QLIB_FTM_SET_MODE_ID";

            ftmAction a2 = new ftmAction(this);
            a2.apiTestName = "QLIB_FTM_TDSCDMA_BURST_RX";
            // The power box is read with the FTM_SHORT size, in the dB10 units named on its label.
            // It is added before the enable flag, so the arguments run power, then enable.
            ftmCtrlData d21 = new ftmCtrlData(txtExpDLPower, FTMDATASIZE.FTM_SHORT);

            ftmCtrlData d22 = new ftmCtrlData(checkBoxEnable, FTMDATASIZE.FTM_CHAR);
            a2.addInput(d21);
            a2.addInput(d22);

			a2.testBriefDesp = "Burst Rx Enable or Disable";

			// a1 goes into the list ahead of a2, so the mode ID comes before the burst command in
			// what Actions2Button receives.
			ArrayList arrayAction = new ArrayList();
			arrayAction.Add(a1);
			arrayAction.Add(a2);

			Actions2Button(arrayAction, this.bnBurstRxOnOff);

		}
		#endregion

		#region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
        private GroupBox groupBoxBurstRx;
        private CheckBox checkBoxEnable;
        private Label labelExpDLPower;
        private TextBox txtExpDLPower;
        private Button bnBurstRxOnOff;
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxBurstRx = new System.Windows.Forms.GroupBox();
            this.bnBurstRxOnOff = new System.Windows.Forms.Button();
            this.checkBoxEnable = new System.Windows.Forms.CheckBox();
            this.labelExpDLPower = new System.Windows.Forms.Label();
            this.txtExpDLPower = new System.Windows.Forms.TextBox();
            this.groupBoxBurstRx.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxBurstRx
            // 
            this.groupBoxBurstRx.Controls.Add(this.bnBurstRxOnOff);
            this.groupBoxBurstRx.Controls.Add(this.checkBoxEnable);
            this.groupBoxBurstRx.Controls.Add(this.labelExpDLPower);
            this.groupBoxBurstRx.Controls.Add(this.txtExpDLPower);
            this.groupBoxBurstRx.Location = new System.Drawing.Point(3, 3);
            this.groupBoxBurstRx.Name = "groupBoxBurstRx";
            this.groupBoxBurstRx.Size = new System.Drawing.Size(255, 67);
            this.groupBoxBurstRx.TabIndex = 0;
            this.groupBoxBurstRx.TabStop = false;
            this.groupBoxBurstRx.Text = "Burst Rx";
            // 
            // bnBurstRxOnOff
            // 
            this.bnBurstRxOnOff.Location = new System.Drawing.Point(176, 24);
            this.bnBurstRxOnOff.Name = "bnBurstRxOnOff";
            this.bnBurstRxOnOff.Size = new System.Drawing.Size(75, 23);
            this.bnBurstRxOnOff.TabIndex = 2;
            this.bnBurstRxOnOff.Text = "Rx On/Off";
            this.bnBurstRxOnOff.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnable
            // 
            this.checkBoxEnable.AutoSize = true;
            this.checkBoxEnable.Location = new System.Drawing.Point(6, 45);
            this.checkBoxEnable.Name = "checkBoxEnable";
            this.checkBoxEnable.Size = new System.Drawing.Size(59, 17);
            this.checkBoxEnable.TabIndex = 47;
            this.checkBoxEnable.Text = "Enable";
            this.checkBoxEnable.UseVisualStyleBackColor = true;
            // 
            // labelExpDLPower
            // 
            this.labelExpDLPower.Location = new System.Drawing.Point(85, 16);
            this.labelExpDLPower.Name = "labelExpDLPower";
            this.labelExpDLPower.Size = new System.Drawing.Size(85, 31);
            this.labelExpDLPower.TabIndex = 46;
            this.labelExpDLPower.Text = "Exp. DL Power (dB10) ";
            this.labelExpDLPower.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtExpDLPower
            // 
            this.txtExpDLPower.Location = new System.Drawing.Point(6, 19);
            this.txtExpDLPower.Name = "txtExpDLPower";
            this.txtExpDLPower.Size = new System.Drawing.Size(73, 20);
            this.txtExpDLPower.TabIndex = 45;
            // 
            // pageTDSCDMABurstRx
            // 
            this.Controls.Add(this.groupBoxBurstRx);
            this.Name = "pageTDSCDMABurstRx";
            this.Size = new System.Drawing.Size(264, 75);
            this.groupBoxBurstRx.ResumeLayout(false);
            this.groupBoxBurstRx.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The components container is released only on an explicit dispose, and the base class
            // then releases the rest.
            base.Dispose(disposing);
        }

    }
}
