using System;

using RALNOZA.TILib.WCNTester;
using RALNOZA.TILib.LibraryManager;
using RALNOZA.TILib.PowerMeter;
using RALNOZA.TILib.GenericInterface;

namespace RALNOZA.TILib.WCNTester
{
    /// <summary>
    /// WCNTester_PM_GIG8541C_Common is an interface class to the GIG8541C power meter.  
    /// Any new feature need to be added to the generic interface and implemented in this interface
    /// </summary>
    public partial class WCNTester_PM_GIG8541C_Common : PM_GIG8541C
    {
        #region Public methods - generic across all the testers
        
        /// <summary>
        /// Connect to the tester instrument
        /// </summary>
        public void ConnectToTester(bool wlan = false)
        {
            // The power meter is sent a bare "CS" command on connect; the wlan flag is not used.
            WriteString(@"CS");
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
            // Standard SCPI identification query; the reply is read back on the next line as the
            // version.
            WriteString(@"*IDN?");

            string testerResponse = ReadString();

            return testerResponse;
        }

        /// <summary>
        /// Always false, so callers must not route this meter through SCPI-only multi-port paths.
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
            // The port mask is ignored; a single-channel meter has only one path.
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

            // A missing option gives null rather than throwing, so callers must check for null.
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
            // Returns default capabilities; nothing is set for this meter.
            Capabilities cap = new Capabilities();
            return cap;
        }
    } // End class WCNTester_PM_GIG8541C_Common
} // End namespace RALNOZA.TILib.WCNTester
