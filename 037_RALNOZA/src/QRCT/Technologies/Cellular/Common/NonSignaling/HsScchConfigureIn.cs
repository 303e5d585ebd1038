/*
 * Holds a byte count and four byte codes. Each code property raises PropertyChanged only when its
 * value actually changes, while NumCodes is an auto-property with no notification. Nothing here
 * ties NumCodes to how many of the codes are set or used.
 */
using System;
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.Cellular.Common.NonSignaling
{
    class HsScchConfigureIn: INotifyPropertyChanged
    {
        byte code1;
        byte code2;
        byte code3;
        byte code4;

        [Order(1)]
        public byte NumCodes { get; set; }

        [Order(2)]
        public byte Code1
        {
            get { return code1; }
            set
            {
                if (code1 != value)
                {
                    code1 = value;
                    NotifyPropertyChanged("Code1");
                }
            }
        }

        [Order(3)]
        public byte Code2
        {
            get { return code2; }
            set
            {
                if (code2 != value)
                {
                    code2 = value;
                    NotifyPropertyChanged("Code2");
                }
            }
        }

        [Order(4)]
        public byte Code3
        {
            get { return code3; }
            set
            {
                if (code3 != value)
                {
                    code3 = value;
                    NotifyPropertyChanged("Code3");
                }
            }
        }

        [Order(5)]
        public byte Code4
        {
            get { return code4; }
            set
            {
                if (code4 != value)
                {
                    code4 = value;
                    NotifyPropertyChanged("Code4");
                }
            }
        }

        /// <summary>
        /// Sets only Code1, through its setter, so a fresh instance raises a single PropertyChanged
        /// for Code1. NumCodes and Code2 to Code4 keep their current values.
        /// </summary>
        public void Init()
        {
            Code1 = 2;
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
