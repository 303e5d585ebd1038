namespace QRCT.GUI
{
    partial class pageGSMPolarTx4xFmodSweep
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
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtNumSymPerStep = new System.Windows.Forms.TextBox();
            this.bnExecute = new System.Windows.Forms.Button();
            this.txtTriggerDacLvl = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Location = new System.Drawing.Point(112, 34);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(88, 16);
            this.label3.TabIndex = 22;
            this.label3.Text = "Trigger Dac Level";
            // 
            // label2
            // 
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Location = new System.Drawing.Point(112, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 16);
            this.label2.TabIndex = 21;
            this.label2.Text = "# Symbols per Step";
            // 
            // txtNumSymPerStep
            // 
            this.txtNumSymPerStep.Location = new System.Drawing.Point(8, 8);
            this.txtNumSymPerStep.Name = "txtNumSymPerStep";
            this.txtNumSymPerStep.TabIndex = 0;
            this.txtNumSymPerStep.Text = "";
            // 
            // bnExecute
            // 
            this.bnExecute.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bnExecute.Location = new System.Drawing.Point(8, 64);
            this.bnExecute.Name = "bnExecute";
            this.bnExecute.Size = new System.Drawing.Size(110, 20);
            this.bnExecute.TabIndex = 2;
            this.bnExecute.Text = "Execute Sweep";
            // 
            // txtTriggerDacLvl
            // 
            this.txtTriggerDacLvl.Location = new System.Drawing.Point(8, 32);
            this.txtTriggerDacLvl.Name = "txtTriggerDacLvl";
            this.txtTriggerDacLvl.TabIndex = 1;
            this.txtTriggerDacLvl.Text = "";
            // 
            // pageGSMPolarTx4xFmodSweep
            // 
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtNumSymPerStep);
            this.Controls.Add(this.bnExecute);
            this.Controls.Add(this.txtTriggerDacLvl);
            this.Name = "pageGSMPolarTx4xFmodSweep";
            this.Size = new System.Drawing.Size(208, 88);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
