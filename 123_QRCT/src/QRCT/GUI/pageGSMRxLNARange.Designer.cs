namespace QRCT.GUI
{
    partial class pageGSMRxLNARange
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.label1 = new System.Windows.Forms.Label();
            this.cboBoxRange = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(112, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "LNA Range";
            // 
            // cboBoxRange
            // 
            this.cboBoxRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBoxRange.Location = new System.Drawing.Point(8, 8);
            this.cboBoxRange.Name = "cboBoxRange";
            this.cboBoxRange.Size = new System.Drawing.Size(100, 21);
            this.cboBoxRange.TabIndex = 0;
            // 
            // pageGSMRxLNARange
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cboBoxRange);
            this.Name = "pageGSMRxLNARange";
            this.Size = new System.Drawing.Size(184, 40);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
