/*
 * Presents the NV definition items as a checkable list and passes the checked ones on for opening.
 * The constructor takes the NV engine from the RF configuration controller, points it at the
 * definition files listed in the application settings, and wraps each definition item in an
 * NvDefinitionItemVM. ReadSelectedFromMobile gathers the underlying objects of the checked items
 * and hands them to the service's OpenSelectedNVFromMobile.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Collections.Generic;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Platform;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices;
using RALNOZA.QRCT.ModuleLib.RFConfig;
using RALNOZA.QRCT.ModuleLib.Constants;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.SecondaryToolBars
{
    public class OpenSelectedFromMobileToolBarVM : SecondaryToolBarVM
    {
        INVEngine _nvEngine;
        readonly PlatformConfigurationAggregate _platformConfigurationAggregate;
        readonly PlatformConfigurationService _platformConfigurationService;

        ObservableCollection<NvDefinitionItemVM> nvdefinitionItems = new ObservableCollection<NvDefinitionItemVM>();

        public OpenSelectedFromMobileToolBarVM(PlatformConfigurationAggregate platformConfigurationAggregate,
            PlatformConfigurationService platformConfigurationService)
        {
            _platformConfigurationAggregate = platformConfigurationAggregate;
            _platformConfigurationService = platformConfigurationService;
            // The definition file paths are assigned before Initialize reads NVDefinition_NVItems,
            // so the list is built after the engine has them.
            _nvEngine = RFConfigFactory.RFConfigController.GetEngineInstance<INVEngine>();
            _nvEngine.NVDefinition_FullPaths = ConfigFactory.ConfigManager.Config.AppSettings.NvDefinitionFiles;

            Initialize();
        }

        public ObservableCollection<NvDefinitionItemVM> NvDefinitionItems
        {
            get { return nvdefinitionItems; }
            set
            {
                nvdefinitionItems = value;
                OnPropertyChanged("NvDefinitionItems");
            }
        }


        RelayCommand readSelected;
        public ICommand ReadSelectedFromMobile
        {
            get
            {
                if (readSelected == null)
                {
                    readSelected = new RelayCommand(parameter => OnReadSelectedFromMobile());
                }

                return readSelected;
            }
        }

        /// <summary>
        /// Collects the wrapped objects of checked items in list order; if nothing is checked, an
        /// empty list is still passed on. For example, checking the second and fourth of four rows
        /// passes a two-element list holding those two objects.
        /// </summary>
        void OnReadSelectedFromMobile()
        {
            var selectedNvItemObjects = new List<object>();

            foreach (NvDefinitionItemVM item in NvDefinitionItems)
            {
                if (item.IsSelected)
                {
                    selectedNvItemObjects.Add(item.NvDefinitionObject);
                }
            }

            _platformConfigurationService.OpenSelectedNVFromMobile(selectedNvItemObjects);
        }

        void Initialize()
        {
            // Each definition item becomes one unchecked row. Rows are appended to the
            // field-initialised collection rather than to a replacement.
            var nvdefList = _nvEngine.NVDefinition_NVItems;

            foreach (var nvItem in nvdefList)
            {
                var newItem = new NvDefinitionItemVM(nvItem);
                NvDefinitionItems.Add(newItem);
            }
        }
    }
}
