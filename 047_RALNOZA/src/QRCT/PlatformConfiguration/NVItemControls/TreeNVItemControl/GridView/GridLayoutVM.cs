/*
 * Presents the per-type data tables of one tree NV item as an editable grid, one table at a time.
 * The constructor asks NVFileItemService for a table per type id, lists the ids in sorted order
 * and shows the first one. Choosing another id publishes OnSelectedTypeIDChanged on the platform
 * message bus. OnMessage handles that message: it swaps GridData, moves the change handlers to the
 * new table and rebuilds the toolbars that hold the old table. One secondary toolbar slot holds at
 * most one of the search, filter, CSV import and add bars, each toggled by its own command. Cell
 * and row changes mark the NV file modified, and table errors block switching type or going back
 * to the tree view.
 */
using Microsoft.Win32;
using Evnezo.CustomControls.QDataGrid;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Logs;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.PlatformConfiguration.Logs;
using RALNOZA.QRCT.PlatformConfiguration.Mvvm;
using RALNOZA.QRCT.PlatformConfiguration.Mvvm.AttachedProperties;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.CommonControls;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.GridView.MultiColumnCsvEditor;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.GridView.SecondaryToolBars;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.GridView.SecondaryToolBars.Filter;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.Tree;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationMessages;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.NV;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;
using RelayCommand = RALNOZA.QRCT.PlatformConfigurationControl.Mvvm.RelayCommand;
using QDataGrid = Evnezo.CustomControls.QDataGrid.QDataGrid;
using RALNOZA.WPF.Controls.CustomControls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.GridView
{
    /// <summary>
    /// Implements ISubscriber&lt;OnSelectedTypeIDChanged&gt;, and its OnMessage is where the shown
    /// table actually changes. The SelectedTypeID setter only publishes the message and never
    /// assigns GridData itself.
    /// </summary>
    public class GridLayoutVM : ViewModelBase, ISubscriber<OnSelectedTypeIDChanged>
    {
        #region Private fields
        private TreeNvItem _treeNvItem;
        /// <summary>
        /// Maps each type id to its table and is filled in the constructor. TypeIDs and
        /// selectedTypeID hold keys into it, and the error checks read the table stored under
        /// selectedTypeID.
        /// </summary>
        private Dictionary<string, DataTable> _dataGrids;
        private ObservableCollection<string> typeIDs;
        private string selectedTypeID;
        private DataTable gridData;
        private bool isGridVisible;
        private string gridNotAvailableText;
        private bool isRotated;
        private bool isDeleteRowVisible;

        /// <summary>
        /// Sorting starts enabled; in this class only the CSV import toggle turns it off and back
        /// on.
        /// </summary>
        private bool isSortable = true;

        private DataGridCellInfo selectedCellInfo;
        private DataRowView selectedRow = null;
        /// <summary>
        /// Holds an index into GridData.Rows and starts at 0. The search handler sets it, and gets
        /// -1 when the found row is not in the shown table. A value of -1 makes the multi-column
        /// editor open on the first row.
        /// </summary>
        private int selectedRowIndex;
        /// <summary>
        /// Holds the number of leading columns the grid keeps frozen, as NVFileItemService computes
        /// it for the shown table.
        /// </summary>
        private int frozenColumnCount;
        #endregion

        #region Constructors
        /// <summary>
        /// Any exception during loading or inside Initialize ends in the not-available state. This
        /// includes a null result from GetGridsForTreeNvitem, because the Count access then throws.
        /// An empty dictionary leaves the grid visible with no table, so GridData stays null and
        /// every command that checks GridData stays disabled.
        /// </summary>
        public GridLayoutVM(TreeNvItem treeNvItem)
        {
            _treeNvItem = treeNvItem;
            typeIDs = new ObservableCollection<string>();
            _dataGrids = new Dictionary<string, DataTable>();

            try
            {
                NVFileItemService nVFileItemService = new NVFileItemService();
                _dataGrids = nVFileItemService.GetGridsForTreeNvitem(_treeNvItem);
                // Visibility is set to true before the first table is loaded; if Initialize then
                // throws, the catch block sets it back to false.
                IsGridVisible = true;
                if (_dataGrids.Count != 0)
                {
                    Initialize();
                }
                else
                {
                    PlatformConfigurationLogger.Instance.LogMessage("No data to show");
                }
            }
            catch
            {
                GridNotAvailableText = "Grid View Not Available";
                IsGridVisible = false;
            }

        }
        #endregion

        public event EventHandler OnShowTreeView;

        #region Properties

        public int SelectedRowIndex
        {
            get { return selectedRowIndex; }
            set
            {
                selectedRowIndex = value;
                OnPropertyChanged("SelectedRowIndex");
            }
        }

        public ObservableCollection<string> TypeIDs
        {
            get { return typeIDs; }
            set
            {
                typeIDs = value;
                OnPropertyChanged("TypeIDs");
            }
        }

        /// <summary>
        /// The setter refuses to switch while the current table has errors: it logs an error and
        /// raises no PropertyChanged. It silently ignores a null, empty or unknown id. A valid id,
        /// even the current one, is stored and then published together with its table. Example:
        /// with "A" selected and holding an error row, setting "B" only logs and "A" stays
        /// selected.
        /// </summary>
        public string SelectedTypeID
        {
            get { return selectedTypeID; }
            set
            {
                if ((_dataGrids != null) && !string.IsNullOrEmpty(selectedTypeID) && _dataGrids.Keys.Contains(selectedTypeID))
                {
                    if (_dataGrids[selectedTypeID].HasErrors)
                    {
                        PlatformConfigurationLogger.Instance.LogErrorMessage("Fix errors in the grid before switching");
                        return;
                    }
                }

                if ((_dataGrids != null) && !string.IsNullOrEmpty(value) && _dataGrids.Keys.Contains(value))
                {
                    selectedTypeID = value;
                    OnPropertyChanged("SelectedTypeID");
                    // The table travels inside the message, so it reaches GridData only through
                    // OnMessage.
                    OnSelectedTypeIDChanged signal = new OnSelectedTypeIDChanged(selectedTypeID, _dataGrids[selectedTypeID]);
                    PlatformConfigurationMessageBusFactory.PlatformConfigurationMessageBus.PublishMessage(signal);
                }
            }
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

        public bool IsGridVisible
        {
            get { return isGridVisible; }
            set
            {
                isGridVisible = value;
                OnPropertyChanged("IsGridVisible");
            }
        }

        public bool IsSortable
        {
            get
            {
                return isSortable;
            }
            set
            {
                if(isSortable != value)
                {
                    isSortable = value;
                    OnPropertyChanged("IsSortable");
                }
            }
        }

        public string GridNotAvailableText
        {
            get { return gridNotAvailableText; }
            set
            {
                gridNotAvailableText = value;
                OnPropertyChanged("GridNotAvailableText");
            }
        }

        /// <summary>
        /// IsRotated and IsNotRotated share the isRotated field. This setter raises change notice
        /// for both names, so bindings on either one refresh.
        /// </summary>
        public bool IsRotated
        {
            get { return isRotated; }
            set
            {
                isRotated = value;
                OnPropertyChanged("IsRotated");
                OnPropertyChanged("IsNotRotated");
            }
        }

        public bool IsDeleteRowVisible
        {
            get { return isDeleteRowVisible; }
            set
            {
                isDeleteRowVisible = value;
                OnPropertyChanged("IsDeleteRowVisible");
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

        /// <summary>
        /// The delete-row button is visible exactly when a row is selected.
        /// </summary>
        public DataRowView SelectedRow
        {
            get { return selectedRow; }
            set
            {
                selectedRow = value;
                OnPropertyChanged("SelectedRow");

                if (value == null)
                {
                    IsDeleteRowVisible = false;
                }
                else
                {
                    IsDeleteRowVisible = true;
                }
            }
        }

        public bool IsNotRotated
        {
            get { return !isRotated; }
            // This setter writes the shared field but raises change notice for IsNotRotated only.
            set
            {
                isRotated = !value;
                OnPropertyChanged("IsNotRotated");
            }
        }

        public int FrozenColumnCount
        {
            get
            {
                return frozenColumnCount;
            }
            set
            {
                frozenColumnCount = value;
                OnPropertyChanged("FrozenColumnCount");
            }
        }

        #region Secondary ToolbarVM
        ViewModelBase secondaryToolBarControlVM;
        public ViewModelBase SecondaryToolBarControlVM
        {
            get { return secondaryToolBarControlVM; }
            set
            {
                secondaryToolBarControlVM = value;
                OnPropertyChanged("SecondaryToolBarControlVM");
            }
        }

        SearchVM searchToolBarControl;
        public SearchVM SearchToolBarControl
        {
            // Created lazily the first time GridData is non-null; OnMessage drops it, and the
            // import and add bars below, when the type changes, so each is built on the shown
            // table. The filter bar is kept and follows the type change itself.
            get
            {
                if ((searchToolBarControl == null) && (GridData != null))
                {
                    searchToolBarControl = new SearchVM(_treeNvItem, GridData);
                }

                return searchToolBarControl;
            }
        }

        FilterVM filterToolBarControl;
        public FilterVM FilterToolBarControl
        {
            get
            {
                // Each bar getter returns null while no table is shown. The matching Can checks
                // keep the opening commands disabled in that case, so the slot never receives a
                // null bar from a toggle.
                if ((filterToolBarControl == null) && (gridData != null))
                {
                    filterToolBarControl = new FilterVM(GridData);
                }

                return filterToolBarControl;
            }
        }

        ImportCSVVM importCSVToolBarControl;
        public ImportCSVVM ImportCSVToolBarControl
        {
            get
            {
                if ((importCSVToolBarControl == null) && (gridData != null))
                {
                    importCSVToolBarControl = new ImportCSVVM(FrozenColumnCount, GridData);
                }

                return importCSVToolBarControl;
            }
        }

        AddVM addToolBarControl;
        public AddVM AddToolBarControl
        {
            get
            {
                if ((addToolBarControl == null) && (gridData != null))
                {
                    // The add bar gets its own NVFileItemService and a reference back to this view
                    // model, along with the shown table.
                    addToolBarControl = new AddVM(new NVFileItemService(), _treeNvItem, GridData, this);
                }

                return addToolBarControl;
            }
        }

        #endregion

        #endregion

        #region Commands
        /// <summary>
        /// Each command is created on first read and then reused. Rotate and RotateBack are both
        /// enabled whenever a table is shown, whatever the current rotation.
        /// </summary>
        RelayCommand rotate;
        public ICommand Rotate
        {
            get
            {
                if (rotate == null)
                {
                    rotate = new RelayCommand(
                        parameter => this.OnRotate(),
                        parameter => this.CanRotate());
                }
                return rotate;
            }
        }
        RelayCommand rotateBack;
        public ICommand RotateBack
        {
            get
            {
                if (rotateBack == null)
                {
                    rotateBack = new RelayCommand(
                        parameter => this.OnRotateBack(),
                        parameter => this.CanRotateBack());
                }
                return rotateBack;
            }
        }

        RelayCommand showTree;
        public ICommand ShowTree
        {
            get
            {
                if (showTree == null)
                {
                    showTree = new RelayCommand(
                        parameter => this.OnShowTree(),
                        parameter => this.CanShowTree());
                }
                return showTree;
            }
        }

        RelayCommand openSearchBar;
        public ICommand OpenSearchBar
        {
            get
            {
                if (openSearchBar == null)
                {
                    openSearchBar = new RelayCommand(parameter => this.OnOpenSearchBar(), parameter => this.CanOpenSearchBar());
                }
                return openSearchBar;
            }
        }

        RelayCommand openFilterBar;
        public ICommand OpenFilterBar
        {
            get
            {
                if (openFilterBar == null)
                {
                    openFilterBar = new RelayCommand(parameter => this.OnOpenFilterBar(), parameter => this.CanOpenFilterBar());
                }
                return openFilterBar;
            }
        }

        RelayCommand openImportCSV;
        public ICommand OpenImportCSV
        {
            get
            {
                if (openImportCSV == null)
                {
                    openImportCSV = new RelayCommand(parameter => this.OnOpenImportCSV(), parameter => this.CanOpenImportCSV());
                }
                return openImportCSV;
            }
        }

        RelayCommand openAddBar;
        public ICommand OpenAddBar
        {
            get
            {
                if (openAddBar == null)
                {
                    openAddBar = new RelayCommand(parameter => this.OnOpenAddBar(), parameter => this.CanOpenAddBar());
                }
                return openAddBar;
            }
        }

        RelayCommand removeType;
        public ICommand RemoveType
        {
            get
            {
                if (removeType == null)
                {
                    removeType = new RelayCommand(parameter => this.OnRemoveType(), parameter => this.CanRemoveType());
                }
                return removeType;
            }
        }

        RelayCommand prepareCellForEdit;
        public ICommand PrepareCellForEdit
        {
            get
            {
                if (prepareCellForEdit == null)
                {
                    // Both cell-editing commands cast their parameter with as, so a parameter of
                    // any other type reaches the handler as null.
                    prepareCellForEdit = new RelayCommand(parameter => this.OnPrepareCellForEdit(parameter as SelectedDataGridCell));
                }
                return prepareCellForEdit;
            }
        }

        RelayCommand cellEditEnding;
        public ICommand CellEditEnding
        {
            get
            {
                if (cellEditEnding == null)
                {
                    cellEditEnding = new RelayCommand(parameter => this.OnCellEditEnding(parameter as SelectedDataGridCell));
                }
                return cellEditEnding;
            }
        }

        RelayCommand editMultipleCsvColumns;
        public ICommand EditMultipleCsvColumns
        {
            get
            {
                if (editMultipleCsvColumns == null)
                {
                    editMultipleCsvColumns = new RelayCommand(parameter => this.OnEditMultipleCsvColumns());
                }
                return editMultipleCsvColumns;
            }
        }

        RelayCommand selectedTypeIDChanged;
        public ICommand SelectedTypeIDChanged
        {
            get
            {
                if (selectedTypeIDChanged == null)
                {
                    // This command only raises PropertyChanged for SelectedTypeID, so bindings
                    // read the getter again. After a refused switch, the getter still returns the
                    // previous id.
                    selectedTypeIDChanged = new RelayCommand(parameter => this.OnSelectedTypeIDChanged());
                }
                return selectedTypeIDChanged;
            }
        }

        RelayCommand deleteRow;
        public ICommand DeleteRow
        {
            get
            {
                if (deleteRow == null)
                {
                    // The command needs both a shown table and a selected row. Its parameter is
                    // expected to be the QDataGrid control itself.
                    deleteRow = new RelayCommand(parameter => this.OnDeleteRow(parameter), parameter => this.CanDeletRow());
                }
                return deleteRow;
            }
        }

        RelayCommand exportGrid;
        public ICommand ExportGrid
        {
            get
            {
                if (exportGrid == null)
                {
                    // Export is enabled whenever a table is shown.
                    exportGrid = new RelayCommand(parameter => this.OnExport(), parameter => this.GridData != null);
                }
                return exportGrid;
            }
        }
        #endregion

        #region Command Methods
        private void OnRotateBack()
        {
            IsRotated = false;
        }

        private bool CanRotateBack()
        {
            if (GridData != null)
                return true;
            else
                return false;
        }

        private void OnRotate()
        {
            IsRotated = true;
        }

        private bool CanRotate()
        {
            if (GridData != null)
                return true;
            else
                return false;
        }

        #region Treeview
        /// <summary>
        /// This check covers every loaded table, not only the shown one. Example: with "A" shown
        /// and clean but "B" holding an error row, it returns false. A null dictionary also returns
        /// false, while an empty dictionary returns true.
        /// </summary>
        private bool CanShowTree()
        {
            if (_dataGrids != null)
            {

                if (_dataGrids.Count != 0)
                {
                    if (_dataGrids.Values.Any(_dataGrid => _dataGrid.HasErrors))
                        return false;
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Only the shown table is checked here. Each error row's RowError is logged before the
        /// request is refused. With no errors, OnShowTreeView is raised if a handler is attached.
        /// </summary>
        private void OnShowTree()
        {
            if (GridData != null && GridData.HasErrors)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage("Fix errors in the grid");
                foreach (DataRow row in GridData.GetErrors())
                {
                    PlatformConfigurationLogger.Instance.LogErrorMessage(row.RowError);
                }
                return;
            }
            if (OnShowTreeView != null)
            {
                OnShowTreeView(this, new EventArgs());
            }
        }

        #endregion

        #region Secondary Toolbar
        private void OnOpenSearchBar()
        {
            // The handler is added on every click, including clicks that close the bar, so after n
            // clicks on one search bar OnSearchComplete calls SearchToolBarControl_OnSearchComplete
            // n times; the repeated calls set the same index.
            SearchToolBarControl.OnSearchComplete += SearchToolBarControl_OnSearchComplete;

            // A second click while the search bar is shown empties the slot. From any other bar or
            // an empty slot, the search bar takes the slot.
            if (SecondaryToolBarControlVM is SearchVM)
            {
                SecondaryToolBarControlVM = null;
            }
            else
            {
                SecondaryToolBarControlVM = SearchToolBarControl;
            }
        }

        private bool CanOpenSearchBar()
        {
            if (GridData != null)
                return true;
            else
                return false;
        }

        private void OnOpenFilterBar()
        {
            if (SecondaryToolBarControlVM is FilterVM)
            {
                SecondaryToolBarControlVM = null;
            }
            else
            {
                SecondaryToolBarControlVM = FilterToolBarControl;
            }
        }

        private bool CanOpenFilterBar()
        {
            if (GridData != null)
                return true;
            else
                return false;
        }

        /// <summary>
        /// The import bar opens with sorting turned off. Closing it with this same command turns
        /// sorting back on.
        /// </summary>
        private void OnOpenImportCSV()
        {
            if (SecondaryToolBarControlVM is ImportCSVVM)
            {
                IsSortable = true;
                SecondaryToolBarControlVM = null;
            }
            else
            {
                IsSortable = false;
                SecondaryToolBarControlVM = ImportCSVToolBarControl;
            }
        }

        private bool CanOpenImportCSV()
        {
            if (GridData != null)
                return true;
            else
                return false;
        }

        private void OnOpenAddBar()
        {
            if (SecondaryToolBarControlVM is AddVM)
            {
                SecondaryToolBarControlVM = null;
            }
            else
            {
                SecondaryToolBarControlVM = AddToolBarControl;
            }
        }

        private bool CanOpenAddBar()
        {
            if (GridData != null)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Only a Yes answer removes anything. The data engine drops the type, and the id leaves
        /// TypeIDs. _dataGrids, selectedTypeID and GridData are left unchanged here.
        /// </summary>
        private void OnRemoveType()
        {
            if (QMessageBox.Show("Are you sure to completely remove current NV data type and all instances of it?", "Are you sure?", QMessageBoxButton.YesNo, QMessageBoxImage.Question) == QMessageBoxResult.Yes)
            {
                _treeNvItem.NVFile.DataEngine.RemoveVariantTypeToTreeNvInDataGridView(selectedTypeID, _treeNvItem.NvItem);
                TypeIDs.Remove(selectedTypeID);
            }
        }

        private bool CanRemoveType()
        {
            if (GridData != null)
                return true;
            else
                return false;
        }
        #endregion

        #region Datagrid
        /// <summary>
        /// Turns the search's selected row into its position in GridData.Rows, which is -1 for a
        /// row outside that table. A sender that is not a SearchVM is ignored.
        /// </summary>
        private void SearchToolBarControl_OnSearchComplete(object sender, EventArgs e)
        {
            SearchVM searchVM = sender as SearchVM;
            if (searchVM != null)
            {
                SelectedRowIndex = GridData.Rows.IndexOf(searchVM.SelectedRow);
            }
            
        }
        #endregion

        #region Cell Editing
        /// <summary>
        /// The CSV dialog opens only for values that contain a comma: "1,2,3" opens it, while "5"
        /// does nothing. The open cell edit is committed before the modal dialog is shown. Any
        /// result is then written straight into the DataTable row, which raises ColumnChanged.
        /// </summary>
        private void OnPrepareCellForEdit(SelectedDataGridCell cell)
        {
            if (cell.CellValue.Contains(","))
            {
                cell.DataGrid.CommitEdit();
                CSVEditorDialog csvEditorDialog = new CSVEditorDialog(cell.Column.Header.ToString(), cell.CellValue);
                csvEditorDialog.ShowDialog();
                string csvResultString = csvEditorDialog.CSVResultString;
                DataTable dataGrid = GridData;
                // An empty or blank result from the dialog, as when it is cancelled, leaves the
                // cell unchanged. The target column is found through the edited cell's header name.
                if (!string.IsNullOrWhiteSpace(csvResultString))
                    dataGrid.Rows[dataGrid.Rows.IndexOf(cell.DataRow)][dataGrid.Columns.IndexOf(cell.Column.Header.ToString())] = csvResultString;
            }
        }

        /// <summary>
        /// Logs every error row of the shown table when the selected type's table has errors. The
        /// edit itself is not cancelled.
        /// </summary>
        private void OnCellEditEnding(SelectedDataGridCell selectedDataGridCell)
        {
            if (_dataGrids != null && _dataGrids[selectedTypeID].HasErrors)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage("Errors in the grid");
                foreach (DataRow row in GridData.GetErrors())
                {
                    PlatformConfigurationLogger.Instance.LogErrorMessage(row.RowError);
                }
            }
        }
        #endregion

        #region Edit Multiple Cells
        /// <summary>
        /// When selectedRowIndex is -1, the editor opens at row 0 with Rows[0], so that path needs
        /// a table with at least one row. Otherwise it opens at SelectedRowIndex with the currently
        /// selected row.
        /// </summary>
        private void OnEditMultipleCsvColumns()
        {
            MultiColumnCsvEditorProvider multiColumnCsvEditorProvider = new MultiColumnCsvEditorProvider();
            if (selectedRowIndex == -1)
            {
                multiColumnCsvEditorProvider.ShowControl(this, GridData, 0, GridData.Rows[0]);
            }
            else
            {
                multiColumnCsvEditorProvider.ShowControl(this, GridData, SelectedRowIndex, selectedRow.Row);
            }
        }

        private void MultiColumnCsvEditor_OnUpdateCurrentRow(object sender, EventArgs e)
        {
            MultiColumnCsvEditorVM multiColumnCsvEditorVM = sender as MultiColumnCsvEditorVM;
            SelectedRowIndex = multiColumnCsvEditorVM.SelectedRowIndex;
        }
        #endregion

        #region Selected Type ID changed
        private void OnSelectedTypeIDChanged()
        {
            OnPropertyChanged("SelectedTypeID");
        }
        #endregion

        #region Delete Rows
        private bool CanDeletRow()
        {
            if((GridData != null) && (selectedRow != null))
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// The grid control deletes its own selected rows, not SelectedRow. A parameter that is not
        /// a QDataGrid does nothing.
        /// </summary>
        private void OnDeleteRow(object parameter)
        {
            QDataGrid dataGrid = parameter as QDataGrid;
            if (dataGrid != null)
            {
                dataGrid.DeleteSelectedRows();
                
            }
        }
        #endregion

        #region Export CSV
        /// <summary>
        /// The export runs only when ShowDialog returns true; a false or null result does nothing.
        /// The shown table is cast to ITreeGridDataTable for the export.
        /// </summary>
        private void OnExport()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = "Export Data Grid";
            saveFileDialog.Filter = "CSV (*.csv)|*.csv";
            bool? dialogResult = saveFileDialog.ShowDialog();
            if (dialogResult == true)
            {
                (GridData as ITreeGridDataTable).ExportToCSV(saveFileDialog.FileName, null);
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Handlers come off the old table first, so a hidden table no longer logs or marks the
        /// file modified. The search, import and add bars are dropped because they hold the old
        /// table. If one of them was open, the slot is refilled through its getter, which builds a
        /// fresh bar on the new table. A new search bar also gets the completion handler again, and
        /// the filter bar instance is kept. Example: with the import bar open, switching from "A"
        /// to "B" opens a new ImportCSVVM holding B's table.
        /// </summary>
        public void OnMessage(OnSelectedTypeIDChanged message)
        {
            if (GridData != null)
            {
                GridData.ColumnChanged -= GridData_ColumnChanged;
                GridData.RowChanged -= GridData_RowChanged;
            }

            UI.SetBusy();

            GridData = message.GridData;
            // The frozen count is updated before the bars are rebuilt, so a new import bar
            // receives the new table's count.
            FrozenColumnCount = new NVFileItemService().GetFrozenColumnCount(_treeNvItem, GridData);

            searchToolBarControl = null;
            importCSVToolBarControl = null;
            addToolBarControl = null;
            if (SecondaryToolBarControlVM is SearchVM)
            {
                SearchToolBarControl.OnSearchComplete += SearchToolBarControl_OnSearchComplete;
                SecondaryToolBarControlVM = SearchToolBarControl;
            }
            else if (SecondaryToolBarControlVM is ImportCSVVM)
                SecondaryToolBarControlVM = ImportCSVToolBarControl;
            else if (SecondaryToolBarControlVM is AddVM)
                SecondaryToolBarControlVM = AddToolBarControl;

            // Handlers are attached only after the new table is in place.
            GridData.ColumnChanged += GridData_ColumnChanged;
            GridData.RowChanged += GridData_RowChanged;
        }

        /// <summary>
        /// Runs on each value change. It logs the column name and the grid's SelectedRowIndex,
        /// which need not be the index of e.Row, but only for rows in Modified state while the
        /// selected type's table has errors. Every change marks the NV file modified, logged or
        /// not, and that includes writes from the CSV dialog. Example: editing a freshly added row,
        /// whose state is Added, skips the log but still marks the file.
        /// </summary>
        private void GridData_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if ((e.Row.RowState == DataRowState.Modified) && (_dataGrids != null) && _dataGrids[selectedTypeID].HasErrors)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage(string.Format("Column : {0}, Row: {1}", e.Column.ColumnName, SelectedRowIndex));
                foreach (DataRow row in GridData.GetErrors())
                {
                    PlatformConfigurationLogger.Instance.LogErrorMessage(row.RowError);
                }
                
            }
            _treeNvItem.NVFile.MarkFileModified();
        }

        /// <summary>
        /// For a Change action on a row with errors, every error row of the table is logged, not
        /// only the changed one. Deletions raise no ColumnChanged, so this is where they mark the
        /// file modified.
        /// </summary>
        private void GridData_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Change)
            {
                if (e.Row.HasErrors)
                {
                    foreach (DataRow row in GridData.GetErrors())
                    {
                        PlatformConfigurationLogger.Instance.LogErrorMessage(row.RowError);
                    }
                }
            }

            if (e.Row.RowState == DataRowState.Deleted)
            {
                _treeNvItem.NVFile.MarkFileModified();
            }
        }

        private void Initialize()
        {
            if (_dataGrids.Count != 0)
            {
                // Keys are sorted with the default string comparer before TypeIDs is filled, so
                // the lowest id is selected first. Example: keys "B", "A", "C" give TypeIDs A, B,
                // C and select "A".
                List<string> keys = new List<string>(_dataGrids.Keys);
                keys.Sort();
                foreach (string key in keys)
                {
                    TypeIDs.Add(key);
                }
            }
            // The setter publishes the message for the first id, and GridData and its handlers are
            // also set directly below.
            SelectedTypeID = TypeIDs.First();
            GridData = _dataGrids[SelectedTypeID];

            GridData.ColumnChanged += GridData_ColumnChanged;
            GridData.RowChanged += GridData_RowChanged;

            NVFileItemService nvFileItemService = new NVFileItemService();
            // FrozenColumnCount is read from the first type's table here and again from each
            // table OnMessage shows; ImportCSVToolBarControl captures this value when it is
            // created.
            FrozenColumnCount = nvFileItemService.GetFrozenColumnCount(_treeNvItem, GridData);
        }
    }
}
