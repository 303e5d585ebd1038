/*
 * Runs the main window of a multi-panel programming station. It reads command-line switches,
 * builds an AppConfiguration, can copy a product configuration file into the config root, offers
 * to end other running instances and listed processes, and hooks configuration and security
 * events. When the form loads, a new thread creates a unit programmer for each config panel and
 * subscribes to its events. It then returns to the UI thread to apply the language and to
 * initialize, configure and start the unit detector, whose change events go to the panel at the
 * reported index. The Setup menu stops the detector, shows the configuration dialog and repeats
 * the whole load, and the user's access level decides which menus and context menus are offered.
 */
using System;
using System.Configuration;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using RALNOZA.QMSCT.Language;
using ProductConfigurationController;
using RALNOZA.QTMSecurity;


namespace RALNOZA.QMSCT
{
    public class QMSCTMainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Number of the panel currently selected for zoom, or -1 when none is selected; only
        /// configPanel_OnZoomSelect writes it.
        /// </summary>
        int selectedPanel = -1;
        private const string PANEL = "PANEL";
        private const string DUT_INDEX = "DUT_INDEX";
        private const int number_global_variables = 1;

        /// <summary>
        /// Language manager whose CurrentLanguage is written by the CurrentLanguage property setter
        /// below, before the form, the configuration dialog and the panels are refreshed.
        /// </summary>
        private RALNOZA.QMSCT.Language.QMSCTMultiLanguageManger language = new RALNOZA.QMSCT.Language.QMSCTMultiLanguageManger();
        /// <summary>
        /// Keeps the enum's default value unless the exact argument "-e" is passed, which selects
        /// Engineering; the constructor copies it into appConfiguration, and InitializeUnitDetector
        /// reads it to decide whether the debug detector may be used.
        /// </summary>
        private QMSCTUserMode qmsctMode;
        /// <summary>
        /// Created by InitializeUnitDetector and kept across reloads; it is replaced only when the
        /// required detector kind differs from the one held here. StartUnitDetector and
        /// StopUnitDetector assume it has already been created.
        /// </summary>
        private IUnitDetector unitDetector;
        private AppConfiguration appConfiguration;
        /// <summary>
        /// Panels are associated with it only when the station setting RunRoundRobinScheduling is
        /// on; Dispose releases it when the form is disposed.
        /// </summary>
        private Scheduler roundRobinScheduler = new Scheduler();

        /// <summary>
        /// Raised by configPanel_OnExecuteComplete once no panel is still running. Form_Load
        /// assigns it with "=" rather than "+=", so AllTestIsDone is its only handler.
        /// </summary>
        private event EventHandler OnExecutionAllComplete;

        #region Properties
        /// <summary>
        /// These accessors read through appConfiguration on every call, so after the setup dialog
        /// they return the newly selected product and station data; using them before the
        /// constructor has built appConfiguration would fail.
        /// </summary>
        private ProductConfigurationController.ProductConfigManager productConfigManager
        {
            get
            {
                return this.appConfiguration.QmsctProductSetup;
            }
        }

        private StationConfiguration stationConfiguration
        {
            get
            {
                return this.appConfiguration.QmsctStationSetup;
            }
        }

        private UnitProgrammerGenericSetup unitProgrammerGenericSetup
        {
            get
            {
                return this.appConfiguration.QmsctUnitProgrammerGenericSetup;
            }
        }

        /// <summary>
        /// Returns the technical setup of the given panel index; LoadFormDetailsThread passes each
        /// panel's PanelNumber, while AllTestIsDone passes 0.
        /// </summary>
        private UnitProgrammerTechnicalSetup GetUnitProgrammerTechnicalSetup(int PanelIndex)
        {
            return this.appConfiguration.GetGetQmsctUnitProgrammerTechnicalSetup(PanelIndex);
        }

        private string ConfigRootFolder
        {
            get
            {
                return this.appConfiguration.ConfigRootFolder;
            }
        }

        private string Product
        {
            get
            {
                return this.appConfiguration.Product;
            }
            set
            {
                this.appConfiguration.Product = value;
            }
        }
        private string Configuration
        {
            get
            {
                return this.appConfiguration.Configuration;
            }
            set
            {
                this.appConfiguration.Configuration = value;
            }
        }

        /// <summary>
        /// Write-only: assigning a language stores it in the manager and then relabels the form,
        /// the configuration dialog and the panel collection in one step.
        /// </summary>
        QMSCTMultiLanguageManger.Language CurrentLanguage
        {
            set
            {
                language.CurrentLanguage = value;
                this.UpdateGlobalLanguage(value);

            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Arguments are handled in order, and a later pcfg: or copy: argument overwrites an
        /// earlier one. Only "-e" is matched case-sensitively; the two prefixes are matched in any
        /// case.
        /// </summary>
        public QMSCTMainForm(string[] args)
        {
            string DefaultProduct = "";
            string DefaultConfiguration = "";
            string ProductConfigFilePath = "";

            foreach (string arg in args)
            {
                if (arg.Equals("-e"))
                {
                    this.qmsctMode = QMSCTUserMode.Engineering;
                }
                else if (arg.ToLower().StartsWith("pcfg:"))
                {
                    if (!arg.Contains(","))
                    {
                        // Without a comma the message is shown, the defaults stay empty, and
                        // startup continues as if no pcfg: argument had been given.
                        MessageBox.Show("Invalid parameter format, use pcfg:[product],[config]");
                    }
                    else
                    {
                        // For "pcfg:ProdA,Cfg1" the comma sits at index 10, so Substring(5, 5)
                        // gives "ProdA" and Substring(11) gives "Cfg1"; everything after the first
                        // comma becomes the configuration.
                        DefaultProduct = arg.Substring(5, arg.IndexOf(',') - 5);
                        DefaultConfiguration = arg.Substring(arg.IndexOf(',') + 1);
                    }
                }
                else if (arg.ToLower().StartsWith("copy:"))
                {
                    ProductConfigFilePath = arg.Substring(5);
                }
            }
            // Controls must exist before any code below touches menus, labels or
            // configPanelCollection.
            InitializeComponent();

            try
            {
                //Load Configuration handler
                this.appConfiguration = new AppConfiguration(DefaultProduct, DefaultConfiguration);

                try
                {
                    if (ProductConfigFilePath != "")
                    {
                        if (File.Exists(ProductConfigFilePath))
                        {
                            // For a relative argument such as copy:prod.xml, the destination is
                            // the same relative name under ConfigRootFolder.
                            string DestinationFile = Path.Combine(this.ConfigRootFolder, ProductConfigFilePath);
                            // The short-circuit means the overwrite prompt appears only when the
                            // destination already exists; any answer other than No goes on to the
                            // copy.
                            if (!File.Exists(DestinationFile) || MessageBox.Show(string.Format(MultiLanguageManger.CommonResource.BoxMsgProductConfigExist, DestinationFile),
                                                               MultiLanguageManger.CommonResource.BoxTitleWarning, MessageBoxButtons.YesNo) != DialogResult.No)
                            {
                                // An existing destination is overwritten. The empty catch below
                                // swallows every copy failure, and startup continues.
                                File.Copy(ProductConfigFilePath, DestinationFile, true);
                            }
                        }
                        else
                        {
                            // When the source file is missing, only a message is shown and no copy
                            // is attempted.
                            MessageBox.Show(string.Format(MultiLanguageManger.CommonResource.BoxMsgFailToFindPCFGArg, ProductConfigFilePath));
                        }
                    }
                }
                catch
                {
                }

            #region QT-TO889-1 Rogue process detection and termination
                // Called after appConfiguration exists because it reads its RougeProcess list; if
                // the user cancels, the process exits from inside this call.
                KillRougeProcesses();
            #endregion

                // The mode is passed to the configuration object before any product is selected.
                this.appConfiguration.QMSCTMode = this.qmsctMode;

                // Both parts of the pcfg: argument are needed; with either part empty, the
                // selection made by AppConfiguration's own constructor stands.
                if (!String.IsNullOrEmpty(DefaultProduct) && !String.IsNullOrEmpty(DefaultConfiguration))
                {
                    this.appConfiguration.Product = DefaultProduct;
                    this.appConfiguration.Configuration = DefaultConfiguration;
                    this.appConfiguration.SelectProductConfiguration(DefaultProduct, DefaultConfiguration);
                }
                // These three handlers let the configuration dialog trigger a language change, a
                // station-yield reset and a completion-time reset on the panels.
                this.appConfiguration.OnAppConfigLanguageChanged += new AppConfiguration.AppConfigLanguageChanged(this.appConfiguration_OnAppConfigLanguageChanged);
                this.appConfiguration.OnAppConfigResetStationYield += new AppConfiguration.AppConfigResetStationYield(this.appConfiguration_OnAppConfigResetStationYield);
                this.appConfiguration.OnAppConfigClosed += new AppConfiguration.AppConfigClosed(this.appConfiguration_OnAppConfigClosed);
                
                // QSecurity's event is static, so an access-level change raised anywhere reruns
                // UpdateUIbyAccessLevel on this form.
                QSecurity.UserAccessLevelChanged += new UserAccessLevelChangedEventHandler(this.QMSCT_UserAccessLevelChanged);
                // Brings the menus into line with the access level already in effect, since no
                // change event has fired yet.
                this.UpdateUIbyAccessLevel(RALNOZA.QTMSecurity.QSecurity.UserAccessLevel);
            }
            catch (Exception exc)
            {
                // Any failure in configuration loading ends the process with exit code -1 before
                // the form is ever shown.
                MessageBox.Show(exc.Message);
                Environment.Exit(-1); 
            }
        }


        /// <summary>
        /// Global language selection method (Modifer)
        /// </summary>
        /// <param name="Language">Language</param>
        private void SetGlobalLanguage(string Language)
        {
            // A null setting is treated as empty and therefore falls through to English.
            if (Language == null) { Language = ""; }
            // The match ignores case, so "chinese" selects Chinese; any other value, for example
            // "French", selects English.
            if (Language.ToUpper().Equals("CHINESE"))
            {
                this.CurrentLanguage = QMSCTMultiLanguageManger.Language.Chinese;
            }
            else
            {
                this.CurrentLanguage = QMSCTMultiLanguageManger.Language.English;
            }
        }

        /// <summary>
        /// Internal modfier of QMSCT main form GUI to display selected language
        /// </summary>
        /// <param name="Language">New language</param>
        private void UpdateGlobalLanguage(QMSCTMultiLanguageManger.Language Language)
        {
            // The form's own labels are refreshed first, then the configuration dialog, then every
            // panel with the new language.
            this.UpdateLanguage();
            appConfiguration.UpdateLanguage();
            configPanelCollection.UpdateLanguage(Language);
        }

        /// <summary>
        /// Method to update language of QMSCT main Form.
        /// </summary>
        public void UpdateLanguage()
        {
            this.menuFile.Text = MultiLanguageManger.CommonResource.MenuFile;
            this.menuFileExit.Text = MultiLanguageManger.CommonResource.MenuFileExit;
            this.menuFileLogin.Text = MultiLanguageManger.CommonResource.MenuFileLogin;
            this.menuFileSecurityConfiguration.Text = MultiLanguageManger.CommonResource.MenuFileSecurityConfiguration;
            this.menuOptions.Text = MultiLanguageManger.CommonResource.MenuOptions;
            this.menuOptionsShowAllQspr.Text = MultiLanguageManger.CommonResource.MenuOptionsShowAllQspr;
            this.menuOptionsHideAllQspr.Text = MultiLanguageManger.CommonResource.MenuOptionsHideAllQspr;
            this.menuSetup.Text = MultiLanguageManger.CommonResource.MenuSetup;
            this.menuSetupConfiguration.Text = MultiLanguageManger.CommonResource.MenuSetupConfiguration;
            this.menuHelp.Text = MultiLanguageManger.CommonResource.MenuHelp;
            this.menuHelpAboutQMSCT.Text = MultiLanguageManger.CommonResource.MenuHelpAboutQMSCT;
            this.menuHelpQMSCTHelp.Text = MultiLanguageManger.CommonResource.MenuHelpQMSCTHelp;

            this.lblInstructions.Text = MultiLanguageManger.CommonResource.lblInstructions;
            // The label is rebuilt with the localized prefix, a colon and the application version;
            // Form_Load builds the same label with a space instead of the colon.
            this.lblVersion.Text = MultiLanguageManger.CommonResource.lblVersion + ": " + Application.ProductVersion;
            this.lblXTTPath.Text = MultiLanguageManger.CommonResource.lblTestPlanPath + " " + productConfigManager.TestPlanFilePath;
            // The image-folder label is filled only when the product's technology-specific GV
            // table holds that key; otherwise the label is cleared so no stale path from an
            // earlier product remains.
            if (productConfigManager.TechnologySpecificGV.ContainsKey(MULTIDUT_SWDL_UPDATER.BINARY_IMAGE_FOLDER_PATH))
            {
                this.lblImagePath.Text = MultiLanguageManger.CommonResource.GroupBox_ImageLocation + ": " + productConfigManager.TechnologySpecificGV[MULTIDUT_SWDL_UPDATER.BINARY_IMAGE_FOLDER_PATH];
            }
            else
            {
                this.lblImagePath.Text =  "";
            }
            this.lblProductConfiguration.Text = productConfigManager.SelectedProduct + " - " + productConfigManager.SelectedConfiguration;

        }
        #endregion

        #region QT-TO889-1 Rogue process detection and termination
        /// <summary>
        /// Offers to end other processes named "qmsct" and then each process named in the
        /// configuration's RougeProcess list. Each prompt's Cancel ends this instance with exit
        /// code 0.
        /// </summary>
        private void KillRougeProcesses()
        {
            try
            {
                // With forceEnabled false, a confirmation prompt is shown before each group of
                // processes is ended.
                bool forceEnabled = false;
                // Starts at OK so that, if no prompt is shown, the kill branch below is taken.
                DialogResult result = DialogResult.OK; //default result
                // The returned list includes this process when it runs under that name, so a
                // length above one means at least one other instance is running.
                Process[] localByName = Process.GetProcessesByName("qmsct"); 
                if (localByName.Length > 1)
                {
                    
                    if (!forceEnabled)
                    {
                        string confirmMsg = "It has been detected that other QMSCT instances and other rough process instances are running. Press OK to end those processes.";
                        result = MessageBox.Show(confirmMsg, MultiLanguageManger.CommonResource.BoxTitleRogueProcesses, MessageBoxButtons.OKCancel);
                    }
                    if (result == DialogResult.OK)
                    {
                        foreach (Process p in localByName)
                        {
                            // The current process is skipped so that only the other instances are
                            // ended.
                            if (p.Id != Process.GetCurrentProcess().Id)
                                p.Kill();
                        }
                    }
                    else
                        Environment.Exit(0);

                }

                if (this.appConfiguration.RougeProcess != null)
                {
                    foreach (string processName in this.appConfiguration.RougeProcess)
                    {
                        // The name "qmsct" is skipped here in any letter case because those
                        // instances were handled above, and this loop has no self-check.
                        if (processName.ToLower() != "qmsct")
                        {
                            Process[] localByName2 = Process.GetProcessesByName(processName);
                            // A separate prompt is shown for each configured name that has at
                            // least one running process; a name with none causes no prompt.
                            if (localByName2.Length > 0)
                            {
                               
                                if (!forceEnabled)
                                {
                                    string confirmMsg = "It has been detected that other QMSCT instances and other rough process instances are running. Press OK to end those processes.";
                                    result = MessageBox.Show(confirmMsg, MultiLanguageManger.CommonResource.BoxTitleRogueProcesses, MessageBoxButtons.OKCancel);
                                }

                                if (result == DialogResult.OK)
                                {
                                    foreach (Process p in localByName2)
                                    {
                                        p.Kill();
                                    }
                                }else
                                    Environment.Exit(0);
                                
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, such as a process that cannot be ended, is reported and startup
                // then continues.
                MessageBox.Show(MultiLanguageManger.CommonResource.BoxMsgKillProcessFailed + " " + e.Message);
            }
        }
        #endregion


        #region Static Methods

        /// <summary>
        /// Windows Forms needs the single-threaded apartment attribute on the entry point.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Form mainForm;
            try
            {
                SplashScreen_External ss = new SplashScreen_External();
                ss.ShowSplash();

                if (args.Length > 0)
                {
                    // The flag is set when any argument matches none of the accepted forms ("-e",
                    // a name ending in ".xml", pcfg: or copy:). For example, {"-e", "foo"} sets
                    // it, the usage box is shown and Main returns without creating the form.
                    bool validsetting = false;
                    foreach (string arg in args)
                    {
                        if (!arg.Equals("-e")
                            && !arg.ToLower().EndsWith(".xml")
                            && !arg.ToLower().StartsWith("pcfg:")
                            && !arg.ToLower().StartsWith("copy:"))
                        {
                            validsetting = true;
                        }
                    }
                    if (validsetting)
                    {
                        System.Text.StringBuilder QMSCT_Usage = new System.Text.StringBuilder();
                        QMSCT_Usage.AppendLine();
                        QMSCT_Usage.AppendLine("QMSCT.exe <FILENAME1> [-e]");
                        QMSCT_Usage.AppendLine();
                        QMSCT_Usage.AppendLine(MultiLanguageManger.CommonResource.BoxMsgEngModeUsage);
                        QMSCT_Usage.AppendLine();
                        QMSCT_Usage.AppendLine(MultiLanguageManger.CommonResource.BoxMsgFileNameUsage);
                        QMSCT_Usage.AppendLine();
                        QMSCT_Usage.AppendLine(MultiLanguageManger.CommonResource.BoxMsgUseDefultConfig);
                        QMSCT_Usage.AppendLine();
                        MessageBox.Show(QMSCT_Usage.ToString(), MultiLanguageManger.CommonResource.BoxTitleQmsctUsage);

                        return; 
                    }
                }
                // Construction may itself end the process through Environment.Exit when
                // configuration fails or a process prompt is cancelled.
                mainForm = new QMSCTMainForm(args);
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.Message, "QMSCT");
                return;
            }

            // Reached only when the form was built, because every catch path above returns first.
            Application.Run(mainForm);
        }
        #endregion

        #region QMSCT initialization on Form Loading
        private void Form_Load(object sender, System.EventArgs e)
        {
            try
            {
                lblInstructions.Text = MultiLanguageManger.CommonResource.lblInstructions;
                lblVersion.Text = MultiLanguageManger.CommonResource.lblVersion + " " + Application.ProductVersion;
                // The access level is established before the background load starts.
                QSecurity.SetAccessLevel();
                // Plain assignment replaces any earlier handler, leaving AllTestIsDone as the only
                // subscriber.
                this.OnExecutionAllComplete = new EventHandler(this.AllTestIsDone);
                LoadFormDetails();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Load application process in background in order to avoid main window freezing problem.
        /// </summary>
        private void LoadFormDetails()
        {
            // Code that you want executed in your separate thread
            System.Threading.Thread th = new System.Threading.Thread(new System.Threading.ThreadStart(LoadFormDetailsThread));
            // Start the thread
            th.Start();
        }

        /// <summary>
        /// QMSCT application initialization method.
        /// </summary>
        private void LoadFormDetailsThread()
        {
            try
            {
                // This first UI-thread step disables Setup, shows the instructions label and sets
                // the panel and column counts before the collection is enumerated below.
                UIHelper.InvokeOnUIifRequired(this, delegate
                {
                    this.menuSetup.Enabled = false;
                    this.lblInstructions.Visible = true;
                    this.lblXTTPath.Visible = false;
                    this.lblProductConfiguration.Visible = false;
                    this.configPanelCollection.NumPanels = stationConfiguration.NumberOfPanels;
                    this.configPanelCollection.NumColumns = stationConfiguration.NumberOfColumns;
                });
                foreach (ConfigPanel p in this.configPanelCollection)
                {
                    if (p != null)
                    {
                        // If any panel fails to create its programmer, the whole load stops here:
                        // later panels are left unconfigured, Setup stays disabled, the
                        // instructions label stays visible and the detector is not started.
                        if (!p.CreateUnitProgrammer(unitProgrammerGenericSetup, GetUnitProgrammerTechnicalSetup(p.PanelNumber)))
                            return;
                        p.ClearEvent();
                        if (this.stationConfiguration.RunRoundRobinScheduling)
                        {
                            this.roundRobinScheduler.AssociatePanel(p);
                        }
                        // The handlers are added with "+=" on every load pass.
                        p.OnModifyTestTimeout += this.configPanel_OnModifyTestTimeout;
                        p.OnExecutionCompleted += this.configPanel_OnExecuteComplete;
                        p.OnZoomSelect += this.configPanel_OnZoomSelect;
                    }
                }
                this.configPanelCollection.ShowSameColor = this.stationConfiguration.ShowSameColor;
                // When the engine supplies serial numbers, each panel's serial field is made
                // read-only on the UI thread.
                if (this.stationConfiguration.GetSNFromEngine)
                {
                    foreach (ConfigPanel p in this.configPanelCollection)
                    {
                        if (p != null)
                        {
                            UIHelper.InvokeOnUIifRequired(this, delegate
                            {
                                p.SetSerialNumber_ReadOnly();
                            });
                        }
                    }
                }
                // The closing UI-thread step restores the labels and menu, then applies the
                // station language. The detector must be initialized, then configured, then
                // started, in that order, because each step uses what the previous one set up.
                UIHelper.InvokeOnUIifRequired(this, delegate
                {        
                    this.lblInstructions.Visible = false;
                    this.menuSetup.Enabled = true;
                    this.lblXTTPath.Visible = true;
                    this.lblProductConfiguration.Visible = true;
                    this.SetGlobalLanguage(stationConfiguration.AppLanguage);
                    this.InitializeUnitDetector();
                    this.ConfigUnitDetector();
                    this.StartUnitDetector();
                });

            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }        
        #endregion

        #region UnitDetector
        private void InitializeUnitDetector()
        {
            // The debug detector is used only when Engineering mode and the USB simulator setting
            // are both active; every other case takes the else branch.
            if (this.qmsctMode == QMSCTUserMode.Engineering && this.stationConfiguration.UseUSBSimulator)
            {
                //Create DebugUnitDetector for engineering mode when simulator is enabled
                if (this.unitDetector == null || !(this.unitDetector is DebugUnitDetector))
                {
                    this.unitDetector = new DebugUnitDetector();
                    this.unitDetector.SetEventMode = DetectionEventMode.Synchronous;
                    this.unitDetector.OnChange += new ActivePositionsChangedGlobal(configPanel_SendActivePositionChangeEvent);
                }
            }
            else //QMSCTUserMode.Normal
            {
                
                //Create RealUnitDetector for normal mode or Navigation mode
                if (this.unitDetector == null || this.unitDetector is DebugUnitDetector
                    || (stationConfiguration.DetectionInstanceValue == DetectionInstance.NetworkDetection) != (this.unitDetector is NetworkUnitDetector))
                {
                    if (stationConfiguration.DetectionInstanceValue == DetectionInstance.NetworkDetection)
                    {
                        unitDetector = new NetworkUnitDetector();
                        // The network detector reports through OnChangeGV, which also carries a GV
                        // string that is copied into the panel's programmer.
                        this.unitDetector.OnChangeGV += new ActivePositionsChangedGlobalGV(configPanel_SendActivePositionChangeEvent_GV);
                    }
                    else
                    {
                        this.unitDetector = new UsbToSerialPortDetector();
                        this.unitDetector.OnChange += new ActivePositionsChangedGlobal(configPanel_SendActivePositionChangeEvent);
                    }
                    
                    this.unitDetector.SetEventMode = DetectionEventMode.Synchronous;
                }
                // PortKeyWord is cleared only on this branch, whether the detector is new or
                // reused.
                this.unitDetector.PortKeyWord.Clear();
            }
        }

        //Configure UnitDetecor based on port mapping
        private void ConfigUnitDetector()
        {
            // Panel N is matched to PortMapping[N - 1], and the expected lists are cleared and
            // rebuilt on each call, keyed by that zero-based index.
            this.unitDetector.SetDetectionInstance = this.stationConfiguration.DetectionInstanceValue;
            List<int> ports = null;
            this.unitDetector.ExpectedListOfPhysicalAddress.Clear();
            this.unitDetector.ExpectedListOfPorts.Clear();
            foreach (ConfigPanel p in this.configPanelCollection)
            {
                // This guards the index below: with 4 mappings, panels 1 to 4 pass, while panel 5
                // reaches the exception at the end of this method.
                if (this.stationConfiguration.PortMapping.Length >= p.PanelNumber)
                {
                    int PortIndex = p.PanelNumber - 1;
                    // The mapping slot must also carry the same panel number, or an exception is
                    // thrown.
                    if (this.stationConfiguration.PortMapping[PortIndex].PanelNumber == p.PanelNumber)
                    {
                        // USB keyword detection and network detection both mark the panel as Usb;
                        // every other detection instance marks it as SerialPort.
                        if (this.stationConfiguration.DetectionInstanceValue == DetectionInstance.USBKeyword || this.stationConfiguration.DetectionInstanceValue == DetectionInstance.NetworkDetection)
                        {
                            p.DetectionInstanceValue = ConfigPanel.DetectionInstance.Usb;
                        }
                        else
                        {
                            p.DetectionInstanceValue = ConfigPanel.DetectionInstance.SerialPort;
                        }

                        if (this.stationConfiguration.DetectionInstanceValue == DetectionInstance.NetworkDetection)
                        {
                            string PhysicalAddress = this.stationConfiguration.PortMapping[PortIndex].PortData.USBPhysicalAddress;
                            p.Title = "NET " + PhysicalAddress;
                            p.ExpectedPhysicalAddress = PhysicalAddress;
                            this.unitDetector.ExpectedListOfPhysicalAddress.Add(PortIndex, PhysicalAddress);

                        }
                        else if (this.stationConfiguration.DetectionInstanceValue == DetectionInstance.USBKeyword)
                        {
                            string PhysicalAddress = this.stationConfiguration.PortMapping[PortIndex].PortData.USBPhysicalAddress;
                            p.Title = "USB " + PhysicalAddress;
                            p.ExpectedPhysicalAddress = PhysicalAddress;
                            this.unitDetector.ExpectedListOfPhysicalAddress.Add(PortIndex, PhysicalAddress);

                        }
                        else
                        {
                            // Serial detection expects two COM numbers per panel, the port at
                            // start and the port after a power cycle, and both are registered. The
                            // title shows only the start port.
                            int StartPort = this.stationConfiguration.PortMapping[PortIndex].PortData.COMPortAtStart;
                            int StopPort = this.stationConfiguration.PortMapping[PortIndex].PortData.COMPortAfterPowerCycle;
                            p.ExpectedCOMPortAtStart = StartPort;
                            p.ExpectedCOMPortAfterPowerCycle = StopPort;
                            p.Title = "COM PORT " + StartPort.ToString();
                            ports = new List<int>();
                            ports.Add(StartPort);
                            ports.Add(StopPort);
                            this.unitDetector.ExpectedListOfPorts.Add(PortIndex, ports.ToArray());
                        }
                    }
                    else
                    {
                        // Throwing here stops the configuration loop, and the StartUnitDetector
                        // call that follows it is not reached.
                        throw new Exception("Panel number " + p.PanelNumber.ToString() + "  from ConfigPanelCollection is not matching with PortManager");
                    }
                }
                else
                {
                    throw new Exception("Physical port is not available for Panel Number : " + p.PanelNumber);
                }
            }

        }

        private void StartUnitDetector()
        {
            this.unitDetector.Start();
        }

        private void StopUnitDetector()
        {
            this.unitDetector.Stop();
        }
        #endregion

        #region ConfigPanel

        /// <summary>
        /// The panel number reported by the detector is used directly as the collection indexer.
        /// </summary>
        private void configPanel_SendActivePositionChangeEvent(int panel, bool connected, int portno)
        {
            this.configPanelCollection[panel].unitDetectorOnChanged(connected, portno);
        }

        private void configPanel_SendActivePositionChangeEvent_GV(int panel, bool connected, int portno, string GV)
        {
            // The GV string is stored on the panel's programmer before the panel is notified, so
            // the panel's change handling already sees it.
            this.configPanelCollection[panel].unitProgrammer.PanelSpecificGV = GV;
            this.configPanelCollection[panel].unitDetectorOnChanged(connected, portno);          
        }

        private void configPanel_OnExecuteComplete(object obj)
        {
            try
            {
                // Any panel still running ends the check early, so the event fires only on the
                // completion that leaves no panel running.
                foreach (ConfigPanel p in this.configPanelCollection)
                {
                    if (p.TestRunning)
                        return;
                }
                if (this.OnExecutionAllComplete != null)
                    this.OnExecutionAllComplete(this, null);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// When EnableAllDoneProcess is set, the fixed synchronization file is renamed to the path
        /// held in the CONTROLLER_NAME GV of technical setup index 0.
        /// </summary>
        private void AllTestIsDone(object obj, EventArgs e)
        {
            if (this.appConfiguration.EnableAllDoneProcess)
            {
                string gvname = "CONTROLLER_NAME";
                string testsitename = "";

                try
                {
                    // A missing key produces a message and an early return, so no file is moved.
                    testsitename = this.GetUnitProgrammerTechnicalSetup(0).TechnologySpecificGV[gvname];
                }
                catch (KeyNotFoundException ex)
                {
                    System.Windows.Forms.MessageBox.Show(
                        "QMSCT GV " + gvname + " not found. Please review configuration and close QMSCT:" + ex.Message);
                    return;
                }
            
                try
                {
                        // File.Move throws when the source is missing or the destination already
                        // exists. The exception is rethrown here and reaches the catch in
                        // configPanel_OnExecuteComplete, which displays it.
                        System.IO.File.Move(
                        "C:\\TEMP\\qmsct_automation\\automationSynch.txt", testsitename);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        //Implement for displaying selected panel in fullscreen
        private void configPanel_OnZoomSelect(bool isSelected, int panelNumber)
        {
            // Deselecting clears the value only when it names the stored panel: after selecting 2,
            // a deselect of 3 leaves 2 in place.
            if (isSelected)
            {
                selectedPanel = panelNumber;
            }
            else
            {
                if (selectedPanel == panelNumber)
                {
                    selectedPanel = -1;
                }
            }
        }

        #endregion

        #region Menu Events Handler

        private void menuFileExit_Click(object sender, System.EventArgs e)
        {

            Close();
        }

        /// <summary>
        /// Only the first running panel found triggers a prompt, so there is a single question
        /// however many panels are running. Yes lets the form close and No cancels the close.
        /// </summary>
        private void Form_Closing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            DialogResult result = DialogResult.No;
            e.Cancel = false;
            foreach (ConfigPanel p in this.configPanelCollection)
            {
                if (p.TestRunning)
                {
                    result = MessageBox.Show(MultiLanguageManger.CommonResource.BoxMsgConfirmClose,
                                MultiLanguageManger.CommonResource.BoxTitleWarning, MessageBoxButtons.YesNo);
                    if (result != DialogResult.No)
                        break;
                    e.Cancel = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Applies to every panel in the collection.
        /// </summary>
        private void menuItemShowAllQspr_Click(object sender, System.EventArgs e)
        {
            foreach (ConfigPanel p in this.configPanelCollection)
                p.ShowQspr();
        }

        private void menuItemHideAllQspr_Click(object sender, System.EventArgs e)
        {
            foreach (ConfigPanel p in this.configPanelCollection)
                p.HideQspr();
        }
        #endregion

        #region File Menu Events Handler
        private void menuFileLogin_Click(object sender, System.EventArgs e)
        {
            try
            {
                DialogResult status;
                // Whether to log in or log out is decided by comparing the menu text with the
                // localized Login string, which UpdateUIbyAccessLevel sets.
                if (this.menuFileLogin.Text == MultiLanguageManger.CommonResource.MenuFileLogin)
                {
                    if (!QSecurity.IsPasswordMode)
                    {
                        LoginScreen loginScreen = new LoginScreen();
                        status = loginScreen.ShowDialog();
                    }
                    else
                    {
                        PasswordLoginScreen passwordLoginScreen = new PasswordLoginScreen(false);
                        status = passwordLoginScreen.ShowDialog();
                    }
                }
                else
                {
                    status = MessageBox.Show(MultiLanguageManger.CommonResource.LogoutMsg, MultiLanguageManger.CommonResource.LogoutTitle,
                        MessageBoxButtons.YesNo);
                    // Logout happens only on Yes, using the variant that matches the current
                    // security mode.
                    if (status == DialogResult.Yes)
                    {
                        if (!QSecurity.IsPasswordMode)
                        {
                            QSecurity.Logout();
                        }
                        else
                        {
                            QSecurity.PasswordLogout();
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        private void menuFileSecurityConfiguration_Click(object sender, System.EventArgs e)
        {
            ModifySettingsDialog modifySettingsDialog = new ModifySettingsDialog();
            modifySettingsDialog.ShowDialog();
            // The menus are refreshed after the dialog closes, since the dialog may change
            // security settings.
            this.UpdateUIbyAccessLevel(QSecurity.UserAccessLevel);
        }

        #region Update UI
        /// <summary>
        /// CPE sees Setup, all options and Security Configuration; Technician sees Setup without
        /// those two; every other level gets neither, and panel context menus are disabled.
        /// </summary>
        private void UpdateUIbyAccessLevel(AccessLevel userAccessLevel)
        {

            if (userAccessLevel == AccessLevel.CPE)
            {
                this.menuSetup.Visible = true;
                appConfiguration.ShowAllOption = true;
                this.menuFileSecurityConfiguration.Visible = true;
                Security_EnableAllContenxtMenu(true);
            }
            else if (userAccessLevel == AccessLevel.Technician)
            {
                this.menuSetup.Visible = true;
                appConfiguration.ShowAllOption = false;
                this.menuFileSecurityConfiguration.Visible = false;
                Security_EnableAllContenxtMenu(true);
            }
            else
            {
                this.menuSetup.Visible = false;
                appConfiguration.ShowAllOption = false;
                this.menuFileSecurityConfiguration.Visible = false;
                Security_EnableAllContenxtMenu(false);
            }

            // In password mode every level except Operator sees Logout; in the other mode the item
            // always reads Login.
            if (QSecurity.IsPasswordMode)
            {
                if (userAccessLevel != AccessLevel.Operator)
                {
                    this.menuFileLogin.Text = MultiLanguageManger.CommonResource.MenuFileLogout;
                }
                else
                {
                    this.menuFileLogin.Text = MultiLanguageManger.CommonResource.MenuFileLogin;
                }
            }
            else
            {
                // windows mode, menu > login, always enabled. security disabled mode, disable menu>login
                this.menuFileLogin.Text = MultiLanguageManger.CommonResource.MenuFileLogin;
            }

            // When security is disabled the Login item is greyed out, whatever its text.
            if (QSecurity.IsSecurityDisabled)
            {
                this.menuFileLogin.Enabled = false;
            }
            else
            {
                this.menuFileLogin.Enabled = true;
            }
        }
        #endregion

        #region Security Event Handlers
        //Update UI to reflect change
        private void QMSCT_UserAccessLevelChanged(object sender, UserAccessLevelChangedEventArgs e)
        {
            this.UpdateUIbyAccessLevel(e.UserAccessLevel);
        }

        //Enable or disable configPanel for sercurity
        private void Security_EnableAllContenxtMenu(bool enable)
        {
            // Enables or disables the context menu of each panel in the collection.
            foreach (ConfigPanel p in this.configPanelCollection)
            {
                p.Security_EnableContextMenu(enable);

            }
        }
        #endregion


        #endregion

        #region MenuSetup Event Handler
        /// <summary>
        /// Event handler for XTT timeout modification; save timeout value to QMSCT configuration file
        /// </summary>
        /// <param name="timeout"></param>
        private void configPanel_OnModifyTestTimeout(string timeout)
        {
            // Int32.Parse throws on non-numeric or out-of-range text and nothing here catches it;
            // on success the value is saved right away.
            this.productConfigManager.TestTimeoutSeconds = Int32.Parse(timeout);
            this.productConfigManager.Save();
        }

        private void menuItem_Configuration_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The setup dialog is refused while any panel is running a test.
                foreach (ConfigPanel p in this.configPanelCollection)
                {
                    if (p.TestRunning)
                    {
                        MessageBox.Show(MultiLanguageManger.CommonResource.BoxMsgTestIsRunning,
                                    MultiLanguageManger.CommonResource.BoxTitleTestIsRunning);
                        return;
                    }
                }
                // The detector is stopped before the modal dialog is shown. LoadFormDetails then
                // reruns the full load, which rebuilds programmers, reconfigures the detector and
                // starts it again.
                this.StopUnitDetector();
                //Launch QMSCT setup window
                this.appConfiguration.ShowDialog();
                this.LoadFormDetails();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        #region QMSCT EventHandler
        /// <summary>
        /// Event handler for language change via appConfiguration.SetLanguage()
        /// </summary>
        /// <param name="Language"></param>
        private void appConfiguration_OnAppConfigLanguageChanged(string Language)
        {
            this.SetGlobalLanguage(Language);

        }

        private void appConfiguration_OnAppConfigResetStationYield()
        {
            DialogResult dlgResetStationYield = MessageBox.Show(MultiLanguageManger.CommonResource.BoxMsgResetStationYield, 
                MultiLanguageManger.CommonResource.BoxTitleWarning, MessageBoxButtons.YesNo);

            // Panels are reset only when the user answers Yes.
            if (dlgResetStationYield == System.Windows.Forms.DialogResult.Yes)
            {
                foreach (ConfigPanel p in this.configPanelCollection)
                {
                    p.ResetStationYield();
                }
            }
        }

        private void appConfiguration_OnAppConfigClosed()
        {
            foreach (ConfigPanel p in this.configPanelCollection)
            {
                // Every panel's last completion time is reset when the configuration dialog
                // closes.
                p.ResetLastCompletionTime();
            }
        }
        #endregion
        #endregion
        #region Help Menu Events Handler
        private void menuItem_AboutQMSCT_Click(object sender, System.EventArgs e)
        {
            try
            {
                AboutForm aboutForm = new AboutForm();
                aboutForm.ShowDialog();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        private void menuItem_QMSCTHelp_Click(object sender, System.EventArgs e)
        {
            try
            {
                string helperURL = "https://docs.example/search/#search/user-manual" ;
                if (MessageBox.Show(MultiLanguageManger.CommonResource.BoxMsgManualUrl + "\r\n\r\n" + helperURL,
                    "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // Process.Start given a URL string passes it to the shell, which opens it with
                    // the default handler.
                    Process.Start(helperURL);

                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }
        #endregion

        #region Supporting Methods
        /// <summary>
        /// Dispose.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The scheduler and the designer components are released only on an explicit dispose,
            // never from the finalizer path.
            if (disposing)
            {
                if (this.roundRobinScheduler != null)
                {
                    this.roundRobinScheduler.Dispose();
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuFile;
        private System.Windows.Forms.MenuItem menuFileExit;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Label lblInstructions;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.MenuItem menuOptions;
        private System.Windows.Forms.MenuItem menuOptionsShowAllQspr;
        private System.Windows.Forms.MenuItem menuOptionsHideAllQspr;
        private System.Windows.Forms.MenuItem menuSetup;
        private System.Windows.Forms.MenuItem menuSetupConfiguration;
        private System.Windows.Forms.MenuItem menuHelp;
        private System.Windows.Forms.MenuItem menuHelpAboutQMSCT;
        private System.Windows.Forms.MenuItem menuHelpQMSCTHelp;
        private System.Windows.Forms.MenuItem menuFileLogin;
        private System.Windows.Forms.MenuItem menuFileSecurityConfiguration;
        private System.Windows.Forms.Label lblProductConfiguration;
        private ConfigPanelCollection configPanelCollection;
        private System.Windows.Forms.Panel panelTestPanel;
        private System.Windows.Forms.Label lblXTTPath;
        private System.Windows.Forms.Label lblImagePath;

        /// <summary>
        /// Component Initialization (Windows Form Designer generated code).
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QMSCTMainForm));
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.menuFile = new System.Windows.Forms.MenuItem();
            this.menuFileExit = new System.Windows.Forms.MenuItem();
            this.menuFileLogin = new System.Windows.Forms.MenuItem();
            this.menuFileSecurityConfiguration = new System.Windows.Forms.MenuItem();
            this.menuOptions = new System.Windows.Forms.MenuItem();
            this.menuOptionsShowAllQspr = new System.Windows.Forms.MenuItem();
            this.menuOptionsHideAllQspr = new System.Windows.Forms.MenuItem();
            this.menuSetup = new System.Windows.Forms.MenuItem();
            this.menuSetupConfiguration = new System.Windows.Forms.MenuItem();
            this.menuHelp = new System.Windows.Forms.MenuItem();
            this.menuHelpAboutQMSCT = new System.Windows.Forms.MenuItem();
            this.menuHelpQMSCTHelp = new System.Windows.Forms.MenuItem();
            this.panelTop = new System.Windows.Forms.Panel();
            this.lblImagePath = new System.Windows.Forms.Label();
            this.lblXTTPath = new System.Windows.Forms.Label();
            this.lblProductConfiguration = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblInstructions = new System.Windows.Forms.Label();
            this.panelTestPanel = new System.Windows.Forms.Panel();
            this.configPanelCollection = new RALNOZA.QMSCT.ConfigPanelCollection();
            this.panelTop.SuspendLayout();
            this.panelTestPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuFile,
            this.menuOptions,
            this.menuSetup,
            this.menuHelp});
            // 
            // menuFile
            // 
            this.menuFile.Index = 0;
            this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuFileExit,
            this.menuFileLogin,
            this.menuFileSecurityConfiguration});
            this.menuFile.Text = "&File";
            // 
            // menuFileExit
            // 
            this.menuFileExit.Index = 0;
            this.menuFileExit.Text = "E&xit";
            this.menuFileExit.Click += new System.EventHandler(this.menuFileExit_Click);
            // 
            // menuFileLogin
            // 
            this.menuFileLogin.Index = 1;
            this.menuFileLogin.Text = "Login";
            this.menuFileLogin.Click += new System.EventHandler(this.menuFileLogin_Click);
            // 
            // menuFileSecurityConfiguration
            // 
            this.menuFileSecurityConfiguration.Index = 2;
            this.menuFileSecurityConfiguration.Text = "Security Configuration";
            this.menuFileSecurityConfiguration.Click += new System.EventHandler(this.menuFileSecurityConfiguration_Click);
            // 
            // menuOptions
            // 
            this.menuOptions.Index = 1;
            this.menuOptions.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuOptionsShowAllQspr,
            this.menuOptionsHideAllQspr});
            this.menuOptions.Text = "Options";
            this.menuOptions.Visible = false;
            // 
            // menuOptionsShowAllQspr
            // 
            this.menuOptionsShowAllQspr.Index = 0;
            this.menuOptionsShowAllQspr.Text = "ShowAllQspr";
            this.menuOptionsShowAllQspr.Click += new System.EventHandler(this.menuItemShowAllQspr_Click);
            // 
            // menuOptionsHideAllQspr
            // 
            this.menuOptionsHideAllQspr.Index = 1;
            this.menuOptionsHideAllQspr.Text = "HideAllQspr";
            this.menuOptionsHideAllQspr.Click += new System.EventHandler(this.menuItemHideAllQspr_Click);
            // 
            // menuSetup
            // 
            this.menuSetup.Index = 2;
            this.menuSetup.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuSetupConfiguration});
            this.menuSetup.Text = "Setup";
            // 
            // menuSetupConfiguration
            // 
            this.menuSetupConfiguration.Index = 0;
            this.menuSetupConfiguration.Text = "Configuration";
            this.menuSetupConfiguration.Click += new System.EventHandler(this.menuItem_Configuration_Click);
            // 
            // menuHelp
            // 
            this.menuHelp.Index = 3;
            this.menuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuHelpAboutQMSCT,
            this.menuHelpQMSCTHelp});
            this.menuHelp.Text = "Help";
            // 
            // menuHelpAboutQMSCT
            // 
            this.menuHelpAboutQMSCT.Index = 0;
            this.menuHelpAboutQMSCT.Text = "About QMSCT";
            this.menuHelpAboutQMSCT.Click += new System.EventHandler(this.menuItem_AboutQMSCT_Click);
            // 
            // menuHelpQMSCTHelp
            // 
            this.menuHelpQMSCTHelp.Index = 1;
            this.menuHelpQMSCTHelp.Text = "QMSCT Help";
            this.menuHelpQMSCTHelp.Click += new System.EventHandler(this.menuItem_QMSCTHelp_Click);
            // 
            // panelTop
            // 
            this.panelTop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelTop.Controls.Add(this.lblImagePath);
            this.panelTop.Controls.Add(this.lblXTTPath);
            this.panelTop.Controls.Add(this.lblProductConfiguration);
            this.panelTop.Controls.Add(this.lblVersion);
            this.panelTop.Controls.Add(this.lblInstructions);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(1218, 64);
            this.panelTop.TabIndex = 2;
            // 
            // lblImagePath
            // 
            this.lblImagePath.AutoSize = true;
            this.lblImagePath.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.lblImagePath.Location = new System.Drawing.Point(3, 44);
            this.lblImagePath.Name = "lblImagePath";
            this.lblImagePath.Size = new System.Drawing.Size(67, 13);
            this.lblImagePath.TabIndex = 7;
            this.lblImagePath.Text = "ImagePath";
            // 
            // lblXTTPath
            // 
            this.lblXTTPath.AutoSize = true;
            this.lblXTTPath.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.lblXTTPath.Location = new System.Drawing.Point(3, 27);
            this.lblXTTPath.Name = "lblXTTPath";
            this.lblXTTPath.Size = new System.Drawing.Size(57, 13);
            this.lblXTTPath.TabIndex = 6;
            this.lblXTTPath.Text = "XTTPath";
            // 
            // lblProductConfiguration
            // 
            this.lblProductConfiguration.AutoSize = true;
            this.lblProductConfiguration.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblProductConfiguration.Location = new System.Drawing.Point(3, 9);
            this.lblProductConfiguration.Name = "lblProductConfiguration";
            this.lblProductConfiguration.Size = new System.Drawing.Size(52, 13);
            this.lblProductConfiguration.TabIndex = 5;
            this.lblProductConfiguration.Text = "PrdoCfg";
            // 
            // lblVersion
            // 
            this.lblVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(963, 9);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(49, 13);
            this.lblVersion.TabIndex = 2;
            this.lblVersion.Text = "Version";
            // 
            // lblInstructions
            // 
            this.lblInstructions.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblInstructions.AutoSize = true;
            this.lblInstructions.ForeColor = System.Drawing.Color.Red;
            this.lblInstructions.Location = new System.Drawing.Point(538, 9);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(135, 13);
            this.lblInstructions.TabIndex = 0;
            this.lblInstructions.Text = "Initializing Application ";
            // 
            // panelTestPanel
            // 
            this.panelTestPanel.AutoSize = true;
            this.panelTestPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelTestPanel.Controls.Add(this.configPanelCollection);
            this.panelTestPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTestPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelTestPanel.Location = new System.Drawing.Point(0, 64);
            this.panelTestPanel.Name = "panelTestPanel";
            this.panelTestPanel.Size = new System.Drawing.Size(1218, 499);
            this.panelTestPanel.TabIndex = 5;
            // 
            // configPanelCollection
            // 
            this.configPanelCollection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.configPanelCollection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.configPanelCollection.Location = new System.Drawing.Point(0, 0);
            this.configPanelCollection.Name = "configPanelCollection";
            this.configPanelCollection.NumColumns = 4;
            this.configPanelCollection.NumPanels = 4;
            this.configPanelCollection.ShowSameColor = false;
            this.configPanelCollection.ShowVerticalBars = false;
            this.configPanelCollection.Size = new System.Drawing.Size(1218, 499);
            this.configPanelCollection.TabIndex = 0;
            this.configPanelCollection.Title = "Program";
            // 
            // QMSCTMainForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(1218, 563);
            this.Controls.Add(this.panelTestPanel);
            this.Controls.Add(this.panelTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.Name = "QMSCTMainForm";
            this.Text = "QMSCT";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Closing);
            this.Load += new System.EventHandler(this.Form_Load);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelTestPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
