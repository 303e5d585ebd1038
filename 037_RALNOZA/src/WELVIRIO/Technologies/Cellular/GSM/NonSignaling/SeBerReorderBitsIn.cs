/*
 * Holds a single 16-bit reorder-bits value and raises PropertyChanged under the name ReorderBits
 * whenever a different value is assigned.
 */
namespace RALNOZA.QRCT.Technologies.Cellular.GSM.NonSignaling
{
    using System;
    using System.ComponentModel;
    using Common;

    /// <summary>
    /// Class to store SE BER reorder bits IN.
    /// </summary>
    internal class SeBerReorderBitsIn : INotifyPropertyChanged
    {
        private UInt16 bits;
        [Order(1)]
        public UInt16 ReorderBits
        {
            get
            {
                return bits;
            }
            set
            {
                // Assigning the value already held raises no event; with no Init method, the value
                // starts at the default of zero.
                if (value != bits)
                {
                    bits = value;
                    NotifyPropertyChanged("ReorderBits");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
