using System;

namespace RALNOZA.TILib.WCNTester
{
    public partial class WCNTester_PM_RSNRPZ11_WLAN : WCNTester_PM_RSNRPZ11_Common, IWCNTesterInterface_WLAN, IWCNTesterInterface_BT_WLAN, IWCNTester
    {
        /// <summary>
        /// Start a power measurement
        /// NOTE:Must call GetMeasurements to get the measurement results
        /// </summary>
        /// <param name="rate">the rate to use for the measurement.</param>
        /// <param name="chFreqMHz">the frequency used in generator and analyzer</param>
        /// <param name="powerLevelDBm">the input power of the Analyzer (closed loop power control is applied to transmit power based on this value)</param>
        /// <param name="chainMask">catpure power measured at the analyzer or at the DUT for each burst per antenna (this parameter is
        /// applicable for multiple antenna DUTs)</param>
        /// <param name="triggerType">VSA Trigger Type</param>
        /// <param name="pathLossDB">loss (dB) from each port2 on the DUT to corresponding port on the analyzer </param>
        /// <param name="vsaTriggerLevelDB">the trigger level to get into the VSA</param>
        /// <param name="shortGuardInterval">Indicate if short guard interval is used.</param>
        public void MeasurePower(WLAN_RATE rate, double chFreqMHz, double powerLevelDBm, ChainMask chainMask, TriggerType triggerType, double[] pathLossDB, double[] vsaTriggerLevelDB, bool shortGuardInterval, out double[] powerAvEachBurst, out double[] powerPkEachBurst)
        {
            int index = 0;
            Double dPowerdBm;
            // Unmeasured entries hold -999 as a placeholder that is never a real reading.
            powerPkEachBurst = new double[4] { -999, -999, -999, -999 };
            powerAvEachBurst = new double[4] { -999, -999, -999, -999 };
            // The meter has one channel, so a single reading is taken whatever the chain mask; it
            // always lands in slot 0 and slots 1-3 keep -999.
            dPowerdBm = base.MeasurePower();
            powerAvEachBurst[0] = dPowerdBm;
            powerPkEachBurst[0] = -999; //*RSNRP-Z doesn't have direct access to Peak power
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
                // Combined or unknown masks map to -1, which the range check turns into an
                // exception, since only one chain can be measured at a time.
                default:
                    index = -1;
                    break;
            }
            if ((index <= 3) && (index >= 0))
            {
                // Path loss for the selected chain is added to the slot-0 reading, e.g. -12.5 dBm
                // read with 3 dB loss reports -9.5 dBm. pathLossDB must hold at least index+1
                // entries.
                powerAvEachBurst[0] = powerAvEachBurst[0] + pathLossDB[index];
            }
            else throw new Exception("Illegal chain mask for single channel power meter");
        }

        public void SetVsgModulationPortMask(uint vsgPortMask, WLAN_RATE rate, uint[] portBonding)
        {
            throw new WCNCustomException("This SetVsgModulationPortMask() for multi-port, is only supported in the SCPI protocol.");
        }

        public void SetVsgModulationPortMask(uint vsgPortMask, WLAN_RATE rate)
        {
            // The port mask is cast directly to ChainMask, so its bit values must match the
            // ChainMask values.
            SetVSGModulation(rate, (ChainMask)vsgPortMask);
        }

        public void SetVsgModulationModePortMask(uint vsgPortMask, bool FECCodingType, STBC_Enable STBC)
        {
            // The port mask is ignored; the mode applies regardless of port.
            SetVSGModulationMode(FECCodingType, STBC);
        }

        public void VsgSetPortMask(uint vsgPortMask, double[] frequencyMHz, double[] signalLeveldBm)
        {
            throw new WCNCustomException("This VsgSetPortMask() for multi-port, is only supported in the SCPI protocol.");
        }
        public void VsgSetPortMask(uint vsgPortMask, double frequencyMHz, double[] signalLeveldBm)
        {
            // The port mask is ignored and the single frequency is passed on with the level array.
            VSGSet(frequencyMHz, signalLeveldBm);
        }

        public Capabilities getCapabilities()
        {
            // A default Capabilities is returned with no fields set.
            Capabilities cap = new Capabilities();

            return cap;
        }
    }
}
