namespace QRCT.GUI
{
    partial class pageLoadRfNv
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
            this.label30 = new System.Windows.Forms.Label();
            this.txtStatus = new System.Windows.Forms.TextBox();
            this.bnLoadRfNV = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label30);
            this.groupBox1.Controls.Add(this.txtStatus);
            this.groupBox1.Controls.Add(this.bnLoadRfNV);
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(192, 88);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Load RF NV";
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(153, 26);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(36, 16);
            this.label30.TabIndex = 2;
            this.label30.Text = "Status";
            // 
            // txtStatus
            // 
            this.txtStatus.Location = new System.Drawing.Point(8, 24);
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ReadOnly = true;
            this.txtStatus.Size = new System.Drawing.Size(139, 20);
            this.txtStatus.TabIndex = 0;
            this.txtStatus.Text = "";
            // 
            // bnLoadRfNV
            // 
            this.bnLoadRfNV.Location = new System.Drawing.Point(8, 56);
            this.bnLoadRfNV.Name = "bnLoadRfNV";
            this.bnLoadRfNV.Size = new System.Drawing.Size(110, 20);
            this.bnLoadRfNV.TabIndex = 1;
            this.bnLoadRfNV.Text = "Load";
            // 
            // pageLoadRfNv
            // 
            this.Controls.Add(this.groupBox1);
            this.Name = "pageLoadRfNv";
            this.Size = new System.Drawing.Size(208, 104);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button bnLoadRfNV;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtStatus;
    }
}
