/*
 * Puts the IM2 circuit calls and a DC update call on one page. The constructor renames three
 * boxes, registers six boxes in ctrlTable and sets range tooltips. It then calls five helpers, and
 * each one builds one action and binds it to its own button. The editable I, Q and GM boxes are
 * shared: Set IM2 sends them, and Get Suppression sends the same three boxes before it reads
 * suppression. Enable and Disable use one call name and differ only in the constant state they
 * pass.
 */
#define _SaveAndRestoreExtendedState

using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace QRCT.GUI
{
	/// <summary>
	/// Summary description for pageMFIM2Circuit.
	/// </summary>
	public class pageMFIM2Circuit : genericTestApi
	{
        private System.Windows.Forms.Button bnEnableIM2;
        private System.Windows.Forms.Button bnDisableIM2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button bnSetIQGM;
        private System.Windows.Forms.Button bnGetSuppression;
        private System.Windows.Forms.TextBox txtIM2I;
        private System.Windows.Forms.TextBox txtIM2GM;
        private System.Windows.Forms.TextBox txtIM2Q;
        private System.Windows.Forms.TextBox txtSuppresion;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtDCDACQ;
        private System.Windows.Forms.TextBox txtDCDACI;
        private System.Windows.Forms.Button bnForceDCUpdate;
        private System.ComponentModel.IContainer components = null;

		#region constructor
		/// <summary>
		/// IM2 circuit page constructor.
		/// </summary>

		public pageMFIM2Circuit()
		{
			InitializeComponent();

			testApiTitle="IM2 Circuit";
            // Only these three boxes are renamed. txtIM2I, txtIM2Q and txtIM2GM keep their
            // designer names, so those strings are their ctrlTable keys. The box with the one-s
            // field name txtSuppresion is keyed as "Suppression".
            txtDCDACI.Name = "DCDACI";
            txtDCDACQ.Name = "DCDACQ";
            txtSuppresion.Name = "Suppression";

            ctrlTable.Add(txtSuppresion.Name, txtSuppresion);
            ctrlTable.Add(txtIM2I.Name, txtIM2I);
            ctrlTable.Add(txtIM2Q.Name, txtIM2Q);
            ctrlTable.Add(txtIM2GM.Name, txtIM2GM);
            ctrlTable.Add(txtDCDACI.Name, txtDCDACI);
            ctrlTable.Add(txtDCDACQ.Name, txtDCDACQ);


            // The tooltips give the accepted ranges: 0 to 63 for each DAC and 0 to 3 for
            // transconductance. Suppression is in hundredths of a dB, so a reading of 250 means
            // 2.5 dB.
            apiToolTip.SetToolTip(txtIM2I, "IM2 I -DAC Value(0-63)");
            apiToolTip.SetToolTip(txtIM2Q, "IM2 Q -DAC Value(0-63)");
            apiToolTip.SetToolTip(txtIM2GM, "IM2 Transconductance Value(0-3)");
            apiToolTip.SetToolTip(txtSuppresion, "IM2 suppression value (1/100 dB)");

			// Each helper creates a new action and a new action list, and binds them only to its
			// own button.
			enableIM2();
			disableIM2();
			getSuppression();
            setIQGM();
            forceDCUpdate();
		}
		#endregion constructor

		#region functions

		/// <summary>
		/// Passes the constant FTM_ON as a single unsigned byte. No box is read, so this button
		/// always sends the same value.
		/// </summary>
		void enableIM2()
		{
			ftmAction action0=new ftmAction(this);
			ftmValueData inputData0 = new ftmValueData(FTM_STATE.FTM_ON, FTMDATASIZE.FTM_UCHAR);
			action0.addInput(inputData0);

			action0.apiTestName="QMCC_HWTC_MF_ENABLE_IM2_CIRCUIT";
			action0.testBriefDesp="Enable the IM2 circuit";
			ArrayList actions=new ArrayList();
			actions.Add(action0);
			Actions2Button(actions, this.bnEnableIM2);
		}

		/// <summary>
		/// Uses the same call name as enableIM2, with FTM_OFF as its one input byte.
		/// </summary>
		void disableIM2()
		{
			ftmAction action0=new ftmAction(this);
			ftmValueData inputData0 = new ftmValueData(FTM_STATE.FTM_OFF, FTMDATASIZE.FTM_UCHAR);
			action0.addInput(inputData0);

			action0.apiTestName="QMCC_HWTC_MF_ENABLE_IM2_CIRCUIT";
			action0.testBriefDesp="Disable the IM2 circuit";
			ArrayList actions=new ArrayList();
			actions.Add(action0);
			Actions2Button(actions, this.bnDisableIM2);
		}

        void setIQGM()
        {
            ftmCtrlData inputData0 = new ftmCtrlData(txtIM2I, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData inputData1 = new ftmCtrlData(txtIM2Q, FTMDATASIZE.FTM_SHORT);
            ftmCtrlData inputData2 = new ftmCtrlData(txtIM2GM, FTMDATASIZE.FTM_USHORT);
            ftmAction action0 = new ftmAction(this);
            action0.addInput(inputData0);
            action0.addInput(inputData1);
            action0.addInput(inputData2);

            action0.apiTestName = "QMCC_HWTC_MF_SET_IM2";
            action0.testBriefDesp = "Set the I-DAC, Q-DAC and Transconductance for the IM2 circuit";
            ArrayList actions = new ArrayList();
            actions.Add(action0);
            Actions2Button(actions, this.bnSetIQGM);
        }

        /// <summary>
        /// Builds new input bindings on the same three boxes, with the same sizes and order as
        /// setIQGM. It adds one signed 32-bit output, which is written to the read-only suppression
        /// box.
        /// </summary>
        void getSuppression()
        {
            ftmCtrlData inputData0 = new ftmCtrlData(txtIM2I, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData inputData1 = new ftmCtrlData(txtIM2Q, FTMDATASIZE.FTM_SHORT);
            ftmCtrlData inputData2 = new ftmCtrlData(txtIM2GM, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData outputData0 = new ftmCtrlData(txtSuppresion, FTMDATASIZE.FTM_LONG);
            ftmAction action0 = new ftmAction(this);
            action0.addInput(inputData0);
            action0.addInput(inputData1);
            action0.addInput(inputData2);
            action0.addOutput(outputData0);

            action0.apiTestName = "QMCC_HWTC_MF_GET_IM2_SUPPRESSION";
            action0.testBriefDesp = "Get the IM2 suppression value";
            ArrayList actions = new ArrayList();
            actions.Add(action0);
            Actions2Button(actions, this.bnGetSuppression);
        }

        void forceDCUpdate()
        {
            ftmCtrlData outputData0 = new ftmCtrlData(txtDCDACI, FTMDATASIZE.FTM_USHORT);
            ftmCtrlData outputData1 = new ftmCtrlData(txtDCDACQ, FTMDATASIZE.FTM_SHORT);
            ftmAction action0 = new ftmAction(this);
            action0.addOutput(outputData0);
            action0.addOutput(outputData1);

            action0.apiTestName = "QMCC_HWTC_MF_FORCE_DC_UPDATE";
            action0.testBriefDesp = "Force an update of the DC cancellation loop";
            ArrayList actions = new ArrayList();
            actions.Add(action0);
            Actions2Button(actions, this.bnForceDCUpdate);
        }

        #endregion functions

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit Dispose, not from a
            // finalizer; the base class is disposed in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.bnEnableIM2 = new System.Windows.Forms.Button();
            this.bnDisableIM2 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSuppresion = new System.Windows.Forms.TextBox();
            this.txtIM2Q = new System.Windows.Forms.TextBox();
            this.txtIM2GM = new System.Windows.Forms.TextBox();
            this.txtIM2I = new System.Windows.Forms.TextBox();
            this.bnGetSuppression = new System.Windows.Forms.Button();
            this.bnSetIQGM = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtDCDACQ = new System.Windows.Forms.TextBox();
            this.txtDCDACI = new System.Windows.Forms.TextBox();
            this.bnForceDCUpdate = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // bnEnableIM2
            // 
            this.bnEnableIM2.Location = new System.Drawing.Point(8, 16);
            this.bnEnableIM2.Name = "bnEnableIM2";
            this.bnEnableIM2.Size = new System.Drawing.Size(110, 20);
            this.bnEnableIM2.TabIndex = 0;
            this.bnEnableIM2.Text = "Enable IM2";
            // 
            // bnDisableIM2
            // 
            this.bnDisableIM2.Location = new System.Drawing.Point(128, 16);
            this.bnDisableIM2.Name = "bnDisableIM2";
            this.bnDisableIM2.Size = new System.Drawing.Size(110, 20);
            this.bnDisableIM2.TabIndex = 1;
            this.bnDisableIM2.Text = "Disable IM2";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.bnEnableIM2);
            this.groupBox1.Controls.Add(this.bnDisableIM2);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(448, 48);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.txtSuppresion);
            this.groupBox2.Controls.Add(this.txtIM2Q);
            this.groupBox2.Controls.Add(this.txtIM2GM);
            this.groupBox2.Controls.Add(this.txtIM2I);
            this.groupBox2.Controls.Add(this.bnGetSuppression);
            this.groupBox2.Controls.Add(this.bnSetIQGM);
            this.groupBox2.Location = new System.Drawing.Point(0, 48);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(448, 72);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(360, 40);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 16);
            this.label4.TabIndex = 9;
            this.label4.Text = "Suppression";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(230, 41);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(16, 16);
            this.label3.TabIndex = 8;
            this.label3.Text = "Q";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(360, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 16);
            this.label2.TabIndex = 7;
            this.label2.Text = "GM";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(232, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(16, 16);
            this.label1.TabIndex = 6;
            this.label1.Text = "I";
            // 
            // txtSuppresion
            // 
            this.txtSuppresion.Location = new System.Drawing.Point(256, 40);
            this.txtSuppresion.Name = "txtSuppresion";
            this.txtSuppresion.ReadOnly = true;
            this.txtSuppresion.TabIndex = 5;
            this.txtSuppresion.Text = "";
            // 
            // txtIM2Q
            // 
            this.txtIM2Q.Location = new System.Drawing.Point(128, 40);
            this.txtIM2Q.Name = "txtIM2Q";
            this.txtIM2Q.TabIndex = 4;
            this.txtIM2Q.Text = "";
            // 
            // txtIM2GM
            // 
            this.txtIM2GM.Location = new System.Drawing.Point(256, 16);
            this.txtIM2GM.Name = "txtIM2GM";
            this.txtIM2GM.TabIndex = 3;
            this.txtIM2GM.Text = "";
            // 
            // txtIM2I
            // 
            this.txtIM2I.Location = new System.Drawing.Point(128, 16);
            this.txtIM2I.Name = "txtIM2I";
            this.txtIM2I.TabIndex = 2;
            this.txtIM2I.Text = "";
            // 
            // bnGetSuppression
            // 
            this.bnGetSuppression.Location = new System.Drawing.Point(8, 40);
            this.bnGetSuppression.Name = "bnGetSuppression";
            this.bnGetSuppression.Size = new System.Drawing.Size(110, 20);
            this.bnGetSuppression.TabIndex = 1;
            this.bnGetSuppression.Text = "Get Suppressn";
            // 
            // bnSetIQGM
            // 
            this.bnSetIQGM.Location = new System.Drawing.Point(8, 16);
            this.bnSetIQGM.Name = "bnSetIQGM";
            this.bnSetIQGM.Size = new System.Drawing.Size(110, 20);
            this.bnSetIQGM.TabIndex = 0;
            this.bnSetIQGM.Text = "Set IM2 I,Q,GM";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.txtDCDACQ);
            this.groupBox3.Controls.Add(this.txtDCDACI);
            this.groupBox3.Controls.Add(this.bnForceDCUpdate);
            this.groupBox3.Location = new System.Drawing.Point(0, 120);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(448, 48);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(360, 18);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(16, 16);
            this.label5.TabIndex = 4;
            this.label5.Text = "Q";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(231, 18);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(16, 16);
            this.label6.TabIndex = 2;
            this.label6.Text = "I";
            // 
            // txtDCDACQ
            // 
            this.txtDCDACQ.Location = new System.Drawing.Point(256, 16);
            this.txtDCDACQ.Name = "txtDCDACQ";
            this.txtDCDACQ.ReadOnly = true;
            this.txtDCDACQ.TabIndex = 3;
            this.txtDCDACQ.Text = "";
            // 
            // txtDCDACI
            // 
            this.txtDCDACI.Location = new System.Drawing.Point(128, 16);
            this.txtDCDACI.Name = "txtDCDACI";
            this.txtDCDACI.ReadOnly = true;
            this.txtDCDACI.TabIndex = 1;
            this.txtDCDACI.Text = "";
            // 
            // bnForceDCUpdate
            // 
            this.bnForceDCUpdate.Location = new System.Drawing.Point(8, 16);
            this.bnForceDCUpdate.Name = "bnForceDCUpdate";
            this.bnForceDCUpdate.Size = new System.Drawing.Size(110, 20);
            this.bnForceDCUpdate.TabIndex = 0;
            this.bnForceDCUpdate.Text = "Force DC Update";
            // 
            // pageMFIM2Circuit
            // 
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "pageMFIM2Circuit";
            this.Size = new System.Drawing.Size(456, 176);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
