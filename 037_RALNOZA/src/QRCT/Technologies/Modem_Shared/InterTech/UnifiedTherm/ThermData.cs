/*
 * Two data classes hold an input record and an output record. The input record carries technology,
 * band, sub-band, signal path and RfmDevice; the output record carries a status string, a signed
 * value in degrees C and a raw unsigned value. An Order attribute numbers each property.
 * Properties with a backing field call the private NotifyPropertyChanged only when the new value
 * differs from the stored one.
 */
using System;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.UnifiedTherm
{
    class ThermIn : INotifyPropertyChanged
    {
        /// <summary>
        /// sigPath starts at 0, so a new ThermIn reports SigPath 0 until it is assigned.
        /// </summary>
        private byte sigPath = 0;
        [Order(0x01)]
        public byte Technology { get; set; }
        [Order(0x02)]
        public byte Band { get; set; }
        [Order(0x03)]
        public byte SubBand { get; set; }
        [Order(0x04)]
        public byte SigPath
        {
            get { return this.sigPath; }
            set
            {
                // Assigning the current value, for example 3 when SigPath is already 3, leaves the
                // field alone and raises no event.
                if (this.sigPath != value)
                {
                    this.sigPath = value;
                    NotifyPropertyChanged("SigPath");
                }
            }
        }
        private byte rfmDevice;
        [Order(0x05)]
        public byte RfmDevice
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

        // Declare the event 
        public event PropertyChangedEventHandler PropertyChanged;

        // NotifyPropertyChanged will raise the event, 
        // with the provided name of the property that participated in the change 

        private void NotifyPropertyChanged(String propertyName)
        {
            // With no subscribers the event field is null; the check turns the call into a no-op
            // instead of a NullReferenceException.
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
                // String != compares contents, so setting an equal string, or null over the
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
        /// A signed short keeps readings below zero, from -32768 to 32767; ThermValue below is a
        /// ushort, from 0 to 65535.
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
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
