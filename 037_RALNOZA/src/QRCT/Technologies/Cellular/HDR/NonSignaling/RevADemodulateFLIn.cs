/*
 * Keeps nine single-byte values, each in a private field behind a public property. Each setter
 * stores a changed value and then raises PropertyChanged with the property's name, ignoring writes
 * of the value already held. Order attributes number the properties 1 to 9. Init writes five
 * defaults through the setters; the other four properties keep whatever value they hold.
 */
using System.ComponentModel;
using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.HDR.NonSignaling
{
    /// <summary>
    /// Internal to its assembly; a new instance starts with all nine fields at zero.
    /// </summary>
    class RevADemodulateFLIn : INotifyPropertyChanged
    {
        byte drc_value;
        [Order(1)]
        public byte DRC_Value
        {
            get { return drc_value; }
            set
            {
                // Equality guard: repeated writes of one value notify only once.
                if (drc_value != value)
                {
                    drc_value = value;
                    NotifyPropertyChanged("DRC_Value");
                }
            }
        }

        byte drc_cover;
        [Order(2)]
        public byte DRC_Cover
        {
            get { return drc_cover; }
            set
            {
                if (drc_cover != value)
                {
                    drc_cover = value;
                    NotifyPropertyChanged("DRC_Cover");
                }
            }
        }

        byte dsc_value;
        [Order(3)]
        public byte DSC_Value
        {
            get { return dsc_value; }
            set
            {
                if (dsc_value != value)
                {
                    dsc_value = value;
                    NotifyPropertyChanged("DSC_Value");
                }
            }
        }

        /// <summary>
        /// Accepts any byte, not just 0 and 1; no narrower range is enforced.
        /// </summary>
        byte arq_enable;
        [Order(4)]
        public byte ARQ_Enable
        {
            get { return arq_enable; }
            set
            {
                if (arq_enable != value)
                {
                    arq_enable = value;
                    NotifyPropertyChanged("ARQ_Enable");
                }
            }
        }

        byte drc_lockperiod;
        [Order(5)]
        public byte DRC_Lockperiod
        {
            get { return drc_lockperiod; }
            set
            {
                if (drc_lockperiod != value)
                {
                    drc_lockperiod = value;
                    NotifyPropertyChanged("DRC_Lockperiod");
                }
            }
        }

        byte drc_locklength;
        [Order(6)]
        public byte DRC_Locklength
        {
            get { return drc_locklength; }
            set
            {
                if (drc_locklength != value)
                {
                    drc_locklength = value;
                    NotifyPropertyChanged("DRC_Locklength");
                }
            }
        }

        byte mac_index;
        [Order(7)]
        public byte MAC_Index
        {
            get { return mac_index; }
            set
            {
                if (mac_index != value)
                {
                    mac_index = value;
                    NotifyPropertyChanged("MAC_Index");
                }
            }
        }

        byte rab_length;
        [Order(8)]
        public byte RAB_Length
        {
            get { return rab_length; }
            set
            {
                if (rab_length != value)
                {
                    rab_length = value;
                    NotifyPropertyChanged("RAB_Length");
                }
            }
        }

        byte rab_offset;
        [Order(9)]
        public byte RAB_Offset
        {
            get { return rab_offset; }
            set
            {
                if (rab_offset != value)
                {
                    rab_offset = value;
                    NotifyPropertyChanged("RAB_Offset");
                }
            }
        }                                

        /// <summary>
        /// Each changed default raises its event before the next assignment, so a handler may see
        /// DRC_Value set while MAC_Index still holds its old value. ARQ_Enable, the two DRC lock
        /// values and RAB_Length are not reset.
        /// </summary>
        public void Init()
        {
            DRC_Value = 4;
            DRC_Cover = 1;
            DSC_Value = 1;
            MAC_Index = 63;
            // On a new instance RAB_Offset is already 0, so this write raises no event; it only
            // resets and notifies after the offset was changed.
            RAB_Offset = 0;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string propertyName)
        {
            // Skips the call when nothing is subscribed, since the delegate is then null.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
