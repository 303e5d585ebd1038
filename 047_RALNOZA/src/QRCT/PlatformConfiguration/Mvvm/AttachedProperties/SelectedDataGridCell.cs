using System.Data;
using System.Windows.Controls;

namespace RALNOZA.QRCT.PlatformConfiguration.Mvvm.AttachedProperties
{
    /// <summary>
    /// The grid cell a cell-edit command acts on: its grid, column, row and text.
    /// </summary>
    public class SelectedDataGridCell
    {
        public SelectedDataGridCell(DataGrid dataGrid, DataGridColumn column, DataRow dataRow, string cellValue)
        {
            DataGrid = dataGrid;
            Column = column;
            DataRow = dataRow;
            CellValue = cellValue;
        }

        public DataGrid DataGrid { get; private set; }

        public DataGridColumn Column { get; private set; }

        public DataRow DataRow { get; private set; }

        public string CellValue { get; private set; }
    }
}
