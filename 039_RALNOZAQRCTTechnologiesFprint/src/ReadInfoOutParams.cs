/*
 * Collects identifying and size values for a device as nine properties tagged Order 1 through 9:
 * firmware version, chip ID and serial, lot and wafer IDs, width and height, a liveness-support
 * byte and a TFT ID. Each setter saves its value to a backing field and then raises
 * PropertyChanged through NotifyPropertyChanged, so a bound display can update. Numeric fields
 * start at zero and strings start empty, so a freshly made instance holds no null text.
 */
using System;

using System.ComponentModel;

using RALNOZA.QRCT.Technologies.Fprint.Common;

namespace RALNOZA.QRCT.Technologies.Fprint
{
    class ReadInfoOutParams : INotifyPropertyChanged
    {
        [Order(1)]
        public uint FirmwareVersion
        {
            get { return firmwareVersion; }
            set
            {
                firmwareVersion = value;
                NotifyPropertyChanged("FirmwareVersion");
            }
        }

        [Order(2)]
        public uint ChipID
        {
            get { return chipID; }
            set
            {
                chipID = value;
                NotifyPropertyChanged("ChipID");
            }
        }

        [Order(3)]
        public uint ChipSN
        {
            get { return chipSN; }
            set
            {
                chipSN = value;
                NotifyPropertyChanged("ChipSN");
            }
        }

        [Order(4)]
        public string LotID
        {
            get { return lotID; }
            set
            {
                lotID = value;
                NotifyPropertyChanged("LotID");
            }
        }

        [Order(5)]
        public string WaferID
        {
            get { return waferID; }
            set
            {
                waferID = value;
                NotifyPropertyChanged("WaferID");
            }
        }

        /// <summary>
        /// Width and Heigth are unsigned, so they cannot hold negative sizes, and both default to
        /// zero until set.
        /// </summary>
        [Order(6)]
        public uint Width
        {
            get { return width; }
            set
            {
                width = value;
                NotifyPropertyChanged("Width");
            }
        }

        [Order(7)]
        public uint Heigth
        {
            get { return height; }
            set
            {
                height = value;
                NotifyPropertyChanged("Height");
            }
        }

        /// <summary>
        /// A single byte rather than a bool, so any value from 0 to 255 can be stored and passed on
        /// unchanged.
        /// </summary>
        [Order(8)]
        public byte LivenessSupport
        {
            get { return livenessSupport; }
            set
            {
                livenessSupport = value;
                NotifyPropertyChanged("LivenessSupport");
            }
        }

        [Order(9)]
        public string TftID
        {
            get { return tftID; }
            set
            {
                tftID = value;
                NotifyPropertyChanged("TftID");
            }
        }

        /// <summary>
        /// Writes the backing fields directly instead of the properties, so no PropertyChanged
        /// fires during construction and every string begins empty rather than null.
        /// </summary>
        public ReadInfoOutParams()
        {
            this.firmwareVersion = 0;
            this.chipID = 0;
            this.chipSN = 0;
            this.lotID = "";
            this.waferID = "";
            this.width = 0;
            this.height = 0;
            this.livenessSupport = 0;
            this.tftID = "";
        }

        /// <summary>
        /// Checks for a null delegate first, because with no handler attached the event field is
        /// null and calling it would throw.
        /// </summary>
        private void NotifyPropertyChanged(String property_name)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(property_name));
        }

        private uint firmwareVersion;
        private uint chipID;
        private uint chipSN;
        private string lotID;
        private string waferID;
        private uint width;
        private uint height;
        private byte livenessSupport;
        private string tftID;

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
