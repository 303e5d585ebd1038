/*
 * Two bindable data holders, one for results and one for the inputs a form edits. In both, each
 * backed string property raises PropertyChanged only when its value actually changes. The input
 * class tags most properties with Order, XamlRowAttribute and PropertyType attributes that carry a
 * position, a row and a numeric type id. Its list and placeholder strings are set only by Init,
 * and the combo box view models are never created here.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Windows.Controls;
using System.ComponentModel;
using RALNOZA.QRCT.ModuleLib.Controls;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.MultiTech.RRA
{
    /// <summary>
    /// Result holder: only ErrorCode and ErrorCodeSpecific notify. NumProperties and Properties are
    /// plain auto-properties that raise no event, and nothing here keeps NumProperties equal to
    /// Properties.Count.
    /// </summary>
    class RRAOut : INotifyPropertyChanged
    {
        private string errorCode;
        public string ErrorCode
        {
            get { return errorCode; }
            set
            {
                // String != compares by value, so assigning the same text again, or null over
                // null, raises no event; only a real change reaches listeners.
                if (errorCode != value)
                {
                    errorCode = value;
                    NotifyPropertyChanged("ErrorCode");
                }
            }
        }

        private string errorCodeSpecific;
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

        public uint NumProperties { get; set; }
        public List<long> Properties { get; set; }

        /// <summary>
        /// Raised with the property name as a literal string, so renaming a property without
        /// updating its literal breaks bindings silently.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            // With no subscribers the event is null and the notification is skipped rather than
            // throwing.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// Input form model: Order runs 0 to 16 across the first seventeen properties. SelectCarrier,
    /// ENDC, RFMContextProperties, SubTechnology and RFMContext have no XamlRowAttribute. The seven
    /// trailing string properties carry PropertyType alone.
    /// </summary>
    public class RRAProperties : INotifyPropertyChanged
    {
        [Order(0)]
        public string SelectCarrier { set; get; }

        [Order(1)]
        [Constants.RadioConfigure.PropertyType(23UL)]
        public string ENDC { set; get; }

        /// <summary>
        /// The QComboBoxViewModel properties are plain auto-properties: swapping in a new instance
        /// raises no PropertyChanged, and they stay null until something outside this class assigns
        /// them.
        /// </summary>
        [Order(2)]
        [Constants.RadioConfigure.XamlRowAttribute(4u)]
        [Constants.RadioConfigure.PropertyType(1UL)]
        public QComboBoxViewModel SubscriptionIndex { set; get; }

        [Order(3)]
        [Constants.RadioConfigure.XamlRowAttribute(5u)]
        [Constants.RadioConfigure.PropertyType(2UL)]
        public QComboBoxViewModel Technology { set; get; }

        [Order(4)]
        [Constants.RadioConfigure.XamlRowAttribute(6u)]
        [Constants.RadioConfigure.PropertyType(3UL)]
        public QComboBoxViewModel Band { set; get; }

        /// <summary>
        /// Kept as text and not parsed or range-checked here, so any string, including empty, is
        /// accepted.
        /// </summary>
        private string channel;
        [Order(5)]
        [Constants.RadioConfigure.XamlRowAttribute(7u)]
        [Constants.RadioConfigure.PropertyType(4UL)]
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

        [Order(6)]
        [Constants.RadioConfigure.XamlRowAttribute(8u)]
        [Constants.RadioConfigure.PropertyType(5UL)]
        public QComboBoxViewModel Bandwidth { set; get; }

        /// <summary>
        /// Setter is written before the getter, but it works the same way as the other backed
        /// strings.
        /// </summary>
        private string bwPart;
        [Order(7)]
        [Constants.RadioConfigure.XamlRowAttribute(9u)]
        [Constants.RadioConfigure.PropertyType(21UL)]
        public string BandwidthPart
        {
            set
            {
                if (bwPart != value)
                {
                    bwPart = value;
                    NotifyPropertyChanged("BandwidthPart");
                }
            }
            get { return bwPart; }
        }

        [Order(8)]
        [Constants.RadioConfigure.XamlRowAttribute(10u)]
        [Constants.RadioConfigure.PropertyType(6UL)]
        public QComboBoxViewModel RxTxIndicator { set; get; }

        [Order(9)]
        [Constants.RadioConfigure.XamlRowAttribute(11u)]
        [Constants.RadioConfigure.PropertyType(7UL)]
        public QComboBoxViewModel ChainIndex { set; get; }

        /// <summary>
        /// Same change-only notification as Channel; the value is held as a string, not a number.
        /// </summary>
        private string carrierIndex;
        [Order(10)]
        [Constants.RadioConfigure.XamlRowAttribute(12u)]
        [Constants.RadioConfigure.PropertyType(8UL)]
        public string CarrierIndex
        {
            set
            {
                if (carrierIndex != value)
                {
                    carrierIndex = value;
                    NotifyPropertyChanged("CarrierIndex");
                }
            }
            get { return carrierIndex; }
        }

        [Order(11)]
        [Constants.RadioConfigure.XamlRowAttribute(13u)]
        [Constants.RadioConfigure.PropertyType(9UL)]
        public QComboBoxViewModel ResourceType { set; get; }

        [Order(12)]
        [Constants.RadioConfigure.XamlRowAttribute(14u)]
        [Constants.RadioConfigure.PropertyType(10UL)]
        public QComboBoxViewModel ReasonType { set; get; }

        [Order(13)]
        [Constants.RadioConfigure.XamlRowAttribute(15u)]
        [Constants.RadioConfigure.PropertyType(22UL)]
        public QComboBoxViewModel SubCarrierSpacing { set; get; }

        /// <summary>
        /// Stays null until Init runs, and replacing the list raises no event, so bound views do
        /// not see the new list.
        /// </summary>
        [Order(14)]
        public List<RFMContext> RFMContextProperties { set; get; }

        [Order(15)]
        [Constants.RadioConfigure.PropertyType(18UL)]
        public QComboBoxViewModel SubTechnology { set; get; }

        /// <summary>
        /// A bool auto-property with no notification; it has the same name as the list's element
        /// type, and inside List&lt;RFMContext&gt; that name still means the type.
        /// </summary>
        [Order(16)]
        [Constants.RadioConfigure.PropertyType(19UL)]
        public bool RFMContext { set; get; }

        /// <summary>
        /// The device and path strings from here to LaneID have no Order or row attribute, and Init
        /// puts "---" in each of them.
        /// </summary>
        private string rfmDevice;
        [Constants.RadioConfigure.PropertyType(12UL)]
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
        [Constants.RadioConfigure.PropertyType(13UL)]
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
        [Constants.RadioConfigure.PropertyType(14UL)]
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
        [Constants.RadioConfigure.PropertyType(15UL)]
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
        [Constants.RadioConfigure.PropertyType(16UL)]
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

        private string nbID;
        [Constants.RadioConfigure.PropertyType(24UL)]
        public string NBID
        {
            set
            {
                if (nbID != value)
                {
                    nbID = value;
                    NotifyPropertyChanged("NBID");
                }
            }
            get { return nbID; }
        }

        private string laneID;
        [Constants.RadioConfigure.PropertyType(25UL)]
        public string LaneID
        {
            set
            {
                if (laneID != value)
                {
                    laneID = value;
                    NotifyPropertyChanged("LaneID");
                }
            }
            get { return laneID; }
        }

        /// <summary>
        /// Call before use: it replaces any existing list with a new empty one and resets the seven
        /// strings. On a fresh object each goes from null to "---", so seven PropertyChanged events
        /// fire. A second call right away fires none, because the values are already "---".
        /// </summary>
        public void Init()
        {
            // Assigned directly, with no notification; any items added earlier are dropped.
            RFMContextProperties = new List<RFMContext>();
            RfmDevice = "---";
            SignalPath = "---";
            AntennaPath = "---";
            AntennaNumber = "---";
            PLLID = "---";
            NBID = "---";
            LaneID = "---";
        }

        /// <summary>
        /// Shared by every backed string property; listeners tell the changes apart by
        /// PropertyName.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
