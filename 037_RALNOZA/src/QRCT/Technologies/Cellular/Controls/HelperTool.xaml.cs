using System;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using FreqIn = RALNOZA.QRCT.Technologies.Modem_Shared.FreqIn;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls
{
    /// <summary>
    /// The frequency helper tool: the downlink and uplink frequencies of a channel of an RF mode,
    /// computed by the phone library's band helper (Helper_CalculateFrequency), as the QRCT helper
    /// pages compute them.
    /// </summary>
    public partial class HelperTool : UserControl, ICommunication
    {
        private readonly QComboBoxViewModel rfMode = new QComboBoxViewModel();
        private readonly Modem_Shared.ChannelIn channelIn = new Modem_Shared.ChannelIn();
        private readonly FreqOut freqOut = new FreqOut();

        public HelperTool()
        {
            InitializeComponent();
            rfMode.SetComboBoxDataContext<Constants.RFMode>();
            cmbRFMode.DataContext = rfMode;
            txbChannel.DataContext = channelIn;
            tblDlFreq.DataContext = freqOut;
            tblUlFreq.DataContext = freqOut;
        }

        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            return false;
        }

        private void btnCalculateFrequency_Click(object sender, RoutedEventArgs e)
        {
            string command = btnCalculateFrequency.Tag.ToString();
            int mode;
            if (!int.TryParse(rfMode.ToString(), out mode))
            {
                Log("Failed: " + command);
                return;
            }
            PanelCommand.Send(command, new FreqIn { RfMode = mode, Channel = channelIn.Channel }, freqOut, Log);
        }

        private void Log(string text)
        {
            if (InitiateMessageSend != null)
                InitiateMessageSend(ControlArea.Log, Constants.ADD_QRCT_MESSAGE, text);
        }
    }
}
