using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace RALNOZA.QRCT.ModuleLib.Controls
{
    /// <summary>
    /// A module's entry for one of its panels: the panel's names and type, the panel itself made
    /// when first asked for, and the host's messages passed on to it.
    /// </summary>
    public class QRCTControl<T> : IQRCTControlEx<UserControl> where T : UserControl, new()
    {
        private T m_control;
        private InitiateMessageSendDelegate m_initiateMessageSend;

        public QRCTControl(string displayName, string technology, ApplicationConstants.ControlType controlType)
        {
            DisplayName = displayName;
            Technology = technology;
            ControlType = controlType;
        }

        public string DisplayName { get; private set; }

        public string Technology { get; private set; }

        public ApplicationConstants.ControlType ControlType { get; private set; }

        public UserControl Control
        {
            get
            {
                if (m_control == null)
                {
                    m_control = new T();
                    var communication = m_control as ICommunication;
                    if (communication != null && m_initiateMessageSend != null)
                    {
                        communication.InitiateMessageSend = m_initiateMessageSend;
                    }
                }
                return m_control;
            }
        }

        public InitiateMessageSendDelegate InitiateMessageSend
        {
            get { return m_initiateMessageSend; }
            set
            {
                m_initiateMessageSend = value;
                var communication = m_control as ICommunication;
                if (communication != null)
                {
                    communication.InitiateMessageSend = value;
                }
            }
        }

        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            var communication = Control as ICommunication;
            return communication != null && communication.OnMessageRecieved(messageType, suppliedData);
        }
    }
}
