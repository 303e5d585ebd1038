/*
 * Holds the settings and results of an IQ capture test as bindable properties, each tagged with an
 * ordering attribute and, for the first eleven, a property-type attribute. The string and
 * combo-box entries are plain auto-properties, while the six numeric values are backed by private
 * fields and raise PropertyChanged through NotifyPropertyChanged, but only when a new value
 * differs. Init clears those numeric values back to zero.
 */
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;
using System.ComponentModel;
using System.Runtime.CompilerServices;


namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.IQCapture
{
    internal class IQCaptureProperties : INotifyPropertyChanged
    {
        #region Hidden_members
        /// <summary>
        /// Backing fields for the six notifying long properties; they start at zero like any long
        /// field, so a fresh instance and one after Init hold the same numbers.
        /// </summary>
        private long samplingFrequency;
        private long maxSampleSize;
        private long maxDiagSize;
        private long sampleOffset;
        private long numberOfSampleBytes;
        private long sampleDataFormat;
        #endregion

        #region Shown_members
        /// <summary>
        /// Order values run 1 to 17 without gaps across both string, combo-box and numeric members;
        /// a new member needs its own number in that sequence.
        /// </summary>
        [Order(1)]
        [PropertyType(Common.PropertieType.DBG_STR)]
        public string SubscriptionIndex { get; set; }

        [Order(2)]
        [PropertyType(Common.PropertieType.DBG_STR2)]
        public string Technology { get; set; }

        /// <summary>
        /// Auto-properties like this raise no PropertyChanged, so replacing the whole
        /// QComboBoxViewModel instance is not announced to listeners.
        /// </summary>
        [Order(3)]
        [PropertyType(Common.PropertieType.DBG_STR3)]
        public QComboBoxViewModel TxCarrier { get; set; }

        [Order(4)]
        [PropertyType(Common.PropertieType.DBG_STR4)]
        public QComboBoxViewModel RxCarrier { get; set; }

        [Order(5)]
        [PropertyType(Common.PropertieType.DBG_STR5)]
        public string RfmDevice { get; set; }



        [Order(6)]
        [PropertyType(Common.PropertieType.DBG_STR7)]
        public string IqCaptureActionGetConfig { get; set; }

        [Order(7)]
        [PropertyType(Common.PropertieType.DBG_STR8)]
        public string IqCaptureActionAcquire { get; set; }

        [Order(8)]
        [PropertyType(Common.PropertieType.DBG_STR9)]
        public string IqCaptureActionFetch { get; set; }

        [Order(9)]
        [PropertyType(Common.PropertieType.DBG_STR13)]
        public QComboBoxViewModel IqCaptureSourceValue { get; set; }

        [Order(10)]
        [PropertyType(Common.PropertieType.DBG_STR14)]
        public QComboBoxViewModel SampleSize { get; set; }

        [Order(11)]
        [PropertyType(Common.PropertieType.DBG_STR15)]
        public QComboBoxViewModel IqDataFormatValue { get; set; }


        /// <summary>
        /// Each numeric setter compares before storing: setting SamplingFrequency from 0 to 0
        /// raises nothing, while 0 to 1000 stores the value and raises one event named
        /// "SamplingFrequency".
        /// </summary>
        [Order(12)]
        public long SamplingFrequency
        {
            get { return samplingFrequency; }
            set
            {
                if (this.samplingFrequency != value)
                {
                    this.samplingFrequency = value;
                    // The name is a string literal, so it must be kept equal to the property name
                    // by hand if the property is renamed.
                    NotifyPropertyChanged("SamplingFrequency");
                }
            }
        }

        [Order(13)]
        public long MaxSampleSize
        {
            get { return maxSampleSize; }
            set
            {
                if (this.maxSampleSize != value)
                {
                    this.maxSampleSize = value;
                    NotifyPropertyChanged("MaxSampleSize");
                }
            }
        }

        [Order(14)]
        public long MaxDiagSize
        {
            get { return maxDiagSize; }
            set
            {
                if (this.maxDiagSize != value)
                {
                    this.maxDiagSize = value;
                    NotifyPropertyChanged("MaxDiagSize");
                }
            }
        }

        [Order(15)]
        public long SampleOffset
        {
            get { return sampleOffset; }
            set
            {
                if (this.sampleOffset != value)
                {
                    this.sampleOffset = value;
                    NotifyPropertyChanged("SampleOffset");
                }
            }
        }

        [Order(16)]
        public long NumberOfSampleBytes
        {
            get { return numberOfSampleBytes; }
            set
            {
                if (this.numberOfSampleBytes != value)
                {
                    this.numberOfSampleBytes = value;
                    NotifyPropertyChanged("NumberOfSampleBytes");
                }
            }
        }

        [Order(17)]
        public long SampleDataFormat
        {
            get { return sampleDataFormat; }
            set
            {
                if (this.sampleDataFormat != value)
                {
                    this.sampleDataFormat = value;
                    NotifyPropertyChanged("SampleDataFormat");
                }
            }
        }
        #endregion




        /// <summary>
        /// Only properties that are currently nonzero raise an event here; for example, with
        /// MaxSampleSize at 4096 and the rest at 0, exactly one PropertyChanged for "MaxSampleSize"
        /// fires. Strings and combo boxes are left unchanged.
        /// </summary>
        public void Init()
        {
            SamplingFrequency = 0;
            MaxSampleSize = 0;
            MaxDiagSize = 0;
            SampleOffset = 0;
            NumberOfSampleBytes = 0;
            SampleDataFormat = 0;
        }


        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with the given name for this instance; when no handler is
        /// attached, the event is null and the call does nothing.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }


    }
}
