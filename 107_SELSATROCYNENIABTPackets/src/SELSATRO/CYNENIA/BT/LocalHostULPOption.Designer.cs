namespace SELSATRO.CYNENIA.BT
{
    partial class LocalHostULPOption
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
            this.Bt5_RadioButton = new System.Windows.Forms.RadioButton();
            this.legacyRadioButton = new System.Windows.Forms.RadioButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.leTabControl = new System.Windows.Forms.TabControl();
            this.encryptionTabPage = new System.Windows.Forms.TabPage();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.negativeRadioButton = new System.Windows.Forms.RadioButton();
            this.positiveRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.reverseRandomNumberButton = new System.Windows.Forms.Button();
            this.reverseLongTermKeyButton = new System.Windows.Forms.Button();
            this.encryptedDiversifierTextBox = new System.Windows.Forms.TextBox();
            this.randomNumberComboBox = new System.Windows.Forms.ComboBox();
            this.longTermKeyComboBox = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.isoOptionsTabPage = new System.Windows.Forms.TabPage();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.checkBoxAutoAcceptIco = new System.Windows.Forms.CheckBox();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.checkBoxFraming = new System.Windows.Forms.CheckBox();
            this.groupBox21 = new System.Windows.Forms.GroupBox();
            this.textBoxMaxSDUSizeSM = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.textBoxSduIntervalSM = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.textBoxFlushTimeSM = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.textBoxBnSM = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.textBoxMaxPayloadSM = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.groupBox19 = new System.Windows.Forms.GroupBox();
            this.checkBoxCodPhySM = new System.Windows.Forms.CheckBox();
            this.checkBoxPhy2MSM = new System.Windows.Forms.CheckBox();
            this.checkBoxPhy1MSM = new System.Windows.Forms.CheckBox();
            this.groupBox20 = new System.Windows.Forms.GroupBox();
            this.textBoxMaxSDUSizeMS = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.textBoxSduIntervalMS = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.textBoxFlushTimeMS = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.textBoxMaxPayloadMS = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.checkBoxCodPhyMS = new System.Windows.Forms.CheckBox();
            this.checkBoxPhy2MMS = new System.Windows.Forms.CheckBox();
            this.checkBoxPhy1MMS = new System.Windows.Forms.CheckBox();
            this.textBoxBnMS = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.textBoxSca = new System.Windows.Forms.TextBox();
            this.textBoxPacking = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.textBoxNumCis = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.textBoxNumSubevents = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.textBoxIsoInterval = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.textBoxCigId = new System.Windows.Forms.TextBox();
            this.FilterAddressTabPage = new System.Windows.Forms.TabPage();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.leFilterAddress6TextBox = new System.Windows.Forms.TextBox();
            this.leFilterAddress5TextBox = new System.Windows.Forms.TextBox();
            this.leFilterAddress4TextBox = new System.Windows.Forms.TextBox();
            this.leFilterAddress3TextBox = new System.Windows.Forms.TextBox();
            this.leFilterAddress2TextBox = new System.Windows.Forms.TextBox();
            this.leFilterAddress1TextBox = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.leTabControl.SuspendLayout();
            this.encryptionTabPage.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.isoOptionsTabPage.SuspendLayout();
            this.groupBox17.SuspendLayout();
            this.groupBox16.SuspendLayout();
            this.groupBox21.SuspendLayout();
            this.groupBox19.SuspendLayout();
            this.groupBox20.SuspendLayout();
            this.groupBox18.SuspendLayout();
            this.FilterAddressTabPage.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.AutoSize = true;
            this.groupBox1.Controls.Add(this.Bt5_RadioButton);
            this.groupBox1.Controls.Add(this.legacyRadioButton);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(462, 51);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Bluetooth Version";
            // 
            // Bt5_RadioButton
            // 
            this.Bt5_RadioButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.Bt5_RadioButton.AutoSize = true;
            this.Bt5_RadioButton.Checked = true;
            this.Bt5_RadioButton.Location = new System.Drawing.Point(225, 17);
            this.Bt5_RadioButton.Name = "Bt5_RadioButton";
            this.Bt5_RadioButton.Size = new System.Drawing.Size(149, 17);
            this.Bt5_RadioButton.TabIndex = 1;
            this.Bt5_RadioButton.TabStop = true;
            this.Bt5_RadioButton.Text = "Extended HCI (BT ver 5.x)";
            this.Bt5_RadioButton.UseVisualStyleBackColor = true;
            // 
            // legacyRadioButton
            // 
            this.legacyRadioButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.legacyRadioButton.AutoSize = true;
            this.legacyRadioButton.Location = new System.Drawing.Point(81, 17);
            this.legacyRadioButton.Name = "legacyRadioButton";
            this.legacyRadioButton.Size = new System.Drawing.Size(72, 17);
            this.legacyRadioButton.TabIndex = 0;
            this.legacyRadioButton.Text = "Basic HCI";
            this.legacyRadioButton.UseVisualStyleBackColor = true;
            this.legacyRadioButton.CheckedChanged += new System.EventHandler(this.BluetoothVersion_CheckedChanged);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.okButton);
            this.splitContainer1.Panel2.Controls.Add(this.cancelButton);
            this.splitContainer1.Panel2.Controls.Add(this.leTabControl);
            this.splitContainer1.Size = new System.Drawing.Size(462, 599);
            this.splitContainer1.SplitterDistance = 51;
            this.splitContainer1.TabIndex = 2;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(81, 491);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(106, 35);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(269, 491);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(105, 36);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // leTabControl
            // 
            this.leTabControl.Controls.Add(this.encryptionTabPage);
            this.leTabControl.Controls.Add(this.isoOptionsTabPage);
            this.leTabControl.Controls.Add(this.FilterAddressTabPage);
            this.leTabControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.leTabControl.Location = new System.Drawing.Point(0, 0);
            this.leTabControl.Name = "leTabControl";
            this.leTabControl.SelectedIndex = 0;
            this.leTabControl.Size = new System.Drawing.Size(462, 478);
            this.leTabControl.TabIndex = 0;
            // 
            // encryptionTabPage
            // 
            this.encryptionTabPage.Controls.Add(this.groupBox15);
            this.encryptionTabPage.Controls.Add(this.groupBox14);
            this.encryptionTabPage.Location = new System.Drawing.Point(4, 22);
            this.encryptionTabPage.Name = "encryptionTabPage";
            this.encryptionTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.encryptionTabPage.Size = new System.Drawing.Size(454, 452);
            this.encryptionTabPage.TabIndex = 1;
            this.encryptionTabPage.Text = "Encryption";
            this.encryptionTabPage.UseVisualStyleBackColor = true;
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.negativeRadioButton);
            this.groupBox15.Controls.Add(this.positiveRadioButton);
            this.groupBox15.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox15.Location = new System.Drawing.Point(3, 133);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(448, 69);
            this.groupBox15.TabIndex = 32;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "Auto Reply";
            // 
            // negativeRadioButton
            // 
            this.negativeRadioButton.AutoSize = true;
            this.negativeRadioButton.Location = new System.Drawing.Point(137, 31);
            this.negativeRadioButton.Name = "negativeRadioButton";
            this.negativeRadioButton.Size = new System.Drawing.Size(68, 17);
            this.negativeRadioButton.TabIndex = 1;
            this.negativeRadioButton.Text = "Negative";
            this.negativeRadioButton.UseVisualStyleBackColor = true;
            // 
            // positiveRadioButton
            // 
            this.positiveRadioButton.AutoSize = true;
            this.positiveRadioButton.Checked = true;
            this.positiveRadioButton.Location = new System.Drawing.Point(23, 31);
            this.positiveRadioButton.Name = "positiveRadioButton";
            this.positiveRadioButton.Size = new System.Drawing.Size(62, 17);
            this.positiveRadioButton.TabIndex = 0;
            this.positiveRadioButton.TabStop = true;
            this.positiveRadioButton.Text = "Positive";
            this.positiveRadioButton.UseVisualStyleBackColor = true;
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.reverseRandomNumberButton);
            this.groupBox14.Controls.Add(this.reverseLongTermKeyButton);
            this.groupBox14.Controls.Add(this.encryptedDiversifierTextBox);
            this.groupBox14.Controls.Add(this.randomNumberComboBox);
            this.groupBox14.Controls.Add(this.longTermKeyComboBox);
            this.groupBox14.Controls.Add(this.label26);
            this.groupBox14.Controls.Add(this.label25);
            this.groupBox14.Controls.Add(this.label24);
            this.groupBox14.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox14.Location = new System.Drawing.Point(3, 3);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(448, 130);
            this.groupBox14.TabIndex = 1;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "Encryption Parameters";
            // 
            // reverseRandomNumberButton
            // 
            this.reverseRandomNumberButton.Location = new System.Drawing.Point(344, 59);
            this.reverseRandomNumberButton.Name = "reverseRandomNumberButton";
            this.reverseRandomNumberButton.Size = new System.Drawing.Size(75, 23);
            this.reverseRandomNumberButton.TabIndex = 31;
            this.reverseRandomNumberButton.Text = "Reverse";
            this.reverseRandomNumberButton.UseVisualStyleBackColor = true;
            this.reverseRandomNumberButton.Click += new System.EventHandler(this.reverseRandomNumberButton_Click);
            // 
            // reverseLongTermKeyButton
            // 
            this.reverseLongTermKeyButton.Location = new System.Drawing.Point(344, 32);
            this.reverseLongTermKeyButton.Name = "reverseLongTermKeyButton";
            this.reverseLongTermKeyButton.Size = new System.Drawing.Size(75, 23);
            this.reverseLongTermKeyButton.TabIndex = 31;
            this.reverseLongTermKeyButton.Text = "Reverse";
            this.reverseLongTermKeyButton.UseVisualStyleBackColor = true;
            this.reverseLongTermKeyButton.Click += new System.EventHandler(this.reverseLongTermKeyButton_Click);
            // 
            // encryptedDiversifierTextBox
            // 
            this.encryptedDiversifierTextBox.Location = new System.Drawing.Point(117, 92);
            this.encryptedDiversifierTextBox.MaxLength = 4;
            this.encryptedDiversifierTextBox.Name = "encryptedDiversifierTextBox";
            this.encryptedDiversifierTextBox.Size = new System.Drawing.Size(221, 20);
            this.encryptedDiversifierTextBox.TabIndex = 5;
            this.encryptedDiversifierTextBox.Text = "0000";
            // 
            // randomNumberComboBox
            // 
            this.randomNumberComboBox.FormattingEnabled = true;
            this.randomNumberComboBox.Location = new System.Drawing.Point(117, 61);
            this.randomNumberComboBox.MaxLength = 16;
            this.randomNumberComboBox.Name = "randomNumberComboBox";
            this.randomNumberComboBox.Size = new System.Drawing.Size(221, 21);
            this.randomNumberComboBox.TabIndex = 4;
            this.randomNumberComboBox.Text = "0102030405060708";
            // 
            // longTermKeyComboBox
            // 
            this.longTermKeyComboBox.FormattingEnabled = true;
            this.longTermKeyComboBox.Location = new System.Drawing.Point(117, 34);
            this.longTermKeyComboBox.MaxLength = 32;
            this.longTermKeyComboBox.Name = "longTermKeyComboBox";
            this.longTermKeyComboBox.Size = new System.Drawing.Size(221, 21);
            this.longTermKeyComboBox.TabIndex = 30;
            this.longTermKeyComboBox.Text = "0102030405060708090A0B0C0D0E0F10";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(7, 95);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(104, 13);
            this.label26.TabIndex = 2;
            this.label26.Text = "Encrypted Diversifier";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(7, 64);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(87, 13);
            this.label25.TabIndex = 1;
            this.label25.Text = "Random Number";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(7, 37);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(79, 13);
            this.label24.TabIndex = 0;
            this.label24.Text = "Long Term Key";
            // 
            // isoOptionsTabPage
            // 
            this.isoOptionsTabPage.Controls.Add(this.groupBox17);
            this.isoOptionsTabPage.Controls.Add(this.groupBox16);
            this.isoOptionsTabPage.Location = new System.Drawing.Point(4, 22);
            this.isoOptionsTabPage.Name = "isoOptionsTabPage";
            this.isoOptionsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.isoOptionsTabPage.Size = new System.Drawing.Size(454, 452);
            this.isoOptionsTabPage.TabIndex = 2;
            this.isoOptionsTabPage.Text = "ISO Options";
            this.isoOptionsTabPage.UseVisualStyleBackColor = true;
            // 
            // groupBox17
            // 
            this.groupBox17.Controls.Add(this.checkBoxAutoAcceptIco);
            this.groupBox17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox17.Location = new System.Drawing.Point(3, 354);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Size = new System.Drawing.Size(448, 95);
            this.groupBox17.TabIndex = 29;
            this.groupBox17.TabStop = false;
            this.groupBox17.Text = "Auto Reply";
            // 
            // checkBoxAutoAcceptIco
            // 
            this.checkBoxAutoAcceptIco.AutoSize = true;
            this.checkBoxAutoAcceptIco.Location = new System.Drawing.Point(10, 17);
            this.checkBoxAutoAcceptIco.Name = "checkBoxAutoAcceptIco";
            this.checkBoxAutoAcceptIco.Size = new System.Drawing.Size(190, 17);
            this.checkBoxAutoAcceptIco.TabIndex = 16;
            this.checkBoxAutoAcceptIco.Text = "Auto Accept ISO channel requests";
            this.checkBoxAutoAcceptIco.UseVisualStyleBackColor = true;
            // 
            // groupBox16
            // 
            this.groupBox16.Controls.Add(this.checkBoxFraming);
            this.groupBox16.Controls.Add(this.groupBox21);
            this.groupBox16.Controls.Add(this.groupBox20);
            this.groupBox16.Controls.Add(this.label34);
            this.groupBox16.Controls.Add(this.textBoxSca);
            this.groupBox16.Controls.Add(this.textBoxPacking);
            this.groupBox16.Controls.Add(this.label33);
            this.groupBox16.Controls.Add(this.textBoxNumCis);
            this.groupBox16.Controls.Add(this.label28);
            this.groupBox16.Controls.Add(this.label27);
            this.groupBox16.Controls.Add(this.textBoxNumSubevents);
            this.groupBox16.Controls.Add(this.label30);
            this.groupBox16.Controls.Add(this.textBoxIsoInterval);
            this.groupBox16.Controls.Add(this.label29);
            this.groupBox16.Controls.Add(this.textBoxCigId);
            this.groupBox16.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox16.Location = new System.Drawing.Point(3, 3);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(448, 351);
            this.groupBox16.TabIndex = 28;
            this.groupBox16.TabStop = false;
            this.groupBox16.Text = "LE CIG Parameters";
            // 
            // checkBoxFraming
            // 
            this.checkBoxFraming.AutoSize = true;
            this.checkBoxFraming.Location = new System.Drawing.Point(206, 26);
            this.checkBoxFraming.Name = "checkBoxFraming";
            this.checkBoxFraming.Size = new System.Drawing.Size(99, 17);
            this.checkBoxFraming.TabIndex = 36;
            this.checkBoxFraming.Text = "Enable Framing";
            this.checkBoxFraming.UseVisualStyleBackColor = true;
            // 
            // groupBox21
            // 
            this.groupBox21.Controls.Add(this.textBoxMaxSDUSizeSM);
            this.groupBox21.Controls.Add(this.label42);
            this.groupBox21.Controls.Add(this.textBoxSduIntervalSM);
            this.groupBox21.Controls.Add(this.label39);
            this.groupBox21.Controls.Add(this.textBoxFlushTimeSM);
            this.groupBox21.Controls.Add(this.label36);
            this.groupBox21.Controls.Add(this.textBoxBnSM);
            this.groupBox21.Controls.Add(this.label38);
            this.groupBox21.Controls.Add(this.textBoxMaxPayloadSM);
            this.groupBox21.Controls.Add(this.label32);
            this.groupBox21.Controls.Add(this.groupBox19);
            this.groupBox21.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox21.Location = new System.Drawing.Point(3, 140);
            this.groupBox21.Name = "groupBox21";
            this.groupBox21.Size = new System.Drawing.Size(442, 108);
            this.groupBox21.TabIndex = 35;
            this.groupBox21.TabStop = false;
            this.groupBox21.Text = "Slave to Master";
            // 
            // textBoxMaxSDUSizeSM
            // 
            this.textBoxMaxSDUSizeSM.Location = new System.Drawing.Point(257, 45);
            this.textBoxMaxSDUSizeSM.Name = "textBoxMaxSDUSizeSM";
            this.textBoxMaxSDUSizeSM.Size = new System.Drawing.Size(52, 20);
            this.textBoxMaxSDUSizeSM.TabIndex = 33;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(174, 48);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(77, 13);
            this.label42.TabIndex = 32;
            this.label42.Text = "Max SDU size:";
            // 
            // textBoxSduIntervalSM
            // 
            this.textBoxSduIntervalSM.Location = new System.Drawing.Point(257, 19);
            this.textBoxSduIntervalSM.Name = "textBoxSduIntervalSM";
            this.textBoxSduIntervalSM.Size = new System.Drawing.Size(52, 20);
            this.textBoxSduIntervalSM.TabIndex = 31;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(164, 22);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(90, 13);
            this.label39.TabIndex = 30;
            this.label39.Text = "SDU interval (us):";
            // 
            // textBoxFlushTimeSM
            // 
            this.textBoxFlushTimeSM.Location = new System.Drawing.Point(119, 19);
            this.textBoxFlushTimeSM.Name = "textBoxFlushTimeSM";
            this.textBoxFlushTimeSM.Size = new System.Drawing.Size(36, 20);
            this.textBoxFlushTimeSM.TabIndex = 5;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(44, 22);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(72, 13);
            this.label36.TabIndex = 22;
            this.label36.Text = "Flush timeout:";
            // 
            // textBoxBnSM
            // 
            this.textBoxBnSM.Location = new System.Drawing.Point(119, 71);
            this.textBoxBnSM.Name = "textBoxBnSM";
            this.textBoxBnSM.Size = new System.Drawing.Size(36, 20);
            this.textBoxBnSM.TabIndex = 15;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(41, 72);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(75, 13);
            this.label38.TabIndex = 29;
            this.label38.Text = "Burst number :";
            // 
            // textBoxMaxPayloadSM
            // 
            this.textBoxMaxPayloadSM.Location = new System.Drawing.Point(119, 45);
            this.textBoxMaxPayloadSM.Name = "textBoxMaxPayloadSM";
            this.textBoxMaxPayloadSM.Size = new System.Drawing.Size(36, 20);
            this.textBoxMaxPayloadSM.TabIndex = 7;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(1, 48);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(115, 13);
            this.label32.TabIndex = 24;
            this.label32.Text = "Maximum payload size:";
            // 
            // groupBox19
            // 
            this.groupBox19.Controls.Add(this.checkBoxCodPhySM);
            this.groupBox19.Controls.Add(this.checkBoxPhy2MSM);
            this.groupBox19.Controls.Add(this.checkBoxPhy1MSM);
            this.groupBox19.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupBox19.Location = new System.Drawing.Point(324, 16);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Size = new System.Drawing.Size(115, 89);
            this.groupBox19.TabIndex = 26;
            this.groupBox19.TabStop = false;
            this.groupBox19.Text = "Physical Type";
            // 
            // checkBoxCodPhySM
            // 
            this.checkBoxCodPhySM.AutoSize = true;
            this.checkBoxCodPhySM.Location = new System.Drawing.Point(6, 59);
            this.checkBoxCodPhySM.Name = "checkBoxCodPhySM";
            this.checkBoxCodPhySM.Size = new System.Drawing.Size(98, 17);
            this.checkBoxCodPhySM.TabIndex = 13;
            this.checkBoxCodPhySM.Text = "LE Coded PHY";
            this.checkBoxCodPhySM.UseVisualStyleBackColor = true;
            // 
            // checkBoxPhy2MSM
            // 
            this.checkBoxPhy2MSM.AutoSize = true;
            this.checkBoxPhy2MSM.Location = new System.Drawing.Point(6, 38);
            this.checkBoxPhy2MSM.Name = "checkBoxPhy2MSM";
            this.checkBoxPhy2MSM.Size = new System.Drawing.Size(82, 17);
            this.checkBoxPhy2MSM.TabIndex = 12;
            this.checkBoxPhy2MSM.Text = "LE PHY 2M";
            this.checkBoxPhy2MSM.UseVisualStyleBackColor = true;
            // 
            // checkBoxPhy1MSM
            // 
            this.checkBoxPhy1MSM.AutoSize = true;
            this.checkBoxPhy1MSM.Location = new System.Drawing.Point(6, 19);
            this.checkBoxPhy1MSM.Name = "checkBoxPhy1MSM";
            this.checkBoxPhy1MSM.Size = new System.Drawing.Size(82, 17);
            this.checkBoxPhy1MSM.TabIndex = 11;
            this.checkBoxPhy1MSM.Text = "LE PHY 1M";
            this.checkBoxPhy1MSM.UseVisualStyleBackColor = true;
            // 
            // groupBox20
            // 
            this.groupBox20.Controls.Add(this.textBoxMaxSDUSizeMS);
            this.groupBox20.Controls.Add(this.label41);
            this.groupBox20.Controls.Add(this.textBoxSduIntervalMS);
            this.groupBox20.Controls.Add(this.label40);
            this.groupBox20.Controls.Add(this.textBoxFlushTimeMS);
            this.groupBox20.Controls.Add(this.label35);
            this.groupBox20.Controls.Add(this.textBoxMaxPayloadMS);
            this.groupBox20.Controls.Add(this.label31);
            this.groupBox20.Controls.Add(this.groupBox18);
            this.groupBox20.Controls.Add(this.textBoxBnMS);
            this.groupBox20.Controls.Add(this.label37);
            this.groupBox20.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox20.Location = new System.Drawing.Point(3, 248);
            this.groupBox20.Name = "groupBox20";
            this.groupBox20.Size = new System.Drawing.Size(442, 100);
            this.groupBox20.TabIndex = 34;
            this.groupBox20.TabStop = false;
            this.groupBox20.Text = "Master to Slave";
            // 
            // textBoxMaxSDUSizeMS
            // 
            this.textBoxMaxSDUSizeMS.Location = new System.Drawing.Point(257, 45);
            this.textBoxMaxSDUSizeMS.Name = "textBoxMaxSDUSizeMS";
            this.textBoxMaxSDUSizeMS.Size = new System.Drawing.Size(52, 20);
            this.textBoxMaxSDUSizeMS.TabIndex = 32;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(174, 48);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(77, 13);
            this.label41.TabIndex = 31;
            this.label41.Text = "Max SDU size:";
            // 
            // textBoxSduIntervalMS
            // 
            this.textBoxSduIntervalMS.Location = new System.Drawing.Point(257, 19);
            this.textBoxSduIntervalMS.Name = "textBoxSduIntervalMS";
            this.textBoxSduIntervalMS.Size = new System.Drawing.Size(52, 20);
            this.textBoxSduIntervalMS.TabIndex = 30;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(164, 22);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(90, 13);
            this.label40.TabIndex = 29;
            this.label40.Text = "SDU interval (us):";
            // 
            // textBoxFlushTimeMS
            // 
            this.textBoxFlushTimeMS.Location = new System.Drawing.Point(119, 19);
            this.textBoxFlushTimeMS.Name = "textBoxFlushTimeMS";
            this.textBoxFlushTimeMS.Size = new System.Drawing.Size(36, 20);
            this.textBoxFlushTimeMS.TabIndex = 4;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(44, 22);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(72, 13);
            this.label35.TabIndex = 21;
            this.label35.Text = "Flush timeout:";
            // 
            // textBoxMaxPayloadMS
            // 
            this.textBoxMaxPayloadMS.Location = new System.Drawing.Point(119, 45);
            this.textBoxMaxPayloadMS.Name = "textBoxMaxPayloadMS";
            this.textBoxMaxPayloadMS.Size = new System.Drawing.Size(36, 20);
            this.textBoxMaxPayloadMS.TabIndex = 6;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(1, 48);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(115, 13);
            this.label31.TabIndex = 23;
            this.label31.Text = "Maximum payload size:";
            // 
            // groupBox18
            // 
            this.groupBox18.Controls.Add(this.checkBoxCodPhyMS);
            this.groupBox18.Controls.Add(this.checkBoxPhy2MMS);
            this.groupBox18.Controls.Add(this.checkBoxPhy1MMS);
            this.groupBox18.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupBox18.Location = new System.Drawing.Point(324, 16);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(115, 81);
            this.groupBox18.TabIndex = 25;
            this.groupBox18.TabStop = false;
            this.groupBox18.Text = "Physical Type";
            // 
            // checkBoxCodPhyMS
            // 
            this.checkBoxCodPhyMS.AutoSize = true;
            this.checkBoxCodPhyMS.Location = new System.Drawing.Point(13, 58);
            this.checkBoxCodPhyMS.Name = "checkBoxCodPhyMS";
            this.checkBoxCodPhyMS.Size = new System.Drawing.Size(98, 17);
            this.checkBoxCodPhyMS.TabIndex = 10;
            this.checkBoxCodPhyMS.Text = "LE Coded PHY";
            this.checkBoxCodPhyMS.UseVisualStyleBackColor = true;
            // 
            // checkBoxPhy2MMS
            // 
            this.checkBoxPhy2MMS.AutoSize = true;
            this.checkBoxPhy2MMS.Location = new System.Drawing.Point(13, 37);
            this.checkBoxPhy2MMS.Name = "checkBoxPhy2MMS";
            this.checkBoxPhy2MMS.Size = new System.Drawing.Size(82, 17);
            this.checkBoxPhy2MMS.TabIndex = 9;
            this.checkBoxPhy2MMS.Text = "LE PHY 2M";
            this.checkBoxPhy2MMS.UseVisualStyleBackColor = true;
            // 
            // checkBoxPhy1MMS
            // 
            this.checkBoxPhy1MMS.AutoSize = true;
            this.checkBoxPhy1MMS.Location = new System.Drawing.Point(13, 17);
            this.checkBoxPhy1MMS.Name = "checkBoxPhy1MMS";
            this.checkBoxPhy1MMS.Size = new System.Drawing.Size(82, 17);
            this.checkBoxPhy1MMS.TabIndex = 8;
            this.checkBoxPhy1MMS.Text = "LE PHY 1M";
            this.checkBoxPhy1MMS.UseVisualStyleBackColor = true;
            // 
            // textBoxBnMS
            // 
            this.textBoxBnMS.Location = new System.Drawing.Point(120, 71);
            this.textBoxBnMS.Name = "textBoxBnMS";
            this.textBoxBnMS.Size = new System.Drawing.Size(36, 20);
            this.textBoxBnMS.TabIndex = 14;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(44, 74);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(72, 13);
            this.label37.TabIndex = 28;
            this.label37.Text = "Burst number:";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(345, 80);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(31, 13);
            this.label34.TabIndex = 33;
            this.label34.Text = "SCA:";
            // 
            // textBoxSca
            // 
            this.textBoxSca.Location = new System.Drawing.Point(379, 77);
            this.textBoxSca.Name = "textBoxSca";
            this.textBoxSca.Size = new System.Drawing.Size(59, 20);
            this.textBoxSca.TabIndex = 32;
            // 
            // textBoxPacking
            // 
            this.textBoxPacking.Location = new System.Drawing.Point(379, 24);
            this.textBoxPacking.Name = "textBoxPacking";
            this.textBoxPacking.Size = new System.Drawing.Size(59, 20);
            this.textBoxPacking.TabIndex = 31;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(324, 27);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(49, 13);
            this.label33.TabIndex = 30;
            this.label33.Text = "Packing:";
            // 
            // textBoxNumCis
            // 
            this.textBoxNumCis.Location = new System.Drawing.Point(127, 74);
            this.textBoxNumCis.Name = "textBoxNumCis";
            this.textBoxNumCis.Size = new System.Drawing.Size(59, 20);
            this.textBoxNumCis.TabIndex = 0;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(42, 77);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(79, 13);
            this.label28.TabIndex = 17;
            this.label28.Text = "Number of CIS:";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(79, 27);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(42, 13);
            this.label27.TabIndex = 18;
            this.label27.Text = "CIG ID:";
            // 
            // textBoxNumSubevents
            // 
            this.textBoxNumSubevents.Location = new System.Drawing.Point(379, 50);
            this.textBoxNumSubevents.Name = "textBoxNumSubevents";
            this.textBoxNumSubevents.Size = new System.Drawing.Size(59, 20);
            this.textBoxNumSubevents.TabIndex = 3;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(262, 53);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(111, 13);
            this.label30.TabIndex = 20;
            this.label30.Text = "Number of subevents:";
            // 
            // textBoxIsoInterval
            // 
            this.textBoxIsoInterval.Location = new System.Drawing.Point(127, 50);
            this.textBoxIsoInterval.Name = "textBoxIsoInterval";
            this.textBoxIsoInterval.Size = new System.Drawing.Size(59, 20);
            this.textBoxIsoInterval.TabIndex = 2;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(21, 53);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(100, 13);
            this.label29.TabIndex = 19;
            this.label29.Text = "ISO Interval (msec):";
            // 
            // textBoxCigId
            // 
            this.textBoxCigId.Location = new System.Drawing.Point(127, 24);
            this.textBoxCigId.Name = "textBoxCigId";
            this.textBoxCigId.Size = new System.Drawing.Size(59, 20);
            this.textBoxCigId.TabIndex = 1;
            // 
            // FilterAddressTabPage
            // 
            this.FilterAddressTabPage.Controls.Add(this.groupBox7);
            this.FilterAddressTabPage.Location = new System.Drawing.Point(4, 22);
            this.FilterAddressTabPage.Name = "FilterAddressTabPage";
            this.FilterAddressTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.FilterAddressTabPage.Size = new System.Drawing.Size(454, 452);
            this.FilterAddressTabPage.TabIndex = 3;
            this.FilterAddressTabPage.Text = "Filter Addres";
            this.FilterAddressTabPage.UseVisualStyleBackColor = true;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.leFilterAddress6TextBox);
            this.groupBox7.Controls.Add(this.leFilterAddress5TextBox);
            this.groupBox7.Controls.Add(this.leFilterAddress4TextBox);
            this.groupBox7.Controls.Add(this.leFilterAddress3TextBox);
            this.groupBox7.Controls.Add(this.leFilterAddress2TextBox);
            this.groupBox7.Controls.Add(this.leFilterAddress1TextBox);
            this.groupBox7.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox7.Location = new System.Drawing.Point(3, 3);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(448, 80);
            this.groupBox7.TabIndex = 3;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Filter LE Address";
            // 
            // leFilterAddress6TextBox
            // 
            this.leFilterAddress6TextBox.Location = new System.Drawing.Point(242, 35);
            this.leFilterAddress6TextBox.MaxLength = 2;
            this.leFilterAddress6TextBox.Name = "leFilterAddress6TextBox";
            this.leFilterAddress6TextBox.Size = new System.Drawing.Size(41, 20);
            this.leFilterAddress6TextBox.TabIndex = 5;
            this.leFilterAddress6TextBox.Text = "FF";
            // 
            // leFilterAddress5TextBox
            // 
            this.leFilterAddress5TextBox.Location = new System.Drawing.Point(195, 35);
            this.leFilterAddress5TextBox.MaxLength = 2;
            this.leFilterAddress5TextBox.Name = "leFilterAddress5TextBox";
            this.leFilterAddress5TextBox.Size = new System.Drawing.Size(41, 20);
            this.leFilterAddress5TextBox.TabIndex = 4;
            this.leFilterAddress5TextBox.Text = "FF";
            // 
            // leFilterAddress4TextBox
            // 
            this.leFilterAddress4TextBox.Location = new System.Drawing.Point(148, 35);
            this.leFilterAddress4TextBox.MaxLength = 2;
            this.leFilterAddress4TextBox.Name = "leFilterAddress4TextBox";
            this.leFilterAddress4TextBox.Size = new System.Drawing.Size(41, 20);
            this.leFilterAddress4TextBox.TabIndex = 3;
            this.leFilterAddress4TextBox.Text = "FF";
            // 
            // leFilterAddress3TextBox
            // 
            this.leFilterAddress3TextBox.Location = new System.Drawing.Point(101, 35);
            this.leFilterAddress3TextBox.MaxLength = 2;
            this.leFilterAddress3TextBox.Name = "leFilterAddress3TextBox";
            this.leFilterAddress3TextBox.Size = new System.Drawing.Size(41, 20);
            this.leFilterAddress3TextBox.TabIndex = 2;
            this.leFilterAddress3TextBox.Text = "FF";
            // 
            // leFilterAddress2TextBox
            // 
            this.leFilterAddress2TextBox.Location = new System.Drawing.Point(54, 35);
            this.leFilterAddress2TextBox.MaxLength = 2;
            this.leFilterAddress2TextBox.Name = "leFilterAddress2TextBox";
            this.leFilterAddress2TextBox.Size = new System.Drawing.Size(41, 20);
            this.leFilterAddress2TextBox.TabIndex = 1;
            this.leFilterAddress2TextBox.Text = "FF";
            // 
            // leFilterAddress1TextBox
            // 
            this.leFilterAddress1TextBox.Location = new System.Drawing.Point(7, 35);
            this.leFilterAddress1TextBox.MaxLength = 2;
            this.leFilterAddress1TextBox.Name = "leFilterAddress1TextBox";
            this.leFilterAddress1TextBox.Size = new System.Drawing.Size(41, 20);
            this.leFilterAddress1TextBox.TabIndex = 0;
            this.leFilterAddress1TextBox.Text = "FF";
            // 
            // LocalHostULPOption
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(462, 599);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LocalHostULPOption";
            this.ShowIcon = false;
            this.Text = "LE Options";
            this.Load += new System.EventHandler(this.LeOptionsForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.leTabControl.ResumeLayout(false);
            this.encryptionTabPage.ResumeLayout(false);
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            this.isoOptionsTabPage.ResumeLayout(false);
            this.groupBox17.ResumeLayout(false);
            this.groupBox17.PerformLayout();
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            this.groupBox21.ResumeLayout(false);
            this.groupBox21.PerformLayout();
            this.groupBox19.ResumeLayout(false);
            this.groupBox19.PerformLayout();
            this.groupBox20.ResumeLayout(false);
            this.groupBox20.PerformLayout();
            this.groupBox18.ResumeLayout(false);
            this.groupBox18.PerformLayout();
            this.FilterAddressTabPage.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton Bt5_RadioButton;
        private System.Windows.Forms.RadioButton legacyRadioButton;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TabControl leTabControl;
        private System.Windows.Forms.TabPage encryptionTabPage;
        private System.Windows.Forms.TabPage isoOptionsTabPage;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.Button reverseRandomNumberButton;
        private System.Windows.Forms.Button reverseLongTermKeyButton;
        private System.Windows.Forms.TextBox encryptedDiversifierTextBox;
        private System.Windows.Forms.ComboBox randomNumberComboBox;
        private System.Windows.Forms.ComboBox longTermKeyComboBox;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.RadioButton negativeRadioButton;
        private System.Windows.Forms.RadioButton positiveRadioButton;
        private System.Windows.Forms.GroupBox groupBox17;
        private System.Windows.Forms.CheckBox checkBoxAutoAcceptIco;
        private System.Windows.Forms.GroupBox groupBox16;
        private System.Windows.Forms.CheckBox checkBoxFraming;
        private System.Windows.Forms.GroupBox groupBox21;
        private System.Windows.Forms.TextBox textBoxMaxSDUSizeSM;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TextBox textBoxSduIntervalSM;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.TextBox textBoxFlushTimeSM;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox textBoxBnSM;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TextBox textBoxMaxPayloadSM;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.GroupBox groupBox19;
        private System.Windows.Forms.CheckBox checkBoxCodPhySM;
        private System.Windows.Forms.CheckBox checkBoxPhy2MSM;
        private System.Windows.Forms.CheckBox checkBoxPhy1MSM;
        private System.Windows.Forms.GroupBox groupBox20;
        private System.Windows.Forms.TextBox textBoxMaxSDUSizeMS;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.TextBox textBoxSduIntervalMS;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox textBoxFlushTimeMS;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TextBox textBoxMaxPayloadMS;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.GroupBox groupBox18;
        private System.Windows.Forms.CheckBox checkBoxCodPhyMS;
        private System.Windows.Forms.CheckBox checkBoxPhy2MMS;
        private System.Windows.Forms.CheckBox checkBoxPhy1MMS;
        private System.Windows.Forms.TextBox textBoxBnMS;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox textBoxSca;
        private System.Windows.Forms.TextBox textBoxPacking;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox textBoxNumCis;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox textBoxNumSubevents;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox textBoxIsoInterval;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox textBoxCigId;
        private System.Windows.Forms.TabPage FilterAddressTabPage;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.TextBox leFilterAddress6TextBox;
        private System.Windows.Forms.TextBox leFilterAddress5TextBox;
        private System.Windows.Forms.TextBox leFilterAddress4TextBox;
        private System.Windows.Forms.TextBox leFilterAddress3TextBox;
        private System.Windows.Forms.TextBox leFilterAddress2TextBox;
        private System.Windows.Forms.TextBox leFilterAddress1TextBox;
    }
}
