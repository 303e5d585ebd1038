namespace SELSATRO.CYNENIA.BT
{
    partial class ChooseUserDataOption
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

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.maxACLLengthTextBox = new System.Windows.Forms.TextBox();
            this.channelIDTextBox = new System.Windows.Forms.TextBox();
            this.l2CAPMaxLengthTextBox = new System.Windows.Forms.TextBox();
            this.l2CAPSequenceNumberingCheckBox = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cycleL2CAPSizeCheckBox = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkReceiveDataIntegrityCheckBox = new System.Windows.Forms.CheckBox();
            this.sequentialDataPatternCheckBox = new System.Windows.Forms.CheckBox();
            this.dataPatternTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.startDelayTextBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.packetDelayTextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.numberofL2CAPPacketsTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.continuousDataCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.receiveDelayTextBox = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.transmitDelayTextBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.dataTextBox = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.addressTextBox = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.debugWriteCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.lowRadioButton = new System.Windows.Forms.RadioButton();
            this.highRadioButton = new System.Windows.Forms.RadioButton();
            this.debugToggleCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.bothRadioButton = new System.Windows.Forms.RadioButton();
            this.nonFlushRadioButton = new System.Windows.Forms.RadioButton();
            this.flushRadioButton = new System.Windows.Forms.RadioButton();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.maxACLLengthTextBox);
            this.groupBox1.Controls.Add(this.channelIDTextBox);
            this.groupBox1.Controls.Add(this.l2CAPMaxLengthTextBox);
            this.groupBox1.Controls.Add(this.l2CAPSequenceNumberingCheckBox);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cycleL2CAPSizeCheckBox);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(13, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(425, 88);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Data Options";
            // 
            // maxACLLengthTextBox
            // 
            this.maxACLLengthTextBox.Location = new System.Drawing.Point(140, 46);
            this.maxACLLengthTextBox.MaxLength = 4;
            this.maxACLLengthTextBox.Name = "maxACLLengthTextBox";
            this.maxACLLengthTextBox.Size = new System.Drawing.Size(82, 20);
            this.maxACLLengthTextBox.TabIndex = 7;
            this.maxACLLengthTextBox.Text = "0404";
            // 
            // channelIDTextBox
            // 
            this.channelIDTextBox.Location = new System.Drawing.Point(322, 17);
            this.channelIDTextBox.MaxLength = 4;
            this.channelIDTextBox.Name = "channelIDTextBox";
            this.channelIDTextBox.Size = new System.Drawing.Size(82, 20);
            this.channelIDTextBox.TabIndex = 6;
            this.channelIDTextBox.Text = "0040";
            // 
            // l2CAPMaxLengthTextBox
            // 
            this.l2CAPMaxLengthTextBox.Location = new System.Drawing.Point(140, 17);
            this.l2CAPMaxLengthTextBox.MaxLength = 4;
            this.l2CAPMaxLengthTextBox.Name = "l2CAPMaxLengthTextBox";
            this.l2CAPMaxLengthTextBox.Size = new System.Drawing.Size(82, 20);
            this.l2CAPMaxLengthTextBox.TabIndex = 5;
            this.l2CAPMaxLengthTextBox.Text = "FFFF";
            // 
            // l2CAPSequenceNumberingCheckBox
            // 
            this.l2CAPSequenceNumberingCheckBox.AutoSize = true;
            this.l2CAPSequenceNumberingCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.l2CAPSequenceNumberingCheckBox.Checked = true;
            this.l2CAPSequenceNumberingCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.l2CAPSequenceNumberingCheckBox.Location = new System.Drawing.Point(239, 65);
            this.l2CAPSequenceNumberingCheckBox.Name = "l2CAPSequenceNumberingCheckBox";
            this.l2CAPSequenceNumberingCheckBox.Size = new System.Drawing.Size(165, 17);
            this.l2CAPSequenceNumberingCheckBox.TabIndex = 4;
            this.l2CAPSequenceNumberingCheckBox.Text = "L2CAP Sequence Numbering";
            this.l2CAPSequenceNumberingCheckBox.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 49);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(114, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Max ACL Length (Hex)";
            // 
            // cycleL2CAPSizeCheckBox
            // 
            this.cycleL2CAPSizeCheckBox.AutoSize = true;
            this.cycleL2CAPSizeCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cycleL2CAPSizeCheckBox.Location = new System.Drawing.Point(293, 42);
            this.cycleL2CAPSizeCheckBox.Name = "cycleL2CAPSizeCheckBox";
            this.cycleL2CAPSizeCheckBox.Size = new System.Drawing.Size(111, 17);
            this.cycleL2CAPSizeCheckBox.TabIndex = 2;
            this.cycleL2CAPSizeCheckBox.Text = "Cycle L2CAP Size";
            this.cycleL2CAPSizeCheckBox.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(228, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Channel ID (Hex)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(127, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "L2CAP Max Length (Hex)";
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
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.startDelayTextBox);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.packetDelayTextBox);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.numberofL2CAPPacketsTextBox);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.continuousDataCheckBox);
            this.groupBox3.Location = new System.Drawing.Point(13, 181);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(425, 83);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Transmit (Delay values in decimal)";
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
            // numberofL2CAPPacketsTextBox
            // 
            this.numberofL2CAPPacketsTextBox.Enabled = false;
            this.numberofL2CAPPacketsTextBox.Location = new System.Drawing.Point(144, 47);
            this.numberofL2CAPPacketsTextBox.MaxLength = 32267;
            this.numberofL2CAPPacketsTextBox.Name = "numberofL2CAPPacketsTextBox";
            this.numberofL2CAPPacketsTextBox.Size = new System.Drawing.Size(68, 20);
            this.numberofL2CAPPacketsTextBox.TabIndex = 11;
            this.numberofL2CAPPacketsTextBox.Text = "0";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 50);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(132, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "# of L2CAP Packets (Hex)";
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
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.receiveDelayTextBox);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.transmitDelayTextBox);
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Location = new System.Drawing.Point(13, 270);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(425, 42);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Stall Delays (Delay values in decimal)";
            // 
            // receiveDelayTextBox
            // 
            this.receiveDelayTextBox.Location = new System.Drawing.Point(324, 13);
            this.receiveDelayTextBox.MaxLength = 2;
            this.receiveDelayTextBox.Name = "receiveDelayTextBox";
            this.receiveDelayTextBox.Size = new System.Drawing.Size(82, 20);
            this.receiveDelayTextBox.TabIndex = 19;
            this.receiveDelayTextBox.Text = "15";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(213, 16);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(103, 13);
            this.label9.TabIndex = 18;
            this.label9.Text = "Receive Delay (sec)";
            // 
            // transmitDelayTextBox
            // 
            this.transmitDelayTextBox.Location = new System.Drawing.Point(118, 13);
            this.transmitDelayTextBox.MaxLength = 2;
            this.transmitDelayTextBox.Name = "transmitDelayTextBox";
            this.transmitDelayTextBox.Size = new System.Drawing.Size(82, 20);
            this.transmitDelayTextBox.TabIndex = 17;
            this.transmitDelayTextBox.Text = "30";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(7, 16);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(103, 13);
            this.label8.TabIndex = 16;
            this.label8.Text = "Transmit Delay (sec)";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.dataTextBox);
            this.groupBox5.Controls.Add(this.label11);
            this.groupBox5.Controls.Add(this.addressTextBox);
            this.groupBox5.Controls.Add(this.label10);
            this.groupBox5.Controls.Add(this.debugWriteCheckBox);
            this.groupBox5.Location = new System.Drawing.Point(13, 318);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(425, 45);
            this.groupBox5.TabIndex = 4;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Debug Write to Location on Error";
            this.groupBox5.Visible = false;
            // 
            // dataTextBox
            // 
            this.dataTextBox.Location = new System.Drawing.Point(319, 16);
            this.dataTextBox.MaxLength = 8;
            this.dataTextBox.Name = "dataTextBox";
            this.dataTextBox.Size = new System.Drawing.Size(87, 20);
            this.dataTextBox.TabIndex = 14;
            this.dataTextBox.Text = "DEADDADA";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(285, 20);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(30, 13);
            this.label11.TabIndex = 13;
            this.label11.Text = "Data";
            // 
            // addressTextBox
            // 
            this.addressTextBox.Location = new System.Drawing.Point(192, 16);
            this.addressTextBox.MaxLength = 8;
            this.addressTextBox.Name = "addressTextBox";
            this.addressTextBox.Size = new System.Drawing.Size(87, 20);
            this.addressTextBox.TabIndex = 12;
            this.addressTextBox.Text = "AFFFFF0C";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(141, 20);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(45, 13);
            this.label10.TabIndex = 11;
            this.label10.Text = "Address";
            // 
            // debugWriteCheckBox
            // 
            this.debugWriteCheckBox.AutoSize = true;
            this.debugWriteCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.debugWriteCheckBox.Location = new System.Drawing.Point(6, 19);
            this.debugWriteCheckBox.Name = "debugWriteCheckBox";
            this.debugWriteCheckBox.Size = new System.Drawing.Size(122, 17);
            this.debugWriteCheckBox.TabIndex = 10;
            this.debugWriteCheckBox.Text = "Debug Write Enable";
            this.debugWriteCheckBox.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.groupBox7);
            this.groupBox6.Controls.Add(this.debugToggleCheckBox);
            this.groupBox6.Location = new System.Drawing.Point(13, 369);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(425, 76);
            this.groupBox6.TabIndex = 5;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Debug Toggle Par Port \"D0\" on Error";
            this.groupBox6.Visible = false;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.lowRadioButton);
            this.groupBox7.Controls.Add(this.highRadioButton);
            this.groupBox7.Location = new System.Drawing.Point(178, 19);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(214, 49);
            this.groupBox7.TabIndex = 12;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Pulse Polarity";
            // 
            // lowRadioButton
            // 
            this.lowRadioButton.AutoSize = true;
            this.lowRadioButton.Location = new System.Drawing.Point(115, 19);
            this.lowRadioButton.Name = "lowRadioButton";
            this.lowRadioButton.Size = new System.Drawing.Size(45, 17);
            this.lowRadioButton.TabIndex = 1;
            this.lowRadioButton.Text = "Low";
            this.lowRadioButton.UseVisualStyleBackColor = true;
            // 
            // highRadioButton
            // 
            this.highRadioButton.AutoSize = true;
            this.highRadioButton.Checked = true;
            this.highRadioButton.Location = new System.Drawing.Point(38, 19);
            this.highRadioButton.Name = "highRadioButton";
            this.highRadioButton.Size = new System.Drawing.Size(47, 17);
            this.highRadioButton.TabIndex = 0;
            this.highRadioButton.TabStop = true;
            this.highRadioButton.Text = "High";
            this.highRadioButton.UseVisualStyleBackColor = true;
            // 
            // debugToggleCheckBox
            // 
            this.debugToggleCheckBox.AutoSize = true;
            this.debugToggleCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.debugToggleCheckBox.Location = new System.Drawing.Point(6, 19);
            this.debugToggleCheckBox.Name = "debugToggleCheckBox";
            this.debugToggleCheckBox.Size = new System.Drawing.Size(130, 17);
            this.debugToggleCheckBox.TabIndex = 11;
            this.debugToggleCheckBox.Text = "Debug Toggle Enable";
            this.debugToggleCheckBox.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.bothRadioButton);
            this.groupBox8.Controls.Add(this.nonFlushRadioButton);
            this.groupBox8.Controls.Add(this.flushRadioButton);
            this.groupBox8.Location = new System.Drawing.Point(13, 452);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(425, 54);
            this.groupBox8.TabIndex = 6;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "L2CAP Packet Types";
            // 
            // bothRadioButton
            // 
            this.bothRadioButton.AutoSize = true;
            this.bothRadioButton.Location = new System.Drawing.Point(345, 19);
            this.bothRadioButton.Name = "bothRadioButton";
            this.bothRadioButton.Size = new System.Drawing.Size(47, 17);
            this.bothRadioButton.TabIndex = 3;
            this.bothRadioButton.Text = "Both";
            this.bothRadioButton.UseVisualStyleBackColor = true;
            // 
            // nonFlushRadioButton
            // 
            this.nonFlushRadioButton.AutoSize = true;
            this.nonFlushRadioButton.Location = new System.Drawing.Point(192, 19);
            this.nonFlushRadioButton.Name = "nonFlushRadioButton";
            this.nonFlushRadioButton.Size = new System.Drawing.Size(93, 17);
            this.nonFlushRadioButton.TabIndex = 2;
            this.nonFlushRadioButton.Text = "Non-Flushable";
            this.nonFlushRadioButton.UseVisualStyleBackColor = true;
            // 
            // flushRadioButton
            // 
            this.flushRadioButton.AutoSize = true;
            this.flushRadioButton.Checked = true;
            this.flushRadioButton.Location = new System.Drawing.Point(24, 19);
            this.flushRadioButton.Name = "flushRadioButton";
            this.flushRadioButton.Size = new System.Drawing.Size(70, 17);
            this.flushRadioButton.TabIndex = 1;
            this.flushRadioButton.TabStop = true;
            this.flushRadioButton.Text = "Flushable";
            this.flushRadioButton.UseVisualStyleBackColor = true;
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
            // ChooseUserDataOption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 559);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChooseUserDataOption";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ChooseUserDataOption";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChooseUserDataOption_FormClosing);
            this.Load += new System.EventHandler(this.ChooseUserDataOption_Load);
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
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox maxACLLengthTextBox;
        private System.Windows.Forms.TextBox channelIDTextBox;
        private System.Windows.Forms.TextBox l2CAPMaxLengthTextBox;
        private System.Windows.Forms.CheckBox l2CAPSequenceNumberingCheckBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox cycleL2CAPSizeCheckBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox checkReceiveDataIntegrityCheckBox;
        private System.Windows.Forms.CheckBox sequentialDataPatternCheckBox;
        private System.Windows.Forms.TextBox dataPatternTextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox startDelayTextBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox packetDelayTextBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox numberofL2CAPPacketsTextBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox continuousDataCheckBox;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox receiveDelayTextBox;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox transmitDelayTextBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TextBox dataTextBox;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox addressTextBox;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.CheckBox debugWriteCheckBox;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.RadioButton lowRadioButton;
        private System.Windows.Forms.RadioButton highRadioButton;
        private System.Windows.Forms.CheckBox debugToggleCheckBox;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.RadioButton bothRadioButton;
        private System.Windows.Forms.RadioButton nonFlushRadioButton;
        private System.Windows.Forms.RadioButton flushRadioButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
