/*
 * Discovers module assemblies in the Modules folder, creates one IModule per assembly, and builds
 * the category and per-target lookups that callers read. The constructor runs its steps in a fixed
 * order: compose modules, register their localization resources, create empty target lists, then
 * queue each module's control loading on the WPF dispatcher at Background priority. Each queued
 * load removes its ID from a pending list. When that list empties, the target lists are filled
 * from the category map and ModuleCreationCompleted is raised once. Custom XML controls load
 * synchronously into a category of their own that is placed after the module categories.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Interfaces.CustomXML;
using RALNOZA.QRCT.ModuleLib.Interfaces.Localization;
using RALNOZA.QRCT.ModuleLib.Logs;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.ModuleLib.Utilities;
using System.Windows.Controls;
using RALNOZA.WPF.Controls.CustomControls;

namespace RALNOZA.QRCT.ModuleLib.Module
{
    public class ModuleController
    {
        #region FileNames

        /// <summary>
        /// Full path of the custom XML assembly beside the application; LoadCustomXML does nothing
        /// unless this file exists.
        /// </summary>
        private readonly string m_customXMLPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CustomXML.dll");

        #endregion

        #region Pending Modules

        /// <summary>
        /// Lowercased IDs of modules whose queued load has not finished. NotifyIfAllModuleCreated
        /// removes one entry per finished load and acts when the list becomes empty.
        /// </summary>
        private List<string> m_pendingModuleForCreation;
        
        #endregion

        #region DataMembers

        /// <summary>
        /// Holds at most one module per assembly in the Modules folder, in the order the files were
        /// enumerated.
        /// </summary>
        private readonly List<IModule> m_moduleList = new List<IModule>();

        /// <summary>
        /// Keyed by lowercased module ID or by the lowercased custom XML category name, so lookups
        /// work regardless of case as long as the key is lowercased too.
        /// </summary>
        private ConcurrentDictionary<string, Category> m_categoryMap;

        /// <summary>
        /// Keys are created by InitializeTargetCategoryMapping. The Category lists stay empty until
        /// every module has loaded, or until UpdatetargetMapWithCustomXML runs when there are no
        /// modules.
        /// </summary>
        private Dictionary<ApplicationConstants.QRCTTargetType, List<Category>> m_targetCategoryMap;

        #endregion

        #region Events
        /// <summary>
        /// Raised at most once per controller, from a dispatcher callback, and only if a handler is
        /// attached when completion is reached.
        /// </summary>
        public event EventHandler<ModulesCreatedEventArgs> ModuleCreationCompleted;

        #endregion

        /// <summary>
        /// Bit set shared by all instances: bit 1 (SUB6) and bit 2 (MMW) are ORed in by
        /// ComposeModules and never cleared. Example: both SUB6 DLLs load and the MMW DLLs are
        /// absent, giving value 1, so IsSUB6 is true and IsMMW is false.
        /// </summary>
        private static uint _5gInstallationType;
        private const int SUB6 = 1;
        private const int MMW = 2;

        public static bool IsSUB6
        {
            get { return (_5gInstallationType & SUB6) == SUB6; }
        }
        public static bool IsMMW
        {
            get { return (_5gInstallationType & MMW) == MMW; }
        }

        public static bool IsInternalBuild
        {
            // True only when the AppUtilities network check passes and VersionControlClient.dll
            // sits beside the application; both are evaluated again on every read.
            get { return AppUtilities.ValidateMachineOnOBVIRONetwork() && File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VersionControlClient.dll")); }
        }

        public ModuleController()
        {
            // Order matters. Localization and target mapping iterate m_moduleList, so modules must
            // be composed first, and PopulateCategoryMap relies on the target keys already
            // existing.
            ComposeModules();
            AddLocalizationResourceDictionary();
            InitializeTargetCategoryMapping();
            PopulateCategoryMap();
        }

        public List<ApplicationConstants.QRCTTargetType> GetPossibleTarges()
        {
            // Returns a copy of the keys, so callers may change it without affecting the
            // controller.
            return new List<ApplicationConstants.QRCTTargetType>(m_targetCategoryMap.Keys);
        }

        public List<Category> GetCategoriesForTarget(ApplicationConstants.QRCTTargetType currTarget)
        {
            var categoryList = new List<Category>();
            if (m_targetCategoryMap.ContainsKey(currTarget))
            {
                // The stored list itself is returned, not a copy; an unknown target yields a fresh
                // empty list.
                categoryList = m_targetCategoryMap[currTarget];
            }
            return categoryList;
        }

        /// <summary>
        /// Returns category for specified name
        /// </summary>
        public Category GetCategory(string categoryName)
        {
            Category category = null;
            // Lowercases the name to match how keys are stored; returns null when no category has
            // that name.
            if (m_categoryMap.ContainsKey(categoryName.ToLower()))
            {
                category = m_categoryMap[categoryName.ToLower()];
            }
            return category;
        }

        public void LoadCustomXML()
        {
            try
            {
                // Both the configured folder and CustomXML.dll must exist; otherwise the call does
                // nothing.
                if (Directory.Exists(ConfigFactory.ConfigManager.Config.AppSettings.CustomXMLFolder) && File.Exists(m_customXMLPath))
                {
                    Category category = GetCustomXMLCategory();
                    // An existing custom XML entry is replaced by the newly built category rather
                    // than merged with it.
                    if (!m_categoryMap.ContainsKey(ApplicationConstants.CUSTOM_XML_CATEGORY_NAME.ToLower()))
                    {
                        m_categoryMap.TryAdd(ApplicationConstants.CUSTOM_XML_CATEGORY_NAME.ToLower(), category);
                    }
                    else
                    {
                        m_categoryMap[ApplicationConstants.CUSTOM_XML_CATEGORY_NAME.ToLower()] = category;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while loading or reading custom XML is logged, and the application
                // continues without it.
                string message = "Error while loading Custom XML \r\n" + ex.Message + "\r\nQRCT4 will skip loading Custom XML";
                LoggerFactory.Logger.LogMessage(message, LogCategory.Error);
            }
        }

        private Category GetCustomXMLCategory()
        {
            // The custom XML category lists only the MSM_MDM target, so it appears in the
            // per-target lists for that target alone.
            Category category = new Category(ApplicationConstants.CUSTOM_XML_CATEGORY_NAME, new List<ApplicationConstants.QRCTTargetType> { ApplicationConstants.QRCTTargetType.MSM_MDM });
            Assembly assembly = Assembly.LoadFile(m_customXMLPath);
            // Only the first type implementing ICustomXML is used, and scanning stops after it. If
            // no type implements it, an empty category is returned.
            foreach (Type type in assembly.GetTypes())
            {
                bool iscomplete = false;
                foreach (Type type1 in type.GetInterfaces())
                {
                    if (type1.Equals(typeof(ICustomXML)))
                    {
                        ICustomXML module = (ICustomXML)Activator.CreateInstance(type);
                        ICustomXML customXML = module as ICustomXML;
                        List<string> customXMLFolderPaths = new List<string>();
                        // The custom XML provider receives a single folder, taken from
                        // configuration.
                        customXMLFolderPaths.Add(ConfigFactory.ConfigManager.Config.AppSettings.CustomXMLFolder);
                        IEnumerable<IQRCTControlEx<UserControl>> customXMLList = customXML.GetCustomXMLList(customXMLFolderPaths);
                        foreach (IQRCTControlEx<UserControl> item in customXMLList)
                        {
                            category.AddControl(item);
                        }                       
                        iscomplete = true;
                        break;
                    }
                }
                if (iscomplete)
                {
                    break;
                }
            }
            return category;
        }

        private void ComposeModules()
        {
            string folderLocation = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Modules");         
            // With no Modules folder, no modules are loaded and the 5G flags stay unset.
            if (!Directory.Exists(folderLocation))
                return;
            string _5gNR2N_mmW_debug = Path.Combine(folderLocation, "ModuleNR5GMMWDebug.dll");
            string _5gNR2N_mmW_verify = Path.Combine(folderLocation, "ModuleNR5GMMWVerify.dll");
            string _5gNR2N_sub6_debug = Path.Combine(folderLocation, "ModuleNR5GSUB6Debug.dll");
            string _5gNR2N_sub6_verify = Path.Combine(folderLocation, "ModuleNR5GSUB6Verify.dll");
            bool isMMWdebug = false;
            bool isMMWverify = false;
            bool isSUB6debug = false;
            bool isSUB6verify = false;
            string[] files = Directory.GetFiles(folderLocation, "*.dll");
            if (IsInternalBuild)
            {
                // On internal builds, DLLs whose file name without extension appears in the
                // configured blacklist are skipped. For example, ModuleX.dll is skipped when the
                // list contains "ModuleX".
                List<string> configuredModuleDlls = ConfigFactory.ConfigManager.Config.ModuleSettings.BlackListModules;
                if (configuredModuleDlls.Any())
                {
                    files = files.Where(c => !configuredModuleDlls.Contains(Path.GetFileNameWithoutExtension(c))).ToArray();
                }
            }

            foreach (string file in files)
            {
                // Only instantiation errors are caught below. Each assembly contributes at most
                // its first type that implements IModule.
                Assembly assembly = Assembly.LoadFile(file);
                foreach (Type type in assembly.GetTypes())
                {
                    bool iscomplete = false;
                    foreach (Type type1 in type.GetInterfaces())
                    {
                        if (type1.Equals(typeof(IModule)))
                        {
                            try
                            {
                                IModule module = (IModule)Activator.CreateInstance(type);
                                m_moduleList.Add(module);
                                iscomplete = true;
                            }
                            catch (Exception ex)
                            {
                                string message = "Error while loading " + file + "\r\n" + ex.Message + "\r\nQRCT4 will skip this and load other modules";
                                LoggerFactory.Logger.LogMessage(message, LogCategory.Error);
                            }    
                            // The break leaves the interface loop whether or not creation
                            // succeeded. On failure iscomplete stays false, and the next type in
                            // the assembly is tried.
                            break;
                        }
                    }
                    if (iscomplete)
                    {
                        // Full-path string comparison marks which of the four 5G DLLs produced a
                        // module; the else-if chain records at most one flag per file.
                        if (!isSUB6debug && file.Equals(_5gNR2N_sub6_debug))
                        {
                            isSUB6debug = true;
                        }
                        else if (!isSUB6verify && file.Equals(_5gNR2N_sub6_verify))
                        {
                            isSUB6verify = true;
                        }
                        else if (!isMMWdebug && file.Equals(_5gNR2N_mmW_debug))
                        {
                            isMMWdebug = true;
                        }
                        else if (!isMMWverify && file.Equals(_5gNR2N_mmW_verify))
                        {
                            isMMWverify = true;
                        }
                        break;
                    }
                }
            }
            // A 5G variant counts as installed only when both its debug and its verify module
            // loaded.
            if (isSUB6debug & isSUB6verify)
            {
                _5gInstallationType |= SUB6;
            }
            if (isMMWdebug & isMMWverify)
            {
                _5gInstallationType |= MMW;
            }
        }

        private void AddLocalizationResourceDictionary()
        {
            foreach (IModule module in m_moduleList)
            {
                // Only modules implementing ILocalization contribute resources, registered under
                // their runtime type name.
                if (module is ILocalization)
                {
                    string ModuleName = module.GetType().Name;
                    // A type name already in LocalizationHelper.resourceList is skipped, so two
                    // modules with the same class name share the first one's resources.
                    if (!LocalizationHelper.resourceList.ContainsKey(ModuleName))
                    {
                        LocalizationHelper.resourceList.Add(ModuleName, ((ILocalization)module).GetResource());
                        Collection<ResourceDictionary> mergedDictionaries = Application.Current.Resources.MergedDictionaries;
                        // The merged dictionary maps the type name to an ObjectDataProvider that
                        // calls LocalizationHelper.GetResourceInstance with that name. This makes
                        // the module's resources reachable from XAML under that resource key.
                        mergedDictionaries.Add(new ResourceDictionary
                        {
                           { ModuleName, new ObjectDataProvider { MethodName = "GetResourceInstance", ObjectType = typeof(LocalizationHelper), MethodParameters = { ModuleName } } }
                        });
                    }
                }
            }
        }

        private void InitializeTargetCategoryMapping()
        {
            m_targetCategoryMap = new Dictionary<ApplicationConstants.QRCTTargetType, List<Category>>();
            foreach (IModule module in m_moduleList)
            {
                foreach (ApplicationConstants.QRCTTargetType t in module.SupportedTargets)
                {
                    // A target becomes a key only if some module supports it and
                    // TargetFactory.Target.AllTargets contains it; the same target from several
                    // modules produces one key.
                    if (TargetFactory.Target.AllTargets.Contains(t) && !m_targetCategoryMap.ContainsKey(t))
                    {
                        m_targetCategoryMap.Add(t, new List<Category>());
                    }
                }
            }
        }

        /// <summary>
        /// Populates category map, loading modules which can be loaded 
        /// </summary>
        private void PopulateCategoryMap()
        {
            m_categoryMap = new ConcurrentDictionary<string, Category>();
            // The pending list must be filled before any load is queued, because each finished
            // load removes its own ID from it.
            m_pendingModuleForCreation = m_moduleList.Select(c => c.ModuleID.ToLower()).ToList();

            foreach (IModule currModule in m_moduleList)
            {
                // Local copy captured by the queued lambda.
                IModule module = currModule;
                // Loads are queued on the application dispatcher at Background priority instead of
                // running here. A failure in one module is logged inside LoadModule and does not
                // stop the others.
                Application.Current.Dispatcher.BeginInvoke((Action)(() =>
                {                     
                    LoadModule(module); 
                }), System.Windows.Threading.DispatcherPriority.Background);
            }

            // Custom XML loads synchronously, so its category is already in m_categoryMap when the
            // queued module loads finish and PopulateTargetCategoryMapping runs.
            LoadCustomXML();
            bool isCustomXMLAdded = false;
            // The custom XML category is placed into the target lists here only when there are no
            // modules; otherwise NotifyIfAllModuleCreated does it.
            if (!m_pendingModuleForCreation.Any())
            {
                isCustomXMLAdded = UpdatetargetMapWithCustomXML();
            }
            // Queued after the module loads at the same priority, so it runs after them. If
            // modules exist and the event was already raised, isModuleCreatedNotified suppresses a
            // second raise. With no modules, this is the only place the event is raised, and it
            // passes whether custom XML was added.
            Application.Current.Dispatcher.BeginInvoke((Action)(() =>
            {
                if (!m_pendingModuleForCreation.Any() && ModuleCreationCompleted != null && !isModuleCreatedNotified)
                {
                    if(!isCustomXMLAdded)
                        LoggerFactory.Logger.LogMessage("Loading Complete: No Modules loaded.", LogCategory.Warning);

                    ModuleCreationCompleted(this, new ModulesCreatedEventArgs(isCustomXMLAdded));
                    isModuleCreatedNotified = true;
                }
            }), System.Windows.Threading.DispatcherPriority.Background);
        }

        private bool UpdatetargetMapWithCustomXML()
        {
            var allTargets = TargetFactory.Target.AllTargets;
            var isCustomXMLAdded = false;
            foreach (var supportedTarget in allTargets)
            {
                // Only categories whose Name equals the custom XML constant exactly are
                // considered. A missing target key is created first, then the category is
                // appended.
                foreach (Category category in m_categoryMap.Values.Where(c => c.Name.Equals(ApplicationConstants.CUSTOM_XML_CATEGORY_NAME)))
                {
                    if (category.SupportedTargets.Contains(supportedTarget))
                    {
                        if (category.Name.Equals(ApplicationConstants.CUSTOM_XML_CATEGORY_NAME))
                        {
                            if (!m_targetCategoryMap.ContainsKey(supportedTarget))
                                m_targetCategoryMap.Add(supportedTarget, new List<Category>());

                            m_targetCategoryMap[supportedTarget].Add(category);
                            isCustomXMLAdded = true;
                        }
                    }
                }
            }
            // True when the custom XML category was added to at least one target list.
            return isCustomXMLAdded;
        }

        private void LoadModule(IModule currModule)
        {
            try
            {
                try
                {
                    // The existence check and the insert run under a lock on this controller.
                    // Modules sharing a lowercased ID share one Category, which keeps the first
                    // module's display name and targets.
                    lock (this)
                    {
                        //return category against current module name else add current module name and add it as a category
                        if (!m_categoryMap.ContainsKey(currModule.ModuleID.ToLower()))
                        {
                            m_categoryMap.TryAdd(currModule.ModuleID.ToLower(), new Category(currModule.ModuleID, currModule.SupportedTargets));
                        }
                    }

                    // A throw from GetQRCTControls or AddControl is logged; controls added before
                    // the throw stay in the category.
                    IEnumerable<IQRCTControlEx<UserControl>> qrctControls = currModule.GetQRCTControls();

                    foreach (IQRCTControlEx<UserControl> item in qrctControls)
                    {
                        m_categoryMap[currModule.ModuleID.ToLower()].AddControl(item);
                    }

                }
                catch (Exception ex)
                {
                    string message = "Error while creating QRCT Controls in module '" + currModule.ModuleID + "' \r\n" + ex.Message +
                        "\r\nQRCT4 will skip this and load other modules.";
                    LoggerFactory.Logger.LogMessage(message, LogCategory.Error);
                }
            }
            finally
            {
                // Runs whether or not loading failed, so the pending list always shrinks and
                // completion can still be signalled.
                NotifyIfAllModuleCreated(currModule.ModuleID.ToLower());
            }
        }

        /// <summary>
        /// Set once the completion event has been raised; it blocks a second raise from either
        /// path.
        /// </summary>
        private bool isModuleCreatedNotified;
        private void NotifyIfAllModuleCreated(string mouduleId)
        {
            // Remove drops one matching entry, so modules with a duplicate ID each remove one copy
            // and the count still reaches zero.
            m_pendingModuleForCreation.Remove(mouduleId);
            if (!m_pendingModuleForCreation.Any() && !isModuleCreatedNotified)
            {
                AppUtilities.ApplyTheme(ThemeName.Dark.ToString()); /* Don't remove this loading trick, Its required for applying Dark style else default theme is visible for fraction of second*/
                // Target lists are filled only now, after every module's category exists.
                PopulateTargetCategoryMapping();
                if (ModuleCreationCompleted != null)
                {
                    // Always reports true here, even if every module failed to create its
                    // controls.
                    ModuleCreationCompleted(this, new ModulesCreatedEventArgs(true));
                    isModuleCreatedNotified = true;
                    // The user's configured theme replaces the temporary Dark theme after the
                    // handlers have run.
                    AppUtilities.ApplyTheme(ConfigFactory.ConfigManager.Config.UserConfigurationSettings.Theme);
                }
            }
        }

        private void PopulateTargetCategoryMapping()
        {
            // For each target key, categories supporting that target are appended in Name order,
            // and the custom XML category is held back and added last. Example: categories "LTE",
            // custom XML and "GSM" that all support a target give the order GSM, LTE, custom XML.
            foreach (ApplicationConstants.QRCTTargetType target in m_targetCategoryMap.Keys)
            {
                Category customXMLCategory = null;

                foreach (Category category in m_categoryMap.Values.OrderBy(c => c.Name))
                {
                    if (category.SupportedTargets.Contains(target))
                    {
                        if (category.Name.Equals(ApplicationConstants.CUSTOM_XML_CATEGORY_NAME))
                        {
                            customXMLCategory = category;
                        }
                        else
                        {
                            m_targetCategoryMap[target].Add(category);
                        }
                    }
                }
                if (customXMLCategory != null)
                {
                    m_targetCategoryMap[target].Add(customXMLCategory);
                }
            }
        }

        public string FindControlCategory(IQRCTControl control)
        {
            // Returns the Name of the first category, in dictionary enumeration order, whose
            // FindControls matches the control, or null when none does.
            return m_categoryMap.Values.FirstOrDefault(c => c.FindControls(control))?.Name;
        }

        public IQRCTControl GetQRCTControl(string category, string technology, string displayName)
        {
            IQRCTControl control;
            try
            {
                // Each step matches case-insensitively. If the category or technology is missing,
                // FirstOrDefault yields null and the resulting exception is caught, so any miss
                // returns null.
                control = m_categoryMap.Values
                                    .FirstOrDefault(c => c.Name.Equals(category, StringComparison.CurrentCultureIgnoreCase))
                                    .TechnologyList.FirstOrDefault(c => c.Name.Equals(technology, StringComparison.CurrentCultureIgnoreCase))
                                    .ControlList.Find(ctrl => ctrl.DisplayName.Equals(displayName, StringComparison.CurrentCultureIgnoreCase));
            }
            catch
            {
                control = null;
            }
            return control;
        }
    }
}
