using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using PanelCommand = RALNOZA.QRCT.Technologies.Cellular.Common.PanelCommand;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.RFPathInformation
{
    /// <summary>
    /// Queries the RF paths of a band: packs technology, band, sub band and packet version
    /// (RfPathInformationProps) into the request and shows the error code and the result file the
    /// phone wrote.
    /// </summary>
    public partial class RFPathInformationUserControl : UserControl
    {
        private readonly RfPathInformationOut rfPathInformationOut = new RfPathInformationOut();

        public Constants.Technology Technology { get; set; }

        public int Subscription { get; set; }

        public Delegate LogMessageDelegate { get; set; }

        public RFPathInformationUserControl()
        {
            InitializeComponent();
        }

        public void ApplyTechnologySpecificSettings()
        {
            tblErrorCode.DataContext = rfPathInformationOut;
            tblResultFile.DataContext = rfPathInformationOut;
        }

        private void btnQuery_Click(object sender, RoutedEventArgs e)
        {
            string command = ((Button)sender).Tag.ToString();
            RfPathInformationProps props = new RfPathInformationProps { Technology = (byte)Technology };
            try
            {
                props.Band = Convert.ToUInt16(txbBand.Text);
                props.SubBand = Convert.ToByte(txbSubBand.Text);
            }
            catch (FormatException)
            {
                Log("Failed: " + command);
                return;
            }
            byte[] packed = new byte[Marshal.SizeOf(typeof(RfPathInformationProps))];
            GCHandle handle = GCHandle.Alloc(packed, GCHandleType.Pinned);
            Marshal.StructureToPtr(props, handle.AddrOfPinnedObject(), false);
            handle.Free();
            PanelCommand.Send(command, new RfPathInformationIn { Properties = packed }, rfPathInformationOut, Log);
        }

        private void Log(string text)
        {
            if (LogMessageDelegate != null)
                LogMessageDelegate.DynamicInvoke(ControlArea.Log, "ADD_QRCT_MESSAGE", text);
        }
    }
}
