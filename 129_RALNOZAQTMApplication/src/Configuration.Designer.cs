namespace RALNOZA.QTMApplication
{
    partial class Configuration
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Configuration));
            this.ultraTab1 = new System.Windows.Forms.TabPage();
            this.ultraTabPageControl3 = new System.Windows.Forms.Panel();
            this.groupBoxCustomLinkOptions = new System.Windows.Forms.GroupBox();
            this.textBoxToolTip = new System.Windows.Forms.TextBox();
            this.ultraLabel8 = new System.Windows.Forms.Label();
            this.textBoxAppArgs = new System.Windows.Forms.TextBox();
            this.ultraLabel6 = new System.Windows.Forms.Label();
            this.textBoxAppName = new System.Windows.Forms.TextBox();
            this.ultraLabel3 = new System.Windows.Forms.Label();
            this.btnFileBrowse = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chkShowFailedTests = new System.Windows.Forms.CheckBox();
            this.chkClearSerialNumber = new System.Windows.Forms.CheckBox();
            this.chkSuppressResultsDialog = new System.Windows.Forms.CheckBox();
            this.chkSuppressSerialNumberDialog = new System.Windows.Forms.CheckBox();
            this.groupBoxDebugWindows = new System.Windows.Forms.GroupBox();
            this.groupBoxSetWindowUpdate = new System.Windows.Forms.GroupBox();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.chkAutoResize = new System.Windows.Forms.CheckBox();
            this.chkShowDateStamp = new System.Windows.Forms.CheckBox();
            this.chkShowTimeStamp = new System.Windows.Forms.CheckBox();
            this.chkRefreshCurrentSettings = new System.Windows.Forms.CheckBox();
            this.cmbMaxDebugUICharacters = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.chkSaveOnFailure = new System.Windows.Forms.CheckBox();
            this.chkSaveInSubFolder = new System.Windows.Forms.CheckBox();
            this.chkSeperateTraceLevelWindows = new System.Windows.Forms.CheckBox();
            this.chkShowDebugMessages = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbDebugTraceLevel = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtDebugWindowLocation = new System.Windows.Forms.TextBox();
            this.chkAutoScrollDebugWindows = new System.Windows.Forms.CheckBox();
            this.chkSaveAll = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnDebugSave = new System.Windows.Forms.Button();
            this.ultraLabel7 = new System.Windows.Forms.Label();
            this.groupBoxTestResultsPlugin = new System.Windows.Forms.GroupBox();
            this.grpMessageProcessingOptions = new System.Windows.Forms.GroupBox();
            this.rbEndofUnit = new System.Windows.Forms.RadioButton();
            this.rbAutoUpdate = new System.Windows.Forms.RadioButton();
            this.txtTestResultsSaveLocation = new System.Windows.Forms.TextBox();
            this.ultraLabel12 = new System.Windows.Forms.Label();
            this.btnTestResultsSaveLocation = new System.Windows.Forms.Button();
            this.lblTestResultUpdate = new System.Windows.Forms.Label();
            this.ultraTab2 = new System.Windows.Forms.TabPage();
            this.ultraTabPageControl1 = new System.Windows.Forms.Panel();
            this.groupBoxLookandFeel = new System.Windows.Forms.GroupBox();
            this.numUpDnTreeMargin = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBoxOptionSetIcon = new System.Windows.Forms.GroupBox();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.ultraLabel1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.ultraLabel2 = new System.Windows.Forms.Label();
            this.txtFont = new System.Windows.Forms.TextBox();
            this.groupBoxStartupOptions = new System.Windows.Forms.GroupBox();
            this.checkBoxAutoSync = new System.Windows.Forms.CheckBox();
            this.ultraLabel11 = new System.Windows.Forms.Label();
            this.txtBoxCustomStartEvents = new System.Windows.Forms.TextBox();
            this.ultraLabel4 = new System.Windows.Forms.Label();
            this.ultraCheckPreviousOpen = new System.Windows.Forms.CheckBox();
            this.btnOpenAlwaysfile = new System.Windows.Forms.Button();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.ultraLabel5 = new System.Windows.Forms.Label();
            this.txtOpenFileAtStart = new System.Windows.Forms.TextBox();
            this.groupBoxMisv = new System.Windows.Forms.GroupBox();
            this.skipOnIssues = new System.Windows.Forms.Button();
            this.buttonBailOutDetails = new System.Windows.Forms.Button();
            this.chkShowSingleStepTestCaseSteps = new System.Windows.Forms.CheckBox();
            this.chkBoxWarnXmlForDBMissing = new System.Windows.Forms.CheckBox();
            this.chkMinimize = new System.Windows.Forms.CheckBox();
            this.chkAskBeforeStop = new System.Windows.Forms.CheckBox();
            this.chkDoubleClickRunTest = new System.Windows.Forms.CheckBox();
            this.btnAdvancedOptions = new System.Windows.Forms.Button();
            this.btnDllPaths = new System.Windows.Forms.Button();
            this.ultraCheckSuppressSplashScreen = new System.Windows.Forms.CheckBox();
            this.chkResetGlobalVariables = new System.Windows.Forms.CheckBox();
            this.ultraCheckVerifyDll = new System.Windows.Forms.CheckBox();
            this.ultraCheckSupressWarnings = new System.Windows.Forms.CheckBox();
            this.uchkEnableTracing = new System.Windows.Forms.CheckBox();
            this.chkShowToolTips = new System.Windows.Forms.CheckBox();
            this.uchkEnableSound = new System.Windows.Forms.CheckBox();
            this.groupBoxPlugin = new System.Windows.Forms.GroupBox();
            this.checkedListBoxPlugins = new System.Windows.Forms.CheckedListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbTreeTabs = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ultraTab3 = new System.Windows.Forms.TabPage();
            this.ultraTabPageControl2 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.chkBoxSaveSuiteToGV = new System.Windows.Forms.CheckBox();
            this.buttonConfigureGlobals = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.radioBtnAllLoopCond = new System.Windows.Forms.RadioButton();
            this.radioBtnConfigLoopCond = new System.Windows.Forms.RadioButton();
            this.buttonConfigureSuiteLoopConditions = new System.Windows.Forms.Button();
            this.ultraCheckEnableSUITEOutParam = new System.Windows.Forms.CheckBox();
            this.textBoxListOfDebugWinNames = new System.Windows.Forms.TextBox();
            this.ultraCheckLoadDebugWindows = new System.Windows.Forms.CheckBox();
            this.ultraCheckEnableHiveTracing = new System.Windows.Forms.CheckBox();
            this.ultraTab4 = new System.Windows.Forms.TabPage();
            this.ultraTabPageControl4 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkBoxAllowOperatorAbort = new System.Windows.Forms.CheckBox();
            this.buttonEditSecurity = new System.Windows.Forms.Button();
            this.checkBoxAllowOperatorRun = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.ultraTabSharedControlsPage1 = new System.Windows.Forms.TabPage();
            this.utcMain = new System.Windows.Forms.TabControl();
            this.toolTipConfigure = new System.Windows.Forms.ToolTip(this.components);
            this.checkBoxSyncDescriptions = new System.Windows.Forms.CheckBox();
            this.ultraTab1.SuspendLayout();
            this.ultraTabPageControl3.SuspendLayout();
            this.groupBoxCustomLinkOptions.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBoxDebugWindows.SuspendLayout();
            this.groupBoxSetWindowUpdate.SuspendLayout();
            this.groupBoxTestResultsPlugin.SuspendLayout();
            this.grpMessageProcessingOptions.SuspendLayout();
            this.ultraTab2.SuspendLayout();
            this.ultraTabPageControl1.SuspendLayout();
            this.groupBoxLookandFeel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnTreeMargin)).BeginInit();
            this.groupBoxOptionSetIcon.SuspendLayout();
            this.groupBoxStartupOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.groupBoxMisv.SuspendLayout();
            this.groupBoxPlugin.SuspendLayout();
            this.ultraTab3.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.ultraTab4.SuspendLayout();
            this.ultraTabPageControl4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.utcMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTab1
            // 
            this.ultraTab1.Controls.Add(this.ultraTabPageControl3);
            this.ultraTab1.Location = new System.Drawing.Point(4, 22);
            this.ultraTab1.Name = "ultraTab1";
            this.ultraTab1.Size = new System.Drawing.Size(602, 591);
            this.ultraTab1.TabIndex = 1;
            this.ultraTab1.Text = "Test Tree Configuration";
            this.ultraTab1.UseVisualStyleBackColor = true;
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.BackColor = System.Drawing.SystemColors.Window;
            this.ultraTabPageControl3.Controls.Add(this.groupBoxCustomLinkOptions);
            this.ultraTabPageControl3.Controls.Add(this.groupBox4);
            this.ultraTabPageControl3.Controls.Add(this.groupBoxDebugWindows);
            this.ultraTabPageControl3.Controls.Add(this.groupBoxTestResultsPlugin);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(0, 5);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(572, 570);
            this.ultraTabPageControl3.TabIndex = 0;
            // 
            // groupBoxCustomLinkOptions
            // 
            this.groupBoxCustomLinkOptions.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxCustomLinkOptions.Controls.Add(this.textBoxToolTip);
            this.groupBoxCustomLinkOptions.Controls.Add(this.ultraLabel8);
            this.groupBoxCustomLinkOptions.Controls.Add(this.textBoxAppArgs);
            this.groupBoxCustomLinkOptions.Controls.Add(this.ultraLabel6);
            this.groupBoxCustomLinkOptions.Controls.Add(this.textBoxAppName);
            this.groupBoxCustomLinkOptions.Controls.Add(this.ultraLabel3);
            this.groupBoxCustomLinkOptions.Controls.Add(this.btnFileBrowse);
            this.groupBoxCustomLinkOptions.Location = new System.Drawing.Point(9, 469);
            this.groupBoxCustomLinkOptions.Name = "groupBoxCustomLinkOptions";
            this.groupBoxCustomLinkOptions.Size = new System.Drawing.Size(560, 98);
            this.groupBoxCustomLinkOptions.TabIndex = 3;
            this.groupBoxCustomLinkOptions.TabStop = false;
            this.groupBoxCustomLinkOptions.Text = "Custom Tool Link";
            // 
            // textBoxToolTip
            // 
            this.textBoxToolTip.Location = new System.Drawing.Point(138, 69);
            this.textBoxToolTip.Name = "textBoxToolTip";
            this.textBoxToolTip.Size = new System.Drawing.Size(386, 20);
            this.textBoxToolTip.TabIndex = 6;
            this.textBoxToolTip.TextChanged += new System.EventHandler(this.textBoxToolTip_TextChanged);
            // 
            // ultraLabel8
            // 
            this.ultraLabel8.Location = new System.Drawing.Point(11, 69);
            this.ultraLabel8.Name = "ultraLabel8";
            this.ultraLabel8.Size = new System.Drawing.Size(115, 23);
            this.ultraLabel8.TabIndex = 5;
            this.ultraLabel8.Text = "Tool Tip";
            // 
            // textBoxAppArgs
            // 
            this.textBoxAppArgs.Location = new System.Drawing.Point(138, 45);
            this.textBoxAppArgs.Name = "textBoxAppArgs";
            this.textBoxAppArgs.Size = new System.Drawing.Size(386, 20);
            this.textBoxAppArgs.TabIndex = 4;
            this.textBoxAppArgs.TextChanged += new System.EventHandler(this.textBoxAppArgs_TextChanged);
            // 
            // ultraLabel6
            // 
            this.ultraLabel6.Location = new System.Drawing.Point(11, 45);
            this.ultraLabel6.Name = "ultraLabel6";
            this.ultraLabel6.Size = new System.Drawing.Size(115, 23);
            this.ultraLabel6.TabIndex = 3;
            this.ultraLabel6.Text = "Arguments";
            // 
            // textBoxAppName
            // 
            this.textBoxAppName.Location = new System.Drawing.Point(138, 19);
            this.textBoxAppName.Name = "textBoxAppName";
            this.textBoxAppName.Size = new System.Drawing.Size(386, 20);
            this.textBoxAppName.TabIndex = 1;
            this.textBoxAppName.Text = "iexplore.exe";
            this.textBoxAppName.TextChanged += new System.EventHandler(this.textBoxAppName_TextChanged);
            // 
            // ultraLabel3
            // 
            this.ultraLabel3.Location = new System.Drawing.Point(11, 19);
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.Size = new System.Drawing.Size(115, 23);
            this.ultraLabel3.TabIndex = 0;
            this.ultraLabel3.Text = "Application Name";
            // 
            // btnFileBrowse
            // 
            this.btnFileBrowse.Location = new System.Drawing.Point(530, 16);
            this.btnFileBrowse.Name = "btnFileBrowse";
            this.btnFileBrowse.Size = new System.Drawing.Size(24, 23);
            this.btnFileBrowse.TabIndex = 2;
            this.btnFileBrowse.Text = "...";
            this.btnFileBrowse.Click += new System.EventHandler(this.ultraButtonFileBrowse_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.BackColor = System.Drawing.Color.Transparent;
            this.groupBox4.Controls.Add(this.chkShowFailedTests);
            this.groupBox4.Controls.Add(this.chkClearSerialNumber);
            this.groupBox4.Controls.Add(this.chkSuppressResultsDialog);
            this.groupBox4.Controls.Add(this.chkSuppressSerialNumberDialog);
            this.groupBox4.Location = new System.Drawing.Point(5, 394);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(558, 69);
            this.groupBox4.TabIndex = 2;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "GoNoGo Options";
            // 
            // chkShowFailedTests
            // 
            this.chkShowFailedTests.AutoSize = true;
            this.chkShowFailedTests.Location = new System.Drawing.Point(283, 43);
            this.chkShowFailedTests.Name = "chkShowFailedTests";
            this.chkShowFailedTests.Size = new System.Drawing.Size(146, 17);
            this.chkShowFailedTests.TabIndex = 3;
            this.chkShowFailedTests.Text = "Show Failed Tests at end";
            this.chkShowFailedTests.ThreeState = true;
            this.chkShowFailedTests.UseVisualStyleBackColor = true;
            this.chkShowFailedTests.CheckedChanged += new System.EventHandler(this.SetTreeChangedFlagEvent);
            // 
            // chkClearSerialNumber
            // 
            this.chkClearSerialNumber.AutoSize = true;
            this.chkClearSerialNumber.Location = new System.Drawing.Point(11, 43);
            this.chkClearSerialNumber.Name = "chkClearSerialNumber";
            this.chkClearSerialNumber.Size = new System.Drawing.Size(195, 17);
            this.chkClearSerialNumber.TabIndex = 1;
            this.chkClearSerialNumber.Text = "Clear Serial Number After Each Run";
            this.chkClearSerialNumber.UseVisualStyleBackColor = true;
            this.chkClearSerialNumber.CheckedChanged += new System.EventHandler(this.SetTreeChangedFlagEvent);
            // 
            // chkSuppressResultsDialog
            // 
            this.chkSuppressResultsDialog.AutoSize = true;
            this.chkSuppressResultsDialog.Location = new System.Drawing.Point(283, 20);
            this.chkSuppressResultsDialog.Name = "chkSuppressResultsDialog";
            this.chkSuppressResultsDialog.Size = new System.Drawing.Size(141, 17);
            this.chkSuppressResultsDialog.TabIndex = 2;
            this.chkSuppressResultsDialog.Text = "Suppress Results Dialog";
            this.chkSuppressResultsDialog.UseVisualStyleBackColor = true;
            this.chkSuppressResultsDialog.CheckedChanged += new System.EventHandler(this.SetTreeChangedFlagEvent);
            // 
            // chkSuppressSerialNumberDialog
            // 
            this.chkSuppressSerialNumberDialog.AutoSize = true;
            this.chkSuppressSerialNumberDialog.Location = new System.Drawing.Point(11, 20);
            this.chkSuppressSerialNumberDialog.Name = "chkSuppressSerialNumberDialog";
            this.chkSuppressSerialNumberDialog.Size = new System.Drawing.Size(172, 17);
            this.chkSuppressSerialNumberDialog.TabIndex = 0;
            this.chkSuppressSerialNumberDialog.Text = "Suppress Serial Number Dialog";
            this.chkSuppressSerialNumberDialog.UseVisualStyleBackColor = true;
            this.chkSuppressSerialNumberDialog.CheckedChanged += new System.EventHandler(this.SetTreeChangedFlagEvent);
            // 
            // groupBoxDebugWindows
            // 
            this.groupBoxDebugWindows.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxDebugWindows.Controls.Add(this.groupBoxSetWindowUpdate);
            this.groupBoxDebugWindows.Controls.Add(this.chkAutoResize);
            this.groupBoxDebugWindows.Controls.Add(this.chkShowDateStamp);
            this.groupBoxDebugWindows.Controls.Add(this.chkShowTimeStamp);
            this.groupBoxDebugWindows.Controls.Add(this.chkRefreshCurrentSettings);
            this.groupBoxDebugWindows.Controls.Add(this.cmbMaxDebugUICharacters);
            this.groupBoxDebugWindows.Controls.Add(this.label7);
            this.groupBoxDebugWindows.Controls.Add(this.chkSaveOnFailure);
            this.groupBoxDebugWindows.Controls.Add(this.chkSaveInSubFolder);
            this.groupBoxDebugWindows.Controls.Add(this.chkSeperateTraceLevelWindows);
            this.groupBoxDebugWindows.Controls.Add(this.chkShowDebugMessages);
            this.groupBoxDebugWindows.Controls.Add(this.label6);
            this.groupBoxDebugWindows.Controls.Add(this.label4);
            this.groupBoxDebugWindows.Controls.Add(this.cmbDebugTraceLevel);
            this.groupBoxDebugWindows.Controls.Add(this.label3);
            this.groupBoxDebugWindows.Controls.Add(this.label8);
            this.groupBoxDebugWindows.Controls.Add(this.txtDebugWindowLocation);
            this.groupBoxDebugWindows.Controls.Add(this.chkAutoScrollDebugWindows);
            this.groupBoxDebugWindows.Controls.Add(this.chkSaveAll);
            this.groupBoxDebugWindows.Controls.Add(this.label2);
            this.groupBoxDebugWindows.Controls.Add(this.btnDebugSave);
            this.groupBoxDebugWindows.Controls.Add(this.ultraLabel7);
            this.groupBoxDebugWindows.Location = new System.Drawing.Point(5, 85);
            this.groupBoxDebugWindows.Name = "groupBoxDebugWindows";
            this.groupBoxDebugWindows.Size = new System.Drawing.Size(558, 303);
            this.groupBoxDebugWindows.TabIndex = 1;
            this.groupBoxDebugWindows.TabStop = false;
            this.groupBoxDebugWindows.Text = "Debug Windows";
            // 
            // groupBoxSetWindowUpdate
            // 
            this.groupBoxSetWindowUpdate.Controls.Add(this.radioButton3);
            this.groupBoxSetWindowUpdate.Controls.Add(this.radioButton2);
            this.groupBoxSetWindowUpdate.Controls.Add(this.radioButton1);
            this.groupBoxSetWindowUpdate.Location = new System.Drawing.Point(159, 200);
            this.groupBoxSetWindowUpdate.Name = "groupBoxSetWindowUpdate";
            this.groupBoxSetWindowUpdate.Size = new System.Drawing.Size(279, 25);
            this.groupBoxSetWindowUpdate.TabIndex = 24;
            this.groupBoxSetWindowUpdate.TabStop = false;
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(180, 7);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(78, 17);
            this.radioButton3.TabIndex = 2;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "End of Unit";
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.CheckedChanged += new System.EventHandler(this.SetTreeChangedFlagEvent);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(98, 8);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(82, 17);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "End Of Test";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.SetTreeChangedFlagEvent);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(6, 8);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(85, 17);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Auto Update";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.SetTreeChangedFlagEvent);
            // 
            // chkAutoResize
            // 
            this.chkAutoResize.AutoSize = true;
            this.chkAutoResize.Enabled = false;
            this.chkAutoResize.Location = new System.Drawing.Point(180, 122);
            this.chkAutoResize.Name = "chkAutoResize";
            this.chkAutoResize.Size = new System.Drawing.Size(173, 17);
            this.chkAutoResize.TabIndex = 23;
            this.chkAutoResize.Text = "Auto Resizing Debug Windows";
            this.toolTipConfigure.SetToolTip(this.chkAutoResize, "Automatic Resizing Debug Windows to fit on the screen.");
            this.chkAutoResize.UseVisualStyleBackColor = true;
            // 
            // chkShowDateStamp
            // 
            this.chkShowDateStamp.AutoSize = true;
            this.chkShowDateStamp.Enabled = false;
            this.chkShowDateStamp.Location = new System.Drawing.Point(360, 122);
            this.chkShowDateStamp.Name = "chkShowDateStamp";
            this.chkShowDateStamp.Size = new System.Drawing.Size(112, 17);
            this.chkShowDateStamp.TabIndex = 22;
            this.chkShowDateStamp.Text = "Show Date Stamp";
            this.toolTipConfigure.SetToolTip(this.chkShowDateStamp, "Show date stamp on each new debug message.");
            this.chkShowDateStamp.UseVisualStyleBackColor = true;
            // 
            // chkShowTimeStamp
            // 
            this.chkShowTimeStamp.AutoSize = true;
            this.chkShowTimeStamp.Enabled = false;
            this.chkShowTimeStamp.Location = new System.Drawing.Point(360, 145);
            this.chkShowTimeStamp.Name = "chkShowTimeStamp";
            this.chkShowTimeStamp.Size = new System.Drawing.Size(112, 17);
            this.chkShowTimeStamp.TabIndex = 21;
            this.chkShowTimeStamp.Text = "Show Time Stamp";
            this.toolTipConfigure.SetToolTip(this.chkShowTimeStamp, "Show time stamp on each new debug message.");
            this.chkShowTimeStamp.UseVisualStyleBackColor = true;
            // 
            // chkRefreshCurrentSettings
            // 
            this.chkRefreshCurrentSettings.AutoSize = true;
            this.chkRefreshCurrentSettings.Checked = true;
            this.chkRefreshCurrentSettings.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRefreshCurrentSettings.Enabled = false;
            this.chkRefreshCurrentSettings.Location = new System.Drawing.Point(21, 145);
            this.chkRefreshCurrentSettings.Name = "chkRefreshCurrentSettings";
            this.chkRefreshCurrentSettings.Size = new System.Drawing.Size(95, 17);
            this.chkRefreshCurrentSettings.TabIndex = 20;
            this.chkRefreshCurrentSettings.Text = "Reset Settings";
            this.toolTipConfigure.SetToolTip(this.chkRefreshCurrentSettings, "When checked, the individual setting in  all Debug windows will be reset to match" +
                    " the global debug window settings in this window.");
            this.chkRefreshCurrentSettings.UseVisualStyleBackColor = true;
            // 
            // cmbMaxDebugUICharacters
            // 
            this.cmbMaxDebugUICharacters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMaxDebugUICharacters.FormattingEnabled = true;
            this.cmbMaxDebugUICharacters.Items.AddRange(new object[] {
            "1200000",
            "1500000",
            "1800000",
            "No Limit"});
            this.cmbMaxDebugUICharacters.Location = new System.Drawing.Point(159, 173);
            this.cmbMaxDebugUICharacters.Name = "cmbMaxDebugUICharacters";
            this.cmbMaxDebugUICharacters.Size = new System.Drawing.Size(121, 21);
            this.cmbMaxDebugUICharacters.TabIndex = 19;
            this.cmbMaxDebugUICharacters.SelectedIndexChanged += new System.EventHandler(this.cmbMaxDebugUICharacters_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(19, 176);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(127, 13);
            this.label7.TabIndex = 18;
            this.label7.Text = "Max characters to display";
            // 
            // chkSaveOnFailure
            // 
            this.chkSaveOnFailure.Location = new System.Drawing.Point(304, 71);
            this.chkSaveOnFailure.Name = "chkSaveOnFailure";
            this.chkSaveOnFailure.Size = new System.Drawing.Size(178, 20);
            this.chkSaveOnFailure.TabIndex = 17;
            this.chkSaveOnFailure.Text = "Save Only on GoNoGo Failure";
            this.toolTipConfigure.SetToolTip(this.chkSaveOnFailure, "Save data to a file only if the GoNoGo fails.");
            this.chkSaveOnFailure.CheckedChanged += new System.EventHandler(this.chkShowDebugMessages_CheckedChanged);
            // 
            // chkSaveInSubFolder
            // 
            this.chkSaveInSubFolder.Location = new System.Drawing.Point(179, 71);
            this.chkSaveInSubFolder.Name = "chkSaveInSubFolder";
            this.chkSaveInSubFolder.Size = new System.Drawing.Size(115, 20);
            this.chkSaveInSubFolder.TabIndex = 16;
            this.chkSaveInSubFolder.Text = "Save  in Subfolder";
            this.toolTipConfigure.SetToolTip(this.chkSaveInSubFolder, "Creates Sub folders for each debug window and saves it there");
            this.chkSaveInSubFolder.CheckedChanged += new System.EventHandler(this.chkShowDebugMessages_CheckedChanged);
            // 
            // chkSeperateTraceLevelWindows
            // 
            this.chkSeperateTraceLevelWindows.AutoSize = true;
            this.chkSeperateTraceLevelWindows.Location = new System.Drawing.Point(346, 274);
            this.chkSeperateTraceLevelWindows.Name = "chkSeperateTraceLevelWindows";
            this.chkSeperateTraceLevelWindows.Size = new System.Drawing.Size(176, 17);
            this.chkSeperateTraceLevelWindows.TabIndex = 15;
            this.chkSeperateTraceLevelWindows.Text = "Separate Trace Level Windows";
            this.chkSeperateTraceLevelWindows.UseVisualStyleBackColor = true;
            this.chkSeperateTraceLevelWindows.CheckedChanged += new System.EventHandler(this.SetTreeChangedFlagEvent);
            // 
            // chkShowDebugMessages
            // 
            this.chkShowDebugMessages.AutoSize = true;
            this.chkShowDebugMessages.Location = new System.Drawing.Point(21, 122);
            this.chkShowDebugMessages.Name = "chkShowDebugMessages";
            this.chkShowDebugMessages.Size = new System.Drawing.Size(139, 17);
            this.chkShowDebugMessages.TabIndex = 14;
            this.chkShowDebugMessages.Text = "Show Debug Messages";
            this.chkShowDebugMessages.UseVisualStyleBackColor = true;
            this.chkShowDebugMessages.CheckedChanged += new System.EventHandler(this.chkShowDebugMessages_CheckedChanged);
            this.chkShowDebugMessages.Click += new System.EventHandler(this.chkShowDebugMessages_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(39, 275);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(97, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "Select Trace Level";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Green;
            this.label4.Location = new System.Drawing.Point(3, 248);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Trace Level";
            // 
            // cmbDebugTraceLevel
            // 
            this.cmbDebugTraceLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDebugTraceLevel.FormattingEnabled = true;
            this.cmbDebugTraceLevel.Items.AddRange(new object[] {
            "Off",
            "Error",
            "Warning",
            "Info",
            "Verbose"});
            this.cmbDebugTraceLevel.Location = new System.Drawing.Point(159, 272);
            this.cmbDebugTraceLevel.Name = "cmbDebugTraceLevel";
            this.cmbDebugTraceLevel.Size = new System.Drawing.Size(152, 21);
            this.cmbDebugTraceLevel.TabIndex = 12;
            this.cmbDebugTraceLevel.SelectedIndexChanged += new System.EventHandler(this.SetTreeChangedFlagEvent);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Green;
            this.label3.Location = new System.Drawing.Point(3, 106);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(101, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "UI Window Settings";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(19, 209);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(118, 13);
            this.label8.TabIndex = 8;
            this.label8.Text = "Window Update Option";
            // 
            // txtDebugWindowLocation
            // 
            this.txtDebugWindowLocation.Location = new System.Drawing.Point(138, 44);
            this.txtDebugWindowLocation.Name = "txtDebugWindowLocation";
            this.txtDebugWindowLocation.Size = new System.Drawing.Size(384, 20);
            this.txtDebugWindowLocation.TabIndex = 2;
            this.txtDebugWindowLocation.TextChanged += new System.EventHandler(this.SetTreeChangedFlagEvent);
            // 
            // chkAutoScrollDebugWindows
            // 
            this.chkAutoScrollDebugWindows.AutoSize = true;
            this.chkAutoScrollDebugWindows.Enabled = false;
            this.chkAutoScrollDebugWindows.Location = new System.Drawing.Point(180, 145);
            this.chkAutoScrollDebugWindows.Name = "chkAutoScrollDebugWindows";
            this.chkAutoScrollDebugWindows.Size = new System.Drawing.Size(159, 17);
            this.chkAutoScrollDebugWindows.TabIndex = 7;
            this.chkAutoScrollDebugWindows.Text = "Auto Scroll Debug Windows";
            this.chkAutoScrollDebugWindows.UseVisualStyleBackColor = true;
            this.chkAutoScrollDebugWindows.CheckedChanged += new System.EventHandler(this.SetTreeChangedFlagEvent);
            // 
            // chkSaveAll
            // 
            this.chkSaveAll.Location = new System.Drawing.Point(21, 71);
            this.chkSaveAll.Name = "chkSaveAll";
            this.chkSaveAll.Size = new System.Drawing.Size(152, 20);
            this.chkSaveAll.TabIndex = 4;
            this.chkSaveAll.Text = "Save All Debug Windows";
            this.toolTipConfigure.SetToolTip(this.chkSaveAll, "Saves the contents of the Window");
            this.chkSaveAll.CheckedChanged += new System.EventHandler(this.SetTreeChangedFlagEvent);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Green;
            this.label2.Location = new System.Drawing.Point(3, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Data Collection";
            // 
            // btnDebugSave
            // 
            this.btnDebugSave.Location = new System.Drawing.Point(528, 44);
            this.btnDebugSave.Name = "btnDebugSave";
            this.btnDebugSave.Size = new System.Drawing.Size(24, 23);
            this.btnDebugSave.TabIndex = 3;
            this.btnDebugSave.Text = "...";
            this.btnDebugSave.Click += new System.EventHandler(this.ultraButtonDebugSave_Click_1);
            // 
            // ultraLabel7
            // 
            this.ultraLabel7.Location = new System.Drawing.Point(46, 42);
            this.ultraLabel7.Name = "ultraLabel7";
            this.ultraLabel7.Size = new System.Drawing.Size(86, 23);
            this.ultraLabel7.TabIndex = 1;
            this.ultraLabel7.Text = "Save Location";
            // 
            // groupBoxTestResultsPlugin
            // 
            this.groupBoxTestResultsPlugin.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxTestResultsPlugin.Controls.Add(this.grpMessageProcessingOptions);
            this.groupBoxTestResultsPlugin.Controls.Add(this.txtTestResultsSaveLocation);
            this.groupBoxTestResultsPlugin.Controls.Add(this.ultraLabel12);
            this.groupBoxTestResultsPlugin.Controls.Add(this.btnTestResultsSaveLocation);
            this.groupBoxTestResultsPlugin.Controls.Add(this.lblTestResultUpdate);
            this.groupBoxTestResultsPlugin.Location = new System.Drawing.Point(5, 3);
            this.groupBoxTestResultsPlugin.Name = "groupBoxTestResultsPlugin";
            this.groupBoxTestResultsPlugin.Size = new System.Drawing.Size(558, 76);
            this.groupBoxTestResultsPlugin.TabIndex = 0;
            this.groupBoxTestResultsPlugin.TabStop = false;
            this.groupBoxTestResultsPlugin.Text = "Test Results Plugin";
            // 
            // grpMessageProcessingOptions
            // 
            this.grpMessageProcessingOptions.Controls.Add(this.rbEndofUnit);
            this.grpMessageProcessingOptions.Controls.Add(this.rbAutoUpdate);
            this.grpMessageProcessingOptions.Location = new System.Drawing.Point(195, 44);
            this.grpMessageProcessingOptions.Name = "grpMessageProcessingOptions";
            this.grpMessageProcessingOptions.Size = new System.Drawing.Size(277, 32);
            this.grpMessageProcessingOptions.TabIndex = 5;
            this.grpMessageProcessingOptions.TabStop = false;
            // 
            // rbEndofUnit
            // 
            this.rbEndofUnit.AutoSize = true;
            this.rbEndofUnit.Location = new System.Drawing.Point(134, 9);
            this.rbEndofUnit.Name = "rbEndofUnit";
            this.rbEndofUnit.Size = new System.Drawing.Size(78, 17);
            this.rbEndofUnit.TabIndex = 1;
            this.rbEndofUnit.TabStop = true;
            this.rbEndofUnit.Text = "End of Unit";
            this.rbEndofUnit.UseVisualStyleBackColor = true;
            this.rbEndofUnit.CheckedChanged += new System.EventHandler(this.SetTreeChangedFlagEvent);
            // 
            // rbAutoUpdate
            // 
            this.rbAutoUpdate.AutoSize = true;
            this.rbAutoUpdate.Location = new System.Drawing.Point(13, 11);
            this.rbAutoUpdate.Name = "rbAutoUpdate";
            this.rbAutoUpdate.Size = new System.Drawing.Size(85, 17);
            this.rbAutoUpdate.TabIndex = 0;
            this.rbAutoUpdate.TabStop = true;
            this.rbAutoUpdate.Text = "Auto Update";
            this.rbAutoUpdate.UseVisualStyleBackColor = true;
            this.rbAutoUpdate.CheckedChanged += new System.EventHandler(this.SetTreeChangedFlagEvent);
            // 
            // txtTestResultsSaveLocation
            // 
            this.txtTestResultsSaveLocation.Location = new System.Drawing.Point(138, 19);
            this.txtTestResultsSaveLocation.Name = "txtTestResultsSaveLocation";
            this.txtTestResultsSaveLocation.Size = new System.Drawing.Size(384, 20);
            this.txtTestResultsSaveLocation.TabIndex = 1;
            this.txtTestResultsSaveLocation.TextChanged += new System.EventHandler(this.SetTreeChangedFlagEvent);
            // 
            // ultraLabel12
            // 
            this.ultraLabel12.Location = new System.Drawing.Point(46, 19);
            this.ultraLabel12.Name = "ultraLabel12";
            this.ultraLabel12.Size = new System.Drawing.Size(80, 23);
            this.ultraLabel12.TabIndex = 0;
            this.ultraLabel12.Text = "Save Location";
            // 
            // btnTestResultsSaveLocation
            // 
            this.btnTestResultsSaveLocation.Location = new System.Drawing.Point(528, 17);
            this.btnTestResultsSaveLocation.Name = "btnTestResultsSaveLocation";
            this.btnTestResultsSaveLocation.Size = new System.Drawing.Size(24, 23);
            this.btnTestResultsSaveLocation.TabIndex = 2;
            this.btnTestResultsSaveLocation.Text = "...";
            this.btnTestResultsSaveLocation.Click += new System.EventHandler(this.ultraButtonTestResultsSaveLocation_Click);
            // 
            // lblTestResultUpdate
            // 
            this.lblTestResultUpdate.AutoSize = true;
            this.lblTestResultUpdate.Location = new System.Drawing.Point(45, 49);
            this.lblTestResultUpdate.Name = "lblTestResultUpdate";
            this.lblTestResultUpdate.Size = new System.Drawing.Size(144, 13);
            this.lblTestResultUpdate.TabIndex = 3;
            this.lblTestResultUpdate.Text = "Message Processing Options";
            // 
            // ultraTab2
            // 
            this.ultraTab2.Controls.Add(this.ultraTabPageControl1);
            this.ultraTab2.Location = new System.Drawing.Point(4, 22);
            this.ultraTab2.Name = "ultraTab2";
            this.ultraTab2.Size = new System.Drawing.Size(602, 610);
            this.ultraTab2.TabIndex = 2;
            this.ultraTab2.Text = "Workspace Configuration";
            this.ultraTab2.UseVisualStyleBackColor = true;
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraTabPageControl1.BackColor = System.Drawing.SystemColors.Window;
            this.ultraTabPageControl1.Controls.Add(this.groupBoxLookandFeel);
            this.ultraTabPageControl1.Controls.Add(this.groupBoxStartupOptions);
            this.ultraTabPageControl1.Controls.Add(this.groupBoxMisv);
            this.ultraTabPageControl1.Controls.Add(this.groupBoxPlugin);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(0, 5);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(599, 586);
            this.ultraTabPageControl1.TabIndex = 0;
            // 
            // groupBoxLookandFeel
            // 
            this.groupBoxLookandFeel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxLookandFeel.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxLookandFeel.Controls.Add(this.numUpDnTreeMargin);
            this.groupBoxLookandFeel.Controls.Add(this.label9);
            this.groupBoxLookandFeel.Controls.Add(this.groupBoxOptionSetIcon);
            this.groupBoxLookandFeel.Controls.Add(this.ultraLabel1);
            this.groupBoxLookandFeel.Controls.Add(this.button1);
            this.groupBoxLookandFeel.Controls.Add(this.ultraLabel2);
            this.groupBoxLookandFeel.Controls.Add(this.txtFont);
            this.groupBoxLookandFeel.Location = new System.Drawing.Point(7, 3);
            this.groupBoxLookandFeel.Name = "groupBoxLookandFeel";
            this.groupBoxLookandFeel.Size = new System.Drawing.Size(584, 93);
            this.groupBoxLookandFeel.TabIndex = 0;
            this.groupBoxLookandFeel.TabStop = false;
            this.groupBoxLookandFeel.Text = "Look and Feel";
            // 
            // numUpDnTreeMargin
            // 
            this.numUpDnTreeMargin.Location = new System.Drawing.Point(135, 69);
            this.numUpDnTreeMargin.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numUpDnTreeMargin.Name = "numUpDnTreeMargin";
            this.numUpDnTreeMargin.Size = new System.Drawing.Size(48, 20);
            this.numUpDnTreeMargin.TabIndex = 7;
            this.toolTipConfigure.SetToolTip(this.numUpDnTreeMargin, "Changes the spacing between tree nodes");
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(17, 71);
            this.label9.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(115, 20);
            this.label9.TabIndex = 6;
            this.label9.Text = "Tree Item margin size";
            this.toolTipConfigure.SetToolTip(this.label9, "Changes the spacing between tree nodes");
            // 
            // groupBoxOptionSetIcon
            // 
            this.groupBoxOptionSetIcon.Controls.Add(this.radioButton5);
            this.groupBoxOptionSetIcon.Controls.Add(this.radioButton4);
            this.groupBoxOptionSetIcon.Location = new System.Drawing.Point(135, 34);
            this.groupBoxOptionSetIcon.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxOptionSetIcon.Name = "groupBoxOptionSetIcon";
            this.groupBoxOptionSetIcon.Size = new System.Drawing.Size(200, 32);
            this.groupBoxOptionSetIcon.TabIndex = 5;
            this.groupBoxOptionSetIcon.TabStop = false;
            // 
            // radioButton5
            // 
            this.radioButton5.AutoSize = true;
            this.radioButton5.Location = new System.Drawing.Point(112, 9);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new System.Drawing.Size(79, 17);
            this.radioButton5.TabIndex = 1;
            this.radioButton5.TabStop = true;
            this.radioButton5.Text = "Small Icons";
            this.radioButton5.UseVisualStyleBackColor = true;
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Location = new System.Drawing.Point(6, 9);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(81, 17);
            this.radioButton4.TabIndex = 0;
            this.radioButton4.TabStop = true;
            this.radioButton4.Text = "Large Icons";
            this.radioButton4.UseVisualStyleBackColor = true;
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.Location = new System.Drawing.Point(17, 16);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(88, 23);
            this.ultraLabel1.TabIndex = 0;
            this.ultraLabel1.Text = "Workspace Font";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(518, 11);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(32, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "...";
            this.button1.Click += new System.EventHandler(this.ultraButton1_Click);
            // 
            // ultraLabel2
            // 
            this.ultraLabel2.Location = new System.Drawing.Point(17, 43);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(62, 23);
            this.ultraLabel2.TabIndex = 3;
            this.ultraLabel2.Text = "Icon Size";
            // 
            // txtFont
            // 
            this.txtFont.Location = new System.Drawing.Point(135, 14);
            this.txtFont.Name = "txtFont";
            this.txtFont.Size = new System.Drawing.Size(377, 20);
            this.txtFont.TabIndex = 1;
            // 
            // groupBoxStartupOptions
            // 
            this.groupBoxStartupOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxStartupOptions.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxStartupOptions.Controls.Add(this.checkBoxSyncDescriptions);
            this.groupBoxStartupOptions.Controls.Add(this.checkBoxAutoSync);
            this.groupBoxStartupOptions.Controls.Add(this.ultraLabel11);
            this.groupBoxStartupOptions.Controls.Add(this.txtBoxCustomStartEvents);
            this.groupBoxStartupOptions.Controls.Add(this.ultraLabel4);
            this.groupBoxStartupOptions.Controls.Add(this.ultraCheckPreviousOpen);
            this.groupBoxStartupOptions.Controls.Add(this.btnOpenAlwaysfile);
            this.groupBoxStartupOptions.Controls.Add(this.numericUpDown1);
            this.groupBoxStartupOptions.Controls.Add(this.ultraLabel5);
            this.groupBoxStartupOptions.Controls.Add(this.txtOpenFileAtStart);
            this.groupBoxStartupOptions.Location = new System.Drawing.Point(8, 98);
            this.groupBoxStartupOptions.Name = "groupBoxStartupOptions";
            this.groupBoxStartupOptions.Size = new System.Drawing.Size(583, 179);
            this.groupBoxStartupOptions.TabIndex = 1;
            this.groupBoxStartupOptions.TabStop = false;
            this.groupBoxStartupOptions.Text = "Startup Options";
            // 
            // checkBoxAutoSync
            // 
            this.checkBoxAutoSync.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxAutoSync.Location = new System.Drawing.Point(18, 146);
            this.checkBoxAutoSync.Name = "checkBoxAutoSync";
            this.checkBoxAutoSync.Size = new System.Drawing.Size(124, 20);
            this.checkBoxAutoSync.TabIndex = 8;
            this.checkBoxAutoSync.Text = "Auto Sync On Open";
            this.toolTipConfigure.SetToolTip(this.checkBoxAutoSync, "Synchronize all trees after opening them");
            this.checkBoxAutoSync.UseVisualStyleBackColor = false;
            // 
            // ultraLabel11
            // 
            this.ultraLabel11.Location = new System.Drawing.Point(15, 76);
            this.ultraLabel11.Name = "ultraLabel11";
            this.ultraLabel11.Size = new System.Drawing.Size(130, 23);
            this.ultraLabel11.TabIndex = 6;
            this.ultraLabel11.Text = "Custom startup events:";
            // 
            // txtBoxCustomStartEvents
            // 
            this.txtBoxCustomStartEvents.Location = new System.Drawing.Point(148, 79);
            this.txtBoxCustomStartEvents.Multiline = true;
            this.txtBoxCustomStartEvents.Name = "txtBoxCustomStartEvents";
            this.txtBoxCustomStartEvents.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtBoxCustomStartEvents.Size = new System.Drawing.Size(401, 57);
            this.txtBoxCustomStartEvents.TabIndex = 7;
            this.txtBoxCustomStartEvents.WordWrap = false;
            // 
            // ultraLabel4
            // 
            this.ultraLabel4.Location = new System.Drawing.Point(16, 16);
            this.ultraLabel4.Name = "ultraLabel4";
            this.ultraLabel4.Size = new System.Drawing.Size(112, 23);
            this.ultraLabel4.TabIndex = 0;
            this.ultraLabel4.Text = "Open this file at start";
            // 
            // ultraCheckPreviousOpen
            // 
            this.ultraCheckPreviousOpen.BackColor = System.Drawing.Color.Transparent;
            this.ultraCheckPreviousOpen.Location = new System.Drawing.Point(296, 48);
            this.ultraCheckPreviousOpen.Name = "ultraCheckPreviousOpen";
            this.ultraCheckPreviousOpen.Size = new System.Drawing.Size(120, 20);
            this.ultraCheckPreviousOpen.TabIndex = 5;
            this.ultraCheckPreviousOpen.Text = "Open Previous File";
            this.ultraCheckPreviousOpen.UseVisualStyleBackColor = false;
            this.ultraCheckPreviousOpen.CheckedChanged += new System.EventHandler(this.ultraCheckPreviousOpen_CheckedChanged);
            // 
            // btnOpenAlwaysfile
            // 
            this.btnOpenAlwaysfile.Location = new System.Drawing.Point(517, 16);
            this.btnOpenAlwaysfile.Name = "btnOpenAlwaysfile";
            this.btnOpenAlwaysfile.Size = new System.Drawing.Size(34, 23);
            this.btnOpenAlwaysfile.TabIndex = 2;
            this.btnOpenAlwaysfile.Text = "...";
            this.btnOpenAlwaysfile.Click += new System.EventHandler(this.ultraButtonOpenAlwaysfile_Click);
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Location = new System.Drawing.Point(128, 48);
            this.numericUpDown1.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(48, 20);
            this.numericUpDown1.TabIndex = 4;
            // 
            // ultraLabel5
            // 
            this.ultraLabel5.Location = new System.Drawing.Point(16, 48);
            this.ultraLabel5.Name = "ultraLabel5";
            this.ultraLabel5.Size = new System.Drawing.Size(112, 23);
            this.ultraLabel5.TabIndex = 3;
            this.ultraLabel5.Text = "Recent File List Size";
            // 
            // txtOpenFileAtStart
            // 
            this.txtOpenFileAtStart.Location = new System.Drawing.Point(128, 19);
            this.txtOpenFileAtStart.Name = "txtOpenFileAtStart";
            this.txtOpenFileAtStart.Size = new System.Drawing.Size(383, 20);
            this.txtOpenFileAtStart.TabIndex = 1;
            // 
            // groupBoxMisv
            // 
            this.groupBoxMisv.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxMisv.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxMisv.Controls.Add(this.skipOnIssues);
            this.groupBoxMisv.Controls.Add(this.buttonBailOutDetails);
            this.groupBoxMisv.Controls.Add(this.chkShowSingleStepTestCaseSteps);
            this.groupBoxMisv.Controls.Add(this.chkBoxWarnXmlForDBMissing);
            this.groupBoxMisv.Controls.Add(this.chkMinimize);
            this.groupBoxMisv.Controls.Add(this.chkAskBeforeStop);
            this.groupBoxMisv.Controls.Add(this.chkDoubleClickRunTest);
            this.groupBoxMisv.Controls.Add(this.btnAdvancedOptions);
            this.groupBoxMisv.Controls.Add(this.btnDllPaths);
            this.groupBoxMisv.Controls.Add(this.ultraCheckSuppressSplashScreen);
            this.groupBoxMisv.Controls.Add(this.chkResetGlobalVariables);
            this.groupBoxMisv.Controls.Add(this.ultraCheckVerifyDll);
            this.groupBoxMisv.Controls.Add(this.ultraCheckSupressWarnings);
            this.groupBoxMisv.Controls.Add(this.uchkEnableTracing);
            this.groupBoxMisv.Controls.Add(this.chkShowToolTips);
            this.groupBoxMisv.Controls.Add(this.uchkEnableSound);
            this.groupBoxMisv.Location = new System.Drawing.Point(8, 438);
            this.groupBoxMisv.Name = "groupBoxMisv";
            this.groupBoxMisv.Size = new System.Drawing.Size(583, 155);
            this.groupBoxMisv.TabIndex = 3;
            this.groupBoxMisv.TabStop = false;
            this.groupBoxMisv.Text = "Misc";
            // 
            // skipOnIssues
            // 
            this.skipOnIssues.Location = new System.Drawing.Point(179, 121);
            this.skipOnIssues.Name = "skipOnIssues";
            this.skipOnIssues.Size = new System.Drawing.Size(110, 23);
            this.skipOnIssues.TabIndex = 17;
            this.skipOnIssues.Text = "TC Skipping Details";
            this.skipOnIssues.UseVisualStyleBackColor = true;
			this.skipOnIssues.Click += new System.EventHandler(this.skipOnIssues_Click);
            // 
            // buttonBailOutDetails
            // 
            this.buttonBailOutDetails.Location = new System.Drawing.Point(84, 121);
            this.buttonBailOutDetails.Name = "buttonBailOutDetails";
            this.buttonBailOutDetails.Size = new System.Drawing.Size(89, 23);
            this.buttonBailOutDetails.TabIndex = 16;
            this.buttonBailOutDetails.Text = "Bail Out Details";
            this.buttonBailOutDetails.UseVisualStyleBackColor = true;
            this.buttonBailOutDetails.Click += new System.EventHandler(this.buttonBailOutDetails_Click);
            // 
            // chkShowSingleStepTestCaseSteps
            // 
            this.chkShowSingleStepTestCaseSteps.AutoSize = true;
            this.chkShowSingleStepTestCaseSteps.Location = new System.Drawing.Point(378, 98);
            this.chkShowSingleStepTestCaseSteps.Name = "chkShowSingleStepTestCaseSteps";
            this.chkShowSingleStepTestCaseSteps.Size = new System.Drawing.Size(163, 17);
            this.chkShowSingleStepTestCaseSteps.TabIndex = 13;
            this.chkShowSingleStepTestCaseSteps.Text = "Show Single TestCase Steps";
            this.chkShowSingleStepTestCaseSteps.UseVisualStyleBackColor = true;
            // 
            // chkBoxWarnXmlForDBMissing
            // 
            this.chkBoxWarnXmlForDBMissing.AutoSize = true;
            this.chkBoxWarnXmlForDBMissing.Location = new System.Drawing.Point(378, 125);
            this.chkBoxWarnXmlForDBMissing.Name = "chkBoxWarnXmlForDBMissing";
            this.chkBoxWarnXmlForDBMissing.Size = new System.Drawing.Size(199, 17);
            this.chkBoxWarnXmlForDBMissing.TabIndex = 12;
            this.chkBoxWarnXmlForDBMissing.Text = "Warn when XmlForDB plugin missing";
            this.toolTipConfigure.SetToolTip(this.chkBoxWarnXmlForDBMissing, "Pops up a warning message if running a registered tree and XmlForDB plugin is not enabled in QSPR");
            this.chkBoxWarnXmlForDBMissing.UseVisualStyleBackColor = true;
            // 
            // chkMinimize
            // 
            this.chkMinimize.AutoSize = true;
            this.chkMinimize.Location = new System.Drawing.Point(166, 98);
            this.chkMinimize.Name = "chkMinimize";
            this.chkMinimize.Size = new System.Drawing.Size(115, 17);
            this.chkMinimize.TabIndex = 11;
            this.chkMinimize.Text = "Minimize at Startup";
            this.toolTipConfigure.SetToolTip(this.chkMinimize, "Start QSPR window minimized");
            this.chkMinimize.UseVisualStyleBackColor = true;
            // 
            // chkAskBeforeStop
            // 
            this.chkAskBeforeStop.AutoSize = true;
            this.chkAskBeforeStop.Location = new System.Drawing.Point(378, 70);
            this.chkAskBeforeStop.Name = "chkAskBeforeStop";
            this.chkAskBeforeStop.Size = new System.Drawing.Size(148, 17);
            this.chkAskBeforeStop.TabIndex = 9;
            this.chkAskBeforeStop.Text = "Ask Before Stopping Tree";
            this.toolTipConfigure.SetToolTip(this.chkAskBeforeStop, "Display a prompt asking if you really want to Stop/Abort the tree");
            this.chkAskBeforeStop.UseVisualStyleBackColor = true;
            // 
            // chkDoubleClickRunTest
            // 
            this.chkDoubleClickRunTest.AutoSize = true;
            this.chkDoubleClickRunTest.Location = new System.Drawing.Point(7, 99);
            this.chkDoubleClickRunTest.Name = "chkDoubleClickRunTest";
            this.chkDoubleClickRunTest.Size = new System.Drawing.Size(138, 17);
            this.chkDoubleClickRunTest.TabIndex = 8;
            this.chkDoubleClickRunTest.Text = "Double-Click Runs Test";
            this.toolTipConfigure.SetToolTip(this.chkDoubleClickRunTest, "Overrides the behavior of double-clicking a test, to run the test");
            this.chkDoubleClickRunTest.UseVisualStyleBackColor = true;
            // 
            // btnAdvancedOptions
            // 
            this.btnAdvancedOptions.Location = new System.Drawing.Point(295, 121);
            this.btnAdvancedOptions.Name = "btnAdvancedOptions";
            this.btnAdvancedOptions.Size = new System.Drawing.Size(75, 23);
            this.btnAdvancedOptions.TabIndex = 7;
            this.btnAdvancedOptions.Text = "Advanced";
            this.btnAdvancedOptions.Click += new System.EventHandler(this.ultraButtonAdvancedOptions_Click);
            // 
            // btnDllPaths
            // 
            this.btnDllPaths.Location = new System.Drawing.Point(7, 121);
            this.btnDllPaths.Name = "btnDllPaths";
            this.btnDllPaths.Size = new System.Drawing.Size(71, 23);
            this.btnDllPaths.TabIndex = 6;
            this.btnDllPaths.Text = "DLL Path(s)";
            this.btnDllPaths.Click += new System.EventHandler(this.ultraButtonDllPaths_Click);
            // 
            // ultraCheckSuppressSplashScreen
            // 
            this.ultraCheckSuppressSplashScreen.BackColor = System.Drawing.Color.Transparent;
            this.ultraCheckSuppressSplashScreen.Location = new System.Drawing.Point(378, 15);
            this.ultraCheckSuppressSplashScreen.Name = "ultraCheckSuppressSplashScreen";
            this.ultraCheckSuppressSplashScreen.Size = new System.Drawing.Size(159, 20);
            this.ultraCheckSuppressSplashScreen.TabIndex = 5;
            this.ultraCheckSuppressSplashScreen.Text = "Suppress Splash Screen";
            this.toolTipConfigure.SetToolTip(this.ultraCheckSuppressSplashScreen, "Suppresses the \'Do you want to close\' Dialog");
            this.ultraCheckSuppressSplashScreen.UseVisualStyleBackColor = false;
            this.ultraCheckSuppressSplashScreen.CheckedChanged += new System.EventHandler(this.ultraCheckSuppressSplashScreen_CheckedChanged);
            // 
            // chkResetGlobalVariables
            // 
            this.chkResetGlobalVariables.AutoSize = true;
            this.chkResetGlobalVariables.Location = new System.Drawing.Point(7, 70);
            this.chkResetGlobalVariables.Name = "chkResetGlobalVariables";
            this.chkResetGlobalVariables.Size = new System.Drawing.Size(218, 17);
            this.chkResetGlobalVariables.TabIndex = 4;
            this.chkResetGlobalVariables.Text = "Reset Global Variables (Open-New Tree)";
            this.chkResetGlobalVariables.UseVisualStyleBackColor = true;
            // 
            // ultraCheckVerifyDll
            // 
            this.ultraCheckVerifyDll.BackColor = System.Drawing.Color.Transparent;
            this.ultraCheckVerifyDll.Enabled = false;
            this.ultraCheckVerifyDll.Location = new System.Drawing.Point(7, 41);
            this.ultraCheckVerifyDll.Name = "ultraCheckVerifyDll";
            this.ultraCheckVerifyDll.Size = new System.Drawing.Size(112, 20);
            this.ultraCheckVerifyDll.TabIndex = 2;
            this.ultraCheckVerifyDll.Text = "Verify Dll Version";
            this.ultraCheckVerifyDll.UseVisualStyleBackColor = false;
            // 
            // ultraCheckSupressWarnings
            // 
            this.ultraCheckSupressWarnings.BackColor = System.Drawing.Color.Transparent;
            this.ultraCheckSupressWarnings.Location = new System.Drawing.Point(166, 41);
            this.ultraCheckSupressWarnings.Name = "ultraCheckSupressWarnings";
            this.ultraCheckSupressWarnings.Size = new System.Drawing.Size(138, 20);
            this.ultraCheckSupressWarnings.TabIndex = 3;
            this.ultraCheckSupressWarnings.Text = "Suppress Warnings";
            this.toolTipConfigure.SetToolTip(this.ultraCheckSupressWarnings, "Suppresses the \'Do you want to close\' Dialog");
            this.ultraCheckSupressWarnings.UseVisualStyleBackColor = false;
            // 
            // uchkEnableTracing
            // 
            this.uchkEnableTracing.BackColor = System.Drawing.Color.Transparent;
            this.uchkEnableTracing.Location = new System.Drawing.Point(7, 15);
            this.uchkEnableTracing.Name = "uchkEnableTracing";
            this.uchkEnableTracing.Size = new System.Drawing.Size(100, 20);
            this.uchkEnableTracing.TabIndex = 1;
            this.uchkEnableTracing.Text = "Enable Tracing";
            this.uchkEnableTracing.UseVisualStyleBackColor = false;
            // 
            // chkShowToolTips
            // 
            this.chkShowToolTips.BackColor = System.Drawing.Color.Transparent;
            this.chkShowToolTips.Location = new System.Drawing.Point(378, 41);
            this.chkShowToolTips.Name = "chkShowToolTips";
            this.chkShowToolTips.Size = new System.Drawing.Size(179, 20);
            this.chkShowToolTips.TabIndex = 0;
            this.chkShowToolTips.Text = "Show Tool Tips";
            this.chkShowToolTips.UseVisualStyleBackColor = false;
            // 
            // uchkEnableSound
            // 
            this.uchkEnableSound.BackColor = System.Drawing.Color.Transparent;
            this.uchkEnableSound.Location = new System.Drawing.Point(166, 15);
            this.uchkEnableSound.Name = "uchkEnableSound";
            this.uchkEnableSound.Size = new System.Drawing.Size(200, 20);
            this.uchkEnableSound.TabIndex = 5;
            this.uchkEnableSound.Text = "Enable Custom Sound";
            this.uchkEnableSound.UseVisualStyleBackColor = false;
            // 
            // groupBoxPlugin
            // 
            this.groupBoxPlugin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxPlugin.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxPlugin.Controls.Add(this.checkedListBoxPlugins);
            this.groupBoxPlugin.Controls.Add(this.label1);
            this.groupBoxPlugin.Controls.Add(this.cmbTreeTabs);
            this.groupBoxPlugin.Controls.Add(this.label5);
            this.groupBoxPlugin.Location = new System.Drawing.Point(8, 280);
            this.groupBoxPlugin.Name = "groupBoxPlugin";
            this.groupBoxPlugin.Size = new System.Drawing.Size(583, 160);
            this.groupBoxPlugin.TabIndex = 2;
            this.groupBoxPlugin.TabStop = false;
            this.groupBoxPlugin.Text = "Plugin Configuration";
            // 
            // checkedListBoxPlugins
            // 
            this.checkedListBoxPlugins.CheckOnClick = true;
            this.checkedListBoxPlugins.FormattingEnabled = true;
            this.checkedListBoxPlugins.Location = new System.Drawing.Point(180, 74);
            this.checkedListBoxPlugins.Name = "checkedListBoxPlugins";
            this.checkedListBoxPlugins.ScrollAlwaysVisible = true;
            this.checkedListBoxPlugins.Size = new System.Drawing.Size(242, 79);
            this.checkedListBoxPlugins.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 62);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(155, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Select plugins to load at startup";
            // 
            // cmbTreeTabs
            // 
            this.cmbTreeTabs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTreeTabs.FormattingEnabled = true;
            this.cmbTreeTabs.Location = new System.Drawing.Point(121, 35);
            this.cmbTreeTabs.Name = "cmbTreeTabs";
            this.cmbTreeTabs.Size = new System.Drawing.Size(288, 21);
            this.cmbTreeTabs.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(143, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Select startup Test Tree Tab";
            // 
            // ultraTab3
            // 
            this.ultraTab3.Controls.Add(this.ultraTabPageControl2);
            this.ultraTab3.Location = new System.Drawing.Point(4, 22);
            this.ultraTab3.Name = "ultraTab3";
            this.ultraTab3.Size = new System.Drawing.Size(602, 591);
            this.ultraTab3.TabIndex = 3;
            this.ultraTab3.Text = "SUITE SubSystem Configuration";
            this.ultraTab3.UseVisualStyleBackColor = true;
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.BackColor = System.Drawing.SystemColors.Window;
            this.ultraTabPageControl2.Controls.Add(this.groupBox1);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(0, 5);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(572, 570);
            this.ultraTabPageControl2.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.groupBox5);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.textBoxListOfDebugWinNames);
            this.groupBox1.Controls.Add(this.ultraCheckLoadDebugWindows);
            this.groupBox1.Controls.Add(this.ultraCheckEnableHiveTracing);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(560, 373);
            this.groupBox1.TabIndex = 20;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "SUITE Settings";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.chkBoxSaveSuiteToGV);
            this.groupBox5.Controls.Add(this.buttonConfigureGlobals);
            this.groupBox5.Location = new System.Drawing.Point(13, 251);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(521, 101);
            this.groupBox5.TabIndex = 23;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Tree Settings";
            // 
            // chkBoxSaveSuiteToGV
            // 
            this.chkBoxSaveSuiteToGV.AutoSize = true;
            this.chkBoxSaveSuiteToGV.Location = new System.Drawing.Point(16, 31);
            this.chkBoxSaveSuiteToGV.Name = "chkBoxSaveSuiteToGV";
            this.chkBoxSaveSuiteToGV.Size = new System.Drawing.Size(242, 17);
            this.chkBoxSaveSuiteToGV.TabIndex = 23;
            this.chkBoxSaveSuiteToGV.Text = "Save SUITE conditions/parameters to globals";
            this.chkBoxSaveSuiteToGV.UseVisualStyleBackColor = true;
            this.chkBoxSaveSuiteToGV.CheckedChanged += new System.EventHandler(this.chkBoxSaveSuiteToGV_CheckedChanged);
            // 
            // buttonConfigureGlobals
            // 
            this.buttonConfigureGlobals.Enabled = false;
            this.buttonConfigureGlobals.Location = new System.Drawing.Point(36, 54);
            this.buttonConfigureGlobals.Name = "buttonConfigureGlobals";
            this.buttonConfigureGlobals.Size = new System.Drawing.Size(106, 26);
            this.buttonConfigureGlobals.TabIndex = 22;
            this.buttonConfigureGlobals.Text = "Configure Globals";
            this.buttonConfigureGlobals.UseVisualStyleBackColor = true;
            this.buttonConfigureGlobals.Click += new System.EventHandler(this.buttonConfigureGlobals_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.radioBtnAllLoopCond);
            this.groupBox3.Controls.Add(this.radioBtnConfigLoopCond);
            this.groupBox3.Controls.Add(this.buttonConfigureSuiteLoopConditions);
            this.groupBox3.Controls.Add(this.ultraCheckEnableSUITEOutParam);
            this.groupBox3.Location = new System.Drawing.Point(13, 102);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(521, 143);
            this.groupBox3.TabIndex = 22;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "SUITE Logging";
            // 
            // radioBtnAllLoopCond
            // 
            this.radioBtnAllLoopCond.AutoSize = true;
            this.radioBtnAllLoopCond.Checked = true;
            this.radioBtnAllLoopCond.Location = new System.Drawing.Point(33, 46);
            this.radioBtnAllLoopCond.Name = "radioBtnAllLoopCond";
            this.radioBtnAllLoopCond.Size = new System.Drawing.Size(136, 17);
            this.radioBtnAllLoopCond.TabIndex = 20;
            this.radioBtnAllLoopCond.TabStop = true;
            this.radioBtnAllLoopCond.Text = "Log All Input Conditions";
            this.radioBtnAllLoopCond.UseVisualStyleBackColor = true;
            this.radioBtnAllLoopCond.CheckedChanged += new System.EventHandler(this.radioBtnAllLoopCond_CheckedChanged);
            // 
            // radioBtnConfigLoopCond
            // 
            this.radioBtnConfigLoopCond.AutoSize = true;
            this.radioBtnConfigLoopCond.Location = new System.Drawing.Point(33, 69);
            this.radioBtnConfigLoopCond.Name = "radioBtnConfigLoopCond";
            this.radioBtnConfigLoopCond.Size = new System.Drawing.Size(126, 17);
            this.radioBtnConfigLoopCond.TabIndex = 21;
            this.radioBtnConfigLoopCond.Text = "Filter Input Conditions";
            this.radioBtnConfigLoopCond.UseVisualStyleBackColor = true;
            // 
            // buttonConfigureSuiteLoopConditions
            // 
            this.buttonConfigureSuiteLoopConditions.Location = new System.Drawing.Point(44, 92);
            this.buttonConfigureSuiteLoopConditions.Name = "buttonConfigureSuiteLoopConditions";
            this.buttonConfigureSuiteLoopConditions.Size = new System.Drawing.Size(149, 23);
            this.buttonConfigureSuiteLoopConditions.TabIndex = 18;
            this.buttonConfigureSuiteLoopConditions.Text = "Configure SUITE Conditions";
            this.buttonConfigureSuiteLoopConditions.UseVisualStyleBackColor = true;
            this.buttonConfigureSuiteLoopConditions.Click += new System.EventHandler(this.buttonConfigureSuiteLoopConditions_Click);
            // 
            // ultraCheckEnableSUITEOutParam
            // 
            this.ultraCheckEnableSUITEOutParam.BackColor = System.Drawing.Color.Transparent;
            this.ultraCheckEnableSUITEOutParam.Location = new System.Drawing.Point(6, 15);
            this.ultraCheckEnableSUITEOutParam.Name = "ultraCheckEnableSUITEOutParam";
            this.ultraCheckEnableSUITEOutParam.Size = new System.Drawing.Size(238, 31);
            this.ultraCheckEnableSUITEOutParam.TabIndex = 15;
            this.ultraCheckEnableSUITEOutParam.Text = "Enable Combined QSPR/SUITE Logging";
            this.toolTipConfigure.SetToolTip(this.ultraCheckEnableSUITEOutParam, "Log all SUITE output to one xml file. This requires XmlForDB plugin to be installed.");
            this.ultraCheckEnableSUITEOutParam.UseVisualStyleBackColor = false;
            this.ultraCheckEnableSUITEOutParam.CheckedChanged += new System.EventHandler(this.ultraCheckEnableSUITEOutParam_CheckedChanged);
            // 
            // textBoxListOfDebugWinNames
            // 
            this.textBoxListOfDebugWinNames.Location = new System.Drawing.Point(220, 66);
            this.textBoxListOfDebugWinNames.Name = "textBoxListOfDebugWinNames";
            this.textBoxListOfDebugWinNames.Size = new System.Drawing.Size(314, 20);
            this.textBoxListOfDebugWinNames.TabIndex = 19;
            this.toolTipConfigure.SetToolTip(this.textBoxListOfDebugWinNames, "Enter list of debug window names separated by comma.  ");
            // 
            // ultraCheckLoadDebugWindows
            // 
            this.ultraCheckLoadDebugWindows.BackColor = System.Drawing.Color.Transparent;
            this.ultraCheckLoadDebugWindows.Location = new System.Drawing.Point(13, 65);
            this.ultraCheckLoadDebugWindows.Name = "ultraCheckLoadDebugWindows";
            this.ultraCheckLoadDebugWindows.Size = new System.Drawing.Size(213, 20);
            this.ultraCheckLoadDebugWindows.TabIndex = 18;
            this.ultraCheckLoadDebugWindows.Text = "Create Debug Windows on Loading";
            this.toolTipConfigure.SetToolTip(this.ultraCheckLoadDebugWindows, "Load all debug windows on loading a dll.");
            this.ultraCheckLoadDebugWindows.UseVisualStyleBackColor = false;
            // 
            // ultraCheckEnableHiveTracing
            // 
            this.ultraCheckEnableHiveTracing.BackColor = System.Drawing.Color.Transparent;
            this.ultraCheckEnableHiveTracing.Location = new System.Drawing.Point(13, 28);
            this.ultraCheckEnableHiveTracing.Name = "ultraCheckEnableHiveTracing";
            this.ultraCheckEnableHiveTracing.Size = new System.Drawing.Size(128, 20);
            this.ultraCheckEnableHiveTracing.TabIndex = 14;
            this.ultraCheckEnableHiveTracing.Text = "Enable Hive Tracing";
            this.ultraCheckEnableHiveTracing.UseVisualStyleBackColor = false;
            // 
            // ultraTab4
            // 
            this.ultraTab4.Controls.Add(this.ultraTabPageControl4);
            this.ultraTab4.Location = new System.Drawing.Point(4, 22);
            this.ultraTab4.Name = "ultraTab4";
            this.ultraTab4.Size = new System.Drawing.Size(602, 591);
            this.ultraTab4.TabIndex = 4;
            this.ultraTab4.Text = "Security Configuration";
            this.ultraTab4.UseVisualStyleBackColor = true;
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.BackColor = System.Drawing.SystemColors.Window;
            this.ultraTabPageControl4.Controls.Add(this.groupBox2);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(0, 5);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(572, 570);
            this.ultraTabPageControl4.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.checkBoxAllowOperatorAbort);
            this.groupBox2.Controls.Add(this.buttonEditSecurity);
            this.groupBox2.Controls.Add(this.checkBoxAllowOperatorRun);
            this.groupBox2.Location = new System.Drawing.Point(16, 19);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(547, 117);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Security settings";
            // 
            // checkBoxAllowOperatorAbort
            // 
            this.checkBoxAllowOperatorAbort.AutoSize = true;
            this.checkBoxAllowOperatorAbort.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxAllowOperatorAbort.Location = new System.Drawing.Point(6, 87);
            this.checkBoxAllowOperatorAbort.Name = "checkBoxAllowOperatorAbort";
            this.checkBoxAllowOperatorAbort.Size = new System.Drawing.Size(179, 17);
            this.checkBoxAllowOperatorAbort.TabIndex = 3;
            this.checkBoxAllowOperatorAbort.Text = "A&llow operator to abort a test run";
            this.checkBoxAllowOperatorAbort.UseVisualStyleBackColor = false;
            // 
            // buttonEditSecurity
            // 
            this.buttonEditSecurity.Location = new System.Drawing.Point(12, 19);
            this.buttonEditSecurity.Name = "buttonEditSecurity";
            this.buttonEditSecurity.Size = new System.Drawing.Size(173, 23);
            this.buttonEditSecurity.TabIndex = 0;
            this.buttonEditSecurity.Text = "&Edit Security Settings";
            this.buttonEditSecurity.UseVisualStyleBackColor = true;
            this.buttonEditSecurity.Click += new System.EventHandler(this.buttonEditSecurity_Click);
            // 
            // checkBoxAllowOperatorRun
            // 
            this.checkBoxAllowOperatorRun.AutoSize = true;
            this.checkBoxAllowOperatorRun.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxAllowOperatorRun.Location = new System.Drawing.Point(6, 64);
            this.checkBoxAllowOperatorRun.Name = "checkBoxAllowOperatorRun";
            this.checkBoxAllowOperatorRun.Size = new System.Drawing.Size(210, 17);
            this.checkBoxAllowOperatorRun.TabIndex = 2;
            this.checkBoxAllowOperatorRun.Text = "&Allow operator to run unregistered trees";
            this.checkBoxAllowOperatorRun.UseVisualStyleBackColor = false;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(500, 642);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.ultraButtonCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(419, 642);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.ultraButtonOk_Click);
            // 
            // fontDialog1
            // 
            this.fontDialog1.Color = System.Drawing.SystemColors.ControlText;
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(4, 22);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(568, 570);
            this.ultraTabSharedControlsPage1.TabIndex = 0;
            // 
            // utcMain
            // 
            this.utcMain.Controls.Add(this.ultraTab1);
            this.utcMain.Controls.Add(this.ultraTab2);
            this.utcMain.Controls.Add(this.ultraTab3);
            this.utcMain.Controls.Add(this.ultraTab4);
            this.utcMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.utcMain.Location = new System.Drawing.Point(0, 0);
            this.utcMain.Name = "utcMain";
            this.utcMain.SelectedIndex = 0;
            this.utcMain.Size = new System.Drawing.Size(610, 636);
            this.utcMain.TabIndex = 1;
            // 
            // checkBoxSyncDescriptions
            // 
            this.checkBoxSyncDescriptions.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxSyncDescriptions.Location = new System.Drawing.Point(148, 146);
            this.checkBoxSyncDescriptions.Name = "checkBoxSyncDescriptions";
            this.checkBoxSyncDescriptions.Size = new System.Drawing.Size(156, 20);
            this.checkBoxSyncDescriptions.TabIndex = 9;
            this.checkBoxSyncDescriptions.Text = "Synchronize Descriptions";
            this.toolTipConfigure.SetToolTip(this.checkBoxSyncDescriptions, "When perfoming synchronize, parameter descriptions will also be updated");
            this.checkBoxSyncDescriptions.UseVisualStyleBackColor = false;
            // 
            // Configuration
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.AutoScroll = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(610, 677);
            this.Controls.Add(this.utcMain);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(626, 716);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(626, 698);
            this.Name = "Configuration";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configuration";
            this.Load += new System.EventHandler(this.Configuration_Load);
            this.ultraTab1.ResumeLayout(false);
            this.ultraTabPageControl3.ResumeLayout(false);
            this.groupBoxCustomLinkOptions.ResumeLayout(false);
            this.groupBoxCustomLinkOptions.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBoxDebugWindows.ResumeLayout(false);
            this.groupBoxDebugWindows.PerformLayout();
            this.groupBoxSetWindowUpdate.ResumeLayout(false);
            this.groupBoxSetWindowUpdate.PerformLayout();
            this.groupBoxTestResultsPlugin.ResumeLayout(false);
            this.groupBoxTestResultsPlugin.PerformLayout();
            this.grpMessageProcessingOptions.ResumeLayout(false);
            this.grpMessageProcessingOptions.PerformLayout();
            this.ultraTab2.ResumeLayout(false);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.groupBoxLookandFeel.ResumeLayout(false);
            this.groupBoxLookandFeel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnTreeMargin)).EndInit();
            this.groupBoxOptionSetIcon.ResumeLayout(false);
            this.groupBoxOptionSetIcon.PerformLayout();
            this.groupBoxStartupOptions.ResumeLayout(false);
            this.groupBoxStartupOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.groupBoxMisv.ResumeLayout(false);
            this.groupBoxMisv.PerformLayout();
            this.groupBoxPlugin.ResumeLayout(false);
            this.groupBoxPlugin.PerformLayout();
            this.ultraTab3.ResumeLayout(false);
            this.ultraTabPageControl2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ultraTab4.ResumeLayout(false);
            this.ultraTabPageControl4.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.utcMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public bool TreeChanged
        {
            get { return treeChanged; }
            set { treeChanged = value; }
        }

        private string pluginDirectory = "";
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.FontDialog fontDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel ultraTabPageControl3;
        private System.Windows.Forms.CheckBox chkAutoScrollDebugWindows;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cmbDebugTraceLevel;
        private System.Windows.Forms.CheckBox chkSaveAll;
        private System.Windows.Forms.TextBox txtDebugWindowLocation;
        private System.Windows.Forms.Button btnDebugSave;
        private System.Windows.Forms.Label ultraLabel7;
        private System.Windows.Forms.Panel ultraTabPageControl1;
        private System.Windows.Forms.GroupBox groupBoxLookandFeel;
        private System.Windows.Forms.Label ultraLabel1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label ultraLabel2;
        private System.Windows.Forms.TextBox txtFont;
        private System.Windows.Forms.GroupBox groupBoxStartupOptions;
        private System.Windows.Forms.Label ultraLabel4;
        private System.Windows.Forms.CheckBox ultraCheckPreviousOpen;
        private System.Windows.Forms.Button btnOpenAlwaysfile;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.Label ultraLabel5;
        private System.Windows.Forms.TextBox txtOpenFileAtStart;
        private System.Windows.Forms.GroupBox groupBoxMisv;
        private System.Windows.Forms.CheckBox chkShowToolTips;
        private System.Windows.Forms.CheckBox ultraCheckVerifyDll;
        private System.Windows.Forms.CheckBox ultraCheckSupressWarnings;
        private System.Windows.Forms.CheckBox uchkEnableTracing;
        private System.Windows.Forms.CheckBox uchkEnableSound;
        private System.Windows.Forms.GroupBox groupBoxPlugin;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TabPage ultraTabSharedControlsPage1;
        private System.Windows.Forms.TabControl utcMain;
        private System.Windows.Forms.ComboBox cmbTreeTabs;
        private System.Windows.Forms.GroupBox groupBoxTestResultsPlugin;
        private System.Windows.Forms.TextBox txtTestResultsSaveLocation;
        private System.Windows.Forms.Label ultraLabel12;
        private System.Windows.Forms.Button btnTestResultsSaveLocation;
        private System.Windows.Forms.Label lblTestResultUpdate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBoxDebugWindows;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox chkSuppressResultsDialog;
        private System.Windows.Forms.CheckBox chkSuppressSerialNumberDialog;
        private bool treeChanged = false;
        private System.Windows.Forms.CheckBox chkClearSerialNumber;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkSeperateTraceLevelWindows;
        private System.Windows.Forms.CheckBox chkShowDebugMessages;
        private System.Windows.Forms.CheckBox chkResetGlobalVariables;
        private System.Windows.Forms.GroupBox groupBoxCustomLinkOptions;
        private System.Windows.Forms.TextBox textBoxAppName;
        private System.Windows.Forms.Label ultraLabel3;
        private System.Windows.Forms.Button btnFileBrowse;
        private System.Windows.Forms.TextBox textBoxAppArgs;
        private System.Windows.Forms.Label ultraLabel6;
        private System.Windows.Forms.TextBox textBoxToolTip;
        private System.Windows.Forms.Label ultraLabel8;
        private System.Windows.Forms.CheckBox chkShowFailedTests;
        private System.Windows.Forms.CheckBox chkSaveInSubFolder;
        private System.Windows.Forms.CheckBox chkSaveOnFailure;
        private System.Windows.Forms.ToolTip toolTipConfigure;
        private System.Windows.Forms.CheckBox ultraCheckSuppressSplashScreen;
        private System.Windows.Forms.Button btnDllPaths;
        private System.Windows.Forms.Button btnAdvancedOptions;
        private System.Windows.Forms.Panel ultraTabPageControl2;
        private System.Windows.Forms.TextBox textBoxListOfDebugWinNames;
        private System.Windows.Forms.CheckBox ultraCheckLoadDebugWindows;
        private System.Windows.Forms.CheckBox ultraCheckEnableSUITEOutParam;
        private System.Windows.Forms.CheckBox ultraCheckEnableHiveTracing;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button buttonConfigureSuiteLoopConditions;
        private System.Windows.Forms.ComboBox cmbMaxDebugUICharacters;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox chkShowDateStamp;
        private System.Windows.Forms.CheckBox chkShowTimeStamp;
        private System.Windows.Forms.CheckBox chkRefreshCurrentSettings;
        private System.Windows.Forms.CheckBox chkAutoResize;
        private System.Windows.Forms.CheckBox chkDoubleClickRunTest;
        private System.Windows.Forms.CheckBox chkAskBeforeStop;
        private System.Windows.Forms.Panel ultraTabPageControl4;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox checkBoxAllowOperatorRun;
        private System.Windows.Forms.CheckBox checkBoxAllowOperatorAbort;
        private System.Windows.Forms.Label ultraLabel11;
        private System.Windows.Forms.TextBox txtBoxCustomStartEvents;
        private System.Windows.Forms.CheckBox chkMinimize;
        private System.Windows.Forms.GroupBox grpMessageProcessingOptions;
        private System.Windows.Forms.RadioButton rbEndofUnit;
        private System.Windows.Forms.RadioButton rbAutoUpdate;
        private System.Windows.Forms.GroupBox groupBoxSetWindowUpdate;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.GroupBox groupBoxOptionSetIcon;
        private System.Windows.Forms.RadioButton radioButton5;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.TabPage ultraTab1;
        private System.Windows.Forms.TabPage ultraTab2;
        private System.Windows.Forms.TabPage ultraTab3;
        private System.Windows.Forms.TabPage ultraTab4;
        private System.Windows.Forms.CheckedListBox checkedListBoxPlugins;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton radioBtnAllLoopCond;
        private System.Windows.Forms.RadioButton radioBtnConfigLoopCond;
        private System.Windows.Forms.CheckBox chkBoxWarnXmlForDBMissing;
        private System.Windows.Forms.CheckBox chkBoxSaveSuiteToGV;
        private System.Windows.Forms.Button buttonConfigureGlobals;
        private Scheduler theScheduler;
        private System.Windows.Forms.CheckBox chkShowSingleStepTestCaseSteps;
        private System.Windows.Forms.NumericUpDown numUpDnTreeMargin;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox groupBox5;
        public RALNOZA.QsprShared.Config.WorkspaceConfig WConfig 
        {
            get { return QTM.WConfig; }
            set { QTM.WConfig = value; }
        }

        private System.Windows.Forms.CheckBox checkBoxAutoSync;
        public QSPRMainWindow QSPRWindow { get; set; }
        private System.Windows.Forms.Button buttonEditSecurity;
        private System.Windows.Forms.Button skipOnIssues;
        private System.Windows.Forms.Button buttonBailOutDetails;
        private System.Windows.Forms.CheckBox checkBoxSyncDescriptions;
        private bool _elberiaLoggingEnabled = false;
    }

}
