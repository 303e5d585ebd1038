using RALNOZA.PritaLio.PritaLioInterface;
using System.Xml.Serialization;

namespace RALNOZA.PritaLio.FormatDescriptorDataStructures
{
    /// <summary>
    /// This class will encapsulate all the PowerPoint exporting parameters and settings
    /// </summary>
    [System.SerializableAttribute()]
    public class PowerPointConfig : BindableObject
    {
        private bool export;
        /// <summary>
        /// Defaults to true; a fresh configuration skips the statistical charts unless told
        /// otherwise.
        /// </summary>
        private bool ignoreStatisticalCharts = true;
        private bool slideOrientation;
        private bool stretchCharts;
        /// <summary>
        /// Kept as a raw number; the meaning of each value is decided wherever the export reads it.
        /// </summary>
        private short exportFormat;
        private string templateFile;
        private string outputFile;
        string sourceFile;
        bool isTemporarySourceFile;

        /// <summary>
        /// Should a powerpoint be saved?
        /// </summary>
        public bool Export
        {
            get
            {
                return export;
            }
            set
            {
                // Unlike the other setters, this one raises the notice even when the value has not
                // changed.
                export = value;
                OnPropertyChanged("Export");
            }
        }

        /// <summary>
        /// Should the statistical distribution charts be not loaded?
        /// </summary>
        public bool IgnoreStatisticalCharts
        {
            get { return ignoreStatisticalCharts; }
            set { if (ignoreStatisticalCharts == value) return; ignoreStatisticalCharts = value; OnPropertyChanged("IgnoreStatisticalCharts"); }
        }

        /// <summary>
        /// poterait/landscape (slide orientation)
        /// </summary>
        public bool SlideOrientation
        {
            get { return slideOrientation; }
            set { if (slideOrientation == value) return; slideOrientation = value; OnPropertyChanged("SlideOrientation"); }
        }

        /// <summary>
        /// Support for changing the aspect ration of the charts
        /// </summary>
        public bool StretchCharts
        {
            get { return stretchCharts; }
            set { if (stretchCharts == value) return; stretchCharts = value; OnPropertyChanged("StretchCharts"); }
        }

        /// <summary>
        /// Saved as normal or KIOSK?
        /// </summary>
        public short ExportFormat
        {
            get { return exportFormat; }
            set { if (exportFormat == value) return; exportFormat = value; OnPropertyChanged("ExportFormat"); }
        }

        /// <summary>
        /// Which template should be used?
        /// </summary>
        public string TemplateFile
        {
            get { return templateFile; }
            set { if (templateFile == value) return; templateFile = value; OnPropertyChanged("TemplateFile"); }
        }
        
        /// <summary>
        /// Where should the powerpoint be saved?
        /// </summary>
        public string OutputFile
        {
            get { return outputFile; }
            set { if (outputFile == value) return; outputFile = value; OnPropertyChanged("OutputFile"); }
        }

        /// <summary>
        /// Powerpoint file to be used as source for updating from download database
        /// </summary>
        public string SourceFile
        {
            // Checked by CanRunDataMiner: when Export is set and this file exists, a run is
            // allowed without data files.
            get { return sourceFile; }
            set { if (sourceFile == value) return; sourceFile = value; OnPropertyChanged("SourceFile"); }
        }

        /// <summary>
        /// Helper for temporary files
        /// </summary>
        [XmlIgnore]
        public bool IsTemporarySourceFile
        {
            get { return isTemporarySourceFile; }
            set { isTemporarySourceFile = value; OnPropertyChanged("IsTemporarySourceFile"); }
        }
    }
}
