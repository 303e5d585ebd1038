/*
 * Holds two result values, a text error code and a byte result, and raises PropertyChanged with a
 * property's name each time a setter stores a different value. Each setter compares first and
 * returns quietly on an equal value, so listeners hear only real changes.
 */
using System;
using System.ComponentModel;
using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.TRMAntennaStateConfigure
{
    class TRMAntConfigOut : INotifyPropertyChanged
    {
        private string m_errorcode;
        [Order(1)]
        public string ErrorCode
        {
            get
            {
                return m_errorcode;
            }
            set
            {
                // String != compares text, so assigning an equal string raises nothing, while null
                // to empty string or back counts as a change and raises the event.
                if (m_errorcode != value)
                {
                    m_errorcode = value;
                    NotifyPropertyChanged("ErrorCode");
                }
            }
        }

        private byte m_trmresult;
        [Order(2)]
        public byte TrmResult
        {
            get { return m_trmresult; }
            set
            {
                if (m_trmresult != value)
                {
                    m_trmresult = value;
                    NotifyPropertyChanged("TrmResult");
                }
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            // With no subscribers the event is null, and the method returns without building event
            // args.
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
