/*
 * Offers the same multiplex manager operations as static calls for code that does not run them as
 * test plan steps. Every method first creates the shared MultiplexManagerImp if it is still null,
 * then forwards its arguments unchanged. All static callers in the process therefore share one
 * implementation object. That object is separate from the one each MultiplexManager test instance
 * creates, so state kept by one is not seen by the other.
 */
using RALNOZA.QTMDotNetKernelInterface;

namespace RALNOZA.MultiplexManager
{
    public static class MultiplexManagerStatic
    {
        /// <summary>
        /// Null until the first call to any method here. After that it is reused for the life of
        /// the process.
        /// </summary>
        private static MultiplexManagerImp mm = null;


        /// <summary>
        /// Passes an empty bands string, just as the test-plan overload without bands does.
        /// </summary>
        public static bool SwitchPath(InputParameterSource Input_Parameter_Source, string Multiplex_Manager_Config_File, int DUT_Number,
            string Requested_RF_Ports)
        {
            if (mm == null)
            {
                mm = new MultiplexManagerImp();
            }

            return mm.SwitchPathImp(Input_Parameter_Source, Multiplex_Manager_Config_File, DUT_Number,
                Requested_RF_Ports, "");
        }

        public static bool SwitchPath(InputParameterSource Input_Parameter_Source, string Multiplex_Manager_Config_File, int DUT_Number,
            string Requested_RF_Ports, string Requested_Bands)
        {
            if (mm == null)
            {
                mm = new MultiplexManagerImp();
            }

            return mm.SwitchPathImp(Input_Parameter_Source, Multiplex_Manager_Config_File, DUT_Number,
                Requested_RF_Ports, Requested_Bands);
        }

        public static bool SwitchPathByAntennaNumbers(InputParameterSource Input_Parameter_Source,
            string Multiplex_Manager_Config_File, int DUT_Number, string Requested_Tx_Ant_Numbers,
            string Requested_Rx_Ant_Numbers, string Technology_Code)
        {
            if (mm == null)
            {
                mm = new MultiplexManagerImp();
            }

            return mm.SwitchPathAntennaNumbersImp(Input_Parameter_Source, Multiplex_Manager_Config_File, DUT_Number,
                Requested_Tx_Ant_Numbers, Requested_Rx_Ant_Numbers, Technology_Code);
        }

        public static bool SetPorsPathsGlobalVariable(InputParameterSource Input_Parameter_Source, string Multiplex_Manager_Config_File, 
            int DUT_Number)
        {
            if (mm == null)
            {
                mm = new MultiplexManagerImp();
            }

            return mm.SetPortsPathsGlobalVariableImp(Input_Parameter_Source, Multiplex_Manager_Config_File, DUT_Number);
        }

        /// <summary>
        /// Writes the configuration path and the DUT number as text under the global variable names
        /// that the other calls use as input. For example, DUT 3 is stored as "3".
        /// </summary>
        public static void SetMultiPortGlobalVariable(string Multiplex_Manager_Config_File, int DUT_Number)
        {
            if (mm == null)
            {
                mm = new MultiplexManagerImp();
            }
            mm.SetGlobalVariable("MULTIPLEX_MANAGER_CONFIG_FILE", Multiplex_Manager_Config_File);
            mm.SetGlobalVariable("DUT_INDEX", DUT_Number.ToString());
        }

        /// <summary>
        /// A direct pass-through to the shared object's global variable store, with no name
        /// checking here.
        /// </summary>
        public static string GetGlobalVariable(string name)
        {
            if (mm == null)
            {
                mm = new MultiplexManagerImp();
            }
            return mm.GetGlobalVariable(name);
        }

        public static void SetGlobalVariable(string name, string value)
        {
            if (mm == null)
            {
                mm = new MultiplexManagerImp();
            }
            mm.SetGlobalVariable(name, value);
        }

        /// <summary>
        /// The lock taken here is held through the shared static instance. The matching
        /// UnlockResource call should therefore also go through this class.
        /// </summary>
        public static bool LockResource(InputParameterSource Input_Parameter_Source, 
            string Multiplex_Manager_Config_File, int DUT_Number, int Lock_Acq_Timeout)
        {
            if (mm == null)
            {
                mm = new MultiplexManagerImp();
            }

            return mm.LockResourceImp(Input_Parameter_Source, Multiplex_Manager_Config_File, DUT_Number, Lock_Acq_Timeout);
        }

        public static bool UnlockResource(InputParameterSource Input_Parameter_Source, string Multiplex_Manager_Config_File, 
            int DUT_Number)
        {
            if (mm == null)
            {
                mm = new MultiplexManagerImp();
            }

            return mm.UnlockResourceImp(Input_Parameter_Source, Multiplex_Manager_Config_File, DUT_Number);
        }
    }
}
