/*
 * Holds the inputs for a WCDMA non-signaling handover as bindable values, each tagged with an
 * Order number from 1 to 16. Ten of the sixteen properties are backed by private fields and raise
 * PropertyChanged only when set to a different value. The six auto-properties never notify. Init
 * loads defaults into eight of the notifying properties, so a listener attached before Init gets
 * one event for each default that differs from the current value.
 */
using System;
using System.ComponentModel;
using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.WCDMA.NonSignaling
{
    class HandoverIn : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields for the notifying properties. They start at zero, so a new instance
        /// reports zeros until Init or a setter changes them.
        /// </summary>
        private int maxTxPower;
        private uint ulDpchScrCode;
        private ushort dlCpichScrCode;
        private ushort dlChannelCode;
        private Byte dpcchGainF;
        private Byte dpdchGainF;
        private Byte t312;        
        private Byte t313;
        private int dpcchPowerOffset;
        private ushort dlChannel;

        [Order(1)]
        public byte RmcType { get; set; }
        [Order(2)]
        public int MaxTxPower { get { return maxTxPower; } set { if (maxTxPower != value) { this.maxTxPower = value; NotifyPropertyChanged("MaxTxPower"); } } }
        [Order(3)]
        public uint UlDpchScrCode { get { return ulDpchScrCode; } set { if (ulDpchScrCode != value) { this.ulDpchScrCode = value; NotifyPropertyChanged("UlDpchScrCode"); } } }
        [Order(4)]
        public byte UlPcaType { get; set; }
        [Order(5)]
        public byte ULTpsStepSize { get; set; }
        /// <summary>
        /// The name passed to NotifyPropertyChanged is the property name DlCpischScrCode, not the
        /// field name, so bindings on that property receive the change event.
        /// </summary>
        [Order(6)]
        public ushort DlCpischScrCode { get { return dlCpichScrCode; } set { if (dlCpichScrCode != value) { this.dlCpichScrCode = value; NotifyPropertyChanged("DlCpischScrCode"); } } }
        [Order(7)]
        public ushort DlChannelCode { get { return dlChannelCode; } set { if (dlChannelCode != value) { this.dlChannelCode = value; NotifyPropertyChanged("DlChannelCode"); } } }
        [Order(8)]
        public byte DpcchGainF { get { return this.dpcchGainF; } set { if (this.dpcchGainF != value) { this.dpcchGainF = value; NotifyPropertyChanged("DpcchGainF"); } } }
        [Order(9)]
        public byte DpdchGainF { get { return this.dpdchGainF; } set { if (this.dpdchGainF != value) { this.dpdchGainF = value; NotifyPropertyChanged("DpdchGainF"); } } }
        [Order(10)]
        public int DpcchPowerOffset { get { return this.dpcchPowerOffset; } set { if (this.dpcchPowerOffset != value) { this.dpcchPowerOffset = value; NotifyPropertyChanged("DpcchPowerOffset"); } } }
        [Order(11)]
        public byte N312 { get; set; }
        [Order(12)]
        public byte N313 { get; set; }
        [Order(13)]
        public byte N315 { get; set; }
        [Order(14)]
        public byte T312 { get { return this.t312; } set { if (this.t312 != value) { this.t312 = value; NotifyPropertyChanged("T312"); } } }
        [Order(15)]
        public byte T313 { get { return this.t313; } set { if (this.t313 != value) { this.t313 = value; NotifyPropertyChanged("T313"); } } }
        [Order(16)]
        public ushort DlChannel { get { return dlChannel; } set { if (dlChannel != value) { this.dlChannel = value; NotifyPropertyChanged("DlChannel"); } } }

        /// <summary>
        /// Sets defaults through the property setters rather than the fields, so each assignment
        /// raises PropertyChanged only when it changes the value. Calling Init a second time raises
        /// nothing unless a value changed in between. On a new instance, for example, MaxTxPower
        /// moves from 0 to 24 and raises one event. RmcType, UlDpchScrCode, DlCpischScrCode and the
        /// other properties not assigned here keep whatever they held.
        /// </summary>
        public void Init()
        {
            MaxTxPower = 24;
            DlChannelCode = 9;
            DpcchGainF = 8;
            DpdchGainF = 15;
            DpcchPowerOffset = -60;
            T312 = 1;
            T313 = 3;
            DlChannel = 10562;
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
}
