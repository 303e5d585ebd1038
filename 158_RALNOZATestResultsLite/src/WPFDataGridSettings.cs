/*
 * Saves and restores a WPF DataGrid's column widths as strings, matching columns by position.
 * SaveGridSettings replaces the stored list with one entry per current column. LoadGridSettings
 * applies the entries back by index through DataGridLengthConverter, so widths such as "Auto", "*"
 * or "120" round-trip. WPFDataGridSettings is marked serializable so the list can be stored.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using QsprMiscShared.Utilities;
using System.Windows;

namespace RALNOZA.TestResultsLite
{
    [Serializable]
    public class WPFDataGridSettings
    {
        private List<WPFDataGridColumnSettings> columnSettings = new List<WPFDataGridColumnSettings>();
        public List<WPFDataGridColumnSettings> ColumnSettings
        {
            get
            {
                return columnSettings;
            }
            set
            {
                columnSettings = value;
            }
        }
        public void LoadGridSettings(DataGrid dataGrid)
        {
            if (dataGrid != null)
            {
                DataGridLengthConverter conv = new DataGridLengthConverter();
                // Only the first min(columns, saved entries) columns are set. Extra columns keep
                // their current widths, and extra saved entries are ignored.
                for (int i = 0; i < dataGrid.Columns.Count && i < columnSettings.Count; i++)
                {
                    dataGrid.Columns[i].Width = (DataGridLength)conv.ConvertFromString(columnSettings[i].ColumnWidth);
                }
            }
        }
        public void SaveGridSettings(DataGrid dataGrid)
        {           
            // When InvokeRequired reports true, the same call is queued through BeginInvoke and
            // this call returns at once, so the list is rebuilt later on the grid's thread.
            if (dataGrid.InvokeRequired())
            {
                dataGrid.BeginInvoke(() =>
                {
                    SaveGridSettings(dataGrid);
                });
                return;
            }
            if (dataGrid != null)
            {
                columnSettings.Clear();
                DataGridLengthConverter conv = new DataGridLengthConverter();
                for (int i = 0; i < dataGrid.Columns.Count; i++)
                {
                    WPFDataGridColumnSettings colSetting = new WPFDataGridColumnSettings();
                    colSetting.ColumnWidth = conv.ConvertToString(dataGrid.Columns[i].Width);
                    columnSettings.Add(colSetting);
                }
            }
        }
    }
    public class WPFDataGridColumnSettings
    {
        private string columnWidth;
        public string ColumnWidth
        {
            get
            {
                return columnWidth;
            }
            set
            {
                columnWidth = value;
            }
        }
    }
}
