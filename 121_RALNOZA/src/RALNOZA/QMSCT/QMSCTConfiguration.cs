/*
 * A WinForms user control that edits one station configuration and reports the edits to its host
 * through events. InitializePage must run first to supply the folder scanner and the station and
 * product setups and to fill the language list. UpdateParamAndGUI then records the starting
 * language and loads the controls from the station setup. HasGUIBeenModified compares the controls
 * with that setup, and UpdateAndSaveToFile copies the control values back into it and reloads the
 * controls. The Browse button loads another .scfg file into the same station setup, but only from
 * the root directory.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;

namespace RALNOZA.QMSCT
{
    public  partial class QMSCTConfiguration : UserControl
    {   
        /// <summary>
        /// user defined delegates and events for updating change and save to other classes in your applications
        /// </summary>
        #region DELEGATES/EVENTS
        public delegate void QmsctConfigurationNumberOfPanelsChanged(int numberOfPanels);
        /// <summary>
        /// Raised from qmsctConfig_Gui_Change with the 1-based panel count; picking the item "3"
        /// (index 2) sends 3.
        /// </summary>
        public event QmsctConfigurationNumberOfPanelsChanged OnQmsctConfigurationNumberOfPanelsChanged;

        public delegate void QmsctConfigurationDeviceConfigFileChanged(string deviceConfigFile);
        public event QmsctConfigurationDeviceConfigFileChanged OnQmsctConfigurationDeviceConfigFileChanged;

        public delegate void QmsctConfigurationSaveAs(string fileSaveAs);
        public event QmsctConfigurationSaveAs OnQmsctConfigurationSaveAs;

        public delegate void QmsctConfigurationPanelColorChanged(bool panelSameColor);
        /// <summary>
        /// Raised by UpdateAndSaveToFile right after ShowSameColor is written, so it carries the
        /// value just stored.
        /// </summary>
        public event QmsctConfigurationPanelColorChanged OnQmsctConfigurationPanelColorChanged;

        public delegate void QmsctConfigurationNumberOfColumnsChanged(int numberOfColumns);
        public event QmsctConfigurationNumberOfColumnsChanged OnQmsctConfigurationNumberOfColumnsChanged;

        public delegate void QmsctConfigurationLanguageChanged(string Language);
        /// <summary>
        /// Raised with the station setup's AppLanguage after the combo selection has been copied
        /// into it, so listeners receive "ENGLISH" or "CHINESE" rather than the display text.
        /// </summary>
        public event QmsctConfigurationLanguageChanged OnQmsctConfigurationLanguageChanged;

        public delegate void QmsctConfigurationBrowseButtonClick();
        /// <summary>
        /// Raised only after a browsed file from the root directory has been loaded into the
        /// station setup.
        /// </summary>
        public event QmsctConfigurationBrowseButtonClick OnQmsctConfigurationBrowseButtonClick;

        public delegate void QmsctConfigurationGetSNFromEngineClick(bool enabled);
        public event QmsctConfigurationGetSNFromEngineClick OnQmsctConfigurationGetSNFromEngineClick;

        public delegate void QmsctResetStationYieldClick();
        /// <summary>
        /// Raised by the reset button; this control keeps no yield data of its own.
        /// </summary>
        public event QmsctResetStationYieldClick OnQmsctResetStationYieldClick;

        #endregion DELEGATES/EVENTS

        /// <summary>
        /// The values double as combo box indices, so they depend on InitializePage adding the
        /// English item first (index 0) and the Chinese item second (index 1).
        /// </summary>
        private enum LanguageSetting
        {
            LANG_ENG = 0, LANG_CHN = 1
        }

        /// <summary>
        /// user define the properties for your user control class. These property also belong to the QMSCTConfiguration library class
        /// Here we export the the private configuration class to the outside world with an interface
        /// </summary>
        #region QMSCT PROPERTIES
        private ConfigRootFolder configfile_scanner = null;
        /// <summary>
        /// Supplies the list of station config files and the root directory that UpdateGui and the
        /// Browse handler compare paths against.
        /// </summary>
        public ConfigRootFolder Configfile_Scanner
        {
            get { return configfile_scanner; }
            set { configfile_scanner = value; }
        }

        public QMSCTConfig qmsctSetup = null;
        public QMSCTConfig QmsctSetup
        {
            get { return qmsctSetup; }
            set { qmsctSetup = value; }
        }

        public StationConfiguration qmsctStationSetup = null;
        public StationConfiguration QmsctStationSetup
        {
            get { return qmsctStationSetup; }
            set { qmsctStationSetup = value; }
        }

        public ProductConfigManager qmsctProductSetup = null;
        public ProductConfigManager QmsctProductSetup
        {
            get { return qmsctProductSetup; }
            set { qmsctProductSetup = value; }
        }

        private QMSCTUserMode qmsctMode;
        /// <summary>
        /// AppLanguage as it was at load or at the last save; HasGUIBeenModified compares against
        /// it ignoring case, treating null as an empty string.
        /// </summary>
        public string startup_Language;
        #endregion QMSCT PROPERTIES

        /// <summary>
        /// the default constructor
        /// </summary>
        public QMSCTConfiguration()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This is a function a user add to the user control from QMSCTConfiguration to expose public interfaces
        /// </summary>
        public void InitializePage(ConfigRootFolder configurationrootfolder, StationConfiguration qmsctstationsetup, ProductConfigManager qmsctproductsetup)
        {   
            // Each call appends both items, so the enum mapping holds only if this runs once,
            // leaving exactly these two entries at indices 0 and 1.
            comboBox_Language.Items.Add(MultiLanguageManger.CommonResource.DropBox_LangEN);
            comboBox_Language.Items.Add(MultiLanguageManger.CommonResource.DropBox_LangCH);
            this.configfile_scanner = configurationrootfolder;
            this.qmsctStationSetup = qmsctstationsetup;
            this.qmsctProductSetup = qmsctproductsetup;
        }

        public QMSCTUserMode QMSCTMode
        {
            get {return qmsctMode;}
            set {qmsctMode=value;}
        }

        /// <summary>
        /// Set and get the station name
        /// </summary>
        public string StationName
        {
            get { return textBox_StationName.Text; }
            set { textBox_StationName.Text = value; }
        }

        public bool HasGUIBeenModified()
        {
            // The panel count is read from the item text, so with no selection
            // Convert.ToInt32(null) gives 0 and counts as a change. A language change is seen only
            // after the combo handler has written it into AppLanguage, which happens only when a
            // language listener is attached.
            return 
            (Convert.ToInt32(comboBox_NumOfUnits.SelectedItem) != qmsctStationSetup.NumberOfPanels) ||
            checkBox_DisplayDebugMessages.Checked != qmsctStationSetup.ShowDebugMessagesFromQSPR ||
            !(qmsctStationSetup.AppLanguage ?? "").ToUpper().Equals((startup_Language ?? "").ToUpper()) ||
            (checkBox_SameColor.Checked != qmsctStationSetup.ShowSameColor) ||
            (checkBox_GetSNFromEngine.Checked != qmsctStationSetup.GetSNFromEngine);
        }

        public void UpdateParamAndGUI()
        {
            // The starting language is captured before the controls are loaded, so
            // HasGUIBeenModified starts out comparing against the loaded value.
            startup_Language = qmsctStationSetup.AppLanguage;
            UpdateLanguage();
            UpdateGui();
        }

        public void UpdateGui()
        {
            try
            {
                // Any text set in this loop is replaced by the setup's Filename below whenever the
                // setup is present.
                foreach (string filepath in configfile_scanner.StationConfigFiles)
                {
                    string filename = Path.GetFileName(filepath);
                    string[] nameElements = filename.Split('.');
                    if (Path.GetDirectoryName(filepath) == configfile_scanner.RootDirectory)
                    { 
                        textBox_StationName.Text = qmsctStationSetup.StationName; 
                    }                
                }

                if (qmsctStationSetup != null)
                {
                    this.textBox_StationName.Text = qmsctStationSetup.Filename; 
                    // Panel counts map to index count-1, so 4 panels selects index 3 ("4"). A
                    // count above the 16 items shows a message and clamps to "16". Setting
                    // SelectedIndex fires SelectedValueChanged, which raises the panel-count event
                    // during loading.
                    if (comboBox_NumOfUnits.Items.Count >= qmsctStationSetup.NumberOfPanels)
                    {
                        comboBox_NumOfUnits.SelectedIndex = qmsctStationSetup.NumberOfPanels - 1;
                    }
                    else
                    {
                        MessageBox.Show(qmsctStationSetup.NumberOfPanels.ToString() + " " + MultiLanguageManger.CommonResource.BoxMsgPanelNumOverrange);
                        comboBox_NumOfUnits.SelectedIndex = comboBox_NumOfUnits.Items.Count - 1;
                    }
                    checkBox_SameColor.Checked = 				qmsctStationSetup.ShowSameColor;
                    checkBox_DisplayDebugMessages.Checked = 	qmsctStationSetup.ShowDebugMessagesFromQSPR;
                    checkBox_GetSNFromEngine.Checked =          qmsctStationSetup.GetSNFromEngine;

                    // Selecting the language fires the combo handler, which writes the same
                    // language back into the setup when a listener is attached.
                    UpdateLanguageComboBox();
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        public int NumOfUnitsSelected()
        {
            // Index 0 gives 1 panel; with no selection the index is -1 and the result is 0.
            return (comboBox_NumOfUnits.SelectedIndex + 1);
        }

        /// <summary>
        /// User Function - whenever the file name is changed by user control this should be called to update and save the file
        /// </summary>
        public void UpdateAndSaveToFile(string qmsctStationConfigfileName = null, string qmsctProductConfigfileName = null)
        {
            try
            {
                // Omitted names fall back to the current setups' Filename, and the product name
                // falls back only when a product setup exists.
                if (qmsctStationConfigfileName == null) qmsctStationConfigfileName = qmsctStationSetup.Filename;
                if ((qmsctProductConfigfileName == null) && (qmsctProductSetup != null)) qmsctProductConfigfileName = qmsctProductSetup.Filename;

                if (qmsctStationSetup != null)
                {
                    // Control values are copied into the setup first. The colour event and the
                    // language update follow, and startup_Language is then re-captured so
                    // HasGUIBeenModified reports no change. UpdateGui finally reloads the controls
                    // from the stored values.
                    qmsctStationSetup.NumberOfPanels            = Convert.ToInt32(comboBox_NumOfUnits.SelectedItem);
                    qmsctStationSetup.GetSNFromEngine           = checkBox_GetSNFromEngine.Checked;
                    qmsctStationSetup.ShowDebugMessagesFromQSPR = checkBox_DisplayDebugMessages.Checked;
                    qmsctStationSetup.ShowSameColor             = checkBox_SameColor.Checked;
                    if (OnQmsctConfigurationPanelColorChanged != null) OnQmsctConfigurationPanelColorChanged(qmsctStationSetup.ShowSameColor);

                    UpdateLanguageSetting();
                    startup_Language = qmsctStationSetup.AppLanguage;
                }

                UpdateGui();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        #region GUI EVENTS
        /// <summary>
        /// any change in the Qmsct GUI, invoke the delegates to update all the change for other classes
        /// this is my attempt to level the coding between the user control and test engines
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qmsctConfig_Gui_Change(object sender, EventArgs e)
        {
            // Dispatch depends on the designer Name strings, so renaming either combo box stops
            // its event from being raised.
            if ((((Control)sender).Name.CompareTo("comboBox_NumOfUnits") == 0) && OnQmsctConfigurationNumberOfPanelsChanged != null)
            {
                OnQmsctConfigurationNumberOfPanelsChanged(comboBox_NumOfUnits.SelectedIndex + 1);
            }

            if ((((Control)sender).Name.CompareTo("comboBox_Language") == 0) && OnQmsctConfigurationLanguageChanged != null)
            {
                // The selection is written into the setup before the event fires, so listeners
                // read the new language from AppLanguage.
                UpdateLanguageSetting();
                OnQmsctConfigurationLanguageChanged(qmsctStationSetup.AppLanguage);
            }
        }

        private void UpdateLanguageComboBox()
        {
            // A null or unrecognised language leaves the current combo selection unchanged.
            if (qmsctStationSetup.AppLanguage != null)
            {
                switch (qmsctStationSetup.AppLanguage.ToUpper())
                {
                    case "ENGLISH":
                        comboBox_Language.SelectedIndex = (int)LanguageSetting.LANG_ENG;
                        break;
                    case "CHINESE":
                        comboBox_Language.SelectedIndex = (int)LanguageSetting.LANG_CHN;
                        break;
                }
            }
        }

        private void UpdateLanguageSetting()
        {
            // No selection (-1) matches neither case and leaves AppLanguage as it was.
            switch ((LanguageSetting)comboBox_Language.SelectedIndex)
            {
                case LanguageSetting.LANG_ENG:
                    qmsctStationSetup.AppLanguage = "ENGLISH";
                    break;
                case LanguageSetting.LANG_CHN:
                    qmsctStationSetup.AppLanguage = "CHINESE";
                    break;
            }
        }

        public void UpdateLanguage()
        {
            // Re-reads every caption from CommonResource, replacing the designer's English
            // defaults; UpdateParamAndGUI calls this before loading values.
            this.checkBox_DisplayDebugMessages.Text = MultiLanguageManger.CommonResource.CheckBox_DisplayDebugMessages;
            this.label_NumOfUnits.Text = MultiLanguageManger.CommonResource.Label_NumOfUnits;
			this.checkBox_SameColor.Text =		MultiLanguageManger.CommonResource.CheckBox_SameColor;
			this.label_Language.Text =			MultiLanguageManger.CommonResource.Label_Language;
            this.checkBox_GetSNFromEngine.Text = MultiLanguageManger.CommonResource.CheckBox_GetSNFromEngine;
            this.button_resetStationYield.Text = MultiLanguageManger.CommonResource.Button_ResetStationYield;
            this.stationName_Browsebutton.Text = MultiLanguageManger.CommonResource.Button_Browse;
        }

        private void stationName_Browsebutton_Click(object sender, EventArgs e)
        {
            string filter = @"Station Config Files (*.scfg)|*.scfg";
            // The dialog opens in the root directory; if the returned path is not an existing
            // file, nothing happens.
            string filePath = configfile_scanner.RootDirectory;
            
            string chosenFile = FileFolderBrowser.GetFile(filter, filePath);
            if (File.Exists(chosenFile))
            {
                string chosenDirectory = System.IO.Path.GetDirectoryName(chosenFile);
                // The directory string must equal RootDirectory exactly, so files in subfolders
                // are rejected with a message naming the required folder.
                if (chosenDirectory == configfile_scanner.RootDirectory)
                {
                    textBox_StationName.Text = chosenFile;
                    // The file is loaded before the event is raised, so listeners already see the
                    // new settings.
                    qmsctStationSetup.Load(chosenFile);
                    if (OnQmsctConfigurationBrowseButtonClick != null) OnQmsctConfigurationBrowseButtonClick();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(MultiLanguageManger.CommonResource.BoxMsgRequireRootFolder + configfile_scanner.RootDirectory);
                }

            }
        }
        #endregion
        private void button_resetStationYield_Click(object sender, EventArgs e)
        {
            if (OnQmsctResetStationYieldClick != null) OnQmsctResetStationYieldClick();
        }



    }//end class QMSCTConfiguration
}
