/*
 * Drives the ZigBee 15.4 test panel. The constructor fills five combo boxes from the Constants
 * enums and creates one parameter object per command. Each button click copies text box and combo
 * values into its object, then passes the button's Tag string to the base CallAPI as the API name,
 * along with the property list from CommandObjectParser. The statistics button reads its results
 * back from an output object after the call returns. All logging goes through InitiateMessageSend,
 * which the host must set before any click.
 */
using System.Windows.Controls;
using System.Windows;
using RALNOZA.WPF.Controls.CustomControls;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Utilities;
using RALNOZA.QRCT.Technologies.ZigBee15p4.Common;
using System;
using System.IO;

namespace RALNOZA.QRCT.Technologies.ZigBee15p4
{
    /// <summary>
    /// Interaction logic for ZigBee15p4Main.xaml
    /// </summary>
    public partial class ZigBee15p4Main : ZigBee15p4QRCTBase
    , ICommunication
    {


        public ZigBee15p4Main()
        {
            InitializeComponent();
            InitializeZigBee15p4MainControls();

        }

        #region Private Methods

        /// <summary>
        /// Overrides the base auto-property, so the delegate the host assigns here is the one the
        /// base CallAPI invokes for every log line.
        /// </summary>
        public override InitiateMessageSendDelegate InitiateMessageSend
        { get; set; }

        #endregion



        public override bool OnMessageRecieved(string messageType, object suppliedData)
        {
            return false;
        }


        /// <summary>
        /// Must run after InitializeComponent, since it sets DataContext and selections on combo
        /// boxes that the XAML creates.
        /// </summary>
        private void InitializeZigBee15p4MainControls()
        {

            this.txModeOptions = new QComboBoxViewModel();
            this.txModeOptions.SetComboBoxDataContext<Constants.ModeOptions>();
            this.cbTxMode.DataContext = this.txModeOptions;
            //Set Burst Mode by default

            cbTxMode.SelectedIndex = 2;
            // SelectedValue and SelectedItem are set to the same enum member as the index here,
            // while the payload and flag boxes below set only the index.
            cbTxMode.SelectedValue = Constants.ModeOptions._2;
            cbTxMode.SelectedItem = Constants.ModeOptions._2;

            this.txPayloadOptions = new QComboBoxViewModel();
            this.txPayloadOptions.SetComboBoxDataContext<Constants.PayloadOptions>();
            this.cbTxPayloadType.DataContext = this.txPayloadOptions;
            cbTxPayloadType.SelectedIndex = 1;


            this.rxModeOptions = new QComboBoxViewModel();
            this.rxModeOptions.SetComboBoxDataContext<Constants.ModeOptions>();
            this.cbRxMode.DataContext = this.rxModeOptions;
            cbRxMode.SelectedIndex = 2;
            cbRxMode.SelectedValue = Constants.ModeOptions._2;

            this.rxPayloadOptions = new QComboBoxViewModel();
            this.rxPayloadOptions.SetComboBoxDataContext<Constants.PayloadOptions>();
            this.cbRxPayloadType.DataContext = this.rxPayloadOptions;
            cbRxPayloadType.SelectedIndex = 1;

            this.rxFlagOptions = new QComboBoxViewModel();
            this.rxFlagOptions.SetComboBoxDataContext<Constants.FlagOptions>();
            this.cbRxFlagType.DataContext = this.rxFlagOptions;
            cbRxFlagType.SelectedIndex = 1;

            // These parameter objects are created once and reused, so each click overwrites the
            // values left by the previous click.
            this.txDutOptions = new TxDUTOptions();
            this.rxDutOptions = new RxDUTOptions();
            this.nvmOptions = new NVMOptions();
            this.selectInterface = new SelectInterface();
        }

        private NVMOptions nvmOptions
        {
            get;
            set;
        }


        #region Control Events



        /// <summary>
        /// Reset, DUT enable and end-test share one pattern: the clicked button's Tag string is the
        /// API name, and the call carries no parameters.
        /// </summary>
        private void buttonMLMEReset_Click(object sender, RoutedEventArgs e)
        {

            CallAPI(((Button)sender).Tag.ToString());

        }

        private void buttonDUTEnableRequest_Click(object sender, RoutedEventArgs e)
        {
            CallAPI(((Button)sender).Tag.ToString());
        }

        private void buttonEndTestRequest_Click(object sender, RoutedEventArgs e)
        {
            CallAPI(((Button)sender).Tag.ToString());
        }


        private void buttonSelectNVM_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.DefaultExt = ".nvm"; // Default file extension
            dlg.Filter = "NVM Files (*.nvm)|*.nvm|All Files (*.*)|*.*"; // Filter files by extension

            // Show open file dialog box
            Nullable<bool> result = dlg.ShowDialog();

            // Process open file dialog box results
            if (result == true)
            {
                // Only a confirmed choice updates the path box; cancelling leaves the previous
                // text in place.
                tbNVMLocation.Text = dlg.FileName;
            }
        }

        private void buttonDownloadNVM_Click(object sender, RoutedEventArgs e)
        {
            nvmOptions.FileLocation = tbNVMLocation.Text;
            // File.Exists returns false for an empty or missing path, so the error is logged and
            // nothing is sent to the target.
            if (!File.Exists(nvmOptions.FileLocation.ToString()))
            {
                InitiateMessageSend(ControlArea.Log, "ADD_QRCT_ERROR_MESSAGE", string.Format("NVM File not found @:{0}", nvmOptions.FileLocation.ToString()));
                return;
            }
            CallAPI(((Button)sender).Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(nvmOptions), nvmOptions);
        }

        private SelectInterface selectInterface
        {
            get;
            set;
        }

        private void buttonSelectInterface_Click(object sender, RoutedEventArgs e)
        {
            // Convert.ToByte accepts 0 to 255: "3" gives 3, "abc" throws FormatException and "300"
            // throws OverflowException, all before any call is made.
            selectInterface.InterfaceID = Convert.ToByte(tbSelectInterface.Text);


            CallAPI(((Button)sender).Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(selectInterface), selectInterface);
        }

        private TxDUTOptions txDutOptions
        {
            get;
            set;
        }

        private QComboBoxViewModel txModeOptions
        {
            get;
            set;
        }


        private QComboBoxViewModel txPayloadOptions
        {
            get;
            set;
        }

        private void buttonDUTTXTEST_Click(object sender, RoutedEventArgs e)
        {
            // Transmit flags are always sent as 0; unlike the receive test, no flag combo feeds
            // this field.
            txDutOptions.Flags = 0;
            // The mode and payload bytes are parsed from each view model's ToString text, so that
            // text must be a decimal number in byte range.
            txDutOptions.TransmitMode = Convert.ToByte(this.txModeOptions.ToString());
            txDutOptions.TransmitChannel = Convert.ToByte(tbTxChannel.Text.ToString());
            txDutOptions.TransmitPowerLevel = Convert.ToByte((tbPowerLevel.Text.ToString()));
            // Payload length is the only 16-bit field, so it takes values up to 65535; for
            // example, "127" becomes 127.
            txDutOptions.PayloadLength = Convert.ToUInt16((tbPayloadLength.Text.ToString()));
            txDutOptions.PacketType = Convert.ToByte(this.txPayloadOptions.ToString());


            CallAPI(((Button)sender).Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(txDutOptions), txDutOptions);
        }

        private void buttonDUTTXOFF_Click(object sender, RoutedEventArgs e)
        {
            // Reads the Tag from the named button rather than from the sender, so this handler
            // only fits that button.
            CallAPI(buttonDUTTXOFF.Tag.ToString());
        }



        private RxDUTOptions rxDutOptions
        {
            get;
            set;
        }
        private QComboBoxViewModel rxModeOptions
        {
            get;
            set;
        }


        private QComboBoxViewModel rxPayloadOptions
        {
            get;
            set;
        }

        private QComboBoxViewModel rxFlagOptions
        {
            get;
            set;
        }

        private void buttonDUTRXTEST_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the transmit test, the receive flags come from the flag combo box.
            rxDutOptions.Flags = Convert.ToByte(this.rxFlagOptions.ToString());;
            rxDutOptions.ReceiveMode = Convert.ToByte(this.rxModeOptions.ToString());
            rxDutOptions.ReceiveChannel = Convert.ToByte(tbRxChannel.Text.ToString());
            rxDutOptions.PayloadLength = Convert.ToUInt16((tbRxPayloadLength.Text.ToString()));
            rxDutOptions.PacketType = Convert.ToByte(this.rxPayloadOptions.ToString());


            CallAPI(((Button)sender).Tag.ToString(), CommandObjectParser.GetSortedListFromCommandObject(rxDutOptions), rxDutOptions);
        }

        private void buttonRxStats_Click(object sender, RoutedEventArgs e)
        {
            // A fresh output object on each click starts with all three counters at 0.
            RxStats_OutParams outObj = new RxStats_OutParams();

            // The input list and object are null because this call takes no parameters; only the
            // output list and object are supplied for the target to fill.
            CallAPI(((Button)sender).Tag.ToString(), null, null, CommandObjectParser.GetSortedListFromCommandObject(outObj), outObj);
            // The labels are filled after CallAPI returns. Because CallAPI catches its own
            // exceptions, a failed call still reaches this point and shows whatever the object
            // holds, which is zeros if nothing was written.
            labelPacketsReceviedStat.Text = outObj.PacketsReceived.ToString();
            labelPacketsPktsInErrorStat.Text = outObj.PacketsInError.ToString();
            labelPacketsBitsInErrorStat.Text = outObj.BitsInError.ToString();
        }








        #endregion

    }

    #region Supported Structure
    /// <summary>
    /// Transmit test parameters, numbered 1 to 6 by Order in declaration order; PayloadLength is
    /// the only ushort among bytes.
    /// </summary>
    internal class TxDUTOptions
    {
        [Order(1)]
        public byte Flags { get; set; }

        [Order(2)]
        public byte TransmitMode { get; set; }


        [Order(3)]
        public byte TransmitChannel { get; set; }

        [Order(4)]
        public byte TransmitPowerLevel { get; set; }

        [Order(5)]
        public ushort PayloadLength { get; set; }

        [Order(6)]
        public byte PacketType { get; set; }
    }

    /// <summary>
    /// Receive test parameters, laid out like the transmit ones but with no power level, numbered 1
    /// to 5.
    /// </summary>
    internal class RxDUTOptions
    {
        [Order(1)]
        public byte Flags { get; set; }

        [Order(2)]
        public byte ReceiveMode { get; set; }

        [Order(3)]
        public byte ReceiveChannel { get; set; }
       

        [Order(4)]
        public ushort PayloadLength { get; set; }

        [Order(5)]
        public byte PacketType { get; set; }
    }

    internal class RxStats_OutParams
    {
        [Order(1)]
        public ulong PacketsReceived { get; set; }

        [Order(2)]
        public ulong PacketsInError { get; set; }

        [Order(3)]
        public ulong BitsInError { get; set; }
    }

    /// <summary>
    /// NVMOptions and SelectInterface each wrap one value, so they can go through the same
    /// property-list path as the larger option objects.
    /// </summary>
    internal class NVMOptions
    {
        [Order(1)]
        public string FileLocation { get; set; }

    }

    internal class SelectInterface
    {
        [Order(1)]
        public Byte InterfaceID{ get; set; }

    }
    #endregion
}
