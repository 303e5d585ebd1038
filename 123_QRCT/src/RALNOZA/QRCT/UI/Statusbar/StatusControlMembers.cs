using RALNOZA.QRCT.UI.Mvvm;

namespace RALNOZA.QRCT.UI.Statusbar
{
    /// <summary>
    /// Texts a status bar shows for its target; each change is announced so the bound text blocks follow.
    /// </summary>
    public abstract class StatusControlMembers : ViewModelBase
    {
        protected void SetText(ref string field, string value, string propertyName)
        {
            if (field != value)
            {
                field = value;
                OnPropertyChanged(propertyName);
            }
        }
    }

    /// <summary>
    /// Status of a COM-port target: port, software build and QMSL library mode.
    /// </summary>
    public class QDLStatusControlMembers : StatusControlMembers
    {
        private string connectedComPort;
        private string swBuild;
        private string qmslLibraryMode;

        public string ConnectedComPort { get { return connectedComPort; } set { SetText(ref connectedComPort, value, "ConnectedComPort"); } }
        public string SwBuild { get { return swBuild; } set { SetText(ref swBuild, value, "SwBuild"); } }
        public string QmslLibraryMode { get { return qmslLibraryMode; } set { SetText(ref qmslLibraryMode, value, "QmslLibraryMode"); } }
    }

    /// <summary>
    /// Status of the MSM/MDM (and APQ) phone: adds the phone's operating mode and status polling.
    /// </summary>
    public class MSMMDMStatusControlMembers : QDLStatusControlMembers
    {
        private string phoneOperatingMode;
        private string statusPolling;

        public string PhoneOperatingMode { get { return phoneOperatingMode; } set { SetText(ref phoneOperatingMode, value, "PhoneOperatingMode"); } }
        public string StatusPolling { get { return statusPolling; } set { SetText(ref statusPolling, value, "StatusPolling"); } }
    }

    /// <summary>
    /// Status of a UDT target: resource id, software version and connection method.
    /// </summary>
    public class UDTStatusControlMembers : StatusControlMembers
    {
        private string resourceId;
        private string swVersion;
        private string connectMethod;

        public string ResourceId { get { return resourceId; } set { SetText(ref resourceId, value, "ResourceId"); } }
        public string SwVersion { get { return swVersion; } set { SetText(ref swVersion, value, "SwVersion"); } }
        public string ConnectMethod { get { return connectMethod; } set { SetText(ref connectMethod, value, "ConnectMethod"); } }
    }

    public class UDTBTStatusControlMembers : UDTStatusControlMembers { }

    public class UDTWiGigStatusControlMembers : UDTStatusControlMembers { }

    public class UDTWLANStatusControlMembers : UDTStatusControlMembers { }
}
