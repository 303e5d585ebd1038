/*
 * Declares the NFC enums and the INFCDUT interface through which test code drives a device under
 * test: connecting, configuring, detecting tags and fields, running scripts, tuning and self-test,
 * without depending on one implementation. NfcTechnology types the arguments of ConfigureDUT and
 * DetectTag, and TopLevelI2C_API_ENUM types the argument of RunTopLevelScript.
 */
using System;
using System.Collections.Generic;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib;
using RALNOZA.TILib.NFCTester;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.WCNTester;
using QC.QMSLPhone;


namespace RALNOZA.CYSAVO.NFCTestSuite
{

    #region For GetNFCDevice()
    /// <summary>
    /// Underlying values follow declaration order, from A = 0 to ALL = 3.
    /// </summary>
    public enum NfcTechnology
    {
        A,  // NFC-A
        B,  // NFC-B
        F,  // NFC-F
        ALL // All NFC technologies
    }
    /// <summary>
    /// None_ScriptOpensPort is the first member and so has value 0, the enum's default.
    /// </summary>
    public enum TopLevelI2C_API_ENUM
    {
        None_ScriptOpensPort,
        TopLevelI2C_API_FM,
        TopLevelI2C_API_NFC
    }
    /// <summary>
    /// QLIB_TARGET_TYPE_MSM_MDM is fixed at 0, so APQ is 1 and MAX_INVALID is 2; a member added
    /// before MAX_INVALID shifts its value.
    /// </summary>
    public enum PhoneTargetType
    {
        QLIB_TARGET_TYPE_MSM_MDM = 0,
        QLIB_TARGET_TYPE_APQ,
        QLIB_TARGET_TYPE_MAX_INVALID
    }
    public enum TagType
    {
        TYPE1,  // NFC Forum 1
        TYPE2,  // NFC Forum 2
        TYPE3,  // NFC Forum 3
        TYPE4   // NFC Forum 4
    }

    /// <summary>
    /// This interface will hide specific DUT functionality from the test code.
    /// Any code that can be generalized between different types of DUTs should
    /// go into this interface, allowing for easy adaptation for different projects.
    /// </summary>
    public interface INFCDUT
    {
        #region Stack Entry Event Reporting
        /// <summary>
        /// Dictionary containing additional optional configure name-value pairs
        /// </summary>
        Dictionary<string, string> OptionalConfigureInfoList { get; set; }
        #endregion

        #region FTM CMD
        /// <summary>
        /// Establish FTM communication with project NFC code.
        /// </summary>
        void Connect(out string VersionInfo);
        /// <summary>
        /// Returns the com port and version string of both the DUT and the golden DUT in one call,
        /// where Connect returns only a version string.
        /// </summary>
        void Connect_GoldenDUTVersion(out int DUTComport, out string DUTVersionInfo,
                                       out int GoldenDUT_Comport, out string GoldenDUTVersionInfo);

        void Disconnect();
        void SetChipType(int ChipId);
        void CoreResetAndInit();
        /// <summary>
        /// Takes the tester's NFC_TEST_TYPE_ENUM, the same type InstrumentTests.ConfigureNFCTester
        /// receives, so one test-type value can configure both the tester and the DUT.
        /// </summary>
        void ConfigureDUT(RALNOZA.TILib.NFCTester.NFC_TEST_TYPE_ENUM SelectTestType, NfcTechnology SelectNFCTech);
        void DetectTag(NfcTechnology SelectNFCTech, int timeoutMs);
        void DetectField(int timeoutMs);
        void RunTopLevelScript(string filename, string workingDirectory, TopLevelI2C_API_ENUM TopLevelI2C_API);
        void RunScript(string filename, string workingDirectory, int timeoutMs);
        void RunScriptAsync(string filename, string workingDirectory);
        void StopScript();
        void ActivateDUT();
        void ActivateGoldenDUT();
        #endregion

        #region NFC-C Specific
        void RunSelfCal(int EnableEquipBasedVerification,
                        out string offset_hex,
                        out int offset_decimal,
                        out double uncalibratedListenFreq,
                        out double calibratedListenFreq,
                        out double uncalibratedInitiatorFreq,
                        out double calibratedInitiatorFreq);
        void PatchFirmwareUsingPatchFile(string filename);
        void ReadI2CRegister(string hexAddress, out string hexValue);
        void InitTestFramework(string jallanorInstallPath, string firmwarePatchDirectory);
        void TuneCapNVM(string PayloadFormat, string CapCode);
        /// <summary>
        /// Cap codes are strings both in and out, as in TuneCapNVM, so the CapCode found here can
        /// be passed straight to TuneCapNVM.
        /// </summary>
        void FindResonance(string PayloadFormat,
                        double TargetTuneFreq,
                        double Tolerance,
                        string MinCapCode,
                        string MaxCapCode,
                        out string CapCode,
                        out double AchievedFreq,
                        out double FreqError,
                        out int IterationCount,
                        out int ErrorCode);

        void SelfTest(byte CheckSWP1, byte CheckSWP2, uint iRfOscLL, uint iRfOscUL, out byte ErrorCodeNFCEE, out byte ErrorCodeRfOsc,
             out byte ErrorCodeCarrierDet, out Int32 NFCEE, out Int32 RfOsc, out Int32 CarrierDet, out string TestResult);
        void DetectSWP1(out Int32 SWP1Detected, out string ResultString, out Int32 ErrorCode);
        void Shutdown();
        #endregion NFC-C Specific
    }
    #endregion
}
