using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Input;
using Microsoft.Win32;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.PlatformConfiguration.Logs;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.GridView.SecondaryToolBars
{
    /// <summary>
    /// Import bar of the NV grid: reads a CSV file into the grid's table, rows matched on the
    /// frozen (key) columns.
    /// </summary>
    public class ImportCSVVM : ViewModelBase
    {
        private readonly int _frozenColumnCount;
        private readonly DataTable _gridData;
        private string filePath;
        private RelayCommand browse;
        private RelayCommand import;

        public ImportCSVVM(int frozenColumnCount, DataTable gridData)
        {
            _frozenColumnCount = frozenColumnCount;
            _gridData = gridData;
        }

        public string FilePath
        {
            get { return filePath; }
            set
            {
                filePath = value;
                OnPropertyChanged("FilePath");
            }
        }

        public ICommand Browse
        {
            get
            {
                if (browse == null)
                    browse = new RelayCommand(parameter =>
                    {
                        var dialog = new OpenFileDialog { Filter = "CSV (*.csv)|*.csv" };
                        if (dialog.ShowDialog() == true)
                            FilePath = dialog.FileName;
                    });
                return browse;
            }
        }

        public ICommand Import
        {
            get
            {
                if (import == null)
                    import = new RelayCommand(parameter => OnImport(), parameter => !string.IsNullOrWhiteSpace(FilePath));
                return import;
            }
        }

        public void OnImport()
        {
            var table = _gridData as ITreeGridDataTable;
            if (table == null)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage("This grid does not support CSV import");
                return;
            }
            try
            {
                List<UInt32> uniqueColumns = Enumerable.Range(0, _frozenColumnCount).Select(_index => (UInt32)_index).ToList();
                table.ImportFromCSV(FilePath, uniqueColumns);
                PlatformConfigurationLogger.Instance.LogMessage(string.Format("Imported {0}", FilePath));
            }
            catch (Exception ex)
            {
                PlatformConfigurationLogger.Instance.LogErrorMessage(string.Format("Could not import {0} : {1}", FilePath, ex.Message));
            }
        }
    }
}
