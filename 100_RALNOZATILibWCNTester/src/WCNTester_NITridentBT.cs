using System;
using RALNOZA.TILib.LibraryManager;
using NationalInstruments.Examples.ni80211BTAnalysis;
using NationalInstruments.Examples.ni80211WLANAnalysis;
using NationalInstruments.Examples.ni80211WLANGeneration;
using NationalInstruments.Examples.ni80211BTGeneration;
using NationalInstruments.Examples.ni80211WLANBTMeasure;
using RALNOZA.TILib.GenericInterface;

namespace RALNOZA.TILib.WCNTester
{
    /// <summary>
    /// WCNTester_NITridentBT is an interface class to the NI Trident BT wcn tester.  
    /// Any new feature need to be added to the generic interface and implemented in this interface
    /// </summary>
    public partial class WCNTester_NITridentBT :
        WCNTester_NITridentCommon,
        IOptionalConfigInfo,
        IWCNTesterInterface_BT,
        IWCNTesterInterface_BT_NS,
        IWCNTesterInterface_BLE,
        IWCNTesterInterface_BT_WLAN,
        IWCNTester
    {
        #region Private members
        /// <summary>
        /// The analysis and generation forms are created with the object and are reused for every
        /// measurement.
        /// </summary>
        NationalInstruments.Examples.ni80211BTAnalysis.MainForm BTAfrm =
            new NationalInstruments.Examples.ni80211BTAnalysis.MainForm((NationalInstruments.Examples.ni80211WLANBTMeasure.MainForm.BTPacketType)4);
        NationalInstruments.Examples.ni80211BTGeneration.MainForm BTGfrm =
            new NationalInstruments.Examples.ni80211BTGeneration.MainForm((NationalInstruments.Examples.ni80211WLANBTMeasure.MainForm.BTPacketType)4);
        /// <summary>
        /// Both fields are set only by SetBTVSA. Until it is called the channel is 0 and the loss
        /// is 0 dB.
        /// </summary>
        int txChannelNumber;
        double pathLoss;
        #endregion Private members

        #region for new interface support
        /// <summary>
        /// For NI Trident, there is not a cascaded PM, function is empty
        /// </summary>
        /// <param name="configurationFilePath"></param>
        public void SetExternalRoutingConfigFile(string configurationFilePath)
        { 
        }

        public void SetDutIndex(int dutindex)
        {
        }

        public void SetActivePortMaskRouting()
        {
        }
        
        /// <summary>
        /// Get bluetooth address in byte array format from the wavefile
        /// </summary>
        /// <returns>
        /// byte[6] containing the BT address 
        /// </returns>
        public byte[] GetWaveformBluetoothAddress()
        {
            // A missing key gives null here, which is turned into an exception.
            string BTAddress = GetConfigOptionString(@"WaveformBluetoothAddress");
            if (null == BTAddress)
            {
                throw new WCNCustomException("Failed to find Bluetooth address from the config file");
            }
            string BTAP = BTAddress;

            string[] tempstring = BTAP.Split(',');
            // Exactly six comma-separated hex octets are required; any other count is rejected
            // before parsing.
            if (tempstring.Length != 6)
            {
                throw new WCNCustomException(
                    "Bluetooth address listed in the waveform file is not in correct format, Sample : BD,35,9C,BD,35,9C");
            }

            byte[] tempstring2 = new byte[6];
            for (int k = 0; k < 6; k++)
            {
                // Byte order is reversed, so the first listed octet lands in byte 5. Non-hex text
                // throws a FormatException.
                tempstring2[5 - k] = byte.Parse(tempstring[k], System.Globalization.NumberStyles.HexNumber);
            }
            return tempstring2;
        }

        /// <summary>
        /// Make the Δf1_avg measurement
        /// </summary>
        public double MeasureDeltaF1Average(double txChannel, BTPacketType packetType)
        {
            // A fractional channel is truncated by the int cast.
            return BTAfrm.MeasureDeltaF1Average((int)txChannel, packetType);
        }


        /// <summary>
        /// Make the Δf2_max measurement
        /// </summary>
        public double MeasureDeltaF2Max(double txChannel, BTPacketType packetType)
        {
            return BTAfrm.MeasureDeltaF2Max((int)txChannel, packetType);
        }


        /// <summary>
        /// Measures the EDR average DEVM.
        /// </summary>
        public double MeasureEDRAverageDEVM(double txChannel, BTPacketType packetType)
        {
            double result = -999;
            result = BTAfrm.MeasureEDRAverageDEVM((int)txChannel, packetType);
            // The analyzer's figure is divided by 100, for example 5 becomes 0.05. The -999 start
            // value is always overwritten.
            return result / 100.0;
        }

        /// <summary>
        /// Measures EDR peak DEVM and also Average DEVM.
        /// </summary>
        public void MeasureEDRDEVM(BTPacketType packetType, out double PeakDEVM, out double AverageDEVM)
        {
            // Uses the channel stored by SetBTVSA, not one passed in, so SetBTVSA must run first.
            BTAfrm.MeasureEDRDEVM(txChannelNumber, packetType, out PeakDEVM, out AverageDEVM);
            // Both results are scaled by 1/100, the same as the single DEVM methods.
            PeakDEVM = PeakDEVM / 100.0;
            AverageDEVM = AverageDEVM / 100.0;
        }


        /// <summary>
        /// Measures the EDR Peak DEVM.
        /// </summary>
        public double MeasureEDRPeakDEVM(double txChannel, BTPacketType packetType)
        {
            double result = -999;
            result = BTAfrm.MeasureEDRPeakDEVM((int)txChannel, packetType);
            // Scaled by 1/100, the same as the average DEVM.
            return result / 100.0;
        }

        /// <summary>
        /// Makes the GFSK carrier drift measurement
        /// </summary>
        public double MeasureGFSKCarrierDrift(double txChannel, BTPacketType packetType)
        {
            return BTAfrm.MeasureGFSKCarrierDrift((int)txChannel, packetType);
        }

        /// <summary>
        /// Measures Delta F2 and carrier drift
        /// </summary>
        public void MeasureGFSKDeltaF2AndCarrierDrift(int txChannel, BTPacketType packetType, out double DeltaF2, out double CarrierDrift, out double CarrierDriftRate)
        {
            // The drift rate is not measured and always reports -999.
            CarrierDriftRate = -999;            
            BTAfrm.MeasureGFSKDeltaF2AndCarrierDrift(txChannel, packetType, out DeltaF2, out CarrierDrift);            
        }


        /// <summary>
        /// Make the initial carrier frequency tolerance measurement
        /// </summary>
        public double MeasureInitialCarrierFrequencyTolerance(double txChannel, BTPacketType packetType)
        {
            return BTAfrm.MeasureInitialCarrierFrequencyTolerance((int)txChannel, packetType);
        }


        /// <summary>
        /// Make the Output power measurement
        /// </summary>
        public double MeasureOutputPower(double txChannel, BTPacketType packetType)
        {
            // Like the combined power method, the stored path loss is added here.
            return BTAfrm.MeasureOutputPower((int)txChannel, packetType) + pathLoss;  //add path loss
        }

        /// <summary>
        /// Make the Output power and initial carrier frequency tolerance measurements 
        /// </summary>
        public void MeasurePowerAndInitialCarrierFrequencyTolerance(
            int txChannel,
            BTPacketType packetType,
            out double PowerdBm,
            out double FrequencyTolerance)
        {
            BTAfrm.MeasurePowerAndInitialCarrierFrequencyTolerance(txChannel, packetType, out PowerdBm, out FrequencyTolerance);
            // Adds the loss stored by SetBTVSA; without that call it adds 0 dB.
            PowerdBm = PowerdBm + pathLoss;  //add path loss
        }

        /// <summary>
        /// Sets the VSG modulation according to the BT packet type
        /// </summary>
        public void VSGModulationSet(BTPacketType packetType, bool btContinuous)
        {
            // btContinuous is not used.
            BTGfrm.VSGLoadWaveform(packetType);
        }

        /// <summary>
        /// Make the Carrier Frequency and drift measurements. 
        /// </summary>
        public void LE_MeasureCarrierFrequencyAndDrift(
            int txChannel,
            out double frequencyOffsetKHz,
            out double driftFnMaxKHz,
            out double driftF0_FnMaxKHz,
            out double driftF1_F0MaxKHz,
            out double driftF1_Fn5KHz,
            LePhyTypeOptions phyType)
        {
            // phyType is ignored; the analyzer gets only the channel.
            BTAfrm.LE_MeasureCarrierFrequencyAndDrift(txChannel, out frequencyOffsetKHz, out driftFnMaxKHz, out driftF0_FnMaxKHz, out driftF1_F0MaxKHz, out driftF1_Fn5KHz);
        }

        /// <summary>
        /// Make the delta F1 average measurements in LE modulation mode
        /// </summary>
        public double LE_MeasureDeltaF1Average(int txChannel, LePhyTypeOptions phyType)
        {
            return BTAfrm.LE_MeasureDeltaF1Avg(txChannel);
        }

        /// <summary>
        /// Make the Δf2_avg measurement
        /// </summary>
        public void LE_MeasureDeltaF2CarrierFrequencyAndDrift(
            int txChannel,
            out double deltaF2,
            out double frequencyOffset,
            out double frequencyDrift,
            out double maxDriftRate,
            out double initialFrequencyOffset,
            LePhyTypeOptions phyType)
        {
            // Not measured, so it always reports -999.
            initialFrequencyOffset = -999;
            BTAfrm.LE_MeasureDeltaF2CarrierFrequencyAndDrift(txChannel, out deltaF2, out frequencyOffset, out frequencyDrift, out maxDriftRate);
        }

        /// <summary>
        /// Make the delta F2 max measurement in LE modulation mode
        /// </summary>        
        public double LE_MeasureDeltaF2Max(int txChannel, LePhyTypeOptions phyType)
        {
            return BTAfrm.LE_MeasureDeltaF2Max(txChannel);
        }

        /// <summary>
        /// Make the output power measurement in LE modulation mode, path loss included
        /// </summary>       
        public double LE_MeasureOutputPower(int txChannel, LePhyTypeOptions phyType)
        {
            double powerMeasured = BTAfrm.LE_MeasureOutputPower(txChannel);
            // Adds the stored loss, for example -2 dBm measured plus 6 dB gives 4 dBm.
            return powerMeasured + pathLoss;  //add path loss
        }

        /// <summary>
        /// Not Supported
        /// </summary>       
        public void SetLEPayloadExtension(int lePayload=37)
        {

        }
        /// <summary>
        /// Sets the BT Vector Signal Analyzer. 
        /// </summary>
        /// <param name="rfFreqMHz">Txchannel converted to frequency</param>
        /// <param name="expectedPowerLeveldB"></param>
        /// <param name="externalAttenuation"></param>
        /// <param name="triggerLevelDb"></param>
        /// <param name="triggerPreTime"></param>
        public void SetBTVSA(double rfFreqMHz,
            double expectedPowerLeveldB,
            double externalAttenuation,
            double triggerLevelDb,
            double triggerPreTime)
        {
            //tx channel number is derived from rfFreqMHz as following
            txChannelNumber = (int)(rfFreqMHz - 2402);
            //triggerLevelDb and triggerPreTime are ignored
            pathLoss = externalAttenuation;
        }

        /// <summary>
        /// Not used by this tester.
        /// </summary>
        /// <param name="dirty"></param>
        /// <param name="isQTISCPI"></param>
        public void SetLEDirtyOrClean(bool dirty, out bool isQTISCPI)
        {
            // Always false; this tester has no SCPI path.
            isQTISCPI = false;
        }

        /// <summary>
        /// Not used by this tester.
        /// </summary>
        /// <param name="status"></param>
        /// <param name="isQTISCPI"></param>
        public void SetPERIntegrity(bool status, out bool isQTISCPI)
        {
            // Always false; nothing is configured.
            isQTISCPI = false;
        }

        /// <summary>
        /// Loads the VSG waveform. 
        /// </summary>
        public void VSGLoadWaveform(string ConfigFileKey)
        {
            // ConfigFileKey is ignored and the same fixed packet type is always loaded.
            BTGfrm.VSGLoadWaveform((NationalInstruments.Examples.ni80211WLANBTMeasure.MainForm.BTPacketType)27);
        }

        public void VsgEnableRfPortMask(uint vsgPortMask, bool rfEnable, int numOfFramesZeroForContinuous)
        {
            // The port mask is ignored.
            VSGEnableRF(rfEnable, numOfFramesZeroForContinuous);
        }
        

        /// <summary>
        /// Enable/disable RF for VSG 
        /// </summary>
        /// <param name="enable">
        /// True to enable VSG RF output, false to disable VSG RF output
        /// </param>
        public void VSGEnableRF(bool enable, int numOfFramesZeroForContinuous)
        {
            BTGfrm.VSGEnableRF(enable, numOfFramesZeroForContinuous);
        }


       
        /// <summary>
        ///  Return VSG frame signal sent status.        
        /// </summary>
        /// <returns>
        /// 1=Test VSG sgnal sent ,   0=Test VSG generator is currently sending signal or waiting to be triggered.
        /// </returns>
        public bool VSGSentDone()
        {
           // True once the frame has been sent; false while sending or waiting for a trigger.
           return BTGfrm.VSGSentDone();
        }
        
        
        /// <summary>
        /// Set the VSG(Vector Signal Generator) center frequency and signal level
        /// </summary>
        /// <param name="frequencyMHz">VSG center frequency in MHz</param>
        /// <param name="signalLeveldBm">VSG signal level in dBm</param>
        public void VsgSetPortMask(uint vsgPortMask, double frequencyMHz, double signalLeveldBm)
        {
            // The port mask is ignored.
            VSGSet(frequencyMHz, signalLeveldBm);
        }


        /// <summary>
        /// Set the VSG(Vector Signal Generator) center frequency and signal level
        /// </summary>
        /// <param name="frequencyMHz">VSG center frequency in MHz</param>
        /// <param name="signalLeveldBm">VSG signal level in dBm</param>
        public void VSGSet(double frequencyMHz, double signalLeveldBm)
        {
            BTGfrm.VSGSet(frequencyMHz, signalLeveldBm);
        }

        /// <summary>
        /// Gets the tester firmware version
        /// </summary>
        /// <returns></returns>
        public string GetTesterVersion()
        {
            // The version comes from the generation form, not from an identification query.
            return BTGfrm.GetVersion();
        }

        /// <summary>
        /// does nothing for this class
        /// </summary>
        /// <returns></returns>
        public bool ScpiProtocolEnabled()
        {
            // Always false, so SCPI-only calls are not routed to this tester.
            return false;
        }

        public void SetLEPhyMode(LePhyTypeOptions phyMode)
        {
        }
        #endregion for new interface support

    }//WCNTester_NITridentBT

}//RALNOZA.TILib.WCNTester namespace
