/*
 * Holds the text settings for starting an IQ collection in the GNSS spectrum analyzer, and raises
 * PropertyChanged when one of them changes so that bound views can refresh. Each string property's
 * setter raises the event only when the new text differs from the stored text. The constructor
 * fills every string property with defaults through ResetProperties, and later calls to
 * ResetProperties restore those defaults. All values stay as strings and none are parsed or
 * validated here.
 */
namespace RALNOZA.QRCT.Technologies.GNSS.Controls.SpecAn
{
    using RALNOZA.QRCT.ModuleLib.Controls;
    using System.ComponentModel;

    internal class SpecAnStartIQProperties : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields start as null and keep that value only until the constructor's reset
        /// assigns the defaults.
        /// </summary>
        private string strRfStatusLogRate;
        private string strGLOR1Channel;
        private string strGLOHWChannel;
        private string strKiloSample;
        private string strIntegrations;
        private string strCenterFreqNB;
        private string strIQFileName;
        private string strFFTFileName;
        private string strTestTimeout;

        /// <summary>
        /// Raises no change notification, and ResetProperties leaves it alone, so it stays null
        /// unless assigned from outside and replacing it does not notify bindings.
        /// </summary>
        public QComboBoxViewModel cmbCollectMode
        {
            get;
            set;
        }

        public string RfStatusLogRate
        {
            get
            {
                return strRfStatusLogRate;
            }
            set
            {
                // Strings are compared by value, so assigning text equal to the current text
                // raises no event; setting "1" when RfStatusLogRate is already "1" is silent.
                // Every string setter follows this pattern.
                if (strRfStatusLogRate != value)
                {
                    strRfStatusLogRate = value;
                    NotifyPropertyChanged("RfStatusLogRate");
                }
            }
        }

        public string GLOR1Channel
        {
            get
            {
                return strGLOR1Channel;
            }
            set
            {
                if (strGLOR1Channel != value)
                {
                    strGLOR1Channel = value;
                    NotifyPropertyChanged("GLOR1Channel");
                }
            }
        }

        public string GLOHWChannel
        {
            get
            {
                return strGLOHWChannel;
            }
            set
            {
                if (strGLOHWChannel != value)
                {
                    strGLOHWChannel = value;
                    NotifyPropertyChanged("GLOHWChannel");
                }
            }
        }

        public string KiloSample
        {
            get
            {
                return strKiloSample;
            }
            set
            {
                if (strKiloSample != value)
                {
                    strKiloSample = value;
                    NotifyPropertyChanged("KiloSample");
                }
            }
        }

        public string Integrations
        {
            get
            {
                return strIntegrations;
            }
            set
            {
                if (strIntegrations != value)
                {
                    strIntegrations = value;
                    NotifyPropertyChanged("Integrations");
                }
            }
        }

        public string CenterFreqNB
        {
            get
            {
                return strCenterFreqNB;
            }
            set
            {
                if (strCenterFreqNB != value)
                {
                    strCenterFreqNB = value;
                    NotifyPropertyChanged("CenterFreqNB");
                }
            }
        }

        public string IQFileName
        {
            get
            {
                return strIQFileName;
            }
            set
            {
                if (strIQFileName != value)
                {
                    strIQFileName = value;
                    NotifyPropertyChanged("IQFileName");
                }
            }
        }

        public string FFTFileName
        {
            get
            {
                return strFFTFileName;
            }
            set
            {
                if (strFFTFileName != value)
                {
                    strFFTFileName = value;
                    NotifyPropertyChanged("FFTFileName");
                }
            }
        }

        public string TestTimeout
        {
            get
            {
                return strTestTimeout;
            }
            set
            {
                if (strTestTimeout != value)
                {
                    strTestTimeout = value;
                    NotifyPropertyChanged("TestTimeout");
                }
            }
        }

        /// <summary>
        /// No handler can be attached yet, so the events raised while the defaults are assigned
        /// reach no one.
        /// </summary>
        public SpecAnStartIQProperties()
        {
            ResetProperties();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// With no subscribers attached, the call does nothing.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Goes through the setters, so on a later call only the properties that differ from their
        /// defaults raise PropertyChanged. If only KiloSample had been changed to "512", only the
        /// KiloSample event fires.
        /// </summary>
        public void ResetProperties()
        {
            RfStatusLogRate = "1";
            GLOR1Channel = "0";
            GLOHWChannel = "0";
            KiloSample = "256";
            Integrations = "10";
            CenterFreqNB = "0";
            // The doubled backslashes are string escapes, so both default files sit at the root of
            // drive C.
            IQFileName = "C:\\gnss_iq_collect.bin";
            FFTFileName = "C:\\gnss_fft_collect.bin";
            TestTimeout = "25000";
        }
    }
}
