/*
 * Backs the settings window. The constructor copies language, theme, tree display type, QMSL log
 * and custom XML settings from the shared configuration into bindable properties. On internal
 * builds it also lists the module DLLs that implement IModule, and it marks the QMSL log filters
 * already saved. Edits stay in this view model until Apply writes them into the configuration
 * object. Apply then has the NV and F3 log view models commit, saves the filters and calls
 * UpdateConfigFile. OK runs Apply and then closes the window. The configuration tab refills a
 * two-column DataTable from the app dictionary each time it loads. User edits to its rows collect
 * in _appDict until Apply copies them back.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Logs;
using RALNOZA.QRCT.ModuleLib.Module;
using RALNOZA.QRCT.ModuleLib.Utilities;
using RALNOZA.QRCT.UI.Controls;
using RALNOZA.QRCT.UI.Mvvm;
using RALNOZA.WPF.Controls.CustomControls;

namespace RALNOZA.QRCT.UI.Windows
{
    public class SettingsWindowVM : ViewModelBase
    {
        /// <summary>
        /// Holds pending edits from the configuration table, keyed by the Key column.
        /// Table_RowChanged fills it, AppDictioanryConfigUpdate copies it out and Cancel_Click
        /// empties it. Apply does not clear it, so applied edits stay here and are copied again on
        /// the next Apply.
        /// </summary>
        private readonly Dictionary<string, string> _appDict = new Dictionary<string, string>();
        /// <summary>
        /// Assigned near the end of InitializeClassMembers. The filter commands,
        /// UpdateUIWithSelectedFilters and Apply all read it, so they depend on that assignment
        /// having run.
        /// </summary>
        private QMSLLogFilterViewModel m_qmslLogFilterViewModel;

        #region Singleton Instance

        private static SettingsWindowVM instance;
        /// <summary>
        /// Creates the instance on first read, which runs the constructor and loads every setting
        /// at that moment. Later reads return the same instance.
        /// </summary>
        public static SettingsWindowVM SettingsWindowVMInstance => instance ?? (instance = new SettingsWindowVM());

        #endregion



        /// <summary>
        /// True while ConfigTab_Loaded refills the table, so that Table_RowChanged ignores rows
        /// added by code and records only user edits.
        /// </summary>
        private bool _isPopulating;

        #region ICommands

        /// <summary>
        /// Each command is built on first read and cached in its field, so bindings always get the
        /// same RelayCommand. Only OK and Cancel use the command parameter.
        /// </summary>
        private RelayCommand qmslLogFolderBrowse;
        public ICommand QMSLLogFolderBrowse => qmslLogFolderBrowse ?? (qmslLogFolderBrowse =
                                                   new RelayCommand(parameter => BrowseLogFolder()));

        private RelayCommand customXMLBrowse;
        public ICommand CustomXMLBrowse => customXMLBrowse ?? (customXMLBrowse =
                                               new RelayCommand(parameter => BrowseCustomXMLFolder()));

        private RelayCommand resetToDefault;
        public ICommand ResetToDefault => resetToDefault ?? (resetToDefault =
                                              new RelayCommand(parameter => ResetToDefaultClick()));

        private RelayCommand moduleChecked;
        public ICommand ModuleChecked => moduleChecked ?? (moduleChecked =
                                             new RelayCommand(parameter => Module_Checked()));


        private RelayCommand selectAllFilter;
        public ICommand SelectAllFilter => selectAllFilter ?? (selectAllFilter =
                                               new RelayCommand(parameter => Select_All_Click()));


        private RelayCommand clearAllFilter;
        public ICommand ClearAllFilter => clearAllFilter ?? (clearAllFilter =
                                              new RelayCommand(parameter => Clear_All_Click()));


        private RelayCommand applyQMSLLogFilter;
        public ICommand ApplyQMSLLogFilter => applyQMSLLogFilter ?? (applyQMSLLogFilter =
                                                  new RelayCommand(parameter => Filter_Click()));


        private RelayCommand applyCommand;
        public ICommand ApplyCommand => applyCommand ?? (applyCommand =
                                            new RelayCommand(parameter => Apply_Click()));


        private RelayCommand okCommand;
        /// <summary>
        /// The binding must pass the owning Window as the parameter. Any other object makes the
        /// cast throw. A null parameter passes the cast, and Ok_Click then only applies without
        /// closing.
        /// </summary>
        public ICommand OkCommand => okCommand ?? (okCommand =
                                         new RelayCommand(parameter => Ok_Click((Window)parameter)));


        private RelayCommand cancelCommand;
        public ICommand CancelCommand => cancelCommand ?? (cancelCommand =
                                             new RelayCommand(parameter => Cancel_Click((Window)parameter)));

        private RelayCommand configTabLoaded;

        /// <summary>
        /// When hooked up through AttachedProperty, this runs on every Loaded of the element and
        /// receives the RoutedEventArgs, which it ignores.
        /// </summary>
        public ICommand ConfigTabLoaded => configTabLoaded ?? (configTabLoaded =
                                                new RelayCommand(parameter => ConfigTab_Loaded()));

        #endregion



        #region MainSettings

        private ObservableCollection<ModuleDll> _modulesDisplayed;
        public ObservableCollection<ModuleDll> ModulesDisplayed
        {
            get => _modulesDisplayed;
            set
            {
                // The setters here return early on an equal value, so a no-op assignment raises no
                // PropertyChanged.
                if (_modulesDisplayed == value) return;

                _modulesDisplayed = value;

                OnPropertyChanged("ModulesDisplayed");
            }
        }

        private ObservableCollection<string> _treeNVDisplayType;

        public ObservableCollection<string> TreeNVDisplayType
        {
            get => _treeNVDisplayType;
            set
            {
                if (_treeNVDisplayType == value) return;

                _treeNVDisplayType = value;

                OnPropertyChanged("TreeNVDisplayType");
            }
        }

        private string _treeNVDisplayTypeSelected;

        public string TreeNVDisplayTypeSelected
        {
            get => _treeNVDisplayTypeSelected;
            set
            {
                if (_treeNVDisplayTypeSelected == value) return;

                _treeNVDisplayTypeSelected = value;

                OnPropertyChanged("TreeNVDisplayTypeSelected");
            }
        }

        private bool _moduleSectionVisibility;

        public bool ModuleSectionVisibility
        {
            get => _moduleSectionVisibility;
            set
            {
                if (_moduleSectionVisibility == value) return;

                _moduleSectionVisibility = value;

                OnPropertyChanged("ModuleSectionVisibility");
            }
        }

        /// <summary>
        /// ConfigTab_Loaded creates the table on first use and then reuses it. RowChanged is
        /// subscribed only at that creation, so a table assigned through this setter does not get
        /// the handler.
        /// </summary>
        private DataTable _configDataTable = null;

        public DataTable ConfigDataTable
        {
            get => _configDataTable;
            set
            {
                if (_configDataTable == value) return;

                _configDataTable = value;

                OnPropertyChanged("ConfigDataTable");
            }
        }

        /// <summary>
        /// The order of steps matters. ImgOpenFilterVisibility is set to false so that the
        /// following Filter_Click flips it to true, leaving the filter section collapsed.
        /// m_qmslLogFilterViewModel must be assigned before UpdateUIWithSelectedFilters reads it.
        /// </summary>
        private void InitializeClassMembers()
        {
            LanguagesDisplayed = ApplicationConstants.Languages;
            try
            {
                // Single throws when the saved language matches no key. Control then jumps to the
                // catch, which picks English and skips the theme lines, so ThemeSelected stays at
                // its default.
                LanguageSelected = ApplicationConstants.Languages.Single(
                    a => a.Key == ConfigFactory.ConfigManager.Config.UserConfigurationSettings.Language);

                ThemeName mckinleyThemeName = default(ThemeName);
                // The TryParse result is ignored. An unrecognized theme string leaves
                // mckinleyThemeName at default(ThemeName), and that value is selected.
                Enum.TryParse(ConfigFactory.ConfigManager.Config.UserConfigurationSettings.Theme, out mckinleyThemeName);
                ThemeSelected = mckinleyThemeName;
            }
            catch
            {
                // If there is no English entry either, FirstOrDefault gives a default pair whose
                // key and value are null.
                LanguageSelected = ApplicationConstants.Languages.FirstOrDefault(a => a.Key == "English");
            }

            TreeNVDisplayType = new ObservableCollection<string>() { "Grid", "Tree" };

            // The module section is shown and filled only on internal builds. Otherwise
            // ModulesDisplayed stays null, which Apply_Click checks for.
            ModuleSectionVisibility = false;

            if (ModuleController.IsInternalBuild)
            {
                ModuleSectionVisibility = true;

                GetModulesList();
            }

            ImgOpenFilterVisibility = false;
            Filter_Click();

            SetConfigSettings();

            m_qmslLogFilterViewModel = QMSLLogFilterViewModel.QMSLLogFilterInstance;
            UpdateUIWithSelectedFilters();


        }



        /// <summary>
        /// Copies the saved values into the bound properties. ResetToDefaultClick reuses it to show
        /// values after a reset. Language and theme are not handled here.
        /// </summary>
        private void SetConfigSettings()
        {
            TreeNVDisplayTypeSelected = ConfigFactory.ConfigManager.Config.UserConfigurationSettings.TreeNvLoadType;
            IsStatusPollingEnabled = ConfigFactory.ConfigManager.Config.AppSettings.StatusPollingEnabled;
            QMSLLogFolder = ConfigFactory.ConfigManager.Config.AppSettings.QMSLLogFolder;
            IsQMSLLogEnabled = ConfigFactory.ConfigManager.Config.AppSettings.IsQMSLLogEnabled;
            IsQMSLLogDeleteEnabled = ConfigFactory.ConfigManager.Config.AppSettings.IsQMSLLogDeleteEnabled;
            DaysToKeepQMSLLogs = ConfigFactory.ConfigManager.Config.AppSettings.DaysToKeepQMSLLogs;
            CustomXMLFolder = ConfigFactory.ConfigManager.Config.AppSettings.CustomXMLFolder;
        }



        /// <summary>
        /// Writes only to the in-memory configuration object. The values reach disk when
        /// Apply_Click later calls UpdateConfigFile.
        /// </summary>
        private void SaveConfigSettings()
        {

            ConfigFactory.ConfigManager.Config.AppSettings.StatusPollingEnabled = IsStatusPollingEnabled;
            ConfigFactory.ConfigManager.Config.AppSettings.QMSLLogFolder = QMSLLogFolder;
            ConfigFactory.ConfigManager.Config.AppSettings.IsQMSLLogEnabled = IsQMSLLogEnabled;
            ConfigFactory.ConfigManager.Config.AppSettings.IsQMSLLogDeleteEnabled = IsQMSLLogDeleteEnabled;
            ConfigFactory.ConfigManager.Config.AppSettings.DaysToKeepQMSLLogs = DaysToKeepQMSLLogs;
            ConfigFactory.ConfigManager.Config.AppSettings.CustomXMLFolder = CustomXMLFolder;

            ConfigFactory.ConfigManager.Config.UserConfigurationSettings.TreeNvLoadType = TreeNVDisplayTypeSelected;

        }



        /// <summary>
        /// Looks for DLLs in a Modules folder under the application base directory and keeps those
        /// with a type implementing IModule. Each is marked selected unless its file name without
        /// extension is blacklisted. Example: A.dll and B.dll with blacklist [B] give A selected
        /// and B unselected. A missing folder leaves ModulesDisplayed unset.
        /// </summary>
        private void GetModulesList()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Modules");

            if (!Directory.Exists(path)) return;

            string[] modulesToLoad = Directory.GetFiles(path, "*.dll");

            modulesToLoad = CheckImoduleImplementation(modulesToLoad);

            List<string> dllNames = modulesToLoad.Select(Path.GetFileNameWithoutExtension).ToList();

            List<string> blackListedModules = ConfigFactory.ConfigManager.Config.ModuleSettings.BlackListModules;

            // The group join works as a left outer join. An unlisted name gets d = null, so
            // IsSelected is true. A blacklisted name gets a non-empty d, so IsSelected is false.
            // Matching is exact, case-sensitive string equality.
            ModulesDisplayed = new ObservableCollection<ModuleDll>(from a in dllNames
                                                                   join b in blackListedModules
                                                                       on a equals b into c
                                                                   from d in c.DefaultIfEmpty()
                                                                   select new ModuleDll { DllName = a, IsSelected = string.IsNullOrEmpty(d) });
            // Brings the Select All and Deselect All checkboxes in line with the selection just
            // built.
            Module_Checked();
        }

        /// <summary>
        /// Loads each DLL with Assembly.LoadFile into the running application and compares every
        /// interface of every type against IModule by type identity. Nothing here catches errors,
        /// so a file that fails to load or whose types cannot all be read makes the exception reach
        /// the caller.
        /// </summary>
        private string[] CheckImoduleImplementation(string[] modulesToLoad)
        {
            List<string> modulesToLoadWithIModule = new List<string>();
            foreach (string modulePath in modulesToLoad)
            {

                Assembly moduleDll = Assembly.LoadFile(modulePath);

                Type[] types = moduleDll.GetTypes();
                foreach (Type type in types)
                {
                    Type[] interfaces = type.GetInterfaces();
                    foreach (Type typeInterface in interfaces)
                    {
                        if (typeInterface.Equals(typeof(IModule)))
                        {
                            modulesToLoadWithIModule.Add(modulePath);
                            break;
                        }
                    }
                }
            }
            return modulesToLoadWithIModule.ToArray();

        }

        /// <summary>
        /// Turns on the filters named in the semicolon-separated QmslLogFilter setting. Each
        /// FilterName is compared after turning double underscores into single ones, so a stored
        /// "A_B" matches "A__B". Filters not listed keep their current state. SingleOrDefault
        /// throws if two names reduce to the same string.
        /// </summary>
        private void UpdateUIWithSelectedFilters()
        {
            string[] selectedFilters = ConfigFactory.ConfigManager.Config.AppSettings.QmslLogFilter.Split(';');

            //Loop for all the filters in configuration file
            foreach (var filter in selectedFilters)
            {
                // find matching filter in QMSL Filter Options
                var selectedFilter = m_qmslLogFilterViewModel.QMSLLogFilter.SingleOrDefault(
                    s => s.FilterName.Replace("__", "_").Equals(filter));
                if (selectedFilter != null)
                {
                    //Turn on this filter in QMSL Filter Options
                    selectedFilter.IsFilterSelected = true;
                }


            }

        }

        #endregion



        #region Data Bindable Properties

        private bool _selectAllModules;
        public bool SelectAllModules
        {
            get => _selectAllModules;
            set
            {
                if (_selectAllModules == value) return;

                _selectAllModules = value;

                OnPropertyChanged("SelectAllModules");

                // Setting this to true selects every module and clears DeselectAllModules. Setting
                // it to false leaves the modules as they are. ModulesDisplayed must be non-null
                // whenever either flag becomes true.
                if (value)
                {
                    DeselectAllModules = false;
                    foreach (ModuleDll moduleDll in ModulesDisplayed)
                        moduleDll.IsSelected = true;
                }
            }
        }

        private bool _deselectAllModules;

        public bool DeselectAllModules
        {
            get => _deselectAllModules;
            set
            {
                if (_deselectAllModules == value) return;

                _deselectAllModules = value;

                OnPropertyChanged("DeselectAllModules");

                if (value)
                {
                    SelectAllModules = false;
                    foreach (ModuleDll moduleDll in ModulesDisplayed)
                        moduleDll.IsSelected = false;
                }
            }
        }

        private Dictionary<string, string> _languagesDisplayed;

        public Dictionary<string, string> LanguagesDisplayed
        {
            get => _languagesDisplayed;
            set
            {
                if (_languagesDisplayed == value) return;

                _languagesDisplayed = value;

                OnPropertyChanged("LanguagesDisplayed");
            }
        }

        private KeyValuePair<string, string> _languageSelected;

        public KeyValuePair<string, string> LanguageSelected
        {
            get => _languageSelected;
            set
            {
                if (_languageSelected.Equals(value)) return;

                _languageSelected = value;

                OnPropertyChanged("LanguageSelected");
            }
        }


        private ThemeName _themeSelected;
        public ThemeName ThemeSelected
        {
            get => _themeSelected;
            set
            {
                if (_themeSelected == value) return;

                _themeSelected = value;

                OnPropertyChanged("ThemeSelected");
            }
        }

        private NVDefinitionSettingsVM _secondaryNVFilesContent;
        public NVDefinitionSettingsVM SecondaryNVFilesContent
        {
            // Created on first read. Apply and Cancel call WindowClose on this same instance to
            // keep or drop its changes.
            get => _secondaryNVFilesContent ?? (_secondaryNVFilesContent = new NVDefinitionSettingsVM());
            set
            {
                if (_secondaryNVFilesContent.Equals(value)) return;

                _secondaryNVFilesContent = value;

                OnPropertyChanged("SecondaryNVFilesContent");
            }
        }

        private F3LogSetting _f3LogSettings;
        public F3LogSetting F3LogSetting
        {
            // Created on first read, like SecondaryNVFilesContent, and committed or discarded the
            // same way by Apply and Cancel.
            get => _f3LogSettings ?? (_f3LogSettings = new F3LogSetting());
            set
            {
                if (_f3LogSettings.Equals(value)) return;

                _f3LogSettings = value;

                OnPropertyChanged("F3LogSetting");
            }
        }

        /// <summary>
        /// Filter related
        /// </summary>
        public string CustomXMLPath { get => customXMLPath; set { if (customXMLPath == value) return; customXMLPath = value; OnPropertyChanged("CustomXMLPath"); } }
        private string customXMLPath;

        /// <summary>
        /// Filter_Click keeps these five flags in step. The open icon always shows the opposite
        /// state to the other four.
        /// </summary>
        public bool ImgOpenFilterVisibility { get => imgOpenFilterVisibility; set { if (imgOpenFilterVisibility == value) return; imgOpenFilterVisibility = value; OnPropertyChanged("ImgOpenFilterVisibility"); } }
        private bool imgOpenFilterVisibility;

        public bool ImgCloseFilterVisibility { get => imgCloseFilterVisibility; set { if (imgCloseFilterVisibility == value) return; imgCloseFilterVisibility = value; OnPropertyChanged("ImgCloseFilterVisibility"); } }
        private bool imgCloseFilterVisibility;

        public bool QMSLLogFilterControlVisibility { get => qmslLogFilterControlVisibility; set { if (qmslLogFilterControlVisibility == value) return; qmslLogFilterControlVisibility = value; OnPropertyChanged("QMSLLogFilterControlVisibility"); } }
        private bool qmslLogFilterControlVisibility;

        public bool SelectAllVisibility { get => selectAllVisibility; set { if (selectAllVisibility == value) return; selectAllVisibility = value; OnPropertyChanged("SelectAllVisibility"); } }
        private bool selectAllVisibility;

        public bool ClearAllVisibility { get => clearAllVisibility; set { if (clearAllVisibility == value) return; clearAllVisibility = value; OnPropertyChanged("ClearAllVisibility"); } }
        private bool clearAllVisibility;

        /// <summary>
        /// config setting related
        /// </summary>
        public bool IsStatusPollingEnabled { get => isStatusPollingEnabled; set { if (isStatusPollingEnabled == value) return; isStatusPollingEnabled = value; OnPropertyChanged("IsStatusPollingEnabled"); } }
        private bool isStatusPollingEnabled;

        public string QMSLLogFolder { get => qmslLogFolder; set { if (qmslLogFolder == value) return; qmslLogFolder = value; OnPropertyChanged("QMSLLogFolder"); } }
        private string qmslLogFolder;

        public bool IsQMSLLogEnabled { get => isQMSLLogEnabled; set { if (isQMSLLogEnabled == value) return; isQMSLLogEnabled = value; OnPropertyChanged("IsQMSLLogEnabled"); } }
        private bool isQMSLLogEnabled;

        public bool IsQMSLLogDeleteEnabled { get => isQMSLLogDeleteEnabled; set { if (isQMSLLogDeleteEnabled == value) return; isQMSLLogDeleteEnabled = value; OnPropertyChanged("IsQMSLLogDeleteEnabled"); } }
        private bool isQMSLLogDeleteEnabled;

        /// <summary>
        /// A short, copied to and from AppSettings.DaysToKeepQMSLLogs unchanged.
        /// </summary>
        public short DaysToKeepQMSLLogs { get => daysToKeepQMSLLogs; set { if (daysToKeepQMSLLogs == value) return; daysToKeepQMSLLogs = value; OnPropertyChanged("DaysToKeepQMSLLogs"); } }
        private short daysToKeepQMSLLogs;

        public string CustomXMLFolder { get => customXMLFolder; set { if (customXMLFolder == value) return; customXMLFolder = value; OnPropertyChanged("CustomXMLFolder"); } }
        private string customXMLFolder;


        #endregion

        /// <summary>
        /// Settings are read from the configuration only here, in ResetToDefaultClick and, for the
        /// app dictionary, in ConfigTab_Loaded. Changes made elsewhere show up only when one of
        /// these runs.
        /// </summary>
        public SettingsWindowVM()
        {
            InitializeClassMembers();
        }

        #region EventHandlers

        /// <summary>
        /// Cancelling the dialog leaves QMSLLogFolder unchanged. Any exception from building or
        /// showing the dialog replaces it with DefaultConfig.QMSL_LOG_FOLDER.
        /// </summary>
        private void BrowseLogFolder()
        {
            try
            {
                GenericFolderSelectDialog openFolderDialog = new GenericFolderSelectDialog
                { Title = "Please select QMSL Log folder: ", InitialDirectory = QMSLLogFolder };

                if (openFolderDialog.ShowDialog()) QMSLLogFolder = openFolderDialog.FileName;
            }
            catch (Exception)
            {
                QMSLLogFolder = DefaultConfig.QMSL_LOG_FOLDER;
            }

        }

        /// <summary>
        /// The dialog starts in the saved configuration folder, not in the edited CustomXMLFolder.
        /// A folder picked earlier but not yet applied is therefore not the starting point.
        /// </summary>
        private void BrowseCustomXMLFolder()
        {
            try
            {
                GenericFolderSelectDialog openFolderDialog = new GenericFolderSelectDialog
                { Title = "Please select Custom XML folder: ", InitialDirectory = ConfigFactory.ConfigManager.Config.AppSettings.CustomXMLFolder };

                if (openFolderDialog.ShowDialog()) CustomXMLFolder = openFolderDialog.FileName;
            }
            catch (Exception)
            {
                CustomXMLFolder = DefaultConfig.CUSTOM_XML_FOLDER;
            }

        }

        /// <summary>
        /// Toggles the filter section, using ImgOpenFilterVisibility as the current state. When it
        /// is true the section opens; otherwise it collapses.
        /// </summary>
        internal void Filter_Click()
        {
            if (ImgOpenFilterVisibility)
            {
                // Make Filter Section Visible
                ImgOpenFilterVisibility = false;
                ImgCloseFilterVisibility = true;

                QMSLLogFilterControlVisibility = true;

                // Show SelectAll / ClearAll Button
                SelectAllVisibility = true;
                ClearAllVisibility = true;
            }
            else
            {
                // Collapse Filter Section
                ImgOpenFilterVisibility = true;
                ImgCloseFilterVisibility = false;

                QMSLLogFilterControlVisibility = false;
                // Hide SelectAll / ClearAll Button
                SelectAllVisibility = false;
                ClearAllVisibility = false;
            }
        }

        /// <summary>
        /// Only the in-memory options change here. Apply saves them through SaveQMSLFilters.
        /// </summary>
        private void Select_All_Click()
        {
            foreach (var filterOption in m_qmslLogFilterViewModel.QMSLLogFilter)
            {
                filterOption.IsFilterSelected = true;
            }
        }

        private void Clear_All_Click()
        {
            foreach (var filterOption in m_qmslLogFilterViewModel.QMSLLogFilter)
            {
                filterOption.IsFilterSelected = false;
            }
        }

        /// <summary>
        /// Stores the selected key first, then looks up its culture name. An unknown or null key,
        /// or an invalid culture name, throws and falls back to the English culture. The stored
        /// Language still keeps the key assigned first.
        /// </summary>
        private void LanguageSelectionChanged()
        {
            try
            {
                ConfigFactory.ConfigManager.Config.UserConfigurationSettings.Language = LanguageSelected.Key;

                LocalizationHelper.ChangeCulture(new CultureInfo(ApplicationConstants.Languages[ConfigFactory.ConfigManager.Config.UserConfigurationSettings.Language]));
            }
            catch (Exception)
            {
                LocalizationHelper.ChangeCulture(new CultureInfo(ApplicationConstants.Languages["English"]));
            }
        }


        /// <summary>
        /// ResetQMSLSettings acts on the live configuration object. The bound properties and filter
        /// marks are then reloaded from it so the result shows at once. Nothing is written to disk
        /// until Apply.
        /// </summary>
        private void ResetToDefaultClick()
        {
            ConfigFactory.ConfigManager.Config.AppSettings.ResetQMSLSettings();
            SetConfigSettings();
            UpdateUIWithSelectedFilters();
        }

        /// <summary>
        /// The enum name is used both to apply the theme to the running UI and as the stored string
        /// that InitializeClassMembers parses back.
        /// </summary>
        private void ThemeSelectionChanged()
        {
            AppUtilities.ApplyTheme(ThemeSelected.ToString());
            ConfigFactory.ConfigManager.Config.UserConfigurationSettings.Theme = ThemeSelected.ToString();
        }

        /// <summary>
        /// Example with an empty list: All is true, so SelectAllModules becomes true. Any is false,
        /// so DeselectAllModules becomes true, and its setter resets SelectAllModules to false.
        /// Only Deselect All ends up checked.
        /// </summary>
        private void Module_Checked()
        {
            SelectAllModules = ModulesDisplayed.All(a => a.IsSelected);
            DeselectAllModules = !ModulesDisplayed.Any(a => a.IsSelected);
        }

        private void Ok_Click(Window window)
        {
            Apply_Click();
            window?.Close();
        }

        /// <summary>
        /// On internal builds, returns before saving anything if no module is checked. An empty but
        /// non-null list counts as that case too. Otherwise the unchecked names replace the
        /// blacklist. The remaining steps apply language and theme live, copy the properties,
        /// commit the NV and F3 view models, and copy in table edits and filters. UpdateConfigFile
        /// runs last so it writes everything gathered before it.
        /// </summary>
        private void Apply_Click()
        {
            if (ModuleController.IsInternalBuild && ModulesDisplayed != null)
            {
                if (ModulesDisplayed.All(a => !a.IsSelected))
                {
                    MessageBox.Show("Please select atleast one module preference before saving");
                    return;
                }

                List<string> unCheckedModules
                    = ModulesDisplayed.Where(a => !a.IsSelected).Select(a => a.DllName).ToList();
                ConfigFactory.ConfigManager.Config.ModuleSettings.BlackListModules = unCheckedModules;
            }

            LanguageSelectionChanged();

            ThemeSelectionChanged();

            SaveConfigSettings();

            //Trigger in NV dialog
            SecondaryNVFilesContent.WindowClose(true);
            // Passing true to both view models is the commit counterpart of the false that
            // Cancel_Click passes.
            F3LogSetting.WindowClose(true);

            AppDictioanryConfigUpdate();

            m_qmslLogFilterViewModel.SaveQMSLFilters();
            ConfigFactory.ConfigManager.UpdateConfigFile();

            LoggerFactory.Logger.LogMessage("Settings are updated successfully", LogCategory.Info);
        }

        /// <summary>
        /// Keys not already in the app dictionary are skipped, so table edits can change existing
        /// values but never add entries.
        /// </summary>
        private void AppDictioanryConfigUpdate()
        {
            foreach (var setting in _appDict)
            {
                if (ConfigFactory.ConfigManager.Config.AppDictionary.Data.ContainsKey(setting.Key))
                {
                    ConfigFactory.ConfigManager.Config.AppDictionary.Data[setting.Key] = setting.Value;
                }

            }
        }

        /// <summary>
        /// Passes false so the NV and log dialogs drop their pending changes; config table edits
        /// held in this view model are dropped as well.
        /// </summary>
        private void Cancel_Click(Window window)
        {
            // Reset to secondary original content 
            SecondaryNVFilesContent.WindowClose(false);
            F3LogSetting.WindowClose(false);
            _appDict.Clear();

            window?.Close();
        }

        /// <summary>
        /// Rebuilds the rows from the app dictionary on every call. After a reload the grid shows
        /// the saved values, while unapplied edits stay in _appDict and are still applied by Apply.
        /// </summary>
        private void ConfigTab_Loaded()
        {
            if (ConfigDataTable == null)
            {
                ConfigDataTable = new DataTable();
                // Key is read-only so only values can be edited. Table_RowChanged reads the
                // columns by index, 0 for Key and 1 for Value.
                ConfigDataTable.Columns.Add(new DataColumn("Key") { ReadOnly = true });
                ConfigDataTable.Columns.Add(new DataColumn("Value"));
                ConfigDataTable.RowChanged += Table_RowChanged;
            }

            // Rows.Add raises RowChanged. Without this flag every loaded entry would be recorded
            // in _appDict as a pending edit.
            _isPopulating = true;
            ConfigDataTable.Clear();
            foreach (var appdict in ConfigFactory.ConfigManager.Config.AppDictionary.Data)
            {
                DataRow row = ConfigDataTable.NewRow();
                row[0] = appdict.Key;
                row[1] = appdict.Value;
                ConfigDataTable.Rows.Add(row);
            }
            _isPopulating = false;
        }

        /// <summary>
        /// Records the row's current Value under its Key, overwriting any earlier pending edit for
        /// that key. A DBNull cell turns into an empty string through ToString, not null, so an
        /// empty key is stored and AppDictioanryConfigUpdate skips it unless the dictionary has
        /// that key.
        /// </summary>
        private void Table_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (_isPopulating)
            {
                return;
            }

            var key = e.Row[0]?.ToString();
            if (key == null) return;

            if (_appDict.ContainsKey(key))
            {
                _appDict[key] = e.Row[1]?.ToString();
            }
            else
            {
                _appDict.Add(key, e.Row[1]?.ToString());
            }
        }



        #endregion

    }
}
