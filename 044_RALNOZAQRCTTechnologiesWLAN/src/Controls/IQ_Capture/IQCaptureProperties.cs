using System;
using RALNOZA.QRCT.Technologies.WLAN.Controls.Common;
using RALNOZA.QRCT.ModuleLib.Controls;

namespace RALNOZA.QRCT.Technologies.WLAN.Controls.IQ_Capture
{
    /// <summary>
    /// Properties implementation of the IQ Capture control 
    /// </summary>
    class IQCaptureProperties : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Select the rf mode
        /// </summary>
        /// <remarks>Label, RF Mode</remarks>
        [Order(1)]
        public QComboBoxViewModel PhyID
        {
            // Auto-properties raise no change notice, so replacing a combo box instance is not
            // seen by bound views.
            get;
            set;
        }
        /// <summary>
        /// Select the RX Chains
        /// </summary>
        [Order(2)]
        public QComboBoxViewModel RX_CHAIN
        {
            get;
            set;
        }
        /// <summary> 
        /// Select to adjust capture size for better resolution of results
        /// </summary> 
        /// <remarks>Label, CaptureSize</remarks>
        [Order(3)]
        public QComboBoxViewModel CaptureSize
        {
            get;
            set;
        }
        /// <summary>
        /// Graph type: Spectrum Vs I/Q 
        /// </summary>
        [Order(4)]
        public QComboBoxViewModel GraphType
        {
            get;
            set;
        }
        /// <summary>
        /// Welch windowing to compute FFT 
        /// </summary>
        [Order(5)]
        public QComboBoxViewModel Windowing
        {
            get;
            set;
        }
        ///<summary>
        /// Rx Mode to adjust the Clip Count to prominent the Principle Signal
        /// </summary>
        [Order(6)]
        public QComboBoxViewModel RxMode
        {
            get;
            set;
        }
        /// <summary>
        /// RF gain value
        /// </summary>
        private string rfgain; [Order(7)]
        public string RFGAIN
        {
            get
            {
                return this.rfgain;
            }
            set
            {
                // String != compares contents, so assigning an equal reading raises no event; only
                // real changes notify.
                if (this.rfgain != value)
                {
                    this.rfgain = value;
                    // The name passed must match the property name exactly, or bound views ignore
                    // the notice.
                    this.NotifyPropertyChanged("RFGAIN");
                }
            }
        }

        /// <summary>
        /// Baseband gain value
        /// </summary>
        private string bbgain;[Order(8)]
        public string BBGAIN
        {
            get
            {
                return this.bbgain;
            }
            set
            {
                if (this.bbgain != value)
                {
                    this.bbgain = value;
                    this.NotifyPropertyChanged("BBGAIN");
                }
            }
        }
        /// <summary>
        /// IQ set values for IQ_Capture
        /// </summary>
        [Order(9)]
        public IQSet IqSet
        {
            get;
            set;
        }
        /// <summary>
        /// XLNA values
        /// </summary>
        [Order(10)]
        public QComboBoxViewModel XLNA
        {
            get;
            set;
        }
        /// <summary>
        /// Gain Control options 
        /// </summary>
        /// <remarks>Label, GainCtrl</remarks>
        [Order(11)]
        public QComboBoxViewModel GainCtrl
        {
            get; set;
        }
        /// <summary>
        /// Gain Index values.
        /// </summary>
        [Order(12)]
        public string GainIndex
        {
            // A plain string with no notice, unlike RFGAIN and BBGAIN.
            get;
            set;
        }

        /// <summary>
        /// Resets the readings through the properties, so PropertyChanged is raised and bound views
        /// show the cleared values. A later assignment of "---" through RFGAIN or BBGAIN stays silent, since
        /// the value already matches.
        /// </summary>
        public void ClearMeasVal()
        {
            this.RFGAIN = "---";
            this.BBGAIN = "---";
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            // The event is null while nothing is subscribed, so raising it unchecked would throw.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

    }
}
