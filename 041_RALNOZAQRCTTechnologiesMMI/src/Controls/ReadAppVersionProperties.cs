/*
 * Holds the outcome of reading an application version: the version text and an error code for the
 * read. Each setter stores the value and raises PropertyChanged under its property name only when
 * the text differs. A repeated read that returns the same version therefore produces no
 * notification. The two properties are independent, so setting one never raises the event for the
 * other.
 */
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.Technologies.MMI;
using System;
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.MMI.Controls
{
    /// <summary>
    /// Read App Version Properties
    /// </summary>
    class ReadAppVersionProperties : INotifyPropertyChanged
    {
        #region Members
        private string strReadAppVersionErrorCode;

        /// <summary>
        /// The version is kept as plain text, with no parsing or format check here.
        /// </summary>
        private string strAppVersion;
        #endregion

        #region Properties
        /// <summary>
        /// Error Code Property
        /// </summary>
        public string ReadAppVersionErrorCode
        {
            get
            {
                return this.strReadAppVersionErrorCode;
            }
            set
            {
                if (this.strReadAppVersionErrorCode != value)
                {
                    this.strReadAppVersionErrorCode = value;
                    this.NotifyPropertyChanged("ReadAppVersionErrorCode");
                }
            }
        }

        /// <summary>
        /// App Version Property
        /// </summary>
        public string AppVersion
        {
            get
            {
                return this.strAppVersion;
            }
            set
            {
                // If a read yields the same version string as before, listeners are not notified
                // again.
                if (this.strAppVersion != value)
                {
                    this.strAppVersion = value;
                    this.NotifyPropertyChanged("AppVersion");
                }
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Property Changed
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Notify Property Changed Functions
        /// <summary>
        /// Registering the Event
        /// </summary>
        private void NotifyPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null and the call is skipped.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
