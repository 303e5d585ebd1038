/*
 * Declares the helper types nested inside MainPage: a public enum of printed-message kinds, a
 * private enum of baseband refresh targets, and two private classes. The classes have only fields
 * and hold interface connection text and device settings. None of these types has any behaviour;
 * they only group values for the panel.
 */
using System.Windows.Controls;
using System.Windows;
using System.ComponentModel.Composition;
using System.Windows.Forms;
using Microsoft.Win32;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using Panel = RALNOZA.QRCT.ModuleLib.Messages.Panel;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Messages;
using RALNOZA.QRCT.Technologies.WiGig.Common;
using RALNOZA.QRCT.ModuleLib.Logs;
using RALNOZA.QRCT.ModuleLib;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    /// <summary>
    /// Interaction logic for MainPage.xaml
    /// </summary>
    public partial class MainPage : GenericQRCTBase, ICommunication, ISubscriber<Panel.WigigStatusInfo>
    {
        /// <summary>
        /// The members take the implicit values Flow 0, ErrorMessage 1, DutNotConnected 2 and User
        /// 3.
        /// </summary>
        public enum printMessageType
        {
            Flow,
            ErrorMessage,
            DutNotConnected,
            User

        }

        /// <summary>
        /// Numbering starts at 1, so BbTx is 2, BbRx is 3 and BbAll is 4, and the default value 0
        /// matches no named member.
        /// </summary>
        private enum typeRefresh
        {
            BbTop = 1,
            BbTx,
            BbRx,
            BbAll
        }

        private class InterfaceStatus
        {
            /// <summary>
            /// All four strings start empty rather than null.
            /// </summary>
            public string ConnectStatus = "";
            public string DmToolsIP = "";
            public string Interface = "";
            public string Mode = "";
        }


        private class DutProperties
        {
            public string previewDutTypeName;
            public string dutTypeName;
            public double ClockMhz;
            /// <summary>
            /// Channel and the calibration fields start at -1. The lineup gain fields and ClockMhz
            /// keep the zero default, and the two type-name strings start null.
            /// </summary>
            public int Channel = -1;
            public int Calib_BB_BPSK = -1;
            public int Calib_BB_QPSK = -1;
            public int Calib_BB_QAM16 = -1;
            public int Calib_RF_G0 = -1;
            public int Calib_RF_G1 = -1;
            public int Calib_RF_BPSK = -1;
            public int Calib_RF_QPSK = -1;
            public int Calib_RF_QAM16 = -1;
            public int Calib_RF_TSSI_Sector = -1;
            public int RF_Tx_LineupGain_Min;
            public int RF_Tx_LineupGain_Max;
            public int RF_Tx_LineupGain_Value;
            public int RF_RxG0_LineupGain_Min;
            public int RF_RxG0_LineupGain_Max;
            public int RF_RxG0_LineupGain_Value;
            public int RF_RxG1_LineupGain_Min;
            public int RF_RxG1_LineupGain_Max;
            public int RF_RxG1_LineupGain_Value;
        }
    }
}
