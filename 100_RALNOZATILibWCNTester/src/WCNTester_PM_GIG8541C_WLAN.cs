using System;

using RALNOZA.TILib.WCNTester;
using RALNOZA.TILib.LibraryManager;


namespace RALNOZA.TILib.WCNTester
{
    /// <summary>
    /// WCNTester_PM_GIG8541C_WLAN is an interface class to the GIG8541C power meter for WLAN.  
    /// Any new feature need to be added to the generic interface and implemented in this interface
    /// </summary>
    public partial class WCNTester_PM_GIG8541C_WLAN : WCNTester_PM_GIG8541C_Common,
        IWCNTesterInterface_WLAN,
        IWCNTesterInterface_BT_WLAN,
        IWCNTester
    {
        #region Interface Methods - IWCNTesterInterface_WLAN

        /// <summary>
        /// Measure WLAN output power - instantaneous (avg & peak)
        /// </summary>
        public void MeasurePower(
            WLAN_RATE       rate, 
            double          chFreqMHz, 
            double          powerLevelDBm, 
            ChainMask       chainMask, 
            TriggerType     triggerType,           
            double[]        pathLossDB, 
            double[]        vsaTriggerLevelDB,
            bool shortGuardInterval,
            out double[]  powerAvEachBurst, 
            out double[]  powerPkEachBurst)
        { 
            // Every slot starts at -999 as a not-measured marker; only slot 0 is ever filled.
            powerPkEachBurst = new double[] {-999, -999,-999,-999};

            powerAvEachBurst = new double[] {-999, -999,-999,-999};
            // Raw readings are taken before the chain check, so an illegal mask still costs a
            // measurement.
            powerAvEachBurst[0] = MeasurePower();
            powerPkEachBurst[0] = MeasurePeakPower();

            int index;
            // Maps a single chain to its pathLossDB slot, for example Chain_3 to index 2. Combined
            // masks fall to -1 and are rejected.
            switch (chainMask)
            {
                case ChainMask.Chain_4:
                    index = 3;
                    break;
                case ChainMask.Chain_3:
                    index = 2;
                    break;
                case ChainMask.Chain_2:
                    index = 1;
                    break;
                case ChainMask.Chain_1:
                    index = 0;
                    break;
                default:
                    index = -1;
                    break;
            }
            // pathLossDB must hold at least index+1 entries or the addition below throws.
            if (index > 3 || index < 0)
                throw new Exception("Illegal chain mask for single channel power meter");

            // Loss is added in dB, so a 12.5 dBm reading with 3 dB loss reports 15.5 dBm. Average
            // and peak get the same correction.
            powerAvEachBurst[0] += pathLossDB[index];
            powerPkEachBurst[0] += pathLossDB[index];
         }

        /// <summary>
        /// Set VSG modulation for multiple ports with port bonding
        /// </summary>
        public void SetVsgModulationPortMask(uint vsgPortMask, WLAN_RATE rate, uint[] portBonding)
        {
            // Multi-port bonding needs SCPI, which this meter never enables.
            throw new WCNCustomException("This SetVsgModulationPortMask() for multi-port, is only supported in the SCPI protocol.");
        }

        /// <summary>
        /// Set VSG modulation with port mask
        /// </summary>
        public void SetVsgModulationPortMask(uint vsgPortMask, WLAN_RATE rate)
        {
            // The port mask is cast straight to ChainMask, so its bits must match that enum's
            // values.
            SetVSGModulation(rate, (ChainMask)vsgPortMask);
        }

        /// <summary>
        /// Set VSG modulation mode to enable/disable STBC and specify FEC coding top 
        /// </summary>
        /// <param name="FECCodingType">
        /// Set FEC coding to be convolutional/BCC (false) or LDPC(true)
        /// </param>
        /// <param name="STBC">
        /// Set STBC to be off/on
        /// </param>
        public void SetVsgModulationModePortMask(uint vsgPortMask, bool FECCodingType, STBC_Enable STBC)
        {
            // The port mask is ignored here.
            SetVSGModulationMode(FECCodingType, STBC);
        }

        /// <summary>
        /// Set the VSG(Vector Signal Generator) center frequency and signal level
        /// </summary>
        /// <param name="vsgPortMask">VSG port mask</param>
        /// <param name="frequencyMHz">VSG center frequency in MHz</param>
        /// <param name="signalLeveldBm">VSG signal level in dBm</param>
        public void VsgSetPortMask(uint vsgPortMask, double[] frequencyMHz, double[] signalLeveldBm)
        {
            // Per-port frequencies need SCPI, which this meter never enables.
            throw new WCNCustomException("This VsgSetPortMask() for multi-port, is only supported in the SCPI protocol.");
        }

        /// <summary>
        /// Set the VSG(Vector Signal Generator) center frequency and signal level
        /// </summary>
        /// <param name="vsgPortMask">VSG port mask</param>
        /// <param name="frequencyMHz">VSG center frequency in MHz</param>
        /// <param name="signalLeveldBm">VSG signal level in dBm</param>
        public void VsgSetPortMask(uint vsgPortMask, double frequencyMHz, double[] signalLeveldBm)
        {
            // One frequency is shared, with per-port levels passed through as given.
            VSGSet(frequencyMHz, signalLeveldBm);
        }

        /// <summary>
        /// get the capabilities of the test solution.
        /// </summary>
        /// <returns></returns>
        public Capabilities getCapabilities()
        {
            // Returns default capabilities; nothing is set for this meter.
            Capabilities cap = new Capabilities();
            return cap;
        }
        #endregion Interface Methods - IWCNTesterInterface_WLAN

    } // End class WCNTester_PM_GIG8541C_WLAN
} // End namespace RALNOZA.TILib.WCNTester
