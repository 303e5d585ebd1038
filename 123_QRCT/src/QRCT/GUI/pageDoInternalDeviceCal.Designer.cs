namespace QRCT.GUI
{
    partial class pageDoInternalDeviceCal
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtCalStatus = new System.Windows.Forms.TextBox();
            this.bnCalibrate = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label30);
            this.groupBox1.Controls.Add(this.txtCalStatus);
            this.groupBox1.Controls.Add(this.bnCalibrate);
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(192, 88);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Internal Device Cal";
            // 
            // txtCalStatus
            // 
            this.txtCalStatus.Location = new System.Drawing.Point(8, 24);
            this.txtCalStatus.Name = "txtCalStatus";
            this.txtCalStatus.ReadOnly = true;
            this.txtCalStatus.Size = new System.Drawing.Size(139, 20);
            this.txtCalStatus.TabIndex = 2;
            this.txtCalStatus.TabStop = false;
            this.txtCalStatus.Text = "";
            // 
            // bnCalibrate
            // 
            this.bnCalibrate.Location = new System.Drawing.Point(8, 56);
            this.bnCalibrate.Name = "bnCalibrate";
            this.bnCalibrate.Size = new System.Drawing.Size(110, 20);
            this.bnCalibrate.TabIndex = 1;
            this.bnCalibrate.Text = "Calibrate";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(153, 26);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(36, 16);
            this.label30.TabIndex = 3;
            this.label30.Text = "Status";
            // 
            // pageDoInternalDeviceCal
            // 
            this.Controls.Add(this.groupBox1);
            this.Name = "pageDoInternalDeviceCal";
            this.Size = new System.Drawing.Size(208, 104);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button bnCalibrate;
        private System.Windows.Forms.TextBox txtCalStatus;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label30;
    }
}
