/*
 * Implements a WPF receive-test panel that drives a WLAN target through
 * TargetFactory.Target.AccessPoint commands and forwards each command's log text through a
 * delegate set by the host. On Loaded it copies the chip ID and FTM state from a Load_GEN6_PTT
 * instance into static fields, rebuilds the channel-bonding and channel combo boxes for that chip,
 * and on the first load after FTM starts it stops packet generation, enables chains and turns DPD
 * off. Changing bonding rebuilds the channel list, and picking a channel shifts the listed value
 * by the bonding offset before SET_CHANNEL_GEN6_V2 is sent. Buttons read RSSI and packet counters,
 * reset counters and set the receive disable mode from the frame-type checkboxes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.QRCT.Technologies.WLAN.Controls.LoadDUT;

using RALNOZA.QRCT.Technologies.WLAN.Controls.Common;

namespace RALNOZA.QRCT.Technologies.WLAN.Controls.RX
{
    /// <summary>
    /// Interaction logic for Rx_GEN6_PTT.xaml
    /// </summary>
    
    public partial class Rx_GEN6_PTT : UserControl
    {
        /// <summary>
        /// Chip ID strings compared by value against WlanID to decide which bonding modes are
        /// offered and whether 5 GHz channels are listed.
        /// </summary>
        public const String strWcn1312 = "WCN1312";
        public const String strWcn1314 = "WCN1314";
        public const String strWcn3620 = "WCN3610/15/20";
        public const String strWcn3660 = "WCN3660/A/B";
        public const String strWcn3680 = "WCN3680/B";
        Load_GEN6_PTT loadGen6PTT = new Load_GEN6_PTT();
        private const string strRxEnabled = "Receive Enabled";
        private const string strTxEnabled = "Transmit Enabled";
        private const string strNoTxOrRxEnabled = "Receive and Transmit Disabled";
        /// <summary>
        /// These are static, so the FTM state and chip ID are shared by every instance of this
        /// control; lastFTMStarted and lastWlanID remember what the last Loaded handled so setup
        /// and rebuilding happen only on a change.
        /// </summary>
        static bool FTMStarted = false;
        static bool lastFTMStarted = false;
        static string WlanID;
        static string lastWlanID;
        /// <summary>
        /// Holds the ToString text of the last selected channel item, including the placeholder
        /// entry.
        /// </summary>
        private string lastSelectedChann = "NOT SET";

        /// <summary>
        /// Write-only; until the host sets it, InitiateMessageSend drops every log message because
        /// the delegate is null.
        /// </summary>
        public Delegate LogMessageDelegate { set { logMessageDelegate = value; } }

        private void SetAntenna()
        {
            // A checked Antenna0 selects 0; an unchecked or indeterminate (null) state both select
            // 1.
            uint channelMon = (uint)(Antenna0.IsChecked == true ? 0 : 1);
            string strLogMessage = String.Empty;
            // The target fills strLogMessage, which is then forwarded to the log area; every
            // target call in this control follows this same pattern.
            TargetFactory.Target.AccessPoint.ANTENNA_SELECT(channelMon, ref strLogMessage);
            this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", strLogMessage);
        }

        private void rbAntenna_CheckedChanged(object sender, EventArgs e)
        {
            SetAntenna();
        }

        private void enableChains()
        {
            String strLogMessage = String.Empty;
            // A fixed mask of 4 is sent every time; it is not read from any control.
            byte chainMask = 4;
            TargetFactory.Target.AccessPoint.ENABLE_CHAINS(chainMask, ref strLogMessage);
            this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", strLogMessage);
        }

        private void disableDPD()
        {
            String strLogMessage = String.Empty;
            TargetFactory.Target.AccessPoint.GEN6_ENABLE_DPD(0x00, ref strLogMessage);
            this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", strLogMessage);
        }

        private void loadChannelList()
        {
            ArrayList list = new ArrayList();
           
            // Index 0 is always the "NOT SET" placeholder with value -1;
            // cboChannel_SelectedIndexChanged never sends it, so selecting it after a rebuild does
            // not retune the target.
            list.Add(new CFtmDataPair("NOT SET", -1));

            // A missing bonding selection counts as 0. Bonding 0 lists the 14 channels 1-14,
            // bonding 1 to 3 lists channels 3-11, and any other value, such as the 80 MHz modes
            // 4-10, adds no 2.4 GHz channel at all.
            int channelBondingValue = 0;
            if (cboChannelBonding.SelectedItem != null)
                channelBondingValue = Convert.ToInt32(((CFtmDataPair)(cboChannelBonding.SelectedItem)).valueMember);
            if (channelBondingValue == 0)
            {
                list.Add(new CFtmDataPair("RF_CHAN_1(2412)", 1));
                list.Add(new CFtmDataPair("RF_CHAN_2(2417)", 2));
                list.Add(new CFtmDataPair("RF_CHAN_3(2422)", 3));
                list.Add(new CFtmDataPair("RF_CHAN_4(2427)", 4));
                list.Add(new CFtmDataPair("RF_CHAN_5(2432)", 5));
                list.Add(new CFtmDataPair("RF_CHAN_6(2437)", 6));
                list.Add(new CFtmDataPair("RF_CHAN_7(2442)", 7));
                list.Add(new CFtmDataPair("RF_CHAN_8(2447)", 8));
                list.Add(new CFtmDataPair("RF_CHAN_9(2452)", 9));
                list.Add(new CFtmDataPair("RF_CHAN_10(2457)", 10));
                list.Add(new CFtmDataPair("RF_CHAN_11(2462)", 11));
                list.Add(new CFtmDataPair("RF_CHAN_12(2467)", 12));
                list.Add(new CFtmDataPair("RF_CHAN_13(2472)", 13));
                list.Add(new CFtmDataPair("RF_CHAN_14(2484)", 14));
            }
            else if(( channelBondingValue >=1) && (channelBondingValue <=3) )
            {
                // Since PTT does not support center frequency in case of 40 MHz,
                // we need to restrict the channelization for 40 MHz to [-4,4].
                list.Add(new CFtmDataPair("RF_CHAN_3(2422)", 3));
                list.Add(new CFtmDataPair("RF_CHAN_4(2427)", 4));
                list.Add(new CFtmDataPair("RF_CHAN_5(2432)", 5));
                list.Add(new CFtmDataPair("RF_CHAN_6(2437)", 6));
                list.Add(new CFtmDataPair("RF_CHAN_7(2442)", 7));
                list.Add(new CFtmDataPair("RF_CHAN_8(2447)", 8));
                list.Add(new CFtmDataPair("RF_CHAN_9(2452)", 9));
                list.Add(new CFtmDataPair("RF_CHAN_10(2457)", 10));
                list.Add(new CFtmDataPair("RF_CHAN_11(2462)", 11));
            }
            
            // 5 GHz entries are appended after the 2.4 GHz ones; for example WCN3680 with bonding
            // 5 ends up with NOT SET followed by the 16 entries from 42 to 159.
            loadHighFreqChannels(list);

            ControlFactory.ComboDataBind(cboChannel, list);
            // Selecting the placeholder means a rebuild never sends SET_CHANNEL on its own.
            cboChannel.SelectedIndex = 0;
        }
        

        private void loadHighFreqChannels(ArrayList list)
        {
            // Only WCN3660 and WCN3680 pass this test, so WCN3620 gets bonding choices but no 5
            // GHz channels.
            if ((WlanID == strWcn3660) || (WlanID == strWcn3680))
            {
                int channelBondingValue = 0;
                if (cboChannelBonding.SelectedItem != null)
                    channelBondingValue = Convert.ToInt32(((CFtmDataPair)(cboChannelBonding.SelectedItem)).valueMember);
                // Bonding 0 adds 25 channels (36-64, 100-144, 149-165), 1 to 3 add 22 entries, 4
                // to 10 add 16 entries, and any other value adds nothing.
                if (channelBondingValue == 0)
                {
                    list.Add(new CFtmDataPair("RF_CHAN_36(5180)", 36));
                    list.Add(new CFtmDataPair("RF_CHAN_40(5200)", 40));
                    list.Add(new CFtmDataPair("RF_CHAN_44(5220)", 44));
                    list.Add(new CFtmDataPair("RF_CHAN_48(5240)", 48));
                    list.Add(new CFtmDataPair("RF_CHAN_52(5260)", 52));
                    list.Add(new CFtmDataPair("RF_CHAN_56(5280)", 56));
                    list.Add(new CFtmDataPair("RF_CHAN_60(5300)", 60));
                    list.Add(new CFtmDataPair("RF_CHAN_64(5320)", 64));
                    list.Add(new CFtmDataPair("RF_CHAN_100(5500)", 100));
                    list.Add(new CFtmDataPair("RF_CHAN_104(5520)", 104));
                    list.Add(new CFtmDataPair("RF_CHAN_108(5540)", 108));
                    list.Add(new CFtmDataPair("RF_CHAN_112(5560)", 112));
                    list.Add(new CFtmDataPair("RF_CHAN_116(5580)", 116));
                    list.Add(new CFtmDataPair("RF_CHAN_120(5600)", 120));
                    list.Add(new CFtmDataPair("RF_CHAN_124(5620)", 124));
                    list.Add(new CFtmDataPair("RF_CHAN_128(5640)", 128));
                    list.Add(new CFtmDataPair("RF_CHAN_132(5660)", 132));
                    list.Add(new CFtmDataPair("RF_CHAN_136(5680)", 136));
                    list.Add(new CFtmDataPair("RF_CHAN_140(5700)", 140));
                    list.Add(new CFtmDataPair("RF_CHAN_144(5720)", 144));
                    list.Add(new CFtmDataPair("RF_CHAN_149(5745)", 149));
                    list.Add(new CFtmDataPair("RF_CHAN_153(5765)", 153));
                    list.Add(new CFtmDataPair("RF_CHAN_157(5785)", 157));
                    list.Add(new CFtmDataPair("RF_CHAN_161(5805)", 161));
                    list.Add(new CFtmDataPair("RF_CHAN_165(5825)", 165));
                }
                else if ((channelBondingValue >= 1) && (channelBondingValue <= 3))
                {
                    // These listed values are later shifted by setChannel according to the bonding
                    // mode before they are sent.
                    list.Add(new CFtmDataPair("RF_CHAN_38(5190)", 38));
                    list.Add(new CFtmDataPair("RF_CHAN_42(5210)", 42));
                    list.Add(new CFtmDataPair("RF_CHAN_46(5230)", 46));
                    list.Add(new CFtmDataPair("RF_CHAN_50(5250)", 50));
                    list.Add(new CFtmDataPair("RF_CHAN_54(5270)", 54));
                    list.Add(new CFtmDataPair("RF_CHAN_58(5290)", 58));
                    list.Add(new CFtmDataPair("RF_CHAN_62(5310)", 62));
                    list.Add(new CFtmDataPair("RF_CHAN_102(5510)", 102));
                    list.Add(new CFtmDataPair("RF_CHAN_106(5530)", 106));
                    list.Add(new CFtmDataPair("RF_CHAN_110(5550)", 110));
                    list.Add(new CFtmDataPair("RF_CHAN_114(5570)", 114));
                    list.Add(new CFtmDataPair("RF_CHAN_118(5590)", 118));
                    list.Add(new CFtmDataPair("RF_CHAN_122(5610)", 122));
                    list.Add(new CFtmDataPair("RF_CHAN_126(5630)", 126));
                    list.Add(new CFtmDataPair("RF_CHAN_130(5650)", 130));
                    list.Add(new CFtmDataPair("RF_CHAN_134(5670)", 134));
                    list.Add(new CFtmDataPair("RF_CHAN_138(5690)", 138));
                    list.Add(new CFtmDataPair("RF_CHAN_142(5710)", 142));
                    list.Add(new CFtmDataPair("RF_CHAN_151(5755)", 151));
                    list.Add(new CFtmDataPair("RF_CHAN_155(5775)", 155));
                    list.Add(new CFtmDataPair("RF_CHAN_159(5795)", 159));
                    list.Add(new CFtmDataPair("RF_CHAN_163(5815)", 163));
                }
                else if ((channelBondingValue >= 4)&&(channelBondingValue <=10))
                {
                    list.Add(new CFtmDataPair("RF_CHAN_42(5210)", 42));
                    list.Add(new CFtmDataPair("RF_CHAN_46(5230)", 46));
                    list.Add(new CFtmDataPair("RF_CHAN_50(5250)", 50));
                    list.Add(new CFtmDataPair("RF_CHAN_54(5270)", 54));
                    list.Add(new CFtmDataPair("RF_CHAN_58(5290)", 58));
                    list.Add(new CFtmDataPair("RF_CHAN_106(5530)", 106));
                    list.Add(new CFtmDataPair("RF_CHAN_110(5550)", 110));
                    list.Add(new CFtmDataPair("RF_CHAN_114(5570)", 114));
                    list.Add(new CFtmDataPair("RF_CHAN_118(5590)", 118));
                    list.Add(new CFtmDataPair("RF_CHAN_122(5610)", 122));
                    list.Add(new CFtmDataPair("RF_CHAN_126(5630)", 126));
                    list.Add(new CFtmDataPair("RF_CHAN_130(5650)", 130));
                    list.Add(new CFtmDataPair("RF_CHAN_134(5670)", 134));
                    list.Add(new CFtmDataPair("RF_CHAN_138(5690)", 138));
                    list.Add(new CFtmDataPair("RF_CHAN_155(5775)", 155));
                    list.Add(new CFtmDataPair("RF_CHAN_159(5795)", 159));
                }
            }
        }


        /// <summary>
        /// Called from the constructor, before Loaded has read this instance's chip ID, so the list
        /// reflects whatever the static WlanID holds at that moment.
        /// </summary>
        private void configureSetChannel()
        {
            loadChannelList();
        }
        //This will be used for populating Channel Bonding        
        private void configureChannelBonding()
        {
            // WCN3660 and WCN3620 get three choices with no centered 40 MHz mode; WCN3680 gets all
            // eleven values 0-10, including the 80 MHz modes; any other chip leaves bonding
            // disabled.
            if(( WlanID == strWcn3660 ) || (WlanID == strWcn3620))
            {
                ArrayList list = new ArrayList();
                list.Add(new CFtmDataPair("None", 0));
                list.Add(new CFtmDataPair("40MHz BW Primary LOW", 1));
                list.Add(new CFtmDataPair("40MHz BW Primary HIGH", 3));
                ControlFactory.ComboDataBind(cboChannelBonding, list);
                cboChannelBonding.IsEnabled = true;
            }
            else if( WlanID == strWcn3680 )
            {
                ArrayList list = new ArrayList();
                list.Add(new CFtmDataPair("None", 0));
                list.Add(new CFtmDataPair("40MHz BW Primary LOW", 1));
                list.Add(new CFtmDataPair("40MHz BW Primary CENTERED", 2));
                list.Add(new CFtmDataPair("40MHz BW Primary HIGH", 3));
                list.Add(new CFtmDataPair("80MHz BW 20/40MHZ LOW 40/80MHZ CENTERED", 4));
                list.Add(new CFtmDataPair("80MHz BW 20/40MHZ CENTERED 40/80MHZ CENTERED", 5));
                list.Add(new CFtmDataPair("80MHz BW 20/40MHZ HIGH 40/80MHZ CENTERED", 6));
                list.Add(new CFtmDataPair("80MHz BW 20/40MHZ LOW 40/80MHZ LOW", 7));
                list.Add(new CFtmDataPair("80MHz BW 20/40MHZ HIGH 40/80MHZ LOW", 8));
                list.Add(new CFtmDataPair("80MHz BW 20/40MHZ LOW 40/80MHZ HIGH", 9));
                list.Add(new CFtmDataPair("80MHz BW 20/40MHZ HIGH 40/80MHZ HIGH", 10));
                ControlFactory.ComboDataBind(cboChannelBonding, list);
                cboChannelBonding.IsEnabled = true;
            }
            else
            {
                ArrayList list = new ArrayList();
                list.Add(new CFtmDataPair("None", 0));
                // Disabling the combo before SelectedIndex is reset stops
                // cboChannelBonding_SelectedIndexChanged from rebuilding the channel list.
                cboChannelBonding.IsEnabled = false;
            }
            // Every call puts bonding back on its first entry, None.
            cboChannelBonding.SelectedIndex = 0;
        }
        private void setChannel()
        {
            String strLogMessage = String.Empty;
            uint channelBonding = 0;
            // Precondition: a real channel is selected. The only caller skips the placeholder,
            // whose value of -1 would make Convert.ToUInt16 throw an overflow exception.
            uint channel = Convert.ToUInt16(((CFtmDataPair)(cboChannel.SelectedItem)).valueMember);
           // Only these three chips translate the list value; for any other chip channelBonding
           // stays 0 and the channel is sent as listed.
           if ((WlanID == strWcn3660 )|| ( WlanID == strWcn3680 ) || ( WlanID == strWcn3620 ))
           {
                if (cboChannelBonding.SelectedItem != null)
                    channelBonding = Convert.ToUInt16(((CFtmDataPair)(cboChannelBonding.SelectedItem)).valueMember);
                // The listed value is shifted to the channel number sent with the mode; modes 0, 2
                // and 5 send it unchanged. For example, 38 with bonding 1 sends 36, 38 with 3
                // sends 40, 42 with 7 sends 36 and 42 with 10 sends 48. The lists keep the
                // unsigned result positive: the lowest 40 MHz entry is 3 and the lowest 80 MHz
                // entry is 42.
                switch( channelBonding )
                {
                    case 1: //channel_center minus 2
                    case 4: //channel_center_minus_2 80 MHz BW 20/40MHZ LOW 40/80MHZ CENTERED
                        {
                            channel -= 2;
                        }
                        break;
                    case 3: //channel_center_plus_2
                    case 6: //channel_center_plus_2 for 80 MHz BW 20/40MHZ HIGH 40/80MHZ CENTERED
                        {
                            channel += 2;
                        }
                        break;
                    case 7: //channel_center_minus_6 for 80 MHz BW 20/40MHZ LOW 40/80MHZ LOW
                        {
                            channel -= 6;
                        }
                        break;
                    case 8: //channel_center_minus_2 for 80 MHz BW 20/40MHZ HIGH 40/80MHZ LOW
                        {
                            channel -= 2;
                        }
                        break;
                    case 9: //channel_center_plus_2 for 80 MHz BW 20/40MHZ LOW 40/80MHZ HIGH
                        {
                            channel += 2;
                        }
                        break;
                    case 10: //channel_center_plus_6 for 80 MHz BW 20/40MHZ HIGH 40/80MHZ HIGH
                        {
                            channel += 6;
                        }
                        break;
                }
            }
            // The bonding mode itself is sent unchanged together with the shifted channel.
            TargetFactory.Target.AccessPoint.SET_CHANNEL_GEN6_V2(channel, channelBonding, ref strLogMessage);
            this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", strLogMessage);
        }

        private void cboChannelBonding_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips the rebuild while bonding is disabled; configureChannelBonding and Unloaded
            // both put it in that state before they reset the selection.
            if ( cboChannelBonding.IsEnabled == false  )
            {
                return;
            }
            loadChannelList();
        }

        private void cboChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This handler is wired to the view model's PropertyChanged, so it runs on any
            // property change and not only on a new selection; the null check covers a cleared
            // selection.
            if ( cboChannel.SelectedItem == null )
                return;
            this.lastSelectedChann = cboChannel.SelectedItem.ToString();
            // The placeholder is recorded but never sent to the target.
            if (((CFtmDataPair)(cboChannel.SelectedItem)).displayMember != "NOT SET")
                setChannel();
        }

        static Load_GEN6_PTT.BaseBandSupportedType baseBandType;
        private const string WlanTxRegKey = @"Software\Talvavan\QRCT\WLANTX";

        private bool is5GchannelSelected()
        {
            // Returns true only for a real channel whose value is 36 or more, the lowest 5 GHz
            // entry: channel 14 gives false and 36 gives true.
            if (cboChannel.SelectedItem == null)
            {
                return false;
            }
            else if (((CFtmDataPair)(cboChannel.SelectedItem)).displayMember != "NOT SET")
            {
                if( Convert.ToUInt16(((CFtmDataPair)(cboChannel.SelectedItem)).valueMember) >=36 )
                    return true;
            }
            return false;
        }
        
        public Rx_GEN6_PTT()
        {
            InitializeComponent();

            this.Loaded += new RoutedEventHandler(Rx_GEN6_PTT_Loaded);
            this.Unloaded += new RoutedEventHandler(Rx_GEN6_PTT_Unloaded);

            Constants.initChannelList();
            // This must run before configureSetChannel because it creates cboChannel and
            // cboChannelBonding; otherwise loadChannelList would dereference null fields.
            AddRxControlProperties();
            configureSetChannel();
            // Clearing these statics forces the first Loaded to reconfigure the combo boxes and
            // rerun the FTM setup, even if an earlier instance left values in them.
            lastWlanID = "";
            lastFTMStarted = false;
        }

        private void WlanID_SelectedIndexChanged()
        {
            // An empty ID means no chip is loaded, so the combo boxes are left as they are.
            if (WlanID == "")
                return;

            // The combo boxes are rebuilt only when the chip differs from the last one handled.
            if (lastWlanID != WlanID)
            {
                configureChannelBonding();
                ArrayList list = new ArrayList();
                list.Clear();
                list.Add(new CFtmDataPair("NOT SET", -1));
                if ((WlanID == strWcn3660) || (WlanID == strWcn3680) || (WlanID == strWcn3620))
                {
                    list.Add(new CFtmDataPair(Rx_GEN6_PTT.strRxEnabled, 4));
                    cboChannelBonding.IsEnabled = true;
                    lblChannelBonding.IsEnabled = true;
                    // The 80 MHz frame checkbox is enabled only for WCN3680, which is also the
                    // only chip offered the 80 MHz bonding modes.
                    if (WlanID == strWcn3680)
                        chk11ac80Frames.IsEnabled = true;
                    else
                        chk11ac80Frames.IsEnabled = false;
                }

                // An explicit rebuild after bonding has been reset to None makes the channel list
                // match the new chip and no bonding.
                loadChannelList();
                lastWlanID = WlanID;
            }
        }
        
        void Rx_GEN6_PTT_Loaded(object sender, RoutedEventArgs e)
        {
            // The chip ID and FTM state are copied into the statics before any configuration, so
            // every helper sees the current chip.
            WlanID = loadGen6PTT.WLANID;
            FTMStarted = loadGen6PTT.isFTMStarted;
            WlanID_SelectedIndexChanged();
            baseBandType = loadGen6PTT.BaseBandType;
            // The setup runs on the first Loaded after FTM starts and again after each Unloaded,
            // because Unloaded clears lastFTMStarted.
            if (FTMStarted && (!lastFTMStarted))
            {
                // Packet generation is stopped first, then the combo boxes that Unloaded disabled
                // are turned back on.
                TxPktGenOnOff("0");
                cboChannel.IsEnabled = true;
                cboChannelBonding.IsEnabled = true;           
                enableChains();
                disableDPD();
                lastFTMStarted = true;
            }        
        }

        void Rx_GEN6_PTT_Unloaded(object sender, RoutedEventArgs e)
        {
            // Disables both combo boxes and then resets bonding to None while it is disabled, so
            // the reset does not rebuild the channel list.
            WlanID = loadGen6PTT.WLANID;
            cboChannel.IsEnabled = false;
            cboChannelBonding.IsEnabled = false;
            cboChannelBonding.SelectedIndex = 0;
            lastFTMStarted = false;
        }
                
        private void TxPktGenOnOff(String onOff)
        {
            System.String strLogMessage = System.String.Empty;
            // Convert.ToByte parses the text, so only decimal values from 0 to 255 are accepted;
            // any other string throws.
            TargetFactory.Target.AccessPoint.TX_PKT_START_STOP_GEN6(System.Convert.ToByte(onOff), ref strLogMessage);
            this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", strLogMessage);            
        }

        private void rbRssiCfg_CheckedChanged(object sender, EventArgs e)
        {
            uint RssiConfigValue = 0;
            String strLogMessage = String.Empty;

            // The MAC-filtered option wins if both are checked; with neither checked, 0 is sent.
            if( rbRssiCfgMacFiltered.IsChecked == true )
                RssiConfigValue = 1;
            else if (rbRssiCfgCW.IsChecked == true)
                RssiConfigValue = 2;

            TargetFactory.Target.AccessPoint.GEN6_GET_UNICAST_MAC_PKT_RSSI_CONF(RssiConfigValue, ref strLogMessage);
            this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", strLogMessage);            
        }

        private void bnGetRSSI_Click(object sender, EventArgs e)
        {
            short rssi0 = 0;
            ushort rssi1 = 0;
            String strLogMessage = String.Empty;

            // Either non-default RSSI configuration reads the unicast MAC packet RSSI; otherwise
            // the plain RX RSSI is read. rssi0 is signed and rssi1 unsigned, and both are shown as
            // decimal text.
            if ((rbRssiCfgMacFiltered.IsChecked == true) || (rbRssiCfgCW.IsChecked == true))
            {
                TargetFactory.Target.AccessPoint.GEN6_GET_UNICAST_MAC_PKT_RSSI(out rssi0, out rssi1, ref strLogMessage);
            }
            else
            {
                TargetFactory.Target.AccessPoint.GEN6_GET_RX_RSSI_VAL(out rssi0, out rssi1, ref strLogMessage); 
            }

            txtRSSI0.Text = rssi0.ToString();
            txtRSSI1.Text = rssi1.ToString();
            
            this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", strLogMessage);            
        }

        private void bnResetPktCounter_Click(object sender, RoutedEventArgs e)
        {
            String strLogMessage = String.Empty;

            TargetFactory.Target.AccessPoint.GEN6_RESET_RX_PACKET_STATISTICS(ref strLogMessage); 
            
            // The counter boxes are cleared locally after the reset command, without reading the
            // counts back from the target.
            txtRxPktTotal.Text = "0";
            txtMACPktCounts.Text = "0";
            txtMACErrPktCounts.Text = "0";

            this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", strLogMessage);            
        }
        
        private void bnGetRxPktCt_Click(object sender, RoutedEventArgs e)
        {
            uint rxTotal;
            uint macTotal ;
            uint macErrTotal;
            String strLogMessage = String.Empty;

            TargetFactory.Target.AccessPoint.GEN6_GET_RX_PACKET_COUNTS(out rxTotal, out macTotal, out macErrTotal, ref strLogMessage); 
            
            txtRxPktTotal.Text = rxTotal.ToString();
            txtMACPktCounts.Text = macTotal.ToString();
            txtMACErrPktCounts.Text = macErrTotal.ToString();
            
            this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", strLogMessage);            
            // After the counters are shown, the antenna selection from the Antenna0 radio button
            // is sent again.
            SetAntenna();
        }

        private void EnablePktTypes_Click(object sender, RoutedEventArgs e)
        {
            uint value = 0;
            String strLogMessage = String.Empty;

            // Each unchecked box adds its own weight (11b 1, 11g/n 2, 11n40 4, 11ac80 8). For
            // example, only 11b and 11ac80 unchecked gives 1 + 8 = 9, and all checked gives 0; a
            // disabled 11ac80 box still counts by its checked state.
            if( chk11bFrames.IsChecked == false )
                value+= 1;

            if( chk11gnFrames.IsChecked == false )
                value += 2;

            if( chk11n40Frames.IsChecked == false )
                value += 4;
            
            if (chk11ac80Frames.IsChecked == false )
                value += 8;

            TargetFactory.Target.AccessPoint.GEN6_SET_RX_DISABLE_MODE_V2(value, ref strLogMessage); 
            
            this.InitiateMessageSend(ControlArea.Log, "ADD_QRCT_MESSAGE", strLogMessage);            
        }


        // Sends messages to the Output Control (required for logging)
        private void InitiateMessageSend(ControlArea controlArea, string messageType, object suppliedData)
        {
            // The argument order must match the host delegate's parameters, because DynamicInvoke
            // binds them by position at run time and throws on a mismatch.
            object[] arguments = new object[3];

            arguments[0] = controlArea;
            arguments[1] = messageType;
            arguments[2] = suppliedData;

            if (logMessageDelegate != null)
            {
                logMessageDelegate.DynamicInvoke(arguments);
            }
        }

        RxControlProperties rxControlProperties = new RxControlProperties();

        private void AddRxControlProperties()
        {
            // The channel combo goes in column 0 and the bonding combo in column 1, both in row 1
            // of grdSetCHannel.
            int columnIndex = 0, rowIndex = 1;

            // Each combo is built from an empty view model whose PropertyChanged is wired to the
            // matching handler, so changes reach the handlers through the view model rather than
            // through ComboBox events.
            rxControlProperties.Channel = new QComboBoxViewModel
            {
            };
            cboChannel = ControlFactory.GetQComboBox(rxControlProperties.Channel);
            rxControlProperties.Channel.PropertyChanged += cboChannel_SelectedIndexChanged;
            ControlFactory.AddControlInGrid(cboChannel, grdSetCHannel, columnIndex++, rowIndex);

            rxControlProperties.Channel_Bonding = new QComboBoxViewModel
            {
            };
            cboChannelBonding = ControlFactory.GetQComboBox(rxControlProperties.Channel_Bonding);
            rxControlProperties.Channel_Bonding.PropertyChanged += cboChannelBonding_SelectedIndexChanged;
            ControlFactory.AddControlInGrid(cboChannelBonding, grdSetCHannel, columnIndex, rowIndex);

        }

        /// <summary>
        /// These are created in AddRxControlProperties, not by the XAML, so they stay null until
        /// the constructor calls it.
        /// </summary>
        ComboBox cboChannelBonding;
        ComboBox cboChannel;
        Delegate logMessageDelegate;
    }
}
