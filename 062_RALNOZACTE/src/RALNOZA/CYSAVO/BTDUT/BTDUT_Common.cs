/*
 * Keeps a registry of connected Bluetooth devices under test, keyed by a caller-chosen ID, and
 * runs setup operations on whichever device is currently active. Both the registry and the active
 * ID are static, so every instance shares them; each instance only caches the active device in its
 * own field. Initialization parses a config file, picks a device implementation from its
 * ConnectionType, connects, registers the device under the ID and activates it. Before each device
 * call, CheckForNullDUTInterface re-reads the active ID into that cached field. The setup tests
 * catch exceptions, log them into errorMessage and return false, and InitializeDUT must run before
 * the others.
 */
using RALNOZA.CTE.BT;
using RALNOZA.CTE.BTTestSuite;
using SELSATRO.Framework;
using QC.QMSLPhone;
using RALNOZA.TILib.InterfaceDefinitions;
using RALNOZA.TILib.LibraryManager;
using RALNOZA.QTMDotNetKernelInterface;
using System.Collections.Generic;
using System.Linq;
using System;
using System.IO;

namespace RALNOZA.CTE.BTDUT
{
    public class BTDUT_Common
    {
        #region base variables
        /// <summary>
        /// Static, so activating an ID on one instance changes which device every instance targets
        /// at its next CheckForNullDUTInterface call. Registration rejects empty IDs, so this
        /// initial value never matches a registry entry.
        /// </summary>
        protected static string activeDUT_ID = "";
        /// <summary>
        /// Per-instance cache of the active registry entry. CheckForNullDUTInterface refreshes it,
        /// but DisconnectDUT uses it as it stands.
        /// </summary>
        protected IBTDUT dutInterface;
  
        /// <summary>
        /// One entry per DUT_ID, shared by all instances. Entries are added by
        /// InitializeDUT_Internal and removed by Disconnect_Internal.
        /// </summary>
        private static Dictionary<string, IBTDUT> dutResourceList = new Dictionary<string, IBTDUT>();
        /// <summary>
        /// Set only during initialization. Its optional items supply the connection type and the
        /// configuration handed to the device.
        /// </summary>
        private BTConfigFileParsing btConfigFileHandle;
        #endregion

        #region Internal call outs. Used for DLL testing
        /// <summary>
        /// Throws BTException for an empty ID, a missing file, or a missing or unrecognized
        /// connection type. It returns Connect's result, but it registers and activates the device
        /// even when Connect returns false.
        /// </summary>
        protected bool InitializeDUT_Internal(string DUTConfigFilename, string DUT_ID, out string errorMessage)
        {
            errorMessage = "";
            bool connectionSuccess = false;

            if (string.IsNullOrEmpty(DUT_ID))
            {
                throw new BTException("DUT_ID cannot be empty");
            }

            if (!File.Exists(DUTConfigFilename))
            {
                throw new BTException("BT Config File not found  @ location: " + DUTConfigFilename);
            }
            //open and parse the configuration file to get the details required for opening the resource
            btConfigFileHandle = new BTConfigFileParsing(DUTConfigFilename);

            //Open a DUT resource based on type
            Dictionary<string, string> DUTOptionalItems =  btConfigFileHandle.DUTOptionalItems;
            string DUTConnectionType;
            // The value is upper-cased before it is compared, so "usb" and "Serial" both select
            // BTDUT_SoC, and "diag" selects BTDUT_FFA.
            if (!DUTOptionalItems.TryGetValue("ConnectionType", out DUTConnectionType))
            {
                throw new BTException("Failed to get Connection Type from the config file, valid connection types are 1. DIAG, 2. SERIAL, 3. USB");
            }

            if (DUTConnectionType.ToUpper() == "DIAG")
            {
                dutInterface = new BTDUT_FFA();
            }
            else if ((DUTConnectionType.ToUpper() == "SERIAL") | (DUTConnectionType.ToUpper() == "USB"))
            {
                dutInterface = new BTDUT_SoC();
            }
            else if (DUTConnectionType.ToUpper() == "JTAG")
            {
                dutInterface = new BTDUT_JTAG();
            }
            else
            {
                throw new BTException("Failed to get valid Connection Type from the config file, valid connection types are 1. DIAG, 2. SERIAL, 3. USB");
            }
            //connect to the DUT
            if (btConfigFileHandle != null)
            {
              
                //pass the config file values 
                dutInterface.OptionalConfigureInfoList = btConfigFileHandle.DUTOptionalItems;
                // The configuration items must be set on the device before Connect is called,
                // because they are the only configuration it receives here.
                connectionSuccess = dutInterface.Connect();
                // When DUT_ID is already registered, the new connection replaces the earlier
                // device under that ID and becomes active.
                dutResourceList[DUT_ID] = dutInterface;
                // Sets the static active ID, so later tests on any instance target this device.
                // The key was just added, so this call does not throw.
                ActivateBTDUT(DUT_ID, out errorMessage);
                return connectionSuccess;
            }
            else throw new BTException("Failed to initialize BT config file");
        }

        /// <summary>
        /// Works on this instance's cached interface without re-syncing to the active ID. If
        /// nothing was initialized, the null dereference surfaces as an exception, which
        /// DisconnectDUT turns into false. The active ID is left unchanged.
        /// </summary>
        protected void Disconnect_Internal(out string errorMessage)
        {
            errorMessage = "";

            dutInterface.Disconnect();
            // Removes the entry that maps to the device just disconnected on this instance.
            foreach (string key in dutResourceList.Where(p => p.Value == dutInterface).Select(p => p.Key).ToList())
            {
                dutResourceList.Remove(key);
            }
        }

        /// <summary>
        /// Logs the failure into errorMessage and then rethrows, so the caller gets both. The
        /// rethrown text appends the tag with no separator, for example "timeout" becomes
        /// "timeoutHCIRESET()".
        /// </summary>
        protected void HCICommand_RESET_INT(out string errorMessage)
        {
            errorMessage = "";
            try
            {
                CheckForNullDUTInterface();
                dutInterface.HCIReset();
            }
            catch (Exception ex)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, ex, "HCIRESET()");
                throw new BTException(ex.Message + "HCIRESET()");
            }

        }
        #endregion
        /// <summary>
        /// The active ID is assigned before the lookup. After an unknown ID, the active ID still
        /// names it, so every later CheckForNullDUTInterface throws until a registered ID is
        /// activated. The lookup failure is a plain Exception, not a BTException.
        /// </summary>
        protected void ActivateBTDUT(string DUT_ID, out string errorMessage)
        {
            errorMessage = "";
            activeDUT_ID = DUT_ID;

            if (!dutResourceList.ContainsKey(DUT_ID))
            {
                throw new Exception("Falied to find DUT instance, make sure InitializeDUT test is ran before");
            }

            dutInterface = dutResourceList[DUT_ID];
        }

        [QSPRTestInternal]
        public void CheckForNullDUTInterface()
        {
            string errorMessage;
            ActivateBTDUT(activeDUT_ID, out errorMessage);

            if (dutInterface == null)
            {
                throw new BTException("dutInterface is null.  Please run InitializeDUT()");
            }
        }
    }
    #region "BTDUT Main Class Declaration"
    [QSPRClassDescription(Description = "This section lists all setup/initialization QSPR tests required for performing BT multi-DUT tests")]
    public class BTDUT_SetupTests : BTDUT_Common
    {   
        #region Setup tests
        /// <summary>
        /// Every exception becomes false, with its text logged into errorMessage. When Connect
        /// itself returns false, the result is false with an empty errorMessage, and the device
        /// stays registered and active.
        /// </summary>
        [QTMTest(Description = "This test initializes the DUT and open the resource handle based on configuration file details and also maps the DUT to a DUT_ID")]
        [QTMParameter(ArgumentName = "DUTConfigFilename", IOType = ParameterIOType.Input, DefaultValue = @"C:\Talvavan\WCN\ProdTests\ConfigFiles\BluetoothDUTConfig.xml", UnitOfMeasure = "NA", Description = "Location of DUT config file", DisplayHint = DisplayHints.FILE)]
        [QTMParameter(ArgumentName = "DUT_ID", IOType = ParameterIOType.Input, DefaultValue = "DUT1", UnitOfMeasure = "NA", Description = "Required field to identify DUT", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter(ArgumentName = "errorMessage", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "NA", Description = "error message from test", DisplayHint = DisplayHints.NORMAL)]
        public bool InitializeDUT(
                                         string DUTConfigFilename,
                                          string DUT_ID,
                                         out string errorMessage
                                        
                                        )
        {
           
            try
            {
               
                return InitializeDUT_Internal(DUTConfigFilename, DUT_ID, out errorMessage);
            }

            catch (Exception ex)
            {             
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, ex, "InitializeDUT()");
                return false;
            }
        }

        /// <summary>
        /// Returns true whenever Disconnect_Internal does not throw. It disconnects the device
        /// cached on this instance, which may differ from the active one if another instance
        /// activated a different ID.
        /// </summary>
        [QTMTest(Description = "This test disconnects the DUT and closes all resources associated to the device under test")]
        [QTMParameter(ArgumentName = "errorMessage", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "NA", Description = "error message from test", DisplayHint = DisplayHints.NORMAL)]
        public bool DisconnectDUT(out string errorMessage)
        {
            
            try
            {
                Disconnect_Internal(out errorMessage);
                return true;
            }
            catch (Exception ex)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, ex, "DisconnectDUT()");
                return false;
            }
        }

        /// <summary>
        /// On an unknown ID this returns false, but the shared active ID has already been switched
        /// to that unknown value.
        /// </summary>
        [QTMTest(Description = "This test activates the device under test based on selected DUT_ID. <br>Note</b> Please run InitializeDUT test before running this test to configure and associate DUT_ID to device under test")]
        [QTMParameter(ArgumentName = "DUT_ID", IOType = ParameterIOType.Input, DefaultValue = "DUT1", UnitOfMeasure = "NA", Description = "Required field to identify DUT", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter(ArgumentName = "errorMessage", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "NA", Description = "error message from test", DisplayHint = DisplayHints.NORMAL)]
        public bool ActivateDUT(
                                         string DUT_ID,
                                         out string errorMessage
                                        )
        {
            try
            {
                ActivateBTDUT(DUT_ID, out errorMessage);

                return true;
            }

            catch (Exception ex)
            {

                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, ex, "ActivateBTDUT()");
                return false;
            }
        }

        /// <summary>
        /// The delay is passed to the device unchanged; this method does not validate zero or
        /// negative values.
        /// </summary>
        [QTMTest(Description = "This test configures delay after HCI reset in milli seconds")]
        [QTMParameter(ArgumentName = "delay_ms", IOType = ParameterIOType.Input, DefaultValue = "800", UnitOfMeasure = "Milli Seconds", Description = "Delay after HCI reset is issued", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter(ArgumentName = "errorMessage", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "NA", Description = "error message from test", DisplayHint = DisplayHints.NORMAL)]
        public bool SetDelayAfterHCIReset(int delay_ms, out string errorMessage)
        {
            errorMessage = "";

            try
            {
                //set the delay
                CheckForNullDUTInterface();
                dutInterface.SetDelayAfterHCIReset(delay_ms);
                return  true;
            }

            catch (Exception ex)
            {

                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, ex, "SetDelayAfterHCIReset()");
                return false;
            }
        }

        [QTMTest(Description = "This test downloads NVM file to device under test")]
        [QTMParameter(ArgumentName = "NVMFilename", IOType = ParameterIOType.Input, DefaultValue = "", UnitOfMeasure = "NA", Description = "Location of NVM file name", DisplayHint = DisplayHints.FILE)]
        [QTMParameter(ArgumentName = "errorMessage", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "NA", Description = "error message from test", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter(ArgumentName = "skipResponseChecks", DefaultValue = "No", IOType = ParameterIOType.Input, UnitOfMeasure = "NA", Description = "Skip response checks", DisplayHint = DisplayHints.YESNO)]
        public bool LoadNVMFile(
                                    string NVMFilename,
                                    bool skipResponseChecks,
                                    out string errorMessage
                                )
        {
            errorMessage = "";

            // The null check runs before the try, so a missing interface is reported with a fixed
            // message rather than the exception text. The interface is re-synced to the active ID
            // inside the try.
            if (dutInterface == null)
            {
                BT_Log_Control.SetAndPrintError(out errorMessage, "dutInterface is null.  Please run InitializeDUT()");
                return false;
            }

            try
            {
                // This call can swap dutInterface for the device under the active ID, so the file
                // goes to the active device rather than to the instance checked above.
                CheckForNullDUTInterface();
                // skipResponseChecks is passed straight to the device, which decides how it
                // applies.
                dutInterface.LoadNVMFile(NVMFilename, skipResponseChecks);
            }
            catch (Exception ex)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, ex, "LoadNVMFile()");
                return false;
            }

            return true;
        }

        [QTMTest(Description = "This test downloads firmware patch to device under test")]
        [QTMParameter(ArgumentName = "FirmwarePatchFilename", IOType = ParameterIOType.Input, DefaultValue = "", UnitOfMeasure = "NA", Description = "Location of firmware patch file", DisplayHint = DisplayHints.FILE)]
        [QTMParameter(ArgumentName = "errorMessage", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "NA", Description = "error message from test", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter(ArgumentName = "skipResponseChecks", DefaultValue = "No", IOType = ParameterIOType.Input, UnitOfMeasure = "NA", Description = "Skip response checks", DisplayHint = DisplayHints.YESNO)]
        public bool PatchFirmware(
                                     string FirmwarePatchFilename,
                                     bool skipResponseChecks,
                                     out string errorMessage
                                    )
        {
            errorMessage = "";

            // Same rule as LoadNVMFile: the interface is re-synced to the active ID inside the
            // try.
            if (dutInterface == null)
            {
                BT_Log_Control.SetAndPrintError(out errorMessage, "dutInterface is null.  Please run InitializeDUT()");
                return false;
            }

            try
            {
                // As in LoadNVMFile, this can change dutInterface to the active device before the
                // patch is sent.
                CheckForNullDUTInterface();
                dutInterface.PatchFirmware(FirmwarePatchFilename,skipResponseChecks);
            }
            catch (Exception ex)
            {
                // The exception text is logged into errorMessage, and false is returned instead of
                // rethrowing.
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, ex, "PatchFirmware()");
                return false;
            }

            return true;
        }
        #endregion
    }
    #endregion //End BTDUT Main Class Declaration Region
}
