/*
 * Opens the NV merge dialog. It builds an NVFileService, a file finder scoped to the platform, and
 * an NvMergeService that combines the two. It then places an NvMergeControlView, bound to a new
 * NvMergeControlVM, inside a borderless, fixed-size, centered QWindow and shows it modally. The
 * caller's path becomes the view model's first source. Every call creates fresh services and a
 * fresh view model, so nothing carries over from one dialog to the next.
 */
using System.Windows;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Platform;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.NV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.NV.Merge;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.Search;
using RALNOZA.WPF.Controls;
using RALNOZA.WPF.Controls.CustomControls;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationUI.NvMerge
{
    public class NvMergeControlProvider
    {
        private Platform _platform;

        public NvMergeControlProvider(Platform platform)
        {
            _platform = platform;
        }

        public void ShowControl(string source1)
        {
            NVFileService nvFileService = new NVFileService();
            FindFilesService<NVFile> findNvFilesService = new FindFilesService<NVFile>(_platform);
            NvMergeService nvMergeService = new NvMergeService(nvFileService, findNvFilesService);

            QWindow nvMergeWindow = new QWindow
            {
                Title = "NV Merge",
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                WindowStyle = WindowStyle.None,
                AllowsTransparency = true,
                ResizeMode = ResizeMode.NoResize,
                SizeToContent = SizeToContent.WidthAndHeight,
                IsDropShadowEnabled = false
            };
            NvMergeControlView control = new NvMergeControlView();
            NvMergeControlVM _vm;
            // With a platform, the view model loads the saved open NV files as local choices.
            // Without one, it skips that list and leaves file selection from it disabled.
            if (_platform != null)
            {
                _vm = new NvMergeControlVM(nvMergeService, true);
            }
            else
            {
                _vm = new NvMergeControlVM(nvMergeService, false);
            }            
            _vm.Source1 = source1;
            control.DataContext = _vm;
            nvMergeWindow.Content = control;
            // This blocks until the window closes; unlike the diff window, no Owner is set here.
            nvMergeWindow.ShowDialog();

        }
    }
}
