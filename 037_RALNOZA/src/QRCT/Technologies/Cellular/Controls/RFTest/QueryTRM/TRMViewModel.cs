/*
 * Holds the display state for one query result: band, bandwidth, Tx and Rx channels each with a
 * source text, Rx and Tx PRB offsets, uplink and downlink counts, chain counts, and a per-carrier
 * list of RRAProperties. Every public scalar property raises PropertyChanged only when the new
 * value differs from the stored one, so assigning the same value again sends no event. The list is
 * internal and plain, so replacing or filling it notifies nothing.
 */
using RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.QueryRRA;
using System.Collections.Generic;
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.QueryTRM
{
    public class TRMViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Text fields start as null, so the first assignment of any non-null string, empty
        /// included, raises a change event.
        /// </summary>
        private string band;
        private string bandWidth;
        private string txchannel;
        private string txchannelSource;
        private string rxchannel;
        private string rxchannelSource;
        /// <summary>
        /// Count fields start at 0, so setting 0 on a new instance raises no event.
        /// </summary>
        private int ulCount;
        private int dlCount;
        private int rxChainCount;
        private int txChainCount;
        private string rxOffsetPRB;
        private string txOffsetPRB;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Creates the carrier list empty so code can add entries before any list is assigned.
        /// </summary>
        public TRMViewModel()
        {
            RRAPropertiesPerCarrier = new List<RRAProperties>();
        }

        public string Band
        {
            get { return band; }
            set
            {
                if (band != value)
                {
                    band = value;
                    NotifyPropertyChanged("Band");
                }
            }
        }
        public string BandWidth
        {
            get { return bandWidth; }
            set
            {
                if (bandWidth != value)
                {
                    bandWidth = value;
                    NotifyPropertyChanged("BandWidth");
                }
            }
        }
        /// <summary>
        /// Each channel has a paired source property that is set and notified on its own, so a view
        /// may see one updated before the other.
        /// </summary>
        public string TxChannel
        {
            get { return txchannel; }
            set
            {
                if (txchannel != value)
                {
                    txchannel = value;
                    NotifyPropertyChanged("TxChannel");
                }
            }
        }
        public string TxChannelSource
        {
            get { return txchannelSource; }
            set
            {
                if (txchannelSource != value)
                {
                    txchannelSource = value;
                    NotifyPropertyChanged("TxChannelSource");
                }
            }
        }
        public string RxChannel
        {
            get { return rxchannel; }
            set
            {
                if (rxchannel != value)
                {
                    rxchannel = value;
                    NotifyPropertyChanged("RxChannel");
                }
            }
        }
        public string RxChannelSource
        {
            get { return rxchannelSource; }
            set
            {
                if (rxchannelSource != value)
                {
                    rxchannelSource = value;
                    NotifyPropertyChanged("RxChannelSource");
                }
            }
        }

        /// <summary>
        /// PRB offsets are kept as strings, so any text is stored as given and compared by exact
        /// string equality.
        /// </summary>
        public string RxOffsetPRB
        {
            get { return rxOffsetPRB; }
            set
            {
                if (rxOffsetPRB != value)
                {
                    rxOffsetPRB = value;
                    NotifyPropertyChanged("RxOffsetPRB");
                }
            }
        }

        public string TxOffsetPRB
        {
            get { return txOffsetPRB; }
            set
            {
                if (txOffsetPRB != value)
                {
                    txOffsetPRB = value;
                    NotifyPropertyChanged("TxOffsetPRB");
                }
            }
        }
        
        /// <summary>
        /// A count changes only on a different int. No range is enforced here, so negative values
        /// are stored as given.
        /// </summary>
        public int ULCount
        {
            get
            {
                return ulCount;
            }
            set
            {
                if (ulCount != value)
                {
                    ulCount = value;
                    NotifyPropertyChanged("ULCount");
                }
            }
        }
        public int DLCount
        {
            get
            {
                return dlCount;
            }
            set
            {
                if (dlCount != value)
                {
                    dlCount = value;
                    NotifyPropertyChanged("DLCount");
                }
            }
        }
        public int RxChainCount
        {
            get
            {
                return rxChainCount;
            }
            set
            {
                if (rxChainCount != value)
                {
                    rxChainCount = value;
                    NotifyPropertyChanged("RxChainCount");
                }
            }
        }
        public int TxChainCount
        {
            get
            {
                return txChainCount;
            }
            set
            {
                if (txChainCount != value)
                {
                    txChainCount = value;
                    NotifyPropertyChanged("TxChainCount");

                }
            }
        }
       
        /// <summary>
        /// Holds one RRAProperties entry per carrier. It has no change notification, so a view
        /// bound to it is not told when entries are added or the list is replaced.
        /// </summary>
        internal List<RRAProperties> RRAPropertiesPerCarrier { get; set; }

        /// <summary>
        /// Sends the given name to subscribers and does nothing when none are attached. Names are
        /// literal strings, so renaming a property means changing the matching string too.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

    }
}
