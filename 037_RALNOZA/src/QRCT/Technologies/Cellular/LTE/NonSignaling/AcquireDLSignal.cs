/*
 * Holds the input and output values of one downlink acquisition step as bindable objects:
 * AcquireDLSignalIn carries a band and a channel number, and AcquireDLSignalOut carries a status
 * text that Init resets to "---". Each setter stores a new value and raises PropertyChanged with
 * the property's own name only when the value actually differs, so listeners see one event per
 * real change.
 */
using System.Xml.Serialization;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.Cellular.LTE.NonSignaling
{
    class AcquireDLSignalIn : INotifyPropertyChanged
    {
        /// <summary>
        /// Stored as a byte, so no band value above 255 can be held here.
        /// </summary>
        private byte band;
        [Order(1)]
        public byte Band
        {
            get { return this.band; }
            set
            {
                // Assigning the band it already holds raises no event.
                if (this.band != value)
                {
                    this.band = value;
                    this.NotifyPropertyChanged("Band");
                }
            }
        }

        private uint dlChannel;
        [Order(2)]
        public uint DlChannel
        {
            get { return this.dlChannel; }
            set
            {
                if (this.dlChannel != value)
                {
                    this.dlChannel = value;
                    this.NotifyPropertyChanged("DlChannel");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string propertyName)
        {
            // With no subscribers the notification is simply skipped.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    class AcquireDLSignalOut : INotifyPropertyChanged
    {
        private string status;
        [Order(1)]
        public string Status
        {
            get { return this.status; }
            set
            {
                // String != compares contents, so assigning an equal text raises no event.
                if (this.status != value)
                {
                    this.status = value;
                    this.NotifyPropertyChanged("Status");
                }
            }
        }

        /// <summary>
        /// On a fresh object status is null, so the "---" here differs and raises one Status event;
        /// calling Init again raises nothing.
        /// </summary>
        public void Init()
        {
            this.Status = "---";
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
