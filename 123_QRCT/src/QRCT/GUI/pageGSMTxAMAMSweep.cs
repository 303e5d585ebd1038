/*
 * Builds a panel whose one button is bound to two FTM actions: first setting the FTM mode passed
 * to AddAction, then the AMAM sweep command. The sweep's three inputs come from digit-filtered
 * text boxes, and its result is shown in a read-only box. The designer code creates and lays out
 * the controls. AddAction must be called afterwards: it registers the inputs, gives each its
 * default text through Tag, builds both actions and binds them to the button.
 */
using System;
using System.Collections;

using System.Windows.Forms;


namespace QRCT.GUI
{

    /// <summary>
    /// ctrlTable, testApiTitle, Actions2Button, loadDefaultValues and digitOnly_KeyPress are used
    /// unqualified below but are not declared in this class, so they come from genericTestApi.
    /// </summary>
    public class pageGSMTxAMAMSweep : genericTestApi
    {

        private System.Windows.Forms.Button bnTxAMAMSweep;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtEdgeDuration;
        private System.Windows.Forms.Label iPreDcDuration;
        private System.Windows.Forms.TextBox txtPreDcDuration;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtCalRgi;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtScalingFactor;
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public pageGSMTxAMAMSweep()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }
        public void AddAction(QMSL_FTM_MODE_ID modeID)
        {
            // Set FTM mode
            ftmValueData mode = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
            ftmAction attachSetFtmAction = new ftmAction(this);
            attachSetFtmAction.addInput(mode);
            attachSetFtmAction.apiTestName = "QLIB_FTM_SET_MODE_ID";
            this.testApiTitle = "QLIB_FTM_TX_CFG2_AMAM_SWEEP";

            // Only the three input boxes are registered, each keyed by its Name; txtScalingFactor
            // is left out and is only filled as the sweep's output.
            ctrlTable.Add(txtPreDcDuration.Name, txtPreDcDuration);
            ctrlTable.Add(txtEdgeDuration.Name, txtEdgeDuration);
            ctrlTable.Add(txtCalRgi.Name, txtCalRgi);

            // Each input keeps its default text in Tag: 1000 for pre-DC duration, 1000 for edge
            // duration and 31 for Cal RGI. These are set before loadDefaultValues() runs at the
            // end of this method.
            this.txtPreDcDuration.Tag = "1000";
            this.txtEdgeDuration.Tag = "1000";
            this.txtCalRgi.Tag = "31";

            this.txtPreDcDuration.KeyPress += new System.Windows.Forms.KeyPressEventHandler(digitOnly_KeyPress);
            this.txtEdgeDuration.KeyPress += new System.Windows.Forms.KeyPressEventHandler(digitOnly_KeyPress);
            this.txtCalRgi.KeyPress += new System.Windows.Forms.KeyPressEventHandler(digitOnly_KeyPress);

            //
            // Set Tx Sweep
            //
            ftmAction attachTxVgaSweepAction = new ftmAction(this);

            attachTxVgaSweepAction.apiTestName = "QLIB_FTM_TX_CFG2_AMAM_SWEEP";
            attachTxVgaSweepAction.testBriefDesp = "Allows for AMAM and AMPM calibration of the PA. The inputs are the preceding DC duration, the edge duration and the following DC duration";

            // Each ftmCtrlData ties a text box to an FTM_ULONG field, so the box's text is what
            // the command reads or writes.
            ftmCtrlData PreDcDura = new ftmCtrlData(this.txtPreDcDuration, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData EdgeDura = new ftmCtrlData(this.txtEdgeDuration, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData CalRgi = new ftmCtrlData(this.txtCalRgi, FTMDATASIZE.FTM_ULONG);

            ftmCtrlData ScalingFactor = new ftmCtrlData(this.txtScalingFactor, FTMDATASIZE.FTM_ULONG);

            // Inputs are added in the order pre-DC duration, edge duration, Cal RGI; the
            // scaling-factor box is attached separately with addOutput.
            attachTxVgaSweepAction.addInput(PreDcDura);
            attachTxVgaSweepAction.addInput(EdgeDura);
            attachTxVgaSweepAction.addInput(CalRgi);
            attachTxVgaSweepAction.addOutput(ScalingFactor);


            //
            // Add Action to button
            //
            System.Collections.ArrayList ftmActionList = new System.Collections.ArrayList();
            // The mode action is placed ahead of the sweep in the list handed to Actions2Button.
            ftmActionList.Add(attachSetFtmAction);
            ftmActionList.Add(attachTxVgaSweepAction);

            Actions2Button(ftmActionList, this.bnTxAMAMSweep);

            //
            // Load default value
            //
            loadDefaultValues();


        }

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // base.Dispose runs on both paths, whether or not disposing is true.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.bnTxAMAMSweep = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtEdgeDuration = new System.Windows.Forms.TextBox();
            this.iPreDcDuration = new System.Windows.Forms.Label();
            this.txtPreDcDuration = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtCalRgi = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtScalingFactor = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // bnTxAMAMSweep
            // 
            this.bnTxAMAMSweep.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnTxAMAMSweep.Location = new System.Drawing.Point(8, 104);
            this.bnTxAMAMSweep.Name = "bnTxAMAMSweep";
            this.bnTxAMAMSweep.Size = new System.Drawing.Size(112, 20);
            this.bnTxAMAMSweep.TabIndex = 4;
            this.bnTxAMAMSweep.Text = "Tx AMAM Sweep";
            // 
            // label2
            // 
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Location = new System.Drawing.Point(112, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 16);
            this.label2.TabIndex = 6;
            this.label2.Text = "Edge Duration";
            // 
            // txtEdgeDuration
            // 
            this.txtEdgeDuration.Location = new System.Drawing.Point(8, 32);
            this.txtEdgeDuration.Name = "txtEdgeDuration";
            this.txtEdgeDuration.TabIndex = 1;
            this.txtEdgeDuration.Text = "";
            // 
            // iPreDcDuration
            // 
            this.iPreDcDuration.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.iPreDcDuration.Location = new System.Drawing.Point(112, 10);
            this.iPreDcDuration.Name = "iPreDcDuration";
            this.iPreDcDuration.Size = new System.Drawing.Size(80, 16);
            this.iPreDcDuration.TabIndex = 5;
            this.iPreDcDuration.Text = "Pre Dc Duration";
            // 
            // txtPreDcDuration
            // 
            this.txtPreDcDuration.Location = new System.Drawing.Point(8, 8);
            this.txtPreDcDuration.Name = "txtPreDcDuration";
            this.txtPreDcDuration.TabIndex = 0;
            this.txtPreDcDuration.Text = "";
            // 
            // label3
            // 
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Location = new System.Drawing.Point(112, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 16);
            this.label3.TabIndex = 7;
            this.label3.Text = "Cal Rgi";
            // 
            // txtCalRgi
            // 
            this.txtCalRgi.Location = new System.Drawing.Point(8, 56);
            this.txtCalRgi.Name = "txtCalRgi";
            this.txtCalRgi.TabIndex = 2;
            this.txtCalRgi.Text = "";
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(112, 82);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 16);
            this.label1.TabIndex = 8;
            this.label1.Text = "Scaling Factor";
            // 
            // txtScalingFactor
            // 
            this.txtScalingFactor.Location = new System.Drawing.Point(8, 80);
            this.txtScalingFactor.Name = "txtScalingFactor";
            this.txtScalingFactor.ReadOnly = true;
            this.txtScalingFactor.TabIndex = 3;
            this.txtScalingFactor.Text = "";
            // 
            // pageGSMTxAMAMSweep
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtScalingFactor);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtCalRgi);
            this.Controls.Add(this.bnTxAMAMSweep);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtEdgeDuration);
            this.Controls.Add(this.iPreDcDuration);
            this.Controls.Add(this.txtPreDcDuration);
            this.Name = "pageGSMTxAMAMSweep";
            this.Size = new System.Drawing.Size(216, 128);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
