/*
 * Exposes the variant type item's data table to a grid and handles editing of list-like cells. The
 * PrepareCellForEdit command takes the selected cell, and when its text holds a comma it opens the
 * CSV editor dialog. A non-blank result is written into the same row and column of GridData. That
 * write raises the table's ColumnChanged handler, which carries the text into the bound model
 * member.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.PlatformConfiguration.Mvvm.AttachedProperties;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.CommonControls;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.VariantNVItemControl;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.VariantType;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;
using RALNOZA.QRCT.PlatformConfiguration.Logs;
namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.VariantTypeNVItemControl
{
    public class VariantTypeNVItemGridVM : ViewModelBase
    {
        private readonly VariantTypeNvItem _variantTypeNvItem;

        #region Fields

        private DataTable gridData;
        private RelayCommand prepareCellForEdit;
        private DataGridCellInfo selectedCellInfo;
        private int selectedRowIndex;

        #endregion

        public VariantTypeNVItemGridVM(VariantTypeNvItem variantTypeNvItem)
        {
            _variantTypeNvItem = variantTypeNvItem;
            // The grid shows the item's own VariantTypeDataTable, so cell edits land in the table
            // that feeds the model.
            GridData = _variantTypeNvItem.VariantTypeDataTable;
        }

        public DataTable GridData
        {
            get { return gridData; }
            set
            {
                gridData = value;
                OnPropertyChanged("GridData");
            }
        }

        public ICommand PrepareCellForEdit
        {
            get
            {
                if (prepareCellForEdit == null)
                {
                    // The parameter is cast with "as", so anything other than a
                    // SelectedDataGridCell arrives as null.
                    prepareCellForEdit = new RelayCommand(parameter => OnPrepareCellForEdit(parameter as SelectedDataGridCell));
                }
                return prepareCellForEdit;
            }
        }

        public DataGridCellInfo SelectedCellInfo
        {
            get { return selectedCellInfo; }
            set
            {
                selectedCellInfo = value;
                OnPropertyChanged("SelectedCellInfo");
            }
        }

        public int SelectedRowIndex
        {
            get { return selectedRowIndex; }
            set
            {
                selectedRowIndex = value;
                OnPropertyChanged("SelectedRowIndex");
            }
        }

        private void OnPrepareCellForEdit(SelectedDataGridCell cell)
        {
           
            // Only values containing a comma, such as "3,4,5", open the dialog. Any other value
            // returns with nothing changed.
            if (cell.CellValue.Contains(","))
            {
                var dlgCSVEditor = new CSVEditorDialog(cell.Column.Header.ToString(), cell.CellValue);
                dlgCSVEditor.ShowDialog();

                string strResult = dlgCSVEditor.CSVResultString;
                // An empty or whitespace-only result leaves the cell unchanged.
                if (!(string.IsNullOrWhiteSpace(strResult)))
                {
                    DataTable dataTable = GridData;
                    int i = SelectedRowIndex;
                    int j = dataTable.Columns.IndexOf(cell.Column.Header.ToString());
                    // The row is found through the cell's own DataRow, and the column through the
                    // edited cell's header name. Writing here raises the table's ColumnChanged event, which
                    // sends the new text to the model member.
                    dataTable.Rows[dataTable.Rows.IndexOf(cell.DataRow)][j] = strResult;
                }
            }
        }
    }
}
