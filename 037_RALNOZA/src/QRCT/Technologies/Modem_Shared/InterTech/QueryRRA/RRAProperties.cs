/*
 * Models the settings for an RRA query as a view-facing object. RRAProperties holds subscription,
 * technology, sub-technology, band, bandwidth, RxTxIndicator, chain, resource, reason and
 * subcarrier-spacing selections as QComboBoxViewModel instances. It also holds text fields for
 * carrier index, channel and bandwidth part, plus a list of RFMContext entries, each grouping
 * per-path text values such as RfmDevice, SignalPath, AntennaPath and PLLID. Callers must run
 * RRAProperties.Init before using RFMContextProperties, and RFMContext.Init to give a new entry
 * its display defaults. Both types raise PropertyChanged only from the setters backed by private
 * fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;
using RALNOZA.QRCT.ModuleLib.Controls;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.QueryRRA
{
    class RRAProperties : INotifyPropertyChanged
    {
        /// <summary>
        /// Unlike the bool SelectCarrier in the ARA properties, this one is a string, and it has no
        /// PropertyType attribute.
        /// </summary>
        [Order(0)]
        public string SelectCarrier { get; set; }

        [Order(1), PropertyType(1)]
        public QComboBoxViewModel SubscriptionIndex { get; set; }

        [Order(2), PropertyType(2)]
        public QComboBoxViewModel Technology { get; set; }

        private string carrierIndex;
        /// <summary>
        /// Order and PropertyType differ here: this is Order 3 but PropertyType 8, so the two
        /// numberings cannot be assumed equal anywhere in this class.
        /// </summary>
        [Order(3), PropertyType(8)]
        public string CarrierIndex
        {
            get { return carrierIndex; }
            set
            {
                if (carrierIndex != value)
                {
                    carrierIndex = value;
                    NotifyPropertyChanged("CarrierIndex");
                }
            }
        }

        [Order(4), PropertyType(3)]
        public QComboBoxViewModel Band { get; set; }


        private string channel;
        [Order(5), PropertyType(4)]
        public string Channel
        {
            get { return channel; }
            set
            {
                if (channel != value)
                {
                    channel = value;
                    NotifyPropertyChanged("Channel");
                }
            }
        }
        [Order(6), PropertyType(5)]
        public QComboBoxViewModel Bandwidth { get; set; }

        [Order(7), PropertyType(6)]
        public QComboBoxViewModel RxTxIndicator { get; set; }

        [Order(8), PropertyType(7)]
        public QComboBoxViewModel ChainIndex { get; set; }

        /// <summary>
        /// Order 9 is not used; ResourceType follows ChainIndex at Order 8 with Order 10.
        /// </summary>
        [Order(10), PropertyType(9)]
        public QComboBoxViewModel ResourceType { get; set; }

        [Order(11), PropertyType(10)]
        public QComboBoxViewModel ReasonType { get; set; }

        /// <summary>
        /// Has an Order but no PropertyType, and it is null until Init runs.
        /// </summary>
        [Order(12)]
        public List<RFMContext> RFMContextProperties { get; set; }

        /// <summary>
        /// Assigns a new empty list, discarding any RFMContext entries already held; it neither
        /// adds a default entry nor calls RFMContext.Init.
        /// </summary>
        public void Init()
        {
            RFMContextProperties = new List<RFMContext>();
            
        }

        /// <summary>
        /// Its Order value 13 follows RFMContextProperties at 12, regardless of appearing after
        /// Init in the source.
        /// </summary>
        [Order(13), PropertyType(18)]
        public QComboBoxViewModel SubTechnology { get; set; }

        /// <summary>
        /// This bool shares its name with the RFMContext class. In type positions such as
        /// List&lt;RFMContext&gt; the name still resolves to the class, because lookup there
        /// considers only types.
        /// </summary>
        [Order(14), PropertyType(19)]
        public bool RFMContext { get; set; }

        private string bandwidthPart;
        [Order(15), PropertyType(21)]
        public string BandwidthPart
        {
            get { return bandwidthPart; }
            set
            {
                if (bandwidthPart != value)
                {
                    bandwidthPart = value;
                    NotifyPropertyChanged("BandwidthPart");
                }
            }
        }

        [Order(16), PropertyType(22)]
        public QComboBoxViewModel SubCarrierSpacing { get; set; }
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(String propertyName)
        {
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

    }

    /// <summary>
    /// One path entry inside RRAProperties.RFMContextProperties. Its members carry only
    /// PropertyType attributes (12 to 16, 20, and 23 to 25) and no Order.
    /// </summary>
    class RFMContext : INotifyPropertyChanged
    {

        private string rfmDevice;
        [PropertyType(12)]
        public string RfmDevice
        {
            get { return rfmDevice; }
            set
            {
                if (rfmDevice != value)
                {
                    rfmDevice = value;
                    NotifyPropertyChanged("RfmDevice");
                }
            }
        }


        private string signalPath;
        [PropertyType(13)]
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
        [PropertyType(14)]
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


        private string antennaNumber;
        [PropertyType(15)]
        public string AntennaNumber
        {
            get { return antennaNumber; }
            set
            {
                if (antennaNumber != value)
                {
                    antennaNumber = value;
                    NotifyPropertyChanged("AntennaNumber");
                }
            }
        }


        private string pllID;
        [PropertyType(16)]
        public string PLLID
        {
            get { return pllID; }
            set
            {
                if (pllID != value)
                {
                    pllID = value;
                    NotifyPropertyChanged("PLLID");
                }
            }
        }

        /// <summary>
        /// PathFilterType is an auto-property: it never notifies, and Init leaves it null.
        /// </summary>
        [PropertyType(20)]
        public string PathFilterType { get; set; }

        private string msim_tune_away;
        [PropertyType(23)]
        public string Msim_Tune_Away
        {
            get { return msim_tune_away; }
            set
            {
                if (msim_tune_away != value)
                {
                    msim_tune_away = value;
                    NotifyPropertyChanged("Msim_Tune_Away");
                }
            }
        }

        private string nbID;
        [PropertyType(24)]
        public string NBID
        {
            get { return nbID; }
            set
            {
                if (nbID != value)
                {
                    nbID = value;
                    NotifyPropertyChanged("NBID");
                }
            }
        }

        private string laneID;
        [PropertyType(25)]
        public string LaneID
        {
            get { return laneID; }
            set
            {
                if (laneID != value)
                {
                    laneID = value;
                    NotifyPropertyChanged("LaneID");
                }
            }
        }

        /// <summary>
        /// Sets eight string properties to "---". Each setter raises PropertyChanged only if the
        /// value changes, so on a fresh object all eight notify once, and a second Init raises
        /// none.
        /// </summary>
        public void Init()
        {
            RfmDevice = "---";
            SignalPath = "---";
            AntennaPath = "---";
            AntennaNumber = "---";
            PLLID = "---";
            Msim_Tune_Away = "---";
            NBID = "---";
            LaneID = "---";
                
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Checks PropertyChanged for null, so raising with no subscribers does nothing.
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
