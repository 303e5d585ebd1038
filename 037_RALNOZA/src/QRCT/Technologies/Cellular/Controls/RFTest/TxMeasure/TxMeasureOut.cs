/*
 * Carries the outcome of a Tx measurement as three error code strings that raise PropertyChanged
 * when their text changes, plus count-and-list pairs for properties and debug blobs. The counts
 * and lists are plain auto-properties, so setting them raises no event and a bound view is not
 * told of the change. Nothing keeps a count equal to the length of its list, so each one must be
 * set separately.
 */
using RALNOZA.QRCT.Technologies.Cellular.Common;
using System;
using System.Collections.Generic;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.TxMeasure
{
    class TxMeasureOut : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private string errorCode;
        [Order(1)]
        public string ErrorCode
        {
            get { return errorCode; }
            set
            {
                if (errorCode != value)
                {
                    errorCode = value;
                    NotifyPropertyChanged("ErrorCode");
                }
            }
        }

        private string errorCodeSpecific;
        [Order(2)]
        public string ErrorCodeSpecific
        {
            get { return errorCodeSpecific; }
            set
            {
                if (errorCodeSpecific != value)
                {
                    errorCodeSpecific = value;
                    NotifyPropertyChanged("ErrorCodeSpecific");
                }
            }
        }

        /// <summary>
        /// No check ties this to Properties.Count, so code that reads both must not assume they
        /// agree.
        /// </summary>
        [Order(3)]
        public uint NumProperties
        {
            get;
            set;
        }

        [Order(4)]
        public List<long> Properties
        {
            get;
            set;
        }

        [Order(5)]
        public uint NumDebugBlobs
        {
            get;
            set;
        }

        [Order(6)]
        public List<uint> BytesPerBlob
        {
            get;
            set;
        }

        [Order(7)]
        public uint TotalDebugDataBytes
        {
            get;
            set;
        }

        /// <summary>
        /// Stays null until assigned, as do the other list properties, because no constructor
        /// creates them.
        /// </summary>
        [Order(8)]
        public List<Byte[]> TotalDebugData
        {
            get;
            set;
        }

        private string errorCodeDebug;
        [Order(9)]
        public string ErrorCodeDebug
        {
            get { return errorCodeDebug; }
            set
            {
                if (errorCodeDebug != value)
                {
                    errorCodeDebug = value;
                    NotifyPropertyChanged("ErrorCodeDebug");
                }
            }
        }

        private void NotifyPropertyChanged(string propertyName)
        {
            // The null check skips raising the event when no handler is attached.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

    }
}
