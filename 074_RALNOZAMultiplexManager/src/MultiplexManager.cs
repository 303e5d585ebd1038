/*
 * Exposes the multiplex manager operations as test plan steps: locking and unlocking, path
 * switching, publishing port paths and reading IDs. Each step forwards its arguments unchanged to
 * a single MultiplexManagerImp created with the test class instance. Because of that, every call
 * on one instance shares whatever state that object keeps. The QTMParameter attributes supply the
 * argument names, defaults and help text shown in the test tree. Their descriptions name the
 * global variables MULTIPLEX_MANAGER_CONFIG_FILE and DUT_INDEX that the QSPR_GLOBAL_VARIABLES
 * source uses.
 */
using RALNOZA.QTMDotNetKernelInterface;

using System.Threading;

namespace RALNOZA.MultiplexManager
{
    /// <summary>
    /// Marks the class as a container of test plan steps. No method here holds logic of its own
    /// beyond forwarding, except Sleep and SetMultiPortGlobalVariable.
    /// </summary>
    [QTMTestClass]
    public class MultiplexManager
    {
        /// <summary>
        /// The one MultiplexManagerImp behind every step of this instance. It is created once in
        /// the constructor and never replaced.
        /// </summary>
        private MultiplexManagerImp mm;

        #region Constructor

        /// <summary>
        /// Creating the object here means a step never sees a null mm. This object is separate from
        /// the one used by MultiplexManagerStatic.
        /// </summary>
        public MultiplexManager()
        {
            mm = new MultiplexManagerImp();
        }

        #endregion

        #region Test Methods

        /// <summary>
        /// Releases the lock for the DUT's group. It should pair with an earlier LockResource for
        /// the same DUT and configuration so the same group is unlocked.
        /// </summary>
        [QTMParameter(ArgumentName = "Input_Parameter_Source", DefaultValue = "QSPR_GLOBAL_VARIABLES",
            Description = "Specifies whether to get the input parameters for this test from QSPR Global Variables" +
                " or from the Test Tree Input Parameters themselves. If QSPR_GLOBAL_VARIABLES is selected, the QSPR GVs" +
                " MULTIPLEX_MANAGER_CONFIG_FILE and DUT_INDEX will be used.")]
        [QTMParameter(ArgumentName = "Multiplex_Manager_Config_File", DefaultValue = "", DisplayHint = DisplayHints.FILE,
            Description = "Full path and filename for the Multiplex Manager configuration file which specifies" +
                " DUT grouping and multiplexer information.")]
        [QTMParameter(ArgumentName = "DUT_Number", DefaultValue = "1", Description = "The name of the mutex to unlock" +
                " will be based on the GROUP ID that this DUT_Number belongs to,"
                + " as defined in the Multiplex Manager configuration file.")]
        public bool UnlockResource(InputParameterSource Input_Parameter_Source, string Multiplex_Manager_Config_File,
            int DUT_Number)
        {
            return mm.UnlockResourceImp(Input_Parameter_Source, Multiplex_Manager_Config_File, DUT_Number);
        }

        /// <summary>
        /// Acquires the lock for the DUT's group and returns false if the lock is not acquired
        /// before the timeout. Lock_Acq_Timeout is passed on as given, in seconds, with -1 meaning
        /// no limit.
        /// </summary>
        [QTMParameter(ArgumentName = "Input_Parameter_Source", DefaultValue = "QSPR_GLOBAL_VARIABLES",
            Description = "Specifies whether to get the input parameters for this test from QSPR Global Variables" +
                " or from the Test Tree Input Parameters themselves. If QSPR_GLOBAL_VARIABLES is selected, the QSPR GVs" +
                " MULTIPLEX_MANAGER_CONFIG_FILE, DUT_INDEX, and XTT_TIMEOUT will be used.")]
        [QTMParameter(ArgumentName = "Multiplex_Manager_Config_File", DefaultValue = "", DisplayHint = DisplayHints.FILE,
            Description = "Full path and filename for the Multiplex Manager configuration file" +
                " which specifies DUT grouping and multiplexer information.")]
        [QTMParameter(ArgumentName = "DUT_Number", DefaultValue = "1", Description = "The name of the mutex to lock" +
                " will be based on the GROUP ID that this"
                + " DUT_Number belongs to, as defined in the Multiplex Manager configuration file.")]
        [QTMParameter(ArgumentName = "Lock_Acq_Timeout", DefaultValue = "-1", UnitOfMeasure = "sec",
            Description = "How long to wait to acquire the mutex lock." +
                " A value of -1 means wait indefinitely. If the mutex is not acquired" +
                " before the timeout, the test returns failure.")]
        public bool LockResource(InputParameterSource Input_Parameter_Source, string Multiplex_Manager_Config_File,
            int DUT_Number, int Lock_Acq_Timeout)
        {
            return mm.LockResourceImp(Input_Parameter_Source, Multiplex_Manager_Config_File, DUT_Number, Lock_Acq_Timeout);
        }

        /// <summary>
        /// This overload has no band parameter and passes an empty bands string, so the result is
        /// the same as calling the other overload with Requested_Bands left at its "" default.
        /// </summary>
        [QTMParameter(ArgumentName = "Input_Parameter_Source", DefaultValue = "QSPR_GLOBAL_VARIABLES", 
            Description = "Specifies whether to get the input parameters for this test from QSPR Global Variables" +
                " or from the Test Tree Input Parameters themselves. If QSPR_GLOBAL_VARIABLES is selected, the QSPR GVs" +
                " MULTIPLEX_MANAGER_CONFIG_FILE and DUT_INDEX will be used.")]
        [QTMParameter(ArgumentName = "Multiplex_Manager_Config_File", DefaultValue = "", DisplayHint = DisplayHints.FILE,
            Description = "Full path and filename for the Multiplex Manager configuration file which specifies" +
                " DUT grouping and multiplexer information.")]
        [QTMParameter(ArgumentName = "DUT_Number", DefaultValue = "1", Description = "The specific DUT path to switch to.")]
        [QTMParameter(ArgumentName = "Requested_RF_Ports", DefaultValue = "C0_WCDMA_TX0,C0_WCDMA_RX0,C0_WCDMA_RX1,C0_LTE_TX0,C0_LTE_RX0,C0_LTE_RX1,C1_LTE_RX0,C1_LTE_RX1,C0_GSM_TX0,C0_GSM_RX0,C1_GSM_TX0,C1_GSM_RX0,C0_CDMA_TX0,C0_CDMA_RX0,C0_CDMA_RX1,C0_TDSCDMA_TX0,C0_TDSCDMA_RX0,C0_TDSCDMA_RX1",
            Description = "The specific technologies to be tested.")]
        public bool SwitchPath(InputParameterSource Input_Parameter_Source, string Multiplex_Manager_Config_File,
            int DUT_Number, string Requested_RF_Ports)
        {
            return mm.SwitchPathImp(Input_Parameter_Source, Multiplex_Manager_Config_File, DUT_Number,
                Requested_RF_Ports, "");
        }

        /// <summary>
        /// The same switch as above, with an explicit comma-separated band list forwarded
        /// unchanged.
        /// </summary>
        [QTMParameter(ArgumentName = "Multiplex_Manager_Config_File", DefaultValue = "", DisplayHint = DisplayHints.FILE,
            Description = "Full path and filename for the Multiplex Manager configuration file" +
                " which specifies DUT grouping and multiplexer information.")]
        [QTMParameter(ArgumentName = "Requested_RF_Ports", DefaultValue = "C0_WCDMA_TX0,C0_WCDMA_RX0,C0_WCDMA_RX1,C0_LTE_TX0,C0_LTE_RX0,C0_LTE_RX1,C1_LTE_RX0,C1_LTE_RX1,C0_GSM_TX0,C0_GSM_RX0,C1_GSM_TX0,C1_GSM_RX0,C0_CDMA_TX0,C0_CDMA_RX0,C0_CDMA_RX1,C0_TDSCDMA_TX0,C0_TDSCDMA_RX0,C0_TDSCDMA_RX1",
            Description = "The specific technologies to be tested.")]
        [QTMParameter(ArgumentName = "Requested_Bands", DefaultValue = "", Description = "Comma separated list of bands to be tested. Supported bands: LTE_B1..LTE_BX, WCDMA_B1..WCDMA_BX, CDMA_B0..CDMA_BX, GSM")]
        [QTMParameter(ArgumentName = "Input_Parameter_Source", DefaultValue = "QSPR_GLOBAL_VARIABLES",
            Description = "Specifies whether to get the input parameters for this test from QSPR Global Variables" +
                " or from the Test Tree Input Parameters themselves. If QSPR_GLOBAL_VARIABLES is selected, the QSPR GVs" +
                " MULTIPLEX_MANAGER_CONFIG_FILE and DUT_INDEX will be used.")]
        [QTMParameter(ArgumentName = "DUT_Number", DefaultValue = "1", Description = "The specific DUT path to switch to.")]
        public bool SwitchPath(InputParameterSource Input_Parameter_Source, string Multiplex_Manager_Config_File,
            int DUT_Number, string Requested_RF_Ports, string Requested_Bands)
        {
            return mm.SwitchPathImp(Input_Parameter_Source, Multiplex_Manager_Config_File, DUT_Number,
                Requested_RF_Ports, Requested_Bands);
        }

        /// <summary>
        /// Switches by antenna identifiers instead of RF port names. The Tx and Rx lists and the
        /// technology code are passed through as given.
        /// </summary>
        [QTMParameter(ArgumentName = "Input_Parameter_Source", DefaultValue = "QSPR_GLOBAL_VARIABLES",
            Description = "Specifies whether to get the input parameters for this test from QSPR Global Variables" +
                " or from the Test Tree Input Parameters themselves. If QSPR_GLOBAL_VARIABLES is selected, the QSPR GV" +
                " MULTIPLEX_MANAGER_CONFIG_FILE will be used.")]
        [QTMParameter(ArgumentName = "Multiplex_Manager_Config_File", DefaultValue = "", DisplayHint = DisplayHints.FILE,
            Description = "Full path and filename for the Multiplex Manager configuration file which specifies" +
                " DUT grouping and multiplexer information.")]
        [QTMParameter(ArgumentName = "DUT_Number", DefaultValue = "1", Description = "The specific DUT path to switch to.")]
        [QTMParameter(ArgumentName = "Tx_Antenna_Numbers", DefaultValue = "WWAN_ANT1", Description = "Comma separate list of Antenna Identifier in Multipex Manager Configuration File", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "Rx_Antenna_Numbers", DefaultValue = "WWAN_ANT1,WWAN_ANT2", Description = "Comma separate list of Antenna Identifier in Multipex Manager Configuration File", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "Technology_Code", DefaultValue = "", Description = "EVNEZO SCPI Technology Code", IOType = ParameterIOType.Input)]
        public bool SwitchPathByAntennaNumbers(InputParameterSource Input_Parameter_Source, string Multiplex_Manager_Config_File,
            int DUT_Number, string Tx_Antenna_Numbers, string Rx_Antenna_Numbers, string Technology_Code)
        {
            return mm.SwitchPathAntennaNumbersImp(Input_Parameter_Source, Multiplex_Manager_Config_File, DUT_Number,
                Tx_Antenna_Numbers, Rx_Antenna_Numbers, Technology_Code);
        }

        /// <summary>
        /// Forwards to SetPortsPathsGlobalVariableImp. The step name differs in spelling from that
        /// target, so plans refer to it by this exposed name.
        /// </summary>
        [QTMParameter(ArgumentName = "Input_Parameter_Source", DefaultValue = "QSPR_GLOBAL_VARIABLES",
            Description = "Specifies whether to get the input parameters for this test from QSPR Global Variables" +
                " or from the Test Tree Input Parameters themselves. If QSPR_GLOBAL_VARIABLES is selected, the QSPR GV" +
                " MULTIPLEX_MANAGER_CONFIG_FILE will be used.")]
        [QTMParameter(ArgumentName = "Multiplex_Manager_Config_File", DefaultValue = "", DisplayHint = DisplayHints.FILE,
            Description = "Full path and filename for the Multiplex Manager configuration file which specifies" +
                " DUT grouping and multiplexer information.")]
        [QTMParameter(ArgumentName = "DUT_Number", DefaultValue = "1", Description = "The specific DUT path to switch to.")]
        public bool SetPorsPathsGlobalVariable(InputParameterSource Input_Parameter_Source, string Multiplex_Manager_Config_File,
            int DUT_Number)
        {
            return mm.SetPortsPathsGlobalVariableImp(Input_Parameter_Source, Multiplex_Manager_Config_File, DUT_Number);
        }

        /// <summary>
        /// Returns void, unlike the other steps, so it cannot report failure to the plan.
        /// </summary>
        [QTMParameter(ArgumentName = "Multiplex_Manager_Config_File", DefaultValue = "", DisplayHint = DisplayHints.FILE,
            Description = "Full path and filename for the Multiplex Manager configuration file which specifies" +
                " DUT grouping and multiplexer information.")]
        [QTMParameter(ArgumentName = "DUT_Number", DefaultValue = "1", Description = "The specific DUT path to switch to.")]
        public void SetMultiPortGlobalVariable(string Multiplex_Manager_Config_File, int DUT_Number)
        {
            // These two names are the ones the QSPR_GLOBAL_VARIABLES source reads, per the
            // parameter descriptions. Calling this first lets later steps run with that source and
            // no explicit file or DUT argument.
            mm.SetGlobalVariable("MULTIPLEX_MANAGER_CONFIG_FILE", Multiplex_Manager_Config_File);
            // The DUT number is stored as its decimal text; for example, 2 becomes "2".
            mm.SetGlobalVariable("DUT_INDEX", DUT_Number.ToString());
        }

        /// <summary>
        /// Both outputs are comma-separated lists of IDs from the configuration file, filled by the
        /// implementation.
        /// </summary>
        [QTMParameter(ArgumentName = "Input_Parameter_Source", DefaultValue = "QSPR_GLOBAL_VARIABLES",
            Description = "Specifies whether to get the input parameters for this test from QSPR Global Variables" +
                " or from the Test Tree Input Parameters themselves. If QSPR_GLOBAL_VARIABLES is selected, the QSPR GV" +
                " MULTIPLEX_MANAGER_CONFIG_FILE will be used.")]
        [QTMParameter(ArgumentName = "Multiplex_Manager_Config_File", DefaultValue = "", DisplayHint = DisplayHints.FILE,
            Description = "Full path and filename for the Multiplex Manager configuration file which specifies" +
                " DUT grouping and multiplexer information.")]
        [QTMParameter(ArgumentName = "Dut_IDs", Description = "Comma separated list of DUT IDs defined in" +
                " the Multiplex Manager configuration file.", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "Group_IDs", Description = "Comma separated list of Group IDs defined" +
                " in the Multiplex Manager configuration file.", IOType = ParameterIOType.Output)]
        public bool GetDutAndGroupIDs(InputParameterSource Input_Parameter_Source, string Multiplex_Manager_Config_File, 
            out string Dut_IDs, out string Group_IDs)
        {
            return mm.GetDutAndGroupIDsImp(Input_Parameter_Source, Multiplex_Manager_Config_File, out Dut_IDs, out Group_IDs);
        }

        /// <summary>
        /// Blocks the calling thread for whole seconds and always returns true.
        /// </summary>
        [QTMParameter(ArgumentName = "SleepTime", DefaultValue = "10", Description = "Sleep time in second")]
        public bool Sleep(int SleepTime)
        {
            // The seconds are converted to milliseconds. For example, the default 10 becomes 10000
            // ms. A negative product other than -1 is rejected by Thread.Sleep with an exception.
            Thread.Sleep(SleepTime * 1000);
            return true;
        }

        #endregion
    }
}
