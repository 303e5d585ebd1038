namespace SELSATRO.CYNENIA.BT
{
    partial class ESCOUserControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.resetButton = new System.Windows.Forms.Button();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.dontCareRadioButton = new System.Windows.Forms.RadioButton();
            this.optimizeQualityRadioButton = new System.Windows.Forms.RadioButton();
            this.optimizePowerRadioButton = new System.Windows.Forms.RadioButton();
            this.noRetransRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.editButton = new System.Windows.Forms.Button();
            this.voiceSettingsTextBox = new System.Windows.Forms.TextBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.receiveTextBox = new System.Windows.Forms.TextBox();
            this.transmitTextBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.esco3EV5CheckBox = new System.Windows.Forms.CheckBox();
            this.esco3EV3CheckBox = new System.Windows.Forms.CheckBox();
            this.esco2EV5CheckBox = new System.Windows.Forms.CheckBox();
            this.esco2EV3CheckBox = new System.Windows.Forms.CheckBox();
            this.escoEV5CheckBox = new System.Windows.Forms.CheckBox();
            this.escoEV4CheckBox = new System.Windows.Forms.CheckBox();
            this.escoEV3CheckBox = new System.Windows.Forms.CheckBox();
            this.escoHV3CheckBox = new System.Windows.Forms.CheckBox();
            this.escoHV2CheckBox = new System.Windows.Forms.CheckBox();
            this.escoHV1CheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.slotRadioButton = new System.Windows.Forms.RadioButton();
            this.msRadioButton = new System.Windows.Forms.RadioButton();
            this.maxLatencyTextBox = new System.Windows.Forms.TextBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.groupBox13.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // resetButton
            // 
            this.resetButton.Location = new System.Drawing.Point(3, 249);
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new System.Drawing.Size(98, 23);
            this.resetButton.TabIndex = 5;
            this.resetButton.Text = "Reset Settings";
            this.resetButton.UseVisualStyleBackColor = true;
            this.resetButton.Click += new System.EventHandler(this.resetButton_Click);
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.dontCareRadioButton);
            this.groupBox13.Controls.Add(this.optimizeQualityRadioButton);
            this.groupBox13.Controls.Add(this.optimizePowerRadioButton);
            this.groupBox13.Controls.Add(this.noRetransRadioButton);
            this.groupBox13.Location = new System.Drawing.Point(3, 105);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(293, 66);
            this.groupBox13.TabIndex = 3;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "Retransmission Effort";
            // 
            // dontCareRadioButton
            // 
            this.dontCareRadioButton.AutoSize = true;
            this.dontCareRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.dontCareRadioButton.Location = new System.Drawing.Point(164, 42);
            this.dontCareRadioButton.Name = "dontCareRadioButton";
            this.dontCareRadioButton.Size = new System.Drawing.Size(73, 17);
            this.dontCareRadioButton.TabIndex = 3;
            this.dontCareRadioButton.Text = "Dont Care";
            this.dontCareRadioButton.UseVisualStyleBackColor = true;
            // 
            // optimizeQualityRadioButton
            // 
            this.optimizeQualityRadioButton.AutoSize = true;
            this.optimizeQualityRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.optimizeQualityRadioButton.Location = new System.Drawing.Point(23, 42);
            this.optimizeQualityRadioButton.Name = "optimizeQualityRadioButton";
            this.optimizeQualityRadioButton.Size = new System.Drawing.Size(100, 17);
            this.optimizeQualityRadioButton.TabIndex = 2;
            this.optimizeQualityRadioButton.Text = "Optimize Quality";
            this.optimizeQualityRadioButton.UseVisualStyleBackColor = true;
            // 
            // optimizePowerRadioButton
            // 
            this.optimizePowerRadioButton.AutoSize = true;
            this.optimizePowerRadioButton.Checked = true;
            this.optimizePowerRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.optimizePowerRadioButton.Location = new System.Drawing.Point(164, 19);
            this.optimizePowerRadioButton.Name = "optimizePowerRadioButton";
            this.optimizePowerRadioButton.Size = new System.Drawing.Size(98, 17);
            this.optimizePowerRadioButton.TabIndex = 1;
            this.optimizePowerRadioButton.TabStop = true;
            this.optimizePowerRadioButton.Text = "Optimize Power";
            this.optimizePowerRadioButton.UseVisualStyleBackColor = true;
            // 
            // noRetransRadioButton
            // 
            this.noRetransRadioButton.AutoSize = true;
            this.noRetransRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.noRetransRadioButton.Location = new System.Drawing.Point(23, 19);
            this.noRetransRadioButton.Name = "noRetransRadioButton";
            this.noRetransRadioButton.Size = new System.Drawing.Size(79, 17);
            this.noRetransRadioButton.TabIndex = 0;
            this.noRetransRadioButton.Text = "No Retrans";
            this.noRetransRadioButton.UseVisualStyleBackColor = true;
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.editButton);
            this.groupBox12.Controls.Add(this.voiceSettingsTextBox);
            this.groupBox12.Location = new System.Drawing.Point(151, 57);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(145, 42);
            this.groupBox12.TabIndex = 2;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "Voice Settings (Hex)";
            // 
            // editButton
            // 
            this.editButton.Location = new System.Drawing.Point(70, 15);
            this.editButton.Name = "editButton";
            this.editButton.Size = new System.Drawing.Size(61, 20);
            this.editButton.TabIndex = 4;
            this.editButton.Text = "Edit";
            this.editButton.UseVisualStyleBackColor = true;
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // voiceSettingsTextBox
            // 
            this.voiceSettingsTextBox.Location = new System.Drawing.Point(6, 16);
            this.voiceSettingsTextBox.Name = "voiceSettingsTextBox";
            this.voiceSettingsTextBox.Size = new System.Drawing.Size(58, 20);
            this.voiceSettingsTextBox.TabIndex = 3;
            this.voiceSettingsTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.receiveTextBox);
            this.groupBox9.Controls.Add(this.transmitTextBox);
            this.groupBox9.Controls.Add(this.label8);
            this.groupBox9.Controls.Add(this.label7);
            this.groupBox9.Location = new System.Drawing.Point(3, 3);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(293, 48);
            this.groupBox9.TabIndex = 0;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Bandwidth in Bytes/Second (decimal values)";
            // 
            // receiveTextBox
            // 
            this.receiveTextBox.Location = new System.Drawing.Point(194, 21);
            this.receiveTextBox.Name = "receiveTextBox";
            this.receiveTextBox.Size = new System.Drawing.Size(90, 20);
            this.receiveTextBox.TabIndex = 3;
            // 
            // transmitTextBox
            // 
            this.transmitTextBox.Location = new System.Drawing.Point(55, 21);
            this.transmitTextBox.Name = "transmitTextBox";
            this.transmitTextBox.Size = new System.Drawing.Size(82, 20);
            this.transmitTextBox.TabIndex = 2;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(143, 24);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(47, 13);
            this.label8.TabIndex = 1;
            this.label8.Text = "Receive";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(4, 24);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(47, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Transmit";
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.esco3EV5CheckBox);
            this.groupBox11.Controls.Add(this.esco3EV3CheckBox);
            this.groupBox11.Controls.Add(this.esco2EV5CheckBox);
            this.groupBox11.Controls.Add(this.esco2EV3CheckBox);
            this.groupBox11.Controls.Add(this.escoEV5CheckBox);
            this.groupBox11.Controls.Add(this.escoEV4CheckBox);
            this.groupBox11.Controls.Add(this.escoEV3CheckBox);
            this.groupBox11.Controls.Add(this.escoHV3CheckBox);
            this.groupBox11.Controls.Add(this.escoHV2CheckBox);
            this.groupBox11.Controls.Add(this.escoHV1CheckBox);
            this.groupBox11.Location = new System.Drawing.Point(3, 177);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(293, 66);
            this.groupBox11.TabIndex = 4;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Packet Type";
            // 
            // esco3EV5CheckBox
            // 
            this.esco3EV5CheckBox.AutoSize = true;
            this.esco3EV5CheckBox.Checked = true;
            this.esco3EV5CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.esco3EV5CheckBox.Location = new System.Drawing.Point(238, 42);
            this.esco3EV5CheckBox.Name = "esco3EV5CheckBox";
            this.esco3EV5CheckBox.Size = new System.Drawing.Size(55, 17);
            this.esco3EV5CheckBox.TabIndex = 9;
            this.esco3EV5CheckBox.Text = "3-EV5";
            this.esco3EV5CheckBox.UseVisualStyleBackColor = true;
            // 
            // esco3EV3CheckBox
            // 
            this.esco3EV3CheckBox.AutoSize = true;
            this.esco3EV3CheckBox.Checked = true;
            this.esco3EV3CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.esco3EV3CheckBox.Location = new System.Drawing.Point(116, 42);
            this.esco3EV3CheckBox.Name = "esco3EV3CheckBox";
            this.esco3EV3CheckBox.Size = new System.Drawing.Size(55, 17);
            this.esco3EV3CheckBox.TabIndex = 7;
            this.esco3EV3CheckBox.Text = "3-EV3";
            this.esco3EV3CheckBox.UseVisualStyleBackColor = true;
            // 
            // esco2EV5CheckBox
            // 
            this.esco2EV5CheckBox.AutoSize = true;
            this.esco2EV5CheckBox.Checked = true;
            this.esco2EV5CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.esco2EV5CheckBox.Location = new System.Drawing.Point(177, 42);
            this.esco2EV5CheckBox.Name = "esco2EV5CheckBox";
            this.esco2EV5CheckBox.Size = new System.Drawing.Size(55, 17);
            this.esco2EV5CheckBox.TabIndex = 8;
            this.esco2EV5CheckBox.Text = "2-EV5";
            this.esco2EV5CheckBox.UseVisualStyleBackColor = true;
            // 
            // esco2EV3CheckBox
            // 
            this.esco2EV3CheckBox.AutoSize = true;
            this.esco2EV3CheckBox.Checked = true;
            this.esco2EV3CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.esco2EV3CheckBox.Location = new System.Drawing.Point(55, 42);
            this.esco2EV3CheckBox.Name = "esco2EV3CheckBox";
            this.esco2EV3CheckBox.Size = new System.Drawing.Size(55, 17);
            this.esco2EV3CheckBox.TabIndex = 6;
            this.esco2EV3CheckBox.Text = "2-EV3";
            this.esco2EV3CheckBox.UseVisualStyleBackColor = true;
            // 
            // escoEV5CheckBox
            // 
            this.escoEV5CheckBox.AutoSize = true;
            this.escoEV5CheckBox.Checked = true;
            this.escoEV5CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.escoEV5CheckBox.Location = new System.Drawing.Point(5, 42);
            this.escoEV5CheckBox.Name = "escoEV5CheckBox";
            this.escoEV5CheckBox.Size = new System.Drawing.Size(46, 17);
            this.escoEV5CheckBox.TabIndex = 5;
            this.escoEV5CheckBox.Text = "EV5";
            this.escoEV5CheckBox.UseVisualStyleBackColor = true;
            // 
            // escoEV4CheckBox
            // 
            this.escoEV4CheckBox.AutoSize = true;
            this.escoEV4CheckBox.Checked = true;
            this.escoEV4CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.escoEV4CheckBox.Location = new System.Drawing.Point(238, 19);
            this.escoEV4CheckBox.Name = "escoEV4CheckBox";
            this.escoEV4CheckBox.Size = new System.Drawing.Size(46, 17);
            this.escoEV4CheckBox.TabIndex = 4;
            this.escoEV4CheckBox.Text = "EV4";
            this.escoEV4CheckBox.UseVisualStyleBackColor = true;
            // 
            // escoEV3CheckBox
            // 
            this.escoEV3CheckBox.AutoSize = true;
            this.escoEV3CheckBox.Checked = true;
            this.escoEV3CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.escoEV3CheckBox.Location = new System.Drawing.Point(177, 19);
            this.escoEV3CheckBox.Name = "escoEV3CheckBox";
            this.escoEV3CheckBox.Size = new System.Drawing.Size(46, 17);
            this.escoEV3CheckBox.TabIndex = 3;
            this.escoEV3CheckBox.Text = "EV3";
            this.escoEV3CheckBox.UseVisualStyleBackColor = true;
            // 
            // escoHV3CheckBox
            // 
            this.escoHV3CheckBox.AutoSize = true;
            this.escoHV3CheckBox.Checked = true;
            this.escoHV3CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.escoHV3CheckBox.Location = new System.Drawing.Point(116, 19);
            this.escoHV3CheckBox.Name = "escoHV3CheckBox";
            this.escoHV3CheckBox.Size = new System.Drawing.Size(47, 17);
            this.escoHV3CheckBox.TabIndex = 2;
            this.escoHV3CheckBox.Text = "HV3";
            this.escoHV3CheckBox.UseVisualStyleBackColor = true;
            // 
            // escoHV2CheckBox
            // 
            this.escoHV2CheckBox.AutoSize = true;
            this.escoHV2CheckBox.Checked = true;
            this.escoHV2CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.escoHV2CheckBox.Location = new System.Drawing.Point(55, 19);
            this.escoHV2CheckBox.Name = "escoHV2CheckBox";
            this.escoHV2CheckBox.Size = new System.Drawing.Size(47, 17);
            this.escoHV2CheckBox.TabIndex = 1;
            this.escoHV2CheckBox.Text = "HV2";
            this.escoHV2CheckBox.UseVisualStyleBackColor = true;
            // 
            // escoHV1CheckBox
            // 
            this.escoHV1CheckBox.AutoSize = true;
            this.escoHV1CheckBox.Checked = true;
            this.escoHV1CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.escoHV1CheckBox.Location = new System.Drawing.Point(5, 19);
            this.escoHV1CheckBox.Name = "escoHV1CheckBox";
            this.escoHV1CheckBox.Size = new System.Drawing.Size(47, 17);
            this.escoHV1CheckBox.TabIndex = 0;
            this.escoHV1CheckBox.Text = "HV1";
            this.escoHV1CheckBox.UseVisualStyleBackColor = true;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.slotRadioButton);
            this.groupBox10.Controls.Add(this.msRadioButton);
            this.groupBox10.Controls.Add(this.maxLatencyTextBox);
            this.groupBox10.Location = new System.Drawing.Point(3, 57);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(142, 42);
            this.groupBox10.TabIndex = 1;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Max Latency (decimal)";
            // 
            // slotRadioButton
            // 
            this.slotRadioButton.AutoSize = true;
            this.slotRadioButton.Location = new System.Drawing.Point(91, 16);
            this.slotRadioButton.Name = "slotRadioButton";
            this.slotRadioButton.Size = new System.Drawing.Size(46, 17);
            this.slotRadioButton.TabIndex = 2;
            this.slotRadioButton.Text = "slots";
            this.slotRadioButton.UseVisualStyleBackColor = true;
            this.slotRadioButton.CheckedChanged += new System.EventHandler(this.slotRadioButton_CheckedChanged);
            // 
            // msRadioButton
            // 
            this.msRadioButton.AutoSize = true;
            this.msRadioButton.Checked = true;
            this.msRadioButton.Location = new System.Drawing.Point(47, 16);
            this.msRadioButton.Name = "msRadioButton";
            this.msRadioButton.Size = new System.Drawing.Size(38, 17);
            this.msRadioButton.TabIndex = 1;
            this.msRadioButton.TabStop = true;
            this.msRadioButton.Text = "ms";
            this.msRadioButton.UseVisualStyleBackColor = true;
            this.msRadioButton.CheckedChanged += new System.EventHandler(this.msRadioButton_CheckedChanged);
            // 
            // maxLatencyTextBox
            // 
            this.maxLatencyTextBox.Location = new System.Drawing.Point(6, 16);
            this.maxLatencyTextBox.Name = "maxLatencyTextBox";
            this.maxLatencyTextBox.Size = new System.Drawing.Size(34, 20);
            this.maxLatencyTextBox.TabIndex = 0;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.groupBox9);
            this.flowLayoutPanel1.Controls.Add(this.groupBox10);
            this.flowLayoutPanel1.Controls.Add(this.groupBox12);
            this.flowLayoutPanel1.Controls.Add(this.groupBox13);
            this.flowLayoutPanel1.Controls.Add(this.groupBox11);
            this.flowLayoutPanel1.Controls.Add(this.resetButton);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(300, 320);
            this.flowLayoutPanel1.TabIndex = 8;
            // 
            // ESCOUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "ESCOUserControl";
            this.Size = new System.Drawing.Size(300, 320);
            this.Load += new System.EventHandler(this.ESCOUserControl_Load);
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button resetButton;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.RadioButton dontCareRadioButton;
        private System.Windows.Forms.RadioButton optimizeQualityRadioButton;
        private System.Windows.Forms.RadioButton optimizePowerRadioButton;
        private System.Windows.Forms.RadioButton noRetransRadioButton;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.Button editButton;
        private System.Windows.Forms.TextBox voiceSettingsTextBox;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.TextBox receiveTextBox;
        private System.Windows.Forms.TextBox transmitTextBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.CheckBox esco3EV5CheckBox;
        private System.Windows.Forms.CheckBox esco3EV3CheckBox;
        private System.Windows.Forms.CheckBox esco2EV5CheckBox;
        private System.Windows.Forms.CheckBox esco2EV3CheckBox;
        private System.Windows.Forms.CheckBox escoEV5CheckBox;
        private System.Windows.Forms.CheckBox escoEV4CheckBox;
        private System.Windows.Forms.CheckBox escoEV3CheckBox;
        private System.Windows.Forms.CheckBox escoHV3CheckBox;
        private System.Windows.Forms.CheckBox escoHV2CheckBox;
        private System.Windows.Forms.CheckBox escoHV1CheckBox;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.RadioButton slotRadioButton;
        private System.Windows.Forms.RadioButton msRadioButton;
        private System.Windows.Forms.TextBox maxLatencyTextBox;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    }
}
