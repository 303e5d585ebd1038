/*
 * Shows a test's input and output parameters in two hierarchical grids, lets the user edit values,
 * limits, units, descriptions, logging, charting and global-variable links, and reports each
 * change through events. Parameters arrive through the Parameters setter, or are rebuilt from a
 * folder tree by ShowAllParameters. AddInputParam and AddOutputParam turn them into DataTables
 * grouped by ParentName, CreateRelations ties those tables together and BindDataSource binds them.
 * InitializeRow tags every grid row with its ParameterCls; BeforeCellUpdate validates edits,
 * UpdateParameter writes them back, records them in modifiedParams and raises OnParameterChanged.
 * The flags loadingParameters, updatingTextValues, arrayEditedWithUI and refreshInputParam gate
 * those handlers while the code writes cells itself, and clones taken at load let the toolbar undo
 * all changes.
 */
namespace RALNOZA.QTMApplication
{
    using RALNOZA.GlobalVariableManager;
    using RALNOZA.QTMApplication.TestConditions;
    using RALNOZA.QTMDotNetKernel;
    using RALNOZA.QTMEmbeddedClient;
    using RALNOZA.QTMInterface;
    using RALNOZA.QTMInterface.Business_Objects;
    using RALNOZA.QTMSecurity;
    using RALNOZA.Utils;
    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinDock;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinTree;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using System.IO;
    using System.Xml.Serialization;
    using System.Data;

    /// <summary>
    /// Hosts the two parameter grids, a hidden property grid and a description panel. ReadOnly,
    /// IsFolder, IsLinkNode and EnableControls together decide which cells may be edited, and that
    /// decision is taken again on every cell activation.
    /// </summary>
    public class TTDParamView : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Each of these names is used as a DataTable column name and as a grid column key.
        /// Handlers also compare Header.Caption against them, so the visible header text must stay
        /// equal to the constant.
        /// </summary>
        public const string PARAMETER_NAME = "Parameter Name";
        public const string LOWER_LIMIT = "LL";
        public const string UPPER_LIMIT = "UL";
        public const string VALUE = "Value";
        public const string DATA_LOGGING = "Data Logging";
        //to support old and new tics
        public const string DATA_LOGGING_ENABLED = "Data Logging Enabled";
        public const string DATA_LOGGING_DISABLED = "Data Logging Disabled";
        public const string LOGGING_CONDITION = "Logging Condition";
        public const string CHARTING_ENABLED = "Charting Enabled";
        public const string CHARTING_DISABLED = "Charting Disabled";
        public const string UNIT = "Unit";
        public const string DESCRIPTION = "Description";
        public const string GV_SET = "GV Set";
        public const string GV_GET = "GV Get";
        public const string GV_LL_GET = "GV LL Get";
        public const string GV_UL_GET = "GV UL Get";
        /// <summary>
        /// PARENT_ID and ROW_ID are integer key columns in every parameter table. CreateRelations
        /// links a child table's PARENT_ID to its parent's ROW_ID, and GridSettings hides both
        /// columns.
        /// </summary>
        public const string PARENT_ID = "Parent ID";
        public const string ROW_ID = "Row ID";
        public const string ALL = "All";
        /// <summary>
        /// Name of the main input table, which holds the parameters that have no ParentName.
        /// CreateRelations looks the table up by this exact string, so it must match the table the
        /// constructor creates.
        /// </summary>
        public const string INPUT_PARAM_TABLE = "Input Parameters11";
        public const string OUTPUT_PARAM_TABLE = "Output Parameters";

        /// <summary>
        /// Raised for each recorded edit and for the global include/exclude and logging-condition
        /// actions. The last argument carries the state of the "Update Changes to All Sub-nodes"
        /// checkbox, so listeners can apply the change to sub-nodes.
        /// </summary>
        public event ParameterChangedDelegate OnParameterChanged;

        /// <summary>
        /// Raised with the new CheckState when a parameter's data logging actually changes,
        /// including element changes made in the array editor.
        /// </summary>
        public event DataLoggingChangedDelegate OnDataLoggingChanged;

        /// <summary>
        /// Raised just before OnParameterChanged in InformTreeViewWithChanges, with the same cause
        /// string. It is the only event here that is checked for subscribers before it is raised.
        /// </summary>
        public event RegistrationChangedDelegate OnRegistrationChanged;

        private Infragistics.Win.UltraWinDock.UltraDockManager ultraDockManager1;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _TTDParamViewUnpinnedTabAreaLeft;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _TTDParamViewUnpinnedTabAreaRight;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _TTDParamViewUnpinnedTabAreaTop;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _TTDParamViewUnpinnedTabAreaBottom;
        private Infragistics.Win.UltraWinDock.AutoHideControl _TTDParamViewAutoHideControl;

        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridOutput;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridInput;
        private System.Windows.Forms.ContextMenu contextMenuOutput;
        private System.Windows.Forms.MenuItem mnuExcludeParameter;
        /// <summary>
        /// Holds the cell under the last right-click or the last clicked cell button. The menu
        /// handlers and the array editor act on this cell's row, so it must be set before they run.
        /// </summary>
        private UltraGridCell myCell;
        private System.Windows.Forms.MenuItem mnuEditArrayValues;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.MenuItem mnuIncludeParameterGlobally;
        private System.Windows.Forms.MenuItem mnuCopy;
        /// <summary>
        /// Holds the column under the last right-click. mnuCopy_Click and ShowContextMenu compare
        /// its ToString text against the column constants.
        /// </summary>
        private object columnName = null;

        /// <summary>
        /// Static and public, so all instances share it. mnuEditArrayValues_Click sets it while
        /// writing the editor's text, so ultraGridInput_BeforeCellUpdate validates an array value
        /// instead of rejecting it with "Use Array Editor".
        /// </summary>
        public static bool arrayEditedWithUI = false;
        /// <summary>
        /// Static guard that is set while code writes display text into a cell, as in ShowDropDown
        /// and mnuEditArrayValues_Click. While it is true, ultraGridInput_AfterCellUpdate skips
        /// UpdateParameter and BeforeCellUpdate skips the array rejection, so the ParameterCls
        /// keeps its stored value.
        /// </summary>
        private static bool updatingTextValues = false;

        private Infragistics.Win.UltraWinDataSource.UltraDataSource dsOutput;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource dsInput;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Main tables for top-level parameters. The constructor creates them once; each load
        /// empties them and adds them to a fresh DataSet instead of creating new tables.
        /// </summary>
        private DataTable paramTableOutput;
        private DataTable paramTableInput;

        /// <summary>
        /// ResetDataSources replaces both data sets with new instances on every load, so code must
        /// read these fields each time and not keep a reference across loads.
        /// </summary>
        private DataSet paramDataSetInput = new DataSet();
        private DataSet paramDataSetOutput = new DataSet();

        /// <summary>
        /// Workspace settings. Only ShowToolTips is read here, and OnConfigInfo replaces the
        /// instance.
        /// </summary>
        private WSpaceConfig wsc = new WSpaceConfig();
        /// <summary>
        /// Maps a parameter name to the distinct change causes recorded for it. UndoAllChanges does
        /// nothing while the map is empty. Assigning Parameters or rebuilding the folder view
        /// clears it.
        /// </summary>
        private Dictionary<string, List<string>> modifiedParams = new Dictionary<string, List<string>>();

        private ParameterCollection parameters = new ParameterCollection();
        /// <summary>
        /// Clone taken whenever the parameter set is assigned or rebuilt. UndoAllChanges copies it
        /// back into parameters.
        /// </summary>
        private ParameterCollection originalParameters = new ParameterCollection();
        /// <summary>
        /// In folder view, a parameter whose name parameters already holds goes into
        /// duplicatedParams with its test path. A clone of it goes into originalDuplicatedParams so
        /// undo can restore it.
        /// </summary>
        private List<DuplicatedParam> originalDuplicatedParams = new List<DuplicatedParam>();
        private List<DuplicatedParam> duplicatedParams = new List<DuplicatedParam>();
        /// <summary>
        /// Maps a parameter name to the distinct values found across the folder's tests. More than
        /// one value highlights the Value cell and shows the values as its tooltip.
        /// </summary>
        private Dictionary<string, List<string>> paramsWithDifferentValues = new Dictionary<string, List<string>>();
        /// <summary>
        /// Maps a parameter name to a paramRelation. The relation's ID becomes that parameter's
        /// ROW_ID and its FolderName is the parameter's ParentName. IDs are handed out in insertion
        /// order, starting at 0.
        /// </summary>
        private Dictionary<string, paramRelation> inputParamRelations = new Dictionary<string, paramRelation>();
        private Dictionary<string, paramRelation> outputParamRelations = new Dictionary<string, paramRelation>();
        /// <summary>
        /// True while LoadParameters rebuilds the grids. The input grid's update handlers ignore
        /// cell writes made during binding while it is set.
        /// </summary>
        private bool loadingParameters = false;
        private bool readOnly = false;
        private bool isFolder = false;
        /// <summary>
        /// Set by EnableControls(false). Every edit path checks it before it checks ReadOnly.
        /// </summary>
        private bool controlsDisabled = false;
        private UltraGridRow inputLastFirstRow;
        private TopColHeaderFilter inputGridFilter;
        private UltraGridRow outputLastFirstRow;

        /// <summary>
        /// Names of parameters that come from active link nodes in folder view. Cells of these
        /// parameters are locked when they are activated.
        /// </summary>
        private List<string> linkParams = new List<string>();

        private System.Windows.Forms.ToolStrip toolStripParamView;
        private System.Windows.Forms.Panel panel1;
        private ToolStripButton UndoAllChanges;
        private ToolStripButton ShowAllParams;
        private System.Windows.Forms.PropertyGrid propertyGrid1;
        private ToolStripButton SwitchView;
        private Panel panelParamDescription;
        private Label labelParamName;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private TextBox textBoxParamDescrip;
        private string testType = "";
        private string testContainerName = "";
        private string realName = "";
        /// <summary>
        /// Decided by the CurrTestPath setter. When it is false, LoadParameters leaves the input
        /// grid and its tables untouched and reloads only the outputs.
        /// </summary>
        private bool refreshInputParam = true;
        private TopColHeaderFilter outputGridFilter;
        private bool isLinkNode = false;
        private UltraTreeNode folderNode = null;
        private CheckBox checkBoxUpdateChangesToAll;
        private string currTestPath = "";
        /// <summary>
        /// Back color for Value cells whose parameter has more than one value across the folder's
        /// tests.
        /// </summary>
        private Color DIFFERENT_VALUES_COLOR = Color.LightSteelBlue;

        /// <summary>
        /// Builds the controls, creates the two main tables once for reuse, clears the sample text
        /// in the description panel and restores the saved grid sizes. Any failure is only traced,
        /// which leaves a partly initialised view.
        /// </summary>
        public TTDParamView()
        {
            try
            {
                this.InitializeComponent();

                this.paramTableInput = this.GetInputTable(INPUT_PARAM_TABLE);
                this.paramTableOutput = this.GetOutputTable(OUTPUT_PARAM_TABLE);

                this.labelParamName.Text = "";
                this.textBoxParamDescrip.Text = "";
                this.RestoreParamViewLayout();
            }
            catch (Exception exc) { TraceMessage.Write(this.ToString(), "TTDParamView " + exc.Message, TraceMessageType.Exception); }

        }

        /// <summary>
        /// Disposes the components container, which holds the data sources, the dock manager and
        /// the tooltip. The base class disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the two grids with their bands, styles and data sources, and wires their events
        /// to the handlers in this class. It nests the controls: toolbar and sub-node checkbox at
        /// the top of panel1, the input grid above the output grid in splitContainer2, and the
        /// description panel below them in splitContainer1. The property grid and the SwitchView
        /// button start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand(OUTPUT_PARAM_TABLE, -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(PARAMETER_NAME);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(LOWER_LIMIT);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(VALUE);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(UPPER_LIMIT);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(DATA_LOGGING);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(LOGGING_CONDITION);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(CHARTING_ENABLED);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(UNIT);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(DESCRIPTION);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(GV_SET);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(GV_GET);
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn17 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(PARAMETER_NAME);
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn18 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(LOWER_LIMIT);
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn19 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(VALUE);
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn20 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(UPPER_LIMIT);
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn21 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(DATA_LOGGING);
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn22 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(CHARTING_ENABLED);
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn23 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(UNIT);
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn24 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(DESCRIPTION);
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn25 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Global Variable");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand gridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Input Parameter", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn uGridColumns1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(PARAMETER_NAME);
            Infragistics.Win.UltraWinGrid.UltraGridColumn uGridColumns2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(VALUE);
            Infragistics.Win.UltraWinGrid.UltraGridColumn uGridColumns3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(DATA_LOGGING);
            Infragistics.Win.UltraWinGrid.UltraGridColumn uGridColumns4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(UNIT);
            Infragistics.Win.UltraWinGrid.UltraGridColumn uGridColumns5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(DESCRIPTION);
            Infragistics.Win.UltraWinGrid.UltraGridColumn uGridColumns6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(GV_SET);
            Infragistics.Win.UltraWinGrid.UltraGridColumn uGridColumns7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(GV_GET);
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn uDataSourceColumns1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(PARAMETER_NAME);
            Infragistics.Win.UltraWinDataSource.UltraDataColumn uDataSourceColumns2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(VALUE);
            Infragistics.Win.UltraWinDataSource.UltraDataColumn uDataSourceColumns3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(DATA_LOGGING);
            Infragistics.Win.UltraWinDataSource.UltraDataColumn uDataSourceColumns4 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(UNIT);
            Infragistics.Win.UltraWinDataSource.UltraDataColumn uDataSourceColumns5 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(DESCRIPTION);
            Infragistics.Win.UltraWinDataSource.UltraDataColumn uDataSourceColumns6 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Global Variable");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TTDParamView));
            this.ultraGridOutput = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.dsOutput = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.ultraGridInput = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.dsInput = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.ultraDockManager1 = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._TTDParamViewUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._TTDParamViewUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._TTDParamViewUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._TTDParamViewUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._TTDParamViewAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this.contextMenuOutput = new System.Windows.Forms.ContextMenu();
            this.mnuCopy = new System.Windows.Forms.MenuItem();
            this.mnuExcludeParameter = new System.Windows.Forms.MenuItem();
            this.mnuIncludeParameterGlobally = new System.Windows.Forms.MenuItem();
            this.mnuEditArrayValues = new System.Windows.Forms.MenuItem();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.checkBoxUpdateChangesToAll = new System.Windows.Forms.CheckBox();
            this.toolStripParamView = new System.Windows.Forms.ToolStrip();
            this.UndoAllChanges = new System.Windows.Forms.ToolStripButton();
            this.ShowAllParams = new System.Windows.Forms.ToolStripButton();
            this.SwitchView = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.panelParamDescription = new System.Windows.Forms.Panel();
            this.textBoxParamDescrip = new System.Windows.Forms.TextBox();
            this.labelParamName = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridOutput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsOutput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDockManager1)).BeginInit();
            this.toolStripParamView.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.panelParamDescription.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraGridOutput
            // 
            this.ultraGridOutput.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.BackColor2 = System.Drawing.Color.FromArgb(233, 242, 199);
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraGridOutput.DisplayLayout.Appearance = appearance1;
            ultraGridColumn1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn1.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Width = 53;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Width = 24;
            ultraGridColumn3.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn3.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn3.Width = 36;
            ultraGridColumn4.Header.VisiblePosition = 3;
            ultraGridColumn4.Width = 39;
            ultraGridColumn5.Header.VisiblePosition = 4;
            ultraGridColumn5.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox;
            ultraGridColumn5.Width = 30;
            ultraGridColumn6.Header.VisiblePosition = 5;
            ultraGridColumn6.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
            ultraGridColumn6.Width = 75;
            ultraGridColumn7.Header.VisiblePosition = 6;
            ultraGridColumn7.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox;
            ultraGridColumn7.Width = 34;
            ultraGridColumn8.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn8.Header.VisiblePosition = 7;
            ultraGridColumn8.Width = 32;
            ultraGridColumn9.Header.VisiblePosition = 8;
            ultraGridColumn9.Width = 57;
            ultraGridColumn10.Header.VisiblePosition = 9;
            ultraGridColumn10.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.EditButton;
            ultraGridColumn10.Width = 60;
            ultraGridColumn11.Header.VisiblePosition = 10;
            ultraGridColumn11.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.EditButton;
            ultraGridColumn11.Width = 60;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7,
            ultraGridColumn8,
            ultraGridColumn9,
            ultraGridColumn10,
            ultraGridColumn11});
            appearance2.TextHAlignAsString = "Center";
            ultraGridBand1.Header.Appearance = appearance2;
            ultraGridBand1.HeaderVisible = true;
            this.ultraGridOutput.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            appearance3.BackColor = System.Drawing.Color.FromArgb(233, 242, 199);
            appearance3.BackColor2 = System.Drawing.Color.FromArgb(170, 184, 131);
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.ForwardDiagonal;
            appearance3.TextHAlignAsString = "Center";
            appearance3.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.ultraGridOutput.DisplayLayout.CaptionAppearance = appearance3;
            this.ultraGridOutput.DisplayLayout.InterBandSpacing = 1;
            this.ultraGridOutput.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ultraGridOutput.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            appearance4.BackColor = System.Drawing.Color.Transparent;
            this.ultraGridOutput.DisplayLayout.Override.CardAreaAppearance = appearance4;
            appearance5.BackColor = System.Drawing.Color.FromArgb(233, 242, 199);
            appearance5.BackColor2 = System.Drawing.Color.FromArgb(170, 184, 131);
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.ForwardDiagonal;
            appearance5.ForeColor = System.Drawing.Color.Black;
            appearance5.TextHAlignAsString = "Center";
            appearance5.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.ultraGridOutput.DisplayLayout.Override.HeaderAppearance = appearance5;
            appearance6.BorderColor = System.Drawing.Color.FromArgb(170, 184, 131);
            this.ultraGridOutput.DisplayLayout.Override.RowAppearance = appearance6;
            appearance7.BackColor = System.Drawing.Color.FromArgb(233, 242, 199);
            appearance7.BackColor2 = System.Drawing.Color.FromArgb(170, 184, 131);
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.ForwardDiagonal;
            this.ultraGridOutput.DisplayLayout.Override.RowSelectorAppearance = appearance7;
            this.ultraGridOutput.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.ultraGridOutput.DisplayLayout.Override.RowSelectorWidth = 12;
            this.ultraGridOutput.DisplayLayout.Override.RowSpacingBefore = 2;
            appearance8.BackColor = System.Drawing.Color.FromArgb(170, 184, 131);
            appearance8.BackColor2 = System.Drawing.Color.FromArgb(233, 242, 199);
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.ForwardDiagonal;
            appearance8.ForeColor = System.Drawing.Color.Black;
            this.ultraGridOutput.DisplayLayout.Override.SelectedRowAppearance = appearance8;
            this.ultraGridOutput.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGridOutput.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGridOutput.DisplayLayout.RowConnectorColor = System.Drawing.Color.FromArgb(170, 184, 131);
            this.ultraGridOutput.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.Dotted;
            this.ultraGridOutput.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGridOutput.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridOutput.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraGridOutput.Location = new System.Drawing.Point(0, 0);
            this.ultraGridOutput.Name = "ultraGridOutput";
            this.ultraGridOutput.Size = new System.Drawing.Size(632, 157);
            this.ultraGridOutput.TabIndex = 1;
            this.ultraGridOutput.Text = "Output Parameters";
            this.ultraGridOutput.UpdateMode = Infragistics.Win.UltraWinGrid.UpdateMode.OnCellChange;
            this.ultraGridOutput.AfterCellActivate += new System.EventHandler(this.ultraGridOutput_AfterCellActivate);
            this.ultraGridOutput.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGridOutput_AfterCellUpdate);
            this.ultraGridOutput.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.ultraGridOutput_InitializeRow);
            this.ultraGridOutput.AfterRowExpanded += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.ultraGridOutput_AfterRowExpanded);
            this.ultraGridOutput.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGridOutput_CellChange);
            this.ultraGridOutput.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGridOutput_ClickCellButton);
            this.ultraGridOutput.BeforeCellActivate += new Infragistics.Win.UltraWinGrid.CancelableCellEventHandler(this.ultraGridOutput_BeforeCellActivate);
            this.ultraGridOutput.BeforeCellUpdate += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.ultraGridOutput_BeforeCellUpdate);
            this.ultraGridOutput.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.ultraGridOutput_MouseEnterElement);
            this.ultraGridOutput.MouseLeaveElement += new Infragistics.Win.UIElementEventHandler(this.ultraGridOutput_MouseLeaveElement);
            this.ultraGridOutput.GotFocus += new System.EventHandler(this.ultraGridOutput_GotFocus);
            this.ultraGridOutput.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ultraGridOutput_KeyUp);
            this.ultraGridOutput.Leave += new System.EventHandler(this.ultraGridOutput_Leave);
            this.ultraGridOutput.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ultraGridOutput_MouseDown);
            this.ultraGridOutput.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ultraGridOutput_MouseUp);
            // 
            // dsOutput
            // 
            this.dsOutput.Band.Columns.AddRange(new object[] {
            ultraDataColumn17,
            ultraDataColumn18,
            ultraDataColumn19,
            ultraDataColumn20,
            ultraDataColumn21,
            ultraDataColumn22,
            ultraDataColumn23,
            ultraDataColumn24,
            ultraDataColumn25});
            this.dsOutput.Band.Key = "Output Parameters";
            // 
            // ultraGridInput
            // 
            this.ultraGridInput.AllowDrop = true;
            this.ultraGridInput.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance9.BackColor = System.Drawing.Color.White;
            appearance9.BackColor2 = System.Drawing.Color.FromArgb(233, 242, 199);
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance9.TextHAlignAsString = "Left";
            this.ultraGridInput.DisplayLayout.Appearance = appearance9;
            uGridColumns1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            uGridColumns1.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            uGridColumns1.Header.VisiblePosition = 0;
            uGridColumns1.Width = 111;
            uGridColumns2.AutoSizeEdit = Infragistics.Win.DefaultableBoolean.True;
            uGridColumns2.CellMultiLine = Infragistics.Win.DefaultableBoolean.True;
            uGridColumns2.Header.VisiblePosition = 2;
            uGridColumns2.Width = 90;
            uGridColumns3.Header.VisiblePosition = 3;
            uGridColumns3.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox;
            uGridColumns3.Width = 96;
            uGridColumns4.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            uGridColumns4.Header.VisiblePosition = 4;
            uGridColumns4.Width = 47;
            uGridColumns5.AutoSizeEdit = Infragistics.Win.DefaultableBoolean.True;
            uGridColumns5.CellMultiLine = Infragistics.Win.DefaultableBoolean.True;
            uGridColumns5.Header.VisiblePosition = 1;
            uGridColumns5.Width = 94;
            uGridColumns6.Header.VisiblePosition = 5;
            uGridColumns6.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.EditButton;
            uGridColumns6.Width = 90;
            uGridColumns7.Header.VisiblePosition = 6;
            uGridColumns7.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.EditButton;
            uGridColumns7.Width = 90;
            gridBand1.Columns.AddRange(new object[] {
            uGridColumns1,
            uGridColumns2,
            uGridColumns3,
            uGridColumns4,
            uGridColumns5,
            uGridColumns6,
            uGridColumns7});
            gridBand1.Header.Caption = "Input Parameters";
            gridBand1.HeaderVisible = true;
            this.ultraGridInput.DisplayLayout.BandsSerializer.Add(gridBand1);
            appearance10.BackColor = System.Drawing.Color.FromArgb(233, 242, 199);
            appearance10.BackColor2 = System.Drawing.Color.FromArgb(170, 184, 131);
            appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.ForwardDiagonal;
            appearance10.TextHAlignAsString = "Center";
            appearance10.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.ultraGridInput.DisplayLayout.CaptionAppearance = appearance10;
            this.ultraGridInput.DisplayLayout.InterBandSpacing = 1;
            this.ultraGridInput.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ultraGridInput.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            appearance11.BackColor = System.Drawing.Color.Transparent;
            this.ultraGridInput.DisplayLayout.Override.CardAreaAppearance = appearance11;
            appearance12.BackColor = System.Drawing.Color.FromArgb(233, 242, 199);
            appearance12.BackColor2 = System.Drawing.Color.FromArgb(170, 184, 131);
            appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.ForwardDiagonal;
            appearance12.ForeColor = System.Drawing.Color.Black;
            appearance12.TextHAlignAsString = "Center";
            appearance12.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.ultraGridInput.DisplayLayout.Override.HeaderAppearance = appearance12;
            appearance13.BorderColor = System.Drawing.Color.FromArgb(170, 184, 131);
            this.ultraGridInput.DisplayLayout.Override.RowAppearance = appearance13;
            appearance14.BackColor = System.Drawing.Color.FromArgb(233, 242, 199);
            appearance14.BackColor2 = System.Drawing.Color.FromArgb(170, 184, 131);
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.ForwardDiagonal;
            this.ultraGridInput.DisplayLayout.Override.RowSelectorAppearance = appearance14;
            this.ultraGridInput.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.ultraGridInput.DisplayLayout.Override.RowSelectorWidth = 12;
            this.ultraGridInput.DisplayLayout.Override.RowSpacingBefore = 2;
            appearance15.BackColor = System.Drawing.Color.FromArgb(170, 184, 131);
            appearance15.BackColor2 = System.Drawing.Color.FromArgb(233, 242, 199);
            appearance15.BackGradientStyle = Infragistics.Win.GradientStyle.ForwardDiagonal;
            appearance15.ForeColor = System.Drawing.Color.Black;
            this.ultraGridInput.DisplayLayout.Override.SelectedRowAppearance = appearance15;
            this.ultraGridInput.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGridInput.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGridInput.DisplayLayout.RowConnectorColor = System.Drawing.Color.FromArgb(170, 184, 131);
            this.ultraGridInput.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.Dotted;
            this.ultraGridInput.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGridInput.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridInput.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraGridInput.Location = new System.Drawing.Point(0, 0);
            this.ultraGridInput.Name = "ultraGridInput";
            this.ultraGridInput.Size = new System.Drawing.Size(632, 168);
            this.ultraGridInput.TabIndex = 2;
            this.ultraGridInput.Text = "Input Parameters";
            this.ultraGridInput.UpdateMode = Infragistics.Win.UltraWinGrid.UpdateMode.OnCellChange;
            this.ultraGridInput.AfterCellActivate += new System.EventHandler(this.ultraGridInput_AfterCellActivate);
            this.ultraGridInput.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGridInput_AfterCellUpdate);
            this.ultraGridInput.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.ultraGridInput_InitializeRow);
            this.ultraGridInput.AfterRowExpanded += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.ultraGridInput_AfterRowExpanded);
            this.ultraGridInput.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGridInput_CellChange);
            this.ultraGridInput.CellListSelect += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGridInput_CellListSelect);
            this.ultraGridInput.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGridInput_ClickCellButton);
            this.ultraGridInput.BeforeAutoSizeEdit += new Infragistics.Win.UltraWinGrid.CancelableAutoSizeEditEventHandler(this.ultraGridInput_BeforeAutoSizeEdit);
            this.ultraGridInput.BeforeCellActivate += new Infragistics.Win.UltraWinGrid.CancelableCellEventHandler(this.ultraGridInput_BeforeCellActivate);
            this.ultraGridInput.BeforeCellUpdate += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.ultraGridInput_BeforeCellUpdate);
            this.ultraGridInput.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.ultraGridInput_MouseEnterElement);
            this.ultraGridInput.MouseLeaveElement += new Infragistics.Win.UIElementEventHandler(this.ultraGridInput_MouseLeaveElement);
            this.ultraGridInput.DragDrop += new System.Windows.Forms.DragEventHandler(this.ultraGridInput_DragDrop);
            this.ultraGridInput.DragOver += new System.Windows.Forms.DragEventHandler(this.ultraGridInput_DragOver);
            this.ultraGridInput.GotFocus += new System.EventHandler(this.ultraGridInput_GotFocus);
            this.ultraGridInput.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ultraGridInput_KeyUp);
            this.ultraGridInput.Leave += new System.EventHandler(this.ultraGridInput_Leave);
            this.ultraGridInput.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ultraGridInput_MouseDown);
            this.ultraGridInput.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ultraGridInput_MouseUp);
            // 
            // dsInput
            // 
            this.dsInput.Band.Columns.AddRange(new object[] {
            uDataSourceColumns1,
            uDataSourceColumns2,
            uDataSourceColumns3,
            uDataSourceColumns4,
            uDataSourceColumns5,
            uDataSourceColumns6});
            this.dsInput.Band.Key = "Input Parameter";
            // 
            // ultraDockManager1
            // 
            this.ultraDockManager1.HostControl = this;
            this.ultraDockManager1.ShowCloseButton = false;
            this.ultraDockManager1.ShowDisabledButtons = false;
            this.ultraDockManager1.ShowMenuButton = Infragistics.Win.DefaultableBoolean.False;
            this.ultraDockManager1.WindowStyle = Infragistics.Win.UltraWinDock.WindowStyle.Office2003;
            // 
            // _TTDParamViewUnpinnedTabAreaLeft
            // 
            this._TTDParamViewUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this._TTDParamViewUnpinnedTabAreaLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._TTDParamViewUnpinnedTabAreaLeft.Location = new System.Drawing.Point(0, 0);
            this._TTDParamViewUnpinnedTabAreaLeft.Name = "_TTDParamViewUnpinnedTabAreaLeft";
            this._TTDParamViewUnpinnedTabAreaLeft.Owner = this.ultraDockManager1;
            this._TTDParamViewUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 446);
            this._TTDParamViewUnpinnedTabAreaLeft.TabIndex = 3;
            // 
            // _TTDParamViewUnpinnedTabAreaRight
            // 
            this._TTDParamViewUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
            this._TTDParamViewUnpinnedTabAreaRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._TTDParamViewUnpinnedTabAreaRight.Location = new System.Drawing.Point(632, 0);
            this._TTDParamViewUnpinnedTabAreaRight.Name = "_TTDParamViewUnpinnedTabAreaRight";
            this._TTDParamViewUnpinnedTabAreaRight.Owner = this.ultraDockManager1;
            this._TTDParamViewUnpinnedTabAreaRight.Size = new System.Drawing.Size(0, 446);
            this._TTDParamViewUnpinnedTabAreaRight.TabIndex = 4;
            // 
            // _TTDParamViewUnpinnedTabAreaTop
            // 
            this._TTDParamViewUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
            this._TTDParamViewUnpinnedTabAreaTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._TTDParamViewUnpinnedTabAreaTop.Location = new System.Drawing.Point(0, 0);
            this._TTDParamViewUnpinnedTabAreaTop.Name = "_TTDParamViewUnpinnedTabAreaTop";
            this._TTDParamViewUnpinnedTabAreaTop.Owner = this.ultraDockManager1;
            this._TTDParamViewUnpinnedTabAreaTop.Size = new System.Drawing.Size(632, 0);
            this._TTDParamViewUnpinnedTabAreaTop.TabIndex = 5;
            // 
            // _TTDParamViewUnpinnedTabAreaBottom
            // 
            this._TTDParamViewUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._TTDParamViewUnpinnedTabAreaBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._TTDParamViewUnpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 446);
            this._TTDParamViewUnpinnedTabAreaBottom.Name = "_TTDParamViewUnpinnedTabAreaBottom";
            this._TTDParamViewUnpinnedTabAreaBottom.Owner = this.ultraDockManager1;
            this._TTDParamViewUnpinnedTabAreaBottom.Size = new System.Drawing.Size(632, 0);
            this._TTDParamViewUnpinnedTabAreaBottom.TabIndex = 6;
            // 
            // _TTDParamViewAutoHideControl
            // 
            this._TTDParamViewAutoHideControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._TTDParamViewAutoHideControl.Location = new System.Drawing.Point(0, 136);
            this._TTDParamViewAutoHideControl.Name = "_TTDParamViewAutoHideControl";
            this._TTDParamViewAutoHideControl.Owner = this.ultraDockManager1;
            this._TTDParamViewAutoHideControl.Size = new System.Drawing.Size(624, 171);
            this._TTDParamViewAutoHideControl.TabIndex = 7;
            // 
            // contextMenuOutput
            // 
            this.contextMenuOutput.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuCopy,
            this.mnuExcludeParameter,
            this.mnuIncludeParameterGlobally,
            this.mnuEditArrayValues});
            // 
            // mnuCopy
            // 
            this.mnuCopy.Index = 0;
            this.mnuCopy.Text = "Copy Text";
            this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
            // 
            // mnuExcludeParameter
            // 
            this.mnuExcludeParameter.Index = 1;
            this.mnuExcludeParameter.Text = "Exclude Parameter Logging (Global)";
            this.mnuExcludeParameter.Click += new System.EventHandler(this.mnuExcludeParameter_Click);
            // 
            // mnuIncludeParameterGlobally
            // 
            this.mnuIncludeParameterGlobally.Index = 2;
            this.mnuIncludeParameterGlobally.Text = "Include Parameter Logging (Global)";
            this.mnuIncludeParameterGlobally.Click += new System.EventHandler(this.mnuIncludeParameterGlobally_Click);
            // 
            // mnuEditArrayValues
            // 
            this.mnuEditArrayValues.Index = 3;
            this.mnuEditArrayValues.Text = "Edit Array Values";
            this.mnuEditArrayValues.Click += new System.EventHandler(this.mnuEditArrayValues_Click);
            // 
            // checkBoxUpdateChangesToAll
            // 
            this.checkBoxUpdateChangesToAll.AutoSize = true;
            this.checkBoxUpdateChangesToAll.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxUpdateChangesToAll.BackgroundImage")));
            this.checkBoxUpdateChangesToAll.Location = new System.Drawing.Point(247, 3);
            this.checkBoxUpdateChangesToAll.Name = "checkBoxUpdateChangesToAll";
            this.checkBoxUpdateChangesToAll.Size = new System.Drawing.Size(186, 17);
            this.checkBoxUpdateChangesToAll.TabIndex = 13;
            this.checkBoxUpdateChangesToAll.Text = "Update Changes to All Sub-nodes";
            this.checkBoxUpdateChangesToAll.UseVisualStyleBackColor = true;
            // 
            // toolStripParamView
            // 
            this.toolStripParamView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UndoAllChanges,
            this.ShowAllParams,
            this.SwitchView});
            this.toolStripParamView.Location = new System.Drawing.Point(0, 0);
            this.toolStripParamView.Name = "toolStripParamView";
            this.toolStripParamView.Size = new System.Drawing.Size(632, 25);
            this.toolStripParamView.TabIndex = 14;
            this.toolStripParamView.Text = "toolStrip1";
            this.toolStripParamView.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripParamView_ItemClicked);
            // 
            // UndoAllChanges
            // 
            this.UndoAllChanges.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.UndoAllChanges.Image = ((System.Drawing.Image)(resources.GetObject("UndoAllChanges.Image")));
            this.UndoAllChanges.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.UndoAllChanges.Name = "UndoAllChanges";
            this.UndoAllChanges.Size = new System.Drawing.Size(23, 22);
            this.UndoAllChanges.Text = "toolStripButton1";
            this.UndoAllChanges.ToolTipText = "Undo All Changes";
            // 
            // ShowAllParams
            // 
            this.ShowAllParams.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ShowAllParams.Image = ((System.Drawing.Image)(resources.GetObject("ShowAllParams.Image")));
            this.ShowAllParams.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ShowAllParams.Name = "ShowAllParams";
            this.ShowAllParams.Size = new System.Drawing.Size(23, 22);
            this.ShowAllParams.Text = "toolStripButton2";
            this.ShowAllParams.ToolTipText = "Show Unique parameters for all  tests.";
            // 
            // SwitchView
            // 
            this.SwitchView.Enabled = false;
            this.SwitchView.Image = ((System.Drawing.Image)(resources.GetObject("SwitchView.Image")));
            this.SwitchView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SwitchView.Name = "SwitchView";
            this.SwitchView.Size = new System.Drawing.Size(90, 22);
            this.SwitchView.Text = "Switch View";
            this.SwitchView.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.propertyGrid1);
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Controls.Add(this.checkBoxUpdateChangesToAll);
            this.panel1.Controls.Add(this.toolStripParamView);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(632, 446);
            this.panel1.TabIndex = 15;
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Right;
            this.propertyGrid1.Location = new System.Drawing.Point(350, 25);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.Size = new System.Drawing.Size(282, 421);
            this.propertyGrid1.TabIndex = 15;
            this.propertyGrid1.Visible = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panelParamDescription);
            this.splitContainer1.Size = new System.Drawing.Size(632, 421);
            this.splitContainer1.SplitterDistance = 329;
            this.splitContainer1.TabIndex = 17;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.BackColor = System.Drawing.Color.FromArgb(233, 242, 199);
            this.splitContainer2.Panel1.Controls.Add(this.ultraGridInput);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.BackColor = System.Drawing.Color.FromArgb(233, 242, 199);
            this.splitContainer2.Panel2.Controls.Add(this.ultraGridOutput);
            this.splitContainer2.Size = new System.Drawing.Size(632, 329);
            this.splitContainer2.SplitterDistance = 168;
            this.splitContainer2.TabIndex = 2;
            // 
            // panelParamDescription
            // 
            this.panelParamDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelParamDescription.Controls.Add(this.textBoxParamDescrip);
            this.panelParamDescription.Controls.Add(this.labelParamName);
            this.panelParamDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelParamDescription.Location = new System.Drawing.Point(0, 0);
            this.panelParamDescription.Name = "panelParamDescription";
            this.panelParamDescription.Size = new System.Drawing.Size(632, 88);
            this.panelParamDescription.TabIndex = 16;
            // 
            // textBoxParamDescrip
            // 
            this.textBoxParamDescrip.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxParamDescrip.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxParamDescrip.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxParamDescrip.Location = new System.Drawing.Point(0, 20);
            this.textBoxParamDescrip.Multiline = true;
            this.textBoxParamDescrip.Name = "textBoxParamDescrip";
            this.textBoxParamDescrip.Size = new System.Drawing.Size(630, 66);
            this.textBoxParamDescrip.TabIndex = 2;
            this.textBoxParamDescrip.Text = "multi\r\nline\r\nparam\r\ndescription";
            // 
            // labelParamName
            // 
            this.labelParamName.AutoSize = true;
            this.labelParamName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelParamName.Location = new System.Drawing.Point(4, 4);
            this.labelParamName.Name = "labelParamName";
            this.labelParamName.Size = new System.Drawing.Size(96, 13);
            this.labelParamName.TabIndex = 0;
            this.labelParamName.Text = "ParameterName";
            // 
            // TTDParamView
            // 
            this.Controls.Add(this._TTDParamViewAutoHideControl);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this._TTDParamViewUnpinnedTabAreaTop);
            this.Controls.Add(this._TTDParamViewUnpinnedTabAreaBottom);
            this.Controls.Add(this._TTDParamViewUnpinnedTabAreaLeft);
            this.Controls.Add(this._TTDParamViewUnpinnedTabAreaRight);
            this.Name = "TTDParamView";
            this.Size = new System.Drawing.Size(632, 446);
            this.Leave += new System.EventHandler(this.TTDParamView_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridOutput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsOutput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDockManager1)).EndInit();
            this.toolStripParamView.ResumeLayout(false);
            this.toolStripParamView.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.panelParamDescription.ResumeLayout(false);
            this.panelParamDescription.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The stored flag is only one input. A locked group or an approved test case forces true
        /// whatever was set, so setting false does not guarantee that cells can be edited.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                if (QSecurity.LockedQGroup) return true;

                if (IsApprovedTestCase()) return true;
                return readOnly;
            }
            set
            {
                try
                {
                    readOnly = value;
                }
                catch (Exception exc)
                {
                    TraceMessage.Write(this.ToString(),
                        "ReadOnly " + exc.Message, TraceMessageType.Exception);
                }
            }
        }

        /// <summary>
        /// Returns false in design mode, where there is no test to check. A folder counts as
        /// approved when its tree node carries an approved TestCaseTest; a single test counts as
        /// approved when Test.TestCase is approved. Every other case returns false.
        /// </summary>
        private bool IsApprovedTestCase()
        {
            if (DesignMode) return false;
            if (IsFolder && folderNode != null && folderNode.Tag != null &&
                folderNode.Tag is TestCaseTest && (folderNode.Tag as TestCaseTest).TestCaseProperties.Status == ApprovalStates.APPROVED)
                return true;
            if (!IsFolder)
            {
                // Outside folder view, Test must be assigned, because its TestCase is read here.
                TestCaseTest ct = Test.TestCase;
                if (ct != null && ct.TestCaseProperties.Status == ApprovalStates.APPROVED) return true;
            }
            return false;
        }

        /// <summary>
        /// Lets single parameters stay editable in a read-only view. The row tag must be a
        /// ParameterCls, and a null cell counts as not editable.
        /// </summary>
        private bool IsEditableParameter(UltraGridCell cell)
        {
            if (cell != null)
            {
                ParameterCls param = (ParameterCls)cell.Row.Tag;
                return param.IsEditableInTestPlan;
            }
            return false;
        }

        /// <summary>
        /// Sets CellActivation on the columns of the whole band, not only on the given cell, so
        /// ultraGridInput_BeforeCellActivate runs it again for every activation. The cell only
        /// decides the IsEditableInTestPlan exception to ReadOnly. A link parameter or disabled
        /// controls always lock the band.
        /// </summary>
        private void SetInputEditMode(int band, bool isLinkParam, UltraGridCell cell)
        {
            if (controlsDisabled || isLinkParam || (ReadOnly && !IsEditableParameter(cell)))
            {
                ultraGridInput.DisplayLayout.Bands[band].Columns[VALUE].CellActivation = Activation.NoEdit;
                ultraGridInput.DisplayLayout.Bands[band].Columns[DATA_LOGGING].CellActivation = Activation.NoEdit;
                ultraGridInput.DisplayLayout.Bands[band].Columns[DESCRIPTION].CellActivation = Activation.NoEdit;
                ultraGridInput.DisplayLayout.Bands[band].Columns[UNIT].CellActivation = Activation.NoEdit;
                ultraGridInput.DisplayLayout.Bands[band].Columns[GV_SET].CellActivation = Activation.NoEdit;
                ultraGridInput.DisplayLayout.Bands[band].Columns[GV_GET].CellActivation = Activation.NoEdit;
            }
            else
            {
                ultraGridInput.DisplayLayout.Bands[band].Columns[VALUE].CellActivation = Activation.AllowEdit;
                ultraGridInput.DisplayLayout.Bands[band].Columns[DATA_LOGGING].CellActivation = Activation.AllowEdit;
                ultraGridInput.DisplayLayout.Bands[band].Columns[DESCRIPTION].CellActivation = Activation.AllowEdit;
                ultraGridInput.DisplayLayout.Bands[band].Columns[UNIT].CellActivation = Activation.AllowEdit;
                ultraGridInput.DisplayLayout.Bands[band].Columns[GV_SET].CellActivation = Activation.AllowEdit;
                ultraGridInput.DisplayLayout.Bands[band].Columns[GV_GET].CellActivation = Activation.AllowEdit;
            }
        }
        /// <summary>
        /// Applies the same rule as SetInputEditMode to the output band, covering the limits,
        /// charting and the limit global-variable columns. The Value column is not touched here; it
        /// stays NoEdit as set in InitializeRow.
        /// </summary>
        private void SetOutputEditMode(int band, bool isLinkParam, UltraGridCell cell)
        {
            if (controlsDisabled || isLinkParam || (ReadOnly && !IsEditableParameter(cell)))
            {
                ultraGridOutput.DisplayLayout.Bands[band].Columns[LOWER_LIMIT].CellActivation = Activation.NoEdit;
                ultraGridOutput.DisplayLayout.Bands[band].Columns[UPPER_LIMIT].CellActivation = Activation.NoEdit;
                ultraGridOutput.DisplayLayout.Bands[band].Columns[UNIT].CellActivation = Activation.NoEdit;
                ultraGridOutput.DisplayLayout.Bands[band].Columns[DATA_LOGGING].CellActivation = Activation.NoEdit;
                ultraGridOutput.DisplayLayout.Bands[band].Columns[CHARTING_ENABLED].CellActivation = Activation.NoEdit;
                ultraGridOutput.DisplayLayout.Bands[band].Columns[DESCRIPTION].CellActivation = Activation.NoEdit;
                ultraGridOutput.DisplayLayout.Bands[band].Columns[GV_SET].CellActivation = Activation.NoEdit;
                ultraGridOutput.DisplayLayout.Bands[band].Columns[GV_GET].CellActivation = Activation.NoEdit;
                ultraGridOutput.DisplayLayout.Bands[band].Columns[GV_LL_GET].CellActivation = Activation.NoEdit;
                ultraGridOutput.DisplayLayout.Bands[band].Columns[GV_UL_GET].CellActivation = Activation.NoEdit;
            }
            else
            {
                ultraGridOutput.DisplayLayout.Bands[band].Columns[LOWER_LIMIT].CellActivation = Activation.AllowEdit;
                ultraGridOutput.DisplayLayout.Bands[band].Columns[UPPER_LIMIT].CellActivation = Activation.AllowEdit;
                ultraGridOutput.DisplayLayout.Bands[band].Columns[UNIT].CellActivation = Activation.AllowEdit;
                ultraGridOutput.DisplayLayout.Bands[band].Columns[DATA_LOGGING].CellActivation = Activation.AllowEdit;
                ultraGridOutput.DisplayLayout.Bands[band].Columns[CHARTING_ENABLED].CellActivation = Activation.AllowEdit;
                ultraGridOutput.DisplayLayout.Bands[band].Columns[DESCRIPTION].CellActivation = Activation.AllowEdit;
                ultraGridOutput.DisplayLayout.Bands[band].Columns[GV_SET].CellActivation = Activation.AllowEdit;
                ultraGridOutput.DisplayLayout.Bands[band].Columns[GV_GET].CellActivation = Activation.AllowEdit;
                ultraGridOutput.DisplayLayout.Bands[band].Columns[GV_LL_GET].CellActivation = Activation.AllowEdit;
                ultraGridOutput.DisplayLayout.Bands[band].Columns[GV_UL_GET].CellActivation = Activation.AllowEdit;
            }
        }

        /// <summary>
        /// Folder mode hides both grids and shows the ShowAllParams button and the sub-node
        /// checkbox. The grids reappear only when ShowAllParameters runs. Folder mode also stops
        /// the Parameters setter from loading, so set this property before Parameters.
        /// </summary>
        public bool IsFolder
        {
            get
            {
                return isFolder;
            }
            set
            {
                if (value)
                {
                    toolStripParamView.Items["ShowAllParams"].Visible = true;
                    ultraGridInput.Visible = false;
                    ultraGridOutput.Visible = false;
                    checkBoxUpdateChangesToAll.Visible = true;
                }
                else
                {
                    toolStripParamView.Items["ShowAllParams"].Visible = false;
                    ultraGridInput.Visible = true;
                    ultraGridOutput.Visible = true;
                    checkBoxUpdateChangesToAll.Visible = false;
                }
                isFolder = value;
            }
        }

        /// <summary>
        /// Read by IsDotNetTest and passed on to the array editor.
        /// </summary>
        public string TestType
        {
            get
            {
                return testType;
            }
            set
            {
                testType = value;
            }
        }

        public string TestContainerName
        {
            get
            {
                return testContainerName;
            }
            set
            {
                testContainerName = value;
            }
        }

        /// <summary>
        /// Passed together with TestContainerName to ParameterCls.GetIsArray in every array check.
        /// </summary>
        public string RealName
        {
            get
            {
                return realName;
            }
            set
            {
                realName = value;
            }
        }

        /// <summary>
        /// For link nodes, disables undo and the sub-node checkbox. LoadParameters also turns
        /// ReadOnly on for them.
        /// </summary>
        public bool IsLinkNode
        {
            get
            {
                return isLinkNode;
            }
            set
            {
                if (value)
                {
                    checkBoxUpdateChangesToAll.Enabled = false;
                    toolStripParamView.Items["UndoAllChanges"].Enabled = false;
                }
                else
                {
                    checkBoxUpdateChangesToAll.Enabled = true;
                    toolStripParamView.Items["UndoAllChanges"].Enabled = true;
                }
                isLinkNode = value;
            }
        }

        /// <summary>
        /// Outside folder view, the ReadOnly getter checks this test's approval state.
        /// </summary>
        public BaseTest Test { get; set; }

        /// <summary>
        /// A node tagged with a TestCaseTest rebuilds the folder view at once. Other nodes are only
        /// stored until the ShowAllParams button is clicked.
        /// </summary>
        public UltraTreeNode FolderNode
        {
            set
            {
                folderNode = value;
                if (value != null && value.Tag is TestCaseTest)
                {
                    ShowAllParameters();
                }
            }
        }

        /// <summary>
        /// Set this before Parameters, because LoadParameters reads the flag computed here.
        /// Example: selecting the same path twice makes the second load refresh only the output
        /// grid.
        /// </summary>
        public string CurrTestPath
        {
            set
            {
                //Do not always refresh input parameters. 
                //For the same test, refresh input parameters only once.
                if (value == currTestPath)
                {
                    refreshInputParam = false;
                }
                else
                {
                    refreshInputParam = true;
                }

                currTestPath = value;
            }
        }

        /// <summary>
        /// A Value button opens the data-table editor or the array editor. The four global-variable
        /// columns open the variable picker and write its selection into the cell. The
        /// logging-condition button opens the precondition dialog. UpdateData at the end commits
        /// whatever the dialogs wrote.
        /// </summary>
        private void ultraGridOutput_ClickCellButton(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            try
            {
                if (controlsDisabled || (ReadOnly && !IsEditableParameter(e.Cell))) return;

                if (e.Cell.Column.Header.Caption == TTDParamView.VALUE)
                {
                    ParameterCls pc = (ParameterCls)e.Cell.Row.Tag;
                    if (pc.IsParamDataTable())
                    {
                        TTDDataTableParamEdit dialog = new TTDDataTableParamEdit();
                        dialog.ParamDataTable = pc.DataTableValue;
                        dialog.ShowDialog();
                        pc.DataTableValue = dialog.ParamDataTable;
                    }
                    else if (pc.NoOfElements > 1 || ParameterCls.GetIsArray(pc, IsDotNetTest(), realName, this.testContainerName))
                    {
                        myCell = e.Cell;
                        // Reuses the context-menu handler, which acts on myCell, so myCell is set
                        // first.
                        this.mnuEditArrayValues_Click(sender, e);
                    }
                }

                if (e.Cell.Column.Header.Caption == TTDParamView.GV_SET ||
                    e.Cell.Column.Header.Caption == TTDParamView.GV_GET ||
                    e.Cell.Column.Header.Caption == TTDParamView.GV_LL_GET ||
                    e.Cell.Column.Header.Caption == TTDParamView.GV_UL_GET)
                {
                    QTMGlobalVariablesDialog GlobalVariablesDialog = new QTMGlobalVariablesDialog();
                    try
                    {
                        ParameterCls param = (ParameterCls)e.Cell.Row.Tag;
                        GlobalVariablesDialog.AssociatedObjectName = param.Name;
                    }
                    catch { }

                    GlobalVariablesDialog.CurrentSelection = e.Cell.Value.ToString();
                    if (GlobalVariablesDialog.ShowDialog() == DialogResult.OK)
                    {
                        e.Cell.Value = GlobalVariablesDialog.CurrentSelection;
                    }
                }
                else if (e.Cell.Column.Header.Caption == TTDParamView.LOGGING_CONDITION)
                {
                    // A logging condition can be edited only while logging is not fully unchecked;
                    // a mixed (Indeterminate) array state still allows it.
                    if (((ParameterCls)e.Cell.Row.Tag).chkEnableDataLogging != CheckState.Unchecked)
                    {
                        ParameterCls pc = (ParameterCls)e.Cell.Row.Tag;
                        PreConditionDialog dlg = new PreConditionDialog();
                        dlg.DialogType = PreConditionDialog.PreConditionDialogType.LoggingCondition;
                        if (pc.DataLoggingCondition != null) dlg.PreConditionMgr = pc.DataLoggingCondition;
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            // GetParameter finds the parameter by name in the current set. The
                            // condition is stored there before listeners are told about the
                            // change.
                            ParameterCls realPC = GetParameter(pc.Name);
                            realPC.DataLoggingCondition = dlg.PreConditionMgr;

                            this.OnParameterChanged(this, new ParameterChangeEventArgs(
                                realPC, ParameterState.DontCare, TTDParamView.LOGGING_CONDITION,
                                this.checkBoxUpdateChangesToAll.Checked));
                            // The cell text follows InitializeRow: Active for an enabled
                            // condition, None otherwise.
                            if (realPC.DataLoggingCondition.Enabled)
                            {
                                e.Cell.Value = "Active";
                            }
                            else
                            {
                                e.Cell.Value = "None";
                            }
                        }
                    }
                }
                this.ultraGridOutput.UpdateData();
            }
            catch
            {
            }
        }

        /// <summary>
        /// When focus returns to the grid, refreshes the description panel from the active cell's
        /// parameter.
        /// </summary>
        private void ultraGridOutput_GotFocus(object sender, System.EventArgs e)
        {
            UltraGridCell cell = this.ultraGridOutput.ActiveCell;
            if (cell != null)
            {
                ParameterCls pc = (ParameterCls)cell.Row.Tag;
                this.labelParamName.Text = pc.Name;
                this.textBoxParamDescrip.Text = pc.Description;
            }
        }

        /// <summary>
        /// Besides updating the description panel, gives array and data-table Value cells an edit
        /// button through ShowCustomDialog, so ClickCellButton can open their editor.
        /// </summary>
        private void ultraGridOutput_AfterCellActivate(object sender, EventArgs e)
        {
            try
            {
                UltraGridCell currentCell = this.ultraGridOutput.ActiveCell;

                if (currentCell != null)
                {
                    ParameterCls param = (ParameterCls)currentCell.Row.Tag;
                    this.labelParamName.Text = param.Name;
                    this.textBoxParamDescrip.Text = param.Description;

                    if (currentCell.Column.Header.Caption == TTDParamView.VALUE)
                    {
                        bool isArray = ParameterCls.GetIsArray(param, IsDotNetTest(), realName, this.testContainerName);
                        if (param.IsParamDataTable() || isArray)
                        {
                            TTDParamView.ShowCustomDialog(currentCell);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                TraceMessage.Write(this.ToString(), "ultraGridInput_AfterCellActivate " + exc.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Every committed change in the output grid goes to UpdateParameter, which writes only the
        /// edited column back.
        /// </summary>
        private void ultraGridOutput_AfterCellUpdate(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            UpdateParameter(e);
        }

        /// <summary>
        /// Commits each keystroke or checkbox toggle at once, so a checkbox change reaches
        /// UpdateParameter without the user leaving the cell.
        /// </summary>
        private void ultraGridOutput_CellChange(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            this.ultraGridOutput.UpdateData();
        }

        private void ultraGridOutput_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                ShowContextMenu(e, this.ultraGridOutput);
            }
            catch (Exception exc)
            {
                TraceMessage.Write(this.ToString(), "ultraGridOutput_MouseDown " + exc.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Commits pending edits, then saves the output grid layout to OutputParamGrid.config under
        /// the configured directory beside the executable. LoadParameters reads this file back and
        /// DefaultLayoutLoaded deletes it. Save failures are ignored.
        /// </summary>
        private void ultraGridOutput_Leave(object sender, EventArgs e)
        {
            this.ultraGridOutput.UpdateData();
            try
            {
                string layoutFile = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath),
                    System.IO.Path.Combine(QTM.FeatureConfigInfo.ConfigDirectory, "OutputParamGrid.config"));
                ultraGridOutput.DisplayLayout.SaveAsXml(layoutFile, PropertyCategories.All);
            }
            catch { }
        }

        /// <summary>
        /// String cells commit on every key. For other types, a plus, minus or period key is not
        /// committed, so partial text such as "-", which the number parsers reject, is not
        /// validated by BeforeCellUpdate before the number is complete. The next other key commits
        /// the text.
        /// </summary>
        private void ultraGridOutput_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (this.ultraGridOutput.ActiveCell != null)
                {
                    ParameterCls ValuePThis = (ParameterCls)this.ultraGridOutput.ActiveCell.Row.Tag;
                    if (ValuePThis.DataType == DataType.String)
                    {
                        this.ultraGridOutput.UpdateData();
                    }
                    else
                    {
                        if (e.KeyCode == Keys.Oemplus || e.KeyCode == Keys.OemMinus || e.KeyCode == Keys.OemPeriod)
                        {
                            return;
                        }
                        else this.ultraGridOutput.UpdateData();
                    }
                }
            }
            catch (Exception exc)
            {
                TraceMessage.Write(this.ToString(), "ultraGridOutput_KeyUp " + exc.Message, TraceMessageType.Exception);
            }
        }

        private void ultraGridOutput_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.ultraGridOutput.UpdateData();
        }

        /// <summary>
        /// When tooltips are enabled, a column header shows its caption. Any other element in a row
        /// shows the parameter's name, element count and data type, for example "DataType:
        /// Nullable_Double" for a nullable double, plus a runtime-limits line when those are used.
        /// Plain text elements other than cell editor text show nothing.
        /// </summary>
        private void ultraGridOutput_MouseEnterElement(object sender, Infragistics.Win.UIElementEventArgs e)
        {
            try
            {
                if (this.wsc.ShowToolTips)
                {
                    this.ultraGridOutput.DisplayLayout.Override.TipStyleCell = TipStyle.Show;

                    // An element with no parent is outside the grid's element tree.
                    if (e.Element.Parent == null) return;
                    object testContext = null;

                    testContext = e.Element.GetContext(typeof(UltraGridRow));

                    if (testContext != null)
                    {
                        if (e.Element is BandHeadersUIElement ||
                            e.Element is HeaderUIElement || (
                            e.Element is TextUIElement && !(e.Element is EditorWithTextDisplayTextUIElement)))
                        {
                            if (e.Element is HeaderUIElement)
                            {
                                string headerCaption = ((HeaderUIElement)e.Element).Header.Caption.ToString();
                                this.toolTip.SetToolTip(this.ultraGridOutput, headerCaption);
                                this.toolTip.Active = true;
                            }
                        }
                        else
                        {
                            UltraGridRow ValuePThis = (UltraGridRow)testContext;
                            ParameterCls ParamForThis = (ParameterCls)ValuePThis.Tag;
                            string tm = "";
                            tm += "Parameter Name: " + ParamForThis.Name;
                            tm = tm + "\nNo of Elements: " + ParamForThis.NoOfElements;
                            tm = tm + "\nDataType: " + (ParamForThis.IsNullable ? "Nullable_" : "") + ParamForThis.DataType;
                            if (ParamForThis.UseRunTimeLimits)
                            {
                                tm += "\nUsing Runtime Limits";
                            }
                            this.toolTip.SetToolTip(this.ultraGridOutput, tm);
                            this.toolTip.Active = true;
                            this.toolTip.AutoPopDelay = 10000;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                TraceMessage.Write(this.ToString(), "ultraGridOutput_MouseEnterElement " + exc.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Turns the tooltip off as soon as the pointer leaves any element; the next
        /// MouseEnterElement sets fresh text.
        /// </summary>
        private void ultraGridOutput_MouseLeaveElement(object sender, UIElementEventArgs e)
        {
            this.toolTip.Active = false;
        }

        /// <summary>
        /// Cancels the edit when controls are disabled or the view is read-only for this parameter.
        /// A single-element parameter is validated as one value. An array needs one comma-separated
        /// value per element: with NoOfElements 3, "1,2,3" is accepted and "1,2" is cancelled in
        /// Value or a limit column. .NET tests skip the count check, but each piece is still
        /// validated.
        /// </summary>
        private void ultraGridOutput_BeforeCellUpdate(object sender, BeforeCellUpdateEventArgs e)
        {
            try
            {
                if (controlsDisabled || (ReadOnly && !IsEditableParameter(e.Cell)))
                {
                    e.Cancel = true;
                    return;
                }
                string OUT_COL_NAME = e.Cell.Column.Header.Caption;
                string newValue = e.NewValue.ToString();
                ParameterCls pc = (ParameterCls)e.Cell.Row.Tag;
                if (pc.NoOfElements == 1)
                {
                    if (!TTDParamView.ValidateParameter(newValue, OUT_COL_NAME, pc.DataType, pc.IsNullable))
                    {
                        e.Cancel = true;
                    }
                }
                else // array output parameter
                {
                    // Trims, then splits on commas. An empty string still gives one empty piece,
                    // so it counts as one element.
                    string[] inputArr = newValue.Trim().Split(',');
                    if (inputArr.Length == pc.NoOfElements || IsDotNetTest())
                    {
                        foreach (string val in inputArr)
                        {
                            if (!TTDParamView.ValidateParameter(val, OUT_COL_NAME, pc.DataType, pc.IsNullable))
                            {
                                e.Cancel = true;
                                return;
                            }
                        }
                    }
                    else
                    {
                        // A wrong element count blocks only Value and the limits; other columns
                        // such as Unit still go through.
                        switch (e.Cell.Column.Header.Caption)
                        {
                            case TTDParamView.VALUE:
                            case TTDParamView.UPPER_LIMIT:
                            case TTDParamView.LOWER_LIMIT:
                                e.Cancel = true;
                                break;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                TraceMessage.Write(this.ToString(), "ultraGridOutput_BeforeCellUpdate " + exc.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Runs for every row the grid creates from the data tables. It tags the row with its
        /// ParameterCls, which nearly every other handler casts, removes the _"_ marker from the
        /// shown value and sets per-cell styles. Name and Value stay read-only. If GetParameter
        /// cannot find the name, the tag is null and the remaining settings throw and are skipped.
        /// </summary>
        private void ultraGridOutput_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            try
            {
                ParameterCls ParamForThis = GetParameter(e.Row.Cells[TTDParamView.PARAMETER_NAME].Value.ToString());
                e.Row.Tag = ParamForThis;

                e.Row.Cells[TTDParamView.VALUE].Value = e.Row.Cells[TTDParamView.VALUE].Value.ToString().Replace("_\"_", "");

                e.Row.Cells[TTDParamView.DATA_LOGGING].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox;

                e.Row.Cells[TTDParamView.LOGGING_CONDITION].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.EditButton;
                e.Row.Cells[TTDParamView.LOGGING_CONDITION].Activation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                // Logging-condition text is blank when logging is off, Active for an enabled
                // condition and None otherwise. ClickCellButton writes the same words after an
                // edit.
                if (ParamForThis.chkEnableDataLogging == CheckState.Unchecked)
                {
                    e.Row.Cells[TTDParamView.LOGGING_CONDITION].Value = "";
                }
                else if (ParamForThis.DataLoggingCondition != null && ParamForThis.DataLoggingCondition.Enabled)
                {
                    e.Row.Cells[TTDParamView.LOGGING_CONDITION].Value = "Active";
                }
                else
                {
                    e.Row.Cells[TTDParamView.LOGGING_CONDITION].Value = "None";
                }

                e.Row.Cells[TTDParamView.CHARTING_ENABLED].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox;

                e.Row.Cells[TTDParamView.GV_SET].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.EditButton;
                e.Row.Cells[TTDParamView.GV_GET].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.EditButton;
                e.Row.Cells[TTDParamView.GV_LL_GET].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.EditButton;
                e.Row.Cells[TTDParamView.GV_UL_GET].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.EditButton;
                e.Row.Cells[TTDParamView.UNIT].Activation = Activation.AllowEdit;
                e.Row.Cells[TTDParamView.PARAMETER_NAME].Activation = Activation.NoEdit;
                e.Row.Cells[TTDParamView.VALUE].Activation = Activation.NoEdit;
            }
            catch { }
        }

        /// <summary>
        /// Ignores writes made by LoadParameters and display-text writes made under
        /// updatingTextValues, so only user edits reach UpdateParameter.
        /// </summary>
        private void ultraGridInput_AfterCellUpdate(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            if (loadingParameters) {
                return;
            }
            if (!updatingTextValues)
                UpdateParameter(e);
        }

        /// <summary>
        /// Commits pending edits and saves the input grid layout to InputParamGrid.config, which
        /// LoadParameters applies again when inputs are refreshed.
        /// </summary>
        private void ultraGridInput_Leave(object sender, EventArgs e)
        {
            this.ultraGridInput.UpdateData();
            try
            {
                string layoutFile = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath),
                    System.IO.Path.Combine(QTM.FeatureConfigInfo.ConfigDirectory, "InputParamGrid.config"));
                ultraGridInput.DisplayLayout.SaveAsXml(layoutFile, PropertyCategories.All);
            }
            catch { }
        }

        /// <summary>
        /// Serialises the current sizes of both grids as a ParamViewLayout to
        /// ParamViewLayout.config, the file RestoreParamViewLayout reads. It runs whenever the
        /// control loses focus. Any failure is ignored, and the writer is closed in finally.
        /// </summary>
        public void SaveParamViewLayout()
        {
            System.IO.TextWriter txw = null;
            try
            {
                string layoutFile = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath),
                System.IO.Path.Combine(QTM.FeatureConfigInfo.ConfigDirectory, "ParamViewLayout.config"));
                ParamViewLayout layout = new ParamViewLayout(ultraGridInput.Size, ultraGridOutput.Size);
                txw = new System.IO.StreamWriter(layoutFile);
                System.Xml.Serialization.XmlSerializer XmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(ParamViewLayout));
                XmlSerializer.Serialize(txw, layout);
                txw.Close();
            }
            catch
            {
            }
            finally
            {
                if (txw != null) txw.Close();
            }
        }

        delegate void RestoreParamViewLayout_Delegate();
        /// <summary>
        /// Posts itself to the UI thread when called from another thread. A missing file leaves the
        /// designer sizes. An unreadable file or bad XML falls back to 632x184 for inputs and
        /// 632x144 for outputs. Dock is cleared while a size is assigned and set back to Fill
        /// afterwards.
        /// </summary>
        private void RestoreParamViewLayout()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new RestoreParamViewLayout_Delegate(RestoreParamViewLayout));
                return;
            }

            System.IO.FileStream fs = null;
            try
            {
                string layoutFile = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath),
                    System.IO.Path.Combine(QTM.FeatureConfigInfo.ConfigDirectory, "ParamViewLayout.config"));
                if (System.IO.File.Exists(layoutFile))
                {
                    ParamViewLayout layout;
                    System.Xml.Serialization.XmlSerializer XmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(ParamViewLayout));
                    fs = new System.IO.FileStream(layoutFile, System.IO.FileMode.Open);
                    layout = (ParamViewLayout)XmlSerializer.Deserialize(fs);
                    fs.Close();

                    ultraGridInput.Dock = System.Windows.Forms.DockStyle.None;
                    ultraGridOutput.Dock = System.Windows.Forms.DockStyle.None;
                    ultraGridInput.Size = layout.inputParamSize;
                    ultraGridOutput.Size = layout.outputParamSize;
                    ultraGridInput.Dock = System.Windows.Forms.DockStyle.Fill;
                    ultraGridOutput.Dock = System.Windows.Forms.DockStyle.Fill;
                }
            }
            catch
            {
                ultraGridInput.Dock = System.Windows.Forms.DockStyle.None;
                ultraGridOutput.Dock = System.Windows.Forms.DockStyle.None;
                ultraGridInput.Size = new Size(632, 184);
                ultraGridOutput.Size = new Size(632, 144);
                ultraGridInput.Dock = System.Windows.Forms.DockStyle.Fill;
                ultraGridOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            }
            finally
            {
                if (fs != null) fs.Close();
            }
        }

        /// <summary>
        /// Uses the same commit rule as ultraGridOutput_KeyUp: non-string cells do not commit on
        /// plus, minus or period.
        /// </summary>
        private void ultraGridInput_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (this.ultraGridInput.ActiveCell != null)
                {
                    ParameterCls ValuePThis = (ParameterCls)this.ultraGridInput.ActiveCell.Row.Tag;
                    if (ValuePThis.DataType == DataType.String)
                    {
                        this.ultraGridInput.UpdateData();
                    }
                    else
                    {
                        if (e.KeyCode == Keys.Oemplus || e.KeyCode == Keys.OemMinus || e.KeyCode == Keys.OemPeriod)
                        {
                            return;
                        }
                        else this.ultraGridInput.UpdateData();
                    }
                }
            }
            catch (Exception exc)
            {
                TraceMessage.Write(this.ToString(), "ultraGridInput_KeyUp " + exc.Message, TraceMessageType.Exception);
            }
        }

        private void ultraGridInput_MouseUp(object sender, MouseEventArgs e)
        {
            this.ultraGridInput.UpdateData();
        }

        /// <summary>
        /// Uses the same tooltip logic as the output grid, without the runtime-limits line.
        /// </summary>
        private void ultraGridInput_MouseEnterElement(object sender, Infragistics.Win.UIElementEventArgs e)
        {
            try
            {
                if (wsc.ShowToolTips)
                {
                    ultraGridInput.DisplayLayout.Override.TipStyleCell = TipStyle.Show;

                    // if it's not on an element of the grid, return
                    if (e.Element.Parent == null) return;
                    object testContext = null;

                    testContext = e.Element.GetContext(typeof(UltraGridRow));

                    if (testContext != null)
                    {
                        if (e.Element is BandHeadersUIElement ||
                            e.Element is HeaderUIElement ||
                            e.Element is TextUIElement && !(e.Element is EditorWithTextDisplayTextUIElement))
                        {
                            if (e.Element is HeaderUIElement)
                            {
                                string headerCaption = ((HeaderUIElement)e.Element).Header.Caption.ToString();
                                toolTip.SetToolTip(ultraGridInput, headerCaption);
                                toolTip.Active = true;
                            }
                        }
                        else
                        {
                            UltraGridRow ValuePThis = (UltraGridRow)testContext;
                            ParameterCls ParamForThis = (ParameterCls)ValuePThis.Tag;
                            string tm = "";
                            tm += "Parameter Name: " + ParamForThis.Name;
                            tm = tm + "\nNo of Elements: " + ParamForThis.NoOfElements;
                            tm = tm + "\nDataType: " + (ParamForThis.IsNullable ? "Nullable_" : "") + ParamForThis.DataType;
                            toolTip.SetToolTip(ultraGridInput, tm);
                            toolTip.Active = true;
                            toolTip.AutoPopDelay = 10000;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                TraceMessage.Write(this.ToString(), "ultraGridInput_MouseEnterElement " + exc.Message, TraceMessageType.Exception);
            }
        }

        private void ultraGridInput_MouseLeaveElement(object sender, UIElementEventArgs e)
        {
            this.toolTip.Active = false;
        }

        private void ultraGridInput_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                ShowContextMenu(e, ultraGridInput);
            }
            catch (Exception exc)
            {
                TraceMessage.Write(this.ToString(), "ultraGridInput_MouseDown " + exc.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// The menu is detached first, so only right-clicks on Name, Data Logging, Value, LL or UL
        /// cells show one. The cell and column are stored in myCell and columnName for the menu
        /// handlers. Edit Array Values appears only for arrays, and Copy is hidden on the Data
        /// Logging column. Any other button commits pending edits.
        /// </summary>
        private void ShowContextMenu(System.Windows.Forms.MouseEventArgs e, UltraGrid grid)
        {
            grid.ContextMenu = null;

            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // Find the cell at the location of the right click.
                UIElement aUIE = grid.DisplayLayout.UIElement.ElementFromPoint(new Point(e.X, e.Y));
                myCell = (Infragistics.Win.UltraWinGrid.UltraGridCell)aUIE.GetContext(typeof(Infragistics.Win.UltraWinGrid.UltraGridCell));
                columnName = aUIE.GetContext(typeof(UltraGridColumn));

                if (myCell != null)
                {
                    if (columnName != null &&
                        (columnName.ToString() == TTDParamView.DATA_LOGGING || columnName.ToString() == TTDParamView.PARAMETER_NAME))
                    {
                        ParameterCls param = (ParameterCls)myCell.Row.Tag;
                        if (param.NoOfElements > 1 || ParameterCls.GetIsArray(param, IsDotNetTest(), realName, this.testContainerName))
                        {
                            mnuEditArrayValues.Visible = true;
                        }
                        else
                        {
                            mnuEditArrayValues.Visible = false;
                        }
                        if (columnName.ToString() == TTDParamView.DATA_LOGGING)
                        {
                            mnuCopy.Visible = false;
                        }
                        else
                        {
                            mnuCopy.Visible = true;
                        }
                        ShowCustomContextMenu(grid);
                    }
                    else if (columnName != null &&
                        (columnName.ToString() == TTDParamView.VALUE || columnName.ToString() == TTDParamView.LOWER_LIMIT || columnName.ToString() == TTDParamView.UPPER_LIMIT))
                    {
                        ParameterCls param = (ParameterCls)myCell.Row.Tag;
                        if (param.NoOfElements > 1 || ParameterCls.GetIsArray(param, IsDotNetTest(), realName, this.testContainerName))
                        {
                            mnuEditArrayValues.Visible = true;
                        }
                        else
                        {
                            mnuEditArrayValues.Visible = false;
                        }
                        ShowCustomContextMenu(grid);
                    }
                }
            }
            else
            {
                grid.UpdateData();
            }
        }

        /// <summary>
        /// Enables the global include/exclude items only when the active cell may be edited.
        /// Otherwise it renames the array item to View Array Values, because the array dialog then
        /// opens read-only.
        /// </summary>
        private void ShowCustomContextMenu(UltraGrid grid)
        {
            if (controlsDisabled || (ReadOnly && !IsEditableParameter(grid.ActiveCell)))
            {
                mnuExcludeParameter.Enabled = false;
                mnuIncludeParameterGlobally.Enabled = false;
                mnuEditArrayValues.Text = "View Array Values";
            }
            else
            {
                mnuExcludeParameter.Enabled = true;
                mnuIncludeParameterGlobally.Enabled = true;
                mnuEditArrayValues.Text = "Edit Array Values";
            }
            grid.ContextMenu = this.contextMenuOutput;
        }

        /// <summary>
        /// Does nothing during loading. Only the Value column is validated. Single values are
        /// checked directly. Array text is checked only when DisplayHint is 0 or the array editor
        /// is writing, and then the element count must match unless this is a .NET test. Other
        /// array edits are cancelled with "Use Array Editor", except when code writes display text
        /// under updatingTextValues.
        /// </summary>
        private void ultraGridInput_BeforeCellUpdate(object sender, BeforeCellUpdateEventArgs e)
        {
            try
            {
                if (loadingParameters) {
                    return;
                }
                if (controlsDisabled || (ReadOnly && !IsEditableParameter(e.Cell)))
                {
                    e.Cancel = true;
                    return;
                }

                if (e.Cell.Column.Header.Caption == TTDParamView.VALUE)
                {
                    string IN_COL_NAME = e.Cell.Column.Header.Caption;
                    string newValue = e.NewValue.ToString();
                    ParameterCls pc = (ParameterCls)e.Cell.Row.Tag;

                    // A parameter is treated as an array when it has several elements or when
                    // GetIsArray reports it as one.
                    if (pc.NoOfElements == 1 && !ParameterCls.GetIsArray(pc, IsDotNetTest(), realName, this.testContainerName))
                    {
                        if (TTDParamView.ValidateParameter(newValue, IN_COL_NAME, pc.DataType, pc.IsNullable) == false)
                        {
                            e.Cancel = true;
                        }
                    }
                    else
                    {
                        // With DisplayHint 0 the array is edited as plain comma-separated text.
                        if (pc.DisplayHint == 0 || arrayEditedWithUI)
                        {
                            string[] inputArr = newValue.Trim().Split(',');
                            if (inputArr.Length == pc.NoOfElements || IsDotNetTest())
                            {
                                foreach (string val in inputArr)
                                {
                                    if (TTDParamView.ValidateParameter(val, IN_COL_NAME, pc.DataType, pc.IsNullable) == false)
                                    {
                                        e.Cancel = true;
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                Scheduler.SetDebugMessage("No. of elements not valid.", Scheduler.SoundLevel.INFO);
                                e.Cancel = true;
                            }
                        }
                        else if (!updatingTextValues)
                        {
                            e.Cancel = true;
                            Scheduler.SetDebugMessage("Use Array Editor", Scheduler.SoundLevel.INFO);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                TraceMessage.Write(this.ToString(), "ultraGridInput_BeforeCellUpdate " + exc.Message, TraceMessageType.Exception);
            }
        }

        private void ultraGridInput_GotFocus(object sender, System.EventArgs e)
        {
            UltraGridCell cell = this.ultraGridInput.ActiveCell;
            if (cell != null)
            {
                ParameterCls pc = (ParameterCls)cell.Row.Tag;
                this.labelParamName.Text = pc.Name;
                this.textBoxParamDescrip.Text = pc.Description;
            }
        }

        /// <summary>
        /// Data-table and array Value cells get an edit button. String arrays are also set NoEdit,
        /// so they can change only through the editor. Single-element Value cells get their
        /// dropdown or file button from HandleDisplayHints; ActivateRowsOnce depends on this when
        /// it activates such cells after a load.
        /// </summary>
        private void ultraGridInput_AfterCellActivate(object sender, System.EventArgs e)
        {
            try
            {
                UltraGridCell currentCell = this.ultraGridInput.ActiveCell;

                if (currentCell != null)
                {
                    ParameterCls param = (ParameterCls)currentCell.Row.Tag;
                    this.labelParamName.Text = param.Name;
                    this.textBoxParamDescrip.Text = param.Description;

                    if (currentCell.Column.Header.Caption == TTDParamView.VALUE)
                    {
                        bool isArray = ParameterCls.GetIsArray(param, IsDotNetTest(), realName, this.testContainerName);
                        if (param.IsParamDataTable() || isArray)
                        {
                            if (!param.IsParamDataTable() && param.DataType == DataType.String)
                            {
                                currentCell.Activation = Activation.NoEdit;
                            }
                            TTDParamView.ShowCustomDialog(currentCell);
                        }
                        else
                        {
                            if (param.NoOfElements == 1)
                            {
                                HandleDisplayHints(currentCell, param);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                TraceMessage.Write(this.ToString(), "ultraGridInput_AfterCellActivate " + exc.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Applies the band edit modes again before each activation. It first applies the normal
        /// rule, then, in folder view, the locked rule for a parameter from an active link node.
        /// The second call overrides the first for that activation.
        /// </summary>
        private void ultraGridInput_BeforeCellActivate(object sender, System.EventArgs e)
        {
            try
            {
                UltraGridCell cell = ((CancelableCellEventArgs)e).Cell;
                if (cell.Band.Index >= 0)
                {
                    SetInputEditMode(cell.Band.Index, false, cell);
                }
                if (cell.Row != null)
                {
                    ParameterCls param = (ParameterCls)((UltraGridRow)cell.Row).Tag;
                    if (isFolder && linkParams.Count > 0 && linkParams.Contains(param.Name))
                    {
                        SetInputEditMode(cell.Band.Index, true, cell);
                    }
                }
            }
            catch (Exception exc)
            {
                TraceMessage.Write(this.ToString(),
                    "ultraGridInput_BeforeCellActivate " + exc.Message,
                    TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Chooses the editor for a single-element Value cell by testing DisplayHint bits in a
        /// fixed order; the first test that matches wins. Example: DisplayHint 4098 has bits 4096
        /// and 2, and the bit-2 test comes first, giving a dropdown with default "No;Yes".
        /// DisplayHint 0 falls through to the data-type rule, which gives only booleans a dropdown.
        /// </summary>
        private static void HandleDisplayHints(UltraGridCell currentCell, ParameterCls tParam)
        {
            string[] hints = tParam.Constraints.Trim().Split(';');

            // With both low bits set there is no special editor, and the cell keeps plain text
            // editing.
            if ((tParam.DisplayHint & 3) == 3)
            {
                return;
            }
            else if ((tParam.DisplayHint & 12288) == 12288)
            {
                TTDParamView.ApplyDisplayHint(currentCell, TTDParamView.GetConstraints(hints, "False;True"),
                    tParam.IsNullable, true, tParam.DataType);
            }
            else if ((tParam.DisplayHint & 2) == 2)
            {
                // These defaults apply only when Constraints has fewer than two ';' entries; see
                // GetConstraints.
                string defaultContraints = "False;True";

                if ((tParam.DisplayHint & 4096) == 4096)
                {
                    defaultContraints = "No;Yes";
                }
                else if ((tParam.DisplayHint & 8192) == 8192)
                {
                    defaultContraints = "Off;On";
                }
                else if ((tParam.DisplayHint & 256) == 256)
                {
                    defaultContraints = "No;Yes";
                }

                TTDParamView.ApplyDisplayHint(currentCell, TTDParamView.GetConstraints(hints, defaultContraints),
                    tParam.IsNullable, true, tParam.DataType);
            }
            else if ((tParam.DisplayHint & 1) == 1 ||
                     (tParam.DisplayHint & 4) == 4)
            {
                TTDParamView.ShowCustomDialog(currentCell);
            }
            else if ((tParam.DisplayHint & 4096) == 4096)
            {
                TTDParamView.ApplyDisplayHint(currentCell, TTDParamView.GetConstraints(hints, "No;Yes"),
                    tParam.IsNullable, true, tParam.DataType);
            }
            else if ((tParam.DisplayHint & 8192) == 8192)
            {
                TTDParamView.ApplyDisplayHint(currentCell, TTDParamView.GetConstraints(hints, "Off;On"),
                    tParam.IsNullable, true, tParam.DataType);
            }
            else if ((tParam.DisplayHint & 256) == 256)
            {
                // Bit 256 uses every constraint entry as a plain text item, while bit 8 below
                // reads the entries as name/value pairs.
                TTDParamView.ApplyDisplayHint(currentCell, tParam.Constraints.Trim(),
                    tParam.IsNullable, false, tParam.DataType);
            }
            else if ((tParam.DisplayHint & 8) == 8)
            {
                TTDParamView.ApplyDisplayHint(currentCell, tParam.Constraints.Trim(),
                    tParam.IsNullable, true, tParam.DataType);
            }
            else
            {
                TTDParamView.ApplyDataTypeDisplayHint(currentCell, "False;True", tParam.DataType, tParam.IsNullable);
            }
        }

        /// <summary>
        /// Takes the first two ';' entries when there are at least two: "Low; High; Mid" gives
        /// "Low;High". An empty or single-entry string returns the default.
        /// </summary>
        private static string GetConstraints(string[] hints, string defaultConstraints)
        {
            if (hints.Length > 1)
            {
                return hints[0].Trim() + ";" + hints[1].Trim();
            }
            return defaultConstraints;
        }

        /// <summary>
        /// For nullable parameters, appends a ';', which adds an empty entry so a plain list offers
        /// a blank choice. Errors are traced, not thrown.
        /// </summary>
        private static void ApplyDisplayHint(UltraGridCell cell, string constraints,
            bool isNullable, bool enumType, DataType dType)
        {
            try
            {
                if (isNullable)
                    TTDParamView.ShowDropDown(cell, constraints.Trim() + ";", enumType, dType);
                else
                    TTDParamView.ShowDropDown(cell, constraints.Trim(), enumType, dType);
            }
            catch (Exception exc)
            {
                TraceMessage.Write(exc.Source, "ApplyDisplayHint " + exc.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Only booleans get a dropdown from the data type alone. Every other type keeps the
        /// default editor, and errors are swallowed.
        /// </summary>
        public static void ApplyDataTypeDisplayHint(UltraGridCell cell, string constraints, DataType dType, bool isNullable)
        {
            try
            {
                switch (dType)
                {
                    case DataType.Boolean:
                        TTDParamView.ApplyDisplayHint(cell, constraints, isNullable, false, dType);
                        break;
                    default: break;
                }
            }
            catch { }
        }

        /// <summary>
        /// For the Value column, data tables and arrays open their editors. Any other value opens a
        /// file dialog, starting in the directory named by Constraints when that directory exists,
        /// and writes the chosen path into the active cell. GV Set and GV Get open the
        /// global-variable picker. UpdateData commits the written values.
        /// </summary>
        private void ultraGridInput_ClickCellButton(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            try
            {
                if (controlsDisabled || (ReadOnly && !IsEditableParameter(e.Cell))) return;

                if (e.Cell.Column.Header.Caption == TTDParamView.VALUE)
                {
                    ParameterCls pc = (ParameterCls)e.Cell.Row.Tag;
                    if (pc.IsParamDataTable())
                    {
                        TTDDataTableParamEdit dialog = new TTDDataTableParamEdit();
                        dialog.ParamDataTable = pc.DataTableValue;
                        dialog.ShowDialog();
                        pc.DataTableValue = dialog.ParamDataTable;
                    }
                    else if (pc.NoOfElements > 1 || ParameterCls.GetIsArray(pc, IsDotNetTest(), realName, this.testContainerName))
                    {
                        myCell = e.Cell;
                        this.mnuEditArrayValues_Click(sender, e);
                    }
                    else
                    {
                        OpenFileDialog dlg = new OpenFileDialog();
                        dlg.RestoreDirectory = true;
                        if (Directory.Exists(pc.Constraints.Trim())) dlg.InitialDirectory = pc.Constraints.Trim();
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            UltraGridCell cell = this.ultraGridInput.ActiveCell;
                            // With bit 4 of DisplayHint only the file name is stored, for example
                            // "run.csv" instead of the full path; otherwise the full path is
                            // stored.
                            if ((pc.DisplayHint & 4) == 4)
                                cell.Value = Path.GetFileName(dlg.FileName);
                            else
                                cell.Value = dlg.FileName;
                        }
                    }
                }
                else if (e.Cell.Column.Header.Caption == TTDParamView.GV_SET ||
                    e.Cell.Column.Header.Caption == TTDParamView.GV_GET)
                {
                    QTMGlobalVariablesDialog GlobalVariablesDialog = new QTMGlobalVariablesDialog();
                    try
                    {
                        ParameterCls param = (ParameterCls)e.Cell.Row.Tag;
                        GlobalVariablesDialog.AssociatedObjectName = param.Name;
                    }
                    catch { }

                    GlobalVariablesDialog.CurrentSelection = e.Cell.Value.ToString();
                    if (GlobalVariablesDialog.ShowDialog() == DialogResult.OK)
                    {
                        this.ultraGridInput.ActiveCell.Value = GlobalVariablesDialog.CurrentSelection;
                    }
                }
                this.ultraGridInput.UpdateData();
            }
            catch (Exception exc)
            {
                TraceMessage.Write(this.ToString(), "ultraGridInput_ClickCellButton " + exc.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Commits as soon as a dropdown item is picked, so the change reaches UpdateParameter
        /// without the user leaving the cell.
        /// </summary>
        void ultraGridInput_CellListSelect(object sender, CellEventArgs e)
        {
            this.ultraGridInput.UpdateData();
        }

        private void ultraGridInput_CellChange(object sender, CellEventArgs e)
        {
            this.ultraGridInput.UpdateData();
        }

        /// <summary>
        /// Tags each row with its ParameterCls and removes the _"_ marker from the shown value. The
        /// Count check skips rows with no cells. Whether Value can be edited is left to
        /// SetInputEditMode and the display-hint handling.
        /// </summary>
        private void ultraGridInput_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            try
            {
                if (e.Row.Cells.Count > 0)
                {
                    e.Row.Tag = GetParameter(e.Row.Cells[TTDParamView.PARAMETER_NAME].Value.ToString());

                    e.Row.Cells[TTDParamView.VALUE].Value = e.Row.Cells[TTDParamView.VALUE].Value.ToString().Replace("_\"_", "");

                    e.Row.Cells[TTDParamView.DATA_LOGGING].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox;
                    e.Row.Cells[TTDParamView.GV_SET].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.EditButton;
                    e.Row.Cells[TTDParamView.GV_GET].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.EditButton;
                    e.Row.Cells[TTDParamView.UNIT].Activation = Activation.AllowEdit;
                    e.Row.Cells[TTDParamView.PARAMETER_NAME].Activation = Activation.NoEdit;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only default-style string cells may grow; dropdowns, buttons and non-string types
        /// cancel. The editor starts at least 250 pixels wide and, in multi-line columns, 100 high,
        /// and never grows beyond 400 by 400. It reads the grid's active cell rather than the cell
        /// in the event.
        /// </summary>
        private void ultraGridInput_BeforeAutoSizeEdit(object sender, Infragistics.Win.UltraWinGrid.CancelableAutoSizeEditEventArgs e)
        {
            ParameterCls pc = (ParameterCls)this.ultraGridInput.ActiveCell.Row.Tag;
            if (!(this.ultraGridInput.ActiveCell.Style == Infragistics.Win.UltraWinGrid.ColumnStyle.Default) ||
                pc.DataType != QTMInterface.DataType.String)
            {
                e.Cancel = true;
                return;
            }
            if (this.ultraGridInput.ActiveCell.Column.Width < 250)
            {
                e.StartWidth = 250;
            }
            if (this.ultraGridInput.ActiveCell.Column.CellMultiLine == Infragistics.Win.DefaultableBoolean.True)
            {
                if (this.ultraGridInput.ActiveCell.Row.Height < 100)
                {
                    e.StartHeight = 100;
                }
            }
            e.MaxHeight = 400;
            e.MaxWidth = 400;
        }

        /// <summary>
        /// Unticks logging on the right-clicked row and raises ExcludeGlobally so listeners apply
        /// the global exclusion. Both grids are then committed.
        /// </summary>
        private void mnuExcludeParameter_Click(object sender, System.EventArgs e)
        {
            try
            {
                ParameterCls ValuePThis = (ParameterCls)myCell.Row.Tag;
                myCell.Row.Cells[TTDParamView.DATA_LOGGING].Value = false;
                this.OnParameterChanged(this, new ParameterChangeEventArgs(
                    ValuePThis, ParameterState.ExcludeGlobally, TTDParamView.DATA_LOGGING,
                    this.checkBoxUpdateChangesToAll.Checked));
                this.ultraGridOutput.UpdateData();
                this.ultraGridInput.UpdateData();
            }
            catch (Exception exc)
            {
                TraceMessage.Write(this.ToString(), "mnuExcludeParameter_Click " + exc.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Copies the stored parameter text, not the cell's display text, for Value, Name, LL and
        /// UL. Other columns copy nothing.
        /// </summary>
        private void mnuCopy_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (myCell != null && columnName != null)
                {
                    ParameterCls val = (ParameterCls)myCell.Row.Tag;
                    switch (columnName.ToString())
                    {
                        case TTDParamView.VALUE:
                            Clipboard.SetText(val.Value);
                            break;
                        case TTDParamView.PARAMETER_NAME:
                            Clipboard.SetText(val.Name);
                            break;
                        case TTDParamView.LOWER_LIMIT:
                            Clipboard.SetText(val.LowerLimit);
                            break;
                        case TTDParamView.UPPER_LIMIT:
                            Clipboard.SetText(val.UpperLimit);
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception exc)
            {
                TraceMessage.Write(this.ToString(), "mnuCopy_Click " + exc.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Ticks logging on the right-clicked row and raises IncludeGlobally, the reverse of
        /// mnuExcludeParameter_Click.
        /// </summary>
        private void mnuIncludeParameterGlobally_Click(object sender, System.EventArgs e)
        {
            try
            {
                ParameterCls ValuePThis = (ParameterCls)myCell.Row.Tag;
                myCell.Row.Cells[TTDParamView.DATA_LOGGING].Value = true;
                this.OnParameterChanged(this, new ParameterChangeEventArgs(
                    ValuePThis, ParameterState.IncludeGlobally, TTDParamView.DATA_LOGGING,
                    this.checkBoxUpdateChangesToAll.Checked));
                this.ultraGridOutput.UpdateData();
                this.ultraGridInput.UpdateData();
            }
            catch (Exception exc)
            {
                TraceMessage.Write(this.ToString(), "mnuIncludeParameterGlobally_Click " + exc.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Commits both grids and opens the array editor on myCell's parameter, read-only when
        /// editing is not allowed. On OK, and only when editing is allowed, it applies the editor's
        /// logging flags and writes back: input arrays get the value text, outputs get charting
        /// flags and both limits.
        /// </summary>
        private void mnuEditArrayValues_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.ultraGridOutput.UpdateData();
                this.ultraGridInput.UpdateData();
                TTDArrayParamEdit dialog = new TTDArrayParamEdit();
                ParameterCls param = (ParameterCls)myCell.Row.Tag;
                dialog.Parameter = param;
                dialog.ReadOnly = controlsDisabled || (ReadOnly && !IsEditableParameter(myCell));
                dialog.TestType = testType;
                dialog.IsArray = ParameterCls.GetIsArray(param, IsDotNetTest(), realName, this.testContainerName);
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    if (controlsDisabled || (ReadOnly && !IsEditableParameter(myCell))) return;
                    UpdateArrayDataLogging(param, dialog.EnableDataLogging);
                    // Array logging has three states: all on, all off, or Indeterminate for a mix,
                    // and the checkbox shows the same state.
                    if (param.chkEnableDataLogging == CheckState.Checked)
                    {
                        myCell.Row.Cells[TTDParamView.DATA_LOGGING].Value = true;
                    }
                    else if (param.chkEnableDataLogging == CheckState.Unchecked)
                    {
                        myCell.Row.Cells[TTDParamView.DATA_LOGGING].Value = false;
                    }
                    else
                    {
                        myCell.Row.Cells[TTDParamView.DATA_LOGGING].Value = CheckState.Indeterminate;
                    }

                    if (((ParameterCls)myCell.Row.Tag).Type == IOType.Input)
                    {
                        // The flag lets BeforeCellUpdate validate this text as an array even when
                        // DisplayHint is set; it is cleared right after the write.
                        TTDParamView.arrayEditedWithUI = true;
                        myCell.Row.Cells[TTDParamView.VALUE].Value = dialog.StringValue;
                        TTDParamView.arrayEditedWithUI = false;
                        // If the committed text equals the stored value and the parameter has
                        // display hints, the cell is switched to its display text under
                        // updatingTextValues. The parameter keeps the raw value while the grid
                        // shows the display text.
                        if (myCell.Row.Cells[TTDParamView.VALUE].Value.ToString().Trim() == param.Value.Trim() && param.DisplayHint != 0)
                        {
                            TTDParamView.updatingTextValues = true;
                            myCell.Row.Cells[TTDParamView.VALUE].Value = GetDisplayValue(param);
                            TTDParamView.updatingTextValues = false;
                        }
                    }
                    else
                    {
                        // ArrayList.Clone gives the parameter its own list instead of the dialog's
                        // list.
                        param.EnableCharting = (ArrayList)dialog.EnableCharting.Clone();
                        if (param.chkEnableCharting == CheckState.Checked)
                        {
                            myCell.Row.Cells[TTDParamView.CHARTING_ENABLED].Value = true;
                        }
                        else if (param.chkEnableCharting == CheckState.Unchecked)
                        {
                            myCell.Row.Cells[TTDParamView.CHARTING_ENABLED].Value = false;
                        }
                        else
                        {
                            myCell.Row.Cells[TTDParamView.CHARTING_ENABLED].Value = CheckState.Indeterminate;
                        }

                        myCell.Row.Cells[TTDParamView.LOWER_LIMIT].Value = dialog.StringLL.Trim();
                        myCell.Row.Cells[TTDParamView.UPPER_LIMIT].Value = dialog.StringUL.Trim();
                    }
                    this.ultraGridInput.UpdateData();
                    this.ultraGridOutput.UpdateData();
                }
            }
            catch (Exception exc)
            {
                TraceMessage.Write(this.ToString(), "mnuEditArrayValues_Click " + exc.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Returns true when the text parses as the data type. A FormatException is shown on the
        /// status line; any other failure, such as "70000" overflowing Int16, is traced; both
        /// return false. Empty text passes for limits and for nullable parameters. Columns other
        /// than Value, LL and UL, and types not listed such as String, always pass.
        /// </summary>
        public static bool ValidateParameter(string newValue, string colName, QTMInterface.DataType dType, bool isNullable)
        {
            try
            {
                if (colName == TTDParamView.LOWER_LIMIT ||
                    colName == TTDParamView.UPPER_LIMIT ||
                    isNullable)
                {
                    if (newValue.Trim().Length == 0)
                    {
                        return true;
                    }
                }
                if (colName == TTDParamView.LOWER_LIMIT ||
                        colName == TTDParamView.VALUE ||
                        colName == TTDParamView.UPPER_LIMIT)
                {
                    switch (dType)
                    {
                        case QTMInterface.DataType.Double:
                            // Only this parse fixes the invariant culture, so "1.5" is accepted on
                            // any locale; the other types parse with the current culture.
                            Double.Parse(newValue, System.Globalization.CultureInfo.InvariantCulture); // value must be Real
                            break;
                        case QTMInterface.DataType.Int:
                            bool valid;
                            string workValue;

                            // Int accepts a 0x prefix in either case. "0x1A" parses 1A as hex,
                            // giving 26, and plain text parses as decimal. "0x" alone leaves
                            // nothing to parse and passes.
                            valid = newValue.ToUpper().StartsWith("0X");
                            if (valid)
                            {
                                workValue = newValue.Remove(0, 2);
                                if (workValue.Length > 0)
                                {
                                    int i = int.Parse(workValue, NumberStyles.HexNumber);
                                }
                            }
                            else int.Parse(newValue);
                            break;
                        case QTMInterface.DataType.Hex:
                            // Hex values are bare hex digits with no prefix, such as "FF"; "0xFF"
                            // fails here.
                            int h = int.Parse(newValue, NumberStyles.HexNumber); // value must be Integer
                            break;
                        case QTMInterface.DataType.Int16:
                            short f = short.Parse(newValue);
                            break;
                        case QTMInterface.DataType.SByte:
                            byte t = byte.Parse(newValue);
                            break;
                        case QTMInterface.DataType.UInt32:
                            uint u32 = uint.Parse(newValue);
                            break;
                        case QTMInterface.DataType.UInt16:
                            ushort u16 = ushort.Parse(newValue);
                            break;
                        case QTMInterface.DataType.UInt64:
                            ulong u64 = ulong.Parse(newValue);
                            break;
                        case QTMInterface.DataType.Word:
                            int l = int.Parse(newValue);
                            break;
                        case QTMInterface.DataType.Int64:
                            long n = long.Parse(newValue);
                            break;
                        case QTMInterface.DataType.Decimal:
                            decimal d = decimal.Parse(newValue);
                            break;
                        case QTMInterface.DataType.Single:
                            Single s = Single.Parse(newValue);
                            break;
                        case QTMInterface.DataType.Byte:
                            sbyte by = sbyte.Parse(newValue);
                            break;
                        case QTMInterface.DataType.Char:
                            // Char must be exactly one character after trimming.
                            char c = char.Parse(newValue.Trim());
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (FormatException fe)
            {
                Scheduler.SetDebugMessage(fe.Message, Scheduler.SoundLevel.INFO);
                return false;
            }
            catch (Exception exc)
            {
                TraceMessage.Write("RALNOZA.QTMApplication.TTDParamView", "ValidateParameter " + exc.Message, TraceMessageType.Exception);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the edited column of the row back into its ParameterCls and reports real changes
        /// through InformTreeViewWithChanges. A column block applies only when that column is the
        /// one edited, so the other cells of the row are read but not written. Comparisons ignore
        /// surrounding spaces, so an edit that only adds or removes spaces is not recorded.
        /// </summary>
        private void UpdateParameter(CellEventArgs e)
        {
            try
            {
                ParameterCls pc = (ParameterCls)e.Cell.Row.Tag;
                switch (pc.Type)
                {
                    case QTMInterface.IOType.Input:
                        string iValue = e.Cell.Row.Cells[TTDParamView.VALUE].Value.ToString();
                        string orgValue = pc.Value;
                        bool isArray = ParameterCls.GetIsArray(pc, IsDotNetTest(), realName, this.testContainerName);

                        // Non-string values are trimmed before they are stored; strings keep their
                        // spaces.
                        if (pc.DataType != DataType.String)
                        {
                            iValue = iValue.Trim();
                        }

                        // The _"_ marker is removed on both sides before comparing, so the marker
                        // alone does not count as a change.
                        string myValue = iValue.Trim().Replace("_\"_", "");
                        string orgValue2 = orgValue.Trim().Replace("_\"_", "");

                        if (myValue != orgValue2 &&
                            e.Cell.Column.Key == TTDParamView.VALUE)
                        {
                            //Conver hard coded hex, e.g., 0xffffffff, to decimal before save
                            if (pc.DataType == DataType.Hex)
                            {
                                // Hex is stored as decimal text: "FF" becomes "255", and
                                // CreateInputDataRow turns it back into "FF" for display.
                                pc.Value = Int32.Parse(iValue, NumberStyles.HexNumber).ToString();
                            }
                            else if (pc.DataType == DataType.String && isArray != false)
                            {
                                // String arrays store the cell text as it is, marker included.
                                pc.Value = iValue;
                                iValue = iValue.Replace("_\"_", "");
                            }

                            else
                            {
                                pc.Value = iValue;
                            }
                            InformTreeViewWithChanges(pc, TTDParamView.VALUE);
                        }
                        // The checkbox text is upper-cased, so "True" and "False" match. Any other
                        // text changes nothing.
                        string IDL = e.Cell.Row.Cells[TTDParamView.DATA_LOGGING].Value.ToString().Trim().ToUpper();
                        if (e.Cell.Column.Key == TTDParamView.DATA_LOGGING)
                        {
                            if (IDL == "TRUE")
                            {
                                // The event fires only when the state differs, including a move
                                // from a mixed array state to all checked. The flag is set either
                                // way.
                                if (pc.chkEnableDataLogging != CheckState.Checked)
                                {
                                    this.OnDataLoggingChanged(this, CheckState.Checked);
                                    InformTreeViewWithChanges(pc, TTDParamView.DATA_LOGGING_ENABLED);
                                }
                                pc.bEnableDataLogging = true;
                            }
                            else if (IDL == "FALSE")
                            {
                                if (pc.chkEnableDataLogging != CheckState.Unchecked)
                                {
                                    this.OnDataLoggingChanged(this, CheckState.Unchecked);
                                    InformTreeViewWithChanges(pc, TTDParamView.DATA_LOGGING_DISABLED);
                                }
                                pc.bEnableDataLogging = false;
                            }
                        }
                        string D = e.Cell.Row.Cells[TTDParamView.DESCRIPTION].Value.ToString();
                        if (e.Cell.Column.Key == TTDParamView.DESCRIPTION)
                        {
                            if (D.Trim() != pc.Description.Trim())
                            {
                                pc.Description = D;
                                InformTreeViewWithChanges(pc, TTDParamView.DESCRIPTION);
                            }
                        }
                        string UNIT = e.Cell.Row.Cells[TTDParamView.UNIT].Value.ToString();
                        if (e.Cell.Column.Key == TTDParamView.UNIT)
                        {
                            if (UNIT.Trim() != pc.Unit.Trim())
                            {
                                pc.Unit = UNIT;
                                InformTreeViewWithChanges(pc, TTDParamView.UNIT);
                            }
                        }
                        string IGV_GET = e.Cell.Row.Cells[TTDParamView.GV_GET].Value.ToString();
                        if (e.Cell.Column.Key == TTDParamView.GV_GET)
                        {
                            if (IGV_GET.Trim() != pc.GlobalVariableName.Trim())
                            {
                                pc.GlobalVariableName = IGV_GET;
                                InformTreeViewWithChanges(pc, TTDParamView.GV_GET);
                            }
                        }
                        string IGV_SET = e.Cell.Row.Cells[TTDParamView.GV_SET].Value.ToString();
                        if (e.Cell.Column.Key == TTDParamView.GV_SET)
                        {
                            if (IGV_SET.Trim() != pc.GlobalVariableNameOther.Trim())
                            {
                                pc.GlobalVariableNameOther = IGV_SET;
                                InformTreeViewWithChanges(pc, TTDParamView.GV_SET);
                            }
                        }
                        break;

                    case QTMInterface.IOType.Output:
                        string LL = e.Cell.Row.Cells[TTDParamView.LOWER_LIMIT].Value.ToString();
                        if (e.Cell.Column.Key == TTDParamView.LOWER_LIMIT)
                        {
                            if (LL.Trim() != pc.LowerLimit.Trim())
                            {
                                //Conver hard coded hex, e.g., 0xffffffff, to decimal before save
                                if (pc.DataType == DataType.Hex)
                                {
                                    // Uses the same hex-to-decimal storage as input values; an LL
                                    // of "10" is stored as "16".
                                    pc.LowerLimit = Int32.Parse(LL, NumberStyles.HexNumber).ToString();
                                }
                                else pc.LowerLimit = LL;
                                InformTreeViewWithChanges(pc, TTDParamView.LOWER_LIMIT);
                            }
                        }
                        string UL = e.Cell.Row.Cells[TTDParamView.UPPER_LIMIT].Value.ToString();
                        if (e.Cell.Column.Key == TTDParamView.UPPER_LIMIT)
                        {
                            if (UL.Trim() != pc.UpperLimit.Trim())
                            {
                                //Conver hard coded hex, e.g., 0xffffffff, to decimal before save
                                if (pc.DataType == DataType.Hex)
                                {
                                    pc.UpperLimit = Int32.Parse(UL, NumberStyles.HexNumber).ToString();
                                }
                                else pc.UpperLimit = UL;
                                InformTreeViewWithChanges(pc, TTDParamView.UPPER_LIMIT);
                            }
                        }
                        string ODL = e.Cell.Row.Cells[TTDParamView.DATA_LOGGING].Value.ToString().Trim().ToUpper();
                        if (e.Cell.Column.Key == TTDParamView.DATA_LOGGING)
                        {
                            if (ODL == "TRUE")
                            {
                                if (pc.chkEnableDataLogging != CheckState.Checked)
                                {
                                    this.OnDataLoggingChanged(this, CheckState.Checked);
                                    InformTreeViewWithChanges(pc, TTDParamView.DATA_LOGGING_ENABLED);
                                }
                                pc.bEnableDataLogging = true;
                            }
                            else if (ODL == "FALSE")
                            {
                                if (pc.chkEnableDataLogging != CheckState.Unchecked)
                                {
                                    this.OnDataLoggingChanged(this, CheckState.Unchecked);
                                    InformTreeViewWithChanges(pc, TTDParamView.DATA_LOGGING_DISABLED);
                                }
                                pc.bEnableDataLogging = false;
                            }
                        }
                        string CH = e.Cell.Row.Cells[TTDParamView.CHARTING_ENABLED].Value.ToString().Trim().ToUpper();
                        if (e.Cell.Column.Key == TTDParamView.CHARTING_ENABLED)
                        {
                            if (CH == "TRUE")
                            {
                                if (pc.chkEnableCharting != CheckState.Checked)
                                {
                                    InformTreeViewWithChanges(pc, TTDParamView.CHARTING_ENABLED);
                                }
                                pc.bEnableCharting = true;
                            }
                            else if (CH == "FALSE")
                            {
                                if (pc.chkEnableCharting != CheckState.Unchecked)
                                {
                                    InformTreeViewWithChanges(pc, TTDParamView.CHARTING_DISABLED);
                                }
                                pc.bEnableCharting = false;
                            }
                        }

                        string OD = e.Cell.Row.Cells[TTDParamView.DESCRIPTION].Value.ToString();
                        if (e.Cell.Column.Key == TTDParamView.DESCRIPTION)
                        {
                            if (OD.Trim() != pc.Description.Trim())
                            {
                                pc.Description = OD;
                                InformTreeViewWithChanges(pc, TTDParamView.DESCRIPTION);
                            }
                        }
                        string OUNIT = e.Cell.Row.Cells[TTDParamView.UNIT].Value.ToString();
                        if (e.Cell.Column.Key == TTDParamView.UNIT)
                        {
                            if (OUNIT.Trim() != pc.Unit.Trim())
                            {
                                pc.Unit = OUNIT;
                                InformTreeViewWithChanges(pc, TTDParamView.UNIT);
                            }
                        }
                        string OGV_GET = e.Cell.Row.Cells[TTDParamView.GV_GET].Value.ToString();
                        if (e.Cell.Column.Key == TTDParamView.GV_GET)
                        {
                            if (OGV_GET.Trim() != pc.GlobalVariableName.Trim())
                            {
                                pc.GlobalVariableName = OGV_GET;
                                InformTreeViewWithChanges(pc, TTDParamView.GV_GET);
                            }
                        }
                        string OGV_SET = e.Cell.Row.Cells[TTDParamView.GV_SET].Value.ToString();
                        if (e.Cell.Column.Key == TTDParamView.GV_SET)
                        {
                            if (OGV_SET.Trim() != pc.GlobalVariableNameOther.Trim())
                            {
                                pc.GlobalVariableNameOther = OGV_SET;
                                InformTreeViewWithChanges(pc, TTDParamView.GV_SET);
                            }
                        }
                        string OGV_LL = e.Cell.Row.Cells[TTDParamView.GV_LL_GET].Value.ToString();
                        if (e.Cell.Column.Key == TTDParamView.GV_LL_GET)
                        {
                            // Unlike the other columns, this one is written and reported without
                            // comparing it to the stored value.
                            pc.GlobalVariableForLL = OGV_LL;
                            InformTreeViewWithChanges(pc, TTDParamView.GV_LL_GET);
                        }
                        string OGV_UL = e.Cell.Row.Cells[TTDParamView.GV_UL_GET].Value.ToString();
                        if (e.Cell.Column.Key == TTDParamView.GV_UL_GET)
                        {
                            if (OGV_UL.Trim() != pc.GlobalVariableForUL.Trim())
                            {
                                pc.GlobalVariableForUL = OGV_UL;
                                InformTreeViewWithChanges(pc, TTDParamView.GV_UL_GET);
                            }
                        }
                        break;
                }
            }
            catch(Exception exc)
            {
                TraceMessage.Write(this.ToString(), "UpdateParameter " + exc.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Raises OnRegistrationChanged, then OnParameterChanged, then records the cause under the
        /// parameter's name without duplicates. Example: editing Value, then Unit, then Value again
        /// on P1 leaves {P1: [Value, Unit]}. UndoAllChanges needs at least one entry to act.
        /// </summary>
        private void InformTreeViewWithChanges(ParameterCls tParam, string cause)
        {
            this.RegistrationChanged(cause);
            this.OnParameterChanged(this, new ParameterChangeEventArgs(
                tParam, ParameterState.DontCare, cause,
                this.checkBoxUpdateChangesToAll.Checked));

            List<string> modifiedList = null;
            if (modifiedParams.TryGetValue(tParam.Name, out modifiedList))
            {
                //if param name has been registered previously, but the
                //modification state has not been registered, add the new
                //modification state into the modifiedList
                if (!modifiedList.Contains(cause))
                {
                    modifiedList.Add(cause);
                }
            }
            else
            {
                modifiedList = new List<string>();
                modifiedList.Add(cause);
                modifiedParams.Add(tParam.Name, modifiedList);
            }
        }

        /// <summary>
        /// Compares the editor's logging flags with the parameter's, element by element. A
        /// difference, or any exception such as a list shorter than NoOfElements, counts as a
        /// change. Only then does it store a copy of the list and raise OnDataLoggingChanged with
        /// the parameter's resulting state.
        /// </summary>
        private void UpdateArrayDataLogging(ParameterCls parameter, ArrayList dList)
        {
            try
            {
                bool changed = false;
                try
                {
                    for (int d = 0; d < parameter.NoOfElements; d++)
                    {
                        if (parameter.EnableDataLogging[d].ToString() != dList[d].ToString())
                        {
                            changed = true;
                            break;
                        }
                    }
                }
                catch (Exception exc)
                {
                    changed = true;
                    TraceMessage.Write(this.ToString(), "UpdateArrayDataLogging 1 : " + exc.Message, TraceMessageType.Exception);
                }
                if (changed)
                {
                    parameter.EnableDataLogging = (ArrayList)dList.Clone();

                    this.OnDataLoggingChanged(this, parameter.chkEnableDataLogging);
                }
            }
            catch (Exception exc)
            {
                TraceMessage.Write(this.ToString(), "UpdateArrayDataLogging 2: " + exc.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Returns single values as stored and passes arrays through GetArrayDisplayValue. If that
        /// throws, the stored value is returned.
        /// </summary>
        public string GetDisplayValue(ParameterCls pc)
        {
            string ret = pc.Value;
            try
            {
                if (pc.NoOfElements > 1)
                {
                    ret = GetArrayDisplayValue(pc);
                }
            }
            catch (Exception exc)
            {
                TraceMessage.Write("RALNOZA.QTMApplication.TTDParamView", "GetDisplayValue " + pc.Name + " " + exc.Message, TraceMessageType.Exception);
                return pc.Value;
            }
            return ret;
        }

        /// <summary>
        /// DisplayHint 0 or exactly 256 returns the stored text. Otherwise each comma-separated
        /// element goes through the parameter's own GetDisplayValue and the results are joined with
        /// ", ", so "0,1" becomes "&lt;display of 0&gt;, &lt;display of 1&gt;". An element that
        /// fails is traced and left out.
        /// </summary>
        public string GetArrayDisplayValue(ParameterCls pc)
        {
            if (pc.DisplayHint == 0 || pc.DisplayHint == 256) return pc.Value;

            string retVal = "";
            string[] constraints = pc.Constraints.Trim().Split(';');
            string[] args = pc.Value.Trim().Split(',');

            for (int i = 0; i < args.Length; i++)
            {
                try
                {
                    if (i == 0) retVal = pc.GetDisplayValue(args[i].Trim());
                    else retVal = retVal + ", " + pc.GetDisplayValue(args[i].Trim());
                }
                catch (Exception exc)
                {
                    TraceMessage.Write("RALNOZA.QTMApplication.TTDParamView", "GetArrayDisplayValue " + exc.Message,
                        TraceMessageType.Exception);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Linear search by exact, case-sensitive name. The first match wins, and null means not
        /// found; the InitializeRow handlers then store null as the row tag.
        /// </summary>
        public ParameterCls GetParameter(string parameterName)
        {
            try
            {
                foreach (ParameterCls ParamForThis in this.parameters)
                {
                    if (ParamForThis.Name == parameterName)
                    {
                        return ParamForThis;
                    }
                }
            }
            catch (Exception exc)
            {
                TraceMessage.Write("RALNOZA.QTMApplication.TTDParamView", "GetParameter " + exc.Message, TraceMessageType.Exception);
            }
            return null;
        }

        /// <summary>
        /// Decided by the suffix of TestType. .NET tests skip the element-count checks on array
        /// text.
        /// </summary>
        private bool IsDotNetTest()
        {
            return this.testType != null && this.testType.EndsWith("DotNetTest");
        }

        private void RegistrationChanged(string cause)
        {
            if (this.OnRegistrationChanged != null) this.OnRegistrationChanged(this, cause);
        }

        /// <summary>
        /// Only sets the EditButton style; the dialog itself is opened by the ClickCellButton
        /// handlers.
        /// </summary>
        public static void ShowCustomDialog(UltraGridCell cell)
        {
            try
            {
                cell.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.EditButton;
            }
            catch (Exception exc)
            {
                TraceMessage.Write("RALNOZA.QTMApplication.TTDParamView", "ShowFileDialog " + exc.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Parses ';'-separated constraints into names and integer values. An entry with '=' is
        /// read as name=number, as in "Off=0". An entry with a space, comma, period or colon is
        /// read as number then name, as in "0 Off". An entry whose number fails to parse keeps its
        /// whole text as the name and takes the previous value plus one. Returns false only for
        /// empty constraints.
        /// </summary>
        public static bool CreateNameValueList(string constraints, out ArrayList names, out ArrayList values)
        {
            names = new ArrayList();
            values = new ArrayList();
            if (constraints.Trim().Length == 0) return false;
            try
            {
                
                constraints = constraints.Trim();
                string[] cparts = constraints.Trim().Split(';');
                int len = cparts.Length;
                // A trailing ';', such as the one ApplyDisplayHint adds for nullable parameters,
                // leaves an empty last piece, which is not counted.
                if (cparts[cparts.Length - 1] == string.Empty) len--;
                int index = -1;

                for (int i = 0; i < len; i++)
                {
                    // Defaults for the '=' form: the value comes from the right part and the name
                    // from the left.
                    int iPosition = 1, sPosition = 0;
                    string[] parts = cparts[i].Split('=');

                    if (parts.Length < 2)
                    {
                        cparts[i] = cparts[i].Trim();
                        char[] delimiterChars = new char[] { ' ', ',', '.', ':' };
                        parts = new string[2];
                        // Example: "5 Five" splits at the space into value 5 and name "Five".
                        int firstIndex = cparts[i].IndexOfAny(delimiterChars);
                        if (firstIndex >= 0)
                        {
                            iPosition = 0;
                            sPosition = 1;
                            parts[iPosition] = cparts[i].Substring(0, firstIndex);
                            parts[sPosition] = cparts[i].Substring(firstIndex + 1);
                        }
                        else
                        {
                            // Without a delimiter both parts hold the same text, so the parse
                            // succeeds only for a number. "7" gives name "7" with value 7.
                            parts[iPosition] = cparts[i];
                            parts[sPosition] = cparts[i];
                        }
                    }

                    string name = cparts[i].Trim();
                    if (parts.Length > 1)
                    {
                        name = parts[sPosition];
                        try
                        {
                            index = int.Parse(parts[iPosition].Trim());
                        }
                        catch
                        {
                            // Example: "Red;Green" gives values 0 and 1, because index starts at
                            // -1.
                            name = cparts[i].Trim();
                            index++;
                        }
                    }
                    else
                    {
                        index++;
                    }

                    names.Add(name);
                    values.Add(index);
                }
            }
            catch { }
            return true;
        }

        /// <summary>
        /// Turns the cell into a drop-down list. Enum lists map each name to its integer value and
        /// show "value  name" when QTMUtility reports two parts for every constraint. Plain lists
        /// use each trimmed entry as both value and text. In a boolean list with a third entry,
        /// that entry is blanked to give an empty choice.
        /// </summary>
        public static void ShowDropDown(UltraGridCell cell, string constraints, bool enumType, DataType dType)
        {
            try
            {
                string[] elements = constraints.Trim().Split(';');
                string value = cell.Value.ToString();
                if (elements.Length > 0)
                {
                    cell.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
                    ValueList vl = new Infragistics.Win.ValueList();
                    if (enumType)
                    {
                        ArrayList names, values;
                        if (CreateNameValueList(constraints, out names, out values))
                        {
                            bool u2 = QTMUtility.IsAllConstraintsHaveTwoParts(constraints);
                            for (int i = 0; i < names.Count; i++)
                            {
                                ValueListItem item = new Infragistics.Win.ValueListItem();
                                item.DataValue = (int)values[i];
                                item.DisplayText = u2 ? String.Format("{0}  {1}", values[i].ToString(), names[i].ToString()) : names[i].ToString();
                                vl.ValueListItems.Add(item);
                                // Example: cell text "1" that matches value 1 is rewritten as the
                                // integer 1, under the guard, so the list shows the item's name.
                                if (value == values[i].ToString())
                                {
                                    TTDParamView.updatingTextValues = true;
                                    cell.Value = (int)values[i];
                                    TTDParamView.updatingTextValues = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < elements.Length; i++)
                        {
                            vl.ValueListItems.Add(elements[i].Trim(), elements[i].Trim());
                        }
                    }
                    if (dType == DataType.Boolean && vl.ValueListItems.Count > 2)
                    {
                        vl.ValueListItems[2].DisplayText = "";
                        vl.ValueListItems[2].DataValue = "";
                    }
                    cell.ValueList = vl; // associate this value list with the cell
                }
            }
            catch (Exception exc)
            {
                TraceMessage.Write("RALNOZA.QTMApplication.TTDParamView", "ShowDropDown " + exc.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// After a load, activates the Value cell of each top-level input row that has a display
        /// hint, so the activation handler installs its dropdown or button. It also highlights
        /// mixed values and finally leaves the first row's Value cell active. Output rows only get
        /// the highlight; child rows are handled when their parent expands.
        /// </summary>
        private void ActivateRowsOnce()
        {
            try
            {
                ParameterCls ParamForThis;

                if (refreshInputParam)
                {
                    foreach (UltraGridRow AllRows in ultraGridInput.Rows)
                    {
                        ParamForThis = (ParameterCls)AllRows.Cells[TTDParamView.VALUE].Row.Tag;
                        if (ParamForThis.DisplayHint != 0)
                        {
                            AllRows.Cells[TTDParamView.VALUE].Activate(); //do this so that the '...' dialog button shows up
                        }

                        //Changing BackgroundColor for values that need user attention
                        ChangeBGColorForDifferenValues(AllRows, ParamForThis);
                    }

                    //At this point we are done with setting the drop down lists and file selection hints, so lets make sure that the first row is active
                    //on the Input Parameters grid.
                    if ((ultraGridInput.Rows.Count > 0) && !ultraGridInput.Rows[0].Cells[TTDParamView.VALUE].Activated)
                    {
                        ultraGridInput.Rows[0].Cells[TTDParamView.VALUE].Activate();
                    }
                }

                foreach (UltraGridRow AllRows in ultraGridOutput.Rows)
                {
                    ParamForThis = (ParameterCls)AllRows.Cells[TTDParamView.VALUE].Row.Tag;
                    ChangeBGColorForDifferenValues(AllRows, ParamForThis);
                }

                FormatGrid(this.ultraGridInput);
            }
            catch (Exception exc)
            {
                TraceMessage.Write("RALNOZA.QTMApplication.TTDParamView", "ActivateRowsOnce " + exc.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Highlights only when the folder scan found more than one distinct value, and the tooltip
        /// lists them one per line. Example: X = 1, 2, 1 in three tests gives two values and a
        /// highlight; 1, 1, 1 gives one value and no highlight.
        /// </summary>
        private void ChangeBGColorForDifferenValues(UltraGridRow row, ParameterCls tParam)
        {
            if (paramsWithDifferentValues.ContainsKey(tParam.Name))
            {
                List<string> values = new List<string>();
                paramsWithDifferentValues.TryGetValue(tParam.Name, out values);

                if (values != null && values.Count > 1)
                {
                    row.Cells[TTDParamView.VALUE].Appearance.BackColor = DIFFERENT_VALUES_COLOR;
                    row.Cells[TTDParamView.VALUE].ToolTipText = string.Join("\n", values.ToArray());
                }
            }
        }

        /// <summary>
        /// Stores the settings used by the tooltip handlers and shows or hides cell tips in both
        /// grids to match.
        /// </summary>
        public void OnConfigInfo(WSpaceConfig wConf)
        {
            try
            {
                wsc = wConf;
                if (wsc.ShowToolTips)
                {
                    ultraGridInput.DisplayLayout.Override.TipStyleCell = TipStyle.Show;
                    ultraGridOutput.DisplayLayout.Override.TipStyleCell = TipStyle.Show;
                }
                else
                {
                    ultraGridInput.DisplayLayout.Override.TipStyleCell = TipStyle.Hide;
                    ultraGridOutput.DisplayLayout.Override.TipStyleCell = TipStyle.Hide;
                }
            }
            catch (Exception exc)
            {
                TraceMessage.Write("RALNOZA.QTMApplication.TTDParamView", "OnConfigInfo " + exc.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Assigning a set drops all folder-view state, clones the set for undo and, outside folder
        /// view, loads it at once. Null clears the state without loading.
        /// </summary>
        public ParameterCollection Parameters
        {
            set
            {
                this.parameters = value;
                modifiedParams.Clear();
                this.originalDuplicatedParams.Clear();
                if (this.originalParameters != null) this.originalParameters.Clear();
                this.duplicatedParams.Clear();
                paramsWithDifferentValues.Clear();
                linkParams.Clear();
                if (value != null)
                {
                    this.originalParameters = parameters.Clone();
                    if (!this.isFolder) LoadParameters();
                }
            }
        }

        /// <summary>
        /// Walks the folder subtree depth first, handling children before each node's own
        /// parameters. The first parameter of each name goes into parameters; later ones are kept
        /// as duplicates with their test path and a clone for undo. Every node's Tag must be a
        /// BaseTest. Names from active link nodes are collected so their cells can be locked.
        /// </summary>
        private void AddParamsForAllTests(UltraTreeNode folder)
        {
            foreach(UltraTreeNode n in folder.Nodes)
            {
                if(n.Nodes.Count > 0)
                {
                    AddParamsForAllTests(n);
                }
                foreach (ParameterCls p in ((BaseTest)n.Tag).Properties.Parameters)
                {
                    if (!this.parameters.HasParameter(p.Name))
                    {
                        this.parameters.Add(p);
                    }
                    else
                    {
                        this.duplicatedParams.Add(new DuplicatedParam(((BaseTest)n.Tag).TestPath, p));
                        this.originalDuplicatedParams.Add(new DuplicatedParam(((BaseTest)n.Tag).TestPath, (ParameterCls)p.Clone()));
                    }
                    if (((BaseTest)n.Tag).Properties.LinkNode)
                    {
                        if (((BaseTest)n.Tag).Properties.IsLinkActive == true && !linkParams.Contains(p.Name))
                            linkParams.Add(p.Name);
                    }
                }
            }
        }

        /// <summary>
        /// For each duplicated name, collects the distinct values of the duplicates, then adds the
        /// first occurrence's value. Example: values 1, 2, 1 give [2, 1]: the duplicates add 2 and
        /// then 1, and the first occurrence's 1 is already in the list.
        /// </summary>
        private void ParamsWithDifferentValues()
        {
            try
            {
                
                foreach (DuplicatedParam dp in this.duplicatedParams)
                {
                    if (paramsWithDifferentValues.ContainsKey(dp.Parameter.Name))
                    {
                        List<string> values = new List<string>();
                        paramsWithDifferentValues.TryGetValue(dp.Parameter.Name, out values);

                        if (values != null && !values.Contains(dp.Parameter.Value))
                            values.Add(dp.Parameter.Value);
                    }
                    else
                    {
                        List<string> values = new List<string>();
                        values.Add(dp.Parameter.Value);
                        paramsWithDifferentValues.Add(dp.Parameter.Name, values);
                    }
                }
                foreach (ParameterCls p in this.parameters)
                {
                    if (paramsWithDifferentValues.ContainsKey(p.Name))
                    {
                        List<string> values = new List<string>();
                        paramsWithDifferentValues.TryGetValue(p.Name, out values);

                        if (values != null && !values.Contains(p.Value))
                        {
                            values.Add(p.Value);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                TraceMessage.Write("RALNOZA.QTMApplication.TTDParamView", "SetFlagForDifferentValues " + exc.Message, TraceMessageType.Exception);
            }
        }

        public void ClearParameterDescriptionBox()
        {
            this.labelParamName.Text = "";
            this.textBoxParamDescrip.Text = "";
        }

        /// <summary>
        /// Rebuilds both grids from parameters on the UI thread. Painting and row sync are
        /// suspended and loadingParameters is set; pending edits are cancelled, the data sets
        /// reset, rows added, relations built and bound, saved layouts applied and rows activated.
        /// The finally block always resumes painting and clears the flag. When refreshInputParam is
        /// false, the input grid keeps its contents.
        /// </summary>
        private void LoadParameters()
        {
            if (this.InvokeRequired)
            {
                MethodInvoker method = () => { LoadParameters(); };
                this.BeginInvoke(method);
                return;
            }

            try
            {
                ultraGridInput.BeginUpdate(); //Notify to stop rendering the ultragrid
                ultraGridInput.SuspendRowSynchronization();

                ultraGridOutput.BeginUpdate();
                ultraGridOutput.SuspendRowSynchronization();

                ClearParameterDescriptionBox();
                loadingParameters = true;

                if (this.parameters != null)
                {
                    propertyGrid1.SelectedObject = this.parameters;
                    // Pending edits are cancelled so they are not written into the tables that are
                    // about to be discarded.
                    if (refreshInputParam && ultraGridInput.ActiveCell != null && ultraGridInput.ActiveCell.IsInEditMode)
                        ultraGridInput.ActiveCell.CancelUpdate();
                    if (ultraGridOutput.ActiveCell != null && ultraGridOutput.ActiveCell.IsInEditMode)
                        ultraGridOutput.ActiveCell.CancelUpdate();
                    // Link nodes are always read-only. Any other load clears the stored flag,
                    // although the ReadOnly getter may still force it on.
                    if (isLinkNode)
                    {
                        ReadOnly = true;
                    }
                    else
                    {
                        ReadOnly = false;
                    }

                    ResetDataSources();

                    // Adds the reused main tables to the new data sets that ResetDataSources
                    // created.
                    if (refreshInputParam)
                        paramDataSetInput.Tables.Add(paramTableInput);
                    paramDataSetOutput.Tables.Add(paramTableOutput);

                    // Each parameter goes to one grid: outputs always, inputs only when inputs are
                    // refreshed. A parameter that is neither input nor output is skipped.
                    foreach (ParameterCls pc in this.parameters)
                    {
                        if (pc.IsOutput)
                        {
                            AddOutputParam(pc);
                        }
                        else if (pc.IsInput && refreshInputParam)
                        {
                            AddInputParam(pc);
                        }
                    }

                    BindDataSource();

                    try
                    {
                        //We only load the layout, if the input parameters have changed (or about to be changed) 
                        //This will lead to a nice performance improvement when we are handling duplicated parameters
                        if (refreshInputParam)
                        {
                            string iLayoutFile = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath),
                                System.IO.Path.Combine(QTM.FeatureConfigInfo.ConfigDirectory, "InputParamGrid.config"));
                            if (System.IO.File.Exists(iLayoutFile))
                            {
                                ultraGridInput.DisplayLayout.LoadFromXml(iLayoutFile, PropertyCategories.All);
                            }

                            // Applied after the saved layout, so the multi-line settings hold
                            // whatever the file contains.
                            EnableMultirowEditingInputParams();
                        }

                    }
                    catch { }

                    try
                    {
                        string oLayoutFile = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath),
                            System.IO.Path.Combine(QTM.FeatureConfigInfo.ConfigDirectory, "OutputParamGrid.config"));
                        if (System.IO.File.Exists(oLayoutFile))
                        {
                            ultraGridOutput.DisplayLayout.LoadFromXml(oLayoutFile, PropertyCategories.All);
                        }
                    }
                    catch { }

                    // Cleared before FormatGrid and ActivateRowsOnce, so the activations they
                    // cause are handled normally.
                    loadingParameters = false;

                    if(refreshInputParam)
                        FormatGrid(this.ultraGridInput);
                    // This check also shows or collapses the output pane.
                    if (IsShowOutputGrid())
                    {
                        FormatGrid(this.ultraGridOutput);
                    }
                    ActivateRowsOnce();
                }
                else
                {
                    paramTableOutput.Clear();
                    if(refreshInputParam)
                        paramTableInput.Clear();
                }
                QTM.StatusBar.DebugMessage = "Parameters loaded.";
            }
            catch (Exception exc)
            {
                // Load errors are shown to the user as well as traced.
                AppMessageDialog.Show(string.Format("RALNOZA.QTMApplication.TTDParamView, Current Node {0}", exc.Message), DialogResult.OK, MessageDialogType.Exception);

                TraceMessage.Write("RALNOZA.QTMApplication.TTDParamView", "CurrentNode " + exc.Message, TraceMessageType.Exception);
            }
            finally
            {
                loadingParameters = false;
                ultraGridInput.EndUpdate(); //Notify to start rendering the ultragrid
                ultraGridInput.ResumeRowSynchronization();
                ultraGridOutput.EndUpdate(); //Notify to start rendering the ultragrid
                ultraGridOutput.ResumeRowSynchronization();

                ultraGridInput.Refresh();
                ultraGridOutput.Refresh();
                ultraGridInput.UpdateData();
                ultraGridOutput.UpdateData();
            }
        }

        /// <summary>
        /// Lets Description and Value cells in the top band wrap and grow while they are edited.
        /// </summary>
        private void EnableMultirowEditingInputParams()
        {
            if (ultraGridInput.DisplayLayout.Bands.Count == 0) return;
            ultraGridInput.DisplayLayout.Bands[0].Columns[TTDParamView.DESCRIPTION].AutoSizeEdit = DefaultableBoolean.True;
            ultraGridInput.DisplayLayout.Bands[0].Columns[TTDParamView.DESCRIPTION].CellMultiLine = DefaultableBoolean.True;
            ultraGridInput.DisplayLayout.Bands[0].Columns[TTDParamView.VALUE].AutoSizeEdit = DefaultableBoolean.True;
            ultraGridInput.DisplayLayout.Bands[0].Columns[TTDParamView.VALUE].CellMultiLine = DefaultableBoolean.True;
        }

        /// <summary>
        /// Has side effects. When the main output table has rows it shows the output grid and its
        /// pane; otherwise it hides the grid and collapses the pane. Rows held only in child tables
        /// do not count.
        /// </summary>
        private bool IsShowOutputGrid()
        {
            if (this.paramTableOutput.Rows.Count > 0)
            {
                this.ultraGridOutput.Visible = true;
                this.splitContainer2.Panel2Collapsed = false;
                return true;
            }

            this.ultraGridOutput.Visible = false;
            this.splitContainer2.Panel2Collapsed = true;
            return false;
        }

        delegate void BindDataSource_Delegate();
        /// <summary>
        /// Binds the source of two infragistic grids
        /// </summary>
        private void BindDataSource()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new BindDataSource_Delegate(BindDataSource));
                return;
            }

            // Relations are created before the data set is assigned, so the grid builds its child
            // bands from them. Column and band headers are then hidden, TopColHeaderFilter draws
            // one header strip above the rows, and the first row is moved down to make room for
            // it.
            if (refreshInputParam)
            {
                this.CreateRelations(this.paramDataSetInput, INPUT_PARAM_TABLE, this.inputParamRelations);
                this.ultraGridInput.DataSource = paramDataSetInput;
                this.GridSettings(this.ultraGridInput);
                ultraGridInput.CreationFilter = inputGridFilter = new TopColHeaderFilter(this.ultraGridInput);
                SetFirstRowSpacing(ultraGridInput, inputLastFirstRow, inputGridFilter);
            }

            this.CreateRelations(this.paramDataSetOutput, OUTPUT_PARAM_TABLE, this.outputParamRelations);
            this.ultraGridOutput.DataSource = paramDataSetOutput;
            this.GridSettings(this.ultraGridOutput);
            ultraGridOutput.CreationFilter = outputGridFilter = new TopColHeaderFilter(this.ultraGridOutput);
            SetFirstRowSpacing(ultraGridOutput, outputLastFirstRow, outputGridFilter);
        }

        /// <summary>
        /// Empties the current data sets and replaces them with new ones. Relations are removed
        /// first so their tables can leave the set. The tables are taken out so the reused main
        /// table can be added to the next set, because a DataTable belongs to only one DataSet at a
        /// time. The grids are unbound and relation IDs restart at 0.
        /// </summary>
        private void ResetDataSources()
        {
            if (refreshInputParam)
            {
                while (paramDataSetInput.Relations.Count > 0)
                {
                    paramDataSetInput.Relations.Remove(paramDataSetInput.Relations[0]);
                }
                foreach (DataTable dt in paramDataSetInput.Tables)
                {
                    paramDataSetInput.Tables[dt.TableName].Clear();
                }
                paramDataSetInput.Tables.Clear();
                paramDataSetInput = new DataSet();
                paramTableInput.Clear();
                this.ultraGridInput.DataSource = null;
                this.inputParamRelations.Clear();
            }

            while (paramDataSetOutput.Relations.Count > 0)
            {
                paramDataSetOutput.Relations.Remove(paramDataSetOutput.Relations[0]);
            }
            foreach (DataTable dt in paramDataSetOutput.Tables)
            {
                paramDataSetOutput.Tables[dt.TableName].Clear();
            }
            paramDataSetOutput.Tables.Clear();
            paramDataSetOutput = new DataSet();
            paramTableOutput.Clear();
            this.ultraGridOutput.DataSource = null;
            this.outputParamRelations.Clear();
        }

        /// <summary>
        /// Hides the key columns and all built-in headers in every band, since the creation filter
        /// supplies the visible header row. Column sizing is synchronized across bands so that
        /// single header row stays aligned with child rows.
        /// </summary>
        private void GridSettings(UltraGrid grid)
        {
            grid.DisplayLayout.Override.ExpansionIndicator = ShowExpansionIndicator.CheckOnExpand;
            grid.DisplayLayout.Override.AllowColSizing = AllowColSizing.Synchronized;
            if (grid.DisplayLayout.Bands.Count > 0)
            {
                foreach (UltraGridBand ugb in grid.DisplayLayout.Bands)
                {
                    if (ugb.Columns.Exists(TTDParamView.ROW_ID))
                    {
                        ugb.Columns[TTDParamView.ROW_ID].Hidden = true;
                    }
                    if (ugb.Columns.Exists(TTDParamView.PARENT_ID))
                    {
                        ugb.Columns[TTDParamView.PARENT_ID].Hidden = true;
                    }
                    ugb.ColHeadersVisible = false;
                    ugb.HeaderVisible = false;
                }
            }
        }

        /// <summary>
        /// Registers the name with the next relation ID if it is new. The row then goes into the
        /// table named after its ParentName, which is created on first use, or into the main table
        /// when there is no parent. Errors such as a duplicate primary key are traced with the
        /// parameter name.
        /// </summary>
        private void AddInputParam(ParameterCls pc)
        {
            try
            {
                if (!inputParamRelations.ContainsKey(pc.Name))
                {
                    paramRelation relation = new paramRelation();
                    relation.ID = inputParamRelations.Count;
                    relation.FolderName = pc.ParentName;
                    inputParamRelations.Add(pc.Name, relation);
                }
                if (!string.IsNullOrEmpty(pc.ParentName))
                {
                    if (!paramDataSetInput.Tables.Contains(pc.ParentName))
                    {
                        paramDataSetInput.Tables.Add(this.GetInputTable(pc.ParentName));
                    }

                    DataRow row = paramDataSetInput.Tables[pc.ParentName].NewRow();
                    CreateInputDataRow(pc, row);
                    paramDataSetInput.Tables[pc.ParentName].Rows.Add(row);
                }
                else
                {
                    DataRow row = paramTableInput.NewRow();
                    CreateInputDataRow(pc, row);
                    paramTableInput.Rows.Add(row);
                }
            }
            catch (Exception exc)
            {
                TraceMessage.Write(this.ToString(), string.Format(
                    "Failed to add input Parameter {0}. \nError Messages:{1} {2}\nPossible reason: Test has more than one parameter with the same name. ",
                    pc.Name, exc.Message, exc.InnerException), TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Fills one input row. Example: the third distinct parameter gets relation ID 2, so its
        /// ROW_ID is 2, and any children get PARENT_ID 2 later. Hex values are shown as upper-case
        /// hex, so a stored "255" shows as "FF". A mixed logging state leaves the Data Logging cell
        /// empty.
        /// </summary>
        private void CreateInputDataRow(ParameterCls pc, DataRow row)
        {
            row[TTDParamView.PARAMETER_NAME] = pc.Name;
            row[TTDParamView.VALUE] = GetDisplayValue(pc);
            if (pc.DataType == DataType.Hex)
            {
                int v = Int32.Parse(pc.Value);
                row[TTDParamView.VALUE] = v.ToString("X");
            }
            if (pc.chkEnableDataLogging == CheckState.Checked)
            {
                row[TTDParamView.DATA_LOGGING] = true;
            }
            else if (pc.chkEnableDataLogging == CheckState.Unchecked)
            {
                row[TTDParamView.DATA_LOGGING] = false;
            }
            row[TTDParamView.UNIT] = pc.Unit;
            row[TTDParamView.DESCRIPTION] = pc.Description;
            row[TTDParamView.GV_GET] = pc.GlobalVariableName;
            row[TTDParamView.GV_SET] = pc.GlobalVariableNameOther;
            row[TTDParamView.ROW_ID] = inputParamRelations.Count - 1;
        }

        /// <summary>
        /// Every input table, main or child, has the same columns with ROW_ID as primary key, so
        /// rows can be merged into the main table or related to their parent through PARENT_ID.
        /// </summary>
        private DataTable GetInputTable(string tableName)
        {
            DataTable table = new DataTable(tableName);
            table.Columns.Add(TTDParamView.PARAMETER_NAME);
            table.Columns.Add(TTDParamView.VALUE);
            table.Columns.Add(TTDParamView.DATA_LOGGING);
            table.Columns.Add(TTDParamView.UNIT);
            table.Columns.Add(TTDParamView.DESCRIPTION);
            table.Columns.Add(TTDParamView.GV_SET);
            table.Columns.Add(TTDParamView.GV_GET);
            table.Columns.Add(TTDParamView.PARENT_ID, typeof(int));
            table.Columns.Add(TTDParamView.ROW_ID, typeof(int));
            table.PrimaryKey = new DataColumn[] { table.Columns[TTDParamView.ROW_ID] };
            return table;
        }

        /// <summary>
        /// Output counterpart of GetInputTable, adding limit, logging-condition, charting and limit
        /// global-variable columns.
        /// </summary>
        private DataTable GetOutputTable(string tableName)
        {
            DataTable table = new DataTable(tableName);
            table.Columns.Add(TTDParamView.PARAMETER_NAME);
            table.Columns.Add(TTDParamView.LOWER_LIMIT);
            table.Columns.Add(TTDParamView.VALUE);
            table.Columns.Add(TTDParamView.UPPER_LIMIT);
            table.Columns.Add(TTDParamView.DATA_LOGGING);
            table.Columns.Add(TTDParamView.LOGGING_CONDITION);
            table.Columns.Add(TTDParamView.CHARTING_ENABLED);
            table.Columns.Add(TTDParamView.UNIT);
            table.Columns.Add(TTDParamView.DESCRIPTION);
            table.Columns.Add(TTDParamView.GV_SET);
            table.Columns.Add(TTDParamView.GV_GET);
            table.Columns.Add(TTDParamView.GV_LL_GET);
            table.Columns.Add(TTDParamView.GV_UL_GET);
            table.Columns.Add(TTDParamView.PARENT_ID, typeof(int));
            table.Columns.Add(TTDParamView.ROW_ID, typeof(int));
            table.PrimaryKey = new DataColumn[] { table.Columns[TTDParamView.ROW_ID] };
            return table;
        }

        /// <summary>
        /// Uses the same grouping as AddInputParam, with the output relation map and the output
        /// tables.
        /// </summary>
        private void AddOutputParam(ParameterCls pc)
        {
            try
            {
                if (!outputParamRelations.ContainsKey(pc.Name))
                {
                    paramRelation relation = new paramRelation();
                    relation.ID = outputParamRelations.Count;
                    relation.FolderName = pc.ParentName;
                    outputParamRelations.Add(pc.Name, relation);
                }
                if (!string.IsNullOrEmpty(pc.ParentName))
                {
                    if (!paramDataSetOutput.Tables.Contains(pc.ParentName))
                    {
                        paramDataSetOutput.Tables.Add(this.GetOutputTable(pc.ParentName));
                    }
                    DataRow row = paramDataSetOutput.Tables[pc.ParentName].NewRow();
                    CreateOutputDataRow(pc, row);
                    paramDataSetOutput.Tables[pc.ParentName].Rows.Add(row);
                }
                else
                {
                    DataRow row = paramTableOutput.NewRow();
                    CreateOutputDataRow(pc, row);
                    paramTableOutput.Rows.Add(row);
                }
            }
            catch (Exception exc)
            {
                TraceMessage.Write(this.ToString(), string.Format(
                    "Failed to add output Parameter {0}. \nError Messages:{1} {2}\nPossible reason: Test has more than one parameter with the same name. ",
                    pc.Name, exc.Message, exc.InnerException), TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Hex limits and values are stored as decimal text and shown as hex, so "16" shows as
        /// "10". Mixed logging or charting states leave those cells empty.
        /// </summary>
        private void CreateOutputDataRow(ParameterCls pc, DataRow row)
        {
            row[TTDParamView.PARAMETER_NAME] = pc.Name;

            //Convert decimal values back to hex before being displayed
            if (pc.DataType == DataType.Hex)
            {
                int v = Int32.Parse(pc.LowerLimit);
                row[TTDParamView.LOWER_LIMIT] = v.ToString("X");
                v = Int32.Parse(pc.Value);
                row[TTDParamView.VALUE] = v.ToString("X");
                v = Int32.Parse(pc.UpperLimit);
                row[TTDParamView.UPPER_LIMIT] = v.ToString("X");
            }
            else
            {
                row[TTDParamView.LOWER_LIMIT] = pc.LowerLimit;
                row[TTDParamView.VALUE] = pc.Value;
                row[TTDParamView.UPPER_LIMIT] = pc.UpperLimit;
            }
            if (pc.chkEnableDataLogging == CheckState.Checked)
            {
                row[TTDParamView.DATA_LOGGING] = true;
            }
            else if (pc.chkEnableDataLogging == CheckState.Unchecked)
            {
                row[TTDParamView.DATA_LOGGING] = false;
            }
            if (pc.chkEnableCharting == CheckState.Checked)
            {
                row[TTDParamView.CHARTING_ENABLED] = true;
            }
            else if (pc.chkEnableCharting == CheckState.Unchecked)
            {
                row[TTDParamView.CHARTING_ENABLED] = false;
            }
            row[TTDParamView.UNIT] = pc.Unit;
            row[TTDParamView.DESCRIPTION] = pc.Description;
            row[TTDParamView.GV_SET] = pc.GlobalVariableNameOther;
            row[TTDParamView.GV_GET] = pc.GlobalVariableName;
            row[TTDParamView.GV_LL_GET] = pc.GlobalVariableForLL;
            row[TTDParamView.GV_UL_GET] = pc.GlobalVariableForUL;
            row[TTDParamView.ROW_ID] = outputParamRelations.Count - 1;
        }

        /// <summary>
        /// Links each child table to its parent. A child table is named after its parent parameter,
        /// so that name finds the parent's relation. A parent without a ParentName lives in the
        /// main table; a parent with one lives in the table of that name. Otherwise the table is
        /// merged into the main table and removed. Example: Cfg (ID 0, main table) and Cfg.A
        /// (ParentName Cfg) link main.ROW_ID 0 to Cfg.PARENT_ID 0.
        /// </summary>
        private void CreateRelations(DataSet ds, string mainTableName, Dictionary<string, paramRelation> paramRelations)
        {
            UpdateParentIDs(ds, mainTableName, paramRelations);
            ArrayList recordedDeletes = new ArrayList(); //We are going to do the deletes distinctly to prevent looping through the tables and removing a table
            paramRelation relation;
            foreach (DataTable dt in ds.Tables)
            {
                if (dt.TableName != mainTableName)
                {
                    relation = null;
                    paramRelations.TryGetValue(dt.TableName, out relation);
                    if (relation != null && string.IsNullOrEmpty(relation.FolderName))
                    {
                        //If there is no folder then tie them to the main table
                        System.Data.DataRelation dr = new System.Data.DataRelation(dt.TableName + DateTime.Now.Ticks.ToString(),
                           ds.Tables[mainTableName].Columns[TTDParamView.ROW_ID],
                           dt.Columns[TTDParamView.PARENT_ID], false);
                        // The relation name ends with DateTime ticks so it differs between loads.
                        // The last constructor argument, false, creates no constraints, so child
                        // rows are not checked against their parents.
                        ds.Relations.Add(dr);
                    }
                    else if (relation != null && !string.IsNullOrEmpty(relation.FolderName) && ds.Tables.Contains(relation.FolderName))
                    {
                        System.Data.DataRelation dr = new System.Data.DataRelation(dt.TableName + DateTime.Now.Ticks.ToString(),
                           ds.Tables[relation.FolderName].Columns[TTDParamView.ROW_ID],
                           dt.Columns[TTDParamView.PARENT_ID], false);
                        ds.Relations.Add(dr);
                    }
                    else
                    {
                        //Put the rows in the main table
                        ds.Tables[mainTableName].Merge(dt);
                        recordedDeletes.Add(dt.TableName);
                    }
                }
            }

            foreach (string s in recordedDeletes)
            {
                ds.Tables.Remove(s);
            }
        }

        /// <summary>
        /// Gives every row of a child table the relation ID of the parameter the table is named
        /// after. Tables with no matching relation keep PARENT_ID empty and are merged into the
        /// main table in CreateRelations.
        /// </summary>
        private void UpdateParentIDs(DataSet ds, string mainTableName, Dictionary<string, paramRelation> relations)
        {
            foreach (DataTable dt in ds.Tables)
            {
                if (dt.TableName != mainTableName)
                {
                    paramRelation relation = null;
                    relations.TryGetValue(dt.TableName, out relation);
                    if (relation != null)
                    {
                        foreach (DataRow row in dt.Rows)
                        {
                            row[TTDParamView.PARENT_ID] = relation.ID;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes both saved grid layout files so the next load uses the built-in layouts. Errors
        /// are ignored.
        /// </summary>
        public void DefaultLayoutLoaded()
        {
            try
            {
                System.IO.FileInfo cfi = new System.IO.FileInfo(Application.ExecutablePath);

                string iLayoutFile = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath),
                    System.IO.Path.Combine(QTM.FeatureConfigInfo.ConfigDirectory, "InputParamGrid.config"));
                string oLayoutFile = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath),
                    System.IO.Path.Combine(QTM.FeatureConfigInfo.ConfigDirectory, "OutputParamGrid.config"));

                System.IO.File.Delete(iLayoutFile);
                System.IO.File.Delete(oLayoutFile);
            }
            catch { }
        }

        /// <summary>
        /// Public entry that applies the display-hint editor to any cell for a given parameter.
        /// Returns false only if HandleDisplayHints throws.
        /// </summary>
        public static bool CreateDropDownCell(ParameterCls param, UltraGridCell cell)
        {
            try
            {
                if (cell != null)
                {
                    HandleDisplayHints(cell, param);
                }
                return true;
            }
            catch (Exception exc)
            {
                TraceMessage.Write("RALNOZA.QTMApplication.TTDParamView", "CreateDropDownCell " + exc.Message, TraceMessageType.Exception);
                return false;
            }
        }

        /// <summary>
        /// Depth-first search by the Name cell's text. A matching row is returned without its
        /// children being searched, and the first match in grid order wins.
        /// </summary>
        private UltraGridRow FindRowByParamName(string paramName, IEnumerable<UltraGridRow> rows)
        {
            foreach (UltraGridRow row in rows)
            {
                if (row.Cells[PARAMETER_NAME].Value.ToString() == paramName)
                {
                    return row;
                }
                else if (row.ChildBands != null)
                {
                    foreach (UltraGridChildBand band in row.ChildBands)
                    {
                        UltraGridRow childRow = FindRowByParamName(paramName, band.Rows);
                        if (childRow != null)
                        {
                            return childRow;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Expands the row's parent, selects and activates the row, then switches to the Parameters
        /// tab. The control must sit four parent levels below an UltraTabControl that has a tab
        /// keyed "Parameters"; otherwise the cast or the lookup throws.
        /// </summary>
        private void HighlightParamRow(string paramName, UltraGrid grid)
        {
            UltraGridRow row = FindRowByParamName(paramName, grid.Rows);
            if (row != null)
            {
                if (row.HasParent())
                {
                    row.ParentRow.ExpandAll();
                }
                row.Selected = true;
                grid.ActiveRow = row;

                Infragistics.Win.UltraWinTabControl.UltraTabControl tabControl = (Infragistics.Win.UltraWinTabControl.UltraTabControl)this.Parent.Parent.Parent.Parent;
                tabControl.SelectedTab = tabControl.Tabs["Parameters"];
            }
        }

        /// <summary>
        /// Searches both grids, so a name present in both selects a row in each.
        /// </summary>
        public void HighlightParamRow(string paramName)
        {
            HighlightParamRow(paramName, this.ultraGridInput);
            HighlightParamRow(paramName, this.ultraGridOutput);
        }

        /// <summary>
        /// Infragistics bug fix for first row spacing.
        /// </summary>
        private void SetFirstRowSpacing(UltraGrid grid, UltraGridRow lastFirstRow, TopColHeaderFilter gridFilter)
        {
            if (grid.ActiveRowScrollRegion.FirstRow != null)
            {
                SetFirstRowSpacing(grid.ActiveRowScrollRegion.FirstRow, lastFirstRow, gridFilter);
            }
        }

        /// <summary>
        /// Moves the top row down by the header strip's height so the drawn headers do not cover
        /// it, and clears the spacing on the previous row. Passing the same row twice does nothing.
        /// </summary>
        private void SetFirstRowSpacing(UltraGridRow newFirstRow, UltraGridRow lastFirstRow, TopColHeaderFilter gridFilter)
        {
            if (lastFirstRow == newFirstRow) return;
            if (lastFirstRow != null)
            {
                lastFirstRow.RowSpacingBefore = 0;
            }
            newFirstRow.RowSpacingBefore = gridFilter.GetHeadersHeight();
            lastFirstRow = newFirstRow;
        }

        /// <summary>
        /// Does for newly shown child rows what ActivateRowsOnce does for top-level rows.
        /// Activating each hinted cell scrolls the grid, so afterwards the Value cell of the row
        /// that was first in view is activated again to restore the view.
        /// </summary>
        private void ultraGridInput_AfterRowExpanded(object sender, Infragistics.Win.UltraWinGrid.RowEventArgs e)
        {
            try
            {
                UltraGridRow prevTopRow = ultraGridInput.ActiveRowScrollRegion.FirstRow;        //Save the first row for the scrolling reference

                UltraGridRow row = e.Row.GetChild(ChildRow.First);
                ultraGridInput.BeginUpdate();
                while (row != null)
                {
                    ParameterCls ParamForThis = (ParameterCls)row.Cells[TTDParamView.VALUE].Row.Tag;

                    if (ParamForThis.DisplayHint != 0)
                    {
                        row.Cells[TTDParamView.VALUE].Activate(); //do this so that the '...' dialog button shows up
                    }

                    //Changing BackgroundColor for values that need user attention
                    ChangeBGColorForDifferenValues(row, ParamForThis);
                    row = row.GetSibling(SiblingRow.Next);

                }

                if (prevTopRow != null) prevTopRow.Cells[TTDParamView.VALUE].Activate();

                FormatGrid(this.ultraGridInput);

                ultraGridInput.EndUpdate();
                ultraGridInput.Update();
                ultraGridInput.Refresh();
            }
            catch { }
        }

        /// <summary>
        /// Applies the same two-step edit-mode rule as the input grid: the normal rule first, then
        /// the lock for active link parameters in folder view.
        /// </summary>
        private void ultraGridOutput_BeforeCellActivate(object sender, System.EventArgs e)
        {
            try
            {
                UltraGridCell cell = ((CancelableCellEventArgs)e).Cell;
                if (cell.Band.Index >= 0)
                {
                    SetOutputEditMode(cell.Band.Index, false, cell);
                }
                if (cell.Row != null)
                {
                    ParameterCls param = (ParameterCls)((UltraGridRow)cell.Row).Tag;
                    if (isFolder && linkParams.Count > 0 && linkParams.Contains(param.Name))
                    {
                        SetOutputEditMode(cell.Band.Index, true, cell);
                    }
                }
            }
            catch (Exception exc)
            {
                TraceMessage.Write(this.ToString(),
                    "ultraGridOutput_BeforeCellActivate " + exc.Message,
                    TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Only highlights mixed values in the new child rows, then restores the view the same way
        /// as the input handler.
        /// </summary>
        private void ultraGridOutput_AfterRowExpanded(object sender, Infragistics.Win.UltraWinGrid.RowEventArgs e)
        {
            try
            {
                UltraGridRow prevTopRow = ultraGridOutput.ActiveRowScrollRegion.FirstRow;        //Save the first row for the scrolling reference
                UltraGridRow row = e.Row.GetChild(ChildRow.First);
                ultraGridOutput.BeginUpdate();
                while (row != null)
                {
                    ParameterCls ParamForThis = (ParameterCls)row.Cells[TTDParamView.VALUE].Row.Tag;

                    ChangeBGColorForDifferenValues(row, ParamForThis);
                    row = row.GetSibling(SiblingRow.Next);
                }

                if (prevTopRow != null) prevTopRow.Cells[TTDParamView.VALUE].Activate();

                ultraGridOutput.EndUpdate();
                ultraGridOutput.Update();
                ultraGridOutput.Refresh();
            }
            catch { }
        }

        /// <summary>
        /// Saves the grid sizes whenever focus leaves the control.
        /// </summary>
        public void TTDParamView_Leave(object sender, EventArgs e)
        {
            this.SaveParamViewLayout();
        }

        /// <summary>
        /// Toolbar actions are available only to technicians; clicks from other users do nothing.
        /// </summary>
        private void toolStripParamView_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                if (QSecurity.IsTechnician)
                {
                    int i, j;
                    switch (e.ClickedItem.Name)
                    {
                        case "UndoAllChanges":
                            // Undo copies the original values back and reloads. In folder view
                            // with the sub-node checkbox ticked, duplicates are also restored from
                            // their clones, matched by test path and name. The outer BeginUpdate
                            // covers both the reload and the duplicate restore.
                            if (modifiedParams == null || modifiedParams.Count <= 0) return;
                            parameters.Copy(originalParameters);
                            this.ultraGridOutput.BeginUpdate();
                            this.ultraGridInput.BeginUpdate();
                            LoadParameters();
                            if (IsFolder && this.checkBoxUpdateChangesToAll.Checked)
                            {

                                foreach (DuplicatedParam dp in duplicatedParams)
                                {
                                    foreach (DuplicatedParam origdp in originalDuplicatedParams)
                                    {
                                        if (dp.TestPath == origdp.TestPath && dp.Parameter.Name == origdp.Parameter.Name)
                                        {
                                            dp.Copy(origdp);
                                        }
                                    }
                                }
                            }
                            this.ultraGridOutput.EndUpdate();
                            this.ultraGridInput.EndUpdate();
                            QTM.StatusBar.DebugMessage = "Undo all changes successfully.";
                            break;
                        case "ShowAllParams":
                            ShowAllParameters();
                            break;
                        case "SwitchView":
                            // Switches between the input grid and the property grid. Before the
                            // property grid is shown, each parameter's children array is rebuilt
                            // from ParentName so the property grid shows the hierarchy; switching
                            // back reloads the grids. In a locked group, the set is marked
                            // read-only for the property grid.
                            this.ultraGridInput.Visible = !this.ultraGridInput.Visible;
                            this.ultraGridInput.Dock = System.Windows.Forms.DockStyle.Fill;
                            this.propertyGrid1.Visible = !this.ultraGridInput.Visible;
                            this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
                            if (!this.ultraGridInput.Visible)
                            {
                                for (i = 0; i < this.parameters.Count; i++)
                                {
                                    this.parameters[i].children = new ParameterCls[0];
                                }
                                for (j = 0; j < this.parameters.Count; j++)
                                {
                                    if (!string.IsNullOrEmpty(this.parameters[j].ParentName))
                                    {
                                        ParameterCls parent = this.parameters.FindParam(this.parameters[j].ParentName);
                                        if (parent != null)
                                        {
                                            if (parent.children == null) parent.children = new ParameterCls[0];
                                            Array.Resize<ParameterCls>(ref parent.children, parent.children.Length + 1);
                                            parent.children[parent.children.Length - 1] = this.parameters[j];
                                        }
                                    }
                                }
                                this.propertyGrid1.SelectedObject = this.parameters;
                            }
                            else
                            {
                                LoadParameters();
                            }
                            if (propertyGrid1.SelectedObject != null && QSecurity.LockedQGroup)
                                TypeDescriptor.AddAttributes(this.parameters, new ReadOnlyAttribute(true));
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception exc)
            {
                TraceMessage.Write(this.ToString(), "ultraToolbarsManager1_ToolClick failed, " + exc.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Rebuilds the folder view: a fresh parameter set from every test under folderNode, the
        /// mixed-value map, a new undo clone and then a load. folderNode must be set first.
        /// </summary>
        private void ShowAllParameters()
        {
            this.ultraGridOutput.Visible = true;
            this.ultraGridInput.Visible = true;
            this.parameters = new ParameterCollection();
            this.modifiedParams.Clear();
            this.paramsWithDifferentValues = new Dictionary<string, List<string>>();
            AddParamsForAllTests(this.folderNode);
            ParamsWithDifferentValues();
            this.originalParameters = this.parameters.Clone();
            this.LoadParameters();

        }

        /// <summary>
        /// Scrolls the grid back to its leftmost column.
        /// </summary>
        private void FormatGrid(UltraGrid grid)
        {
            try
            {
                grid.ActiveColScrollRegion.Position = 0;
            }
            catch (Exception exc)
            {
                TraceMessage.Write(this.ToString(), "FormatGrid failed, " + exc.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Disabling greys the text, forbids updates, disables each top-level row and sets
        /// controlsDisabled, which every edit path and both edit-mode helpers check. Enabling
        /// reverses all of this and resets the cell appearance.
        /// </summary>
        public void EnableControls(bool enable)
        {
            DefaultableBoolean updateAllow = DefaultableBoolean.False;
            Activation activation = Activation.Disabled;
            controlsDisabled = true;

            if (enable)
            {
                updateAllow = DefaultableBoolean.True;
                activation = Activation.AllowEdit;
                controlsDisabled = false;
                this.ultraGridInput.DisplayLayout.Override.CellAppearance.Reset();
                this.ultraGridOutput.DisplayLayout.Override.CellAppearance.Reset();
            }
            else
            {
                this.ultraGridInput.DisplayLayout.Override.CellAppearance.ForeColor = Color.Gray;
                this.ultraGridOutput.DisplayLayout.Override.CellAppearance.ForeColor = Color.Gray;
            }

            this.ultraGridInput.DisplayLayout.Override.AllowUpdate = updateAllow;
            foreach (UltraGridRow row in ultraGridInput.Rows)
            {
                row.Activation = activation;
            }
            this.ultraGridOutput.DisplayLayout.Override.AllowUpdate = updateAllow;
            foreach (UltraGridRow row in ultraGridOutput.Rows)
            {
                row.Activation = activation;
            }
        }

        /// <summary>
        /// Appends the dropped text in braces to the Value of the row under the drop point, so
        /// "abc" plus "X" becomes "abc{X}". Drops outside a cell's text element are ignored.
        /// </summary>
        private void ultraGridInput_DragDrop(object sender, DragEventArgs e)
        {
            UIElement element = ultraGridInput.DisplayLayout.UIElement.ElementFromPoint(ultraGridInput.PointToClient(new Point(e.X, e.Y)));
            ultraGridInput_BeforeAutoSizeEdit(sender, new CancelableAutoSizeEditEventArgs(DefaultableBoolean.True));
            UltraGridRow row = element.GetContext(typeof(UltraGridRow), true) as UltraGridRow;
            if (row != null && element is EditorWithTextDisplayTextUIElement)
            {
                string cellValue = row.Cells[TTDParamView.VALUE].Value.ToString();
                cellValue = cellValue + "{" + e.Data.GetData(typeof(string)).ToString() + "}";
                row.Cells[TTDParamView.VALUE].Value = cellValue;
            }
        }

        /// <summary>
        /// Always allows a move, and scrolls one line when the pointer is within 20 pixels of the
        /// grid's top or bottom edge.
        /// </summary>
        private void ultraGridInput_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
            UltraGrid grid = sender as UltraGrid;
            Point pointInGrid = grid.PointToClient(new Point(e.X, e.Y));
            if (pointInGrid.Y < 20)
            {
                ultraGridInput.ActiveRowScrollRegion.Scroll(RowScrollAction.LineUp);
                return;
            }
            if (pointInGrid.Y > grid.Height - 20)
            {
                ultraGridInput.ActiveRowScrollRegion.Scroll(RowScrollAction.LineDown);
            }
        }

        /// <summary>
        /// Creation filter that draws one column-header strip for the top band at the top of the
        /// data area, in place of the per-band headers that GridSettings hides.
        /// </summary>
        private class TopColHeaderFilter : IUIElementCreationFilter
        {
            UltraGridBase grid;
            internal TopColHeaderFilter(UltraGridBase grid)
            {
                this.grid = grid;
            }

            /// <summary>
            /// Returns the header height of band 0's first visible column, or 20 when there is no
            /// band or column yet.
            /// </summary>
            internal int GetHeadersHeight()
            {
                try
                {
                    return grid.DisplayLayout.Bands[0].GetFirstVisibleCol(this.grid.ActiveColScrollRegion, true).Header.Height;
                }
                catch
                {
                    return 20;
                }
            }

            /// <summary>
            /// Lays out one header element per visible column from left to right, each as wide as
            /// its column. The first header is 12 pixels wider.
            /// </summary>
            private void AddBandHeaders(BandHeadersUIElement parent)
            {
                UltraGridColumn col = parent.Band.GetFirstVisibleCol(grid.ActiveColScrollRegion, true);
                Rectangle bandRect = parent.Rect;
                int nextXStart = bandRect.X;
                bool first = true;

                while (col != null)
                {
                    GridHeaderUIElement header = new GridHeaderUIElement(parent, col.Header);

                    Rectangle colRect = new Rectangle(nextXStart, bandRect.Y, col.Extent, bandRect.Height);

                    int hscrollMargin = 12;

                    //Increase the extent for  the first column.
                    if (first) colRect.Width += hscrollMargin;
                    first = false;

                    header.Rect = colRect;
                    nextXStart = colRect.Right;

                    parent.ChildElements.Add(header);
                    col = col.GetRelatedVisibleColumn(VisibleRelation.Next);
                }
            }

            /// <summary>
            /// After the grid creates an intersection region, adds the band header strip, sized to
            /// band 0's width and shifted by the horizontal scroll position. When that strip's own
            /// children are created, AddBandHeaders fills it with column headers.
            /// </summary>
            public void AfterCreateChildElements(UIElement parent)
            {
                if (parent is RowColRegionIntersectionUIElement)
                {
                    #region Add headers to row/column intersection
                    RowColRegionIntersectionUIElement riuie = (RowColRegionIntersectionUIElement)parent;

                    RowScrollRegion rScroll = riuie.RowScrollRegion;
                    ColScrollRegion cScrollRegion = riuie.ColScrollRegion;

                    UltraGridBand band = grid.DisplayLayout.Bands[0];

                    Infragistics.Win.UltraWinGrid.BandHeadersUIElement bhuie = new BandHeadersUIElement(parent, band, false, grid.Rows);

                    //Header's width will be driven by the band's width
                    Rectangle rHeader = new Rectangle(
                        1 + band.GetOrigin(BandOrigin.RowSelector) - cScrollRegion.Position,//plus 1 comes from Infragistics' text
                        parent.GetAncestor(typeof(DataAreaUIElement)).Rect.Y,
                        band.GetExtent(BandOrigin.RowSelector),
                        this.GetHeadersHeight()
                        );

                    bhuie.Rect = rHeader;
                    parent.ChildElements.Add(bhuie);
                    #endregion
                }
                else if (parent is Infragistics.Win.UltraWinGrid.BandHeadersUIElement)
                {
                    AddBandHeaders(parent as BandHeadersUIElement);
                }
            }

            // Method of IUIElementCreateFilter interface
            public bool BeforeCreateChildElements(UIElement parent)
            {
                // Returning false lets the grid create its default child elements before
                // AfterCreateChildElements adds to them.
                return false;
            }

            /// <summary>
            /// Header element that takes an existing column header as its context, so it draws and
            /// behaves like that column's header.
            /// </summary>
            private class GridHeaderUIElement : HeaderUIElement
            {
                internal GridHeaderUIElement(UIElement parent, HeaderBase context)
                    : base(parent)
                {
                    this.PrimaryContext = context;
                }
            }
        }

        /// <summary>
        /// Listener signatures for the three public events declared at the top of the class.
        /// </summary>
        public delegate void ParameterChangedDelegate(object sender, ParameterChangeEventArgs e);
        public delegate void DataLoggingChangedDelegate(object sender, System.Windows.Forms.CheckState newState);
        public delegate void RegistrationChangedDelegate(object sender, string cause);
    }
}
