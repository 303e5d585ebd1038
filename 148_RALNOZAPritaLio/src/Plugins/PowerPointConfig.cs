/*
 * Holds PowerPoint export settings as bindable properties that can be saved to XML with the
 * enclosing configuration. Each setter stores the value and then calls OnPropertyChanged with the
 * property's own name. Most setters return early when the value is unchanged, so they only notify
 * on a real change. In the shown code, DataMinerCommandLineConfiguration creates an instance
 * lazily through PPTConfig and reads Export and SourceFile to decide whether it can run and
 * whether to add the openoutfiles switch.
 */
using System;
using System.Xml.Serialization;
using RALNOZA.PritaLio.PritaLioInterface;

namespace RALNOZA.PritaLio.Plugins
{
    [Serializable]
    public class PowerPointConfig : BindableObject
    {
        private bool export;
        private bool slideOrientation;
        private bool stretchCharts;
        private short exportFormat;
        private string templateFile;
        private string outputFile;
        private string sourceFile;
        private bool isTemporarySourceFile;
        /// <summary>
        /// Starts true, so a new instance ignores statistical charts until this is set to false.
        /// XmlSerializer runs field initializers before it reads, so a saved file without this
        /// element also leaves it true.
        /// </summary>
        private bool ignoreStatisticalCharts = true;

        public bool Export
        {
            get { return this.export; }
            // Unlike most setters here, this one has no equality check, so assigning the current
            // value still raises OnPropertyChanged.
            set { this.export = value; OnPropertyChanged("Export"); }
        }

        public bool IgnoreStatisticalCharts
        {
            get { return this.ignoreStatisticalCharts; }
            set
            {
                if (this.ignoreStatisticalCharts == value) return;
                this.ignoreStatisticalCharts = value;
                OnPropertyChanged("IgnoreStatisticalCharts");
            }
        }

        public bool SlideOrientation
        {
            get { return this.slideOrientation; }
            set
            {
                if (this.slideOrientation == value) return;
                this.slideOrientation = value;
                OnPropertyChanged("SlideOrientation");
            }
        }

        public bool StretchCharts
        {
            get { return this.stretchCharts; }
            set
            {
                if (this.stretchCharts == value) return;
                this.stretchCharts = value;
                OnPropertyChanged("StretchCharts");
            }
        }

        public short ExportFormat
        {
            get { return this.exportFormat; }
            set
            {
                if (this.exportFormat == value) return;
                this.exportFormat = value;
                OnPropertyChanged("ExportFormat");
            }
        }

        public string TemplateFile
        {
            get { return this.templateFile; }
            set
            {
                if (this.templateFile == value) return;
                this.templateFile = value;
                OnPropertyChanged("TemplateFile");
            }
        }

        public string OutputFile
        {
            get { return this.outputFile; }
            set
            {
                if (this.outputFile == value) return;
                this.outputFile = value;
                OnPropertyChanged("OutputFile");
            }
        }

        public string SourceFile
        {
            get { return this.sourceFile; }
            set
            {
                if (this.sourceFile == value) return;
                this.sourceFile = value;
                OnPropertyChanged("SourceFile");
            }
        }
        /// <summary>
        /// XmlIgnore leaves this flag out of the saved XML, so a configuration read back from a
        /// file always has it false.
        /// </summary>
        [XmlIgnore]
        public bool IsTemporarySourceFile
        {
            get
            {
                return this.isTemporarySourceFile;
            }

            set
            {
                this.isTemporarySourceFile = value;
                OnPropertyChanged("IsTemporarySourceFile");
            }
        }
    }
}
