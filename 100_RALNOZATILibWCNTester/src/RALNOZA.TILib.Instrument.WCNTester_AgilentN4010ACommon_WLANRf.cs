/*
 * Drives an Agilent N4010 WLAN test set through the IInstrument interface.
 * OptionalConfigureInfoList must be assigned before ConnectToTester runs, because the VISA address
 * is read from it. ConnectToTester opens the instrument into the Inst field, presets it and
 * switches it to WLAN mode. GetTesterVersion reads from that field until DisconnectToTester
 * disposes it and clears it. The arbitrary-waveform members do no work and throw
 * WCNCustomException.
 */
namespace RALNOZA.TILib.WCNTester
{
    using Agilent.N4010.WLanTest;
    using RALNOZA.TILib.HWInterface;
    using RALNOZA.TILib.Instrument;
    using System.Collections.Generic;

    public class WCNTester_AgilentN4010ACommon : IInstrument
    {
        protected Agilent.N4010.WLanTest.Instrument Inst;
        private IHWInterface hwInterface;
        private Dictionary<string, string> optionalConfigureInfoList;

        public void ConnectToTester(bool wlan = false)
        {
            // The key must be present, or a null address goes to the constructor.
            string visaAddress = this.GetConfigOptionString("InstrumentVisaString");
            this.Inst = new Agilent.N4010.WLanTest.Instrument(visaAddress, false, true, false, false, true);
            // The preset comes first, so WLAN mode is set on a freshly reset instrument.
            this.Inst.Preset();
            this.Inst.SetWlanMode();
        }

        public void DisconnectToTester()
        {
            // Setting Inst to null after Dispose means a second call does nothing.
            if (this.Inst != null)
            {
                this.Inst.Dispose();
                this.Inst = null;
            }
        }

        public string GetTesterVersion()
        {
            // This needs a connected Inst. It joins four identity fields, giving "manufacturer,
            // model, serial, firmware".
            return (this.Inst.InstrumentManufacturer + ", " + this.Inst.InstrumentModel + ", " + this.Inst.InstrumentSerialNumber + ", " + this.Inst.InstrumentFirmwareRevision);
        }

        public bool ScpiProtocolEnabled()
        {
            return false;
        }

        public void SetRFPortRouting(RFPortRouting routingOption)
        {
        }

        protected string GetConfigOptionString(string optionName)
        {
            // A missing option gives null instead of an exception, but the dictionary itself must
            // not be null.
            string str = null;
            if (this.OptionalConfigureInfoList.ContainsKey(optionName))
            {
                str = this.OptionalConfigureInfoList[optionName];
            }
            return str;
        }

        public IHWInterface HWInterface
        {
            get
            {
                return this.hwInterface;
            }
            set
            {
                this.hwInterface = value;
            }
        }

        public Dictionary<string, string> OptionalConfigureInfoList
        {
            get
            {
                return this.optionalConfigureInfoList;
            }
            set
            {
                this.optionalConfigureInfoList = value;
            }
        }

        public void LoadArbWaveformFile(WLAN_RATE rate, string waveFileNamePath, double samplingRateHz, double percentageOfFullScale, out string wavefileMemoryHandle)
        {
            wavefileMemoryHandle = null;
            // Callers must not use any of the waveform-generation members with this instrument.
            throw new WCNCustomException("This test instrument does not support Arbitrary Waveform generation.");
        }

        public void WaveformGenerationStart(string wavefileMemoryHandle, int CHAIN_MASK, double signalLeveldBm, double frequencyHz, int numOfFramesZeroForContinuous)
        {
            throw new WCNCustomException("This test instrument does not support Arbitrary Waveform generation.");
        }

        public bool WaveformGenerationStop(bool forceStop)
        {
            throw new WCNCustomException("This test instrument does not support Arbitrary Waveform generation.");
        }
    }
}
