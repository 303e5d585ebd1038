/*
 * Shows a target's resource ID, software version and connection method. A status object holding
 * placeholder texts becomes the DataContext of three text blocks, and UpdateStatus replaces one of
 * its fields when a message key matches.
 */
using System.Windows.Controls;
using RALNOZA.QRCT.UI.Constants;

using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.QMSL;
using RALNOZA.QRCT.UI.Interfaces;

namespace RALNOZA.QRCT.UI.Statusbar
{
    /// <summary>
    /// Interaction logic for AccessPointStatusbar.xaml
    /// </summary>
    public partial class AccessPointStatusbar : UserControl
    {
        #region Members

        /// <summary>
        /// The three text blocks bound in InitializeClassMembers share this object, so its fields
        /// are changed in place rather than the object being replaced.
        /// </summary>
        private UDTWLANStatusControlMembers StatusControlMembers { get; set; }
        private IMainWindowControl m_parentControl;

        #endregion

        #region Constructor

        public AccessPointStatusbar(IMainWindowControl  parentControl)
        {
            InitializeComponent();
            m_parentControl = parentControl;
            InitializeClassMembers();
        }

        #endregion

        #region Private Methods

        private void InitializeClassMembers()
        {
            // These placeholder texts stay visible until the first matching message arrives.
            StatusControlMembers = new UDTWLANStatusControlMembers
            {
                ResourceId = "ResourceID: Disconnected",
                SwVersion = "---",
                ConnectMethod = "Connection Method: ---",
            };

            this.tblConnectMethod.DataContext = StatusControlMembers;

            this.tblSwVersion.DataContext = StatusControlMembers;

            this.tblResourceId.DataContext = StatusControlMembers;

        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Only the three UDT_WLAN keys change anything. Any other key is ignored without error.
        /// </summary>
        public void UpdateStatus(string messageArea, string messageText)
        {
            switch (messageArea)
            {
                case "UDT_WLAN_ADD_RESOURCEID":
                    StatusControlMembers.ResourceId = messageText;
                    break;

                case "UDT_WLAN_ADD_SWVERSION":
                    StatusControlMembers.SwVersion = messageText;
                    break;


                case "UDT_WLAN_ADD_CONNECT_METHOD":
                    StatusControlMembers.ConnectMethod = messageText;
                    break;

                default:
                    break;
            }

        }
        #endregion

    }
}
