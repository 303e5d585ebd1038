using System;
namespace RALNOZA.TILib.WCNTester
{
    /// <summary>
    /// Interface for WCN Tester that extends to include WPAN 15.4 support
    /// </summary>
    public interface IWCNTesterInterface_WPAN_15p4 : IWCNTester
    {
        /// <summary>
        /// Configures the Vector Signal Analyzer.
        /// </summary>
        /// <param name="rfFreqMHz">The center frequency of the signal in MHz</param>
        /// <param name="expectedPowerLeveldB">The power level of the signal (terminal losses subtracted)</param>
        /// <param name="externalAttenuation">The external attenuation of the measurement path (total losses between DUT and analyzer, in dB)</param>
        /// <param name="triggerLevelDb">Burst detection trigger level</param>
        /// <param name="triggerPreTime">Extends the VSA IQ acquisition to include the specified number of seconds before the actual trigger is detected</param>
        void SetVSA(double rfFreqMHz, double expectedPowerLeveldB, double externalAttenuation, double triggerLevelDb, double triggerPreTime);

        /// <summary>
        /// Do a TX power level, EVM, Modulation Spectrum Margin, Frequency Error measurement.  
        /// A packet type and a channel number. 
        /// It return measured avg power, EVM of symbol, SHR/PH, and PSDU, phase/clock offset (Nr/a now), 
        /// GFSK mean/peak DEV, ZIGBEE PSD (in aMean/peak),
        /// SymbolClockError, LOLeakage, Modulation Spectrum Margin, and Frequency Error
        /// </summary>
        /// <param name="channel">The 15.4 channel to make the measurement in.</param>
        /// <param name="packetType">The 15.4 packet type to make the measurement with </param>
        /// <param name="numberOfAverages">The number of measurements to be averaged</param>
        /// <param name="avgPower">Return an output avg power (channel power) for Zibgee/802.15.4/GFSK es modes; Nr/a for ble mode</param>
        /// <param name="EVM_All">Return an output EVM for whole packet from SHR through PSDU.  In Ble/GFSK mode, it is FSK Error</param>
        /// <param name="EVM_PSDU">Return an output EVM for PSDU part at subcarrer 26-53 only.  In Ble/GFSK mode, it is Nr/a</param>
        /// <param name="EVM_SHR_PHR">Return an output EVM for SHR and PHR part at subcarrer 26-37 only.  In Ble/GFSK mode, it is Nr/a</param>
        /// <param name="EVMOffset_All">Return an output EVM offset for whole packet from SHR through PSDU.  In Ble/GFSK mode, it is Nr/a</param>
        /// <param name="EVMOffset_PSDU">Return an output EVM offset for PSDU part at subcarrer 26-53 only.  In Ble/GFSK mode, it is Nr/a</param>
        /// <param name="EVMOffset_SHR_PHR">Return an output EVM offset for SHR and PHR part at subcarrer 26-37 only.  In Ble/GFSK mode, it is Nr/a</param>
        /// <param name="freqError">Return an output average freq error for measurement window.  In Ble/GSK mode, it is nr/a.</param>
        /// <param name="symbolClockError">Return an output average symbol clock error for measurement window.  In Ble/GSK mode, it is nr/a.</param>
        /// <param name="LOLeakage">Return an output LO Leakage for measurement window in Zigbee mode.  In all other modes, it is nr/a.</param>
        /// <param name="SpecMargin_Lower">Return an output lower margin - multiple lower margins representing frequency errors for the length of the packet </param>
        /// <param name="SpecMargin_Upper">Return an output upper margin - multiple upper margins representing frequency errors for the length of the packet</param>
       
        void MeasureTxPowerEVMFreqError(double channel,
                WPAN_15p4_PacketType packetType,
                int numberOfAverages,
                out double avgPower,
                out double EVM_All,
                out double EVM_PSDU,
                out double EVM_SHR_PHR,
                out double EVMOffset_All,
                out double EVMOffset_PSDU,
                out double EVMOffset_SHR_PHR,
                out double freqError,
                out double symbolClockError,
                out double LOLeakage,
                out double SpecMargin_Lower,
                out double SpecMargin_Upper
                );

        /// <summary>
        ///  Configures the Vector Signal Generator.
        /// </summary>
        /// <param name="frequencyMHz">The center frequency of the RF Signal</param>
        /// <param name="signalLeveldBm">The power level of the signal (terminal losses subtracted)</param>
        void VSGSet(double frequencyMHz, double signalLeveldBm);

        /// <summary>
        /// Control for the VSG to enables/disables/fires transmission.
        /// </summary>
        /// <param name="enable">Specifies to turn on or off the transmissions.</param>
        /// <param name="numOfFramesZeroForContinuous">either a) set to 0 for continuous mode and will continue to transmit until rfEnable is set to false
        /// or b) set to 1 to 2147483647 once the VSG has transmitted the packets specified.</param>
        void VSGEnableRF(bool enable, int numOfFramesZeroForContinuous);

        /// <summary>
        /// Identifies when the VSG has finished sending packets.
        /// </summary>
        /// <returns>Returns true if VSG has finished sending packets.</returns>
        bool VSGSentDone();

        /// <summary>
        /// Modulate bitstream to IEEE 802.15.4 standard packet.
        /// </summary>
        /// <param name="packetType">the packet type to be modified in the VSG</param>
        void VSGModulationSet(WPAN_15p4_PacketType packetType);

        /// <summary>
        /// Set the file path string parameter that is used to path a routing configuration file
        /// </summary>
        /// <param name="configurationFilePath">Path to the routing configuration file</param>
        void SetExternalRoutingConfigFile(string configurationFilePath);


        /// <summary>
        /// Set the index of the device connected to the Device Under Test.
        /// </summary>
        /// <param name="dutIndex">Index of the device connected to the Device Under Test.</param>
        void SetDutIndex(int dutIndex);
    }
}
