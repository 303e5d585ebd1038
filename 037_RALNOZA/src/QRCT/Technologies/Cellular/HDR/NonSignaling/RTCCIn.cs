/*
 * Holds 23 bindable settings, numbered 1 to 23 by their Order attributes. Eighteen are bytes and
 * five are uint values. Every property keeps a private field, and its setter raises
 * PropertyChanged through NotifyPropertyChanged, with the property name, only when the value
 * differs. Init writes starting values into eleven of them. The rest stay at the zero default
 * until set.
 */
using System;
using System.ComponentModel;
using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.HDR.NonSignaling
{
    class RTCCIn : INotifyPropertyChanged
    {
        #region Variables

        /// <summary>
        /// Byte fields hold 0 to 255. An int such as 300 needs an explicit cast, and in an
        /// unchecked context the cast wraps to 44.
        /// </summary>
        private byte ack_gain;
        private byte dataoffset_Nom;
        private byte dataoffset_9K6;
        private byte dataoffset_19K2;
        private byte dataoffset_38K4;
        private byte dataoffset_76K8;
        private byte dataoffset_153K6;

        private byte drc_value;
        private byte drc_cover;
        private byte drc_gain;
        private byte drc_length;
        private byte drc_gating;
        private byte frameoffset;

        private byte prc_enable;
        private byte rpc_step;
        private byte rri;

        /// <summary>
        /// These uint fields hold 0 to 4294967295, a much wider range than the byte settings around
        /// them.
        /// </summary>
        private uint rtclc_mask_i_hi;
        private uint rtclc_mask_i_lo;

        private uint rtclc_mask_q_hi;
        private uint rtclc_mask_q_lo;

        /// <summary>
        /// This is a uint like the mask fields, while the duty-cycle value after it is a byte.
        /// </summary>
        private uint rtc_txpattern;
        private byte rtc_txduty_cycle;
        private byte ackMode;

        #endregion

        #region Properties

        /// <summary>
        /// Like every property here, it notifies under the exact string passed, which matches the
        /// property name.
        /// </summary>
        [Order(1)]
        public byte ACK_Gain
        {
            get { return ack_gain; }
            set
            {
                if (ack_gain != value)
                {
                    ack_gain = value;
                    NotifyPropertyChanged("ACK_Gain");
                }
            }
        }
        [Order(2)]
        public byte DataOffset_Nom
        {
            get { return dataoffset_Nom; }
            set
            {
                if (dataoffset_Nom != value)
                {
                    dataoffset_Nom = value;
                    NotifyPropertyChanged("DataOffset_Nom");
                }
            }
        }
        /// <summary>
        /// The notified name is "DataOffset_9k6", with a lowercase k. It matches the property, not
        /// the field's 9K6 spelling, so listeners filtering by name must use this text.
        /// </summary>
        [Order(3)]
        public byte DataOffset_9k6
        {
            get { return dataoffset_9K6; }
            set
            {
                if (dataoffset_9K6 != value)
                {
                    dataoffset_9K6 = value;
                    NotifyPropertyChanged("DataOffset_9k6");
                }
            }
        }
        [Order(4)]
        public byte DataOffset_19K2
        {
            get { return dataoffset_19K2; }
            set
            {
                if (dataoffset_19K2 != value)
                {
                    dataoffset_19K2 = value;
                    NotifyPropertyChanged("DataOffset_19K2");
                }
            }
        }
        [Order(5)]
        public byte DataOffset_38K4
        {
            get { return dataoffset_38K4; }
            set
            {
                if (dataoffset_38K4 != value)
                {
                    dataoffset_38K4 = value;
                    NotifyPropertyChanged("DataOffset_38K4");
                }
            }
        }
        [Order(6)]
        public byte DataOffset_76K8
        {
            get { return dataoffset_76K8; }
            set
            {
                if (dataoffset_76K8 != value)
                {
                    dataoffset_76K8 = value;
                    NotifyPropertyChanged("DataOffset_76K8");
                }
            }
        }
        [Order(7)]
        public byte DataOffset_153K6
        {
            get { return dataoffset_153K6; }
            set
            {
                if (dataoffset_153K6 != value)
                {
                    dataoffset_153K6 = value;
                    NotifyPropertyChanged("DataOffset_153K6");
                }
            }
        }
        [Order(8)]
        public byte DRC_Value
        {
            get { return drc_value; }
            set
            {
                if (drc_value != value)
                {
                    drc_value = value;
                    NotifyPropertyChanged("DRC_Value");
                }
            }
        }
        [Order(9)]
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
        /// <summary>
        /// The notified name is all capitals, "DRC_GAIN", unlike DRC_Value and DRC_Cover.
        /// Name-based listeners must match that casing.
        /// </summary>
        [Order(10)]
        public byte DRC_GAIN
        {
            get { return drc_gain; }
            set
            {
                if (drc_gain != value)
                {
                    drc_gain = value;
                    NotifyPropertyChanged("DRC_GAIN");
                }
            }
        }
        [Order(11)]
        public byte DRC_Length
        {
            get { return drc_length; }
            set
            {
                if (drc_length != value)
                {
                    drc_length = value;
                    NotifyPropertyChanged("DRC_Length");
                }
            }
        }
        [Order(12)]
        public byte DRC_Gating
        {
            get { return drc_gating; }
            set
            {
                if (drc_gating != value)
                {
                    drc_gating = value;
                    NotifyPropertyChanged("DRC_Gating");
                }
            }
        }
        [Order(13)]
        public byte FrameOffset
        {
            get { return frameoffset; }
            set
            {
                if (frameoffset != value)
                {
                    frameoffset = value;
                    NotifyPropertyChanged("FrameOffset");
                }
            }
        }
        [Order(14)]
        public byte PRC_Enable
        {
            get { return prc_enable; }
            set
            {
                if (prc_enable != value)
                {
                    prc_enable = value;
                    NotifyPropertyChanged("PRC_Enable");
                }
            }
        }
        [Order(15)]
        public byte RPC_Step
        {
            get { return rpc_step; }
            set
            {
                if (rpc_step != value)
                {
                    rpc_step = value;
                    NotifyPropertyChanged("RPC_Step");
                }
            }
        }
        [Order(16)]
        public byte RRI
        {
            get { return rri; }
            set
            {
                if (rri != value)
                {
                    rri = value;
                    NotifyPropertyChanged("RRI");
                }
            }
        }
        /// <summary>
        /// Assigning 0 on a fresh instance raises nothing, because the field already holds 0.
        /// </summary>
        [Order(17)]
        public uint RTCLC_MASK_I_HI
        {
            get { return rtclc_mask_i_hi; }
            set
            {
                if (rtclc_mask_i_hi != value)
                {
                    rtclc_mask_i_hi = value;
                    NotifyPropertyChanged("RTCLC_MASK_I_HI");
                }
            }
        }
        [Order(18)]
        public uint RTCLC_MASK_I_LO
        {
            get { return rtclc_mask_i_lo; }
            set
            {
                if (rtclc_mask_i_lo != value)
                {
                    rtclc_mask_i_lo = value;
                    NotifyPropertyChanged("RTCLC_MASK_I_LO");
                }
            }
        }
        [Order(19)]
        public uint RTCLC_MASK_Q_HI
        {
            get { return rtclc_mask_q_hi; }
            set
            {
                if (rtclc_mask_q_hi != value)
                {
                    rtclc_mask_q_hi = value;
                    NotifyPropertyChanged("RTCLC_MASK_Q_HI");
                }
            }
        }
        [Order(20)]
        public uint RTCLC_MASK_Q_LO
        {
            get { return rtclc_mask_q_lo; }
            set
            {
                if (rtclc_mask_q_lo != value)
                {
                    rtclc_mask_q_lo = value;
                    NotifyPropertyChanged("RTCLC_MASK_Q_LO");
                }
            }
        }
        [Order(21)]
        public uint RTC_TXPATTERN
        {
            get { return rtc_txpattern; }
            set
            {
                if (rtc_txpattern != value)
                {
                    rtc_txpattern = value;
                    NotifyPropertyChanged("RTC_TXPATTERN");
                }
            }
        }
        /// <summary>
        /// A byte, so a value above 255 cannot be stored without a cast.
        /// </summary>
        [Order(22)]
        public byte RTC_TXDUTY_CYCLE
        {
            get { return rtc_txduty_cycle; }
            set
            {
                if (rtc_txduty_cycle != value)
                {
                    rtc_txduty_cycle = value;
                    NotifyPropertyChanged("RTC_TXDUTY_CYCLE");
                }
            }
        }
        /// <summary>
        /// The property is named ACKMODE, and that exact string is the one passed to listeners.
        /// </summary>
        [Order(23)]
        public byte ACKMODE
        {
            get { return ackMode; }
            set
            {
                if (ackMode != value)
                {
                    ackMode = value;
                    NotifyPropertyChanged("ACKMODE");
                }
            }
        }

        #endregion

        /// <summary>
        /// Subscribers are called synchronously on the thread that runs the setter.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            // With no subscribers the event is null, and the call is skipped.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region Constructor

        /// <summary>
        /// Despite the region name, this is a method that callers must run after construction. On a
        /// fresh instance, DRC_Value goes from 0 to 4, DRC_Cover from 0 to 1, ACK_Gain from 0 to 6,
        /// RPC_Step from 0 to 1 and RRI from 0 to 1. That raises five events in that order. The six
        /// DataOffset writes match the default 0 and raise none. DRC_GAIN, DRC_Length, DRC_Gating,
        /// FrameOffset, PRC_Enable, the masks, RTC_TXPATTERN, RTC_TXDUTY_CYCLE and ACKMODE are left
        /// untouched.
        /// </summary>
        public void Init()
        {
            DRC_Value = 4;
            DRC_Cover = 1;
            ACK_Gain = 6;
            RPC_Step = 1;
            RRI = 1;
            // These zero writes only matter on a reused instance. There they put back any nonzero
            // offset, raising one event per offset that changes.
            DataOffset_Nom = 0;
            DataOffset_9k6 = 0;
            DataOffset_19K2 = 0;
            DataOffset_38K4 = 0;
            DataOffset_76K8 = 0;
            DataOffset_153K6 = 0;
        }

        #endregion
    }
}
