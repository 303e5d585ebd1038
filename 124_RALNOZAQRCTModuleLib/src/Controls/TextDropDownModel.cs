using System;
using System.ComponentModel;

namespace RALNOZA.QRCT.ModuleLib.Controls
{
    /// <summary>
    /// Text drop down view model holding the displayed text and the combo box model
    /// </summary>
    public class TextDropDownModel : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Control text box model value
        /// </summary>
        private String controlTextBlockModel;

        #endregion

        #region Properties

        /// <summary>
        /// Control text box model value
        /// </summary>
        public String ControlTextBlockModel
        {
            get { return controlTextBlockModel; }
            set
            {
                // Only a different string notifies, so choosing an item with the same display name
                // leaves the text block untouched.
                if (controlTextBlockModel != value)
                {
                    controlTextBlockModel = value;
                    NotifyPropertyChanged("ControlTextBlockModel");
                }
            }
        }

        /// <summary>
        /// Control combo box model
        /// </summary>
        public QComboBoxViewModel ControlComboBoxModel { get; set; }

        #endregion

        #region INotifyProperty Handler

        /// <summary>
        /// implement INotifyProperty interface on TextDropDownModel to implement the NotifyPropertyChanged 
        /// event handler in order to the UI to update correctly
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// NotifyPropertyChanged Evenet handler
        /// </summary>
        /// <param name="propertyName">Name of the property that needs to be notified</param>
        private void NotifyPropertyChanged(String propertyName)
        {
            // The event is raised only when there is a subscriber. The text block's binding
            // subscribes once this model is set as its DataContext.
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
