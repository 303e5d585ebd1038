using System.Data;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.GridView.SecondaryToolBars.Filter;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.GridView.SecondaryToolBars
{
    /// <summary>
    /// Filter bar of the NV grid: which columns show, and which rows (RowFilterVM).
    /// </summary>
    public class FilterVM : ViewModelBase, ISubscriber<OnSelectedTypeIDChanged>
    {
        public FilterVM(DataTable gridData)
        {
            ColumnFilterControl = new ColumnFilterVM(gridData);
            RowFilterControl = new RowFilterVM(gridData);
        }

        public ColumnFilterVM ColumnFilterControl { get; private set; }

        public RowFilterVM RowFilterControl { get; private set; }

        public void OnMessage(OnSelectedTypeIDChanged message)
        {
            ColumnFilterControl.Load(message.GridData);
            RowFilterControl.OnMessage(message);
        }
    }
}
