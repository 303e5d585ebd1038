/*
 * Registers the UI localization resources at startup and handles unhandled UI-thread exceptions.
 * The handler shows an error box, overwrites a single crash log with the exception details and the
 * versions of loaded assemblies that ship with the application, then marks the exception handled.
 * If the main window has not been launched yet, it ends the process.
 */
using RALNOZA.QRCT.ModuleLib.Constants;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Threading;

namespace RALNOZA.QRCT.UI
{
    public partial class App : Application
    {
        /// <summary>
        /// Only one crash file is kept; each crash replaces the previous one.
        /// </summary>
        private string m_crashFileName = "CrashLog.txt";

        public App()
        {
            AddLocalizationResourceDictionary();
        }

        public bool IsMainWindowLaunched
        {
            get;
            set;
        }

        protected override void OnExit(ExitEventArgs e)
        {
            base.OnExit(e);
        }

        /// <summary>
        /// Writes a crash log for any unhandled exception on the UI thread
        /// </summary>
        /// <param name="sender">Object parameter</param>
        /// <param name="e">Unhandled exception event argument</param>
        private void Application_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            string crashFilePath = Path.Combine(ApplicationConstants.QRCT_BASE_DIRECTORY, m_crashFileName);
            // The files found recursively under the executable's directory are used later to
            // decide which loaded assemblies belong to the application.
            string applicationDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string[] applicationFiles = Directory.GetFiles(applicationDirectory, "*.*", SearchOption.AllDirectories);

            // The dialog is shown before the log is written, so the file exists only after the
            // user dismisses it.
            MessageBox.Show("Critical Error: Could not complete requested operation!\n\rMore details in crash log at " + crashFilePath, string.Empty, MessageBoxButton.OK, MessageBoxImage.Error);

            if (!Directory.Exists(ApplicationConstants.QRCT_BASE_DIRECTORY))
                Directory.CreateDirectory(ApplicationConstants.QRCT_BASE_DIRECTORY);

            // Deleting first means the log holds only the most recent crash.
            if (File.Exists(crashFilePath))
                File.Delete(crashFilePath);

            using (StreamWriter writer = new StreamWriter(crashFilePath))
            {
                writer.WriteLine("Message:\r\n" + e.Exception.Message);
                writer.WriteLine("Inner Exception:\r\n" + e.Exception.InnerException);
                writer.WriteLine("StackTrace:\r\n" + e.Exception.StackTrace);
                writer.WriteLine("Source:\r\n" + e.Exception.Source);
                writer.WriteLine("\r\n\r\n\r\nVersion Information: ");
                writer.WriteLine("--------------------");

                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    AssemblyName assemblyName = assembly.GetName();
                    // Substring match of the assembly name against every file path. This lists
                    // application assemblies and leaves out framework ones loaded from elsewhere.
                    if (applicationFiles.Any(file => file.Contains(assemblyName.Name)))
                        writer.WriteLine("{0}\t{1}", assemblyName.Name, assemblyName.Version);
                }
            }

            // Marking it handled keeps the dispatcher, and so the application, running after the
            // crash.
            e.Handled = true;

            // Before the main window exists, nothing is left to keep running, so the process is
            // killed outright rather than left without a window.
            if (!IsMainWindowLaunched)
                Process.GetCurrentProcess().Kill();
        }

        private void AddLocalizationResourceDictionary()
        {
            // Adds this assembly's resources to the shared LocalizationHelper list under the key
            // "UILocalizationResource".
            LocalizationHelper.resourceList.Add("UILocalizationResource", new LocalizationResources.Resources());
        }
    }
}
