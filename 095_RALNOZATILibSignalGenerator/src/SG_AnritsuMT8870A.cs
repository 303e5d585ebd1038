/*
 * Drives the MT8870A as a signal generator through SCPI text commands. ConnectToTester connects
 * lazily: the first call opens the interface, selects SCPI, checks the identity reply, routes the
 * RF port named by the "RFPort" configuration option and enables the sequence outputs on that
 * port. Every implemented setter calls it first, so that setup always runs before any other
 * command. After each write, CheckForError reads the error queue and throws when it reports an
 * error. DisconnectToTester closes the interface and clears the flag so the next call runs the
 * full setup again.
 */
using System;
using RALNOZA.TILib.InterfaceDefinitions;
using RALNOZA.TILib.LibraryManager;
using RALNOZA.TILib.Instrument;

namespace RALNOZA.TILib.SignalGenerator
{
    public class SG_AnritsuMT8870A : IEEE488Instrument, ISignalGenerator
    {
        /// <summary>
        /// Port numbers 1 to 4, matching the "RFPort" configuration values "1" to "4".
        /// </summary>
        public enum IQV_PORT_ENUM { IQV_PORT1 = 1, IQV_PORT2 = 2, IQV_PORT3 = 3, IQV_PORT4 = 4 }


        #region ISignalGenerator Members

        public SGAmplitudeUnits AmplitudeUnits
        {
            get
            {
                throw new NotImplementedException("The method or operation is not implemented.");
            }
            set
            {
                throw new NotImplementedException("The method or operation is not implemented.");
            }
        }

        public void EnableModulation(bool onOff)
        {
            ConnectToTester();

            string op;

            // On selects the ARB baseband mode and off selects CW, so "modulation off" here means
            // a plain carrier.
            if (onOff) op = "SOUR:GPRF:GEN:BBM ARB";
            else op = "SOUR:GPRF:GEN:BBM CW";

            WriteString(op);
            CheckForError(op);
        }

        public void EnablePulseModulation(bool onOff)
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        public void EnableRFOutput(bool onOff)
        {
            // Lazy: after the first successful call it returns at once, so calling it from each
            // setter costs nothing.
            ConnectToTester();//must be called before any other SCPI commands

            string op;
            if (onOff) op = "SOUR:GPRF:GEN:STAT ON";
            else op = "SOUR:GPRF:GEN:STAT OFF";

            WriteString(op);
            CheckForError(op);
        }

        public double GetAmplitude()
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        public double GetFrequency(SGFrequencyUnits freqUnit)
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        public SGModulationType GetModulationType()
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        public bool IsModulationEnabled()
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        public bool IsRFOutputEnabled()
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        public void LockAttenuator(bool locked)
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        /// <summary>
        /// Limits in hertz, 10 MHz to 6 GHz; SetFrequency does not check against them.
        /// </summary>
        public double MaxFreqRange
        {
            get { return 6e9; }
        }

        public double MinFreqRange
        {
            get { return 1e7; }
        }

        public void SetAMModulationParams(double rateKhz, double depthPCT)
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        public void SetAmplitude(double level)
        {
            ConnectToTester();

            // Level is sent with the invariant culture and without a range check; any rejection
            // comes back through CheckForError.
            string op = "SOUR:GPRF:GEN:RFS:LEV " + level.ToString(System.Globalization.CultureInfo.InvariantCulture);
            WriteString(op);
            CheckForError(op);
        }

        public void SetFrequency(double freq, SGFrequencyUnits freqUnit)
        {
            ConnectToTester();

            string op = null;
            // Converts to hertz before sending, e.g. 2.4 GHz becomes "SOUR:GPRF:GEN:RFS:FREQ
            // 2400000000".
            switch (freqUnit)
            {
                case SGFrequencyUnits.Hz: op = "SOUR:GPRF:GEN:RFS:FREQ " + freq.ToString(System.Globalization.CultureInfo.InvariantCulture); break;
                case SGFrequencyUnits.KHz: op = "SOUR:GPRF:GEN:RFS:FREQ " + (freq * 1e3).ToString(System.Globalization.CultureInfo.InvariantCulture); break;
                case SGFrequencyUnits.MHz: op = "SOUR:GPRF:GEN:RFS:FREQ " + (freq * 1e6).ToString(System.Globalization.CultureInfo.InvariantCulture); break;
                case SGFrequencyUnits.GHz: op = "SOUR:GPRF:GEN:RFS:FREQ " + (freq * 1e9).ToString(System.Globalization.CultureInfo.InvariantCulture); break;
            }

            WriteString(op);
            CheckForError(op);
        }

        public void SetModulationType(SGModulationType modulation)
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        #endregion

        /// <summary>
        /// The parameter is the command just sent and appears only in the error message. A reply
        /// whose first comma-separated field is "0" passes; otherwise the second field is used as
        /// the message when present, else the whole reply.
        /// </summary>
        private void CheckForError(string err)
        {
            WriteString("SYST:ERR:ALL?");

            string abc = ReadString();
            string[] dummyArr = abc.Split(',');
            if (dummyArr[0] != "0")
            {
                throw new Exception(string.Format("Error communicating with the device or command-" + err + " not accepted, error message: {0}", dummyArr.Length > 1 ? dummyArr[1] : abc));
            }
        }

        /// <summary>
        /// Set true only at the end of ConnectToTester, so a setup that throws part-way leaves it
        /// false and the next call retries the whole sequence.
        /// </summary>
        bool connecttoTester = false;       //Flag to track connect order.

        /// <summary>
        /// Port name chosen by SetRFPortVSG; ConnectToTester uses it right after that call to
        /// enable the outputs.
        /// </summary>
        private string outPort;

        public void ConnectToTester()
        {
            if (connecttoTester) return;

            if (!this.HWInterface.IsOpen()) this.HWInterface.Open();

            WriteString("SYST:LANG SCPI");
            WriteString("*IDN?");
            string retVal = ReadString();
            // Any identity reply without "8870" throws, and the connected flag stays false.
            if (!retVal.Contains("8870"))
                throw new Exception("Connection failed to Anritsu MT8870A! Response to ID query was: " + retVal);

            WriteString("INST:SEL SRW");

            SetRFPortVSG();
            // Enables output entries 1,1 and 1,2 of the RX sequence on the configured port;
            // SetRFPortVSG must run first so outPort is set.
            WriteString("SOUR:GPRF:GEN:SEQ:RX:OUTP:STAT 1,1," + outPort);
            WriteString("SOUR:GPRF:GEN:SEQ:RX:OUTP:STAT 1,2," + outPort);
            connecttoTester = true;
        }

        public void DisconnectToTester()
        {
            if (!connecttoTester) return;

            // Closes the interface without sending a command, and clears the flag so the next
            // setter reconnects and reroutes the port.
            this.HWInterface.Close();
            connecttoTester = false;
        }

        /// <summary>
        /// Returns null when the option is absent, which getRFPortConfigFromFile treats as missing
        /// configuration.
        /// </summary>
        protected string GetConfigOptionString(string optionName)
        {
            string returnValue = null;
            if (this.OptionalConfigureInfoList.ContainsKey(optionName))
            {
                returnValue = this.OptionalConfigureInfoList[optionName];
            }
            return returnValue;
        }

        /// <summary>
        /// Routes the chosen port to itself for the generator and records its name in outPort.
        /// </summary>
        protected void SetRFPortVSG()
        {
            switch (GetRFPortConfig)
            {
                case IQV_PORT_ENUM.IQV_PORT1:
                    outPort = "PORT1";
                    WriteString("ROUT:PORT:CONN:DIR PORT1, PORT1");
                    break;
                case IQV_PORT_ENUM.IQV_PORT2:
                    WriteString("ROUT:PORT:CONN:DIR PORT2, PORT2");
                    outPort = "PORT2";
                    break;
                case IQV_PORT_ENUM.IQV_PORT3:
                    outPort = "PORT3";
                    WriteString("ROUT:PORT:CONN:DIR PORT3, PORT3");
                    break;
                case IQV_PORT_ENUM.IQV_PORT4:
                    outPort = "PORT4";
                    WriteString("ROUT:PORT:CONN:DIR PORT4, PORT4");
                    break;
            };
        }

        /// <summary>
        /// Re-reads the configuration on every access, so nothing is cached.
        /// </summary>
        public IQV_PORT_ENUM GetRFPortConfig
        {
            get
            {
                return getRFPortConfigFromFile();
            }
        }

        private IQV_PORT_ENUM getRFPortConfigFromFile()
        {
            IQV_PORT_ENUM rfPortConfig;
            string tmpInterface = GetConfigOptionString("RFPort");
            if (string.IsNullOrEmpty(tmpInterface)) throw new Exception("Failed to find RF Port information");

            // Only the exact strings "1" to "4" are accepted; values such as " 1" or "PORT1" fall
            // through to the exception.
            switch (tmpInterface)
            {
                case "1":
                    rfPortConfig = IQV_PORT_ENUM.IQV_PORT1;
                    break;
                case "2":
                    rfPortConfig = IQV_PORT_ENUM.IQV_PORT2;
                    break;
                case "3":
                    rfPortConfig = IQV_PORT_ENUM.IQV_PORT3;
                    break;
                case "4":
                    rfPortConfig = IQV_PORT_ENUM.IQV_PORT4;
                    break;
                default:
                    throw new Exception("The RF Port" + tmpInterface + " specified in config file doesn't exist");
            }
            return rfPortConfig;
        }
        public void SetIntoSGMode()
        {
            throw new NotImplementedException();
        }

        public void SetVSGModuleNumber(int moduleNumber = 1)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Explicit interface member that forwards ISignalGenerator.Reset to the inherited
        /// instrument reset.
        /// </summary>
        void ISignalGenerator.Reset()
        {
            base.Reset();
        }
    }
}
