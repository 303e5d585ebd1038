/*
 * Windows Forms page that turns a chosen NV action and a set of file paths into a command line for
 * the qmsl_nvtool_msvc10r.exe program, then runs it on a worker thread. The action combo sets
 * m_Action and enables or clears the matching path boxes. The browse, view and edit buttons read
 * and write those boxes, and several paths are kept in one box as a semicolon-separated string.
 * GenerateCommandLine reads m_Action and every box, and it stops with a message when a required
 * input is missing. Otherwise it fills m_FileName, m_Arguments and txtCmdLine, which
 * bnExecute_Click checks before starting the worker. The NV definition path is read from the
 * current user's registry when the page is built and written back when it is disposed.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;

namespace QRCT.GUI
{
    /// <summary>
    /// Summary description for NVTool2.
    /// </summary>
    public class pageNvToolAction : genericTestApi
    {
        /// <summary>
        /// Actions the page can run. comboAction_SelectedIndexChanged maps combo indices 0 to 9
        /// onto these names one by one, in declaration order, and GenerateCommandLine maps each
        /// name to its command switch. UNKNOWN is the state before any selection, and
        /// GenerateCommandLine refuses it. The mapping is written out explicitly in both places, so
        /// adding or reordering a combo item means updating both if-chains.
        /// </summary>
        private enum ActionEnum
        {
            SRC2QCN,
            SRC2PH,
            QCN2SRC,
            QCN2PH,
            PH2SRC,
            PH2QCN,
            NVFILTER,
            COMPFILTER,
            QCN2QCN,
            SRC2TAR,
            UNKNOWN
        };

        /// <summary>
        /// Subkey under HKEY_CURRENT_USER that LoadDefFileName reads and SaveDefFileName creates if
        /// it is missing.
        /// </summary>
        const string NvToolKeyName = @"Software\Talvavan\QRCT\NVTool2";
        /// <summary>
        /// Registry value under that subkey that holds the text of txtNVDefFiles. That text can be
        /// several definition paths joined by ';'.
        /// </summary>
        const string NvTool_NvDefValue_Name = "NVTools2-NVDef";
        private System.Windows.Forms.TextBox txtNVDefFiles;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtQCNFiles;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label Action;
        private System.Windows.Forms.ComboBox comboAction;
        private System.Windows.Forms.Button bnClear;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TextBox txtNVSourceFiles;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtReadFilters;
        private System.Windows.Forms.TextBox txtWriteFilters;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox cbUseQPST;
        private System.Windows.Forms.CheckBox cbEnableCB;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtQMSLLog;
        private System.Windows.Forms.Button bnSource;
        private System.Windows.Forms.Button bnQCN;
        private System.Windows.Forms.Button bnReadFilter;
        private System.Windows.Forms.Button bnWriteFilter;
        private System.Windows.Forms.Button bnQMSLLog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button bnExecute;
        private System.Windows.Forms.TextBox txtCmdLine;
        private System.Windows.Forms.TextBox txtCOMPort;
        private System.Windows.Forms.Button bnViewNVDefs;
        private System.Windows.Forms.Button bnViewNVSources;
        private System.Windows.Forms.Button bnViewQCNs;
        private System.Windows.Forms.Button bnViewReadFilters;
        private System.Windows.Forms.Button bnViewWriteFilters;
        private System.Windows.Forms.Button bnViewQMSLLog;
        private System.Windows.Forms.Button bnEditNVDefs;
        private System.Windows.Forms.Button bnEditNVSrcs;
        private System.Windows.Forms.Button bnEditReadFilters;
        private System.Windows.Forms.Button bnEditWriteFilters;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;

        /// <summary>
        /// Designer container. It stays null here because no designer component is added to it, so
        /// Dispose checks it before disposing it.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Thread that runs the tool. bnExecute_Click creates a new one on each Execute, and the
        /// previous thread is not joined or checked first.
        /// </summary>
        private System.Threading.Thread m_WorkerThread;
        /// <summary>
        /// Points at AddStdOut from the constructor on. It is public so code holding this page,
        /// such as the NvToolProcess built in WorkerThreadFunction, can pass output lines to the
        /// list box.
        /// </summary>
        public DelegateAddString m_DelegateAddString;
        /// <summary>
        /// Full path of the tool executable, set by GenerateCommandLine and read by the worker
        /// thread.
        /// </summary>
        private string m_FileName;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.CheckBox cbShowDOS;
        /// <summary>
        /// Switches built by GenerateCommandLine, without the executable path. The worker thread
        /// passes them to NvToolProcess.
        /// </summary>
        private string m_Arguments;
        private System.Windows.Forms.Button bnGenCmdLnOnly;
        private System.Windows.Forms.Button bnChCOM;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button bnQcnOut;
        private System.Windows.Forms.Button bnViewQcnOut;
        private System.Windows.Forms.TextBox txtQcnOut;
        private System.Windows.Forms.Label labelReadFilter;
        private System.Windows.Forms.CheckBox cbSyncEFS;
        private CheckBox chkTargetSupportMultiSim;
        private Label lblSubscriptionID;
        private ComboBox cboSubscriptionID;
        /// <summary>
        /// Copy of cbShowDOS.Checked taken on the UI thread just before the worker starts, so the
        /// worker never reads the check box itself.
        /// </summary>
        private bool m_ShowDOSwindow;
        /// <summary>
        /// Current action. comboAction_SelectedIndexChanged sets it, and the browse handlers and
        /// GenerateCommandLine read it. NVTool2_Load resets it to UNKNOWN.
        /// </summary>
        private ActionEnum m_Action;
        private Button bnHelp;
        /// <summary>
        /// Body of m_WorkerThread. It hands this page and the three fields prepared by
        /// GenerateCommandLine and bnExecute_Click to NvToolProcess, then runs it. Those fields
        /// must be set before the thread starts.
        /// </summary>
        private void WorkerThreadFunction()
        {
            NvToolProcess nvTool = new NvToolProcess(this, m_FileName, m_Arguments, m_ShowDOSwindow);
            nvTool.Run();
        }

        public pageNvToolAction()
        {
            // The controls must exist before LoadDefFileName and the lines below can write to
            // them.
            InitializeComponent();
            testApiTitle = "NV Tool Actions";
            LoadDefFileName();
            m_DelegateAddString = AddStdOut;
            m_ShowDOSwindow = false;
            // The COM port box starts with the port the main frame currently uses. The designer
            // disables that box until bnChCOM_Click enables it.
            txtCOMPort.Text = frameMain.GetCurrentPort().ToString();
            // Mirrors the main frame's library mode into cbUseQPST. GenerateCommandLine turns a
            // checked box into the -qpst switch.
            if (frameMain.GetQmslLibraryMode() == QMSL_LIBRARY_MODE.QPST)
            {
                cbUseQPST.Checked = true;
            }
            else
            {
                cbUseQPST.Checked = false;
            }
            // Fills the subscription combo with two display/value pairs, "0" and "1". The designer
            // hides this combo, and chkTargetSupportMultiSim only toggles whether it is enabled.
            ArrayList cboMultiSimValues = new ArrayList();
            cboMultiSimValues.Add(new CFtmDataPair("0", "0"));
            cboMultiSimValues.Add(new CFtmDataPair("1", "1"));
            ComboDataBind(cboSubscriptionID, cboMultiSimValues);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Saves the definition path before base.Dispose tears down the child controls, while
            // txtNVDefFiles still holds the user's text.
            SaveDefFileName();
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtNVDefFiles = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtQCNFiles = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtCOMPort = new System.Windows.Forms.TextBox();
            this.comboAction = new System.Windows.Forms.ComboBox();
            this.Action = new System.Windows.Forms.Label();
            this.bnClear = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.txtNVSourceFiles = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtReadFilters = new System.Windows.Forms.TextBox();
            this.labelReadFilter = new System.Windows.Forms.Label();
            this.txtWriteFilters = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cbUseQPST = new System.Windows.Forms.CheckBox();
            this.cbEnableCB = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtQMSLLog = new System.Windows.Forms.TextBox();
            this.bnSource = new System.Windows.Forms.Button();
            this.bnQCN = new System.Windows.Forms.Button();
            this.bnReadFilter = new System.Windows.Forms.Button();
            this.bnWriteFilter = new System.Windows.Forms.Button();
            this.bnQMSLLog = new System.Windows.Forms.Button();
            this.bnViewNVDefs = new System.Windows.Forms.Button();
            this.bnViewNVSources = new System.Windows.Forms.Button();
            this.bnViewQCNs = new System.Windows.Forms.Button();
            this.bnViewReadFilters = new System.Windows.Forms.Button();
            this.bnViewWriteFilters = new System.Windows.Forms.Button();
            this.bnViewQMSLLog = new System.Windows.Forms.Button();
            this.txtCmdLine = new System.Windows.Forms.TextBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.bnExecute = new System.Windows.Forms.Button();
            this.bnEditNVDefs = new System.Windows.Forms.Button();
            this.bnEditNVSrcs = new System.Windows.Forms.Button();
            this.bnEditReadFilters = new System.Windows.Forms.Button();
            this.bnEditWriteFilters = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.cbShowDOS = new System.Windows.Forms.CheckBox();
            this.bnGenCmdLnOnly = new System.Windows.Forms.Button();
            this.bnChCOM = new System.Windows.Forms.Button();
            this.txtQcnOut = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.bnQcnOut = new System.Windows.Forms.Button();
            this.bnViewQcnOut = new System.Windows.Forms.Button();
            this.cbSyncEFS = new System.Windows.Forms.CheckBox();
            this.chkTargetSupportMultiSim = new System.Windows.Forms.CheckBox();
            this.lblSubscriptionID = new System.Windows.Forms.Label();
            this.cboSubscriptionID = new System.Windows.Forms.ComboBox();
            this.bnHelp = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtNVDefFiles
            // 
            this.txtNVDefFiles.Location = new System.Drawing.Point(176, 40);
            this.txtNVDefFiles.Name = "txtNVDefFiles";
            this.txtNVDefFiles.Size = new System.Drawing.Size(328, 20);
            this.txtNVDefFiles.TabIndex = 3;
            this.txtNVDefFiles.Text = "";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(32, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = "NV Definition File(s)";
            // 
            // txtQCNFiles
            // 
            this.txtQCNFiles.Location = new System.Drawing.Point(176, 104);
            this.txtQCNFiles.Name = "txtQCNFiles";
            this.txtQCNFiles.Size = new System.Drawing.Size(328, 20);
            this.txtQCNFiles.TabIndex = 13;
            this.txtQCNFiles.Text = "";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(32, 104);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(112, 16);
            this.label2.TabIndex = 12;
            this.label2.Text = "QCN File(s)";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(32, 168);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 16);
            this.label3.TabIndex = 16;
            this.label3.Text = "COM Port";
            // 
            // txtCOMPort
            // 
            this.txtCOMPort.Enabled = false;
            this.txtCOMPort.Location = new System.Drawing.Point(176, 168);
            this.txtCOMPort.Name = "txtCOMPort";
            this.txtCOMPort.Size = new System.Drawing.Size(56, 20);
            this.txtCOMPort.TabIndex = 17;
            this.txtCOMPort.Text = "";
            // 
            // comboAction
            // 
            this.comboAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboAction.Items.AddRange(new object[] {
                                                             "Generate QCN from Source            (SRC2QCN)",
                                                             "Write to Phone from Source          (SRC2PH)",
                                                             "Generate Source from QCN            (QCN2SRC)",
                                                             "Write QCN to Phone                  (QCN2PH)",
                                                             "Read NVs from Phone, save to Source (PH2SRC)",
                                                             "Read NVs from Phone, save to QCN    (PH2QCN)",
                                                             "Generate NV filter based on NV loaded (FILTER)",
                                                             "Generate NV filter based on NV not loaded (COMPFILTER)",
                                                             "Strip/Merge QCN(s) with optional read filter (QCN2QCN)",
                                                             "Generate TAR from Source            (SRC2TAR)"});
            this.comboAction.Location = new System.Drawing.Point(176, 8);
            this.comboAction.Name = "comboAction";
            this.comboAction.Size = new System.Drawing.Size(328, 21);
            this.comboAction.TabIndex = 1;
            this.comboAction.SelectedIndexChanged += new System.EventHandler(this.comboAction_SelectedIndexChanged);
            // 
            // Action
            // 
            this.Action.Location = new System.Drawing.Point(32, 16);
            this.Action.Name = "Action";
            this.Action.Size = new System.Drawing.Size(96, 16);
            this.Action.TabIndex = 0;
            this.Action.Text = "Action";
            // 
            // bnClear
            // 
            this.bnClear.Location = new System.Drawing.Point(520, 40);
            this.bnClear.Name = "bnClear";
            this.bnClear.Size = new System.Drawing.Size(40, 23);
            this.bnClear.TabIndex = 4;
            this.bnClear.Text = "...";
            this.bnClear.Click += new System.EventHandler(this.bnClear_Click);
            // 
            // txtNVSourceFiles
            // 
            this.txtNVSourceFiles.Location = new System.Drawing.Point(176, 72);
            this.txtNVSourceFiles.Name = "txtNVSourceFiles";
            this.txtNVSourceFiles.Size = new System.Drawing.Size(328, 20);
            this.txtNVSourceFiles.TabIndex = 8;
            this.txtNVSourceFiles.Text = "";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(32, 72);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(112, 16);
            this.label4.TabIndex = 7;
            this.label4.Text = "NV Source File(s)";
            // 
            // txtReadFilters
            // 
            this.txtReadFilters.Location = new System.Drawing.Point(176, 200);
            this.txtReadFilters.Name = "txtReadFilters";
            this.txtReadFilters.Size = new System.Drawing.Size(328, 20);
            this.txtReadFilters.TabIndex = 20;
            this.txtReadFilters.Text = "";
            // 
            // labelReadFilter
            // 
            this.labelReadFilter.Location = new System.Drawing.Point(32, 200);
            this.labelReadFilter.Name = "labelReadFilter";
            this.labelReadFilter.Size = new System.Drawing.Size(112, 16);
            this.labelReadFilter.TabIndex = 19;
            this.labelReadFilter.Text = "Read Filter(s)";
            // 
            // txtWriteFilters
            // 
            this.txtWriteFilters.Location = new System.Drawing.Point(176, 232);
            this.txtWriteFilters.Name = "txtWriteFilters";
            this.txtWriteFilters.Size = new System.Drawing.Size(328, 20);
            this.txtWriteFilters.TabIndex = 25;
            this.txtWriteFilters.Text = "";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(32, 232);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(112, 16);
            this.label6.TabIndex = 24;
            this.label6.Text = "Write Filter(s)";
            // 
            // cbUseQPST
            // 
            this.cbUseQPST.Enabled = false;
            this.cbUseQPST.Location = new System.Drawing.Point(264, 168);
            this.cbUseQPST.Name = "cbUseQPST";
            this.cbUseQPST.Size = new System.Drawing.Size(80, 16);
            this.cbUseQPST.TabIndex = 18;
            this.cbUseQPST.Text = "Use QPST";
            // 
            // cbEnableCB
            // 
            this.cbEnableCB.Location = new System.Drawing.Point(176, 264);
            this.cbEnableCB.Name = "cbEnableCB";
            this.cbEnableCB.Size = new System.Drawing.Size(232, 16);
            this.cbEnableCB.TabIndex = 29;
            this.cbEnableCB.Text = "Enable Callback (Verbose)";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(32, 288);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(112, 24);
            this.label7.TabIndex = 30;
            this.label7.Text = "QMSL Log";
            // 
            // txtQMSLLog
            // 
            this.txtQMSLLog.Location = new System.Drawing.Point(176, 288);
            this.txtQMSLLog.Name = "txtQMSLLog";
            this.txtQMSLLog.Size = new System.Drawing.Size(328, 20);
            this.txtQMSLLog.TabIndex = 31;
            this.txtQMSLLog.Text = "";
            // 
            // bnSource
            // 
            this.bnSource.Location = new System.Drawing.Point(520, 72);
            this.bnSource.Name = "bnSource";
            this.bnSource.Size = new System.Drawing.Size(40, 23);
            this.bnSource.TabIndex = 9;
            this.bnSource.Text = "...";
            this.bnSource.Click += new System.EventHandler(this.bnSource_Click);
            // 
            // bnQCN
            // 
            this.bnQCN.Location = new System.Drawing.Point(520, 104);
            this.bnQCN.Name = "bnQCN";
            this.bnQCN.Size = new System.Drawing.Size(40, 23);
            this.bnQCN.TabIndex = 14;
            this.bnQCN.Text = "...";
            this.bnQCN.Click += new System.EventHandler(this.bnQCN_Click);
            // 
            // bnReadFilter
            // 
            this.bnReadFilter.Location = new System.Drawing.Point(520, 200);
            this.bnReadFilter.Name = "bnReadFilter";
            this.bnReadFilter.Size = new System.Drawing.Size(40, 23);
            this.bnReadFilter.TabIndex = 21;
            this.bnReadFilter.Text = "...";
            this.bnReadFilter.Click += new System.EventHandler(this.bnReadFilter_Click);
            // 
            // bnWriteFilter
            // 
            this.bnWriteFilter.Location = new System.Drawing.Point(520, 232);
            this.bnWriteFilter.Name = "bnWriteFilter";
            this.bnWriteFilter.Size = new System.Drawing.Size(40, 23);
            this.bnWriteFilter.TabIndex = 26;
            this.bnWriteFilter.Text = "...";
            this.bnWriteFilter.Click += new System.EventHandler(this.bnWriteFilter_Click);
            // 
            // bnQMSLLog
            // 
            this.bnQMSLLog.Location = new System.Drawing.Point(520, 288);
            this.bnQMSLLog.Name = "bnQMSLLog";
            this.bnQMSLLog.Size = new System.Drawing.Size(40, 23);
            this.bnQMSLLog.TabIndex = 32;
            this.bnQMSLLog.Text = "...";
            this.bnQMSLLog.Click += new System.EventHandler(this.bnQMSLLog_Click);
            // 
            // bnViewNVDefs
            // 
            this.bnViewNVDefs.Location = new System.Drawing.Point(576, 40);
            this.bnViewNVDefs.Name = "bnViewNVDefs";
            this.bnViewNVDefs.Size = new System.Drawing.Size(56, 23);
            this.bnViewNVDefs.TabIndex = 5;
            this.bnViewNVDefs.Text = "View";
            this.bnViewNVDefs.Click += new System.EventHandler(this.button6_Click);
            // 
            // bnViewNVSources
            // 
            this.bnViewNVSources.Location = new System.Drawing.Point(576, 72);
            this.bnViewNVSources.Name = "bnViewNVSources";
            this.bnViewNVSources.Size = new System.Drawing.Size(56, 23);
            this.bnViewNVSources.TabIndex = 10;
            this.bnViewNVSources.Text = "View";
            this.bnViewNVSources.Click += new System.EventHandler(this.bnViewNVSources_Click);
            // 
            // bnViewQCNs
            // 
            this.bnViewQCNs.Location = new System.Drawing.Point(576, 104);
            this.bnViewQCNs.Name = "bnViewQCNs";
            this.bnViewQCNs.Size = new System.Drawing.Size(56, 23);
            this.bnViewQCNs.TabIndex = 15;
            this.bnViewQCNs.Text = "View";
            this.bnViewQCNs.Click += new System.EventHandler(this.bnViewQCNs_Click);
            // 
            // bnViewReadFilters
            // 
            this.bnViewReadFilters.Location = new System.Drawing.Point(576, 200);
            this.bnViewReadFilters.Name = "bnViewReadFilters";
            this.bnViewReadFilters.Size = new System.Drawing.Size(56, 23);
            this.bnViewReadFilters.TabIndex = 22;
            this.bnViewReadFilters.Text = "View";
            this.bnViewReadFilters.Click += new System.EventHandler(this.bnViewReadFilters_Click);
            // 
            // bnViewWriteFilters
            // 
            this.bnViewWriteFilters.Location = new System.Drawing.Point(576, 232);
            this.bnViewWriteFilters.Name = "bnViewWriteFilters";
            this.bnViewWriteFilters.Size = new System.Drawing.Size(56, 23);
            this.bnViewWriteFilters.TabIndex = 27;
            this.bnViewWriteFilters.Text = "View";
            this.bnViewWriteFilters.Click += new System.EventHandler(this.bnViewWriteFilters_Click);
            // 
            // bnViewQMSLLog
            // 
            this.bnViewQMSLLog.Location = new System.Drawing.Point(576, 288);
            this.bnViewQMSLLog.Name = "bnViewQMSLLog";
            this.bnViewQMSLLog.Size = new System.Drawing.Size(56, 23);
            this.bnViewQMSLLog.TabIndex = 33;
            this.bnViewQMSLLog.Text = "View";
            this.bnViewQMSLLog.Click += new System.EventHandler(this.button11_Click);
            // 
            // txtCmdLine
            // 
            this.txtCmdLine.Location = new System.Drawing.Point(24, 384);
            this.txtCmdLine.Multiline = true;
            this.txtCmdLine.Name = "txtCmdLine";
            this.txtCmdLine.ReadOnly = true;
            this.txtCmdLine.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtCmdLine.Size = new System.Drawing.Size(544, 72);
            this.txtCmdLine.TabIndex = 35;
            this.txtCmdLine.Text = "";
            // 
            // bnExecute
            // 
            this.bnExecute.Location = new System.Drawing.Point(592, 392);
            this.bnExecute.Name = "bnExecute";
            this.bnExecute.Size = new System.Drawing.Size(120, 32);
            this.bnExecute.TabIndex = 36;
            this.bnExecute.Text = "Execute";
            this.bnExecute.Click += new System.EventHandler(this.bnExecute_Click);
            // 
            // bnEditNVDefs
            // 
            this.bnEditNVDefs.Location = new System.Drawing.Point(648, 40);
            this.bnEditNVDefs.Name = "bnEditNVDefs";
            this.bnEditNVDefs.Size = new System.Drawing.Size(56, 23);
            this.bnEditNVDefs.TabIndex = 6;
            this.bnEditNVDefs.Text = "Edit";
            this.bnEditNVDefs.Click += new System.EventHandler(this.bnEditNVDefs_Click);
            // 
            // bnEditNVSrcs
            // 
            this.bnEditNVSrcs.Location = new System.Drawing.Point(648, 72);
            this.bnEditNVSrcs.Name = "bnEditNVSrcs";
            this.bnEditNVSrcs.Size = new System.Drawing.Size(56, 23);
            this.bnEditNVSrcs.TabIndex = 11;
            this.bnEditNVSrcs.Text = "Edit";
            this.bnEditNVSrcs.Click += new System.EventHandler(this.bnEditNVSrcs_Click);
            // 
            // bnEditReadFilters
            // 
            this.bnEditReadFilters.Location = new System.Drawing.Point(648, 200);
            this.bnEditReadFilters.Name = "bnEditReadFilters";
            this.bnEditReadFilters.Size = new System.Drawing.Size(56, 23);
            this.bnEditReadFilters.TabIndex = 23;
            this.bnEditReadFilters.Text = "Edit";
            this.bnEditReadFilters.Click += new System.EventHandler(this.bnEditReadFilters_Click);
            // 
            // bnEditWriteFilters
            // 
            this.bnEditWriteFilters.Location = new System.Drawing.Point(648, 232);
            this.bnEditWriteFilters.Name = "bnEditWriteFilters";
            this.bnEditWriteFilters.Size = new System.Drawing.Size(56, 23);
            this.bnEditWriteFilters.TabIndex = 28;
            this.bnEditWriteFilters.Text = "Edit";
            this.bnEditWriteFilters.Click += new System.EventHandler(this.bnEditWriteFilters_Click);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(24, 360);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(160, 16);
            this.label8.TabIndex = 34;
            this.label8.Text = "QMSL_NVTool Command Line";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(24, 464);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(144, 16);
            this.label9.TabIndex = 38;
            this.label9.Text = "QMSL_NVTool Output";
            // 
            // listBox1
            // 
            this.listBox1.Location = new System.Drawing.Point(24, 480);
            this.listBox1.Name = "listBox1";
            this.listBox1.ScrollAlwaysVisible = true;
            this.listBox1.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.listBox1.Size = new System.Drawing.Size(544, 147);
            this.listBox1.TabIndex = 40;
            // 
            // cbShowDOS
            // 
            this.cbShowDOS.Location = new System.Drawing.Point(592, 440);
            this.cbShowDOS.Name = "cbShowDOS";
            this.cbShowDOS.Size = new System.Drawing.Size(120, 26);
            this.cbShowDOS.TabIndex = 41;
            this.cbShowDOS.Text = "Show DOS window";
            // 
            // bnGenCmdLnOnly
            // 
            this.bnGenCmdLnOnly.Location = new System.Drawing.Point(592, 496);
            this.bnGenCmdLnOnly.Name = "bnGenCmdLnOnly";
            this.bnGenCmdLnOnly.Size = new System.Drawing.Size(112, 56);
            this.bnGenCmdLnOnly.TabIndex = 42;
            this.bnGenCmdLnOnly.Text = "Generate command line only";
            this.bnGenCmdLnOnly.Click += new System.EventHandler(this.bnGenCmdLnOnly_Click);
            // 
            // bnChCOM
            // 
            this.bnChCOM.Location = new System.Drawing.Point(360, 168);
            this.bnChCOM.Name = "bnChCOM";
            this.bnChCOM.TabIndex = 43;
            this.bnChCOM.Text = "<- Change";
            this.bnChCOM.Click += new System.EventHandler(this.bnChCOM_Click);
            // 
            // txtQcnOut
            // 
            this.txtQcnOut.Enabled = false;
            this.txtQcnOut.Location = new System.Drawing.Point(176, 136);
            this.txtQcnOut.Name = "txtQcnOut";
            this.txtQcnOut.Size = new System.Drawing.Size(328, 20);
            this.txtQcnOut.TabIndex = 44;
            this.txtQcnOut.Text = "";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(32, 136);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(128, 24);
            this.label10.TabIndex = 45;
            this.label10.Text = "Out QCN (QCN2QCN)";
            // 
            // bnQcnOut
            // 
            this.bnQcnOut.Location = new System.Drawing.Point(520, 136);
            this.bnQcnOut.Name = "bnQcnOut";
            this.bnQcnOut.Size = new System.Drawing.Size(40, 23);
            this.bnQcnOut.TabIndex = 46;
            this.bnQcnOut.Text = "...";
            this.bnQcnOut.Click += new System.EventHandler(this.bnQcnOut_Click);
            // 
            // bnViewQcnOut
            // 
            this.bnViewQcnOut.Location = new System.Drawing.Point(576, 136);
            this.bnViewQcnOut.Name = "bnViewQcnOut";
            this.bnViewQcnOut.Size = new System.Drawing.Size(56, 23);
            this.bnViewQcnOut.TabIndex = 47;
            this.bnViewQcnOut.Text = "View";
            this.bnViewQcnOut.Click += new System.EventHandler(this.bnViewQcnOut_Click);
            // 
            // cbSyncEFS
            // 
            this.cbSyncEFS.Location = new System.Drawing.Point(456, 168);
            this.cbSyncEFS.Name = "cbSyncEFS";
            this.cbSyncEFS.Size = new System.Drawing.Size(120, 16);
            this.cbSyncEFS.TabIndex = 48;
            this.cbSyncEFS.Text = "Sync EFS (eMMC)";
            this.cbSyncEFS.ThreeState = true;
            // 
            // chkTargetSupportMultiSim
            // 
            this.chkTargetSupportMultiSim.Location = new System.Drawing.Point(176, 320);
            this.chkTargetSupportMultiSim.Name = "chkTargetSupportMultiSim";
            this.chkTargetSupportMultiSim.Size = new System.Drawing.Size(120, 24);
            this.chkTargetSupportMultiSim.TabIndex = 49;
            this.chkTargetSupportMultiSim.Text = "Supports Multi SIM";
            this.chkTargetSupportMultiSim.CheckStateChanged += new System.EventHandler(this.chkTargetSupportMultiSim_CheckStateChanged);
            // 
            // lblSubscriptionID
            // 
            this.lblSubscriptionID.Location = new System.Drawing.Point(336, 323);
            this.lblSubscriptionID.Name = "lblSubscriptionID";
            this.lblSubscriptionID.Size = new System.Drawing.Size(88, 16);
            this.lblSubscriptionID.TabIndex = 51;
            this.lblSubscriptionID.Text = "Subscription ID";
            this.lblSubscriptionID.Visible = false;
            // 
            // cboSubscriptionID
            // 
            this.cboSubscriptionID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSubscriptionID.Enabled = false;
            this.cboSubscriptionID.Location = new System.Drawing.Point(424, 320);
            this.cboSubscriptionID.Name = "cboSubscriptionID";
            this.cboSubscriptionID.Size = new System.Drawing.Size(56, 21);
            this.cboSubscriptionID.TabIndex = 52;
            this.cboSubscriptionID.Visible = false;
            // 
            // bnHelp
            // 
            this.bnHelp.Location = new System.Drawing.Point(592, 568);
            this.bnHelp.Name = "bnHelp";
            this.bnHelp.Size = new System.Drawing.Size(112, 23);
            this.bnHelp.TabIndex = 53;
            this.bnHelp.Text = "Help";
            this.bnHelp.Click += new System.EventHandler(this.bnHelp_Click);
            // 
            // pageNvToolAction
            // 
            this.Controls.Add(this.bnHelp);
            this.Controls.Add(this.cboSubscriptionID);
            this.Controls.Add(this.lblSubscriptionID);
            this.Controls.Add(this.chkTargetSupportMultiSim);
            this.Controls.Add(this.cbSyncEFS);
            this.Controls.Add(this.bnViewQcnOut);
            this.Controls.Add(this.bnQcnOut);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txtQcnOut);
            this.Controls.Add(this.bnChCOM);
            this.Controls.Add(this.bnGenCmdLnOnly);
            this.Controls.Add(this.cbShowDOS);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.Action);
            this.Controls.Add(this.bnEditWriteFilters);
            this.Controls.Add(this.bnEditReadFilters);
            this.Controls.Add(this.bnEditNVSrcs);
            this.Controls.Add(this.bnEditNVDefs);
            this.Controls.Add(this.bnExecute);
            this.Controls.Add(this.txtCmdLine);
            this.Controls.Add(this.bnViewQMSLLog);
            this.Controls.Add(this.bnViewWriteFilters);
            this.Controls.Add(this.bnViewReadFilters);
            this.Controls.Add(this.bnViewQCNs);
            this.Controls.Add(this.bnViewNVSources);
            this.Controls.Add(this.bnViewNVDefs);
            this.Controls.Add(this.bnQMSLLog);
            this.Controls.Add(this.bnWriteFilter);
            this.Controls.Add(this.bnReadFilter);
            this.Controls.Add(this.bnQCN);
            this.Controls.Add(this.bnSource);
            this.Controls.Add(this.txtQMSLLog);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cbEnableCB);
            this.Controls.Add(this.cbUseQPST);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtWriteFilters);
            this.Controls.Add(this.labelReadFilter);
            this.Controls.Add(this.txtReadFilters);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtNVSourceFiles);
            this.Controls.Add(this.bnClear);
            this.Controls.Add(this.comboAction);
            this.Controls.Add(this.txtCOMPort);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtQCNFiles);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtNVDefFiles);
            this.Name = "pageNvToolAction";
            this.Size = new System.Drawing.Size(740, 648);
            this.Load += new System.EventHandler(this.NVTool2_Load);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Starts with no action, so the browse buttons do nothing and GenerateCommandLine refuses
        /// to run until the user picks an item.
        /// </summary>
        private void NVTool2_Load(object sender, System.EventArgs e)
        {
            m_Action = ActionEnum.UNKNOWN;
        }

        /// <summary>
        /// Browse button for the NV definition box. The handler name does not match what it does:
        /// it opens an XML file picker and replaces or appends the chosen path.
        /// </summary>
        private void bnClear_Click(object sender, System.EventArgs e)
        {
            string fileNames = this.txtNVDefFiles.Text;

            this.OpenFileName(ref fileNames, "NV Definition Files(*.xml)|*.xml");

            this.txtNVDefFiles.Text = fileNames;
        }

        /// <summary>
        /// Shows the open-file dialog with the given filter. On Cancel, fileName is left unchanged.
        /// An empty field takes the chosen path directly; otherwise the user is asked whether to
        /// replace it or append to it.
        /// </summary>
        private void OpenFileName(ref string fileName, string filter)
        {
            openFileDialog1.Filter = filter;
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string new_fn = openFileDialog1.FileName;
                if (fileName.Length == 0)
                {
                    fileName = new_fn;
                    return;
                }
                DialogResult result = MessageBox.Show("Filename field is not empty.  Click \"yes\" to replace, \"no\" to append filename.",
                    "Replace or Append ?",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Information);
                // No appends after a ';'. For example, "a.xml" plus a chosen "b.xml" gives
                // "a.xml;b.xml", which the Split(';') calls elsewhere turn back into two paths.
                if (result == DialogResult.No)
                {
                    fileName += ";";
                    fileName += new_fn;
                }
                else if (result == DialogResult.Yes)
                {
                    fileName = new_fn;
                }
            }
        }

        /// <summary>
        /// Save-as counterpart of OpenFileName, used where the tool writes the file. It only ever
        /// replaces the field, and Cancel leaves it unchanged.
        /// </summary>
        private void SaveFile(ref string fileName, string filter)
        {
            this.saveFileDialog1.Filter = filter;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string new_fn = saveFileDialog1.FileName;
                fileName = new_fn;
            }
        }
        
        /// <summary>
        /// Restores the definition path. A missing subkey gives the hard-coded default path. A
        /// missing value makes GetValue return null, and ToString then throws, which is caught and
        /// also gives the default.
        /// </summary>
        public void LoadDefFileName()
        {                     
            try
            {
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(NvToolKeyName);
                if (rk != null)
                    this.txtNVDefFiles.Text = rk.GetValue(NvTool_NvDefValue_Name).ToString();
                else
                    this.txtNVDefFiles.Text = @"c:\program files\talvavan\elberia\databases\nvfiles\nvdefinition.xml";
            }
            catch (Exception)
            {
                this.txtNVDefFiles.Text = @"c:\program files\talvavan\elberia\databases\nvfiles\nvdefinition.xml";
            }
        }

        /// <summary>
        /// Writes the definition path back. OpenSubKey needs the writable flag to allow SetValue,
        /// and CreateSubKey covers the first run. Any registry error is swallowed, so disposal goes
        /// on regardless.
        /// </summary>
        public void SaveDefFileName()
        {
            try
            {
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(NvToolKeyName, true);
                if (rk != null)
                    rk.SetValue(NvTool_NvDefValue_Name, this.txtNVDefFiles.Text);
                else
                {
                    rk = Registry.CurrentUser.CreateSubKey(NvToolKeyName);
                    rk.SetValue(NvTool_NvDefValue_Name, this.txtNVDefFiles.Text);
                }
            }
            catch (Exception)
            { }    
            
        }

        /// <summary>
        /// Called whenever the action combo changes. It sets m_Action, enables the boxes the action
        /// uses, and relabels boxes whose meaning changes. It also clears a box that holds more
        /// paths than the action allows.
        /// </summary>
        private void comboAction_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Resets the label first, so leaving SRC2TAR (index 9), which renames it to "TAR
            // File", restores the normal caption.
            this.label2.Text = "QCN File(s)";
            if (this.comboAction.SelectedIndex == 0)
            {
                this.m_Action = ActionEnum.SRC2QCN;
                this.txtQCNFiles.Enabled = true;
                this.txtNVSourceFiles.Enabled = true;
                this.txtQcnOut.Enabled = false;
                this.labelReadFilter.Text = "Read Filter(s)";

                string[] fns;
                // Counts paths by splitting on ';'. "a.qcn;b.qcn" gives 2 and the box is cleared,
                // while an empty box gives one empty segment and passes this check.
                fns = this.txtQCNFiles.Text.Split(';');
                if (fns.Length >= 2)
                {
                    System.Windows.Forms.MessageBox.Show("This action can only have 1 QCN file! Multiple filenames removed.");
                    this.txtQCNFiles.Text = "";
                    return;
                }
            }
            else if (this.comboAction.SelectedIndex == 1)
            {
                this.m_Action = ActionEnum.SRC2PH;
                this.txtQCNFiles.Enabled = false;
                this.txtNVSourceFiles.Enabled = true;
                this.txtQcnOut.Enabled = false;
                this.labelReadFilter.Text = "Read Filter(s)";
            }
            else if (this.comboAction.SelectedIndex == 2)
            {
                this.m_Action = ActionEnum.QCN2SRC;
                this.txtQCNFiles.Enabled = true;
                this.txtNVSourceFiles.Enabled = true;
                this.txtQcnOut.Enabled = false;
                this.labelReadFilter.Text = "Read Filter(s)";

                string[] fns;
                fns = this.txtNVSourceFiles.Text.Split(';');
                if (fns.Length >= 2)
                {
                    System.Windows.Forms.MessageBox.Show("This action can only have 1 source file! Multiple filenames removed.");
                    this.txtNVSourceFiles.Text = "";
                    return;
                }
            }
            else if (this.comboAction.SelectedIndex == 3)
            {
                this.m_Action = ActionEnum.QCN2PH;
                this.txtQCNFiles.Enabled = true;
                this.txtNVSourceFiles.Enabled = false;
                this.txtQcnOut.Enabled = false;
                this.labelReadFilter.Text = "Read Filter(s)";
            }
            else if (this.comboAction.SelectedIndex == 4)
            {
                this.m_Action = ActionEnum.PH2SRC;
                this.txtQCNFiles.Enabled = false;
                this.txtNVSourceFiles.Enabled = true;
                this.txtQcnOut.Enabled = false;
                this.labelReadFilter.Text = "Read Filter(s)";

                string[] fns;
                fns = this.txtNVSourceFiles.Text.Split(';');
                if (fns.Length >= 2)
                {
                    System.Windows.Forms.MessageBox.Show("This action can only have 1 source file! Multiple filenames removed.");
                    this.txtNVSourceFiles.Text = "";
                    return;
                }
            }
            else if (this.comboAction.SelectedIndex == 5)
            {
                this.m_Action = ActionEnum.PH2QCN;
                this.txtQCNFiles.Enabled = true;
                this.txtNVSourceFiles.Enabled = false;
                this.txtQcnOut.Enabled = false;
                this.labelReadFilter.Text = "Read Filter(s)";

                string[] fns;
                fns = this.txtQCNFiles.Text.Split(';');
                if (fns.Length >= 2)
                {
                    System.Windows.Forms.MessageBox.Show("This action can only have 1 QCN file! Multiple filenames removed.");
                    this.txtQCNFiles.Text = "";
                    return;
                }
            }
            else if (this.comboAction.SelectedIndex == 6 ||
                this.comboAction.SelectedIndex == 7)
            {
                // Both filter actions share this setup. The read-filter box is relabelled "Filter
                // Path" and holds the output filter file, and every other input box is cleared and
                // disabled.
                if (this.comboAction.SelectedIndex == 6)
                    this.m_Action = ActionEnum.NVFILTER;
                if (this.comboAction.SelectedIndex == 7)
                    this.m_Action = ActionEnum.COMPFILTER;
                this.txtQCNFiles.Enabled = false;
                this.txtQCNFiles.Text = "";
                this.txtQcnOut.Enabled = false;
                this.txtNVSourceFiles.Enabled = false;
                this.txtNVSourceFiles.Text = "";
                this.txtReadFilters.Enabled = true;
                this.txtReadFilters.Text = "";
                this.labelReadFilter.Text = "Filter Path";
                this.txtWriteFilters.Enabled = false;
                this.txtWriteFilters.Text = "";

                string[] fns;
                fns = this.txtReadFilters.Text.Split(';');
                // The check runs after the box was emptied above, so Split returns a single empty
                // segment.
                if (fns.Length > 2)
                {
                    System.Windows.Forms.MessageBox.Show("This action can only have 1 filter file ouput! Multiple filenames removed.");
                    this.txtReadFilters.Text = "";
                    return;
                }
            }
            else if (this.comboAction.SelectedIndex == 8)
            {
                // Merge action: input QCN paths go in txtQCNFiles, and the single output goes in
                // txtQcnOut, the only action that enables that box. The early return skips
                // nothing, since no branch follows.
                this.m_Action = ActionEnum.QCN2QCN;
                this.txtNVSourceFiles.Enabled = false;
                this.txtNVSourceFiles.Text = "";
                this.txtQCNFiles.Enabled = true;
                this.txtQCNFiles.Text = "";
                this.txtQcnOut.Enabled = true;
                this.txtQcnOut.Text = "";
                this.txtReadFilters.Enabled = true;
                this.txtReadFilters.Text = "";
                this.labelReadFilter.Text = "Read Filter(s)";
                this.txtWriteFilters.Enabled = false;
                this.txtWriteFilters.Text = "";
                return;
            }
            else if (this.comboAction.SelectedIndex == 9)
            {
                this.m_Action = ActionEnum.SRC2TAR;
                // SRC2TAR reuses txtQCNFiles for the TAR output path, which is why the label
                // changes and GenerateCommandLine emits -tar from that box.
                this.label2.Text = "TAR File";
                this.txtQCNFiles.Enabled = true;
                this.txtNVSourceFiles.Enabled = true;
                this.txtQcnOut.Enabled = false;
                this.labelReadFilter.Text = "Read Filter(s)";

                string[] fns;
                fns = this.txtQCNFiles.Text.Split(';');
                if (fns.Length >= 2)
                {
                    System.Windows.Forms.MessageBox.Show("This action can only have 1 TAR file! Multiple filenames removed.");
                    this.txtQCNFiles.Text = "";
                }
            }
        }

        /// <summary>
        /// The source box is an input for actions that read source, so it gets an open dialog with
        /// append. For actions that write source it gets a save dialog. For any other action,
        /// including UNKNOWN, the text is written back unchanged.
        /// </summary>
        private void bnSource_Click(object sender, System.EventArgs e)
        {
            string fileName = this.txtNVSourceFiles.Text;
            if (this.m_Action == ActionEnum.SRC2PH || this.m_Action == ActionEnum.SRC2QCN || this.m_Action == ActionEnum.SRC2TAR)
            {
                this.OpenFileName(ref fileName, "NV Source Files(*.xml)|*.xml");
            }
            else if (this.m_Action == ActionEnum.PH2SRC || this.m_Action == ActionEnum.QCN2SRC)
            {
                this.SaveFile(ref fileName, "NV Source File(*.xml)|*.xml");
            }
            this.txtNVSourceFiles.Text = fileName;
        }

        /// <summary>
        /// Same pattern for the QCN box: open for actions that read QCNs, and save for actions that
        /// produce a QCN or, under SRC2TAR, the TAR file.
        /// </summary>
        private void bnQCN_Click(object sender, System.EventArgs e)
        {
            string fileName = this.txtQCNFiles.Text;
            if (this.m_Action == ActionEnum.QCN2SRC ||
                this.m_Action == ActionEnum.QCN2PH ||
                this.m_Action == ActionEnum.QCN2QCN)
            {
                this.OpenFileName(ref fileName, "QCN Files(*.qcn)|*.qcn");
            }
            else if (this.m_Action == ActionEnum.SRC2QCN ||
                this.m_Action == ActionEnum.PH2QCN)
            {
                this.SaveFile(ref fileName, "QCN Files(*.qcn)|*.qcn");
            }
            else if (this.m_Action == ActionEnum.SRC2TAR)
            {
                this.SaveFile(ref fileName, "TAR File(*.tar)|*.tar");
            }
            this.txtQCNFiles.Text = fileName;
        }

        private void bnReadFilter_Click(object sender, System.EventArgs e)
        {
            string fileName = this.txtReadFilters.Text;
            // For NVFILTER and COMPFILTER this box names the filter the tool writes, so it uses a
            // save dialog. Every other action reads filters from it.
            if (this.m_Action == ActionEnum.COMPFILTER ||
                this.m_Action == ActionEnum.NVFILTER)
                this.SaveFile(ref fileName, "NV Filter(*.xml)|*.xml");
            else
                this.OpenFileName(ref fileName, "NV Read Filter(*.xml)|*.xml");
            this.txtReadFilters.Text = fileName;
        }

        private void bnWriteFilter_Click(object sender, System.EventArgs e)
        {
            string fileName = this.txtWriteFilters.Text;
            this.OpenFileName(ref fileName, "NV Write Filter(*.xml)|*.xml");
            this.txtWriteFilters.Text = fileName;
        }

        /// <summary>
        /// The log is an output file, so it uses a save dialog with a single path.
        /// </summary>
        private void bnQMSLLog_Click(object sender, System.EventArgs e)
        {
            string fileName = this.txtQMSLLog.Text;
            this.SaveFile(ref fileName, "QMSL Log Text(*.txt)|*.txt");
            this.txtQMSLLog.Text = fileName;
        }

        /// <summary>
        /// Builds the tool switches in a fixed order: action, -def, -src, -qcn, -tar, -outqcn, -rdf
        /// or -filterPath, -wtf, -log, -qpst and -com, -syncefs, -cb, -multisim. Each value is
        /// quoted. An early return leaves txtCmdLine untouched, which bnExecute_Click relies on to
        /// tell failure from success. For example, SRC2PH with "d.xml", "s.xml" and port 5 gives
        /// -src2ph -def="d.xml" -src="s.xml" -com=5.
        /// </summary>
        private void GenerateCommandLine()
        {
            string arguments = "";
            if (this.m_Action == ActionEnum.SRC2QCN)
                arguments = "-src2qcn";
            else if (this.m_Action == ActionEnum.SRC2PH)
                arguments = "-src2ph";
            else if (this.m_Action == ActionEnum.QCN2SRC)
                arguments = "-qcn2src";
            else if (this.m_Action == ActionEnum.QCN2PH)
                arguments = "-qcn2ph";
            else if (this.m_Action == ActionEnum.PH2SRC)
                arguments = "-ph2src";
            else if (this.m_Action == ActionEnum.PH2QCN)
                arguments = "-ph2qcn";
            else if (this.m_Action == ActionEnum.NVFILTER)
                arguments = "-filter";
            else if (this.m_Action == ActionEnum.COMPFILTER)
                arguments = "-compfilter";
            else if (this.m_Action == ActionEnum.QCN2QCN)
                arguments = "-qcn2qcn";
            else if (this.m_Action == ActionEnum.SRC2TAR)
                arguments = "-src2tar";
            else
            {
                System.Windows.Forms.MessageBox.Show("You must select an action!");
                return;
            }

            // Add def files
            if (this.m_Action == ActionEnum.SRC2QCN ||
                this.m_Action == ActionEnum.SRC2TAR ||
                this.m_Action == ActionEnum.SRC2PH ||
                this.m_Action == ActionEnum.QCN2SRC ||
                this.m_Action == ActionEnum.PH2QCN ||
                this.m_Action == ActionEnum.PH2SRC ||
                this.m_Action == ActionEnum.NVFILTER ||
                this.m_Action == ActionEnum.COMPFILTER)
            {
                // Every actions listed here except SRC2PH go on to open or write files, and need
                // at least one definition file.
                if (this.txtNVDefFiles.Text.Length >= 0)
                {
                    string[] files;
                    files = this.txtNVDefFiles.Text.Split(';');
                    for (int i = 0; i < files.Length; i++)
                    {
                        // Any empty segment aborts the build. An empty box gives one empty
                        // segment, and "a.xml;" aborts on the trailing empty segment after -def
                        // for a.xml was already added to the local string.
                        if (files[i].Length > 0)
                        {
                            string argDef = " -def=\"";
                            argDef += files[i];
                            argDef += "\"";
                            arguments += argDef;
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("This action requires at least 1 NV Definition file !");
                            return;
                        }
                    }
                }
            }

            // Source paths are required for the actions that read or write NV source files, with
            // one -src switch per path.
            if (this.m_Action == ActionEnum.SRC2QCN ||
                this.m_Action == ActionEnum.SRC2TAR ||
                this.m_Action == ActionEnum.QCN2SRC ||
                this.m_Action == ActionEnum.PH2SRC ||
                this.m_Action == ActionEnum.SRC2PH
                )
            {
                if (this.txtNVSourceFiles.Text.Length >= 0)
                {
                    string[] files;
                    files = this.txtNVSourceFiles.Text.Split(';');
                    for (int i = 0; i < files.Length; i++)
                    {
                        if (files[i].Length > 0)
                        {
                            string argSrc = " -src=\"";
                            argSrc += files[i];
                            argSrc += "\"";
                            arguments += argSrc;
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("This action requires at least 1 NV source file!");
                            return;
                        }
                    }
                }
            }

            // One -qcn switch per path for the actions that read or write QCNs. For QCN2QCN these
            // are the inputs to be merged.
            if (this.m_Action == ActionEnum.QCN2PH ||
                this.m_Action == ActionEnum.PH2QCN ||
                this.m_Action == ActionEnum.SRC2QCN ||
                this.m_Action == ActionEnum.QCN2SRC ||
                this.m_Action == ActionEnum.QCN2QCN
                )
            {
                if (this.txtQCNFiles.Text.Length >= 0)
                {
                    string[] files;
                    files = this.txtQCNFiles.Text.Split(';');
                    for (int i = 0; i < files.Length; i++)
                    {
                        if (files[i].Length > 0)
                        {
                            string argQCN = " -qcn=\"";
                            argQCN += files[i];
                            argQCN += "\"";
                            arguments += argQCN;
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("This action requires at least 1 QCN file!");
                            return;
                        }
                    }
                }
            }

            // SRC2TAR takes its output name from the QCN box, which the combo handler relabels
            // "TAR File". It is emitted as -tar.
            if (this.m_Action == ActionEnum.SRC2TAR &&
                this.txtQCNFiles.Text.Length >= 0)
            {
                string[] files;
                files = this.txtQCNFiles.Text.Split(';');
                for (int i = 0; i < files.Length; i++)
                {
                    if (files[i].Length > 0)
                    {
                        string argQCN = " -tar=\"";
                        argQCN += files[i];
                        argQCN += "\"";
                        arguments += argQCN;
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("This action requires at least 1 TAR file!");
                        return;
                    }
                }
            }

            // The merge output comes from its own box, so QCN2QCN gets both -qcn inputs and an
            // -outqcn target.
            if (this.m_Action == ActionEnum.QCN2QCN &&
                this.txtQcnOut.Text.Length >= 0)
            {
                string[] files;
                files = this.txtQcnOut.Text.Split(';');
                for (int i = 0; i < files.Length; i++)
                {
                    if (files[i].Length > 0)
                    {
                        string outQCN = " -outqcn=\"";
                        outQCN += files[i];
                        outQCN += "\"";
                        arguments += outQCN;
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("This action requires at least 1 QCN file!");
                        return;
                    }
                }
            }

            if (this.m_Action == ActionEnum.QCN2PH ||
                this.m_Action == ActionEnum.PH2QCN ||
                this.m_Action == ActionEnum.SRC2QCN ||
                this.m_Action == ActionEnum.QCN2SRC ||
                this.m_Action == ActionEnum.SRC2PH ||
                this.m_Action == ActionEnum.PH2SRC ||
                this.m_Action == ActionEnum.QCN2QCN)
            {
                // Read filters are optional. Empty segments are skipped rather than rejected, so
                // an empty box adds nothing.
                if (this.txtReadFilters.Text.Length >= 0)
                {                    
                    string[] files;
                    files = this.txtReadFilters.Text.Split(';');
                    for (int i = 0; i < files.Length; i++)
                    {
                        if (files[i].Length > 0)
                        {
                            string argRdFilt = " -rdf=\"";
                            argRdFilt += files[i];
                            argRdFilt += "\"";
                            arguments += argRdFilt;
                        }
                    }
                }
            }
            else if (this.m_Action == ActionEnum.NVFILTER)
            {
                // For the filter-generating actions the box holds the output filter path. Only the
                // first segment is used, as -filterPath.
                if (this.txtReadFilters.Text.Length >= 0)
                {
                    string[] files;
                    files = this.txtReadFilters.Text.Split(';');
                    if (files[0].Length > 0)
                    {
                        string argFilterPath = " -filterPath=\"";
                        argFilterPath += files[0];
                        argFilterPath += "\"";
                        arguments += argFilterPath;
                    }
                }
            }
            else if (this.m_Action == ActionEnum.COMPFILTER &&
                this.txtReadFilters.Text.Length >= 0)
            {
                string[] files;
                files = this.txtReadFilters.Text.Split(';');
                if (files[0].Length > 0)
                {
                    string argFilterPath = " -filterPath=\"";
                    argFilterPath += files[0];
                    argFilterPath += "\"";
                    arguments += argFilterPath;
                }
            }

            // Write filters are optional and added for every action. The combo handler clears and
            // disables this box only for the filter and merge actions.
            if (this.txtWriteFilters.Text.Length >= 0)
            {
                string[] files;
                files = this.txtWriteFilters.Text.Split(';');
                for (int i = 0; i < files.Length; i++)
                {
                    if (files[i].Length > 0)
                    {
                        string argWtFilt = " -wtf=\"";
                        argWtFilt += files[i];
                        argWtFilt += "\"";
                        arguments += argWtFilt;
                    }
                }
            }

            // Optional log file, passed as -log for each non-empty segment.
            if (this.txtQMSLLog.Text.Length >= 0)
            {
                string[] files;
                files = this.txtQMSLLog.Text.Split(';');
                for (int i = 0; i < files.Length; i++)
                {
                    if (files[i].Length > 0)
                    {
                        string argLog = " -log=\"";
                        argLog += files[i];
                        argLog += "\"";
                        arguments += argLog;
                    }
                }
            }

            // SRC2QCN, QCN2SRC and SRC2TAR are the only actions that get no -qpst or -com switch.
            // Every other action needs a COM port, and an empty port box aborts the build.
            if (this.m_Action != ActionEnum.SRC2QCN &&
                this.m_Action != ActionEnum.QCN2SRC &&
                this.m_Action != ActionEnum.SRC2TAR)
            {
                if (this.cbUseQPST.Checked)
                {
                    string argUseQpst = " -qpst";
                    arguments += argUseQpst;
                }

                if (this.txtCOMPort.Text.Length > 0)
                {
                    string argCom = " -com=";
                    argCom += this.txtCOMPort.Text;
                    arguments += argCom;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("This action requires COM port!  Please enter COM port number !");
                    return;
                }
            }

            // cbSyncEFS is three-state, and CheckBox.Checked is true for both Checked and
            // Indeterminate. -syncefs is added only for the two actions that write to the phone.
            if (this.cbSyncEFS.Checked)
            {
                if (this.m_Action == ActionEnum.QCN2PH || this.m_Action == ActionEnum.SRC2PH)
                {
                    string argSyncEFS = " -syncefs";
                    arguments += argSyncEFS;
                }
            }

            if (this.cbEnableCB.Checked)
            {
                string argCB = " -cb";
                arguments += argCB;
            }

            if (chkTargetSupportMultiSim.Checked == true)
            {
                string argCB = " -multisim";
                arguments += argCB;
            }


            // The arguments are stored before the executable is located. If the checks below fail,
            // m_Arguments changes but txtCmdLine stays empty, so nothing runs.
            this.m_Arguments = arguments;

            // Looks for the tool next to this application first, and otherwise asks the user for
            // it. Cancelling that dialog leaves an empty name, which the length check below
            // rejects.
            m_FileName = Application.StartupPath + @"\qmsl_nvtool_msvc10r.exe";
            if (File.Exists(m_FileName) == false)
            {
                MessageBox.Show(m_FileName + " doesn't exist.  Please provide the path");

                string fn = "";
                OpenFileName(ref fn, "QMSL_NVTool_MSVC10R.EXE (*.exe)|*.exe");
                m_FileName = fn;
            }

            if (m_FileName.Length < 23)
                return;

            // Removes the last 23 characters, the length of "qmsl_nvtool_msvc10r.exe". For the
            // default path this leaves the folder with its trailing backslash, and the library
            // name is then appended to look for the DLL beside the tool.
            string dllBaseName = m_FileName.Remove(m_FileName.Length - 23, 23);
            dllBaseName += "QMSL_MSVC10R.dll";

            if (File.Exists(dllBaseName) == false)
            {
                MessageBox.Show("CANNOT execute the action due to missing QMSL_MSVC10R.dll.");
                return;
            }

            // The executable path is quoted so a folder with spaces stays one token in the
            // displayed command line.
            txtCmdLine.Text = "\"" + m_FileName + "\" " + m_Arguments;
        }

        private void bnExecute_Click(object sender, System.EventArgs e)
        {
            // Clearing first makes an empty box after GenerateCommandLine mean that the build
            // stopped early.
            txtCmdLine.Text = "";
            GenerateCommandLine();
            if (txtCmdLine.Text.Length == 0)
                return;
            // Copies the check box and clears old output on the UI thread before the worker
            // starts, since the worker reads only the fields.
            m_ShowDOSwindow = cbShowDOS.Checked;

            listBox1.Items.Clear();
            m_WorkerThread = new Thread(WorkerThreadFunction);
            m_WorkerThread.Name = "NV tool thread";
            m_WorkerThread.Start();
        }

        /// <summary>
        /// Adds one tool output line. On every fifth line it selects and then deselects the last
        /// item, which scrolls the list to it without leaving a highlight. For example, the 10th
        /// line selects index 9 and then clears it.
        /// </summary>
        public void AddStdOut(string s)
        {
            listBox1.Items.Add(s);
            if( (listBox1.Items.Count % 5) == 0) //show 5 lines at a time
            {
                listBox1.SelectedIndex = listBox1.Items.Count - 1;
                listBox1.SetSelected(listBox1.Items.Count - 1, false);
            }
        }

        /// <summary>
        /// View button for the definition files. The handler name does not say so.
        /// </summary>
        private void button6_Click(object sender, System.EventArgs e)
        {
            ViewFiles(this.txtNVDefFiles.Text);
        }

        /// <summary>
        /// View button for the log file. The handler name does not say so.
        /// </summary>
        private void button11_Click(object sender, System.EventArgs e)
        {
            ViewFiles(this.txtQMSLLog.Text);
        }

        private void bnViewWriteFilters_Click(object sender, System.EventArgs e)
        {
            ViewFiles(this.txtWriteFilters.Text);
        }

        private void bnViewReadFilters_Click(object sender, System.EventArgs e)
        {
            ViewFiles(this.txtReadFilters.Text);
        }

        private void bnViewNVSources_Click(object sender, System.EventArgs e)
        {
            ViewFiles(this.txtNVSourceFiles.Text);
        }

        private void bnViewQCNs_Click(object sender, System.EventArgs e)
        {
            // The notice is shown before the QCN files are opened. The files open only after the
            // user dismisses it.
            System.Windows.Forms.MessageBox.Show("Viewing a QCN file generated by SRC2QCN or PH2QCN requires QPST 2.7.310 or later !",
                "QPST Warning",
                System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Information);

            ViewFiles(this.txtQCNFiles.Text);
        }

        /// <summary>
        /// Hands each non-empty ';'-separated path to Process.Start as the file to start, so the
        /// system decides which program opens it. A path that cannot be started throws from Start.
        /// </summary>
        private void ViewFiles(string fileNames)
        {
            string[] files;
            files = fileNames.Split(';');
            for (int i = 0; i < files.Length; i++)
            {
                if (files[i].Length > 0)
                {
                    Process pr = new Process();
                    pr.StartInfo.FileName = files[i];
                    pr.Start();
                }                
            }
        }

        /// <summary>
        /// Opens each non-empty path in Notepad, one process per file. The path is passed as the
        /// raw argument string.
        /// </summary>
        private void EditFiles(string fileNames)
        {
            string[] files;
            files = fileNames.Split(';');
            for (int i = 0; i < files.Length; i++)
            {
                if (files[i].Length > 0)
                {
                    Process pr = new Process();
                    pr.StartInfo.FileName = "notepad.exe";
                    pr.StartInfo.Arguments = files[i];
                    pr.Start();
                }
            }
        }

        private void bnEditNVDefs_Click(object sender, System.EventArgs e)
        {
            EditFiles(this.txtNVDefFiles.Text);
        }

        private void bnEditNVSrcs_Click(object sender, System.EventArgs e)
        {
            EditFiles(this.txtNVSourceFiles.Text);
        }

        private void bnEditReadFilters_Click(object sender, System.EventArgs e)
        {
            EditFiles(this.txtReadFilters.Text);
        }

        private void bnEditWriteFilters_Click(object sender, System.EventArgs e)
        {
            EditFiles(this.txtWriteFilters.Text);
        }

        private void checkCmdLineOnly_CheckedChanged(object sender, System.EventArgs e)
        {
        
        }

        /// <summary>
        /// Builds and shows the command line without running it. Unlike bnExecute_Click, it does
        /// not clear txtCmdLine first, so after a failed build the box keeps the previous command
        /// line.
        /// </summary>
        private void bnGenCmdLnOnly_Click(object sender, System.EventArgs e)
        {
            GenerateCommandLine();        
        }

        /// <summary>
        /// Unlocks the COM port box and cbUseQPST, which the designer disables so the main frame's
        /// values are used unless the user asks to change them.
        /// </summary>
        private void bnChCOM_Click(object sender, System.EventArgs e)
        {
            this.label3.Enabled = true;
            this.txtCOMPort.Enabled = true;
            this.cbUseQPST.Enabled = true;
        }

        private void bnQcnOut_Click(object sender, System.EventArgs e)
        {
            string fileName = this.txtQcnOut.Text;
            // The output box is used only by QCN2QCN. For any other action the dialog is skipped
            // and the text is left as it was.
            if (this.m_Action == ActionEnum.QCN2QCN)
            {
                this.SaveFile(ref fileName, "QCN Files(*.qcn)|*.qcn");
            }
            this.txtQcnOut.Text = fileName;
        }

        private void bnViewQcnOut_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("Viewing a QCN file generated by QCN2QCN requires QPST 2.7.310 or later !",
                "QPST Warning",
                System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Information);

            ViewFiles(this.txtQcnOut.Text);
        }

        private void chkTargetSupportMultiSim_CheckStateChanged(object sender, EventArgs e)
        {
            // Follows the check box so the subscription choice can only be changed while multi-SIM
            // support is ticked.
            cboSubscriptionID.Enabled = chkTargetSupportMultiSim.Checked;
        }

        private void bnHelp_Click(object sender, EventArgs e)
        {
            // The help file is looked for in a help folder beside the application folder. For a
            // startup path "C:\x\bin", the cut at the last backslash gives "C:\x", and the help
            // path is appended to that.
            string pdfPath = Application.StartupPath;
            int nPos = pdfPath.LastIndexOf("\\");
            pdfPath = pdfPath.Substring(0, nPos);
            pdfPath += "\\help\\80-VN248-1_ELBERIA_NV_Tool.pdf";
            System.Diagnostics.Process psPdf = new Process();
            psPdf.EnableRaisingEvents = false;
            psPdf.StartInfo.FileName = pdfPath;
            psPdf.Start();
        }
    }
}
