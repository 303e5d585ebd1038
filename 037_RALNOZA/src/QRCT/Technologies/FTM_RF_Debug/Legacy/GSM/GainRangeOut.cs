/*
 * Holds eight ulong RSSI readings, each exposed twice: as a public field and as an Order-tagged
 * property that raises PropertyChanged when its value changes.
 */
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.FTM_RF_Debug.Legacy.GSM
{
    internal class GainRangeOut : INotifyPropertyChanged
    {
        /// <summary>
        /// These fields are public and are the same storage the properties use. Writing rssi0
        /// directly changes Rssi0 without raising any event.
        /// </summary>
        public ulong rssi0;
        public ulong rssi1;
        public ulong rssi2;
        public ulong rssi3;
        public ulong rssi4;
        public ulong rssi5;
        public ulong rssi6;
        public ulong rssi7;

        /// <summary>
        /// The Order attribute here is named with its full Modem_Shared namespace, while the other
        /// file uses a shorter name through its using directive; numbering runs from 1 to 8.
        /// </summary>
        [RALNOZA.QRCT.Technologies.Modem_Shared.Order(1)]
        public ulong Rssi0
        {
            get => rssi0;
            set
            {
                // The setter stores and notifies only on change. With rssi0 at 0, assigning 0
                // raises nothing, and assigning 42 raises "Rssi0" once.
                if (rssi0 != value)
                {
                    rssi0 = value;
                    NotifyPropertyChanged("Rssi0");
                }
            }
        }

        [RALNOZA.QRCT.Technologies.Modem_Shared.Order(2)]
        public ulong Rssi1
        {
            get => rssi1;
            set
            {
                if (rssi1 != value)
                {
                    rssi1 = value;
                    NotifyPropertyChanged("Rssi1");
                }
            }
        }

        [RALNOZA.QRCT.Technologies.Modem_Shared.Order(3)]
        public ulong Rssi2
        {
            get => rssi2;
            set
            {
                if (rssi2 != value)
                {
                    rssi2 = value;
                    NotifyPropertyChanged("Rssi2");
                }
            }
        }

        [RALNOZA.QRCT.Technologies.Modem_Shared.Order(4)]
        public ulong Rssi3
        {
            get => rssi3;
            set
            {
                if (rssi3 != value)
                {
                    rssi3 = value;
                    NotifyPropertyChanged("Rssi3");
                }
            }
        }

        [RALNOZA.QRCT.Technologies.Modem_Shared.Order(5)]
        public ulong Rssi4
        {
            get => rssi4;
            set
            {
                if (rssi4 != value)
                {
                    rssi4 = value;
                    NotifyPropertyChanged("Rssi4");
                }
            }
        }

        [RALNOZA.QRCT.Technologies.Modem_Shared.Order(6)]
        public ulong Rssi5
        {
            get => rssi5;
            set
            {
                if (rssi5 != value)
                {
                    rssi5 = value;
                    NotifyPropertyChanged("Rssi5");
                }
            }
        }

        [RALNOZA.QRCT.Technologies.Modem_Shared.Order(7)]
        public ulong Rssi6
        {
            get => rssi6;
            set
            {
                if (rssi6 != value)
                {
                    rssi6 = value;
                    NotifyPropertyChanged("Rssi6");
                }
            }
        }

        [RALNOZA.QRCT.Technologies.Modem_Shared.Order(8)]
        public ulong Rssi7
        {
            get => rssi7;
            set
            {
                if (rssi7 != value)
                {
                    rssi7 = value;
                    NotifyPropertyChanged("Rssi7");
                }
            }
        }

        /// <summary>
        /// Null until subscribed. The helper below checks for that before invoking, so setters on
        /// an unobserved instance only store values.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
