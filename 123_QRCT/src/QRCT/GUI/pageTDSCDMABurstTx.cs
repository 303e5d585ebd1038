/*
 * Builds a panel with an Enable check box and one button that switches burst transmission.
 * AddActions sets the title and binds two actions to the button. The first is the mode-ID command
 * carrying the given mode. The second is the burst Tx command, whose only argument is the check
 * box state.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace QRCT.GUI
{
	/// <summary>
	/// This class is used to create an UI to control the burst Tx.
	/// </summary>
	public class pageTDSCDMABurstTx : genericTestApi
	{
		#region Constructor
        public pageTDSCDMABurstTx()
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
			testApiTitle = title + "Burst Tx ON_OFF";

			ftmValueData e1 = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
			ftmAction a1 = new ftmAction(this);
			a1.addInput(e1);
			a1.apiTestName = "QLIB_FTM_SET_MODE_ID";

            ftmAction a2 = new ftmAction(this);
            a2.apiTestName = "QLIB_FTM_TDSCDMA_BURST_TX";
            // Unlike the Rx page, no power argument is sent here. The check box state, read with
            // the FTM_CHAR size, is the command's single input.
            ftmCtrlData d2 = new ftmCtrlData(checkBoxEnable, FTMDATASIZE.FTM_CHAR);
            a2.addInput(d2);

			a2.testBriefDesp = "Burst Tx Enable or Disable";

			// The list order is mode ID first and burst command second, the same layout as the Rx
			// page.
			ArrayList arrayAction = new ArrayList();
			arrayAction.Add(a1);
			arrayAction.Add(a2);

			Actions2Button(arrayAction, this.bnBurstTxOnOff);

		}
		#endregion

		#region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
        private GroupBox groupBoxBurstTx;
        private Button bnBurstTxOnOff;
        private CheckBox checkBoxEnable;
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxBurstTx = new System.Windows.Forms.GroupBox();
            this.checkBoxEnable = new System.Windows.Forms.CheckBox();
            this.bnBurstTxOnOff = new System.Windows.Forms.Button();
            this.groupBoxBurstTx.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxBurstTx
            // 
            this.groupBoxBurstTx.Controls.Add(this.bnBurstTxOnOff);
            this.groupBoxBurstTx.Controls.Add(this.checkBoxEnable);
            this.groupBoxBurstTx.Location = new System.Drawing.Point(3, 3);
            this.groupBoxBurstTx.Name = "groupBoxBurstTx";
            this.groupBoxBurstTx.Size = new System.Drawing.Size(109, 72);
            this.groupBoxBurstTx.TabIndex = 0;
            this.groupBoxBurstTx.TabStop = false;
            this.groupBoxBurstTx.Text = "Burst Tx ";
            // 
            // checkBoxEnable
            // 
            this.checkBoxEnable.AutoSize = true;
            this.checkBoxEnable.Location = new System.Drawing.Point(17, 19);
            this.checkBoxEnable.Name = "checkBoxEnable";
            this.checkBoxEnable.Size = new System.Drawing.Size(59, 17);
            this.checkBoxEnable.TabIndex = 0;
            this.checkBoxEnable.Text = "Enable";
            this.checkBoxEnable.UseVisualStyleBackColor = true;
            // 
            // bnBurstTxOnOff
            // 
            this.bnBurstTxOnOff.Location = new System.Drawing.Point(17, 42);
            this.bnBurstTxOnOff.Name = "bnBurstTxOnOff";
            this.bnBurstTxOnOff.Size = new System.Drawing.Size(75, 23);
            this.bnBurstTxOnOff.TabIndex = 1;
            this.bnBurstTxOnOff.Text = "Tx On/Off";
            this.bnBurstTxOnOff.UseVisualStyleBackColor = true;
            // 
            // pageTDSCDMABurstTx
            // 
            this.Controls.Add(this.groupBoxBurstTx);
            this.Name = "pageTDSCDMABurstTx";
            this.Size = new System.Drawing.Size(116, 77);
            this.groupBoxBurstTx.ResumeLayout(false);
            this.groupBoxBurstTx.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The components container is released only when disposing is true, and the base class
            // then releases the rest.
            base.Dispose(disposing);
        }

    }
}
