/*
 * Message pairing a selected type ID with the grid DataTable that goes with it; both values are
 * fixed at construction.
 */
using System.Data;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.GridView
{
    public class OnSelectedTypeIDChanged
    {
        public OnSelectedTypeIDChanged(string selectedTypeId,DataTable gridData)
        {
            SelectedTypeID = selectedTypeId;
            GridData = gridData;
        }

        public string SelectedTypeID { get; private set; }

        public DataTable GridData { get; private set; }
    }
}
