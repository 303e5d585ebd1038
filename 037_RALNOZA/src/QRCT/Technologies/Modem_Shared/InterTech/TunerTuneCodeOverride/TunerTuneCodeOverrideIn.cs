/*
 * Holds five byte inputs, numbered 1 to 5 by Order attributes in the same sequence as they are
 * declared, and announces each change through PropertyChanged. Every setter compares the new byte
 * with the stored one and only on a difference stores it and raises the event under the property's
 * exact name. Repeating an assignment, such as setting C1 to 7 twice, raises the event once. All
 * fields start at 0, and the class has no method that checks their ranges.
 */
using System;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.TunerTuneCodeOverride
{
    class TunerTuneCodeOverrideIn : INotifyPropertyChanged
    {
        private byte iTunerOverride;
        [Order(1)]
        public byte TunerOverride
        {
            get
            {
                return iTunerOverride;
            }
            set
            {
                // Skipping equal values keeps bound listeners from refreshing when nothing
                // changed.
                if (iTunerOverride != value)
                {
                    iTunerOverride = value;
                    NotifyPropertyChanged("TunerOverride");
                }
            }
        }

        private byte iCommandVersion;
        [Order(2)]
        public byte CommandVersion
        {
            get
            {
                return iCommandVersion;
            }
            set
            {
                if (iCommandVersion != value)
                {
                    iCommandVersion = value;
                    NotifyPropertyChanged("CommandVersion");
                }
            }
        }

        private byte iC1;
        [Order(3)]
        public byte C1
        {
            get
            {
                return iC1;
            }
            set
            {
                if (iC1 != value)
                {
                    iC1 = value;
                    // The name passed must match the property name exactly, because listeners
                    // compare it to find the changed property.
                    NotifyPropertyChanged("C1");
                }
            }
        }

        private byte iC2;
        [Order(4)]
        public byte C2
        {
            get
            {
                return iC2;
            }
            set
            {
                if (iC2 != value)
                {
                    iC2 = value;
                    NotifyPropertyChanged("C2");
                }
            }
        }

        private byte iSwitchConfiguration;
        [Order(5)]
        public byte SwitchConfiguration
        {
            get
            {
                return iSwitchConfiguration;
            }
            set
            {
                // Any byte from 0 to 255 is accepted, since the setter does no further checking.
                if (iSwitchConfiguration != value)
                {
                    iSwitchConfiguration = value;
                    NotifyPropertyChanged("SwitchConfiguration");
                }
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Shared by all five setters, and only ever called after a field has changed.
        /// </summary>
        private void NotifyPropertyChanged(String propertyName)
        {
            // A null event means nobody is listening, so nothing is raised.
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
