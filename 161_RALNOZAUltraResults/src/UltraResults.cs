/*
 * Collects unit test results that arrive as message batches, shows them in a grid, and writes them
 * to intermediate, Excel and XML files. OnMsg queues each batch and drains it on the calling
 * thread through Dequeue and ProcessMessage, which dispatch on message type; OnGenericParamMessage
 * and OnGenericMessage build the same MsgData from simpler calls. A unit start rebuilds tableGrid,
 * taking its identity columns from the tester configuration, and WriteData appends each test
 * result to that table on the UI thread. A unit end completes testerConfigList, saves the
 * intermediate files and switches EnableLogging off, which triggers the Excel and XML exports, one
 * per serial number. These steps share tableGrid, testerConfigList, the unit name fields,
 * FileNumber and LastRowWritten, and DataLoggingConfig is a static shared with TestData; grid and
 * text box work is marshalled to the UI thread with Invoke or BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Threading;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections;
using System.Diagnostics;
using System.Drawing;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListBar;

using RALNOZA.QTMInterface;
using RALNOZA.UltraResults;
using RALNOZA.QTMSecurity;
using RALNOZA.ZaldaLin.Libraries.ExcelLibrary;
using RALNOZA.TestResultsLite;
using RALNOZA.QsprShared.Dialogs;

namespace RALNOZA.UltraResults
{
    /// <summary>
    /// The purpose of this plugin is to display serial number/unit test results.
    /// The data is displayed as rows and columns in the main panel of this plugin.
    /// 
    /// The OnMsg receives the test messages and queues them.
    /// Each parameter result is added as a row to be displayed in Ultragrid
    /// 
    /// </summary>
    public class UltraResults : TestResultPlugin
    {
        #region Member Variables

        /// <summary>
        /// These strings are the keys written by the PlugInConfigInfo getter and matched by its
        /// setter, so changing a value stops previously saved configurations from being read back
        /// into that setting.
        /// </summary>
        const string ENABLEGRID = "EnableGrid";
        const string ENABLEEXCELLOG = "EnableExcelLog";
        const string PROMPTINVALIDGROUPNAME = "PromptInvalidExcelMap";
        const string SHOWCHARVALUE = "ShowCharValue";
        const string EXCELFILENAME = "ExcelFileName";
        const string XML_FILE_PATH = "XmlFilePath";
        const string WRITE_XML = "WriteXml";
        const string EXCELTEMPLATE = "ExcelTemplate";
        const string FILELOCATION = "FileLocation";
        const string GROUPNAME = "GroupName";
        const string OUTPUTFILE = "OutputFile";
        const string VIEWTYPE = "ViewType";
        /// <summary>
        /// The stored key is the string value shown here, not the constant's name, and both the
        /// getter and the setter use that same text.
        /// </summary>
        const string ALLUNITSFORMATOPTION = "AllUnitsFormation";
        const string FILEOPTION = "FileOption";
        const string ARRAY_INDEX_SEP = "::";
        const string COLOR_EXCEL_CELLS = "ColorExcelCells";
        const string OPEN_EXCEL_AFTER_RUN="OpenExcelAfterTestRun";
        const string MAX_VISIBLE_ARRAY_SIZE="MaxVisibleArraySize";
        const string AUTO_SCROLL_GRID = "AutoScrollGrid";
        const string ENABLE_VISIBLE_ARRAY_SIZE="EnableVisibleArraySize";
        const string SHOW_TESTS_WITHOUT_PARAMETERS="ShowTestsWithoutParameters";
        const string SHOW_LINKED_TREE_NAME_COLUMN =  "ShowLinkedTreeNameColumn";

        
        //Delegates
        private delegate void WriteDataDelegate(MsgData msgData);
        /// <summary>
        /// These delegates are created once in the constructor and handed to BeginInvoke, so
        /// WriteData and WriteDataRTB run on the UI thread no matter which thread delivered the
        /// message.
        /// </summary>
        private delegate void WriteDataRTBDelegate(string message);
        private WriteDataDelegate writeDataHandler;
        private WriteDataRTBDelegate writeDataRTBHandler;
        
        //Polling Boolean
        private bool loggingStarted = false;

        //Config file Table
        private DataTable tTesterConfig;

        // current real time message data
        private MsgData currRealTimeMsgData;

        // Current Data Table 
        private DataTable tableGrid = new DataTable();

        // sn1, sn2, sn3 ....
        private string strCurrUnitName = "";
        /// <summary>
        /// OnUnitStart sets this to the unit's test path, and OnUnitEnd keeps it after
        /// strCurrUnitName is cleared. The Excel and XML savers use it as the file's serial number
        /// when the table has no UUT_SN column to split on; ClearGrid resets it to empty.
        /// </summary>
        private string strLastUnitName = "";

        // Configuration.
        private ConfigInfo configInfo = new ConfigInfo();
        /// <summary>
        /// Holds the name and value configuration entries of the current unit. It is passed to
        /// TestData.GenerateData, to both exporters and to the intermediate config file, and it is
        /// extended with start, stop, result and tree entries as the unit runs.
        /// </summary>
        private ArrayList testerConfigList = new ArrayList();

        /// <summary>
        /// Reset to a fresh 2 by 256 array of strings in the constructor and again at every unit
        /// start.
        /// </summary>
        public string[,] LimitsArray;

        // Which File?
        private string ULTRA_GRID_LAYOUT_FILE = System.IO.Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), 
                                                                       Path.Combine(GlobalInformation.RunTimeConfig.configDirectory, "UltraGridLayout.config"));
        // When did the test start.
        DateTime testStartTime = DateTime.Now;

        /// <summary>
        /// These two statics forward to TestData's statics, so this plugin and TestData always read
        /// and write the same configuration object and the same serial number flag.
        /// </summary>
        public static SerialConfig DataLoggingConfig { get { return TestData.DataLoggingConfig; } set { TestData.DataLoggingConfig = value; } }
        public static bool TesterConfigHasSerialNumber { get { return TestData.TesterConfigHasSerialNumber; } set { TestData.TesterConfigHasSerialNumber = value; } }

        // message queue stuff
        Queue messageQueue = new System.Collections.Queue();
        /// <summary>
        /// mutMessageQueue is held while Dequeue processes one batch. ClearGrid replaces it
        /// together with the queue.
        /// </summary>
        private Mutex mutMessageQueue = new Mutex(false);
        /// <summary>
        /// OnUnitEnd holds this for its whole run, and the Exit menu message waits on it, so exit
        /// cleanup cannot start while a unit end is half done.
        /// </summary>
        private Mutex mutex = new Mutex(false);
        /// <summary>
        /// Counts the rows already written to XML for the current table, starting at -1.
        /// SaveDataToXml compares it with each row's position in the filtered rows, and ClearGrid
        /// resets it.
        /// </summary>
        private int LastRowWritten = -1;
        /// <summary>
        /// Numbers the XML files of one unit. OnUnitStart sets it to 0, OnUnitEnd turns a 0 into
        /// -1, and GetXMLFileName increments it before building each name.
        /// </summary>
        private int FileNumber = 0;

        /// <summary>
        /// Setting true only raises the flag. Setting false exports only on a transition from true,
        /// running SaveDataToExcel and then SaveDataToXml, so repeated false assignments export
        /// nothing more.
        /// </summary>
        private bool EnableLogging
        {
            get
            {
                return loggingStarted;
            }
            set
            {
                if (value)
                {
                    if (!loggingStarted)
                    {
                        loggingStarted = true;
                    }
                }
                else
                {
                    if (loggingStarted)
                    {
                        loggingStarted = false;
                        SaveDataToExcel();
                        SaveDataToXml();
                    }
                }
            }
        }

        #endregion


        #region Designer Generated Code

        private System.Windows.Forms.RichTextBox richTextBox1;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridResults;
        private Infragistics.Win.UltraWinListBar.UltraListBar ultraListBar;
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter ultraGridExcelExporter1;
        private Infragistics.Win.UltraWinDock.UltraDockManager ultraDockManager1;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _UltraResultsUnpinnedTabAreaLeft;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _UltraResultsUnpinnedTabAreaRight;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _UltraResultsUnpinnedTabAreaTop;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _UltraResultsUnpinnedTabAreaBottom;
        private Infragistics.Win.UltraWinDock.AutoHideControl _UltraResultsAutoHideControl;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea1;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;
        private System.Windows.Forms.ImageList imageListIcons;

        /// <summary>
        /// Builds the layout: the results grid fills the control, the list bar docks on the left,
        /// and the rich text box sits in an auto-hide Messages pane docked at the bottom. The item
        /// Keys set here are the strings ultraListBar_ItemSelected switches on, so renaming a key
        /// also needs the matching case changed.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinListBar.Group group1 = new Infragistics.Win.UltraWinListBar.Group(true);
            Infragistics.Win.UltraWinListBar.Item item2 = new Infragistics.Win.UltraWinListBar.Item();
            Infragistics.Win.UltraWinListBar.Item item3 = new Infragistics.Win.UltraWinListBar.Item();
            Infragistics.Win.UltraWinListBar.Item item1 = new Infragistics.Win.UltraWinListBar.Item();
            Infragistics.Win.UltraWinListBar.Group group2 = new Infragistics.Win.UltraWinListBar.Group();
            Infragistics.Win.UltraWinListBar.Item item5 = new Infragistics.Win.UltraWinListBar.Item();
            Infragistics.Win.UltraWinListBar.Item item4 = new Infragistics.Win.UltraWinListBar.Item();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UltraResults));
            Infragistics.Win.UltraWinListBar.Group group3 = new Infragistics.Win.UltraWinListBar.Group();
            Infragistics.Win.UltraWinListBar.Item item6 = new Infragistics.Win.UltraWinListBar.Item();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane1 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedBottom, new System.Guid("9d8b1607-8db9-4124-9999-d1dd354013a5"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("4a77acaf-5f3c-4c96-bad8-f4b05bdc58ef"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("9d8b1607-8db9-4124-9999-d1dd354013a5"), -1);

			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.ultraGridResults = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.ultraListBar = new Infragistics.Win.UltraWinListBar.UltraListBar();
			this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
			this.ultraGridExcelExporter1 = new Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter();
			this.ultraDockManager1 = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
			this._UltraResultsUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._UltraResultsUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._UltraResultsUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._UltraResultsUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._UltraResultsAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
			this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
			this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			((System.ComponentModel.ISupportInitialize)(this.ultraGridResults)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraDockManager1)).BeginInit();
			this._UltraResultsAutoHideControl.SuspendLayout();
			this.dockableWindow1.SuspendLayout();
			this.SuspendLayout();
			// 
			// richTextBox1
			// 
			this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.richTextBox1.Location = new System.Drawing.Point(0, 20);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.Size = new System.Drawing.Size(808, 75);
			this.richTextBox1.TabIndex = 2;
			this.richTextBox1.Text = "";
			// 
			// ultraGridResults
			// 
			this.ultraGridResults.Cursor = System.Windows.Forms.Cursors.Default;
			appearance1.BackColor = System.Drawing.Color.White;
			this.ultraGridResults.DisplayLayout.Appearance = appearance1;
			ultraGridBand1.AddButtonCaption = "DummyBand 1";
			this.ultraGridResults.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
			this.ultraGridResults.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.ultraGridResults.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
			this.ultraGridResults.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
			this.ultraGridResults.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.ultraGridResults.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
			appearance3.BackColor = System.Drawing.Color.Transparent;
			this.ultraGridResults.DisplayLayout.Override.CardAreaAppearance = appearance3;
			this.ultraGridResults.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.ultraGridResults.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
			appearance4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
			appearance4.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
			appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance4.FontData.BoldAsString = "True";
			appearance4.FontData.ItalicAsString = "False";
			appearance4.FontData.Name = "Arial";
			appearance4.FontData.SizeInPoints = 9F;
			appearance4.ForeColor = System.Drawing.Color.White;
			appearance4.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
			this.ultraGridResults.DisplayLayout.Override.HeaderAppearance = appearance4;
			this.ultraGridResults.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			appearance5.BorderColor = System.Drawing.Color.LightSteelBlue;
			this.ultraGridResults.DisplayLayout.Override.RowAppearance = appearance5;
			appearance2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
			appearance2.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
			appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.ultraGridResults.DisplayLayout.Override.RowSelectorAppearance = appearance2;
			this.ultraGridResults.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			appearance7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(230)))), ((int)(((byte)(148)))));
			appearance7.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(149)))), ((int)(((byte)(21)))));
			appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance7.ForeColor = System.Drawing.Color.Black;
			this.ultraGridResults.DisplayLayout.Override.SelectedRowAppearance = appearance7;
			this.ultraGridResults.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.ultraGridResults.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.ultraGridResults.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.ultraGridResults.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.ultraGridResults.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.ultraGridResults.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
			this.ultraGridResults.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
			this.ultraGridResults.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ultraGridResults.Location = new System.Drawing.Point(120, 0);
			this.ultraGridResults.Name = "ultraGridResults";
			this.ultraGridResults.Size = new System.Drawing.Size(688, 473);
			this.ultraGridResults.TabIndex = 0;
			// 
			// ultraListBar
			// 
            appearance10.BackColor = System.Drawing.Color.White;
			this.ultraListBar.Appearance = appearance10;
			this.ultraListBar.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4;
			this.ultraListBar.Dock = System.Windows.Forms.DockStyle.Left;
			this.ultraListBar.Groups.AddRange(new Infragistics.Win.UltraWinListBar.Group[] {
            group1,
            group2,
            group3});
			item2.Key = "Microsoft Excel";
			item2.LargeImageIndex = 0;
			item2.Text = "Export To Excel";
			item3.Key = "Xml";
			item3.LargeImageIndex = 1;
			item3.Text = "Export To Xml";
			item1.Key = "Clear Results";
			item1.LargeImageIndex = 2;
			item1.Text = "Clear Results";
			group1.Items.AddRange(new Infragistics.Win.UltraWinListBar.Item[] {
            item2,
            item3,
            item1});
			group1.Text = "Export Options";
			item5.Key = "Data Collection Configuration";
			item5.LargeImageIndex = 3;
			item5.Text = "Data Collection Configuration";
			appearance6.Image = ((object)(resources.GetObject("appearance8.Image")));
			item4.Appearance = appearance6;
			item4.Key = "ConvertIntermediateFiles";
			item4.Text = "Convert Intermediate Files";
			group2.Items.AddRange(new Infragistics.Win.UltraWinListBar.Item[] {
            item5,
            item4});
			group2.Text = "Configuration";
			appearance9.Image = ((object)(resources.GetObject("appearance9.Image")));
			item6.Appearance = appearance9;
			item6.Key = "Test Results Help";
			item6.Text = "Test Results Help";
			group3.Items.AddRange(new Infragistics.Win.UltraWinListBar.Item[] {
            item6});
			group3.Text = "Help";
			appearance8.BackColor = System.Drawing.Color.AliceBlue;
			appearance8.BackColor2 = System.Drawing.Color.CornflowerBlue;
			appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance8.ForeColor = System.Drawing.Color.Black;
			this.ultraListBar.HeaderAppearance = appearance8;
			this.ultraListBar.LargeImageList = this.imageListIcons;
			this.ultraListBar.Location = new System.Drawing.Point(0, 0);
			this.ultraListBar.Name = "ultraListBar";
			this.ultraListBar.ShowContextMenus = false;
			this.ultraListBar.Size = new System.Drawing.Size(120, 473);
			this.ultraListBar.ItemSelected += new Infragistics.Win.UltraWinListBar.ItemEventHandler(this.ultraListBar_ItemSelected);
			// 
			// imageListIcons
			// 
			this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
			this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListIcons.Images.SetKeyName(0, "");
			this.imageListIcons.Images.SetKeyName(1, "");
			this.imageListIcons.Images.SetKeyName(2, "");
			this.imageListIcons.Images.SetKeyName(3, "");
			// 
			// ultraDockManager1
			// 
			this.ultraDockManager1.DefaultPaneSettings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
			dockableControlPane1.Control = this.richTextBox1;
			dockableControlPane1.FlyoutSize = new System.Drawing.Size(-1, 95);
			dockableControlPane1.OriginalControlBounds = new System.Drawing.Rectangle(0, 398, 808, 96);
			dockableControlPane1.Pinned = false;
			dockableControlPane1.Settings.AllowPin = Infragistics.Win.DefaultableBoolean.True;
			dockableControlPane1.Size = new System.Drawing.Size(100, 100);
			dockableControlPane1.Text = "Messages";
			dockAreaPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane1});
			dockAreaPane1.Size = new System.Drawing.Size(808, 95);
			this.ultraDockManager1.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
            dockAreaPane1});
			this.ultraDockManager1.HostControl = this;
			this.ultraDockManager1.ShowCloseButton = false;
			this.ultraDockManager1.WindowStyle = Infragistics.Win.UltraWinDock.WindowStyle.Office2007ToolWindow;
			// 
			// _UltraResultsUnpinnedTabAreaLeft
			// 
			this._UltraResultsUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this._UltraResultsUnpinnedTabAreaLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._UltraResultsUnpinnedTabAreaLeft.Location = new System.Drawing.Point(0, 0);
			this._UltraResultsUnpinnedTabAreaLeft.Name = "_UltraResultsUnpinnedTabAreaLeft";
			this._UltraResultsUnpinnedTabAreaLeft.Owner = this.ultraDockManager1;
			this._UltraResultsUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 494);
			this._UltraResultsUnpinnedTabAreaLeft.TabIndex = 3;
			// 
			// _UltraResultsUnpinnedTabAreaRight
			// 
			this._UltraResultsUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
			this._UltraResultsUnpinnedTabAreaRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._UltraResultsUnpinnedTabAreaRight.Location = new System.Drawing.Point(808, 0);
			this._UltraResultsUnpinnedTabAreaRight.Name = "_UltraResultsUnpinnedTabAreaRight";
			this._UltraResultsUnpinnedTabAreaRight.Owner = this.ultraDockManager1;
			this._UltraResultsUnpinnedTabAreaRight.Size = new System.Drawing.Size(0, 494);
			this._UltraResultsUnpinnedTabAreaRight.TabIndex = 4;
			// 
			// _UltraResultsUnpinnedTabAreaTop
			// 
			this._UltraResultsUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
			this._UltraResultsUnpinnedTabAreaTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._UltraResultsUnpinnedTabAreaTop.Location = new System.Drawing.Point(0, 0);
			this._UltraResultsUnpinnedTabAreaTop.Name = "_UltraResultsUnpinnedTabAreaTop";
			this._UltraResultsUnpinnedTabAreaTop.Owner = this.ultraDockManager1;
			this._UltraResultsUnpinnedTabAreaTop.Size = new System.Drawing.Size(808, 0);
			this._UltraResultsUnpinnedTabAreaTop.TabIndex = 5;
			// 
			// _UltraResultsUnpinnedTabAreaBottom
			// 
			this._UltraResultsUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._UltraResultsUnpinnedTabAreaBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._UltraResultsUnpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 473);
			this._UltraResultsUnpinnedTabAreaBottom.Name = "_UltraResultsUnpinnedTabAreaBottom";
			this._UltraResultsUnpinnedTabAreaBottom.Owner = this.ultraDockManager1;
			this._UltraResultsUnpinnedTabAreaBottom.Size = new System.Drawing.Size(808, 21);
			this._UltraResultsUnpinnedTabAreaBottom.TabIndex = 6;
			// 
			// _UltraResultsAutoHideControl
			// 
			this._UltraResultsAutoHideControl.Controls.Add(this.dockableWindow1);
			this._UltraResultsAutoHideControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._UltraResultsAutoHideControl.Location = new System.Drawing.Point(0, 463);
			this._UltraResultsAutoHideControl.Name = "_UltraResultsAutoHideControl";
			this._UltraResultsAutoHideControl.Owner = this.ultraDockManager1;
			this._UltraResultsAutoHideControl.Size = new System.Drawing.Size(808, 10);
			this._UltraResultsAutoHideControl.TabIndex = 7;
			// 
			// dockableWindow1
			// 
			this.dockableWindow1.Controls.Add(this.richTextBox1);
			this.dockableWindow1.Location = new System.Drawing.Point(0, 5);
			this.dockableWindow1.Name = "dockableWindow1";
			this.dockableWindow1.Owner = this.ultraDockManager1;
			this.dockableWindow1.Size = new System.Drawing.Size(808, 95);
			this.dockableWindow1.TabIndex = 0;
			// 
			// windowDockingArea1
			// 
			this.windowDockingArea1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.windowDockingArea1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.windowDockingArea1.Location = new System.Drawing.Point(0, 373);
			this.windowDockingArea1.Name = "windowDockingArea1";
			this.windowDockingArea1.Owner = this.ultraDockManager1;
			this.windowDockingArea1.Size = new System.Drawing.Size(808, 100);
			this.windowDockingArea1.TabIndex = 8;
			// 
			// UltraResults
			// 
			this.Controls.Add(this._UltraResultsAutoHideControl);
			this.Controls.Add(this.ultraGridResults);
			this.Controls.Add(this.ultraListBar);
			this.Controls.Add(this.windowDockingArea1);
			this.Controls.Add(this._UltraResultsUnpinnedTabAreaTop);
			this.Controls.Add(this._UltraResultsUnpinnedTabAreaBottom);
			this.Controls.Add(this._UltraResultsUnpinnedTabAreaLeft);
			this.Controls.Add(this._UltraResultsUnpinnedTabAreaRight);
			this.Name = "UltraResults";
			this.Size = new System.Drawing.Size(808, 494);
			((System.ComponentModel.ISupportInitialize)(this.ultraGridResults)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraDockManager1)).EndInit();
			this._UltraResultsAutoHideControl.ResumeLayout(false);
			this.dockableWindow1.ResumeLayout(false);
			this.ResumeLayout(false);
        }

        #endregion


        #region Constructors and Destructors

        /// <summary>
        /// The order matters here: DataLoggingConfig must be loaded before CreateGridTable, because
        /// CreateGridTable reads ShowLinkedTreeNameColumn to decide whether to add the linked tree
        /// column.
        /// </summary>
        public UltraResults()
        {
            // Init the Results Window.
            InitializeComponent();

            // Create Grid
            InitGrid();

            //create array to store the low and upper limit relationship
            LimitsArray = new String[2, 256];

            // load config file
            DataLoggingConfig = ConfigurationUI.LoadDataLogConfigFile();

            // Create a table to to store the results
            CreateGridTable("");

            // Init Delegates
            writeDataHandler = new WriteDataDelegate(WriteData);
            // WriteDataMessage uses this handler, so any message posted before this line would
            // have no delegate to invoke.
            writeDataRTBHandler = new WriteDataRTBDelegate(WriteDataRTB);

            // register plugin for Security
            QSecurity.UserAccessLevelChanged += new UserAccessLevelChangedEventHandler(QSecurity_UserAccessLevelChanged);


        }

        #endregion

        #region General

        private delegate void DisableGridDelegate();
        /// <summary>
        /// Binds the grid to an empty clone of tableGrid, which keeps the columns and drops the
        /// rows, so the grid shows no results while tableGrid keeps collecting them for the
        /// exports. When called off the UI thread, it re-invokes itself there synchronously.
        /// </summary>
        private void DisableGrid()
        {
            try
            {
                // Raise data to main thread
                if (ultraGridResults.InvokeRequired)
                {
                    DisableGridDelegate disableGridDelegate = new DisableGridDelegate(DisableGrid);
                    Invoke(disableGridDelegate);
                }
                else
                {
                    // DataTable.Clone copies only the schema, so the grid stays empty while it is
                    // bound to this copy.
                    DataTable tmpTable = tableGrid.Clone();
                    ultraGridResults.DataSource = tmpTable;

                }
            }
            catch (Exception ex)
            {
                TraceWriter.WriteLine("DisableGrid failed, " + ex.Message);
            }
        }
        #endregion

        #region Messege and Data Processing
        /// <summary>
        /// Prepares for a new unit. It clears all previous results, starts logging, records the
        /// configuration carried in the PhoneStart payload and rebuilds the table with identity
        /// columns when the configuration marks any of them. It then reloads the saved grid layout,
        /// and any exception is traced and posted to the messages pane.
        /// </summary>
        private void OnUnitStart(MsgData msgData)
        {
            try
            {
                TraceWriter.WriteLine("Unit Start: Clear Grid");
                ClearGrid();

                // A value of 0 means no XML file has been written for this unit yet; OnUnitEnd and
                // GetXMLFileName both depend on that meaning.
                FileNumber = 0;

                EnableLogging = true;

                strCurrUnitName = msgData.TestFullPath;
                strLastUnitName = strCurrUnitName;

                // The cast throws InvalidCastException if ParamResult is not a PhoneStart, and the
                // catch below then ends the unit start early.
                if (((PhoneStart)(msgData.ParamResult)).configInfo != null)
                {
                    // The flag must be computed before the table is rebuilt below.
                    // AddConfigForUnitStart replaces testerConfigList, and WriteIntermediateConfig
                    // then saves that new list.
                    TesterConfigHasSerialNumber = TesterConfigHasSN(((PhoneStart)(msgData.ParamResult)).configInfo);
                    WriteConfiguration(((PhoneStart)(msgData.ParamResult)).configInfo);
                    AddConfigForUnitStart(msgData);
                    WriteIntermediateConfig();
                }

                LimitsArray = new String[2, 256];

                // When any entry is flagged PartOfUnitID, the table built by ClearGrid is replaced
                // by one whose leading columns are those entries' names. For example, flagged
                // entries SN=123 and PackID=7 give columns SN and PackID instead of UUT_SN.
                // Otherwise the UUT_SN table stays.
                if (TesterConfigHasSerialNumber)
                {
                    CreateGridTable(GetPartOfUnitIDNameValuePairs(testerConfigList));
                }

                // With the grid disabled, results are still added to tableGrid and exported, but
                // the grid shows no rows.
                if (DataLoggingConfig.EnableGrid == false)
                {
                    DisableGrid();
                }

                // The layout is loaded after the new table is bound, so the saved band and sort
                // settings apply to the new columns.
                LoadGridLayoutFile();

                TraceWriter.WriteLine("Unit Start: Done");
            }
            catch (Exception ex)
            {
                TraceWriter.WriteLine("Unit Start: " + ex.Message, "Exception");
                WriteDataMessage("\non phone start  " + ex.Message);

            }
        }
        /// <summary>
        /// Finishes a unit under the shared mutex and keeps IsSafeToExit false until the work is
        /// done. The order is: add stop time and result to the configuration, write both
        /// intermediate files, then switch logging off to trigger the Excel and XML exports, so the
        /// exported configuration already holds the end entries.
        /// </summary>
        private void OnUnitEnd(MsgData msgData)
        {
            mutex.WaitOne();
            this.IsSafeToExit = false;

            try 
            {
              TraceWriter.WriteLine("Unit End: Starting");  

              // If no XML file was numbered during the unit, -1 makes the first GetXMLFileName
              // increment land on 0, and that name gets no file number. If earlier saves had
              // already counted files, numbering continues from that count.
              if (FileNumber == 0)
              {
                  FileNumber = -1;
              }

                // Each part uses a single custom specifier with a % prefix, because a one-letter
                // format string alone would be read as a standard format. The result is
                // month/day/two-digit year and then hour:minute:second in 24-hour time, with no
                // zero padding, so five minutes shows as 5.
                string timenow = msgData.time.ToString("%M") + "/" + msgData.time.ToString("%d") + "/" + msgData.time.ToString("%y") + " " + msgData.time.ToString("%H") + ":" + msgData.time.ToString("%m") + ":" + msgData.time.ToString("%s");
                TraceWriter.WriteLine("Unit End: Adding Config");
                // AddConfigOnUnitEnd inserts Result at index 2, which relies on
                // AddConfigForUnitStart having placed UUT_SN and TreeID at indexes 0 and 1.
                AddConfigOnUnitEnd(msgData, timenow);

                TraceWriter.WriteLine("Unit End: Saving Intermediate File");
                WriteIntermediateConfig();
                WriteIntermediateData();

                TraceWriter.WriteLine("Unit End: Enable Logging false");
                // This must come after the intermediate writes, because the transition to false
                // runs the Excel and XML exports of the finished unit.
                EnableLogging = false;

                // The finished unit's name is kept for fallback file naming, and the current name
                // is cleared until the next unit start.
                strLastUnitName = strCurrUnitName; 

                strCurrUnitName = "";

                // Saves the user's band and sort layout so the next unit start can reload it.
                WriteGridLayoutFile();

                TraceWriter.WriteLine("Unit End: Ending");
            }
            catch (Exception ex)
            {
                TraceWriter.WriteLine("Unit End: " + ex.Message, "Exception");
                WriteDataMessage("\n\nOnUnitEnd  " + ex.Message);
                MessageBox.Show(ex.Message);
            }

            // The mutex is released after the catch, so it is freed whether or not the unit end
            // work threw.
            mutex.ReleaseMutex();

            this.IsSafeToExit = true;
        }
        /// <summary>
        /// Results without a ParamResult are only traced. Otherwise WriteData is posted with
        /// BeginInvoke, so this method returns before the row reaches tableGrid, and a later
        /// failure inside WriteData is reported by WriteData itself.
        /// </summary>
        private void OnTestResult(MsgData msgData)
        {
            try
            {
                TraceWriter.WriteLine("Test Result: " + msgData.TestFullPath);
                if (msgData.ParamResult != null)
                {
                    TraceWriter.WriteLine("Test Result: Writing Parameter Information");

                    WriteDataDelegate writeDataDelegate = writeDataHandler;
                    BeginInvoke(writeDataDelegate, new object[] { msgData });
                }
            }
            catch (Exception ex)
            {
                WriteDataMessage("\n" + ex.Message + " on Test result ");
            }
        }
        private void AddConfigForUnitStart(MsgData msgData)
        {
            string timenow = msgData.time.ToString("%M") + "/" + msgData.time.ToString("%d") + "/" + msgData.time.ToString("%y") + " " + msgData.time.ToString("%H") + ":" + msgData.time.ToString("%m") + ":" + msgData.time.ToString("%s");

            testerConfigList = new ArrayList();
            testerConfigList = ((PhoneStart)(msgData.ParamResult)).configInfo;
            testerConfigList.Add(new TesterConfigurationInfo("StartTime", timenow));
            
            // Add Tree String ID
            object TreeID = GlobalInformation.GetGlobalVariable("TreeStringID");
            // If the global TreeStringID variable is not set, the tree ID is recorded as "-1".
            string strTreeID = "-1";
            if (TreeID != null)
                strTreeID = TreeID.ToString();
            
            // Inserting TreeID first and then UUT_SN at index 0 puts UUT_SN first and TreeID
            // second.
            testerConfigList.Insert(0, new TesterConfigurationInfo("TreeID", strTreeID));
            testerConfigList.Insert(0, new TesterConfigurationInfo("UUT_SN", strCurrUnitName));
        }
        /// <summary>
        /// With the start layout [UUT_SN, TreeID, A, B, StartTime], inserting at 2 gives [UUT_SN,
        /// TreeID, Result, A, B, StartTime, StopTime].
        /// </summary>
        private void AddConfigOnUnitEnd(MsgData msgData, string timenow)
        {
            testerConfigList.Add(new TesterConfigurationInfo("StopTime", timenow));
            testerConfigList.Insert(2, new TesterConfigurationInfo("Result", msgData.Result.ToString()));
        }
        /// <summary>
        /// Runs on the UI thread through BeginInvoke. TestData.GenerateData appends the result rows
        /// to tableGrid and sets strCurrUnitName. If the grid is enabled, this method then
        /// refreshes and reformats the grid and colours only the rows added by this call.
        /// </summary>
        private void WriteData(MsgData msgData)
        {
            try
            {
                // The row count is taken before GenerateData, so the loop below visits only the
                // newly added rows.
                int oldRowCount = ultraGridResults.Rows.Count;

                // Generate Data
                TestData.showLinkedTreeNameCol = DataLoggingConfig.ShowLinkedTreeNameColumn;
                TestData.GenerateData(msgData, tableGrid, testerConfigList, DataLoggingConfig.ShowTestsWithoutParameters, out strCurrUnitName);

                TraceWriter.WriteLine("Test Result: Done Parameter Information");

                if (DataLoggingConfig.EnableGrid == true)
                {
                    ultraGridResults.Refresh();
                    ultraGridResults.UpdateData();
                    FormatUltraGrid();

                    int rowCount = ultraGridResults.Rows.Count;
                    if (rowCount > 0)
                    {
                        // Scroll Into View
                        if (ultraGridResults.Rows.VisibleRowCount > 0)
                        {   if (DataLoggingConfig.AutoScrollGrid==true)
                            {
                                // With auto-scroll on, selecting and activating the last row
                                // brings the newest result into view.
                                ultraGridResults.Rows[rowCount - 1].Selected = true;
                                ultraGridResults.Rows[rowCount - 1].Activate();

                            }

                            // Highlight rows with out of band red.
                            try
                            {
                                // The loop pairs tableGrid.Rows[i] with ultraGridResults.Rows[i]
                                // by position. A value that fails to parse leaves its variable at
                                // 0, so an empty limit or an empty NumValue is compared as 0.
                                for (int i = (oldRowCount); i < rowCount; i++)
                                {
                                    DataRow tmpRow = tableGrid.Rows[i];

                                    double LL;
                                    bool bTryParse = double.TryParse(tmpRow["LowerLimit"].ToString(), out LL);

                                    double UL;
                                    bTryParse = double.TryParse(tmpRow["UpperLimit"].ToString(), out UL);

                                    double NumValue;
                                    bool tqq = double.TryParse(tmpRow["NumValue"].ToString(), out NumValue);

                                    string strTestResult = tmpRow["TestResult"].ToString();
                                    string strParamResult = tmpRow["ParamResult"].ToString();

                                    // Rule: a value outside [LL, UL] turns the NumValue cell
                                    // yellow when the test passed and red otherwise. For example,
                                    // with LL "1", UL "5" and NumValue 7, the cell is yellow for
                                    // "Passed" and red for "Failed".
                                    if ((NumValue < LL || NumValue > UL) && strTestResult == "Passed")
                                    {
                                        UltraGridRow NumValueRow = ultraGridResults.Rows[i];
                                        UltraGridCell NumValueCell = NumValueRow.Cells["NumValue"];
                                        NumValueCell.Appearance.BackColor = Color.Yellow;
                                    }
                                    else if ((NumValue < LL || NumValue > UL) && strTestResult != "Passed")
                                    {
                                        UltraGridRow NumValueRow = ultraGridResults.Rows[i];
                                        UltraGridCell NumValueCell = NumValueRow.Cells["NumValue"];
                                        NumValueCell.Appearance.BackColor = Color.Red;
                                    }


                                    // A failed test or a failed parameter turns that column's cell
                                    // red, whatever the limit check found.
                                    if (strTestResult == "Failed")
                                    {
                                        ultraGridResults.Rows[i].Cells["TestResult"].Appearance.BackColor = Color.Red;
                                    }

                                    if (strParamResult == "Failed")
                                    {
                                        ultraGridResults.Rows[i].Cells["ParamResult"].Appearance.BackColor = Color.Red;
                                    }

                                }
                            }
                            catch (Exception formatex)
                            {
                                WriteDataMessage("Failed to hightligh new rows\n" + formatex.Message);
                            }
                        }
                    }
                }
            }
            catch (Exception wdex)
            {
                WriteDataMessage("\nWriteData failed, " + wdex.Message + wdex.InnerException);
            }
        }
        /// <summary>
        /// Returns the number directly when strVal already parses as a double. Otherwise it looks
        /// up strVal in a constraint list of name=value entries separated by ';'. For example,
        /// "High" with "Low=0;High=1" gives 1. It returns false when no entry matches or the
        /// matched value is not numeric.
        /// </summary>
        private bool GetEnumValueAsDouble(string strVal, string constraints, out double doubleVal)
        {
            if (double.TryParse(strVal, out doubleVal))
            {
                return true;
            }

            // Entries that do not split into exactly two parts on '=' are skipped.
            string[] enumArray = constraints.Split(';');

            foreach (string enumStr in enumArray)
            {
                string[] enumSubVals = enumStr.Split('=');

                // The  constaint is in the form of enumStr=4;
                if (enumSubVals.Length == 2)
                {
                    if (enumSubVals[0] == strVal)
                    {
                        return double.TryParse(enumSubVals[1], out doubleVal);
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Posts the text with BeginInvoke, so it can be called from any thread and returns before
        /// the text appears. The text is appended as given, which is why callers supply their own
        /// newlines.
        /// </summary>
        public void WriteDataMessage(string message)
        {
            WriteDataRTBDelegate writeDataRTBDelegate = writeDataRTBHandler;
            BeginInvoke(writeDataRTBDelegate, new object[] { message });
        }

        /// <summary>
        /// Appends to the messages pane. It touches the control directly, so it must run on the UI
        /// thread, as it does when reached through WriteDataMessage.
        /// </summary>
        public void WriteDataRTB(string message)
        {
            richTextBox1.Text += message;
        }

        /// <summary>
        /// Copies each entry into tTesterConfig as a Name and Value row. Every item must be a
        /// TesterConfigurationInfo, or the foreach cast throws to the caller.
        /// </summary>
        public void WriteConfiguration(ArrayList list)
        {
            foreach (TesterConfigurationInfo info in list)
            {
                DataRow tRow;
                tRow = tTesterConfig.NewRow();
                tRow["Name"] = info.Name;
                tRow["Value"] = info.Value;
                tTesterConfig.Rows.Add(tRow);
            }
        }

        /// <summary>
        /// Dispatches list bar clicks by item key. The fixed keys come from InitializeComponent,
        /// and the default case handles workbook items that AddFileToExcelList adds at run time.
        /// Any exception that escapes a case goes to the messages pane.
        /// </summary>
        private void ultraListBar_ItemSelected(object sender, Infragistics.Win.UltraWinListBar.ItemEventArgs e)
        {
            try
            {
                switch (e.Item.Key)
                {
                    case "Microsoft Excel":
                        try
                        {
                            if (this.tableGrid != null && tableGrid.Rows.Count > 0)
                            {
                                bool viewTypeChanged = false;
                                
                                // SaveDataToExcel does nothing while ViewType is NoExcelLogging,
                                // so a manual export switches to SingleUnitView for the duration
                                // of the call and restores the setting afterwards.
                                if(DataLoggingConfig.ViewType == SerialConfig.ViewTypes.NoExcelLogging)
                                {
                                    DataLoggingConfig.ViewType = SerialConfig.ViewTypes.SingleUnitView;
                                    viewTypeChanged = true;
                                    
                                }
                                
                                SaveDataToExcel();
                                
                                if (viewTypeChanged)
                                {

                                    DataLoggingConfig.ViewType = SerialConfig.ViewTypes.NoExcelLogging;
                                }
                            }
                            else
                            {
                                MessageBox.Show("No Data to export");
                            }
                        }
                        catch (Exception ex_excel)
                        {
                            MessageBox.Show("Export to Excel failed, " + ex_excel.Message);
                        }
                        break;


                    case "Xml":
                        ExportGridDataToXML();

                        break;
                    // ClearGrid leaves testerConfigList alone, so a manual clear also empties the
                    // configuration list here.
                    case "Clear Results":
                        ClearGrid();
                        testerConfigList.Clear();
                        break;

                    case "Data Collection Configuration":
                        try
                        {
                            ConfigurationUI configUI = new ConfigurationUI();
                            DialogResult result = configUI.ShowDialog();
                            if (result == DialogResult.OK)
                            {
                                // Closing the configuration dialog with OK raises a
                                // SPECIAL_MESSAGE "Tree Changed" event; Cancel raises nothing.
                                OnTestResultsPlugin(new TestResultsPluginEventArgs(CallbackCategory.SPECIAL_MESSAGE, "Tree Changed"));
                            }
                        }
                        catch
                        {
                        }
                        break;

                    case "ConvertIntermediateFiles":
                        try
                        {
                            // ConvertDataToFiles gets only the output file name here. It reports
                            // problems through ErrorMessage, and an empty message counts as
                            // success.
                            ConvertDataToFiles conData = new ConvertDataToFiles(ConstantNames.OUTPUT_QTM_FORMAT_FILE);
                            if (!string.IsNullOrEmpty(conData.ErrorMessage.ToString()))
                            {
                                MessageBox.Show(ConstantNames.OUTPUT_QTM_FORMAT_FILE + " generated with errors. \n" + conData.ErrorMessage.ToString());
                            }
                            else
                            {
                                MessageBox.Show(ConstantNames.OUTPUT_QTM_FORMAT_FILE + " generated successfully. ");
                            }
                        }
                        catch (Exception convertEx)
                        {
                            MessageBox.Show("ConvertIntermediateFiles failed, " + convertEx.Message);
                        }
                        break;

                    case "Test Results Help":
                        HelpDialog help = new HelpDialog();
                        help.Show();
                        break;

                        default:

                          // Workbook items have the file path as both key and text. An .xls or
                          // .xlsx text opens by text, and any other item opens by key.
                          if (e.Item.Text.ToLower().EndsWith("xls") || e.Item.Text.ToLower().EndsWith("xlsx"))
                          {
                             OpenWorkBook(e.Item.Text);
                          }
                          else
                          {
                             OpenWorkBook(e.Item.Key);
                          }
                   
                        break;
                }
            }
            catch (Exception ex)
            {
                WriteDataMessage("\nultraListBar_ItemSelected : " + ex.Message);
            }
        }
        /// <summary>
        /// Opens an existing workbook in Excel through ExcelManager, starting Excel first. A
        /// missing file, or any failure inside, is rethrown as a new exception with an
        /// "OpenWorkBook failed" prefix and only the original message.
        /// </summary>
        private void OpenWorkBook(string fileName)
        {
            try
            {
                if (File.Exists(fileName))
                {
                    OpenWorkbookArguments owbArgs = new OpenWorkbookArguments();
                    owbArgs.Filename = fileName;
                    owbArgs.CreateNew = false;



                    ExcelManager.OpenExcel(true);
                    ExcelManager.OpenWorkBook(owbArgs);

                }
                else
                {
                    throw new System.Exception(String.Format("{0} doesn't exist.", fileName));

                }

            }
            catch (Exception ex)
            {
                throw new Exception("OpenWorkBook failed, " + ex.Message);
            }
        }

        /// <summary>
        /// Unlike SaveDataToXml, this writes the whole table, all units together, to one file the
        /// user picks, and it reports the result in a message box.
        /// </summary>
        private void ExportGridDataToXML()
        {
            try
            {
                if (this.tableGrid.Rows.Count > 0)
                {
                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.Filter = "XML File|*.xml";
                    sfd.Title = "Save XML File";
                    sfd.OverwritePrompt = true;
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        ConvertDataToFiles conData = new ConvertDataToFiles(this.tableGrid, testerConfigList, sfd.FileName);
                        if (!string.IsNullOrEmpty(conData.ErrorMessage.ToString()))
                        {
                            MessageBox.Show(sfd.FileName + " generated with errors. \n" + conData.ErrorMessage.ToString());
                        }
                        else
                        {
                            MessageBox.Show(sfd.FileName + " generated successfully. ");
                        }
                    }
                }
                else
                {
                    MessageBox.Show("No data to export");
                }
            }
            catch (Exception ex)
            {
                WriteDataMessage("\nExportGridDataToXML failed, : " + ex.Message);
            }
        }

        /// <summary>
        /// Resets all per-unit state. That covers the serial number flag, both unit names, the
        /// configuration table, a fresh UUT_SN results table, the XML row counter, the logging
        /// flag, the messages text and the queue with its mutex. Any exception is swallowed, so the
        /// reset may end part way through.
        /// </summary>
        private void ClearGrid()
        {
            try
            {
                TesterConfigHasSerialNumber = false;

                strCurrUnitName = "";
                strLastUnitName = "";

                InitGrid();

                CreateGridTable("");
                LastRowWritten = -1;

                EnableLogging = false;

                richTextBox1.Text = "";

                // The queue and its mutex are replaced together, so Dequeue always waits on the
                // mutex paired with the current queue.
                mutMessageQueue = new Mutex(false);
                messageQueue = new Queue();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds a zero-padded twelve-digit stamp in month, day, two-digit year, hour, minute,
        /// second order, so single-digit parts keep their leading zero.
        /// </summary>
        private string GetCurrentTimeStampSuffix()
        {
            DateTime currentTime = DateTime.Now;

            string currentTimeStampSuffix = currentTime.ToString("MM") +
                                            currentTime.ToString("dd") +
                                            currentTime.ToString("yy") +
                                            currentTime.ToString("HH") +
                                            currentTime.ToString("mm") +
                                            currentTime.ToString("ss");
            return currentTimeStampSuffix;
        }

        private delegate void SaveDataToXmlDelegate();
        /// <summary>
        /// Writes one XML file per distinct UUT_SN value when WriteXml is on and the table has
        /// rows; off the UI thread, it re-invokes itself there synchronously. Without a UUT_SN
        /// column, the whole table goes to one file named after strLastUnitName. Failures are only
        /// traced.
        /// </summary>
        private void SaveDataToXml()
        {
            // Raise data to main thread
            if (this.InvokeRequired)
            {
                SaveDataToXmlDelegate saveDataToXmlDelegate = new SaveDataToXmlDelegate(SaveDataToXml);
                Invoke(saveDataToXmlDelegate);
            }
            else
            {

                TraceWriter.WriteLine("SaveDataToXml : Saving Xml File");

                if (this.tableGrid != null && tableGrid.Rows.Count > 0 && DataLoggingConfig.WriteXml == true)
                {
                    try
                    {
                        DataView view = tableGrid.DefaultView;
                        bool distinct = true;
                        // ToTable with distinct true returns one row per different UUT_SN value,
                        // so a table whose rows all share one serial gives one file.
                        DataTable uniqueSN = tableGrid.Columns.Contains("UUT_SN") ? view.ToTable(distinct, "UUT_SN") : new DataTable();

                        if (uniqueSN.Rows.Count > 0)
                        {
                            foreach (DataRow row in uniqueSN.Rows)
                            {
                                DataTable tblCopy = tableGrid.Clone();

                                // UUT_SN is created without a type, so it holds strings. A DBNull
                                // value would fail this cast and end the export through the catch
                                // below.
                                string sn = (string)row["UUT_SN"];
                                // Doubling single quotes keeps the filter expression valid. For
                                // example, O'Neil becomes 'O''Neil'.
                                string expression = string.Format("UUT_SN= '{0}' ", sn.Replace("'", "''"));

                                DataRow[] filterRows = tableGrid.Select(expression);


                                // For a single serial with LastRowWritten at -1 and three rows,
                                // all three are imported and the counter ends at 2. After two more
                                // rows, only positions 3 and 4 pass the test, so only the new rows
                                // are exported.
                                for (int i = 0; i < filterRows.Length; i++)
                                {
                                    DataRow tmpDataRow = filterRows[i];
                                    if (LastRowWritten < i) // Since the row order is not changed we just need to see if this row has already been added;
                                    {
                                        tblCopy.ImportRow(tmpDataRow);
                                        LastRowWritten++;
                                    }
                                }

                                SaveXmlDataForEachUnit(tblCopy, sn);
                            }
                        }
                        else
                        {
                            SaveXmlDataForEachUnit(tableGrid, strLastUnitName);
                        }
                    }
                    catch (Exception ex)
                    {
                        TraceWriter.WriteLine("SaveDataToXml failed : Saving Xml File, " + ex.Message + " " + ex.StackTrace, "Exception");
                    }
                }
            }
        }

        /// <summary>
        /// Turns one unit's rows plus testerConfigList into an XML file through ConvertDataToFiles.
        /// Errors from the converter or any exception go only to the trace, with no message box.
        /// </summary>
        private void SaveXmlDataForEachUnit(DataTable oneUnitResults, string serialNo)
        {
            try
            {
                string fileName = GetXMLFileName(serialNo);
                ConvertDataToFiles conData = new ConvertDataToFiles(oneUnitResults, testerConfigList, fileName);
                if (!string.IsNullOrEmpty(conData.ErrorMessage.ToString()))
                {
                    TraceWriter.WriteLine("XmlFile for " + serialNo + " generated with errors. \n" + conData.ErrorMessage.ToString());
                }
            }
            catch (Exception ex)
            {
                TraceWriter.WriteLine("Save data for unit " + serialNo + " failed, " + ex.Message + ex.StackTrace, "Exception");
            }
        }

        /// <summary>
        /// Builds a path in DataLoggingConfig.XmlPath, creating the folder if needed, in the form
        /// serial_number_M_d_yy_H_m_s.xml, with unpadded time parts. When FileNumber reaches 0
        /// after its increment, the number part is left out. Any failure, including a folder that
        /// cannot be created, falls back to a fixed log folder path holding only the serial and an
        /// underscore.
        /// </summary>
        private string GetXMLFileName(string serialNumber)
        {
            string fileName;
            try
            {
                 string ctime = string.Format("{0}_{1}_{2}_{3}_{4}_{5}",
                                                 DateTime.Now.ToString("%M"),
                                                 DateTime.Now.ToString("%d"),
                                                 DateTime.Now.ToString("%y"),
                                                 DateTime.Now.ToString("%H"),
                                                 DateTime.Now.ToString("%m"),
                                                 DateTime.Now.ToString("%s"));
                
                
                if (!System.IO.Directory.Exists(DataLoggingConfig.XmlPath))
                {
                    try
                    {
                        System.IO.Directory.CreateDirectory(DataLoggingConfig.XmlPath);
                    }
                    catch (Exception createDirException)
                    {
                        throw new DirectoryNotFoundException("\n Error exporting to xml - Error creating output directory" + createDirException.Message);
                    }
                }

                // Starting from -1 after a unit end, the first file for serial "A1" is named
                // A1_<time>.xml and the next one is A1_1_<time>.xml.
                FileNumber ++;
                if (FileNumber > 0)
                {
                    fileName = DataLoggingConfig.XmlPath + @"\" + serialNumber + "_" + FileNumber + "_" + ctime + ".xml";
                }
                else
                {
                    fileName = DataLoggingConfig.XmlPath + @"\" + serialNumber + "_" + ctime + ".xml";
                }

            }
            catch 
            {
                fileName = @"C:\qtm\testlog\" + serialNumber + "_" + ".xml";
            }
            return fileName;
        }

        private delegate void SaveDataToExcelDelegate();
        /// <summary>
        /// Export data separately for each serial number
        /// </summary>
        private void SaveDataToExcel()
        {
            // Raise data to main thread
            if (this.InvokeRequired)
            {
                SaveDataToExcelDelegate saveDataToExcelDelegate = new SaveDataToExcelDelegate(SaveDataToExcel);
                Invoke(saveDataToExcelDelegate);
                return;
            }

            TraceWriter.WriteLine("SaveDataToExcel : Saving Excel File");

            if (this.tableGrid != null && tableGrid.Rows.Count > 0 && DataLoggingConfig.ViewType != SerialConfig.ViewTypes.NoExcelLogging)
            {
                try
                {
                    DataView view = tableGrid.DefaultView;
                    bool distinct = true;
                    DataTable uniqueSN = tableGrid.Columns.Contains("UUT_SN") ? view.ToTable(distinct, "UUT_SN") : new DataTable();

                    if (uniqueSN.Rows.Count > 0)
                    {
                        foreach (DataRow row in uniqueSN.Rows)
                        {
                            DataTable tblCopy = tableGrid.Clone();

                            string sn = (string)row["UUT_SN"];
                            string expression = string.Format("UUT_SN= '{0}' ", sn.Replace("'", "''"));

                            DataRow[] filterRows = tableGrid.Select(expression);

                            foreach (DataRow dataRow in filterRows)
                            {
                                tblCopy.ImportRow(dataRow);
                            }

                            SaveDataForEachUnit(tblCopy, sn);
                        }
                    }
                    else
                    {
                        SaveDataForEachUnit(tableGrid, strLastUnitName);
                    }
                }
                catch (Exception ex)
                {
                    // Errors from splitting the table are shown directly, while errors inside each
                    // export are handled in SaveDataForEachUnit.
                    MessageBox.Show(ex.Message);
                }
            }
        }


        /// <summary>
        /// Passes a copy of the rows to ExportToExcel together with testerConfigList, the settings
        /// and the serial number, and disposes the exporter through using. The file it reports as
        /// created is then added to the list bar, and a failure shows a message box with a
        /// suggestion about a leftover Excel process.
        /// </summary>
        private void SaveDataForEachUnit(DataTable resultsData, string serialNo)
        {
            try
            {
                string strNotCreated = "";

                using (ExportToExcel excel = new ExportToExcel(resultsData.Copy(), testerConfigList, DataLoggingConfig, serialNo))
                {
                    // strNotCreated holds excel.FileCreated, the file name that AddFileToExcelList
                    // receives below.
                    strNotCreated = excel.FileCreated;

                    if (excel.ErrorMessage.ToString() != "")
                    {
                        MessageBox.Show(string.Format("{0} created with errors, {1}", DataLoggingConfig.GroupName, excel.ErrorMessage.ToString()));
                    }
                }

                // Update the Left hand control
                AddFileToExcelList(strNotCreated);
            }
            catch (Exception ex)
            {
                string possibleSolutions = "Possible Solution: if Excel.exe is listed under Processes in Task Manager, end that process and click on Export to Excel again. ";
                MessageBox.Show(string.Format("\n SaveDataToExcel failed. {0} \n{1} ", ex.Message, possibleSolutions), "Errors in exporting data to Excel");
            }
        }

        /// <summary>
        /// Adds a clickable item for a newly created workbook, skipping empty names and keys
        /// already listed. Inserting at index 3 places it right after the three fixed export items,
        /// so the newest file appears first.
        /// </summary>
        private void AddFileToExcelList(string FileCreated)
        {
            if (!ultraListBar.Groups[0].Items.Exists(FileCreated) && !String.IsNullOrEmpty(FileCreated))
            {
                Item newExcelItem = ultraListBar.Groups[0].Items.Insert(3);
                newExcelItem.Key = FileCreated;
                newExcelItem.LargeImageIndex = 0;
                newExcelItem.Text = FileCreated;
            }
        }

        private delegate void CreateGridDelegate(string strColum);
        /// <summary>
        /// Recreates tableGrid and binds it to the grid; off the UI thread, it re-invokes itself
        /// there synchronously. The parameter is the name and value string from
        /// GetPartOfUnitIDNameValuePairs: pairs are separated by "_ _" and each name by "__" from
        /// its value, and only the names become columns. For example, "SN__123_ _PackID__7" gives
        /// columns SN and PackID, and a blank string gives the single column UUT_SN.
        /// </summary>
        private void CreateGridTable(string serialNumber)
        {
            try
            {
                // Raise data to main thread
                if (ultraGridResults.InvokeRequired)
                {
                    CreateGridDelegate createGridDelegate = new CreateGridDelegate(CreateGridTable);
                    Invoke(createGridDelegate, new object[] { serialNumber });
                }
                else
                {
                    if (tableGrid != null)
                    {
                        tableGrid.Dispose();
                    }
                    tableGrid = null;
                    GC.Collect();

                    tableGrid = new DataTable();

                    if (serialNumber.Trim() == "")
                    {
                        tableGrid.Columns.Add("UUT_SN");
                    }
                    else
                    {
                        string[] snPairs = serialNumber.Split(new string[] { "_ _" }, StringSplitOptions.RemoveEmptyEntries);

                        foreach (string snPair in snPairs)
                        {
                            try
                            {
                                string[] splitPair = snPair.Split(new string[] { "__" }, StringSplitOptions.RemoveEmptyEntries);
                                // A repeated name makes Columns.Add throw, and the empty catch
                                // skips it, so each name gets one column.
                                tableGrid.Columns.Add(splitPair[0]); // name of the test Name/SN,PackID etc
                            }
                            catch
                            {
                            }
                        }
                    }

                    // The fixed result columns always follow the identity columns. FormatUltraGrid
                    // and WriteData look them up by these exact names, and the limits are stored
                    // as strings, which is why WriteData parses them.
                    tableGrid.Columns.Add("TestName", typeof(string));
                    tableGrid.Columns.Add("ParameterName", typeof(string));
                    tableGrid.Columns.Add("ScnValue", typeof(string));
                    tableGrid.Columns.Add("LowerLimit", typeof(string));
                    tableGrid.Columns.Add("NumValue", typeof(double));
                    tableGrid.Columns.Add("UpperLimit", typeof(string));
                    tableGrid.Columns.Add("CharValue", typeof(string));
                    tableGrid.Columns.Add("UOM", typeof(string));
                    tableGrid.Columns.Add("TestResult", typeof(string));
                    tableGrid.Columns.Add("ParamResult", typeof(string));
                    tableGrid.Columns.Add("SessionDataRID", typeof(int));
                    tableGrid.Columns.Add("ArrayParamCharResult", typeof(string));
                    tableGrid.Columns.Add("ArrayLowerLimit", typeof(double));
                    tableGrid.Columns.Add("ArrayResult", typeof(double));
                    tableGrid.Columns.Add("ArrayUpperLimit", typeof(double));
                    tableGrid.Columns.Add("ArrayParamIndex", typeof(int));
                    tableGrid.Columns.Add("Array Param Name", typeof(string));

                    if (DataLoggingConfig.ShowLinkedTreeNameColumn)
                    {
                         tableGrid.Columns.Add("Linked Tree Name", typeof(string));
                    }

                    // Clearing DataSource before assigning the new table makes the grid rebuild
                    // its band from the new columns.
                    ultraGridResults.DataSource = null;
                    ultraGridResults.DataSource = tableGrid;
                    ultraGridResults.DisplayLayout.Bands[0].Columns["ArrayLowerLimit"].FormatInfo = System.Globalization.CultureInfo.InvariantCulture;

                    FormatUltraGrid();
                }
            }
            catch (Exception ex)
            {
                WriteDataMessage("\nCreate Grid Table: " + ex.Message);
            }


        }

        /// <summary>
        /// Renames the visible headers and hides the row ID and array columns. Each lookup throws
        /// if its column is missing, so it needs a table built by CreateGridTable. It runs after
        /// each bind and after each WriteData refresh.
        /// </summary>
        private void FormatUltraGrid()
        {
            ultraGridResults.DisplayLayout.Bands[0].Columns["SessionDataRID"].Hidden = true;
            ultraGridResults.DisplayLayout.Bands[0].Columns["ScnValue"].Header.Caption = "Loop Details";
            ultraGridResults.DisplayLayout.Bands[0].Columns["TestName"].Header.Caption = "Test Name";
            ultraGridResults.DisplayLayout.Bands[0].Columns["ParameterName"].Header.Caption = "Param Name";
            ultraGridResults.DisplayLayout.Bands[0].Columns["LowerLimit"].Header.Caption = "LL";
            ultraGridResults.DisplayLayout.Bands[0].Columns["UpperLimit"].Header.Caption = "UL";
            ultraGridResults.DisplayLayout.Bands[0].Columns["NumValue"].Header.Caption = "Param Num Value";
            ultraGridResults.DisplayLayout.Bands[0].Columns["CharValue"].Header.Caption = "Param Char Value";
            
            //hide unwanted columns
            ultraGridResults.DisplayLayout.Bands[0].Columns["ArrayParamCharResult"].Hidden = true;
            ultraGridResults.DisplayLayout.Bands[0].Columns["ArrayLowerLimit"].Hidden = true;
            ultraGridResults.DisplayLayout.Bands[0].Columns["ArrayResult"].Hidden = true;
            ultraGridResults.DisplayLayout.Bands[0].Columns["ArrayUpperLimit"].Hidden = true;
            ultraGridResults.DisplayLayout.Bands[0].Columns["ArrayParamIndex"].Hidden = true;
            ultraGridResults.DisplayLayout.Bands[0].Columns["Array Param Name"].Hidden = true;

        }

        /// <summary>
        /// Recreates only the configuration table with its Name and Value columns, which
        /// WriteConfiguration fills; the results table is built by CreateGridTable.
        /// </summary>
        private void InitGrid()
        {
            // Init configuration info.
            try
            {
                // Init the Testr Configi Grid
                tTesterConfig = new DataTable("Configuration");
                tTesterConfig.Columns.Add("Name");
                tTesterConfig.Columns.Add("Value");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ultra Results InitGrid: " + ex.Message);
            }
        }

        /// <summary>
        /// Returns true at the first entry marked PartOfUnitID. An empty list, or any exception
        /// such as a null list or an item of another type, gives false.
        /// </summary>
        private bool TesterConfigHasSN(ArrayList configList)
        {
            try
            {
                foreach (TesterConfigurationInfo config in configList)
                {
                    if (config.PartOfUnitID == true)
                    {
                        return true;
                    }
                }
            }
            catch
            {
            }
            return false;

        }
        /// <summary>
        /// Joins every entry marked PartOfUnitID as name__value, with "_ _" between pairs. For
        /// example, SN=123 (marked), Station=4 (unmarked) and PackID=7 (marked) give "SN__123_
        /// _PackID__7". Any exception returns an empty string, which makes CreateGridTable fall
        /// back to UUT_SN.
        /// </summary>
        private string GetPartOfUnitIDNameValuePairs(ArrayList configList)
        {
            try
            {
                string configString = "";
                foreach (TesterConfigurationInfo config in configList)
                {
                    if (config.PartOfUnitID == true)
                    {
                        if (configString != "")
                        {
                            configString += "_ _";
                        }
                        configString += config.Name + "__" + config.Value;
                    }
                }

                return configString;
            }
            catch
            { }

            return "";

        }

        #endregion
        #region Serialization
        private delegate void LoadGridLayoutFileDelegate();
        /// <summary>
        /// Applies only the band and sorted-column parts of the saved layout; off the UI thread, it
        /// re-invokes itself there synchronously. Any exception is swallowed, and the current
        /// layout stays.
        /// </summary>
        private void LoadGridLayoutFile()
        {
            try
            {
                // Raise data to main thread
                if (this.ultraGridResults.InvokeRequired)
                {
                    LoadGridLayoutFileDelegate loadGridLayoutFileDelegate = new LoadGridLayoutFileDelegate(LoadGridLayoutFile);
                    this.Invoke(loadGridLayoutFileDelegate);
                }
                else
                {
                    this.ultraGridResults.DisplayLayout.LoadFromXml(ULTRA_GRID_LAYOUT_FILE, PropertyCategories.Bands | PropertyCategories.SortedColumns);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Saves the same two layout categories that LoadGridLayoutFile reads. Any exception is
        /// swallowed.
        /// </summary>
        private void WriteGridLayoutFile()
        {
            try
            {
                this.ultraGridResults.DisplayLayout.SaveAsXml(ULTRA_GRID_LAYOUT_FILE, PropertyCategories.Bands | PropertyCategories.SortedColumns);
            }
            catch
            {
            }
        }
        #endregion

        #region QSecurity_UserAccessLevelChanged - Handler
        /// <summary>
        /// Engineers get the list bar with its export, configuration and help items, and operators
        /// have it disabled. Other access levels leave its state unchanged.
        /// </summary>
        private void QSecurity_UserAccessLevelChanged(object sender, UserAccessLevelChangedEventArgs e)
        {
            try
            {
                switch (e.UserAccessLevel)
                {
                    case AccessLevel.Engineer:
                        this.ultraListBar.Enabled = true;
                        break;
                    case AccessLevel.Operator:
                        this.ultraListBar.Enabled = false;
                        break;
                    default:
                        break;

                }
            }
            catch
            {
            }

        }
        #endregion

        public override string Caption
        {
            get { return "TestResults"; }
        }

        #region BasePlugin overrides
        /// <summary>
        /// The getter rebuilds two parallel lists, names and string values in a fixed order, from
        /// DataLoggingConfig each time it is read. The setter clears the grid, starts from a new
        /// SerialConfig and then reads the pairs back by name.
        /// </summary>
        public override ConfigInfo PlugInConfigInfo
        {
            get
            {
                configInfo.PlugInName = this.Name;

                ArrayList configValues = new ArrayList();
                ArrayList configNames = new ArrayList();

                configNames.Add(ENABLEGRID);
                configValues.Add(DataLoggingConfig.EnableGrid.ToString());

                configNames.Add(ENABLEEXCELLOG);
                configValues.Add(DataLoggingConfig.EnableExcelLog.ToString());

                configNames.Add(PROMPTINVALIDGROUPNAME);
                configValues.Add(DataLoggingConfig.PromptInvalidGroupName.ToString());

                configNames.Add(EXCELFILENAME);
                configValues.Add(DataLoggingConfig.ExcelFileName);

                configNames.Add(EXCELTEMPLATE);
                configValues.Add(DataLoggingConfig.ExcelTemplate);

                configNames.Add(FILELOCATION);
                configValues.Add(DataLoggingConfig.FileLocation);

                configNames.Add(GROUPNAME);
                configValues.Add(DataLoggingConfig.GroupName);

                configNames.Add(OUTPUTFILE);
                configValues.Add(DataLoggingConfig.OutputFile);

                configNames.Add(VIEWTYPE);
                configValues.Add(DataLoggingConfig.ViewType.ToString());

                configNames.Add(ALLUNITSFORMATOPTION);
                configValues.Add(DataLoggingConfig.AllUnitsFormatOption.ToString());

                configNames.Add(FILEOPTION);
                configValues.Add(DataLoggingConfig.FileOption.ToString());

                configNames.Add(COLOR_EXCEL_CELLS);
                configValues.Add(DataLoggingConfig.EnableExcelCellColoring.ToString());

                configNames.Add(OPEN_EXCEL_AFTER_RUN);
                configValues.Add(DataLoggingConfig.OpenExcelAfterTestRun.ToString());

                configNames.Add(MAX_VISIBLE_ARRAY_SIZE);
                configValues.Add(DataLoggingConfig.MaxVisibleArraySize.ToString());

                configNames.Add(AUTO_SCROLL_GRID);
                configValues.Add(DataLoggingConfig.AutoScrollGrid.ToString());

                configNames.Add(ENABLE_VISIBLE_ARRAY_SIZE);
                configValues.Add(DataLoggingConfig.EnableVisibleArraySize.ToString());

                configNames.Add(SHOW_TESTS_WITHOUT_PARAMETERS);
                configValues.Add(DataLoggingConfig.ShowTestsWithoutParameters.ToString());

                configNames.Add(SHOWCHARVALUE);
                configValues.Add(DataLoggingConfig.ShowCharValue.ToString());

                configNames.Add(XML_FILE_PATH);
                configValues.Add(DataLoggingConfig.XmlPath);

                configNames.Add(WRITE_XML);   
                configValues.Add(DataLoggingConfig.WriteXml.ToString());

                configNames.Add(SHOW_LINKED_TREE_NAME_COLUMN);
                configValues.Add(DataLoggingConfig.ShowLinkedTreeNameColumn.ToString());

                // configInfo is a single field, so every read of this property returns the same
                // object with its lists replaced.
                configInfo.PlugInConfigValues = configValues;
                configInfo.PlugInConfigNames = configNames;

                return configInfo;
            }

            set
            {
                try
                {
                    ClearGrid();

                    configInfo = value;

                    ArrayList configValues = configInfo.PlugInConfigValues;
                    ArrayList configNames = configInfo.PlugInConfigNames;

                    // index points into configValues and is advanced in each recognised case,
                    // keeping it in step with the name being read.
                    int index = 0;

                    // Settings whose names are absent keep SerialConfig's defaults. A value that
                    // fails to parse throws, and the empty catch leaves every later setting at its
                    // default.
                    DataLoggingConfig = new SerialConfig();

                    foreach (string name in configNames)
                    {
                        switch (name)
                        {
                            case ENABLEGRID:
                                DataLoggingConfig.EnableGrid = bool.Parse((string)configValues[index]);
                                index++;
                                break;
                            case ENABLEEXCELLOG:
                                DataLoggingConfig.EnableExcelLog = bool.Parse((string)configValues[index]);
                                index++;
                                break;
                            case PROMPTINVALIDGROUPNAME:
                                DataLoggingConfig.PromptInvalidGroupName = bool.Parse((string)configValues[index]);
                                index++;
                                break;
                            case SHOWCHARVALUE:
                                DataLoggingConfig.ShowCharValue = bool.Parse((string)configValues[index]);
                                index++;
                                break;
                            case EXCELFILENAME:
                                DataLoggingConfig.ExcelFileName = (string)configValues[index];
                                index++;
                                break;
                            case XML_FILE_PATH:
                                DataLoggingConfig.XmlPath = (string)configValues[index];
                                index++;
                                break;
                            case WRITE_XML:
                                DataLoggingConfig.WriteXml = Convert.ToBoolean(configValues[index]);  
                                index++;
                                break;
                            case EXCELTEMPLATE:
                                DataLoggingConfig.ExcelTemplate = (string)configValues[index];
                                index++;
                                break;
                            case FILELOCATION:
                                DataLoggingConfig.FileLocation = (string)configValues[index];
                                index++;
                                break;
                            case GROUPNAME:
                                DataLoggingConfig.GroupName = (string)configValues[index];
                                index++;
                                break;
                            case OUTPUTFILE:
                                DataLoggingConfig.OutputFile = (string)configValues[index];
                                index++;
                                break;
                            case VIEWTYPE:
                                DataLoggingConfig.ViewType = (SerialConfig.ViewTypes)Enum.Parse(typeof(SerialConfig.ViewTypes), configValues[index].ToString());
                                index++;
                                break;
                            case ALLUNITSFORMATOPTION:
                                DataLoggingConfig.AllUnitsFormatOption = (SerialConfig.AllUnitsFormatOptions)Enum.Parse(typeof(SerialConfig.AllUnitsFormatOptions), configValues[index].ToString());
                                index++;
                                break;
                            case FILEOPTION:
                                DataLoggingConfig.FileOption = (SerialConfig.FileOptions)Enum.Parse(typeof(SerialConfig.FileOptions), configValues[index].ToString());
                                index++;
                                break;
                            case COLOR_EXCEL_CELLS:
                                DataLoggingConfig.EnableExcelCellColoring = Convert.ToBoolean(configValues[index].ToString());
                                index++;
                                break;
                            case OPEN_EXCEL_AFTER_RUN:
                                DataLoggingConfig.OpenExcelAfterTestRun = Convert.ToBoolean(configValues[index].ToString());
                                index++;
                                break;
                            case MAX_VISIBLE_ARRAY_SIZE:
                                DataLoggingConfig.MaxVisibleArraySize = int.Parse((configValues[index].ToString()));
                                index++;
                                break;
                            case AUTO_SCROLL_GRID:
                                DataLoggingConfig.AutoScrollGrid = Convert.ToBoolean(configValues[index].ToString());
                                index++;
                                break;
                            case ENABLE_VISIBLE_ARRAY_SIZE:
                                DataLoggingConfig.EnableVisibleArraySize = Convert.ToBoolean(configValues[index].ToString());
                                index++;
                                break;
                            case SHOW_TESTS_WITHOUT_PARAMETERS:
                                DataLoggingConfig.ShowTestsWithoutParameters = Convert.ToBoolean(configValues[index].ToString());
                                index++;
                                break;
                            case SHOW_LINKED_TREE_NAME_COLUMN:
                                DataLoggingConfig.ShowLinkedTreeNameColumn = Convert.ToBoolean(configValues[index].ToString());
                                index++;
                                break;
                        }
                    }
                }
                catch
                {
                }
            }
        }

        #region Generic Messages
        /// <summary>
        /// Builds a MsgData step by step from generic messages. StartTest must come first, because
        /// it creates currRealTimeMsgData; a StartLoop, OutputParam or TestResult without it
        /// dereferences null, and the exception is only traced. TestResult sends the finished
        /// object to OnTestResult, and OnStartLog and OnEndLog turn logging on and off.
        /// </summary>
        public override void OnGenericMessage(string messageType, GenericTestData data)
        {
            try
            {
                // The serial number comes from the global SN variable, or "NA" when that is
                // missing or empty. Only StartTest stores it.
                string serNumber = GetCurrentSerialNumber();

                switch (messageType)
                {
                    case "StartTest":
                        currRealTimeMsgData = new MsgData();
                        currRealTimeMsgData.TestFullPath = data.TestFullPath;
                        currRealTimeMsgData.SerialNumber = serNumber;
                        currRealTimeMsgData.LoopDetails = "";
                        break;
                    case "StartLoop":
                        // Loop levels use the same separators as the identity string. For example,
                        // Temp=25 followed by Volt=3.3 gives "Temp__25_ _Volt__3.3".
                        if (!String.IsNullOrEmpty(currRealTimeMsgData.LoopDetails))
                        {
                            currRealTimeMsgData.LoopDetails += "_ _";
                        }
                        else
                        {
                            currRealTimeMsgData.LoopDetails = "";
                        }

                        currRealTimeMsgData.LoopDetails += data.LoopParamName + "__" + data.LoopParamValue;

                        break;
                    case "OutputParam":
                        // Parameter lists from several OutputParam messages are appended into one
                        // ArrayList for the test.
                        if (currRealTimeMsgData.ParamResult == null)
                        {
                            currRealTimeMsgData.ParamResult = new ArrayList();
                        }
                        ((ArrayList)currRealTimeMsgData.ParamResult).AddRange(data.ParamValues);
                        break;
                    case "TestResult":
                        // Any text other than exactly "Passed" counts as a failure.
                        if (data.TestResult == "Passed")
                        {
                            currRealTimeMsgData.Result = TestResult.Passed;
                        }
                        else
                        {
                            currRealTimeMsgData.Result = TestResult.Failed;
                        }

                        OnTestResult(currRealTimeMsgData);
                        break;
                    case "OnStartLog":
                        HandleStartLog();
                        break;
                    case "OnEndLog":
                        HandleEndLog();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                TraceWriter.WriteLine("\r\n" + DateTime.Now + " OnGenericMessage failed, " + "Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Adapts a flat string call into GenericTestData and forwards it to OnGenericMessage. For
        /// OutputParam it builds one single-element output ParamValue with logging enabled; for
        /// TestResult, an id of "1" means Passed and anything else means Failed.
        /// </summary>
        public override void OnGenericParamMessage(string messageType, string id, string name, string value, string units, string lowerLimit, string upperLimit)
        {
            try
            {
                GenericTestData data = new GenericTestData();

                switch (messageType)
                {
                    case "StartTest":
                        data.TestFullPath = name;
                        data.Time = DateTime.Now;
                        break;
                    case "StartLoop":
                        data.LoopParamName = name;
                        data.LoopParamValue = value;
                        break;
                    case "OutputParam":
                        ParamValue paramVal = new ParamValue();
                        paramVal.ParamName = name;
                        paramVal.Value = new ArrayList();
                        paramVal.EnabledDataLogging = new ArrayList();
                        paramVal.LL = new ArrayList();
                        paramVal.UL = new ArrayList();
                        data.ParamValues = new System.Collections.Generic.List<ParamValue>();

                        int tempInt = 0;
                        double tempDbl = 0;
                        bool tempBool = false;

                        // The type is guessed in the order Int, Double, Boolean, String. For
                        // example, "5" is Int, "5.5" is Double, "true" is Boolean and "abc" is
                        // String. The value itself is stored as the original string either way.
                        if (Int32.TryParse(value, out tempInt))
                        {
                            paramVal.dataType = RALNOZA.QTMInterface.DataType.Int;
                        }
                        else if (Double.TryParse(value, out tempDbl))
                        {
                            paramVal.dataType = RALNOZA.QTMInterface.DataType.Double;
                        }
                        else if (Boolean.TryParse(value, out tempBool))
                        {
                            paramVal.dataType = RALNOZA.QTMInterface.DataType.Boolean;
                        }
                        else
                        {
                            paramVal.dataType = RALNOZA.QTMInterface.DataType.String;
                        }

                        paramVal.Value.Add(value);
                        paramVal.EnabledDataLogging.Add(true);
                        paramVal.LL.Add(Convert.ToString(lowerLimit));
                        paramVal.UL.Add(Convert.ToString(upperLimit));
                        paramVal.Unit = units;
                        paramVal.NumElements = 1;
                        paramVal.IOType = RALNOZA.QTMInterface.IOType.Output;

                        data.ParamValues.Add(paramVal);
                        break;
                    case "TestResult":
                        data.TestResult = ("1" == id) ? "Passed" : "Failed";
                        break;

                    default:
                        break;
                }

                OnGenericMessage(messageType, data);
            }
            catch (Exception ex)
            {
                TraceWriter.WriteLine("\r\n" + DateTime.Now + " OnGenericParamMessage failed, " + "Error: " + ex.Message);
            }
        }
        private string GetCurrentSerialNumber()
        {
            object sn = RALNOZA.QTMInterface.GlobalInformation.GetGlobalVariable("SN");
            if (sn != null && !String.IsNullOrEmpty( sn.ToString() ))
            {
                return sn.ToString();
            }
            else
            {
                return "NA";
            }
        }
        #endregion

        /// <summary>
        /// Enqueues the batch and processes it at once on the caller's thread while holding the
        /// queue's lock, so concurrent callers wait for each other. Any exception is swallowed.
        /// </summary>
        public override void OnMsg(ArrayList mList)
        {
            try
            {
                lock (messageQueue.SyncRoot)
                {
                    Enqueue(mList);
                }
            }
            catch
            {
            }
        }
        private void Enqueue(ArrayList mList)
        {
            messageQueue.Enqueue(mList);
            Dequeue();
        }
        /// <summary>
        /// Takes one batch and passes each MsgData to ProcessMessage in order. It then releases the
        /// mutex and calls itself while batches remain. An item that is not a MsgData ends its
        /// batch through the catch, and the rest of that batch is skipped.
        /// </summary>
        private void Dequeue()
        {
            mutMessageQueue.WaitOne();

            // if there are any items in the queue, process them
            if (messageQueue.Count > 0)
            {
                try
                {
                    ArrayList MsgList = (ArrayList)messageQueue.Dequeue();

                    foreach (MsgData msgData in MsgList)
                    {
                        ProcessMessage(msgData);
                    }
                }
                catch
                {
                }
            }

            // release the mutex
            mutMessageQueue.ReleaseMutex();

            // see if we need to handle another message
            if (messageQueue.Count > 0)
            {
                Dequeue();
            }
        }
        /// <summary>
        /// Routes each message by type, on the thread that called OnMsg. Loop and folder ends save
        /// a snapshot of the table, a test start records its time, and linked tree start and end
        /// set and clear the static TestData.linkedRootName.
        /// </summary>
        public void ProcessMessage(MsgData msgData)
        {
            try
            {
                switch (msgData.msgType)
                {
                    case TestMsgType.OnUnitStart:
                        OnUnitStart(msgData);
                        break;
                    case TestMsgType.OnUnitEnd:
                        OnUnitEnd(msgData);
                        break;
                    case TestMsgType.OnFolderEnd:
                        try
                        {
                            WriteIntermediateData();
                        }
                        catch (Exception exStQtmFormat)
                        {
                            WriteDataMessage("\n\non folder end  " + exStQtmFormat.Message);
                        }
                        break;
                    case TestMsgType.OnLoopEnd:
                        try
                        {
                            WriteIntermediateData();
                        }
                        catch (Exception ex)
                        {
                            WriteDataMessage("\non Loop  end  " + ex.Message);
                        }
                        break;
                    case TestMsgType.OnTestStart:
                        try
                        {
                            testStartTime = msgData.time;
                            TraceWriter.WriteLine("Test Start: " + msgData.TestFullPath);
                        }
                        catch (Exception exStr)
                        {
                            WriteDataMessage("\non test start  " + exStr.Message);
                        }
                        break;
                    
                    case TestMsgType.OnTestResult:
                        OnTestResult(msgData);
                        break;
                    case TestMsgType.OnLinkedTreeStart:
                        if (msgData.TestFullPath.Length > 0)
                        {
                            try
                            {
                                string treeFileName = "";

                                if (msgData.ParamResult != null && msgData.ParamResult is PhoneStart)
                                {
                                    // If no TreeFileName entry is found, treeFileName stays empty
                                    // and Path.GetFileName returns an empty name.
                                    GetTreeFileName(((PhoneStart)(msgData.ParamResult)).configInfo, out treeFileName);
                                }

                                TestData.linkedRootName = System.IO.Path.GetFileName(treeFileName);
                            }
                            catch
                            {
                                TestData.linkedRootName = "";
                            }
                        }
                        break;

                    case TestMsgType.OnLinkedTreeEnd:
                        TestData.linkedRootName = "";
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                WriteDataMessage("\n" + ex.Message);
            }
        }

        /// <summary>
        /// Only raises the flag; no file is written until logging is switched off again.
        /// </summary>
        void HandleStartLog()
        {
            EnableLogging = true;
        }

        /// <summary>
        /// Switching off while logging is on runs the Excel and XML exports immediately, without
        /// waiting for a unit end.
        /// </summary>
        void HandleEndLog()
        {
                   EnableLogging = false;
        }

        /// <summary>
        /// Returns the value of the first entry named TreeFileName. An empty string is returned
        /// when there is no such entry or the list cannot be walked.
        /// </summary>
        public void GetTreeFileName(ArrayList ConfigList, out string treeFileName)
        {
            treeFileName = "";

            try
            {
                foreach (TesterConfigurationInfo info in ConfigList)
                {
                    if (info.Name == "TreeFileName")
                    {
                        treeFileName = info.Value;
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion


        private delegate void WriteIntermediateDataDelegate();
        /// <summary>
        /// Writes the whole of tableGrid to the intermediate binary file through TestData on the UI
        /// thread. Invoke is synchronous, so the caller waits until the write ends. It runs at loop
        /// end, folder end and unit end, and each write covers all rows so far.
        /// </summary>
        private void WriteIntermediateData()
        {
            // Raise to main thread
            if (this.InvokeRequired)
            {
                WriteIntermediateDataDelegate writeIntermediateDataDelegate = new WriteIntermediateDataDelegate(WriteIntermediateData);
                this.Invoke(writeIntermediateDataDelegate);
            }
            else
            {
                TestData.WriteDataToFile(this.tableGrid, ConstantNames.INTERMEDIATE_BIN_FILE);
            }
        }

        private delegate void WriteIntermediateConfigDelegate();
        /// <summary>
        /// Saves testerConfigList to the intermediate config file on the UI thread. OnUnitStart
        /// calls it after the start entries are added, and OnUnitEnd calls it after the end entries
        /// are added.
        /// </summary>
        private void WriteIntermediateConfig()
        {
            // Raise to main thread
            if (this.InvokeRequired)
            {
                WriteIntermediateConfigDelegate writeIntermediateConfigDelegate = new WriteIntermediateConfigDelegate(WriteIntermediateConfig);
                this.Invoke(writeIntermediateConfigDelegate);
            }
            else
            {
                TestData.WriteDataToFile(this.testerConfigList, ConstantNames.INTERMEDIATE_CONFIG_FILE);
            }
        }

        #region Override MenuMessages
        /// <summary>
        /// "New" resets the settings to a fresh SerialConfig before clearing, so the rebuilt table
        /// uses the default linked tree column setting. "Exit" waits on the unit end mutex, saves
        /// the layout and closes Excel. Every call returns true.
        /// </summary>
        public override bool MenuMessages(string MenuMessage)
        {
            switch (MenuMessage)
            {
                case "New":
                    DataLoggingConfig = new SerialConfig();
                    ClearGrid();
                    break;

                case "Open":
                    ClearGrid();
                    break;

                case "Reset All":
                    ClearGrid();
                    break;
                case "Clear Test Results":
                    ClearGrid();
                    break;

                case "Exit":
                    // Taking and releasing the mutex blocks until any OnUnitEnd in progress has
                    // finished.
                    mutex.WaitOne();
                    mutex.ReleaseMutex();
                    WriteGridLayoutFile();

                    try
                    {
                        ExcelManager.CloseExcel();
                    }
                    catch (Exception excelEx)
                    {
                        WriteDataMessage(excelEx.Message);
                    }
                    break;

            }
            return true;
        }
        #endregion

        #region OnConfigInfo

        /// <summary>
        /// Applies the base handling first, then turns the trace writer on or off from the
        /// workspace setting. Any exception is swallowed.
        /// </summary>
        public override void OnConfigInfo(WSpaceConfig wsc)
        {
            try
            {
                base.OnConfigInfo(wsc);
                TraceWriter.Enabled = wsc.TracingEnabled;
            }
            catch
            {
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer components container when disposing is true, then hands off to the
        /// base class.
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

    }
}
