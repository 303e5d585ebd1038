namespace SELSATRO.CYNENIA.BT
{
    partial class EnhancedVoiceSettings
    {
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txRxCodingVsTextBox = new System.Windows.Forms.TextBox();
            this.txRxCodingVsRadioButton = new System.Windows.Forms.RadioButton();
            this.txRxCodingMSbcRadioButton = new System.Windows.Forms.RadioButton();
            this.txRxCodingLinearPcmRadioButton = new System.Windows.Forms.RadioButton();
            this.txRxCodingTransparentDataRadioButton = new System.Windows.Forms.RadioButton();
            this.txRxCodingALawRadioButton = new System.Windows.Forms.RadioButton();
            this.txRxCodingULawRadioButton = new System.Windows.Forms.RadioButton();
            this.txRxCodingCVSDRadioButton = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.pcmSamplePayloadTextBox = new System.Windows.Forms.TextBox();
            this.codedDataSize16bitRadioButton = new System.Windows.Forms.RadioButton();
            this.codedDataSize8bitRadioButton = new System.Windows.Forms.RadioButton();
            this.inputDataUnsignedRadioButton = new System.Windows.Forms.RadioButton();
            this.inputDataSignMagnitudeRadioButton = new System.Windows.Forms.RadioButton();
            this.inputData2complRadioButton = new System.Windows.Forms.RadioButton();
            this.inputData1complRadioButton = new System.Windows.Forms.RadioButton();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.IOCodingVsTextBox = new System.Windows.Forms.TextBox();
            this.IOCodingVsRadioButton = new System.Windows.Forms.RadioButton();
            this.IOCodingMSbcRadioButton = new System.Windows.Forms.RadioButton();
            this.IOCodingLinearPcmRadioButton = new System.Windows.Forms.RadioButton();
            this.IOCodingTransparentDataRadioButton = new System.Windows.Forms.RadioButton();
            this.IOCodingALawRadioButton = new System.Windows.Forms.RadioButton();
            this.IOCodingULawRadioButton = new System.Windows.Forms.RadioButton();
            this.IOCodingCVSDRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txRxCodingVsTextBox);
            this.groupBox1.Controls.Add(this.txRxCodingVsRadioButton);
            this.groupBox1.Controls.Add(this.txRxCodingMSbcRadioButton);
            this.groupBox1.Controls.Add(this.txRxCodingLinearPcmRadioButton);
            this.groupBox1.Controls.Add(this.txRxCodingTransparentDataRadioButton);
            this.groupBox1.Controls.Add(this.txRxCodingALawRadioButton);
            this.groupBox1.Controls.Add(this.txRxCodingULawRadioButton);
            this.groupBox1.Controls.Add(this.txRxCodingCVSDRadioButton);
            this.groupBox1.Location = new System.Drawing.Point(13, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(335, 109);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Transmit / Receive Coding Format";
            // 
            // txRxCodingVsTextBox
            // 
            this.txRxCodingVsTextBox.Location = new System.Drawing.Point(188, 76);
            this.txRxCodingVsTextBox.Name = "txRxCodingVsTextBox";
            this.txRxCodingVsTextBox.Size = new System.Drawing.Size(82, 20);
            this.txRxCodingVsTextBox.TabIndex = 7;
            this.txRxCodingVsTextBox.Text = "0A000000";
            // 
            // txRxCodingVsRadioButton
            // 
            this.txRxCodingVsRadioButton.Location = new System.Drawing.Point(6, 76);
            this.txRxCodingVsRadioButton.Name = "txRxCodingVsRadioButton";
            this.txRxCodingVsRadioButton.Size = new System.Drawing.Size(191, 17);
            this.txRxCodingVsRadioButton.TabIndex = 0;
            this.txRxCodingVsRadioButton.TabStop = true;
            this.txRxCodingVsRadioButton.Text = "Vendor Specific: Codec Mode ID";
            this.txRxCodingVsRadioButton.UseVisualStyleBackColor = true;
            this.txRxCodingVsRadioButton.CheckedChanged += new System.EventHandler(this.updateTxRxCodingFormatTextBox);
            // 
            // txRxCodingMSbcRadioButton
            // 
            this.txRxCodingMSbcRadioButton.AutoSize = true;
            this.txRxCodingMSbcRadioButton.Location = new System.Drawing.Point(259, 45);
            this.txRxCodingMSbcRadioButton.Name = "txRxCodingMSbcRadioButton";
            this.txRxCodingMSbcRadioButton.Size = new System.Drawing.Size(54, 17);
            this.txRxCodingMSbcRadioButton.TabIndex = 5;
            this.txRxCodingMSbcRadioButton.TabStop = true;
            this.txRxCodingMSbcRadioButton.Text = "mSBC";
            this.txRxCodingMSbcRadioButton.UseVisualStyleBackColor = true;
            this.txRxCodingMSbcRadioButton.CheckedChanged += new System.EventHandler(this.updateTxRxCodingFormatTextBox);
            // 
            // txRxCodingLinearPcmRadioButton
            // 
            this.txRxCodingLinearPcmRadioButton.AutoSize = true;
            this.txRxCodingLinearPcmRadioButton.Location = new System.Drawing.Point(133, 45);
            this.txRxCodingLinearPcmRadioButton.Name = "txRxCodingLinearPcmRadioButton";
            this.txRxCodingLinearPcmRadioButton.Size = new System.Drawing.Size(80, 17);
            this.txRxCodingLinearPcmRadioButton.TabIndex = 4;
            this.txRxCodingLinearPcmRadioButton.TabStop = true;
            this.txRxCodingLinearPcmRadioButton.Text = "Linear PCM";
            this.txRxCodingLinearPcmRadioButton.UseVisualStyleBackColor = true;
            this.txRxCodingLinearPcmRadioButton.CheckedChanged += new System.EventHandler(this.updateTxRxCodingFormatTextBox);
            // 
            // txRxCodingTransparentDataRadioButton
            // 
            this.txRxCodingTransparentDataRadioButton.AutoSize = true;
            this.txRxCodingTransparentDataRadioButton.Location = new System.Drawing.Point(7, 45);
            this.txRxCodingTransparentDataRadioButton.Name = "txRxCodingTransparentDataRadioButton";
            this.txRxCodingTransparentDataRadioButton.Size = new System.Drawing.Size(82, 17);
            this.txRxCodingTransparentDataRadioButton.TabIndex = 3;
            this.txRxCodingTransparentDataRadioButton.Text = "Transparent";
            this.txRxCodingTransparentDataRadioButton.UseVisualStyleBackColor = true;
            this.txRxCodingTransparentDataRadioButton.CheckedChanged += new System.EventHandler(this.updateTxRxCodingFormatTextBox);
            // 
            // txRxCodingALawRadioButton
            // 
            this.txRxCodingALawRadioButton.AutoSize = true;
            this.txRxCodingALawRadioButton.Location = new System.Drawing.Point(135, 19);
            this.txRxCodingALawRadioButton.Name = "txRxCodingALawRadioButton";
            this.txRxCodingALawRadioButton.Size = new System.Drawing.Size(51, 17);
            this.txRxCodingALawRadioButton.TabIndex = 2;
            this.txRxCodingALawRadioButton.Text = "A-law";
            this.txRxCodingALawRadioButton.UseVisualStyleBackColor = true;
            this.txRxCodingALawRadioButton.CheckedChanged += new System.EventHandler(this.updateTxRxCodingFormatTextBox);
            // 
            // txRxCodingULawRadioButton
            // 
            this.txRxCodingULawRadioButton.AutoSize = true;
            this.txRxCodingULawRadioButton.Checked = true;
            this.txRxCodingULawRadioButton.Location = new System.Drawing.Point(7, 19);
            this.txRxCodingULawRadioButton.Name = "txRxCodingULawRadioButton";
            this.txRxCodingULawRadioButton.Size = new System.Drawing.Size(50, 17);
            this.txRxCodingULawRadioButton.TabIndex = 1;
            this.txRxCodingULawRadioButton.TabStop = true;
            this.txRxCodingULawRadioButton.Text = "u-law";
            this.txRxCodingULawRadioButton.UseVisualStyleBackColor = true;
            this.txRxCodingULawRadioButton.CheckedChanged += new System.EventHandler(this.updateTxRxCodingFormatTextBox);
            // 
            // txRxCodingCVSDRadioButton
            // 
            this.txRxCodingCVSDRadioButton.AutoSize = true;
            this.txRxCodingCVSDRadioButton.Location = new System.Drawing.Point(259, 19);
            this.txRxCodingCVSDRadioButton.Name = "txRxCodingCVSDRadioButton";
            this.txRxCodingCVSDRadioButton.Size = new System.Drawing.Size(54, 17);
            this.txRxCodingCVSDRadioButton.TabIndex = 0;
            this.txRxCodingCVSDRadioButton.Text = "CVSD";
            this.txRxCodingCVSDRadioButton.UseVisualStyleBackColor = true;
            this.txRxCodingCVSDRadioButton.CheckedChanged += new System.EventHandler(this.updateTxRxCodingFormatTextBox);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(67, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "# Bit Positions";
            // 
            // pcmSamplePayloadTextBox
            // 
            this.pcmSamplePayloadTextBox.Location = new System.Drawing.Point(7, 25);
            this.pcmSamplePayloadTextBox.Name = "pcmSamplePayloadTextBox";
            this.pcmSamplePayloadTextBox.Size = new System.Drawing.Size(54, 20);
            this.pcmSamplePayloadTextBox.TabIndex = 0;
            this.pcmSamplePayloadTextBox.Text = "3";
            // 
            // codedDataSize16bitRadioButton
            // 
            this.codedDataSize16bitRadioButton.AutoSize = true;
            this.codedDataSize16bitRadioButton.Location = new System.Drawing.Point(57, 24);
            this.codedDataSize16bitRadioButton.Name = "codedDataSize16bitRadioButton";
            this.codedDataSize16bitRadioButton.Size = new System.Drawing.Size(51, 17);
            this.codedDataSize16bitRadioButton.TabIndex = 1;
            this.codedDataSize16bitRadioButton.Text = "16 bit";
            this.codedDataSize16bitRadioButton.UseVisualStyleBackColor = true;
            // 
            // codedDataSize8bitRadioButton
            // 
            this.codedDataSize8bitRadioButton.AutoSize = true;
            this.codedDataSize8bitRadioButton.Checked = true;
            this.codedDataSize8bitRadioButton.Location = new System.Drawing.Point(6, 24);
            this.codedDataSize8bitRadioButton.Name = "codedDataSize8bitRadioButton";
            this.codedDataSize8bitRadioButton.Size = new System.Drawing.Size(45, 17);
            this.codedDataSize8bitRadioButton.TabIndex = 0;
            this.codedDataSize8bitRadioButton.TabStop = true;
            this.codedDataSize8bitRadioButton.Text = "8 bit";
            this.codedDataSize8bitRadioButton.UseVisualStyleBackColor = true;
            // 
            // inputDataUnsignedRadioButton
            // 
            this.inputDataUnsignedRadioButton.AutoSize = true;
            this.inputDataUnsignedRadioButton.Location = new System.Drawing.Point(259, 19);
            this.inputDataUnsignedRadioButton.Name = "inputDataUnsignedRadioButton";
            this.inputDataUnsignedRadioButton.Size = new System.Drawing.Size(70, 17);
            this.inputDataUnsignedRadioButton.TabIndex = 4;
            this.inputDataUnsignedRadioButton.Text = "Unsigned";
            this.inputDataUnsignedRadioButton.UseVisualStyleBackColor = true;
            // 
            // inputDataSignMagnitudeRadioButton
            // 
            this.inputDataSignMagnitudeRadioButton.AutoSize = true;
            this.inputDataSignMagnitudeRadioButton.Location = new System.Drawing.Point(154, 19);
            this.inputDataSignMagnitudeRadioButton.Name = "inputDataSignMagnitudeRadioButton";
            this.inputDataSignMagnitudeRadioButton.Size = new System.Drawing.Size(99, 17);
            this.inputDataSignMagnitudeRadioButton.TabIndex = 4;
            this.inputDataSignMagnitudeRadioButton.Text = "Sign-Magnitude";
            this.inputDataSignMagnitudeRadioButton.UseVisualStyleBackColor = true;
            // 
            // inputData2complRadioButton
            // 
            this.inputData2complRadioButton.AutoSize = true;
            this.inputData2complRadioButton.Checked = true;
            this.inputData2complRadioButton.Location = new System.Drawing.Point(79, 19);
            this.inputData2complRadioButton.Name = "inputData2complRadioButton";
            this.inputData2complRadioButton.Size = new System.Drawing.Size(69, 17);
            this.inputData2complRadioButton.TabIndex = 4;
            this.inputData2complRadioButton.TabStop = true;
            this.inputData2complRadioButton.Text = "2\'s compl";
            this.inputData2complRadioButton.UseVisualStyleBackColor = true;
            // 
            // inputData1complRadioButton
            // 
            this.inputData1complRadioButton.AutoSize = true;
            this.inputData1complRadioButton.Location = new System.Drawing.Point(6, 19);
            this.inputData1complRadioButton.Name = "inputData1complRadioButton";
            this.inputData1complRadioButton.Size = new System.Drawing.Size(69, 17);
            this.inputData1complRadioButton.TabIndex = 4;
            this.inputData1complRadioButton.Text = "1\'s compl";
            this.inputData1complRadioButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(75, 359);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 7;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(198, 359);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 8;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.pcmSamplePayloadTextBox);
            this.groupBox2.Location = new System.Drawing.Point(13, 128);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(213, 58);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "PCM Sample Payload MSB Position";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.codedDataSize16bitRadioButton);
            this.groupBox3.Controls.Add(this.codedDataSize8bitRadioButton);
            this.groupBox3.Location = new System.Drawing.Point(232, 128);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(116, 58);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Coded Data Size";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.inputDataUnsignedRadioButton);
            this.groupBox4.Controls.Add(this.inputDataSignMagnitudeRadioButton);
            this.groupBox4.Controls.Add(this.inputData2complRadioButton);
            this.groupBox4.Controls.Add(this.inputData1complRadioButton);
            this.groupBox4.Location = new System.Drawing.Point(13, 192);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(335, 46);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "PCM Data Format";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.IOCodingVsTextBox);
            this.groupBox6.Controls.Add(this.IOCodingVsRadioButton);
            this.groupBox6.Controls.Add(this.IOCodingMSbcRadioButton);
            this.groupBox6.Controls.Add(this.IOCodingLinearPcmRadioButton);
            this.groupBox6.Controls.Add(this.IOCodingTransparentDataRadioButton);
            this.groupBox6.Controls.Add(this.IOCodingALawRadioButton);
            this.groupBox6.Controls.Add(this.IOCodingULawRadioButton);
            this.groupBox6.Controls.Add(this.IOCodingCVSDRadioButton);
            this.groupBox6.Location = new System.Drawing.Point(13, 244);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(335, 109);
            this.groupBox6.TabIndex = 8;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Input / Output Coding Format";
            // 
            // IOCodingVsTextBox
            // 
            this.IOCodingVsTextBox.Location = new System.Drawing.Point(188, 76);
            this.IOCodingVsTextBox.Name = "IOCodingVsTextBox";
            this.IOCodingVsTextBox.Size = new System.Drawing.Size(82, 20);
            this.IOCodingVsTextBox.TabIndex = 7;
            this.IOCodingVsTextBox.Text = "0A000000";
            // 
            // IOCodingVsRadioButton
            // 
            this.IOCodingVsRadioButton.Location = new System.Drawing.Point(6, 76);
            this.IOCodingVsRadioButton.Name = "IOCodingVsRadioButton";
            this.IOCodingVsRadioButton.Size = new System.Drawing.Size(191, 17);
            this.IOCodingVsRadioButton.TabIndex = 0;
            this.IOCodingVsRadioButton.TabStop = true;
            this.IOCodingVsRadioButton.Text = "Vendor Specific: Codec Mode ID";
            this.IOCodingVsRadioButton.UseVisualStyleBackColor = true;
            this.IOCodingVsRadioButton.CheckedChanged += new System.EventHandler(this.updateIOCodingFormatTextBox);
            // 
            // IOCodingMSbcRadioButton
            // 
            this.IOCodingMSbcRadioButton.AutoSize = true;
            this.IOCodingMSbcRadioButton.Location = new System.Drawing.Point(259, 45);
            this.IOCodingMSbcRadioButton.Name = "IOCodingMSbcRadioButton";
            this.IOCodingMSbcRadioButton.Size = new System.Drawing.Size(54, 17);
            this.IOCodingMSbcRadioButton.TabIndex = 5;
            this.IOCodingMSbcRadioButton.TabStop = true;
            this.IOCodingMSbcRadioButton.Text = "mSBC";
            this.IOCodingMSbcRadioButton.UseVisualStyleBackColor = true;
            this.IOCodingMSbcRadioButton.CheckedChanged += new System.EventHandler(this.updateIOCodingFormatTextBox);
            // 
            // IOCodingLinearPcmRadioButton
            // 
            this.IOCodingLinearPcmRadioButton.AutoSize = true;
            this.IOCodingLinearPcmRadioButton.Location = new System.Drawing.Point(133, 45);
            this.IOCodingLinearPcmRadioButton.Name = "IOCodingLinearPcmRadioButton";
            this.IOCodingLinearPcmRadioButton.Size = new System.Drawing.Size(80, 17);
            this.IOCodingLinearPcmRadioButton.TabIndex = 4;
            this.IOCodingLinearPcmRadioButton.TabStop = true;
            this.IOCodingLinearPcmRadioButton.Text = "Linear PCM";
            this.IOCodingLinearPcmRadioButton.UseVisualStyleBackColor = true;
            this.IOCodingLinearPcmRadioButton.CheckedChanged += new System.EventHandler(this.updateIOCodingFormatTextBox);
            // 
            // IOCodingTransparentDataRadioButton
            // 
            this.IOCodingTransparentDataRadioButton.AutoSize = true;
            this.IOCodingTransparentDataRadioButton.Location = new System.Drawing.Point(7, 45);
            this.IOCodingTransparentDataRadioButton.Name = "IOCodingTransparentDataRadioButton";
            this.IOCodingTransparentDataRadioButton.Size = new System.Drawing.Size(82, 17);
            this.IOCodingTransparentDataRadioButton.TabIndex = 3;
            this.IOCodingTransparentDataRadioButton.Text = "Transparent";
            this.IOCodingTransparentDataRadioButton.UseVisualStyleBackColor = true;
            this.IOCodingTransparentDataRadioButton.CheckedChanged += new System.EventHandler(this.updateIOCodingFormatTextBox);
            // 
            // IOCodingALawRadioButton
            // 
            this.IOCodingALawRadioButton.AutoSize = true;
            this.IOCodingALawRadioButton.Location = new System.Drawing.Point(135, 19);
            this.IOCodingALawRadioButton.Name = "IOCodingALawRadioButton";
            this.IOCodingALawRadioButton.Size = new System.Drawing.Size(51, 17);
            this.IOCodingALawRadioButton.TabIndex = 2;
            this.IOCodingALawRadioButton.Text = "A-law";
            this.IOCodingALawRadioButton.UseVisualStyleBackColor = true;
            this.IOCodingALawRadioButton.CheckedChanged += new System.EventHandler(this.updateIOCodingFormatTextBox);
            // 
            // IOCodingULawRadioButton
            // 
            this.IOCodingULawRadioButton.AutoSize = true;
            this.IOCodingULawRadioButton.Checked = true;
            this.IOCodingULawRadioButton.Location = new System.Drawing.Point(7, 19);
            this.IOCodingULawRadioButton.Name = "IOCodingULawRadioButton";
            this.IOCodingULawRadioButton.Size = new System.Drawing.Size(50, 17);
            this.IOCodingULawRadioButton.TabIndex = 1;
            this.IOCodingULawRadioButton.TabStop = true;
            this.IOCodingULawRadioButton.Text = "u-law";
            this.IOCodingULawRadioButton.UseVisualStyleBackColor = true;
            this.IOCodingULawRadioButton.CheckedChanged += new System.EventHandler(this.updateIOCodingFormatTextBox);
            // 
            // IOCodingCVSDRadioButton
            // 
            this.IOCodingCVSDRadioButton.AutoSize = true;
            this.IOCodingCVSDRadioButton.Location = new System.Drawing.Point(259, 19);
            this.IOCodingCVSDRadioButton.Name = "IOCodingCVSDRadioButton";
            this.IOCodingCVSDRadioButton.Size = new System.Drawing.Size(54, 17);
            this.IOCodingCVSDRadioButton.TabIndex = 0;
            this.IOCodingCVSDRadioButton.Text = "CVSD";
            this.IOCodingCVSDRadioButton.UseVisualStyleBackColor = true;
            this.IOCodingCVSDRadioButton.CheckedChanged += new System.EventHandler(this.updateIOCodingFormatTextBox);
            // 
            // EnhancedVoiceSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 394);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "EnhancedVoiceSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Enhanced Voice Settings";
            this.Load += new System.EventHandler(this.EnhancedVoiceSettings_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.ResumeLayout(false);

		}
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton txRxCodingTransparentDataRadioButton;
		private System.Windows.Forms.RadioButton txRxCodingALawRadioButton;
		private System.Windows.Forms.RadioButton txRxCodingULawRadioButton;
		private System.Windows.Forms.RadioButton txRxCodingCVSDRadioButton;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox pcmSamplePayloadTextBox;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.RadioButton codedDataSize16bitRadioButton;
		private System.Windows.Forms.RadioButton codedDataSize8bitRadioButton;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.RadioButton inputDataUnsignedRadioButton;
		private System.Windows.Forms.RadioButton inputDataSignMagnitudeRadioButton;
		private System.Windows.Forms.RadioButton inputData2complRadioButton;
		private System.Windows.Forms.RadioButton inputData1complRadioButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.RadioButton txRxCodingLinearPcmRadioButton;
        private System.Windows.Forms.RadioButton txRxCodingMSbcRadioButton;
        private System.Windows.Forms.TextBox txRxCodingVsTextBox;
        private System.Windows.Forms.RadioButton txRxCodingVsRadioButton;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.TextBox IOCodingVsTextBox;
        private System.Windows.Forms.RadioButton IOCodingVsRadioButton;
        private System.Windows.Forms.RadioButton IOCodingMSbcRadioButton;
        private System.Windows.Forms.RadioButton IOCodingLinearPcmRadioButton;
        private System.Windows.Forms.RadioButton IOCodingTransparentDataRadioButton;
        private System.Windows.Forms.RadioButton IOCodingALawRadioButton;
        private System.Windows.Forms.RadioButton IOCodingULawRadioButton;
        private System.Windows.Forms.RadioButton IOCodingCVSDRadioButton;
    }
}
