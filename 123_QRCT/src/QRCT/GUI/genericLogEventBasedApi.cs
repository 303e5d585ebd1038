/*
 * Provides an abstract logging page: a derived class supplies configChart, StartLogging and
 * StopLogging, while this class owns the command bar, the docking panes and the enable/disable
 * state. The constructor runs the designer setup and then configCommandBar, which adds the buttons
 * and edit boxes and creates two panes whose ids the AttachPaneEvent handler maps to the chart
 * panel and the log grid. Enable clears the grid, calls configChart, sets the grid title and calls
 * StartLogging; Disable reverses the buttons and calls StopLogging. Two helpers read and set QMSL
 * timeouts through a command-center call.
 */
using System;
using System.Windows.Forms;

using System.Xml.Serialization;

namespace QRCT.GUI
{
    public abstract class genericLogEventBasedApi : genericTestApi
    {
        #region Abstract Definition
        protected abstract void configChart();
        protected abstract void StartLogging();
        protected abstract void StopLogging();
        #endregion

        #region Menu
        /// <summary>
        /// Command ids passed to Controls.Add; logCommandBars_Execute switches on the same values,
        /// so both must agree.
        /// </summary>
        private const int ID_TOOL_ENABLE = 101;
        private const int ID_TOOL_DISABLE = 102;
        private const int ID_TOOL_INTERVAL = 103;
        private const int ID_TOOL_BUFFNUM = 104;
        private const int ID_TOOL_CONFIG = 105;
        #endregion


        #region UI Pane ID
        /// <summary>
        /// Pane ids given to CreatePane and matched again in logPaneManager_AttachPaneEvent to
        /// choose the control each pane hosts.
        /// </summary>
        private const int ID_CHART_PANENUM = 1;
        private const int ID_LOGBOX_PANENUM = 3;
        #endregion

        #region UI Components
        private System.ComponentModel.IContainer components;
        #endregion

        #region Protected Members
        // kept for UI definition without destory error:
        public string logDataTitles = null;

        protected int lMaxChartNumber = 200;
        /// <summary>
        /// When true, Close restores the general QMSL timeout to currentTimeOut.
        /// </summary>
        protected bool timeoutSetting = false;
        /// <summary>
        /// Value Close writes back as the general timeout; it starts at the same 4000 used as the
        /// fallback in getCurrentQMSLTimeout.
        /// </summary>
        private uint currentTimeOut = 4000;

        protected XtremeCommandBars.CommandBarEdit ControlTxtInterval;
        protected XtremeCommandBars.CommandBarEdit ControlTxtBuffNum;

        protected XtremeCommandBars.CommandBarControl ControlEnable;
        protected XtremeCommandBars.CommandBarControl ControlDisable;
        protected XtremeCommandBars.CommandBarControl ControlChartConfig;

        protected System.Windows.Forms.Panel chartPanel;
        protected dataGridHandler logDataGrid; // kept for UI definition without destory error

        #region UI Components
        protected System.Windows.Forms.Panel mainPane;
        protected AxXtremeDockingPane.AxDockingPane logPaneManager;
        protected AxXtremeCommandBars.AxCommandBars logCommandBars;
        #endregion

        #endregion

        #region Public Interface
        /// <summary>
        /// InitializeComponent must run first because configCommandBar uses logCommandBars,
        /// logPaneManager, chartPanel and logDataGrid, which it creates.
        /// </summary>
        public genericLogEventBasedApi()
        {
            InitializeComponent();
            configCommandBar();
        }

        /// <summary>
        /// The maximum number of chart entry, default 200
        /// For GUI efficiency
        /// </summary>
        public int MaxChartNumber
        {
            get
            {
                return this.lMaxChartNumber;
            }
            set
            {
                this.lMaxChartNumber = value;
            }
        }


        #endregion

        #region UI Routine

        protected void configCommandBar()
        {
            // Each control starts a new group on the active menu bar; Disable starts disabled so
            // only Enable is usable before logging begins.
            XtremeCommandBars.CommandBarControls Controls = logCommandBars.ActiveMenuBar.Controls;

            ControlEnable = Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, ID_TOOL_ENABLE, "Enable Log", -1, false);
            ControlEnable.BeginGroup = true;

            ControlDisable = Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, ID_TOOL_DISABLE, "Disable Log", -1, false);
            ControlDisable.BeginGroup = true;
            ControlDisable.Enabled = false;

            ControlChartConfig = Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, ID_TOOL_CONFIG, "Edit Chart...", -1, false);
            ControlChartConfig.BeginGroup = true;

            ControlTxtInterval = Controls.Add(XtremeCommandBars.XTPControlType.xtpControlEdit, ID_TOOL_INTERVAL, "Interval", -1, false)
                as XtremeCommandBars.CommandBarEdit;
            ControlTxtInterval.BeginGroup = true;
            // Default texts for the edit boxes; logCommandBars_Execute takes no action for their
            // ids.
            ControlTxtInterval.Text = "1000";

            ControlTxtBuffNum = Controls.Add(XtremeCommandBars.XTPControlType.xtpControlEdit, ID_TOOL_BUFFNUM, "BufferNum", -1, false)
                as XtremeCommandBars.CommandBarEdit;
            ControlTxtBuffNum.BeginGroup = true;
            ControlTxtBuffNum.Text = "1";

            logCommandBars.VisualTheme = XtremeCommandBars.XTPVisualTheme.xtpThemeOffice2003;
            // Docking Pane
            XtremeDockingPane.Pane chartPane = logPaneManager.CreatePane(ID_CHART_PANENUM, chartPanel.Width, chartPanel.Height, XtremeDockingPane.DockingDirection.DockLeftOf, null);
            chartPane.Title = "Chart";

            // Passing chartPane as the neighbour docks the log pane below it, and each pane takes
            // the current size of its hosted control as its initial size.
            XtremeDockingPane.Pane logPane = logPaneManager.CreatePane(ID_LOGBOX_PANENUM, logDataGrid.Width, logDataGrid.Height, XtremeDockingPane.DockingDirection.DockBottomOf, chartPane);
            logPane.Title = "Log";
            chartPane.Options = XtremeDockingPane.PaneOptions.PaneNoCloseable | XtremeDockingPane.PaneOptions.PaneNoFloatable;
            logPane.Options = XtremeDockingPane.PaneOptions.PaneNoCloseable | XtremeDockingPane.PaneOptions.PaneNoFloatable;

            // HideClient leaves no separate client area, so the panes fill the manager.
            logPaneManager.Options.HideClient = true;
            logPaneManager.Options.ShowCaptionMaximizeButton = true;
        }

        #endregion

        #region LBS Code Ganerated

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(genericLogEventBasedApi));
            this.chartPanel = new System.Windows.Forms.Panel();
            this.logDataGrid = new QRCT.GUI.dataGridHandler();
            this.logCommandBars = new AxXtremeCommandBars.AxCommandBars();
            this.logPaneManager = new AxXtremeDockingPane.AxDockingPane();
            this.mainPane = new System.Windows.Forms.Panel();
            this.chartPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logCommandBars)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logPaneManager)).BeginInit();
            this.mainPane.SuspendLayout();
            this.SuspendLayout();
            // 
            // chartPanel
            // 
            this.chartPanel.Location = new System.Drawing.Point(-48, 120);
            this.chartPanel.Name = "chartPanel";
            this.chartPanel.Size = new System.Drawing.Size(464, 320);
            this.chartPanel.TabIndex = 24;
            this.chartPanel.Resize += new System.EventHandler(this.chartPanel_Resize);
            // 
            // logDataGrid
            // 
            this.logDataGrid.AutoScroll = true;
            this.logDataGrid.Location = new System.Drawing.Point(320, 16);
            this.logDataGrid.Name = "logDataGrid";
            this.logDataGrid.Size = new System.Drawing.Size(272, 344);
            this.logDataGrid.TabIndex = 22;
            this.logDataGrid.Title = null;
            // 
            // logCommandBars
            // 
            this.logCommandBars.Enabled = true;
            this.logCommandBars.Location = new System.Drawing.Point(40, 24);
            this.logCommandBars.Name = "logCommandBars";
            this.logCommandBars.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("logCommandBars.OcxState")));
            this.logCommandBars.Size = new System.Drawing.Size(24, 24);
            this.logCommandBars.TabIndex = 25;
            this.logCommandBars.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler(this.logCommandBars_Execute);
            // 
            // logPaneManager
            // 
            this.logPaneManager.ContainingControl = this;
            this.logPaneManager.Enabled = true;
            this.logPaneManager.Location = new System.Drawing.Point(32, 24);
            this.logPaneManager.Name = "logPaneManager";
            this.logPaneManager.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("logPaneManager.OcxState")));
            this.logPaneManager.Size = new System.Drawing.Size(24, 24);
            this.logPaneManager.TabIndex = 26;
            this.logPaneManager.AttachPaneEvent += new AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEventHandler(this.logPaneManager_AttachPaneEvent);
            // 
            // mainPane
            // 
            this.mainPane.Controls.Add(this.chartPanel);
            this.mainPane.Controls.Add(this.logDataGrid);
            this.mainPane.Controls.Add(this.logPaneManager);
            this.mainPane.Location = new System.Drawing.Point(0, 64);
            this.mainPane.Name = "mainPane";
            this.mainPane.Size = new System.Drawing.Size(712, 456);
            this.mainPane.TabIndex = 27;
            // 
            // genericLogEventBasedApi
            // 
            this.Controls.Add(this.mainPane);
            this.Controls.Add(this.logCommandBars);
            this.Name = "genericLogEventBasedApi";
            this.Size = new System.Drawing.Size(896, 560);
            this.Resize += new System.EventHandler(this.genericLogApi_Resize);
            this.chartPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.logCommandBars)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logPaneManager)).EndInit();
            this.mainPane.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Close Event called, need double confirm for stop logging
        /// </summary>
        public override void Close()
        {
            // An enabled Disable button marks an active session; only then are the buttons reset
            // to the idle state and, when timeoutSetting is set, the saved general timeout written
            // back.
            if (ControlDisable.Enabled)
            {
                ControlDisable.Enabled = false;
                ControlEnable.Enabled = true;
                ControlChartConfig.Enabled = true;
                if (timeoutSetting)
                {
                    setQMSLTimeOut(QMSL_TimeOutType_Enum.QMSL_Timeout_General, currentTimeOut);
                }
            }
        }

        #region UI event handler
        /// <summary>
        /// Only Enable and Disable act; the interval, buffer and Edit Chart ids fall through to a
        /// no-op.
        /// </summary>
        private void logCommandBars_Execute(object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e)
        {
            switch (e.control.Id)
            {
                case ID_TOOL_ENABLE:
                    ControlEnable.Enabled = false;
                    // configChart runs after the grid is cleared and before SetTitle, so the title
                    // applied is logDataTitles as it stands after configChart; the buttons are
                    // switched before StartLogging.
                    this.logDataGrid.Clean();
                    this.configChart();
                    this.logDataGrid.SetTitle(logDataTitles);
                    ControlDisable.Enabled = true;
                    ControlChartConfig.Enabled = false;
                    this.StartLogging();
                    break;
                case ID_TOOL_DISABLE:
                    ControlDisable.Enabled = false;
                    ControlEnable.Enabled = true;
                    ControlChartConfig.Enabled = true;
                    this.StopLogging();
                    break;
                case ID_TOOL_INTERVAL:
                case ID_TOOL_BUFFNUM:
                case ID_TOOL_CONFIG:
                    break;
            }
        }

        #region private functions
        /// <summary>
        /// Resets the command center, pushes the timeout type, calls QLIB_GetTimeOut and reads the
        /// unsigned result; any exception is logged and 4000 is returned.
        /// </summary>
        private uint getCurrentQMSLTimeout(QMSL_TimeOutType_Enum type)
        {
            uint timeout = 4000;
            try
            {
                ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter myQMSL = new ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter();
                myQMSL.Reset();
                myQMSL.AddParamUnsignedLong((uint)type);
                myQMSL.APICall("QLIB_GetTimeOut");
                timeout = myQMSL.GetParamUnsignedLong();
                myQMSL = null;
            }
            catch (System.Exception excep)
            {
                frameMain.ftmDebugMsg.GUIError("Fail to get QMSL TimeOut:" + excep.Message);
                timeout = 4000;
            }
            return timeout;
        }
        /// <summary>
        /// Returns false when the API call returns 0 or throws, and true for any other return
        /// value.
        /// </summary>
        private bool setQMSLTimeOut(QMSL_TimeOutType_Enum type, uint timeout)
        {
            try
            {
                ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter myQMSL = new ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter();
                myQMSL.Reset();
                myQMSL.AddParamUnsignedLong((uint)type);
                myQMSL.AddParamUnsignedLong(timeout);
                if (myQMSL.APICall("QLIB_ConfigureTimeOut") == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (System.Exception excep)
            {
                frameMain.ftmDebugMsg.GUIError("Fail to set QMSL TimeOut:" + excep.Message);
                return false;
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Raised per pane by the docking manager; the matching control's handle is assigned so the
        /// pane shows it, and other ids are left untouched.
        /// </summary>
        private void logPaneManager_AttachPaneEvent(object sender, AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEvent e)
        {
            switch (e.item.Id)
            {
                case ID_CHART_PANENUM:
                    e.item.Handle = chartPanel.Handle.ToInt32();
                    break;
                case ID_LOGBOX_PANENUM:
                    e.item.Handle = logDataGrid.Handle.ToInt32();
                    break;
            }
        }

        private void chartPanel_Resize(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Recalculates the command bar, then fits mainPane to the remaining client area, treating
        /// cw and ch as right and bottom edges: cx=0, cy=26, cw=896, ch=560 gives bounds
        /// 0,26,896,534. Any exception here is ignored.
        /// </summary>
        private void genericLogApi_Resize(object sender, EventArgs e)
        {
            try
            {
                logCommandBars.RecalcLayout();

                int cx,cy,cw,ch;
                logCommandBars.GetClientRect(out cx, out cy, out cw, out ch); 
                mainPane.SetBounds(cx, cy, cw - cx, ch - cy);
            }
            catch (Exception)
            {
            }
        }
    }
}
