using System;

using RALNOZA.TILib.WCNTester;
using RALNOZA.TILib.LibraryManager;


namespace RALNOZA.TILib.WCNTester
{
    /// <summary>
    /// WCNTester_PM_HPE4418B_WLAN is an interface class to the HPE4418B power meter for WLAN.  
    /// Any new feature need to be added to the generic interface and implemented in this interface
    /// </summary>
    public partial class WCNTester_PM_HPE4418B_WLAN : WCNTester_PM_HPE4418B_Common,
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
            // -999 marks an unmeasured slot; only slot 0 of the average is filled.
            powerPkEachBurst = new double[] {-999, -999,-999,-999};

            powerAvEachBurst = new double[] {-999, -999,-999,-999};
            powerAvEachBurst[0] = MeasurePower();
            // No peak reading is taken here, so the peak result always stays at the -999 marker.
            powerPkEachBurst[0] = -999;

            int index;
            // Only single-chain masks map to a loss index; anything else becomes -1 and throws.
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
            // pathLossDB must be long enough for the chosen index.
            if (index > 3 || index < 0)
                throw new Exception("Illegal chain mask for single channel power meter");

            // Only the average is corrected; the peak marker is left unchanged so it still reads
            // -999.
            powerAvEachBurst[0] += pathLossDB[index];
         }

        /// <summary>
        /// Set VSG modulation for multiple ports with port bonding
        /// </summary>
        public void SetVsgModulationPortMask(uint vsgPortMask, WLAN_RATE rate, uint[] portBonding)
        {
            // Needs SCPI, which this meter never enables.
            throw new WCNCustomException("This SetVsgModulationPortMask() for multi-port, is only supported in the SCPI protocol.");
        }

        /// <summary>
        /// Set VSG modulation with port mask
        /// </summary>
        public void SetVsgModulationPortMask(uint vsgPortMask, WLAN_RATE rate)
        {
            // The mask bits must match ChainMask values for this cast.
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
            // Per-port settings need SCPI, which is not supported here.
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
            // One frequency is shared with per-port levels.
            VSGSet(frequencyMHz, signalLeveldBm);
        }

        /// <summary>
        /// get the capabilities of the test solution.
        /// </summary>
        /// <returns></returns>
        public Capabilities getCapabilities()
        {
            // Default capabilities only.
            Capabilities cap = new Capabilities();
            return cap;
        }
        #endregion Interface Methods - IWCNTesterInterface_WLAN

    } // End class WCNTester_PM_HPE4418B_WLAN
} // End namespace RALNOZA.TILib.WCNTester
