namespace SELSATRO.CYNENIA.BT
{
    partial class ISOChooseUserDataOption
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ISOChooseUserDataOption));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.timestampEnableCheckBox = new System.Windows.Forms.CheckBox();
            this.sduMaxLengthTextBox = new System.Windows.Forms.TextBox();
            this.sduSequenceNumberingCheckBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkReceiveDataIntegrityCheckBox = new System.Windows.Forms.CheckBox();
            this.sequentialDataPatternCheckBox = new System.Windows.Forms.CheckBox();
            this.dataPatternTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.continuousDataCheckBox = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.numberofSduPacketsTextBox = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.startDelayTextBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.packetDelayTextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.isoParametersUserControl = new SELSATRO.CYNENIA.BT.ISOParametersUserControl();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.timestampEnableCheckBox);
            this.groupBox1.Controls.Add(this.sduMaxLengthTextBox);
            this.groupBox1.Controls.Add(this.sduSequenceNumberingCheckBox);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(13, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(425, 88);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Data Options";
            // 
            // timestampEnableCheckBox
            // 
            this.timestampEnableCheckBox.AutoSize = true;
            this.timestampEnableCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.timestampEnableCheckBox.Location = new System.Drawing.Point(254, 48);
            this.timestampEnableCheckBox.Name = "timestampEnableCheckBox";
            this.timestampEnableCheckBox.Size = new System.Drawing.Size(140, 17);
            this.timestampEnableCheckBox.TabIndex = 0;
            this.timestampEnableCheckBox.Text = "Include Timestamp Field";
            this.timestampEnableCheckBox.UseVisualStyleBackColor = true;
            // 
            // sduMaxLengthTextBox
            // 
            this.sduMaxLengthTextBox.Location = new System.Drawing.Point(140, 17);
            this.sduMaxLengthTextBox.MaxLength = 4;
            this.sduMaxLengthTextBox.Name = "sduMaxLengthTextBox";
            this.sduMaxLengthTextBox.Size = new System.Drawing.Size(82, 20);
            this.sduMaxLengthTextBox.TabIndex = 5;
            this.sduMaxLengthTextBox.Text = "0040";
            // 
            // sduSequenceNumberingCheckBox
            // 
            this.sduSequenceNumberingCheckBox.AutoSize = true;
            this.sduSequenceNumberingCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.sduSequenceNumberingCheckBox.Checked = true;
            this.sduSequenceNumberingCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.sduSequenceNumberingCheckBox.Location = new System.Drawing.Point(6, 48);
            this.sduSequenceNumberingCheckBox.Name = "sduSequenceNumberingCheckBox";
            this.sduSequenceNumberingCheckBox.Size = new System.Drawing.Size(152, 17);
            this.sduSequenceNumberingCheckBox.TabIndex = 4;
            this.sduSequenceNumberingCheckBox.Text = "Packet Sequence Number";
            this.sduSequenceNumberingCheckBox.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(117, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "SDU Max Length (Hex)";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkReceiveDataIntegrityCheckBox);
            this.groupBox2.Controls.Add(this.sequentialDataPatternCheckBox);
            this.groupBox2.Controls.Add(this.dataPatternTextBox);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Location = new System.Drawing.Point(13, 107);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(425, 68);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Data Pattern";
            // 
            // checkReceiveDataIntegrityCheckBox
            // 
            this.checkReceiveDataIntegrityCheckBox.AutoSize = true;
            this.checkReceiveDataIntegrityCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkReceiveDataIntegrityCheckBox.Checked = true;
            this.checkReceiveDataIntegrityCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkReceiveDataIntegrityCheckBox.Location = new System.Drawing.Point(238, 42);
            this.checkReceiveDataIntegrityCheckBox.Name = "checkReceiveDataIntegrityCheckBox";
            this.checkReceiveDataIntegrityCheckBox.Size = new System.Drawing.Size(166, 17);
            this.checkReceiveDataIntegrityCheckBox.TabIndex = 9;
            this.checkReceiveDataIntegrityCheckBox.Text = "Check Receive Data Integrity";
            this.checkReceiveDataIntegrityCheckBox.UseVisualStyleBackColor = true;
            // 
            // sequentialDataPatternCheckBox
            // 
            this.sequentialDataPatternCheckBox.AutoSize = true;
            this.sequentialDataPatternCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.sequentialDataPatternCheckBox.Checked = true;
            this.sequentialDataPatternCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.sequentialDataPatternCheckBox.Location = new System.Drawing.Point(265, 19);
            this.sequentialDataPatternCheckBox.Name = "sequentialDataPatternCheckBox";
            this.sequentialDataPatternCheckBox.Size = new System.Drawing.Size(139, 17);
            this.sequentialDataPatternCheckBox.TabIndex = 8;
            this.sequentialDataPatternCheckBox.Text = "Sequential Data Pattern";
            this.sequentialDataPatternCheckBox.UseVisualStyleBackColor = true;
            this.sequentialDataPatternCheckBox.CheckedChanged += new System.EventHandler(this.sequentialDataPatternCheckBox_CheckedChanged);
            // 
            // dataPatternTextBox
            // 
            this.dataPatternTextBox.Location = new System.Drawing.Point(107, 22);
            this.dataPatternTextBox.MaxLength = 2;
            this.dataPatternTextBox.Name = "dataPatternTextBox";
            this.dataPatternTextBox.ReadOnly = true;
            this.dataPatternTextBox.Size = new System.Drawing.Size(82, 20);
            this.dataPatternTextBox.TabIndex = 8;
            this.dataPatternTextBox.Text = "55";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(95, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Data Pattern (Hex)";
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(76, 524);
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
            this.cancelButton.Location = new System.Drawing.Point(261, 524);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 8;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // continuousDataCheckBox
            // 
            this.continuousDataCheckBox.AutoSize = true;
            this.continuousDataCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.continuousDataCheckBox.Checked = true;
            this.continuousDataCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.continuousDataCheckBox.Location = new System.Drawing.Point(6, 19);
            this.continuousDataCheckBox.Name = "continuousDataCheckBox";
            this.continuousDataCheckBox.Size = new System.Drawing.Size(105, 17);
            this.continuousDataCheckBox.TabIndex = 9;
            this.continuousDataCheckBox.Text = "Continuous Data";
            this.continuousDataCheckBox.UseVisualStyleBackColor = true;
            this.continuousDataCheckBox.CheckedChanged += new System.EventHandler(this.continuousDataCheckBox_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 50);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(122, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "# of SDU Packets (Hex)";
            // 
            // numberofSduPacketsTextBox
            // 
            this.numberofSduPacketsTextBox.Enabled = false;
            this.numberofSduPacketsTextBox.Location = new System.Drawing.Point(144, 47);
            this.numberofSduPacketsTextBox.MaxLength = 32267;
            this.numberofSduPacketsTextBox.Name = "numberofSduPacketsTextBox";
            this.numberofSduPacketsTextBox.Size = new System.Drawing.Size(68, 20);
            this.numberofSduPacketsTextBox.TabIndex = 11;
            this.numberofSduPacketsTextBox.Text = "0";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.startDelayTextBox);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.packetDelayTextBox);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.numberofSduPacketsTextBox);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.continuousDataCheckBox);
            this.groupBox3.Location = new System.Drawing.Point(13, 181);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(425, 83);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Transmit (Delay values in decimal)";
            this.groupBox3.Visible = false;
            // 
            // startDelayTextBox
            // 
            this.startDelayTextBox.Location = new System.Drawing.Point(329, 47);
            this.startDelayTextBox.MaxLength = 2;
            this.startDelayTextBox.Name = "startDelayTextBox";
            this.startDelayTextBox.Size = new System.Drawing.Size(82, 20);
            this.startDelayTextBox.TabIndex = 15;
            this.startDelayTextBox.Text = "00";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(218, 50);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(85, 13);
            this.label7.TabIndex = 14;
            this.label7.Text = "Start Delay (sec)";
            // 
            // packetDelayTextBox
            // 
            this.packetDelayTextBox.Location = new System.Drawing.Point(329, 17);
            this.packetDelayTextBox.MaxLength = 4;
            this.packetDelayTextBox.Name = "packetDelayTextBox";
            this.packetDelayTextBox.Size = new System.Drawing.Size(82, 20);
            this.packetDelayTextBox.TabIndex = 13;
            this.packetDelayTextBox.Text = "0000";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(218, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(105, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "Packet Delay (msec)";
            // 
            // isoParametersUserControl
            // 
            this.isoParametersUserControl.CodecCfg = ((System.Collections.Generic.List<uint>)(resources.GetObject("isoParametersUserControl.CodecCfg")));
            this.isoParametersUserControl.CodecCfgLength = ((uint)(0u));
            this.isoParametersUserControl.CodecId = ((uint)(0u));
            this.isoParametersUserControl.ControllerDelay = ((uint)(0u));
            this.isoParametersUserControl.DataPathDirection = ((uint)(0u));
            this.isoParametersUserControl.DataPathId = ((uint)(0u));
            this.isoParametersUserControl.Location = new System.Drawing.Point(12, 334);
            this.isoParametersUserControl.Name = "isoParametersUserControl";
            this.isoParametersUserControl.Size = new System.Drawing.Size(235, 159);
            this.isoParametersUserControl.TabIndex = 10;
            // 
            // ISOChooseUserDataOption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 559);
            this.Controls.Add(this.isoParametersUserControl);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ISOChooseUserDataOption";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ISO User Data Option";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChooseUserDataOption_FormClosing);
            this.Load += new System.EventHandler(this.ChooseUserDataOption_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox sduMaxLengthTextBox;
        private System.Windows.Forms.CheckBox sduSequenceNumberingCheckBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox checkReceiveDataIntegrityCheckBox;
        private System.Windows.Forms.CheckBox sequentialDataPatternCheckBox;
        private System.Windows.Forms.TextBox dataPatternTextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.CheckBox timestampEnableCheckBox;
        private System.Windows.Forms.CheckBox continuousDataCheckBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox numberofSduPacketsTextBox;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox startDelayTextBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox packetDelayTextBox;
        private System.Windows.Forms.Label label6;
        private ISOParametersUserControl isoParametersUserControl;
    }
}
