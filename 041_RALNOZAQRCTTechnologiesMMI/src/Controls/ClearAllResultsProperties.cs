/*
 * Holds the error code text for a clear-all-results action and notifies listeners through
 * PropertyChanged when that code changes to a different value.
 */
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.MMI.Controls
{
    /// <summary>
    /// Clear All Results Properties
    /// </summary>
    class ClearAllResultsProperties : INotifyPropertyChanged
    {
        #region Members
        /// <summary>
        /// Null until first set, so setting null while it is still null raises nothing.
        /// </summary>
        private string strClearAllResultsErrorCode;
        #endregion

        #region Properties
        /// <summary>
        /// Error Code Property
        /// </summary>
        public string ClearAllResultsErrorCode
        {
            get
            {
                return this.strClearAllResultsErrorCode;
            }
            set
            {
                // Equal text compares equal by value, so repeating the same error code raises no
                // second event.
                if (this.strClearAllResultsErrorCode != value)
                {
                    this.strClearAllResultsErrorCode = value;
                    this.NotifyPropertyChanged("ClearAllResultsErrorCode");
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
            // Skips raising the event when no handler is attached.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
