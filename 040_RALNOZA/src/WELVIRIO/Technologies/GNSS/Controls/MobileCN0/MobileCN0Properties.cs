/*
 * Holds the settings and results of a mobile CN0 measurement as a bindable object. Five properties
 * of type QComboBoxViewModel hold the search mode, capture size, integration count and GLONASS
 * frequency and hardware IDs. Ten string properties hold CN0 and frequency-offset results for GPS,
 * GLONASS, BDS, GAL and combined GPS L5 + GAL E5a. Each result setter stores a new value and
 * raises PropertyChanged with that property's own name, but only when the text differs.
 * ResetOutputProperties blanks all ten results, and the constructor calls it so the results start
 * as empty strings rather than null.
 */
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.Technologies.GNSS.Controls.MobileCN0;
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.GNSS.Controls.MobileCN0
{
    /// <summary>
    /// Mobile CN0 functionality properties
    /// </summary>
    internal class MobileCN0Properties : INotifyPropertyChanged
    {
        /// <summary>
        /// Properties for Events to do updates on the UI
        /// </summary>
        #region Public Events
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Data members
        /// <summary>
        /// Backing fields for the output properties. They are written through the property setters,
        /// not directly, so that every change notifies the UI.
        /// </summary>
        private string strGPSMbCN0Result;
        private string strGLOMbCN0Result;
        private string strBDSMbCN0Result;
        private string strGALMbCN0Result;
        private string strGpsL5GalE5aMbCN0Result;
        private string strGPSFreqOffset;
        private string strGLOFreqOffset;
        private string strBDSFreqOffset;
        private string strGALFreqOffset;
        private string strGpsL5GalE5aFreqOffset;
        #endregion

        #region Properties
        // In-Properties

        /// <summary>
        /// Search Mode: Warm, Cold, Full Cold, or number of coherent integrations
        /// </summary>
        public QComboBoxViewModel cmbMobileCN0SrchMode { get; set; }

        /// <summary>
        /// Output Capture size: 4ms, 20ms
        /// </summary>
        public QComboBoxViewModel cmbMobileCN0CaptureSize { get; set; }

        /// <summary>
        /// Number of non-coherent additions (number of captures)
        /// </summary>
        public QComboBoxViewModel cmbMobileCN0NumIntegration { get; set; }

        /// <summary>
        /// GLONASS Frequency ID
        /// </summary>
        public QComboBoxViewModel cmbGLOFreqID { get; set; }

        /// <summary>
        /// GLONASS HardWare ID
        /// </summary>
        public QComboBoxViewModel cmbGLOHWID { get; set; }

        // Out-Properties
        /// <summary>
        /// GPS CN0 result
        /// </summary>
        public string GPSMbCN0Result
        {
            get
            {
                return strGPSMbCN0Result;
            }

            set
            {
                // The string != operator compares text by value. If GPSMbCN0Result is set to
                // "45.2" twice in a row, only the first call stores the value and raises an event.
                if (strGPSMbCN0Result != value)
                {
                    strGPSMbCN0Result = value;
                    // The name passed here must match the property name exactly. With a misspelled
                    // name, views bound to GPSMbCN0Result would not refresh.
                    NotifyPropertyChanged("GPSMbCN0Result");
                }
            }
        }

        /// <summary>
        /// GLO CN0 result
        /// </summary>
        public string GLOMbCN0Result
        {
            get
            {
                return strGLOMbCN0Result;
            }

            set
            {
                if (strGLOMbCN0Result != value)
                {
                    strGLOMbCN0Result = value;
                    // Same change check and notification as the GPS result, keyed to
                    // GLOMbCN0Result.
                    NotifyPropertyChanged("GLOMbCN0Result");
                }
            }
        }

        /// <summary>
        /// BDS CN0 result
        /// </summary>
        public string BDSMbCN0Result
        {
            get
            {
                return strBDSMbCN0Result;
            }

            set
            {
                if (strBDSMbCN0Result != value)
                {
                    strBDSMbCN0Result = value;
                    NotifyPropertyChanged("BDSMbCN0Result");
                }
            }
        }

        /// <summary>
        /// GAL CN0 result
        /// </summary>
        public string GALMbCN0Result
        {
            get
            {
                return strGALMbCN0Result;
            }

            set
            {
                if (strGALMbCN0Result != value)
                {
                    strGALMbCN0Result = value;
                    NotifyPropertyChanged("GALMbCN0Result");
                }
            }
        }

        /// <summary>
        /// GPS L5 + GAL E5a CN0 result
        /// </summary>
        public string GpsL5GalE5aMbCN0Result
        {
            get
            {
                return strGpsL5GalE5aMbCN0Result;
            }

            set
            {
                // One result covers GPS L5 and GAL E5a together. This property and
                // GpsL5GalE5aFreqOffset are its only two outputs.
                if (strGpsL5GalE5aMbCN0Result != value)
                {
                    strGpsL5GalE5aMbCN0Result = value;
                    NotifyPropertyChanged("GpsL5GalE5aMbCN0Result");
                }
            }
        }

        /// <summary>
        /// GPS Frequency Offset result
        /// </summary>
        public string GPSFreqOffset
        {
            get
            {
                return strGPSFreqOffset;
            }

            set
            {
                if (strGPSFreqOffset != value)
                {
                    strGPSFreqOffset = value;
                    // Frequency offsets are kept as display strings, like the CN0 results. Any
                    // number formatting happens before this setter is called.
                    NotifyPropertyChanged("GPSFreqOffset");
                }
            }
        }

        /// <summary>
        /// GLO Frequency Offset result
        /// </summary>
        public string GLOFreqOffset
        {
            get
            {
                return strGLOFreqOffset;
            }

            set
            {
                if (strGLOFreqOffset != value)
                {
                    strGLOFreqOffset = value;
                    NotifyPropertyChanged("GLOFreqOffset");
                }
            }
        }

        /// <summary>
        /// BDS Frequency Offset result
        /// </summary>
        public string BDSFreqOffset
        {
            get
            {
                return strBDSFreqOffset;
            }

            set
            {
                if (strBDSFreqOffset != value)
                {
                    strBDSFreqOffset = value;
                    NotifyPropertyChanged("BDSFreqOffset");
                }
            }
        }

        /// <summary>
        /// GAL Frequency Offset result
        /// </summary>
        public string GALFreqOffset
        {
            get
            {
                return strGALFreqOffset;
            }

            set
            {
                if (strGALFreqOffset != value)
                {
                    strGALFreqOffset = value;
                    NotifyPropertyChanged("GALFreqOffset");
                }
            }
        }
        /// <summary>
        /// GPS L5 + GAL E5a Frequency Offset result
        /// </summary>
        public string GpsL5GalE5aFreqOffset
        {
            get
            {
                return strGpsL5GalE5aFreqOffset;
            }

            set
            {
                if (strGpsL5GalE5aFreqOffset != value)
                {
                    strGpsL5GalE5aFreqOffset = value;
                    // Last of the ten notifying setters. A new output property needs its own
                    // backing field, a setter of this form, and a line in ResetOutputProperties.
                    NotifyPropertyChanged("GpsL5GalE5aFreqOffset");
                }
            }
        }
        #endregion

        /// <summary>
        /// Mobile CN0 Properties Constructor
        /// </summary>
        public MobileCN0Properties()
        {
            // Clear Output Properties
            ResetOutputProperties();
        }

        /// <summary>
        /// Notify Property Changed
        /// </summary>
        /// <param name="propertyName">property name</param>
        private void NotifyPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null and nothing is raised. During construction no
            // handler is attached yet, so the reset in the constructor changes every field from
            // null to "" without raising events.
            if (PropertyChanged != null)
            {
                // Raised on the caller's thread. Any handler attached by a view runs synchronously
                // before the setter returns.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Clears every result, for example before a new capture. Each field that holds non-empty
        /// text raises one event. A field that is already "" raises none, so calling this twice in
        /// a row notifies only once per changed field.
        /// </summary>
        public void ResetOutputProperties()
        {
            // The assignments go through the properties, not the fields, so that bound views see
            // the blanks. The combo-box settings are left as they are.
            GPSMbCN0Result = "";
            GLOMbCN0Result = "";
            BDSMbCN0Result = "";
            GALMbCN0Result = "";
            GpsL5GalE5aMbCN0Result = "";
            GPSFreqOffset = "";
            GLOFreqOffset = "";
            BDSFreqOffset = "";
            GALFreqOffset = "";
            // Keep this list in step with the output properties. A result missing here would keep
            // its old value after a reset.
            GpsL5GalE5aFreqOffset = "";
        }
    }
}
