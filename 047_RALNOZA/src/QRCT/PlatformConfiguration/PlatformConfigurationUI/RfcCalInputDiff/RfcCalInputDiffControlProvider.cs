/*
 * Builds and shows a modal window for comparing RFC cal input files. On each call it searches the
 * platform given to the constructor for RFCalInputFile nodes and keeps the paths of those whose
 * IsFileModified is false. Those paths go to a RfcCalInputDiffControlVM as its local file list,
 * and the caller's path becomes the first source. The view model is bound to a
 * RfcCalInputDiffControlView, which is hosted in a borderless QWindow owned by the application's
 * main window.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.PlatformConfiguration.Logs;
using RALNOZA.QRCT.ModuleLib.RFConfig;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Platform;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.Search;
using RALNOZA.WPF.Controls;
using RALNOZA.WPF.Controls.CustomControls;
using Window = System.Windows.Window;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationUI.RfcCalInputDiff
{
    /// <summary>
    ///  Provides the RFC cal input diff control
    /// </summary>
    public class RfcCalInputDiffControlProvider
    {
        /// <summary>
        /// Platform searched for cal input file nodes; set once in the constructor and read on
        /// every ShowControl call.
        /// </summary>
        private readonly Platform _platform;

        public RfcCalInputDiffControlProvider(Platform platform)
        {
            _platform = platform;
        }


        /// <summary>
        /// displays the RFC cal input diff control in a Custom Window
        /// </summary>
        public void ShowControl(string source1)
        {
            // A new search runs on each call, so the list reflects the platform's nodes and their
            // modified flags at that moment.
            var findModifiedRFCalInputFilesService = new FindFilesService<PlatformConfigurationDomain.Nodes.RFC.RFCalInputFile>(_platform);
            var allModifiedFiles = new List<PlatformConfigurationDomain.Nodes.RFC.RFCalInputFile>(findModifiedRFCalInputFilesService.GetAll());
            // Keeps only the files whose IsFileModified is false, so files with pending edits are
            // left out of the local list.
            var localOriginalRfcCalInputFiles = allModifiedFiles.FindAll(delegate(PlatformConfigurationDomain.Nodes.RFC.RFCalInputFile _file)
                                                                             {
                                                                                 return (_file.IsFileModified == false);
                                                                             }
                                                                         );


            // Borderless, non-resizable window that sizes itself to the view; because its owner is
            // the main window, it stays above that window while it is open.
            var window = new QWindow
                         {
                             Title = "RFC Cal Input Diff",
                             WindowStartupLocation = WindowStartupLocation.CenterScreen,
                             WindowStyle = WindowStyle.None,
                             AllowsTransparency = true,
                             ResizeMode = ResizeMode.NoResize,
                             SizeToContent = SizeToContent.WidthAndHeight,
                             ShowInTaskbar = false,
                             Owner = Application.Current.MainWindow,
                             IsDropShadowEnabled = false
                         };

            // Create Instance
            var view = new RfcCalInputDiffControlView();

            // The view model gets the shared RF config controller and the app logger, which it
            // uses later when a diff is requested.
            var vm = new RfcCalInputDiffControlVM(RFConfigFactory.RFConfigController, new PlatformConfigurationUIServices(), PlatformConfigurationApp.LoggerInstance);
            // Only the file paths are passed; the view model reads nothing else from the file
            // nodes.
            vm.SetLocalRfcCalInputfiles(localOriginalRfcCalInputFiles.Select(_file => _file.FilePath));

            // SelectedSource1 also writes Source1, so after these two lines both the first source
            // and its selection hold the caller's path.
            vm.Source1 = source1;
            vm.SelectedSource1 = source1;

            // Set DataContext
            view.DataContext = vm;

            window.Content = view;
            // ShowDialog blocks until the window closes, so this method returns only after the
            // user has finished with the diff window.
            window.ShowDialog();
        }
    }
}
