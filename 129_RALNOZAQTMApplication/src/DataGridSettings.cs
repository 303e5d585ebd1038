/*
 * Persists and restores WPF DataGrid column widths. SaveGridSettings reads each column's width
 * into a list of string entries, and LoadGridSettings writes them back by position, so the grid
 * must have its columns in the same order when loading as when saving. ParameterViewUISettings
 * groups one such settings object for an input grid and one for an output grid. NestedDataGridInfo
 * pairs a grid with its parent grid and an integer level.
 */
using System;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Windows.Controls;

namespace RALNOZA.QTMApplication
{
    [Serializable]
    public class ParameterViewUISettings
    {
        private WPFDataGridSettings mainInputDataGridSettings;
        private WPFDataGridSettings mainOutputDataGridSettings;

        public WPFDataGridSettings MainInputDataGridSettings
        {
            get { return mainInputDataGridSettings; }
            set { mainInputDataGridSettings = value; }
        }
        public WPFDataGridSettings MainOutputDataGridSettings
        {
            get { return mainOutputDataGridSettings; }
            set { mainOutputDataGridSettings = value; }
        }
    }

    public class NestedDataGridInfo
    {
        private DataGrid parentGrid;
        private DataGrid dataGrid;
        private int level;

        public DataGrid ParentGrid
        {
            get { return parentGrid; }
            set { parentGrid = value; }
        }
        public DataGrid Grid
        {
            get { return dataGrid; }
            set { dataGrid = value; }
        }
        public int Level
        {
            get { return level; }
            set { level = value; }
        }
    }


    [Serializable]
    public class WPFDataGridSettings
    {
        /// <summary>
        /// Starts empty rather than null, so Load and Save work on a new instance; both methods use
        /// the list directly, so the setter must not be given null.
        /// </summary>
        private List<WPFDataGridColumnSettings> columnSettings = new List<WPFDataGridColumnSettings>();
  
        public List<WPFDataGridColumnSettings> ColumnSettings
        {
            get { return columnSettings; }
            set { columnSettings = value; }
        }
        /// <summary>
        /// Applies stored widths by column index. Columns beyond the stored entries keep their
        /// current widths.
        /// </summary>
        public void LoadGridSettings(DataGrid dataGrid)
        {
            if (dataGrid != null)
            {
                var gridLengthConverter = new DataGridLengthConverter();
                // Stops at the shorter of the two counts: with three columns and two stored
                // entries, only columns 0 and 1 change.
                for (int i = 0; i < dataGrid.Columns.Count && i < columnSettings.Count; i++)
                {
                    dataGrid.Columns[i].Width = (DataGridLength)gridLengthConverter.ConvertFromString(columnSettings[i].ColumnWidth);
                }
            }
        }
        public void SaveGridSettings(DataGrid dataGrid)
        {
            if (dataGrid != null)
            {
                // Clearing first makes the list match the grid's current column count; with a null
                // grid nothing is cleared, so the old entries stay.
                columnSettings.Clear();
                var gridLengthConverter = new DataGridLengthConverter();
                for (int i = 0; i < dataGrid.Columns.Count; i++)
                {
                    var columnSetup = new WPFDataGridColumnSettings();
                    // The width is stored in the converter's string form so that the same
                    // converter can parse it back in LoadGridSettings.
                    columnSetup.ColumnWidth = gridLengthConverter.ConvertToString(dataGrid.Columns[i].Width);
                    columnSettings.Add(columnSetup);
                }
            }
        }
    }

    public class WPFDataGridColumnSettings
    {
        private string columnWidth;

        public string ColumnWidth
        {
            get { return columnWidth; }
            set { columnWidth = value; }
        }
    }
}
