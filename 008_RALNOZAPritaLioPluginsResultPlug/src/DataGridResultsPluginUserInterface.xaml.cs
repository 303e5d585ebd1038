/*
 * Hosts a results grid that shows a DataView, tracks which rows the user has ticked, and passes
 * button and combo-box actions to its owner through plain Action events. The owner calls
 * LoadDataInGrid or ResetGrid to swap the data, and both of them empty the tick set, so selections
 * never carry over to a new result. Ticked rows are stored as SessionDataRID strings in a HashSet.
 * Custom export loads IResultExport plugins when the button is clicked and gives a table copy of
 * the current view to ExportDialogWindow.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using RALNOZA.PritaLio.PritaLioInterface;

namespace RALNOZA.PritaLio.Plugins.ResultPlugins
{
    public partial class DataGridResultsPluginUserInterface : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// These events have no arguments, so a handler must read state such as BindableData or
        /// SelectedSessionRidSet from this control itself. Each one is raised only when at least
        /// one handler is attached.
        /// </summary>
        public event Action OnDataFormatChanged;
        public event Action OnGetParametricDataClicked;
        public event Action OnExportToCsvClicked;

        DataGridResultPluginSettings dataGridSettings;
        public DataGridResultPluginSettings DataGridSettings
        {
            get { return dataGridSettings; }
            set
            {
                if (dataGridSettings == value)
                    return;
                dataGridSettings = value;
                OnPropertyChanged("DataGridSettings");
            }
        }

        /// <summary>
        /// The view the grid is bound to. Setting the same instance again raises no change
        /// notification.
        /// </summary>
        DataView bindableData;
        public DataView BindableData
        {
            get { return bindableData; }
            set
            {
                if (bindableData == value)
                    return;
                bindableData = value;
                OnPropertyChanged("BindableData");
            }
        }

        public DataGridResultsPluginUserInterface()
            : this(null)
        {
        }

        /// <summary>
        /// Holds the SessionDataRID values of the ticked rows as strings. Because it is a set,
        /// ticking the same row twice stores it once.
        /// </summary>
        HashSet<string> selectedSessionRidSet = new HashSet<string>();

        public DataGridResultsPluginUserInterface(DataGridResultPluginSettings dataGridResultPluginSettings)
        {
            this.InitializeComponent();
            this.SetDataContext(dataGridResultPluginSettings);
        }

        public void SetDataContext(DataGridResultPluginSettings dataGridResultPluginSettings)
        {
            this.DataGridSettings = dataGridResultPluginSettings;
            // The DataContext is the control itself and not the settings object, so bindings reach
            // the settings through the DataGridSettings path.
            this.DataContext = this;
        }

        #region INotifyPropertyChanged Event

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        public void LoadDataInGrid(DataView dataView)
        {
            // The set is cleared before the new view is assigned, so no handler that reacts to the
            // change can see IDs left over from the old result.
            SelectedSessionRidSet.Clear();
            BindableData = dataView;
        }

        public void ResetGrid()
        {
            // An empty DataView is used in place of null, so grid bindings keep a valid source.
            BindableData = new DataView();
            SelectedSessionRidSet.Clear();
            GC.Collect();
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChangedEventArgs e = new PropertyChangedEventArgs(propertyName);
                PropertyChanged(this, e);
            }
        }

        private void ClearGridButton_Click(object sender, RoutedEventArgs e)
        {
            ResetGrid();
        }

        private void DataFormatComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (OnDataFormatChanged != null)
                OnDataFormatChanged();
        }

        private void GetParametricDataButton_Click(object sender, RoutedEventArgs e)
        {
            if (OnGetParametricDataClicked != null)
                OnGetParametricDataClicked();
        }

        public HashSet<string> SelectedSessionRidSet
        {
            get { return selectedSessionRidSet; }
            set { selectedSessionRidSet = value; }
        }

        private void GridRowChecked_Click(object sender, RoutedEventArgs e)
        {
            // The row comes from the sender's Tag, so the check box template must put a DataRow
            // there. Any other sender, any other Tag, or a DBNull ID is ignored.
            var control = sender as Control;
            if (control != null)
            {
                var row = control.Tag as DataRow;
                // Indexing with row["SessionDataRID"] throws if the row's table has no column by
                // that name.
                if (row != null && !Convert.IsDBNull(row["SessionDataRID"]))
                    SelectedSessionRidSet.Add(row["SessionDataRID"].ToString());
            }
        }

        /// <summary>
        /// Removing an ID that is not in the set does nothing, so an untick with no matching tick
        /// is harmless.
        /// </summary>
        private void GridRowUnchecked_Click(object sender, RoutedEventArgs e)
        {
            var control = sender as Control;
            if (control != null)
            {
                var row = control.Tag as DataRow;
                if (row != null && !Convert.IsDBNull(row["SessionDataRID"]))
                    SelectedSessionRidSet.Remove(row["SessionDataRID"].ToString());
            }
        }

        bool showRowSelectionCheckBox;
        public bool ShowRowSelectionCheckBox
        {
            get { return showRowSelectionCheckBox; }
            set
            {
                if (showRowSelectionCheckBox == value)
                    return;
                showRowSelectionCheckBox = value;
                OnPropertyChanged("ShowRowSelectionCheckBox");
            }
        }

        internal void SetQueryType(string queryType)
        {
            // The comparison is exact and case-sensitive, so only the string "General information"
            // shows the selection check boxes. For example, "general information" hides them.
            if (queryType == "General information")
                ShowRowSelectionCheckBox = true;
            else
                ShowRowSelectionCheckBox = false;
        }

        private void ExportCustomFormat_Click(object sender, RoutedEventArgs e)
        {
            // Plugins are loaded from Constants.PluginsFolderPath again on every click, so the
            // dialog lists whatever is in the folder at that moment.
            MefPluginLoader mefPluginLoader = new MefPluginLoader();
            mefPluginLoader.Load(Constants.PluginsFolderPath);
            var resultExportTypeValues = mefPluginLoader.GetExportedValues<IResultExport>();
            if (resultExportTypeValues.Count() > 0)
            {
                ExportDialogWindow exportDialogWindow = new ExportDialogWindow();
                exportDialogWindow.ExportModel.ExportTypeValues = resultExportTypeValues;
                // The first plugin found is selected by default, so the dialog never opens with no
                // selected export type.
                exportDialogWindow.ExportModel.SelectedExportType = resultExportTypeValues.ElementAt(0);

                if(BindableData != null)
                    exportDialogWindow.ExportModel.GridTable = BindableData.ToTable();

                exportDialogWindow.ShowDialog();
            }
            else
            {
                MessageBox.Show("No Export result plugin present for export");
            }
        }

        private void ExportToCsv_Click(object sender, RoutedEventArgs e)
        {
            if (OnExportToCsvClicked != null)
                OnExportToCsvClicked();    
        }
    }
}
