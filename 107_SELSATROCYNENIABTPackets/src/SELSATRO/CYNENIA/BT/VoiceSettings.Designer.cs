namespace SELSATRO.CYNENIA.BT
{
    partial class VoiceSettings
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.airCodingTransparentDataRadioButton = new System.Windows.Forms.RadioButton();
            this.airCodingALawRadioButton = new System.Windows.Forms.RadioButton();
            this.airCodingULawRadioButton = new System.Windows.Forms.RadioButton();
            this.airCodingCVSDRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.linearPCMBitTextBox = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.sampleSize16bitRadioButton = new System.Windows.Forms.RadioButton();
            this.sampleSize8bitRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.inputDataUnsignedRadioButton = new System.Windows.Forms.RadioButton();
            this.inputDataSignMagnitudeRadioButton = new System.Windows.Forms.RadioButton();
            this.inputData2complRadioButton = new System.Windows.Forms.RadioButton();
            this.inputData1complRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.inputCodingULawRadioButton = new System.Windows.Forms.RadioButton();
            this.inputCodingCVSDRadioButton = new System.Windows.Forms.RadioButton();
            this.inputCodingALawRadioButton = new System.Windows.Forms.RadioButton();
            this.inputCodingLinearRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.audioSourceHCIRadioButton = new System.Windows.Forms.RadioButton();
            this.audioSourceCodecRadioButton = new System.Windows.Forms.RadioButton();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.airCodingTransparentDataRadioButton);
            this.groupBox1.Controls.Add(this.airCodingALawRadioButton);
            this.groupBox1.Controls.Add(this.airCodingULawRadioButton);
            this.groupBox1.Controls.Add(this.airCodingCVSDRadioButton);
            this.groupBox1.Location = new System.Drawing.Point(13, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(335, 50);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Air Coding";
            // 
            // airCodingTransparentDataRadioButton
            // 
            this.airCodingTransparentDataRadioButton.AutoSize = true;
            this.airCodingTransparentDataRadioButton.Location = new System.Drawing.Point(221, 19);
            this.airCodingTransparentDataRadioButton.Name = "airCodingTransparentDataRadioButton";
            this.airCodingTransparentDataRadioButton.Size = new System.Drawing.Size(108, 17);
            this.airCodingTransparentDataRadioButton.TabIndex = 3;
            this.airCodingTransparentDataRadioButton.Text = "Transparent Data";
            this.airCodingTransparentDataRadioButton.UseVisualStyleBackColor = true;
            // 
            // airCodingALawRadioButton
            // 
            this.airCodingALawRadioButton.AutoSize = true;
            this.airCodingALawRadioButton.Location = new System.Drawing.Point(153, 19);
            this.airCodingALawRadioButton.Name = "airCodingALawRadioButton";
            this.airCodingALawRadioButton.Size = new System.Drawing.Size(51, 17);
            this.airCodingALawRadioButton.TabIndex = 2;
            this.airCodingALawRadioButton.Text = "A-law";
            this.airCodingALawRadioButton.UseVisualStyleBackColor = true;
            // 
            // airCodingULawRadioButton
            // 
            this.airCodingULawRadioButton.AutoSize = true;
            this.airCodingULawRadioButton.Location = new System.Drawing.Point(83, 19);
            this.airCodingULawRadioButton.Name = "airCodingULawRadioButton";
            this.airCodingULawRadioButton.Size = new System.Drawing.Size(50, 17);
            this.airCodingULawRadioButton.TabIndex = 1;
            this.airCodingULawRadioButton.Text = "u-law";
            this.airCodingULawRadioButton.UseVisualStyleBackColor = true;
            // 
            // airCodingCVSDRadioButton
            // 
            this.airCodingCVSDRadioButton.AutoSize = true;
            this.airCodingCVSDRadioButton.Checked = true;
            this.airCodingCVSDRadioButton.Location = new System.Drawing.Point(7, 19);
            this.airCodingCVSDRadioButton.Name = "airCodingCVSDRadioButton";
            this.airCodingCVSDRadioButton.Size = new System.Drawing.Size(54, 17);
            this.airCodingCVSDRadioButton.TabIndex = 0;
            this.airCodingCVSDRadioButton.TabStop = true;
            this.airCodingCVSDRadioButton.Text = "CVSD";
            this.airCodingCVSDRadioButton.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.linearPCMBitTextBox);
            this.groupBox2.Location = new System.Drawing.Point(13, 74);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(153, 58);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Linear PCM Bit Position";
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
            // linearPCMBitTextBox
            // 
            this.linearPCMBitTextBox.Location = new System.Drawing.Point(7, 25);
            this.linearPCMBitTextBox.Name = "linearPCMBitTextBox";
            this.linearPCMBitTextBox.Size = new System.Drawing.Size(54, 20);
            this.linearPCMBitTextBox.TabIndex = 0;
            this.linearPCMBitTextBox.Text = "3";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.sampleSize16bitRadioButton);
            this.groupBox3.Controls.Add(this.sampleSize8bitRadioButton);
            this.groupBox3.Location = new System.Drawing.Point(172, 74);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(176, 58);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Sample Size";
            // 
            // sampleSize16bitRadioButton
            // 
            this.sampleSize16bitRadioButton.AutoSize = true;
            this.sampleSize16bitRadioButton.Location = new System.Drawing.Point(101, 24);
            this.sampleSize16bitRadioButton.Name = "sampleSize16bitRadioButton";
            this.sampleSize16bitRadioButton.Size = new System.Drawing.Size(51, 17);
            this.sampleSize16bitRadioButton.TabIndex = 1;
            this.sampleSize16bitRadioButton.Text = "16 bit";
            this.sampleSize16bitRadioButton.UseVisualStyleBackColor = true;
            // 
            // sampleSize8bitRadioButton
            // 
            this.sampleSize8bitRadioButton.AutoSize = true;
            this.sampleSize8bitRadioButton.Checked = true;
            this.sampleSize8bitRadioButton.Location = new System.Drawing.Point(16, 24);
            this.sampleSize8bitRadioButton.Name = "sampleSize8bitRadioButton";
            this.sampleSize8bitRadioButton.Size = new System.Drawing.Size(45, 17);
            this.sampleSize8bitRadioButton.TabIndex = 0;
            this.sampleSize8bitRadioButton.TabStop = true;
            this.sampleSize8bitRadioButton.Text = "8 bit";
            this.sampleSize8bitRadioButton.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.inputDataUnsignedRadioButton);
            this.groupBox4.Controls.Add(this.inputDataSignMagnitudeRadioButton);
            this.groupBox4.Controls.Add(this.inputData2complRadioButton);
            this.groupBox4.Controls.Add(this.inputData1complRadioButton);
            this.groupBox4.Location = new System.Drawing.Point(13, 138);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(335, 46);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Input Data";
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
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.inputCodingULawRadioButton);
            this.groupBox5.Controls.Add(this.inputCodingCVSDRadioButton);
            this.groupBox5.Controls.Add(this.inputCodingALawRadioButton);
            this.groupBox5.Controls.Add(this.inputCodingLinearRadioButton);
            this.groupBox5.Location = new System.Drawing.Point(13, 190);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(335, 48);
            this.groupBox5.TabIndex = 5;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Input Coding";
            // 
            // inputCodingULawRadioButton
            // 
            this.inputCodingULawRadioButton.AutoSize = true;
            this.inputCodingULawRadioButton.Location = new System.Drawing.Point(91, 19);
            this.inputCodingULawRadioButton.Name = "inputCodingULawRadioButton";
            this.inputCodingULawRadioButton.Size = new System.Drawing.Size(50, 17);
            this.inputCodingULawRadioButton.TabIndex = 4;
            this.inputCodingULawRadioButton.Text = "u-law";
            this.inputCodingULawRadioButton.UseVisualStyleBackColor = true;
            // 
            // inputCodingCVSDRadioButton
            // 
            this.inputCodingCVSDRadioButton.AutoSize = true;
            this.inputCodingCVSDRadioButton.Location = new System.Drawing.Point(241, 19);
            this.inputCodingCVSDRadioButton.Name = "inputCodingCVSDRadioButton";
            this.inputCodingCVSDRadioButton.Size = new System.Drawing.Size(54, 17);
            this.inputCodingCVSDRadioButton.TabIndex = 4;
            this.inputCodingCVSDRadioButton.TabStop = true;
            this.inputCodingCVSDRadioButton.Text = "CVSD";
            this.inputCodingCVSDRadioButton.UseVisualStyleBackColor = true;
            // 
            // inputCodingALawRadioButton
            // 
            this.inputCodingALawRadioButton.AutoSize = true;
            this.inputCodingALawRadioButton.Location = new System.Drawing.Point(164, 19);
            this.inputCodingALawRadioButton.Name = "inputCodingALawRadioButton";
            this.inputCodingALawRadioButton.Size = new System.Drawing.Size(51, 17);
            this.inputCodingALawRadioButton.TabIndex = 4;
            this.inputCodingALawRadioButton.TabStop = true;
            this.inputCodingALawRadioButton.Text = "A-law";
            this.inputCodingALawRadioButton.UseVisualStyleBackColor = true;
            // 
            // inputCodingLinearRadioButton
            // 
            this.inputCodingLinearRadioButton.AutoSize = true;
            this.inputCodingLinearRadioButton.Location = new System.Drawing.Point(21, 19);
            this.inputCodingLinearRadioButton.Name = "inputCodingLinearRadioButton";
            this.inputCodingLinearRadioButton.Size = new System.Drawing.Size(54, 17);
            this.inputCodingLinearRadioButton.TabIndex = 4;
            this.inputCodingLinearRadioButton.TabStop = true;
            this.inputCodingLinearRadioButton.Text = "Linear";
            this.inputCodingLinearRadioButton.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.audioSourceHCIRadioButton);
            this.groupBox6.Controls.Add(this.audioSourceCodecRadioButton);
            this.groupBox6.Location = new System.Drawing.Point(13, 244);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(335, 48);
            this.groupBox6.TabIndex = 6;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Audio Source";
            // 
            // audioSourceHCIRadioButton
            // 
            this.audioSourceHCIRadioButton.AutoSize = true;
            this.audioSourceHCIRadioButton.Location = new System.Drawing.Point(185, 19);
            this.audioSourceHCIRadioButton.Name = "audioSourceHCIRadioButton";
            this.audioSourceHCIRadioButton.Size = new System.Drawing.Size(43, 17);
            this.audioSourceHCIRadioButton.TabIndex = 4;
            this.audioSourceHCIRadioButton.Text = "HCI";
            this.audioSourceHCIRadioButton.UseVisualStyleBackColor = true;
            // 
            // audioSourceCodecRadioButton
            // 
            this.audioSourceCodecRadioButton.AutoSize = true;
            this.audioSourceCodecRadioButton.Checked = true;
            this.audioSourceCodecRadioButton.Location = new System.Drawing.Point(59, 19);
            this.audioSourceCodecRadioButton.Name = "audioSourceCodecRadioButton";
            this.audioSourceCodecRadioButton.Size = new System.Drawing.Size(56, 17);
            this.audioSourceCodecRadioButton.TabIndex = 4;
            this.audioSourceCodecRadioButton.TabStop = true;
            this.audioSourceCodecRadioButton.Text = "Codec";
            this.audioSourceCodecRadioButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(75, 311);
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
            this.cancelButton.Location = new System.Drawing.Point(198, 311);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 8;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // VoiceSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 346);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "VoiceSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Voice Settings";
            this.Load += new System.EventHandler(this.VoiceSettings_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton airCodingTransparentDataRadioButton;
        private System.Windows.Forms.RadioButton airCodingALawRadioButton;
        private System.Windows.Forms.RadioButton airCodingULawRadioButton;
        private System.Windows.Forms.RadioButton airCodingCVSDRadioButton;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox linearPCMBitTextBox;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton sampleSize16bitRadioButton;
        private System.Windows.Forms.RadioButton sampleSize8bitRadioButton;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton inputDataUnsignedRadioButton;
        private System.Windows.Forms.RadioButton inputDataSignMagnitudeRadioButton;
        private System.Windows.Forms.RadioButton inputData2complRadioButton;
        private System.Windows.Forms.RadioButton inputData1complRadioButton;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.RadioButton inputCodingCVSDRadioButton;
        private System.Windows.Forms.RadioButton inputCodingALawRadioButton;
        private System.Windows.Forms.RadioButton inputCodingLinearRadioButton;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.RadioButton audioSourceHCIRadioButton;
        private System.Windows.Forms.RadioButton audioSourceCodecRadioButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.RadioButton inputCodingULawRadioButton;
    }
}
