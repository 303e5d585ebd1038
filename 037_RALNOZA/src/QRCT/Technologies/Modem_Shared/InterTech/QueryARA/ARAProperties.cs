/*
 * Describes a set of ARA query settings for a view: strings for CarrierIndex, DeviceIndex,
 * SignalPath, AntennaPath and PLLID, and combo-box view models for Band, RxTxIndicator and
 * ChainIndex. Every member carries an Order attribute, and each one except SelectCarrier also
 * carries a PropertyType attribute with the same number as its Order. The string properties raise
 * PropertyChanged when their value changes. SelectCarrier and the combo-box properties are
 * auto-properties that never notify.
 */
using System;
using System.ComponentModel;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;
using RALNOZA.QRCT.ModuleLib.Controls;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.QueryARA {
    class ARAProperties : INotifyPropertyChanged
    {
        /// <summary>
        /// SelectCarrier has no PropertyType attribute and, unlike the strings below, reassigning
        /// it raises no PropertyChanged.
        /// </summary>
        [Order(0)]
        public bool SelectCarrier { get; set; }

        private string carrierIndex;
        [Order(1),PropertyType(1)]
        public string CarrierIndex
        {
            get { return carrierIndex; }
            set
            {
                // String != compares by value, so setting the same text twice raises only one
                // notification, and assigning null over null raises none.
                if (carrierIndex != value)
                {
                    carrierIndex = value;
                    NotifyPropertyChanged("CarrierIndex");
                }
            }
        }

        /// <summary>
        /// Replacing the whole QComboBoxViewModel raises no PropertyChanged from this class.
        /// </summary>
        [Order(2), PropertyType(2)]
        public QComboBoxViewModel Band { get; set; }

        [Order(3), PropertyType(3)]
        public QComboBoxViewModel RxTxIndicator { get; set; }

        [Order(4), PropertyType(4)]
        public QComboBoxViewModel ChainIndex { get; set; }

        private string deviceIndex;
        [Order(5), PropertyType(5)]
        public string DeviceIndex
        {
            get { return deviceIndex; }
            set
            {
                if (deviceIndex != value)
                {
                    deviceIndex = value;
                    NotifyPropertyChanged("DeviceIndex");
                }
            }
        }

        private string signalPath;
        [Order(6), PropertyType(6)]
        public string SignalPath
        {
            get { return signalPath; }
            set
            {
                if (signalPath != value)
                {
                    signalPath = value;
                    NotifyPropertyChanged("SignalPath");
                }
            }
        }


        private string antennaPath;
        [Order(7), PropertyType(7)]
        public string AntennaPath
        {
            get { return antennaPath; }
            set
            {
                if (antennaPath != value)
                {
                    antennaPath = value;
                    NotifyPropertyChanged("AntennaPath");
                }
            }
        }


        private string pllId;
        [Order(8), PropertyType(8)]
        public string PLLID
        {
            get { return pllId; }
            set
            {
                if (pllId != value)
                {
                    pllId = value;
                    NotifyPropertyChanged("PLLID");
                }
            }
        }



        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised with the property name as a literal string, so renaming a property means updating
        /// the matching string in its setter.
        /// </summary>
        private void NotifyPropertyChanged(String propertyName)
        {
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

    }
}
