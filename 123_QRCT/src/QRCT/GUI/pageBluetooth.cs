/*
 * Runs Bluetooth test-mode commands from a WinForms page by naming device API calls, and shows
 * their results in the page's controls. Most buttons are set up in the constructor: each config
 * method builds an ftmAction that carries an API name, a description and parameters bound to
 * controls, then hands it to Actions2Button. The other handlers build the same kind of action when
 * clicked and pass it to executeActions. The HCI user command box keeps its history with the most
 * recent command first; the history is loaded on Load and saved after each send. Log support
 * registers OnFtmLogReceived with the shared log dispatcher for the Bluetooth log id and formats
 * payload bytes as hex text.
 */
namespace QRCT.GUI
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using ELBERIA.QMSL_CommandCenter;

    public partial class pageBluetooth : genericTestApi
    {
        private GroupBox groupBox5;
        private GroupBox groupBox1;
        private Button bnHciUserCmd;
        private Button bnHciReset;
        private GroupBox groupBox3;
        private Label label1;
        private ComboBox cboHciWriteScan;
        private GroupBox groupBox4;
        private Button bnHciSetEventFilter;
        private ComboBox cboHCISetEventFilter;
        private Label label3;
        private Label label2;
        private Button bnHciWriteScanEnable;
        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBox6;
        private Button bnEnableBluetooth;
        private ComboBox cboHciUserCmd;
        private CheckBox chkEnableBtLogs;
        /// <summary>
        /// Created once in the constructor, so StartLogging subscribes and StopLogging unsubscribes
        /// this same delegate instance.
        /// </summary>
        private CFTMLogDispatcher.FTMLogReceivedEventHandler ftmLogEventHandler;
        /// <summary>
        /// The logging handlers below declare a local variable with the same name, which hides this
        /// field inside those methods.
        /// </summary>
        private QMSL_CommandCenter qmslCmdCtr = new QMSL_CommandCenter();
        /// <summary>
        /// Full path of the HCI user command history file, built in the constructor from the
        /// application's startup folder.
        /// </summary>
        protected string userCmdHistoryFile;
        /// <summary>
        /// Starts as INVALID_LOG_ID and is set to BLUETOOTH in the constructor; it is cast to
        /// ushort for every dispatcher call.
        /// </summary>
        private FTM_LOG_ID ftmLogId = FTM_LOG_ID.INVALID_LOG_ID;

        private CheckBox checkBoxDisableLegacyLogs;
        private GroupBox groupBox14;
        private TextBox tbMAC5read;
        private TextBox tbMAC4read;
        private TextBox tbMAC3read;
        private TextBox tbMAC2read;
        private TextBox tbMAC1read;
        private TextBox tbMAC0read;
        private TextBox tbMAC5;
        private TextBox tbMAC4;
        private TextBox tbMAC3;
        private TextBox tbMAC2;
        private TextBox tbMAC1;
        private Label labelMAC;
        private TextBox tbMAC0;
        private Button bnGetBDaddr;
        private Button bnSetBDaddr;
        private GroupBox groupBox2GetRSSI;
        private Label label5;
        private TextBox textBoxRSSIdBm;
        private Label label4;
        private TextBox textBoxChannelForRSSI;
        private Button buttonGetRSSI;
        private Button buttonGetLogs;
        private DataGridView dataGridBTHCIEventPayload;
        private Button buttonClearLogs;
        private TextBox Value;
        private DataGridViewTextBoxColumn NumberOfLogs;
        private DataGridViewTextBoxColumn LogSize;
        private DataGridViewTextBoxColumn HCIEventPayload;

        /// <summary>
        /// InitializeComponent must run first, because every config method below reads controls
        /// that it creates.
        /// </summary>
        public pageBluetooth()
        {
            InitializeComponent();
            this.testApiTitle = "Bluetooth";
            configEnableBluetooth();
            configHciReset();
            configHciWriteScanEnable();
            configHciSetEventFilter();
            configHciUserCmd();
            // Drops the last folder of the startup path and appends the databases file. For
            // example, D:\app\bin gives D:\app\databases\QRCT_BT_HCIUserCmd_History.txt.
            userCmdHistoryFile = Application.StartupPath;
            int idx = userCmdHistoryFile.LastIndexOf("\\");
            userCmdHistoryFile = userCmdHistoryFile.Substring(0, idx);
            userCmdHistoryFile = userCmdHistoryFile + "\\databases\\QRCT_BT_HCIUserCmd_History.txt";

            // Only the delegate is created here; the page receives logs only after StartLogging
            // subscribes it.
            ftmLogEventHandler = new CFTMLogDispatcher.FTMLogReceivedEventHandler(OnFtmLogReceived);
            ftmLogId = FTM_LOG_ID.BLUETOOTH;
        }

        /// <summary>
        /// Binds a single action with no inputs to the HCI DUT Mode button; Actions2Button attaches
        /// the list to the button.
        /// </summary>
        private void configEnableBluetooth()
        {
            ftmAction a = new ftmAction(this);
            a.apiTestName = "QLIB_FTM_BT_Enable_Bluetooth";
            a.testBriefDesp = "Sends: 1) HCI Enable DUT, 2)HCI Write Scan Enable, 3) HCI Set Event Filter Conn 2";
            ArrayList list = new ArrayList();
            list.Add(a);
            Actions2Button(list, this.bnEnableBluetooth);
        }

        /// <summary>
        /// Like configEnableBluetooth, this adds no inputs, so the button is bound to the named API
        /// alone.
        /// </summary>
        private void configHciReset()
        {
            ftmAction a = new ftmAction(this);
            a.apiTestName = "QMCC_FTM_BT_HCI_Reset";
            a.testBriefDesp = "Calls HCI User Cmd with the following string: 0x1,0x3,0xC,0x0";
            ArrayList list = new ArrayList();
            list.Add(a);
            Actions2Button(list, this.bnHciReset);
        }

        private void configHciWriteScanEnable()
        {
            // Registers the combo in ctrlTable under its control name before it is bound and used
            // as a parameter.
            this.ctrlTable.Add(this.cboHciWriteScan.Name, this.cboHciWriteScan);

            ArrayList combo2ComboList = new ArrayList();
            // The four data pairs carry values 0 to 3; the selected pair's value is sent as a
            // one-byte input. For example, "Page Scan Enabled" sends 2.
            combo2ComboList.Add(new CFtmDataPair("No Scan Enabled", 0));
            combo2ComboList.Add(new CFtmDataPair("Inquiry Scan Enabled", 1));
            combo2ComboList.Add(new CFtmDataPair("Page Scan Enabled", 2));
            combo2ComboList.Add(new CFtmDataPair("Inquiry Scan Page Scan Enabled", 3));

            this.ComboDataBind(this.cboHciWriteScan, combo2ComboList);

            ftmAction a = new ftmAction(this);
            a.apiTestName = "QLIB_FTM_BT_WriteScanEnable";
            a.testBriefDesp = "Calls QLIB_FTM_BT_WriteScanEnable(scanEnableOption)";
            ftmCtrlData para = new ftmCtrlData(this.cboHciWriteScan, FTMDATASIZE.FTM_UCHAR);
            a.addInput(para);

            ArrayList list = new ArrayList();
            list.Add(a);
            Actions2Button(list, this.bnHciWriteScanEnable);
        }

        private void configHciSetEventFilter()
        {
            this.ctrlTable.Add(this.cboHCISetEventFilter.Name, this.cboHCISetEventFilter);

            ArrayList combo2ComboList = new ArrayList();
            // The filter values run from 1 to 3 with no 0 entry; the selected value is sent as one
            // unsigned byte.
            combo2ComboList.Add(new CFtmDataPair("Auto Accept Off", 1));
            combo2ComboList.Add(new CFtmDataPair("Auto Accept On Role Switch Disabled", 2));
            combo2ComboList.Add(new CFtmDataPair("Auto Accept On Role Switch Enabled", 3));

            this.ComboDataBind(this.cboHCISetEventFilter, combo2ComboList);

            ftmAction a = new ftmAction(this);
            a.apiTestName = "QLIB_FTM_BT_SetEventFilter";
            a.testBriefDesp = "Calls QLIB_FTM_BT_SetEventFilter(filterType)";
            ftmCtrlData para = new ftmCtrlData(this.cboHCISetEventFilter, FTMDATASIZE.FTM_UCHAR);
            a.addInput(para);

            ArrayList list = new ArrayList();
            list.Add(a);
            Actions2Button(list, this.bnHciSetEventFilter);
        }

        private void configHciUserCmd()
        {

            // This adds a second Click handler to bnHciUserCmd. InitializeComponent already
            // subscribed bnHciUserCmd_Click, and WinForms runs handlers in subscription order, so
            // the command is sent before the history is updated.
            bnHciUserCmd.Click += new EventHandler(updateComboBoxItems_OnClick);

        }


        protected void StartLogging()
        {
            // Subscribing before StartFTMLogging ensures that logs arriving as soon as logging
            // starts reach OnFtmLogReceived.
            CFTMLogDispatcher.GetFTMLogDispatcher().FTMLogReceivedHandler += ftmLogEventHandler;
            CFTMLogDispatcher.GetFTMLogDispatcher().StartFTMLogging((ushort)ftmLogId, 20, 1);
        }

        protected void StopLogging()
        {
            // Reverses StartLogging: it removes the same delegate instance, then stops the
            // Bluetooth log id.
            CFTMLogDispatcher.GetFTMLogDispatcher().FTMLogReceivedHandler -= ftmLogEventHandler;
            CFTMLogDispatcher.GetFTMLogDispatcher().StopFTMLogging((ushort)ftmLogId);
        }

        /// <summary>Get Logs: starts the Bluetooth FTM log stream this page receives.</summary>
        private void buttonGetLogs_Click(object sender, EventArgs e)
        {
            StartLogging();
        }

        /// <summary>
        /// Reads a logged count from byte 4 and a type from byte 16 of the log data; unsafe code is
        /// required for the pointer access.
        /// </summary>
        unsafe public void OnFtmLogReceived(object sender, FTMLogReceivedEventArgs e)
        {
            ushort LogPayloadLength;
            ushort Logged;
            string stringOutputData = "";
            byte val1 = 0;

            Logged = *((byte*)e.data + 4);
            LogPayloadLength = *((byte*)e.data + 16);

            // Only payloads whose byte 16 equals 1 are formatted. LogPayloadLength is then reused
            // as the read index and starts at byte 18.
            if (LogPayloadLength == 0x01)
            {
                LogPayloadLength = 18;
                // Reads from index 18 up to, but not including, Logged + 4. For example, Logged =
                // 16 gives indices 18 and 19; if Logged + 4 is 18 or less, no bytes are read.
                while (LogPayloadLength < Logged + 4)
                {
                    val1 = e.data[LogPayloadLength];

                    // ToString("x") drops the leading zero, so values below 0x10 get an extra "0".
                    // For example, 0x5 becomes "0x05 " and 0x3f becomes "0x3f ".
                    if (val1 < 0x10)
                    {
                        stringOutputData = stringOutputData + "0x0";
                    }
                    else
                    {
                        stringOutputData = stringOutputData + "0x";
                    }
                    stringOutputData = stringOutputData + val1.ToString("x") + " ";
                    LogPayloadLength++;

                }
                DateTime timeStamp = DateTime.Now;

            }
        }

        /// <summary>
        /// Calls QLIB_FTM_BT_EnableLogging on both check and uncheck. A return value of 0 counts as
        /// failure, and exceptions are logged instead of thrown.
        /// </summary>
        private void chkEnableBtLogs_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                frameMain.ftmDebugMsg.GUILog("QLIB_FTM_BT_EnableLogging");
                byte ret;
                QMSL_CommandCenter qmslCmdCtr = new QMSL_CommandCenter();
                ret = qmslCmdCtr.APICall("QLIB_FTM_BT_EnableLogging");
                if (ret == 0)
                {
                    frameMain.ftmDebugMsg.GUIError("QLIB_FTM_BT_EnableLogging failed");
                }
            }
            catch (Exception ex)
            {
                frameMain.ftmDebugMsg.GUIError(string.Format("QLIB_FTM_BT_EnableLogging failed: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Runs after bnHciUserCmd_Click on the same click. Text that is empty after trimming
        /// changes nothing.
        /// </summary>
        protected void updateComboBoxItems_OnClick(object sender, EventArgs e)
        {
            string newItem = cboHciUserCmd.Text.Trim();
            cboHciUserCmd.SelectAll();

            if (newItem.Length > 0)
            {
                // A repeated command moves to the front instead of being listed twice. For
                // example, items A, B plus sending B gives B, A; the match is an exact string
                // comparison.
                if (cboHciUserCmd.Items.Contains(newItem))  //if contain newItem
                    cboHciUserCmd.Items.Remove(newItem);    //remove the same item before insert
                cboHciUserCmd.Items.Insert(0, newItem); //insert to the first position
                cboHciUserCmd.SelectedIndex = 0;
                // The history file is rewritten after every non-empty send, so it matches the list
                // order.
                saveComboBoxItemsToFile(cboHciUserCmd, userCmdHistoryFile);
            }
        }

        private void pageBluetooth_Load(object sender, EventArgs e)
        {
            // Fills the history combo from the file whose path the constructor built.
            loadComboBoxItemsFromFile(cboHciUserCmd, userCmdHistoryFile);
        }

        /// <summary>
        /// Releases the designer components container if it was created, then lets the base class
        /// dispose the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires most Click and CheckedChanged handlers.
        /// bnEnableBluetooth, bnHciReset and bnHciWriteScanEnable get no handler here; their
        /// actions come from the config methods through Actions2Button.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.Value = new System.Windows.Forms.TextBox();
            this.buttonClearLogs = new System.Windows.Forms.Button();
            this.dataGridBTHCIEventPayload = new System.Windows.Forms.DataGridView();
            this.buttonGetLogs = new System.Windows.Forms.Button();
            this.groupBox2GetRSSI = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxRSSIdBm = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxChannelForRSSI = new System.Windows.Forms.TextBox();
            this.buttonGetRSSI = new System.Windows.Forms.Button();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.tbMAC5read = new System.Windows.Forms.TextBox();
            this.tbMAC4read = new System.Windows.Forms.TextBox();
            this.tbMAC3read = new System.Windows.Forms.TextBox();
            this.tbMAC2read = new System.Windows.Forms.TextBox();
            this.tbMAC1read = new System.Windows.Forms.TextBox();
            this.tbMAC0read = new System.Windows.Forms.TextBox();
            this.tbMAC5 = new System.Windows.Forms.TextBox();
            this.tbMAC4 = new System.Windows.Forms.TextBox();
            this.tbMAC3 = new System.Windows.Forms.TextBox();
            this.tbMAC2 = new System.Windows.Forms.TextBox();
            this.tbMAC1 = new System.Windows.Forms.TextBox();
            this.labelMAC = new System.Windows.Forms.Label();
            this.tbMAC0 = new System.Windows.Forms.TextBox();
            this.bnGetBDaddr = new System.Windows.Forms.Button();
            this.bnSetBDaddr = new System.Windows.Forms.Button();
            this.checkBoxDisableLegacyLogs = new System.Windows.Forms.CheckBox();
            this.chkEnableBtLogs = new System.Windows.Forms.CheckBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.bnEnableBluetooth = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.cboHciUserCmd = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.bnHciUserCmd = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.bnHciReset = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.bnHciWriteScanEnable = new System.Windows.Forms.Button();
            this.cboHciWriteScan = new System.Windows.Forms.ComboBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.bnHciSetEventFilter = new System.Windows.Forms.Button();
            this.cboHCISetEventFilter = new System.Windows.Forms.ComboBox();
            this.NumberOfLogs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LogSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HCIEventPayload = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridBTHCIEventPayload)).BeginInit();
            this.groupBox2GetRSSI.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // Value
            // 
            this.Value.Enabled = false;
            this.Value.Location = new System.Drawing.Point(626, 354);
            this.Value.Name = "Value";
            this.Value.Size = new System.Drawing.Size(100, 20);
            this.Value.TabIndex = 36;
            this.Value.Visible = false;
            // 
            // buttonClearLogs
            // 
            this.buttonClearLogs.Location = new System.Drawing.Point(261, 354);
            this.buttonClearLogs.Name = "buttonClearLogs";
            this.buttonClearLogs.Size = new System.Drawing.Size(89, 23);
            this.buttonClearLogs.TabIndex = 35;
            this.buttonClearLogs.Text = "Clear";
            this.buttonClearLogs.UseVisualStyleBackColor = true;
            this.buttonClearLogs.Click += new System.EventHandler(this.buttonClearLogs_Click);
            // 
            // dataGridBTHCIEventPayload
            // 
            this.dataGridBTHCIEventPayload.AllowUserToAddRows = false;
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.dataGridBTHCIEventPayload.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridBTHCIEventPayload.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridBTHCIEventPayload.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridBTHCIEventPayload.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NumberOfLogs,
            this.LogSize,
            this.HCIEventPayload});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridBTHCIEventPayload.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridBTHCIEventPayload.Location = new System.Drawing.Point(8, 393);
            this.dataGridBTHCIEventPayload.Name = "dataGridBTHCIEventPayload";
            this.dataGridBTHCIEventPayload.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridBTHCIEventPayload.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridBTHCIEventPayload.Size = new System.Drawing.Size(739, 351);
            this.dataGridBTHCIEventPayload.TabIndex = 34;
            // 
            // buttonGetLogs
            // 
            this.buttonGetLogs.Location = new System.Drawing.Point(150, 354);
            this.buttonGetLogs.Name = "buttonGetLogs";
            this.buttonGetLogs.Size = new System.Drawing.Size(92, 23);
            this.buttonGetLogs.TabIndex = 31;
            this.buttonGetLogs.Text = "Get Logs";
            this.buttonGetLogs.UseVisualStyleBackColor = true;
            this.buttonGetLogs.Click += new System.EventHandler(this.buttonGetLogs_Click);
            // 
            // groupBox2GetRSSI
            // 
            this.groupBox2GetRSSI.Controls.Add(this.label5);
            this.groupBox2GetRSSI.Controls.Add(this.textBoxRSSIdBm);
            this.groupBox2GetRSSI.Controls.Add(this.label4);
            this.groupBox2GetRSSI.Controls.Add(this.textBoxChannelForRSSI);
            this.groupBox2GetRSSI.Controls.Add(this.buttonGetRSSI);
            this.groupBox2GetRSSI.Location = new System.Drawing.Point(495, 198);
            this.groupBox2GetRSSI.Name = "groupBox2GetRSSI";
            this.groupBox2GetRSSI.Size = new System.Drawing.Size(163, 128);
            this.groupBox2GetRSSI.TabIndex = 30;
            this.groupBox2GetRSSI.TabStop = false;
            this.groupBox2GetRSSI.Text = "RSSI";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(81, 97);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 13);
            this.label5.TabIndex = 23;
            this.label5.Text = "RSSI(dBm)";
            // 
            // textBoxRSSIdBm
            // 
            this.textBoxRSSIdBm.Location = new System.Drawing.Point(11, 90);
            this.textBoxRSSIdBm.Name = "textBoxRSSIdBm";
            this.textBoxRSSIdBm.ReadOnly = true;
            this.textBoxRSSIdBm.Size = new System.Drawing.Size(64, 20);
            this.textBoxRSSIdBm.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(81, 39);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(76, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Channel (0-78)";
            // 
            // textBoxChannelForRSSI
            // 
            this.textBoxChannelForRSSI.Location = new System.Drawing.Point(11, 32);
            this.textBoxChannelForRSSI.Name = "textBoxChannelForRSSI";
            this.textBoxChannelForRSSI.Size = new System.Drawing.Size(64, 20);
            this.textBoxChannelForRSSI.TabIndex = 2;
            this.textBoxChannelForRSSI.Text = "0";
            // 
            // buttonGetRSSI
            // 
            this.buttonGetRSSI.Location = new System.Drawing.Point(11, 60);
            this.buttonGetRSSI.Name = "buttonGetRSSI";
            this.buttonGetRSSI.Size = new System.Drawing.Size(112, 24);
            this.buttonGetRSSI.TabIndex = 22;
            this.buttonGetRSSI.Text = "Get RSSI";
            this.buttonGetRSSI.Click += new System.EventHandler(this.buttonGetRSSI_Click);
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.tbMAC5read);
            this.groupBox14.Controls.Add(this.tbMAC4read);
            this.groupBox14.Controls.Add(this.tbMAC3read);
            this.groupBox14.Controls.Add(this.tbMAC2read);
            this.groupBox14.Controls.Add(this.tbMAC1read);
            this.groupBox14.Controls.Add(this.tbMAC0read);
            this.groupBox14.Controls.Add(this.tbMAC5);
            this.groupBox14.Controls.Add(this.tbMAC4);
            this.groupBox14.Controls.Add(this.tbMAC3);
            this.groupBox14.Controls.Add(this.tbMAC2);
            this.groupBox14.Controls.Add(this.tbMAC1);
            this.groupBox14.Controls.Add(this.labelMAC);
            this.groupBox14.Controls.Add(this.tbMAC0);
            this.groupBox14.Controls.Add(this.bnGetBDaddr);
            this.groupBox14.Controls.Add(this.bnSetBDaddr);
            this.groupBox14.Location = new System.Drawing.Point(495, 28);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(253, 142);
            this.groupBox14.TabIndex = 29;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "BD Address";
            // 
            // tbMAC5read
            // 
            this.tbMAC5read.Location = new System.Drawing.Point(211, 113);
            this.tbMAC5read.Name = "tbMAC5read";
            this.tbMAC5read.ReadOnly = true;
            this.tbMAC5read.Size = new System.Drawing.Size(32, 20);
            this.tbMAC5read.TabIndex = 14;
            // 
            // tbMAC4read
            // 
            this.tbMAC4read.Location = new System.Drawing.Point(171, 113);
            this.tbMAC4read.Name = "tbMAC4read";
            this.tbMAC4read.ReadOnly = true;
            this.tbMAC4read.Size = new System.Drawing.Size(32, 20);
            this.tbMAC4read.TabIndex = 13;
            // 
            // tbMAC3read
            // 
            this.tbMAC3read.Location = new System.Drawing.Point(131, 113);
            this.tbMAC3read.Name = "tbMAC3read";
            this.tbMAC3read.ReadOnly = true;
            this.tbMAC3read.Size = new System.Drawing.Size(32, 20);
            this.tbMAC3read.TabIndex = 12;
            // 
            // tbMAC2read
            // 
            this.tbMAC2read.Location = new System.Drawing.Point(91, 113);
            this.tbMAC2read.Name = "tbMAC2read";
            this.tbMAC2read.ReadOnly = true;
            this.tbMAC2read.Size = new System.Drawing.Size(32, 20);
            this.tbMAC2read.TabIndex = 11;
            // 
            // tbMAC1read
            // 
            this.tbMAC1read.Location = new System.Drawing.Point(51, 113);
            this.tbMAC1read.Name = "tbMAC1read";
            this.tbMAC1read.ReadOnly = true;
            this.tbMAC1read.Size = new System.Drawing.Size(32, 20);
            this.tbMAC1read.TabIndex = 10;
            // 
            // tbMAC0read
            // 
            this.tbMAC0read.Location = new System.Drawing.Point(11, 113);
            this.tbMAC0read.Name = "tbMAC0read";
            this.tbMAC0read.ReadOnly = true;
            this.tbMAC0read.Size = new System.Drawing.Size(32, 20);
            this.tbMAC0read.TabIndex = 9;
            // 
            // tbMAC5
            // 
            this.tbMAC5.Location = new System.Drawing.Point(211, 64);
            this.tbMAC5.Name = "tbMAC5";
            this.tbMAC5.Size = new System.Drawing.Size(32, 20);
            this.tbMAC5.TabIndex = 8;
            // 
            // tbMAC4
            // 
            this.tbMAC4.Location = new System.Drawing.Point(171, 64);
            this.tbMAC4.Name = "tbMAC4";
            this.tbMAC4.Size = new System.Drawing.Size(32, 20);
            this.tbMAC4.TabIndex = 7;
            // 
            // tbMAC3
            // 
            this.tbMAC3.Location = new System.Drawing.Point(131, 64);
            this.tbMAC3.Name = "tbMAC3";
            this.tbMAC3.Size = new System.Drawing.Size(32, 20);
            this.tbMAC3.TabIndex = 6;
            // 
            // tbMAC2
            // 
            this.tbMAC2.Location = new System.Drawing.Point(91, 64);
            this.tbMAC2.Name = "tbMAC2";
            this.tbMAC2.Size = new System.Drawing.Size(32, 20);
            this.tbMAC2.TabIndex = 5;
            // 
            // tbMAC1
            // 
            this.tbMAC1.Location = new System.Drawing.Point(51, 64);
            this.tbMAC1.Name = "tbMAC1";
            this.tbMAC1.Size = new System.Drawing.Size(32, 20);
            this.tbMAC1.TabIndex = 4;
            // 
            // labelMAC
            // 
            this.labelMAC.AutoSize = true;
            this.labelMAC.Location = new System.Drawing.Point(147, 39);
            this.labelMAC.Name = "labelMAC";
            this.labelMAC.Size = new System.Drawing.Size(91, 13);
            this.labelMAC.TabIndex = 3;
            this.labelMAC.Text = "Input 6  hex bytes";
            // 
            // tbMAC0
            // 
            this.tbMAC0.Location = new System.Drawing.Point(11, 64);
            this.tbMAC0.Name = "tbMAC0";
            this.tbMAC0.Size = new System.Drawing.Size(32, 20);
            this.tbMAC0.TabIndex = 2;
            // 
            // bnGetBDaddr
            // 
            this.bnGetBDaddr.Location = new System.Drawing.Point(11, 87);
            this.bnGetBDaddr.Name = "bnGetBDaddr";
            this.bnGetBDaddr.Size = new System.Drawing.Size(112, 24);
            this.bnGetBDaddr.TabIndex = 22;
            this.bnGetBDaddr.Text = "Get BD Address";
            this.bnGetBDaddr.Click += new System.EventHandler(this.bnGetBDaddr_Click);
            // 
            // bnSetBDaddr
            // 
            this.bnSetBDaddr.Location = new System.Drawing.Point(11, 35);
            this.bnSetBDaddr.Name = "bnSetBDaddr";
            this.bnSetBDaddr.Size = new System.Drawing.Size(112, 24);
            this.bnSetBDaddr.TabIndex = 21;
            this.bnSetBDaddr.Text = "Set BD Address";
            this.bnSetBDaddr.Click += new System.EventHandler(this.bnSetBDaddr_Click);
            // 
            // checkBoxDisableLegacyLogs
            // 
            this.checkBoxDisableLegacyLogs.AutoSize = true;
            this.checkBoxDisableLegacyLogs.Location = new System.Drawing.Point(8, 5);
            this.checkBoxDisableLegacyLogs.Name = "checkBoxDisableLegacyLogs";
            this.checkBoxDisableLegacyLogs.Size = new System.Drawing.Size(139, 17);
            this.checkBoxDisableLegacyLogs.TabIndex = 28;
            this.checkBoxDisableLegacyLogs.Text = "Disable Legacy Support";
            this.checkBoxDisableLegacyLogs.UseVisualStyleBackColor = true;
            this.checkBoxDisableLegacyLogs.CheckedChanged += new System.EventHandler(this.checkBoxDisableLegacyLogs_CheckedChanged);
            // 
            // chkEnableBtLogs
            // 
            this.chkEnableBtLogs.Location = new System.Drawing.Point(7, 353);
            this.chkEnableBtLogs.Name = "chkEnableBtLogs";
            this.chkEnableBtLogs.Size = new System.Drawing.Size(168, 24);
            this.chkEnableBtLogs.TabIndex = 14;
            this.chkEnableBtLogs.Text = "Enable Bluetooth Logs";
            this.chkEnableBtLogs.CheckedChanged += new System.EventHandler(this.chkEnableBtLogs_CheckedChanged);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.bnEnableBluetooth);
            this.groupBox6.Location = new System.Drawing.Point(8, 28);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(152, 88);
            this.groupBox6.TabIndex = 12;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "HCI DUT Mode";
            // 
            // bnEnableBluetooth
            // 
            this.bnEnableBluetooth.Location = new System.Drawing.Point(8, 22);
            this.bnEnableBluetooth.Name = "bnEnableBluetooth";
            this.bnEnableBluetooth.Size = new System.Drawing.Size(110, 20);
            this.bnEnableBluetooth.TabIndex = 4;
            this.bnEnableBluetooth.Text = "HCI DUT Mode";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.cboHciUserCmd);
            this.groupBox5.Controls.Add(this.label2);
            this.groupBox5.Controls.Add(this.bnHciUserCmd);
            this.groupBox5.Location = new System.Drawing.Point(8, 236);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(472, 104);
            this.groupBox5.TabIndex = 5;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "HCI User Cmd";
            this.groupBox5.Enter += new System.EventHandler(this.groupBox5_Enter);
            // 
            // cboHciUserCmd
            // 
            this.cboHciUserCmd.DropDownWidth = 200;
            this.cboHciUserCmd.Location = new System.Drawing.Point(8, 38);
            this.cboHciUserCmd.MaxDropDownItems = 20;
            this.cboHciUserCmd.Name = "cboHciUserCmd";
            this.cboHciUserCmd.Size = new System.Drawing.Size(448, 21);
            this.cboHciUserCmd.TabIndex = 13;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(272, 16);
            this.label2.TabIndex = 11;
            this.label2.Text = "Input is in hex format and separated by commas";
            // 
            // bnHciUserCmd
            // 
            this.bnHciUserCmd.Location = new System.Drawing.Point(8, 70);
            this.bnHciUserCmd.Name = "bnHciUserCmd";
            this.bnHciUserCmd.Size = new System.Drawing.Size(110, 20);
            this.bnHciUserCmd.TabIndex = 4;
            this.bnHciUserCmd.Text = "Send Command";
            this.bnHciUserCmd.Click += new System.EventHandler(this.bnHciUserCmd_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.bnHciReset);
            this.groupBox1.Location = new System.Drawing.Point(8, 132);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(152, 88);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "HCI Reset";
            // 
            // bnHciReset
            // 
            this.bnHciReset.Location = new System.Drawing.Point(8, 23);
            this.bnHciReset.Name = "bnHciReset";
            this.bnHciReset.Size = new System.Drawing.Size(110, 20);
            this.bnHciReset.TabIndex = 4;
            this.bnHciReset.Text = "HCI Reset";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.bnHciWriteScanEnable);
            this.groupBox3.Controls.Add(this.cboHciWriteScan);
            this.groupBox3.Location = new System.Drawing.Point(176, 28);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(304, 88);
            this.groupBox3.TabIndex = 10;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "HCI Write Scan Enable";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(228, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 18);
            this.label1.TabIndex = 9;
            this.label1.Text = "Select";
            // 
            // bnHciWriteScanEnable
            // 
            this.bnHciWriteScanEnable.Location = new System.Drawing.Point(8, 54);
            this.bnHciWriteScanEnable.Name = "bnHciWriteScanEnable";
            this.bnHciWriteScanEnable.Size = new System.Drawing.Size(110, 20);
            this.bnHciWriteScanEnable.TabIndex = 3;
            this.bnHciWriteScanEnable.Text = "Enable";
            // 
            // cboHciWriteScan
            // 
            this.cboHciWriteScan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHciWriteScan.DropDownWidth = 200;
            this.cboHciWriteScan.Location = new System.Drawing.Point(8, 22);
            this.cboHciWriteScan.Name = "cboHciWriteScan";
            this.cboHciWriteScan.Size = new System.Drawing.Size(216, 21);
            this.cboHciWriteScan.TabIndex = 2;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.bnHciSetEventFilter);
            this.groupBox4.Controls.Add(this.cboHCISetEventFilter);
            this.groupBox4.Location = new System.Drawing.Point(176, 132);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(304, 88);
            this.groupBox4.TabIndex = 11;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "HCI Set Event Filter";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(228, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 18);
            this.label3.TabIndex = 10;
            this.label3.Text = "Select";
            // 
            // bnHciSetEventFilter
            // 
            this.bnHciSetEventFilter.Location = new System.Drawing.Point(8, 55);
            this.bnHciSetEventFilter.Name = "bnHciSetEventFilter";
            this.bnHciSetEventFilter.Size = new System.Drawing.Size(110, 20);
            this.bnHciSetEventFilter.TabIndex = 3;
            this.bnHciSetEventFilter.Text = "Set Filter";
            this.bnHciSetEventFilter.Click += new System.EventHandler(this.bnHciSetEventFilter_Click);
            // 
            // cboHCISetEventFilter
            // 
            this.cboHCISetEventFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHCISetEventFilter.DropDownWidth = 200;
            this.cboHCISetEventFilter.Location = new System.Drawing.Point(8, 23);
            this.cboHCISetEventFilter.Name = "cboHCISetEventFilter";
            this.cboHCISetEventFilter.Size = new System.Drawing.Size(216, 21);
            this.cboHCISetEventFilter.TabIndex = 2;
            // 
            // NumberOfLogs
            // 
            this.NumberOfLogs.FillWeight = 50F;
            this.NumberOfLogs.HeaderText = "Logs";
            this.NumberOfLogs.Name = "NumberOfLogs";
            this.NumberOfLogs.ReadOnly = true;
            this.NumberOfLogs.Width = 50;
            // 
            // LogSize
            // 
            this.LogSize.FillWeight = 50F;
            this.LogSize.HeaderText = "Size";
            this.LogSize.Name = "LogSize";
            this.LogSize.ReadOnly = true;
            this.LogSize.Width = 50;
            // 
            // HCIEventPayload
            // 
            this.HCIEventPayload.FillWeight = 6000F;
            this.HCIEventPayload.HeaderText = "HCI Event Payload";
            this.HCIEventPayload.Name = "HCIEventPayload";
            this.HCIEventPayload.ReadOnly = true;
            this.HCIEventPayload.Width = 6000;
            // 
            // pageBluetooth
            // 
            this.Controls.Add(this.Value);
            this.Controls.Add(this.buttonClearLogs);
            this.Controls.Add(this.dataGridBTHCIEventPayload);
            this.Controls.Add(this.buttonGetLogs);
            this.Controls.Add(this.groupBox2GetRSSI);
            this.Controls.Add(this.groupBox14);
            this.Controls.Add(this.checkBoxDisableLegacyLogs);
            this.Controls.Add(this.chkEnableBtLogs);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox4);
            this.Name = "pageBluetooth";
            this.Size = new System.Drawing.Size(800, 744);
            this.Load += new System.EventHandler(this.pageBluetooth_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridBTHCIEventPayload)).EndInit();
            this.groupBox2GetRSSI.ResumeLayout(false);
            this.groupBox2GetRSSI.PerformLayout();
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The value is inverted: checked sends 0 and unchecked sends 1, passed as an int input.
        /// </summary>
        private void checkBoxDisableLegacyLogs_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                int enableDisablelLegacyLogs = 0;
                if (checkBoxDisableLegacyLogs.Checked)
                {
                    enableDisablelLegacyLogs = 0;
                }
                else
                {
                    enableDisablelLegacyLogs = 1;
                }

                ftmAction a = new ftmAction(this);
                ftmValueData enableDisableLegacyLogsValue = new ftmValueData(enableDisablelLegacyLogs, FTMDATASIZE.FTM_INT);

                a.apiTestName = "QLIB_FTM_BT_SET_LegacyLoggingMode";
                a.testBriefDesp = "Disable Legacy FTM log code 0x117C and enable BT log code 0x1366,(required for APQ based targets) ";
                a.addInput(enableDisableLegacyLogsValue);

                ArrayList list = new ArrayList();
                list.Add(a);
                // A false result from executeActions and a thrown exception both only log an
                // error.
                if (!executeActions(list))
                {
                    frameMain.ftmDebugMsg.GUIError("QLIB_FTM_BT_SET_LegacyLoggingMode failed");
                }
            }
            catch (Exception ex)
            {
                frameMain.ftmDebugMsg.GUIError(string.Format("QLIB_FTM_BT_SET_LegacyLoggingMode failed: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Has no body; the Set Filter action is the one configHciSetEventFilter passes to
        /// Actions2Button.
        /// </summary>
        private void bnHciSetEventFilter_Click(object sender, EventArgs e)
        {

        }

        private void bnGetBDaddr_Click(object sender, EventArgs e)
        {
            try
            {


                // Six outputs, one per hex byte, fill the read-only boxes in order MAC0 to MAC5 as
                // the action returns them.
                ftmCtrlData para0read = new ftmCtrlData(this.tbMAC0read, FTMDATASIZE.FTM_UCHAR_HEX);
                ftmCtrlData para1read = new ftmCtrlData(this.tbMAC1read, FTMDATASIZE.FTM_UCHAR_HEX);
                ftmCtrlData para2read = new ftmCtrlData(this.tbMAC2read, FTMDATASIZE.FTM_UCHAR_HEX);
                ftmCtrlData para3read = new ftmCtrlData(this.tbMAC3read, FTMDATASIZE.FTM_UCHAR_HEX);
                ftmCtrlData para4read = new ftmCtrlData(this.tbMAC4read, FTMDATASIZE.FTM_UCHAR_HEX);
                ftmCtrlData para5read = new ftmCtrlData(this.tbMAC5read, FTMDATASIZE.FTM_UCHAR_HEX);

                ftmAction a = new ftmAction(this);
                a.apiTestName = "QLIB_FTM_BT_GET_BD_ADDR";
                a.testBriefDesp = "Get the BD address";
                a.addOutput(para0read);
                a.addOutput(para1read);
                a.addOutput(para2read);
                a.addOutput(para3read);
                a.addOutput(para4read);
                a.addOutput(para5read);

                ArrayList list = new ArrayList();
                list.Add(a);
                // The result is not checked, so the padding below runs whatever the call returned.
                executeActions(list);

                //need 2 digits for display
                if (this.tbMAC0read.Text.Length == 1)
                    this.tbMAC0read.Text = "0" + this.tbMAC0read.Text;
                // Pads single-digit hex to two digits, so "a" shows as "0a"; empty text is left as
                // it is.
                if (this.tbMAC1read.Text.Length == 1)
                    this.tbMAC1read.Text = "0" + this.tbMAC1read.Text;
                if (this.tbMAC2read.Text.Length == 1)
                    this.tbMAC2read.Text = "0" + this.tbMAC2read.Text;
                if (this.tbMAC3read.Text.Length == 1)
                    this.tbMAC3read.Text = "0" + this.tbMAC3read.Text;
                if (this.tbMAC4read.Text.Length == 1)
                    this.tbMAC4read.Text = "0" + this.tbMAC4read.Text;
                if (this.tbMAC5read.Text.Length == 1)
                    this.tbMAC5read.Text = "0" + this.tbMAC5read.Text;

            }

            catch (Exception ex)
            {
                frameMain.ftmDebugMsg.GUIError(string.Format("QLIB_FTM_BT_GET_BD_ADDR failed: {0}", ex.Message));
            }


        }

        /// <summary>
        /// Sends the six editable hex boxes as byte inputs in order MAC0 to MAC5. Unlike the Get
        /// handler, this one has no try/catch.
        /// </summary>
        private void bnSetBDaddr_Click(object sender, EventArgs e)
        {

            ftmCtrlData para0 = new ftmCtrlData(this.tbMAC0, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData para1 = new ftmCtrlData(this.tbMAC1, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData para2 = new ftmCtrlData(this.tbMAC2, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData para3 = new ftmCtrlData(this.tbMAC3, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData para4 = new ftmCtrlData(this.tbMAC4, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData para5 = new ftmCtrlData(this.tbMAC5, FTMDATASIZE.FTM_UCHAR_HEX);

            ftmAction a = new ftmAction(this);
            a.apiTestName = "QLIB_FTM_BT_SET_BD_ADDR";
            a.testBriefDesp = "Set the BD address";
            a.addInput(para0);
            a.addInput(para1);
            a.addInput(para2);
            a.addInput(para3);
            a.addInput(para4);
            a.addInput(para5);

            ArrayList list = new ArrayList();
            list.Add(a);
            executeActions(list);

        }

        private void buttonGetRSSI_Click(object sender, EventArgs e)
        {

            // TXchannel is parsed only to validate the entry; the value actually sent is read
            // again from the text box by the ftmCtrlData below.
            int TXchannel = 0;
            if (!int.TryParse(this.textBoxChannelForRSSI.Text, out TXchannel))
            {
                frameMain.ftmDebugMsg.GUIError(string.Format("QLIB_FTM_BT_HCI_GET_RSSI failed: invalid entry for channel :{0}", this.textBoxChannelForRSSI.Text));
                return;
            }

            // The range 0 to 78 matches the box's label. For example, "79" and "abc" both log an
            // error and return before any call is made.
            if ((TXchannel < 0) || (TXchannel > 78))
            {
                frameMain.ftmDebugMsg.GUIError(string.Format("QLIB_FTM_BT_HCI_GET_RSSI failed: out of range channel number :{0}", this.textBoxChannelForRSSI.Text));
                return;
            }

            ftmCtrlData para = new ftmCtrlData(this.textBoxChannelForRSSI, FTMDATASIZE.FTM_UCHAR);
            // The RSSI result is written into the read-only text box as a short.
            ftmCtrlData para1 = new ftmCtrlData(this.textBoxRSSIdBm, FTMDATASIZE.FTM_SHORT);

            ftmAction a = new ftmAction(this);
            a.apiTestName = "QLIB_FTM_BT_HCI_GET_RSSI";
            a.testBriefDesp = "Get RSSI in dBm";
            a.addInput(para);
            a.addOutput(para1);


            ArrayList list = new ArrayList();
            list.Add(a);
            executeActions(list);

        }

        private void buttonClearLogs_Click(object sender, EventArgs e)
        {
            // The row count is read once before the loop because Rows.Count shrinks with each
            // RemoveAt. Removing row 0 totalBTLogs times empties the grid.
            int totalBTLogs = this.dataGridBTHCIEventPayload.Rows.Count;
            for (int lCurLogPatchIndex = 0; lCurLogPatchIndex < totalBTLogs; lCurLogPatchIndex++)
            {
                this.dataGridBTHCIEventPayload.Rows.RemoveAt(0);
            }
        }


        private void bnHciUserCmd_Click(object sender, EventArgs e)
        {
            // When the Bluetooth logs box is checked, logging is enabled first. A failure there is
            // only logged and does not stop the command from being sent.
            if (chkEnableBtLogs.CheckState == CheckState.Checked)
            {
                try
                {
                    frameMain.ftmDebugMsg.GUILog("QLIB_FTM_BT_EnableLogging");
                    byte ret;
                    QMSL_CommandCenter qmslCmdCtr = new QMSL_CommandCenter();
                    ret = qmslCmdCtr.APICall("QLIB_FTM_BT_EnableLogging");
                    if (ret == 0)
                    {
                        frameMain.ftmDebugMsg.GUIError("QLIB_FTM_BT_EnableLogging failed");
                    }
                }
                catch (Exception ex)
                {
                    frameMain.ftmDebugMsg.GUIError(string.Format("QLIB_FTM_BT_EnableLogging failed: {0}", ex.Message));
                }


            }

            ftmAction a = new ftmAction(this);
            a.apiTestName = "QLIB_FTM_BT_HCI_USER_CMD";
            a.testBriefDesp = "Calls HCI User Cmd";
            // Sends the combo's current text as a string; the label asks for comma-separated hex
            // values.
            ftmCtrlData para = new ftmCtrlData(this.cboHciUserCmd, FTMDATASIZE.FTM_STRING);
            a.addInput(para);
            ArrayList list = new ArrayList();
            list.Add(a);
            executeActions(list);
        }

        /// <summary>
        /// Wired to the HCI User Cmd group box's Enter event and has no body.
        /// </summary>
        private void groupBox5_Enter(object sender, EventArgs e)
        {

        }
    }
}
