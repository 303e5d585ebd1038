/*
 * Shows the NV diff dialogs. ShowControl builds a file service, a file finder scoped to the
 * optional platform and an NvDiffService for the given NVFile. It then puts an
 * NvDiffControlFileSelectionView, bound to a new NvDiffControlVM, into a borderless, fixed-size
 * QWindow owned by the main window and shows it modally. ShowBrowserControl works independently of
 * that: it binds an NVDiffWebView to an NvDiffWebVM for an output location and shows it in its own
 * resizable modal window.
 */
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Platform;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.NV.Diff;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.NV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.Search;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationUI.NvDiff;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationUI;
using RALNOZA.WPF.Controls.CustomControls;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationUI.NvDiff
{
    public class NvDiffControlProvider
    {
        /// <summary>
        /// Optional. It stays null when the parameterless constructor is used, and then ShowControl
        /// hands null to FindFilesService and false to the view model.
        /// </summary>
        private Platform _platform;
        private NvDiffService _nvDiffService;
        private string _windowArgs = string.Empty;

        public NvDiffControlProvider(Platform platform)
        {
            _platform = platform;
        }

        public NvDiffControlProvider()
        {
        }

        public void ShowControl(string source1, NVFile nvFile)
        {
            NVFileService nvFileService = new NVFileService();
            FindFilesService<NVFile> findNvFilesService = new FindFilesService<NVFile>(_platform);
            // A new service is built on every call and stored in the field, so the field only
            // holds the service of the most recent dialog; the NVFile argument is handed to that
            // service.
            _nvDiffService = new NvDiffService(nvFileService, findNvFilesService, nvFile);

            QWindow nvDiffWindow = new QWindow
            {
                Title = "NV Diff",
                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen,
                WindowStyle = System.Windows.WindowStyle.None,
                AllowsTransparency = true,
                ResizeMode = ResizeMode.NoResize,
                SizeToContent = SizeToContent.WidthAndHeight,
                ShowInTaskbar = false,
                Owner = Application.Current.MainWindow,
                IsDropShadowEnabled = false
            };
            NvDiffControlFileSelectionView control = new NvDiffControlFileSelectionView();
            NvDiffControlVM _vmContext;
            // The only difference between the branches is the flag passed to the view model: true
            // when a platform was given, false when it was not.
            if (_platform != null)
            {
                _vmContext = new NvDiffControlVM(_nvDiffService, true);
            }
            else
            {
                _vmContext = new NvDiffControlVM(_nvDiffService, false);
            }
            // The path supplied by the caller becomes the view model's first source before the
            // view is bound to it.
            _vmContext.Source1 = source1;
            control.DataContext = _vmContext;
            nvDiffWindow.Content = control;
            // ShowDialog blocks, so ShowControl returns only after the user closes the window.
            nvDiffWindow.ShowDialog();
        }

        public void ShowBrowserControl(string outputLocation)
        {
            // Unlike the diff window, this window sets no Owner, is not transparent and can be
            // resized.
            QWindow nvDiffWebWindow = new QWindow
            {
                Title = "NV Diff Browser",
                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen,
                WindowStyle = System.Windows.WindowStyle.None,
                AllowsTransparency = false,
                ResizeMode = ResizeMode.CanResize,
                SizeToContent = SizeToContent.WidthAndHeight,
                IsDropShadowEnabled = false
            };

            NVDiffWebView control = new NVDiffWebView();            
            NvDiffWebVM _vmContext = new NvDiffWebVM(outputLocation);
            control.DataContext = _vmContext;
            nvDiffWebWindow.Content = control;
            nvDiffWebWindow.ShowDialog();            
        }
    }
}
