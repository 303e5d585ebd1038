using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using RALNOZA.WPF.Controls.CustomControls;


using RALNOZA.QRCT.ModuleLib.Controls;

using RALNOZA.QRCT.ModuleLib.Interfaces;
using System.Xml.Serialization;
using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.QueryTRM;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.RadioConfigure
{
    public partial class RadioConfigureUserControl : QUserControl, INotificiation
    {
#if false // repeats the dependency properties of RadioConfigureUserControl.xaml.cs, which are built
        #region DependencyProperty: Technology
        public static readonly DependencyProperty TechnologyProperty =
            DependencyProperty.Register("Technology", typeof(Constants.Technology),
            typeof(RadioConfigureUserControl), new PropertyMetadata(Constants.Technology.LTE));
        #endregion

        #region DependencyProperty: Subscription
        public static readonly DependencyProperty SubscriptionProperty =
            DependencyProperty.Register("Subscription", typeof(int),
            typeof(RadioConfigureUserControl), new PropertyMetadata(0));
        #endregion

        #region DependencyProperty: SubTechnology
        public static readonly DependencyProperty SubTechnologyProperty =
            DependencyProperty.Register("SubTechnology", typeof(int),
            typeof(RadioConfigureUserControl), new PropertyMetadata(0));
        #endregion
#endif

        /// <summary>
        /// Row indices into grdRadioConfigProperties; the order must match the XAML grid rows, so
        /// inserting or moving a member shifts every row lookup after it.
        /// </summary>
        private enum Radio_Config_Xaml_Cmd_Row
        {
            PROPERTY_LABEL = 0,
            ENABLE,                            // 1
            TX_CARRIER,                        // 2

            TX_EXPANDER_0,                     // 3
            TX_DEVICE_0,                       // 4
            TX_SIGNAL_PATH_0,                  // 5
            TX_ANTENNA_PATH_0,                 // 6
            TX_ANTENNA_NUMBER_0,               // 7
            TX_PLL_ID_0,                       // 8
            TX_NB_ID_0,                        // 9
            TX_LANE_ID_0,                      // 10

            TX_BAND,                           // 11
            TX_CHANNEL,                        // 12
            TX_FREQ,                           // 13
            TX_BANDWIDTH,                      // 14
            TX_CONT_MODE,                      // 15

            RX_CARRIER,                        // 16

            RX_EXPANDER_0,                     // 17
            RX_DEVICE_0,                       // 18
            RX_SIGNAL_PATH_0,                  // 19
            RX_ANTENNA_PATH_0,                 // 20
            RX_ANTENNA_NUMBER_0,               // 21
            RX_PLL_ID_0,                       // 22
            RX_NB_ID_0,                        // 23
            RX_LANE_ID_0,                      // 24

            RX_RFMContext_0,                   // 25
            RX_RFMContext_DEVICE_0,            // 26
            RX_RFMContext_SIGNAL_PATH_0,       // 27   
            RX_RFMContext_ANTENNA_PATH_0,      // 28
            RX_RFMContext_ANTENNA_NUMBER_0,    // 29
            RX_RFMContext_PLL_ID_0,            // 30
            RX_RFMContext_NB_ID_0,             // 31
            RX_RFMContext_LANE_ID_0,           // 32

            RX_EXPANDER_1,                     // 33
            RX_DEVICE_1,                       // 34
            RX_SIGNAL_PATH_1,                  // 35
            RX_ANTENNA_PATH_1,                 // 36
            RX_ANTENNA_NUMBER_1,               // 37
            RX_PLL_ID_1,                       // 38
            RX_NB_ID_1,                        // 39
            RX_LANE_ID_1,                      // 40

            RX_RFMContext_1,                   // 41
            RX_RFMContext_DEVICE_1,            // 42
            RX_RFMContext_SIGNAL_PATH_1,       // 43
            RX_RFMContext_ANTENNA_PATH_1,      // 44
            RX_RFMContext_ANTENNA_NUMBER_1,    // 45
            RX_RFMContext_PLL_ID_1,            // 46
            RX_RFMContext_NB_ID_1,             // 47
            RX_RFMContext_LANE_ID_1,           // 48

            RX_EXPANDER_2,                     // 49
            RX_DEVICE_2,                       // 50
            RX_SIGNAL_PATH_2,                  // 51
            RX_ANTENNA_PATH_2,                 // 52
            RX_ANTENNA_NUMBER_2,               // 53
            RX_PLL_ID_2,                       // 54
            RX_NB_ID_2,                        // 55
            RX_LANE_ID_2,                      // 56

            RX_RFMContext_2,                   // 57
            RX_RFMContext_DEVICE_2,            // 58
            RX_RFMContext_SIGNAL_PATH_2,       // 59
            RX_RFMContext_ANTENNA_PATH_2,      // 60
            RX_RFMContext_ANTENNA_NUMBER_2,    // 61
            RX_RFMContext_PLL_ID_2,            // 62
            RX_RFMContext_NB_ID_2,             // 63
            RX_RFMContext_LANE_ID_2,           // 64

            RX_EXPANDER_3,                     // 65
            RX_DEVICE_3,                       // 66
            RX_SIGNAL_PATH_3,                  // 67
            RX_ANTENNA_PATH_3,                 // 68
            RX_ANTENNA_NUMBER_3,               // 69
            RX_PLL_ID_3,                       // 70
            RX_NB_ID_3,                        // 71
            RX_LANE_ID_3,                      // 72

            RX_RFMContext_3,                   // 73
            RX_RFMContext_DEVICE_3,            // 74
            RX_RFMContext_SIGNAL_PATH_3,       // 75
            RX_RFMContext_ANTENNA_PATH_3,      // 76
            RX_RFMContext_ANTENNA_NUMBER_3,    // 77
            RX_RFMContext_PLL_ID_3,            // 78
            RX_RFMContext_NB_ID_3,             // 79
            RX_RFMContext_LANE_ID_3,           // 80

            RX_BAND,                           // 81
            RX_CHANNEL,                        // 82
            RX_FREQ,                           // 83
            RX_BANDWIDTH,                      // 84
            RX_CONT_MODE,                      // 85
            RX_NUM_BURSTS,                     // 86

            FREQ_ADJUST,                       // 87
            USER_ADJUST,                       // 88
            CENTER_FREQUENCY,                  // 89
            ENABLE_XO,                         // 90
            TOTAL_ADJUST_HZ,                   // 91

            /// <summary>
            /// Not a row itself; it is one past the last row, so it equals the number of property
            /// rows.
            /// </summary>
            PROPERTY_COUNT,                    // 92
        }

        private delegate void SetComboBoxValueCB(ComboBox cb, int value);

        /// <summary>
        /// Clears the RFM context fields for receive chain 3 of carrier i, in both the grid and
        /// RadioConfigPropertiesPerCarrier. Carrier i sits in grid column i + 1 because column 0
        /// holds the property labels.
        /// </summary>
        private void ClearRx3RFMContextPath1(int i)
        {
            TextBox rfm4DeviceTB = (TextBox)(ControlFactory.GetControlFromGrid(grdRadioConfigProperties,
                (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_DEVICE_3, i + 1));
            rfm4DeviceTB.Text = string.Empty;
            RadioConfigPropertiesPerCarrier[i].RFMContextRx3Device = string.Empty;

            TextBox rfm4SigPathTB = (TextBox)(ControlFactory.GetControlFromGrid(grdRadioConfigProperties,
                (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_SIGNAL_PATH_3, i + 1));
            rfm4SigPathTB.Text = string.Empty;
            RadioConfigPropertiesPerCarrier[i].RFMContextRx3SigPath = string.Empty;

            TextBox rfm4AntPathTB = (TextBox)(ControlFactory.GetControlFromGrid(grdRadioConfigProperties,
                (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_ANTENNA_PATH_3, i + 1));
            rfm4AntPathTB.Text = string.Empty;
            RadioConfigPropertiesPerCarrier[i].RFMContextRx3AntennaPath = string.Empty;

            TextBlock rfm4AntNumberTB = (TextBlock)(ControlFactory.GetControlFromGrid(grdRadioConfigProperties,
                (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_ANTENNA_NUMBER_3, i + 1));
            // The antenna number cell is a TextBlock, not a TextBox, and shows "---" after
            // clearing, while the backing property is set to empty.
            rfm4AntNumberTB.Text = "---";
            RadioConfigPropertiesPerCarrier[i].RFMContextRx3AntennaNumber = string.Empty;

            StackPanel rfm4PLLPanel = (StackPanel)(ControlFactory.GetControlFromGrid(grdRadioConfigProperties,
                (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_PLL_ID_3, i + 1));
            ((TextBox)rfm4PLLPanel.Children[1 - 1]).Text = string.Empty;
            RadioConfigPropertiesPerCarrier[i].RFMContextRx3PLLID = string.Empty;

            // These three values have no visible cell here, so only the backing properties are
            // cleared.
            RadioConfigPropertiesPerCarrier[i].RFMContextRx3PathFilterType = string.Empty;
            RadioConfigPropertiesPerCarrier[i].RFMContextRx3NBID = string.Empty;
            RadioConfigPropertiesPerCarrier[i].RFMContextRx3LaneID = string.Empty;
        }

        /// <summary>
        /// Same as the chain 3 clear, but for receive chain 2 of carrier i.
        /// </summary>
        private void ClearRx2RFMContextPath1(int i)
        {
            TextBox rfm3DeviceTB = (TextBox)(ControlFactory.GetControlFromGrid(grdRadioConfigProperties,
                (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_DEVICE_2, i + 1));
            rfm3DeviceTB.Text = string.Empty;
            RadioConfigPropertiesPerCarrier[i].RFMContextRx2Device = string.Empty;

            TextBox rfm3SigPathTB = (TextBox)(ControlFactory.GetControlFromGrid(grdRadioConfigProperties,
                (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_SIGNAL_PATH_2, i + 1));
            rfm3SigPathTB.Text = string.Empty;
            RadioConfigPropertiesPerCarrier[i].RFMContextRx2SigPath = string.Empty;

            TextBox rfm3AntPathTB = (TextBox)(ControlFactory.GetControlFromGrid(grdRadioConfigProperties,
                (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_ANTENNA_PATH_2, i + 1));
            rfm3AntPathTB.Text = string.Empty;
            RadioConfigPropertiesPerCarrier[i].RFMContextRx2AntennaPath = string.Empty;

            TextBlock rfm3AntNumberTB = (TextBlock)(ControlFactory.GetControlFromGrid(grdRadioConfigProperties,
                (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_ANTENNA_NUMBER_2, i + 1));
            rfm3AntNumberTB.Text = "---";
            RadioConfigPropertiesPerCarrier[i].RFMContextRx2AntennaNumber = string.Empty;

            StackPanel rfm3PLLPanel = (StackPanel)(ControlFactory.GetControlFromGrid(grdRadioConfigProperties,
                (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_PLL_ID_2, i + 1));
            ((TextBox)rfm3PLLPanel.Children[1 - 1]).Text = string.Empty;
            RadioConfigPropertiesPerCarrier[i].RFMContextRx2PLLID = string.Empty;

            RadioConfigPropertiesPerCarrier[i].RFMContextRx2PathFilterType = string.Empty;

            RadioConfigPropertiesPerCarrier[i].RFMContextRx2NBID = string.Empty;
            RadioConfigPropertiesPerCarrier[i].RFMContextRx2LaneID = string.Empty;
        }

        /// <summary>
        /// Same as the chain 3 clear, but for receive chain 1 of carrier i.
        /// </summary>
        private void ClearRx1RFMContextPath1(int i)
        {
            TextBox rfm2DeviceTB = (TextBox)(ControlFactory.GetControlFromGrid(grdRadioConfigProperties,
                (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_DEVICE_1, i + 1));
            rfm2DeviceTB.Text = string.Empty;
            RadioConfigPropertiesPerCarrier[i].RFMContextRx1Device = string.Empty;

            TextBox rfm2SigPathTB = (TextBox)(ControlFactory.GetControlFromGrid(grdRadioConfigProperties,
                (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_SIGNAL_PATH_1, i + 1));
            rfm2SigPathTB.Text = string.Empty;
            RadioConfigPropertiesPerCarrier[i].RFMContextRx1SigPath = string.Empty;

            TextBox rfm2AntPathTB = (TextBox)(ControlFactory.GetControlFromGrid(grdRadioConfigProperties,
                (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_ANTENNA_PATH_1, i + 1));
            rfm2AntPathTB.Text = string.Empty;
            RadioConfigPropertiesPerCarrier[i].RFMContextRx1AntennaPath = string.Empty;

            TextBlock rfm2AntNumberTB = (TextBlock)(ControlFactory.GetControlFromGrid(grdRadioConfigProperties,
                (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_ANTENNA_NUMBER_1, i + 1));
            rfm2AntNumberTB.Text = "---";
            RadioConfigPropertiesPerCarrier[i].RFMContextRx1AntennaNumber = string.Empty;

            StackPanel rfm2PLLPanel = (StackPanel)(ControlFactory.GetControlFromGrid(grdRadioConfigProperties,
                (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_PLL_ID_1, i + 1));
            ((TextBox)rfm2PLLPanel.Children[1 - 1]).Text = string.Empty;
            RadioConfigPropertiesPerCarrier[i].RFMContextRx1PLLID = string.Empty;

            RadioConfigPropertiesPerCarrier[i].RFMContextRx1PathFilterType = string.Empty;

            RadioConfigPropertiesPerCarrier[i].RFMContextRx1NBID = string.Empty;
            RadioConfigPropertiesPerCarrier[i].RFMContextRx1LaneID = string.Empty;
        }

        /// <summary>
        /// Receive chain 0 of carrier i. Unlike chains 1 to 3, the antenna number cell is set to
        /// empty rather than "---".
        /// </summary>
        private void ClearRx0RFMContextPath1(int i)
        {
            TextBox rfmDeviceTB = (TextBox)(ControlFactory.GetControlFromGrid(grdRadioConfigProperties,
                (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_DEVICE_0, i + 1));
            rfmDeviceTB.Text = string.Empty;
            RadioConfigPropertiesPerCarrier[i].RFMContextRx0Device = string.Empty;

            TextBox rfmSigPathTB = (TextBox)(ControlFactory.GetControlFromGrid(grdRadioConfigProperties,
                (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_SIGNAL_PATH_0, i + 1));
            rfmSigPathTB.Text = string.Empty;
            RadioConfigPropertiesPerCarrier[i].RFMContextRx0SigPath = string.Empty;

            TextBox rfmAntPathTB = (TextBox)(ControlFactory.GetControlFromGrid(grdRadioConfigProperties,
                (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_ANTENNA_PATH_0, i + 1));
            rfmAntPathTB.Text = string.Empty;
            RadioConfigPropertiesPerCarrier[i].RFMContextRx0AntennaPath = string.Empty;

            TextBlock rfmAntNumberTB = (TextBlock)(ControlFactory.GetControlFromGrid(grdRadioConfigProperties,
                (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_ANTENNA_NUMBER_0, i + 1));
            rfmAntNumberTB.Text = string.Empty;
            RadioConfigPropertiesPerCarrier[i].RFMContextRx0AntennaNumber = string.Empty;

            // The PLL cell is a StackPanel, and only its first child, a TextBox, is cleared.
            StackPanel rfmPLLPanel = (StackPanel)(ControlFactory.GetControlFromGrid(grdRadioConfigProperties,
                (int)Radio_Config_Xaml_Cmd_Row.RX_RFMContext_PLL_ID_0, i + 1));
            ((TextBox)rfmPLLPanel.Children[1 - 1]).Text = string.Empty;
            RadioConfigPropertiesPerCarrier[i].RFMContextRx0PLLID = string.Empty;

            RadioConfigPropertiesPerCarrier[i].RFMContextRx0PathFilterType = string.Empty;

            RadioConfigPropertiesPerCarrier[i].RFMContextRx0NBID = string.Empty;
            RadioConfigPropertiesPerCarrier[i].RFMContextRx0LaneID = string.Empty;
        }

        /// <summary>
        /// Collapses a grid row to zero height. Moving it to the "HideRadio" shared size group
        /// keeps it from sizing together with the rows it was grouped with.
        /// </summary>
        private void HideField(Radio_Config_Xaml_Cmd_Row xaml_row)
        {
            grdRadioConfigProperties.RowDefinitions[(int)xaml_row].SharedSizeGroup = "HideRadio";
            grdRadioConfigProperties.RowDefinitions[(int)xaml_row].Height = new GridLength(0.0);
        }

        #region ENDC LTE
        /// <summary>
        /// Turns a deserialized ENDC object into TRM view models, one per TRM block, and passes the
        /// whole list to ApplySelectedTRMValues.
        /// </summary>
        private void ApplyEndcValues(Modem_Shared.ENDC.ENDC endc)
        {
            List<QueryTRM.TRMViewModel> trmList = new List<QueryTRM.TRMViewModel>();
            foreach (Modem_Shared.ENDC.TRMBlock td in endc.trm)
            {
                TRMViewModel vm = new TRMViewModel();
                vm.Band = td.band;
                vm.BandWidth = td.bandWidth;
                vm.DLCount = td.dlCount;
                vm.RxChainCount = td.rxChainCount;
                vm.RxChannel = td.rxchannel;
                vm.RxChannelSource = td.rxchannelSource;
                vm.TxChannel = td.txchannel;
                vm.TxChannelSource = td.txchannelSource;
                vm.ULCount = td.ulCount;

                // The list is first filled with placeholders up to the RRA count, and below up to
                // the fixed slot each chain index maps to, so the fixed index assignments have a
                // slot to write into. A slot that no RRA block maps to stays a placeholder.
                while (vm.RRAPropertiesPerCarrier.Count != td.rra.Count())
                    vm.RRAPropertiesPerCarrier.Add(new Modem_Shared.InterTech.QueryRRA.RRAProperties());

                foreach (Modem_Shared.ENDC.RRABlock rbd in td.rra)
                {
                    Modem_Shared.InterTech.QueryRRA.RRAProperties prop = new Modem_Shared.InterTech.QueryRRA.RRAProperties();
                    Modem_Shared.InterTech.QueryRRA.RFMContext context = new Modem_Shared.InterTech.QueryRRA.RFMContext();

                    prop.CarrierIndex = rbd.carrierIndex;
                    prop.Channel = rbd.channel;

                    context.AntennaNumber = rbd.antennaNumber;
                    context.AntennaPath = rbd.antennaPath;
                    context.PLLID = rbd.pllID;
                    context.RfmDevice = rbd.rfmDevice;
                    context.SignalPath = rbd.signalPath;

                    prop.ChainIndex = new ModuleLib.Controls.QComboBoxViewModel();
                    prop.ChainIndex.ValueSelected = rbd.chainIndex;

                    prop.RxTxIndicator = new ModuleLib.Controls.QComboBoxViewModel();
                    prop.RxTxIndicator.ValueSelected = rbd.rxTxIndicator;

                    prop.RFMContextProperties = new List<Modem_Shared.InterTech.QueryRRA.RFMContext>();
                    prop.RFMContextProperties.Add(context);


                    // Slot layout: chain 0 goes to slot 1 when RxTxIndicator is "1" and to slot 0
                    // otherwise, and chains 1, 2 and 3 go to slots 2, 3 and 4. An unknown chain
                    // index is dropped, and a duplicate chain overwrites the earlier one.
                    int slot = -1;
                    switch (prop.ChainIndex.ValueSelected)
                    {
                        case "0":
                            if (prop.RxTxIndicator.ValueSelected == "1")
                                slot = 1;
                            else
                                slot = 0;
                            break;

                        case "1":
                            slot = 2;
                            break;

                        case "2":
                            slot = 3;
                            break;

                        case "3":
                            slot = 4;
                            break;
                    }
                    if (slot >= 0)
                    {
                        while (vm.RRAPropertiesPerCarrier.Count <= slot)
                            vm.RRAPropertiesPerCarrier.Add(new Modem_Shared.InterTech.QueryRRA.RRAProperties());
                        vm.RRAPropertiesPerCarrier[slot] = prop;
                    }
                }

                trmList.Add(vm);
            }

            ApplySelectedTRMValues(trmList);

            return;
        }

        /// <summary>
        /// Handles two string protocols. "ENDC LTE" arms the object overload to parse the next
        /// message, and only when Technology is LTE. "IRAT_LtePathRequest" is followed by a second
        /// string that selects the path to return.
        /// </summary>
        public bool HandleNotification(object sender, string sMessage)
        {
            // Future proof this class. We only want to parse ENDC LTE messages
            if (sMessage == "ENDC LTE" && this.Technology == Constants.Technology.LTE)
            {
                // The next call to HandleNotification(object, object) reads its payload as ENDC
                // XML only while this flag is set.
                notified = true;
            }
            else if (lastMessage == "IRAT_LtePathRequest")
            {
                // The request state is cleared before parsing, so a bad selector fails only this
                // one request and does not block later ones.
                lastMessage = "";
                // Int32.Parse throws on a selector that is not a number. The same applies to the
                // path fields parsed below when they are empty, for example after a clear.
                Modem_Shared.Packages.PathXferData p = null;
                try
                {
                int msg = Int32.Parse(sMessage);

                // Selector 0 returns carrier 0's transmit chain 0, and selectors 2 to 5 return
                // receive chains 0 to 3. Selector 1 and any other value fall to default and send a
                // null payload.
                switch (msg)
                {
                    case 0:
                        p = new Modem_Shared.Packages.PathXferData();
                        p.rfmDevice = Int32.Parse(RadioConfigPropertiesPerCarrier[0].Tx0Device);
                        p.sigPath = Int32.Parse(RadioConfigPropertiesPerCarrier[0].Tx0SigPath);
                        p.antPath = Int32.Parse(RadioConfigPropertiesPerCarrier[0].Tx0AntennaPath);
                        // A pllId of -1 is always sent; no PLL value is taken from the controls.
                        p.pllId = -1;
                        break;
                    case 2:
                        p = new Modem_Shared.Packages.PathXferData();
                        p.rfmDevice = Int32.Parse(RadioConfigPropertiesPerCarrier[0].Rx0Device);
                        p.sigPath = Int32.Parse(RadioConfigPropertiesPerCarrier[0].Rx0SigPath);
                        p.antPath = Int32.Parse(RadioConfigPropertiesPerCarrier[0].Rx0AntennaPath);
                        p.pllId = -1;
                        break;
                    case 3:
                        p = new Modem_Shared.Packages.PathXferData();
                        p.rfmDevice = Int32.Parse(RadioConfigPropertiesPerCarrier[0].Rx1Device);
                        p.sigPath = Int32.Parse(RadioConfigPropertiesPerCarrier[0].Rx1SigPath);
                        p.antPath = Int32.Parse(RadioConfigPropertiesPerCarrier[0].Rx1AntennaPath);
                        p.pllId = -1;
                        break;
                    case 4:
                        p = new Modem_Shared.Packages.PathXferData();
                        p.rfmDevice = Int32.Parse(RadioConfigPropertiesPerCarrier[0].Rx2Device);
                        p.sigPath = Int32.Parse(RadioConfigPropertiesPerCarrier[0].Rx2SigPath);
                        p.antPath = Int32.Parse(RadioConfigPropertiesPerCarrier[0].Rx2AntennaPath);
                        p.pllId = -1;
                        break;
                    case 5:
                        p = new Modem_Shared.Packages.PathXferData();
                        p.rfmDevice = Int32.Parse(RadioConfigPropertiesPerCarrier[0].Rx3Device);
                        p.sigPath = Int32.Parse(RadioConfigPropertiesPerCarrier[0].Rx3SigPath);
                        p.antPath = Int32.Parse(RadioConfigPropertiesPerCarrier[0].Rx3AntennaPath);
                        p.pllId = -1;
                        break;
                    default:
                        p = null;
                        break;
                }
                }
                catch (Exception ex) when (ex is FormatException || ex is ArgumentNullException)
                {
                    // A selector or path field that cannot be read is answered with a null payload.
                    p = null;
                }

                // The response is sent as two notifications, the marker string first and then the
                // payload. A receiver relies on this order to tell which object belongs to the
                // response.
                ModuleLib.Interfaces.Notification.SendNotification(this, "IRAT_LtePathResponse");
                ModuleLib.Interfaces.Notification.SendNotification(this, p);
            }
            else if (sMessage == "IRAT_LtePathRequest")
            {
                // Only the request marker is stored here. The selector comes in the next string
                // notification and is handled by the branch above.
                lastMessage = sMessage;
            }
            else
            {
                // Any other string disarms the ENDC parse, so an object notification that does not
                // directly follow "ENDC LTE" is ignored.
                notified = false;
            }

            return true;
        }

        public bool HandleNotification(object sender, object Message)
        {
            // Objects are handled only right after an "ENDC LTE" string. The cast to string below
            // throws for a non-string payload, and the catch logs that error.
            if (notified)
            {
                try
                {
                    // Should contain a serialized ENDC object
                    XmlSerializer serializer = new XmlSerializer(typeof(Modem_Shared.ENDC.ENDC));
                    System.IO.StringReader reader = new System.IO.StringReader((string)Message);
                    System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
                    // DTDs are prohibited and the resolver is null, so the XML reader never
                    // processes a DTD and never fetches external resources while reading the
                    // payload.
                    settings.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
                    settings.XmlResolver = null;
                    System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(reader, settings);
                    Modem_Shared.ENDC.ENDC endcInput =
                    (Modem_Shared.ENDC.ENDC)serializer.Deserialize(xmlReader);

                    this.ApplyEndcValues(endcInput);
                    ModuleLib.Logs.LoggerFactory.Logger.LogMessage("ENDC LTE Handler: Data parsed.", ModuleLib.Logs.LogCategory.Info);
                    // The flag is cleared only on success. After a failure it stays set, and the
                    // next object notification is also tried as ENDC until another string clears
                    // it.
                    notified = false;
                }
                catch (Exception ex)
                {
                    ModuleLib.Logs.LoggerFactory.Logger.LogMessage("ENDC LTE Handler: " + ex.Message, ModuleLib.Logs.LogCategory.Error);
                }
            }

            return true;
        }

        /// <summary>
        /// The dictionary form of the notification is accepted and ignored.
        /// </summary>
        public bool HandleNotification(object sender, string dictionaryName, Dictionary<string, string> dictionary)
        {
            return true;
        }
        #endregion
    }
}
