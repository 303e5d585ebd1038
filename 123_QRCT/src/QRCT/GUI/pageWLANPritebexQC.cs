/*
 * Builds a WinForms test page for a WLAN device and fills its channel and regulatory-domain
 * selectors. The constructor creates the controls, runs setup helpers, fills two
 * frequency-to-channel maps, and then loads an optional binary file, wlanConfig.bin, that lists
 * regulatory domains. That file is parsed byte by byte by a state machine. The machine checks a
 * 16-bit checksum and turns each domain's 20, 40 and 80 MHz frequency lists into "channel
 * (frequency)" strings through the frequency map. The resulting entries fill the regulatory-domain
 * combo box. Any read or parse failure hides that group box rather than stopping the page from
 * loading.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using QRCT.Configuration;

namespace QRCT.GUI
{
    public partial class pageWLANPritebexQC : genericTestApi
    {
        /************************************************************************************
         *
         * registry key names used to store the WLAN member variables in Registry
         *
         * **********************************************************************************/
        private const string WlanRegKey = "Software\\Talvavan\\QRCT\\WLAN";
        /// <summary>
        /// Value names kept beneath WlanRegKey, one each for the last chosen regulatory domain,
        /// chip and DUT config file path.
        /// </summary>
        private const string WlanRegKeyRegDomain = "LastRegDomain";
        private const string WlanRegKeyChipSelect = "LastChipId";
        private const string WlanRegKeyLoadDutConfigFilePath = "LastLoadDutConfigPath";
        /// <summary>
        /// These are static, so their values are shared by every instance of this page rather than
        /// held per page.
        /// </summary>
        private static string strDeviceId;
        private static string strDeviceLibrary;
        private static string strBoardData;

        /// <summary>
        /// Control fields for the page; each is only usable after InitializeComponent has run in
        /// the constructor.
        /// </summary>
        private GroupBox gbStartDUT;
        private Button bnStartDUT;
        private GroupBox gbChipID;
        private ComboBox cmbChipID;
        private GroupBox gbSleep;
        private Button bnSetSleepWake;
        private ComboBox cmbSleepWake;
        private GroupBox gbThermal;
        private TextBox txbThermalVal;
        private Button bnGetThermalVal;
        private GroupBox gbTxSettings;
        private ComboBox cmbTxMode;
        private ComboBox cmbTxCh;
        private TextBox txbTxPwr;
        private TextBox txbAnt;
        private ComboBox cmbAniAlg;
        private ComboBox cmbTxDataRate;
        private ComboBox cmbRxDataRate;
        private ComboBox cmbScramber;
        private TextBox txbPacketSize;
        private TextBox txbAsifn;
        private ComboBox cmbHtMode;
        private ComboBox cmbTxPattern;
        private ComboBox cmbTxPowerControl;
        private TextBox gainIndex;
        private TextBox dacGain;
        private TextBox paCfg;
        private ComboBox cmbShortGuard;
        private ComboBox cmbAgg;
        private ComboBox cmbIfs;
        private Label labelIfs;
        private TextBox txdutyCycle;
        private Label labeldutyCycle;
        private Label labelAgg;
        private Label labelTxPacketSize;
        private Label labelTxASIFN;
        private Label labelTxScrambler;
        private Label labelAniAlgorithm;
        private Label labelTxDataRate;
        private Label labelTxAntenna;
        private Label lbTxPwrUnit;
        private Label labelTxChannel;
        private Button bnSetTxOn;
        private Label labelTxChain;
        private ComboBox cmbTxChain;
        private Label labelTxNumberOfPackets;
        private TextBox txbNoOfPackets;
        private Label labelTxPowerControl;
        private Label labelTxShortGuard;
        private Label labelTxHTMode;
        private Label labelTxPattern;
        private GroupBox gbReceiverSettings;
        private GroupBox gbReceiveReport;
        private Button bnGetRxReport;
        private Label labelRxSecError;
        private TextBox txbSecError;
        private Label labelRxCrcError;
        private TextBox txbCrcError;
        private Label labelRxRSSI;
        private TextBox txbRssi;
        private Label labelRxTotalPackets;
        private TextBox txbTotalPackets;
        private GroupBox gbRxParameters;
        private Button bnSetConRx;
        private Label labelRxChain;
        private Label labelRxAntiNoise;
        private Label labelRxDataRate;
        private ComboBox cmbRxChain;
        private ComboBox cmbRxMode;
        private Label labelRxAntenna;
        private Label labelRxChannel;
        private TextBox txbRxAnt;
        private ComboBox cmbRxCh;
        private Label labelRxMode;
        private ComboBox cmbAntNoise;
        private GroupBox gbMacSetting;
        private Label labelBssID;
        private TextBox txbbssid5;
        private TextBox txbbssid4;
        private TextBox txbbssid3;
        private TextBox txbbssid2;
        private TextBox txbbssid1;
        private TextBox txbbssid0;
        private Label labelRxMac;
        private TextBox txbSetRxMac5;
        private TextBox txbSetRxMac4;
        private TextBox txbSetRxMac3;
        private TextBox txbSetRxMac2;
        private TextBox txbSetRxMac1;
        private TextBox txbSetRxMac0;
        private Label labelInputMac;
        private Button bnSetTxOff;
        private GroupBox gbGetMac;
        private Label labelLocation;
        private Button bnGetMac;
        private ComboBox cmbGetMacLoc;
        private Label labelMac;
        private TextBox txbGetMac5;
        private TextBox txbGetMac4;
        private TextBox txbGetMac3;
        private TextBox txbGetMac2;
        private TextBox txbGetMac1;
        private TextBox txbGetMac0;
        private GroupBox gbSetMac;
        private Label labelSetMacLocation;
        private Button bnSetMac;
        private ComboBox cmbSetMacLoc;
        private Label labelSetMac;
        private TextBox txbSetMac5;
        private TextBox txbSetMac4;
        private TextBox txbSetMac3;
        private TextBox txbSetMac2;
        private TextBox txbSetMac1;
        private TextBox txbSetMac0;
        private GroupBox gbSetOtpMac;
        private Button bnSetOtpMac;
        private Label labelOtpMac;
        private TextBox txbSetOtpMac5;
        private TextBox txbSetOtpMac4;
        private TextBox txbSetOtpMac3;
        private TextBox txbSetOtpMac2;
        private TextBox txbSetOtpMac1;
        private TextBox txbSetOtpMac0;
        private GroupBox gbRegisterSettings;
        private GroupBox gbRegisterWrite;
        private Button bnWriteReg;
        private TextBox txbWriteRegVal;
        private Label labelWriteRegisterValue;
        private TextBox txbWriteRegAdd;
        private Label labelWriteRegisterAddress;
        private GroupBox gbRegisterRead;
        private Button bnReadReg;
        private TextBox txbReadRegVal;
        private Label labelReadRegisterValue;
        private TextBox txbReadRegAdd;
        private Label labelReadRegisterAddress;
        private GroupBox gbGainTb;
        private Button bnGainTbStart;
        private TextBox txbGainTb;
        private GroupBox gbOtpSettings;
        private GroupBox gbOtpRead;
        private Label labelOtpData;
        private TextBox txbRdOtp7;
        private TextBox txbRdOtp6;
        private TextBox txbRdOtp5;
        private Button bnReadOtp;
        private Button bnOtpDump;
        private TextBox txbRdOtpLen;
        private TextBox txbRdOtp4;
        private Label labelReadOtpLength;
        private TextBox txbRdOtpOffset;
        private TextBox txbRdOtp3;
        private Label labelOtpOffset;
        private TextBox txbRdOtp0;
        private TextBox txbRdOtp2;
        private TextBox txbRdOtp1;
        private RichTextBox txbOtpDump;
        private Label labelOtpBuffer;
        private GroupBox gbSelfInit;
        private Button bnSelfInitStart;
        private ComboBox cmbSelfInitCh;
        private ComboBox cmbSelfInitChainMask;
        private Label label43;
        private Label label44;
        private Button bnSelfInitCommit;
        private ComboBox cmbSelfInitCommitOp;
        private Label label45;
        private Button bnGetSelfInitResult;
        private TextBox txbPsatParm1;
        private TextBox txbPsatParm0;
        private TextBox txbCmacPsatPcDac1;
        private TextBox txbCmacPsatPcDac0;
        private TextBox txbCmacOlpcPcDac1;
        private TextBox txbCmacOlpcPcDac0;
        private TextBox txbCmacPsat1;
        private TextBox txbCmacPsat0;
        private TextBox txbCmacOlpc1;
        private TextBox txbCmacOlpc0;
        private TextBox txbThermalCal1;
        private TextBox txbThermalCal0;
        private TextBox txbolpcGainDelta1;
        private TextBox txbolpcGainDelta0;
        private Label labelPsatParm;
        private Label labelCMACPSATPcDac;
        private Label labelCMACOLPCPcDac;
        private Label labelSelfInit_CmacPsat;
        private Label labelSelfInit_CmacOlpc;
        private Label labelSelfInitThermalCal;
        private Label labelSelfInitOlpcGainDelta01;
        private Label labelTxMode;

        private Label label_gainIndex;
        private Label label_dacGain;
        private Label label_paCfg;

        private ComboBox cmbGetInitResultCh;
        private ComboBox cmbGetInitResultChainMask;
        private Label labelSelfInitChannel;
        private Label labelSelfInitChannelMask;
        private Label labelHTMode;
        private ComboBox cmbHtModeRx;
        private GroupBox gbSetDriver;
        private Button bnSetDriver;
        private ComboBox cmbDriverMode;
        private GroupBox gbFieldRead;
        private Button bnReadFld;
        private TextBox txbReadFldVal;
        private Label labelReadFldValue;
        private TextBox txbReadFldAdd;
        private Label labelReadFldAddress;
        private GroupBox gbFieldWrite;
        private Button bnWriteFld;
        private TextBox txbWriteFldVal;
        private Label labelWriteFldValue;
        private TextBox txbWriteFldAdd;
        private Label labelWriteFldAddress;
        private TextBox txbRegDumpPath;
        private Button btnRegDump;
        private GroupBox gbTxSetting;
        private Button bnGainTbF;
        private ComboBox cmbGtbIndx;
        private Label labelIndex;
        private TextBox txbGtbMaxIndx;
        private TextBox txBLoadDUT;
        private Button bnLoadDUTSetUpF;
        private GroupBox gbRegDump;
        private TextBox txbRegDumpStop;
        private Label labelRegDumpStop;
        private TextBox txbRegDumpStart;
        private Label labelRegDumpStart;
        private GroupBox gbTxReport;
        private TextBox txtTxRTemp1;
        private Label labelTemperature;
        private TextBox txtTxRpdadc;
        private Label labelpdadc;
        private Label label2;
        private Label label3;
        private Label label4;
        private TextBox txtTxRPAcfg;
        private TextBox txtTxRGainIxd;
        private TextBox txtTxRDacGain;
        private TextBox txtTxRGdPkt;
        private Label label1;
        private TextBox txtTxRput;
        private Label label5;
        private CheckBox chkBLDPC;
        private CheckBox chkBSTBC;
        private CheckBox chkBDPDMode;
        private ComboBox cmbBC;
        private Label label6;
        private Label label7;
        private TextBox txtTxRTemp2;
        private Label label11;
        private TextBox RxEvm2;
        private Label label10;
        private TextBox RxEvm1;
        private Label label9;
        private TextBox RxEvm0;
        private Label label8;
        private TextBox RxTput;
        private TextBox RxEndTime;
        private TextBox RxStartTime;
        private TextBox RxByteCount;
        private TextBox RxDontCount;
        private Label label12;
        private TextBox TxRSSI;
        private GroupBox NV4MacBox;
        private Label label16;
        private TextBox textBox19;
        private TextBox textBox20;
        private TextBox textBox21;
        private TextBox textBox22;
        private TextBox textBox23;
        private TextBox textBox24;
        private Label label15;
        private TextBox textBox13;
        private TextBox textBox14;
        private TextBox textBox15;
        private TextBox textBox16;
        private TextBox textBox17;
        private TextBox textBox18;
        private Label label14;
        private Button buttonNvMac;
        private TextBox textBox7;
        private Label label13;
        private TextBox textBox8;
        private TextBox textBox1;
        private TextBox textBox9;
        private TextBox textBox10;
        private TextBox textBox2;
        private TextBox textBox11;
        private TextBox textBox3;
        private TextBox textBox12;
        private TextBox textBox4;
        private TextBox textBox5;
        private TextBox textBox6;
        private GroupBox groupBox2;
        private Button StickyClearButton;
        private TextBox textBoxStickyClearRF;
        private Label label20;
        private GroupBox groupBox1;
        private Button stickyWriteButton;
        private TextBox textBoxStickyWriteValue;
        private Label label17;
        private TextBox textBoxStickyWriteRF;
        private Label label18;
        private Button bnDumpOtpToFile;
        private Button bnBrowse;
        private TextBox tbOtpDumpFileName;
        private GroupBox groupBox3;
        private CheckBox chkSpectralScanEnabled;
        private Button btnGetSpectralScan;
        private GroupBox gbSpectralScan;
        private Label lblNoiseFloor;
        private Label lblBandwidthMHz;
        private TextBox txtNoiseFloor;
        private TextBox txtBWMhz;
        private Label lblSSFreq;
        private TextBox txtSSFreqResult;
        private Label lblSSDataLength;
        private Label lblSSData;
        private TextBox txtSSDataLength;
        private TextBox txtSSData;

        private ComboBox cbRegDomain;
        private GroupBox gbRegDomain;

        private IContainer components;

        /*******************************************************************************
         *
         * Local Variables
         *
         * ******************************************************************************/
        private ArID ChipID;
        /// <summary>
        /// Maps a centre frequency in MHz to its channel number, for example 2412 to 1. The config
        /// parser's frequencies are looked up here, so this map must be filled before
        /// initRegDomainControl runs.
        /// </summary>
        private readonly Dictionary<int, int> channelNumbers = new Dictionary<int, int>();
        /// <summary>
        /// Same frequency-to-channel mapping for the 5860 to 5920 MHz range. The regulatory-domain
        /// parser never reads it.
        /// </summary>
        private readonly Dictionary<int, int> channelNumbers11p = new Dictionary<int, int>();
        /// <summary>
        /// Filled by initRegDomainList with one entry per domain whose BW80 block ends in the file.
        /// It is only added to, never cleared, in the code here.
        /// </summary>
        private readonly List<RegDomainEntry> RegDomains = new List<RegDomainEntry>();

        /*******************************************************************************
         *
         * Constructor
         *
         * ******************************************************************************/
        public pageWLANPritebexQC() 
      {
          // Must come first, because every later setup call reads or changes controls.
          InitializeComponent();
          
          SetGUIViewbyID();
          ConfigSleepWakeVal();
          ConfigDriverModeVal();
          ConfigDumpOtpButton();

          // Both channel maps are built before initRegDomainControl, because
          // getChannelListStrArray indexes channelNumbers. If the map were empty, every lookup
          // would throw and the regulatory-domain group would be hidden.
          initChannelList();
          initChannelList11p();
          loadTxChannels();
          loadRxChannels();
          initRegDomainControl();
          // Restores the previously saved chip selection by matching its text against the chip
          // combo box entries.
          selectComboEntryByString(cmbChipID, getChipSelection());
          string txtLoadDutConfigFilePath = getLoadDutConfigFilePath();
          // The saved path is copied into the text box only when one exists and is non-empty, so
          // the control keeps its default text otherwise.
          if (txtLoadDutConfigFilePath != null && txtLoadDutConfigFilePath != "")
          {
              txBLoadDUT.Text = txtLoadDutConfigFilePath;
          }
          testApiTitle = "RENVOTIX FTM";
      }
      
      /// <summary>
      /// The file name is relative, so it is resolved against the process's current working
      /// directory. Any exception thrown while reading or parsing is caught here, including a
      /// checksum mismatch, an unknown frequency or an odd file length. The group box is then
      /// hidden and the channel combo styles are left unchanged. RegDomains may already hold the
      /// entries parsed before the failure.
      /// </summary>
      private void initRegDomainControl() {
          byte[] configFile;
          try {
              configFile = null;
              if (System.IO.File.Exists("wlanConfig.bin")) {
                  // The whole file is read into memory, because calcChecksum needs every byte
                  // before any domain can be accepted.
                  configFile = System.IO.File.ReadAllBytes("wlanConfig.bin");
                  initRegDomainList(configFile);
             }
             else {
                  // hide reg domain control from the wlan tool.
                  gbRegDomain.Visible = false;
                  return;
              }
          }
          catch (System.Exception) {
              // hide reg domain control from the wlan tool.
              gbRegDomain.Visible = false;
              return;
          }

          // wlanconfig.bin exists.  Show the reg domain control
          gbRegDomain.Visible = true;

          // Setup the reg domain control
          cmbTxCh.DropDownStyle = ComboBoxStyle.DropDownList;
          // DropDownList stops free text entry, so channels can only be picked from the lists
          // built from the regulatory domains.
          cmbRxCh.DropDownStyle = ComboBoxStyle.DropDownList;
          cbRegDomain.Items.Clear();

          // currIdx starts at 0, so if no saved domain name matches, the first domain in file
          // order is selected. If two domains share the saved name, the later one wins, because
          // the loop keeps overwriting currIdx.
          int currIdx = 0;
          string regSelected = getRegDomainSetting();
          int saveIdx = 0;
          foreach (RegDomainEntry rde in RegDomains) {
              cbRegDomain.Items.Add(rde.regDomain);
              if (regSelected == rde.regDomain) {
                  currIdx = saveIdx;
              }
              saveIdx++;
          }
          // The guard is needed because setting SelectedIndex to 0 on an empty combo box throws
          // ArgumentOutOfRangeException. An empty list can occur when the file held no complete
          // BW80 block.
          if (cbRegDomain.Items.Count > 0)
              cbRegDomain.SelectedIndex = currIdx;
      }

      /// <summary>
      /// The layout is a 2-byte little-endian checksum, then domains. Each domain is a
      /// NUL-terminated name followed by bandwidth blocks. Each block is a NUL-terminated bandwidth
      /// name, 16-bit little-endian frequencies, a 0xFF end byte and one more byte. A BW80 block
      /// closes the domain and the next bytes start a new domain name. An empty domain name ends
      /// parsing early. If the bytes run out mid-domain, the lists gathered so far are dropped
      /// without an entry.
      /// </summary>
      private void initRegDomainList(byte[] configFile) {
          List<char> domName = new List<char>();
          List<char> bwName = new List<char>();
          string strDomainName = "";
          string strBWName = "";
          List<int> listChan20 = new List<int>();
          List<int> listChan40 = new List<int>();
          List<int> listChan80 = new List<int>();
          int inChannel = 0;
          ushort expChecksum = 0;
          rdConfigParseState state = rdConfigParseState.GetChecksumLow;

          // Each byte advances the state exactly once, so the checksum is checked a single time,
          // when the second byte arrives. An empty file produces no domains. A one-byte file only
          // sets the low checksum byte and is never verified.
          foreach (byte rd in configFile) {
              switch (state) {
                  case rdConfigParseState.GetChecksumLow:
                      expChecksum = rd;
                      state = rdConfigParseState.GetChecksumHigh;
                      break;
                  case rdConfigParseState.GetChecksumHigh:
                      expChecksum += (ushort)((ushort)rd << 8);
                      // The checksum covers every byte after the stored two. A mismatch throws,
                      // which initRegDomainControl turns into a hidden group box.
                      ushort checksum = calcChecksum(configFile);
                      if (checksum != expChecksum) {
                          throw new System.Exception("Checksum failure on wlanconfig.bin");
                      }
                      state = rdConfigParseState.GetDomainName;
                      break;
                  case rdConfigParseState.GetDomainName:
                      if (rd == 0) {
                          // end of string.
                          strDomainName = new string(domName.ToArray());
                          if (strDomainName == "") {
                              return;
                          }
                          domName.Clear();
                          state = rdConfigParseState.GetBWName;
                      }
                      else {
                          // Convert.ToChar maps each byte to the char with the same code, so names
                          // are read one byte per character.
                          domName.Add(System.Convert.ToChar(rd));
                      }
                      break;
                  case rdConfigParseState.GetBWName:
                      if (rd == 0) {
                          // end of string.
                          strBWName = new string(bwName.ToArray());
                          bwName.Clear();
                          state = rdConfigParseState.GetChannelLowByte;
                      }
                      else {
                          bwName.Add(System.Convert.ToChar(rd));
                      }
                      break;
                  case rdConfigParseState.GetChannelLowByte:
                      // Only the low byte is tested for the terminator. The value 0xFF therefore
                      // always ends the list, and a frequency whose low byte is 0xFF cannot be
                      // stored.
                      if (rd == 0xff) {
                          // end of channel list.  Update the 20, 40 and 80 Mhz channel
                          // lists for the rd
                          if (strBWName == "BW80") {
                              RegDomainEntry rde = new RegDomainEntry();
                              rde.regDomain = strDomainName;
                              rde.channels20MHz = getChannelListStrArray(listChan20);
                              rde.channels40MHz = getChannelListStrArray(listChan40);
                              rde.channels80MHz = getChannelListStrArray(listChan80);
                              RegDomains.Add(rde);
                              listChan20.Clear();
                              listChan40.Clear();
                              listChan80.Clear();
                          }
                          state = rdConfigParseState.GetFF;
                      }
                      else {
                          // Low byte first, for example 0x6C 0x09 gives 108 + (9 << 8) = 2412,
                          // which channelNumbers maps to channel 1.
                          inChannel = rd;
                          state = rdConfigParseState.GetChannelHighByte;
                      }
                      break;
                  case rdConfigParseState.GetChannelHighByte:
                      inChannel += (rd << 8);
                      // A bandwidth name other than these three still has its frequencies
                      // consumed, but they are put in no list.
                      switch(strBWName) {
                          case "BW20":
                              listChan20.Add(inChannel);
                              break;
                          case "BW40":
                              listChan40.Add(inChannel);
                              break;
                          case "BW80":
                              listChan80.Add(inChannel);
                              break;
                      }
                      state = rdConfigParseState.GetChannelLowByte;
                      break;
                  case rdConfigParseState.GetFF:
                      // The byte after the 0xFF terminator is consumed without checking its value.
                      // After that, parsing goes back to a domain name only following a BW80
                      // block, and otherwise reads another bandwidth name.
                      if (strBWName == "BW80") {
                          state = rdConfigParseState.GetDomainName;
                      }
                      else {
                          state = rdConfigParseState.GetBWName;
                      }
                      break;
              }
          }
      }

      /// <summary>
      /// XORs the file as little-endian 16-bit words from offset 2, skipping the stored checksum,
      /// and then inverts all bits. For example, words 0x096C and 0x1234 give 0x1B58, and 0xFFFF ^
      /// 0x1B58 = 0xE4A7. The file length must be even: an odd length makes configFile[i + 1] throw
      /// IndexOutOfRangeException on the last word.
      /// </summary>
      private ushort calcChecksum(byte[] configFile) {
          ushort checksum = 0;
          int tmpsum = 0;
          // calculate checksum of the configFile
          for (int i = 2; i < configFile.Length; i+=2) {
              ushort temp = configFile[i];
              temp += (ushort)((ushort)configFile[i + 1] << 8);
              tmpsum ^= temp;
          }

          checksum = 0xffff;
          // Each XORed word is at most 0xFFFF, so tmpsum never exceeds 16 bits and the mask only
          // narrows the type.
          checksum ^= (ushort)(tmpsum & 0xffff);
          return checksum;
      }

      /// <summary>
      /// Builds display strings in the list's order, for example 2412 becomes "1 (2412)". An empty
      /// list gives an empty array. A frequency missing from channelNumbers makes the dictionary
      /// indexer throw KeyNotFoundException.
      /// </summary>
      private string[] getChannelListStrArray(List<int> channels) {
          string[] chanList = new string[channels.Count];
          int idx = 0;
          foreach (int freq in channels) {
              chanList[idx] = string.Format("{0} ({1})", channelNumbers[freq], freq);
              idx++;
          }

          return chanList;
      }

      private void initChannelList() {
          // Clearing first lets the method be called again, because Dictionary.Add throws
          // ArgumentException on a duplicate key.
          channelNumbers.Clear();
          // Channels 1 to 13 are 5 MHz apart, starting at 2412. Channel 14 sits apart at 2484.
          channelNumbers.Add(2412, 1);
          channelNumbers.Add(2417, 2);
          channelNumbers.Add(2422, 3);
          channelNumbers.Add(2427, 4);
          channelNumbers.Add(2432, 5);
          channelNumbers.Add(2437, 6);
          channelNumbers.Add(2442, 7);
          channelNumbers.Add(2447, 8);
          channelNumbers.Add(2452, 9);
          channelNumbers.Add(2457, 10);
          channelNumbers.Add(2462, 11);
          channelNumbers.Add(2467, 12);
          channelNumbers.Add(2472, 13);
          channelNumbers.Add(2484, 14);
          // From here each frequency is 5000 + 5 × channel, for example channel 36 gives 5180 and
          // channel 149 gives 5745.
          channelNumbers.Add(5170, 34);
          channelNumbers.Add(5180, 36);
          channelNumbers.Add(5190, 38);
          channelNumbers.Add(5200, 40);
          channelNumbers.Add(5210, 42);
          channelNumbers.Add(5220, 44);
          channelNumbers.Add(5230, 46);
          channelNumbers.Add(5240, 48);
          channelNumbers.Add(5250, 50);
          channelNumbers.Add(5260, 52);
          channelNumbers.Add(5270, 54);
          channelNumbers.Add(5280, 56);
          channelNumbers.Add(5290, 58);
          channelNumbers.Add(5300, 60);
          channelNumbers.Add(5310, 62);
          channelNumbers.Add(5320, 64);
          channelNumbers.Add(5500, 100);
          channelNumbers.Add(5510, 102);
          channelNumbers.Add(5520, 104);
          channelNumbers.Add(5530, 106);
          channelNumbers.Add(5540, 108);
          channelNumbers.Add(5550, 110);
          channelNumbers.Add(5560, 112);
          channelNumbers.Add(5570, 114);
          channelNumbers.Add(5580, 116);
          channelNumbers.Add(5590, 118);
          channelNumbers.Add(5600, 120);
          channelNumbers.Add(5610, 122);
          channelNumbers.Add(5620, 124);
          channelNumbers.Add(5630, 126);
          channelNumbers.Add(5640, 128);
          channelNumbers.Add(5650, 130);
          channelNumbers.Add(5660, 132);
          channelNumbers.Add(5670, 134);
          channelNumbers.Add(5680, 136);
          channelNumbers.Add(5690, 138);
          channelNumbers.Add(5700, 140);
          channelNumbers.Add(5710, 142);
          channelNumbers.Add(5720, 144);
          channelNumbers.Add(5730, 146);
          channelNumbers.Add(5745, 149);
          channelNumbers.Add(5755, 151);
          channelNumbers.Add(5765, 153);
          channelNumbers.Add(5775, 155);
          channelNumbers.Add(5785, 157);
          channelNumbers.Add(5795, 159);
          channelNumbers.Add(5805, 161);
          channelNumbers.Add(5815, 163);
          channelNumbers.Add(5825, 165);
      }

        // channel list for 802.11p
        private void initChannelList11p() {
            // Cleared first for the same reason as channelNumbers. The entries follow the same
            // 5000 + 5 × channel rule, for example 5000 + 5 × 172 = 5860.
            channelNumbers11p.Clear();
            channelNumbers11p.Add(5860, 172);
            channelNumbers11p.Add(5870, 174);
            channelNumbers11p.Add(5880, 176);
            channelNumbers11p.Add(5890, 178);
            channelNumbers11p.Add(5900, 180);
            channelNumbers11p.Add(5910, 182);
            channelNumbers11p.Add(5920, 184);
        }
   }
}
