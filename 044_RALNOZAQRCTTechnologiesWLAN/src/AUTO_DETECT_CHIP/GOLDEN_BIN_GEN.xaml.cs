/*
 * Hosts a golden-bin generation panel inside a user control and connects it to the application's
 * message bus. The constructor loads the XAML and points the embedded goldenBinGen control's
 * LogMessageDelegate at SendMessage, so anything that control logs is forwarded through
 * InitiateMessageSend, which the host assigns. The Loaded handler sets the panel's default check
 * and enabled states before calling the panel's own Initialization. Incoming bus messages are
 * accepted but not acted on: OnMessageRecieved reports every type as unhandled and OnMessage takes
 * no action for any value.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;
using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace RALNOZA.QRCT.Technologies.WLAN.AUTO_DETECT_CHIP
{
    /// <summary>
    /// Interaction logic for GOLDEN_BIN_GEN.xaml
    /// </summary>
    public partial class GOLDEN_BIN_GEN : UserControl, ISubscriber<PanelMessages>, ICommunication
    {
        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }
        private delegate void DelegateMessageSend(ControlArea controlArea, string messageType, object suppliedData);

        public GOLDEN_BIN_GEN()
        {
            InitializeClassMembers();                        
            // goldenBinGen only exists after InitializeComponent has run, so this wiring has to
            // come after InitializeClassMembers.
            DelegateMessageSend delegateMessageSend = new DelegateMessageSend(SendMessage);            
            goldenBinGen.LogMessageDelegate = delegateMessageSend;            
        }

        #region Initialize       
        private void InitializeClassMembers()
        {
            try
            {   
                InitializeComponent();
            }
            catch (Exception ex)
            {                
                MessageBox.Show(ex.ToString());
            }
        }        

        #endregion


        /// <summary>
        /// Every message type falls to the default branch, so this always returns false, which
        /// tells the sender the message was not handled here.
        /// </summary>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            bool handled = false;
            switch (messageType)
            {
                default:
                    break;
            }

            return handled;
        }


        public void OnMessage(PanelMessages message)
        {
            switch (message)
            {
                case PanelMessages.DOWNLOAD_COMPLETE:
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Calls InitiateMessageSend without a null check, so the host must assign it before the
        /// embedded panel logs anything.
        /// </summary>
        private void SendMessage(ControlArea controlArea, string messageType, object suppliedData)
        {
            InitiateMessageSend(controlArea, messageType, suppliedData);
        }

        /// <summary>
        /// The defaults are set before Initialization runs, so that call sees both LUT boxes
        /// checked and the board-data transfer buttons and path fields disabled.
        /// </summary>
        private void goldenBinGen_Loaded(object sender, RoutedEventArgs e)
        {
            goldenBinGen.chkGLUT.IsChecked = true;
            goldenBinGen.chkPLUT.IsChecked = true;
            goldenBinGen.btnBDFDUT2PC.IsEnabled = false;
            goldenBinGen.btnBDFDUT2Host.IsEnabled = false;
            goldenBinGen.txtBDFPCPath.IsEnabled = false;
            goldenBinGen.btnBDFPCPathBrows.IsEnabled = false;
            goldenBinGen.btnBDFHost2PC.IsEnabled = false;
            goldenBinGen.btnBDFPC2Host.IsEnabled = false;
            goldenBinGen.txtBDFHostPath.IsEnabled = false;
            goldenBinGen.Initialization();
        }
    }
}
