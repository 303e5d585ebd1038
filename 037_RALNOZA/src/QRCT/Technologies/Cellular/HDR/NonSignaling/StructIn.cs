/*
 * Defines the input parameter sets and one statistics result for HDR non-signaling operations.
 * Each set is a class of byte, ushort, int or double properties. Each notifying setter stores the
 * value and raises PropertyChanged only when the new value differs from the stored one, so
 * listeners hear about real changes only. Every property carries an Order number giving its
 * position within its class. The Init methods assign starting values through those same setters,
 * so listeners attached before Init is called receive an event for each value that moves away from
 * its current one.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.HDR.NonSignaling
{
#region ConfigureIn
    /// <summary>
    /// Holds two byte switches. The class has no Init, so both start at 0 until a caller sets them.
    /// </summary>
    internal class ConfigureIn : INotifyPropertyChanged
    {
        private byte shortPacketEnable;
        [Order(1)]
        public byte ShortPacketEnable
        {
            get { return shortPacketEnable; }
            set
            {
                // Assigning the value already stored returns without an event. For example,
                // setting 0 on a fresh instance stays silent.
                if (shortPacketEnable != value)
                {
                    shortPacketEnable = value;
                    NotifyPropertyChanged("ShortPacketEnable");
                }
            }
        }

        private byte multiUserPacketEnable;
        [Order(2)]
        public byte MultiUserPacketEnable
        {
            get { return multiUserPacketEnable; }
            set
            {
                if (multiUserPacketEnable != value)
                {
                    multiUserPacketEnable = value;
                    NotifyPropertyChanged("MultiUserPacketEnable");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Sends the property name as plain text. Each setter's string must match its property name
        /// exactly, or listeners that match by name will miss the change.
        /// </summary>
        private void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
    #endregion

    #region DemodulateFLIn

    /// <summary>
    /// Holds eight byte parameters, declared as a block of backing fields ahead of their
    /// properties. Init gives starting values to only four of them.
    /// </summary>
    internal class DemodulateFLIn : INotifyPropertyChanged
    {

        private byte drc_value;
        private byte drc_cover;
        private byte arq_enable;
        private byte drc_lockperiod;
        private byte drc_locklength;
        private byte mac_index;
        private byte rab_length;
        private byte rab_offset;


        /// <summary>
        /// Sets DRC_Value to 4, DRC_Cover to 1 and MAC_Index to 63. On a fresh instance each of
        /// these raises one event, because each differs from the default 0. RAB_Offset = 0 matches
        /// the default and raises nothing. ARQ_Enable, DRC_Lockperiod, DRC_Locklength and
        /// RAB_Length are not touched, so calling Init again later does not reset them.
        /// </summary>
        public void Init()
        {
            DRC_Value = 4;
            DRC_Cover = 1;
            MAC_Index = 63;
            RAB_Offset = 0;
        }

        /// <summary>
        /// Order values in this class run from 1 to 8 in declaration order, with one number per
        /// property.
        /// </summary>
        [Order(1)]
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

        [Order(3)]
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


        [Order(4)]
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

        [Order(5)]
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

        [Order(6)]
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


        [Order(7)]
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

        [Order(8)]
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

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

    }

    #endregion

    #region DemodulateIn

    /// <summary>
    /// Similar to DemodulateFLIn, but it has no DRC value or cover and uses RABIndex where that
    /// class has RAB_Length. Its Init also chooses different starting values.
    /// </summary>
    internal class DemodulateIn : INotifyPropertyChanged
    {
        private byte enablearq;
        [Order(1)]
        public byte EnableARQ
        {
            get { return enablearq; }
            set
            {
                if (enablearq != value)
                {
                    enablearq = value;
                    NotifyPropertyChanged("EnableARQ");
                }
            }
        }

        private byte drclockperiod;
        [Order(2)]
        public byte DRCLockperiod
        {
            get { return drclockperiod; }
            set
            {
                if (drclockperiod != value)
                {
                    drclockperiod = value;
                    NotifyPropertyChanged("DRCLockperiod");
                }
            }
        }

        private byte drclocklength;
        [Order(3)]
        public byte DRCLocklength
        {
            get { return drclocklength; }
            set
            {
                if (drclocklength != value)
                {
                    drclocklength = value;
                    NotifyPropertyChanged("DRCLocklength");
                }
            }
        }

        private byte macindex;
        [Order(4)]
        public byte MACIndex
        {
            get { return macindex; }
            set
            {
                if (macindex != value)
                {
                    macindex = value;
                    NotifyPropertyChanged("MACIndex");
                }
            }
        }

        private byte rabindex;
        [Order(5)]
        public byte RABIndex
        {
            get { return rabindex; }
            set
            {
                if (rabindex != value)
                {
                    rabindex = value;
                    NotifyPropertyChanged("RABIndex");
                }
            }
        }

        private byte raboffset;
        [Order(6)]
        public byte RABOffset
        {
            get { return raboffset; }
            set
            {
                if (raboffset != value)
                {
                    raboffset = value;
                    NotifyPropertyChanged("RABOffset");
                }
            }
        }


        /// <summary>
        /// Unlike DemodulateFLIn.Init, this sets the lock period and lock length to 1. On a fresh
        /// instance RABIndex = 0 and RABOffset = 0 equal the defaults and raise no events.
        /// EnableARQ is left as it is.
        /// </summary>
        public void Init()
        {
            DRCLockperiod = 1;
            DRCLocklength = 1;
            MACIndex = 63;
            RABIndex = 0;
            RABOffset = 0;
        }


        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
    #endregion

    #region FWDStatOut

    /// <summary>
    /// Holds counter and rate results rather than inputs. All three fields start at zero, which the
    /// explicit initializers make plain.
    /// </summary>
    internal class FWDStatOut : INotifyPropertyChanged
    {
        private int totalPacket = 0;
        [Order(1)]
        public int TotalPacket
        {
            get { return totalPacket; }
            set
            {
                if (totalPacket != value)
                {
                    totalPacket = value;
                    NotifyPropertyChanged("TotalPacket");
                }
            }
        }

        private int totalPacketError = 0;
        [Order(2)]
        public int TotalPacketError
        {
            get { return totalPacketError; }
            set
            {
                if (totalPacketError != value)
                {
                    totalPacketError = value;
                    NotifyPropertyChanged("TotalPacketError");
                }
            }
        }

        /// <summary>
        /// The change check uses != on a double. Because NaN != NaN is true, assigning NaN again
        /// and again raises an event every time. Two values that differ only in the last bit also
        /// count as a change.
        /// </summary>
        private double dPER = 0.0;
        [Order(3)]
        public double DPER
        {
            get { return dPER; }
            set
            {
                if (dPER != value)
                {
                    dPER = value;
                    NotifyPropertyChanged("DPER");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

    }

    #endregion

    #region HardHandoffExecuteIn

    /// <summary>
    /// BandClass is an auto-property with no notifying setter, so changes to it raise no
    /// PropertyChanged. Only Channel and RPCEnable report changes.
    /// </summary>
    internal class HardHandoffExecuteIn : INotifyPropertyChanged
    {
        /// <summary>
        /// A ushort backing field, so Channel can only hold values from 0 to 65535.
        /// </summary>
        ushort channel;
        [Order(1)]
        public uint BandClass { get; set; }

        [Order(2)]
        public UInt16 Channel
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

        private byte rPCEnable;
        [Order(3)]
        public byte RPCEnable
        {
            get { return rPCEnable; }
            set
            {
                if (rPCEnable != value)
                {
                    rPCEnable = value;
                    NotifyPropertyChanged("RPCEnable");
                }
            }
        }

        /// <summary>
        /// Sets only Channel to 387, which raises one event on a fresh instance. BandClass and
        /// RPCEnable keep their current values, which are 0 on a new object.
        /// </summary>
        public void Init()
        {
            Channel = 387;
        }

        /// <summary>
        /// Listeners attached after Init miss the event for the starting Channel value. They should
        /// read Channel directly to learn it.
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

    #endregion
}
