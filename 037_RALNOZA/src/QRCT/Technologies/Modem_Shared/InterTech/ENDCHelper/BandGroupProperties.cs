/*
 * Holds one band group's settings for data binding: a technology string that raises
 * PropertyChanged only when its value actually differs, plus four combo-box view models.
 */
using System;
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.ENDCHelper
{
    // Model class representing ENDC band configuration
    internal class BandGroupProperties : INotifyPropertyChanged
    {
        private String tech = "";

        public string Tech
        {
            get { return tech; }
            // Comparing first means assigning an equal string raises no event, so listeners see
            // only real changes.
            set { if (tech != value) { tech = value; NotifyPropertyChanged("Tech"); } }
        }
        /// <summary>
        /// Replacing any of these four view models raises no PropertyChanged event.
        /// </summary>
        public RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel Band { get; set; }
        public RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel DLBandWidthClass { get; set; }
        public RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel ULBandWidthClass { get; set; }
        public RALNOZA.QRCT.ModuleLib.Controls.QComboBoxViewModel NumDLAntennas { get; set; }

        // Event for PropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(String propertyName)
        {
            // With no subscribers the event is null, and invoking it would throw
            // NullReferenceException.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
