namespace RALNOZA.QRCT.Technologies.Cellular.Controls.NonSignaling.S11Magnitude
{
    internal class S11MagIn : System.ComponentModel.INotifyPropertyChanged
    {
        byte carrier = 0;

        /// <summary>
        /// Get RF Technology
        /// </summary>
        [Common.Order(1)]
        public byte Technology { get; set; }

        /// <summary>
        /// Get/Set Carrier
        /// </summary>
        [Common.Order(2)]
        public byte Carrier
        {
            get
            {
                return carrier;
            }
            set
            {
                // Only a real change raises the event, so assigning the same carrier again causes
                // no UI refresh and no bounce between bound controls.
                if (carrier != value)
                {
                    carrier = value;
                    // This name must match the property name exactly or bound controls miss the
                    // update.
                    NotifyPropertyChanged("Carrier");
                }
            }
        }

        /// <summary>
        /// Event to implement INotifyPropertyChanged interface
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Method for firing the PropertyChanged event
        /// </summary>
        /// <param name="propertyName">Full Name of the property whose value has changed</param>
        void NotifyPropertyChanged(string propertyName)
        {
            // With no subscribers, nothing is raised.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
