/*
 * Test entry points that initialize, connect, activate and disconnect the device under test, each
 * delegating to a helper from the WPAN15p4DUT_Common base. All four public methods wrap that
 * helper in the same try/catch. An exception becomes a false result, a logged exception and its
 * message in errorMessage. The descriptions expect initialization or connection before activation
 * or any DUT command, and disconnection last, but nothing in this class enforces that order.
 * DUT_ConnectDutUsingDutType can also let a global variable replace the resource ID the caller
 * supplied.
 */
using RALNOZA.QTMDotNetKernelInterface;
using System;

namespace RALNOZA.CTE.WPAN_15p4TestSuite
{
    [QTMTestClass]
    public class SetupTests : WPAN15p4DUT_Common
    {
        [QSPRTestInternal]
        [QTMTest(Description = "Obsolete - use DUT_ConnectDutUsingDutType .This test initializes the DUT and open the resource handle based on configuration file details and also maps the DUT to a DUT_ID.\r\n<b>NOTE: </b>This test is required before sending any commands to DUT")]
        [QTMParameter(ArgumentName = "DUTConfigFilename", DisplayHint = DisplayHints.FILE, DefaultValue = @"C:\Talvavan\WCN\ProdTests\ConfigFiles\WPAN15p4DUTConfig.xml", UnitOfMeasure = "NA", IOType = ParameterIOType.Input, Description = "Location of DUT config file")]
        [QTMParameter(ArgumentName = "DUT_ID", DisplayHint = DisplayHints.NORMAL, DefaultValue = "DUT1", UnitOfMeasure = "NA", IOType = ParameterIOType.Input, Description = "Required field to identify DUT")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", UnitOfMeasure = "NA", IOType = ParameterIOType.Output, Description = "error message from test")]
        public bool DUT_InitializeWPAN15p4DUT(string DUTConfigFilename, string DUT_ID, out string errorMessage)
        {
            try
            {
                // The helper's return value and errorMessage go straight to the caller. The catch
                // overwrites errorMessage only when the helper throws.
                return InitializeDUT_Internal(DUTConfigFilename, DUT_ID, out errorMessage);
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                WPANQSPRLogger.LogException(ex);
                return false;
            }
        }

        [QSPRTestInternal]
        [QTMTest(Description = "This test activates the device under test based on selected DUT_ID.\r\n<b>Note :</b> Please run InitializeWPAN15p4DUT test before running this test to configure and associate DUT_ID to device under test. This test is only required when <b>MULTI-DUT</b> mode is used.")]
        [QTMParameter(ArgumentName = "DUT_ID", DisplayHint = DisplayHints.NORMAL, DefaultValue = "DUT1", UnitOfMeasure = "NA", IOType = ParameterIOType.Input, Description = "Required field to identify DUT")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", UnitOfMeasure = "NA", IOType = ParameterIOType.Output, Description = "error message from test")]
        public bool DUT_ActivateDUT(string DUT_ID, out string errorMessage)
        {
            try
            {
                // The method returns true whenever the helper does not throw. Any text the helper
                // leaves in errorMessage is passed back alongside that true.
                ActivateWPAN15p4DUT(DUT_ID, out errorMessage);
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                WPANQSPRLogger.LogException(ex);
                return false;
            }
        }
        [QTMTest(Description = "This test disconnects the DUT and closes all resources associated to the device under test")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", UnitOfMeasure = "NA", IOType = ParameterIOType.Output, Description = "error message from test")]
        public bool DUT_DisconnectDUT(out string errorMessage)
        {
            try
            {
                // As with activation, true means only that Disconnect_Internal did not throw.
                Disconnect_Internal(out errorMessage);
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                WPANQSPRLogger.LogException(ex);
                return false;
            }
        }
        
        [QTMTest(Description = "This test is used to connect targets (via UDT or SERIAL) for DIAG or x86 standalone targets.")]
        [QTMParameter(ArgumentName = "TargetType", DisplayHint = DisplayHints.ENUM_LIST, DefaultValue = "QLIB_TARGET_TYPE_APQ", IOType = ParameterIOType.Input, Description = "Target type, for serial target use QLIB_TARGET_TYPE_X86_STANDALONE\r\nQLIB_TARGET_TYPE_MSM_MDM for MSM/MDM based targets.\r\nQLIB_TARGET_TYPE_APQ for APQ based devices.\r\nQLIB_TARGET_TYPE_X86_STANDALONE for Standalone/SoC based devices")]
        [QTMParameter(ArgumentName = "DIAGType", DisplayHint = DisplayHints.ENUM_LIST, DefaultValue = "QLIB_DIAG_TYPE_STANDARD", IOType = ParameterIOType.Input, Description = "DIAG type. \r\nQLIB_DIAG_TYPE_STANDARD for MSM/MDM and standalone/SoC based devices. \r\nQLIB_DIAG_TYPE_LITE for APQ and QDL based devices.")]
        [QTMParameter(ArgumentName = "resourceID", DefaultValue = "COM1", Description = "This field configures the unique target resource ID for different DUTs. \r\n- For MSM/MDM and APQ based devices, it can be AUTO or exact comport of the device (Eg: COM4). AUTO mode will pick up first device in QPST list\r\n- For Standalone devices, its resourceID is formed by several parameters.\r\n  --Sample: iotype=serial,connectiondetails=com8,baudrate=1000000,handshake=hardware\r\n  --iotype: serial or usb\r\n  --connectiondetails: COMx for iotype=serial or \\\\.\\ATHx for iotype=usb\r\n  --baudrate: baudrate to use on COM port communication\r\n  --handshake: hardware or none")]
        [QTMParameter(ArgumentName = "DUT_ID", DisplayHint = DisplayHints.NORMAL, DefaultValue = "DUT1", UnitOfMeasure = "NA", IOType = ParameterIOType.Input, Description = "Required field to identify DUT")]
        [QTMParameter(ArgumentName = "useQPST", DefaultValue = "False", Description = "Use QPST or QPHONEMS mode")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", IOType = ParameterIOType.Output, Description = "error message from test")]
        public bool DUT_ConnectDutUsingDutType(PhoneTargetType TargetType, DiagType DIAGType, string resourceID, string DUT_ID, bool useQPST, out string errorMessage)
        {
            try
            {
                // errorMessage is assigned inside the try, and the catch assigns it too, so both
                // return paths define it.
                errorMessage = "";
                string globalComString = "COMPORT_AT_START";
                string globalComValue;
                // The && short-circuit means globalComValue is read only when the lookup reports
                // success. Example: the caller passes "COM1" and COMPORT_AT_START holds "COM4", so
                // "COM4" is used. If the variable is missing or empty, "COM1" stays.
                bool retVal = GlobalVariable.GetGlobalVariable(globalComString, out globalComValue);
                if (retVal && globalComValue.Length > 0)
                {
                    resourceID = globalComValue;
                }
                // All other arguments, including useQPST, are passed unchanged. Only resourceID
                // may have been replaced above.
                return InitializeConnectUsingDUTType(TargetType, DIAGType, resourceID, DUT_ID, useQPST, out errorMessage);
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                WPANQSPRLogger.LogException(ex);
                return false;
            }
        }
    }
}
