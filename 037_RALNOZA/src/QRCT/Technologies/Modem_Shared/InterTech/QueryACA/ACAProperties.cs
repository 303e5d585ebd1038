/*
 * Holds one set of carrier and antenna query fields as strings, each tagged with an Order value
 * from 0 to 17 and, except SelectCarrier, a PropertyType number from 1 to 17 that matches its
 * Order. Only PLLID has a notifying setter; the other seventeen are plain auto-properties that
 * raise no PropertyChanged event when set. Init puts all eighteen fields into a "---" placeholder
 * state; before it runs, every field is null.
 */
using System;
using System.Windows.Controls;
using System.ComponentModel;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.QueryACA
{
    class ACAProperties : INotifyPropertyChanged
    {
        /// <summary>
        /// SelectCarrier is the only field with an Order value and no PropertyType tag.
        /// </summary>
        [OrderAttribute(0)]
        public string SelectCarrier { get; set; }

        [OrderAttribute(1)]
        [PropertyTypeAttribute(1UL)]
        public string SubscriptionIndex { get; set; }

        [OrderAttribute(2)]
        [PropertyTypeAttribute(2UL)]
        public String Technology { get; set; }

        [OrderAttribute(3)]
        [PropertyTypeAttribute(3UL)]
        public string RxTxIndicator { get; set; }

        [OrderAttribute(4)]
        [PropertyTypeAttribute(4UL)]
        public string ChainIndex { get; set; }

        [OrderAttribute(5)]
        [PropertyTypeAttribute(5UL)]
        public string CarrierIndex { get; set; }

        [OrderAttribute(6)]
        [PropertyTypeAttribute(6UL)]
        public string RfmDevice { get; set; }

        [OrderAttribute(7)]
        [PropertyTypeAttribute(7UL)]
        public string SignalPath { get; set; }

        [OrderAttribute(8)]
        [PropertyTypeAttribute(8UL)]
        public string AntennaPath { get; set; }

        [OrderAttribute(9)]
        [PropertyTypeAttribute(9UL)]
        public string AntennaNumber { get; set; }

        [OrderAttribute(10)]
        [PropertyTypeAttribute(10UL)]
        public string CurrentASDIVConfig { get; set; }

        [OrderAttribute(11)]
        [PropertyTypeAttribute(11UL)]
        public string CurrentCalibrationState { get; set; }

        [OrderAttribute(12)]
        [PropertyTypeAttribute(12UL)]
        public string PendingASDIVConfig { get; set; }

        [OrderAttribute(13)]
        [PropertyTypeAttribute(13UL)]
        public string PendingCalibrationState { get; set; }

        /// <summary>
        /// Backing store for PLLID, null until Init or a caller assigns it.
        /// </summary>
        string pllId = null;
        [OrderAttribute(14)]
        [PropertyTypeAttribute(14UL)]
        public string PLLID {
            get
            {
                return pllId;
            }
            set
            {
                // Compares by string content, so calling Init twice raises PLLID's event only the
                // first time, when the value goes from null to "---".
                if (pllId != value)
                {
                    pllId = value;
                    NotifyPropertyChanged("PLLID");
                }
            }
        }

        [OrderAttribute(15)]
        [PropertyTypeAttribute(15UL)]
        public string Band { get; set; }

        [OrderAttribute(16)]
        [PropertyTypeAttribute(16UL)]
        public string Channel { get; set; }

        [OrderAttribute(17)]
        [PropertyTypeAttribute(17UL)]
        public string Bandwidth { get; set; }

        /// <summary>
        /// Assignment order does not matter because the fields are independent. Only the PLLID
        /// assignment goes through a notifying setter, so this is the only change here that a bound
        /// view is told about.
        /// </summary>
        public void Init()
        {
            SelectCarrier = "---";
            SubscriptionIndex = "---";
            Technology = "---";
            RxTxIndicator = "---";
            ChainIndex = "---";
            CarrierIndex = "---";
            RfmDevice = "---";
            SignalPath = "---";
            AntennaPath = "---";
            CurrentASDIVConfig = "---";
            CurrentCalibrationState = "---";
            PendingASDIVConfig = "---";
            PendingCalibrationState = "---";
            AntennaNumber = "---";
            PLLID = "---";
            Band = "---";
            Channel = "---";
            Bandwidth = "---";
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            // A null check guards against having no subscribers, since invoking a null event would
            // throw.
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
