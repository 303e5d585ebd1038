/*
 * Holds a set of configuration values. Only HRnti and MemPartitionValid raise PropertyChanged when
 * they change. NumHarqProcesses and the eight Partition bytes are plain auto-properties that
 * notify no one. Order values run from 1 to 11 in declaration order.
 */
using System;
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.Cellular.Common.NonSignaling
{
    class HsDschConfigureIn: INotifyPropertyChanged
    {
        ushort hRnti;
        byte memPartitionValid;

        [Order(1)]
        public ushort HRnti
        {
            get { return hRnti; }
            set
            {
                if (hRnti != value)
                {
                    hRnti = value;
                    NotifyPropertyChanged("HRnti");
                }
            }
        }

        [Order(2)]
        public byte NumHarqProcesses { get; set; }

        [Order(3)]
        public byte MemPartitionValid
        {
            get { return memPartitionValid; }
            set
            {
                if (memPartitionValid != value)
                {
                    memPartitionValid = value;
                    NotifyPropertyChanged("MemPartitionValid");
                }
            }
        }

        [Order(4)]
        public byte Partition0 { get; set; }
        [Order(5)]
        public byte Partition1 { get; set; }
        [Order(6)]
        public byte Partition2 { get; set; }
        [Order(7)]
        public byte Partition3 { get; set; }
        [Order(8)]
        public byte Partition4 { get; set; }
        [Order(9)]
        public byte Partition5 { get; set; }
        [Order(10)]
        public byte Partition6 { get; set; }
        [Order(11)]
        public byte Partition7 { get; set; }

        /// <summary>
        /// Sets the two notifying properties through their setters, so each raises an event if its
        /// value changed. NumHarqProcesses and all eight partitions keep their current values,
        /// which are zero on a new instance.
        /// </summary>
        public void Init()
        {
            HRnti = 43690;
            MemPartitionValid = 1;
        }

        // Declare the event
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
