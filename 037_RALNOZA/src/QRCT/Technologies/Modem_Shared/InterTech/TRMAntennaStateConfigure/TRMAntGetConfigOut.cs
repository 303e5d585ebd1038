/*
 * Holds the result of a get-config call for binding: an error-code string plus four byte status
 * values for the current and pending port and calibration states. Each property raises
 * PropertyChanged only when its setter receives a value different from the stored one. The Order
 * attributes number the properties 1 to 5 with ErrorCode first, independent of their declaration
 * order. The name passed to NotifyPropertyChanged must match the property name, since listeners
 * identify the change by that string.
 */
using System.ComponentModel;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using System;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.TRMAntennaStateConfigure
{
    internal class TRMAntGetConfigOut : INotifyPropertyChanged
    {
        private Byte m_currentportstatus;
        [Order(2)]
        public Byte CurrentPortStatus
        {
            get
            {
                return m_currentportstatus;
            }
            set
            {
                if (m_currentportstatus != value)
                {
                    m_currentportstatus = value;
                    NotifyPropertyChanged("CurrentPortStatus");
                }
            }
        }

        /// <summary>
        /// Backs CurrentCalStatus despite the shortened field name.
        /// </summary>
        private Byte m_currencalstatus;
        [Order(3)]
        public Byte CurrentCalStatus
        {
            get
            {
                return m_currencalstatus;
            }
            set
            {
                if (m_currencalstatus != value)
                {
                    m_currencalstatus = value;
                    NotifyPropertyChanged("CurrentCalStatus");
                }
            }
        }

        private Byte m_pendingportstatus;
        [Order(4)]
        public Byte PendingPortStatus
        {
            get
            {
                return m_pendingportstatus;
            }
            set
            {
                if (m_pendingportstatus != value)
                {
                    m_pendingportstatus = value;
                    NotifyPropertyChanged("PendingPortStatus");
                }
            }
        }

        private Byte m_pendingcalstatus;
        [Order(5)]
        public Byte PendingCalStatus
        {
            get
            {
                return m_pendingcalstatus;
            }
            set
            {
                if (m_pendingcalstatus != value)
                {
                    m_pendingcalstatus = value;
                    NotifyPropertyChanged("PendingCalStatus");
                }
            }
        }


        private string m_errorcode;
        /// <summary>
        /// Ranked first although declared after the four status bytes.
        /// </summary>
        [Order(1)]
        public string ErrorCode
        {
            get
            {
                return m_errorcode;
            }
            set
            {
                // String comparison is by value, so re-setting the same text, or null over null,
                // raises nothing.
                if (m_errorcode != value)
                {
                    m_errorcode = value;
                    NotifyPropertyChanged("ErrorCode");
                }
            }
        }
        /* property changed event */
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Handlers run synchronously on the thread that called the setter.
        /// </summary>
        private void NotifyPropertyChanged(String propertyName)
        {
            // Skips raising the event when no handler is attached.
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }


    }
}
