using System;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace RALNOZA.QRCT.Technologies.Cellular.Common.NonSignaling
{
    /// <summary>
    /// Ends the BER session that StartBerSessionUserControl started: sends StopSessionCommand
    /// (no fields) and logs the exchange.
    /// </summary>
    public partial class StopBerSessionUserControl : UserControl
    {
        private Delegate messageSendDelegate;

        public string StopSessionCommand { get; set; }

        public string TechnologyTitle { get; set; }

        public Delegate MessageSendDelegate { set { messageSendDelegate = value; } }

        public StopBerSessionUserControl()
        {
            InitializeComponent();
        }

        public void ApplyTechnologySpecificSettings()
        {
            if (String.IsNullOrEmpty(TechnologyTitle))
                TechnologyTitle = String.Empty;
            tblTitle.Text = tblTitle.Text + " " + TechnologyTitle;
        }

        private void ns_Stop_Ber_Session_Click(object sender, RoutedEventArgs e)
        {
            Action<string> log = text => InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", text);
            if (String.IsNullOrEmpty(StopSessionCommand))
                log("Failed: " + StopSessionCommand);
            else
                PanelCommand.Send(StopSessionCommand, null, null, log);
        }

        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            if (messageSendDelegate != null)
                messageSendDelegate.DynamicInvoke(controlArea, messageType, suppliedData);
        }
    }
}
