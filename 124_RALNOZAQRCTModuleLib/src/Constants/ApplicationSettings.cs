/*
 * Holds the module's persisted settings: library modes, QMSL logging options, F3 message filter
 * values, the NV definition file list, status polling and QMSL IP server connection values. Each
 * field starts from a DefaultConfig constant or a literal, and the public properties carry
 * XmlSerializer attributes so the whole object can round-trip through XML. Most string setters
 * ignore null or empty input and keep the previous value, and setters raise PropertyChanged only
 * when they store something, so bound views refresh. ResetQMSLSettings and LoadDefaults write
 * fields directly, so neither raises change notifications.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace RALNOZA.QRCT.ModuleLib.Constants
{
    public class ApplicationSettings : INotifyPropertyChanged
    {
        private string m_MSMMDMLibMode = DefaultConfig.MSMMDM_LIB_MODE;
        private string m_APQLibMode = DefaultConfig.APQ_LIB_MODE;
        private string m_QDLLibMode = DefaultConfig.QDL_LIB_MODE;

        private bool m_qmslLogEnabled = DefaultConfig.IS_QMSL_LOG_ENABLED;
        private string m_qmslLogFolder = DefaultConfig.QMSL_LOG_FOLDER;
        private bool m_qmslEnableLogDelete = DefaultConfig.IS_QMSL_LOG_DELETE_ENABLED;
        private short m_qmslDaysToKeepLogs = DefaultConfig.DAYS_TO_KEEP_QMSL_LOGS;
        private string m_customXMLFolder = DefaultConfig.CUSTOM_XML_FOLDER;

        private string m_f3Qsr4FilePath = DefaultConfig.F3_QSR4_FILE;
        private string m_f3SSID = DefaultConfig.F3_SSID;
        private string m_f3Mask = DefaultConfig.F3_MASK;
        /// <summary>
        /// Unlike the other F3 values these start empty rather than from DefaultConfig, and because
        /// their setters reject empty strings, none of them can be cleared again through its
        /// property once set.
        /// </summary>
        private string m_f3FileName = string.Empty;
        private string m_f3Line = string.Empty;
        private string m_f3Message = string.Empty;

        /// <summary>
        /// Starts empty; LoadDefaults replaces it with the configured default list.
        /// </summary>
        private List<string> m_nvDefFileList = new List<string>();

        private string m_qmslLogMask = DefaultConfig.QMSL_LOG_MASK;
        private string m_qmslLogFilter = DefaultConfig.QMSL_LOG_FILTER;
        private bool m_statusPollingEnabled = DefaultConfig.IS_STATUS_POLLING_ENABLED;
        /// <summary>
        /// Kept as a string; the only check is the non-empty one in the setter.
        /// </summary>
        private string m_QMSL_IP_Server_Port = "2500"; // Default: "2500"
        private UInt32 m_QMSL_IP_Server_Init_Connection_Timeout_In_Sec = 20; // Default: 20

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor; the field initializers run
        /// first, so any element missing from the XML leaves its default in place.
        /// </summary>
        public ApplicationSettings() { }

        [XmlElement]
        public string MSMMDMLibraryMode
        {
            get
            { return m_MSMMDMLibMode; }
            set
            {
                // An empty assignment is silently dropped rather than reset, so the previous mode
                // stays in effect.
                if (!string.IsNullOrEmpty(value))
                {
                    m_MSMMDMLibMode = value;
                    NotifyPropertyChanged("MSMMDMLibraryMode");
                }
            }
        }

        [XmlElement]
        public string APQLibraryMode
        {
            get
            { return m_APQLibMode; }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    m_APQLibMode = value;
                    NotifyPropertyChanged("APQLibraryMode");
                }
            }
        }

        [XmlElement]
        public string QDLLibraryMode
        {
            get
            { return m_QDLLibMode; }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    m_QDLLibMode = value;
                    NotifyPropertyChanged("QDLLibraryMode");
                }
            }
        }

        [XmlElement]
        public bool IsQMSLLogEnabled
        {
            get
            { return m_qmslLogEnabled; }
            set
            {
                // Boolean setters store and notify on every assignment, even when the value is
                // unchanged.
                m_qmslLogEnabled = value;
                NotifyPropertyChanged("IsQMSLLogEnabled");
            }
        }

        [XmlElement]
        public string QMSLLogFolder
        {
            get
            { return m_qmslLogFolder; }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    m_qmslLogFolder = value;
                    NotifyPropertyChanged("QMSLLogFolder");
                }
            }
        }

        [XmlElement]
        public string QmslLogMask
        {
            get
            { return m_qmslLogMask; }
            set
            {
                // Unlike the folder properties, mask and filter accept any value, including null
                // or empty.
                m_qmslLogMask = value;
                NotifyPropertyChanged("QmslLogMask");
            }
        }

        [XmlElement]
        public string QmslLogFilter
        {
            get
            { return m_qmslLogFilter; }
            set
            {
                m_qmslLogFilter = value;
                NotifyPropertyChanged("QmslLogFilter");
            }
        }

        [XmlElement]
        public bool IsQMSLLogDeleteEnabled
        {
            get
            { return m_qmslEnableLogDelete; }
            set
            {
                m_qmslEnableLogDelete = value;
                NotifyPropertyChanged("IsQMSLLogDeleteEnabled");
            }
        }

        [XmlElement]
        public short DaysToKeepQMSLLogs
        {
            get
            { return m_qmslDaysToKeepLogs; }
            set
            {
                // Zero and negative counts are ignored; for example, setting -5 keeps the previous
                // count and raises no notification.
                if (value > 0)
                {
                    m_qmslDaysToKeepLogs = value;
                    NotifyPropertyChanged("DaysToKeepQMSLLogs");
                }
            }
        }

        [XmlElement]
        public string CustomXMLFolder
        {
            get
            { return m_customXMLFolder; }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    m_customXMLFolder = value;
                    NotifyPropertyChanged("CustomXMLFolder");
                }
            }
        }

        [XmlElement]
        public string F3Qsr4FilePath
        {
            get { return m_f3Qsr4FilePath; }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    m_f3Qsr4FilePath = value;
                    NotifyPropertyChanged("F3Qsr4FilePath");
                }
            }
        }

        [XmlElement]
        public string F3SSIDList
        {
            get { return m_f3SSID; }
            set
            {
                // The equality check skips redundant notifications; calling Equals is safe here
                // because the null and empty check runs first.
                if (!string.IsNullOrEmpty(value) && !value.Equals(m_f3SSID))
                {
                    m_f3SSID = value;
                    NotifyPropertyChanged("F3SSIDList");
                }
            }
        }

        [XmlElement]
        public string F3MaskValue
        {
            get { return m_f3Mask; }
            set
            {
                if (!string.IsNullOrEmpty(value) && !value.Equals(m_f3Mask))
                {
                    m_f3Mask = value;
                    NotifyPropertyChanged("F3MaskValue");
                }
            }
        }

        [XmlElement]
        public string F3FileName
        {
            get { return m_f3FileName; }
            set
            {
                if (!string.IsNullOrEmpty(value) && !value.Equals(m_f3FileName))
                {
                    m_f3FileName = value;
                    NotifyPropertyChanged("F3FileName");
                }
            }
        }

        [XmlElement]
        public string F3Line
        {
            get { return m_f3Line; }
            set
            {
                if (!string.IsNullOrEmpty(value) && !value.Equals(m_f3Line))
                {
                    m_f3Line = value;
                    NotifyPropertyChanged("F3Line");
                }
            }
        }

        [XmlElement]
        public string F3Message
        {
            get { return m_f3Message; }
            set
            {
                if (!string.IsNullOrEmpty(value) && !value.Equals(m_f3Message))
                {
                    m_f3Message = value;
                    NotifyPropertyChanged("F3Message");
                }
            }
        }

        [XmlArray]
        [XmlArrayItem(typeof(string), ElementName = "File")]
        public List<string> NvDefinitionFiles
        {
            get
            {
                // Each read rebuilds the list, keeping the first occurrence of each entry in its
                // original order with case-sensitive comparison, then drops blank entries. For
                // example, {"a.xml","a.xml"," ","b.xml"} becomes {"a.xml","b.xml"}. Because ToList
                // creates a new list, a reference returned by an earlier read no longer tracks the
                // field.
                m_nvDefFileList = m_nvDefFileList.Distinct().ToList<string>();
                // This runs after Distinct, so distinct blank entries such as "" and " " both
                // survive deduplication and are removed here.
                m_nvDefFileList.RemoveAll(file => string.IsNullOrWhiteSpace(file));
                return m_nvDefFileList;
            }
            set
            {
                // Stores the caller's list as given without filtering; duplicates and blanks are
                // removed only on the next read.
                m_nvDefFileList = value;
                NotifyPropertyChanged("NvDefinitionFiles");
            }
        }

        [XmlElement]
        public bool StatusPollingEnabled
        {
            get { return m_statusPollingEnabled; }
            set
            {
                m_statusPollingEnabled = value;
                NotifyPropertyChanged("StatusPollingEnabled");
            }
        }

        [XmlElement]
        public string QMSL_IP_Server_Port
        {
            get { return m_QMSL_IP_Server_Port; }
            set
            {
                // No parsing or range check is done; any non-empty text is accepted as the port.
                if (!string.IsNullOrEmpty(value))
                {
                    m_QMSL_IP_Server_Port = value;
                    NotifyPropertyChanged("QMSL_IP_Server_Port");
                }
            }
        }

        [XmlElement]
        public UInt32 QMSL_IP_Server_Port_Initial_Connection_Timeout_In_Sec
        {
            get { return m_QMSL_IP_Server_Init_Connection_Timeout_In_Sec; }
            set
            {
                // Any unsigned value is accepted, including zero.
                m_QMSL_IP_Server_Init_Connection_Timeout_In_Sec = value;
                NotifyPropertyChanged("QMSL_IP_Server_Port_Initial_Connection_Timeout_In_Sec");
            }
        }

        /// <summary>
        /// Raised by NotifyPropertyChanged with the public property name, not the field name, so
        /// bindings match.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Restores only the QMSL log options and status polling. Library modes, the custom XML
        /// folder, F3 values, NV files and the IP server port and timeout are left untouched.
        /// Fields are written directly, so bound views are not notified of the reset.
        /// </summary>
        public void ResetQMSLSettings()
        {
            m_qmslLogEnabled = DefaultConfig.IS_QMSL_LOG_ENABLED;
            m_qmslLogFolder = DefaultConfig.QMSL_LOG_FOLDER;
            m_qmslEnableLogDelete = DefaultConfig.IS_QMSL_LOG_DELETE_ENABLED;
            m_qmslDaysToKeepLogs = DefaultConfig.DAYS_TO_KEEP_QMSL_LOGS;
            m_qmslLogMask = DefaultConfig.QMSL_LOG_MASK;
            m_qmslLogFilter = DefaultConfig.QMSL_LOG_FILTER;
            m_statusPollingEnabled = DefaultConfig.IS_STATUS_POLLING_ENABLED;
        }

        /// <summary>
        /// This gets the default values from DefaultConfig class.
        /// </summary>
        internal void LoadDefaults()
        {
            // Only the NV definition list is taken here; every other field already received its
            // default from an initializer at construction. The setter is bypassed, so no change
            // notification is raised.
            m_nvDefFileList = DefaultConfig.NV_DEFINITION_FILES;
        }

        private void NotifyPropertyChanged(string propertyName)
        {
            // Without subscribers the event is null; the check avoids invoking it in that case.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
