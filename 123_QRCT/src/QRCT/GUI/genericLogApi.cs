/*
 * A base user control for timed logging views: it builds a command bar with Enable, Disable, Edit
 * Chart and Clear buttons plus Interval and BufferNum edit boxes, and docks a chart panel and a
 * log grid side by side. Enable clears the grid, lets the subclass set up its chart through
 * configChart, sets the grid titles from logDataTitles and starts logTimer, whose ticks go to the
 * subclass's logTimer_Tick. When timeoutSetting is true, the QMSL general timeout is saved and
 * lowered while logging runs, then restored on Disable or Close. Whether Disable is enabled is the
 * record of whether logging is running.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;
using QRCT.Utilities.QCHARTUTILITIES;
using QRCT.Utilities.IGLog;
using ELBERIA;
using ELBERIA.QMSL_CommandCenter;
using System.Threading;
using System.Diagnostics;			// Imports the Debug class.


namespace QRCT.GUI
{
	public abstract class genericLogApi: genericTestApi
	{       
		/// <summary>
		/// The tool ids are the control ids given to the command bar in configCommandBar and
		/// matched in logCommandBars_Execute.
		/// </summary>
		const int ID_TOOL_ENABLE=101;
		protected const int ID_TOOL_DISABLE=102;
		const int ID_TOOL_INTERVAL=103;
		const int ID_TOOL_BUFFNUM=104;
		const int ID_TOOL_CONFIG=105;  
        protected const int ID_TOOL_CLEAR_CHART=106;
        /// <summary>
        /// The pane ids are given to CreatePane and matched in logPaneManager_AttachPaneEvent to
        /// pick the hosted control.
        /// </summary>
        const int ID_CHART_PANENUM = 1;
        const int ID_LOGBOX_PANENUM = 3;

		protected int lMaxChartNumber = 200;
		protected System.Windows.Forms.Timer logTimer;
		private System.ComponentModel.IContainer components;

		public string logDataTitles;
		///get total time out setting
		///
		protected bool timeoutSetting =false;
		/// <summary>
		/// Holds the general timeout read when logging starts, so Disable and Close can put it
		/// back; it stays 4000 until then.
		/// </summary>
		private uint currentTimeOut = 4000;
        //controls defined in menubar
		protected XtremeCommandBars.CommandBarEdit ControlTxtInterval;
		protected XtremeCommandBars.CommandBarEdit ControlTxtBuffNum;
        protected XtremeCommandBars.CommandBarControl ControlEnable;
        protected XtremeCommandBars.CommandBarControl ControlDisable;
        protected XtremeCommandBars.CommandBarControl ControlChartConfig;
        protected XtremeCommandBars.CommandBarControl ControlChartClear;
		//containers
		protected System.Windows.Forms.Panel chartPanel;
		
		protected dataGridHandler logDataGrid;
		protected AxXtremeCommandBars.AxCommandBars logCommandBars;
		protected AxXtremeDockingPane.AxDockingPane logPaneManager;
		private System.Windows.Forms.Label lblWarning;
		protected System.Windows.Forms.Panel mainPane;

		
		public int MaxChartNumber
		{
			get
			{
				return lMaxChartNumber;			
			}
			set
			{
				lMaxChartNumber=value;
			}
		}
		/// <summary>
		/// Reads and writes logTimer.Interval directly, in milliseconds; it does not change the
		/// Interval edit box text.
		/// </summary>
		public int TimerInterval 
		{
			get
			{
				return logTimer.Interval;
			}
			set 
			{
				logTimer.Interval =value; 
			}
		}
        

		public genericLogApi()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Must run after InitializeComponent, because it uses logCommandBars, chartPanel and
			// logDataGrid created there.
			configCommandBar();
		
		}
		protected void configCommandBar()
		{
			XtremeCommandBars.CommandBarControls barContorls = logCommandBars.ActiveMenuBar.Controls; 		
			ControlEnable = barContorls.Add(XtremeCommandBars.XTPControlType.xtpControlButton,ID_TOOL_ENABLE,"Enable Log",-1,false);
			ControlEnable.BeginGroup=true;		
			ControlDisable = barContorls.Add(XtremeCommandBars.XTPControlType.xtpControlButton,ID_TOOL_DISABLE,"Disable Log",-1,false);		
			ControlDisable.BeginGroup=true;
			// Disable starts off because logging is not running until Enable is clicked.
			ControlDisable.Enabled=false;
			ControlChartConfig = barContorls.Add(XtremeCommandBars.XTPControlType.xtpControlButton,ID_TOOL_CONFIG,"Edit Chart...",-1,false);		
			ControlChartConfig.BeginGroup=true;
            ControlChartClear = barContorls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, ID_TOOL_CLEAR_CHART, "Clear", -1, false);
            ControlChartClear.BeginGroup = true;
			ControlTxtInterval = (XtremeCommandBars.CommandBarEdit) barContorls.Add(XtremeCommandBars.XTPControlType.xtpControlEdit,ID_TOOL_INTERVAL,"Interval",-1,false);			
			ControlTxtInterval.BeginGroup =true;
			ControlTxtInterval.Text="1000";
			ControlTxtBuffNum = (XtremeCommandBars.CommandBarEdit) barContorls.Add(XtremeCommandBars.XTPControlType.xtpControlEdit,ID_TOOL_BUFFNUM,"BufferNum",-1,false);			
			ControlTxtBuffNum.BeginGroup =true;
			ControlTxtBuffNum.Text="1";
			logCommandBars.VisualTheme = XtremeCommandBars.XTPVisualTheme.xtpThemeOffice2003;			

            XtremeDockingPane.Pane chartPane, logPane;
            // The chart pane is docked left at chartPanel's size, and the log pane is docked right
            // relative to it.
            chartPane = logPaneManager.CreatePane(ID_CHART_PANENUM, chartPanel.Width, chartPanel.Height,
                    XtremeDockingPane.DockingDirection.xtpPaneDockLeft, null);
            chartPane.Title = "Chart";

			logPane = logPaneManager.CreatePane(ID_LOGBOX_PANENUM, logDataGrid.Width, logDataGrid.Height,
					XtremeDockingPane.DockingDirection.xtpPaneDockRight, chartPane);
			logPane.Title = "Log";

			chartPane.Options =  XtremeDockingPane.PaneOptions.xtpPaneNoCloseable |
				XtremeDockingPane.PaneOptions.xtpPaneNoFloatable;
			logPane.Options = XtremeDockingPane.PaneOptions.xtpPaneNoCloseable |
				XtremeDockingPane.PaneOptions.xtpPaneNoFloatable;
			logPaneManager.Options.HideClient = true;
			logPaneManager.Options.ShowCaptionMaximizeButton = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
			this.components = new System.ComponentModel.Container();
		    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(genericLogApi));
			this.logTimer = new System.Windows.Forms.Timer(this.components);			
			this.chartPanel= new System.Windows.Forms.Panel();
			this.logDataGrid=new QRCT.GUI.dataGridHandler();
			this.logCommandBars=new AxXtremeCommandBars.AxCommandBars();
		    this.logPaneManager=new AxXtremeDockingPane.AxDockingPane();
            mainPane = new System.Windows.Forms.Panel();
		    lblWarning = new System.Windows.Forms.Label();
		    chartPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logCommandBars)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logPaneManager)).BeginInit();
		    mainPane.SuspendLayout();
		    this.SuspendLayout();
			//
			// logTimer
			//
			logTimer.Tick +=new EventHandler(logTimer_Tick);
			
			//
			// chartPanel
			//
		    chartPanel.Controls.Add(lblWarning);
		    chartPanel.Location=new System.Drawing.Point(32,65);
		    chartPanel.Name="chartPanel";
		    chartPanel.Size=new System.Drawing.Size(218,328);
			chartPanel.TabIndex=24;
		    chartPanel.Resize += new EventHandler(chartPanel_Resize);
			//
			// logDataGrid
			//			
			this.logDataGrid.AutoScroll=true;			
            this.logDataGrid.Location = new System.Drawing.Point(320, 16);
			this.logDataGrid.Name="logDataGrid";
			this.logDataGrid.Size=new System.Drawing.Size(272,344);
			this.logDataGrid.TabIndex=22;
			this.logDataGrid.Title=null;
			//
			// logcommandbars
			//
			this.logCommandBars.Enabled=true;
			this.logCommandBars.Location=new System.Drawing.Point(40,24);
			this.logCommandBars.Name="logCommandBars";
			this.logCommandBars.OcxState=((System.Windows.Forms.AxHost.State)(resources.GetObject("logCommandBars.OcxState")));
			this.logCommandBars.Size = new System.Drawing.Size(24, 24);
			this.logCommandBars.TabIndex = 25;
			this.logCommandBars.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler(this.logCommandBars_Execute);
            // 
            // logPaneManager
            // 
			this.logPaneManager.Enabled=true;
			this.logPaneManager.Location=new System.Drawing.Point(32,24);
			this.logPaneManager.Name="logPaneManager";
			this.logPaneManager.OcxState=((System.Windows.Forms.AxHost.State)(resources.GetObject("logPaneManager.OcxState")));
            this.logPaneManager.Size = new System.Drawing.Size(24, 24);
			this.logPaneManager.TabIndex=26;
            this.logPaneManager.AttachPaneEvent += new AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEventHandler(this.logPaneManager_AttachPaneEvent);
			//
			// mainPane
			//
            mainPane.Controls.Add(this.chartPanel);
			mainPane.Controls.Add(this.logDataGrid);
            mainPane.Controls.Add(this.logPaneManager);
            mainPane.Location = new System.Drawing.Point(0, 64);
			mainPane.Name="mainPane";
            mainPane.Size = new System.Drawing.Size(712, 456);
            mainPane.TabIndex = 27;
		    //
		    // lblWarning
		    //
		    lblWarning.AutoSize = true;
		    lblWarning.Location = new System.Drawing.Point(5, 38);
		    lblWarning.Name = "lblWarning";
		    lblWarning.Size = new System.Drawing.Size(270, 13);
		    lblWarning.TabIndex = 0;
			lblWarning.Text = "Due to technical reasons the chart has been temporarily removed.";
			//
			// genericLogApi
			//
			this.Controls.Add(this.mainPane);
			this.Controls.Add(this.logCommandBars);			
			this.Name="genericLogApi";
            this.Size = new System.Drawing.Size(896, 560);
            this.Resize += new EventHandler(this.genericLogApi_Resize);
		    chartPanel.ResumeLayout(false);
		    chartPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logCommandBars)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logPaneManager)).EndInit();
            mainPane.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Stops the timer, then resets the buttons and restores the timeout only if logging was
		/// running, as shown by Disable being enabled.
		/// </summary>
		public override void Close()
		{
			if(logTimer.Enabled)
			{
				logTimer.Enabled=false;
			}
			if(ControlDisable.Enabled ==true)
			{
				ControlDisable.Enabled=false;
				ControlEnable.Enabled=true;
				ControlChartConfig.Enabled=true;
				if(timeoutSetting)
				{
					setQMSLTimeOut(QMSL_TimeOutType_Enum.QMSL_Timeout_General,currentTimeOut);
				}
			}

		}

		/// <summary>
		/// Only the Enable and Disable ids are handled here; any other id passes through the switch
		/// with no effect.
		/// </summary>
		protected virtual void logCommandBars_Execute(object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e)
		{
            switch (e.control.Id)
            {
                case ID_TOOL_ENABLE:
                    ControlEnable.Enabled = false;
                    // The grid is cleared and the chart configured before the timer starts, so the
                    // first tick sees an empty grid with current titles.
                    logDataGrid.Clean();
					configChart();
					logDataGrid.SetTitle(logDataTitles);
                    if (timeoutSetting)
                    {
                        // The timeout is saved before it is lowered, so the restored value is the
                        // one in effect before logging.
                        currentTimeOut = getCurrentQMSLTimeout(QMSL_TimeOutType_Enum.QMSL_Timeout_General);
                        // The timeout is set 50 ms below the timer interval; with the default
                        // interval text of 1000 this would be 950 ms, so a QMSL call should time
                        // out before the next tick is due.
                        setQMSLTimeOut(QMSL_TimeOutType_Enum.QMSL_Timeout_General, (uint)logTimer.Interval - 50);
                    }
					logTimer.Enabled = true;
                    ControlDisable.Enabled = true;
                    ControlChartConfig.Enabled = false;
                    break;
                case ID_TOOL_DISABLE:
                    ControlDisable.Enabled = false;
                    logTimer.Enabled = false;
                    ControlEnable.Enabled = true;
                    ControlChartConfig.Enabled = true;
                    if (timeoutSetting)
                    {
                        setQMSLTimeOut(QMSL_TimeOutType_Enum.QMSL_Timeout_General, currentTimeOut);
                    }
                    break;
            }
		}
		
		private uint getCurrentQMSLTimeout(QMSL_TimeOutType_Enum type)
		{
			// 4000 is returned if the call throws.
			uint timeout=4000;
			try
			{			
				// A fresh command center is used for each call: the type is pushed as a parameter,
				// the API is called, and the result is read back.
				QMSL_CommandCenter radio = new QMSL_CommandCenter();
				radio.Reset();
                radio.AddParamUnsignedLong((uint)type);
				radio.APICall("QLIB_GetTimeOut");
			    timeout=radio.GetParamUnsignedLong();
				radio =null;
			}
			catch(Exception ex)
			{
                frameMain.ftmDebugMsg.GUIError("Fail to get QMSL TimeOut:" + ex.Message);
				timeout=4000;
			}
			return timeout;
		}
		private bool setQMSLTimeOut(QMSL_TimeOutType_Enum type,uint timeout)
		{
			try
			{
				QMSL_CommandCenter radio = new QMSL_CommandCenter();				
				radio.Reset();				
                radio.AddParamUnsignedLong((uint)type);
				radio.AddParamUnsignedLong(timeout);				
				// A return of 0 is taken as failure and reported as false; exceptions are logged
				// and also give false.
				int ret=radio.APICall("QLIB_ConfigureTimeOut");
				if(ret ==0)
					return false;//command didnt go through!
                return true;
			}
			catch(Exception ex)
			{
                frameMain.ftmDebugMsg.GUIError("Fail to set QMSL TimeOut:" + ex.Message);
				return false;
			}
		}

        private void logPaneManager_AttachPaneEvent(object sender, AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEvent e)
        {
            switch (e.item.Id)
            {
                case ID_CHART_PANENUM:
                                        // The docking pane is handed the existing control's window
                                        // handle as an int, so it hosts that control.
                                        e.item.Handle = chartPanel.Handle.ToInt32(); 
                                        break;
                case ID_LOGBOX_PANENUM: e.item.Handle = logDataGrid.Handle.ToInt32(); 
                                        break;
            }
        }

        private void chartPanel_Resize(object sender, EventArgs e)
        {
        }

        private void genericLogApi_Resize(object sender, EventArgs e)
        {
			try
			{
				// The command bars are laid out first so the client rectangle they report is
				// current.
				logCommandBars.RecalcLayout(); // for logCommandBar
				int logCommandBarsX, logCommandBarsY, logCommandBarsW, logCommandBarsH;
				logCommandBars.GetClientRect(out logCommandBarsX, out logCommandBarsY, out logCommandBarsW, out logCommandBarsH);
				// Width and height are taken as W minus X and H minus Y, so values 0, 26, 896, 560
				// give bounds at (0,26) sized 896 by 534; any exception here is ignored.
				mainPane.SetBounds(logCommandBarsX, logCommandBarsY, logCommandBarsW - logCommandBarsX, logCommandBarsH - logCommandBarsY);
			}
			catch (Exception)
			{
			}

        }

        /// <summary>
        /// Called on every Enable before the timer starts.
        /// </summary>
        protected abstract void configChart();

        /// <summary>
        /// Wired to logTimer.Tick in InitializeComponent and runs at every interval while logging
        /// is enabled.
        /// </summary>
        protected abstract void logTimer_Tick(object sender, EventArgs e);

    }
}
