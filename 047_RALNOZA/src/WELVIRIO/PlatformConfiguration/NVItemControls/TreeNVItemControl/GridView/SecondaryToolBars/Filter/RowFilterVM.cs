/*
 * Narrows a grid's rows through the DefaultView of a DataTable, by row state and by text typed for
 * chosen columns. Two filter rows are built from the table's columns and preset to the "tech" and
 * "band" columns when they exist. The Filter command turns the filled-in rows into a DataView
 * RowFilter expression joined with AND, and Clear empties it. Two check flags pick modified rows,
 * unchanged rows or both through RowStateFilter. An OnSelectedTypeIDChanged message swaps in a new
 * table and rebuilds and resets all of this.
 */
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.PlatformConfiguration.Logs;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Input;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.GridView.SecondaryToolBars.Filter
{
    public class RowFilterVM : ViewModelBase, ISubscriber<OnSelectedTypeIDChanged>
    {
        #region private members
        /// <summary>
        /// Table whose DefaultView every filter and flag acts on; OnMessage replaces it when the
        /// selected type changes.
        /// </summary>
        private DataTable _gridData;
        private ObservableCollection<RowFilterListItemVM> rowFilterList = new ObservableCollection<RowFilterListItemVM>(); 
        private RelayCommand filter;
        private RelayCommand clear;
        /// <summary>
        /// Backing states of the two row-state check boxes. The setters combine both of them to
        /// choose the RowStateFilter, while the getters read the view's filter instead.
        /// </summary>
        private bool modifiedIsCheked = true;
        private bool notModifiedIsChecked = true;
        #endregion

        #region public properties
        /// <summary>
        /// List of row filtersVM
        /// </summary>
        public ObservableCollection<RowFilterListItemVM> RowFilterList
        {
            get
            {
                return rowFilterList;
            }
            set
            {
                rowFilterList = value;
                OnPropertyChanged("RowFilterList");
            }
        }

        /// <summary>
        /// Command for filter rows
        /// </summary>
        public ICommand Filter
        {
            get
            {
                if (filter == null)
                {
                    filter = new RelayCommand(parameter => this.OnFilter());
                }
                return filter;
            }
        }

        /// <summary>
        /// Command for clear filter rows
        /// </summary>
        public ICommand Clear
        {
            get
            {
                if (clear == null)
                {
                    clear = new RelayCommand(parameter => this.OnClear());
                }
                return clear;
            }
        }

        /// <summary>
        /// Row State Filter - Modified
        /// </summary>
        public bool ModifiedIsChecked
        {
            get
            {
                // Reads the flag from the view itself, so it reflects whatever RowStateFilter
                // currently holds rather than the backing field.
                if ((_gridData.DefaultView.RowStateFilter).HasFlag(DataViewRowState.ModifiedCurrent))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                modifiedIsCheked = value;
                OnPropertyChanged("ModifiedIsChecked");

                // Both flags are combined: both true shows unchanged and modified rows, and only
                // this one true shows modified rows. When both are false no branch matches and the
                // view keeps its previous row-state filter.
                if (modifiedIsCheked && notModifiedIsChecked)
                {
                     _gridData.DefaultView.RowStateFilter = DataViewRowState.Unchanged | DataViewRowState.ModifiedCurrent;
                }
                else if (modifiedIsCheked && !notModifiedIsChecked)
                {
                    _gridData.DefaultView.RowStateFilter = DataViewRowState.ModifiedCurrent;
                }
                else if (!modifiedIsCheked && notModifiedIsChecked)
                {
                    _gridData.DefaultView.RowStateFilter = DataViewRowState.Unchanged;
                }
            }
        }

        /// <summary>
        /// Row State Filter -Not Modified
        /// </summary>
        public bool NotModifiedIsChecked
        {
            get
            {
                if ((_gridData.DefaultView.RowStateFilter).HasFlag(DataViewRowState.Unchanged))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                notModifiedIsChecked = value;
                OnPropertyChanged("NotModifiedIsChecked");

                // Same combination as the Modified setter; e.g. Modified true and this one set to
                // false leaves only ModifiedCurrent rows.
                if (modifiedIsCheked && notModifiedIsChecked)
                {
                    _gridData.DefaultView.RowStateFilter = DataViewRowState.Unchanged | DataViewRowState.ModifiedCurrent;
                }
                else if (modifiedIsCheked && !notModifiedIsChecked)
                {
                    _gridData.DefaultView.RowStateFilter = DataViewRowState.ModifiedCurrent;
                }
                else if (!modifiedIsCheked && notModifiedIsChecked)
                {
                    _gridData.DefaultView.RowStateFilter = DataViewRowState.Unchanged;
                }
            }
        }
        #endregion

        #region public methods

        public RowFilterVM(DataTable gridData)
        {
            _gridData = gridData;
            // Builds the two default filter rows from the table's columns.
            InitializeView();
        }
        #endregion

        #region private methods

        /// <summary>
        /// Handle Clear command
        /// </summary>
        private void OnClear()
        {
            // Only the text filter and the typed values are cleared; the chosen columns and the
            // row-state filter stay as they are.
            _gridData.DefaultView.RowFilter = string.Empty;

            foreach (RowFilterListItemVM item in this.RowFilterList)
            {
                item.SelectedColumn.ColumnValue = string.Empty;
            }
        }

        /// <summary>
        /// Escapes a value so that it is taken literally inside a LIKE pattern
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            StringBuilder escaped = new StringBuilder();

            foreach (char ch in value)
            {
                // Wildcard and bracket characters are wrapped in brackets so they match literally,
                // and a single quote is doubled so it cannot end the quoted string; e.g. "5%'a"
                // becomes "5[%]''a".
                if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
                {
                    escaped.Append('[').Append(ch).Append(']');
                }
                else if (ch == '\'')
                {
                    escaped.Append("''");
                }
                else
                {
                    escaped.Append(ch);
                }
            }

            return escaped.ToString();
        }

        /// <summary>
        /// Handle Filter command
        /// </summary>
        private void OnFilter()
        {
            /// List of valid rows filters
            /// 

            List<RowFilterListItemVM> validRowFilterList = new List<RowFilterListItemVM>();



            /// Get valid filters
            /// 
            /// 
            foreach (RowFilterListItemVM item in this.RowFilterList)
            {
                // A row counts only when it has a column with a name and non-blank text; all other
                // rows are skipped.
                if (item.SelectedColumn != null && !string.IsNullOrWhiteSpace(item.SelectedColumn.ColumnName) 
                    && !string.IsNullOrWhiteSpace(item.SelectedColumn.ColumnValue))
                {
                    validRowFilterList.Add(item);
                }

            }

            if (validRowFilterList.Count == 0)
            {
                // With nothing to filter on, the current RowFilter is left unchanged.
                return;
            }

            /// Generate filter string
            ///
            List<string> filterString = new List<string>();

            foreach (RowFilterListItemVM item in validRowFilterList)
            {
                if (item.SelectedColumn.ColumnType == typeof(uint) 
                    || item.SelectedColumn.ColumnType == typeof(string))
                {
                    // The column is converted to string so numeric columns match by substring: the
                    // text "12" keeps rows holding 12, 112 or 1203. Column types other than uint,
                    // string and the enum add no clause.
                    filterString.Add(string.Format(" Convert({0}, 'System.String') LIKE '%{1}%' ", item.SelectedColumn.ColumnName, EscapeLikeValue(item.SelectedColumn.ColumnValue.ToString())));
                }
                else if ( item.SelectedColumn.ColumnType == typeof(NodeTreeNodeTechTreeNV))
                {

                    // The enum column is matched by name: every enum name that contains the typed
                    // text, ignoring case, is collected and then parsed to its numeric value.
                    string[] tecgTreeArray = Enum.GetNames(typeof(NodeTreeNodeTechTreeNV));
                    List<string> tempList = new List<string>();
                    foreach (string str in tecgTreeArray)
                    {
                        if (str.ToLower().Contains(item.SelectedColumn.ColumnValue.ToString().ToLower()))
                        {
                            tempList.Add(str);
                        }
                    }

                    if (tempList.Count == 0)
                    {
                        // When no enum name contains the text, no row can match, so the view
                        // is emptied and the method returns.
                        _gridData.DefaultView.RowFilter = "1 = 0";
                        return;
                    }

                    List<int> idList = tempList.Select(name => (int)Enum.Parse(typeof(NodeTreeNodeTechTreeNV), name)).ToList();


                    StringBuilder idStringBuilder = new StringBuilder();
                    idStringBuilder.Append("(");
                   
                    // E.g. names that parse to 3 and 7 give the clause " Convert(Tech,
                    // 'System.String') IN (3,7)" for a column named Tech.
                    idStringBuilder.Append(string.Join(",", idList));

                    idStringBuilder.Append(")");

                    filterString.Add(string.Format(" Convert({0}, 'System.String') IN {1}", item.SelectedColumn.ColumnName, idStringBuilder));
                }


                try
                {
                    // The clauses gathered so far are joined with AND and applied. An expression
                    // the DataView rejects throws, and the exception is caught and logged.
                    _gridData.DefaultView.RowFilter = string.Join(" AND ", filterString);
                }
                catch
                {
                    PlatformConfigurationLogger.Instance.LogErrorMessage("Could not set filter for this column");
                }


            }


        }

        /// <summary>
        /// Handle the message received from treeNvDataGridVM which indicates the NV item is changed and refresh the filter control VM
        /// </summary>
        /// <param name="message"></param>
        public void OnMessage(OnSelectedTypeIDChanged message)
        {
            // Swaps in the newly selected table, rebuilds the two filter rows against its columns
            // and resets the view so it shows rows in both states.
            this._gridData = message.GridData;

            RowFilterList.Clear();
            InitializeView();

            _gridData.DefaultView.RowFilter = string.Empty;
            // ModifiedIsChecked is set first and NotModifiedIsChecked second, so once both have
            // run the RowStateFilter is Unchanged | ModifiedCurrent.
            this.ModifiedIsChecked = true;
            this.NotModifiedIsChecked = true;
        }

        /// <summary>
        /// Initialize Filter View
        /// </summary>
        private void InitializeView()
        {
            List<DataColumn> columnList = new List<DataColumn>();

            // Every column of the table is offered to both filter rows.
            foreach (DataColumn column in _gridData.Columns)
            {
                columnList.Add(column);
            }

            RowFilterListItemVM rowFilterTVM = new RowFilterListItemVM(columnList);
            RowFilterListItemVM rowFilterBVM = new RowFilterListItemVM(columnList);

            // Column names are compared in lower case, so "Tech" or "TECH" is preselected too;
            // when no such column exists the row is left as RowFilterListItemVM created it.
            if (columnList.Exists(_column => _column.ColumnName.ToLower() == "tech"))
            {
                rowFilterTVM.SelectedColumn = rowFilterTVM.AvailableColumns.First(_columnVM => _columnVM.ColumnName.ToLower() == "tech");
            }

            if (columnList.Exists(_column => _column.ColumnName.ToLower() == "band"))
            {
                rowFilterBVM.SelectedColumn = rowFilterBVM.AvailableColumns.First(_columnVM => _columnVM.ColumnName.ToLower() == "band");
            }

            RowFilterList.Add(rowFilterTVM);
            RowFilterList.Add(rowFilterBVM);
        }
        #endregion
    }
}
