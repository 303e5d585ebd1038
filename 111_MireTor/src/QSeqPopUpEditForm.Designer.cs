namespace MireTor
{
    partial class QSeqPopUpEditForm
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
            this.plInst = new System.Windows.Forms.Panel();
            this.gpInst = new System.Windows.Forms.GroupBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.cbRFPortID = new System.Windows.Forms.ComboBox();
            this.tbPortId = new System.Windows.Forms.TextBox();
            this.tbVisaString = new System.Windows.Forms.TextBox();
            this.cbOtherVisaString = new System.Windows.Forms.CheckBox();
            this.cbSad = new System.Windows.Forms.ComboBox();
            this.cbPad = new System.Windows.Forms.ComboBox();
            this.cbBid = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.gpMobile = new System.Windows.Forms.GroupBox();
            this.cbTimeout = new System.Windows.Forms.ComboBox();
            this.cbComPort = new System.Windows.Forms.ComboBox();
            this.cbDiagMode = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.plMobile = new System.Windows.Forms.Panel();
            this.label15 = new System.Windows.Forms.Label();
            this.cbType = new System.Windows.Forms.ComboBox();
            this.cbDeviceID = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.dgStatus = new System.Windows.Forms.DataGridView();
            this.cbNotInUse = new System.Windows.Forms.ComboBox();
            this.cbUUT = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.plGrid = new System.Windows.Forms.Panel();
            this.plTxt = new System.Windows.Forms.Panel();
            this.tbOri = new System.Windows.Forms.TextBox();
            this.plEdit = new System.Windows.Forms.Panel();
            this.btnFile = new System.Windows.Forms.Button();
            this.cbDll = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.lbExt = new System.Windows.Forms.Label();
            this.lbPre = new System.Windows.Forms.Label();
            this.lbItem = new System.Windows.Forms.Label();
            this.tbUserInput = new System.Windows.Forms.TextBox();
            this.plDevice = new System.Windows.Forms.Panel();
            this.cbIdGroup = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.plID = new System.Windows.Forms.Panel();
            this.plSave = new System.Windows.Forms.Panel();
            this.plEdit2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.lbExt2 = new System.Windows.Forms.Label();
            this.lbPre2 = new System.Windows.Forms.Label();
            this.lbItem2 = new System.Windows.Forms.Label();
            this.tbUseInput2 = new System.Windows.Forms.TextBox();
            this.plInst.SuspendLayout();
            this.gpInst.SuspendLayout();
            this.gpMobile.SuspendLayout();
            this.plMobile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgStatus)).BeginInit();
            this.plGrid.SuspendLayout();
            this.plTxt.SuspendLayout();
            this.plEdit.SuspendLayout();
            this.panel1.SuspendLayout();
            this.plDevice.SuspendLayout();
            this.plID.SuspendLayout();
            this.plSave.SuspendLayout();
            this.plEdit2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // plInst
            // 
            this.plInst.Controls.Add(this.gpInst);
            this.plInst.Location = new System.Drawing.Point(97, 79);
            this.plInst.Name = "plInst";
            this.plInst.Size = new System.Drawing.Size(553, 187);
            this.plInst.TabIndex = 35;
            // 
            // gpInst
            // 
            this.gpInst.Controls.Add(this.btnClear);
            this.gpInst.Controls.Add(this.cbRFPortID);
            this.gpInst.Controls.Add(this.tbPortId);
            this.gpInst.Controls.Add(this.tbVisaString);
            this.gpInst.Controls.Add(this.cbOtherVisaString);
            this.gpInst.Controls.Add(this.cbSad);
            this.gpInst.Controls.Add(this.cbPad);
            this.gpInst.Controls.Add(this.cbBid);
            this.gpInst.Controls.Add(this.label14);
            this.gpInst.Controls.Add(this.label16);
            this.gpInst.Controls.Add(this.label13);
            this.gpInst.Controls.Add(this.label12);
            this.gpInst.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpInst.Location = new System.Drawing.Point(0, 0);
            this.gpInst.Name = "gpInst";
            this.gpInst.Size = new System.Drawing.Size(553, 187);
            this.gpInst.TabIndex = 22;
            this.gpInst.TabStop = false;
            this.gpInst.Text = "Instrument";
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(372, 141);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(53, 23);
            this.btnClear.TabIndex = 27;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // cbRFPortID
            // 
            this.cbRFPortID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRFPortID.FormattingEnabled = true;
            this.cbRFPortID.Location = new System.Drawing.Point(277, 143);
            this.cbRFPortID.Name = "cbRFPortID";
            this.cbRFPortID.Size = new System.Drawing.Size(87, 21);
            this.cbRFPortID.TabIndex = 26;
            this.cbRFPortID.SelectedIndexChanged += new System.EventHandler(this.cbRFPortID_SelectedIndexChanged);
            // 
            // tbPortId
            // 
            this.tbPortId.Location = new System.Drawing.Point(33, 144);
            this.tbPortId.Name = "tbPortId";
            this.tbPortId.Size = new System.Drawing.Size(223, 20);
            this.tbPortId.TabIndex = 25;
            // 
            // tbVisaString
            // 
            this.tbVisaString.Enabled = false;
            this.tbVisaString.Location = new System.Drawing.Point(199, 51);
            this.tbVisaString.Multiline = true;
            this.tbVisaString.Name = "tbVisaString";
            this.tbVisaString.Size = new System.Drawing.Size(301, 74);
            this.tbVisaString.TabIndex = 23;
            // 
            // cbOtherVisaString
            // 
            this.cbOtherVisaString.AutoSize = true;
            this.cbOtherVisaString.Location = new System.Drawing.Point(34, 53);
            this.cbOtherVisaString.Name = "cbOtherVisaString";
            this.cbOtherVisaString.Size = new System.Drawing.Size(125, 17);
            this.cbOtherVisaString.TabIndex = 21;
            this.cbOtherVisaString.Text = "Other Connect String";
            this.cbOtherVisaString.UseVisualStyleBackColor = true;
            this.cbOtherVisaString.CheckedChanged += new System.EventHandler(this.cbOtherVisaString_CheckedChanged);
            // 
            // cbSad
            // 
            this.cbSad.FormattingEnabled = true;
            this.cbSad.Location = new System.Drawing.Point(321, 22);
            this.cbSad.Name = "cbSad";
            this.cbSad.Size = new System.Drawing.Size(59, 21);
            this.cbSad.TabIndex = 19;
            // 
            // cbPad
            // 
            this.cbPad.FormattingEnabled = true;
            this.cbPad.Location = new System.Drawing.Point(199, 22);
            this.cbPad.Name = "cbPad";
            this.cbPad.Size = new System.Drawing.Size(59, 21);
            this.cbPad.TabIndex = 17;
            // 
            // cbBid
            // 
            this.cbBid.FormattingEnabled = true;
            this.cbBid.Location = new System.Drawing.Point(86, 22);
            this.cbBid.Name = "cbBid";
            this.cbBid.Size = new System.Drawing.Size(59, 21);
            this.cbBid.TabIndex = 15;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(289, 26);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(26, 13);
            this.label14.TabIndex = 17;
            this.label14.Text = "Sad";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(32, 128);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(449, 13);
            this.label16.TabIndex = 17;
            this.label16.Text = "Optional: RF port id for one or more ports( Comma \",\" delimited; leave blank when no needed )";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(170, 26);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(26, 13);
            this.label13.TabIndex = 17;
            this.label13.Text = "Pad";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(31, 26);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(49, 13);
            this.label12.TabIndex = 17;
            this.label12.Text = "Board ID";
            // 
            // gpMobile
            // 
            this.gpMobile.Controls.Add(this.cbTimeout);
            this.gpMobile.Controls.Add(this.cbComPort);
            this.gpMobile.Controls.Add(this.cbDiagMode);
            this.gpMobile.Controls.Add(this.label10);
            this.gpMobile.Controls.Add(this.label9);
            this.gpMobile.Controls.Add(this.label8);
            this.gpMobile.Location = new System.Drawing.Point(0, 0);
            this.gpMobile.Name = "gpMobile";
            this.gpMobile.Size = new System.Drawing.Size(464, 109);
            this.gpMobile.TabIndex = 21;
            this.gpMobile.TabStop = false;
            this.gpMobile.Text = "Mobile";
            // 
            // cbTimeout
            // 
            this.cbTimeout.FormattingEnabled = true;
            this.cbTimeout.Location = new System.Drawing.Point(366, 54);
            this.cbTimeout.Name = "cbTimeout";
            this.cbTimeout.Size = new System.Drawing.Size(58, 21);
            this.cbTimeout.TabIndex = 31;
            // 
            // cbComPort
            // 
            this.cbComPort.FormattingEnabled = true;
            this.cbComPort.Location = new System.Drawing.Point(180, 54);
            this.cbComPort.Name = "cbComPort";
            this.cbComPort.Size = new System.Drawing.Size(58, 21);
            this.cbComPort.TabIndex = 29;
            // 
            // cbDiagMode
            // 
            this.cbDiagMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDiagMode.FormattingEnabled = true;
            this.cbDiagMode.Location = new System.Drawing.Point(122, 24);
            this.cbDiagMode.Name = "cbDiagMode";
            this.cbDiagMode.Size = new System.Drawing.Size(302, 21);
            this.cbDiagMode.TabIndex = 27;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(274, 57);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(90, 13);
            this.label10.TabIndex = 17;
            this.label10.Text = "Time Out Second";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(30, 57);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(147, 13);
            this.label9.TabIndex = 17;
            this.label9.Text = "Com Port ( -1 for Auto Select )";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(30, 27);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(59, 13);
            this.label8.TabIndex = 17;
            this.label8.Text = "Diag Mode";
            // 
            // plMobile
            // 
            this.plMobile.Controls.Add(this.gpMobile);
            this.plMobile.Location = new System.Drawing.Point(111, 79);
            this.plMobile.Name = "plMobile";
            this.plMobile.Size = new System.Drawing.Size(477, 120);
            this.plMobile.TabIndex = 34;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(143, 22);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(18, 13);
            this.label15.TabIndex = 31;
            this.label15.Text = "ID";
            // 
            // cbType
            // 
            this.cbType.FormattingEnabled = true;
            this.cbType.Location = new System.Drawing.Point(234, 52);
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size(302, 21);
            this.cbType.TabIndex = 13;
            // 
            // cbDeviceID
            // 
            this.cbDeviceID.FormattingEnabled = true;
            this.cbDeviceID.Location = new System.Drawing.Point(180, 15);
            this.cbDeviceID.Name = "cbDeviceID";
            this.cbDeviceID.Size = new System.Drawing.Size(59, 21);
            this.cbDeviceID.TabIndex = 7;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(142, 55);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(65, 13);
            this.label11.TabIndex = 28;
            this.label11.Text = "DeviceType";
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(257, 10);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(79, 39);
            this.btnSave.TabIndex = 38;
            this.btnSave.Text = "Apply";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(396, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(79, 39);
            this.btnCancel.TabIndex = 39;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 13);
            this.label1.TabIndex = 39;
            this.label1.Text = "Raw data";
            // 
            // dgStatus
            // 
            this.dgStatus.AllowUserToAddRows = false;
            this.dgStatus.AllowUserToDeleteRows = false;
            this.dgStatus.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgStatus.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgStatus.Enabled = false;
            this.dgStatus.Location = new System.Drawing.Point(3, 1);
            this.dgStatus.Name = "dgStatus";
            this.dgStatus.ReadOnly = true;
            this.dgStatus.Size = new System.Drawing.Size(632, 62);
            this.dgStatus.TabIndex = 40;
            // 
            // cbNotInUse
            // 
            this.cbNotInUse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbNotInUse.FormattingEnabled = true;
            this.cbNotInUse.Location = new System.Drawing.Point(351, 15);
            this.cbNotInUse.Name = "cbNotInUse";
            this.cbNotInUse.Size = new System.Drawing.Size(72, 21);
            this.cbNotInUse.TabIndex = 9;
            // 
            // cbUUT
            // 
            this.cbUUT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUUT.FormattingEnabled = true;
            this.cbUUT.Location = new System.Drawing.Point(518, 15);
            this.cbUUT.Name = "cbUUT";
            this.cbUUT.Size = new System.Drawing.Size(72, 21);
            this.cbUUT.TabIndex = 11;
            this.cbUUT.SelectedValueChanged += new System.EventHandler(this.cbUUT_SelectedValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(281, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 13);
            this.label3.TabIndex = 41;
            this.label3.Text = "In Use";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(463, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(49, 13);
            this.label4.TabIndex = 41;
            this.label4.Text = "Is Mobile";
            // 
            // plGrid
            // 
            this.plGrid.Controls.Add(this.dgStatus);
            this.plGrid.Location = new System.Drawing.Point(68, 12);
            this.plGrid.Name = "plGrid";
            this.plGrid.Size = new System.Drawing.Size(667, 65);
            this.plGrid.TabIndex = 42;
            this.plGrid.Visible = false;
            // 
            // plTxt
            // 
            this.plTxt.Controls.Add(this.tbOri);
            this.plTxt.Location = new System.Drawing.Point(68, 12);
            this.plTxt.Name = "plTxt";
            this.plTxt.Size = new System.Drawing.Size(667, 65);
            this.plTxt.TabIndex = 43;
            this.plTxt.Visible = false;
            // 
            // tbOri
            // 
            this.tbOri.Location = new System.Drawing.Point(24, 23);
            this.tbOri.Name = "tbOri";
            this.tbOri.ReadOnly = true;
            this.tbOri.Size = new System.Drawing.Size(468, 20);
            this.tbOri.TabIndex = 0;
            this.tbOri.TabStop = false;
            // 
            // plEdit
            // 
            this.plEdit.Controls.Add(this.btnFile);
            this.plEdit.Controls.Add(this.cbDll);
            this.plEdit.Controls.Add(this.panel1);
            this.plEdit.Controls.Add(this.lbExt);
            this.plEdit.Controls.Add(this.lbPre);
            this.plEdit.Controls.Add(this.lbItem);
            this.plEdit.Controls.Add(this.tbUserInput);
            this.plEdit.Location = new System.Drawing.Point(91, 80);
            this.plEdit.Name = "plEdit";
            this.plEdit.Size = new System.Drawing.Size(647, 50);
            this.plEdit.TabIndex = 44;
            this.plEdit.Visible = false;
            // 
            // btnFile
            // 
            this.btnFile.Location = new System.Drawing.Point(503, 23);
            this.btnFile.Name = "btnFile";
            this.btnFile.Size = new System.Drawing.Size(38, 23);
            this.btnFile.TabIndex = 46;
            this.btnFile.Text = "...";
            this.btnFile.UseVisualStyleBackColor = true;
            this.btnFile.Visible = false;
            this.btnFile.Click += new System.EventHandler(this.btnFile_Click);
            // 
            // cbDll
            // 
            this.cbDll.FormattingEnabled = true;
            this.cbDll.Location = new System.Drawing.Point(135, 25);
            this.cbDll.Name = "cbDll";
            this.cbDll.Size = new System.Drawing.Size(335, 21);
            this.cbDll.TabIndex = 3;
            this.cbDll.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Location = new System.Drawing.Point(-2, 55);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(647, 50);
            this.panel1.TabIndex = 45;
            this.panel1.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(483, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(22, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Ext";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(37, 29);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(23, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "Pre";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(9, 5);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(26, 13);
            this.label7.TabIndex = 1;
            this.label7.Text = "item";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(135, 26);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(335, 20);
            this.textBox1.TabIndex = 0;
            // 
            // lbExt
            // 
            this.lbExt.AutoSize = true;
            this.lbExt.Location = new System.Drawing.Point(483, 28);
            this.lbExt.Name = "lbExt";
            this.lbExt.Size = new System.Drawing.Size(22, 13);
            this.lbExt.TabIndex = 2;
            this.lbExt.Text = "Ext";
            // 
            // lbPre
            // 
            this.lbPre.AutoSize = true;
            this.lbPre.Location = new System.Drawing.Point(37, 29);
            this.lbPre.Name = "lbPre";
            this.lbPre.Size = new System.Drawing.Size(23, 13);
            this.lbPre.TabIndex = 2;
            this.lbPre.Text = "Pre";
            // 
            // lbItem
            // 
            this.lbItem.AutoSize = true;
            this.lbItem.Location = new System.Drawing.Point(9, 5);
            this.lbItem.Name = "lbItem";
            this.lbItem.Size = new System.Drawing.Size(26, 13);
            this.lbItem.TabIndex = 1;
            this.lbItem.Text = "item";
            // 
            // tbUserInput
            // 
            this.tbUserInput.Location = new System.Drawing.Point(135, 26);
            this.tbUserInput.Name = "tbUserInput";
            this.tbUserInput.Size = new System.Drawing.Size(335, 20);
            this.tbUserInput.TabIndex = 3;
            // 
            // plDevice
            // 
            this.plDevice.Controls.Add(this.label4);
            this.plDevice.Controls.Add(this.plInst);
            this.plDevice.Controls.Add(this.label3);
            this.plDevice.Controls.Add(this.cbUUT);
            this.plDevice.Controls.Add(this.cbNotInUse);
            this.plDevice.Controls.Add(this.plMobile);
            this.plDevice.Controls.Add(this.label15);
            this.plDevice.Controls.Add(this.cbType);
            this.plDevice.Controls.Add(this.cbDeviceID);
            this.plDevice.Controls.Add(this.label11);
            this.plDevice.Location = new System.Drawing.Point(6, 187);
            this.plDevice.Name = "plDevice";
            this.plDevice.Size = new System.Drawing.Size(732, 269);
            this.plDevice.TabIndex = 45;
            this.plDevice.Visible = false;
            // 
            // cbIdGroup
            // 
            this.cbIdGroup.FormattingEnabled = true;
            this.cbIdGroup.Location = new System.Drawing.Point(42, 21);
            this.cbIdGroup.Name = "cbIdGroup";
            this.cbIdGroup.Size = new System.Drawing.Size(59, 21);
            this.cbIdGroup.TabIndex = 1;
            this.cbIdGroup.TextChanged += new System.EventHandler(this.cbIdGroup_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 5);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(21, 13);
            this.label5.TabIndex = 31;
            this.label5.Text = "ID:";
            // 
            // plID
            // 
            this.plID.Controls.Add(this.label5);
            this.plID.Controls.Add(this.cbIdGroup);
            this.plID.Location = new System.Drawing.Point(89, 80);
            this.plID.Name = "plID";
            this.plID.Size = new System.Drawing.Size(220, 53);
            this.plID.TabIndex = 44;
            this.plID.Visible = false;
            // 
            // plSave
            // 
            this.plSave.Controls.Add(this.btnCancel);
            this.plSave.Controls.Add(this.btnSave);
            this.plSave.Location = new System.Drawing.Point(6, 462);
            this.plSave.Name = "plSave";
            this.plSave.Size = new System.Drawing.Size(732, 52);
            this.plSave.TabIndex = 47;
            // 
            // plEdit2
            // 
            this.plEdit2.Controls.Add(this.panel3);
            this.plEdit2.Controls.Add(this.lbExt2);
            this.plEdit2.Controls.Add(this.lbPre2);
            this.plEdit2.Controls.Add(this.lbItem2);
            this.plEdit2.Controls.Add(this.tbUseInput2);
            this.plEdit2.Location = new System.Drawing.Point(91, 133);
            this.plEdit2.Name = "plEdit2";
            this.plEdit2.Size = new System.Drawing.Size(647, 50);
            this.plEdit2.TabIndex = 44;
            this.plEdit2.Visible = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label17);
            this.panel3.Controls.Add(this.label18);
            this.panel3.Controls.Add(this.label19);
            this.panel3.Controls.Add(this.textBox2);
            this.panel3.Location = new System.Drawing.Point(-2, 55);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(647, 50);
            this.panel3.TabIndex = 45;
            this.panel3.Visible = false;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(483, 28);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(22, 13);
            this.label17.TabIndex = 2;
            this.label17.Text = "Ext";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(37, 29);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(23, 13);
            this.label18.TabIndex = 2;
            this.label18.Text = "Pre";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(9, 5);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(26, 13);
            this.label19.TabIndex = 1;
            this.label19.Text = "item";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(135, 26);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(335, 20);
            this.textBox2.TabIndex = 0;
            // 
            // lbExt2
            // 
            this.lbExt2.AutoSize = true;
            this.lbExt2.Location = new System.Drawing.Point(483, 28);
            this.lbExt2.Name = "lbExt2";
            this.lbExt2.Size = new System.Drawing.Size(22, 13);
            this.lbExt2.TabIndex = 2;
            this.lbExt2.Text = "Ext";
            // 
            // lbPre2
            // 
            this.lbPre2.AutoSize = true;
            this.lbPre2.Location = new System.Drawing.Point(37, 29);
            this.lbPre2.Name = "lbPre2";
            this.lbPre2.Size = new System.Drawing.Size(23, 13);
            this.lbPre2.TabIndex = 2;
            this.lbPre2.Text = "Pre";
            // 
            // lbItem2
            // 
            this.lbItem2.AutoSize = true;
            this.lbItem2.Location = new System.Drawing.Point(9, 5);
            this.lbItem2.Name = "lbItem2";
            this.lbItem2.Size = new System.Drawing.Size(26, 13);
            this.lbItem2.TabIndex = 1;
            this.lbItem2.Text = "item";
            // 
            // tbUseInput2
            // 
            this.tbUseInput2.Location = new System.Drawing.Point(135, 26);
            this.tbUseInput2.Name = "tbUseInput2";
            this.tbUseInput2.Size = new System.Drawing.Size(335, 20);
            this.tbUseInput2.TabIndex = 5;
            // 
            // QSeqPopUpEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(760, 524);
            this.Controls.Add(this.plSave);
            this.Controls.Add(this.plTxt);
            this.Controls.Add(this.plID);
            this.Controls.Add(this.plDevice);
            this.Controls.Add(this.plEdit2);
            this.Controls.Add(this.plEdit);
            this.Controls.Add(this.plGrid);
            this.Controls.Add(this.label1);
            this.Name = "QSeqPopUpEditForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "QSeqPopUpEditForm";
            this.Load += new System.EventHandler(this.QSeqPopUpEditForm_Load);
            this.plInst.ResumeLayout(false);
            this.gpInst.ResumeLayout(false);
            this.gpInst.PerformLayout();
            this.gpMobile.ResumeLayout(false);
            this.gpMobile.PerformLayout();
            this.plMobile.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgStatus)).EndInit();
            this.plGrid.ResumeLayout(false);
            this.plTxt.ResumeLayout(false);
            this.plTxt.PerformLayout();
            this.plEdit.ResumeLayout(false);
            this.plEdit.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.plDevice.ResumeLayout(false);
            this.plDevice.PerformLayout();
            this.plID.ResumeLayout(false);
            this.plID.PerformLayout();
            this.plSave.ResumeLayout(false);
            this.plEdit2.ResumeLayout(false);
            this.plEdit2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel plInst;
        private System.Windows.Forms.GroupBox gpInst;
        private System.Windows.Forms.TextBox tbPortId;
        private System.Windows.Forms.TextBox tbVisaString;
        private System.Windows.Forms.CheckBox cbOtherVisaString;
        private System.Windows.Forms.ComboBox cbSad;
        private System.Windows.Forms.ComboBox cbPad;
        private System.Windows.Forms.ComboBox cbBid;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Panel plMobile;
        private System.Windows.Forms.GroupBox gpMobile;
        private System.Windows.Forms.ComboBox cbTimeout;
        private System.Windows.Forms.ComboBox cbComPort;
        private System.Windows.Forms.ComboBox cbDiagMode;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox cbType;
        private System.Windows.Forms.ComboBox cbDeviceID;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dgStatus;
        private System.Windows.Forms.ComboBox cbNotInUse;
        private System.Windows.Forms.ComboBox cbUUT;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel plGrid;
        private System.Windows.Forms.Panel plTxt;
        private System.Windows.Forms.TextBox tbOri;
        private System.Windows.Forms.Panel plEdit;
        private System.Windows.Forms.Label lbItem;
        private System.Windows.Forms.TextBox tbUserInput;
        private System.Windows.Forms.Label lbExt;
        private System.Windows.Forms.Label lbPre;
        private System.Windows.Forms.Panel plDevice;
        private System.Windows.Forms.ComboBox cbIdGroup;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel plID;
        private System.Windows.Forms.Panel plSave;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Panel plEdit2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label lbExt2;
        private System.Windows.Forms.Label lbPre2;
        private System.Windows.Forms.Label lbItem2;
        private System.Windows.Forms.TextBox tbUseInput2;
        private System.Windows.Forms.ComboBox cbDll;
        private System.Windows.Forms.Button btnFile;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.ComboBox cbRFPortID;
    }
}
