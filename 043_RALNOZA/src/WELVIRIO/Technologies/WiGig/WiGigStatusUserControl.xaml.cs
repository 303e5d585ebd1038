/*
 * Backs a WiGig status panel with two buttons. Each button calls one QLIB WiGig query through
 * CallAPI with no input and copies fields of the returned result object into text boxes.
 */
using System.Windows;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.Technologies.WiGig.Common;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    public partial class WiGigStatusUserControl : GenericQRCTBase
    {
        public WiGigStatusUserControl()
        {
            InitializeComponent();
        }

        public string DisplayName
        {
            get { return "WiGig Status"; }
        }

        public string Technology
        {
            get { return "WIGIG"; }
        }

        public ApplicationConstants.ControlType ControlType
        {
            get { return ApplicationConstants.ControlType.UserControl; }
        }

        public override InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        public override bool OnMessageRecieved(string messageType, object suppliedData)
        {
            return false;
        }

        /// <summary>
        /// Null input list and object are passed because this query sends no arguments. versionInfo
        /// is given both as a sorted list and as the object, and its Major, Minor and Svn values
        /// are read after the call. No exception is caught here.
        /// </summary>
        private void btnGetFirmwareVersion_Click(object sender, RoutedEventArgs e)
        {
            GetFirmwareVersionInfo versionInfo = new GetFirmwareVersionInfo();
            CallAPI("QLIB_FTM_WIGIG_GetFirmwareVersion", null, null, CommandObjectParser.GetSortedListFromCommandObject(versionInfo), versionInfo, false, false, false);
            tbFwVersionMajor.Text = versionInfo.Major.ToString();
            tbFwVersionMinor.Text = versionInfo.Minor.ToString();
            tbFwVersionSvn.Text = versionInfo.Svn.ToString();
        }

        /// <summary>
        /// Follows the same pattern as the firmware query. The BbName, RfName and RfStat values are
        /// shown through ToString, without checking whether the call succeeded.
        /// </summary>
        private void btnStatus_Click(object sender, RoutedEventArgs e)
        {
            StatusInfo statusInfo = new StatusInfo();
            CallAPI("QLIB_FTM_WIGIG_GetRfStatus", null, null, CommandObjectParser.GetSortedListFromCommandObject(statusInfo), statusInfo, false, false, false);
            txbStatusBBName.Text = statusInfo.BbName.ToString();
            txbStatusRFName.Text = statusInfo.RfName.ToString();
            txbStatusRFStat.Text = statusInfo.RfStat.ToString();
        }
    }
}
