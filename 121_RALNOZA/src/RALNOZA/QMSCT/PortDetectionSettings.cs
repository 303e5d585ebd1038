/*
 * Wraps one QMSCTSetupPortDetectionSetting, fills it with defaults in the constructor and exposes
 * its timeouts and driver keys through flat properties. The two timeouts read and write straight
 * through to the wrapped object. The key words are read-only here, but callers can still change
 * them through QmsctSetupPortDetectionSetting, which hands out the same instance. The *Field
 * properties return fixed property names, not values.
 */
namespace RALNOZA.QMSCT
{
    public class PortDetectionSettings
    {
        private const string EMERGENCY_DOWNLOAD_DEFAULT_VALUE = "QDLoader";
        private const string DIAGNOSTIC_DOWNLOAD_DEFAULT_VALUE = "Diagnostic";
        private const string CUSTOMIZED_DOWNLOAD_DEFAULT_VALUE = "";
        private const int PORT_DIAG_CONNECTION_TIMEOUT_DEFAULT_VALUE = 60;
        private const int DEVICEMANAGER_STABILIZATION_TIMEOUT_DEFAULT_VALUE = 5;

        /// <summary>
        /// Created along with the wrapper and never replaced, since there is no setter. Every
        /// property here therefore reads the same object.
        /// </summary>
        private QMSCTSetupPortDetectionSetting qmsctSetupPortDetectionSetting = new QMSCTSetupPortDetectionSetting();
        public QMSCTSetupPortDetectionSetting QmsctSetupPortDetectionSetting
        {
            get { return qmsctSetupPortDetectionSetting; }
        }

        public PortDetectionSettings()
        {
            // Set the default value once..
            qmsctSetupPortDetectionSetting.DeviceManagerStablizationTimeoutInSec = DEVICEMANAGER_STABILIZATION_TIMEOUT_DEFAULT_VALUE;
            qmsctSetupPortDetectionSetting.PortConnectionTimeoutInSec = PORT_DIAG_CONNECTION_TIMEOUT_DEFAULT_VALUE;
            // DriverString starts null in the generated class, so it must exist before the keys
            // are set. CustomizedKey is left null.
            qmsctSetupPortDetectionSetting.DriverString = new QMSCTSetupPortDetectionSettingDriverString();
            qmsctSetupPortDetectionSetting.DriverString.EDownloaderKey = EMERGENCY_DOWNLOAD_DEFAULT_VALUE;
            qmsctSetupPortDetectionSetting.DriverString.DiagnosticKey = DIAGNOSTIC_DOWNLOAD_DEFAULT_VALUE;
        }

        public string EDownloadKeyField
        {
            // Returns the literal name of the EDownloaderKey property; EDownloadKeyWord returns
            // its current value.
            get { return "EDownloaderKey"; }
        }

        public string EDownloadKeyWord
        {
            get { return qmsctSetupPortDetectionSetting.DriverString.EDownloaderKey; }
        }

        public string DiagnosticKeyField
        {
            get { return "DiagnosticKey"; }
        }
        public string DiagnosticKeyWord
        {
            get { return qmsctSetupPortDetectionSetting.DriverString.DiagnosticKey; }
        }
        
        public int DeviceManagerStabilizationTimeout
        {
            get
            {
                return qmsctSetupPortDetectionSetting.DeviceManagerStablizationTimeoutInSec;
            }
            set
            {
                qmsctSetupPortDetectionSetting.DeviceManagerStablizationTimeoutInSec = value;
            }
        }

        public int PortConnectionTimeoutInSec
        {
            get
            {
                return qmsctSetupPortDetectionSetting.PortConnectionTimeoutInSec;
            }
            set
            {
                qmsctSetupPortDetectionSetting.PortConnectionTimeoutInSec = value;
            }
        }
    }
}
