/*
 * Holds the state shared by every NFC test class: log window IDs, one static Logger feeding all
 * the observers, connection and golden-DUT settings kept as strings, the tester and DUT handles,
 * and the config file paths. Almost everything is static, so all instances and derived classes
 * read and write the same values. The settings start as empty strings and NFCChipType starts as
 * QCA1990 until code assigns them. CheckQTMStopOrAbort lets a running test end early when a stop
 * or abort is requested in QTM.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RALNOZA.CTE.NFCTestSuite;
using RALNOZA.TILib.NFCTester;
using RALNOZA.QTMDotNetKernelInterface;

using RALNOZA.CYSAVO.NFCTestSuite;

namespace RALNOZA.CTE.NFCTestSuite
{
    public class NFCTestSuiteCommon
    {
        public const string MainLoggerID = "NFC Quick Test";
        public const string RawBytesLoggerID = "Raw Bytes";


        /// <summary>
        /// The power supply is only constructed here; its Initialize(logger) must run before
        /// SetVoltage, GetVoltage, MeasureCurrent or EnableOutput, since those use the logger and
        /// instrument that Initialize sets.
        /// </summary>
        protected static NFCTestSuite.PowerSupply powerSupply = new NFCTestSuite.PowerSupply();
        /// <summary>
        /// Static initializers run in source order, so logger must stay above the observers that
        /// receive it, or they would be handed null.
        /// </summary>
        protected static Logger logger = new Logger(MainLoggerID, RawBytesLoggerID);
        protected static PacketDataObserver rawBytesObserver = new PacketDataObserver(logger);
        protected static PacketObserver packetObserver = new PacketObserver(logger);
        protected static LogMessageObserver logMessageObserver = new LogMessageObserver(logger);
        protected enum NFCChipTypeEnum
        {
            QCA1990,
            NQ
        }
        protected static string comportString = "";
        protected static string slaveAddressString = "";
        protected static string baudRateString = "";
        protected static string connectionTypeString = "";
        protected static string usbConnectionInfo = ""; 

        protected static string fmcomportString = "";
        protected static string fmslaveAddressString = "";
        protected static string fmbaudRateString = "";

        protected static string phoneComportString = "";
        protected static string phoneAutoDetectTimeoutMs = "";
        protected static string targetTypeString = "";
        protected static string useQPSTString = "";


        protected static string NFCChipTypeString = "";
        protected static NFCChipTypeEnum NFCChipType = NFCChipTypeEnum.QCA1990;

        protected static string GoldenDUT_phoneComportString = "";
        protected static string GoldenDUT_phoneAutoDetectTimeoutMs = "";
        protected static string GoldenDUT_targetTypeString = "";        
        protected static string GoldenDUT_NFCChipTypeString = "";
        protected static NFCChipTypeEnum GoldenDUT_NFCChipType = NFCChipTypeEnum.QCA1990;        
        protected static string GoldenDUT_useQPSTString = "";

        protected static SELSATRO.Framework.CombinedScripter combinedScripter;      
        protected static INFCTester_FactoryTester m_NFCTestBox;     
        protected static string m_NFCTesterConfigFile;   
        protected static string m_NFCTesterResourceID; 
   
        /// <summary>
        /// Unlike dutInterface, dutType and the optional config items are per instance and are not
        /// shared between test objects.
        /// </summary>
        protected System.Type dutType;
        protected static INFCDUT dutInterface;
        private Dictionary<string, string> optionalConfigureInfoList;
        public Dictionary<string, string> OptionalConfigureInfoList
        {
            get { return optionalConfigureInfoList; }
            set { optionalConfigureInfoList = value; }
        }

        private static string instrumentConfigFile; 
        public static string InstrumentConfigFile
        {
            get { return instrumentConfigFile; }
            set { instrumentConfigFile = value; }
        }
        private static string nfcConfigFile; 
        public static string NFCConfigFile
        {
            get { return nfcConfigFile; }
            set { nfcConfigFile = value; }
        }
        public NFCConfigFileParsing nfcConfigFileHandle;

        /// <summary>
        /// Throws NFCException rather than returning a flag, so a test that calls this between
        /// steps unwinds at once when QTM reports a stop or abort.
        /// </summary>
        protected void CheckQTMStopOrAbort()
        {
            if (QTMInfo.CheckForAnyStopAbortMsg)
            {
                throw new NFCException("Test Stopped or Aborted by User");
            }
        }
    }
}
