/*
 * Holds one set of WLAN receive measurements as display strings and raises PropertyChanged when a
 * setter stores a new value, so that views bound to the object refresh. Each property carries an
 * Order attribute (1 to 14, one per property) and a PropertyType attribute that pairs it with an
 * RxMeasPropType member. ClearMeasVal resets all fourteen backing fields to "---" without going
 * through the setters.
 */
using System;
using System.ComponentModel;
using RALNOZA.QRCT.Technologies.WLAN.Controls.Common;

namespace RALNOZA.QRCT.Technologies.WLAN.Controls.RX_REPORT
{
    /// <summary>
    /// Every property follows the same pattern: a string backing field, a getter, and a setter that
    /// stores the value and notifies only on change.
    /// </summary>
    class RxReportProperties : INotifyPropertyChanged
    {

        #region Display Properties

        private string goodPackets;
        /// <summary>
        /// Order numbers run from 1 to 14 without gaps in declaration order, and each PropertyType
        /// member is used once, so a new property needs the next number and its own member.
        /// </summary>
        [Order(1), PropertyType(RxMeasPropType.MeasPktCnt)]
        public string GoodPackets
        {
            get { return goodPackets; }
            set
            {
                // String inequality compares the text, so assigning the same text again raises no
                // event. Null to null also raises nothing, and null to "5" raises one.
                if (goodPackets != value)
                {
                    goodPackets = value;
                    // The literal must match the property name exactly, or bound views listening
                    // for "GoodPackets" will not refresh.
                    NotifyPropertyChanged("GoodPackets");
                }
            }
        }

        private string totalPackets;
        [Order(2), PropertyType(RxMeasPropType.MeasTotalPkt)]
        public string TotalPackets
        {
            get { return totalPackets; }
            set
            {
                if (totalPackets != value)
                {
                    totalPackets = value;
                    // Notification happens after the field is written, so handlers that read
                    // TotalPackets see the new value.
                    NotifyPropertyChanged("TotalPackets");
                }
            }
        }

        private string crcError;
        [Order(3), PropertyType(RxMeasPropType.MeasCRCError)]
        public string CRC_Error
        {
            get { return crcError; }
            set
            {
                if (crcError != value)
                {
                    crcError = value;
                    // The notified name keeps the underscore of the property name CRC_Error, not
                    // the field name crcError.
                    NotifyPropertyChanged("CRC_Error");
                }
            }
        }

        private string secError;
        [Order(4), PropertyType(RxMeasPropType.MeasSecError)]
        public string SEC_Error
        {
            get { return secError; }
            set
            {
                if (secError != value)
                {
                    secError = value;
                    NotifyPropertyChanged("SEC_Error");
                }
            }
        }

        private string throughput;
        [Order(5), PropertyType(RxMeasPropType.MeasThroughput)]
        public string Throughput
        {
            get { return throughput; }
            set
            {
                if (throughput != value)
                {
                    throughput = value;
                    NotifyPropertyChanged("Throughput");
                }
            }
        }

        private string rssi;
        [Order(6), PropertyType(RxMeasPropType.MeasRSSI)]
        public string RSSI
        {
            get { return rssi; }
            set
            {
                if (rssi != value)
                {
                    rssi = value;
                    NotifyPropertyChanged("RSSI");
                }
            }
        }

        private string rssic;
        /// <summary>
        /// RSSIC has its own field and attribute and is independent of RSSI; setting one never
        /// notifies for the other.
        /// </summary>
        [Order(7), PropertyType(RxMeasPropType.MeasRSSIC)]
        public string RSSIC
        {
            get { return rssic; }
            set
            {
                if (rssic != value)
                {
                    rssic = value;
                    NotifyPropertyChanged("RSSIC");
                }
            }
        }

        private string evm;
        [Order(8), PropertyType(RxMeasPropType.MeasEVM)]
        public string EVM
        {
            get { return evm; }
            set
            {
                if (evm != value)
                {
                    evm = value;
                    NotifyPropertyChanged("EVM");
                }
            }
        }

        private string noisefloor;
        [Order(9), PropertyType(RxMeasPropType.MeasNoiseFloor)]
        public string NoiseFloor
        {
            get { return noisefloor; }
            set
            {
                if (noisefloor != value)
                {
                    noisefloor = value;
                    NotifyPropertyChanged("NoiseFloor");
                }
            }
        }
        /// <summary>
        /// The four PilotEvm properties, S0 to S3, take Order 10 to 13, so OtherError, declared
        /// after them, stays last at 14.
        /// </summary>
        private string pilotevms0;
        [Order(10), PropertyType(RxMeasPropType.MeasPilotEVMS0)]
        public string PilotEvmS0
        {
            get { return pilotevms0; }
            set
            {
                if (pilotevms0 != value)
                {
                    pilotevms0 = value;
                    NotifyPropertyChanged("PilotEvmS0");
                }
            }
        }

        private string pilotevms1;
        [Order(11), PropertyType(RxMeasPropType.MeasPilotEVMS1)]
        public string PilotEvmS1
        {
            get { return pilotevms1; }
            set
            {
                if (pilotevms1 != value)
                {
                    pilotevms1 = value;
                    NotifyPropertyChanged("PilotEvmS1");
                }
            }
        }
        private string pilotevms2;
        [Order(12), PropertyType(RxMeasPropType.MeasPilotEVMS2)]
        public string PilotEvmS2
        {
            get { return pilotevms2; }
            set
            {
                if (pilotevms2 != value)
                {
                    pilotevms2 = value;
                    NotifyPropertyChanged("PilotEvmS2");
                }
            }
        }

        private string pilotevms3;
        [Order(13), PropertyType(RxMeasPropType.MeasPilotEVMS3)]
        public string PilotEvmS3
        {
            get { return pilotevms3; }
            set
            {
                if (pilotevms3 != value)
                {
                    pilotevms3 = value;
                    NotifyPropertyChanged("PilotEvmS3");
                }
            }
        }


        private string otherError;

        /// <summary>
        /// OtherError is set and cleared like the other error counts but is ordered after the pilot
        /// values.
        /// </summary>
        [Order(14), PropertyType(RxMeasPropType.MeasOtherError)]
        public string OtherError
        {
            get { return otherError; }
            set
            {
                if (otherError != value)
                {
                    otherError = value;
                    NotifyPropertyChanged("OtherError");
                }
            }
        }

        #endregion

        #region OtherProperties

        /// <summary>
        /// Writes to the fields directly, so PropertyChanged is not raised and bound views keep
        /// showing the old text until a setter changes something. After the reset, setting a
        /// property to "---" raises nothing, because the field already holds that text.
        /// </summary>
        public void ClearMeasVal()
        {
            this.goodPackets = "---";
            this.throughput = "---";
            this.totalPackets = "---";
            this.rssi = "---";
            this.crcError = "---";
            this.secError = "---";
            this.otherError = "---";

            // The second group of fields is reset too, so all fourteen fields read "---" after
            // this call.
            this.rssic = "---";
            this.evm = "---";
            this.noisefloor = "---";
            this.pilotevms0 = "---";
            this.pilotevms1 = "---";
            this.pilotevms2 = "---";
            this.pilotevms3 = "---";
        }

        #endregion
        #region INotifyPropertyChanged
        // Declare the event 
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every setter calls this helper only after its value has actually changed.
        /// </summary>
        private void NotifyPropertyChanged(String propertyName)
        {
            // The event is null while no handler is subscribed, so this check keeps a setter that
            // runs before binding from throwing.
            if (PropertyChanged != null)
            {
                // The sender is this instance, so one handler can serve several RxReportProperties
                // objects and tell them apart.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }

}
