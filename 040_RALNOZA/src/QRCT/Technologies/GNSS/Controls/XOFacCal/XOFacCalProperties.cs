/*
 * Holds the text values that a bound view shows and edits: three input settings and sixteen result
 * fields, all kept as strings. Each string property stores its value in a private field and raises
 * PropertyChanged with its own name, but only when the new value differs from the stored one. The
 * constructor calls ResetProperties, which restores the input defaults and blanks the results.
 * Callers can also reset either group alone, for example clearing old results before a new run
 * while keeping what the user entered.
 */
using System.ComponentModel;
using RALNOZA.QRCT.ModuleLib.Controls;

namespace RALNOZA.QRCT.Technologies.GNSS.Controls.XOFacCal
{
    /// <summary>
    /// Implements INotifyPropertyChanged so data binding can follow changes; the one exception is
    /// cmbXTALMode, which raises no notification.
    /// </summary>
    internal class XOFacCalProperties : INotifyPropertyChanged
    {
        public string CenterFreq
        {
            get { return strCenterFreq; }
            set
            {
                // String != compares by value, so assigning an equal string such as "1575420"
                // again leaves the field alone and raises no event; this keeps bound views from
                // refreshing for nothing.
                if (strCenterFreq != value)
                {
                    strCenterFreq = value;
                    // The name passed must match the property name exactly, or a bound view will
                    // not pick up the change.
                    NotifyPropertyChanged("CenterFreq");
                }
            }
        }

        public string FreqOffest
        {
            get { return strFreqOffest; }
            set
            {
                if (strFreqOffest != value)
                {
                    strFreqOffest = value;
                    // The event name keeps the property's own spelling "FreqOffest"; bindings must
                    // use the same spelling to refresh.
                    NotifyPropertyChanged("FreqOffest");
                }
            }
        }

        public string PowerLevel
        {
            get { return strPowerLevel; }
            set
            {
                if (strPowerLevel != value)
                {
                    strPowerLevel = value;
                    NotifyPropertyChanged("PowerLevel");
                }
            }
        }

        /// <summary>
        /// Auto-property with no change notification and no reset, so it stays null until a caller
        /// assigns it, and a view bound to it will not see a later replacement.
        /// </summary>
        public QComboBoxViewModel cmbXTALMode { get; set; }


        public string PreFreqError
        {
            get { return strPreFreqError; }
            set
            {
                if (strPreFreqError != value)
                {
                    strPreFreqError = value;
                    NotifyPropertyChanged("PreFreqError");
                }
            }
        }

        public string PostFreqError
        {
            get { return strPostFreqError; }
            set
            {
                if (strPostFreqError != value)
                {
                    strPostFreqError = value;
                    NotifyPropertyChanged("PostFreqError");
                }
            }
        }

        public string PreTemp
        {
            get { return strPreTemp; }
            set
            {
                if (strPreTemp != value)
                {
                    strPreTemp = value;
                    NotifyPropertyChanged("PreTemp");
                }
            }
        }

        public string PostTemp
        {
            get { return strPostTemp; }
            set
            {
                if (strPostTemp != value)
                {
                    strPostTemp = value;
                    NotifyPropertyChanged("PostTemp");
                }
            }
        }

        public string C3
        {
            get { return strC3; }
            set
            {
                if (strC3 != value)
                {
                    strC3 = value;
                    NotifyPropertyChanged("C3");
                }
            }
        }

        public string C2
        {
            get { return strC2; }
            set
            {
                if (strC2 != value)
                {
                    strC2 = value;
                    NotifyPropertyChanged("C2");
                }
            }
        }

        public string C1
        {
            get { return strC1; }
            set
            {
                if (strC1 != value)
                {
                    strC1 = value;
                    NotifyPropertyChanged("C1");
                }
            }
        }

        public string C0
        {
            get { return strC0; }
            set
            {
                if (strC0 != value)
                {
                    strC0 = value;
                    NotifyPropertyChanged("C0");
                }
            }
        }

        public string T0
        {
            get { return strT0; }
            set
            {
                if (strT0 != value)
                {
                    strT0 = value;
                    NotifyPropertyChanged("T0");
                }
            }
        }

        public string T0P
        {
            get { return strT0P; }
            set
            {
                if (strT0P != value)
                {
                    strT0P = value;
                    NotifyPropertyChanged("T0P");
                }
            }
        }

        public string P
        {
            get { return strP; }
            set
            {
                if (strP != value)
                {
                    strP = value;
                    NotifyPropertyChanged("P");
                }
            }
        }
        public string CNo
        {
            get { return strCNo; }
            set
            {
                if (strCNo != value)
                {
                    strCNo = value;
                    NotifyPropertyChanged("CNo");
                }
            }
        }

        public string PreXoTrim
        {
            get { return strPreXoTrim; }
            set
            {
                if (strPreXoTrim != value)
                {
                    strPreXoTrim = value;
                    NotifyPropertyChanged("PreXoTrim");
                }
            }
        }

        public string PostXoTrim
        {
            get { return strPostXoTrim; }
            set
            {
                if (strPostXoTrim != value)
                {
                    strPostXoTrim = value;
                    NotifyPropertyChanged("PostXoTrim");
                }
            }
        }

        public string FailReason
        {
            get { return strFailReason; }
            set
            {
                if (strFailReason != value)
                {
                    strFailReason = value;
                    NotifyPropertyChanged("FailReason");
                }
            }
        }

        public string BranenoInd
        {
            get { return strBranenoInd; }
            set
            {
                if (strBranenoInd != value)
                {
                    strBranenoInd = value;
                    NotifyPropertyChanged("BranenoInd");
                }
            }
        }


        /// <summary>
        /// Backing fields start as null; the constructor's reset replaces every one with a default
        /// or an empty string before any caller can read them.
        /// </summary>
        private string strCenterFreq;
        private string strFreqOffest;
        private string strPowerLevel;

        private string strPreFreqError;
        private string strPostFreqError;
        private string strPreTemp;
        private string strPostTemp;
        private string strC3;
        private string strC2;
        private string strC1;
        private string strC0;
        private string strT0;
        private string strT0P;
        private string strP;
        private string strCNo;
        private string strPreXoTrim;
        private string strPostXoTrim;
        private string strFailReason;
        private string strBranenoInd;

        // Constructor
        public XOFacCalProperties()
        {
            // At construction nothing has subscribed to PropertyChanged yet, so the reset only
            // sets fields and no handler runs, even though each value changes from null.
            ResetProperties();
        }


        public event PropertyChangedEventHandler PropertyChanged;

        // Used to notify View that a property was changed  each time the property is updated
        private void NotifyPropertyChanged(string propertyName)
        {
            // With no subscribers the event field is null, so the check skips raising it instead
            // of calling through a null delegate.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        private void ResetProperties()
        {
            // Inputs are reset first and then outputs, and each assignment goes through its
            // property setter, so any listener receives one event per field whose value actually
            // changes.
            ResetInputProperties();
            ResetOutputProperties();
        }

        public void ResetInputProperties()
        {
            // Restores the default input strings through the setters; a field that already holds
            // its default raises no event.
            CenterFreq = "1575420";
            FreqOffest = "200000";
            PowerLevel = "-110";
        }

        public void ResetOutputProperties()
        {
            // Setting "" clears a result; if PreTemp holds "25", this raises one PreTemp event,
            // and calling the method again raises none because the value is already "".
            PreFreqError = "";
            PostFreqError = "";
            PreTemp = "";
            PostTemp = "";
            C3 = "";
            C2 = "";
            C1 = "";
            C0 = "";
            T0 = "";
            T0P = "";
            P = "";
            CNo = "";
            PreXoTrim = "";
            PostXoTrim = "";
            FailReason = "";
            BranenoInd = "";
        }
    }
}
