/*
 * Holds the state bound to a utility control: two combo box view models and an error code string.
 * Change notification is raised only for the error code. Replacing UtilityType or UtilityOnOff
 * with a different object raises no PropertyChanged event, so a listener sees such a swap only
 * when it reads the property again.
 */
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.Technologies.MMI;
using System;
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.MMI.Controls
{
    /// <summary>
    /// MMI Utility Properties
    /// </summary>
    class ApUtilityProperties : INotifyPropertyChanged
    {
        #region Members

        /// <summary>
        /// Stays null until first assigned.
        /// </summary>
        private string strApUtilityErrorCode;

        #endregion

        #region Properties
        /// <summary>
        /// Utility Type Property
        /// </summary>
        public QComboBoxViewModel UtilityType { get; set; }

        /// <summary>
        /// Utility On Off Property
        /// </summary>
        public QComboBoxViewModel UtilityOnOff { get; set; }

        /// <summary>
        /// Error Code Property
        /// </summary>
        public string ApUtilityErrorCode
        {
            get
            {
                return this.strApUtilityErrorCode;
            }
            set
            {
                // Strings compare by value here, so assigning equal text raises no event, while
                // going from null to any text, or from text back to null, does.
                if (this.strApUtilityErrorCode != value)
                {
                    this.strApUtilityErrorCode = value;
                    // This name must match the property name exactly, or listeners that match on
                    // the name will miss the change.
                    this.NotifyPropertyChanged("ApUtilityErrorCode");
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
            // With no handler attached the event is null, so the notification is skipped.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
