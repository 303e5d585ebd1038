/*
 * Holds the error code text for a run-all action and raises PropertyChanged under RunAllErrorCode
 * whenever a different value is assigned.
 */
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.MMI.Controls
{
    /// <summary>
    /// Run All Properties
    /// </summary>
    class RunAllProperties : INotifyPropertyChanged
    {
        #region Members
        /// <summary>
        /// Null until first set.
        /// </summary>
        private string strRunAllErrorCode;
        #endregion

        #region Properties
        /// <summary>
        /// Error Code Property
        /// </summary>
        public string RunAllErrorCode
        {
            get
            {
                return this.strRunAllErrorCode;
            }
            set
            {
                // Strings compare by value, so assigning an equal code does nothing and a repeated
                // identical result does not notify again.
                if (this.strRunAllErrorCode != value)
                {
                    this.strRunAllErrorCode = value;
                    this.NotifyPropertyChanged("RunAllErrorCode");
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
            // Nothing is raised when no handler is attached.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
