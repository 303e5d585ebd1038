namespace QRCT.GUI
{
    partial class pageGSMTwoToneOffset
    {
        private System.Windows.Forms.TextBox txtTwoToneOffset;
        private System.Windows.Forms.Button bnTwoToneOffset;

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtTwoToneOffset = new System.Windows.Forms.TextBox();
            this.bnTwoToneOffset = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtTwoToneOffset
            // 
            this.txtTwoToneOffset.Location = new System.Drawing.Point(8, 8);
            this.txtTwoToneOffset.Name = "txtTwoToneOffset";
            this.txtTwoToneOffset.TabIndex = 0;
            this.txtTwoToneOffset.Text = "";
            // 
            // bnTwoToneOffset
            // 
            this.bnTwoToneOffset.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnTwoToneOffset.Location = new System.Drawing.Point(112, 8);
            this.bnTwoToneOffset.Name = "bnTwoToneOffset";
            this.bnTwoToneOffset.Size = new System.Drawing.Size(110, 20);
            this.bnTwoToneOffset.TabIndex = 1;
            this.bnTwoToneOffset.Text = "Set Freq Offset";
            // 
            // pageGSMTwoToneOffset
            // 
            this.Controls.Add(this.bnTwoToneOffset);
            this.Controls.Add(this.txtTwoToneOffset);
            this.Name = "pageGSMTwoToneOffset";
            this.Size = new System.Drawing.Size(232, 40);
            this.ResumeLayout(false);

        }

    }
}
