/*
 * Presents the workspace configuration dialog over the shared QTM.WConfig object and writes it
 * back to disk. The constructor shows or enables parts of the form from the user account, kernel
 * type, ELBERIA logging state and security level. Configuration_Load copies every WConfig value
 * into the controls and then builds the plugin and tree-tab lists. The Ok handler copies the
 * controls back into WConfig and serializes it to Workspace.config. Sub-dialogs for loop
 * conditions, globals, bail-out and skip details write into WConfig as soon as they close, so
 * those changes reach the file only when Ok is pressed later. A treeChanged flag records edits to
 * tree-related settings, and callers read it through TreeChanged.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using System.Xml.Serialization;
using RALNOZA.QsprShared;
using RALNOZA.QTMApplication.Dialogs;
using RALNOZA.QsprShared.Dialogs;
using RALNOZA.QsprShared.Trace;
using RALNOZA.QTMSecurity;
using RALNOZA.ZaldaLin.Libraries.QsprSchemaLibrary;

namespace RALNOZA.QTMApplication
{
    public partial class Configuration : Form
    {
       /// <summary>
       /// Sentinel that MaxDisplayDebugCharacters uses for the "No Limit" combo entry, both when it
       /// is stored in WConfig and when it is read back.
       /// </summary>
       const int No_Limit = -1;

        /// <summary>
        /// Setup that depends on the environment runs after InitializeComponent, because it changes
        /// controls that the designer has just created.
        /// </summary>
        public Configuration(QSPRMainWindow mainWindow)
        {
            InitializeComponent();
            QSPRWindow = mainWindow;
          

            System.Security.Principal.WindowsIdentity wi = System.Security.Principal.WindowsIdentity.GetCurrent();
            System.Security.Principal.WindowsPrincipal p = new System.Security.Principal.WindowsPrincipal(wi);
            string userName = p.Identity.Name.Split('\\')[1];

            // The Advanced button is visible only for this fixed set of account names; its click
            // handler also checks QSecurity.IsEngineer before it opens anything.
            if (userName == "engineer01" || userName == "engineer02" || userName == "engineer03" || userName == "engineer04" || userName == "engineer05" || userName=="engineer06")
                {
                btnAdvancedOptions.Visible = true;
            }
            else
            {
                btnAdvancedOptions.Visible = false;
            }
            
            // Sets the Visible flag of the third tab page, "SUITE SubSystem Configuration", from
            // whether the Hive kernel is active.
            if (QTM.Kernels.HiveKernel)
            {
                utcMain.TabPages[2].Visible = true;
            }
            else
            {
                utcMain.TabPages[2].Visible = false;
            }

            // When the global ELBERIA logging configuration is in use, both save-location fields
            // are marked read-only in practice: a yellow background, an explanatory tooltip and a
            // KeyDown handler that swallows keys. The browse buttons for these fields return early
            // on the same flag.
            QsprShared.ELBERIALogging.LoggingConfigurations loggingConfigs = new QsprShared.ELBERIALogging.LoggingConfigurations();
            _elberiaLoggingEnabled = loggingConfigs.UseGlobalConfiguration();

            if(_elberiaLoggingEnabled)
            {
                ToolTip tooltip = new ToolTip();
                string message = "File path is overriden by ELBERIA Logging config." + Environment.NewLine +
                    "This path cannot be updated unless ELBERIA logging is disabled.";
                tooltip.SetToolTip(ultraLabel12, message);
                tooltip.SetToolTip(btnTestResultsSaveLocation, message);
                tooltip.SetToolTip(txtTestResultsSaveLocation, message);
                txtTestResultsSaveLocation.BackColor = System.Drawing.Color.Yellow;
                // These KeyDown handlers are attached only in this branch, so in the normal case
                // the text boxes stay fully editable.
                txtTestResultsSaveLocation.KeyDown += new KeyEventHandler(txtTestResultsSaveLocation_KeyDown);

                tooltip.SetToolTip(btnDebugSave, message);
                tooltip.SetToolTip(ultraLabel7, message);
                tooltip.SetToolTip(txtDebugWindowLocation, message);
                txtDebugWindowLocation.BackColor = System.Drawing.Color.Yellow;
                txtDebugWindowLocation.KeyDown += new KeyEventHandler(txtDebugWindowLocation_KeyDown);
            }

            // The access level is compared as the enum's name string. Technician and Operator
            // get the whole Security tab disabled; any other level reaches the edit-button
            // check below.
            if (QSPRMainWindow.FeatureConfigInfo.SecurityAccessLevel == AccessLevel.Technician.ToString() ||
                QSPRMainWindow.FeatureConfigInfo.SecurityAccessLevel == AccessLevel.Operator.ToString())
            {
                this.ultraTabPageControl4.Enabled = false;
            }
            else
            {

                // Reached only for access levels other than Technician and Operator; the edit
                // button is then enabled when security is turned off or the current user is an
                // engineer.
                if (RALNOZA.QTMSecurity.QSecurity.IsSecurityDisabled == true || RALNOZA.QTMSecurity.QSecurity.IsEngineer == true)
                {
                        buttonEditSecurity.Enabled = true;
                }
                else
                {
                        buttonEditSecurity.Enabled = false;
                }

            }

        }

		/// <summary>
		/// SuppressKeyPress also cancels the matching KeyPress, so typed characters never reach the
		/// text box while ELBERIA logging is enabled.
		/// </summary>
		private void txtDebugWindowLocation_KeyDown(object sender, KeyEventArgs e)
		{
            if (_elberiaLoggingEnabled)
                e.SuppressKeyPress = true;
		}


        private void txtTestResultsSaveLocation_KeyDown(object sender, KeyEventArgs e)
        {
            if (_elberiaLoggingEnabled)
                e.SuppressKeyPress = true;
        }

		#region Class Private Functions

        /// <summary>
        /// Returns the Text of the first checked RadioButton directly inside groupBox, and that
        /// text is what gets stored in WConfig. If no button is checked, FirstOrDefault yields null
        /// and reading Text throws.
        /// </summary>
        private string GetSelectedRBValue(GroupBox groupBox)
        {
            var button = from n in groupBox.Controls.OfType<RadioButton>()
                         where n.Checked
                         select n;
            var firstButton = button.FirstOrDefault();
            return firstButton.Text;
        }

        /// <summary>
        /// Checks the RadioButton whose Text equals RBText, which is the reverse of
        /// GetSelectedRBValue. A stored string that matches no button gives null here and setting
        /// Checked throws.
        /// </summary>
        private void SetSelectedRBValue(GroupBox groupBox, string RBText)
        {
            var button = from n in groupBox.Controls.OfType<RadioButton>()
                         where n.Text == RBText
                         select n;
            var firstButton = button.FirstOrDefault();
            firstButton.Checked = true;
        }

        /// <summary>
        /// txtFont only displays the choice. The font that is actually saved is fontDialog1.Font,
        /// which Ok copies into WConfig.Font. For example, a 9-point font shows as "&lt;name&gt;,
        /// Size :9".
        /// </summary>
        private void ultraButton1_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK == fontDialog1.ShowDialog())
            {
                txtFont.Text = fontDialog1.Font.Name + ", Size :" + fontDialog1.Font.Size.ToString();
            }
        }

        /// <summary>
        /// Chooses the workspace file to open at start; the filter defaults to XML files but allows
        /// all files.
        /// </summary>
        private void ultraButtonOpenAlwaysfile_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "Xml files (*.Xml)|*.Xml|All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;
            if (DialogResult.OK == openFileDialog1.ShowDialog())
            {
                txtOpenFileAtStart.Text = openFileDialog1.FileName;
            }
        }

        /// <summary>
        /// Copies every control into WConfig and then persists it. Values go straight into the
        /// shared QTM.WConfig, so any fields assigned before an exception stay changed in memory
        /// even when the file is not written.
        /// </summary>
        private void ultraButtonOk_Click(object sender, EventArgs e)
        {
            TextWriter tw = null;
            try
            {
                //Update the WConfig from UI
                WConfig.Font = fontDialog1.Font;
                // Round-trips through a string to turn the decimal spinner value into a double.
                // For example, 3 becomes "3" and then 3.0.
                WConfig.TreeItemMargin = Double.Parse(numUpDnTreeMargin.Value.ToString());
                // Stores the radio button caption itself, "Large Icons" or "Small Icons", which
                // Load later matches by text.
                WConfig.IconSize = GetSelectedRBValue(groupBoxOptionSetIcon);
                WConfig.AlwaysOpenFile = txtOpenFileAtStart.Text;
                WConfig.RecentFileListSize = Int32.Parse(numericUpDown1.Value.ToString());
                WConfig.OpenPreviousFile = ultraCheckPreviousOpen.Checked;
                WConfig.AutoSyncTree = checkBoxAutoSync.Checked;
                WConfig.SyncDescriptions = checkBoxSyncDescriptions.Checked;
                WConfig.DebugWindowSaveLocation = txtDebugWindowLocation.Text;
                WConfig.ShowDebugMessages = chkShowDebugMessages.Checked;
                WConfig.TestResultsSaveLocation = txtTestResultsSaveLocation.Text;
                WConfig.SuppressWarnings = ultraCheckSupressWarnings.Checked;
                WConfig.SuppressSpashScreen = ultraCheckSuppressSplashScreen.Checked;
                WConfig.CreateDebugWindowsOnLoading = ultraCheckLoadDebugWindows.Checked;
                WConfig.ListofDebugWinNames = textBoxListOfDebugWinNames.Text;
                WConfig.VerifyDllVersion = ultraCheckVerifyDll.Checked;
                WConfig.DoubleClickRunsTest = chkDoubleClickRunTest.Checked;
                WConfig.MinimizeAtStartup = chkMinimize.Checked;
                WConfig.AskBeforeStoppingTree = chkAskBeforeStop.Checked;
                WConfig.SaveAllDebugWindows = chkSaveAll.Checked;
                // Reads the combo through the property below, so "No Limit" is stored as -1 and a
                // numeric entry such as "1500000" is stored as 1500000.
                WConfig.MaxDisplayDebugCharacters = MaxDisplayDebugCharacters;
                WConfig.ShowDateStamp = chkShowDateStamp.Checked;
                WConfig.AutoResizeDebugWindows = chkAutoResize.Checked;
                WConfig.ShowTimeStamp = chkShowTimeStamp.Checked;
                WConfig.RefreshCurrSettings = chkRefreshCurrentSettings.Checked;
                WConfig.SaveDebugOnlyOnFail = chkSaveOnFailure.Checked;
                WConfig.SaveInSubFolders = chkSaveInSubFolder.Checked;
                WConfig.ShowToolTips = chkShowToolTips.Checked;
                WConfig.EnableTracing = uchkEnableTracing.Checked;
                WConfig.EnableSound = uchkEnableSound.Checked;
                WConfig.EnableHiveTracing = ultraCheckEnableHiveTracing.Checked;
                WConfig.EnableSUITEOutParam = ultraCheckEnableSUITEOutParam.Checked;
                // LoadTestTreePlugins always selects an item, so SelectedItem is not null here
                // once Load has run.
                WConfig.StartUpTTDPlugin = cmbTreeTabs.SelectedItem.ToString();
                // The combo items are in the same order as System.Diagnostics.TraceLevel (Off=0 to
                // Verbose=4), so the index casts directly. Index 2, "Warning", becomes
                // TraceLevel.Warning.
                WConfig.DebugTraceLevel = (System.Diagnostics.TraceLevel)this.cmbDebugTraceLevel.SelectedIndex;
                WConfig.SeperateTraceLevelWindows = chkSeperateTraceLevelWindows.Checked;

                QSPRWindow.UpdateRecentFile();
                // Rebuilds the plugin list from the checked list box, so plugins no longer present
                // in the plugins folder drop out of the saved list.
                WConfig.PluginDetails = GetPluginList();
                WConfig.DebugWindowUpdateOption = GetSelectedRBValue(this.groupBoxSetWindowUpdate);

                WConfig.AutoScrollDebugWindows = chkAutoScrollDebugWindows.Checked;
                WConfig.TestResultMessageProcessingOption = GetSelectedRBValue(this.grpMessageProcessingOptions);
                WConfig.SuppressSerialNumberDialog = chkSuppressSerialNumberDialog.Checked;
                WConfig.SuppressResultsDialog = chkSuppressResultsDialog.Checked;
                WConfig.ClearSerialNumber = chkClearSerialNumber.Checked;
                WConfig.ResetGlobalVariables = chkResetGlobalVariables.Checked;
                WConfig.CustomLinkAppName = textBoxAppName.Text.Trim();
                WConfig.CustomLinkAppArgs = textBoxAppArgs.Text.Trim();
                WConfig.CustomAppToolTip = textBoxToolTip.Text;
                WConfig.ShowFailedTests = chkShowFailedTests.Checked;
                WConfig.AllowOperatorRunUnregisteredTrees = checkBoxAllowOperatorRun.Checked;
                WConfig.AllowOperatorAbortTestRun = checkBoxAllowOperatorAbort.Checked;
                WConfig.CustomStartupEvents = txtBoxCustomStartEvents.Text;
                WConfig.ShowSingleStepTestCaseSteps = chkShowSingleStepTestCaseSteps.Checked;
                WConfig.SendAllInputConditions = radioBtnAllLoopCond.Checked;
                WConfig.WarnXmlForDbMissing = chkBoxWarnXmlForDBMissing.Checked;
                WConfig.EnableSuiteGV = chkBoxSaveSuiteToGV.Checked;
                // The file sits under the configured config directory, which is resolved relative
                // to the executable's folder.
                string configFilePath = Path.Combine(
                    Path.GetDirectoryName(Application.ExecutablePath),
                    Path.Combine(QSPRMainWindow.FeatureConfigInfo.ConfigDirectory, "Workspace.config"));
                tw = new StreamWriter(configFilePath);
                XmlSerializer serializer = new XmlSerializer(typeof(RALNOZA.QsprShared.Config.WorkspaceConfig));
                // XmlSerializer writes all public serializable members of WorkspaceConfig,
                // including values set earlier by the sub-dialogs.
                serializer.Serialize(tw, WConfig);
                tw.Close();

                // DialogResult is set before Close so the caller of ShowDialog sees OK only after
                // a successful save.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // Any failure, whether parsing, a null selection or file I/O, is reported here and
                // the method returns without setting DialogResult.
                AppMessageDialog.Show(
                    "Config OK : " + ex.Message,
                    DialogResult.OK,
                    MessageDialogType.Critical);
            }
            finally
            {
                // The form also closes here whenever the writer was created, including after a
                // serialization error that was reported above.
                if (tw != null)
                {
                    tw.Close();
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Produces one PluginInfo per list entry, in list order, with Load set to that entry's
        /// check state.
        /// </summary>
        private ArrayList GetPluginList()
        {
            ArrayList pluginDetails = new ArrayList();
            for (int i = 0; i < checkedListBoxPlugins.Items.Count; i++)
            {
                RALNOZA.QsprShared.Config.PluginInfo pInfo = new RALNOZA.QsprShared.Config.PluginInfo();
                pInfo.Name = checkedListBoxPlugins.Items[i].ToString();
                if (checkedListBoxPlugins.GetItemChecked(i))
                    pInfo.Load = true;
                else
                    pInfo.Load = false;

                pluginDetails.Add(pInfo);
            }
            return pluginDetails;
        }

        /// <summary>
        /// btnCancel also carries DialogResult.Cancel. Control edits are discarded, but WConfig
        /// changes already made by sub-dialogs on this form remain in memory.
        /// </summary>
        private void ultraButtonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Assigning control values here raises the CheckedChanged, TextChanged and
        /// SelectedIndexChanged handlers wired in the designer whenever a value actually changes.
        /// That is how dependent controls get enabled, and it is why treeChanged is cleared at the
        /// end.
        /// </summary>
        private void Configuration_Load(object sender, EventArgs e)
        {
            //Load Settings related to Workspace
            fontDialog1.Font = WConfig.Font;
            // NumericUpDown throws if the value lies outside its 0–10 range, so a stored margin or
            // recent-file count above 10 fails here.
            this.numUpDnTreeMargin.Value = decimal.Parse(WConfig.TreeItemMargin.ToString());
            this.numericUpDown1.Value = WConfig.RecentFileListSize;
            // Needs WConfig.IconSize to equal one of the radio captions exactly; see
            // SetSelectedRBValue.
            SetSelectedRBValue(groupBoxOptionSetIcon, WConfig.IconSize);
            ultraCheckPreviousOpen.Checked = WConfig.OpenPreviousFile;
            this.checkBoxAutoSync.Checked = WConfig.AutoSyncTree;
            this.checkBoxSyncDescriptions.Checked = WConfig.SyncDescriptions;
            this.ultraCheckSupressWarnings.Checked = WConfig.SuppressWarnings;
            this.ultraCheckSuppressSplashScreen.Checked = WConfig.SuppressSpashScreen;
            this.ultraCheckLoadDebugWindows.Checked = WConfig.CreateDebugWindowsOnLoading;
            this.textBoxListOfDebugWinNames.Text = WConfig.ListofDebugWinNames;
            this.ultraCheckVerifyDll.Checked = WConfig.VerifyDllVersion;
            this.chkMinimize.Checked = WConfig.MinimizeAtStartup;
            this.chkDoubleClickRunTest.Checked = WConfig.DoubleClickRunsTest;
            this.chkAskBeforeStop.Checked = WConfig.AskBeforeStoppingTree;
            txtFont.Text = WConfig.Font.Name +", Size :"+ WConfig.Font.Size.ToString();
            txtOpenFileAtStart.Text = WConfig.AlwaysOpenFile;
            txtDebugWindowLocation.Text = WConfig.DebugWindowSaveLocation;
            // Selects the matching combo entry; -1 selects "No Limit".
            this.MaxDisplayDebugCharacters = WConfig.MaxDisplayDebugCharacters;
            chkShowDebugMessages.Checked = WConfig.ShowDebugMessages;
            txtTestResultsSaveLocation.Text = WConfig.TestResultsSaveLocation;
            this.chkSaveAll.Checked = WConfig.SaveAllDebugWindows;
            this.chkSaveInSubFolder.Checked = WConfig.SaveInSubFolders;
            this.chkSaveOnFailure.Checked = WConfig.SaveDebugOnlyOnFail;
            chkShowToolTips.Checked = WConfig.ShowToolTips;
            this.ultraCheckEnableHiveTracing.Checked = WConfig.EnableHiveTracing;
            this.ultraCheckEnableSUITEOutParam.Checked = WConfig.EnableSUITEOutParam;
            this.uchkEnableTracing.Checked = WConfig.EnableTracing;
            this.uchkEnableSound.Checked = WConfig.EnableSound;
            // This is the reverse of the cast in Ok: TraceLevel.Info (3) selects the fourth item,
            // "Info".
            cmbDebugTraceLevel.SelectedIndex = (int)WConfig.DebugTraceLevel;
            chkSeperateTraceLevelWindows.Checked = WConfig.SeperateTraceLevelWindows;
            SetSelectedRBValue(this.groupBoxSetWindowUpdate, WConfig.DebugWindowUpdateOption);
            chkAutoScrollDebugWindows.Checked = WConfig.AutoScrollDebugWindows;
            SetSelectedRBValue(this.grpMessageProcessingOptions, WConfig.TestResultMessageProcessingOption);
            chkSuppressSerialNumberDialog.Checked = WConfig.SuppressSerialNumberDialog;
            chkSuppressResultsDialog.Checked = WConfig.SuppressResultsDialog;
            chkClearSerialNumber.Checked = WConfig.ClearSerialNumber;
            chkResetGlobalVariables.Checked = WConfig.ResetGlobalVariables;
            this.textBoxAppArgs.Text = WConfig.CustomLinkAppArgs;
            this.textBoxAppName.Text = WConfig.CustomLinkAppName;
            this.textBoxToolTip.Text = WConfig.CustomAppToolTip;
            this.chkShowFailedTests.Checked = WConfig.ShowFailedTests;
            this.chkShowDateStamp.Checked = WConfig.ShowDateStamp;
            this.chkShowTimeStamp.Checked = WConfig.ShowTimeStamp;
            this.chkAutoResize.Checked = WConfig.AutoResizeDebugWindows;
            this.chkRefreshCurrentSettings.Checked = WConfig.RefreshCurrSettings;
            this.checkBoxAllowOperatorRun.Checked = WConfig.AllowOperatorRunUnregisteredTrees;
            this.checkBoxAllowOperatorAbort.Checked = WConfig.AllowOperatorAbortTestRun;
            this.chkShowSingleStepTestCaseSteps.Checked= WConfig.ShowSingleStepTestCaseSteps;
            this.chkBoxWarnXmlForDBMissing.Checked = WConfig.WarnXmlForDbMissing;

            // The two radio buttons share a group, so checking one unchecks the other. The
            // configure button is usable only in filter mode.
            if (WConfig.SendAllInputConditions == true)
            {
                radioBtnAllLoopCond.Checked = true;
                buttonConfigureSuiteLoopConditions.Enabled = false;
            }
            else
            {
                radioBtnConfigLoopCond.Checked = true;
                buttonConfigureSuiteLoopConditions.Enabled = true;
            }
            this.chkBoxSaveSuiteToGV.Checked = WConfig.EnableSuiteGV;
            // Stored text uses '\n' separators, but a multiline TextBox needs Environment.NewLine
            // to break lines. For example, "a\nb" is shown as two lines.
            String[] startEvents = this.WConfig.CustomStartupEvents.Split('\n');
            this.txtBoxCustomStartEvents.Text = string.Join(Environment.NewLine, startEvents);
            // Plugin checkboxes and tree tabs are built on every Load by appending to the lists.
            LoadPluginDetails();
            LoadTestTreePlugins();
            // Cleared last so that the change events raised while filling the controls above do
            // not count as user edits.
            treeChanged = false;

        }

        /// <summary>
        /// Lists every DLL in the plugins folder by file name without its extension. Each entry is
        /// checked according to the saved plugin details, and DLLs with no saved entry default to
        /// checked.
        /// </summary>
        private void LoadPluginDetails()
        {
            pluginDirectory = Path.Combine(
                Path.GetDirectoryName(Application.ExecutablePath),
                QSPRMainWindow.FeatureConfigInfo.PluginsDirectory);
            DirectoryInfo di = new DirectoryInfo(pluginDirectory);
            FileInfo[] dlls = di.GetFiles("*.dll");
            string dllName;
            foreach (FileInfo dll in dlls)
            {
                try
                {
                    dllName = dll.Name;
                    // Drops the four-character ".dll" suffix, so "Report.dll" becomes "Report",
                    // the name compared against PluginInfo.Name.
                    dllName = dllName.Substring(0, dllName.Length - 4);
                    checkedListBoxPlugins.Items.Add(dllName, GetCheckedState(dllName));
                }
                catch
                {
                    // A file that fails to be added is skipped so that the rest of the folder
                    // still loads.
                    continue;
                }
            }
        }

        /// <summary>
        /// "Tree View" is always the first entry, followed by the registered TTD plugin names. If
        /// the saved start-up plugin is no longer registered, the selection falls back to "Tree
        /// View".
        /// </summary>
        private void LoadTestTreePlugins()
        {
            cmbTreeTabs.Items.Add("Tree View");
            foreach (string str in QSPRMainWindow.STestTreeWindowCollection.TTDPlugInsColl.Keys)
            {
                cmbTreeTabs.Items.Add(str);
            }
            if (cmbTreeTabs.Items.Contains(WConfig.StartUpTTDPlugin))
                cmbTreeTabs.SelectedItem = WConfig.StartUpTTDPlugin;
            else
                cmbTreeTabs.SelectedItem = cmbTreeTabs.Items[0];
        }

        /// <summary>
        /// Returns the Load flag of the saved PluginInfo with this name, or true when none matches.
        /// If the name appears more than once, the last match wins.
        /// </summary>
        private bool GetCheckedState(string pluginName)
        {
            bool returnval = true;
            foreach (object obj in WConfig.PluginDetails)
            {
                RALNOZA.QsprShared.Config.PluginInfo pInfo = (RALNOZA.QsprShared.Config.PluginInfo)obj;
                if (pInfo.Name == pluginName)
                {
                    returnval = pInfo.Load;
                }
            }
            return returnval;
        }

        /// <summary>
        /// The dialog starts at the current text, trimmed. The field is updated only when the user
        /// confirms with OK.
        /// </summary>
        private void ultraButtonTestResultsSaveLocation_Click(object sender, EventArgs e)
        {
            if (_elberiaLoggingEnabled)
                return;

            folderBrowserDialog1.SelectedPath = txtTestResultsSaveLocation.Text.Trim();
            if (DialogResult.OK == folderBrowserDialog1.ShowDialog())
                txtTestResultsSaveLocation.Text = folderBrowserDialog1.SelectedPath;
        }

        private void ultraButtonDebugSave_Click_1(object sender, EventArgs e)
        {
            if (_elberiaLoggingEnabled)
                return;

            folderBrowserDialog1.SelectedPath = txtDebugWindowLocation.Text.Trim();
            if (DialogResult.OK == folderBrowserDialog1.ShowDialog())
                txtDebugWindowLocation.Text = folderBrowserDialog1.SelectedPath;
        }

        /// <summary>
        /// "Open Previous File" and a fixed start-up file exclude each other, so the fixed-file
        /// path and its browse button are disabled while the box is checked.
        /// </summary>
        private void ultraCheckPreviousOpen_CheckedChanged(object sender, EventArgs e)
        {
            if (ultraCheckPreviousOpen.Checked)
            {
                txtOpenFileAtStart.Enabled = false;
                btnOpenAlwaysfile.Enabled = false;
            }
            else
            {
                txtOpenFileAtStart.Enabled = true;
                btnOpenAlwaysfile.Enabled = true;
            }
        }

        /// <summary>
        /// The designer also wires this handler to the save-in-subfolder and save-on-failure boxes,
        /// but it reads only chkShowDebugMessages. It enables the per-window display options only
        /// while debug messages are shown.
        /// </summary>
        private void chkShowDebugMessages_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkShowDebugMessages.Checked)
                {
                    this.groupBoxSetWindowUpdate.Enabled = true;
                    this.chkAutoScrollDebugWindows.Enabled = true;
                    this.cmbMaxDebugUICharacters.Enabled = true;
                    this.chkRefreshCurrentSettings.Enabled = true;
                    this.chkShowTimeStamp.Enabled = true;
                    this.chkShowDateStamp.Enabled = true;
                    this.chkAutoResize.Enabled = true;

                }
                else
                {
                    this.groupBoxSetWindowUpdate.Enabled = true;
                    this.chkAutoScrollDebugWindows.Enabled = false;
                    this.cmbMaxDebugUICharacters.Enabled = false;
                    this.chkRefreshCurrentSettings.Enabled = false;
                    this.chkShowTimeStamp.Enabled = false;
                    this.chkShowDateStamp.Enabled = false;
                    this.chkAutoResize.Enabled = false;
                }
            }
            catch (Exception exception)
            {
                TraceMessage.Write(this.ToString(), "chkShowDebugMessages_CheckedChanged" + exception.Message, TraceMessageType.Warning);
            }
        }

        /// <summary>
        /// Shared handler for most tree-related controls in the designer. Besides the local flag,
        /// it sets the global registration status so that other code sees that the tree
        /// configuration changed.
        /// </summary>
        private void SetTreeChangedFlagEvent(object sender, EventArgs e)
        {
            treeChanged = true;
            GlobalStatus.RegistrationStatus.TreeConfigChanged = true;
        }

        private void txtTestResultsSaveLocation_TextChanged(object sender, EventArgs e)
        {
            treeChanged = true;
        }

        private void optionSetMessageProcessing_ValueChanged(object sender, EventArgs e)
        {
            treeChanged = true;
        }

        private void txtDebugWindowLocation_TextChanged(object sender, EventArgs e)
        {
            treeChanged = true;
        }

        private void chkSaveAll_CheckedChanged(object sender, EventArgs e)
        {
            treeChanged = true;
        }

        private void chkAutoScrollDebugWindows_CheckedChanged(object sender, EventArgs e)
        {
            treeChanged = true;
        }

        private void optionSetWindowUpdate_ValueChanged(object sender, EventArgs e)
        {
            treeChanged = true;
        }

        private void cmbDebugTraceLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            treeChanged = true;
        }

        private void chkSeperateTraceLevelWindows_CheckedChanged(object sender, EventArgs e)
        {
            treeChanged = true;
        }

        private void chkSuppressSerialNumberDialog_CheckedChanged(object sender, EventArgs e)
        {
            treeChanged = true;
        }

        private void chkSuppressResultsDialog_CheckedChanged(object sender, EventArgs e)
        {
            treeChanged = true;
        }

        private void chkClearSerialNumber_CheckedChanged(object sender, EventArgs e)
        {
            treeChanged = true;
        }

        /// <summary>
        /// The chosen full path replaces the application name. Any exception from the dialog is
        /// swallowed and the field keeps its old text.
        /// </summary>
        private void ultraButtonFileBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                using (OpenFileDialog fileDialog = new OpenFileDialog())
                {
                    if (fileDialog.ShowDialog() == DialogResult.OK)
                        this.textBoxAppName.Text = fileDialog.FileName;
                }
            }
            catch { /* Do Nothing */ }
        }

        private void textBoxAppName_TextChanged(object sender, EventArgs e)
        {
            treeChanged = true;
        }

        private void textBoxAppArgs_TextChanged(object sender, EventArgs e)
        {
            treeChanged = true;
        }

        private void textBoxToolTip_TextChanged(object sender, EventArgs e)
        {
            treeChanged = true;
        }

        private void ultraCheckSuppressSplashScreen_CheckedChanged(object sender, EventArgs e)
        {
            treeChanged = true;
        }

        /// <summary>
        /// Click runs after the box has already toggled, so answering No flips it back. That raises
        /// CheckedChanged a second time and restores the previous enable state.
        /// </summary>
        private void chkShowDebugMessages_Click(object sender, EventArgs e)
        {
            if (AppMessageDialog.Show("This will reset LoggingEnabled property for all tests.  Do you want to continue?",
                "Confirm Reset All",
                MessageBoxButtons.YesNo,
                DialogResult.Yes,
                MessageDialogType.Warning) == DialogResult.No)
            {
                chkShowDebugMessages.Checked = !chkShowDebugMessages.Checked;
            }
        }

        /// <summary>
        /// Passes the shared QTM.WConfig itself to the DllPaths dialog rather than anything read
        /// from this form's controls.
        /// </summary>
        private void ultraButtonDllPaths_Click(object sender, EventArgs e)
        {
            DllPaths dllPaths = new DllPaths(QTM.WConfig);
            dllPaths.ShowDialog();
        }

        /// <summary>
        /// Besides being visible only for certain accounts, the button opens the feature dialog
        /// only when the current user is an engineer.
        /// </summary>
        private void ultraButtonAdvancedOptions_Click(object sender, EventArgs e)
        {
            if (RALNOZA.QTMSecurity.QSecurity.IsEngineer == true)
            {
                FeatureConfigDialog dlg = new FeatureConfigDialog();
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the loop-condition editor on the saved list, or on the default list below when
        /// nothing is saved. The result is written to WConfig however the editor closes, and the
        /// scheduler is refreshed only when the editor reports a change.
        /// </summary>
        private void buttonConfigureSuiteLoopConditions_Click(object sender, EventArgs e)
        {            
            // Comma-separated default list of condition names, used only when
            // WConfig.ListOfSUITELoop is null or empty.
            string torhLoopConditions = "RF Mode,Channel,Temp,Band,RC,Traffic Data Rate,Cell Power,Raw_DAC,Ref Chan,HdetPwrList,AGC,agc,Tx Power,Index,Rx_Gain_Range,LPM,NVMode,RxPM,LNA,LNARange,RxPath,PARange,Technology";
            string savedLoopCondition = WConfig.ListOfSUITELoop;
            string desiredLoopCondition="";
            if (String.IsNullOrEmpty(savedLoopCondition))
                desiredLoopCondition = torhLoopConditions;
            else
                desiredLoopCondition=savedLoopCondition;
            var dlg = new QSPRLoopConditionsConfigurator(desiredLoopCondition);
            dlg.ShowDialog();
            // Written to WConfig right away, before and independent of the Ok button, so Cancel on
            // this form does not undo it.
            this.WConfig.ListOfSUITELoop = dlg.ConfiguredLoopConditions;

            if (dlg.IsLoopConditionsChanged)
            {
                treeChanged = true;
                Scheduler.UpdateSUITELoopConditions();
            }
        }

        /// <summary>
        /// Maps between the combo text and a character count. "No Limit" maps to -1, and any other
        /// entry is parsed as an integer, which would be 0 if parsing failed. SelectedItem must be
        /// set before the getter runs.
        /// </summary>
        public int MaxDisplayDebugCharacters
        {
            get
            {
                int maxCharacters = No_Limit;
                if (cmbMaxDebugUICharacters.SelectedItem.ToString() == "No Limit")
                {
                    maxCharacters = No_Limit;
                }
                else
                {
                    Int32.TryParse(cmbMaxDebugUICharacters.SelectedItem.ToString(), out maxCharacters);

                }
                return maxCharacters;
            }
            set
            {
                // Selection works by matching the item text. For example, 1800000 selects
                // "1800000", while a value with no matching item leaves the current selection as
                // it was.
                if (value == No_Limit)
                {
                    cmbMaxDebugUICharacters.SelectedItem = "No Limit";
                }
                else
                {
                    cmbMaxDebugUICharacters.SelectedItem = value.ToString();
                }
            }
        }

        private void cmbMaxDebugUICharacters_SelectedIndexChanged(object sender, EventArgs e)
        {
            treeChanged = true;
        }

        /// <summary>
        /// After the security dialog closes, the configuration form closes itself if the current
        /// user is no longer an engineer.
        /// </summary>
        private void buttonEditSecurity_Click(object sender, EventArgs e)
        {
            ModifySettingsDialog dialog = new ModifySettingsDialog();
            dialog.ShowDialog();
            if (QSecurity.IsEngineer == false)
            {
                Close();
            }
        }

        /// <summary>
        /// Wired only to the "Log All" button. It still runs when the filter button is chosen,
        /// because that unchecks "Log All". It enables the configure button in filter mode and
        /// refreshes the scheduler's loop conditions on every change.
        /// </summary>
        private void radioBtnAllLoopCond_CheckedChanged(object sender, EventArgs e)
        {
            buttonConfigureSuiteLoopConditions.Enabled = radioBtnConfigLoopCond.Checked;
            Scheduler.UpdateSUITELoopConditions();
        }

        /// <summary>
        /// Combined logging gates all dependent SUITE controls. For example, with it checked, the
        /// filter radio selected and save-to-globals unchecked, the configure-conditions button is
        /// enabled and the globals button is disabled.
        /// </summary>
        private void ultraCheckEnableSUITEOutParam_CheckedChanged(object sender, EventArgs e)
        {
            radioBtnAllLoopCond.Enabled = ultraCheckEnableSUITEOutParam.Checked;
            radioBtnConfigLoopCond.Enabled = ultraCheckEnableSUITEOutParam.Checked;
            buttonConfigureSuiteLoopConditions.Enabled = ultraCheckEnableSUITEOutParam.Checked && radioBtnConfigLoopCond.Checked;
            chkBoxSaveSuiteToGV.Enabled = ultraCheckEnableSUITEOutParam.Checked;
            buttonConfigureGlobals.Enabled = ultraCheckEnableSUITEOutParam.Checked & chkBoxSaveSuiteToGV.Checked;
        }

        /// <summary>
        /// Enables the globals button from this box alone. The box itself is disabled while
        /// combined logging is off.
        /// </summary>
        private void chkBoxSaveSuiteToGV_CheckedChanged(object sender, EventArgs e)
        {
                buttonConfigureGlobals.Enabled = chkBoxSaveSuiteToGV.Checked;
                treeChanged = true;
        }

        /// <summary>
        /// Only an OK result from the setup dialog replaces the SUITE parameter globals in WConfig
        /// and marks the tree as changed.
        /// </summary>
        private void buttonConfigureGlobals_Click(object sender, EventArgs e)
        {
            var dlg = new SuiteParamGvSetup(WConfig.SuiteParamGVs);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.WConfig.SuiteParamGVs = dlg.SuiteParamGvs;
                treeChanged = true;
            }
  
        }

        /// <summary>
        /// Seeds the bail-out dialog from WConfig and copies all five values back however the
        /// dialog closes. The using block disposes the dialog afterwards.
        /// </summary>
        private void buttonBailOutDetails_Click(object sender, EventArgs e)
        {
            using (BailOutDetails bailOutDetails = new BailOutDetails(WConfig.BailOutLogic, WConfig.BailOutLogicFixedNumber,
            WConfig.BailOutLogicFixedNumberConsective, WConfig.BailOutLogicFixedPercentage, WConfig.BailOutLogicFixedPercentageConsective))
            {
                bailOutDetails.ShowDialog();
                WConfig.BailOutLogic = bailOutDetails.BailOutLogicSelection;
                WConfig.BailOutLogicFixedNumber = bailOutDetails.BailOutLogicFixedNumber;
                WConfig.BailOutLogicFixedNumberConsective = bailOutDetails.BailOutLogicFixedNumberConsective;
                WConfig.BailOutLogicFixedPercentage = bailOutDetails.BailOutLogicFixedPercentage;
                WConfig.BailOutLogicFixedPercentageConsective = bailOutDetails.BailOutLogicFixedPercentageConsective;
            }
        }

        /// <summary>
        /// Seeds the skip-details dialog from the four WConfig values and copies all of them back
        /// unconditionally after ShowDialog returns.
        /// </summary>
        private void skipOnIssues_Click(object sender, EventArgs e)
        {
            using (TCSkipDetails skipDetails = new TCSkipDetails(WConfig.SkipTCOnOpenIR, WConfig.SkipTCOnOpenSetupIssues, WConfig.SkipTCOnOpenAutomationIssues, WConfig.NumberOfDaysToLookUpIssues))
            {
                skipDetails.ShowDialog();
                WConfig.SkipTCOnOpenIR = skipDetails.SkipTCOnOpenIR;
                WConfig.SkipTCOnOpenSetupIssues = skipDetails.SkipTCOnOpenSetupIssues;
                WConfig.SkipTCOnOpenAutomationIssues = skipDetails.SkipTCOnOpenAutomationIssues;
                WConfig.NumberOfDaysToLookUpIssues = skipDetails.NumberOfDaysToLookUpIssues;
            }
        }

        #endregion Class Private Functions
    }
}
