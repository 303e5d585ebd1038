namespace QRCT.GUI
{
	partial class PageRFModeExit
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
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
			this.bnRFModeExit = new System.Windows.Forms.Button();
			this.groupBoxRFModeExit = new System.Windows.Forms.GroupBox();
			this.groupBoxRFModeExit.SuspendLayout();
			this.SuspendLayout();
			// 
			// bnRFModeExit
			// 
			this.bnRFModeExit.Location = new System.Drawing.Point(15, 19);
			this.bnRFModeExit.Name = "bnRFModeExit";
			this.bnRFModeExit.Size = new System.Drawing.Size(97, 23);
			this.bnRFModeExit.TabIndex = 1;
			this.bnRFModeExit.Text = "Exit RF Mode";
			this.bnRFModeExit.Click += new System.EventHandler(this.bnRFModeExit_Click);
			// 
			// groupBoxRFModeExit
			// 
			this.groupBoxRFModeExit.Controls.Add(this.bnRFModeExit);
			this.groupBoxRFModeExit.Location = new System.Drawing.Point(8, 0);
			this.groupBoxRFModeExit.Name = "groupBoxRFModeExit";
			this.groupBoxRFModeExit.Size = new System.Drawing.Size(128, 53);
			this.groupBoxRFModeExit.TabIndex = 2;
			this.groupBoxRFModeExit.TabStop = false;
			this.groupBoxRFModeExit.Text = "RF Mode Exit";
			this.groupBoxRFModeExit.Enter += new System.EventHandler(this.groupBoxRFModeExit_Enter);
			// 
			// PageRFModeExit
			// 
			this.Controls.Add(this.groupBoxRFModeExit);
			this.Name = "PageRFModeExit";
			this.Size = new System.Drawing.Size(139, 56);
			this.groupBoxRFModeExit.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private System.Windows.Forms.Button bnRFModeExit;
		private System.Windows.Forms.GroupBox groupBoxRFModeExit;
	}
}
