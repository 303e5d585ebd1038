namespace QRCT.GUI
{
    partial class pageGSMSetOPLLBW
    {
        private System.Windows.Forms.Button bnOPLLBW;
        private System.Windows.Forms.ComboBox cboOPLLBW;

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cboOPLLBW = new System.Windows.Forms.ComboBox();
            this.bnOPLLBW = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cboOPLLBW
            // 
            this.cboOPLLBW.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOPLLBW.Location = new System.Drawing.Point(8, 8);
            this.cboOPLLBW.Name = "cboOPLLBW";
            this.cboOPLLBW.Size = new System.Drawing.Size(100, 21);
            this.cboOPLLBW.TabIndex = 0;
            // 
            // bnOPLLBW
            // 
            this.bnOPLLBW.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnOPLLBW.Location = new System.Drawing.Point(112, 8);
            this.bnOPLLBW.Name = "bnOPLLBW";
            this.bnOPLLBW.Size = new System.Drawing.Size(110, 20);
            this.bnOPLLBW.TabIndex = 1;
            this.bnOPLLBW.Text = "Set OPLL BW";
            // 
            // pageGSMSetOPLLBW
            // 
            this.Controls.Add(this.cboOPLLBW);
            this.Controls.Add(this.bnOPLLBW);
            this.Name = "pageGSMSetOPLLBW";
            this.Size = new System.Drawing.Size(224, 40);
            this.ResumeLayout(false);

        }


    }
}
