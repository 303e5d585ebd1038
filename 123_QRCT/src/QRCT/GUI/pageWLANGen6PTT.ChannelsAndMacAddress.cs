/*
 * Wires the WLAN page's NV and XML file buttons to device actions. It also builds the channel
 * combo from the chip and bonding selections, sends set-channel requests, reads and writes MAC
 * addresses, starts or stops Tx packet generation and picks the rate list for the chip. Every
 * device operation follows one pattern: build an ftmAction named by a QLIB function string, wrap
 * controls or values as inputs or outputs in the order the call takes them, and either run it at
 * once through executeActions or pair it with a button through Actions2Button. cboWlanID and
 * cboChannelBonding are read both when the channel list is built and when the channel is set. The
 * list entries are chosen so that the offsets setChannel applies for the same bonding value land
 * on valid channel numbers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using CommandInterface.QmslMessages;

namespace QRCT.GUI
{
   public partial class pageWLANGen6PTT : genericTestApi
    {
        /// <summary>
        /// Builds seven one-action lists, one per file button, and hands each list with its button
        /// to Actions2Button. Each action names a QLIB function and the text boxes whose contents
        /// become its string inputs. Nothing is sent to the device by this method itself.
        /// </summary>
        private void configureXmlButtons()
        {
            // XML operations
            //     Load NV from XML
            ArrayList al = new ArrayList();
            ftmAction ftmAct = new ftmAction(this);
            ftmAct.apiTestName = "QLIB_FTM_WLAN_GEN6_READ_XML_WRITE_NV";
            ftmAct.testBriefDesp = "Read XML file and write contents to NV";
            al = new ArrayList();
            // This one wrapper of tbXmlFileName is added to both the load and the save action, so
            // both buttons use whatever file name that single box holds.
            ftmCtrlData data = new ftmCtrlData(tbXmlFileName, FTMDATASIZE.FTM_STRING);
            ftmAct.addInput(data);
            al.Add(ftmAct);
            Actions2Button(al, bnLoadNvFromXML);

            //     Save NV to XML
            ArrayList al2 = new ArrayList();
            ftmAction ftmAct2 = new ftmAction(this);
            ftmAct2.apiTestName = "QLIB_FTM_WLAN_GEN6_READ_NV_WRITE_XML";
            ftmAct2.testBriefDesp = "Read XML file and write contents to NV";
            al2 = new ArrayList();
            ftmAct2.addInput(data);
            al2.Add(ftmAct2);
            Actions2Button(al2, bnSaveNvToXML);

            ArrayList al3 = new ArrayList();
            ftmAction ftmAct3 = new ftmAction(this);
            ftmAct3.apiTestName = "QLIB_FTM_WLAN_GEN6_READ_XML_WRITE_NVBIN";
            ftmAct3.testBriefDesp = "Read XML file and write contents to NV Bin";
            // These three wrappers are shared by the XML-to-bin action and the reverse bin-to-XML
            // action. Both add them in the same order (XML, bin, dictionary), so both buttons take
            // their three paths from the same boxes.
            ftmCtrlData data1 = new ftmCtrlData(tbV3XmlFileName, FTMDATASIZE.FTM_STRING);
            ftmCtrlData data2 = new ftmCtrlData(tbV3BinFileName, FTMDATASIZE.FTM_STRING);
            ftmCtrlData data3 = new ftmCtrlData(tbV3DictFileName, FTMDATASIZE.FTM_STRING);
            ftmAct3.addInput(data1);
            ftmAct3.addInput(data2);
            ftmAct3.addInput(data3);
            al3.Add(ftmAct3);
            Actions2Button(al3, bnV3XMLtoNVBIN);

            //     Save NV Bin to XML
            ArrayList al4 = new ArrayList();
            ftmAction ftmAct4 = new ftmAction(this);
            ftmAct4.apiTestName = "QLIB_FTM_WLAN_GEN6_READ_NVBIN_WRITE_XML";
            ftmAct4.testBriefDesp = "Read NV Bin file and write contents to XML";
            ftmAct4.addInput(data1);
            ftmAct4.addInput(data2);
            ftmAct4.addInput(data3);
            al4.Add(ftmAct4);
            Actions2Button(al4, bnV3NVBINtoXML);

            // Nv Vers 3 from/to file
            ArrayList al5 = new ArrayList();
            ftmAction ftmAct5 = new ftmAction(this);
            ftmAct5.apiTestName = "QLIB_FTM_WLAN_GEN6_GET_NV_VERS3_BIN_TO_FILE";
            ftmAct5.testBriefDesp = "Read NV Bin from device to a file";
            // data4 is shared by the get and set bin actions, so one file box is the destination
            // when reading from the device and the source when writing to it.
            ftmCtrlData data4 = new ftmCtrlData(tbV3BinFileGetSetName, FTMDATASIZE.FTM_STRING);
            ftmAct5.addInput(data4);
            al5.Add(ftmAct5);
            Actions2Button(al5, bnV3NvBinToFile);

            //     Set NV Bin from file
            ArrayList al6 = new ArrayList();
            ftmAction ftmAct6 = new ftmAction(this);
            ftmAct6.apiTestName = "QLIB_FTM_WLAN_GEN6_SET_NV_VERS3_BIN_FROM_FILE";
            ftmAct6.testBriefDesp = "Set Nv Bin from file to device";
            ftmAct6.addInput(data4);
            al6.Add(ftmAct6);
            Actions2Button(al6, bnV3NvBinFromFile);

            // Read NV template to file
            ArrayList al7 = new ArrayList();
            ftmAction ftmAct7 = new ftmAction(this);
            ftmAct7.apiTestName = "QLIB_FTM_WLAN_GEN6_GET_NV_VERS3_TEMPLATE_TO_FILE";
            ftmAct7.testBriefDesp = "Read NV Template from device to a file";
            // The template action has its own file box, separate from the three XML, bin and
            // dictionary boxes above.
            ftmCtrlData data5 = new ftmCtrlData(tbV3DictFileGetName, FTMDATASIZE.FTM_STRING);
            ftmAct7.addInput(data5);
            al7.Add(ftmAct7);
            Actions2Button(al7, bnV3DictToFile);
        }

        /// <summary>
        /// Sets okToSetChannel, then fills the channel combo; the list it gets depends on the chip
        /// and bonding selections at the time of the call.
        /// </summary>
        private void configureSetChannel()
        {
            okToSetChannel = true;
            // Load stuff for channel selection
            //     List valid channels
            loadChannelList();
        }
        /// <summary>
        /// For WCN3660, WCN3680 and WCN3620 it turns the bonding selection into a bandwidth code
        /// and an offset channel. Both values go as inputs, channel first, in one action run at
        /// once. Every other chip sends the selected channel unchanged with bandwidth 0.
        /// </summary>
        private void setChannel()
        {
            ftmCtrlData p_data = new ftmCtrlData(cboChannel, FTMDATASIZE.FTM_UINT);
            // These defaults (selected channel, bandwidth 0) are what gets sent for bond 0, for
            // any bond value outside 0 to 10 that matches no case, and for every chip not named in
            // the check below.
            ftmValueData sLAVE_pri_chan = new ftmValueData(Convert.ToUInt32(p_data.data), FTMDATASIZE.FTM_UINT);
            ftmValueData cHAN_BW = new ftmValueData(0, FTMDATASIZE.FTM_UINT);
            if ((cboWlanID.Text == strWcn3660 || (cboWlanID.Text == strWcn3680) || (cboWlanID.Text == strWcn3620)))
            {
                int bond = 0;
                // A null bonding selection counts as bond 0, the same rule loadChannelList and
                // loadHighFreqChannels use, so the list shown and the values sent agree.
                if (cboChannelBonding.SelectedItem != null)
                {
                    bond = Convert.ToInt32(((CFtmDataPair) (cboChannelBonding.SelectedItem)).valueMember);
                }
                // The bandwidth code sent always equals the bond value; only the channel varies.
                // Offsets are -2, 0, +2 for codes 1 to 6 and -6, -2, +2, +6 for codes 7 to 10.
                switch (bond)
                {
                    case 0:
                        break;
                    case 1:
                        // 4080 down
                        cHAN_BW = new ftmValueData(1, FTMDATASIZE.FTM_UINT);
                        // Example: channel 6 with bond 1 sends channel 4 and bandwidth 1. The
                        // subtraction is on uint; the bond 1 to 3 list starts at channel 3, so the
                        // lowest 2.4 GHz result is 3 - 2 = 1.
                        sLAVE_pri_chan = new ftmValueData(Convert.ToUInt32(p_data.data) - 2, FTMDATASIZE.FTM_UINT);
                        break;
                    case 2:
                        //  2080 center
                        cHAN_BW = new ftmValueData(2, FTMDATASIZE.FTM_UINT);
                        break;
                    case 3:
                        // 4080 up
                        cHAN_BW = new ftmValueData(3, FTMDATASIZE.FTM_UINT);
                        // Example: channel 11, the highest in the bond 1 to 3 list, with bond 3
                        // sends 13.
                        sLAVE_pri_chan = new ftmValueData(Convert.ToUInt32(p_data.data) + 2, FTMDATASIZE.FTM_UINT);
                        break;
                    //======================================================================
                    // 40 Mhz cases
                    case 4:
                        // 5040 down
                        cHAN_BW = new ftmValueData(4, FTMDATASIZE.FTM_UINT);
                        // Example: channel 42 from the high-band list with bond 4 sends 40 and
                        // bandwidth 4.
                        sLAVE_pri_chan = new ftmValueData(Convert.ToUInt32(p_data.data) - 2, FTMDATASIZE.FTM_UINT);
                        break;
                    case 5:
                        //  4080 center
                        cHAN_BW = new ftmValueData(5, FTMDATASIZE.FTM_UINT);
                        break;
                    case 6:
                        // 5040 up
                        cHAN_BW = new ftmValueData(6, FTMDATASIZE.FTM_UINT);
                        sLAVE_pri_chan = new ftmValueData(Convert.ToUInt32(p_data.data) + 2, FTMDATASIZE.FTM_UINT);
                        break;
                    //======================================================================
                    // 80 Mhz cases
                    case 7:
                        // 5080 down
                        cHAN_BW = new ftmValueData(7, FTMDATASIZE.FTM_UINT);
                        // Example: channel 42 with bond 7 sends 36 and bandwidth 7. With the bond
                        // 4 to 10 list the lowest result is 42 - 6 = 36 and the highest, from case
                        // 10, is 159 + 6 = 165, both entries of the 20 MHz list.
                        sLAVE_pri_chan = new ftmValueData(Convert.ToUInt32(p_data.data) - 6, FTMDATASIZE.FTM_UINT);
                        break;
                    case 8:
                        //  5080 center
                        cHAN_BW = new ftmValueData(8, FTMDATASIZE.FTM_UINT);
                        // Example: channel 42 with bond 8 sends 40 and bandwidth 8.
                        sLAVE_pri_chan = new ftmValueData(Convert.ToUInt32(p_data.data) - 2, FTMDATASIZE.FTM_UINT);
                        break;
                    case 9:
                        // 5080 up
                        cHAN_BW = new ftmValueData(9, FTMDATASIZE.FTM_UINT);
                        sLAVE_pri_chan = new ftmValueData(Convert.ToUInt32(p_data.data) + 2, FTMDATASIZE.FTM_UINT);
                        break;
                    case 10:
                        // 5080 double up
                        cHAN_BW = new ftmValueData(10, FTMDATASIZE.FTM_UINT);
                        // Example: channel 58 with bond 10 sends 64 and bandwidth 10.
                        sLAVE_pri_chan = new ftmValueData(Convert.ToUInt32(p_data.data) + 6, FTMDATASIZE.FTM_UINT);
                        break;
                }
            }
            // Unlike the XML buttons, which only get actions attached, this action runs
            // immediately through executeActions.
            ftmAction ftmAct = new ftmAction(this);
            ftmAct.apiTestName = "QLIB_FTM_WLAN_GEN6_SET_CHANNEL";
            ftmAct.testBriefDesp = "Set the channel";
            ftmAct.addInput(sLAVE_pri_chan);
            ftmAct.addInput(cHAN_BW);

            ArrayList al = new ArrayList();
            al.Add(ftmAct);
            executeActions(al);
        }

        /// <summary>
        /// Fills cboChannel with a "NOT SET" entry (value -1) first, then 2.4 GHz channels chosen
        /// by bonding, then whatever loadHighFreqChannels appends, and binds the result. Bond 4 and
        /// above adds no 2.4 GHz channels. For a chip other than WCN3660 or WCN3680 that leaves
        /// only NOT SET.
        /// </summary>
        private void loadChannelList()
        {
            ArrayList al = new ArrayList();
            // not set option
            al.Add(new CFtmDataPair("NOT SET", -1));

            int bond = 0;
            if (cboChannelBonding.SelectedItem != null)
                bond = Convert.ToInt32(((CFtmDataPair)(cboChannelBonding.SelectedItem)).valueMember);

            if (bond == 0)   //=20Mhz
            {
              // The label frequency is channel * 5 + 2407 MHz; for example, channel 1 shows 2412
              // and channel 13 shows 2472.
              al.Add(new CFtmDataPair("RF_CHAN_1(" + (1 * 5 + 2407) + ")", 1));
              al.Add(new CFtmDataPair("RF_CHAN_2(" + (2 * 5 + 2407) + ")", 2));
              al.Add(new CFtmDataPair("RF_CHAN_3(" + (3 * 5 + 2407) + ")", 3));
              al.Add(new CFtmDataPair("RF_CHAN_4(" + (4 * 5 + 2407) + ")", 4));
              al.Add(new CFtmDataPair("RF_CHAN_5(" + (5 * 5 + 2407) + ")", 5));
              al.Add(new CFtmDataPair("RF_CHAN_6(" + (6 * 5 + 2407) + ")", 6));
              al.Add(new CFtmDataPair("RF_CHAN_7(" + (7 * 5 + 2407) + ")", 7));
              al.Add(new CFtmDataPair("RF_CHAN_8(" + (8 * 5 + 2407) + ")", 8));
              al.Add(new CFtmDataPair("RF_CHAN_9(" + (9 * 5 + 2407) + ")", 9));
              al.Add(new CFtmDataPair("RF_CHAN_10(" + (10 * 5 + 2407) + ")", 10));
              al.Add(new CFtmDataPair("RF_CHAN_11(" + (11 * 5 + 2407) + ")", 11));
              al.Add(new CFtmDataPair("RF_CHAN_12(" + (12 * 5 + 2407) + ")", 12));
              al.Add(new CFtmDataPair("RF_CHAN_13(" + (13 * 5 + 2407) + ")", 13));
              // Channel 14 adds 7 more: 14 * 5 + 2407 + 7 = 2484.
              al.Add(new CFtmDataPair("RF_CHAN_14(" + (14 * 5 + 2407 + 7) + ")", 14));
            }
            else if ((bond >= 1) && (bond <= 3))   // 4080
            {  // start with ch 3 because channels 1 and 2 would overlap ch4080
                // Channels 3 to 11 here; with setChannel's plus or minus 2, the channels sent stay
                // within 1 to 13.
                al.Add(new CFtmDataPair("RF_CHAN_3(" + (3 * 5 + 2407) + ")", 3));
                al.Add(new CFtmDataPair("RF_CHAN_4(" + (4 * 5 + 2407) + ")", 4));
                al.Add(new CFtmDataPair("RF_CHAN_5(" + (5 * 5 + 2407) + ")", 5));
                al.Add(new CFtmDataPair("RF_CHAN_6(" + (6 * 5 + 2407) + ")", 6));
                al.Add(new CFtmDataPair("RF_CHAN_7(" + (7 * 5 + 2407) + ")", 7));
                al.Add(new CFtmDataPair("RF_CHAN_8(" + (8 * 5 + 2407) + ")", 8));
                al.Add(new CFtmDataPair("RF_CHAN_9(" + (9 * 5 + 2407) + ")", 9));
                al.Add(new CFtmDataPair("RF_CHAN_10(" + (10 * 5 + 2407) + ")", 10));
                al.Add(new CFtmDataPair("RF_CHAN_11(" + (11 * 5 + 2407) + ")", 11));
            }
            // Hight frequency bands for WCN3660 and WCN3680
            loadHighFreqChannels(al);
            // High channels are appended before binding, so they follow the 2.4 GHz entries in the
            // combo.
            ComboDataBind(cboChannel, al);
        }

        /// <summary>
        /// Appends 5 GHz entries to the caller's list only for WCN3660 and WCN3680. WCN3620, which
        /// setChannel does treat as bonding-capable, gets no high channels here. The labels are
        /// literal text that follows 5000 + channel * 5, e.g. 36 shows 5180 and 165 shows 5825.
        /// </summary>
        private void loadHighFreqChannels(ArrayList list)
        {
            if ((cboWlanID.Text == strWcn3660 || (cboWlanID.Text == strWcn3680)))
            {
                // Bond is read again with the same rule as the caller: a null selection means 0.
                int bond = 0;
                if (cboChannelBonding.SelectedItem != null)
                    bond = Convert.ToInt32(((CFtmDataPair)(cboChannelBonding.SelectedItem)).valueMember);
                if (bond == 0)   //=20Mhz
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
                } // end case bond == 0 == 20Mhz high frequency
                else if ((bond >= 1) && (bond <= 3))
                {// 40Mhz High channel
                    // For bond 1 to 3 this holds channels 38 to 62, 102 to 142 and 151 to 163.
                    // setChannel then moves them by 2, e.g. 38 with bond 1 sends 36 and 163 with
                    // bond 3 sends 165.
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
                else if ((bond >= 4) && (bond <= 10))
                {// 40Mhz and 80Mhz High channel
                    // This list drops 38, 62, 102, 142, 151 and 163 from the bond 1 to 3 list.
                    // With it, the plus or minus 6 offsets of the 80 MHz cases land on 20 MHz
                    // channels: 42 - 6 = 36, 106 - 6 = 100, 138 + 6 = 144, 159 + 6 = 165.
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
            } // high-frequency channel setting
        }

        /// <summary>
        /// Only clears both packet-generator status labels with one chained assignment; no device
        /// call is made.
        /// </summary>
        private void configureSetTxPower()
        {
            // reset displayed error messages.
            lblWlanPktGenStatus.Text = lbl36x0WlanPktGenStatus.Text = "";            
        }

        /// <summary>
        /// Fills cboNV3MACselect with indices 0 to 3, with text and value equal. The V2 set and get
        /// methods read the selected value as an int.
        /// </summary>
        private void configureMACaddressControls()
        {
            // List selectable MAC address indices
            ArrayList al3 = new ArrayList();
            al3.Add(new CFtmDataPair("0", 0));
            al3.Add(new CFtmDataPair("1", 1));
            al3.Add(new CFtmDataPair("2", 2));
            al3.Add(new CFtmDataPair("3", 3));
            ComboDataBind(cboNV3MACselect, al3);
        }

        /// <summary>
        /// Sends the six bytes from tbMAC0 to tbMAC5 as inputs in that order, each read as hex. The
        /// click handler uses this when nvVersion is 127 or lower.
        /// </summary>
        private void setMacAddress()
        {
            ftmCtrlData MACbyte0 = new ftmCtrlData(tbMAC0, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData MACbyte1 = new ftmCtrlData(tbMAC1, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData MACbyte2 = new ftmCtrlData(tbMAC2, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData MACbyte3 = new ftmCtrlData(tbMAC3, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData MACbyte4 = new ftmCtrlData(tbMAC4, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData MACbyte5 = new ftmCtrlData(tbMAC5, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmAction ftmAct = new ftmAction(this);
            ftmAct.apiTestName = "QLIB_FTM_WLAN_GEN6_SET_MAC_ADDR";
            ftmAct.testBriefDesp = "Set the MAC address";
            ftmAct.addInput(MACbyte0);
            ftmAct.addInput(MACbyte1);
            ftmAct.addInput(MACbyte2);
            ftmAct.addInput(MACbyte3);
            ftmAct.addInput(MACbyte4);
            ftmAct.addInput(MACbyte5);

            ArrayList al = new ArrayList();
            al.Add(ftmAct);
            executeActions(al);
        }

        /// <summary>
        /// Same as setMacAddress, but the selected index from cboNV3MACselect goes first, making
        /// seven inputs. The click handler uses this when nvVersion is above 127.
        /// </summary>
        private void setMacAddressV2()
        {
            ftmCtrlData macSelect  = new ftmCtrlData(cboNV3MACselect, FTMDATASIZE.FTM_INT );
            ftmCtrlData MACbyte0   = new ftmCtrlData(tbMAC0, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData MACbyte1   = new ftmCtrlData(tbMAC1, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData MACbyte2   = new ftmCtrlData(tbMAC2, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData MACbyte3   = new ftmCtrlData(tbMAC3, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData MACbyte4   = new ftmCtrlData(tbMAC4, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData MACbyte5   = new ftmCtrlData(tbMAC5, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmAction   ftmAct     = new ftmAction(this);
            ftmAct.apiTestName     = "QLIB_FTM_WLAN_GEN6_SET_MAC_ADDR_V2";
            ftmAct.testBriefDesp   = "Set the MAC address";
            ftmAct.addInput( macSelect  );
            ftmAct.addInput( MACbyte0   );
            ftmAct.addInput( MACbyte1   );
            ftmAct.addInput( MACbyte2   );
            ftmAct.addInput( MACbyte3   );
            ftmAct.addInput( MACbyte4   );
            ftmAct.addInput( MACbyte5   );

            ArrayList al = new ArrayList();
            al.Add(ftmAct);
            executeActions(al);
        }

        /// <summary>
        /// The read boxes are registered as outputs rather than inputs, so the six returned bytes
        /// are written into them; padding is applied afterwards.
        /// </summary>
        private void getMacAddress()
        {
            ftmCtrlData MACbyte0 = new ftmCtrlData( tbMAC0read, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData MACbyte1 = new ftmCtrlData( tbMAC1read, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData MACbyte2 = new ftmCtrlData( tbMAC2read, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData MACbyte3 = new ftmCtrlData( tbMAC3read, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData MACbyte4 = new ftmCtrlData( tbMAC4read, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData MACbyte5 = new ftmCtrlData( tbMAC5read, FTMDATASIZE.FTM_UCHAR_HEX);

            ftmAction ftmAct = new ftmAction(this);
            ftmAct.apiTestName = "QLIB_FTM_WLAN_GEN6_GET_MAC_ADDR";
            ftmAct.testBriefDesp = "Get the MAC address";
            ftmAct.addOutput(MACbyte0);
            ftmAct.addOutput(MACbyte1);
            ftmAct.addOutput(MACbyte2);
            ftmAct.addOutput(MACbyte3);
            ftmAct.addOutput(MACbyte4);
            ftmAct.addOutput(MACbyte5);

            ArrayList al = new ArrayList();
            al.Add(ftmAct);
            executeActions(al);

            //Adding leading zeroes to getMACaddress display
            if (tbMAC0read.Text.Length == 1)
            {
                tbMAC0read.Text = "0" + tbMAC0read.Text;
            }
            if (tbMAC1read.Text.Length == 1)
            {
                tbMAC1read.Text = "0" + tbMAC1read.Text;
            }
            if (tbMAC2read.Text.Length == 1)
            {
                tbMAC2read.Text = "0" + tbMAC2read.Text;
            }
            if (tbMAC3read.Text.Length == 1)
            {
                tbMAC3read.Text = "0" + tbMAC3read.Text;
            }
            if (tbMAC4read.Text.Length == 1)
            {
                tbMAC4read.Text = "0" + tbMAC4read.Text;
            }
            if (tbMAC5read.Text.Length == 1)
            {
                tbMAC5read.Text = "0" + tbMAC5read.Text;
            }
        }  // end getMACaddress()

        /// <summary>
        /// The index from cboNV3MACselect is the one input and the six bytes are outputs. The
        /// padding after the call matches getMacAddress, written with conditional expressions.
        /// </summary>
        private void getMacAddressV2()
        {
            ftmCtrlData macSelect  = new ftmCtrlData(cboNV3MACselect, FTMDATASIZE.FTM_INT );
            ftmCtrlData MACbyte0   = new ftmCtrlData(tbMAC0read, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData MACbyte1   = new ftmCtrlData(tbMAC1read, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData MACbyte2   = new ftmCtrlData(tbMAC2read, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData MACbyte3   = new ftmCtrlData(tbMAC3read, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData MACbyte4   = new ftmCtrlData(tbMAC4read, FTMDATASIZE.FTM_UCHAR_HEX);
            ftmCtrlData MACbyte5   = new ftmCtrlData(tbMAC5read, FTMDATASIZE.FTM_UCHAR_HEX);

            ftmAction ftmAct = new ftmAction(this);
            ftmAct.apiTestName = "QLIB_FTM_WLAN_GEN6_GET_MAC_ADDR_V2";
            ftmAct.testBriefDesp = "Get the MAC address";
            ftmAct.addInput ( macSelect );
            ftmAct.addOutput( MACbyte0  );
            ftmAct.addOutput( MACbyte1  );
            ftmAct.addOutput( MACbyte2  );
            ftmAct.addOutput( MACbyte3  );
            ftmAct.addOutput( MACbyte4  );
            ftmAct.addOutput( MACbyte5  );

            ArrayList al = new ArrayList();
            al.Add(ftmAct);
            executeActions(al);
            // Adding leading zeroes to getMACaddress display
            tbMAC0read.Text = tbMAC0read.Text.Length == 1 ? "0" + tbMAC0read.Text : tbMAC0read.Text;
            tbMAC1read.Text = tbMAC1read.Text.Length == 1 ? "0" + tbMAC1read.Text : tbMAC1read.Text;
            tbMAC2read.Text = tbMAC2read.Text.Length == 1 ? "0" + tbMAC2read.Text : tbMAC2read.Text;
            tbMAC3read.Text = tbMAC3read.Text.Length == 1 ? "0" + tbMAC3read.Text : tbMAC3read.Text;
            tbMAC4read.Text = tbMAC4read.Text.Length == 1 ? "0" + tbMAC4read.Text : tbMAC4read.Text;
            tbMAC5read.Text = tbMAC5read.Text.Length == 1 ? "0" + tbMAC5read.Text : tbMAC5read.Text;
        }  // end getMACaddressV2

        private void bnGetMACaddr_Click(object sender, EventArgs e)
        {
            // nvVersion 128 and above uses the index-based V2 call; 127 and below uses the
            // single-address call.
            if ( nvVersion > 127 )
                getMacAddressV2();
            else
                getMacAddress();
        }

        /// <summary>
        /// Uses the same threshold as the get handler, so set and get use the same call family for
        /// a given nvVersion.
        /// </summary>
        private void bnSetMACaddr_Click(object sender, EventArgs e)
        {
            if ( nvVersion > 127 )
                setMacAddressV2();
            else
                setMacAddress();
        }

        /// <summary>
        /// The onOff string is placed in a hidden TextBox that is never added to a form. That lets
        /// it go through ftmCtrlData like the on-screen inputs. It is read as FTM_INT, so the
        /// string passed in should hold an integer.
        /// </summary>
        private void TxPktGenOnOff(string onOff)
        {
            var tbText = new TextBox();
            tbText.Visible = false;
            tbText.Text = onOff;
            ftmCtrlData _onOff = new ftmCtrlData(tbText, FTMDATASIZE.FTM_INT);
            ftmAction ftmAct = new ftmAction(this);
            ftmAct.apiTestName = "QLIB_FTM_WLAN_GEN6_TX_PKT_START_STOP";
            ftmAct.testBriefDesp = "Starts/Stops Tx Mode ";
            ftmAct.addInput(_onOff);

            ArrayList al = new ArrayList();
            al.Add(ftmAct);
            executeActions(al);
        }

        /// <summary>
        /// Maps the chip name to a family number for the int overload: WCN1312 and WCN1314 share
        /// 1314, WCN3620 and WCN3660 share 3660, and WCN3680 uses 3680. Any other text matches no
        /// case and leaves the rate combo untouched. C# case labels must be constants, so these
        /// strWcn names are const strings.
        /// </summary>
        private void setRateComboBoxContents()
        {
            switch (cboWlanID.Text)
            {
                case strWcn1312:
                case strWcn1314:
                    setRateComboBoxContents(1314);
                    break;
                case strWcn3620:
                case strWcn3660:
                    setRateComboBoxContents(3660);
                    break;
                case strWcn3680:
                    setRateComboBoxContents(3680);
                    break;
            }
            return;
        }

    }
}
