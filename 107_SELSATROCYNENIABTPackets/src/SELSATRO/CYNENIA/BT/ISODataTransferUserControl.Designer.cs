namespace SELSATRO.CYNENIA.BT
{
    partial class ISODataTransferUserControl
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.transmitHCIDataRateTextBox = new System.Windows.Forms.TextBox();
            this.transmitL2CapDataRateTextBox = new System.Windows.Forms.TextBox();
            this.transmitL2CapBytesTextBox = new System.Windows.Forms.TextBox();
            this.transmitL2CapPacketsTextBox = new System.Windows.Forms.TextBox();
            this.transmitHCIDataRateLabel = new System.Windows.Forms.Label();
            this.transmitL2CapDataRateLabel = new System.Windows.Forms.Label();
            this.transmiteL2CapBytesLabel = new System.Windows.Forms.Label();
            this.transmitL2CapPacketsLabel = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.receiveHCIDataRateTextBox = new System.Windows.Forms.TextBox();
            this.receiveL2CapDataRateTextBox = new System.Windows.Forms.TextBox();
            this.receiveL2CapBytesTextBox = new System.Windows.Forms.TextBox();
            this.receiveL2CapPacketsTextBox = new System.Windows.Forms.TextBox();
            this.receiveHCIDataRateLabel = new System.Windows.Forms.Label();
            this.receiveL2CapDataRateLabel = new System.Windows.Forms.Label();
            this.receiveL2CapBytesLabel = new System.Windows.Forms.Label();
            this.receiveL2CapPacketsLabel = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.aclUsedTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.aclAllocatedTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.optionsButton = new System.Windows.Forms.Button();
            this.startTxButton = new System.Windows.Forms.Button();
            this.stopTxButton = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.labelTransmitStatus = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.progressBarFileTransfer = new System.Windows.Forms.ProgressBar();
            this.buttonSendFile = new System.Windows.Forms.Button();
            this.textBoxFileLocation = new System.Windows.Forms.TextBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.labelReceiveStatus = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxFileReceive = new System.Windows.Forms.TextBox();
            this.progressBarFileReceive = new System.Windows.Forms.ProgressBar();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.invalidPacketCountTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxErrorMessage = new System.Windows.Forms.TextBox();
            this.LowThroughputLinkLabel = new System.Windows.Forms.LinkLabel();
            this.startRxButton = new System.Windows.Forms.Button();
            this.stopRxButton = new System.Windows.Forms.Button();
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
            this.groupBox1.Controls.Add(this.transmitHCIDataRateTextBox);
            this.groupBox1.Controls.Add(this.transmitL2CapDataRateTextBox);
            this.groupBox1.Controls.Add(this.transmitL2CapBytesTextBox);
            this.groupBox1.Controls.Add(this.transmitL2CapPacketsTextBox);
            this.groupBox1.Controls.Add(this.transmitHCIDataRateLabel);
            this.groupBox1.Controls.Add(this.transmitL2CapDataRateLabel);
            this.groupBox1.Controls.Add(this.transmiteL2CapBytesLabel);
            this.groupBox1.Controls.Add(this.transmitL2CapPacketsLabel);
            this.groupBox1.Location = new System.Drawing.Point(4, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(269, 136);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Transmit";
            // 
            // transmitHCIDataRateTextBox
            // 
            this.transmitHCIDataRateTextBox.Location = new System.Drawing.Point(177, 99);
            this.transmitHCIDataRateTextBox.Name = "transmitHCIDataRateTextBox";
            this.transmitHCIDataRateTextBox.ReadOnly = true;
            this.transmitHCIDataRateTextBox.Size = new System.Drawing.Size(86, 20);
            this.transmitHCIDataRateTextBox.TabIndex = 7;
            this.transmitHCIDataRateTextBox.Text = "0.000";
            this.transmitHCIDataRateTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // transmitL2CapDataRateTextBox
            // 
            this.transmitL2CapDataRateTextBox.Location = new System.Drawing.Point(177, 73);
            this.transmitL2CapDataRateTextBox.Name = "transmitL2CapDataRateTextBox";
            this.transmitL2CapDataRateTextBox.ReadOnly = true;
            this.transmitL2CapDataRateTextBox.Size = new System.Drawing.Size(86, 20);
            this.transmitL2CapDataRateTextBox.TabIndex = 6;
            this.transmitL2CapDataRateTextBox.Text = "0.000";
            this.transmitL2CapDataRateTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // transmitL2CapBytesTextBox
            // 
            this.transmitL2CapBytesTextBox.Location = new System.Drawing.Point(177, 44);
            this.transmitL2CapBytesTextBox.Name = "transmitL2CapBytesTextBox";
            this.transmitL2CapBytesTextBox.ReadOnly = true;
            this.transmitL2CapBytesTextBox.Size = new System.Drawing.Size(86, 20);
            this.transmitL2CapBytesTextBox.TabIndex = 5;
            this.transmitL2CapBytesTextBox.Text = "0";
            this.transmitL2CapBytesTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // transmitL2CapPacketsTextBox
            // 
            this.transmitL2CapPacketsTextBox.Location = new System.Drawing.Point(177, 17);
            this.transmitL2CapPacketsTextBox.Name = "transmitL2CapPacketsTextBox";
            this.transmitL2CapPacketsTextBox.ReadOnly = true;
            this.transmitL2CapPacketsTextBox.Size = new System.Drawing.Size(86, 20);
            this.transmitL2CapPacketsTextBox.TabIndex = 4;
            this.transmitL2CapPacketsTextBox.Text = "0";
            this.transmitL2CapPacketsTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // transmitHCIDataRateLabel
            // 
            this.transmitHCIDataRateLabel.AutoSize = true;
            this.transmitHCIDataRateLabel.Location = new System.Drawing.Point(6, 102);
            this.transmitHCIDataRateLabel.Name = "transmitHCIDataRateLabel";
            this.transmitHCIDataRateLabel.Size = new System.Drawing.Size(115, 13);
            this.transmitHCIDataRateLabel.TabIndex = 3;
            this.transmitHCIDataRateLabel.Text = "HCI Data Rate (kbps) :";
            // 
            // transmitL2CapDataRateLabel
            // 
            this.transmitL2CapDataRateLabel.AutoSize = true;
            this.transmitL2CapDataRateLabel.Location = new System.Drawing.Point(6, 76);
            this.transmitL2CapDataRateLabel.Name = "transmitL2CapDataRateLabel";
            this.transmitL2CapDataRateLabel.Size = new System.Drawing.Size(120, 13);
            this.transmitL2CapDataRateLabel.TabIndex = 2;
            this.transmitL2CapDataRateLabel.Text = "SDU Data Rate (kbps) :";
            // 
            // transmiteL2CapBytesLabel
            // 
            this.transmiteL2CapBytesLabel.AutoSize = true;
            this.transmiteL2CapBytesLabel.Location = new System.Drawing.Point(6, 51);
            this.transmiteL2CapBytesLabel.Name = "transmiteL2CapBytesLabel";
            this.transmiteL2CapBytesLabel.Size = new System.Drawing.Size(64, 13);
            this.transmiteL2CapBytesLabel.TabIndex = 1;
            this.transmiteL2CapBytesLabel.Text = "SDU bytes :";
            // 
            // transmitL2CapPacketsLabel
            // 
            this.transmitL2CapPacketsLabel.AutoSize = true;
            this.transmitL2CapPacketsLabel.Location = new System.Drawing.Point(6, 25);
            this.transmitL2CapPacketsLabel.Name = "transmitL2CapPacketsLabel";
            this.transmitL2CapPacketsLabel.Size = new System.Drawing.Size(77, 13);
            this.transmitL2CapPacketsLabel.TabIndex = 0;
            this.transmitL2CapPacketsLabel.Text = "SDU packets :";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.receiveHCIDataRateTextBox);
            this.groupBox2.Controls.Add(this.receiveL2CapDataRateTextBox);
            this.groupBox2.Controls.Add(this.receiveL2CapBytesTextBox);
            this.groupBox2.Controls.Add(this.receiveL2CapPacketsTextBox);
            this.groupBox2.Controls.Add(this.receiveHCIDataRateLabel);
            this.groupBox2.Controls.Add(this.receiveL2CapDataRateLabel);
            this.groupBox2.Controls.Add(this.receiveL2CapBytesLabel);
            this.groupBox2.Controls.Add(this.receiveL2CapPacketsLabel);
            this.groupBox2.Location = new System.Drawing.Point(279, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(269, 136);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Receive";
            // 
            // receiveHCIDataRateTextBox
            // 
            this.receiveHCIDataRateTextBox.Location = new System.Drawing.Point(177, 99);
            this.receiveHCIDataRateTextBox.Name = "receiveHCIDataRateTextBox";
            this.receiveHCIDataRateTextBox.ReadOnly = true;
            this.receiveHCIDataRateTextBox.Size = new System.Drawing.Size(86, 20);
            this.receiveHCIDataRateTextBox.TabIndex = 11;
            this.receiveHCIDataRateTextBox.Text = "0.000";
            this.receiveHCIDataRateTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // receiveL2CapDataRateTextBox
            // 
            this.receiveL2CapDataRateTextBox.Location = new System.Drawing.Point(177, 73);
            this.receiveL2CapDataRateTextBox.Name = "receiveL2CapDataRateTextBox";
            this.receiveL2CapDataRateTextBox.ReadOnly = true;
            this.receiveL2CapDataRateTextBox.Size = new System.Drawing.Size(86, 20);
            this.receiveL2CapDataRateTextBox.TabIndex = 10;
            this.receiveL2CapDataRateTextBox.Text = "0.000";
            this.receiveL2CapDataRateTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // receiveL2CapBytesTextBox
            // 
            this.receiveL2CapBytesTextBox.Location = new System.Drawing.Point(177, 44);
            this.receiveL2CapBytesTextBox.Name = "receiveL2CapBytesTextBox";
            this.receiveL2CapBytesTextBox.ReadOnly = true;
            this.receiveL2CapBytesTextBox.Size = new System.Drawing.Size(86, 20);
            this.receiveL2CapBytesTextBox.TabIndex = 9;
            this.receiveL2CapBytesTextBox.Text = "0";
            this.receiveL2CapBytesTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // receiveL2CapPacketsTextBox
            // 
            this.receiveL2CapPacketsTextBox.Location = new System.Drawing.Point(177, 17);
            this.receiveL2CapPacketsTextBox.Name = "receiveL2CapPacketsTextBox";
            this.receiveL2CapPacketsTextBox.ReadOnly = true;
            this.receiveL2CapPacketsTextBox.Size = new System.Drawing.Size(86, 20);
            this.receiveL2CapPacketsTextBox.TabIndex = 8;
            this.receiveL2CapPacketsTextBox.Text = "0";
            this.receiveL2CapPacketsTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // receiveHCIDataRateLabel
            // 
            this.receiveHCIDataRateLabel.AutoSize = true;
            this.receiveHCIDataRateLabel.Location = new System.Drawing.Point(6, 102);
            this.receiveHCIDataRateLabel.Name = "receiveHCIDataRateLabel";
            this.receiveHCIDataRateLabel.Size = new System.Drawing.Size(115, 13);
            this.receiveHCIDataRateLabel.TabIndex = 7;
            this.receiveHCIDataRateLabel.Text = "HCI Data Rate (kbps) :";
            // 
            // receiveL2CapDataRateLabel
            // 
            this.receiveL2CapDataRateLabel.AutoSize = true;
            this.receiveL2CapDataRateLabel.Location = new System.Drawing.Point(6, 76);
            this.receiveL2CapDataRateLabel.Name = "receiveL2CapDataRateLabel";
            this.receiveL2CapDataRateLabel.Size = new System.Drawing.Size(120, 13);
            this.receiveL2CapDataRateLabel.TabIndex = 6;
            this.receiveL2CapDataRateLabel.Text = "SDU Data Rate (kbps) :";
            // 
            // receiveL2CapBytesLabel
            // 
            this.receiveL2CapBytesLabel.AutoSize = true;
            this.receiveL2CapBytesLabel.Location = new System.Drawing.Point(6, 51);
            this.receiveL2CapBytesLabel.Name = "receiveL2CapBytesLabel";
            this.receiveL2CapBytesLabel.Size = new System.Drawing.Size(64, 13);
            this.receiveL2CapBytesLabel.TabIndex = 5;
            this.receiveL2CapBytesLabel.Text = "SDU bytes :";
            // 
            // receiveL2CapPacketsLabel
            // 
            this.receiveL2CapPacketsLabel.AutoSize = true;
            this.receiveL2CapPacketsLabel.Location = new System.Drawing.Point(6, 25);
            this.receiveL2CapPacketsLabel.Name = "receiveL2CapPacketsLabel";
            this.receiveL2CapPacketsLabel.Size = new System.Drawing.Size(77, 13);
            this.receiveL2CapPacketsLabel.TabIndex = 4;
            this.receiveL2CapPacketsLabel.Text = "SDU packets :";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.aclUsedTextBox);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.aclAllocatedTextBox);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Location = new System.Drawing.Point(4, 147);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(544, 51);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "ISO Connection Buffers";
            // 
            // aclUsedTextBox
            // 
            this.aclUsedTextBox.Location = new System.Drawing.Point(452, 24);
            this.aclUsedTextBox.Name = "aclUsedTextBox";
            this.aclUsedTextBox.ReadOnly = true;
            this.aclUsedTextBox.Size = new System.Drawing.Size(86, 20);
            this.aclUsedTextBox.TabIndex = 10;
            this.aclUsedTextBox.Text = "0";
            this.aclUsedTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(281, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Used :";
            // 
            // aclAllocatedTextBox
            // 
            this.aclAllocatedTextBox.Location = new System.Drawing.Point(177, 24);
            this.aclAllocatedTextBox.Name = "aclAllocatedTextBox";
            this.aclAllocatedTextBox.ReadOnly = true;
            this.aclAllocatedTextBox.Size = new System.Drawing.Size(86, 20);
            this.aclAllocatedTextBox.TabIndex = 8;
            this.aclAllocatedTextBox.Text = "0";
            this.aclAllocatedTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Allocated :";
            // 
            // optionsButton
            // 
            this.optionsButton.Location = new System.Drawing.Point(22, 248);
            this.optionsButton.Name = "optionsButton";
            this.optionsButton.Size = new System.Drawing.Size(75, 23);
            this.optionsButton.TabIndex = 3;
            this.optionsButton.Text = "Options ...";
            this.optionsButton.UseVisualStyleBackColor = true;
            this.optionsButton.Click += new System.EventHandler(this.optionsButton_Click);
            // 
            // startTxButton
            // 
            this.startTxButton.Location = new System.Drawing.Point(50, 213);
            this.startTxButton.Name = "startTxButton";
            this.startTxButton.Size = new System.Drawing.Size(75, 23);
            this.startTxButton.TabIndex = 4;
            this.startTxButton.Text = "Start Tx";
            this.startTxButton.UseVisualStyleBackColor = true;
            this.startTxButton.Click += new System.EventHandler(this.startTxButton_Click);
            // 
            // stopTxButton
            // 
            this.stopTxButton.Enabled = false;
            this.stopTxButton.Location = new System.Drawing.Point(154, 213);
            this.stopTxButton.Name = "stopTxButton";
            this.stopTxButton.Size = new System.Drawing.Size(75, 23);
            this.stopTxButton.TabIndex = 5;
            this.stopTxButton.Text = "Stop Tx";
            this.stopTxButton.UseVisualStyleBackColor = true;
            this.stopTxButton.Click += new System.EventHandler(this.stopTxButton_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.labelTransmitStatus);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.progressBarFileTransfer);
            this.groupBox4.Controls.Add(this.buttonSendFile);
            this.groupBox4.Controls.Add(this.textBoxFileLocation);
            this.groupBox4.Location = new System.Drawing.Point(13, 277);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(291, 101);
            this.groupBox4.TabIndex = 8;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "File Transmit";
            this.groupBox4.Visible = false;
            // 
            // labelTransmitStatus
            // 
            this.labelTransmitStatus.AutoSize = true;
            this.labelTransmitStatus.Location = new System.Drawing.Point(65, 16);
            this.labelTransmitStatus.Name = "labelTransmitStatus";
            this.labelTransmitStatus.Size = new System.Drawing.Size(0, 13);
            this.labelTransmitStatus.TabIndex = 12;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "Status:";
            // 
            // progressBarFileTransfer
            // 
            this.progressBarFileTransfer.Location = new System.Drawing.Point(7, 58);
            this.progressBarFileTransfer.Name = "progressBarFileTransfer";
            this.progressBarFileTransfer.Size = new System.Drawing.Size(185, 23);
            this.progressBarFileTransfer.TabIndex = 10;
            // 
            // buttonSendFile
            // 
            this.buttonSendFile.Location = new System.Drawing.Point(205, 29);
            this.buttonSendFile.Name = "buttonSendFile";
            this.buttonSendFile.Size = new System.Drawing.Size(75, 23);
            this.buttonSendFile.TabIndex = 9;
            this.buttonSendFile.Text = "Send ...";
            this.buttonSendFile.UseVisualStyleBackColor = true;
            this.buttonSendFile.Click += new System.EventHandler(this.buttonSendFile_Click);
            // 
            // textBoxFileLocation
            // 
            this.textBoxFileLocation.Location = new System.Drawing.Point(6, 32);
            this.textBoxFileLocation.Name = "textBoxFileLocation";
            this.textBoxFileLocation.Size = new System.Drawing.Size(186, 20);
            this.textBoxFileLocation.TabIndex = 8;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.labelReceiveStatus);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Controls.Add(this.textBoxFileReceive);
            this.groupBox5.Controls.Add(this.progressBarFileReceive);
            this.groupBox5.Location = new System.Drawing.Point(310, 277);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(232, 101);
            this.groupBox5.TabIndex = 11;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "File Receive";
            this.groupBox5.Visible = false;
            // 
            // labelReceiveStatus
            // 
            this.labelReceiveStatus.AutoSize = true;
            this.labelReceiveStatus.Location = new System.Drawing.Point(71, 16);
            this.labelReceiveStatus.Name = "labelReceiveStatus";
            this.labelReceiveStatus.Size = new System.Drawing.Size(0, 13);
            this.labelReceiveStatus.TabIndex = 13;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "Status:";
            // 
            // textBoxFileReceive
            // 
            this.textBoxFileReceive.Location = new System.Drawing.Point(9, 32);
            this.textBoxFileReceive.Name = "textBoxFileReceive";
            this.textBoxFileReceive.ReadOnly = true;
            this.textBoxFileReceive.Size = new System.Drawing.Size(217, 20);
            this.textBoxFileReceive.TabIndex = 11;
            // 
            // progressBarFileReceive
            // 
            this.progressBarFileReceive.Location = new System.Drawing.Point(9, 61);
            this.progressBarFileReceive.Name = "progressBarFileReceive";
            this.progressBarFileReceive.Size = new System.Drawing.Size(217, 23);
            this.progressBarFileReceive.TabIndex = 10;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.invalidPacketCountTextBox);
            this.groupBox6.Controls.Add(this.label5);
            this.groupBox6.Controls.Add(this.textBoxErrorMessage);
            this.groupBox6.Location = new System.Drawing.Point(554, 4);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(232, 374);
            this.groupBox6.TabIndex = 12;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "RX Statistics";
            // 
            // invalidPacketCountTextBox
            // 
            this.invalidPacketCountTextBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.invalidPacketCountTextBox.Location = new System.Drawing.Point(124, 18);
            this.invalidPacketCountTextBox.Name = "invalidPacketCountTextBox";
            this.invalidPacketCountTextBox.ReadOnly = true;
            this.invalidPacketCountTextBox.Size = new System.Drawing.Size(100, 20);
            this.invalidPacketCountTextBox.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 25);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(112, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Invalid Packet Count :";
            // 
            // textBoxErrorMessage
            // 
            this.textBoxErrorMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxErrorMessage.Location = new System.Drawing.Point(3, 239);
            this.textBoxErrorMessage.Multiline = true;
            this.textBoxErrorMessage.Name = "textBoxErrorMessage";
            this.textBoxErrorMessage.ReadOnly = true;
            this.textBoxErrorMessage.Size = new System.Drawing.Size(226, 128);
            this.textBoxErrorMessage.TabIndex = 1;
            this.textBoxErrorMessage.TextChanged += new System.EventHandler(this.textBoxErrorMessage_TextChanged);
            // 
            // LowThroughputLinkLabel
            // 
            this.LowThroughputLinkLabel.AutoSize = true;
            this.LowThroughputLinkLabel.Location = new System.Drawing.Point(392, 243);
            this.LowThroughputLinkLabel.Name = "LowThroughputLinkLabel";
            this.LowThroughputLinkLabel.Size = new System.Drawing.Size(141, 13);
            this.LowThroughputLinkLabel.TabIndex = 13;
            this.LowThroughputLinkLabel.TabStop = true;
            this.LowThroughputLinkLabel.Text = "Low Throughput? Click here";
            this.LowThroughputLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LowThroughputLinkLabel_LinkClicked);
            // 
            // startRxButton
            // 
            this.startRxButton.Location = new System.Drawing.Point(325, 212);
            this.startRxButton.Name = "startRxButton";
            this.startRxButton.Size = new System.Drawing.Size(75, 23);
            this.startRxButton.TabIndex = 14;
            this.startRxButton.Text = "Start Rx";
            this.startRxButton.UseVisualStyleBackColor = true;
            this.startRxButton.Click += new System.EventHandler(this.startRxButton_Click);
            // 
            // stopRxButton
            // 
            this.stopRxButton.Enabled = false;
            this.stopRxButton.Location = new System.Drawing.Point(433, 212);
            this.stopRxButton.Name = "stopRxButton";
            this.stopRxButton.Size = new System.Drawing.Size(75, 23);
            this.stopRxButton.TabIndex = 15;
            this.stopRxButton.Text = "Stop Rx";
            this.stopRxButton.UseVisualStyleBackColor = true;
            this.stopRxButton.Click += new System.EventHandler(this.stopRxButton_Click);
            // 
            // ISODataTransferUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.stopRxButton);
            this.Controls.Add(this.startRxButton);
            this.Controls.Add(this.LowThroughputLinkLabel);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.stopTxButton);
            this.Controls.Add(this.startTxButton);
            this.Controls.Add(this.optionsButton);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "ISODataTransferUserControl";
            this.Size = new System.Drawing.Size(789, 381);
            this.Load += new System.EventHandler(this.DataTransferUserControl_Load);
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
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox transmitHCIDataRateTextBox;
        private System.Windows.Forms.TextBox transmitL2CapDataRateTextBox;
        private System.Windows.Forms.TextBox transmitL2CapBytesTextBox;
        private System.Windows.Forms.TextBox transmitL2CapPacketsTextBox;
        private System.Windows.Forms.Label transmitHCIDataRateLabel;
        private System.Windows.Forms.Label transmitL2CapDataRateLabel;
        private System.Windows.Forms.Label transmiteL2CapBytesLabel;
        private System.Windows.Forms.Label transmitL2CapPacketsLabel;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox receiveHCIDataRateTextBox;
        private System.Windows.Forms.TextBox receiveL2CapDataRateTextBox;
        private System.Windows.Forms.TextBox receiveL2CapBytesTextBox;
        private System.Windows.Forms.TextBox receiveL2CapPacketsTextBox;
        private System.Windows.Forms.Label receiveHCIDataRateLabel;
        private System.Windows.Forms.Label receiveL2CapDataRateLabel;
        private System.Windows.Forms.Label receiveL2CapBytesLabel;
        private System.Windows.Forms.Label receiveL2CapPacketsLabel;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox aclUsedTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox aclAllocatedTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button optionsButton;
        private System.Windows.Forms.Button startTxButton;
        private System.Windows.Forms.Button stopTxButton;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button buttonSendFile;
        private System.Windows.Forms.TextBox textBoxFileLocation;
        private System.Windows.Forms.ProgressBar progressBarFileTransfer;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TextBox textBoxFileReceive;
        private System.Windows.Forms.ProgressBar progressBarFileReceive;
        private System.Windows.Forms.Label labelTransmitStatus;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labelReceiveStatus;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.TextBox textBoxErrorMessage;
        private System.Windows.Forms.LinkLabel LowThroughputLinkLabel;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox invalidPacketCountTextBox;
        private System.Windows.Forms.Button startRxButton;
        private System.Windows.Forms.Button stopRxButton;
    }
}
