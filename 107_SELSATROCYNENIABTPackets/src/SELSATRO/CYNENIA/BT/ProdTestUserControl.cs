/*
 * Runs a radio production test from a WinForms panel: the user picks one of five modes, edits the
 * option fields through modal dialogs, and Start turns those fields into integer codes and hands
 * them to the worker thread. In Rx burst mode, statistics are requested from the Get Stats button
 * or a 2-second timer, but only after a ConnectionComplete packet for the configured address sets
 * RXReady. The worker delivers stats packets back to this control, where they are parsed into five
 * per-channel records. Those records are added into running totals shared across requests and
 * shown either as raw counts or as percentages, alongside a data rate. Stop resets the worker,
 * zeroes the totals and turns the connection notification off again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT.Packets;
using TxBurstFields = SELSATRO.CYNENIA.BT.Packets.ProdTestTxBurst.UserFieldsWrapper;
using TxContinuousFields = SELSATRO.CYNENIA.BT.Packets.ProdTestTxContinuous.UserFieldsWrapper;

namespace SELSATRO.CYNENIA.BT
{
    /// <summary>
    /// The panel is also the receiver for the worker's events, so the option fields, RXReady,
    /// timeRecord and both totals below persist from one stats request to the next until Stop
    /// clears them.
    /// </summary>
    public class ProdTestUserControl : UserControlBase
    {
        private IContainer components;

        private ListView infoListView;

        private GroupBox testModeGroupBox;

        private RadioButton rxBurstRadioButton;

        private RadioButton txContRadioButton;

        private RadioButton txBurstRadioButton;

        private RadioButton masterRadioButton;

        private RadioButton slaveRadioButton;

        private CheckBox periodicCheckBox;

        private CheckBox percentCheckBox;

        private CheckBox drwithCRCCheckBox;

        private GroupBox dataRateGroupBox;

        private TextBox dataRateTextBox;

        private Button optionButton;

        private Button startButton;

        private Button stopButton;

        private Button getStatsButton;

        /// <summary>
        /// Each get builds a new delegate bound to ProdTest_UpdateProdTestInfo, so callers can
        /// register this control's ConnectionComplete handler with a notifier.
        /// </summary>
        public SpecificPacketNotifier.PacketNotifier UpdateProdTestInfo
        {
            get
            {
                return new SpecificPacketNotifier.PacketNotifier(this.ProdTest_UpdateProdTestInfo);
            }
        }

        /// <summary>
        /// Public and only ever written from the burst dialog's result; passed to TxBurst and
        /// RxBurst on Start.
        /// </summary>
        public bool HopChannel;

        private int ConnectionChannel;

        private byte LTAddress;

        public bool WhiteningEnable;

        private TxContinuousFields.TransmitTypeEnum TransmitType;

        private byte PatternLength;

        private bool RXReady;

        private BTMainWorkerThread btMainWorkerThread;

        private BTLERemoteDeviceInfo BTLERemoteDeviceInfoList;

        private SpecificPacketNotifier specificPacketNotifier;

        private BTGooier btGooier;

        /// <summary>
        /// Comma-separated hex pairs: ParseBluetoothAddress needs exactly six of them, and Stop and
        /// ProdTest_UpdateProdTestInfo compare the same text with the commas removed.
        /// </summary>
        private string BDAddress = "BD,35,9C,BD,35,9C";

        private bool FixedChannel = true;

        /// <summary>
        /// Five entries, matching the five channel records in every stats packet; UpdateView labels
        /// each per-channel row with Channel[j], so the array length must stay at least five.
        /// </summary>
        private int[] Channel = new int[5];

        private TxBurstFields.PacketTypeEnum PacketType = TxBurstFields.PacketTypeEnum.DH5;

        /// <summary>
        /// Bytes per packet; UpdateView multiplies it by 8 both for the data rate and as the bit
        /// count in bit-error percentages.
        /// </summary>
        private int PayloadLength = 339;

        private byte Power = 9;

        private TxBurstFields.TxPatternPayloadEnum TransmitPattern = TxBurstFields.TxPatternPayloadEnum.PSEUDO_RANDOM;

        private byte ContinuousPower = 7;

        private int ContinuousChannel = 41;

        private string Pattern = "00000000";

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a pool thread rather than the UI thread, which is
        /// why getStatsTimer_Elapsed marshals the list clear through Invoke.
        /// </summary>
        private System.Timers.Timer getStatsTimer = new System.Timers.Timer();

        /// <summary>
        /// Running sums over all five channels, added to on every stats update and reset to zero
        /// only in stopButton_Click.
        /// </summary>
        private ProdTestUserControl.BTRXStatsTotal RxStatsTotal = default(ProdTestUserControl.BTRXStatsTotal);

        /// <summary>
        /// Per-channel running sums, indexed like Channel; only the two display branches of
        /// UpdateView add to them.
        /// </summary>
        private ProdTestUserControl.BTRXStatsTotal[] RXStatsChanTotal = new ProdTestUserControl.BTRXStatsTotal[5];

        /// <summary>
        /// MinValue marks that no stats have arrived yet, so the first update reports a data rate
        /// of 0 instead of dividing by the time since year one.
        /// </summary>
        private DateTime timeRecord = DateTime.MinValue;

        /// <summary>
        /// One channel's counters from a single stats packet, parsed from hex fields in the order
        /// they are declared here.
        /// </summary>
        public struct BTRxStatsChannel
        {
            public uint packetReceived;

            public uint packetAccessError;

            public uint hecError;

            public uint crcError;

            public uint totalPacketBitErrors;

            public uint firstHalfBitErrors;

            public uint lastHalfBitErrors;

            public int rssiReading;
        }

        /// <summary>
        /// Accumulated counters. GoodPacketTotal excludes access-code, HEC and CRC errors, while
        /// GoodPacketCRCTotal still counts CRC-error packets as good.
        /// </summary>
        public struct BTRXStatsTotal
        {
            public uint packetReceivedTotal;

            public uint totalPacketBitErrorsTotal;

            public uint GoodPacketTotal;

            public uint GoodPacketCRCTotal;

            public uint packetAccessErrorTotal;

            public uint hecErrorTotal;

            public uint crcErrorTotal;

            public uint firstHalfBitErrorsTotal;

            public uint lastHalfBitErrorsTotal;
        }

        /// <summary>
        /// Builds the child controls before storing the collaborators; event subscriptions wait
        /// until Load, so nothing is raised into the control before it is shown.
        /// </summary>
        public ProdTestUserControl(BTMainWorkerThread btMainWorkerThread, SpecificPacketNotifier specificPacketNotifier, BTLERemoteDeviceInfo BTLERemoteDeviceInfoList, BTGooier btGooier) : base("ProdTest")
        {
            this.InitializeComponent();
            this.btMainWorkerThread = btMainWorkerThread;
            this.specificPacketNotifier = specificPacketNotifier;
            this.BTLERemoteDeviceInfoList = BTLERemoteDeviceInfoList;
            this.btGooier = btGooier;
        }

        /// <summary>
        /// Adds ten columns in the exact order UpdateView appends its subitems: a label, then nine
        /// values.
        /// </summary>
        private void ProdTestUserControl_Load(object sender, EventArgs e)
        {
            this.infoListView.GridLines = false;
            this.infoListView.FullRowSelect = true;
            this.infoListView.View = View.Details;
            this.infoListView.Scrollable = true;
            this.infoListView.MultiSelect = false;
            this.infoListView.Columns.Add("Hop Channel");
            this.infoListView.Columns.Add("RcvdPkts");
            this.infoListView.Columns.Add("RSSI");
            this.infoListView.Columns.Add("BitErr");
            this.infoListView.Columns.Add("GoodPkts");
            this.infoListView.Columns.Add("ACErr");
            this.infoListView.Columns.Add("HECErr");
            this.infoListView.Columns.Add("CRCErr");
            this.infoListView.Columns.Add("BitErrBegin");
            this.infoListView.Columns.Add("BitErrEnd");
            // Makes Slave the starting mode, which through slaveRadioButton_CheckedChanged leaves
            // the stats options visible.
            this.slaveRadioButton.Checked = true;
            this.masterRadioButton.Checked = false;
            this.txBurstRadioButton.Checked = false;
            this.txContRadioButton.Checked = false;
            this.rxBurstRadioButton.Checked = false;
            this.getStatsTimer.Enabled = false;
            this.dataRateTextBox.Text = "0";
            // The timer is configured disabled; it is turned on only by RxBurstModeReadyHandler or
            // by ticking the periodic box during a running Rx burst.
            this.getStatsTimer.Interval = 2000.0;
            this.getStatsTimer.Enabled = false;
            this.getStatsTimer.Elapsed += new System.Timers.ElapsedEventHandler(getStatsTimer_Elapsed);
            this.btMainWorkerThread.GetRxStatsEventHandler += new SELSATRO.CYNENIA.BT.BTMainWorkerThread.GetStatsEventHandler(btMainWorkerThread_GetRxStatsEventHandler);
            this.btMainWorkerThread.ErrEventHandler += new SELSATRO.CYNENIA.BT.BTMainWorkerThread.ErrorEventHandler(btMainWorkerThread_ErrEventHandler);
            this.btMainWorkerThread.RxBurstModeReadyHandler += new SELSATRO.CYNENIA.BT.BTMainWorkerThread.RxBurstSetHandler(btMainWorkerThread_RxBurstModeReadyHandler);
            // Registers the handler that sets RXReady; startButton_Click and stopButton_Click
            // later switch this same registration on and off with SetPacketNotification.
            this.specificPacketNotifier.AddPacketNotification(typeof(ConnectionComplete), new SpecificPacketNotifier.PacketNotifier(ProdTest_UpdateProdTestInfo));
        }

        /// <summary>
        /// Parses the first packet in the list as five channels of eight hex fields each, 40 fields
        /// in all, and passes them to UpdateView with the milliseconds elapsed since the previous
        /// update.
        /// </summary>
        private void btMainWorkerThread_GetRxStatsEventHandler(object sender, List<PacketBase> packet)
        {
            DateTime now = DateTime.Now;
            double elapsedMs = (now - this.timeRecord).TotalMilliseconds;
            // The first counter sits at field 2 for most stats packets but at field 5 for
            // CommandCompleteForProdTestStats. The reads therefore cover fields 2 to 41, or 5 to
            // 44 for that packet type.
            int fieldIndex = 2;
            if (packet[0] is CommandCompleteForProdTestStats)
            {
                fieldIndex = 5;
            }
            ProdTestUserControl.BTRxStatsChannel[] channelStats = new ProdTestUserControl.BTRxStatsChannel[5];
            for (int i = 0; i < 5; i++)
            {
                // Each value is a hex string, so "1F" parses to 31. A non-hex value throws, and
                // UpdateView is then not reached for this packet.
                channelStats[i].packetReceived = uint.Parse(packet[0].Info.FieldInfoList[fieldIndex].Value, System.Globalization.NumberStyles.HexNumber);
                fieldIndex++;
                channelStats[i].packetAccessError = uint.Parse(packet[0].Info.FieldInfoList[fieldIndex].Value, System.Globalization.NumberStyles.HexNumber);
                fieldIndex++;
                channelStats[i].hecError = uint.Parse(packet[0].Info.FieldInfoList[fieldIndex].Value, System.Globalization.NumberStyles.HexNumber);
                fieldIndex++;
                channelStats[i].crcError = uint.Parse(packet[0].Info.FieldInfoList[fieldIndex].Value, System.Globalization.NumberStyles.HexNumber);
                fieldIndex++;
                channelStats[i].totalPacketBitErrors = uint.Parse(packet[0].Info.FieldInfoList[fieldIndex].Value, System.Globalization.NumberStyles.HexNumber);
                fieldIndex++;
                channelStats[i].firstHalfBitErrors = uint.Parse(packet[0].Info.FieldInfoList[fieldIndex].Value, System.Globalization.NumberStyles.HexNumber);
                fieldIndex++;
                channelStats[i].lastHalfBitErrors = uint.Parse(packet[0].Info.FieldInfoList[fieldIndex].Value, System.Globalization.NumberStyles.HexNumber);
                fieldIndex++;
                // RSSI is read into an int instead of a uint; hex parsing of "FFFFFFF6" gives -10.
                channelStats[i].rssiReading = int.Parse(packet[0].Info.FieldInfoList[fieldIndex].Value, System.Globalization.NumberStyles.HexNumber);
                fieldIndex++;
            }
            // First packet since the control was created: force zero elapsed time so UpdateView
            // shows a data rate of "0".
            if (this.timeRecord == DateTime.MinValue)
            {
                elapsedMs = 0.0;
            }
            this.UpdateView(this.infoListView, this.dataRateTextBox, channelStats, elapsedMs);
            // Stored after UpdateView so the next packet's elapsed time is measured from this one.
            this.timeRecord = now;
        }

        /// <summary>
        /// On a worker error, the buttons go back to the idle state: only Start can be pressed, and
        /// Stop and Get Stats are disabled.
        /// </summary>
        private void btMainWorkerThread_ErrEventHandler(object sender)
        {
            this.startButton.Enabled = true;
            this.stopButton.Enabled = false;
            this.getStatsButton.Enabled = false;
        }

        /// <summary>
        /// The worker reports whether periodic polling should run; the timer is started only if it
        /// asks for that and the user also ticked "Get stats periodically".
        /// </summary>
        private void btMainWorkerThread_RxBurstModeReadyHandler(object sender, bool btimer)
        {
            if (btimer && this.periodicCheckBox.Checked)
            {
                this.getStatsTimer.Enabled = true;
                return;
            }
            this.getStatsTimer.Enabled = false;
        }

        /// <summary>
        /// Both transmit-only modes hide the polling, percent, CRC and data-rate controls, since
        /// only Rx burst makes use of them.
        /// </summary>
        private void txBurstRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (this.txBurstRadioButton.Checked)
            {
                this.periodicCheckBox.Visible = false;
                this.percentCheckBox.Visible = false;
                this.drwithCRCCheckBox.Visible = false;
                this.dataRateGroupBox.Visible = false;
            }
        }

        private void txContRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (this.txContRadioButton.Checked)
            {
                this.periodicCheckBox.Visible = false;
                this.percentCheckBox.Visible = false;
                this.drwithCRCCheckBox.Visible = false;
                this.dataRateGroupBox.Visible = false;
            }
        }

        /// <summary>
        /// Slave, Master and Rx burst all show the stats controls, although only Rx burst enables
        /// Get Stats when started.
        /// </summary>
        private void slaveRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (this.slaveRadioButton.Checked)
            {
                this.periodicCheckBox.Visible = true;
                this.percentCheckBox.Visible = true;
                this.drwithCRCCheckBox.Visible = true;
                this.dataRateGroupBox.Visible = true;
            }
        }

        private void masterRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (this.masterRadioButton.Checked)
            {
                this.periodicCheckBox.Visible = true;
                this.percentCheckBox.Visible = true;
                this.drwithCRCCheckBox.Visible = true;
                this.dataRateGroupBox.Visible = true;
            }
        }

        private void rxBurstRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rxBurstRadioButton.Checked)
            {
                this.periodicCheckBox.Visible = true;
                this.percentCheckBox.Visible = true;
                this.drwithCRCCheckBox.Visible = true;
                this.dataRateGroupBox.Visible = true;
            }
        }

        /// <summary>
        /// Copies the current fields into the dialog for the selected mode, shows it modally, and
        /// copies every field back whatever the dialog's result. Start is enabled in both paths.
        /// </summary>
        private void optionButton_Click(object sender, EventArgs e)
        {
            // Continuous transmit has its own dialog and values. Every other mode, including Rx
            // burst, Master and Slave, shares the burst dialog below.
            if (this.txContRadioButton.Checked)
            {
                this.startButton.Enabled = true;
                ContinuousModeOption continuousModeOption = new ContinuousModeOption();
                continuousModeOption.continuousPower = this.ContinuousPower;
                continuousModeOption.continuousChannel = this.ContinuousChannel;
                continuousModeOption.transmitType = this.TransmitType;
                continuousModeOption.patternLength = this.PatternLength;
                continuousModeOption.pattern = this.Pattern;
                continuousModeOption.ShowDialog();
                this.ContinuousPower = continuousModeOption.continuousPower;
                this.ContinuousChannel = continuousModeOption.continuousChannel;
                this.TransmitType = continuousModeOption.transmitType;
                this.PatternLength = continuousModeOption.patternLength;
                this.Pattern = continuousModeOption.pattern;
                return;
            }
            this.startButton.Enabled = true;
            BurstModeOption burstModeOption = new BurstModeOption();
            burstModeOption.bdAddress = this.BDAddress;
            burstModeOption.fixedChannel = this.FixedChannel;
            burstModeOption.channel = this.Channel;
            burstModeOption.hopChannel = this.HopChannel;
            burstModeOption.connectionChannel = this.ConnectionChannel;
            burstModeOption.packetType = this.PacketType;
            burstModeOption.payloadLength = this.PayloadLength;
            burstModeOption.ltAddress = this.LTAddress;
            burstModeOption.power = this.Power;
            burstModeOption.whiteningEnable = this.WhiteningEnable;
            burstModeOption.transmitPattern = this.TransmitPattern;
            burstModeOption.ShowDialog();
            this.BDAddress = burstModeOption.bdAddress;
            this.FixedChannel = burstModeOption.fixedChannel;
            this.Channel = burstModeOption.channel;
            this.HopChannel = burstModeOption.hopChannel;
            this.ConnectionChannel = burstModeOption.connectionChannel;
            this.PacketType = burstModeOption.packetType;
            this.PayloadLength = burstModeOption.payloadLength;
            this.LTAddress = burstModeOption.ltAddress;
            this.Power = burstModeOption.power;
            this.WhiteningEnable = burstModeOption.whiteningEnable;
            this.TransmitPattern = burstModeOption.transmitPattern;
        }

        /// <summary>
        /// Converts every stored option before looking at the mode, so a malformed address or
        /// pattern string throws even when the selected mode would not use it.
        /// </summary>
        private void startButton_Click(object sender, EventArgs e)
        {
            byte[] btADDR = this.ParseBluetoothAddress(this.BDAddress);
            int packetTypeValue = this.PacketTypeValueExchange(this.PacketType);
            int transmitPatternValue = this.TransmitPatternValueExchange(this.TransmitPattern);
            int transmitTypeValue = this.TransmitTypeValueExchange(this.TransmitType);
            // The hex pattern string is always parsed here, even though only TxContinuous receives
            // patternValue.
            long patternValue = this.TransmitPatternValueExchange(this.Pattern);
            this.optionButton.Enabled = true;
            // Slave and Master start without disabling Start or enabling Stop, so the public Stop
            // method does nothing after them.
            if (this.slaveRadioButton.Checked)
            {
                this.btMainWorkerThread.Slave(btADDR, this.Channel, packetTypeValue, this.PayloadLength, this.LTAddress, this.Power, this.WhiteningEnable, transmitPatternValue);
                return;
            }
            if (this.masterRadioButton.Checked)
            {
                this.btMainWorkerThread.Master(btADDR, this.Channel, packetTypeValue, this.PayloadLength, this.LTAddress, this.Power, this.WhiteningEnable, transmitPatternValue);
                return;
            }
            if (this.txBurstRadioButton.Checked)
            {
                this.startButton.Enabled = false;
                this.stopButton.Enabled = true;
                this.btMainWorkerThread.TxBurst(btADDR, this.Channel, packetTypeValue, this.PayloadLength, this.LTAddress, this.Power, this.WhiteningEnable, transmitPatternValue, this.HopChannel, this.ConnectionChannel);
                return;
            }
            if (this.txContRadioButton.Checked)
            {
                this.startButton.Enabled = false;
                this.stopButton.Enabled = true;
                this.btMainWorkerThread.TxContinuous(this.ContinuousPower, this.ContinuousChannel, transmitTypeValue, this.PatternLength, patternValue);
                return;
            }
            // Rx burst additionally enables Get Stats and turns on the ConnectionComplete
            // notification; statistics are fetched only after that notification sets RXReady.
            if (this.rxBurstRadioButton.Checked)
            {
                this.startButton.Enabled = false;
                this.stopButton.Enabled = true;
                this.getStatsButton.Enabled = true;
                this.btMainWorkerThread.RxBurst(btADDR, this.Channel, packetTypeValue, this.PayloadLength, this.LTAddress, this.Power, this.WhiteningEnable, transmitPatternValue, this.HopChannel, this.ConnectionChannel);
                this.specificPacketNotifier.SetPacketNotification(typeof(ConnectionComplete), new SpecificPacketNotifier.PacketNotifier(ProdTest_UpdateProdTestInfo), true);
            }
        }

        /// <summary>
        /// Splits on commas and parses each of the six parts as one hex byte, so
        /// "01,02,0A,0B,FF,10" gives {1, 2, 10, 11, 255, 16}. A part that is not hex, or is above
        /// FF, makes byte.Parse throw.
        /// </summary>
        private byte[] ParseBluetoothAddress(string btAddress)
        {
            if (btAddress == null)
            {
                throw new Exception("Failed to find Bluetooth address from the config file");
            }
            string[] addressParts = btAddress.Split(new char[]
			{
				','
			});
            if (addressParts.Length != 6)
            {
                throw new Exception("Bluetooth address listed in the waveform file is not in correct format, Sample : BD,35,9C,BD,35,9C");
            }
            byte[] addressBytes = new byte[6];
            for (int i = 0; i < 6; i++)
            {
                addressBytes[i] = byte.Parse(addressParts[i], System.Globalization.NumberStyles.HexNumber);
            }
            return addressBytes;
        }

        /// <summary>
        /// Maps the dialog's packet-type enum to the integer code passed to the worker.
        /// InvalidPacketTypeValue and any unlisted value fall through to 0, the same code as NULL.
        /// </summary>
        private int PacketTypeValueExchange(TxBurstFields.PacketTypeEnum PacketType)
        {
            int result = 0;
            switch (PacketType)
            {
                case TxBurstFields.PacketTypeEnum.NULL:
                    result = 0;
                    break;
                case TxBurstFields.PacketTypeEnum.POLL:
                    result = 1;
                    break;
                case TxBurstFields.PacketTypeEnum.FHS:
                    result = 2;
                    break;
                case TxBurstFields.PacketTypeEnum.DM1:
                    result = 3;
                    break;
                case TxBurstFields.PacketTypeEnum.DH1:
                    result = 4;
                    break;
                case TxBurstFields.PacketTypeEnum.DM3:
                    result = 10;
                    break;
                case TxBurstFields.PacketTypeEnum.DH3:
                    result = 11;
                    break;
                case TxBurstFields.PacketTypeEnum.DM5:
                    result = 14;
                    break;
                case TxBurstFields.PacketTypeEnum.DH5:
                    result = 15;
                    break;
                case TxBurstFields.PacketTypeEnum.AUX1:
                    result = 9;
                    break;
                case TxBurstFields.PacketTypeEnum.TWO_DH1:
                    result = 36;
                    break;
                case TxBurstFields.PacketTypeEnum.TWO_DH3:
                    result = 42;
                    break;
                case TxBurstFields.PacketTypeEnum.TWO_DH5:
                    result = 46;
                    break;
                case TxBurstFields.PacketTypeEnum.THREE_DH1:
                    result = 40;
                    break;
                case TxBurstFields.PacketTypeEnum.THREE_DH3:
                    result = 43;
                    break;
                case TxBurstFields.PacketTypeEnum.THREE_DH5:
                    result = 47;
                    break;
                case TxBurstFields.PacketTypeEnum.HV1:
                    result = 5;
                    break;
                case TxBurstFields.PacketTypeEnum.HV2:
                    result = 6;
                    break;
                case TxBurstFields.PacketTypeEnum.HV3:
                    result = 7;
                    break;
                case TxBurstFields.PacketTypeEnum.DV:
                    result = 8;
                    break;
                case TxBurstFields.PacketTypeEnum.EV3:
                    result = 23;
                    break;
                case TxBurstFields.PacketTypeEnum.EV4:
                    result = 28;
                    break;
                case TxBurstFields.PacketTypeEnum.EV5:
                    result = 29;
                    break;
                case TxBurstFields.PacketTypeEnum.TWO_EV3:
                    result = 54;
                    break;
                case TxBurstFields.PacketTypeEnum.TWO_EV5:
                    result = 60;
                    break;
                case TxBurstFields.PacketTypeEnum.THREE_EV3:
                    result = 55;
                    break;
                case TxBurstFields.PacketTypeEnum.THREE_EV5:
                    result = 61;
                    break;
                case TxBurstFields.PacketTypeEnum.InvalidPacketTypeValue:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Maps the payload pattern enum to codes 0 to 4 in declaration order; an invalid value
        /// also yields 0, the same as ALL_ZEROES.
        /// </summary>
        private int TransmitPatternValueExchange(TxBurstFields.TxPatternPayloadEnum TransmitPattern)
        {
            int result = 0;
            switch (TransmitPattern)
            {
                case TxBurstFields.TxPatternPayloadEnum.ALL_ZEROES:
                    result = 0;
                    break;
                case TxBurstFields.TxPatternPayloadEnum.ALL_ONES:
                    result = 1;
                    break;
                case TxBurstFields.TxPatternPayloadEnum.ALTERNATING_BIT:
                    result = 2;
                    break;
                case TxBurstFields.TxPatternPayloadEnum.ALTERNATING_NIBBLE:
                    result = 3;
                    break;
                case TxBurstFields.TxPatternPayloadEnum.PSEUDO_RANDOM:
                    result = 4;
                    break;
                case TxBurstFields.TxPatternPayloadEnum.InvalidTxPatternPayloadValue:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Continuous transmit types map to codes 4 to 13; an invalid value yields 0, which no
        /// listed type uses.
        /// </summary>
        private int TransmitTypeValueExchange(TxContinuousFields.TransmitTypeEnum TransmitType)
        {
            int result = 0;
            switch (TransmitType)
            {
                case TxContinuousFields.TransmitTypeEnum.CW_ONLY:
                    result = 4;
                    break;
                case TxContinuousFields.TransmitTypeEnum.ONE_PRBS9_GFSK:
                    result = 5;
                    break;
                case TxContinuousFields.TransmitTypeEnum.ONE_PRBS15_GFSK:
                    result = 6;
                    break;
                case TxContinuousFields.TransmitTypeEnum.ONE_PATTERN_GFSK:
                    result = 7;
                    break;
                case TxContinuousFields.TransmitTypeEnum.TWO_PRBS9_PI_DIV_4_DQPSK:
                    result = 8;
                    break;
                case TxContinuousFields.TransmitTypeEnum.TWO_PRBS15_PI_DIV_4_DQPSK:
                    result = 9;
                    break;
                case TxContinuousFields.TransmitTypeEnum.TWO_PATTERN_PI_DIV_4_DQPSK:
                    result = 10;
                    break;
                case TxContinuousFields.TransmitTypeEnum.THREE_PRBS9_8DPSK:
                    result = 11;
                    break;
                case TxContinuousFields.TransmitTypeEnum.THREE_PRBS15_8DPSK:
                    result = 12;
                    break;
                case TxContinuousFields.TransmitTypeEnum.THREE_PATTERN_8DPSK:
                    result = 13;
                    break;
                case TxContinuousFields.TransmitTypeEnum.InvalidTransmitTypeValue:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Overload for the continuous pattern text, parsed as base-16 into a long: "00000000"
        /// gives 0 and "FF" gives 255. Text that is not hex, or longer than 16 digits, throws.
        /// </summary>
        private long TransmitPatternValueExchange(string Pattern)
        {
            return Convert.ToInt64(Pattern, 16);
        }

        /// <summary>
        /// Public entry for stopping from outside the panel; it acts only while Stop is enabled,
        /// meaning after a Tx burst, Tx continuous or Rx burst start.
        /// </summary>
        public void Stop()
        {
            if (this.stopButton.Enabled)
            {
                this.stopButton_Click(this, null);
            }
        }

        /// <summary>
        /// Passes null EventArgs when called from Stop; the handler never reads e.
        /// </summary>
        private void stopButton_Click(object sender, EventArgs e)
        {
            this.btMainWorkerThread.Reset();
            this.startButton.Enabled = true;
            this.stopButton.Enabled = false;
            this.getStatsButton.Enabled = false;
            this.optionButton.Enabled = true;
            if (this.getStatsTimer.Enabled)
            {
                this.getStatsTimer.Enabled = false;
            }
            // The remote-device list and the GUI are both keyed by the address without commas, so
            // "01,02,03,04,05,06" is removed as "010203040506".
            if (this.BTLERemoteDeviceInfoList != null)
            {
                string address = this.BDAddress.Replace(",", "");
                this.BTLERemoteDeviceInfoList.RemoveBTRemoteDeviceByBDAddress(address);
                this.btGooier.RemoveBTDevice(address);
            }
            // Zeroing the totals here means the next run's counts and percentages start fresh.
            // timeRecord is not cleared, so it still holds the time of the last update.
            this.RxStatsTotal = default(ProdTestUserControl.BTRXStatsTotal);
            for (int i = 0; i < 5; i++)
            {
                this.RXStatsChanTotal[i] = default(ProdTestUserControl.BTRXStatsTotal);
            }
            // Reads the mode at stop time; if the user has since switched away from Rx burst, the
            // notification stays on and RXReady stays set.
            if (this.rxBurstRadioButton.Checked)
            {
                this.specificPacketNotifier.SetPacketNotification(typeof(ConnectionComplete), new SpecificPacketNotifier.PacketNotifier(ProdTest_UpdateProdTestInfo), false);
                this.RXReady = false;
            }
        }

        /// <summary>
        /// The list is cleared before the request because UpdateView only appends rows; without
        /// this, each update would stack another full table under the last one.
        /// </summary>
        private void getStatsButton_Click(object sender, EventArgs e)
        {
            if (this.RXReady)
            {
                this.infoListView.Items.Clear();
                this.btMainWorkerThread.GetRxStats();
            }
        }

        /// <summary>
        /// Adds one packet's five channel records into the running totals, then rewrites the
        /// data-rate box and appends a Total row, a blank row and five channel rows. The rows hold
        /// raw counts, or percentages when the percent box is ticked.
        /// </summary>
        public void UpdateView(ListView listview, TextBox textbox, ProdTestUserControl.BTRxStatsChannel[] RxStatistics, double timeElapse)
        {
            // When called off the UI thread, it re-invokes itself synchronously on the list view's
            // thread and returns, so every control access below runs on the UI thread.
            if (listview.InvokeRequired)
            {
                listview.Invoke(new MethodInvoker(delegate()
                {
                    UpdateView(listview, textbox, RxStatistics, timeElapse);
                }));
                return;
            }
            int rssiSum = 0;
            // The good-packet totals are captured before adding so the data rate uses only the
            // packets gained from this update.
            uint previousGoodPacketTotal = RxStatsTotal.GoodPacketTotal;
            uint previousGoodPacketCRCTotal = RxStatsTotal.GoodPacketCRCTotal;
            for (int i = 0; i < 5; i++)
            {
                RxStatsTotal.packetReceivedTotal += RxStatistics[i].packetReceived;
                rssiSum += RxStatistics[i].rssiReading;
                RxStatsTotal.totalPacketBitErrorsTotal += RxStatistics[i].totalPacketBitErrors;
                // Good packets are those received minus access-code, CRC and HEC errors: 100
                // received with 2, 3 and 1 errors gives 94, or 97 for the CRC-inclusive total on
                // the next line. The arithmetic is unsigned.
                RxStatsTotal.GoodPacketTotal += RxStatistics[i].packetReceived - RxStatistics[i].packetAccessError - RxStatistics[i].crcError - RxStatistics[i].hecError;
                RxStatsTotal.GoodPacketCRCTotal += RxStatistics[i].packetReceived - RxStatistics[i].packetAccessError - RxStatistics[i].hecError;
                RxStatsTotal.packetAccessErrorTotal += RxStatistics[i].packetAccessError;
                RxStatsTotal.hecErrorTotal += RxStatistics[i].hecError;
                RxStatsTotal.crcErrorTotal += RxStatistics[i].crcError;
                RxStatsTotal.firstHalfBitErrorsTotal += RxStatistics[i].firstHalfBitErrors;
                RxStatsTotal.lastHalfBitErrorsTotal += RxStatistics[i].lastHalfBitErrors;
            }
            if (timeElapse == 0.0)
            {
                textbox.Text = "0";
            }
            else
            {
                uint newGoodPackets = 0u;
                if (this.drwithCRCCheckBox.Checked)
                {
                    newGoodPackets = RxStatsTotal.GoodPacketCRCTotal - previousGoodPacketCRCTotal;
                }
                else
                {
                    newGoodPackets = RxStatsTotal.GoodPacketTotal - previousGoodPacketTotal;
                }
                // Good packets times payload bits, divided by milliseconds, gives kilobits per
                // second. For example, 100 new packets of 339 bytes over 2000 ms gives 100 × 339 ×
                // 8 / 2000 = 135.600.
                double dataRate = (double)((long)newGoodPackets * PayloadLength * 8.0) / timeElapse;
                textbox.Text = dataRate.ToString("F3");
            }
            if (!this.percentCheckBox.Checked)
            {
                ListViewItem listViewItem = new ListViewItem();
                listViewItem.Text = "Total";
                listViewItem.SubItems.Add(RxStatsTotal.packetReceivedTotal.ToString());
                // The RSSI shown in the Total row is the integer mean of this update's five
                // readings, truncated toward zero: a sum of -47 shows as -9. It is not
                // accumulated.
                rssiSum /= 5;
                listViewItem.SubItems.Add(rssiSum.ToString());
                listViewItem.SubItems.Add(RxStatsTotal.totalPacketBitErrorsTotal.ToString());
                listViewItem.SubItems.Add(RxStatsTotal.GoodPacketTotal.ToString());
                listViewItem.SubItems.Add(RxStatsTotal.packetAccessErrorTotal.ToString());
                listViewItem.SubItems.Add(RxStatsTotal.hecErrorTotal.ToString());
                listViewItem.SubItems.Add(RxStatsTotal.crcErrorTotal.ToString());
                listViewItem.SubItems.Add(RxStatsTotal.firstHalfBitErrorsTotal.ToString());
                listViewItem.SubItems.Add(RxStatsTotal.lastHalfBitErrorsTotal.ToString());
                listview.Items.Add(listViewItem);
                listview.Items.Add(new ListViewItem());
                for (int j = 0; j < 5; j++)
                {
                    ListViewItem listViewItem2 = new ListViewItem();
                    // Per-channel totals are added to only inside this branch and its percent
                    // twin, so exactly one of the two must run on each update to keep them in step
                    // with RxStatsTotal.
                    listViewItem2.Text = this.Channel[j].ToString();
                    this.RXStatsChanTotal[j].packetReceivedTotal += RxStatistics[j].packetReceived;
                    listViewItem2.SubItems.Add(this.RXStatsChanTotal[j].packetReceivedTotal.ToString());
                    // The channel RSSI column always shows this packet's latest reading, never a
                    // running value.
                    listViewItem2.SubItems.Add(RxStatistics[j].rssiReading.ToString());
                    this.RXStatsChanTotal[j].totalPacketBitErrorsTotal += RxStatistics[j].totalPacketBitErrors;
                    listViewItem2.SubItems.Add(this.RXStatsChanTotal[j].totalPacketBitErrorsTotal.ToString());
                    uint goodPackets = RxStatistics[j].packetReceived - RxStatistics[j].packetAccessError - RxStatistics[j].crcError - RxStatistics[j].hecError;
                    this.RXStatsChanTotal[j].GoodPacketTotal += goodPackets;
                    listViewItem2.SubItems.Add(this.RXStatsChanTotal[j].GoodPacketTotal.ToString());
                    this.RXStatsChanTotal[j].packetAccessErrorTotal += RxStatistics[j].packetAccessError;
                    listViewItem2.SubItems.Add(this.RXStatsChanTotal[j].packetAccessErrorTotal.ToString());
                    this.RXStatsChanTotal[j].hecErrorTotal += RxStatistics[j].hecError;
                    listViewItem2.SubItems.Add(this.RXStatsChanTotal[j].hecErrorTotal.ToString());
                    this.RXStatsChanTotal[j].crcErrorTotal += RxStatistics[j].crcError;
                    listViewItem2.SubItems.Add(this.RXStatsChanTotal[j].crcErrorTotal.ToString());
                    this.RXStatsChanTotal[j].firstHalfBitErrorsTotal += RxStatistics[j].firstHalfBitErrors;
                    listViewItem2.SubItems.Add(this.RXStatsChanTotal[j].firstHalfBitErrorsTotal.ToString());
                    this.RXStatsChanTotal[j].lastHalfBitErrorsTotal += RxStatistics[j].lastHalfBitErrors;
                    listViewItem2.SubItems.Add(this.RXStatsChanTotal[j].lastHalfBitErrorsTotal.ToString());
                    listview.Items.Add(listViewItem2);
                }
                // Return so the percent display below is skipped; the two branches add the same
                // per-channel totals.
                return;
            }
            string text = "";
            ListViewItem listViewItem3 = new ListViewItem();
            listViewItem3.Text = "Total";
            listViewItem3.SubItems.Add(RxStatsTotal.packetReceivedTotal.ToString());
            rssiSum /= 5;
            listViewItem3.SubItems.Add(rssiSum.ToString());
            // Bit-error percentage is bit errors over total payload bits received. With 1000
            // packets of 339 bytes (2,712,000 bits) and 271 errors, it shows 0.009993. With zero
            // packets, the double division gives NaN rather than throwing.
            double bitErrorPercent = RxStatsTotal.totalPacketBitErrorsTotal * 100.0 / ((long)RxStatsTotal.packetReceivedTotal * this.PayloadLength * 8L);
            text = bitErrorPercent.ToString("F6");
            listViewItem3.SubItems.Add(text);
            // Packet percentages divide by packets received. The good count here is the
            // CRC-excluding GoodPacketTotal, whatever the data-rate checkbox says.
            double goodPacketPercent = RxStatsTotal.GoodPacketTotal * 100.0 / RxStatsTotal.packetReceivedTotal;
            text = goodPacketPercent.ToString("F6");
            listViewItem3.SubItems.Add(text);
            double accessErrorPercent = RxStatsTotal.packetAccessErrorTotal * 100.0 / RxStatsTotal.packetReceivedTotal;
            text = accessErrorPercent.ToString("F6");
            listViewItem3.SubItems.Add(text);
            double hecErrorPercent = RxStatsTotal.hecErrorTotal * 100.0 / RxStatsTotal.packetReceivedTotal;
            text = hecErrorPercent.ToString("F6");
            listViewItem3.SubItems.Add(text);
            double crcErrorPercent = RxStatsTotal.crcErrorTotal * 100.0 / RxStatsTotal.packetReceivedTotal;
            text = crcErrorPercent.ToString("F6");
            listViewItem3.SubItems.Add(text);
            double firstHalfBitErrorPercent = RxStatsTotal.firstHalfBitErrorsTotal * 100.0 / ((long)RxStatsTotal.packetReceivedTotal * this.PayloadLength * 8L);
            text = firstHalfBitErrorPercent.ToString("F6");
            listViewItem3.SubItems.Add(text);
            double lastHalfBitErrorPercent = RxStatsTotal.lastHalfBitErrorsTotal * 100.0 / ((long)RxStatsTotal.packetReceivedTotal * this.PayloadLength * 8L);
            text = lastHalfBitErrorPercent.ToString("F6");
            listViewItem3.SubItems.Add(text);
            listview.Items.Add(listViewItem3);
            listview.Items.Add(new ListViewItem());
            for (int j = 0; j < 5; j++)
            {
                ListViewItem listViewItem4 = new ListViewItem();
                listViewItem4.Text = this.Channel[j].ToString();
                this.RXStatsChanTotal[j].packetReceivedTotal += RxStatistics[j].packetReceived;
                listViewItem4.SubItems.Add(this.RXStatsChanTotal[j].packetReceivedTotal.ToString());
                listViewItem4.SubItems.Add(RxStatistics[j].rssiReading.ToString());
                this.RXStatsChanTotal[j].totalPacketBitErrorsTotal += RxStatistics[j].totalPacketBitErrors;
                // Per-channel percentages use that channel's accumulated counts, so a channel with
                // no packets so far shows NaN in these columns.
                double percent = this.RXStatsChanTotal[j].totalPacketBitErrorsTotal * 100.0 / ((long)this.RXStatsChanTotal[j].packetReceivedTotal * this.PayloadLength * 8L);
                text = percent.ToString("F6");
                listViewItem4.SubItems.Add(text);
                uint goodPackets = RxStatistics[j].packetReceived - RxStatistics[j].packetAccessError - RxStatistics[j].crcError - RxStatistics[j].hecError;
                this.RXStatsChanTotal[j].GoodPacketTotal += goodPackets;
                percent = this.RXStatsChanTotal[j].GoodPacketTotal * 100.0 / this.RXStatsChanTotal[j].packetReceivedTotal;
                text = percent.ToString("F6");
                listViewItem4.SubItems.Add(text);
                this.RXStatsChanTotal[j].packetAccessErrorTotal += RxStatistics[j].packetAccessError;
                percent = this.RXStatsChanTotal[j].packetAccessErrorTotal * 100.0 / this.RXStatsChanTotal[j].packetReceivedTotal;
                text = percent.ToString("F6");
                listViewItem4.SubItems.Add(text);
                this.RXStatsChanTotal[j].hecErrorTotal += RxStatistics[j].hecError;
                percent = this.RXStatsChanTotal[j].hecErrorTotal * 100.0 / this.RXStatsChanTotal[j].packetReceivedTotal;
                text = percent.ToString("F6");
                listViewItem4.SubItems.Add(text);
                this.RXStatsChanTotal[j].crcErrorTotal += RxStatistics[j].crcError;
                percent = this.RXStatsChanTotal[j].crcErrorTotal * 100.0 / this.RXStatsChanTotal[j].packetReceivedTotal;
                text = percent.ToString("F6");
                listViewItem4.SubItems.Add(text);
                this.RXStatsChanTotal[j].firstHalfBitErrorsTotal += RxStatistics[j].firstHalfBitErrors;
                percent = this.RXStatsChanTotal[j].firstHalfBitErrorsTotal * 100.0 / ((long)this.RXStatsChanTotal[j].packetReceivedTotal * this.PayloadLength * 8L);
                text = percent.ToString("F6");
                listViewItem4.SubItems.Add(text);
                this.RXStatsChanTotal[j].lastHalfBitErrorsTotal += RxStatistics[j].lastHalfBitErrors;
                percent = this.RXStatsChanTotal[j].lastHalfBitErrorsTotal * 100.0 / ((long)this.RXStatsChanTotal[j].packetReceivedTotal * this.PayloadLength * 8L);
                text = percent.ToString("F6");
                listViewItem4.SubItems.Add(text);
                listview.Items.Add(listViewItem4);
            }
        }

        /// <summary>
        /// Ticking the box starts polling only when Rx burst is selected and running (Get Stats
        /// enabled); unticking it always stops the timer.
        /// </summary>
        private void periodicCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (this.periodicCheckBox.Checked)
            {
                if (this.rxBurstRadioButton.Checked && this.getStatsButton.Enabled)
                {
                    this.getStatsTimer.Enabled = true;
                    return;
                }
            }
            else
            {
                this.getStatsTimer.Enabled = false;
            }
        }

        /// <summary>
        /// Marks the receiver ready when a ConnectionComplete packet's field 2 equals the
        /// configured address with its commas removed; the stats request paths all wait on this
        /// flag.
        /// </summary>
        private void ProdTest_UpdateProdTestInfo(PacketBase packet)
        {
            if (packet is ConnectionComplete && packet.Info.FieldInfoList[2].Value.ToString() == this.BDAddress.Replace(",", ""))
            {
                this.RXReady = true;
            }
        }

        /// <summary>
        /// Runs on a timer thread: the list clear is marshalled to the UI thread, while the stats
        /// request is made directly from the timer thread.
        /// </summary>
        private void getStatsTimer_Elapsed(object sender, EventArgs e)
        {
            if (this.RXReady)
            {
                this.infoListView.Invoke(new MethodInvoker(this.infoListView.Items.Clear));
                this.btMainWorkerThread.GetRxStats();
            }
        }

        /// <summary>
        /// components is never assigned in this class, so it stays null and only the base disposal
        /// runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the child controls and wires their events. It sets the percent and
        /// periodic boxes to checked and disables Stop and Get Stats, so a fresh panel starts idle.
        /// </summary>
        private void InitializeComponent()
        {
            this.infoListView = new ListView();
            this.testModeGroupBox = new GroupBox();
            this.rxBurstRadioButton = new RadioButton();
            this.txContRadioButton = new RadioButton();
            this.txBurstRadioButton = new RadioButton();
            this.masterRadioButton = new RadioButton();
            this.slaveRadioButton = new RadioButton();
            this.periodicCheckBox = new CheckBox();
            this.percentCheckBox = new CheckBox();
            this.drwithCRCCheckBox = new CheckBox();
            this.dataRateGroupBox = new GroupBox();
            this.dataRateTextBox = new TextBox();
            this.optionButton = new Button();
            this.startButton = new Button();
            this.stopButton = new Button();
            this.getStatsButton = new Button();
            this.testModeGroupBox.SuspendLayout();
            this.dataRateGroupBox.SuspendLayout();
            base.SuspendLayout();
            this.infoListView.Location = new System.Drawing.Point(4, 4);
            this.infoListView.Name = "infoListView";
            this.infoListView.Size = new System.Drawing.Size(659, 149);
            this.infoListView.TabIndex = 0;
            this.infoListView.UseCompatibleStateImageBehavior = false;
            this.testModeGroupBox.Controls.Add(this.rxBurstRadioButton);
            this.testModeGroupBox.Controls.Add(this.txContRadioButton);
            this.testModeGroupBox.Controls.Add(this.txBurstRadioButton);
            this.testModeGroupBox.Controls.Add(this.masterRadioButton);
            this.testModeGroupBox.Controls.Add(this.slaveRadioButton);
            this.testModeGroupBox.Location = new System.Drawing.Point(4, 168);
            this.testModeGroupBox.Name = "testModeGroupBox";
            this.testModeGroupBox.Size = new System.Drawing.Size(353, 72);
            this.testModeGroupBox.TabIndex = 1;
            this.testModeGroupBox.TabStop = false;
            this.testModeGroupBox.Text = "Test Mode";
            this.rxBurstRadioButton.AutoSize = true;
            this.rxBurstRadioButton.Location = new System.Drawing.Point(128, 43);
            this.rxBurstRadioButton.Name = "rxBurstRadioButton";
            this.rxBurstRadioButton.Size = new System.Drawing.Size(95, 17);
            this.rxBurstRadioButton.TabIndex = 4;
            this.rxBurstRadioButton.TabStop = true;
            this.rxBurstRadioButton.Text = "Rx Only (Burst)";
            this.rxBurstRadioButton.UseVisualStyleBackColor = true;
            this.rxBurstRadioButton.CheckedChanged += new EventHandler(rxBurstRadioButton_CheckedChanged);
            this.txContRadioButton.AutoSize = true;
            this.txContRadioButton.Location = new System.Drawing.Point(228, 20);
            this.txContRadioButton.Name = "txContRadioButton";
            this.txContRadioButton.Size = new System.Drawing.Size(123, 17);
            this.txContRadioButton.TabIndex = 3;
            this.txContRadioButton.TabStop = true;
            this.txContRadioButton.Text = "Tx Only (Continuous)";
            this.txContRadioButton.UseVisualStyleBackColor = true;
            this.txContRadioButton.CheckedChanged += new EventHandler(txContRadioButton_CheckedChanged);
            this.txBurstRadioButton.AutoSize = true;
            this.txBurstRadioButton.Location = new System.Drawing.Point(128, 19);
            this.txBurstRadioButton.Name = "txBurstRadioButton";
            this.txBurstRadioButton.Size = new System.Drawing.Size(94, 17);
            this.txBurstRadioButton.TabIndex = 2;
            this.txBurstRadioButton.TabStop = true;
            this.txBurstRadioButton.Text = "Tx Only (Burst)";
            this.txBurstRadioButton.UseVisualStyleBackColor = true;
            this.txBurstRadioButton.CheckedChanged += new EventHandler(txBurstRadioButton_CheckedChanged);
            this.masterRadioButton.AutoSize = true;
            this.masterRadioButton.Location = new System.Drawing.Point(65, 20);
            this.masterRadioButton.Name = "masterRadioButton";
            this.masterRadioButton.Size = new System.Drawing.Size(57, 17);
            this.masterRadioButton.TabIndex = 1;
            this.masterRadioButton.TabStop = true;
            this.masterRadioButton.Text = "Master";
            this.masterRadioButton.UseVisualStyleBackColor = true;
            this.masterRadioButton.CheckedChanged += new EventHandler(masterRadioButton_CheckedChanged);
            this.slaveRadioButton.AutoSize = true;
            this.slaveRadioButton.Location = new System.Drawing.Point(7, 20);
            this.slaveRadioButton.Name = "slaveRadioButton";
            this.slaveRadioButton.Size = new System.Drawing.Size(52, 17);
            this.slaveRadioButton.TabIndex = 0;
            this.slaveRadioButton.TabStop = true;
            this.slaveRadioButton.Text = "Slave";
            this.slaveRadioButton.UseVisualStyleBackColor = true;
            this.slaveRadioButton.CheckedChanged += new EventHandler(slaveRadioButton_CheckedChanged);
            this.periodicCheckBox.AutoSize = true;
            this.periodicCheckBox.Checked = true;
            this.periodicCheckBox.CheckState = CheckState.Checked;
            this.periodicCheckBox.Location = new System.Drawing.Point(380, 174);
            this.periodicCheckBox.Name = "periodicCheckBox";
            this.periodicCheckBox.Size = new System.Drawing.Size(123, 17);
            this.periodicCheckBox.TabIndex = 2;
            this.periodicCheckBox.Text = "Get stats periodically";
            this.periodicCheckBox.UseVisualStyleBackColor = true;
            this.periodicCheckBox.CheckedChanged += new EventHandler(periodicCheckBox_CheckedChanged);
            this.percentCheckBox.AutoSize = true;
            this.percentCheckBox.Checked = true;
            this.percentCheckBox.CheckState = CheckState.Checked;
            this.percentCheckBox.Location = new System.Drawing.Point(380, 197);
            this.percentCheckBox.Name = "percentCheckBox";
            this.percentCheckBox.Size = new System.Drawing.Size(110, 17);
            this.percentCheckBox.TabIndex = 3;
            this.percentCheckBox.Text = "Display stats in % ";
            this.percentCheckBox.UseVisualStyleBackColor = true;
            this.drwithCRCCheckBox.AutoSize = true;
            this.drwithCRCCheckBox.Location = new System.Drawing.Point(380, 220);
            this.drwithCRCCheckBox.Name = "drwithCRCCheckBox";
            this.drwithCRCCheckBox.Size = new System.Drawing.Size(141, 17);
            this.drwithCRCCheckBox.TabIndex = 4;
            this.drwithCRCCheckBox.Text = "Data rate with CRC error";
            this.drwithCRCCheckBox.UseVisualStyleBackColor = true;
            this.dataRateGroupBox.Controls.Add(this.dataRateTextBox);
            this.dataRateGroupBox.Location = new System.Drawing.Point(520, 168);
            this.dataRateGroupBox.Name = "dataRateGroupBox";
            this.dataRateGroupBox.Size = new System.Drawing.Size(130, 52);
            this.dataRateGroupBox.TabIndex = 5;
            this.dataRateGroupBox.TabStop = false;
            this.dataRateGroupBox.Text = "Data Rate (kbps)";
            this.dataRateTextBox.Location = new System.Drawing.Point(7, 20);
            this.dataRateTextBox.Name = "dataRateTextBox";
            this.dataRateTextBox.ReadOnly = true;
            this.dataRateTextBox.Size = new System.Drawing.Size(117, 20);
            this.dataRateTextBox.TabIndex = 0;
            this.optionButton.Location = new System.Drawing.Point(51, 270);
            this.optionButton.Name = "optionButton";
            this.optionButton.Size = new System.Drawing.Size(75, 23);
            this.optionButton.TabIndex = 6;
            this.optionButton.Text = "Option ...";
            this.optionButton.UseVisualStyleBackColor = true;
            this.optionButton.Click += new EventHandler(optionButton_Click);
            this.startButton.Location = new System.Drawing.Point(205, 270);
            this.startButton.Name = "startButton";
            this.startButton.Size = new System.Drawing.Size(75, 23);
            this.startButton.TabIndex = 7;
            this.startButton.Text = "Start";
            this.startButton.UseVisualStyleBackColor = true;
            this.startButton.Click += new EventHandler(startButton_Click);
            this.stopButton.Enabled = false;
            this.stopButton.Location = new System.Drawing.Point(370, 270);
            this.stopButton.Name = "stopButton";
            this.stopButton.Size = new System.Drawing.Size(75, 23);
            this.stopButton.TabIndex = 8;
            this.stopButton.Text = "Stop";
            this.stopButton.UseVisualStyleBackColor = true;
            this.stopButton.Click += new EventHandler(stopButton_Click);
            this.getStatsButton.Enabled = false;
            this.getStatsButton.Location = new System.Drawing.Point(527, 270);
            this.getStatsButton.Name = "getStatsButton";
            this.getStatsButton.Size = new System.Drawing.Size(75, 23);
            this.getStatsButton.TabIndex = 9;
            this.getStatsButton.Text = "Get Stats";
            this.getStatsButton.UseVisualStyleBackColor = true;
            this.getStatsButton.Click += new EventHandler(getStatsButton_Click);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.getStatsButton);
            base.Controls.Add(this.stopButton);
            base.Controls.Add(this.startButton);
            base.Controls.Add(this.optionButton);
            base.Controls.Add(this.dataRateGroupBox);
            base.Controls.Add(this.drwithCRCCheckBox);
            base.Controls.Add(this.percentCheckBox);
            base.Controls.Add(this.periodicCheckBox);
            base.Controls.Add(this.testModeGroupBox);
            base.Controls.Add(this.infoListView);
            base.Name = "ProdTestUserControl";
            base.Size = new System.Drawing.Size(666, 318);
            this.Load += new EventHandler(ProdTestUserControl_Load);
            this.testModeGroupBox.ResumeLayout(false);
            this.testModeGroupBox.PerformLayout();
            this.dataRateGroupBox.ResumeLayout(false);
            this.dataRateGroupBox.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
