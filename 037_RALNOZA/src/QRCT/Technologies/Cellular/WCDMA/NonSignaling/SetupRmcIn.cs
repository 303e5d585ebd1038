/*
 * Holds the inputs for setting up a WCDMA non-signaling RMC as bindable values, each tagged with
 * an Order number from 1 to 10. Seven properties are backed by private fields and raise
 * PropertyChanged only when set to a different value. RmcType, UlPcaType and UlTpcSize are
 * auto-properties that never notify. Init fills five of the notifying properties with defaults.
 */
using System;
using System.ComponentModel;
using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.WCDMA.NonSignaling
{
    class SetupRmcIn : INotifyPropertyChanged
    {
        /// <summary>
        /// MaxTxPower is a byte here, so it can only hold values from 0 to 255 and cannot be
        /// negative.
        /// </summary>
        private byte maxTxPower;
        private uint ulDpchScrCode;
        private ushort dlCpichScrCode;
        private ushort dlChannelCode;
        private byte dpcchGainF;
        private byte dpdchGainF;
        private ushort dlChannel;

        [Order(1)]
        public byte RmcType { get; set; }
        [Order(2)]
        public byte MaxTxPower { get { return maxTxPower; } set { if (maxTxPower != value) { this.maxTxPower = value; NotifyPropertyChanged("MaxTxPower"); } } }
        [Order(3)]
        public uint UlDpchScrCode { get { return ulDpchScrCode; } set { if (ulDpchScrCode != value) { this.ulDpchScrCode = value; NotifyPropertyChanged("UlDpchScrCode"); } } }
        [Order(4)]
        public byte UlPcaType { get; set; }
        [Order(5)]
        public byte UlTpcSize { get; set; }
        [Order(6)]
        public ushort DlCpichScrCode { get { return dlCpichScrCode; } set { if (dlCpichScrCode != value) { this.dlCpichScrCode = value; NotifyPropertyChanged("DlCpichScrCode"); } } }
        [Order(7)]
        public ushort DlChannelCode { get { return dlChannelCode; } set { if (dlChannelCode != value) { this.dlChannelCode = value; NotifyPropertyChanged("DlChannelCode"); } } }
        [Order(8)]
        public byte DpcchGainF { get { return this.dpcchGainF; } set { if (this.dpcchGainF != value) { this.dpcchGainF = value; NotifyPropertyChanged("DpcchGainF"); } } }
        [Order(9)]
        public byte DpdchGainF { get { return this.dpdchGainF; } set { if (this.dpdchGainF != value) { this.dpdchGainF = value; NotifyPropertyChanged("DpdchGainF"); } } }
        [Order(10)]
        public ushort DlChannel { get { return dlChannel; } set { if (dlChannel != value) { this.dlChannel = value; NotifyPropertyChanged("DlChannel"); } } }

        /// <summary>
        /// Assigns through the setters. On a new instance all five values differ from zero, so five
        /// PropertyChanged events are raised. The scrambling codes and the auto-properties are left
        /// unchanged.
        /// </summary>
        public void Init()
        {
            MaxTxPower = 24;
            DlChannelCode = 9;
            DpcchGainF = 8;
            DpdchGainF = 15;
            DlChannel = 10562;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// When there are no subscribers the event field is null, and nothing is raised.
        /// </summary>
        private void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
