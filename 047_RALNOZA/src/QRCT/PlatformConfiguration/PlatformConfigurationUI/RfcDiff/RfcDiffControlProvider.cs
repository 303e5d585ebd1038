/*
 * Builds and shows a modal window where the user picks two RFC files to diff. The platform's
 * RFCFile nodes are searched on each call, and the paths of those whose IsFileModified is false
 * are handed to a RfcDiffControlVM as the files offered locally. The caller's path is preset as
 * the first source. The view model is bound to a RfcDiffControlFileSelectionView and shown in a
 * borderless QWindow owned by the main window.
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

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationUI.RfcDiff
{
    /// <summary>
    ///  Provides the RFC diff control
    /// </summary>
    public class RfcDiffControlProvider
    {
        /// <summary>
        /// Platform searched for RFC file nodes; only the constructor that takes a platform sets
        /// it.
        /// </summary>
        private Platform _platform;
        /// <summary>
        /// Holds an empty string; ShowControl does not read it.
        /// </summary>
        private string _windowArgs = string.Empty;

        public RfcDiffControlProvider(Platform platform)
        {
            _platform = platform;
        }

        public RfcDiffControlProvider()
        {
        }

       
        /// <summary>
        /// displays the RFC diff control in a Custom Window
        /// </summary>
        public void ShowControl(string source1)
        {
          
            // The search service is built for each call, so the file list reflects the platform's
            // current nodes.
            var _platformFileService = new FindFilesService<PlatformConfigurationDomain.Nodes.RFC.RFCFile>(_platform);

            var allNvFiles = new List<PlatformConfigurationDomain.Nodes.RFC.RFCFile>(_platformFileService.GetAll());

            // Despite the variable name, the filter keeps files whose IsFileModified is false,
            // that is, files with no pending edits.
            var allModifiedNvFiles = allNvFiles.FindAll(delegate(PlatformConfigurationDomain.Nodes.RFC.RFCFile _nvFile)
                                                            {
                                                                return (_nvFile.IsFileModified == false);
                                                            }
                                                        );


            // Centred, borderless and non-resizable; SizeToContent makes the window take the size
            // of the selection view.
            QWindow window = new QWindow()
                               {
                                   Title = "RFC Diff",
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
            var view = new RfcDiffControlFileSelectionView();

            // The shared RF config controller is needed later by the view model to reach the RFC
            // engine that performs the diff.
            var vm = new RfcDiffControlVM(RFConfigFactory.RFConfigController,new PlatformConfigurationUIServices(),PlatformConfigurationApp.LoggerInstance);
            // Only paths are passed, and the view model drops any that do not exist on disk.
            vm.SetLocalRfcfiles(allModifiedNvFiles.Select(_nvFile => _nvFile.FilePath));

            // SelectedSource1 writes Source1 as well, so both the first source and its selection
            // end up holding the caller's path.
            vm.Source1 = source1;
            vm.SelectedSource1 = source1;

            // Set DataContext
            view.DataContext = vm;

            window.Content = view;
            // Modal: the call returns only once the user closes the window.
            window.ShowDialog();
        }


    }
}
