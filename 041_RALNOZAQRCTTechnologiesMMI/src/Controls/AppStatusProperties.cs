/*
 * Carries three text values reported for an application status (error code, fail count and state)
 * and raises PropertyChanged whenever any of them is set to a different value. All three setters
 * compare, store and then notify with the property's own name. Because the field is stored first,
 * handlers already read the new value. Fail count is kept as a string, so no numeric range check
 * or parsing happens here.
 */
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.MMI.Controls
{
    /// <summary>
    /// App Status Properties
    /// </summary>
    class AppStatusProperties : INotifyPropertyChanged
    {
        #region Members
        /// <summary>
        /// Each backing field starts as null until it is first assigned.
        /// </summary>
        private string strAppStatusErrorCode;

        private string strAppStatusFailCount;

        private string strAppStatusState;
        #endregion

        #region Properties
        /// <summary>
        /// Error Code Property
        /// </summary>
        public string AppStatusErrorCode
        {
            get
            {
                return this.strAppStatusErrorCode;
            }
            set
            {
                // The comparison is by value: setting "0" twice in a row notifies only once.
                if (this.strAppStatusErrorCode != value)
                {
                    this.strAppStatusErrorCode = value;
                    this.NotifyPropertyChanged("AppStatusErrorCode");
                }
            }
        }

        /// <summary>
        /// Fail Count Property
        /// </summary>
        public string AppStatusFailCount
        {
            get
            {
                return this.strAppStatusFailCount;
            }
            set
            {
                if (this.strAppStatusFailCount != value)
                {
                    // Storing before notifying lets a handler that reads AppStatusFailCount see
                    // the new count.
                    this.strAppStatusFailCount = value;
                    this.NotifyPropertyChanged("AppStatusFailCount");
                }
            }
        }

        /// <summary>
        /// App Status Property
        /// </summary>
        public string AppStatusState
        {
            get
            {
                return this.strAppStatusState;
            }
            set
            {
                if (this.strAppStatusState != value)
                {
                    this.strAppStatusState = value;
                    this.NotifyPropertyChanged("AppStatusState");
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
            // With no subscribers the event is null and nothing is raised.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
