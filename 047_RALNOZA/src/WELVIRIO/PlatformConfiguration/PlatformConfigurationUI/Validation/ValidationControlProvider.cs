/*
 * Shows a dialog for choosing RF config files to validate. A view model receives two file-search
 * services, one for NV files and one for RFC files, both built over the stored platform, together
 * with the validation engine service. The view model is bound to a selection view, and that view
 * is hosted in a borderless, transparent, non-resizable window sized to its content. The flag
 * passed to the view model tells it whether a platform was supplied. Each call to ShowControl
 * builds fresh services and a fresh view, then blocks until the dialog closes.
 */
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.RFC;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Platform;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.Search;
using RALNOZA.WPF.Controls.CustomControls;
using System.Windows;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationUI.Validation
{
    public class ValidationControlProvider
    {
        /// <summary>
        /// The platform may be null. ShowControl still runs in that case and passes the view model
        /// a flag set to false.
        /// </summary>
        private Platform _platform;
        private ValidationEngineService _validationEngineService;

        public ValidationControlProvider(Platform platform, ValidationEngineService validationEngineService)
        {
            _platform = platform;
            _validationEngineService = validationEngineService;
        }

        public void ShowControl()
        {
            // Both search services are generic over the file node type, so each one looks only for
            // its own kind of file in the platform.
            FindFilesService<NVFile> findNVFileService = new FindFilesService<NVFile>(_platform);
            FindFilesService<RFCFile> findRFCFileService = new FindFilesService<RFCFile>(_platform);

            QWindow validationWindow = new QWindow
            {
                Title = "Validate RF Config File",
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                WindowStyle = WindowStyle.None,
                AllowsTransparency = true,
                ResizeMode = ResizeMode.NoResize,
                SizeToContent = SizeToContent.WidthAndHeight,
                ShowInTaskbar = false,
                Owner = Application.Current.MainWindow,
                IsDropShadowEnabled = false
            };

            var selectionFileView = new ValidationFileSelectionView();
            ValidationControlVM validationControlVM;
            // The two branches differ only in the last argument, which is true exactly when a
            // platform is present.
            if (_platform != null)
            {
                validationControlVM = new ValidationControlVM(findNVFileService, findRFCFileService, _validationEngineService, true);
            }
            else
            {
                validationControlVM = new ValidationControlVM(findNVFileService, findRFCFileService, _validationEngineService, false);
            }

            selectionFileView.DataContext = validationControlVM;
            validationWindow.Content = selectionFileView;

            // Nothing is read back after the dialog closes; any results stay inside the view
            // model.
            validationWindow.ShowDialog();
        }
    }
}
