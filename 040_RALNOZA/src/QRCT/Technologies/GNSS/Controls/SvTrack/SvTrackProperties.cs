/*
 * Holds the satellite-selection values for an SV tracking control as strings, together with three
 * combo box view models. The five ID properties share one setter pattern: compare, store, then
 * raise PropertyChanged with the property's name, so bound views refresh only on real changes. The
 * constructor runs ResetProperties, which assigns the default values through those same setters.
 * This class never assigns the combo box view models.
 */
using System;
using System.ComponentModel;
using RALNOZA.QRCT.ModuleLib.Controls;

namespace RALNOZA.QRCT.Technologies.GNSS.Controls.SvTrack
{
    class SvTrackProperties: INotifyPropertyChanged
    {
        public QComboBoxViewModel cmbTestMode { get; set; }
        //Variables
        private String strGPSSvID;
        private String strGLOFreqID;
        private String strGLOHWChannel;
        private String strBDSSvID;
        private String strGALSvID;
        //Variable access methods
        public String GPSSvID
        {
            get
            {
                return strGPSSvID;
            }
            set
            {
                // String inequality compares values, so assigning an equal string (such as "1"
                // again) raises no event.
                if (strGPSSvID!= value)
                {
                    strGPSSvID = value;
                    // The name passed must match the property name exactly, or listeners watching
                    // "GPSSvID" will not refresh.
                    NotifyPropertyChanged("GPSSvID");
                }
            }
        }
        public String GLOFreqID
        {
            get
            {
                return strGLOFreqID;
            }
            set
            {
                if (strGLOFreqID != value)
                {
                    strGLOFreqID = value;
                    NotifyPropertyChanged("GLOFreqID");
                }
            }
        }
        public String GLOHWChannel
        {
            get
            {
                return strGLOHWChannel;
            }
            set
            {
                if (strGLOHWChannel != value)
                {
                    strGLOHWChannel = value;
                    NotifyPropertyChanged("GLOHWChannel");
                }
            }
        }
        public String BDSSvID
        {
            get
            {
                return strBDSSvID;
            }
            set
            {
                if (strBDSSvID != value)
                {
                    strBDSSvID = value;
                    NotifyPropertyChanged("BDSSvID");
                }
            }
        }
        public String GALSvID
        {
            get
            {
                return strGALSvID;
            }
            set
            {
                if (strGALSvID != value)
                {
                    strGALSvID = value;
                    NotifyPropertyChanged("GALSvID");
                }
            }
        }
        /// <summary>
        /// These auto-properties raise no change notification, so replacing an instance does not
        /// notify bound views.
        /// </summary>
        public QComboBoxViewModel cmbTrackingStartStateCommand { get; set; }
        public QComboBoxViewModel cmbTrackingStopStateCommand { get; set; }
        //Constructor
        public SvTrackProperties()
        {
            // No handler can be attached yet, so the setters fire no events during construction.
            ResetProperties();
        }
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string propertyName)
        {
            // The event is null when nothing has subscribed, and this check avoids a
            // NullReferenceException.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        public void ResetProperties()
        {
            // Calling this later notifies only for values that differ from these defaults. For
            // example, a BDSSvID of "9" raises an event, while a GPSSvID still at "1" does not.
            GPSSvID = "1";
            GLOFreqID = "0";
            GLOHWChannel = "0";
            BDSSvID = "6";
            GALSvID = "1";

        }

    }
}
