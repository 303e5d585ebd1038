using System;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using PanelCommand = RALNOZA.QRCT.Technologies.Cellular.Common.PanelCommand;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.TxRxCalPathInfo
{
    /// <summary>
    /// Queries the unified Tx/Rx calibration paths of a band for the panel's technology and shows
    /// the error code and the result file the phone wrote.
    /// </summary>
    public partial class TxRxCalPathInfoUserControl : UserControl
    {
        private readonly TxRxCalPathInfoIn txRxCalPathInfoIn = new TxRxCalPathInfoIn();
        private readonly TxRxCalPathInfoOut txRxCalPathInfoOut = new TxRxCalPathInfoOut();

        public Constants.TxRxCalPathInfoTechnology Technology { get; set; }

        public Delegate LogMessageDelegate { get; set; }

        public TxRxCalPathInfoUserControl()
        {
            InitializeComponent();
        }

        public void ApplyTechnologySpecificSettings()
        {
            txRxCalPathInfoIn.technology = (ulong)Technology;
            txbBand.DataContext = txRxCalPathInfoIn;
            txbSubBand.DataContext = txRxCalPathInfoIn;
            txbIdcBitmask.DataContext = txRxCalPathInfoIn;
            tblErrorCode.DataContext = txRxCalPathInfoOut;
            tblResultFile.DataContext = txRxCalPathInfoOut;
        }

        private void btnQuery_Click(object sender, RoutedEventArgs e)
        {
            PanelCommand.Send(((Button)sender).Tag.ToString(), txRxCalPathInfoIn, txRxCalPathInfoOut, Log);
        }

        private void Log(string text)
        {
            if (LogMessageDelegate != null)
                LogMessageDelegate.DynamicInvoke(ControlArea.Log, "ADD_QRCT_MESSAGE", text);
        }
    }
}
