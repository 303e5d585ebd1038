/*
 * Two data classes hold an input record and an output record. The input record carries technology,
 * band and sub-band as bytes, plus signal path, RfmDevice, antenna path, PLL id and beam id as
 * 16-bit values. The output record carries a status string, a signed value in degrees C and a raw
 * unsigned value. An Order attribute numbers each property in sequence. Every property with a
 * backing field calls the private NotifyPropertyChanged only when the assigned value differs from
 * the stored one, so repeated writes of the same value produce no events.
 */
using RALNOZA.QRCT.Technologies.Cellular.Common;
using System;
using System.ComponentModel;



namespace RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.UnifiedThermV3
{
    class ThermIn : INotifyPropertyChanged
    {
        /// <summary>
        /// SigPath is a ushort, so path numbers up to 65535 fit.
        /// </summary>
        private ushort sigPath = 0;
        [Order(0x01)]
        public byte Technology { get; set; }
        [Order(0x02)]
        public byte Band { get; set; }
        [Order(0x03)]
        public byte SubBand { get; set; }
        [Order(0x04)]
        public ushort SigPath
        {
            get { return this.sigPath; }
            set
            {
                // Writing 7 when SigPath already holds 7 skips both the store and the event.
                if (this.sigPath != value)
                {
                    this.sigPath = value;
                    NotifyPropertyChanged("SigPath");
                }
            }
        }



        /// <summary>
        /// rfmDevice has no initializer but still starts at the ushort default of 0, like the
        /// fields initialized explicitly.
        /// </summary>
        private ushort rfmDevice;
        [Order(0x05)]
        public ushort RfmDevice
        {
            get { return this.rfmDevice; }
            set
            {
                if (this.rfmDevice != value)
                {
                    this.rfmDevice = value;
                    NotifyPropertyChanged("RfmDevice");
                }
            }
        }

        private ushort antennaPath;
        /// <summary>
        /// Order 0x06 to 0x08 follow RfmDevice at 0x05, so AntennaPath, PLLId and BeamId come last
        /// in the numbering.
        /// </summary>
        [Order(0x06)]
        public ushort AntennaPath
        {
            get { return this.antennaPath; }
            set
            {
                if (this.antennaPath != value)
                {
                    this.antennaPath = value;
                    NotifyPropertyChanged("AntennaPath");
                }
            }
        }
        private ushort pllId = 0;
        [Order(0x07)]
        public ushort PLLId
        {
            get { return this.pllId; }
            set
            {
                if (this.pllId != value)
                {
                    this.pllId = value;
                    // The string passed must match the property name exactly, here "PLLId" with
                    // capital LL, or listeners filtering by name will miss the change.
                    NotifyPropertyChanged("PLLId");
                }
            }
        }

        private ushort beamId = 0;
        [Order(0x08)]
        public ushort BeamId
        {
            get { return this.beamId; }
            set
            {
                if (this.beamId != value)
                {
                    this.beamId = value;
                    NotifyPropertyChanged("BeamId");
                }
            }
        }

        // Declare the event 
        public event PropertyChangedEventHandler PropertyChanged;

        // NotifyPropertyChanged will raise the event, 
        // with the provided name of the property that participated in the change 

        private void NotifyPropertyChanged(String propertyName)
        {
            // The null check keeps setters working on an instance that nobody has subscribed to.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    class ThermOut : INotifyPropertyChanged
    {
        private string thermStatus;
        /// <summary>
        /// ThermOut numbers its properties from 0, while ThermIn starts at 0x01.
        /// </summary>
        [Order(0)]
        public string ThermStatus
        {
            get { return this.thermStatus; }
            set
            {
                // String != compares by content, so an equal status string, or null over the
                // initial null, raises nothing.
                if (this.thermStatus != value)
                {
                    this.thermStatus = value;
                    NotifyPropertyChanged("ThermStatus");
                }
            }
        }

        private short thermValueDegC = 0;
        /// <summary>
        /// A short allows temperatures below zero, within -32768 to 32767.
        /// </summary>
        [Order(1)]
        public short ThermValueDegC
        {
            get { return this.thermValueDegC; }
            set
            {
                if (this.thermValueDegC != value)
                {
                    this.thermValueDegC = value;
                    NotifyPropertyChanged("ThermValueDegC");
                }
            }
        }

        private ushort thermValue = 0;
        /// <summary>
        /// ThermValue is unsigned, covering 0 to 65535, with no negative values.
        /// </summary>
        [Order(value: 2)]
        public ushort ThermValue
        {
            get { return this.thermValue; }
            set
            {
                if (this.thermValue != value)
                {
                    this.thermValue = value;
                    NotifyPropertyChanged("ThermValue");
                }
            }
        }


        // Declare the event 
        public event PropertyChangedEventHandler PropertyChanged;

        // NotifyPropertyChanged will raise the event, 
        // with the provided name of the property that participated in the change 

        private void NotifyPropertyChanged(String propertyName)
        {
            // The handler receives this instance as sender and the changed property's name in
            // PropertyChangedEventArgs.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
