/*
 * Bindable settings for the grid result plugin: whether to skip the grid, whether to export to
 * Excel or CSV, and which data format is current. Each setter returns early when the value is
 * unchanged and otherwise raises OnPropertyChanged with the property's name, so bound views
 * refresh only on real changes. DataFormats is rebuilt on every read and is left out of XML
 * serialization.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using RALNOZA.PritaLio.PritaLioInterface;

namespace RALNOZA.PritaLio.Plugins.ResultPlugins
{
     [Serializable]
    public class DataGridResultPluginSettings : BindableObject
    {
        private bool skipGrid;
        public bool SkipGrid
        {
            get { return skipGrid; }
            set
            {
                if (skipGrid == value)
                    return;

                skipGrid = value;
                OnPropertyChanged("SkipGrid");
            }
        }


        private bool exportToExcel;
        public bool ExportToExcel
        {
            get { return exportToExcel; }
            set
            {
                if (exportToExcel == value)
                    return;

                exportToExcel = value;
                OnPropertyChanged("ExportToExcel");
            }
        }


        private bool exportToCsv;
        public bool ExportToCsv
        {
            get { return exportToCsv; }
            set
            {
                if (exportToCsv == value)
                    return;

                exportToCsv = value;
                OnPropertyChanged("ExportToCsv");
            }
        }

        /// <summary>
        /// Starts as FormatTypes.NoFormat. The setter does not check that a new value is one of the
        /// DataFormats keys.
        /// </summary>
        private string currentDataFormat = FormatTypes.NoFormat;
        public string CurrentDataFormat
        {
            get { return currentDataFormat; }
            set
            {
                if (currentDataFormat == value)
                    return;

                currentDataFormat = value;
                OnPropertyChanged("CurrentDataFormat");
            }
        }

        /// <summary>
        /// Offers four choices, each key equal to its value. WideView and Extended from FormatTypes
        /// are not included, so a list bound to this property cannot select them.
        /// </summary>
        [XmlIgnore()]
        public IDictionary DataFormats
        {
            get
            {
                IDictionary data = new Dictionary<string, string>();
                data.Add(FormatTypes.NoFormat, FormatTypes.NoFormat);
                data.Add(FormatTypes.StatisticsView, FormatTypes.StatisticsView);
                data.Add(FormatTypes.LongView, FormatTypes.LongView);
                data.Add(FormatTypes.LongWideView, FormatTypes.LongWideView);
                return data;
            }
        }
    }
}
