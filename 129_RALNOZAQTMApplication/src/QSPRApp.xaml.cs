/*
 * Starts the application by building and wiring the main window, loading the configured plugins
 * into the shared window collections, closing the splash screen and then showing the main window.
 * QtmArguments and WConfig have to be set before the Startup event runs, because SetupMainWindow
 * hands them to the window and later steps read plugin details, startup options and the hide flag
 * through it. Plugin loading goes from LoadPlugins through LoadPluginsHelper to
 * InstantiateUIElements, which creates each plugin type and passes the instance to an Update
 * method for its category. Each category's hashtable records the types already handled, so a type
 * is not created twice for the same category.
 */
namespace RALNOZA.QTMApplication
{
    using System;
    using System.Windows;
    using RALNOZA.QTMInterface;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Automation.Peers;
    using System.Windows.Interop;
    using QsprMiscShared.Utilities;
    using System.Diagnostics;
    using RALNOZA.QTMApplication.Plugin.Common;
    using QsprShared.Config;
    using System.Linq;

    public partial class QSPRApp : Application
    {
        /// <summary>
        /// Handed to the main window as QArguments; its HideWindow flag decides whether the window
        /// is minimized and made visible at startup.
        /// </summary>
        internal QTMArguments QtmArguments;
        /// <summary>
        /// Handed to the main window; PluginDetails selects which plugins are loaded, and
        /// MinimizeAtStartup is read in LoadMainWindow.
        /// </summary>
        internal WorkspaceConfig WConfig;

        #region Private Variables
        private Hashtable instantiatedMenuPluginTypes = new Hashtable();
        private Hashtable instantiatedToolBarPluginTypes = new Hashtable();
        private Hashtable instantiatedTestResultPluginTypes = new Hashtable();
        private Hashtable instantiatedDebugWindowPlugInTypes = new Hashtable();
        private Hashtable instantiatedDocumentPluginTypes = new Hashtable();
        /// <summary>
        /// Like the other instantiated tables, keyed by plugin Type with a null value; the key
        /// alone marks that type as handled for this category.
        /// </summary>
        private Hashtable instantiatedTTDPluginTypes = new Hashtable();
        private Hashtable instantiatedParamPluginTypes = new Hashtable();
        private Hashtable createdTTDPlugIns = new Hashtable();
        private Hashtable instantiatedUserWindowPluginTypes = new Hashtable();
        private Hashtable instantiatedTestCasesPluginTypes = new Hashtable();
        /// <summary>
        /// Get the collection of all the Info windows(debug and regular)
        /// </summary>
        public WPFDebugWindowColl DebugWindowCollection = new WPFDebugWindowColl();
        /// <summary>
        /// Shared with the main window in SetupMainWindow; user window plugins are added here
        /// during loading.
        /// </summary>
        private UserWindowColl UserWindowCollection = new UserWindowColl();
        private TestResultsColl TestResultsCollection = new TestResultsColl();
        internal WPFTestTreeWindowColl WPFTestTreeWindowCollection = new WPFTestTreeWindowColl();
        #endregion

        #region Load Plugin Related functions
        private void QsprApplication_Startup(object sender, StartupEventArgs e)
        {
            // Enables visual styles for any Windows Forms controls this WPF application shows.
            System.Windows.Forms.Application.EnableVisualStyles();

            // The window must be built and wired first, because LoadPlugins reads the scheduler ID
            // and plugin details from it and the collections the plugins are added to already
            // point back at it.
            QSPRMainWindow mainWindow = SetupMainWindow();

            // QSPR App is the owner of all plugins 
            LoadPlugins(mainWindow._scheduler.Env.SchedulerID, mainWindow.WConfig.PluginDetails);            
            // The splash screen closes only after every plugin category has been processed, just
            // before the window is loaded and shown.
            SplashScreen.CloseForm();

            LoadMainWindow(mainWindow);
        }

        /// <summary>
        /// Returns a window that is wired but not yet loaded or shown.
        /// </summary>
        private QSPRMainWindow SetupMainWindow()
        {
            QSPRMainWindow mainWindow = new QSPRMainWindow();

            //Setup collections
            mainWindow.TestResultsCollection = this.TestResultsCollection;
            // The window and the application share these collection objects, so plugins added
            // later are seen by both.
            mainWindow.UserWindowCollection = this.UserWindowCollection;
            mainWindow.DebugWindowCollection = this.DebugWindowCollection;
            mainWindow.WPFTestTreeWindowCollection = this.WPFTestTreeWindowCollection;            
            mainWindow.WConfig = WConfig;
            mainWindow.QArguments = QtmArguments;

            // Back-references so each collection can reach the main window.
            this.TestResultsCollection.QSPRWindow = mainWindow;
            this.DebugWindowCollection.QSPRWindow = mainWindow;
            this.UserWindowCollection.QSPRWindow = mainWindow;
            this.WPFTestTreeWindowCollection.QSPRWindow = mainWindow;

            // Delegates let the tree view update the window title and the recent-file list without
            // holding the window type itself.
            this.WPFTestTreeWindowCollection.ttdWpfTreeView.UpdateWindowName = mainWindow.UpdateWindowName;
            this.WPFTestTreeWindowCollection.ttdWpfTreeView.AddRecentFile = mainWindow.AddRecentFile;

            return mainWindow;
        }

        private void LoadMainWindow(QSPRMainWindow mainWindow)
        {
            //load main window
            mainWindow.Load();
            // Either the configuration setting or the hide argument starts the window minimized.
            if (mainWindow.WConfig.MinimizeAtStartup || mainWindow.QArguments.HideWindow)
            {                
                mainWindow.WindowState = WindowState.Minimized;
            }

            //QTM doesn't gets displayed if set to visiblility at first for some reason.
            mainWindow.Visibility = Visibility.Hidden;
            // The window starts hidden and out of the taskbar; only when HideWindow is false are
            // both turned back on before Show.
            mainWindow.ShowInTaskbar = false;
            
            if (!mainWindow.QArguments.HideWindow)
            {               
                mainWindow.Visibility = Visibility.Visible;
                mainWindow.ShowInTaskbar = true;
            }

            //load main window
            mainWindow.Show();
        }

        /// <summary>
        /// Loads the plugins
        /// </summary>
        /// <param name="schedulerID"></param>
        /// <param name="PluginDetails"></param>
        public void LoadPlugins(string schedulerID, ArrayList PluginDetails)
        {
            // Any exception from loading is logged and swallowed, so startup continues with
            // whatever plugins were already added.
            try
            {
                LoadPluginsHelper(schedulerID, PluginDetails);
            }
            catch (Exception e)
            {
                QsprShared.Trace.TraceMessage.WriteAlways(this.ToString(), "LoadPlugins " + e.ToString(), QsprShared.Trace.TraceMessageType.Error);
            }
        }

        /// <summary>
        /// Helper method to load plugins
        /// </summary>
        /// <param name="schedulerID"></param>
        /// <param name="PluginDetails"></param>
        public void LoadPluginsHelper(string schedulerID, ArrayList PluginDetails)
        {
            DateTime start = System.DateTime.Now;
            // Gets the plugin types matching the three base types and the configured details; each
            // call below then picks its category with IsAssignableFrom.
            Type[] allPluginTypes = PluginHandler.GetMatchingPluginTypes(
                 new List<Type> { typeof(BasePlugin),
                                  typeof(UserWindows),
                                  typeof(TestResultPlugin)
                 },
                 PluginDetails);

            // Each category has its own table, so a type assignable to two categories (for example
            // TTDPlugIn and UserWindows) would be created once for each.
            this.InstantiateUIElements(
                allPluginTypes.Where(t => typeof(TTDPlugIn).IsAssignableFrom(t)).ToArray(),
                this.instantiatedTTDPluginTypes,
                typeof(TTDPlugIn),
                true,
                schedulerID);

            this.InstantiateUIElements(
                allPluginTypes.Where(t => typeof(ParamViewPlugIn).IsAssignableFrom(t)).ToArray(),
                this.instantiatedParamPluginTypes,
                typeof(ParamViewPlugIn),
                true,
                schedulerID);

            this.InstantiateUIElements(
                allPluginTypes.Where(t => typeof(TestResultPlugin).IsAssignableFrom(t)).ToArray(),
                this.instantiatedTestResultPluginTypes,
                typeof(TestResultPlugin),
                true,
                schedulerID);

            this.InstantiateUIElements(
                allPluginTypes.Where(t => typeof(DebugWindowPlugIn).IsAssignableFrom(t)).ToArray(),
                this.instantiatedDebugWindowPlugInTypes,
                typeof(DebugWindowPlugIn),
                true,
                schedulerID);

            this.InstantiateUIElements(
                allPluginTypes.Where(t => typeof(UserWindows).IsAssignableFrom(t)).ToArray(),
                this.instantiatedUserWindowPluginTypes,
                typeof(UserWindows),
                true,
                schedulerID);

            this.InstantiateUIElements(
                allPluginTypes.Where(t => typeof(TestCasesPlugin).IsAssignableFrom(t)).ToArray(),
                this.instantiatedTestCasesPluginTypes,
                typeof(TestCasesPlugin),
                true,
                schedulerID);
        }

        /// <summary>
        /// Local method to instantiate a particular type of provider.
        /// </summary>
        /// <param name="providerTypes">Collection of providers</param>
        /// <param name="keys">collection of keys</param>
        /// <param name="type">Type of provider</param>
        /// <param name="instantiate"> if the provider types have to be instantiated or not</param>
        private void InstantiateUIElements(Type[] providerTypes, Hashtable keys, Type type, bool instantiate, string schedulerID)
        {
            // The try sits inside the loop, so one failing type is logged and the remaining types
            // are still processed.
            foreach (Type providerType in providerTypes)
            {
                // The key is added before creation, so a type whose creation or wiring throws
                // stays marked and is not retried by a later call.
                try
                {
                    //If the element is not found in the hashtable.
                    if (!keys.ContainsKey(providerType))
                    {
                        //First time the plug-in is being created.
                        keys.Add(providerType, null);

                        //This will do a New with the plug-in.
                        object plugInInstance;
                        // Every call in LoadPluginsHelper passes true, so this branch is the one
                        // taken.
                        if (instantiate)
                        {
                            QsprShared.Trace.TraceMessage.WriteAlways(this.ToString(), "Creating instance of type " + providerType.FullName, QsprShared.Trace.TraceMessageType.Information);
                            // Created with a null argument list.
                            plugInInstance = PluginHandler.CreateInstance(providerType, null);

                            // Any instance that is not a BasePlugin is treated as UserWindows; if
                            // it is neither, the cast gives null, the assignment throws, and the
                            // catch below logs it.
                            if (plugInInstance is BasePlugin)
                            {
                                (plugInInstance as BasePlugin).SchedulerID = schedulerID;
                            }
                            else
                            {
                                (plugInInstance as UserWindows).SchedulerID = schedulerID;
                            }
                        }
                        else
                        {
                            // Only reached when instantiate is false; the Type object itself is
                            // then passed on.
                            plugInInstance = providerType;
                        }

                        //Determine which type of PlugIn is being attached, and add to working Hashtable.
                        if (type == typeof(TTDPlugIn))
                        {
                            // This check stands apart from the else-if chain below, but since type
                            // holds a single value only one Update method runs per instance.
                            this.UpdateTTDWindow(plugInInstance);
                        }

                        if (type == typeof(ParamViewPlugIn))
                        {
                            this.UpdateParamViewWindow(plugInInstance);
                        }
                        else if (type == typeof(TestResultPlugin))
                        {
                            this.UpdateTestResultWindow(plugInInstance);
                        }
                        else if (type == typeof(DebugWindowPlugIn))
                        {
                            this.UpdateDebugWindow(plugInInstance);
                        }
                        else if (type == typeof(UserWindows))
                        {
                            this.UpdateUserWindow(plugInInstance);
                        }
                        else if (type == typeof(TestCasesPlugin))
                        {
                            this.UpdateTestCasesWindow(plugInInstance);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Logged with the full exception text through WriteAlways.
                    QsprShared.Trace.TraceMessage.WriteAlways(this.ToString(), "InstantiateUIElements " + e.ToString(), QsprShared.Trace.TraceMessageType.Error);
                }
            }
        }

        /// <summary>
        /// Update the test result collection.
        /// </summary>
        /// <param name="parameter">Test result plugin instance.</param>
        private void UpdateTestResultWindow(object parameter)
        {
            // Takes the plugin as a plain object without casting it first.
            TestResultsCollection.AddPlugin(parameter);
        }

        /// <summary>
        /// Update the tree collection.
        /// </summary>
        /// <param name="parameter">TTD plugin instance.</param>
        private void UpdateTTDWindow(object parameter)
        {
            // An instance that is not a TTDPlugIn throws here, and the exception is caught and
            // logged in InstantiateUIElements.
            TTDPlugIn plugIn = (TTDPlugIn)parameter;
            WPFTestTreeWindowCollection.AddTTDPlugIn(plugIn);
        }

        /// <summary>
        /// Update the tree collection.
        /// </summary>
        /// <param name="parameter">Param view plugin instance.</param>
        private void UpdateParamViewWindow(object parameter)
        {
            // Parameter view plugins go into the same tree window collection as TTD plugins,
            // through their own add method.
            ParamViewPlugIn plugIn = (ParamViewPlugIn)parameter;
            WPFTestTreeWindowCollection.AddParamPlugIn(plugIn);
        }

        private void UpdateTestCasesWindow(object parameter)
        {
            // Test case plugins are also added to the tree window collection.
            TestCasesPlugin plugIn = (TestCasesPlugin)parameter;
            WPFTestTreeWindowCollection.AddTestCasesPlugIn(plugIn);
        }

        /// <summary>
        /// Update the debug window collection.
        /// </summary>
        /// <param name="parameter">DebugWindowPlugIn.</param>
        private void UpdateDebugWindow(object parameter)
        {
            // Debug window plugins go to the collection that is also exposed publicly as
            // DebugWindowCollection.
            DebugWindowPlugIn plugIn = (DebugWindowPlugIn)parameter;
            this.DebugWindowCollection.AddDebugWindowPlugIn(plugIn);
        }

        private void UpdateUserWindow(object parameter)
        {
            UserWindows plugIn = (UserWindows)parameter;
            // User window plugins are added to UserWindowCollection through its
            // AddDebugWindowPlugIn method.
            this.UserWindowCollection.AddDebugWindowPlugIn(plugIn);
        }

        #endregion Load Plugin Related functions

    }
}
