/*
 * Builds the band and channel panel. AddActions fills the mode combo box and registers the
 * controls in ctrlTable. Choosing a band runs the mode-ID and set-mode actions. The Set UL Channel
 * button runs mode-ID, a frequency helper that fills the read-only Tx and Rx boxes, set-channel,
 * and a channel check. The combo box and channel box feed several actions and are read at
 * different sizes in each.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace QRCT.GUI
{
	/// <summary>
	/// This class is used to create an UI to control the RF mode.
	/// </summary>
	public class pageTDSCDMARFMode : genericTestApi
	{
		#region Constructor
		public pageTDSCDMARFMode()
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
			testApiTitle = title + "RF Frequency";
            txtChannel.KeyPress += new KeyPressEventHandler(digitOnly_KeyPress);

            ArrayList arrayInputValue = new ArrayList();
            // The empty first pair makes the list open on a blank entry, with no band chosen.
            arrayInputValue.Add(new CFtmDataPair("", ""));
            arrayInputValue.Add(new CFtmDataPair("B34", FTM_PHONE_MODE_ENUM.PHONE_MODE_TDSCDMA_B34));
            arrayInputValue.Add(new CFtmDataPair("B39", FTM_PHONE_MODE_ENUM.PHONE_MODE_TDSCDMA_B39));
            arrayInputValue.Add(new CFtmDataPair("B40", FTM_PHONE_MODE_ENUM.PHONE_MODE_TDSCDMA_B40));
			// Both member names are set before DataSource, so the combo box shows the
			// displayMember text and yields valueMember, the band enum, as its value.
			cboBoxMode.ValueMember="valueMember";
			cboBoxMode.DisplayMember="displayMember";
            cboBoxMode.DataSource = arrayInputValue;

			// These boxes are renamed before the ctrlTable adds, so they are stored under "TxUHF"
			// and "RxUHF" rather than their designer names.
			txtTxUHF.Name = "TxUHF";
            txtRxUHF.Name = "RxUHF";

			ctrlTable.Add(txtTxUHF.Name, txtTxUHF);
			ctrlTable.Add(txtChannel.Name, txtChannel);
			ctrlTable.Add(txtRxUHF.Name, txtRxUHF);
			ctrlTable.Add(cboBoxMode.Name, cboBoxMode);

			ftmValueData e1 = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
			ftmAction a1 = new ftmAction(this);
			a1.addInput(e1);
			a1.apiTestName = "QLIB_FTM_SET_MODE_ID";

			// Here the combo value is sent with the FTM_USHORT size, while the frequency helper
			// below reads the same combo with FTM_INT.
			ftmCtrlData d2 = new ftmCtrlData(cboBoxMode, FTMDATASIZE.FTM_USHORT);
			ftmAction a2 = new ftmAction(this);
			a2.addInput(d2);
			a2.apiTestName = "QLIB_FTM_SET_MODE";
			a2.testBriefDesp ="Set FTM RF Mode";

			ArrayList arrayAction = new ArrayList();
			arrayAction.Add(a1);
			arrayAction.Add(a2);

			Actions2ComboBox(arrayAction, this.cboBoxMode);

			ftmAction a3 = new ftmAction(this);
			ftmCtrlData d31 = new ftmCtrlData(txtChannel, FTMDATASIZE.FTM_USHORT);
			a3.apiTestName = "QLIB_FTM_SET_CHAN";
			a3.addInput (d31);
			a3.testBriefDesp ="Set RF Channel";

			ftmAction a31 = new ftmAction(this);
			a31.apiTestName = "Helper_CalculateFrequency";
			ftmCtrlData d1321 = new ftmCtrlData(cboBoxMode, FTMDATASIZE.FTM_INT);
            ftmCtrlData d322 = new ftmCtrlData(txtChannel, FTMDATASIZE.FTM_LONG);

			ftmCtrlData d332 = new ftmCtrlData(txtTxUHF, FTMDATASIZE.FTM_DOUBLE);
			ftmCtrlData d342 = new ftmCtrlData(txtRxUHF, FTMDATASIZE.FTM_DOUBLE);

			a31.addInput (d1321);
            a31.addInput(d322);

			// Outputs are listed Rx first and then Tx, the reverse of their on-screen order.
			a31.addOutput (d342);
			a31.addOutput (d332);

			ftmAction a4 = new ftmAction(this);
			a4.apiTestName = "Helper_IsValidULChannel";
			// a4 reuses the same two data objects as a31, so both helpers take band and then
			// channel from the same controls.
			a4.addInput (d1321);
            a4.addInput(d322);

			// a1 heads this list as well. The frequency helper comes before the set-channel
			// command, and the channel check comes last.
			ArrayList arrayAction1 = new ArrayList();
			arrayAction1.Add(a1);
			arrayAction1.Add(a31);
			arrayAction1.Add(a3);
			arrayAction1.Add(a4);

			Actions2Button(arrayAction1, this.bnSetChannel);
		}
		#endregion

		#region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
        private ComboBox cboBoxMode;
        private Label label1;
        private TextBox txtChannel;
        private TextBox txtRxUHF;
        private Label label4;
        private TextBox txtTxUHF;
        private Label label5;
        private Button bnSetChannel;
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
            this.label1.TabIndex = 4;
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
            this.txtRxUHF.TabIndex = 3;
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
            this.txtTxUHF.TabIndex = 2;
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
            this.bnSetChannel.TabIndex = 5;
            this.bnSetChannel.Text = "Set UL Channel";
            // 
            // pageTDSCDMARFMode
            // 
            this.Controls.Add(this.txtChannel);
            this.Controls.Add(this.txtRxUHF);
            this.Controls.Add(this.txtTxUHF);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.bnSetChannel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cboBoxMode);
            this.Name = "pageTDSCDMARFMode";
            this.Size = new System.Drawing.Size(232, 112);
            this.ResumeLayout(false);

        }
		#endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
