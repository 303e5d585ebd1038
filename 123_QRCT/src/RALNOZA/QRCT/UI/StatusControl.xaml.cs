/*
 * Receives status messages by type name and routes each string payload to the status bar for its
 * target technology. That bar's UpdateStatus gets both the message type and the text. A separate
 * message chooses which technology's bar is visible: ShowRelevantStatusBar empties the container
 * panel and adds one bar, creating it on first use and reusing it after that. The bars live in
 * fields, so text sent while another bar is shown still reaches its own bar once that bar exists.
 * WiGig updates are also republished on the shared message bus.
 */
using System;
using System.Windows.Controls;

using RALNOZA.QRCT.UI.Statusbar;
using RALNOZA.QRCT.UI.Interfaces;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.Messages.QDLMessages;
using RALNOZA.QRCT.ModuleLib.Messages.MSMMessages;
using RALNOZA.QRCT.ModuleLib.Messages.UDTMessages;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;

namespace RALNOZA.QRCT.UI
{
    public partial class StatusControl : UserControl, IMainWindowControl, ICommunication
    {
        /// <summary>
        /// Each status bar field stays null until ShowRelevantStatusBar first selects its
        /// technology, then keeps that same instance for reuse.
        /// </summary>
        private MSMMDMStatusbar m_msmMDMStatusbar;
        private APQStatusbar m_apqStatusbar;
        private AccessPointStatusbar m_accessPointStatusbar;
        private QDLStatusbar m_qdlStatusbar;
        private UDTBluetoothStatusbar m_udtBluetoothStatusbar;
        private UDTWiGigStatusbar m_wiGigStatusbar;

        /// <summary>
        /// Reports the Statusbar area as the place this control belongs.
        /// </summary>
        public ControlArea ControlArea
        {
            get { return ControlArea.Statusbar    ; }
        }

        public StatusControl()
        {
            InitializeComponent();
        }

        #region IMainWindowControl implemenation
        /// <summary>
        /// Required by IMainWindowControl; this class stores the delegate but never calls it.
        /// </summary>
        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        #endregion IMainWindowControl implemenation

        #region Message Bus IOH implemenation
        /// <summary>
        /// Returns true only when the message type is handled below and its payload was acted on.
        /// Unknown types, and status types whose payload is not a string, return false and change
        /// nothing. Each group of case labels shares one target bar, and the full message type is
        /// passed on so that bar can tell which item to update.
        /// </summary>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            bool retVal = false;

            switch (messageType)
            {
                case "MSMMDM_ADD_COM_STATUS":
                case "MSMMDM_ADD_SW_BUILD":
                case "MSMMDM_ADD_QMSL_LIBRARY_MODE":
                case "MSMMDM_ADD_STATUS_POLLING":
                case "MSMMDM_ADD_PHONE_OPERATING_MODE":
                case "MSMMDM_ADD_PHONE_CONNECTED":
                    // Only a string payload is forwarded; any other payload type falls through
                    // with retVal still false.
                    if (suppliedData.GetType().Equals(typeof(string)))
                    {
                        m_msmMDMStatusbar.UpdateStatus(messageType, suppliedData as string);
                        retVal = true;
                    }
                    break;
                case "APQ_ADD_COM_STATUS":
                case "APQ_ADD_SW_BUILD":
                case "APQ_ADD_QMSL_LIBRARY_MODE":
                    case "APQ_ADD_STATUS_POLLING":
                    case "APQ_ADD_PHONE_OPERATING_MODE":
                    case "APQ_ADD_PHONE_CONNECTED":
                   if (suppliedData.GetType().Equals(typeof(string)))
                   {
                       m_apqStatusbar.UpdateStatus(messageType, suppliedData as string);
                       retVal = true;
                   }
                   break;
                case "SHOW_STATUSBAR_FOR_TECHNOLOGY":

                    // The payload's text is parsed case-insensitively as a QRCTTargetType name, so
                    // "apq" selects APQ. Enum.Parse throws for a name not in the enum, and that
                    // exception is not caught here.
                    ShowRelevantStatusBar((ApplicationConstants.QRCTTargetType)Enum.Parse(typeof(ApplicationConstants.QRCTTargetType), suppliedData.ToString(), true));
                    retVal = true;
                    break;
                //UDT
                case "UDT_WIGIG_ADD_CONNECT_METHOD":
                case "UDT_WIGIG_ADD_RESOURCEID":
                case "UDT_WIGIG_ADD_SWVERSION":
                case "UDT_WIGIG_CONNECT_STATUS":
                    if (suppliedData.GetType().Equals(typeof(string)))
                    {
                        m_wiGigStatusbar.UpdateStatus(messageType, suppliedData as string);
                        // Besides updating the WiGig bar, the same type and text are published as
                        // a WigigStatusInfo message so other subscribers also receive WiGig
                        // status.
                        MessageBusFactory.MessageBus.PublishMessage<WigigStatusInfo>(new WigigStatusInfo(messageType, suppliedData as string));
                        retVal = true;
                    }
                    break;
                //UDT
                case "UDT_WLAN_ADD_CONNECT_METHOD":
                case "UDT_WLAN_ADD_RESOURCEID":
                case "UDT_WLAN_ADD_SWVERSION":
                case "UDT_WLAN_CONNECT_STATUS":
                    if (suppliedData.GetType().Equals(typeof(string)))
                    {
                        // WLAN status goes to the access point bar, which is the bar shown for the
                        // ACCESSPOINT target.
                        m_accessPointStatusbar.UpdateStatus(messageType, suppliedData as string);
                        retVal = true;
                    }
                    break;
                //UDT
                case "UDT_BT_ADD_CONNECT_METHOD":
                case "UDT_BT_ADD_RESOURCEID":
                case "UDT_BT_ADD_SWVERSION":
                case "UDT_BT_CONNECT_STATUS":
                    if (suppliedData.GetType().Equals(typeof(string)))
                    {
                        m_udtBluetoothStatusbar.UpdateStatus(messageType, suppliedData as string);
                        retVal = true;
                    }
                    break;
                case "QDL_ADD_COM_STATUS":
                case "QDL_ADD_PHONE_CONNECTED":
                case "QDL_ADD_QMSL_LIBRARY_MODE":
                    case "QDL_ADD_SW_BUILD":
                   if (suppliedData.GetType().Equals(typeof(string)))
                   {
                       m_qdlStatusbar.UpdateStatus(messageType, suppliedData as string);
                       retVal = true;
                   }
                   break;
            }


            return retVal;
        }

        /// <summary>
        /// Switches the panel to the bar for the given target, building that bar only the first
        /// time its target is chosen.
        /// </summary>
        private void ShowRelevantStatusBar(ApplicationConstants.QRCTTargetType currTarget)
        {
            // Clearing first keeps at most one bar in the panel; without it each call would add
            // another bar beside the previous one.
            spnlStatusContainer.Children.Clear();
            switch (currTarget)
            {
                case ApplicationConstants.QRCTTargetType.MSM_MDM:
                    if (m_msmMDMStatusbar == null)
                    {
                        m_msmMDMStatusbar = new MSMMDMStatusbar(this);
                    }

                    // Adding the cached instance back keeps whatever status text it received
                    // earlier.
                    spnlStatusContainer.Children.Add(m_msmMDMStatusbar);

                    break;
                case ApplicationConstants.QRCTTargetType.APQ:
                    if (m_apqStatusbar == null)
                    {
                        m_apqStatusbar = new APQStatusbar(this);
                    }

                    spnlStatusContainer.Children.Add(m_apqStatusbar);

                    break;
                case ApplicationConstants.QRCTTargetType.ACCESSPOINT:

                    if (m_accessPointStatusbar == null)
                    {
                        m_accessPointStatusbar = new AccessPointStatusbar(this);
                    }

                    spnlStatusContainer.Children.Add(m_accessPointStatusbar);

                    break;
                // UDTWLAN and UDTWIGIG add nothing, so after the Clear above the panel is left
                // empty for these targets.
                case ApplicationConstants.QRCTTargetType.UDTWLAN:
                    break;
                case ApplicationConstants.QRCTTargetType.UDTWIGIG:
                    break;
                case ApplicationConstants.QRCTTargetType.QDL:
                    if (m_qdlStatusbar == null)
                    {
                        m_qdlStatusbar = new QDLStatusbar(this);
                    }

                    spnlStatusContainer.Children.Add(m_qdlStatusbar);

                    break;
                case ApplicationConstants.QRCTTargetType.BLUETOOTH:
                    if (m_udtBluetoothStatusbar == null)
                    {
                        // Unlike the four bars above, the Bluetooth and WiGig bars are built
                        // without a reference to this control.
                        m_udtBluetoothStatusbar = new UDTBluetoothStatusbar();
                    }

                    spnlStatusContainer.Children.Add(m_udtBluetoothStatusbar);
                    break;
                case ApplicationConstants.QRCTTargetType.WIGIG:
                    if (m_wiGigStatusbar == null)
                    {
                        m_wiGigStatusbar = new UDTWiGigStatusbar();
                    }

                    spnlStatusContainer.Children.Add(m_wiGigStatusbar);
                    break;

            }
        }
        #endregion Message Bus IOH implemenation
    }
}
