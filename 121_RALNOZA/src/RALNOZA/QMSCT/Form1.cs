/*
 * Runs the main window of a multi-panel test station. Main checks the command-line arguments and
 * builds Form1. Its constructor may convert an .xml file or copy a product config into the config
 * root, then loads the configurations and sizes the panel grid from the station configuration.
 * Form1 shares its configRootFolder, productConfigManager and stationConfiguration objects with
 * appConfiguration, whose events call back here after its dialog applies, saves or closes. On
 * Load, a unit detector is created and mapped to panels by zero-based index, and panels are given
 * unit programmers fed with per-panel global variables before detection starts; detector changes
 * are routed to the matching panel, timer ticks refresh the instruction label, and the user's
 * access level decides which menus show.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using MultiLanguageManger;
using System.IO;
using System.Text;
using System.Threading;
using RALNOZA.QMSCT.Language;
using System.Collections.Generic;
using RALNOZA.QTMSecurity;
using RALNOZA.OldConfig;
using System.Diagnostics;


namespace RALNOZA.QMSCT
{
    /// <summary>
    /// Summary description for Form1.
    /// </summary>
    public class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Initial port for remoting.
        /// </summary>
        /// 
        private const int DefaultRemotingBasePortNumber = 1500;
        /// <summary>
        /// Keys added to panel global-variable dictionaries, each holding that panel's number as
        /// its value.
        /// </summary>
        private const string PANEL = "PANEL";
        private const string DUT_INDEX = "DUT_INDEX";
        private const int number_global_variables = 1;
        /// <summary>
        /// Represents a collection of cfg panels.
        /// </summary>
        ConfigPanelCollection configPanelCollection;

        /// <summary>
        /// QMSCT timer.
        /// </summary>
        private System.Windows.Forms.Timer timer1;

        /// <summary>
        /// Contains components.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// QMSCT menu.
        /// </summary>
        private System.Windows.Forms.MainMenu mainMenu1;

        /// <summary>
        /// File menu.
        /// </summary>
        private System.Windows.Forms.MenuItem menuFile;

        /// <summary>
        /// Exit menu in File menu.
        /// </summary>
        private System.Windows.Forms.MenuItem menuFileExit;

        /// <summary>
        /// Number of the selected panel, -1 when no panel is selected.
        /// </summary>
        private int selectedPanel = -1;

        /// <summary>
        /// Scheduler Object. 
        /// </summary>
        private Scheduler roundRobinScheduler = new Scheduler();

        /// <summary>
        /// Flag indicate that user close QMSCT.
        /// </summary>
        private bool qmsctClosing;

        /// <summary>
        /// Root folder to store all configurations.
        /// </summary>
        private ConfigRootFolder configRootFolder;

        /// <summary>
        /// Station configuration.
        /// </summary>
        private StationConfiguration stationConfiguration;

        /// <summary>
        /// Manage product configuration.
        /// </summary>
        private ProductConfigManager productConfigManager;

        /// <summary>
        /// QMSCT mode of engineering or Standard.
        /// </summary>
        private QMSCTUserMode qmsctMode;

        /// <summary>
        /// Display version and basic instruction.
        /// </summary>
        private System.Windows.Forms.Panel panel1;

        /// <summary>
        /// Display QMSCT instruction to user.
        /// </summary>
        private System.Windows.Forms.Label lblInstructions;

        /// <summary>
        /// Display QMSCT version.
        /// </summary>
        private System.Windows.Forms.Label lblVersion;

        /// <summary>
        /// Display loaded product configuration.
        /// </summary>
        private System.Windows.Forms.Label lblImageFolder;

        /// <summary>
        /// Holds the collection of config panels.
        /// </summary>
        private System.Windows.Forms.Panel panel2;

        /// <summary>
        /// Menu item for option.
        /// </summary>
        private System.Windows.Forms.MenuItem menuOptions;

        /// <summary>
        /// Menu item for Show all.
        /// </summary>
        private System.Windows.Forms.MenuItem menuOptionsShowAllQspr;

        /// <summary>
        /// Menu item for Hide all.
        /// </summary>
        private System.Windows.Forms.MenuItem menuOptionsHideAllQspr;

        /// <summary>
        /// Set up menu.
        /// </summary>
        private System.Windows.Forms.MenuItem menuSetup;

        /// <summary>
        /// Unit detector.
        /// </summary>
        private IUnitDetector unitDetector;

        /// <summary>
        /// Configuration item in setup menu.
        /// </summary>
        private System.Windows.Forms.MenuItem menuSetupConfiguration;

        /// <summary>
        /// Help menu.
        /// </summary>
        private System.Windows.Forms.MenuItem menuHelp;

        /// <summary>
        /// About QMSCT menu item in Help menu.
        /// </summary>
        private System.Windows.Forms.MenuItem menuHelpAboutQMSCT;

        /// <summary>
        /// Qmsct help menu item in Help menu.
        /// </summary>
        private System.Windows.Forms.MenuItem menuHelpQMSCTHelp;

        /// <summary>
        /// Form for QMSCT application.
        /// </summary>
        private AppConfiguration appConfiguration;

        /// <summary>
        /// Menu item for Login
        /// </summary>
        private System.Windows.Forms.MenuItem menuFileLogin;

        /// <summary>
        /// Menu item for Security Configuration
        /// </summary>
        private System.Windows.Forms.MenuItem menuFileSecurityConfiguration;
        /// <summary>
        /// Constructor for Form1 class.
        /// </summary>
        public Form1(string[] args)
        {
            // Path used by the .xml conversion branch; any argument ending in .xml replaces it,
            // and that branch runs only when such an argument has set pcfgFromXmlFile.
            String defaultProductConfigurationFile = @"C:\Talvavan\QMSCT\QMSCTSetup\QMSCTSetup.xml";
            
            // Name or path of the product configuration; the branches below may rewrite it, and
            // LoadConfigurationFiles receives whatever is left, which is empty after any failure.
            String productConfig = "";
            
            // These flags pick at most one of the two setup branches below; the .xml branch is
            // tested first, so it wins when both kinds of argument were given.
            bool pcfgFromXmlFile = false;
            bool copyFromPcfgFile = false;
            
            // Arguments are tested in order: -e (case-sensitive), then a .xml ending, then the
            // pcfg: and copy: prefixes (case-insensitive), so "copy:a.xml" counts as an .xml file.
            // Later pcfg: or copy: arguments overwrite productConfig, so the last one wins.
            foreach (string arg in args)
            {
                if (arg.Equals("-e"))
                {
                    qmsctMode = QMSCTUserMode.Engineering;
                }

                else if (arg.ToLower().EndsWith(".xml"))
                {
                    defaultProductConfigurationFile = arg;
                    pcfgFromXmlFile = true;
                }
                else if (arg.ToLower().StartsWith("pcfg:"))
                {
                    // Substring(5) drops the five-character prefix, so "pcfg:ProdA" gives "ProdA".
                    productConfig = arg.Substring(5);
                }
                else if (!arg.Equals("-e") && !arg.ToLower().EndsWith(".xml")
                    && arg.ToLower().StartsWith("copy:"))
                {
                    // Here the remainder is a source file path, e.g. "copy:D:\in\Prod A.pcfg"
                    // gives "D:\in\Prod A.pcfg", which the copy branch below turns into a config
                    // name.
                    productConfig = arg.Substring(5);
                    copyFromPcfgFile = true;
                }
            }

            // These instances are handed to AppConfiguration, so edits made in its dialog are seen
            // directly through Form1's own fields.
            this.configRootFolder = new ConfigRootFolder();
            this.productConfigManager = new ProductConfigManager();
            this.stationConfiguration = new StationConfiguration();
            this.appConfiguration = new AppConfiguration(configRootFolder, productConfigManager, stationConfiguration);

            // Runs before any control is built; choosing Cancel in its prompt ends the process
            // with Environment.Exit(0) before the window appears.
            KillRougeProcesses();

            InitializeComponent();
            try
            {
                // The .xml file is first renamed to its sanitized name in the same folder and then
                // converted; e.g. "C:\cfg\My Prod-1.xml" becomes "C:\cfg\MyProd1.xml". File.Copy
                // without overwrite throws if that target already exists, and the catch below then
                // clears productConfig.
                if (pcfgFromXmlFile)
                {
                    if (System.IO.File.Exists(defaultProductConfigurationFile))
                    {
                        String outFileName = "";
                        String dirName = System.IO.Path.GetDirectoryName(defaultProductConfigurationFile);
                        this.FormatConfigFilePath(defaultProductConfigurationFile, ref outFileName);
                        String targetXmlFile = System.IO.Path.Combine(dirName, outFileName + ".xml");

                        // Exact, case-sensitive comparison; a file whose name is already clean
                        // skips the copy and delete and is converted where it is.
                        if (targetXmlFile != defaultProductConfigurationFile)
                        {
                            System.IO.File.Copy(defaultProductConfigurationFile, targetXmlFile);
                            // Copy followed by delete acts as a rename, so the original path no
                            // longer exists afterwards and the new path is used from here on.
                            System.IO.File.Delete(defaultProductConfigurationFile);

                            defaultProductConfigurationFile = targetXmlFile;
                        }

                        // On successful conversion this sets productConfig to the sanitized file
                        // name without extension.
                        this.ConvertConfigurationFiles(defaultProductConfigurationFile, ref productConfig);
                    }
                    else
                    {
                        // When the file is missing, only a message is shown; productConfig keeps
                        // any value a pcfg: argument gave it.
                        System.Windows.Forms.MessageBox.Show(
                            String.Format(CommonResource.BoxMsgFailToFindPCFGArg, defaultProductConfigurationFile));
                    }
                }
                else if (copyFromPcfgFile)
                {
                    // The source file is copied into a folder named after its sanitized name under
                    // the config root: "D:\in\Prod A.pcfg" becomes RootDirectory\ProdA\ProdA.pcfg,
                    // and productConfig becomes "ProdA".
                    if (System.IO.File.Exists(productConfig))
                    {
                        String outFileName = "";
                        this.FormatConfigFilePath(productConfig, ref outFileName);
                        String targetDir = System.IO.Path.Combine(this.configRootFolder.RootDirectory, outFileName);
                        if (!System.IO.Directory.Exists(targetDir))
                        {
                            System.IO.Directory.CreateDirectory(targetDir);
                        }

                        String targetPcfgFile = System.IO.Path.Combine(targetDir, outFileName + ".pcfg");
                        
                        // The prompt appears only when the target already exists, because || stops
                        // at the first true operand. Answering No skips the copy and leaves
                        // productConfig holding the source path.
                        if (!System.IO.File.Exists(targetPcfgFile) || System.Windows.Forms.MessageBox.Show(
                            String.Format(CommonResource.BoxMsgProductConfigExist, targetPcfgFile), "",
                            System.Windows.Forms.MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.No)
                        {
                            System.IO.File.Copy(productConfig, targetPcfgFile, true);
                            productConfig = outFileName;
                        } 
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(
                            String.Format(CommonResource.BoxMsgFailToFindPCFGArg, productConfig));
                        // Clearing the name hands an empty product config to
                        // LoadConfigurationFiles.
                        productConfig = "";
                    }
                }
            }
            catch
            {
                // Any exception in either branch, such as a failed copy, delete or conversion,
                // falls back to an empty product config instead of aborting the constructor.
                productConfig = "";
            }
            // Loading runs before the root folder is scanned for product and station config files.
            this.LoadConfigurationFiles(ref productConfig);
            configRootFolder.ScanDirectoryForProductStationConfigFiles();
            
            // Handlers are attached after the initial load; from then on the dialog's Apply, Save,
            // Close, colour and language events call back into this form.
            this.appConfiguration.ConfigurationRootFolder = this.configRootFolder;
            this.appConfiguration.QMSCTMode = qmsctMode;
            this.appConfiguration.OnApply += new AppConfiguration.ApplyUnitDetector(this.appConfiguration_OnApplyUnitDetectorChange);
            this.appConfiguration.OnPanelStatusUpdateFromAppConfig += new AppConfiguration.PanelStatusUpdateFromAppConfig(this.appConfiguration_OnPanelStatusUpdateFromAppConfig);
            this.appConfiguration.OnAppConfigClosed += new AppConfiguration.AppConfigClosed(this.appConfiguration_OnAppConfigClosed);
            this.appConfiguration.OnAppConfigPanelColorChanged += new  AppConfiguration.AppConfigPanelColorChanged(appConfiguration_OnAppConfigPanelColorChanged);
            this.appConfiguration.OnAppConfigLanguageChanged += new AppConfiguration.AppConfigLanguageChanged(appConfiguration_OnAppConfigLanguageChanged);
            this.appConfiguration.OnAppConfigNoSaveOnGUIChange += new  AppConfiguration.AppConfigNoSaveOnGUIChange(appConfiguration_OnAppConfigNoSaveOnGUIChange);
            this.appConfiguration.OnAppConfigOnSave += new AppConfiguration.AppConfigOnSave(appConfiguration_OnAppConfigOnSave);
            this.appConfiguration.OnAppConfigResetStationYield += new AppConfiguration.AppConfigResetStationYield(appConfiguration_OnAppConfigResetStationYield);
            
            // Language resources are applied to appConfiguration and to the form's own menus
            // before the loop below pushes the same language to each panel.
            this.appConfiguration.SetupUsbFlags();

            appConfiguration.UpdateLanguage();
            UpdateLanguage();
            appConfiguration.UpdatePanelColor();
            // These replace the designer's two columns and four panels with the station
            // configuration's values; columns are set before the panel count.
            this.configPanelCollection.NumColumns = stationConfiguration.NumberOfColumns;
            this.configPanelCollection.NumPanels = stationConfiguration.NumberOfPanels;
            foreach (ConfigPanel configPanel in this.configPanelCollection)
            {
                // Each panel receives the language chosen in appConfiguration and redraws its own
                // text with it.
                configPanel.CurrentLanguage = this.appConfiguration.CurrentLanguage;
                configPanel.UpdateTestPanelLanguage();
            }
            
            // Subscribing and then applying the current level at once makes the menus match the
            // user before any change event arrives.
            QSecurity.UserAccessLevelChanged += new UserAccessLevelChangedEventHandler(QMSCT_UserAccessLevelChanged);
            UpdateUIbyAccessLevel(QSecurity.UserAccessLevel);
        }
        /// <summary>
        /// Load Configuration files.
        /// </summary>
        /// <param name="productConfig">Load product config.</param>
        public void LoadConfigurationFiles(ref String productConfig)
        {
            // LoadConfigurationFile may rewrite productConfig through ref, and the rewritten value
            // is what gets written to the registry.
            appConfiguration.LoadConfigurationFile(ref productConfig);
            configRootFolder.WriteProductConfigLocationIntoRegistry(productConfig);
        }

        /// <summary>
        /// Format config file path.
        /// </summary>
        /// <param name="configFile">Public configuration file.</param>
        /// <param name="VerifiedName">Name of verified configuration.</param>
        private void FormatConfigFilePath(String configFile, ref String VerifiedName)
        {
            // Appends to VerifiedName, so callers pass "" to get just the sanitized name. Only
            // letters, digits and underscores of the name without extension are kept: "C:\x\Prod-A
            // v2.xml" gives "ProdAv2". Char.IsLetter also accepts non-Latin letters.
            String fileNameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(configFile);

            foreach (char ch in fileNameWithoutExtension)
            {
                if (Char.IsLetter(ch) || Char.IsDigit(ch) || ch == '_')
                {
                    VerifiedName += ch;
                }
            }
        }

        /// <summary>
        /// Convert configuration files.
        /// </summary>
        /// <param name="configFile">Configuration file.</param>
        /// <param name="productConfig">Generated product config file.</param>
        public void ConvertConfigurationFiles(String configFile, ref String productConfig)
        {
            String pConfigPath = "";
            String sConfigPath = "";
            String dialogTitle = "";
            // The converter reports the product and station config paths it wrote through the out
            // parameters, and the success message shows both.
            FileConversionResult result = ConfigFileConverter.ConvertOldConfigFile(configFile,
                configRootFolder, out pConfigPath, out sConfigPath);
            if (result == FileConversionResult.Success)
            {
                dialogTitle = CommonResource.LblVersion + Application.ProductVersion + " File conversion Complete !";
                
                System.Windows.Forms.MessageBox.Show(CommonResource.BoxMsgConvertConfigFile + CommonResource.BoxMsgConvertedFilePath + pConfigPath + "\n and" + sConfigPath, dialogTitle);

                // The name comes from configFile, which the constructor has already renamed to its
                // sanitized form. Results other than Success and Failure show nothing and leave
                // productConfig unchanged.
                productConfig = Path.GetFileNameWithoutExtension(configFile);
            }
            else if (result == FileConversionResult.Failure)
            {
                dialogTitle = CommonResource.LblVersion + Application.ProductVersion + " File conversion Failed !";
                System.Windows.Forms.MessageBox.Show(CommonResource.BoxMsgConvertConfigFileFailed, dialogTitle);
            }
        }

        /// <summary>
        /// Update language.
        /// </summary>
        public void UpdateLanguage()
        {
            // Re-reads every menu and label string from CommonResource, so it has to run after the
            // resource language changes; lblImageFolder shows productConfigManager.Image as it is
            // at the moment of the call.
            menuFile.Text = CommonResource.MenuFile;
            this.menuFileExit.Text = CommonResource.MenuFileExit;
            this.menuFileLogin.Text = CommonResource.MenuFileLogin;
            this.menuFileSecurityConfiguration.Text = CommonResource.MenuFileSecurityConfiguration;


            this.menuOptions.Text = CommonResource.MenuOptions;
            this.menuOptionsShowAllQspr.Text = CommonResource.MenuOptionsShowAllQspr;
            this.menuOptionsHideAllQspr.Text = CommonResource.MenuOptionsHideAllQspr;

            this.menuSetup.Text = CommonResource.MenuSetup;
            this.menuSetupConfiguration.Text = CommonResource.MenuSetupConfiguration;

            this.menuHelp.Text = CommonResource.MenuHelp;
            this.menuHelpAboutQMSCT.Text = CommonResource.MenuHelpAboutQMSCT;
            this.menuHelpQMSCTHelp.Text = CommonResource.MenuHelpQMSCTHelp;

            this.lblInstructions.Text = CommonResource.LblInstructions;
            this.lblVersion.Text = CommonResource.LblVersion + " " + Application.ProductVersion;
            this.lblImageFolder.Text = CommonResource.LblImageFolder + " " + productConfigManager.Image;
        }

        /// <summary>
        /// Kill QSPR process.
        /// </summary>
        private void KillQSPRProcesses()
        {
            try
            {
                // Matches processes by name without extension. The first Kill that throws ends the
                // loop silently, so any processes after it in the array keep running.
                Process[] oProcesses = Process.GetProcessesByName("qspr");
                foreach (Process p in oProcesses)
                {
                    p.Kill();
                }
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// Kill other QMSCT and QSPR processes.
        /// </summary>
        private void KillRougeProcesses()
        {
            try
            {
                // GetProcessesByName includes this process, so one qmsct entry is normal: with 3
                // qmsct and 1 qspr found, the prompt reports 2 and 1.
                Process[] qmsctProcess = Process.GetProcessesByName("qmsct");
                Process[] qsprProcess = Process.GetProcessesByName("qspr");

                if (qmsctProcess.Length > 1 || qsprProcess.Length > 0)
                {
                    string warningMessage = string.Format("It has been detected that "
                        + "{0} other QMSCT instances and {1} other QSPR instances"
                        + " are running. Press OK to end those processes."
                        , qmsctProcess.Length - 1, qsprProcess.Length);

                    // OK kills the other processes and startup continues; Cancel exits the whole
                    // application with code 0, so this instance never opens next to the ones
                    // found.
                    if (System.Windows.Forms.MessageBox.Show(warningMessage,
                        CommonResource.BoxTittleRogueProcesses,
                        System.Windows.Forms.MessageBoxButtons.OKCancel) ==
                        System.Windows.Forms.DialogResult.OK)
                    {
                        foreach (Process p in qmsctProcess)
                        {
                            // Skips this process, which the qmsct list also contains.
                            if (p.Id != Process.GetCurrentProcess().Id)
                            {
                                p.Kill();
                            }
                        }
                        foreach (Process p in qsprProcess)
                        {
                            p.Kill();
                        }
                    }
                    else
                    {
                        Environment.Exit(0);
                    }
                }
            }
            catch (Exception e)
            {
                // Errors while listing or killing are only reported, and startup continues.
                System.Windows.Forms.MessageBox.Show(CommonResource.BoxMsgKillProcessFailed + " " + e.Data);
            }
        }

        /// <summary>
        /// Dispose Form1 under proper condition.
        /// </summary>
        /// <param name="disposing">Flag for dispose of Form1.</param>
        protected override void Dispose(bool disposing)
        {
            // Each panel's qsprProgrammer is disposed when it implements IDisposable, then the
            // scheduler, before the base class disposes the controls.
            if (disposing)
            {
                foreach (ConfigPanel configPanel in configPanelCollection)
                {
                    IDisposable disposablePanel = configPanel.qsprProgrammer as IDisposable;
                    if (null != disposablePanel)
                    {
                        disposablePanel.Dispose();
                    }
                }

                // The null check guards the scheduler field, which is set by its initializer.
                if (null != roundRobinScheduler)
                {
                    roundRobinScheduler.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblImageFolder = new System.Windows.Forms.Label();
            this.lblInstructions = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.configPanelCollection = new RALNOZA.QMSCT.ConfigPanelCollection();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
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
            // panel1
            // 
            this.panel1.Controls.Add(this.lblVersion);
            this.panel1.Controls.Add(this.lblImageFolder);
            this.panel1.Controls.Add(this.lblInstructions);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1016, 18);
            this.panel1.TabIndex = 2;
            // 
            // lblVersion
            // 
            this.lblVersion.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(846, 0);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(41, 13);
            this.lblVersion.TabIndex = 2;
            this.lblVersion.Text = "label1";
            // 
            // lblImageFolder
            // 
            this.lblImageFolder.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblImageFolder.AutoSize = true;
            this.lblImageFolder.Location = new System.Drawing.Point(10, 0);
            this.lblImageFolder.Name = "lblImageFolder";
            this.lblImageFolder.Size = new System.Drawing.Size(41, 13);
            this.lblImageFolder.TabIndex = 1;
            this.lblImageFolder.Text = "label1";
            // 
            // lblInstructions
            // 
            this.lblInstructions.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblInstructions.AutoSize = true;
            this.lblInstructions.ForeColor = System.Drawing.Color.Red;
            this.lblInstructions.Location = new System.Drawing.Point(26, 2);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(135, 13);
            this.lblInstructions.TabIndex = 0;
            this.lblInstructions.Text = "Initializing Application ";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.configPanelCollection);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 18);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1016, 0);
            this.panel2.TabIndex = 3;
            // 
            // configPanelCollection
            // 
            this.configPanelCollection.CurrentLanguage = RALNOZA.QMSCT.Language.QMSCTMultiLanguageManger.Language.CHS;
            this.configPanelCollection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.configPanelCollection.Location = new System.Drawing.Point(0, 0);
            this.configPanelCollection.Name = "configPanelCollection";
            this.configPanelCollection.NumColumns = 2;
            this.configPanelCollection.NumPanels = 4;
            this.configPanelCollection.Padding = new System.Windows.Forms.Padding(0, 200, 0, 0);
            this.configPanelCollection.ShowVerticalBars = false;
            this.configPanelCollection.Size = new System.Drawing.Size(1016, 0);
            this.configPanelCollection.TabIndex = 1;
            this.configPanelCollection.Title = "QsprTestServer";
            // 
            // Form1
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(1016, 0);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.Name = "Form1";
            this.Text = "QMSCT";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Every argument must be "-e" (case-sensitive), end in .xml, or start with pcfg: or
            // copy:. One bad argument, e.g. "-E", shows the usage text and returns without
            // creating the form. No arguments at all skips the check.
            Form mdiForm;
            try
            {
                if (args.Length > 0)
                {
                    bool incorrectUsage = false; 
                    foreach (String arg in args)
                    {
                        if (!arg.Equals("-e") && !arg.ToLower().EndsWith(".xml")
                            && !arg.ToLower().StartsWith("pcfg:")
                            && !arg.ToLower().StartsWith("copy:"))
                        {
                            incorrectUsage = true;
                        }
                    }

                    if (incorrectUsage)
                    {
                        StringBuilder msg = new StringBuilder();
                        msg.AppendLine();
                        msg.AppendLine(@"QMSCT.exe <FILENAME1> [-e]");
                        msg.AppendLine();
                        msg.AppendLine(CommonResource.BoxMsgEngModeUsage);
                        msg.AppendLine();
                        msg.AppendLine(CommonResource.BoxMsgFileNameUsage);
                        msg.AppendLine();
                        msg.AppendLine(CommonResource.BoxMsgUseDefultConfig);
                        msg.AppendLine();
                        System.Windows.Forms.MessageBox.Show(msg.ToString(), CommonResource.BoxTittleQmsctUsage);
                        return;
                    }
                }
                // Exceptions thrown while the constructor loads configurations are shown and end
                // the program before Application.Run is reached.
                mdiForm = new Form1(args);
            }
            catch (System.Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message,
                    "QMSCT");
                return;
            }

            Application.Run(mdiForm);
        }

        /// <summary>
        /// Event fire after load the form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form1_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Labels are set and Update forces a repaint so they show before the slower
                // detector and programmer setup.
                this.lblInstructions.Text = CommonResource.LblInstructions;
                this.lblVersion.Text = CommonResource.LblVersion + " " + Application.ProductVersion;
                this.lblImageFolder.Text = CommonResource.LblImageFolder + " " + productConfigManager.Image;
                this.Update();
                // The access level is set before LoadFormDetails, the step that creates the unit
                // programmers.
                QSecurity.SetAccessLevel();
                LoadFormDetails();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Load form details.
        /// </summary>
        private void LoadFormDetails()
        {
            try
            {
                // The detector is created and mapped to panels before any programmer exists.
                // ConfigUnitDetector throws on a port-mapping mismatch, and the catch at the end
                // then skips all programmer creation and StartUnitDetector.
                InitializeUnitDetector();
                ConfigUnitDetector();

                Dictionary<string, string> actualGlobalVbles;
                foreach (ConfigPanel configPanel in configPanelCollection)
                {
                    configPanel.OnModifyXttTimeout += new ConfigPanel.ModifyXttTimeout(configPanel_OnModifyXttTimeout);
                    if (null != configPanel)
                    {
                        // A fresh dictionary per panel, filled with product globals first.
                        // Dictionary.Add throws on a duplicate name, so a product global named
                        // PANEL or DUT_INDEX aborts the loop into the catch.
                        actualGlobalVbles = new Dictionary<string, string>();
                        if (productConfigManager.GlobalVariables != null)
                        {
                            foreach (GlobalVariableType globalVble in productConfigManager.GlobalVariables)
                            {
                                actualGlobalVbles.Add(globalVble.Name, globalVble.Value);
                            }
                        }

                        actualGlobalVbles.Add(PANEL, configPanel.PanelNumber.ToString());
                        actualGlobalVbles.Add(DUT_INDEX, configPanel.PanelNumber.ToString());

                        // These defaults apply only when the product globals lack the key, so a
                        // product-defined value wins. For example, without an XTT_TIMEOUT global,
                        // a TestTreeTimeoutSeconds of 300 becomes "300", and the offset defaults
                        // to "0".
                        if (!actualGlobalVbles.ContainsKey("BINARY_IMAGE_FOLDER_PATH"))
                        {
                            actualGlobalVbles.Add("BINARY_IMAGE_FOLDER_PATH",
                                                  productConfigManager.Image);
                        }

                        if (!actualGlobalVbles.ContainsKey("XTT_TIMEOUT"))
                        {
                            actualGlobalVbles.Add("XTT_TIMEOUT",
                                                  productConfigManager.TestTreeTimeoutSeconds.ToString());
                        }

                        if (!actualGlobalVbles.ContainsKey("XTT_TIMEOUT_OFFSET"))
                        {
                            actualGlobalVbles.Add("XTT_TIMEOUT_OFFSET", "0");
                        }

                        // Every panel gets the same base port constant. Settings come from the
                        // product and station configs, plus the per-panel dictionary built above.
                        configPanel.CreateUnitProgrammer(DefaultRemotingBasePortNumber,
                                                          productConfigManager.ConnectDelayMs,
                                                          productConfigManager.ConnectTries,
                                                          productConfigManager.QSPRExecutablePath,
                                                          productConfigManager.ShowQSPRStartStopMessages,
                                                          productConfigManager.TestTreeTitle,
                                                          productConfigManager.TestTreePath,
                                                          productConfigManager.TestTreeTimeoutSeconds,
                                                          "",
                                                          productConfigManager.KillQSPRImmediatelyOnTimeout,
                                                          stationConfiguration.GetSNFromEngine,
                                                          stationConfiguration.StartQSPRAtStartofQMSCT,
                                                          stationConfiguration.ShowDebugMessagesFromQSPR,
                                                          actualGlobalVbles,
                                                          this.stationConfiguration.RunRoundRobinScheduling);
                        // Panels join the scheduler only when round-robin scheduling is on.
                        if (stationConfiguration.RunRoundRobinScheduling)
                        {
                            roundRobinScheduler.AssociatePanel(configPanel);
                        }
                        configPanel.OnZoomSelect += new ConfigPanel.ZoomSelect(configPanel_OnZoomSelect);
                    }
                }

                this.lblInstructions.Text = "";

                // Detection starts only after every panel has its programmer, so position-change
                // events reach panels that are fully set up.
                StartUnitDetector();

                // When serial numbers come from the engine, every panel makes its serial number
                // field read-only.
                if (stationConfiguration.GetSNFromEngine)
                {
                    foreach (ConfigPanel configPanel in this.configPanelCollection)
                    {
                        configPanel.SetSerialNumber_ReadOnly();
                    }
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Builds one UnitProgrammerCreator for each non-null panel, each with its own
        /// ManualResetEvent, and queues it on the thread pool 100 ms apart. It then waits for all
        /// events in one-second slices while pumping messages. Setup stays disabled until all
        /// events are signalled; if the form starts closing meanwhile, qspr processes are killed
        /// and the method returns with Setup still disabled.
        /// </summary>
        private void CreateUnitProgrammersInParallel()
        {
            List<ManualResetEvent> createProgrammerHandles = new List<ManualResetEvent>();
            // Counts every slot, null ones too, so panelNumber stays aligned with the position in
            // the collection.
            int panelNumber = 0;
            menuSetup.Enabled = false;
            foreach (ConfigPanel configPanel in this.configPanelCollection)
            {
                if (null == configPanel)
                {
                    panelNumber++;
                    continue;
                }

                // Only PANEL is added here: no DUT_INDEX, no BINARY_IMAGE_FOLDER_PATH and no XTT
                // defaults.
                Dictionary<string, string> actualGlobalVbles = new Dictionary<string, string>();
                if (productConfigManager.GlobalVariables != null)
                {
                    foreach (GlobalVariableType globalVble in productConfigManager.GlobalVariables)
                    {
                        actualGlobalVbles.Add(globalVble.Name, globalVble.Value);
                    }
                }
                actualGlobalVbles.Add(PANEL, configPanel.PanelNumber.ToString());
                ManualResetEvent createProgrammerEvent = new ManualResetEvent(false);
                createProgrammerHandles.Add(createProgrammerEvent);
                UnitProgrammerCreator unitProgrammerCreator = new UnitProgrammerCreator();
                unitProgrammerCreator.CreateProgrammerEvent = createProgrammerEvent;

                unitProgrammerCreator.panelNumber = panelNumber;
                unitProgrammerCreator.configPanel = configPanel;
                unitProgrammerCreator.DefaultRemotingBasePortNumber = DefaultRemotingBasePortNumber;
                unitProgrammerCreator.ConnectDelayMs = productConfigManager.ConnectDelayMs;
                unitProgrammerCreator.ConnectTries = productConfigManager.ConnectTries;
                unitProgrammerCreator.QSPRExecutablePath = productConfigManager.QSPRExecutablePath;
                unitProgrammerCreator.ShowQSPRStartStopMessages = productConfigManager.ShowQSPRStartStopMessages;
                unitProgrammerCreator.TestTreeTitle = productConfigManager.TestTreeTitle;
                unitProgrammerCreator.TestTreePath = productConfigManager.TestTreePath;
                unitProgrammerCreator.TestTreeTimeoutSeconds = productConfigManager.TestTreeTimeoutSeconds;
                unitProgrammerCreator.KillQSPRImmediatelyOnTimeout = productConfigManager.KillQSPRImmediatelyOnTimeout;
                unitProgrammerCreator.GetSerialNumberFromQSPR = stationConfiguration.GetSNFromEngine;
                unitProgrammerCreator.StartQSPRAtStartOfQMSCT = stationConfiguration.StartQSPRAtStartofQMSCT;
                unitProgrammerCreator.ShowDebugMessagesFromQSPR = stationConfiguration.ShowDebugMessagesFromQSPR;
                unitProgrammerCreator.globalVbles = actualGlobalVbles;
                unitProgrammerCreator.RunRoundRobinScheduling = this.stationConfiguration.RunRoundRobinScheduling;
                unitProgrammerCreator.backColor = configPanel.BackColor;
                // qmsctClosing is boxed at queue time, so the work item sees its value from that
                // moment, not later changes.
                ThreadPool.QueueUserWorkItem (
                    new WaitCallback(unitProgrammerCreator.ThreadPoolCallback), 
                    qmsctClosing);
                // Sleeping on the UI thread staggers the work items; with 8 panels, about 0.8 s
                // passes before the wait loop starts.
                Thread.Sleep(100);
              
                if (this.stationConfiguration.RunRoundRobinScheduling)
                {
                    roundRobinScheduler.AssociatePanel(configPanel);
                }
                configPanel.OnZoomSelect += new ConfigPanel.ZoomSelect(configPanel_OnZoomSelect);
                panelNumber++;
            }
            // Application.DoEvents keeps the window responsive between slices, which lets
            // FormClosing set qmsctClosing while this loop runs.
            while (!WaitHandle.WaitAll(createProgrammerHandles.ToArray(), 1000))
            {
                if (qmsctClosing)
                {
                    KillQSPRProcesses();
                    return;
                } 
                Application.DoEvents();
            }
            menuSetup.Enabled = true;
            this.lblInstructions.Text = "";
        }

        /// <summary>
        /// Carries one panel's creation settings to a thread-pool work item; CreateProgrammerEvent
        /// is the handle the waiting loop watches.
        /// </summary>
        class UnitProgrammerCreator
        {
            internal ManualResetEvent CreateProgrammerEvent;

            internal int panelNumber;

            internal ConfigPanel configPanel;

            internal int DefaultRemotingBasePortNumber;

            internal int ConnectDelayMs;

            internal int ConnectTries;

            internal string QSPRExecutablePath;

            internal bool ShowQSPRStartStopMessages;

            internal string TestTreeTitle;

            internal string TestTreePath;

            internal int TestTreeTimeoutSeconds;

            internal bool KillQSPRImmediatelyOnTimeout;

            internal bool GetSerialNumberFromQSPR;

            internal bool StartQSPRAtStartOfQMSCT;

            internal bool ShowDebugMessagesFromQSPR;

            internal Dictionary<string, string> globalVbles;

            internal bool RunRoundRobinScheduling;

            internal Color backColor;

            public void ThreadPoolCallback(Object cancelAction)
            {
                // The state must be a boxed bool, or the cast throws. Either branch sets
                // CreateProgrammerEvent, so the waiter is released in both cases.
                bool cancel = (bool)cancelAction;
                if (cancel)
                {
                    CreateProgrammerEvent.Set();
                }
                else
                {
                    CreateProgrammerEvent.Set();
                }
            }
        }

        /// <summary>
        /// Initialize Unit Detector.
        /// </summary>
        private void InitializeUnitDetector()
        {
            // The simulator is used only in engineering mode with UseUSBSimulator set; otherwise
            // the USB-to-serial detector watches for ports matching the two keywords from
            // QmsctSettings.
            if (qmsctMode == QMSCTUserMode.Engineering && stationConfiguration.UseUSBSimulator)
            {
                unitDetector = new DebugUnitDetector();
            }
            else
            {
                unitDetector = new UsbToSerialPortDetector();
                this.unitDetector.PortKeyWord.Add(QmsctSettings.EDownloadKeyWord());
                this.unitDetector.PortKeyWord.Add(QmsctSettings.DiagnosticKeyWord());
            }
            unitDetector.SetEventMode = DetectionEventMode.GLOBALPOSITIONCHANGED;
            // Detector changes go through configPanel_SendActivePositionChangeEvent to the panel
            // at the reported index.
            unitDetector.OnChange += new ActivePositionsChangedGlobal(configPanel_SendActivePositionChangeEvent);
        }

        /// <summary>
        /// Config Unit detector.
        /// </summary>
        private void ConfigUnitDetector()
        {
            // Clearing both expected lists first lets this run again after the setup dialog closes
            // without keeping the previous mapping.
            unitDetector.SetDetectionInstance = stationConfiguration.DetectionInstanceValue;
            List<int> portList = null;

            this.unitDetector.ExpectedListOfPhysicalAddress.Clear();
            this.unitDetector.ExpectedListOfPorts.Clear();

            foreach (ConfigPanel configPanel in configPanelCollection)
            {
                // PortMapping is indexed by PanelNumber - 1, and the entry found there must carry
                // the same PanelNumber. Panel 3, for example, needs a Length of at least 3 and
                // PortMapping[2].PanelNumber == 3. Otherwise an exception stops the loop with the
                // lists only partly filled.
                if (stationConfiguration.PortMapping.Length >= configPanel.PanelNumber)
                {
                    int testPosIndex = configPanel.PanelNumber - 1;
                    if (stationConfiguration.PortMapping[testPosIndex].PanelNumber == configPanel.PanelNumber)
                    {
                        configPanel.DetectionInstanceValue = stationConfiguration.DetectionInstanceValue;
                        // In USB-address mode a panel is matched by its physical address; in every
                        // other mode it is matched by its pair of COM ports. Both lists are keyed
                        // by the zero-based index.
                        if (stationConfiguration.DetectionInstanceValue == DetectionInstance.SCAN_USB_ADDRESS_ONLY)
                        {
                            string phyaddr = stationConfiguration.PortMapping[testPosIndex].USBPhysicalAddress;
                            configPanel.Title = "USB " + phyaddr;
                            configPanel.ExpectedPhysicalAddress = phyaddr;
                            this.unitDetector.ExpectedListOfPhysicalAddress.Add(testPosIndex, phyaddr);
                        }
                        else
                        {
                            int comPortStart = stationConfiguration.PortMapping[testPosIndex].COMPortAtStart;
                            int comPortEnd = stationConfiguration.PortMapping[testPosIndex].COMPortAfterPowerCycle;

                            configPanel.ExpectedCOMPortAtStart = comPortStart;
                            configPanel.ExpectedCOMPortAfterPowerCycle = comPortEnd;
                            // With COMPortAtStart 81 and COMPortAfterPowerCycle 1001, the title is
                            // "COM PORT 81" and the detector expects [81, 1001] at that index.
                            configPanel.Title = "COM PORT " + comPortStart.ToString();

                            portList = new List<int>();
                            portList.Add(comPortStart);
                            portList.Add(comPortEnd);

                            this.unitDetector.ExpectedListOfPorts.Add(testPosIndex, portList.ToArray());
                        }
                    }
                    else
                    {
                        throw new Exception("Panel number " + configPanel.PanelNumber.ToString() +
                            "  from ConfigPanelCollection is not matching with PortManager");
                    }
                }
                else
                {
                    throw new Exception("Physical port is not available for Panel Number : " + configPanel.PanelNumber);
                }
            }
        }

        /// <summary>
        /// Start Unit Detector.
        /// </summary>
        private void StartUnitDetector()
        {
            unitDetector.Start();
        }

        /// <summary>
        /// Stop Unit Detector.
        /// </summary>
        private void StopUnitDetector()
        {
            unitDetector.Stop();
        }

        /// <summary>
        /// Drive a USB port change.
        /// </summary>
        /// <param name="panel">The panel that driven the event.</param>
        /// <param name="connected">whether the new USB port is connected or disconeccted</param>
        /// <param name="portno">COM port with the unit was connected or disconeccted</param>
        private void configPanel_SendActivePositionChangeEvent(int panel, bool connected, int portno)
        {
            // The detector's panel value is used directly as a zero-based collection index,
            // matching the keys written in ConfigUnitDetector.
            this.configPanelCollection[panel].unitDetectorOnChanged(connected, portno);
        }

        /// <summary>
        /// Update user message.
        /// </summary>
        private void UpdateUserMessage()
        {
            // Counts running, completed and disconnected panels, and the first matching case below
            // picks the instruction text. selectedPanel is a one-based panel number, hence the
            // selectedPanel - 1 index.
            int uutNotConnected = 0;
            int testCompletedCount = 0;
            int testRunningCount = 0;

            foreach (ConfigPanel configPanel in configPanelCollection)
            {
                if (configPanel.TestRunning)
                {
                    testRunningCount++;
                }
                if (configPanel.TestCompleted)
                {
                    testCompletedCount++;
                }
                if (!configPanel.uutConnected)
                {
                    uutNotConnected++;
                }
            }

            // This case covers at least one empty slot, nothing completed and no selection.
            if (uutNotConnected > 0 && testCompletedCount == 0 && selectedPanel == -1)
            {
                // we don't want to overwrite the disregardmessage or the completemessage.
                // force this if test isnt running too.
                return;
            }
            else if (selectedPanel != -1 && uutNotConnected == 0)
            {
                // With a selection and every slot connected, e.g. selectedPanel 2, the text asks
                // to scan that panel's WaitingForInfoTag at slot 2, whatever the completion count.
                lblInstructions.Text = string.Format("Scan " + configPanelCollection[selectedPanel - 1].WaitingForInfoTag + " at slot {0}", selectedPanel);
            }
            else if (uutNotConnected == 0 && testCompletedCount > 0 && selectedPanel == -1)
            {
                // Every slot is connected, some have finished, and nothing is selected.
                this.lblInstructions.Text = "Remove completed unit(s)";
            }
            else if (uutNotConnected > 0 && testCompletedCount > 0 && selectedPanel == -1)
            {
                // Some slots are empty and some have finished, with no selection.
                this.lblInstructions.Text = "Remove completed unit(s) or connect unit to begin testing";
            }
            else if (uutNotConnected > 0 && selectedPanel != -1)
            {
                // A selection exists but at least one slot is empty, so connecting more units is
                // offered as well.
                lblInstructions.Text = string.Format("Scan " + configPanelCollection[selectedPanel - 1].WaitingForInfoTag + " at slot {0} or connect more units", selectedPanel);
            }
            else if (uutNotConnected == 0 && testCompletedCount == 0 && selectedPanel == -1)
            {
                this.lblInstructions.Text = "Please wait for testing to complete";
                // When every slot is connected but not all are running, the first connected idle
                // slot is named: with 4 panels and panels 1 and 2 running, the text becomes
                // "Select slot 3 to scan".
                if (testRunningCount != configPanelCollection.Count)
                {
                    for (int panelIndex = 0; panelIndex < configPanelCollection.Count; panelIndex++)
                    {
                        if (configPanelCollection[panelIndex].UUTConnected && !configPanelCollection[panelIndex].TestRunning && !configPanelCollection[panelIndex].TestCompleted)
                        {
                            this.lblInstructions.Text = string.Format("Select slot {0} to scan",
                                panelIndex + 1);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Show Test View and Control Panel.
        /// </summary>
        /// <param name="isSelected"></param>
        /// <param name="panelNumber">QSPR panel number.</param>
        private void configPanel_OnZoomSelect(bool isSelected, int panelNumber)
        {
            // A deselect clears only when it names the current selection: after selecting 2 and
            // then 3, a deselect of 2 leaves 3 selected.
            if (isSelected)
            {
                this.selectedPanel = panelNumber;
            }
            else
            {
                if (this.selectedPanel == panelNumber)
                {
                    this.selectedPanel = -1;
                }
            }
        }

        /// <summary>
        /// Update instruction in a constant manner.
        /// </summary>
        /// <param name="sender">Main timer sender.</param>
        /// <param name="e">Main timer varaible.</param>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // Each tick recomputes the instruction label from the panels' current state.
            UpdateUserMessage();
        }

        /// <summary>
        /// Handle the exit.
        /// </summary>
        /// <param name="sender">Sender from exit menu item.</param>
        /// <param name="e">Exit decision.</param>
        private void menuFileExit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Handle Form1 close.
        /// </summary>
        /// <param name="sender">Sender from Form1.</param>
        /// <param name="e">Event argument after form closing.</param>
        private void Form1_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Closing is allowed by default. The question is asked once, at the first running
            // panel, and only a No answer cancels.
            System.Windows.Forms.DialogResult out_result = System.Windows.Forms.DialogResult.No;
            e.Cancel = false;

            foreach (ConfigPanel configPanel in this.configPanelCollection)
            {
                if (configPanel.TestRunning)
                {
                    out_result = System.Windows.Forms.MessageBox.Show(CommonResource.BoxMsgConfirmClose,
                        CommonResource.BoxTittleWarning, System.Windows.Forms.MessageBoxButtons.YesNo);
                    if (out_result != System.Windows.Forms.DialogResult.No)
                    {
                        break;
                    }
                    else
                    {
                        e.Cancel = true;
                        break;
                    }
                }
            }

            // qmsctClosing is set only when the close goes ahead; CreateUnitProgrammersInParallel
            // polls it.
            if (!e.Cancel)
            {
                qmsctClosing = true;
            }
        }

        /// <summary>
        /// Call to show all QSPR.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Argumnets desribing this event</param>
        private void menuItemShowAllQspr_Click(object sender, System.EventArgs e)
        {
            foreach (ConfigPanel configPanel in this.configPanelCollection)
            {
                configPanel.ShowQspr();
            }
        }

        /// <summary>
        /// Call to hide all QSPR.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Argumnets desribing this event.</param>
        private void menuItemHideAllQspr_Click(object sender, System.EventArgs e)
        {
            foreach (ConfigPanel configPanel in this.configPanelCollection)
            {
                configPanel.HideQspr();
            }
        }

        /// <summary>
        /// Handle Login operation.
        /// </summary>
        /// <param name="sender">Sender for menu item.</param>
        /// <param name="e">Event after mouse click.</param>
        private void menuFileLogin_Click(object sender, System.EventArgs e)
        {
            try
            {
                DialogResult result;
                // The menu text itself records the login state: when it shows the Login text, the
                // click logs in; any other text means it logs out.
                if (menuFileLogin.Text == CommonResource.MenuFileLogin)
                {
                    // Password mode uses the password screen and otherwise the regular login
                    // screen; only an OK result flips the menu to Logout.
                    if (!QSecurity.IsPasswordMode)
                    {
                        LoginScreen log = new LoginScreen();
                        result = log.ShowDialog();
                        if (result == DialogResult.OK)
                        {
                            menuFileLogin.Text = CommonResource.MenuFileLogout;
                        }
                    }
                    else
                    {
                        PasswordLoginScreen plog = new PasswordLoginScreen(false);
                        result = plog.ShowDialog();
                        if (result == DialogResult.OK)
                        {
                            menuFileLogin.Text = CommonResource.MenuFileLogout;
                        }
                    }
                }
                else
                {
                    result = MessageBox.Show(CommonResource.LogoutMsg, CommonResource.LogoutTitle,
                        MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes)
                    {
                        if (!QSecurity.IsPasswordMode)
                        {
                            // A failed logout throws into the catch below, which shows the message
                            // and leaves the menu text unchanged.
                            if (QSecurity.Logout()) // successful logout from server
                            {
                                menuFileLogin.Text = CommonResource.MenuFileLogin;
                            }
                            else
                            {
                                throw new Exception(CommonResource.LingoutFailMsg);
                            }
                        }
                        else
                        {
                            if (QSecurity.PasswordLogout()) // successful logout from server
                            {
                                menuFileLogin.Text = CommonResource.MenuFileLogin;
                            }
                            else
                            {
                                throw new Exception(CommonResource.LingoutFailMsg);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Handle Security Configuration opearition.
        /// </summary>
        /// <param name="sender">Sender for menu item.</param>
        /// <param name="e">Event after mouse click.</param>
        private void menuFileSecurityConfiguration_Click(object sender, System.EventArgs e)
        {
            ModifySettingsDialog msDialog = new ModifySettingsDialog();
            msDialog.ShowDialog();
            // After the dialog closes, password mode switches the menu to Logout whatever the
            // dialog's result was.
            if (QSecurity.IsPasswordMode)
            {
                menuFileLogin.Text = CommonResource.MenuFileLogout;
            }
        }

        /// <summary>
        /// Update the UI by Access Level.
        /// </summary>
        /// <param name="userAccessLevel"></param>
        private void UpdateUIbyAccessLevel(AccessLevel userAccessLevel)
        {
            // Engineers get Setup, all configuration options, security configuration and panel
            // context menus. Technicians get the same except all options and security
            // configuration. Every other level loses all of these.
            if (userAccessLevel == AccessLevel.Engineer)
            {
                menuSetup.Visible = true;
                this.appConfiguration.ShowAllOption = true;

                menuFileSecurityConfiguration.Visible = true;
                Security_EnableAllContenxtMenu(true);
            }
            else if (userAccessLevel == AccessLevel.Technician)
            {
                menuSetup.Visible = true;
                this.appConfiguration.ShowAllOption = false;
                menuFileSecurityConfiguration.Visible = false;
                Security_EnableAllContenxtMenu(true);
            }
            else
            {
                menuSetup.Visible = false;
                this.appConfiguration.ShowAllOption = false;
                menuFileSecurityConfiguration.Visible = false;
                Security_EnableAllContenxtMenu(false);
            }
        }

        //-----------------------------------------------------------------------------------
        /// <summary>
        /// To be called when the access level of the logged user changes.
        /// </summary>
        /// <param name="sender">The sender of the method call.</param>
        /// <param name="e">The new Access Level associated with this event.</param>
        private void QMSCT_UserAccessLevelChanged(object sender, UserAccessLevelChangedEventArgs e)
        {
            // Reapplies the same mapping used at startup whenever QSecurity reports a new level.
            UpdateUIbyAccessLevel(e.UserAccessLevel);
        }

        /// <summary>
        /// Call to enable context menu for different access level.
        /// </summary>
        /// <param name="enable">Flag to specify whether to enable context menu.</param>
        private void Security_EnableAllContenxtMenu(bool enable)
        {
            foreach (ConfigPanel configPanel in this.configPanelCollection)
            {
                configPanel.Security_EnableContextMenu(enable);
            }
        }

        /// <summary>
        /// Update XTT time out.
        /// </summary>
        /// <param name="timeout">Timeout of XTT.</param>
        private void configPanel_OnModifyXttTimeout(String timeout)
        {
            // Int32.Parse throws on non-numeric text, and nothing here catches it. On success the
            // new timeout is saved at once through Save(null).
            productConfigManager.TestTreeTimeoutSeconds = Int32.Parse(timeout);
            productConfigManager.Save(null);
        }

        /// <summary>
        /// Call to open application configuration.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Argumnets desribing this event.</param>
        private void menuItem_Configuration_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The dialog is refused while any panel is testing. The detector is stopped before
                // the modal dialog opens, and appConfiguration_OnAppConfigClosed maps and restarts
                // it afterwards.
                foreach (ConfigPanel configPanel in configPanelCollection)
                {
                    if (configPanel.TestRunning)
                    {
                        System.Windows.Forms.MessageBox.Show(CommonResource.BoxMsgTestIsRunning, CommonResource.BoxTittleTestIsRunning);
                        return;
                    }
                }
                this.StopUnitDetector();
                appConfiguration.ShowDialog();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Call back function from app configuration after any Apply event.
        /// </summary>
        /// <param name="portApplyData">Handle typs of Apply event.</param>
        private void appConfiguration_OnApplyUnitDetectorChange(PortApplyData portApplyData)
        {
            // Copies the detection mode and then, for each panel, the applied ports into
            // PortMapping at PanelNumber - 1; panels numbered beyond PortMapping are left alone.
            stationConfiguration.DetectionInstanceValue = portApplyData.DetectionInstanceValue;
            int portManagerIndex;
            foreach (ConfigPanel configPanel in configPanelCollection)
            {
                if (stationConfiguration.PortMapping.Length >= configPanel.PanelNumber)
                {
                    portManagerIndex = configPanel.PanelNumber - 1;
                    if (portManagerIndex < portApplyData.PanelPortList.Length)
                    {
                        stationConfiguration.PortMapping[portManagerIndex].USBPhysicalAddress = portApplyData.PanelPortList[portManagerIndex].USBPhysicalAddress;

                        stationConfiguration.PortMapping[portManagerIndex].COMPortAtStart = portApplyData.PanelPortList[portManagerIndex].COMPortAtStart;

                        stationConfiguration.PortMapping[portManagerIndex].COMPortAfterPowerCycle = portApplyData.PanelPortList[portManagerIndex].COMPortAfterPowerCycle;
                    }
                    else
                    {
                        // Panels with no entry in the applied list get values generated from their
                        // panel number: panel 2 gets "PCIROOT(2)", start port 82 and
                        // after-power-cycle port 1002.
                        stationConfiguration.PortMapping[portManagerIndex].USBPhysicalAddress = "PCIROOT(" +
                            stationConfiguration.PortMapping[portManagerIndex].PanelNumber.ToString() + ")";

                        stationConfiguration.PortMapping[portManagerIndex].COMPortAtStart = 80 + 
                            stationConfiguration.PortMapping[portManagerIndex].PanelNumber;

                        stationConfiguration.PortMapping[portManagerIndex].COMPortAfterPowerCycle = 1000 + 
                            stationConfiguration.PortMapping[portManagerIndex].PanelNumber;
                    }

                }
            }
        }

        /// <summary>
        /// Call to update panel status after App Configuration closed.
        /// </summary>
        /// <param name="panelNumber">Panel number.</param>
        /// <param name="statusInformation">Panel status informatin.</param>
        private void appConfiguration_OnPanelStatusUpdateFromAppConfig(int panelNumber, string statusInformation)
        {

        }

        /// <summary>
        /// Call back function from app configuration.
        /// </summary>
        private void appConfiguration_OnAppConfigClosed()
        {
            try
            {
                // The mapping is rebuilt before detection restarts; if it throws, the message is
                // shown and the detector stays stopped.
                ConfigUnitDetector();
                StartUnitDetector();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Call back function from app configuration.
        /// </summary>
        private void appConfiguration_OnAppConfigPanelColorChanged(bool panelSameColor)
        {
            this.configPanelCollection.UpdatePanelColor(panelSameColor);
        }

        /// <summary>
        /// Call back function from app configuration.
        /// </summary>
        /// <param name="Language">The language to switch to.</param>
        private void appConfiguration_OnAppConfigLanguageChanged(Language.QMSCTMultiLanguageManger.Language Language)
        {
            // The form's strings are refreshed first, then the collection and each panel get the
            // new language and redraw their text.
            appConfiguration.UpdateLanguage();
            UpdateLanguage();
            configPanelCollection.CurrentLanguage = Language;
            foreach (ConfigPanel configPanel in configPanelCollection)
            {
                configPanel.CurrentLanguage = Language;
                configPanel.UpdateTestPanelLanguage();
            }
        }

        /// <summary>
        /// Call back function from app configuration.
        /// </summary>
        /// <param name="numberofpanels">Number of panels.</param>
        private void appConfiguration_OnAppConfigNumberOfPanelsChanged(int numberofpanels)
        {
            configPanelCollection.SetPanelCount(numberofpanels);
        }

        /// <summary>
        /// Call back function from app configuration.
        /// </summary>
        /// <param name="numberofcolumns">Number of Columns.</param>
        private void appConfiguration_OnAppConfigNumberOfColumnsChanged(int numberofcolumns)
        {
            configPanelCollection.NumColumns = numberofcolumns;
        }

        /// <summary>
        /// Call back function from app configuration.
        /// </summary>
        /// <param name="Language">Switch to new language.</param>
        private void appConfiguration_OnAppConfigNoSaveOnGUIChange(Language.QMSCTMultiLanguageManger.Language Language)
        {
            // Runs the same steps as a saved language change, for a GUI change that is not saved.
            appConfiguration.UpdateLanguage();
            UpdateLanguage();
            configPanelCollection.CurrentLanguage = Language;
            foreach (ConfigPanel configPanel in configPanelCollection)
            {
                configPanel.CurrentLanguage = Language;
                configPanel.UpdateTestPanelLanguage();
            }
        }

        /// <summary>
        /// call back function from app configuration.
        /// </summary>
        /// <param name="stationConfigFile">Station configuration file name.</param>
        /// <param name="productConfigFile">Product configuration file name.</param>
        private void appConfiguration_OnAppConfigOnSave(string stationConfigFile, string productConfigFile)
        {
            // Rebuilds the station after a save: panels numbered above the new count are disposed,
            // the collection is resized, a new detector is created and mapped, and each panel
            // either gets a new programmer or has its existing one edited.
            try{
                foreach (ConfigPanel configPanel in configPanelCollection)
                {
                    // Disposal runs before EditPanelCount, so panels above the new count, e.g.
                    // panels 5 to 8 when shrinking from 8 to 4, are released before the resize.
                    if (stationConfiguration.NumberOfPanels < configPanel.PanelNumber)
                    {
                        configPanel.Dispose();
                    }
                }
                if (configPanelCollection.NumPanels != stationConfiguration.NumberOfPanels)
                {
                    configPanelCollection.EditPanelCount(stationConfiguration.NumberOfPanels);
                }
                
                // These texts are fixed English rather than CommonResource strings; the
                // instruction is cleared again once the panels are set up.
                this.lblInstructions.Text = "Initializing Panels, Please wait ... ";
                this.lblVersion.Text = "QMSCT Version " + Application.ProductVersion;
                this.lblImageFolder.Text = "Image At " + productConfigManager.Image;
                this.Update();

                // The detector is recreated and remapped from the saved station configuration
                // before any programmer is touched, so a mapping error skips all programmer work.
                InitializeUnitDetector();
                ConfigUnitDetector();

                Dictionary<string, string> actualGlobalVbles;
                foreach (ConfigPanel configPanel in configPanelCollection)
                {
                    configPanel.OnModifyXttTimeout += new ConfigPanel.ModifyXttTimeout(configPanel_OnModifyXttTimeout);
                    if (null != configPanel)
                    {
                        configPanel.SNProvidedByTestTree = stationConfiguration.GetSNFromEngine;
                        // Panels without a programmer get one built as at startup; existing ones
                        // are edited in place with the current ports, image path and settings.
                        if (!configPanel.UnitProgrammerExists())
                        {
                            // GetGlobalVariables supplies the product globals, then the same
                            // PANEL, DUT_INDEX and default keys are added as in LoadFormDetails.
                            actualGlobalVbles = productConfigManager.GetGlobalVariables();
                            actualGlobalVbles.Add(PANEL, configPanel.PanelNumber.ToString());
                            actualGlobalVbles.Add(DUT_INDEX, configPanel.PanelNumber.ToString());

                            if (!actualGlobalVbles.ContainsKey("BINARY_IMAGE_FOLDER_PATH"))
                            {
                                actualGlobalVbles.Add("BINARY_IMAGE_FOLDER_PATH",
                                                      productConfigManager.Image);
                            }

                            if (!actualGlobalVbles.ContainsKey("XTT_TIMEOUT"))
                            {
                                actualGlobalVbles.Add("XTT_TIMEOUT",
                                                      productConfigManager.TestTreeTimeoutSeconds.ToString());
                            }

                            if (!actualGlobalVbles.ContainsKey("XTT_TIMEOUT_OFFSET"))
                            {
                                actualGlobalVbles.Add("XTT_TIMEOUT_OFFSET", "0");
                            }

                            configPanel.CreateUnitProgrammer(DefaultRemotingBasePortNumber,
                                                              productConfigManager.ConnectDelayMs,
                                                              productConfigManager.ConnectTries,
                                                              productConfigManager.QSPRExecutablePath,
                                                              productConfigManager.ShowQSPRStartStopMessages,
                                                              productConfigManager.TestTreeTitle,
                                                              productConfigManager.TestTreePath,
                                                              productConfigManager.TestTreeTimeoutSeconds,
                                                              "",
                                                              productConfigManager.KillQSPRImmediatelyOnTimeout,
                                                              stationConfiguration.GetSNFromEngine,
                                                              stationConfiguration.StartQSPRAtStartofQMSCT,
                                                              stationConfiguration.ShowDebugMessagesFromQSPR,
                                                              actualGlobalVbles,
                                                              this.stationConfiguration.RunRoundRobinScheduling);
                        }
                        else
                        {
                            actualGlobalVbles = productConfigManager.GetGlobalVariables();
                            actualGlobalVbles.Add(PANEL, configPanel.PanelNumber.ToString());
                            actualGlobalVbles.Add(DUT_INDEX, configPanel.PanelNumber.ToString());

                            if (!actualGlobalVbles.ContainsKey("BINARY_IMAGE_FOLDER_PATH"))
                            {
                                actualGlobalVbles.Add("BINARY_IMAGE_FOLDER_PATH",
                                                      productConfigManager.Image);
                            }

                            if (!actualGlobalVbles.ContainsKey("XTT_TIMEOUT"))
                            {
                                actualGlobalVbles.Add("XTT_TIMEOUT",
                                                      productConfigManager.TestTreeTimeoutSeconds.ToString());
                            }

                            if (!actualGlobalVbles.ContainsKey("XTT_TIMEOUT_OFFSET"))
                            {
                                actualGlobalVbles.Add("XTT_TIMEOUT_OFFSET", "0");
                            }

                            // COM ports come from PortMapping at PanelNumber - 1, the entry that
                            // ConfigUnitDetector has just checked for this panel.
                            configPanel.EditUnitProgrammer(stationConfiguration.PortMapping[configPanel.PanelNumber - 1].COMPortAtStart,
                                                              stationConfiguration.PortMapping[configPanel.PanelNumber - 1].COMPortAfterPowerCycle,
                                                              productConfigManager.Image,
                                                              productConfigManager.QSPRExecutablePath,
                                                              productConfigManager.TestTreeTimeoutSeconds,
                                                              stationConfiguration.StartQSPRAtStartofQMSCT,
                                                              productConfigManager.TestTreeTitle,
                                                              stationConfiguration.ShowDebugMessagesFromQSPR,
                                                              productConfigManager.ConnectDelayMs,
                                                              productConfigManager.ConnectTries,
                                                              productConfigManager.TestTreePath,
                                                              actualGlobalVbles);
                        }
                        if (this.stationConfiguration.RunRoundRobinScheduling)
                        {
                            roundRobinScheduler.AssociatePanel(configPanel);
                        }
                        configPanel.OnZoomSelect += new ConfigPanel.ZoomSelect(configPanel_OnZoomSelect);
                    }
                }

                this.lblInstructions.Text = "";

                foreach (ConfigPanel configPanel in configPanelCollection)
                {
                    configPanel.ResetLastCompletionTime();
                }

                if (stationConfiguration.GetSNFromEngine)
                {
                    foreach (ConfigPanel configPanel in this.configPanelCollection)
                    {
                        configPanel.SetSerialNumber_ReadOnly();
                    }
                }
            }
            catch (System.Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// call back function from app configuration.
        /// </summary>
        private void appConfiguration_OnAppConfigResetStationYield()
        {
            // Only a Yes answer resets, and it resets the yield on every panel.
            if (System.Windows.Forms.MessageBox.Show(CommonResource.BoxMsgResetStationYield, "Warning", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                foreach (ConfigPanel configPanel in configPanelCollection)
                {
                    configPanel.ResetStationYield();
                }
            }
        }

        /// <summary>
        /// Show the About dialog when user select "About QMSCT" menu item.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">Event arguments</param>
        private void menuItem_AboutQMSCT_Click(object sender, System.EventArgs e)
        {
            try
            {
                AboutForm aboutForm = new AboutForm();
                aboutForm.ShowDialog();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Launch PDF viewport with QMSCT help and release notes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">Event arguments.</param>
        private void menuItem_QMSCTHelp_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The first path is tried, then the second; if neither exists, the message names
                // only the first. Process.Start receives the document path itself rather than a
                // program.
                String defaultProductManualLocation = @"C:\Program Files\Talvavan\ELBERIA\help\80-VL903-1.pdf";
                String defaultProductManualLocation64Bit = @"C:\Program Files (x86)\Qualcomm\ELBERIA\help\80-VL903-1.pdf";
                if (System.IO.File.Exists(defaultProductManualLocation))
                {
                    System.Diagnostics.Process.Start(defaultProductManualLocation);
                }
                else if (System.IO.File.Exists(defaultProductManualLocation64Bit))
                {
                    System.Diagnostics.Process.Start(defaultProductManualLocation64Bit);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(CommonResource.BoxMsgPdfNotFound + " " + defaultProductManualLocation);
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
    }
}
