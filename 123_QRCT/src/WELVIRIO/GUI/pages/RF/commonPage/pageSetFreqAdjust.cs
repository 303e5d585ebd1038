/*
 * Builds a frequency adjust group with three editable inputs, a read-only total box and a Set
 * button. After the constructor lays out the group, AddActions builds a set-mode step from the
 * fixed modeID and then an adjust step. The adjust step's inputs are the user adjustment as a
 * signed long, the center frequency as an unsigned long and the XO enable value as an unsigned
 * char. The total box is its single output. Both steps go to Actions2Button with the Set button,
 * set-mode first.
 */
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using WELVIRIO.Controls;

namespace QRCT.GUI.pages.RF.commonPage
{
	/// <summary>
    /// Class for frequency adjust
	/// </summary>
    public class pageSetFreqAdjust : genericTestApi
	{
        private Label label13;
        private GroupBox groupBox1;
        private TextBox txtUserAdjustFreqPPB;
        private Button bnSetFreqAdjust;
        private TextBox txtEnableXO;
        private TextBox txtCenterFreq;
        private Label label2;
        private Label label1;
        private Label label3;        
        private TextBox txtTotalAdjust;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		#region Standard Constructors and Destructors
		/// <summary>
		/// Zero-argument Constructor
		/// </summary>
        public pageSetFreqAdjust()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();


		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is released only on explicit disposal; the base call runs in
			// both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion


		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.label13 = new System.Windows.Forms.Label();
            this.txtUserAdjustFreqPPB = new System.Windows.Forms.TextBox();
            this.bnSetFreqAdjust = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTotalAdjust = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtEnableXO = new System.Windows.Forms.TextBox();
            this.txtCenterFreq = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(123, 18);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(65, 24);
            this.label13.TabIndex = 40;
            this.label13.Text = "User Adjust";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtUserAdjustFreqPPB
            // 
            this.txtUserAdjustFreqPPB.Location = new System.Drawing.Point(10, 16);
            this.txtUserAdjustFreqPPB.Name = "txtUserAdjustFreqPPB";
            this.txtUserAdjustFreqPPB.Size = new System.Drawing.Size(97, 20);
            this.txtUserAdjustFreqPPB.TabIndex = 41;
            // 
            // bnSetFreqAdjust
            // 
            this.bnSetFreqAdjust.Location = new System.Drawing.Point(54, 120);
            this.bnSetFreqAdjust.Name = "bnSetFreqAdjust";
            this.bnSetFreqAdjust.Size = new System.Drawing.Size(80, 20);
            this.bnSetFreqAdjust.TabIndex = 42;
            this.bnSetFreqAdjust.Text = "Set";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtTotalAdjust);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtEnableXO);
            this.groupBox1.Controls.Add(this.txtCenterFreq);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.txtUserAdjustFreqPPB);
            this.groupBox1.Controls.Add(this.bnSetFreqAdjust);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(194, 147);
            this.groupBox1.TabIndex = 43;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Frequency Adjust";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(123, 94);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 24);
            this.label3.TabIndex = 47;
            this.label3.Text = "Total Adjust";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtTotalAdjust
            // 
            this.txtTotalAdjust.Location = new System.Drawing.Point(10, 94);
            this.txtTotalAdjust.Name = "txtTotalAdjust";
            this.txtTotalAdjust.ReadOnly = true;
            this.txtTotalAdjust.Size = new System.Drawing.Size(97, 20);
            this.txtTotalAdjust.TabIndex = 48;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(123, 68);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 24);
            this.label2.TabIndex = 46;
            this.label2.Text = "Enable XO";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(123, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 24);
            this.label1.TabIndex = 45;
            this.label1.Text = "Center Freq";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtEnableXO
            // 
            this.txtEnableXO.Location = new System.Drawing.Point(10, 68);
            this.txtEnableXO.Name = "txtEnableXO";
            this.txtEnableXO.Size = new System.Drawing.Size(97, 20);
            this.txtEnableXO.TabIndex = 44;
            // 
            // txtCenterFreq
            // 
            this.txtCenterFreq.Location = new System.Drawing.Point(10, 42);
            this.txtCenterFreq.Name = "txtCenterFreq";
            this.txtCenterFreq.Size = new System.Drawing.Size(97, 20);
            this.txtCenterFreq.TabIndex = 43;
            // 
            // pageSetFreqAdjust
            // 
            this.Controls.Add(this.groupBox1);
            this.Name = "pageSetFreqAdjust";
            this.Size = new System.Drawing.Size(197, 150);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

		}
        /// <summary>
        /// Add actions
        /// </summary>
        /// <param name="modeID">Mode ID</param>
        /// <param name="title">Title</param>
        public void AddActions(QMSL_FTM_MODE_ID modeID, string title)
		{
			// The title is joined with no separator, so "GSM " becomes "GSM Set Frequency Adjust".
			testApiTitle = title + "Set Frequency Adjust";

			//Set mode
			ftmValueData ctrlMode = new ftmValueData(modeID, FTMDATASIZE.FTM_UINT);
			ftmAction initFtm = new ftmAction(this);
			initFtm.addInput(ctrlMode);
			initFtm.apiTestName = "QLIB_FTM_SET_MODE_ID";

			ftmAction setFreqAdjust = new ftmAction(this);
            setFreqAdjust.apiTestName = "QLIB_FTM_SET_FREQ_ADJUST";

            //Add frequency adjust parameters
            ftmCtrlData userAdjustFreqPPB = new ftmCtrlData(txtUserAdjustFreqPPB, FTMDATASIZE.FTM_LONG);
            ftmCtrlData centerFreq = new ftmCtrlData(txtCenterFreq, FTMDATASIZE.FTM_ULONG);
            ftmCtrlData enableXO = new ftmCtrlData(txtEnableXO, FTMDATASIZE.FTM_UCHAR);
            ftmCtrlData totalAdjust = new ftmCtrlData(txtTotalAdjust, FTMDATASIZE.FTM_LONG);
          
            setFreqAdjust.addInput(userAdjustFreqPPB);
            setFreqAdjust.addInput(centerFreq);
            setFreqAdjust.addInput(enableXO);
            setFreqAdjust.addOutput(totalAdjust);
            setFreqAdjust.testBriefDesp = "Set Frequency Adjust";

			// Add actions to layer.
			ArrayList actions = new ArrayList();
			// The mode step is added first so it precedes the adjust step in the list passed to
			// the button.
			actions.Add(initFtm);
			actions.Add(setFreqAdjust);

			Actions2Button(actions, bnSetFreqAdjust);
		}

    }
}
