namespace RALNOZA.CYSAVO.QSPRWCNUtility.UI_Tests
{
    partial class SetGlobalVariables
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.buttonSetGlobals = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonSetGlobals
            // 
            this.buttonSetGlobals.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonSetGlobals.Location = new System.Drawing.Point(12, 33);
            this.buttonSetGlobals.Name = "buttonSetGlobals";
            this.buttonSetGlobals.Size = new System.Drawing.Size(119, 60);
            this.buttonSetGlobals.TabIndex = 0;
            this.buttonSetGlobals.Text = "Set Variables";
            this.buttonSetGlobals.UseVisualStyleBackColor = true;
            this.buttonSetGlobals.Click += new System.EventHandler(this.button1_Click);
            // 
            // SetGlobalVariables
            // 
            this.AcceptButton = this.buttonSetGlobals;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(298, 131);
            this.Controls.Add(this.buttonSetGlobals);
            this.Name = "SetGlobalVariables";
            this.Text = "SetGlobalVariables";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonSetGlobals;
    }
}
