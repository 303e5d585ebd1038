namespace RALNOZA.QTMApplication.Dialogs
{
    partial class UpdatingTestCasesDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.updatingTestCasesProgressBar = new System.Windows.Forms.ProgressBar();
            this.updatingTestCasesLabel = new System.Windows.Forms.Label();
            this.backgroundWorkerUpdatingTestCases = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // updatingTestCasesProgressBar
            // 
            this.updatingTestCasesProgressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.updatingTestCasesProgressBar.Location = new System.Drawing.Point(0, 21);
            this.updatingTestCasesProgressBar.Name = "updatingTestCasesProgressBar";
            this.updatingTestCasesProgressBar.Size = new System.Drawing.Size(284, 23);
            this.updatingTestCasesProgressBar.TabIndex = 0;
            // 
            // updatingTestCasesLabel
            // 
            this.updatingTestCasesLabel.AutoSize = true;
            this.updatingTestCasesLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.updatingTestCasesLabel.Location = new System.Drawing.Point(0, 0);
            this.updatingTestCasesLabel.Margin = new System.Windows.Forms.Padding(6, 6, 3, 0);
            this.updatingTestCasesLabel.Name = "updatingTestCasesLabel";
            this.updatingTestCasesLabel.Size = new System.Drawing.Size(53, 13);
            this.updatingTestCasesLabel.TabIndex = 1;
            this.updatingTestCasesLabel.Text = "Updating:";
            // 
            // backgroundWorkerUpdatingTestCases
            // 
            this.backgroundWorkerUpdatingTestCases.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerUpdatingTestCases_DoWork);
            // 
            // UpdatingTestCasesDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 44);
            this.ControlBox = false;
            this.Controls.Add(this.updatingTestCasesLabel);
            this.Controls.Add(this.updatingTestCasesProgressBar);
            this.Name = "UpdatingTestCasesDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Updating TestCases";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ProgressBar updatingTestCasesProgressBar;
        private System.Windows.Forms.Label updatingTestCasesLabel;
        private System.ComponentModel.BackgroundWorker backgroundWorkerUpdatingTestCases;
    }
}
