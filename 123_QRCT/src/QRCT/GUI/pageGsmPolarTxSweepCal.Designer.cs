namespace QRCT.GUI
{
    partial class pageGSMPolarTxSweepCal
    {
        private System.Windows.Forms.TextBox txtExtPolarCalName;

        private System.Windows.Forms.Button bnPolarTxSweepCal;

        private System.Windows.Forms.Label label1;

        private System.Windows.Forms.Button bnEditFile;
        private System.Windows.Forms.Button bnPolarCalFileOpen;

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtExtPolarCalName = new System.Windows.Forms.TextBox();
            this.bnPolarTxSweepCal = new System.Windows.Forms.Button();
            this.bnPolarCalFileOpen = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.bnEditFile = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtExtPolarCalName
            // 
            this.txtExtPolarCalName.Location = new System.Drawing.Point(8, 24);
            this.txtExtPolarCalName.Name = "txtExtPolarCalName";
            this.txtExtPolarCalName.Size = new System.Drawing.Size(200, 20);
            this.txtExtPolarCalName.TabIndex = 1;
            this.txtExtPolarCalName.Text = "";
            // 
            // bnPolarTxSweepCal
            // 
            this.bnPolarTxSweepCal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnPolarTxSweepCal.Location = new System.Drawing.Point(8, 56);
            this.bnPolarTxSweepCal.Name = "bnPolarTxSweepCal";
            this.bnPolarTxSweepCal.Size = new System.Drawing.Size(110, 20);
            this.bnPolarTxSweepCal.TabIndex = 3;
            this.bnPolarTxSweepCal.Text = "Execute Sweep";
            // 
            // bnPolarCalFileOpen
            // 
            this.bnPolarCalFileOpen.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnPolarCalFileOpen.Location = new System.Drawing.Point(216, 23);
            this.bnPolarCalFileOpen.Name = "bnPolarCalFileOpen";
            this.bnPolarCalFileOpen.Size = new System.Drawing.Size(24, 23);
            this.bnPolarCalFileOpen.TabIndex = 2;
            this.bnPolarCalFileOpen.Text = "...";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "File Name";
            // 
            // bnEditFile
            // 
            this.bnEditFile.Location = new System.Drawing.Point(128, 56);
            this.bnEditFile.Name = "bnEditFile";
            this.bnEditFile.Size = new System.Drawing.Size(110, 20);
            this.bnEditFile.TabIndex = 4;
            this.bnEditFile.Text = "Edit File";
            this.bnEditFile.Click += new System.EventHandler(this.bnEditFile_Click);
            // 
            // pageGSMPolarTxSweepCal
            // 
            this.Controls.Add(this.bnEditFile);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bnPolarCalFileOpen);
            this.Controls.Add(this.bnPolarTxSweepCal);
            this.Controls.Add(this.txtExtPolarCalName);
            this.Name = "pageGSMPolarTxSweepCal";
            this.Size = new System.Drawing.Size(248, 80);
            this.ResumeLayout(false);

        }


    }
}
