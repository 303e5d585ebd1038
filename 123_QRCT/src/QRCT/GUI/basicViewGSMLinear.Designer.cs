namespace QRCT.GUI
{
    public class basicViewGSMLinear : genericTestApi
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public basicViewGSMLinear(QMSL_FTM_MODE_ID modeID)
        {
            InitializeComponent();
            pageGSMLinearPARange1.AddAction(modeID);
            pageGSMSetLinearRgi1.AddAction(modeID);
            if (modeID == QMSL_FTM_MODE_ID.GSM_C2_RF)
            {
                pageGSMTxDACal1.AddAction(QMSL_FTM_MODE_ID.GSM_EXTENDED_C2);
                pageGSMTxAMAMSweep1.AddAction(QMSL_FTM_MODE_ID.GSM_EXTENDED_C2);
                pageGSMTxEnvDcCsSweep1.AddAction(QMSL_FTM_MODE_ID.GSM_EXTENDED_C2);
                pageGSMTxAMAMSweepV21.AddAction(QMSL_FTM_MODE_ID.GSM_EXTENDED_C2);
            }
            if (modeID == QMSL_FTM_MODE_ID.GSM_RF)
            {
                pageGSMTxDACal1.AddAction(QMSL_FTM_MODE_ID.GSM_EXTENDED);
                pageGSMTxAMAMSweep1.AddAction(QMSL_FTM_MODE_ID.GSM_EXTENDED);
                pageGSMTxEnvDcCsSweep1.AddAction(QMSL_FTM_MODE_ID.GSM_EXTENDED);
                pageGSMTxAMAMSweepV21.AddAction(QMSL_FTM_MODE_ID.GSM_EXTENDED);
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pageGSMTxAMAMSweep1 = new pageGSMTxAMAMSweep();
            this.pageGSMTxDACal1 = new pageGSMTxDACal();
            this.pageGSMLinearPARange1 = new pageGSMLinearPARange();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.pageGSMTxEnvDcCsSweep1 = new pageGSMTxEnvDcCsSweep();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.pageGSMSetLinearRgi1 = new pageGSMSetLinearRgi();
            this.pageGSMTxAMAMSweepV21 = new pageGSMTxAMAMSweepV2();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.SuspendLayout();
            // 
            // pageGSMTxAMAMSweep1
            // 
            this.pageGSMTxAMAMSweep1.AutoScroll = true;
            this.pageGSMTxAMAMSweep1.Location = new System.Drawing.Point(8, 16);
            this.pageGSMTxAMAMSweep1.Name = "pageGSMTxAMAMSweep1";
            this.pageGSMTxAMAMSweep1.Size = new System.Drawing.Size(216, 128);
            this.pageGSMTxAMAMSweep1.TabIndex = 0;
            // 
            // pageGSMTxDACal1
            // 
            this.pageGSMTxDACal1.AutoScroll = true;
            this.pageGSMTxDACal1.Location = new System.Drawing.Point(8, 16);
            this.pageGSMTxDACal1.Name = "pageGSMTxDACal1";
            this.pageGSMTxDACal1.Size = new System.Drawing.Size(248, 80);
            this.pageGSMTxDACal1.TabIndex = 1;
            // 
            // pageGSMLinearPARange1
            // 
            this.pageGSMLinearPARange1.AutoScroll = true;
            this.pageGSMLinearPARange1.Location = new System.Drawing.Point(8, 16);
            this.pageGSMLinearPARange1.Name = "pageGSMLinearPARange1";
            this.pageGSMLinearPARange1.Size = new System.Drawing.Size(216, 80);
            this.pageGSMLinearPARange1.TabIndex = 2;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pageGSMLinearPARange1);
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(264, 104);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Linear PA Range";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pageGSMTxAMAMSweep1);
            this.groupBox2.Location = new System.Drawing.Point(8, 120);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(264, 152);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Tx AMAM Sweep";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.pageGSMTxDACal1);
            this.groupBox3.Location = new System.Drawing.Point(8, 606);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(264, 104);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Tx DA Cal";
            // 
            // pageGSMTxEnvDcCsSweep1
            // 
            this.pageGSMTxEnvDcCsSweep1.AutoScroll = true;
            this.pageGSMTxEnvDcCsSweep1.Location = new System.Drawing.Point(8, 16);
            this.pageGSMTxEnvDcCsSweep1.Name = "pageGSMTxEnvDcCsSweep1";
            this.pageGSMTxEnvDcCsSweep1.Size = new System.Drawing.Size(248, 80);
            this.pageGSMTxEnvDcCsSweep1.TabIndex = 6;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.pageGSMTxEnvDcCsSweep1);
            this.groupBox4.Location = new System.Drawing.Point(8, 718);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(264, 104);
            this.groupBox4.TabIndex = 7;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Tx Env DC CS Sweep";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.pageGSMSetLinearRgi1);
            this.groupBox5.Location = new System.Drawing.Point(8, 470);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(264, 128);
            this.groupBox5.TabIndex = 8;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Set Linear RGI";
            // 
            // pageGSMSetLinearRgi1
            // 
            this.pageGSMSetLinearRgi1.AutoScroll = true;
            this.pageGSMSetLinearRgi1.Location = new System.Drawing.Point(8, 16);
            this.pageGSMSetLinearRgi1.Name = "pageGSMSetLinearRgi1";
            this.pageGSMSetLinearRgi1.Size = new System.Drawing.Size(200, 104);
            this.pageGSMSetLinearRgi1.TabIndex = 0;
            // 
            // pageGSMTxAMAMSweepV21
            // 
            this.pageGSMTxAMAMSweepV21.AutoScroll = true;
            this.pageGSMTxAMAMSweepV21.Location = new System.Drawing.Point(8, 16);
            this.pageGSMTxAMAMSweepV21.Name = "pageGSMTxAMAMSweepV21";
            this.pageGSMTxAMAMSweepV21.Size = new System.Drawing.Size(216, 160);
            this.pageGSMTxAMAMSweepV21.TabIndex = 9;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.pageGSMTxAMAMSweepV21);
            this.groupBox6.Location = new System.Drawing.Point(8, 276);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(264, 184);
            this.groupBox6.TabIndex = 10;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Tx AMAM Sweep V2";
            // 
            // basicViewGSMLinear
            // 
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "basicViewGSMLinear";
            this.Size = new System.Drawing.Size(280, 850);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private pageGSMTxAMAMSweep pageGSMTxAMAMSweep1;
        private pageGSMTxDACal pageGSMTxDACal1;
        private pageGSMLinearPARange pageGSMLinearPARange1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private pageGSMTxEnvDcCsSweep pageGSMTxEnvDcCsSweep1;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox5;
        private pageGSMSetLinearRgi pageGSMSetLinearRgi1;
        private pageGSMTxAMAMSweepV2 pageGSMTxAMAMSweepV21;
        private System.Windows.Forms.GroupBox groupBox6;


    }
}
