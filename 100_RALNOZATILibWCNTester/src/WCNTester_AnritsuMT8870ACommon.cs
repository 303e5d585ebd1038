using System;
using System.IO;
using System.Text;
using RALNOZA.TILib.Instrument;
using Microsoft.Win32;

namespace RALNOZA.TILib.WCNTester
{
	/// <summary>
	/// Drives the instrument over a text stream. Every command goes through SendCommandCheckError,
	/// so each write is followed by an error query and a failure becomes a WCNCustomException.
	/// </summary>
	public class WCNTester_AnritsuMT8870ACommon : StreamInstrument
    {
        /// <summary>
        /// Per-port power ceilings in dBm. Only the Tx limits are checked in this class, in VSGSet.
        /// </summary>
        public const double maxRefPort12 = 35;
        public const double maxRefPort34 = 25;
        public const double maxTxPort12 = (-10);
        public const double maxTxPort34 = 0;

        public int numPacketsCaptured = 2;
        public double captureTime = .010;
        public double triggerDelay;
        public double settlingTime;
        public int waitTimeCaptureComplete = 6000;
        public int waitTimeReceiveComplete = 6000;
        public int vsgSentTime = 600000;
        public double filterAplhaRRC = .4;
        public double filterBTGaussian = .37;
        public enum FILTER_TYPE { GAUSSIAN = 1, RRC, NONE};
        public FILTER_TYPE filType = FILTER_TYPE.GAUSSIAN;

        protected bool continuous;
        protected string loadedWaveFile;
        protected double captureTimeOfdm;
        protected double captureTimeDsss;
        protected string waveFile;
        protected string outPort;
        protected string inPort;
        protected string port;
        // Analysis Length used by MT8870A_Common.TxPowerAndCarrierSuppressionOFDM
        // Limits the length of captured signal to compensate for pending modications to DUT's OFDM ramp-down
        public int analysisLengthChips = 3300;  //  Default value results in same behavior as s/w version previous to 2.1.137.0

        public enum IQV_PORT_ENUM { IQV_PORT1 = 1, IQV_PORT2, IQV_PORT3, IQV_PORT4 };

        public void VsgSetPortMask(uint vsgPortMask, double frequencyMHz, double signalLeveldBm)
        {
            //this calls the VSGSet since VSGSet has different input value
            VSGSet(frequencyMHz, signalLeveldBm);
        }

        //Set frequency and power parameters of VSG
        public void VSGSet(double frequencyMHz, double signalLeveldBm)
        {
            // Set frequency of the output carrier
            if (continuous)
            {
                // Port selection
                SetRFPortVSG();

                // Set output frequency
                SendCommandCheckError("SOUR:GPRF:GEN:RFS:FREQ " + (frequencyMHz * 1e6));

                // Set output power level
                SendCommandCheckError("SOUR:GPRF:GEN:RFS:LEV " + signalLeveldBm);
            }
            else
            {
                // Port selection
                SetRFPortVSG();

                // Both slots of sequence 1 get the same port and frequency, so the sequence plays
                // on one port at one carrier. outPort must already be set by SetRFPortVSG above,
                // otherwise an empty or stale port name is sent.
                SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:OUTP:STAT 1,1," + outPort);
                SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:OUTP:STAT 1,2," + outPort);

                // Unlike the continuous branch, which sends Hz (for example 2412 MHz becomes
                // 2412000000), the sequencer takes the MHz value with an explicit unit suffix.
                SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:FREQ 1,1," + frequencyMHz + "MHZ");
                SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:FREQ 1,2," + frequencyMHz + "MHZ");

                if ((outPort == "PORT1") || (outPort == "PORT2"))
                {
                    // Only the first sequence slot's level is set, and this check runs after the
                    // port, frequency and routing commands have already been sent, so a rejected
                    // level leaves those settings applied on the instrument.
                    if (signalLeveldBm > maxTxPort12)
                    {
                        throw new WCNCustomException("Output power for Port 1 or 2 cannot be set higher than -10dBm");
                    }
                }

                // Ports 3 and 4 allow a higher output level than ports 1 and 2; levels equal to
                // the limit are accepted.
                if ((outPort == "PORT3") || (outPort == "PORT4"))
                {
                    if (signalLeveldBm > maxTxPort34)
                    {
                        throw new WCNCustomException("Output power for Port 3 or 4 cannot be set higher than 0dBm");
                    }
                }
                SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:LEV 1,1," + signalLeveldBm + "DBM");
            }

        }

        /// <summary>
        /// Reads the configuration on every access, so a missing or invalid RFPort entry throws
        /// wherever the port is needed.
        /// </summary>
        public IQV_PORT_ENUM GetRFPortConfig
        {
            get
            {
                return getRFPortConfigFromFile();
            }
        }

         public void VsgEnableRfPortMask(uint vsgPortMask, bool rfEnable, int numOfFramesZeroForContinuous)
        {
            //this calls the VSGEnableRF since VSGEnableRF has different input value
            VSGEnableRF(rfEnable, numOfFramesZeroForContinuous);
        }

        // Enable RF port for transmitter and set number of repititions of transmitted frame
        public void VSGEnableRF(bool rfEnable, int numOfFramesZeroForContinuous)
        {

            // Enable or disable RF signal transmission
            if (rfEnable)
            {

                // Check if number of frames is equal to zero = CONTINUOUS WAVE mode
                if (numOfFramesZeroForContinuous == 0)
                {
                    SendCommandCheckError("SOUR:GPRF:GEN:STAT ON");

                    // Tx is continuously on.  numOfFramesZeroForContinuous is ignored.
                }
                else
                {
                    // Infrastructure for Arb Waveform actually exists, but it is not compatible with ATH version yet.  Hence, e'll disable it.
                    // Using Sequencer as Arb-wavefile generation is not compatible with this class directly
                    // In order to use this class, please refer IQV class for Vector based framework interface

                    SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:GEN:REP 1, SINGLE");

                    // The repeat count goes to slot 2 of sequence 1; a single pass of the sequence
                    // then sends that many frames once execution starts.
                    SendCommandCheckError("SOUR:GPRF:GEN:SEQ:WAV:IREP 1,2," + numOfFramesZeroForContinuous);
                    SendCommandCheckError("SOUR:GPRF:GEN:STAT ON");
                    //Set MT8870A to sequence mode
                    SendCommandCheckError("SOUR:GPRF:GEN:MODE SEQUENCE");

                    //Execute Sequencing
                    SendCommandCheckError("SOUR:GPRF:GEN:SEQ:EXEC");

                }
            }
            else
            {
                //Turn off RF signal
                SendCommandCheckError("SOUR:GPRF:GEN:STAT OFF");
                // Restores normal mode so that a later continuous-wave enable is not left in
                // sequence mode.
                SendCommandCheckError("SOUR:GPRF:GEN:MODE NORMAL");
            }

        }

        // Wait until VSG completes the transmission of frames
        public bool VSGSentDone()
        {
            // Polls without any delay between queries until the sequencer reports done or
            // vsgSentTime elapses (600000 ms by default). Each query can itself wait up to
            // waitTimeReceiveComplete.
            DateTime startTime = DateTime.UtcNow;
            do
            {
                //Get status of sequencing function, 0 if done, 1 if running
                string receiveString = SendReceiveQuery("SOUR:GPRF:GEN:SEQ:STAT?");

                if ("0" == receiveString)
                {
                    // Sequence mode is cleared only on success; when this times out and throws,
                    // the generator stays in sequence mode.
                    SendCommandCheckError("SOUR:GPRF:GEN:MODE NORMAL");
                    return true;
                }

            } while ((DateTime.UtcNow - startTime) <= TimeSpan.FromMilliseconds(vsgSentTime));

            // On timeout this throws rather than returning false, so callers only ever see true.
            throw new WCNCustomException(string.Format("VSG sent not done in {0} msec", vsgSentTime));

        }

        // Connect to tester and get ID string
        public void ConnectToTester(bool wlan = false)
        {
            if (wlan)
            {
                try
                {
                    //This prevents the VBT test from being run if scpi2dll is not installed. The dll is used for WCN.
                    RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Talvavan\Scpi2Dll");
                    // Only the presence of the key and value matters. A missing key makes rk null,
                    // and a missing or non-integer value fails the cast; both end in the catch
                    // below.
                    int isScpiDllEnabled = (int)rk.GetValue(@"1040");
                }
                catch
                {
                    throw new WCNCustomException(@"The Anritsu MT8870A is ONLY supported in the SCPI protocol.");
                }
            }

            // Opens the interface only if it is closed, so reconnecting does not reopen an open
            // link.
            if (!this.HWInterface.IsOpen())
            {
                this.HWInterface.Open();
            }

            // make sure we are in SCPI remote language.
            SendCommandCheckError("SYST:LANG SCPI");

            // Get ID
            string name = SendReceiveQuery("*IDN?");
            // The identity reply is only checked for the model digits; any reply without them
            // aborts before the signaling function is selected.
            if (!name.Contains("8870"))
                throw new WCNCustomException("Connection failed to Anritsu MT8870A! Response to ID query was: " + name);

            // Select signaling function : Signaling Rate Wave
            SendCommandCheckError("INST:SEL SRW");
        }

        // Disconnect to tester
        public void DisconnectToTester()
        {
            this.HWInterface.Close();
        }

        public string GetTesterVersion()
        {
            // Get ID
            string name = SendReceiveQuery("*IDN?");
            return name;
        }

        // Check if SCPI protocol is used
        public bool ScpiProtocolEnabled()
        {
            //These testers are ONLY ever used in SCPI mode. No need to implement.
            return false;
        }

        // Set RF port routing
        public void SetRFPortRouting(RFPortRouting routingOption)
        {
            //not implemented for this test instrument.
        }

        // Download waveform
        public void LoadArbWaveformFile(WLAN_RATE rate, string waveFileNamePath,  double samplingRateHz,  double percentageOfFullScale, out string wavefileMemoryHandle)
        {
            wavefileMemoryHandle = null;
            throw new WCNCustomException("This test instrument does not support Arbitrary Waveform generation.");
        }

        // Downoad waveform without trigger
        public void WaveformGenerationStart(string wavefileMemoryHandle,  int CHAIN_MASK, double signalLeveldBm,  double frequencyHz,  int numOfFramesZeroForContinuous)
        {
            throw new WCNCustomException("This test instrument does not support Arbitrary Waveform generation.");
        }

        public bool WaveformGenerationStop(bool forceStop)
        {
            throw new WCNCustomException("This test instrument does not support Arbitrary Waveform generation.");
        }
        
        // Check for errors
        protected void CheckForError(string scpiCommand)
        {
            // This reads the full error queue in one query. A reply starting with "0" means no
            // error; otherwise the text after the first comma is reported. A reply with no comma
            // would make s[1] throw IndexOutOfRangeException instead.
            base.WriteString("SYST:ERR:ALL?");
            string ret = base.ReadString();
            string[] s = ret.Split(',');

            // The comparison is exact, so a reply such as "+0" or one with trailing whitespace
            // counts as an error.
            if ((s[0]) != "0")
            {
                throw new WCNCustomException(string.Format("Error communicating with the device or command-" + scpiCommand + " failed with error message: {0}", s[1]));
            }
        }

        // Send SCPI query and receive response
        protected string SendReceiveQuery(string s)
        {
            base.WriteString(s);
            string ret = Receive();
            return ret;

        }

        // Send SCPI command to device and check for errors
        protected void SendCommandCheckError(string s)
        {
            base.WriteString(s);
            CheckForError(s);
        }

        // Receive query response
        protected string Receive()
        {
            //To accomodate long text responses we keep looking for response termination characters
            //rather than a quit duration/endtime policy
            StringBuilder ReceiveBuffer = new StringBuilder();

            // Despite its name, this holds the start time; the timeout below measures time elapsed
            // since it.
            DateTime Endtime = DateTime.UtcNow; // Record the start time of the receive operation

            while (true)
            {
                ReceiveBuffer.Append(base.ReadString());
                // This looks for the two-character text backslash-n, not a newline character. A
                // reply ending only in a real newline keeps the loop reading until
                // waitTimeReceiveComplete expires.
                if ((ReceiveBuffer.ToString().Contains("\\n")))
                {
                    break;
                }
                else
                {
                    // The timeout is checked only after a read returns, so a read that blocks can
                    // exceed it.
                    if ((DateTime.UtcNow - Endtime) > TimeSpan.FromMilliseconds(waitTimeReceiveComplete))
                        throw new WCNCustomException("Failed to receive complete query response in " + waitTimeReceiveComplete + " milliseconds");
                }
            }

            string value = ReceiveBuffer.ToString();
            return checkEndOffLineInd(value);

        }

        //Check for response end and Throw away end characters
        public string checkEndOffLineInd(string stringToBeEdited)
        {
            // Escaped two-character sequences are removed first, then real CR, LF and NUL
            // characters. All occurrences are removed, not just trailing ones, so for example
            // "1\r\n" becomes "1".
            if (stringToBeEdited.Contains("\\n"))
            {
                stringToBeEdited = stringToBeEdited.Replace("\\n", "");
            }

            if (stringToBeEdited.Contains("\\r"))
            {
                stringToBeEdited = stringToBeEdited.Replace("\\r", "");
            }

            if (stringToBeEdited.Contains("\\0"))
            {
                stringToBeEdited = stringToBeEdited.Replace("\\0", "");
            }
            if (stringToBeEdited.Contains("\r"))
            {
                stringToBeEdited = stringToBeEdited.Replace("\r", "");
            }

            if (stringToBeEdited.Contains("\n"))
            {
                stringToBeEdited = stringToBeEdited.Replace("\n", "");
            }

            if (stringToBeEdited.Contains("\0"))
            {
                stringToBeEdited = stringToBeEdited.Replace("\0", "");
            }

            return stringToBeEdited;
        }

        //Send raw bytes to the device
        protected void Send(byte[] buff)
        {
            foreach (byte bte in buff)
            {
                this.WriteByte(bte);
            }
        }

        /// <summary>
        /// Returns null when the option is absent; callers treat null and empty the same way.
        /// </summary>
        protected string GetConfigOptionString(string optionName)
        {
            string setting = null;
            if (OptionalConfigureInfoList.ContainsKey(optionName))
            {
                setting = OptionalConfigureInfoList[optionName];
            }

            return setting;
        }

        /// <summary>
        /// Sets outPort as a side effect, and VSGSet relies on it. An enum value outside 1 to 4
        /// leaves outPort unchanged and sends no routing.
        /// </summary>
        protected void SetRFPortVSG()
        {
            IQV_PORT_ENUM rfPort = GetRFPortConfig;

            switch (rfPort)
            {
                case IQV_PORT_ENUM.IQV_PORT1:
                    outPort = "PORT1";
                    SendCommandCheckError("ROUT:PORT:CONN:DIR PORT1, PORT1");
                    break;
                case IQV_PORT_ENUM.IQV_PORT2:
                    SendCommandCheckError("ROUT:PORT:CONN:DIR PORT2, PORT2");
                    outPort = "PORT2";
                    break;
                case IQV_PORT_ENUM.IQV_PORT3:
                    outPort = "PORT3";
                    // For ports 3 and 4 the two arguments are crossed and mirror SetRFPortVSA, so
                    // generator and analyzer use opposite directions of the 3/4 pair.
                    SendCommandCheckError("ROUT:PORT:CONN:DIR PORT4, PORT3");
                    break;
                case IQV_PORT_ENUM.IQV_PORT4:
                    outPort = "PORT4";
                    SendCommandCheckError("ROUT:PORT:CONN:DIR PORT3, PORT4");
                    break;

                default:
                    break;
            }
        }
        /// <summary>
        /// Sets inPort the same way SetRFPortVSG sets outPort.
        /// </summary>
        protected void SetRFPortVSA()
        {
            IQV_PORT_ENUM rfPort = GetRFPortConfig;

            switch (rfPort)
            {
                case IQV_PORT_ENUM.IQV_PORT1:
                    SendCommandCheckError("ROUT:PORT:CONN:DIR PORT1, PORT1");
                    inPort = "PORT1";
                    break;
                case IQV_PORT_ENUM.IQV_PORT2:
                    SendCommandCheckError("ROUT:PORT:CONN:DIR PORT2, PORT2");
                    inPort = "PORT2";
                    break;
                case IQV_PORT_ENUM.IQV_PORT3:
                    SendCommandCheckError("ROUT:PORT:CONN:DIR PORT3, PORT4");
                    inPort = "PORT3";
                    break;
                case IQV_PORT_ENUM.IQV_PORT4:
                    SendCommandCheckError("ROUT:PORT:CONN:DIR PORT4, PORT3");
                    inPort = "PORT4";
                    break;

                default:
                    break;
            }
        }

        protected string GetWavefilePathConfig()
        {
            string setting = GetConfigOptionString("WaveFilePath");
            if (string.IsNullOrEmpty(setting))
            {
                throw new WCNCustomException("Failed to find wavefilePath.  Please add an entry to the test instrument config file <OptionalConfigInfoList> section : <InfoItem Name=\"WaveFilePath\" Value =\"Full Path Name\" />");
            }

            return setting;
        }

        private IQV_PORT_ENUM getRFPortConfigFromFile()
        {
            IQV_PORT_ENUM retVal;
            string setting = GetConfigOptionString("RFPort");
            if (string.IsNullOrEmpty(setting))
            {
                throw new WCNCustomException("Failed to find RF Port information");
            }

            // Only the exact strings "1" to "4" are accepted; values such as " 1" or "PORT1"
            // throw.
            switch (setting)
            {
                case "1":
                    retVal = IQV_PORT_ENUM.IQV_PORT1;
                    break;

                case "2":
                    retVal = IQV_PORT_ENUM.IQV_PORT2;
                    break;

                case "3":
                    retVal = IQV_PORT_ENUM.IQV_PORT3;
                    break;

                case "4":
                    retVal = IQV_PORT_ENUM.IQV_PORT4;
                    break;

                default:
                    throw new WCNCustomException("The RF Port" + setting + " specified in config file doesn't exist");
            }

            return retVal;
        }
    }
}
