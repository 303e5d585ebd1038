/*
 * Hosts a two-tab dialog: the Product tab edits a product configuration through a WPF control
 * inside an ElementHost, and the Station tab edits general station settings, device ports,
 * scheduling and the VID/PID list. The constructor wires the child controls' events to private
 * handlers, and most of those re-raise them as this form's own events for the owner. Saving the
 * station also saves the product, which stores the station's name so that LoadConfigurationFile
 * can later load the two files as a pair. lastProductConfig and lastStationConfig hold the names
 * from the last load or save. Cancel and leaving a tab compare against them, offer to save, and
 * otherwise reload the saved files. While device setup runs, the buttons, the general controls and
 * tab switching are locked.
 */
namespace RALNOZA.QMSCT
{
    using RALNOZA.QMSCT.Language;
    using RALNOZA.OldConfig;
    using RALNOZA.QUATETRA;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.IO;
    using System.Windows.Forms;

    public class AppConfiguration : Form
    {
        /// <summary>
        /// The getter returns the cached field. The setter also pushes the value into the language
        /// manager, so the two stay in step.
        /// </summary>
        public RALNOZA.QMSCT.Language.QMSCTMultiLanguageManger.Language CurrentLanguage
        {
            get
            {
                return currentLang;
            }
            set
            {
                currentLang = value;
                language.CurrentLanguage = currentLang;
            }
        }

        /// <summary>
        /// VID and PID name the two DataTable columns built in setVidPidDataGrid. They are also the
        /// keys used when rows are filled.
        /// </summary>
        private const string VID = "VID";
        private const string PID = "PID";
        /// <summary>
        /// setVidPidDataGrid ORs this flag into ClassStyle in the CreateParams override, which
        /// removes the window's close button. The form is then left through Save, Cancel or the
        /// device-setup abort handler.
        /// </summary>
        private const int CP_NOCLOSE_BUTTON = 512;
        private IContainer components = null;
        private GroupBox groupBox_SetUp;
        private TabControl tabControl_Configuration;
        private TabPage tabPage_Product;
        private TabPage tabPage_Station;
        private DeviceSetup deviceSetup;
        private GroupBox groupBox_ConfigControls;
        private GroupBox groupBox_SaveOrExit;
        private Button button_SaveAsFile;
        private Button button_Exit;
        private Button button_Save;
        private GroupBox groupBox_Options;
        private GroupBox groupBox_Scheduling;
        private CheckBox checkBox_StartQSPROnSetup;
        private Label label_Mode;
        private ComboBox comboBox_Mode;
        private GroupBox groupBox_VidPid;
        private DataGridView vidPidView;
        /// <summary>
        /// UpdateGUI reads this to enable or disable the whole general configuration control. It is
        /// set through the write-only ShowAllOption property before the form loads.
        /// </summary>
        private bool showAllOption = true;
        /// <summary>
        /// Filled by SetupUsbFlags with the built-in pairs and then the station's pairs.
        /// setVidPidDataGrid copies it, in order, into the grid.
        /// </summary>
        private List<KeyValuePair<string, string>> vidpidList = new List<KeyValuePair<string, string>>();
        private QMSCTConfiguration qmsctConfiguration;
        private System.Windows.Forms.TextBox txtConfigRootFolder;
        private System.Windows.Forms.Label lblRootFolder;
        private Panel panel_ProductConfig;
        private System.Windows.Forms.Integration.ElementHost productConfigControl_Holder;
        private ProductConfigurationController.ProductConfigControl productController;
        private StationConfiguration stationConfiguration;
        private ProductConfigManager productConfigManager;
        private QMSCTConfig qmsctSetup;
        private ConfigRootFolder configRootFolder;
        /// <summary>
        /// Product name as of the last load or save. HasProductTabBeenChanged compares against it,
        /// and reloadTabWithPreviouslySavedValues reloads it.
        /// </summary>
        private string lastProductConfig="";
        /// <summary>
        /// Station name as of the last load or save. HasStationTabBeenChanged compares against it.
        /// </summary>
        private string lastStationConfig="";
        private QMSCTMultiLanguageManger language = new QMSCTMultiLanguageManger();
        /// <summary>
        /// Mirrors the Mode combobox. It is written to the station configuration on save and
        /// compared in HasStationTabBeenModified.
        /// </summary>
        private bool roundRobinSchedulingSelected;
        /// <summary>
        /// Rebuilt from scratch on every setVidPidDataGrid call and bound as the grid's DataSource.
        /// </summary>
        private DataTable vidpidTable;
        /// <summary>
        /// Cleared while device setup is in progress. tabControl_Configuration_Selecting cancels
        /// tab changes while it is false.
        /// </summary>
        private bool bEnableTabSwitch = true;


        private QMSCTMultiLanguageManger.Language currentLang;

        public delegate void AppConfigClosed();
        public event AppConfigClosed OnAppConfigClosed;

        /// <summary>
        /// Raised from deviceSetup_OnPanelStatusUpdate, and only for non-empty status text.
        /// </summary>
        public delegate void PanelStatusUpdateFromAppConfig(int panelNumber, string statusInformation);
        public event PanelStatusUpdateFromAppConfig OnPanelStatusUpdateFromAppConfig;
        public delegate void AppConfigPanelColorChanged(bool panelSameColor);	//Handler declaration
        public event AppConfigPanelColorChanged OnAppConfigPanelColorChanged;	//Handler declaration
        public delegate void AppConfigNumberOfPanelsChanged(int numberofpanels);	//Handler declaration
        public event AppConfigNumberOfPanelsChanged OnAppConfigNumberOfPanelsChanged;	//Handler declaration
        /// <summary>
        /// Raised after the tab is reloaded from saved files, carrying the current language, so the
        /// owner can refresh without a save.
        /// </summary>
        public delegate void AppConfigNoSaveOnGUIChange(RALNOZA.QMSCT.Language.QMSCTMultiLanguageManger.Language Language);
        public event AppConfigNoSaveOnGUIChange OnAppConfigNoSaveOnGUIChange;
        public delegate void AppConfigNumberOfColumnsChanged(int numberofcolumns);	//Handler declaration
        public event AppConfigNumberOfColumnsChanged OnAppConfigNumberOfColumnsChanged;	//Handler declaration
        public delegate void AppConfigLanguageChanged(RALNOZA.QMSCT.Language.QMSCTMultiLanguageManger.Language Language);
        public event AppConfigLanguageChanged OnAppConfigLanguageChanged;
        public delegate void ApplyUnitDetector(PortApplyData portApplyData);
        public event ApplyUnitDetector OnApply;
        /// <summary>
        /// Raised after a successful product save with the station and product file names. A
        /// station save reaches this through SaveProductConfiguration as well.
        /// </summary>
        public delegate void AppConfigOnSave(string stationConfigFile, string productConfigFile);
        public event AppConfigOnSave OnAppConfigOnSave;

        public delegate void AppConfigResetStationYield();
        public event AppConfigResetStationYield OnAppConfigResetStationYield;

        /// <summary>
        /// Values match the tab page order, where index 0 is the Product tab. Callers here compare
        /// only against CONFIGURATION_INDEX and treat any other index as the Station tab.
        /// </summary>
        private enum AppConfigTabIndex
        {
            CONFIGURATION_INDEX = 0,
            DEVICE_SETUP = 1,
            VERIFICATION = 2
        }

        public QMSCTConfig QmsctSetup
        {
            set { qmsctSetup = value; }
        }

        /// <summary>
        /// Replaces the stored reference only. The OnLoad subscription that the constructor made
        /// stays on the instance that was passed in.
        /// </summary>
        public StationConfiguration QmsctStationSetup
        {
            set { stationConfiguration = value; }
        }

        /// <summary>
        /// Replaces the stored reference only. The constructor already handed the original instance
        /// to the child controls' InitializePage calls.
        /// </summary>
        public ProductConfigManager QmsctProductSetup
        {
            set { productConfigManager = value; }
        }

        public bool ShowAllOption
        {
            set { showAllOption = value; }
        }

        /// <summary>
        /// Read during the constructor before InitializeComponent and by every path builder in this
        /// class, so replacing it changes where later saves and loads look.
        /// </summary>
        public ConfigRootFolder ConfigurationRootFolder
        {
            get
            {
                return configRootFolder;
            }
            set
            {
                configRootFolder = value;
            }
        }

        /// <summary>
        /// configRootFolder is stored first, and InitializeComponent must run before any child
        /// control is touched, because it creates deviceSetup, qmsctConfiguration and
        /// productController. Each subscription is made before the matching InitializePage call, so
        /// events raised by those calls reach the handlers. The last subscription makes rescans of
        /// the root folder refresh the product combobox.
        /// </summary>
        public AppConfiguration(ConfigRootFolder configrootfolder, ProductConfigManager productconfigmanager, StationConfiguration stationconfiguration)
        {
            configRootFolder = configrootfolder;
            InitializeComponent();
            productConfigManager = productconfigmanager;
            stationConfiguration = stationconfiguration;
            // UpdateGUI runs whenever the station configuration raises OnLoad, so loading a
            // station file through LoadStationConfigurationFileFromProductConfigurationFile
            // refreshes these controls.
            stationConfiguration.OnLoad += new StationConfiguration.LoadEvent(UpdateGUI);
            this.QmsctSetup = new QMSCTConfig();
            deviceSetup.OnApply += new DeviceSetup.ApplyUnitDetector(deviceSetup_OnApply);
            deviceSetup.OnPanelStatusUpdate += new DeviceSetup.PanelStatusUpdate(deviceSetup_OnPanelStatusUpdate);
            deviceSetup.OnDeviceSetupInProgress += new DeviceSetup.DeviceSetupInProgress(deviceSetup_OnDeviceSetupInProgress);
            deviceSetup.OnDeviceSetupAborted += new DeviceSetup.DeviceSetupAborted(deviceSetup_OnDeviceSetupAborted);
            qmsctConfiguration.OnQmsctConfigurationNumberOfPanelsChanged += new QMSCTConfiguration.QmsctConfigurationNumberOfPanelsChanged(qmsctConfiguration_OnQmsctConfigurationNumberOfPanelsChanged);
            qmsctConfiguration.OnQmsctConfigurationPanelColorChanged += new QMSCTConfiguration.QmsctConfigurationPanelColorChanged(qmsctConfiguration_OnQmsctConfigurationPanelColorChanged);
            qmsctConfiguration.OnQmsctConfigurationNumberOfColumnsChanged += new QMSCTConfiguration.QmsctConfigurationNumberOfColumnsChanged(qmsctConfiguration_OnQmsctConfigurationNumberOfColumnsChanged);
            qmsctConfiguration.OnQmsctConfigurationLanguageChanged += new QMSCTConfiguration.QmsctConfigurationLanguageChanged(qmsctConfiguration_OnQmsctConfigurationLanguageChanged);
            qmsctConfiguration.OnQmsctConfigurationGetSNFromEngineClick += new QMSCTConfiguration.QmsctConfigurationGetSNFromEngineClick(qmsctConfiguration_OnQmsctConfigurationGetSNFromEngineChanged);
            qmsctConfiguration.OnQmsctConfigurationBrowseButtonClick += new QMSCTConfiguration.QmsctConfigurationBrowseButtonClick(qmsctConfiguration_OnQmsctConfigurationBrowseButtonClick);
            qmsctConfiguration.OnQmsctResetStationYieldClick += new QMSCTConfiguration.QmsctResetStationYieldClick(qmsctConfiguration_OnOnQmsctResetStationYieldClick);
            qmsctConfiguration.InitializePage(configRootFolder, stationConfiguration, productConfigManager);
            productController.OnNewProductConfiguration += SaveNewProductConfiguration;
            productController.OnChangeProductConfiguration += ChangeProductConfiguration;
            productController.InitializePage(configRootFolder, productConfigManager);
            configRootFolder.OnScanConfigRootFolder += new ConfigRootFolder.ScanConfigRootFolder(productController.updateComboBoxDropDown);
            // Fixed3D keeps the dialog at its designed size. MaximizeBox is also turned off in
            // InitializeComponent.
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
        }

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
        /// Designer layout. Note the Selecting and Deselected hooks that drive tab-change prompts,
        /// that comboBox_Mode starts disabled, that deviceSetup.PanelPortMap is read from the
        /// form's resources, and that the form's Load event calls AppConfiguration_Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppConfiguration));
            this.groupBox_SetUp = new System.Windows.Forms.GroupBox();
            this.tabControl_Configuration = new System.Windows.Forms.TabControl();
            this.tabPage_Product = new System.Windows.Forms.TabPage();
            this.panel_ProductConfig = new System.Windows.Forms.Panel();
            this.productConfigControl_Holder = new System.Windows.Forms.Integration.ElementHost();
            this.productController = new ProductConfigurationController.ProductConfigControl();
            this.tabPage_Station = new System.Windows.Forms.TabPage();
            this.groupBox_Options = new System.Windows.Forms.GroupBox();
            this.groupBox_Scheduling = new System.Windows.Forms.GroupBox();
            this.checkBox_StartQSPROnSetup = new System.Windows.Forms.CheckBox();
            this.label_Mode = new System.Windows.Forms.Label();
            this.comboBox_Mode = new System.Windows.Forms.ComboBox();
            this.groupBox_VidPid = new System.Windows.Forms.GroupBox();
            this.vidPidView = new System.Windows.Forms.DataGridView();
            this.groupBox_ConfigControls = new System.Windows.Forms.GroupBox();
            this.qmsctConfiguration = new QMSCTConfiguration();
            this.deviceSetup = new DeviceSetup();
            this.groupBox_SaveOrExit = new System.Windows.Forms.GroupBox();
            this.button_SaveAsFile = new System.Windows.Forms.Button();
            this.button_Exit = new System.Windows.Forms.Button();
            this.button_Save = new System.Windows.Forms.Button();
            this.txtConfigRootFolder = new System.Windows.Forms.TextBox();
            this.lblRootFolder = new System.Windows.Forms.Label();
            this.tabControl_Configuration.SuspendLayout();
            this.tabPage_Product.SuspendLayout();
            this.panel_ProductConfig.SuspendLayout();
            this.tabPage_Station.SuspendLayout();
            this.groupBox_Options.SuspendLayout();
            this.groupBox_Scheduling.SuspendLayout();
            this.groupBox_VidPid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vidPidView)).BeginInit();
            this.groupBox_ConfigControls.SuspendLayout();
            this.groupBox_SaveOrExit.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_SetUp
            // 
            this.groupBox_SetUp.Location = new System.Drawing.Point(12, 293);
            this.groupBox_SetUp.Name = "groupBox_SetUp";
            this.groupBox_SetUp.Size = new System.Drawing.Size(1003, 285);
            this.groupBox_SetUp.TabIndex = 4;
            this.groupBox_SetUp.TabStop = false;
            this.groupBox_SetUp.Text = "Set Up";
            // 
            // tabControl_Configuration
            // 
            this.tabControl_Configuration.Controls.Add(this.tabPage_Product);
            this.tabControl_Configuration.Controls.Add(this.tabPage_Station);
            this.tabControl_Configuration.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl_Configuration.Location = new System.Drawing.Point(12, 65);
            this.tabControl_Configuration.Name = "tabControl_Configuration";
            this.tabControl_Configuration.SelectedIndex = 0;
            this.tabControl_Configuration.Size = new System.Drawing.Size(1142, 591);
            this.tabControl_Configuration.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl_Configuration.TabIndex = 5;
            this.tabControl_Configuration.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl_Configuration_Selecting);
            this.tabControl_Configuration.Deselected += new System.Windows.Forms.TabControlEventHandler(this.tabControl_Configuration_Deselected);
            // 
            // tabPage_Product
            // 
            this.tabPage_Product.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPage_Product.Controls.Add(this.panel_ProductConfig);
            this.tabPage_Product.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPage_Product.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Product.Name = "tabPage_Product";
            this.tabPage_Product.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Product.Size = new System.Drawing.Size(1134, 565);
            this.tabPage_Product.TabIndex = 0;
            this.tabPage_Product.Text = "Product";
            // 
            // panel_ProductConfig
            // 
            this.panel_ProductConfig.Controls.Add(this.productConfigControl_Holder);
            this.panel_ProductConfig.Location = new System.Drawing.Point(7, 4);
            this.panel_ProductConfig.Name = "panel_ProductConfig";
            this.panel_ProductConfig.Size = new System.Drawing.Size(982, 586);
            this.panel_ProductConfig.TabIndex = 0;
            // 
            // productConfigControl_Holder
            // 
            this.productConfigControl_Holder.Location = new System.Drawing.Point(0, 0);
            this.productConfigControl_Holder.Name = "productConfigControl_Holder";
            this.productConfigControl_Holder.Size = new System.Drawing.Size(991, 553);
            this.productConfigControl_Holder.TabIndex = 0;
            this.productConfigControl_Holder.Text = "productConfigControl_Holder";
            this.productConfigControl_Holder.Child = this.productController;
            // 
            // tabPage_Station
            // 
            this.tabPage_Station.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPage_Station.Controls.Add(this.groupBox_Options);
            this.tabPage_Station.Controls.Add(this.groupBox_ConfigControls);
            this.tabPage_Station.Controls.Add(this.deviceSetup);
            this.tabPage_Station.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPage_Station.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Station.Name = "tabPage_Station";
            this.tabPage_Station.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Station.Size = new System.Drawing.Size(1134, 565);
            this.tabPage_Station.TabIndex = 1;
            this.tabPage_Station.Text = "Station";
            // 
            // groupBox_Options
            // 
            this.groupBox_Options.Controls.Add(this.groupBox_Scheduling);
            this.groupBox_Options.Controls.Add(this.groupBox_VidPid);
            this.groupBox_Options.Location = new System.Drawing.Point(12, 431);
            this.groupBox_Options.Name = "groupBox_Options";
            this.groupBox_Options.Size = new System.Drawing.Size(1113, 124);
            this.groupBox_Options.TabIndex = 6;
            this.groupBox_Options.TabStop = false;
            this.groupBox_Options.Text = "Options";
            // 
            // groupBox_Scheduling
            // 
            this.groupBox_Scheduling.Controls.Add(this.checkBox_StartQSPROnSetup);
            this.groupBox_Scheduling.Controls.Add(this.label_Mode);
            this.groupBox_Scheduling.Controls.Add(this.comboBox_Mode);
            this.groupBox_Scheduling.Location = new System.Drawing.Point(504, 14);
            this.groupBox_Scheduling.Name = "groupBox_Scheduling";
            this.groupBox_Scheduling.Size = new System.Drawing.Size(440, 100);
            this.groupBox_Scheduling.TabIndex = 1;
            this.groupBox_Scheduling.TabStop = false;
            this.groupBox_Scheduling.Text = "Scheduling";
            // 
            // checkBox_StartQSPROnSetup
            // 
            this.checkBox_StartQSPROnSetup.AutoSize = true;
            this.checkBox_StartQSPROnSetup.Location = new System.Drawing.Point(22, 63);
            this.checkBox_StartQSPROnSetup.Name = "checkBox_StartQSPROnSetup";
            this.checkBox_StartQSPROnSetup.Size = new System.Drawing.Size(148, 17);
            this.checkBox_StartQSPROnSetup.TabIndex = 2;
            this.checkBox_StartQSPROnSetup.Text = "Start QSPR On Setup";
            this.checkBox_StartQSPROnSetup.UseVisualStyleBackColor = true;
            // 
            // label_Mode
            // 
            this.label_Mode.AutoSize = true;
            this.label_Mode.Location = new System.Drawing.Point(19, 20);
            this.label_Mode.Name = "label_Mode";
            this.label_Mode.Size = new System.Drawing.Size(38, 13);
            this.label_Mode.TabIndex = 1;
            this.label_Mode.Text = "Mode";
            // 
            // comboBox_Mode
            // 
            this.comboBox_Mode.Enabled = false;
            this.comboBox_Mode.FormattingEnabled = true;
            this.comboBox_Mode.Items.AddRange(new object[] {
            "Plug And Play",
            "RoundRobin Scheduling"});
            this.comboBox_Mode.Location = new System.Drawing.Point(22, 36);
            this.comboBox_Mode.Name = "comboBox_Mode";
            this.comboBox_Mode.Size = new System.Drawing.Size(282, 21);
            this.comboBox_Mode.TabIndex = 0;
            this.comboBox_Mode.SelectedIndexChanged += new System.EventHandler(this.comboBox_Mode_SelectedIndexChanged);
            // 
            // groupBox_VidPid
            // 
            this.groupBox_VidPid.Controls.Add(this.vidPidView);
            this.groupBox_VidPid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox_VidPid.Location = new System.Drawing.Point(6, 14);
            this.groupBox_VidPid.Name = "groupBox_VidPid";
            this.groupBox_VidPid.Size = new System.Drawing.Size(474, 100);
            this.groupBox_VidPid.TabIndex = 0;
            this.groupBox_VidPid.TabStop = false;
            this.groupBox_VidPid.Text = "VID / PID";
            // 
            // vidPidView
            // 
            this.vidPidView.AllowUserToResizeColumns = false;
            this.vidPidView.AllowUserToResizeRows = false;
            this.vidPidView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.vidPidView.Location = new System.Drawing.Point(7, 20);
            this.vidPidView.Name = "vidPidView";
            this.vidPidView.Size = new System.Drawing.Size(441, 74);
            this.vidPidView.TabIndex = 0;
            // 
            // groupBox_ConfigControls
            // 
            this.groupBox_ConfigControls.Controls.Add(this.qmsctConfiguration);
            this.groupBox_ConfigControls.Location = new System.Drawing.Point(6, 13);
            this.groupBox_ConfigControls.Name = "groupBox_ConfigControls";
            this.groupBox_ConfigControls.Size = new System.Drawing.Size(1119, 152);
            this.groupBox_ConfigControls.TabIndex = 4;
            this.groupBox_ConfigControls.TabStop = false;
            this.groupBox_ConfigControls.Text = "General";
            // 
            // qmsctConfiguration
            // 
            this.qmsctConfiguration.Configfile_Scanner = null;
            this.qmsctConfiguration.Location = new System.Drawing.Point(6, 19);
            this.qmsctConfiguration.Name = "qmsctConfiguration";
            this.qmsctConfiguration.QMSCTMode = QMSCTUserMode.Production;
            this.qmsctConfiguration.QmsctProductSetup = null;
            this.qmsctConfiguration.QmsctSetup = null;
            this.qmsctConfiguration.QmsctStationSetup = null;
            this.qmsctConfiguration.Size = new System.Drawing.Size(1102, 130);
            this.qmsctConfiguration.StationName = "";
            this.qmsctConfiguration.TabIndex = 0;
            // 
            // deviceSetup
            // 
            this.deviceSetup.DuplicatePortsExist = false;
            this.deviceSetup.Location = new System.Drawing.Point(6, 171);
            this.deviceSetup.Name = "deviceSetup";
            this.deviceSetup.PanelPortMap = ((System.Collections.Generic.Dictionary<int, string>)(resources.GetObject("deviceSetup.PanelPortMap")));
            this.deviceSetup.PanelsToSetup = 0;
            this.deviceSetup.Size = new System.Drawing.Size(1124, 270);
            this.deviceSetup.TabIndex = 5;
            this.deviceSetup.TotalNumberOfPanelsToManage = 0;
            // 
            // groupBox_SaveOrExit
            // 
            this.groupBox_SaveOrExit.Controls.Add(this.button_SaveAsFile);
            this.groupBox_SaveOrExit.Controls.Add(this.button_Exit);
            this.groupBox_SaveOrExit.Controls.Add(this.button_Save);
            this.groupBox_SaveOrExit.Location = new System.Drawing.Point(738, 662);
            this.groupBox_SaveOrExit.Name = "groupBox_SaveOrExit";
            this.groupBox_SaveOrExit.Size = new System.Drawing.Size(416, 36);
            this.groupBox_SaveOrExit.TabIndex = 7;
            this.groupBox_SaveOrExit.TabStop = false;
            // 
            // button_SaveAsFile
            // 
            this.button_SaveAsFile.Location = new System.Drawing.Point(143, 7);
            this.button_SaveAsFile.Name = "button_SaveAsFile";
            this.button_SaveAsFile.Size = new System.Drawing.Size(131, 23);
            this.button_SaveAsFile.TabIndex = 6;
            this.button_SaveAsFile.Text = "Save As...";
            this.button_SaveAsFile.UseVisualStyleBackColor = true;
            this.button_SaveAsFile.Click += new System.EventHandler(this.button_SaveAsFile_Click);
            // 
            // button_Exit
            // 
            this.button_Exit.Location = new System.Drawing.Point(281, 7);
            this.button_Exit.Name = "button_Exit";
            this.button_Exit.Size = new System.Drawing.Size(131, 23);
            this.button_Exit.TabIndex = 5;
            this.button_Exit.Text = "Cancel";
            this.button_Exit.UseVisualStyleBackColor = true;
            this.button_Exit.Click += new System.EventHandler(this.button_Exit_Click);
            // 
            // button_Save
            // 
            this.button_Save.Location = new System.Drawing.Point(6, 7);
            this.button_Save.Name = "button_Save";
            this.button_Save.Size = new System.Drawing.Size(131, 23);
            this.button_Save.TabIndex = 3;
            this.button_Save.Text = "Save";
            this.button_Save.UseVisualStyleBackColor = true;
            this.button_Save.Click += new System.EventHandler(this.button_Save_Click);
            // 
            // txtConfigRootFolder
            // 
            this.txtConfigRootFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtConfigRootFolder.Location = new System.Drawing.Point(136, 25);
            this.txtConfigRootFolder.Name = "txtConfigRootFolder";
            this.txtConfigRootFolder.ReadOnly = true;
            this.txtConfigRootFolder.Size = new System.Drawing.Size(1018, 20);
            this.txtConfigRootFolder.TabIndex = 8;
            // 
            // lblRootFolder
            // 
            this.lblRootFolder.AutoSize = true;
            this.lblRootFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRootFolder.Location = new System.Drawing.Point(13, 28);
            this.lblRootFolder.Name = "lblRootFolder";
            this.lblRootFolder.Size = new System.Drawing.Size(117, 13);
            this.lblRootFolder.TabIndex = 9;
            this.lblRootFolder.Text = "Config Root Folder:";
            // 
            // AppConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1170, 705);
            this.Controls.Add(this.lblRootFolder);
            this.Controls.Add(this.txtConfigRootFolder);
            this.Controls.Add(this.groupBox_SaveOrExit);
            this.Controls.Add(this.tabControl_Configuration);
            this.Controls.Add(this.groupBox_SetUp);
            this.MaximizeBox = false;
            this.Name = "AppConfiguration";
            this.Text = "Application Configuration";
            this.Load += new System.EventHandler(this.AppConfiguration_Load);
            this.tabControl_Configuration.ResumeLayout(false);
            this.tabPage_Product.ResumeLayout(false);
            this.panel_ProductConfig.ResumeLayout(false);
            this.tabPage_Station.ResumeLayout(false);
            this.groupBox_Options.ResumeLayout(false);
            this.groupBox_Scheduling.ResumeLayout(false);
            this.groupBox_Scheduling.PerformLayout();
            this.groupBox_VidPid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.vidPidView)).EndInit();
            this.groupBox_ConfigControls.ResumeLayout(false);
            this.groupBox_SaveOrExit.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private void qmsctConfiguration_OnQmsctConfigurationBrowseButtonClick()
        {
         }

        /// <summary>
        /// Forwards the reset-yield click from the general control straight to the owner.
        /// </summary>
        private void qmsctConfiguration_OnOnQmsctResetStationYieldClick()
        {
            OnAppConfigResetStationYield();
        }

        #region Save or Cancel on Tab change

        private bool IsValidFileName(string fileName)
        {
            if (String.IsNullOrEmpty(fileName))
            {
                MessageBox.Show(MultiLanguageManger.CommonResource.BoxMsgConfigNameIsNull, "Warning");
                return false;
            }
            foreach (var ch in fileName)
            {
                if (!Char.IsLetter(ch) && !Char.IsDigit(ch)&& ch!='_')
                {
                    MessageBox.Show(MultiLanguageManger.CommonResource.BoxMsgConfigNameInvalid, "Warning");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Discards edits by reloading the product named in lastProductConfig.
        /// LoadConfigurationFile also reloads that product's station file, so both tabs revert
        /// together. The station snapshot is then taken again and the owner is notified.
        /// </summary>
        private void reloadTabWithPreviouslySavedValues()
        {
            // Passed by ref because LoadConfigurationFile may swap in the registry name or the
            // default name when the file is missing, and the snapshot must follow the file
            // actually loaded.
            LoadConfigurationFile(ref lastProductConfig);
            productController.SelectItem();
            //Station  config           
            lastStationConfig = stationConfiguration.StationName;
            
            if (OnAppConfigNoSaveOnGUIChange != null)
            {
                this.OnAppConfigNoSaveOnGUIChange(this.CurrentLanguage);
            }
        }

        /// <summary>
        /// Station save in stages: the panel/port check, deviceSetup.UpdateAndSave, the general
        /// settings, scheduling and QSPR flags, VID/PID rows from the grid, the station file, and
        /// then the product file. It returns false as soon as a stage declines or throws, and
        /// stages already run are not undone.
        /// </summary>
        private bool SaveStationConfiguration(string filename=null)
        {
            try
            {
                // Declining the panel/port mismatch prompt reverts both tabs to the last saved
                // files rather than leaving the edits on screen.
                if (!this.IsDataValidToSave())
                {
                    reloadTabWithPreviouslySavedValues();
                    return false;
                }

                //Confirm the correct ports and panels are selected.
                if (!deviceSetup.UpdateAndSave(qmsctConfiguration.textBox_StationName.Text))
                {
                    // Unlike the validation branch, this leaves the user's edits in place, so they
                    // can correct the port selection and save again.
                    return false;
                }
                
                // The general settings are written using the name in the station-name box before
                // the station object is saved.
                qmsctConfiguration.UpdateAndSaveToFile(qmsctConfiguration.textBox_StationName.Text);

                //Station
                stationConfiguration.RunRoundRobinScheduling = roundRobinSchedulingSelected;
                stationConfiguration.StartQSPRAtStartofQMSCT = checkBox_StartQSPROnSetup.Checked;

                //Vid Pid Selection
                UpdateVIDPIDGrid();
                
                // filename is null from Save and from the Cancel prompt. Save As passes a full
                // path of the form root\Name.scfg.
                stationConfiguration.Save(filename);
                // Saving the product stores the station's name in it, shows the success message
                // and raises OnAppConfigOnSave. IsDataValidToSave runs again inside it, so a
                // panel/port mismatch prompt can appear a second time. The result of this call is
                // not checked.
                SaveProductConfiguration();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(MultiLanguageManger.CommonResource.BoxMsgFailToSaveStation + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Asks for a name and builds root\Name.scfg, so "Line_2" becomes Line_2.scfg in the root
        /// folder. An existing file is overwritten only after a Yes. After a successful save the
        /// root folder is rescanned so the new file appears in the lists, and the name box shows
        /// the saved filename.
        /// </summary>
        private void SaveNewStationConfiguration()
        {
            try
            {
                InputForm inputForm = new InputForm();
                inputForm.ValidFunction = IsValidFileName;
                DialogResult dr = inputForm.ShowUserInput(MultiLanguageManger.CommonResource.lblInputStationFile);
                if (dr == DialogResult.OK)
                {
                    string NewFileName = inputForm.InputText;

                    string filename = Path.Combine(configRootFolder.RootDirectory, NewFileName + ".scfg");
                    if (File.Exists(filename))
                    {
                        // Overwrite existing file?
                        String Message = String.Format(MultiLanguageManger.CommonResource.BoxMsgStationConfigExist, filename);
                        if (GetUserInputYesNo(Message, "Warning") == true)
                        {
                            if (SaveStationConfiguration(filename))
                            {
                                //Add filename to station configuration combobox
                                configRootFolder.ScanDirectoryForProductStationConfigFiles();
                                qmsctConfiguration.textBox_StationName.Text = stationConfiguration.Filename;
                            }

                        }

                    }
                    else
                    {
                        //File doesn't exist. Save and load file without prompt
                        //Save as file doesn't check if file exists
                        if (SaveStationConfiguration(filename))
                        {
                            //Add filename to station configuration combobox
                            configRootFolder.ScanDirectoryForProductStationConfigFiles();
                            qmsctConfiguration.textBox_StationName.Text = stationConfiguration.Filename;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(MultiLanguageManger.CommonResource.BoxMsgFailToSaveNewStation + ex.Message);
            }
        }

        /// <summary>
        /// Product save: the hosted control first commits its UI values, and false there stops
        /// everything. Then the panel/port check runs, the panel colour is re-announced, the
        /// station link is recorded, and the file is written. The snapshots and registry entry are
        /// updated only after a successful write.
        /// </summary>
        private bool SaveProductConfiguration(string filename=null)
        { 
            try
            {
                //If UI configuration was not successful (i.e. couldn't save changes), 
                //don't proceed with confirmation checks
                if (!productController.CheckAndSaveProductConfigurationFromUI())
                {
                    return false;
                }
                //Confirm that paths, properties, etc are valide
                if (!this.IsDataValidToSave())
                {
                    reloadTabWithPreviouslySavedValues();
                    return false;
                }

                // Re-raises the station's same-colour flag so the owner repaints panels to match
                // the saved configuration.
                qmsctConfiguration_OnQmsctConfigurationPanelColorChanged(stationConfiguration.ShowSameColor);
                // Links the product to the current station.
                // LoadStationConfigurationFileFromProductConfigurationFile later reads this name
                // to pick the .scfg file.
                productConfigManager.StationConfigName = stationConfiguration.StationName;
                productConfigManager.Save(filename);
                lastProductConfig = productConfigManager.ProductName; 
                lastStationConfig = stationConfiguration.StationName;
                // LoadConfigurationFile falls back to this registry value when the named product
                // file is missing.
                configRootFolder.WriteProductConfigLocationIntoRegistry(lastProductConfig);
                MessageBox.Show(MultiLanguageManger.CommonResource.BoxMsgSaveSuccessfully);

                //Notify User Interface that the product and station files have been saved
                if (OnAppConfigOnSave != null)
                {
                    //Notify of change to ProductSetup Xml and Station Config setup xml
                    this.OnAppConfigOnSave(stationConfiguration.Filename, productConfigManager.Filename);
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(MultiLanguageManger.CommonResource.BoxMsgFailToSaveProduct + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Each product lives in a folder named after it, for example "A7" becomes root\A7\A7.pcfg,
        /// which is the same layout LoadConfigurationFile builds. The folder is created before the
        /// existence check, so it remains even if the user declines the overwrite or the save
        /// fails.
        /// </summary>
        private void SaveNewProductConfiguration()
        {
            try
            {
                InputForm inputForm = new InputForm();
                inputForm.ValidFunction = IsValidFileName;
                DialogResult dr = inputForm.ShowUserInput(MultiLanguageManger.CommonResource.lblInputProductFile);
                if (dr == DialogResult.OK)
                {
                    string NewFileName = inputForm.InputText;
                    string dirname = System.IO.Path.Combine(configRootFolder.RootDirectory, NewFileName);
                    string filename = System.IO.Path.Combine(dirname, NewFileName + ".pcfg");
                    if (!Directory.Exists(dirname))
                    {
                        Directory.CreateDirectory(dirname);
                    }

                    if (File.Exists(filename))
                    {
                        // Overwrite existing file?
                        String Message = String.Format(MultiLanguageManger.CommonResource.BoxMsgProductConfigExist, NewFileName);
                        if (GetUserInputYesNo(Message, "Warning") == true)
                        {
                            //OK to Overwrite
                            if (SaveProductConfiguration(filename))
                            {
                                //Add filename to product configuration combobox
                                configRootFolder.ScanDirectoryForProductStationConfigFiles();
                            }
                        }
                    }
                    else
                    {
                        //File doesn't exist. Save and load file without prompt
                        //Save as file doesn't check if file exists
                        if (SaveProductConfiguration(filename))
                        {
                            //Add filename to product configuration combobox
                            configRootFolder.ScanDirectoryForProductStationConfigFiles();
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(MultiLanguageManger.CommonResource.BoxMsgFailToSaveNewProduct + ex.Message);
            }
        }

        /// <summary>
        /// Runs when the hosted control reports a different product selection. It loads that
        /// product and its linked station file. A fallback name written back through ref stays in
        /// the local variable.
        /// </summary>
        private void ChangeProductConfiguration()
        {
            // Get the new product key
            string new_product_key = productController.productnameComboBox.SelectedItem.ToString();
            // Load config file and make changes
            LoadConfigurationFile(ref new_product_key);
        }


  

        /// <summary>
        /// tabindex 0 is the Product tab, and anything else is the Station tab. Unsaved UI edits
        /// (Modified) take priority over a different file being selected (Changed) when the message
        /// is chosen. Yes saves that tab, and its result is returned. No, or no difference at all,
        /// reloads the saved files and returns true. Exceptions return false.
        /// </summary>
        private bool ConfigurationCancelled(int tabindex)
        {
            bool saveSuccessful = true;
            string message = "";
            string caption = MultiLanguageManger.CommonResource.BoxTittleSettingNotSaved;
            //Product Tab Index
            if (tabindex == (int)AppConfigTabIndex.CONFIGURATION_INDEX)
            {
                try
                {
                    if (HasProductTabBeenModified())
                    {
                        message = MultiLanguageManger.CommonResource.BoxMsgSettingNotSaved;
                    }
                    else if (HasProductTabBeenChanged())
                    {
                        message = MultiLanguageManger.CommonResource.BoxMsgSettingNotApplied; 
                    }
                    // With an empty message the prompt is skipped and the else branch reloads the
                    // files anyway.
                    if (message != "" && GetUserInputYesNo(message, caption) == true)
                    {
                        saveSuccessful = SaveProductConfiguration();
                    }
                    else
                    {
                        reloadTabWithPreviouslySavedValues();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    saveSuccessful = false;
                }
            }
            else //station index
            {
                try
                {
                    if (HasStationTabBeenModified())
                    {
                        message = MultiLanguageManger.CommonResource.BoxMsgSettingNotSaved;
                    }
                    else if (HasStationTabBeenChanged())
                    {
                        message = MultiLanguageManger.CommonResource.BoxMsgSettingNotApplied;
                    }
                    if (message != "" && GetUserInputYesNo(message, caption) == true)
                    {
                        saveSuccessful = SaveStationConfiguration();
                    }
                    else
                    {
                        reloadTabWithPreviouslySavedValues();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    saveSuccessful = false;
                }
            }
            return saveSuccessful;
        }

        #endregion

        /// <summary>
        /// Registers nine built-in VID/PID pairs through deviceSetup and lists them. The station's
        /// own pairs are then merged, and those marked Ignore are registered too. The notice is
        /// shown once, and only if at least one registration call reported a change. `|=` on bool
        /// does not short-circuit, so every call runs even after one returns true.
        /// </summary>
        public void SetupUsbFlags()
        {
            bool changed = false;
            try
            {
                changed |= deviceSetup.SetupVidPidRegistryEntry("05C6", "9006");
                vidpidList.Add(new KeyValuePair<string, string>("05C6", "9006"));
                changed |= deviceSetup.SetupVidPidRegistryEntry("05C6", "9008");
                vidpidList.Add(new KeyValuePair<string, string>("05C6", "9008"));
                changed |= deviceSetup.SetupVidPidRegistryEntry("05C6", "9025");
                vidpidList.Add(new KeyValuePair<string, string>("05C6", "9025"));
                changed |= deviceSetup.SetupVidPidRegistryEntry("05C6", "9026");
                vidpidList.Add(new KeyValuePair<string, string>("05C6", "9026"));
                changed |= deviceSetup.SetupVidPidRegistryEntry("05C6", "9031");
                vidpidList.Add(new KeyValuePair<string, string>("05C6", "9031"));
                changed |= deviceSetup.SetupVidPidRegistryEntry("05C6", "9032");
                vidpidList.Add(new KeyValuePair<string, string>("05C6", "9032"));
                changed |= deviceSetup.SetupVidPidRegistryEntry("05C6", "9037");
                vidpidList.Add(new KeyValuePair<string, string>("05C6", "9037"));
                changed |= deviceSetup.SetupVidPidRegistryEntry("05C6", "9038");
                vidpidList.Add(new KeyValuePair<string, string>("05C6", "9038"));
                changed |= deviceSetup.SetupVidPidRegistryEntry("05C6", "9053");
                vidpidList.Add(new KeyValuePair<string, string>("05C6", "9053"));

                // With no station configuration or no VidPids array, the grid shows just the
                // built-in pairs.
                if (stationConfiguration == null || stationConfiguration.VidPids == null)
                {
                    if (changed)
                        MessageBox.Show(MultiLanguageManger.CommonResource.BoxMsgSetupUsbFlags, MultiLanguageManger.CommonResource.BoxTitleSetupUsbFlags);
                    setVidPidDataGrid();
                    return;
                }

                foreach (VidPidType vp in stationConfiguration.VidPids)
                {
                    // KeyValuePair equality compares both strings exactly, so a station entry
                    // equal to a built-in pair is listed once, while a different letter case gives
                    // a second row.
                    if (!vidpidList.Contains(new KeyValuePair<string, string>(vp.VID, vp.PID)))
                        vidpidList.Add(new KeyValuePair<string, string>(vp.VID, vp.PID));

                    // Station pairs without Ignore appear in the grid but are not registered.
                    if (vp.Ignore)
                        changed |= deviceSetup.SetupVidPidRegistryEntry(vp.VID, vp.PID);
                }
                setVidPidDataGrid();

                if (changed)
                    MessageBox.Show(MultiLanguageManger.CommonResource.BoxMsgSetupUsbFlags, MultiLanguageManger.CommonResource.BoxTitleSetupUsbFlags);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// Builds a fresh two-column table with one row per vidpidList item, in list order, and
        /// binds it. The grid keeps its default blank new-entry row after the data rows, which is
        /// why other methods use Rows.Count - 1.
        /// </summary>
        private void setVidPidDataGrid()
        {
            vidpidTable = new DataTable();
            vidpidTable.Columns.Add(new DataColumn(VID, typeof(String)));
            vidpidTable.Columns.Add(new DataColumn(PID, typeof(String)));
            for (int index = 0; index < vidpidList.Count; ++index)
            {
                DataRow dr = vidpidTable.NewRow();
                KeyValuePair<string, string> pair = vidpidList[index];
                dr[VID] = pair.Key;
                dr[PID] = pair.Value;
                vidpidTable.Rows.Add(dr);
            }
            this.vidPidView.DataSource = vidpidTable;
        }

        /// <summary>
        /// deviceSetup is resized first, so its panels match the new count before the owner reacts.
        /// </summary>
        private void qmsctConfiguration_OnQmsctConfigurationNumberOfPanelsChanged(int numberOfPanels)
        {
            deviceSetup.NumberOfDevicesToSetup(numberOfPanels);
            if (OnAppConfigNumberOfPanelsChanged != null)
            {
                this.OnAppConfigNumberOfPanelsChanged(numberOfPanels);
            }
        }

        private void qmsctConfiguration_OnQmsctConfigurationPanelColorChanged(bool panelSameColor)
        {
            if (OnAppConfigPanelColorChanged != null)
            {
                this.OnAppConfigPanelColorChanged(panelSameColor);
            }
        }

        private void qmsctConfiguration_OnQmsctConfigurationNumberOfColumnsChanged(int numberOfColumns)
        {
            if (OnAppConfigNumberOfColumnsChanged != null)
            {
                this.OnAppConfigNumberOfColumnsChanged(numberOfColumns);
            }
        }

        /// <summary>
        /// Does nothing unless the owner subscribed. The comparison with "CHINESE" is
        /// case-sensitive. UpdateLanguage then sets CurrentLanguage again from
        /// stationConfiguration.AppLanguage, so the value raised to the owner is the one held by
        /// the station configuration.
        /// </summary>
        private void qmsctConfiguration_OnQmsctConfigurationLanguageChanged(string Language)
        {
            if (OnAppConfigLanguageChanged != null)
            {
                if (Language.CompareTo("CHINESE") == 0)
                    this.CurrentLanguage = QMSCTMultiLanguageManger.Language.CHINESE;
                else
                    this.CurrentLanguage = QMSCTMultiLanguageManger.Language.ENGLISH;
                UpdateLanguage();
                this.OnAppConfigLanguageChanged(this.CurrentLanguage);
            }
        }

        /// <summary>
        /// Only the in-memory station object changes here. The value reaches disk when the station
        /// configuration is next saved.
        /// </summary>
        private void qmsctConfiguration_OnQmsctConfigurationGetSNFromEngineChanged(bool enabled)
        {
            stationConfiguration.GetSNFromEngine = enabled;
        }

        /// <summary>
        /// Adds the class-style flag on top of the base parameters each time the window handle is
        /// created.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                createParams.ClassStyle = createParams.ClassStyle | CP_NOCLOSE_BUTTON;
                return createParams;
            }
        }

        /// <summary>
        /// Locks or unlocks Save, Save As, Cancel, every control nested in the general panel, the
        /// VID/PID grid, the QSPR checkbox and tab switching together. Because EnableControls
        /// touches only the children, a general panel disabled by showAllOption stays disabled as a
        /// whole after unlocking.
        /// </summary>
        private void deviceSetup_OnDeviceSetupInProgress(bool started)
        {
            try
            {
                if (started)
                {
                    button_Exit.Enabled = false;
                    button_Save.Enabled = false;
                    button_SaveAsFile.Enabled = false;
                    EnableControls(qmsctConfiguration.Controls, false);
                    vidPidView.Enabled = false;
                    checkBox_StartQSPROnSetup.Enabled = false;
                    bEnableTabSwitch = false;
                }
                else
                {
                    button_Exit.Enabled = true;
                    button_Save.Enabled = true;
                    button_SaveAsFile.Enabled = true;
                    EnableControls(qmsctConfiguration.Controls, true);
                    vidPidView.Enabled = true;
                    checkBox_StartQSPROnSetup.Enabled = true;
                    bEnableTabSwitch = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Depth-first walk that sets Enabled on every descendant. Passing true also enables
        /// children that were disabled individually before the lock.
        /// </summary>
        private static void EnableControls(Control.ControlCollection collection, bool enable)
        {
            foreach (Control c in collection)
            {
                c.Enabled = enable;
                EnableControls(c.Controls, enable);
            }
        }

        /// <summary>
        /// Saves the general settings through the overload without a station name, then closes. The
        /// other station settings are not saved on this path.
        /// </summary>
        private void deviceSetup_OnDeviceSetupAborted()
        {
            //Abort out of the page because the device setup thread was aborted
            qmsctConfiguration.UpdateAndSaveToFile();
            Close();            
        }

        /// <summary>
        /// With YesNo buttons the result is Yes or No, so anything other than No counts as Yes.
        /// </summary>
        private bool GetUserInputYesNo(string message, string caption)
        {

            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            DialogResult result;
            // Displays the MessageBox.
            result = MessageBox.Show(this, message, caption, buttons);
            if (result == DialogResult.No)
                return false;
            else
                return true;
        }

        private void deviceSetup_OnApply(PortApplyData portApplyData)
        {
            OnApply(portApplyData);
        }

        /// <summary>
        /// Empty status strings are dropped, so the owner sees only real updates.
        /// </summary>
        private void deviceSetup_OnPanelStatusUpdate(int panelNumber, string statusInformation)
        {
            if (statusInformation.Length > 0)
            {
                OnPanelStatusUpdateFromAppConfig(panelNumber, statusInformation);
            }
        }

        /// <summary>
        /// Runs once, when the form is first shown.
        /// </summary>
        private void AppConfiguration_Load(object sender, EventArgs e)
        {
            UpdateGUIUponStartup();
        }

        /// <summary>
        /// Pass-through to the general configuration control, which holds the mode.
        /// </summary>
        public QMSCTUserMode QMSCTMode 
        {
            get
            {
                return qmsctConfiguration.QMSCTMode;
            }
            set
            {
                qmsctConfiguration.QMSCTMode = value;
            }
        }

        /// <summary>
        /// Takes the baseline snapshots before UpdateGUI fills the controls. Cancel and tab changes
        /// compare against them.
        /// </summary>
        private void UpdateGUIUponStartup()
        {
            lastProductConfig = productConfigManager.ProductName;
            lastStationConfig = stationConfiguration.StationName;
            txtConfigRootFolder.Text = configRootFolder.RootDirectory;
            UpdateGUI();
        }

        /// <summary>
        /// Shared by the first load and by every station OnLoad. deviceSetup is initialised before
        /// the general control refreshes. Exceptions show a message and leave the remaining
        /// controls as they were.
        /// </summary>
        private void UpdateGUI()
        {
            try
            {
                //Initialize
                deviceSetup.Initialize(stationConfiguration, productConfigManager);
                //Qmsct Setup
                qmsctConfiguration.UpdateParamAndGUI();

                //Station
                checkBox_StartQSPROnSetup.Checked = stationConfiguration.StartQSPRAtStartofQMSCT;
                qmsctConfiguration.StationName = stationConfiguration.Filename;
                // Setting SelectedItem fires comboBox_Mode_SelectedIndexChanged when the index
                // changes, which keeps roundRobinSchedulingSelected equal to the loaded value, so
                // the station tab does not look modified.
                if (!stationConfiguration.RunRoundRobinScheduling)
                    comboBox_Mode.SelectedItem = comboBox_Mode.Items[0];
                if (stationConfiguration.RunRoundRobinScheduling)
                    comboBox_Mode.SelectedItem = comboBox_Mode.Items[1];

                // showAllOption false greys out the whole general panel, including its nested
                // controls.
                if (showAllOption)
                {
                    qmsctConfiguration.Enabled = true;
                }
                else
                {
                    qmsctConfiguration.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Case-insensitive, so "Alpha" against "ALPHA" counts as unchanged.
        /// </summary>
        private bool HasProductTabBeenChanged()
        {
            if (!this.lastProductConfig.Equals(productConfigManager.ProductName, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return false;

        }

        /// <summary>
        /// Delegates to the hosted product control, which tracks its own unsaved edits.
        /// </summary>
        private bool HasProductTabBeenModified()
        {
            return productController.HasUIbeenModified();
        }

        private bool HasStationTabBeenChanged()
        {
            if (!this.lastStationConfig.Equals(stationConfiguration.StationName, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The checks run from cheapest to most expensive. A row count that differs from the loaded
        /// array, excluding the blank new-entry row, returns at once. The rows are then compared
        /// with the array in order, case-sensitively, so swapping two rows counts as a change.
        /// Finally deviceSetup, the general control, scheduling and the QSPR checkbox are checked.
        /// For example, two loaded pairs match a grid of three rows, two plus the blank one.
        /// </summary>
        private bool HasStationTabBeenModified()
        {
            // if user upload or download lots of VIDs and PIDs, this method may slow down the cancel.
            if (vidPidView.Rows.Count - 1 != stationConfiguration.VidPids.Length)
            {
                return true;
            }
            bool vidPidChanged = false;
            for (int i = 0; i < stationConfiguration.VidPids.Length; i++)
            {
                if (stationConfiguration.VidPids[i].VID != vidPidView[0, i].Value.ToString() ||
                    stationConfiguration.VidPids[i].PID != vidPidView[1, i].Value.ToString())
                {
                    vidPidChanged = true;
                }
            }
            if (vidPidChanged)
                return true;

            return this.deviceSetup.HasGUIBeenModified() ||
                this.qmsctConfiguration.HasGUIBeenModified() ||
                this.roundRobinSchedulingSelected != this.stationConfiguration.RunRoundRobinScheduling ||
                this.stationConfiguration.StartQSPRAtStartofQMSCT != this.checkBox_StartQSPROnSetup.Checked;
        }

        private void UpdateVIDPIDGrid()
        {
            // The array is rebuilt from the grid. Rows matching a loaded station entry keep that
            // entry, so fields such as Ignore keep their loaded values. Other rows get only VID
            // and PID.
            VidPidType[] loaded = stationConfiguration.VidPids;
            List<VidPidType> vidPids = new List<VidPidType>();
            // Rows.Count - 1 skips the grid's blank new-entry row.
            for (int i = 0; i < vidPidView.Rows.Count - 1; i++)
            {
                string vid = vidPidView[0, i].Value.ToString();
                string pid = vidPidView[1, i].Value.ToString();
                // Takes the first loaded entry with exactly the same VID and PID. Two identical
                // grid rows both reuse that one entry.
                int found = Array.FindIndex(loaded, vp => vp.VID == vid && vp.PID == pid);
                if (found >= 0)
                {
                    vidPids.Add(loaded[found]);
                }
                else
                {
                    VidPidType vidPid = new VidPidType();
                    vidPid.VID = vid;
                    vidPid.PID = pid;
                    vidPids.Add(vidPid);
                }
            }
            // Replaces the whole array, so a row deleted from the grid disappears from the station
            // configuration.
            stationConfiguration.VidPids = vidPids.ToArray();
        }

        /// <summary>
        /// The form closes only after a successful save of the visible tab. Any failure or declined
        /// prompt keeps it open with the edits.
        /// </summary>
        private void button_Save_Click(object sender, EventArgs e)
        {
            try
            {
                //Determine which tab we are looking at
                if (tabControl_Configuration.SelectedIndex == (int)AppConfigTabIndex.CONFIGURATION_INDEX)
                {
                    //Product Tab 
                    if (!SaveProductConfiguration())
                        return;
                }
                else
                {
                    //Save station config file
                    if (!SaveStationConfiguration())
                        return;
                }
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Save As never closes the form, so the user can keep editing after writing a copy.
        /// </summary>
        private void button_SaveAsFile_Click(object sender, EventArgs e)
        {
            try
            {
                //Determine which tab we are looking at
                if (tabControl_Configuration.SelectedIndex == (int)AppConfigTabIndex.CONFIGURATION_INDEX)
                {
                
                    //Product Tab 
                    SaveNewProductConfiguration();
                }
                else
                {
                    //Save station config file
                    SaveNewStationConfiguration();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Closes only when ConfigurationCancelled returns true, meaning no save was needed, the
        /// user chose No, or the chosen save succeeded.
        /// </summary>
        private void button_Exit_Click(object sender, EventArgs e)
        {

            try
            {
                if (ConfigurationCancelled(tabControl_Configuration.SelectedIndex))
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// e.TabPageIndex is the tab being left, so the prompt concerns that tab's changes before
        /// the other tab is shown.
        /// </summary>
        private void tabControl_Configuration_Deselected(object sender, TabControlEventArgs e)
        {
            ConfigurationCancelled(e.TabPageIndex);
        }

        /// <summary>
        /// Items[1] is the round-robin entry. The designer leaves the box disabled and nothing here
        /// enables it, so its selection changes through UpdateGUI.
        /// </summary>
        private void comboBox_Mode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox_Mode.SelectedItem == comboBox_Mode.Items[1])
            {
                roundRobinSchedulingSelected = true;
            }
            else
            {
                roundRobinSchedulingSelected = false;
            }
        }

        /// <summary>
        /// Warns when more units are selected than deviceSetup shows ports. With 8 selected and 4
        /// ports, the message gets "8", "4", "4", and the answer decides the result. Equal or fewer
        /// units return true without a prompt.
        /// </summary>
        bool IsDataValidToSave()
        {
            int selected = qmsctConfiguration.NumOfUnitsSelected();
            int portsdisplayed = deviceSetup.TotalNumberOfPorts();
            if (selected > portsdisplayed)
            {
                string message = String.Format(MultiLanguageManger.CommonResource.BoxMsgDisplayedPanelWarning + "\r\r" + MultiLanguageManger.CommonResource.BoxMsgConfirmToSave, selected.ToString(), portsdisplayed.ToString(), portsdisplayed.ToString());
                return GetUserInputYesNo(message, MultiLanguageManger.CommonResource.BoxTittlePanelPortMismatch);
            }
            return true;
        }

        /// <summary>
        /// Update the GUI language
        /// </summary>
        public void UpdateLanguage()
        {
            //Update CurrentLanaguage global variable
            try
            {
                // AppLanguage is upper-cased first, so "Chinese" or "chinese" selects Chinese. Any
                // other value, or a missing station configuration or language, gives English.
                if (stationConfiguration != null && stationConfiguration.AppLanguage != null)
                {
                    if (stationConfiguration.AppLanguage.ToUpper().CompareTo("CHINESE") == 0)
                        this.CurrentLanguage = QMSCTMultiLanguageManger.Language.CHINESE;
                    else
                        this.CurrentLanguage = QMSCTMultiLanguageManger.Language.ENGLISH;
                }
                else
                {
                    this.CurrentLanguage = QMSCTMultiLanguageManger.Language.ENGLISH;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // The labels are relabelled after CurrentLanguage is set, and the three child controls
            // update their own text last.
            lblRootFolder.Text = MultiLanguageManger.CommonResource.lblRootFolder;

            groupBox_ConfigControls.Text = MultiLanguageManger.CommonResource.GroupBox_ConfigControls;
            button_Exit.Text = MultiLanguageManger.CommonResource.Button_Exit;
            button_Save.Text = MultiLanguageManger.CommonResource.Button_Save;
            button_SaveAsFile.Text = MultiLanguageManger.CommonResource.Button_SaveAsFile;
            this.Text = MultiLanguageManger.CommonResource.AppConfiguration;
            tabControl_Configuration.TabPages[0].Text = MultiLanguageManger.CommonResource.tabProduct; 
            tabControl_Configuration.TabPages[1].Text = MultiLanguageManger.CommonResource.tabStation;
            groupBox_Scheduling.Text = MultiLanguageManger.CommonResource.GroupBox_Scheduling;
            groupBox_Options.Text = MultiLanguageManger.CommonResource.GroupBox_Option;
            label_Mode.Text = MultiLanguageManger.CommonResource.LabelMode;
            checkBox_StartQSPROnSetup.Text = MultiLanguageManger.CommonResource.CheckBox_QmsctStartsServerUponStartup;
            
            this.productController.UpdateLanguage();
            this.deviceSetup.UpdateLanguage();
            this.qmsctConfiguration.UpdateLanguage();
            
            
        }

        /// <summary>
        /// Lets the owner re-request the panel colour event from the current station configuration.
        /// </summary>
        public void UpdatePanelColor()
        {
            this.qmsctConfiguration_OnQmsctConfigurationPanelColorChanged(stationConfiguration.ShowSameColor);
        }

        /// <summary>
        /// This method ensures that a product configuration and station configuration file are both loaded
        /// </summary>
        public void LoadConfigurationFile(ref string productConfig)
        {
            string abspath = "";
            if (productConfig != "")
            { 
                abspath = System.IO.Path.Combine(configRootFolder.RootDirectory, productConfig + "\\" + productConfig + ".pcfg");
            }

            if (abspath == null || abspath.Length == 0 || (!System.IO.File.Exists(abspath)))
            {
                //Try to read configuration file from windows registry    
                productConfig = this.configRootFolder.ReadProductConfigLocationFromRegistry();
                abspath = System.IO.Path.Combine(configRootFolder.RootDirectory, productConfig + "\\" + productConfig + ".pcfg");
                
                if (abspath == null || abspath.Length == 0 || (!System.IO.File.Exists(abspath)))
                {
                    //any default product --- not good for production usage where user may do "scan config folders" and not pick a product config, then changes might take place invisibly before changes are saved. Avoided using empty string, but it too will revert to "8x26" default.
                    productConfig = "8x26";
                    abspath = System.IO.Path.Combine(configRootFolder.RootDirectory, productConfig + "\\" + productConfig + ".pcfg");
                }
                // Reached only when the registry name also failed. The product file is created at
                // the "8x26" path so that Load below has a file to read.
                if (abspath == null || abspath.Length == 0 || (!System.IO.File.Exists(abspath)))
                { 
                    productConfigManager.CreateDefaultProductSetupXml(abspath);
                }
            }

            productConfigManager.Load(abspath);
            
            LoadStationConfigurationFileFromProductConfigurationFile();
            
        }

        /// <summary>
        /// Reads the station name stored in the loaded product, as root\Name.scfg. If it is empty
        /// or missing, "SWDL" is used instead and created with defaults when absent, and the
        /// product is saved so the new link persists. stationConfiguration.Load then raises OnLoad,
        /// which refreshes the controls.
        /// </summary>
        public void LoadStationConfigurationFileFromProductConfigurationFile()
        {
            //Load Station Configuration File(derived from the Product Configuration File)
            string abspath1 = "";
            if (productConfigManager.StationConfigName != "")
            {
                abspath1 = System.IO.Path.Combine(configRootFolder.RootDirectory, productConfigManager.StationConfigName + ".scfg");
            }

            //have a working hypothesis that if the last used Station Config file is not valid,
            //we can go to a default SWDL Station Config file instead.
            if (abspath1 == null || abspath1.Length == 0 || (!System.IO.File.Exists(abspath1)))
            {
                productConfigManager.StationConfigName = "SWDL";
                abspath1 = System.IO.Path.Combine(configRootFolder.RootDirectory, productConfigManager.StationConfigName + ".scfg");
                if (abspath1 == null || abspath1.Length == 0 || (!System.IO.File.Exists(abspath1)))
                {
                    stationConfiguration.CreateDefaultStationConfigSetupXml(abspath1);
                }
                //Save Product
                productConfigManager.Save(null);
            }
 
            stationConfiguration.Load(abspath1);
        }
 
        /// <summary>
        /// The owner is told before the base class raises Closed to other listeners.
        /// </summary>
        protected override void OnClosed(System.EventArgs e)
        {
            if (this.OnAppConfigClosed != null)
            {
                this.OnAppConfigClosed();
            }
            base.OnClosed(e);
        }

        /// <summary>
        /// Only the Selecting action is cancelled, and only while device setup has tab switching
        /// disabled.
        /// </summary>
        private void tabControl_Configuration_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if(e.Action == TabControlAction.Selecting && bEnableTabSwitch == false)
            {
                e.Cancel = true;
            }
        }
    }
}
