namespace QRCT.GUI
{
    partial class pageGSMSetPathDelay
    {
        private System.Windows.Forms.TextBox txtPathDelay;
        private System.Windows.Forms.TextBox txtPathDelayReturn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button bnSetPathDelay;

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtPathDelay = new System.Windows.Forms.TextBox();
            this.bnSetPathDelay = new System.Windows.Forms.Button();
            this.txtPathDelayReturn = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtPathDelay
            // 
            this.txtPathDelay .Location = new System.Drawing.Point(8, 8);
            this.txtPathDelay .Name = "txtPathDelay";
            this.txtPathDelay.TabIndex = 0;
            this.txtPathDelay.Text = "";
            // 
            // bnSetPathDelay
            // 
            this.bnSetPathDelay .FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnSetPathDelay .Location = new System.Drawing.Point(112, 8);
            this.bnSetPathDelay .Name = "bnSetPathDelay";
            this.bnSetPathDelay .Size = new System.Drawing.Size(110, 20);
            this.bnSetPathDelay .TabIndex = 1;
            this.bnSetPathDelay .Text = "Set Path Delay";
            // 
            // txtPathDelayReturn
            // 
            this.txtPathDelayReturn.Location = new System.Drawing.Point(8, 32);
            this.txtPathDelayReturn.Name = "txtPathDelayReturn";
            this.txtPathDelayReturn.ReadOnly = true;
            this.txtPathDelayReturn.TabIndex = 2;
            this.txtPathDelayReturn.TabStop = false;
            this.txtPathDelayReturn.Text = "";
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(120, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "Return Value";
            // 
            // pageGSMSetPathDelay
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtPathDelayReturn);
            this.Controls.Add(this.bnSetPathDelay);
            this.Controls.Add(this.txtPathDelay);
            this.Name = "pageGSMSetPathDelay";
            this.Size = new System.Drawing.Size(232, 56);
            this.ResumeLayout(false);

        }


    }
}
