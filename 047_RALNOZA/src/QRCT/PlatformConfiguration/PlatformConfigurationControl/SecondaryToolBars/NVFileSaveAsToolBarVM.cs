/*
 * Toolbar view model for saving an NV file under a chosen path. It keeps the NV file node it was
 * created for, exposes a bindable FilePath, and offers a SelectPath command to the view.
 */
using System.Windows.Input;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.RFConfig;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationMessages;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.NVFileNode;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.SecondaryToolBars
{
    public class NVFileSaveAsToolBarVM : SecondaryToolBarVM
    {
        /// <summary>
        /// The NV file node supplied at construction, stored for use by this toolbar.
        /// </summary>
        NVFileNodeVM _nvFileNodeVM;

        NVFileSaveAsToolBarVM()
            : base()
        {
        }

        /// <summary>
        /// Chains to the private constructor, stores the node, then calls Initialize, so the node
        /// is already set when Initialize runs.
        /// </summary>
        public NVFileSaveAsToolBarVM(NVFileNodeVM nvFileNodeVM)
            : this()
        {
            _nvFileNodeVM = nvFileNodeVM;

            Initialize();
        }

        string filePath;
        public string FilePath
        {
            get { return filePath; }
            set
            {
                filePath = value;
                OnPropertyChanged("FilePath");
            }
        }

        /// <summary>
        /// Created lazily on first read and cached afterwards. It runs OnSelectPath and has no
        /// can-execute condition.
        /// </summary>
        RelayCommand selectPath;
        public ICommand SelectPath
        {
            get
            {
                if (selectPath == null)
                {
                    selectPath = new RelayCommand(parameter => OnSelectPath());
                }
                return selectPath;
            }
        }

        void Initialize()
        {
        }

        void OnSelectPath()
        {
        }
    }
}
