/*
 * Runs a phone-type NFC test unit through one static Phone library handle and implements the
 * suite's INFCDUT operations. Connect or Connect_GoldenDUTVersion must run first. They pick the
 * library mode and target type from config strings, open the COM port, read build IDs and set the
 * NFC chip type that SelfTest and ActivateDUT rely on later. Mode setup, tag and field detection,
 * and SWP1 detection first call CoreResetAndInit and then issue library test commands.
 * FindResonance pairs TuneCapNVM with sweeps from the shared test box to find a cap code whose
 * measured resonance lies within a tolerance of a target. The script, patch, I2C and shutdown
 * members only log a message, and ReadI2CRegister also returns "99".
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RALNOZA.TILib.NFCTester;
using QC.QMSLPhone;
using RALNOZA.TILib.LibraryManager;
using RALNOZA.TILib.InterfaceDefinitions;
using RALNOZA.QTMDotNetKernelInterface;
using System.Threading;
using System.Diagnostics;
using System.IO;

using RALNOZA.CYSAVO.NFCTestSuite;

namespace RALNOZA.CTE.NFCTestSuite
{
#pragma warning disable 1591

    public class NFCDUT_MTP : NFCTestSuiteCommon, INFCDUT
    {
        /// <summary>
        /// Passed to Thread.Sleep after every ConnectToServer call in this class. At 0 the sleep
        /// only yields the thread, so this is the one place to add a settle time between connecting
        /// and the IsPhoneConnected check.
        /// </summary>
        private const int phoneBootUpDelay = 0;  // wait time after bootup. typically set to 0ms.
        /// <summary>
        /// Disconnect sleeps this many milliseconds after DisconnectAllServers, so each Disconnect,
        /// including the one in InitTestFramework, costs about one second.
        /// </summary>
        private const int phoneDisconnectDelay = 1000;  // wait time after Disconnect is called
        /// <summary>
        /// This field is static, so every instance of this class, and both the DUT and the golden
        /// unit, work through this same library handle. Which unit a call reaches depends on the
        /// resource last activated on it.
        /// </summary>
        private static Phone phone = Phone.PhoneInstance;
        /// <summary>
        /// Set to "COM" plus the DUT port number by Connect_GoldenDUTVersion and empty until then.
        /// ActivateDUT passes it to activateResource, so that connect must have run first. The
        /// plain Connect methods never set it.
        /// </summary>
        private static string mDUTComportString = "";
        /// <summary>
        /// The golden unit's counterpart of mDUTComportString. Connect_GoldenDUTVersion sets it as
        /// soon as the golden port is opened, and ActivateGoldenDUT reads it.
        /// </summary>
        private static string mGoldenDUTComportString = "";
        private PhoneTargetType mtargetType;

        int detectString;
        /// <summary>
        /// Filled by DetectTag through the ref argument of FTM_NFC_DetectTag and exposed to the
        /// test framework through TagTypeString. It stays null until DetectTag or the setter writes
        /// it.
        /// </summary>
        string tagTypeString;

        [QTMParameter(ParameterIOType.Input, TestList = "NFCDetectField",
         Description = "String representing what was read from TAG.  0 = no errors",
         DefaultValue = "0", NumberOfElements=1)]
        public int DetectString
        {
            get { return detectString; }
            set { detectString = value; }
        }

        /// <summary>
        /// Output parameter of the NFCDetectTag test. It returns the tag type string from the most
        /// recent DetectTag call.
        /// </summary>
        [QTMParameter(ParameterIOType.Output, TestList = "NFCDetectTag",
          Description = "String representing what type of TAG was read",
          DefaultValue = "", NumberOfElements=1)]
        public string TagTypeString
        {
            get { return tagTypeString; }
            set { tagTypeString = value; }
        }
        
        #region INFCDUT Members

        /// <summary>
        /// Single-unit connect. It reads targetTypeString, useQPSTString and phoneComportString,
        /// opens the phone, and on success returns a formatted version line and fixes the chip
        /// type. An unknown target type throws PhoneException before any connection attempt. A
        /// phone that is not connected after ConnectToServer throws NFCException.
        /// </summary>
        public void Connect(out string VersionInfo)
        {
            VersionInfo = "";
            PhoneTargetType _targetType = PhoneTargetType.QLIB_TARGET_TYPE_MSM_MDM;
            bool _useQPST = true;

            mtargetType = _targetType;
            // The match is exact and case-sensitive: only "APQ" or "MSM/MDM" pass, so "apq" or
            // "MSM" throw.
            if (targetTypeString == "APQ")
            {
                _targetType = PhoneTargetType.QLIB_TARGET_TYPE_APQ;
            }
            else if (targetTypeString == "MSM/MDM")
            {
                _targetType = PhoneTargetType.QLIB_TARGET_TYPE_MSM_MDM;
            }
            else
            {
                throw new PhoneException("Invalid target type, valid type are MSM/MDM and APQ");
            }

            // Case-insensitive through ToUpper: "true", "Yes" and "YES" select QPST, and any other
            // value, including an empty string, selects q2k.
            if ((useQPSTString.ToUpper() == "TRUE") || (useQPSTString.ToUpper() == "YES"))
            {
                _useQPST = true;
            }
            else
            {
                _useQPST = false;
            }

            mtargetType = _targetType;
            if (_useQPST)
            {
                phone.SetLibraryMode(LibraryModeEnum.QPST);
            }
            else
            {
                phone.SetLibraryMode(LibraryModeEnum.q2k);
            }

            // "AUTO" in any letter case passes port 65535 to ConnectToServer. Any other text must
            // parse as an integer, or Int32.Parse throws FormatException before a connection is
            // tried.
            if (phoneComportString.ToUpper() == "AUTO")
            {
                phone.ConnectToServer(65535, (Phone.TargetType)_targetType);
            }
            else
            {
                phone.ConnectToServer(Int32.Parse(phoneComportString), (Phone.TargetType)_targetType);
            }

            System.Threading.Thread.Sleep(phoneBootUpDelay);

            // The connection is checked once, right after the boot delay, with no retry.
            bool phoneConnected = phone.IsPhoneConnected();
            if (phoneConnected)
            {
                string verString = null, hwVerString = null, modelString;
                modelString = "";
                // verString and hwVerString start as null and modelString as empty. Whatever the
                // library writes back is formatted as "SW Version : x ::: HW Version : y ::: Model
                // : z".
                phone.DIAG_EXT_BUILD_ID_F(ref verString, ref hwVerString, ref modelString);
                VersionInfo = string.Format("SW Version : {0} ::: HW Version : {1} ::: Model : {2}", verString, hwVerString, modelString);
                // Logging is enabled and the chip type set only after the connection is confirmed.
                // An exception from InitializeNFCChipInfo, such as an invalid chip type string,
                // leaves the phone connected.
                phone.FTM_NFC_Enable_Logs();
                InitializeNFCChipInfo();
            }
            else
            {
                throw new NFCException("Phone connect verification failed. Phone not connected");
            }
        
        }
        
        /// <summary>
        /// Connects two phones on the one library handle. The golden unit connects first, on an
        /// explicit port. The DUT follows on its configured port, or, with AUTO, on whichever of
        /// exactly two available ports is not the golden one. Both ports and version lines are
        /// returned, and the COM strings used later by ActivateDUT and ActivateGoldenDUT are set
        /// here.
        /// </summary>
        public void Connect_GoldenDUTVersion(out int DUTComport, out string DUTVersionInfo, out int GoldenDUT_Comport, out string GoldenDUTVersionInfo)
        {
            // Clearing both COM strings at the start means that a failure part-way leaves any
            // string not yet reached empty rather than holding a value from an earlier call.
            DUTComport = 99;
            GoldenDUT_Comport = 99;
            mGoldenDUTComportString = "";
            mDUTComportString = "";
            DUTVersionInfo = "";
            GoldenDUTVersionInfo = "";
            // Any open connection is dropped first, so the golden unit's connection is the only
            // one this method has opened before the DUT is added.
            if (phone.IsPhoneConnected())
            {
                phone.DisconnectAllServers();
            }
            PhoneTargetType GoldenDUT_targetType = PhoneTargetType.QLIB_TARGET_TYPE_MSM_MDM;
            bool GoldenDUT_useQPST = true;

            // Uses the same exact-match rule as Connect, applied to the GoldenDUT_ config strings.
            if (GoldenDUT_targetTypeString == "APQ")
            {
                GoldenDUT_targetType = PhoneTargetType.QLIB_TARGET_TYPE_APQ;
            }
            else if (GoldenDUT_targetTypeString == "MSM/MDM")
            {
                GoldenDUT_targetType = PhoneTargetType.QLIB_TARGET_TYPE_MSM_MDM;
            }
            else
            {
                throw new PhoneException("Invalid target type, valid type are MSM/MDM and APQ");
            }

            if ((GoldenDUT_useQPSTString.ToUpper() == "TRUE") || (GoldenDUT_useQPSTString.ToUpper() == "YES"))
            {
                GoldenDUT_useQPST = true;
            }
            else
            {
                GoldenDUT_useQPST = false;
            }

            if (GoldenDUT_useQPST)
            {
                phone.SetLibraryMode(LibraryModeEnum.QPST);
            }
            else
            {
                phone.SetLibraryMode(LibraryModeEnum.q2k);
            }

            // The golden port must be explicit, because the DUT's AUTO branch below finds the DUT
            // as the available port that differs from the golden one.
            if (GoldenDUT_phoneComportString.ToUpper() == "AUTO")
            {
                throw new NFCException("Please provide exact COMPORT number for GoldenDUT in the Config File. Auto is not acceptable.");
            }
            else
            {
                phone.ConnectToServer(Int32.Parse(GoldenDUT_phoneComportString), (Phone.TargetType)GoldenDUT_targetType);
                // Uses the raw config text, e.g. "5" gives "COM5". This string is what
                // ActivateGoldenDUT later passes to activateResource.
                mGoldenDUTComportString = "COM"+GoldenDUT_phoneComportString;
            }
            System.Threading.Thread.Sleep(phoneBootUpDelay);

            bool phoneConnected = phone.IsPhoneConnected();
            if (phoneConnected)
            {
                string verString = null, hwVerString = null, modelString;
                modelString = "";
                phone.DIAG_EXT_BUILD_ID_F(ref verString, ref hwVerString, ref modelString);
                GoldenDUTVersionInfo = string.Format("SW Version : {0} ::: HW Version : {1} ::: Model : {2}", verString, hwVerString, modelString);
                phone.FTM_NFC_Enable_Logs();
                GoldenDUT_InitializeNFCChipInfo();
            }
            else
            {
                throw new NFCException("Golden Dut connect verification failed at " + mGoldenDUTComportString);
            }

            // Reads back the port the library reports for the golden connection. The AUTO search
            // below excludes this value.
            GoldenDUT_Comport = (int)phone.GetPhoneComPort();

            // numPortsAvail starts as the array capacity, 20, and is passed by ref. The check
            // after the call requires it to read 2.
            ushort numPortsAvail = 20;
            ushort[] availComports = new ushort[numPortsAvail];
            
            if (phoneComportString.ToUpper() == "AUTO")
            {
                phone.GetAvailablePhonesPortList(ref numPortsAvail, ref availComports, 0, null);
                // With AUTO, exactly two phones must be visible: the golden unit and the DUT. One
                // or three visible ports throw here, before the DUT is connected.
                if (numPortsAvail != 2)
                {
                    throw new NFCException("Please make sure only two ports are enabled if PhoneComPort is set to AUTO in the config file");
                }

                // The first listed port that differs from the golden port becomes the DUT. For
                // example, the list {7, 12} with golden port 7 selects 12 and "COM12". The "D"
                // format gives plain decimal digits.
                foreach (ushort availComport in availComports)
                {
                    if (availComport != GoldenDUT_Comport)
                    {
                        DUTComport = (int)availComport;
                        mDUTComportString = "COM" + availComport.ToString("D");
                        break;
                    }
                }
            }
            else
            {
                // Convert.ToInt32 throws FormatException on non-numeric text, as Int32.Parse does
                // in Connect.
                DUTComport = Convert.ToInt32(phoneComportString);
                mDUTComportString = "COM" + phoneComportString;
            }

            PhoneTargetType targetType;
            bool useQPST;

            // The DUT's own target type and library mode are applied again, because the golden
            // unit's settings were the last ones set on the shared handle.
            if (targetTypeString == "APQ")
            {
                targetType = PhoneTargetType.QLIB_TARGET_TYPE_APQ;
            }
            else if (targetTypeString == "MSM/MDM")
            {
                targetType = PhoneTargetType.QLIB_TARGET_TYPE_MSM_MDM;
            }
            else
            {
                throw new PhoneException("Invalid target type, valid type are MSM/MDM and APQ");
            }

            if ((useQPSTString.ToUpper() == "TRUE") || (useQPSTString.ToUpper() == "YES"))
            {
                useQPST = true;
            }
            else
            {
                useQPST = false;
            }

            mtargetType = targetType;
            if (useQPST)
            {
                phone.SetLibraryMode(LibraryModeEnum.QPST);
            }
            else
            {
                phone.SetLibraryMode(LibraryModeEnum.q2k);
            }
                        
            // DisconnectAllServers is not called between the two connects, so this code does not
            // close the golden connection before the DUT connects.
            phone.ConnectToServer(DUTComport, (Phone.TargetType)targetType);

            System.Threading.Thread.Sleep(phoneBootUpDelay);

            phoneConnected = phone.IsPhoneConnected();
            if (phoneConnected)
            {
                string verString = null, hwVerString = null, modelString;
                modelString = "";
                phone.DIAG_EXT_BUILD_ID_F(ref verString, ref hwVerString, ref modelString);
                DUTVersionInfo = string.Format("SW Version : {0} ::: HW Version : {1} ::: Model : {2}", verString, hwVerString, modelString);
                phone.FTM_NFC_Enable_Logs();
                // Sets NFCChipType, which is kept apart from the GoldenDUT_NFCChipType set above.
                // ActivateDUT and ActivateGoldenDUT reapply these two values when switching units.
                InitializeNFCChipInfo();
            }
            else
            {
                throw new NFCException("DUT connect verification failed at "+mDUTComportString);
            }

            // Each unit is activated in turn to read back its port from the library. The golden
            // unit is activated last, so callers that want the DUT must call ActivateDUT.
            phone.activateResource(mDUTComportString);
            DUTComport = (int)phone.GetPhoneComPort();

            phone.activateResource(mGoldenDUTComportString);
            GoldenDUT_Comport = (int)phone.GetPhoneComPort();
        }

        /// <summary>
        /// Lower-level connect with explicit arguments, where port 0 maps to 65535 as AUTO does in
        /// Connect(out). It returns true or throws SystemException, so it never returns false. It
        /// does not read build IDs, enable logs or set the chip type.
        /// </summary>
        public bool Connect(int Comport, Phone.TargetType targetType, bool useQPST)
        {
            if (useQPST)
            {
                phone.SetLibraryMode(LibraryModeEnum.QPST);
            }
            else
            {
                phone.SetLibraryMode(LibraryModeEnum.q2k);
            }

            if (Comport == 0)
            {
                phone.ConnectToServer(65535, targetType);
            }
            else
            {
                phone.ConnectToServer(Comport, targetType);
            }

            System.Threading.Thread.Sleep(phoneBootUpDelay);

            bool connected = phone.IsPhoneConnected();
            if (!connected)
            {
                throw new SystemException("Failed to connect");
            }
            return connected;
             
        }

        /// <summary>
        /// Calls DisconnectAllServers on the static handle shared by every instance, then waits
        /// phoneDisconnectDelay.
        /// </summary>
        public void Disconnect()
        {
            phone.DisconnectAllServers();
            System.Threading.Thread.Sleep(phoneDisconnectDelay);
        }

        /// <summary>
        /// Sends two fixed command frames through FTM_NFC_NFCC_CMD_RSP, 20 ms apart. Callers add
        /// their own wait afterwards: 20 ms in SetPollMode and SetListenMode, 30 ms in DetectSWP1
        /// and 50 ms at the first call in RunSelfCal.
        /// </summary>
        public void CoreResetAndInit()
        {
            ushort respMsglen = 0;
            // A single 258-byte response buffer is passed by ref to both calls, so the second
            // response can overwrite the first.
            byte[] respMsg = new byte[258];
            byte[] bytStr = { 0x20, 0x00, 0x01, 0x01 };
            byte[] bytStr2 = { 0x20, 0x01, 0x00 };

            phone.FTM_NFC_NFCC_CMD_RSP((ushort)bytStr.Length, bytStr, ref respMsglen, ref respMsg);
            System.Threading.Thread.Sleep(20);
            phone.FTM_NFC_NFCC_CMD_RSP((ushort)bytStr2.Length, bytStr2, ref respMsglen, ref respMsg);
        }

        //====================================================================
        // ConfigureDUT
        //====================================================================
        public void ConfigureDUT(NFC_TEST_TYPE_ENUM SelectTestType, NfcTechnology SelectNFCTech)
        {
            //---------------------------------------------------------------
            // set NFC mode of DUT
            //---------------------------------------------------------------
            if (SelectTestType == NFC_TEST_TYPE_ENUM.INITIATOR_TEST)
            {
                // Initiator tests put the DUT in polling mode for the chosen technology. Target
                // and frequency-sweep tests put it in listening mode. Any enum value not handled
                // here falls through and leaves the DUT unchanged.
                SetPollMode(SelectNFCTech);
            }
            else if (SelectTestType == NFC_TEST_TYPE_ENUM.TARGET_TEST)
            {
                SetListenMode(SelectNFCTech);
            }
            else if (SelectTestType == NFC_TEST_TYPE_ENUM.P2P_TEST)
            {
                // Currently Not Supported
                NFCTestSuiteCommon.logger.LogMessage("CONFIGURING DUT FOR P2P_TEST CURRENTLY NOT SUPPORTED");
                // Logged and then thrown, so the test fails instead of running on an unconfigured
                // DUT.
                throw new NFCException("CONFIGURING DUT FOR P2P_TEST CURRENTLY NOT SUPPORTED");
            }
            else if (SelectTestType == NFC_TEST_TYPE_ENUM.FREQ_SWEEP_TEST)
            {
                // A frequency sweep uses the same listening setup as a target test.
                SetListenMode(SelectNFCTech);
            }
        }

        /// <summary>
        /// Requires a connected phone, runs CoreResetAndInit, waits 20 ms, then sets the polling
        /// type. fncResult starts at 1, so unless the library writes 0 back the method throws with
        /// that code. A technology other than A, B, F or ALL throws after the reset has already
        /// run.
        /// </summary>
        private void SetPollMode(NfcTechnology SelectNFCTech)
        {
            int fncResult = 1;
            if (!phone.IsPhoneConnected())
            {
                throw new NFCException("Error Phone not connected" + TraceLevel.Info);
            }

            CoreResetAndInit();
            Thread.Sleep(20);           // give time for DUT to reset
            switch (SelectNFCTech)
            {
                case NfcTechnology.A:
                    phone.FTM_NFC_SetPollingModeType(Phone.NFC_Type_Enum.NFC_TYPE_A, ref fncResult);
                    break;
                case NfcTechnology.B:
                    phone.FTM_NFC_SetPollingModeType(Phone.NFC_Type_Enum.NFC_TYPE_B, ref fncResult);
                    break;
                case NfcTechnology.F:
                    phone.FTM_NFC_SetPollingModeType(Phone.NFC_Type_Enum.NFC_TYPE_F, ref fncResult);
                    break;
                case NfcTechnology.ALL:
                    phone.FTM_NFC_SetPollingModeType(Phone.NFC_Type_Enum.NFC_TYPE_ALL, ref fncResult);
                    break;
                default:
                    throw new NFCException("Invalid NFC Type ");
            }
            if (fncResult != 0)
            {
                throw new NFCException("phone.FTM_NFC_SetPollingModeType failed with error code = " + fncResult);
            }


        }
        /// <summary>
        /// Mirrors SetPollMode but calls FTM_NFC_SetListeningModeType. Target and sweep
        /// configuration, DetectField and nothing else in this class use it.
        /// </summary>
        private void SetListenMode(NfcTechnology SelectNFCTech)
        {
            int fncResult = 1;
            if (!phone.IsPhoneConnected())
            {
                throw new NFCException("Error Phone not connected" + TraceLevel.Info);
            }

            CoreResetAndInit();
            Thread.Sleep(20);           // give time for DUT to reset
            switch (SelectNFCTech)
            {
                case NfcTechnology.A:
                    phone.FTM_NFC_SetListeningModeType(Phone.NFC_Type_Enum.NFC_TYPE_A, ref fncResult);
                    break;
                case NfcTechnology.B:
                    phone.FTM_NFC_SetListeningModeType(Phone.NFC_Type_Enum.NFC_TYPE_B, ref fncResult);
                    break;
                case NfcTechnology.F:
                    phone.FTM_NFC_SetListeningModeType(Phone.NFC_Type_Enum.NFC_TYPE_F, ref fncResult);
                    break;
                case NfcTechnology.ALL:
                    phone.FTM_NFC_SetListeningModeType(Phone.NFC_Type_Enum.NFC_TYPE_ALL, ref fncResult);
                    break;
                default:
                    throw new NFCException("Invalid NFC Type ");
            }

            if (fncResult != 0)
            {
                throw new NFCException("phone.FTM_NFC_SetListeningModeType failed with error code = " + fncResult);
            }

        }

        //====================================================================
        // detectTag
        //====================================================================
        public void DetectTag(NfcTechnology SelectNFCTech, int timeoutMs)
        {
            int fncResult = 1;

            // Logs are cleared and re-enabled, then the DUT is reset into polling mode for the
            // given technology before the tag is read.
            phone.FTM_NFC_Clear_Logs();
            phone.FTM_NFC_Enable_Logs();
            SetPollMode(SelectNFCTech);
            // The 200 ms wait is fixed.
            Thread.Sleep(200);     // give time for DUT to detect TAG
            // The tag type is written straight into tagTypeString, the field behind the
            // TagTypeString output, and then logged.
            phone.FTM_NFC_DetectTag(ref tagTypeString, ref fncResult);

            NFCTestSuiteCommon.logger.LogMessage("Detected Tag Type" + tagTypeString);

        }

        //====================================================================
        // DetectField
        //====================================================================
        public void DetectField(int timeoutMs)
        {
            int fncResult = 1;
            string fieldInfo = "";

            phone.FTM_NFC_Clear_Logs();
            phone.FTM_NFC_Enable_Logs();
            // Listens on all technologies whatever the test's own setting, then reads the field
            // info. The result is only logged, not returned to the caller.
            SetListenMode(NfcTechnology.ALL);
            phone.FTM_NFC_DetectField(ref fieldInfo, ref fncResult);
            NFCTestSuiteCommon.logger.LogMessage("Detected Field Info" + fieldInfo);
        }


        public void RunTopLevelScript(string filename, string workingDirectory, TopLevelI2C_API_ENUM TopLevelI2CPort)
        {
            // Like the other script, patch and shutdown members of this class, this only logs and
            // returns normally, so tests that call it pass on a phone DUT.
            NFCTestSuiteCommon.logger.LogMessage("RunTopLevelScript does not apply to Phone Type DUT. Test will exit true");
        }

        public void RunScript(string filename, string workingDirectory, int timeoutMs)
        {
            NFCTestSuiteCommon.logger.LogMessage("RunScript does not apply to Phone Type DUT. Test will exit true");
        }

        public void RunScriptAsync(string filename, string workingDirectory)
        {
            NFCTestSuiteCommon.logger.LogMessage("RunScriptAsync does not apply to Phone Type DUT. Test will exit true");
        }

        public void StopScript()
        {
            NFCTestSuiteCommon.logger.LogMessage("StopScript does not apply to Phone Type DUT. Test will exit true");
        }


        public void PatchFirmwareUsingPatchFile(string filename)
        {
            NFCTestSuiteCommon.logger.LogMessage("PatchFirmwareUsingPatchFile does not apply to Phone Type DUT. Test will exit true");
        }

        public void ReadI2CRegister(string hexAddress, out string hexValue)
        {
            // "99" is returned as the register value; no register is read.
            hexValue = "99";
            NFCTestSuiteCommon.logger.LogMessage("ReadI2CRegister does not apply to Phone Type DUT. Test will exit true");
        }
        //====================================================================
        // InitTestFramework
        //====================================================================
        public void InitTestFramework(string jallanorInstallPath, string firmwarePatchDirectory)
        {
            // make sure no interface was previously inited to make sure all comm ports and sockets are closed in case of a 
            // previous crash on the previous run
            try
            {
                // Errors from Disconnect and Shutdown are swallowed, so a first run with nothing
                // connected still continues. Disconnect alone adds its one-second delay here.
                Disconnect();
                Shutdown();
            }
            catch (Exception)
            {
            }

            // power up the DUT
            try
            {
                // A power supply failure is logged but not rethrown, so InitTestFramework returns
                // normally even if the supply did not initialise.
                NFCTestSuiteCommon.powerSupply.Initialize(NFCTestSuiteCommon.logger);
                NFCTestSuiteCommon.logger.LogMessage("Power supply initialized");
            }
            catch (Exception ex)
            {
                NFCTestSuiteCommon.logger.LogMessage("Error initializing power supply: " + ex.Message);
            }
        }

        /// <summary>
        /// Builds a 12-byte frame of four fixed header bytes followed by eight payload bytes parsed
        /// from PayloadFormat, with the seventh payload byte replaced by CapCode, and sends it
        /// through FTM_NFC_NFCC_CMD_RSP. The response is not examined. FindResonance calls this for
        /// every cap code it tries.
        /// </summary>
        public void TuneCapNVM(string PayloadFormat, string CapCode)
        {
            List<Byte> TuneCapCMD = new List<Byte>();
            
            // 2F 01 09 05 T0 T1 T2 T3 T4 T5 T6 T7
            PayloadFormat = PayloadFormat.Replace(" ", "");
            // Spaces are stripped first, so "01 02 03 04 05 06 07 08" and "0102030405060708" give
            // the same frame. After stripping at least 16 hex characters are needed, or Substring
            // throws, and characters past the sixteenth are ignored.
            TuneCapCMD.Add(Convert.ToByte("2F", 16));
            TuneCapCMD.Add(Convert.ToByte("01", 16));
            TuneCapCMD.Add(Convert.ToByte("09", 16));
            TuneCapCMD.Add(Convert.ToByte("05", 16));

            TuneCapCMD.Add(Convert.ToByte(PayloadFormat.Substring(0, 2), 16));   // T0
            TuneCapCMD.Add(Convert.ToByte(PayloadFormat.Substring(2, 2), 16));   // T1 
            TuneCapCMD.Add(Convert.ToByte(PayloadFormat.Substring(4, 2), 16));   // T2
            byte PNForEDetectMask = Convert.ToByte(PayloadFormat.Substring(6, 2), 16);   // T3
            TuneCapCMD.Add(PNForEDetectMask); // T3
            TuneCapCMD.Add(Convert.ToByte(PayloadFormat.Substring(8, 2), 16));   // T4
            TuneCapCMD.Add(Convert.ToByte(PayloadFormat.Substring(10, 2), 16));  // T5
            // CapCode stands in for T6, so the PayloadFormat characters at offsets 12–13 are never
            // read. For example, "0102030405060708" with CapCode "22" gives the payload 01 02 03
            // 04 05 06 22 08. CapCode must be hex no greater than FF, or Convert.ToByte throws.
            TuneCapCMD.Add(Convert.ToByte(CapCode, 16));                         // T6
            TuneCapCMD.Add(Convert.ToByte(PayloadFormat.Substring(14, 2), 16));  // T7

            ushort respMsglen = 0;
            byte[] respMsg = new byte[258];
            byte[] bytStr = { TuneCapCMD[0], TuneCapCMD[1], TuneCapCMD[2], TuneCapCMD[3], TuneCapCMD[4], TuneCapCMD[5],
                                  TuneCapCMD[6], TuneCapCMD[7], TuneCapCMD[8], TuneCapCMD[9], TuneCapCMD[10], TuneCapCMD[11]};

            phone.FTM_NFC_NFCC_CMD_RSP((ushort)bytStr.Length, bytStr, ref respMsglen, ref respMsg);

        }
        /// <summary>
        /// Finds a cap code whose measured resonance lies within Tolerance of TargetTuneFreq. It
        /// tunes and sweeps MinCapCode and MaxCapCode, derives MHz per code step from the two
        /// readings and interpolates a first estimate. It then steps up or down by 3 or 1 codes for
        /// at most eight more tune-and-sweep passes. ErrorCode is 0 within tolerance, 2 at a code
        /// limit, 3 at the pass limit, and 4 when the next code was already tried.
        /// </summary>
        public void FindResonance(
            string PayloadFormat,
            double TargetTuneFreq,
            double Tolerance,
            string MinCapCode,
            string MaxCapCode,
            out string CapCode,
            out double AchievedFreq,
            out double FreqError,
            out int IterationCount,
            out int ErrorCode)
        {
            // The 99 values are placeholders. Every normal return overwrites CapCode,
            // AchievedFreq, FreqError and ErrorCode.
            CapCode = "99";
            IterationCount = 1;
            ErrorCode = 1;
            double DetueningMargin = 0.0;
            double CardEmulationFreq;
            double CurrentFreq;
            double minCapCodeFreq;
            double maxCapCodeFreq = 99.0;
            double CapCodeResolution = 0.04;
            int PreviousCapCode = 0;
            double PreviousFreq = 99.0;
            double amplitude = 99.0;
            double msqResult = 99.0;
            double timeValue = 0.0;

            List<Int32> CapeCodeIterationTest = new List<int>();
            AchievedFreq = 99;
            FreqError = 99;

            NFCTestSuiteCommon.logger.LogMessage(
                Environment.NewLine + "----------------------"
                + Environment.NewLine + "Resonance Search Start"
                + Environment.NewLine + "----------------------" + Environment.NewLine);
            
            //---------------------------------------
            // Perform Resonance Search for the Minimum Cap Code
            //---------------------------------------
            CapCode = MinCapCode;// cap code that will be used for tuning

            // Each sweep returns five values. Only the second, the resonance frequency, is used,
            // and the rest are overwritten by every later sweep.
            TuneCapNVM(PayloadFormat, CapCode);
            NFCTestSuiteCommon.m_NFCTestBox.PerformResonanceSweep(out CardEmulationFreq, out minCapCodeFreq, out amplitude, out timeValue, out msqResult);

            // Check if Measured Frequency is Invalid
            if (minCapCodeFreq > 20.0)
            {
                // A reading above 20.0 is taken as a misplaced DUT and aborts the whole search.
                // The same limit is applied after every sweep below.
                throw new NFCException(@"Invalid Min Cap Code frequency = " + minCapCodeFreq + " measured. Make sure the DUT is placed correctly on the tester");
            }

            NFCTestSuiteCommon.logger.LogMessage(@"--------------------------------------------");
            NFCTestSuiteCommon.logger.LogMessage(@"Min Cap Code = " + CapCode);
            NFCTestSuiteCommon.logger.LogMessage(@"Min CapCode Freq = " + minCapCodeFreq);
            NFCTestSuiteCommon.logger.LogMessage(@"--------------------------------------------" + Environment.NewLine);

            //---------------------------------------
            // Perform Resonance Search for the Maximum Cap Code
            //---------------------------------------
            CapCode = MaxCapCode;    // cap code that will be used for tuning
            // This is the second reference point. CapCode holds the MaxCapCode string until the
            // search reassigns it.
            TuneCapNVM(PayloadFormat, CapCode);
            NFCTestSuiteCommon.m_NFCTestBox.PerformResonanceSweep(out CardEmulationFreq, out maxCapCodeFreq, out amplitude, out timeValue, out msqResult);

            // Check if Measured Frequency is Invalid
            if (maxCapCodeFreq > 20.0)
            {
                throw new NFCException(
                    @"Invalid Max Cap Code frequency = " + maxCapCodeFreq +
                    @" measured. Make sure the DUT is placed correctly on the tester");
            }

            NFCTestSuiteCommon.logger.LogMessage(@"--------------------------------------------");
            NFCTestSuiteCommon.logger.LogMessage(@"Max Cap Code = " + CapCode);
            NFCTestSuiteCommon.logger.LogMessage(@"Max Cap Code Freq = " + maxCapCodeFreq);
            NFCTestSuiteCommon.logger.LogMessage(@"--------------------------------------------" + Environment.NewLine);


            //---------------------------------------
            // Estimate Cap Code
            //---------------------------------------

            DetueningMargin = minCapCodeFreq - TargetTuneFreq;

            // resolution (MHz/code unit) = frequency change across cap code range / cap code range
            if (minCapCodeFreq <= maxCapCodeFreq)
            {
                // The higher cap code must give a lower frequency; equal or reversed readings
                // abort. This keeps the frequency difference used for the resolution positive and
                // fixes the search direction: too high a frequency means the code must go up.
                throw new NFCException("Error: MaxCapCodeFreq is greater or equal to MinCapCodeFrequency. Please check DUT setup.");
            }
            // For example, Min "10" (16) at 14.50 and Max "30" (48) at 12.90 give (14.50 − 12.90)
            // / (48 − 16) = 0.05 MHz per code, rounded to three decimals.
            CapCodeResolution = System.Math.Round((minCapCodeFreq - maxCapCodeFreq) / (Convert.ToInt32(MaxCapCode, 16) - Convert.ToInt32(MinCapCode, 16)), 3);

            NFCTestSuiteCommon.logger.LogMessage(@"--------------------------------------------");
            NFCTestSuiteCommon.logger.LogMessage(@"Cap Code Resolution in MHz(Approx) = " + CapCodeResolution);
            NFCTestSuiteCommon.logger.LogMessage(@"--------------------------------------------" + Environment.NewLine);

            // interpolate to calculate estimated cap code
            int EstCapCode = Convert.ToInt32(MinCapCode, 16) + (int)(DetueningMargin / CapCodeResolution);
            // The estimate is MinCapCode plus margin divided by resolution, with the division
            // result truncated toward zero. For target 13.56 and the numbers above: 14.50 − 13.56
            // = 0.94, 0.94 / 0.05 = 18.8, so 16 + 18 = 34 (0x22). A target above the min-code
            // frequency gives a negative margin. This line and the next clamp the estimate into
            // MinCapCode..MaxCapCode.
            EstCapCode = Math.Min(EstCapCode, Convert.ToInt32(MaxCapCode, 16));
            EstCapCode = Math.Max(EstCapCode, Convert.ToInt32(MinCapCode, 16));
            // X2 gives two uppercase hex digits, e.g. 34 becomes "22", which is the format
            // TuneCapNVM parses back.
            TuneCapNVM(PayloadFormat, EstCapCode.ToString("X2"));

            // A 10 ms settle follows every tune before the next sweep.
            System.Threading.Thread.Sleep(10); // wait for device to settle

            // Perform Resonance Sweep 
            NFCTestSuiteCommon.m_NFCTestBox.PerformResonanceSweep(out CardEmulationFreq, out CurrentFreq, out amplitude, out timeValue, out msqResult);

            // Check if Measured Frequency is Invalid
            if (CurrentFreq > 20.0)
            {
                throw new NFCException(@"Invalid frequency = " + CurrentFreq +
                                    @" measured. Make sure the DUT is placed correctly on the tester");
            }

            NFCTestSuiteCommon.logger.LogMessage("--------------------------------------------" + Environment.NewLine);
            NFCTestSuiteCommon.logger.LogMessage(@"Estimated Cap Code = " + EstCapCode.ToString("X2"));
            NFCTestSuiteCommon.logger.LogMessage(@"Estimated Iteration Freq = " + CurrentFreq);
            NFCTestSuiteCommon.logger.LogMessage(@"--------------------------------------------" + Environment.NewLine);

            //-------------------------------------------
            // While not within tolerance, adjust cap code
            //-------------------------------------------
            CapeCodeIterationTest.Clear();

            // The loop runs while the absolute error exceeds Tolerance. If the first estimate
            // already lands within tolerance the loop never runs, and IterationCount ends as 0
            // after the final decrement.
            while (Math.Abs(TargetTuneFreq-CurrentFreq) > Tolerance)
            {
                // IterationCount starts at 1 and rises after each pass, so eight
                // adjust-and-measure passes are allowed. The ninth entry returns ErrorCode 3 with
                // the last tuned code and its frequency.
                if (IterationCount > 8)
                {
                    CapCode = EstCapCode.ToString("X2");
                    AchievedFreq = CurrentFreq;
                    ErrorCode = 3;
                    FreqError = System.Math.Round(AchievedFreq - TargetTuneFreq, 3);
                    NFCTestSuiteCommon.logger.LogMessage("Max Iteration of 8 reached. Try increasing the tolerance margin.");
                    return;
                }
                
                //----------------------
                // Determine Cap Code adjustment
                //----------------------
                if (CurrentFreq > TargetTuneFreq)
                {
                    // A frequency above target means the code must rise. At the top limit the
                    // search stops with ErrorCode 2 and reports CapCode as the MaxCapCode string
                    // as given, not reformatted.
                    if (EstCapCode >= Convert.ToInt32(MaxCapCode, 16))
                    {
                        CapCode = MaxCapCode;
                        AchievedFreq = CurrentFreq;
                        ErrorCode = 2;
                        FreqError = System.Math.Round(AchievedFreq - TargetTuneFreq, 3);
                        NFCTestSuiteCommon.logger.LogMessage("Max Cap Code tuning limit reached");
                        return;
                    }
                    // If freq difference is greater than 3 steps, increment by 3
                    if ((CurrentFreq - TargetTuneFreq > 3 * CapCodeResolution) && (EstCapCode + 3 <= Convert.ToInt32(MaxCapCode, 16)))
                    {
                        // A step of 3 is taken while the error exceeds three resolution steps and
                        // the new code stays within MaxCapCode. With resolution 0.05, being 0.20
                        // above target steps +3, while 0.10 above steps +1. If the +3 code was
                        // already tuned in an earlier pass, the search stops with ErrorCode 4 at
                        // the current code.
                        if (CapeCodeIterationTest.Contains(EstCapCode + 3))
                        {
                            CapCode = EstCapCode.ToString("X2");
                            AchievedFreq = CurrentFreq;
                            ErrorCode = 4;
                            FreqError = System.Math.Round(AchievedFreq - TargetTuneFreq, 3);
                            NFCTestSuiteCommon.logger.LogMessage("Cap Code tuning resolution limit reached.");
                            return;
                        }
                        // The previous code and frequency are kept so the single-step branches can
                        // return whichever of the last two readings is closer.
                        PreviousCapCode = EstCapCode;
                        PreviousFreq = CurrentFreq;
                        EstCapCode = EstCapCode + 3;
                    }
                    // Else increment cap code by 1
                    else
                    {
                        // If the next single step was already measured, the search stops with
                        // ErrorCode 4 and returns the closer of the current reading and the one
                        // before it. For example, target 13.56 with the previous reading 13.54 at
                        // 0x23 and the current 13.61 at 0x22 gives errors 0.02 and 0.05, so 0x23
                        // and 13.54 are returned.
                        if (CapeCodeIterationTest.Contains(EstCapCode + 1))
                        {
                            CapCode = EstCapCode.ToString("X2");
                            AchievedFreq = CurrentFreq;
                            
                            if (Math.Abs(TargetTuneFreq - CurrentFreq) > Math.Abs(TargetTuneFreq - PreviousFreq))
                            {
                                CapCode = PreviousCapCode.ToString("X2");
                                AchievedFreq = PreviousFreq;
                            }

                            ErrorCode = 4;
                            FreqError = System.Math.Round(AchievedFreq - TargetTuneFreq, 3);
                            NFCTestSuiteCommon.logger.LogMessage("Cap Code tuning resolution limit reached.");
                            return;
                        }
                        PreviousCapCode = EstCapCode;
                        PreviousFreq = CurrentFreq;
                        EstCapCode = EstCapCode + 1;
                    }
                }
                else if (CurrentFreq <= TargetTuneFreq)
                {
                    // The mirror case: at or below target the code must fall. At MinCapCode the
                    // search stops with ErrorCode 2 and reports the MinCapCode string as given.
                    if (EstCapCode <= Convert.ToInt32(MinCapCode, 16))
                    {
                        CapCode = MinCapCode;
                        AchievedFreq = CurrentFreq;
                        ErrorCode = 2;
                        FreqError = System.Math.Round(AchievedFreq - TargetTuneFreq, 3);
                        NFCTestSuiteCommon.logger.LogMessage("Min Cap Code tuning limit reached");
                        return;
                    }
                    // If freq difference is greater than 3 steps, decrease by 3
                    if ((TargetTuneFreq - CurrentFreq > 3 * CapCodeResolution) && (EstCapCode - 3 >= Convert.ToInt32(MinCapCode, 16)))
                    {
                        // Mirror of the +3 rule: steps down by 3 while the error exceeds three
                        // resolution steps and MinCapCode is not passed. A code already tried ends
                        // the search with ErrorCode 4.
                        if (CapeCodeIterationTest.Contains(EstCapCode - 3))
                        {
                            CapCode = EstCapCode.ToString("X2");
                            AchievedFreq = CurrentFreq;
                            ErrorCode = 4;
                            FreqError = System.Math.Round(AchievedFreq - TargetTuneFreq, 3);
                            NFCTestSuiteCommon.logger.LogMessage("Cap Code tuning resolution limit reached.");
                            return;
                        }
                        PreviousCapCode = EstCapCode;
                        PreviousFreq = CurrentFreq;
                        EstCapCode = EstCapCode - 3;
                    }
                    // else decrement cap code by 1
                    else
                    {
                        // Mirror of the single-step rule. A code already tried ends the search,
                        // returning the closer of the current and previous readings.
                        if (CapeCodeIterationTest.Contains(EstCapCode - 1))
                        {
                            CapCode = EstCapCode.ToString("X2");
                            AchievedFreq = CurrentFreq;
                            // check for which capcode gives closer freq by comparing freq
                            if (Math.Abs(TargetTuneFreq - CurrentFreq) > Math.Abs(TargetTuneFreq - PreviousFreq))
                            {
                                CapCode = PreviousCapCode.ToString("X2");
                                AchievedFreq = PreviousFreq;
                            }

                            ErrorCode = 4;
                            FreqError = System.Math.Round(AchievedFreq - TargetTuneFreq, 3);
                            NFCTestSuiteCommon.logger.LogMessage("Cap Code tuning resolution limit reached.");
                            return;
                        }
                        PreviousCapCode = EstCapCode;
                        PreviousFreq = CurrentFreq;
                        EstCapCode = EstCapCode - 1;
                    }
                }

                // Set and measure Freq
                TuneCapNVM(PayloadFormat, EstCapCode.ToString("X2"));
                // The code is recorded after tuning so a later pass can detect a repeat. The first
                // estimate is tuned before the loop and is not added to this list.
                CapeCodeIterationTest.Add(EstCapCode);
                System.Threading.Thread.Sleep(10); // wait for device to settle
                NFCTestSuiteCommon.m_NFCTestBox.PerformResonanceSweep(out CardEmulationFreq, out CurrentFreq, out amplitude, out timeValue, out msqResult);

                // Check if Measure Frequency is Invalid 
                if (CurrentFreq > 20.0)
                {
                    throw new NFCException(@"Invalid frequency = " + CurrentFreq +
                                        @" measured. Make sure the DUT is placed correctly on the tester");
                }
                NFCTestSuiteCommon.logger.LogMessage(Environment.NewLine + "----------------------" + Environment.NewLine);
                NFCTestSuiteCommon.logger.LogMessage(@"Current Resonance search Iteration Count = " + IterationCount);
                NFCTestSuiteCommon.logger.LogMessage(@"Cap Code = " + EstCapCode.ToString("X2"));
                NFCTestSuiteCommon.logger.LogMessage(@"Freq = " + CurrentFreq);
                NFCTestSuiteCommon.logger.LogMessage(@"--------------------------------------------" + Environment.NewLine);
                // Counts completed tune-and-sweep passes.
                IterationCount = IterationCount + 1;
            }

            // Undoes the last increment so IterationCount reports the passes actually made; e.g.
            // two passes leave 3, reported as 2.
            IterationCount = IterationCount - 1;
            
            //---------------------------------------
            // Test Complete, Show Final results
            //---------------------------------------
            NFCTestSuiteCommon.logger.LogMessage(Environment.NewLine + "----------------------"
                                                + Environment.NewLine + "----------------------" + Environment.NewLine);

            NFCTestSuiteCommon.logger.LogMessage(Environment.NewLine
                + @"Final Resonance search Iteration Count = " + IterationCount);
            
            // On success ErrorCode is 0 with the last tuned code. FreqError is signed, positive
            // when the frequency is above target, and rounded to three decimals.
            AchievedFreq = CurrentFreq;
            FreqError = Math.Round(AchievedFreq - TargetTuneFreq, 3);
            CapCode = EstCapCode.ToString("X2");
            ErrorCode = 0;

        }
        
        /// <summary>
        /// Runs FTM_NFC_Self_Test with the SWP check flags and the RF oscillator limits, logs the
        /// returned text, and throws if any of the three error codes is nonzero. NFCChipType must
        /// already be set by a Connect call, because NQ is rejected before the library is called.
        /// </summary>
        public void SelfTest(
            byte CheckSWP1,
            byte CheckSWP2,
            uint iRfOscLL,
            uint iRfOscUL,
            out byte ErrorCodeNFCEE,
            out byte ErrorCodeRfOsc,
            out byte ErrorCodeCarrierDet,
            out int NFCEE,
            out int RfOsc,
            out int CarrierDet,
            out string TestResult
            )
        {
            // For NQ every output is set to 255 and TestResult holds the message before the throw.
            // The exception carries that same text.
            if (NFCChipType == NFCChipTypeEnum.NQ)
            {
                ErrorCodeRfOsc = 255;
                ErrorCodeCarrierDet = 255;
                NFCEE = 255;
                RfOsc = 255;
                CarrierDet = 255;
                TestResult = "TEST CASE NOT SUPPORTED ON NQ DEVICE";
                ErrorCodeNFCEE = 255;
                NFCTestSuiteCommon.logger.LogMessage(Environment.NewLine + "Self Test NOT SUPPORTED ON NQ DEVICE");
                throw new NFCException(TestResult);
            }

            // The outputs start at 0 and are passed by ref for the library to fill.
            ErrorCodeNFCEE = 0;
            ErrorCodeRfOsc = 0;
            ErrorCodeCarrierDet = 0;
            NFCEE = 0;
            RfOsc = 0;
            CarrierDet = 0;
            TestResult = "";

            phone.FTM_NFC_Self_Test(
                CheckSWP1,
                CheckSWP2,
                iRfOscLL,
                iRfOscUL,
                ref ErrorCodeNFCEE,
                ref ErrorCodeRfOsc,
                ref ErrorCodeCarrierDet,
                ref NFCEE,
                ref RfOsc,
                ref CarrierDet,
                ref TestResult
                );
            
            NFCTestSuiteCommon.logger.LogMessage(TestResult);

            // The NFCEE, RfOsc and CarrierDet values are only reported. Pass or fail rests on the
            // three error codes alone.
            if ((ErrorCodeNFCEE != 0) || (ErrorCodeRfOsc!=0) || (ErrorCodeCarrierDet !=0))
            { 
                throw new NFCException(@"NFC Self Test returned a failure: " + "\n" + " " + TestResult);
            }
        }

        public void Shutdown()
        {
            NFCTestSuiteCommon.logger.LogMessage("Shutdown does not apply to Phone Type DUT. Test will exit true");
        }

        /// <summary>
        /// Clears and enables the logs, runs CoreResetAndInit, waits 30 ms and then runs the SWP1
        /// detect. The test passes only when SWP1Detected is exactly 1, and the detect text is
        /// logged either way.
        /// </summary>
        public void DetectSWP1(
            out int SWP1Detected,
            out string sSWP1Detected,
            out int ErrorCode)
        {
            SWP1Detected = 99;
            sSWP1Detected = "";
            ErrorCode = 0;

            phone.FTM_NFC_Clear_Logs();
            phone.FTM_NFC_Enable_Logs();
            CoreResetAndInit();
            System.Threading.Thread.Sleep(30);          // wait for NFCC to switch on after CORE_RESET_CMD
            phone.FTM_NFC_SWP1_Detect(ref SWP1Detected, ref sSWP1Detected, ref ErrorCode);

            NFCTestSuiteCommon.logger.LogMessage(sSWP1Detected);
            // 0, the 99 placeholder or any other value throws with the detect text in the message.
            if (SWP1Detected != 1)
            {
                throw new NFCException(@"SWP1 Detect Test returned a failure: " + "\n" + " " + sSWP1Detected);
            }
        }


        //====================================================================
        // RunSelfCal
        //====================================================================
        public void RunSelfCal(
            int EnableEquipBasedVerification,
            out string offset_hex,
            out int offset_decimal,
            out double uncalibratedListenFreq,
            out double calibratedListenFreq,
            out double uncalibratedInitiatorFreq,
            out double calibratedInitiatorFreq)
        {
            // The 99.0 placeholders stay in all four frequency outputs unless
            // EnableEquipBasedVerification is 1, since only that branch runs sweeps.
            uncalibratedListenFreq = 99.0;
            calibratedListenFreq = 99.0;
            uncalibratedInitiatorFreq = 99.0;
            calibratedInitiatorFreq = 99.0;

            
            double wiggler_frequency = 199.0;
            int temp = 1;
            double amplitude = 0.0;
            double timeValue = 0.0;
            double msqResult = 0.0;
            offset_hex = "99";
            offset_decimal = 99;

            phone.FTM_NFC_Enable_Logs();
            phone.FTM_NFC_Clear_Logs();
            //---------------------------------------------------------------
            // run Self-Cal Auto
            //---------------------------------------------------------------
            //Run first command with phone screen side down, check for Ntf and pick up Offset value 6F 01 05
            MessageBox.Show("Keep the phone on the test fixture SCREEN FACING DOWN");
            // MessageBox.Show above blocks until the operator closes it, so this method needs an
            // interactive desktop session. The same holds for the second prompt.
            ushort respMsglen = 0;
            byte[] respMsg = new byte[258];
            byte[] bytStr = { 0x2F,           // GID: NFC_RF_TEST
                                  0x01,             // Oid : NFCEE_RESERVED 
                                  0x05,             // Payload Length 
                                  0x10,             // no of Tx Retries 
                                  0x03,             // PRBS Enable 
                                  0x01,             // Optimum Offset 
                                  0x00,             // Area for Initialization 
                                  0xBE};           // Control Bits the command should only be run in the default state of 190dec
            
            // Up to four sends are made, the first plus three retries, stopping once offset_hex
            // leaves its "99" placeholder. Each attempt waits 500 ms before reading the
            // notification logs, so a complete miss takes about two seconds before the exception
            // below.
            for (int i = 0; (i <= 3) && (offset_hex == "99"); i++)
            {
                if (i != 0)
                {
                    NFCTestSuiteCommon.logger.LogMessage("Ntf not found. retrying " + i + " of 3 times");
                }
                phone.FTM_NFC_NFCC_CMD_RSP((ushort)bytStr.Length, bytStr, ref respMsglen, ref respMsg);

                ushort ntfLen = 0;
                byte[] ntfData = new byte[258];
                System.Threading.Thread.Sleep(500);
                // Every stored notification is scanned in order and the first 8-byte 6F 01 05
                // entry wins. The logs are not cleared between retries, so later attempts rescan
                // earlier entries too.
                UInt32 phoneNumLogs = phone.FTM_NFC_GetNumNtfLogs();

                for (int ntfCount = 0; ntfCount < phoneNumLogs; ntfCount++)
                {
                    phone.FTM_NFC_GetOneNtfLog(ntfCount, ref ntfLen, ref ntfData);
                    if ((ntfLen == 8) && (ntfData[0] == 0x6F) && (ntfData[1] == 0x01) && (ntfData[2] == 0x05))
                    {
                        NFCTestSuiteCommon.logger.LogMessage(
                            "Notification " + ntfData[0].ToString("X2") + " " + ntfData[1].ToString("X2") + " " + ntfData[2].ToString("X2") + " "
                            + ntfData[3].ToString("X2") + " " + ntfData[4].ToString("X2") + " " + ntfData[5].ToString("X2") + " " + ntfData[6].ToString("X2") + " "
                            + ntfData[7].ToString("X2") + "  Found!");
                        // Byte 5 of the notification holds the offset. It is parsed as signed, so
                        // 0xF6 gives offset_hex "F6" and offset_decimal −10, while 0x05 gives 5.
                        offset_hex = ntfData[5].ToString("X2");
                        NFCTestSuiteCommon.logger.LogMessage(" Offset = " + offset_hex);
                        offset_decimal = Convert.ToSByte(offset_hex, 16);
                        break;
                    }
                }
            }

            // If no attempt found the notification, the method throws before any verification
            // sweep.
            if (offset_hex == "99")
            {
                throw new NFCException("Notification 6F 01 05 not Found!");
            }
            // Only the value 1 enables the verification; any other value returns with just the
            // offset outputs set.
            if (EnableEquipBasedVerification == 1)
            {
                //Run second command with phone screen side up, do Equip based verification
                MessageBox.Show("Keep the phone on the test fixture SCREEN FACING UP");
                // This is the first of four reset, configure, listen and sweep rounds. Their
                // resonance frequencies go in order to uncalibratedListenFreq,
                // calibratedListenFreq, uncalibratedInitiatorFreq and calibratedInitiatorFreq.
                CoreResetAndInit();
                Thread.Sleep(50);           // give time for DUT to reset
                phone.FTM_NFC_SetListeningModeType(Phone.NFC_Type_Enum.NFC_TYPE_ALL, ref temp);
                Thread.Sleep(50);           // give time for DUT to reset
                NFCTestSuiteCommon.m_NFCTestBox.PerformResonanceSweep(out wiggler_frequency, out uncalibratedListenFreq, out amplitude, out timeValue,  out msqResult);

                //Run third command with phone screen side up, with optimum offset, do equip based verification
                CoreResetAndInit();
                byte[] bytStr2 = { 0x2F,           // GID: NFC_RF_TEST
                                      0x01,             // Oid : NFCEE_RESERVED 
                                      0x09,             // Payload Length
                                      0x04,             // no of Tx Retries
                                      0x00,             // PRBS Enable
                                      0x00,             // Optimum Offset
                                      0x07,
                                      0x66,             // Control Bits
                                      0x00,
                                      0x00,
                                      0x00,
                                      0x00};

                // The last byte carries the offset found above. Under C#'s default unchecked
                // conversion a negative offset keeps its two's-complement pattern, e.g. −10
                // becomes 0xF6.
                bytStr2[11] = (byte)offset_decimal; // set the detected offset in the last byte

                phone.FTM_NFC_NFCC_CMD_RSP((ushort)bytStr2.Length, bytStr2, ref respMsglen, ref respMsg);
                Thread.Sleep(25);           // give time for DUT to reset
                phone.FTM_NFC_SetListeningModeType(Phone.NFC_Type_Enum.NFC_TYPE_ALL, ref temp);
                Thread.Sleep(25);           // give time for DUT to reset
                NFCTestSuiteCommon.m_NFCTestBox.PerformResonanceSweep(out wiggler_frequency, out calibratedListenFreq, out amplitude, out timeValue, out msqResult);

                //Run fourth command with phone screen side up, with fixed offset, do equipment based verification
                CoreResetAndInit();
                byte[] bytStr3 = { 0x2F,           // GID: NFC_RF_TEST
                                      0x01,             // Oid : NFCEE_RESERVED 
                                      0x09,             // Payload Length 
                                      0x04,             // no of Tx Retries 
                                      0x00,             // PRBS Enable 
                                      0x00,             // Optimum Offset 
                                      0x07,
                                      0x66,             // Control Bits
                                      0x00,
                                      0x00,
                                      0x00,
                                      0x09};
                // The same frame layout as the previous round, but with the last byte fixed at
                // 0x09 instead of the measured offset.
                phone.FTM_NFC_NFCC_CMD_RSP((ushort)bytStr3.Length, bytStr3, ref respMsglen, ref respMsg);
                Thread.Sleep(25);           // give time for DUT to reset
                phone.FTM_NFC_SetListeningModeType(Phone.NFC_Type_Enum.NFC_TYPE_ALL, ref temp);
                Thread.Sleep(25);           // give time for DUT to reset
                NFCTestSuiteCommon.m_NFCTestBox.PerformResonanceSweep(out wiggler_frequency, out uncalibratedInitiatorFreq, out amplitude, out timeValue, out msqResult);

                //Run fifth command with phone screen side up, with shifted optimum offset, do equipment based verification
                CoreResetAndInit();
                byte[] bytStr4 = { 0x2F,           // GID: NFC_RF_TEST
                                      0x01,             // Oid : NFCEE_RESERVED 
                                      0x09,             // Payload Length 
                                      0x04,             // no of Tx Retries 
                                      0x00,             // PRBS Enable 
                                      0x00,             // Optimum Offset 
                                      0x07,
                                      0x66,             // Control Bits
                                      0x00,
                                      0x00,
                                      0x00,
                                      0x00};
                // The offset plus 9 goes in the last byte; e.g. −10 + 9 = −1 becomes 0xFF, and 5 +
                // 9 = 14 becomes 0x0E.
                bytStr4[11] = (byte)(offset_decimal + 9); // detected offset shifted by 9 in the last byte
                phone.FTM_NFC_NFCC_CMD_RSP((ushort)bytStr4.Length, bytStr4, ref respMsglen, ref respMsg);
                Thread.Sleep(25);           // give time for DUT to reset
                phone.FTM_NFC_SetListeningModeType(Phone.NFC_Type_Enum.NFC_TYPE_ALL, ref temp);
                Thread.Sleep(25);           // give time for DUT to reset
                NFCTestSuiteCommon.m_NFCTestBox.PerformResonanceSweep(out wiggler_frequency, out calibratedInitiatorFreq, out amplitude, out timeValue, out msqResult);
            }
        }
        
        #endregion


        /// <summary>
        /// Makes the DUT the active resource on the shared handle and reapplies its chip type. It
        /// needs mDUTComportString from Connect_GoldenDUTVersion and NFCChipType from
        /// InitializeNFCChipInfo.
        /// </summary>
        public void ActivateDUT()
        {
            phone.activateResource(mDUTComportString);
            phone.FTM_NFC_SetChipID((int)NFCChipType);
        }
        /// <summary>
        /// The golden unit's counterpart, reading mGoldenDUTComportString and
        /// GoldenDUT_NFCChipType.
        /// </summary>
        public void ActivateGoldenDUT()
        {
            phone.activateResource(mGoldenDUTComportString);
            phone.FTM_NFC_SetChipID((int)GoldenDUT_NFCChipType);
        }

        /// <summary>
        /// Passes ChipId straight to the library without updating NFCChipType, so SelfTest still
        /// checks the type set at connect time.
        /// </summary>
        public void SetChipType(int ChipId)
        {
            phone.FTM_NFC_SetChipID(ChipId);
        }
        /// <summary>
        /// Sets the chip type from NFCChipTypeString. "AUTO" queries the phone, while "QCA1990" and
        /// "NQ", in any case, are taken as given. Chip ID 0 maps to QCA1990 and 1 to NQ, and the
        /// value goes both to the library and to NFCChipType.
        /// </summary>
        private void InitializeNFCChipInfo()
        {
            if (NFCChipTypeString.ToUpper() == "AUTO")
            {
                int detectedChipId = 99;
                try
                {
                    phone.FTM_NFC_REQ_CHIP_TYPE(ref detectedChipId);
                    NFCTestSuiteCommon.logger.LogMessage("FTM_NFC_REQ_CHIP_TYPE(ChipId = " + detectedChipId + ")");
                }
                catch (Exception)
                {
                    // A failed query is rethrown as NFCException suggesting an explicit chip type,
                    // and the original exception is dropped.
                    throw new NFCException("Chip type detect command failed. Try manually setting the Chip ID to your specific chip type instead of 'AUTO' in the DUT Config file");
                }
                if (detectedChipId == 0)
                {
                    phone.FTM_NFC_SetChipID(0);
                    NFCChipType = NFCChipTypeEnum.QCA1990;
                }
                else if (detectedChipId == 1)
                {
                    phone.FTM_NFC_SetChipID(1);
                    NFCChipType = NFCChipTypeEnum.NQ;
                }
                else
                {
                    // Detected IDs other than 0 and 1 throw, leaving NFCChipType unchanged.
                    throw new NFCException("Unsupported Chip ID returned from DUT, Returned Chip Id = " + detectedChipId);
                }

            }
            else if (NFCChipTypeString.ToUpper() == "QCA1990")
            {
                phone.FTM_NFC_SetChipID(0);
                NFCChipType = NFCChipTypeEnum.QCA1990;
            }
            else if (NFCChipTypeString.ToUpper() == "NQ")
            {
                phone.FTM_NFC_SetChipID(1);
                NFCChipType = NFCChipTypeEnum.NQ;
            }
            else
            {
                // An unknown config string throws PhoneException, whereas detection failures throw
                // NFCException.
                throw new PhoneException("Invalid Chip type specified in DUT config file, supported ID's are QCA1990 and NQ");
            }
            NFCTestSuiteCommon.logger.LogMessage(Environment.NewLine + "Set ChipId to " + NFCChipType.ToString() + Environment.NewLine);

        }
        /// <summary>
        /// The golden copy uses the same mapping but reads GoldenDUT_NFCChipTypeString and writes
        /// GoldenDUT_NFCChipType, so the two units keep separate chip types for ActivateDUT and
        /// ActivateGoldenDUT.
        /// </summary>
        private void GoldenDUT_InitializeNFCChipInfo()
        {
            int detectedChipId = 99;

            if (GoldenDUT_NFCChipTypeString.ToUpper() == "AUTO")
            {
                try
                {
                    phone.FTM_NFC_REQ_CHIP_TYPE(ref detectedChipId);
                    NFCTestSuiteCommon.logger.LogMessage("FTM_NFC_REQ_CHIP_TYPE(ChipId = " + detectedChipId + ")");
                }
                catch (Exception)
                {
                    throw new NFCException("Chip type detect command failed. Try manually setting the Golden DUT Chip ID to your specific chip type instead of 'AUTO' in the DUT config file");
                }
                if (detectedChipId == 0)
                {
                    phone.FTM_NFC_SetChipID(0);
                    GoldenDUT_NFCChipType = NFCChipTypeEnum.QCA1990;
                }
                else if (detectedChipId == 1)
                {
                    phone.FTM_NFC_SetChipID(1);
                    GoldenDUT_NFCChipType = NFCChipTypeEnum.NQ;
                }
                else
                {
                    throw new NFCException("Unsupported Chip ID returned from Golden DUT, Returned Chip Id = " + detectedChipId);
                }
            }
            else if (GoldenDUT_NFCChipTypeString.ToUpper() == "QCA1990")
            {
                phone.FTM_NFC_SetChipID(0);
                GoldenDUT_NFCChipType = NFCChipTypeEnum.QCA1990;
            }
            else if (GoldenDUT_NFCChipTypeString.ToUpper() == "NQ")
            {
                phone.FTM_NFC_SetChipID(1);
                GoldenDUT_NFCChipType = NFCChipTypeEnum.NQ;
            }
            else
            {
                throw new PhoneException("Invalid GoldenDUT Chip type specified in DUT config file, supported ID's are QCA1990 and NQ");
            }

            // Logged after the chip ID has been sent, so the line shows the type actually applied
            // to the golden unit.
            NFCTestSuiteCommon.logger.LogMessage(Environment.NewLine + "Set GoldenDUT ChipId to " + GoldenDUT_NFCChipType.ToString() + Environment.NewLine);
        }
    }
#pragma warning restore 1591
}
