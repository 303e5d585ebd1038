/*
 * Holds report viewer options as plain read/write properties and converts them to and from an XML
 * string with XmlSerializer. SerializeToString writes each public property as an element under a
 * ReportSettings root, and DeserializeString reads such a string back. XmlSerializer builds the
 * object with the parameterless constructor before filling in elements, so the field initializers
 * act as defaults for any element missing from a stored string. The three flags and the charting
 * option therefore keep their initial values, while the other strings start null and the other
 * flags false.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace RALNOZA.QsprWebReportViewer
{
    [Serializable]
    public class ReportSettings
    {
        private bool displayLimits = true;
        public bool DisplayLimits 
        {
            get { return displayLimits; }
            set { displayLimits = value; }
        }

        private bool showSerialNumberInCharts = true;
        public bool ShowSerialNumberInCharts
        {
            get { return showSerialNumberInCharts; }
            set { showSerialNumberInCharts = value; }
        }

        private bool generateExcelAtEndOfTesting = true;
        public bool GenerateExcelAtEndOfTesting
        {
            get { return generateExcelAtEndOfTesting; }
            set { generateExcelAtEndOfTesting = value; }
        }


        /// <summary>
        /// A null string is left out of the XML, so it comes back as null after a round trip.
        /// </summary>
        private string formatDescriptor;
        public string FormatDescriptor
        {
            get { return formatDescriptor; }
            set { formatDescriptor = value; }
        }

        private string limitDescriptor;
        public string LimitDescriptor
        {
            get { return limitDescriptor; }
            set { limitDescriptor = value; }
        }

        private string customLimits;
        public string CustomLimits
        {
            get { return customLimits; }
            set { customLimits = value; }
        }

        /// <summary>
        /// The XML element takes the property name, LiveChartingOption, not the field name, so
        /// renaming the property changes the stored format.
        /// </summary>
        private int liveChartingOptions = 5;
        public int LiveChartingOption
        {
            get { return liveChartingOptions; }
            set { liveChartingOptions = value; }
        }

        private bool autoScroll;
        public bool AutoScroll
        {
            get { return autoScroll; }
            set { autoScroll = value; }
        }

        private bool enableDebugging;
        public bool EnableDebugging
        {
            get { return enableDebugging; }
            set { enableDebugging = value; }
        }

        private bool appendInGoNoGoMode;
        public bool AppendInGoNoGoMode
        {
            get { return appendInGoNoGoMode; }
            set { appendInGoNoGoMode = value; }
        }




        /// <summary>
        /// The XML declaration names utf-16, the StringWriter's encoding, whatever encoding the
        /// string is later saved in.
        /// </summary>
        public static string SerializeToString(ReportSettings reportSettings)
        {
            string settingsString = null;
            using (StringWriter writer = new StringWriter())
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ReportSettings));
                serializer.Serialize(writer, reportSettings);
                writer.Close();
                // StringWriter still returns its text after Close, so reading it here works.
                settingsString = writer.ToString();
            }
            return settingsString;
        }

        /// <summary>
        /// A null str throws from StringReader, and malformed XML or a different root element
        /// throws from the serializer instead of returning null.
        /// </summary>
        public static ReportSettings DeserializeString(string str)
        {
            ReportSettings reportSettings = null;
            using (StringReader reader = new StringReader(str))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ReportSettings));
                XmlReaderSettings xmlSettings = new XmlReaderSettings();
                // Ignore skips a DOCTYPE instead of throwing, and the null resolver keeps the
                // reader from fetching any external entity.
                xmlSettings.DtdProcessing = DtdProcessing.Ignore;
                xmlSettings.XmlResolver = null;
                object obj;
                using (XmlReader xmlReader = XmlReader.Create(reader, xmlSettings))
                {
                    obj = serializer.Deserialize(xmlReader);
                }
                reader.Close();
                reportSettings = obj as ReportSettings;
            }
            return reportSettings;
        }

    }
}
