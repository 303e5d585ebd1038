using System;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using FTMSetModeID = RALNOZA.QRCT.Technologies.Cellular.Common.FTMSetModeID;
using PanelCommand = RALNOZA.QRCT.Technologies.Cellular.Common.PanelCommand;
using CommandObjectParser = RALNOZA.QRCT.Technologies.Cellular.Common.CommandObjectParser;

namespace RALNOZA.QRCT.Technologies.Modem_Shared
{
    /// <summary>
    /// The frequency adjustment row of the RF verify panels: selects the panel's FTM mode
    /// (ModeID), then sends QLIB_FTM_SET_FREQ_ADJUST with the user adjust, centre frequency and
    /// XO flag, and shows the total adjust the phone applied.
    /// </summary>
    public partial class FrequencyAdjustment : UserControl
    {
        private readonly FreqAdjustmentIn freqAdjustmentIn = new FreqAdjustmentIn();
        private readonly FreqAdjustmentOut freqAdjustmentOut = new FreqAdjustmentOut();
        private readonly FTMSetModeID ftmSetModeID = new FTMSetModeID();

        public int ModeID { get; set; }

        public Delegate MessageSendDelegate { get; set; }

        public FrequencyAdjustment()
        {
            InitializeComponent();
            freqAdjustmentOut.Init();
            txbUserAdjust.DataContext = freqAdjustmentIn;
            txbCenterFreq.DataContext = freqAdjustmentIn;
            txbEnableXO.DataContext = freqAdjustmentIn;
            tblTotalAdjust.DataContext = freqAdjustmentOut;
        }

        private void btnSetFrequencyAdjust_Click(object sender, RoutedEventArgs e)
        {
            string request = string.Empty, response = string.Empty;
            ftmSetModeID.SetModeID((Constants.QMSL_FTM_MODE_ID)ModeID, ref request, ref response);
            SendMessage("SEND: " + request);
            SendMessage("REC: " + response);
            PanelCommand.Send(btnSetFrequencyAdjust.Tag.ToString(), freqAdjustmentIn, freqAdjustmentOut, SendMessage);
        }

        private void SendMessage(string text)
        {
            if (MessageSendDelegate != null)
                MessageSendDelegate.DynamicInvoke(ControlArea.Log, "ADD_QRCT_MESSAGE", text);
        }
    }
}
