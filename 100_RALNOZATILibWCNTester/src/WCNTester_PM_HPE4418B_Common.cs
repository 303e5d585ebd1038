using System;

using RALNOZA.TILib.WCNTester;
using RALNOZA.TILib.LibraryManager;
using RALNOZA.TILib.PowerMeter;
using RALNOZA.TILib.GenericInterface;

namespace RALNOZA.TILib.WCNTester
{
    /// <summary>
    /// WCNTester_PM_HPE4418B_Common is an interface class to the HPE4418B power meter.  
    /// Any new feature need to be added to the generic interface and implemented in this interface
    /// </summary>
    public partial class WCNTester_PM_HPE4418B_Common : PM_HPE4418B
    {
        #region Public methods - generic across all the testers
        
        /// <summary>
        /// Connect to the tester instrument
        /// </summary>
        public void ConnectToTester(bool wlan = false)
        {
            // Reset comes first so the unit setting below is not overwritten by the reset.
            this.Reset();
            // Readings are taken in dBm, so the path loss in dB can be added to them directly.
            this.SetUnit(PMUnit.DBM);
            
        }

        public void DisconnectToTester()
        {

        }

        /// <summary>
        /// Get firmware/software version from the tester instrument
        /// </summary>
        /// <returns>
        /// Returns the version as a string
        /// </returns>
        public string GetTesterVersion()
        {
            // Standard SCPI identification query; the reply is read on the next line.
            WriteString(@"*IDN?");

            string testerResponse = ReadString();

            return testerResponse;
        }

        /// <summary>
        /// Always false, so SCPI-only multi-port paths are refused.
        /// </summary>
        public Boolean ScpiProtocolEnabled()
        {
            return false;
        }

        /// <summary>
        /// Set the VSG(Vector Signal Generator) center frequency and signal level
        /// </summary>
        /// <param name="vsgPortMask">VSG port mask</param>
        /// <param name="frequencyMHz">VSG center frequency in MHz</param>
        /// <param name="signalLeveldBm">VSG signal level in dBm</param>
        public void VsgSetPortMask(uint vsgPortMask, double frequencyMHz, double signalLeveldBm)
        {
            // The port mask is ignored on this single-channel meter.
            VSGSet(frequencyMHz, signalLeveldBm);
        }

        /// <summary>
        /// Enable/disable VSG RF with port mask
        /// </summary>
        /// <param name="vsgPortMask">VSG port mask</param>
        /// <param name="rfEnable">True to enable/False to disable VSG RF port</param>
        /// <param name="numOfFramesZeroForContinuous"></param>
        public void VsgEnableRfPortMask(uint vsgPortMask, bool rfEnable, int numOfFramesZeroForContinuous)
        {
            // The port mask is ignored; zero frames means continuous output.
            VSGEnableRF(rfEnable, numOfFramesZeroForContinuous);
        }
        #endregion

        #region Protected methods

        protected string GetConfigOptionString(string optionName)
        {
            string optionString = null;

            // A missing option gives null; callers must handle it.
            if (OptionalConfigureInfoList.ContainsKey(optionName))
            {
                optionString = OptionalConfigureInfoList[optionName];
            }

            return optionString;
        }
        #endregion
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
    } // End class WCNTester_PM_HPE4418B_Common
} // End namespace RALNOZA.TILib.WCNTester
