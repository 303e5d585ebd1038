namespace QRCT.GUI {
	public partial class pageIntelliceiver {
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if ( disposing && ( components != null ) ) {
				components.Dispose( );
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent( ) {
			this.groupBox2 = new System.Windows.Forms.GroupBox( );
			this.label1 = new System.Windows.Forms.Label( );
			this.bnSetPowerMode = new System.Windows.Forms.Button( );
			this.cboPowerMode = new System.Windows.Forms.ComboBox( );
			this.groupBox1 = new System.Windows.Forms.GroupBox( );
			this.label4 = new System.Windows.Forms.Label( );
			this.rtbDVGACalData = new System.Windows.Forms.RichTextBox( );
			this.label3 = new System.Windows.Forms.Label( );
			this.txtDVGAInputPwr = new System.Windows.Forms.TextBox( );
			this.label2 = new System.Windows.Forms.Label( );
			this.bnCalDVGA = new System.Windows.Forms.Button( );
			this.cboDVGAPath = new System.Windows.Forms.ComboBox( );
			this.groupBox3 = new System.Windows.Forms.GroupBox( );
			this.label5 = new System.Windows.Forms.Label( );
			this.rtbIntelliCalData = new System.Windows.Forms.RichTextBox( );
			this.label6 = new System.Windows.Forms.Label( );
			this.txtIntellInputPwr = new System.Windows.Forms.TextBox( );
			this.label7 = new System.Windows.Forms.Label( );
			this.bnCalIntelliceiver = new System.Windows.Forms.Button( );
			this.cboIntelliceiverPath = new System.Windows.Forms.ComboBox( );
			this.groupBox4 = new System.Windows.Forms.GroupBox( );
			this.label12 = new System.Windows.Forms.Label( );
			this.cboLNAGainStep = new System.Windows.Forms.ComboBox( );
			this.label9 = new System.Windows.Forms.Label( );
			this.rtbLNACalData = new System.Windows.Forms.RichTextBox( );
			this.label10 = new System.Windows.Forms.Label( );
			this.txtLNAInputPwr = new System.Windows.Forms.TextBox( );
			this.label11 = new System.Windows.Forms.Label( );
			this.bnCalLNA = new System.Windows.Forms.Button( );
			this.cboLNAPath = new System.Windows.Forms.ComboBox( );
			this.groupBox5 = new System.Windows.Forms.GroupBox( );
			this.label13 = new System.Windows.Forms.Label( );
			this.txtIM2Suppression = new System.Windows.Forms.TextBox( );
			this.label14 = new System.Windows.Forms.Label( );
			this.rtbIM2CalData = new System.Windows.Forms.RichTextBox( );
			this.label16 = new System.Windows.Forms.Label( );
			this.bnCalIM2 = new System.Windows.Forms.Button( );
			this.cboIM2Path = new System.Windows.Forms.ComboBox( );
			this.groupBox6 = new System.Windows.Forms.GroupBox( );
			this.label22 = new System.Windows.Forms.Label( );
			this.bnCommit = new System.Windows.Forms.Button( );
			this.cboCommitBand = new System.Windows.Forms.ComboBox( );
			this.groupBox2.SuspendLayout( );
			this.groupBox1.SuspendLayout( );
			this.groupBox3.SuspendLayout( );
			this.groupBox4.SuspendLayout( );
			this.groupBox5.SuspendLayout( );
			this.groupBox6.SuspendLayout( );
			this.SuspendLayout( );
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add( this.label1 );
			this.groupBox2.Controls.Add( this.bnSetPowerMode );
			this.groupBox2.Controls.Add( this.cboPowerMode );
			this.groupBox2.Location = new System.Drawing.Point( 8, 8 );
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size( 208, 72 );
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Set Power Mode";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point( 112, 18 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 48, 16 );
			this.label1.TabIndex = 2;
			this.label1.Text = "Mode";
			// 
			// bnSetPowerMode
			// 
			this.bnSetPowerMode.Location = new System.Drawing.Point( 8, 40 );
			this.bnSetPowerMode.Name = "bnSetPowerMode";
			this.bnSetPowerMode.Size = new System.Drawing.Size( 110, 20 );
			this.bnSetPowerMode.TabIndex = 1;
			this.bnSetPowerMode.Text = "Set Mode";
			// 
			// cboPowerMode
			// 
			this.cboPowerMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPowerMode.Location = new System.Drawing.Point( 8, 16 );
			this.cboPowerMode.Name = "cboPowerMode";
			this.cboPowerMode.Size = new System.Drawing.Size( 100, 21 );
			this.cboPowerMode.TabIndex = 0;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add( this.label4 );
			this.groupBox1.Controls.Add( this.rtbDVGACalData );
			this.groupBox1.Controls.Add( this.label3 );
			this.groupBox1.Controls.Add( this.txtDVGAInputPwr );
			this.groupBox1.Controls.Add( this.label2 );
			this.groupBox1.Controls.Add( this.bnCalDVGA );
			this.groupBox1.Controls.Add( this.cboDVGAPath );
			this.groupBox1.Location = new System.Drawing.Point( 8, 88 );
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size( 208, 168 );
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Calibrate DVGA";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point( 8, 64 );
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size( 48, 16 );
			this.label4.TabIndex = 6;
			this.label4.Text = "Cal Data";
			// 
			// rtbDVGACalData
			// 
			this.rtbDVGACalData.BackColor = System.Drawing.SystemColors.Control;
			this.rtbDVGACalData.Location = new System.Drawing.Point( 8, 80 );
			this.rtbDVGACalData.Name = "rtbDVGACalData";
			this.rtbDVGACalData.ReadOnly = true;
			this.rtbDVGACalData.Size = new System.Drawing.Size( 192, 48 );
			this.rtbDVGACalData.TabIndex = 2;
			this.rtbDVGACalData.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point( 112, 42 );
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size( 88, 16 );
			this.label3.TabIndex = 5;
			this.label3.Text = "Input Pwr (AGC)";
			// 
			// txtDVGAInputPwr
			// 
			this.txtDVGAInputPwr.Location = new System.Drawing.Point( 8, 40 );
			this.txtDVGAInputPwr.Name = "txtDVGAInputPwr";
			this.txtDVGAInputPwr.TabIndex = 1;
			this.txtDVGAInputPwr.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point( 112, 18 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size( 48, 16 );
			this.label2.TabIndex = 4;
			this.label2.Text = "Path";
			// 
			// bnCalDVGA
			// 
			this.bnCalDVGA.Location = new System.Drawing.Point( 8, 136 );
			this.bnCalDVGA.Name = "bnCalDVGA";
			this.bnCalDVGA.Size = new System.Drawing.Size( 110, 20 );
			this.bnCalDVGA.TabIndex = 3;
			this.bnCalDVGA.Text = "Cal DVGA";
			// 
			// cboDVGAPath
			// 
			this.cboDVGAPath.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDVGAPath.Location = new System.Drawing.Point( 8, 16 );
			this.cboDVGAPath.Name = "cboDVGAPath";
			this.cboDVGAPath.Size = new System.Drawing.Size( 100, 21 );
			this.cboDVGAPath.TabIndex = 0;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add( this.label5 );
			this.groupBox3.Controls.Add( this.rtbIntelliCalData );
			this.groupBox3.Controls.Add( this.label6 );
			this.groupBox3.Controls.Add( this.txtIntellInputPwr );
			this.groupBox3.Controls.Add( this.label7 );
			this.groupBox3.Controls.Add( this.bnCalIntelliceiver );
			this.groupBox3.Controls.Add( this.cboIntelliceiverPath );
			this.groupBox3.Location = new System.Drawing.Point( 8, 264 );
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size( 208, 176 );
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Calibrate Intelliceiver";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point( 8, 64 );
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size( 48, 16 );
			this.label5.TabIndex = 8;
			this.label5.Text = "Cal Data";
			// 
			// rtbIntelliCalData
			// 
			this.rtbIntelliCalData.BackColor = System.Drawing.SystemColors.Control;
			this.rtbIntelliCalData.Location = new System.Drawing.Point( 8, 80 );
			this.rtbIntelliCalData.Name = "rtbIntelliCalData";
			this.rtbIntelliCalData.ReadOnly = true;
			this.rtbIntelliCalData.Size = new System.Drawing.Size( 192, 48 );
			this.rtbIntelliCalData.TabIndex = 3;
			this.rtbIntelliCalData.Text = "";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point( 112, 42 );
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size( 88, 16 );
			this.label6.TabIndex = 6;
			this.label6.Text = "Input Pwr (AGC)";
			// 
			// txtIntellInputPwr
			// 
			this.txtIntellInputPwr.Location = new System.Drawing.Point( 8, 40 );
			this.txtIntellInputPwr.Name = "txtIntellInputPwr";
			this.txtIntellInputPwr.TabIndex = 1;
			this.txtIntellInputPwr.Text = "";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point( 112, 18 );
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size( 48, 16 );
			this.label7.TabIndex = 5;
			this.label7.Text = "Path";
			// 
			// bnCalIntelliceiver
			// 
			this.bnCalIntelliceiver.Location = new System.Drawing.Point( 8, 144 );
			this.bnCalIntelliceiver.Name = "bnCalIntelliceiver";
			this.bnCalIntelliceiver.Size = new System.Drawing.Size( 110, 20 );
			this.bnCalIntelliceiver.TabIndex = 4;
			this.bnCalIntelliceiver.Text = "Cal Intelliceiver";
			// 
			// cboIntelliceiverPath
			// 
			this.cboIntelliceiverPath.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboIntelliceiverPath.Location = new System.Drawing.Point( 8, 16 );
			this.cboIntelliceiverPath.Name = "cboIntelliceiverPath";
			this.cboIntelliceiverPath.Size = new System.Drawing.Size( 100, 21 );
			this.cboIntelliceiverPath.TabIndex = 0;
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add( this.label12 );
			this.groupBox4.Controls.Add( this.cboLNAGainStep );
			this.groupBox4.Controls.Add( this.label9 );
			this.groupBox4.Controls.Add( this.rtbLNACalData );
			this.groupBox4.Controls.Add( this.label10 );
			this.groupBox4.Controls.Add( this.txtLNAInputPwr );
			this.groupBox4.Controls.Add( this.label11 );
			this.groupBox4.Controls.Add( this.bnCalLNA );
			this.groupBox4.Controls.Add( this.cboLNAPath );
			this.groupBox4.Location = new System.Drawing.Point( 224, 8 );
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size( 208, 184 );
			this.groupBox4.TabIndex = 3;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Calibrate LNA";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point( 112, 40 );
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size( 80, 16 );
			this.label12.TabIndex = 6;
			this.label12.Text = "LNA Gain Step";
			// 
			// cboLNAGainStep
			// 
			this.cboLNAGainStep.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboLNAGainStep.Location = new System.Drawing.Point( 8, 40 );
			this.cboLNAGainStep.Name = "cboLNAGainStep";
			this.cboLNAGainStep.Size = new System.Drawing.Size( 100, 21 );
			this.cboLNAGainStep.TabIndex = 1;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point( 8, 88 );
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size( 48, 16 );
			this.label9.TabIndex = 8;
			this.label9.Text = "Cal Data";
			// 
			// rtbLNACalData
			// 
			this.rtbLNACalData.BackColor = System.Drawing.SystemColors.Control;
			this.rtbLNACalData.Location = new System.Drawing.Point( 8, 104 );
			this.rtbLNACalData.Name = "rtbLNACalData";
			this.rtbLNACalData.ReadOnly = true;
			this.rtbLNACalData.Size = new System.Drawing.Size( 192, 48 );
			this.rtbLNACalData.TabIndex = 3;
			this.rtbLNACalData.Text = "";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point( 112, 64 );
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size( 88, 16 );
			this.label10.TabIndex = 7;
			this.label10.Text = "Input Pwr (AGC)";
			// 
			// txtLNAInputPwr
			// 
			this.txtLNAInputPwr.Location = new System.Drawing.Point( 8, 64 );
			this.txtLNAInputPwr.Name = "txtLNAInputPwr";
			this.txtLNAInputPwr.TabIndex = 2;
			this.txtLNAInputPwr.Text = "";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point( 112, 18 );
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size( 48, 16 );
			this.label11.TabIndex = 5;
			this.label11.Text = "Path";
			// 
			// bnCalLNA
			// 
			this.bnCalLNA.Location = new System.Drawing.Point( 8, 156 );
			this.bnCalLNA.Name = "bnCalLNA";
			this.bnCalLNA.Size = new System.Drawing.Size( 110, 20 );
			this.bnCalLNA.TabIndex = 4;
			this.bnCalLNA.Text = "Cal LNA";
			// 
			// cboLNAPath
			// 
			this.cboLNAPath.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboLNAPath.Location = new System.Drawing.Point( 8, 16 );
			this.cboLNAPath.Name = "cboLNAPath";
			this.cboLNAPath.Size = new System.Drawing.Size( 100, 21 );
			this.cboLNAPath.TabIndex = 0;
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add( this.label13 );
			this.groupBox5.Controls.Add( this.txtIM2Suppression );
			this.groupBox5.Controls.Add( this.label14 );
			this.groupBox5.Controls.Add( this.rtbIM2CalData );
			this.groupBox5.Controls.Add( this.label16 );
			this.groupBox5.Controls.Add( this.bnCalIM2 );
			this.groupBox5.Controls.Add( this.cboIM2Path );
			this.groupBox5.Location = new System.Drawing.Point( 224, 200 );
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size( 208, 160 );
			this.groupBox5.TabIndex = 4;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Calibrate IM2";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point( 112, 40 );
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size( 88, 16 );
			this.label13.TabIndex = 5;
			this.label13.Text = "Suppression";
			// 
			// txtIM2Suppression
			// 
			this.txtIM2Suppression.Location = new System.Drawing.Point( 8, 40 );
			this.txtIM2Suppression.Name = "txtIM2Suppression";
			this.txtIM2Suppression.ReadOnly = true;
			this.txtIM2Suppression.TabIndex = 1;
			this.txtIM2Suppression.Text = "";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point( 8, 64 );
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size( 48, 16 );
			this.label14.TabIndex = 6;
			this.label14.Text = "Cal Data";
			// 
			// rtbIM2CalData
			// 
			this.rtbIM2CalData.BackColor = System.Drawing.SystemColors.Control;
			this.rtbIM2CalData.Location = new System.Drawing.Point( 8, 80 );
			this.rtbIM2CalData.Name = "rtbIM2CalData";
			this.rtbIM2CalData.ReadOnly = true;
			this.rtbIM2CalData.Size = new System.Drawing.Size( 192, 48 );
			this.rtbIM2CalData.TabIndex = 2;
			this.rtbIM2CalData.Text = "";
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point( 112, 16 );
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size( 48, 16 );
			this.label16.TabIndex = 4;
			this.label16.Text = "Path";
			// 
			// bnCalIM2
			// 
			this.bnCalIM2.Location = new System.Drawing.Point( 8, 132 );
			this.bnCalIM2.Name = "bnCalIM2";
			this.bnCalIM2.Size = new System.Drawing.Size( 110, 20 );
			this.bnCalIM2.TabIndex = 3;
			this.bnCalIM2.Text = "Cal IM2";
			// 
			// cboIM2Path
			// 
			this.cboIM2Path.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboIM2Path.Location = new System.Drawing.Point( 8, 16 );
			this.cboIM2Path.Name = "cboIM2Path";
			this.cboIM2Path.Size = new System.Drawing.Size( 100, 21 );
			this.cboIM2Path.TabIndex = 0;
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add( this.label22 );
			this.groupBox6.Controls.Add( this.bnCommit );
			this.groupBox6.Controls.Add( this.cboCommitBand );
			this.groupBox6.Location = new System.Drawing.Point( 224, 368 );
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size( 208, 72 );
			this.groupBox6.TabIndex = 5;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Commit Cal to NV";
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point( 112, 16 );
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size( 48, 16 );
			this.label22.TabIndex = 3;
			this.label22.Text = "Band";
			// 
			// bnCommit
			// 
			this.bnCommit.Location = new System.Drawing.Point( 8, 40 );
			this.bnCommit.Name = "bnCommit";
			this.bnCommit.Size = new System.Drawing.Size( 110, 20 );
			this.bnCommit.TabIndex = 2;
			this.bnCommit.Text = "Commit to NV";
			// 
			// cboCommitBand
			// 
			this.cboCommitBand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCommitBand.Location = new System.Drawing.Point( 8, 16 );
			this.cboCommitBand.Name = "cboCommitBand";
			this.cboCommitBand.Size = new System.Drawing.Size( 100, 21 );
			this.cboCommitBand.TabIndex = 0;
			// 
			// pageIntelliceiver
			// 
			this.Controls.Add( this.groupBox1 );
			this.Controls.Add( this.groupBox2 );
			this.Controls.Add( this.groupBox3 );
			this.Controls.Add( this.groupBox4 );
			this.Controls.Add( this.groupBox5 );
			this.Controls.Add( this.groupBox6 );
			this.Name = "pageIntelliceiver";
			this.Size = new System.Drawing.Size( 440, 448 );
			this.groupBox2.ResumeLayout( false );
			this.groupBox1.ResumeLayout( false );
			this.groupBox3.ResumeLayout( false );
			this.groupBox4.ResumeLayout( false );
			this.groupBox5.ResumeLayout( false );
			this.groupBox6.ResumeLayout( false );
			this.ResumeLayout( false );
		}

		#endregion

		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button bnSetPowerMode;
		private System.Windows.Forms.ComboBox cboPowerMode;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Button bnCalDVGA;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.RichTextBox rtbDVGACalData;
		private System.Windows.Forms.TextBox txtDVGAInputPwr;
		private System.Windows.Forms.ComboBox cboDVGAPath;
		private System.Windows.Forms.RichTextBox rtbIntelliCalData;
		private System.Windows.Forms.TextBox txtIntellInputPwr;
		private System.Windows.Forms.Button bnCalIntelliceiver;
		private System.Windows.Forms.ComboBox cboIntelliceiverPath;
		private System.Windows.Forms.ComboBox cboLNAGainStep;
		private System.Windows.Forms.RichTextBox rtbLNACalData;
		private System.Windows.Forms.TextBox txtLNAInputPwr;
		private System.Windows.Forms.Button bnCalLNA;
		private System.Windows.Forms.ComboBox cboLNAPath;
		private System.Windows.Forms.TextBox txtIM2Suppression;
		private System.Windows.Forms.Button bnCalIM2;
		private System.Windows.Forms.ComboBox cboIM2Path;
		private System.Windows.Forms.Button bnCommit;
		private System.Windows.Forms.ComboBox cboCommitBand;
		private System.Windows.Forms.RichTextBox rtbIM2CalData;
		private System.ComponentModel.IContainer components;
	}
}
