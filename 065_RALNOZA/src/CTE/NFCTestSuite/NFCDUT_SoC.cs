/*
 * Drives an NFC device under test through two serial links, each exposed by its own
 * builder-created API: an NFC link that carries NCI-style command and response packets, and an FM
 * link used for register access, including the register write that wakes the device. The two links
 * are kept apart: opening one closes the other, and NCIWake hops from NFC to FM and back.
 * InitTestFramework must run first, because it builds the shared static APIs, loggers and combined
 * scripter that the other methods use. Connect then opens the NFC link and resets the device, and
 * ConfigureDUT, DetectTag and DetectField add poll or listen setups on top. FindResonance tunes a
 * CapCode through repeated TuneCapNVM writes and tester sweeps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALNOZA.QTMDotNetKernelInterface;
using SELSATRO.CYNENIA.NFC;
using SELSATRO.CYNENIA.NFC.Packets;

using RALNOZA.CYSAVO.NFCTestSuite;

namespace RALNOZA.CTE.NFCTestSuite
{
    /// <summary>
    /// Implements INFCDUT on top of the common suite base. Members such as logger, powerSupply,
    /// m_NFCTestBox, the observers and the port, address and baud strings are not declared here and
    /// come from NFCTestSuiteCommon.
    /// </summary>
    class NFCDUT_SoC : NFCTestSuiteCommon, INFCDUT
    {
        /// <summary>
        /// Static, so every instance shares one FM builder, API and logger. InitTestFramework
        /// replaces them, and until it runs they hold null, so calls that use them throw
        /// NullReferenceException.
        /// </summary>
        protected static SELSATRO.CYNENIA.FM.FMBuilder fmBuilder;
        protected static SELSATRO.CYNENIA.FM.FMAPI fmAPI;
        protected static SELSATRO.Framework.Logger fmLogger;
        /// <summary>
        /// NFC counterparts of the FM fields above, created and started in the same order.
        /// CloseNFCSerialConnection is the only close path that checks nfcAPI for null.
        /// </summary>
        protected static SELSATRO.CYNENIA.NFC.NFCBuilder nfcBuilder;
        protected static SELSATRO.CYNENIA.NFC.NFCAPI nfcAPI;
        protected static SELSATRO.Framework.Logger nfcLogger;

        #region DUT interface must implement
        /// <summary>
        /// Opens the FM link after closing the NFC link, because the two are not kept open
        /// together. The hex address is parsed before the try, so a bad string fails straight out
        /// of the method, while a failure during the NFC close is only logged. An FM link that is
        /// already open is reused as is, with no check that its address, port or baud match the
        /// arguments. Every return gives true; a failed open surfaces as an exception from fmAPI,
        /// not as false.
        /// </summary>
        [QTMParameter(ArgumentName = "baudRate", Description = "baud rate", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "slaveAddressHex", Description = "string, example = 0E", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "portName", Description = "string format = COM33", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMTest(Description = "This test will open the comport using the FM API")]
        public bool OpenFMSerialConnection(string slaveAddressHex, string portName, int baudRate)
        {

            byte slaveAddress = SELSATRO.Framework.Conversions.HexStringToByte(slaveAddressHex);
            try
            {
                // close NFC if open
                if (nfcAPI.IsConnectionOpen())
                {
                    nfcAPI.CloseConnection();
                }
            }
            catch (Exception e)
            {
                logger.LogMessage(e.Message);
            }
            if (!fmAPI.IsConnectionOpen())
            {
                // This open is outside any try, so its exceptions reach the caller unwrapped. The
                // NFC version wraps them in NFCException.
                fmAPI.OpenConnection(slaveAddress, portName, baudRate);
            }
            return true;  //comport wait ok
        }

        /// <summary>
        /// Any failure in the check or the close is rethrown as NFCException carrying only the
        /// original message. There is no null check, so calling this before InitTestFramework
        /// raises an NFCException that wraps the null-reference message.
        /// </summary>
        [QTMTest(Description = "This test closes the FM Comport if open")]
        public void CloseFMSerialConnection()
        {
            try
            {
                if (fmAPI.IsConnectionOpen())
                {
                    fmAPI.CloseConnection();
                }
            }
            catch (Exception e)
            {
                throw new NFCException(e.Message);
            }
        }

        /// <summary>
        /// Mirror of OpenFMSerialConnection for the NFC link. The FM link is closed first, errors
        /// from that close are only logged, and an NFC link that is already open is kept. Unlike
        /// the FM version, a failed open is wrapped in NFCException, and nothing is returned.
        /// </summary>
        [QTMParameter(ArgumentName = "portName", Description = "string format = COM33", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMTest(Description = "This test will open the comport using the NFC API")]
        [QTMParameter(ArgumentName = "baudRate", Description = "baud rate", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "slaveAddressHex", Description = "string, example = 2C", DefaultValue = "", IOType = ParameterIOType.Input)]
        public void OpenNFCSerialConnection(string slaveAddressHex, string portName, int baudRate)
        {

            byte slaveAddress = SELSATRO.Framework.Conversions.HexStringToByte(slaveAddressHex);

            try
            {
                if (fmAPI.IsConnectionOpen())
                {
                    // if the FM is open then close it.
                    fmAPI.CloseConnection();
                }
            }
            catch (Exception e)
            {
                logger.LogMessage(e.Message);
            }

            try
            {
                if (!nfcAPI.IsConnectionOpen())
                {
                    nfcAPI.OpenConnection(slaveAddress, portName, baudRate);
                }
            }
            catch (Exception e)
            {
                throw new NFCException(e.Message);
            }
        }

        [QTMTest(Description = "This test closes the NFC Comport if open")]
        public void CloseNFCSerialConnection()
        {
            try
            {
                // The null check lets this close be called before InitTestFramework has built
                // nfcAPI without throwing.
                if (nfcAPI != null)
                {
                    if (nfcAPI.IsConnectionOpen())
                    {
                        nfcAPI.CloseConnection();
                    }
                }
            }
            catch (Exception e)
            {
                throw new NFCException(e.Message);

            }
        }

        /// <summary>
        /// Opens the NFC link with the base-class address, port and baud strings, waits 500 ms,
        /// then resets and initialises the controller. VersionInfo is set to an empty string, and
        /// nothing in this method fills it. A non-numeric baud string makes Convert.ToInt32 throw
        /// FormatException before any port is touched, because arguments are evaluated before the
        /// call.
        /// </summary>
        public void Connect(out string VersionInfo)
        {
            VersionInfo = "";
            OpenNFCSerialConnection(slaveAddressString, comportString, Convert.ToInt32(baudRateString));
            System.Threading.Thread.Sleep(500);
            CoreResetAndInit();
        }

        /// <summary>
        /// Closes FM first, then NFC. Both closes skip links that are not open, so a second call
        /// closes nothing more.
        /// </summary>
        public void Disconnect()
        {
            CloseFMSerialConnection();
            CloseNFCSerialConnection();
            return;
        }

        /// <summary>
        /// Rebuilds the whole harness. Disconnect and Shutdown release links and observers left
        /// from an earlier run. They share one try whose catch ignores everything, so on a first
        /// run, when the static APIs are still null, their exceptions are dropped, and Shutdown is
        /// skipped whenever Disconnect throws. A power supply that fails to initialise is logged,
        /// and setup carries on. Both builders must be built before InitializeAPIsAndLoggers and
        /// InitializeScripters read their API, Logger and Scripter properties.
        /// </summary>
        public void InitTestFramework(string jallanorInstallPath, string firmwarePatchDirectory)
        {
            try
            {
                Disconnect();
                Shutdown();
            }
            catch (Exception e)
            {
            }
            try
            {
                powerSupply.Initialize(logger);
                logger.LogMessage("Power supply initialized");
            }
            catch (Exception e)
            {
                logger.LogMessage("Error initializing power supply: " + e.Message);
            }
            fmBuilder = new SELSATRO.CYNENIA.FM.FMBuilder();

            nfcBuilder = new SELSATRO.CYNENIA.NFC.NFCBuilder();
            // Both builders get identical arguments, so the FM and NFC stacks run with the same
            // asynchronous packet receive mode.
            fmBuilder.BuildCYNENIA(SELSATRO.Framework.PacketReceiveMode.Asynchronous, false, 1, false, false);

            nfcBuilder.BuildCYNENIA(SELSATRO.Framework.PacketReceiveMode.Asynchronous, false, 1, false, false);

            InitializeAPIsAndLoggers();
            InitializeScripters(jallanorInstallPath, firmwarePatchDirectory);
        }

        /// <summary>
        /// Adds both builders' scripters to one CombinedScripter, then initialises it with the
        /// install path and an env line that sets NFC_PATCH_PATH.
        /// </summary>
        private void InitializeScripters(string jallanorInstallPath, string firmwarePatchDirectory)
        {
            combinedScripter = new SELSATRO.Framework.CombinedScripter();
            combinedScripter.AddScripter(fmBuilder.Scripter);
            combinedScripter.AddScripter(nfcBuilder.Scripter);
            // Patch directory is forced to end with a backslash, and every backslash is then
            // doubled for Jallanor string syntax. For example, C:\p becomes C:\\p\\.
            if (!firmwarePatchDirectory.EndsWith("\\"))
            {
                firmwarePatchDirectory = firmwarePatchDirectory + "\\";
            }
            combinedScripter.Initialize(jallanorInstallPath, "set env(NFC_PATCH_PATH) " + firmwarePatchDirectory.Replace("\\", "\\\\"));
            // Registered statically on ScripterBase, not on this scripter instance. Shutdown makes
            // the matching static unregister call.
            SELSATRO.Framework.ScripterBase.RegisterLogMessageObserver(logMessageObserver);
        }

        /// <summary>
        /// Casts each builder's API to its concrete FM or NFC type, starts the APIs and loggers,
        /// then attaches the shared observers. The same rawBytesObserver and packetObserver receive
        /// both directions of both links, and both loggers feed logMessageObserver, whose error
        /// count the script runners reset and read. Shutdown removes this same set of
        /// registrations.
        /// </summary>
        private void InitializeAPIsAndLoggers()
        {
            fmAPI = (SELSATRO.CYNENIA.FM.FMAPI)fmBuilder.API;
            fmLogger = fmBuilder.Logger;

            nfcAPI = (SELSATRO.CYNENIA.NFC.NFCAPI)nfcBuilder.API;
            nfcLogger = nfcBuilder.Logger;

            fmAPI.Startup();
            fmLogger.Startup();

            nfcAPI.Startup();
            nfcLogger.Startup();
            fmAPI.RegisterSendDataObserver(rawBytesObserver);
            nfcAPI.RegisterSendDataObserver(rawBytesObserver);
            fmAPI.RegisterReceiveDataObserver(rawBytesObserver);
            nfcAPI.RegisterReceiveDataObserver(rawBytesObserver);
            fmAPI.RegisterSendPacketObserver(packetObserver);
            nfcAPI.RegisterSendPacketObserver(packetObserver);
            fmAPI.RegisterReceivePacketObserver(packetObserver);
            nfcAPI.RegisterReceivePacketObserver(packetObserver);
            fmLogger.RegisterObserver(logMessageObserver);
            nfcLogger.RegisterObserver(logMessageObserver);
        }

        /// <summary>
        /// Stops both APIs and loggers, then removes every observer added by
        /// InitializeAPIsAndLoggers and InitializeScripters. Links are not closed here;
        /// InitTestFramework calls Disconnect before it. Called before the first initialisation, it
        /// throws on the null fmAPI, and InitTestFramework ignores that exception.
        /// </summary>
        public void Shutdown()
        {
            fmAPI.Shutdown();
            fmLogger.Shutdown();

            nfcAPI.Shutdown();
            nfcLogger.Shutdown();

            fmAPI.UnregisterSendDataObserver(rawBytesObserver);
            nfcAPI.UnregisterSendDataObserver(rawBytesObserver);
            fmAPI.UnregisterReceiveDataObserver(rawBytesObserver);
            nfcAPI.UnregisterReceiveDataObserver(rawBytesObserver);
            fmAPI.UnregisterSendPacketObserver(packetObserver);
            nfcAPI.UnregisterSendPacketObserver(packetObserver);
            fmAPI.UnregisterReceivePacketObserver(packetObserver);
            nfcAPI.UnregisterReceivePacketObserver(packetObserver);
            fmLogger.UnregisterObserver(logMessageObserver);
            nfcLogger.UnregisterObserver(logMessageObserver);
            SELSATRO.Framework.ScripterBase.UnregisterLogMessageObserver(logMessageObserver);
        }




        // Common Features Used by all Test Integrators

        public void CoreResetAndInit()
        {
            //0.	Wake Up The DUT Once Connected
            NCIWake();

            // After the wake, the controller is reset with KeepConfiguration, then initialised,
            // and Receive blocks for up to 1000 ms for the CoreInitRsp. NCIWake ends by reopening
            // the NFC link, so when no step throws, every caller of this method continues with the
            // NFC link open and the FM link closed, whatever state it started in.
            CoreResetCmd ResetCmd = new CoreResetCmd();
            ResetCmd.UserFields.SetResetTypeAsResetTypeEnum(SELSATRO.CYNENIA.NFC.Packets.CoreResetCmd.UserFieldsWrapper.ResetTypeEnum.KeepConfiguration);
            nfcAPI.Send(ResetCmd);
            // 200 ms pass between the reset and the init command. Only the init's response is
            // awaited; the reset goes out through Send with no Receive.
            System.Threading.Thread.Sleep(200);
            CoreInitCmd InitCmd = new CoreInitCmd();
            nfcAPI.Send(InitCmd);
            CoreInitRsp initRsp = (CoreInitRsp)nfcAPI.Receive(typeof(CoreInitRsp), 1000);
            System.Threading.Thread.Sleep(30);

        }

        /// <summary>
        /// Peeks one item at StartAddress 0x7C000 over the NFC link and reports it as uppercase hex
        /// with no padding; for example, a raw value of 0x0102 becomes "102". When no
        /// MemoryAccessRsp arrives, hexVersion stays empty and only a log line records the miss. An
        /// exception from the exchange is rethrown as NFCException.
        /// </summary>
        public void ReadHardwareVersion(out string hexVersion)
        {
            hexVersion = "";
            MemoryAccessPeekCmd VersionReadCmd = new MemoryAccessPeekCmd();
            VersionReadCmd.UserFields.AccessDelay = 0x10;  //no packet doc same as old packet
            VersionReadCmd.UserFields.AddressDelta = 1;
            VersionReadCmd.UserFields.NumberOfItems = 1;
            VersionReadCmd.UserFields.StartAddress = 0x7C000;  //version stored here
            try
            {
                // The returned list is searched by type. Packets that are not MemoryAccessRsp are
                // skipped, and the first match ends the method.
                List<SELSATRO.Framework.PacketBase> returnList = nfcAPI.SendAndWaitForExpectedResponses(VersionReadCmd, 1000);
                foreach (SELSATRO.Framework.PacketBase thisPacket in returnList)
                {
                    if (thisPacket is MemoryAccessRsp)
                    {
                        // NumberOfItems is 1, so only index [0][0] is read.
                        uint rawData = ((MemoryAccessRsp)thisPacket).UserFields.DataListOfLists[0][0];
                        hexVersion = rawData.ToString("X");
                        return;
                    }
                }
            }
            catch (Exception e)
            {
                throw new NFCException(e.Message);
            }
            logger.LogMessage("Version not found");
        }


        /// <summary>
        /// Resets the controller, applies the poll or listen setup for the chosen technology, then
        /// puts the controller to sleep with NCISleep. INITIATOR_TEST selects poll mode;
        /// TARGET_TEST and FREQ_SWEEP_TEST both select listen mode; P2P_TEST throws before the
        /// sleep. Any other value skips the mode setup and only sleeps.
        /// </summary>
        public void ConfigureDUT(RALNOZA.TILib.NFCTester.NFC_TEST_TYPE_ENUM SelectTestType, NfcTechnology SelectNFCTech)
        {
            // SetPollMode and SetListenMode each start with their own CoreResetAndInit, so on
            // those paths the controller is reset twice.
            CoreResetAndInit();
            if (SelectTestType == TILib.NFCTester.NFC_TEST_TYPE_ENUM.INITIATOR_TEST)
            {
                SetPollMode(SelectNFCTech);
            }
            else if (SelectTestType == TILib.NFCTester.NFC_TEST_TYPE_ENUM.TARGET_TEST)
            {
                SetListenMode(SelectNFCTech);  //removed Guard...outside this function
            }
            else if (SelectTestType == TILib.NFCTester.NFC_TEST_TYPE_ENUM.P2P_TEST)
            {
                logger.LogMessage("CONFIGURING DUR FOR P2P_TEST CURRENTLY NOT SUPPORTED");
                throw new NFCException("CONFIGURING DUR FOR P2P_TEST CURRENTLY NOT SUPPORTED");
            }
            else if (SelectTestType == TILib.NFCTester.NFC_TEST_TYPE_ENUM.FREQ_SWEEP_TEST)
            {
                SetListenMode(SelectNFCTech);
            }
            NCISleep();  // comment out if trying to debug and want to leave in a certain state
        }




        /// <summary>
        /// Starts polling for the chosen technology, pauses 20 ms, then waits up to timeoutMs for
        /// an RfIntfActivatedNtf. Unlike ConfigureDUT, this leaves the controller polling rather
        /// than sleeping.
        /// </summary>
        public void DetectTag(NfcTechnology SelectNFCTech, int timeoutMs)
        {
            SetPollMode(SelectNFCTech);
            System.Threading.Thread.Sleep(20);
            RfIntfActivatedNtf rfIntfActivatedNtf = (RfIntfActivatedNtf)nfcAPI.Receive(typeof(RfIntfActivatedNtf), timeoutMs);

        }

        /// <summary>
        /// Listens on all three technologies, sends NCISleep, pauses 20 ms, then waits up to
        /// timeoutMs for an RfFieldInfoNtf. Here the sleep is sent before the wait, whereas
        /// DetectTag waits straight after its setup.
        /// </summary>
        public void DetectField(int timeoutMs)
        {
            SetListenMode(NfcTechnology.ALL);
            NCISleep();
            System.Threading.Thread.Sleep(20);
            RfFieldInfoNtf rfFieldInfoNtf = (RfFieldInfoNtf)nfcAPI.Receive(typeof(RfFieldInfoNtf), timeoutMs);


        }
        #endregion DUT Interface


        #region Scripter interface
        //Scripter




        public void RunTopLevelScript(string filename, string workingDirectory, TopLevelI2C_API_ENUM TopLevelI2C_API)
        {
            // The script's port is opened using the address, port and baud settings of the
            // selected link.
            switch (TopLevelI2C_API)
            {
                case TopLevelI2C_API_ENUM.TopLevelI2C_API_FM:
                    OpenFMSerialConnection(fmslaveAddressString, fmcomportString, Convert.ToInt32(fmbaudRateString));
                    break;
                case TopLevelI2C_API_ENUM.TopLevelI2C_API_NFC:
                    OpenNFCSerialConnection(slaveAddressString, comportString, Convert.ToInt32(baudRateString));
                    break;
                // None_ScriptOpensPort leaves both links untouched here, and nothing is closed for
                // it after the run.
                case TopLevelI2C_API_ENUM.None_ScriptOpensPort:
                    //do nothing
                    break;
            }

            // Environment.CurrentDirectory is process-wide state. It is switched to
            // workingDirectory for the run and set back after the checks below.
            string prevWorkingDir = Environment.CurrentDirectory;
            Environment.CurrentDirectory = workingDirectory;
            // The observer's count is zeroed so that only error log messages raised during this
            // run trip the second check.
            logMessageObserver.ResetErrorCount();
            // A false result from RunScriptSync fails the call with the scripter's error text. A
            // script that finishes but logged any error also fails, through the count check that
            // follows.
            if (!combinedScripter.RunScriptSync(filename, ""))
            {
                logger.LogMessage("Error running script:");
                logger.LogMessage(combinedScripter.GetErrorInfo());
                throw new NFCException("Error running script:" + combinedScripter.GetErrorInfo());
            }
            if (logMessageObserver.GetErrorCount() != 0)
            {
                logger.LogMessage("Got error log message when running the script");
                throw new NFCException("Got error log message when running the script");
            }
            Environment.CurrentDirectory = prevWorkingDir;

            // Closes whichever link was opened above. Opening one link closed the other, so after
            // a successful run with a selected link, neither link is open.
            switch (TopLevelI2C_API)
            {
                case TopLevelI2C_API_ENUM.TopLevelI2C_API_FM:
                    CloseFMSerialConnection();
                    break;
                case TopLevelI2C_API_ENUM.TopLevelI2C_API_NFC:
                    CloseNFCSerialConnection();
                    break;
                case TopLevelI2C_API_ENUM.None_ScriptOpensPort:
                    //do nothing 
                    break;
            }
        }

        /// <summary>
        /// Runs a script synchronously with a timeout but never fails the caller. A false result
        /// logs the scripter's error text, and an exception from the run is caught, with a log line
        /// written only when the observer counted error messages. The working directory is restored
        /// after the try, so it is put back on both the normal and the exception path. No link is
        /// opened or closed here.
        /// </summary>
        public void RunScript(string filename, string workingDirectory, int timeoutMs)
        {

            string prevWorkingDir = Environment.CurrentDirectory;
            Environment.CurrentDirectory = workingDirectory;
            logMessageObserver.ResetErrorCount();



            try
            {
                if (!combinedScripter.RunScriptSync(filename, timeoutMs, workingDirectory))
                {
                    logger.LogMessage("Error from script:");
                    logger.LogMessage(combinedScripter.GetErrorInfo());
                }
            }
            catch (Exception e)
            {
                if (logMessageObserver.GetErrorCount() != 0)
                {
                    logger.LogMessage("Got error log message when running the script");
                }
            }
            Environment.CurrentDirectory = prevWorkingDir;
        }

        /// <summary>
        /// Starts the script asynchronously, then restores the working directory 250 ms later, so
        /// the directory change lasts only for the first 250 ms of the run. An exception from
        /// starting the run is handled as in RunScript: caught, and logged only if the observer
        /// counted errors.
        /// </summary>
        public void RunScriptAsync(string filename, string workingDirectory)
        {
            string prevWorkingDir = Environment.CurrentDirectory;
            Environment.CurrentDirectory = workingDirectory;
            logMessageObserver.ResetErrorCount();


            try
            {

                combinedScripter.RunScriptAsync(filename, workingDirectory);

            }
            catch (Exception e)
            {
                if (logMessageObserver.GetErrorCount() != 0)
                {
                    logger.LogMessage("Got error log message when running the script");
                }
            }
            System.Threading.Thread.Sleep(250);

            Environment.CurrentDirectory = prevWorkingDir;
        }



        public void StopScript()
        {
            combinedScripter.StopScript();
            return;
        }


        #endregion Scripter interface


        #region Private Methods

        /// <summary>
        /// Resets the controller, sends a fixed series of configuration commands, maps ISO-DEP and
        /// NFC-DEP, adds listen routing, writes the register with Id 0x00, and finally starts
        /// discovery in poll mode for the chosen technology. Every step waits up to 1000 ms for its
        /// expected responses. One CoreSetConfigCmd object is reused throughout: each block resets
        /// NumberOfParameters and rewrites the Id, Length and ValueList of every entry it counts.
        /// Each ValueList is cleared first, so values from an earlier block are not appended to.
        /// </summary>
        private void SetPollMode(NfcTechnology SelectNFCTech)
        {

            //if we are polling we are not sending anything that needs to stay around after power cycle...therefore just use RAM
            // Use ram version

            CoreResetAndInit();


            {
                #region SetConfigCmd + TransitionToDiscoveryCmd
                //SetConfigCmd - LA sensor mask , rf field info, this bit set enables tag detection in standby state
                //SetConfigCmd - Tag Polling loop frequency 300ms in trimm mode, 1000ms in standby mode
                //SetConfigCmd - NFCEE test ID prefixed with tags and rf field info
                CoreSetConfigCmd SetConfigCmd = new CoreSetConfigCmd();
                // In every block, NumberOfParameters equals the number of entries filled and each
                // Length equals the number of values inserted. Changing a value list means
                // changing its Length as well.
                SetConfigCmd.UserFields.NumberOfParameters = 3;
                SetConfigCmd.UserFields.ParameterList[0].Id = 0x80;
                SetConfigCmd.UserFields.ParameterList[0].Length = 1;
                SetConfigCmd.UserFields.ParameterList[0].ValueList.Clear();
                // The (byte) cast is widened back to uint for the list and does not change the
                // value.
                SetConfigCmd.UserFields.ParameterList[0].ValueList.InsertRange(0, new List<uint> { (byte)0x01 });//Enable LA Detection
                SetConfigCmd.UserFields.ParameterList[1].Id = 0x08;
                SetConfigCmd.UserFields.ParameterList[1].Length = 1;
                SetConfigCmd.UserFields.ParameterList[1].ValueList.Clear();
                SetConfigCmd.UserFields.ParameterList[1].ValueList.InsertRange(0, new List<uint> { (byte)0x01 });//Enable Card Emu. Detection 0x00 For Standby Mode 1000ms
                SetConfigCmd.UserFields.ParameterList[2].Id = 0x11;
                SetConfigCmd.UserFields.ParameterList[2].Length = 1;
                SetConfigCmd.UserFields.ParameterList[2].ValueList.Clear();

                SetConfigCmd.UserFields.ParameterList[2].ValueList.InsertRange(0, new List<uint> { (byte)0x01 });
                nfcAPI.SendAndWaitForExpectedResponses(SetConfigCmd, 1000);

                //1.     Map ISO-DEP and NFC-DEP
                RfDiscoverMapCmd rfDiscoverMapCmd = new RfDiscoverMapCmd();
                // MODE_LISTEN_POLL is 3, which is MODE_POLL (1) combined with MODE_LISTEN (2), so
                // both mappings are set for listen and poll together.
                rfDiscoverMapCmd.UserFields.NumberOfMappingConfigurations = 2;
                rfDiscoverMapCmd.UserFields.MappingConfigurationList[0].RfProtocol = (uint)RFDiscoveryMapCmd_Protocol.PROTOCOL_ISO_DEP;
                rfDiscoverMapCmd.UserFields.MappingConfigurationList[0].Mode = (uint)RFDiscoveryMapCmd_Mode.MODE_LISTEN_POLL;
                rfDiscoverMapCmd.UserFields.MappingConfigurationList[0].RfInterface = (uint)RFDiscoveryMapCmd_RfInterface.RFINTERFACE_ISODEPRF;
                rfDiscoverMapCmd.UserFields.MappingConfigurationList[1].RfProtocol = (uint)RFDiscoveryMapCmd_Protocol.PROTOCOL_NFC_DEP;
                rfDiscoverMapCmd.UserFields.MappingConfigurationList[1].Mode = (uint)RFDiscoveryMapCmd_Mode.MODE_LISTEN_POLL;
                rfDiscoverMapCmd.UserFields.MappingConfigurationList[1].RfInterface = (uint)RFDiscoveryMapCmd_RfInterface.RFINTERFACE_NFCDEPRF;
                nfcAPI.SendAndWaitForExpectedResponses(rfDiscoverMapCmd, 1000);
                //2.     Poll for NFC-A - Type A P2P PASSIVE POLL MODE
                SetConfigCmd.UserFields.NumberOfParameters = 2; //Set NFC-A params
                SetConfigCmd.UserFields.ParameterList[0].Id = 0x51;
                SetConfigCmd.UserFields.ParameterList[0].Length = 8;
                SetConfigCmd.UserFields.ParameterList[0].ValueList.Clear();
                SetConfigCmd.UserFields.ParameterList[0].ValueList.InsertRange(0, new List<uint> { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,0x79, 0x20 });
                SetConfigCmd.UserFields.ParameterList[1].Id = 0x58;
                SetConfigCmd.UserFields.ParameterList[1].Length = 1;
                SetConfigCmd.UserFields.ParameterList[1].ValueList.Clear();
                SetConfigCmd.UserFields.ParameterList[1].ValueList.Add(0x07);
                nfcAPI.SendAndWaitForExpectedResponses(SetConfigCmd,1000);
                
                SetConfigCmd.UserFields.NumberOfParameters = 1; //Set NFC-A Event
                SetConfigCmd.UserFields.ParameterList[0].Id = 0x29;
                // Length 20 matches the 20 values in the list below. The list is sent exactly as
                // written; nothing here derives it from other settings.
                SetConfigCmd.UserFields.ParameterList[0].Length = 20;
                SetConfigCmd.UserFields.ParameterList[0].ValueList.Clear();
                SetConfigCmd.UserFields.ParameterList[0].ValueList.InsertRange(0, new List<uint> { 0x03,0x01,0x07,0x64,0x01,0x04,0x13,0x00,0x02,0x03,0xFF,0x07,0x02,0x02,0x11,0x01,0x01,0x6D,0x66,0x46});
                nfcAPI.SendAndWaitForExpectedResponses(SetConfigCmd, 1000);
        
                //Prefixed with the tags
                SetConfigCmd.UserFields.NumberOfParameters = 5;
                // Five entries this time. Entries 0 to 4 all overwrite what the previous block
                // left in them.
                SetConfigCmd.UserFields.ParameterList[0].Id = 0x30;                
                SetConfigCmd.UserFields.ParameterList[0].Length = 1;
                SetConfigCmd.UserFields.ParameterList[0].ValueList.Clear();
                SetConfigCmd.UserFields.ParameterList[0].ValueList.Add(0x04);//Prefixed with the tags
                SetConfigCmd.UserFields.ParameterList[1].Id = 0x31;
                SetConfigCmd.UserFields.ParameterList[1].Length = 1;
                SetConfigCmd.UserFields.ParameterList[1].ValueList.Clear();
                SetConfigCmd.UserFields.ParameterList[1].ValueList.Add(0x00);
                SetConfigCmd.UserFields.ParameterList[2].Id = 0x32;
                SetConfigCmd.UserFields.ParameterList[2].Length = 1;
                SetConfigCmd.UserFields.ParameterList[2].ValueList.Clear();
                SetConfigCmd.UserFields.ParameterList[2].ValueList.Add(0x00);
                SetConfigCmd.UserFields.ParameterList[3].Id = 0x38;
                SetConfigCmd.UserFields.ParameterList[3].Length = 1;
                SetConfigCmd.UserFields.ParameterList[3].ValueList.Clear();
                SetConfigCmd.UserFields.ParameterList[3].ValueList.Add(0x00);
                SetConfigCmd.UserFields.ParameterList[4].Id = 0x50;
                SetConfigCmd.UserFields.ParameterList[4].Length = 1;
                SetConfigCmd.UserFields.ParameterList[4].ValueList.Clear();
                SetConfigCmd.UserFields.ParameterList[4].ValueList.Add(0x00);
                nfcAPI.SendAndWaitForExpectedResponses(SetConfigCmd,1000);

                // Ids 0x32, 0x38 and 0x50, set to 0x00 by the command just sent, are sent again
                // here with other values. The two commands must stay in this order for these
                // values to be the last ones sent.
                SetConfigCmd.UserFields.NumberOfParameters = 4;
                SetConfigCmd.UserFields.ParameterList[0].Id = 0x32;
                SetConfigCmd.UserFields.ParameterList[0].Length = 1;
                SetConfigCmd.UserFields.ParameterList[0].ValueList.Clear();
                SetConfigCmd.UserFields.ParameterList[0].ValueList.Add(0x60);
                SetConfigCmd.UserFields.ParameterList[1].Id = 0x38;
                SetConfigCmd.UserFields.ParameterList[1].Length = 1;
                SetConfigCmd.UserFields.ParameterList[1].ValueList.Clear();
                SetConfigCmd.UserFields.ParameterList[1].ValueList.Add(0x01);
                SetConfigCmd.UserFields.ParameterList[2].Id = 0x50;
                SetConfigCmd.UserFields.ParameterList[2].Length = 1;
                SetConfigCmd.UserFields.ParameterList[2].ValueList.Clear();
                SetConfigCmd.UserFields.ParameterList[2].ValueList.Add(0x02);
                SetConfigCmd.UserFields.ParameterList[3].Id = 0x33;
                SetConfigCmd.UserFields.ParameterList[3].Length = 7;
                SetConfigCmd.UserFields.ParameterList[3].ValueList.Clear();
                // The space-separated string is split, and each token is parsed in base 16, giving
                // seven values 0x10, 0x01, 0x00, 0x00, 0x00, 0x00, 0x40 to match Length 7. An
                // extra or missing token would break that match.
                string bufferString = "10 01 00 00 00 00 40";
                string[] bytes = bufferString.Split(' ');
                uint val;
                foreach (string byteval in bytes)
                {
                    val = Convert.ToUInt32(byteval, 16);
                    SetConfigCmd.UserFields.ParameterList[3].ValueList.Add(val);
                }
                nfcAPI.SendAndWaitForExpectedResponses(SetConfigCmd, 1000);

                //Add listen routing
                RfSetListenModeRoutingCmd rfSetRoutingCmd = new RfSetListenModeRoutingCmd();
                // Two routing entries of Type 1 are filled, each with three parsed bytes.
                // NumberOfRoutingEntries must equal the number of entries filled.
                rfSetRoutingCmd.UserFields.More = 0;
                rfSetRoutingCmd.UserFields.NumberOfRoutingEntries = 2;
                rfSetRoutingCmd.UserFields.RoutingEntryList[0].Type = 1;
                rfSetRoutingCmd.UserFields.RoutingEntryList[0].Length = 3;
                rfSetRoutingCmd.UserFields.RoutingEntryList[0].ValueList.Clear();
                // bufferString, bytes and val are reused for each parsed list. Each loop appends
                // to a ValueList that was cleared just before it.
                bufferString = "04 01 00";
                bytes = bufferString.Split(' ');
                foreach (string byteval in bytes)
                {
                    val = Convert.ToUInt32(byteval, 16);
                    rfSetRoutingCmd.UserFields.RoutingEntryList[0].ValueList.Add(val);
                }
                rfSetRoutingCmd.UserFields.RoutingEntryList[1].Type = 1;
                rfSetRoutingCmd.UserFields.RoutingEntryList[1].Length = 3;
                rfSetRoutingCmd.UserFields.RoutingEntryList[1].ValueList.Clear();
                bufferString = "05 01 00";
                bytes = bufferString.Split(' ');
                foreach (string byteval in bytes)
                {
                    val = Convert.ToUInt32(byteval, 16);
                    rfSetRoutingCmd.UserFields.RoutingEntryList[1].ValueList.Add(val);
                }
                nfcAPI.SendAndWaitForExpectedResponses(rfSetRoutingCmd, 1000);

                SetConfigCmd.UserFields.NumberOfParameters = 1; //Set frequency directly
                SetConfigCmd.UserFields.ParameterList[0].Id = 0x00;
                SetConfigCmd.UserFields.ParameterList[0].Length = 2;
                SetConfigCmd.UserFields.ParameterList[0].ValueList.Clear();
                // Parses to 0x01 and 0xF4 for Length 2. Convert.ToUInt32 with base 16 accepts
                // lowercase digits.
                bufferString = "01 f4";
                bytes = bufferString.Split(' ');
                foreach (string byteval in bytes)
                {
                    val = Convert.ToUInt32(byteval, 16);
                    SetConfigCmd.UserFields.ParameterList[0].ValueList.Add(val);
                }
                nfcAPI.SendAndWaitForExpectedResponses(SetConfigCmd, 1000);
                //8.	Start Polling 
                RfDiscoverCmd rfDiscoverCmd = new RfDiscoverCmd();
                // Each single technology gets one discovery configuration with frequency 1, and
                // ALL asks for A, B and F in that order. Any other NfcTechnology value throws
                // before RfDiscoverCmd is sent, after all the earlier configuration has already
                // been applied.
                switch (SelectNFCTech)
                {
                    case NfcTechnology.A:
                        rfDiscoverCmd.UserFields.NumberOfConfigurations = 1;
                        rfDiscoverCmd.UserFields.ConfigurationList[0].RfTechnologyAndMode = (byte)RFDiscoverCMD_RFTechAndMode.RFTECHANDMODE_NFC_A_PASSIVE_POLL_MODE;
                        rfDiscoverCmd.UserFields.ConfigurationList[0].DiscoveryFrequency = 0x01;
                        break;
                    case NfcTechnology.B:
                        rfDiscoverCmd.UserFields.NumberOfConfigurations = 1;
                        rfDiscoverCmd.UserFields.ConfigurationList[0].RfTechnologyAndMode = (byte)RFDiscoverCMD_RFTechAndMode.RFTECHANDMODE_NFC_B_PASSIVE_POLL_MODE;
                        rfDiscoverCmd.UserFields.ConfigurationList[0].DiscoveryFrequency = 0x01;
                        break;
                    case NfcTechnology.F:
                        rfDiscoverCmd.UserFields.NumberOfConfigurations = 1;
                        rfDiscoverCmd.UserFields.ConfigurationList[0].RfTechnologyAndMode = (byte)RFDiscoverCMD_RFTechAndMode.RFTECHANDMODE_NFC_F_PASSIVE_POLL_MODE;
                        rfDiscoverCmd.UserFields.ConfigurationList[0].DiscoveryFrequency = 0x01;
                        break;
                    case NfcTechnology.ALL:
                        rfDiscoverCmd.UserFields.NumberOfConfigurations = 3;
                        rfDiscoverCmd.UserFields.ConfigurationList[0].RfTechnologyAndMode = (byte)RFDiscoverCMD_RFTechAndMode.RFTECHANDMODE_NFC_A_PASSIVE_POLL_MODE;
                        rfDiscoverCmd.UserFields.ConfigurationList[0].DiscoveryFrequency = 0x01;
                        rfDiscoverCmd.UserFields.ConfigurationList[1].RfTechnologyAndMode = (byte)RFDiscoverCMD_RFTechAndMode.RFTECHANDMODE_NFC_B_PASSIVE_POLL_MODE;
                        rfDiscoverCmd.UserFields.ConfigurationList[1].DiscoveryFrequency = 0x01;
                        rfDiscoverCmd.UserFields.ConfigurationList[2].RfTechnologyAndMode = (byte)RFDiscoverCMD_RFTechAndMode.RFTECHANDMODE_NFC_F_PASSIVE_POLL_MODE;
                        rfDiscoverCmd.UserFields.ConfigurationList[2].DiscoveryFrequency = 0x01;
                        break;
                    default:
                        throw new NFCException("Invalid NFC TYPE");

                }
                nfcAPI.SendAndWaitForExpectedResponses(rfDiscoverCmd, 1000);

                #endregion SetConfigCmd + TransitionToDiscoveryCmd
            }



        }

        /// <summary>
        /// Same shape as SetPollMode, but for listen mode. It sends a larger first configuration of
        /// 11 parameters, the same ISO-DEP and NFC-DEP mapping, the NFC-A parameters, an NFCEE
        /// discovery, the same two follow-up configuration blocks, the routing, and the register
        /// with Id 0x00, then starts discovery with the listen variants. A 10 ms pause follows most
        /// steps here, while SetPollMode pauses between none of them.
        /// </summary>
        private void SetListenMode(NfcTechnology SelectNFCTech)
        {
            CoreResetAndInit();
            {
                #region setOfNFCCommands

                //Configuring DUT with LA , RF field and tag Detector =1 ( ON)
                CoreSetConfigCmd SetConfigCmd = new CoreSetConfigCmd();
                // Eleven entries, indices 0 to 10. Each has Length 1 except 0x33 at index 5, which
                // carries ten values; 0x33 is sent again later with seven values.
                SetConfigCmd.UserFields.NumberOfParameters = 11;
                SetConfigCmd.UserFields.ParameterList[0].Id = 0xA1;
                SetConfigCmd.UserFields.ParameterList[0].Length = 1;
                SetConfigCmd.UserFields.ParameterList[0].ValueList.Clear();
                SetConfigCmd.UserFields.ParameterList[0].ValueList.InsertRange(0, new List<uint> { (byte)0x01 });
                SetConfigCmd.UserFields.ParameterList[1].Id = 0x08;
                SetConfigCmd.UserFields.ParameterList[1].Length = 1;
                SetConfigCmd.UserFields.ParameterList[1].ValueList.Clear();
                SetConfigCmd.UserFields.ParameterList[1].ValueList.InsertRange(0, new List<uint> { (byte)0x01 });
                SetConfigCmd.UserFields.ParameterList[2].Id = 0x11;
                SetConfigCmd.UserFields.ParameterList[2].Length = 1;
                SetConfigCmd.UserFields.ParameterList[2].ValueList.Clear();
                SetConfigCmd.UserFields.ParameterList[2].ValueList.InsertRange(0, new List<uint> { (byte)0x01 });
                SetConfigCmd.UserFields.ParameterList[3].Id = 0x30;
                SetConfigCmd.UserFields.ParameterList[3].Length = 1;
                SetConfigCmd.UserFields.ParameterList[3].ValueList.Clear();
                SetConfigCmd.UserFields.ParameterList[3].ValueList.InsertRange(0, new List<uint> { (byte)0x08 });
                SetConfigCmd.UserFields.ParameterList[4].Id = 0x32;
                SetConfigCmd.UserFields.ParameterList[4].Length = 1;
                SetConfigCmd.UserFields.ParameterList[4].ValueList.Clear();
                SetConfigCmd.UserFields.ParameterList[4].ValueList.InsertRange(0, new List<uint> { (byte)0x60 });
                SetConfigCmd.UserFields.ParameterList[5].Id = 0x33;
                SetConfigCmd.UserFields.ParameterList[5].Length = 10;
                SetConfigCmd.UserFields.ParameterList[5].ValueList.Clear();
                SetConfigCmd.UserFields.ParameterList[5].ValueList.InsertRange(0, new List<uint> { 0x10 ,0x09 ,0x08 ,0x07 ,0x06, 0x05, 0x04, 0x03, 0x02, 0x01});
                SetConfigCmd.UserFields.ParameterList[6].Id = 0x38;
                SetConfigCmd.UserFields.ParameterList[6].Length = 1;
                SetConfigCmd.UserFields.ParameterList[6].ValueList.Clear();
                SetConfigCmd.UserFields.ParameterList[6].ValueList.InsertRange(0, new List<uint> { (byte)0x01 });
                SetConfigCmd.UserFields.ParameterList[7].Id = 0x5B;
                SetConfigCmd.UserFields.ParameterList[7].Length = 1;
                SetConfigCmd.UserFields.ParameterList[7].ValueList.Clear();
                SetConfigCmd.UserFields.ParameterList[7].ValueList.InsertRange(0, new List<uint> { (byte)0x03 });
                SetConfigCmd.UserFields.ParameterList[8].Id = 0x3C;
                SetConfigCmd.UserFields.ParameterList[8].Length = 1;
                SetConfigCmd.UserFields.ParameterList[8].ValueList.Clear();
                SetConfigCmd.UserFields.ParameterList[8].ValueList.InsertRange(0, new List<uint> { 0x09 });
                SetConfigCmd.UserFields.ParameterList[9].Id = 0x50;
                SetConfigCmd.UserFields.ParameterList[9].Length = 1;
                SetConfigCmd.UserFields.ParameterList[9].ValueList.Clear();
                SetConfigCmd.UserFields.ParameterList[9].ValueList.InsertRange(0, new List<uint> { (byte)0x02 });
                SetConfigCmd.UserFields.ParameterList[10].Id = 0x80;
                SetConfigCmd.UserFields.ParameterList[10].Length = 1;
                SetConfigCmd.UserFields.ParameterList[10].ValueList.Clear();
                SetConfigCmd.UserFields.ParameterList[10].ValueList.InsertRange(0, new List<uint> { (byte)0x01 });
                nfcAPI.SendAndWaitForExpectedResponses(SetConfigCmd,1000);
                System.Threading.Thread.Sleep(10);

                //Put into listen mode
                //1.add routes
                //2.discover
                //3.Map NFCA to type A, ISODEP to T4TA
                RfDiscoverMapCmd rfDiscoverMapCmd = new RfDiscoverMapCmd();
                rfDiscoverMapCmd.UserFields.NumberOfMappingConfigurations = 2;
                rfDiscoverMapCmd.UserFields.MappingConfigurationList[0].RfProtocol = (uint)RFDiscoveryMapCmd_Protocol.PROTOCOL_ISO_DEP;
                rfDiscoverMapCmd.UserFields.MappingConfigurationList[0].Mode = (uint)RFDiscoveryMapCmd_Mode.MODE_LISTEN_POLL;
                rfDiscoverMapCmd.UserFields.MappingConfigurationList[0].RfInterface = (uint)RFDiscoveryMapCmd_RfInterface.RFINTERFACE_ISODEPRF;
                rfDiscoverMapCmd.UserFields.MappingConfigurationList[1].RfProtocol = (uint)RFDiscoveryMapCmd_Protocol.PROTOCOL_NFC_DEP;
                rfDiscoverMapCmd.UserFields.MappingConfigurationList[1].Mode = (uint)RFDiscoveryMapCmd_Mode.MODE_LISTEN_POLL;
                rfDiscoverMapCmd.UserFields.MappingConfigurationList[1].RfInterface = (uint)RFDiscoveryMapCmd_RfInterface.RFINTERFACE_NFCDEPRF;
                nfcAPI.SendAndWaitForExpectedResponses(rfDiscoverMapCmd,1000);
                System.Threading.Thread.Sleep(10);
                //4.set attributes
                SetConfigCmd.UserFields.NumberOfParameters = 2; //Set NFC-A params
                SetConfigCmd.UserFields.ParameterList[0].Id = 0x51;
                SetConfigCmd.UserFields.ParameterList[0].Length = 8;
                SetConfigCmd.UserFields.ParameterList[0].ValueList.Clear();
                SetConfigCmd.UserFields.ParameterList[0].ValueList.InsertRange(0, new List<uint> { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0x79, 0x20 });
                SetConfigCmd.UserFields.ParameterList[1].Id = 0x58;
                SetConfigCmd.UserFields.ParameterList[1].Length = 1;
                SetConfigCmd.UserFields.ParameterList[1].ValueList.Clear();
                SetConfigCmd.UserFields.ParameterList[1].ValueList.Add(0x07);
                nfcAPI.SendAndWaitForExpectedResponses(SetConfigCmd, 1000);

                //5.Start NFCEE discovery
                NfceeDiscoverCmd nfceeDiscoverCmd = new NfceeDiscoverCmd();
                // DiscoveryAction is set to 1, and the expected responses are awaited for up to
                // 1000 ms. SetPollMode has no matching step.
                nfceeDiscoverCmd.UserFields.DiscoveryAction = 1;
                nfcAPI.SendAndWaitForExpectedResponses(nfceeDiscoverCmd, 1000);
                System.Threading.Thread.Sleep(10);
                //6.Set T4T NFCEE Listen attributes
                SetConfigCmd.UserFields.NumberOfParameters = 5;
                SetConfigCmd.UserFields.ParameterList[0].Id = 0x30;
                SetConfigCmd.UserFields.ParameterList[0].Length = 1;
                SetConfigCmd.UserFields.ParameterList[0].ValueList.Clear();
                SetConfigCmd.UserFields.ParameterList[0].ValueList.Add(0x04);//Prefixed with the tags
                SetConfigCmd.UserFields.ParameterList[1].Id = 0x31;
                SetConfigCmd.UserFields.ParameterList[1].Length = 1;
                SetConfigCmd.UserFields.ParameterList[1].ValueList.Clear();
                SetConfigCmd.UserFields.ParameterList[1].ValueList.Add(0x00);
                SetConfigCmd.UserFields.ParameterList[2].Id = 0x32;
                SetConfigCmd.UserFields.ParameterList[2].Length = 1;
                SetConfigCmd.UserFields.ParameterList[2].ValueList.Clear();
                SetConfigCmd.UserFields.ParameterList[2].ValueList.Add(0x00);
                SetConfigCmd.UserFields.ParameterList[3].Id = 0x38;
                SetConfigCmd.UserFields.ParameterList[3].Length = 1;
                SetConfigCmd.UserFields.ParameterList[3].ValueList.Clear();
                SetConfigCmd.UserFields.ParameterList[3].ValueList.Add(0x00);
                SetConfigCmd.UserFields.ParameterList[4].Id = 0x50;
                SetConfigCmd.UserFields.ParameterList[4].Length = 1;
                SetConfigCmd.UserFields.ParameterList[4].ValueList.Clear();
                SetConfigCmd.UserFields.ParameterList[4].ValueList.Add(0x00);
                nfcAPI.SendAndWaitForExpectedResponses(SetConfigCmd, 1000);
                System.Threading.Thread.Sleep(10);

                SetConfigCmd.UserFields.NumberOfParameters = 4;
                SetConfigCmd.UserFields.ParameterList[0].Id = 0x32;
                SetConfigCmd.UserFields.ParameterList[0].Length = 1;
                SetConfigCmd.UserFields.ParameterList[0].ValueList.Clear();
                SetConfigCmd.UserFields.ParameterList[0].ValueList.Add(0x60);
                SetConfigCmd.UserFields.ParameterList[1].Id = 0x38;
                SetConfigCmd.UserFields.ParameterList[1].Length = 1;
                SetConfigCmd.UserFields.ParameterList[1].ValueList.Clear();
                SetConfigCmd.UserFields.ParameterList[1].ValueList.Add(0x01);
                SetConfigCmd.UserFields.ParameterList[2].Id = 0x50;
                SetConfigCmd.UserFields.ParameterList[2].Length = 1;
                SetConfigCmd.UserFields.ParameterList[2].ValueList.Clear();
                SetConfigCmd.UserFields.ParameterList[2].ValueList.Add(0x02);
                SetConfigCmd.UserFields.ParameterList[3].Id = 0x33;
                SetConfigCmd.UserFields.ParameterList[3].Length = 7;
                SetConfigCmd.UserFields.ParameterList[3].ValueList.Clear();
                string bufferString = "10 01 00 00 00 00 40";
                string[] bytes = bufferString.Split(' ');
                uint val;
                foreach (string byteval in bytes)
                {
                    val = Convert.ToUInt32(byteval, 16);
                    SetConfigCmd.UserFields.ParameterList[3].ValueList.Add(val);
                }
                nfcAPI.SendAndWaitForExpectedResponses(SetConfigCmd, 1000);
                System.Threading.Thread.Sleep(10);
                //Add listen routing
                RfSetListenModeRoutingCmd rfSetRoutingCmd = new RfSetListenModeRoutingCmd();
                rfSetRoutingCmd.UserFields.More = 0;
                rfSetRoutingCmd.UserFields.NumberOfRoutingEntries = 2;
                rfSetRoutingCmd.UserFields.RoutingEntryList[0].Type = 1;
                rfSetRoutingCmd.UserFields.RoutingEntryList[0].Length = 3;
                rfSetRoutingCmd.UserFields.RoutingEntryList[0].ValueList.Clear();
                bufferString = "04 01 00";
                bytes = bufferString.Split(' ');
                foreach (string byteval in bytes)
                {
                    val = Convert.ToUInt32(byteval, 16);
                    rfSetRoutingCmd.UserFields.RoutingEntryList[0].ValueList.Add(val);
                }
                rfSetRoutingCmd.UserFields.RoutingEntryList[1].Type = 1;
                rfSetRoutingCmd.UserFields.RoutingEntryList[1].Length = 3;
                rfSetRoutingCmd.UserFields.RoutingEntryList[1].ValueList.Clear();
                bufferString = "05 01 00";
                bytes = bufferString.Split(' ');
                foreach (string byteval in bytes)
                {
                    val = Convert.ToUInt32(byteval, 16);
                    rfSetRoutingCmd.UserFields.RoutingEntryList[1].ValueList.Add(val);
                }
                nfcAPI.SendAndWaitForExpectedResponses(rfSetRoutingCmd,1000);
                System.Threading.Thread.Sleep(10);
                //set register
                SetConfigCmd.UserFields.NumberOfParameters = 1;
                SetConfigCmd.UserFields.ParameterList[0].Id = 0x00;
                SetConfigCmd.UserFields.ParameterList[0].Length = 2;
                SetConfigCmd.UserFields.ParameterList[0].ValueList.Clear();
                bufferString = "01 f4";
                bytes = bufferString.Split(' ');
                foreach (string byteval in bytes)
                {
                    val = Convert.ToUInt32(byteval, 16);
                    SetConfigCmd.UserFields.ParameterList[0].ValueList.Add(val);
                }
                nfcAPI.SendAndWaitForExpectedResponses(SetConfigCmd, 1000);
                System.Threading.Thread.Sleep(10);
                //Transition to discovery
                RfDiscoverCmd rfDiscoverCmd = new RfDiscoverCmd();
                // The listen variants use enum values 128 to 130, which are the poll values 0 to 2
                // plus 128. For ALL the order here is F, B, A, the reverse of SetPollMode's A, B,
                // F.
                switch (SelectNFCTech)
                {
                    case NfcTechnology.A:
                        rfDiscoverCmd.UserFields.NumberOfConfigurations = 1;
                        rfDiscoverCmd.UserFields.ConfigurationList[0].RfTechnologyAndMode = (byte)RFDiscoverCMD_RFTechAndMode.RFTECHANDMODE_NFC_A_PASSIVE_LISTEN_MODE;
                        rfDiscoverCmd.UserFields.ConfigurationList[0].DiscoveryFrequency = 0x01;
                        break;
                    case NfcTechnology.B:
                        rfDiscoverCmd.UserFields.NumberOfConfigurations = 1;
                        rfDiscoverCmd.UserFields.ConfigurationList[0].RfTechnologyAndMode = (byte)RFDiscoverCMD_RFTechAndMode.RFTECHANDMODE_NFC_B_PASSIVE_LISTEN_MODE;
                        rfDiscoverCmd.UserFields.ConfigurationList[0].DiscoveryFrequency = 0x01;
                        break;
                    case NfcTechnology.F:
                        rfDiscoverCmd.UserFields.NumberOfConfigurations = 1;
                        rfDiscoverCmd.UserFields.ConfigurationList[0].RfTechnologyAndMode = (byte)RFDiscoverCMD_RFTechAndMode.RFTECHANDMODE_NFC_F_PASSIVE_LISTEN_MODE;
                        rfDiscoverCmd.UserFields.ConfigurationList[0].DiscoveryFrequency = 0x01;
                        break;
                    case NfcTechnology.ALL:
                        rfDiscoverCmd.UserFields.NumberOfConfigurations = 3;
                        rfDiscoverCmd.UserFields.ConfigurationList[0].RfTechnologyAndMode = (byte)RFDiscoverCMD_RFTechAndMode.RFTECHANDMODE_NFC_F_PASSIVE_LISTEN_MODE;
                        rfDiscoverCmd.UserFields.ConfigurationList[0].DiscoveryFrequency = 0x01;
                        rfDiscoverCmd.UserFields.ConfigurationList[1].RfTechnologyAndMode = (byte)RFDiscoverCMD_RFTechAndMode.RFTECHANDMODE_NFC_B_PASSIVE_LISTEN_MODE;
                        rfDiscoverCmd.UserFields.ConfigurationList[1].DiscoveryFrequency = 0x01;
                        rfDiscoverCmd.UserFields.ConfigurationList[2].RfTechnologyAndMode = (byte)RFDiscoverCMD_RFTechAndMode.RFTECHANDMODE_NFC_A_PASSIVE_LISTEN_MODE;
                        rfDiscoverCmd.UserFields.ConfigurationList[2].DiscoveryFrequency = 0x01;
                        break;
                    default:
                        throw new NFCException("Invalid NFC TYPE");

                }
                nfcAPI.SendAndWaitForExpectedResponses(rfDiscoverCmd,1000);

                #endregion setOfNFCCommands
            }
        }
        #endregion Private Methods

        /// <summary>
        /// Wakes the controller, sends a 9-byte write that carries CapCode with GID 0x0F and OID
        /// 0x01, and puts the controller back to sleep. The write is sent between two identical
        /// 6-byte commands whose last byte is nvmId. Each exchange waits up to 1000 ms, and the
        /// responses are cleared or overwritten without being read.
        /// </summary>
        public void TuneCapNVM(string PayloadFormat, string CapCode)
        {
            NCIWake();
            List<uint> payload = new List<uint>();
            List<SELSATRO.Framework.PacketBase> responses = new List<SELSATRO.Framework.PacketBase>();
            // After the spaces are removed, PayloadFormat needs at least 16 hex digits, read as
            // two-digit pairs at offsets 0 to 14. The pair at offset 12 is skipped, and CapCode
            // takes its place. For example, "AA BB CC DD EE FF 00 11" with CapCode "3C" gives the
            // payload 05 AA BB CC DD EE FF 3C 11 and nvmId 0xDD. A shorter string makes Substring
            // throw ArgumentOutOfRangeException.
            PayloadFormat = PayloadFormat.Replace(" ", "");
            payload.Add(Convert.ToUInt32("05", 16));
            payload.Add(Convert.ToUInt32(PayloadFormat.Substring(0, 2), 16));
            payload.Add(Convert.ToUInt32(PayloadFormat.Substring(2, 2), 16));
            payload.Add(Convert.ToUInt32(PayloadFormat.Substring(4, 2), 16));
            uint nvmId = Convert.ToUInt32(PayloadFormat.Substring(6, 2), 16);
            payload.Add(nvmId);
            payload.Add(Convert.ToUInt32(PayloadFormat.Substring(8, 2), 16));
            payload.Add(Convert.ToUInt32(PayloadFormat.Substring(10, 2), 16));
            // CapCode is parsed as a whole number with no range check. FindResonance passes either
            // its MinCapCode or MaxCapCode argument, or currentCapCode formatted with "X2".
            payload.Add(Convert.ToUInt32(CapCode, 16));
            payload.Add(Convert.ToUInt32(PayloadFormat.Substring(14, 2), 16));

            GenericCommand genericCmd = new GenericCommand();
            genericCmd.UserFields.Gid = 0x0F;
            genericCmd.UserFields.Oid = 0x01;
            // PayloadLength matches the list count: 6 here and 9 for the write below.
            genericCmd.UserFields.PayloadLength = 6;
            genericCmd.UserFields.PayloadList.Clear();
            genericCmd.UserFields.PayloadList.InsertRange(0, new List<uint> { 0x06, 0x01, 0x00, 0x00, 0x00, nvmId });
            responses = nfcAPI.SendAndWaitForExpectedResponses(genericCmd, 1000);
            responses.Clear();

            genericCmd.UserFields.Gid = 0x0F;
            genericCmd.UserFields.Oid = 0x01;
            genericCmd.UserFields.PayloadLength = 9;
            genericCmd.UserFields.PayloadList.Clear();
            // The nine values are copied in order, so payload[7] is the CapCode and payload[4] is
            // nvmId.
            genericCmd.UserFields.PayloadList.InsertRange(0, new List<uint> { payload[0], payload[1], payload[2], payload[3], payload[4], payload[5], payload[6], payload[7], payload[8] });
            responses = nfcAPI.SendAndWaitForExpectedResponses(genericCmd, 1000);
            responses.Clear();

            genericCmd.UserFields.Gid = 0x0F;
            genericCmd.UserFields.Oid = 0x01;
            genericCmd.UserFields.PayloadLength = 6;
            genericCmd.UserFields.PayloadList.Clear();
            genericCmd.UserFields.PayloadList.InsertRange(0, new List<uint> { 0x06, 0x01, 0x00, 0x00, 0x00, nvmId });
            responses = nfcAPI.SendAndWaitForExpectedResponses(genericCmd, 1000);
            NCISleep();
        }

        /// <summary>
        /// Searches for a CapCode whose measured resonance lies within Tolerance of TargetTuneFreq.
        /// It measures both ends of the range, tries a linear estimate, then steps the code by 3 or
        /// 1 toward the target, writing and measuring after each step. Higher codes must give lower
        /// frequencies, which the check below enforces. ErrorCode is 0 on success, 2 when a range
        /// end is reached, 3 after eight loop steps and 4 when the next code was already tried. Any
        /// reading above 20 throws.
        /// </summary>
        public void FindResonance(string PayloadFormat, double TargetTuneFreq, double Tolerance, string MinCapCode, string MaxCapCode, out string CapCode, out double AchievedFreq, out double FreqError, out int IterationCount, out int ErrorCode)
        {
            CapCode = "99";
            IterationCount = 1;
            ErrorCode = 1;
            double sweepValue1, sweepValue2, sweepValue3, sweepValue4;
            double currentFreq;
            double freqOffset;
            int currentCapCode;
            double maxCapCodeFreq = 99;
            double minCapCodeFreq = 99;
            // Placeholder only; it is replaced by the measured value before its first use.
            double capCodeResolution = 0.04;
            int previousCapCode = 0;
            double previousFreq = 99;
            List<int> triedCapCodes = new List<int>();
            AchievedFreq = 99;
            FreqError = 99;
            logger.LogMessage(Environment.NewLine + "----------------------" + Environment.NewLine + "Resonance Search Start" + Environment.NewLine + "----------------------" + Environment.NewLine);

            // Both range ends are written and measured first. A reading above 20 at either end
            // aborts with an exception asking the operator to check the device's placement.
            CapCode = MinCapCode;
            TuneCapNVM(PayloadFormat, CapCode);
            // Only the second out value of the sweep is used as the frequency. The other four are
            // discarded.
            m_NFCTestBox.PerformResonanceSweep(out sweepValue1, out minCapCodeFreq, out sweepValue2, out sweepValue3, out sweepValue4);
            if (minCapCodeFreq > 20)
            {
                throw new NFCException("Invalid Min Cap Code frequency = " + minCapCodeFreq + " measured. Make sure the DUT is placed correctly on the tester");
            }
            logger.LogMessage("--------------------------------------------");
            logger.LogMessage("Min Cap Code = " + CapCode);
            logger.LogMessage("Min CapCode Freq = " + minCapCodeFreq);
            logger.LogMessage("--------------------------------------------" + Environment.NewLine);

            CapCode = MaxCapCode;
            TuneCapNVM(PayloadFormat, CapCode);
            m_NFCTestBox.PerformResonanceSweep(out sweepValue1, out maxCapCodeFreq, out sweepValue2, out sweepValue3, out sweepValue4);
            if (maxCapCodeFreq > 20)
            {
                throw new NFCException("Invalid Max Cap Code frequency = " + maxCapCodeFreq + " measured. Make sure the DUT is placed correctly on the tester");
            }
            logger.LogMessage("--------------------------------------------");
            logger.LogMessage("Max Cap Code = " + CapCode);
            logger.LogMessage("Max Cap Code Freq = " + maxCapCodeFreq);
            logger.LogMessage("--------------------------------------------" + Environment.NewLine);

            // freqOffset is how far the minimum code's frequency sits above the target. It is
            // negative when the target is higher, which pushes the estimate below MinCapCode until
            // the clamp lifts it back.
            freqOffset = minCapCodeFreq - TargetTuneFreq;
            // Raising the code must lower the frequency. If the minimum code measures at or below
            // the maximum code, the step directions in the loop would point the wrong way, so the
            // setup is rejected here.
            if (minCapCodeFreq <= maxCapCodeFreq)
            {
                throw new NFCException("Error: MaxCapCodeFreq is greater or equal to MinCapCodeFrequency. Please check DUT setup.");
            }
            // Codes are hex strings at the interface and integers inside the search; for example,
            // "1F" parses to 31.
            int minCapCodeValue = Convert.ToInt32(MinCapCode, 16);
            int maxCapCodeValue = Convert.ToInt32(MaxCapCode, 16);
            // The average frequency change per code step, rounded to 3 decimals. Example: 14.2 at
            // 0x00 and 12.6 at 0x28 (40) give 1.6 / 40 = 0.04. If both code strings parse to the
            // same value, the divisor is zero, and double division gives infinity rather than
            // throwing.
            capCodeResolution = Math.Round((minCapCodeFreq - maxCapCodeFreq) / (maxCapCodeValue - minCapCodeValue), 3);
            logger.LogMessage("--------------------------------------------");
            logger.LogMessage("Cap Code Resolution in MHz(Approx) = " + capCodeResolution);
            logger.LogMessage("--------------------------------------------" + Environment.NewLine);

            // Initial estimate divides the minimum code's distance above target by the per-code
            // step, giving a count of steps that is added to the minimum code; the result is then
            // clamped into [MinCapCode, MaxCapCode]. Example: min code 0x00 at 14.2, target 13.56,
            // resolution 0.04 gives offset 0.64 and 0x00 + 0.64/0.04 = 16 (0x10) before clamping.
            currentCapCode = minCapCodeValue + (int)(freqOffset / capCodeResolution);
            currentCapCode = Math.Min(currentCapCode, maxCapCodeValue);
            currentCapCode = Math.Max(currentCapCode, minCapCodeValue);
            // "X2" formats the code as at least two uppercase hex digits; for example, 16 becomes
            // "10" and 5 becomes "05".
            TuneCapNVM(PayloadFormat, currentCapCode.ToString("X2"));
            System.Threading.Thread.Sleep(10);
            m_NFCTestBox.PerformResonanceSweep(out sweepValue1, out currentFreq, out sweepValue2, out sweepValue3, out sweepValue4);
            if (currentFreq > 20)
            {
                throw new NFCException("Invalid frequency = " + currentFreq + " measured. Make sure the DUT is placed correctly on the tester");
            }
            logger.LogMessage("--------------------------------------------" + Environment.NewLine);
            logger.LogMessage("Estimated Cap Code = " + currentCapCode.ToString("X2"));
            logger.LogMessage("Estimated Iteration Freq = " + currentFreq);
            logger.LogMessage("--------------------------------------------" + Environment.NewLine);

            triedCapCodes.Clear();
            // The loop ends once the reading is within Tolerance. A difference exactly equal to
            // Tolerance already counts as a match.
            while (Math.Abs(TargetTuneFreq - currentFreq) > Tolerance)
            {
                // IterationCount starts at 1 and rises after each in-loop measurement, so this
                // exit comes after eight stepped codes. It reports the last code measured with
                // ErrorCode 3.
                if (IterationCount > 8)
                {
                    CapCode = currentCapCode.ToString("X2");
                    AchievedFreq = currentFreq;
                    ErrorCode = 3;
                    FreqError = Math.Round(AchievedFreq - TargetTuneFreq, 3);
                    logger.LogMessage("Max Iteration of 8 reached. Try increasing the tolerance margin.");
                    return;
                }
                // A reading above the target means the code must rise, since higher codes were
                // shown to give lower frequencies.
                if (currentFreq > TargetTuneFreq)
                {
                    if (currentCapCode >= maxCapCodeValue)
                    {
                        // At the top of the range the code cannot rise further. The caller's
                        // MaxCapCode string is reported as given, not reformatted with X2.
                        CapCode = MaxCapCode;
                        AchievedFreq = currentFreq;
                        ErrorCode = 2;
                        FreqError = Math.Round(AchievedFreq - TargetTuneFreq, 3);
                        logger.LogMessage("Max Cap Code tuning limit reached");
                        return;
                    }
                    // A step of 3 is taken only when the gap exceeds three code steps and the new
                    // code stays within range. Example: with resolution 0.04, target 13.56 and a
                    // reading of 13.80, the gap is 0.24 > 0.12, so the code rises by 3. A later
                    // reading of 13.68 gives a gap of 0.12, which is not above 0.12, so the next
                    // step is 1.
                    if (currentFreq - TargetTuneFreq > 3 * capCodeResolution && currentCapCode + 3 <= maxCapCodeValue)
                    {
                        // Landing on a code already tried means the search is going back over its
                        // own path. It stops with ErrorCode 4 and reports the current code.
                        if (triedCapCodes.Contains(currentCapCode + 3))
                        {
                            CapCode = currentCapCode.ToString("X2");
                            AchievedFreq = currentFreq;
                            ErrorCode = 4;
                            FreqError = Math.Round(AchievedFreq - TargetTuneFreq, 3);
                            logger.LogMessage("Cap Code tuning resolution limit reached.");
                            return;
                        }
                        previousCapCode = currentCapCode;
                        previousFreq = currentFreq;
                        currentCapCode += 3;
                    }
                    else
                    {
                        // When a single step would revisit a tried code, the search has reached
                        // its resolution. The current and previous readings are compared, and the
                        // one nearer the target is reported. Example: with target 13.56, current
                        // 13.58 and previous 13.53, the gaps are 0.02 and 0.03, so the current
                        // code is kept.
                        if (triedCapCodes.Contains(currentCapCode + 1))
                        {
                            CapCode = currentCapCode.ToString("X2");
                            AchievedFreq = currentFreq;
                            if (Math.Abs(TargetTuneFreq - currentFreq) > Math.Abs(TargetTuneFreq - previousFreq))
                            {
                                CapCode = previousCapCode.ToString("X2");
                                AchievedFreq = previousFreq;
                            }
                            ErrorCode = 4;
                            FreqError = Math.Round(AchievedFreq - TargetTuneFreq, 3);
                            logger.LogMessage("Cap Code tuning resolution limit reached.");
                            return;
                        }
                        previousCapCode = currentCapCode;
                        previousFreq = currentFreq;
                        currentCapCode++;
                    }
                }
                else
                {
                    // Mirror of the branch above for a reading below the target. The code falls by
                    // 3 when the gap exceeds three steps and the new code stays at or above
                    // MinCapCode, otherwise by 1, with the same revisit checks and ErrorCode
                    // values.
                    if (currentCapCode <= minCapCodeValue)
                    {
                        // At or below the minimum code, no lower code is possible, so the caller's
                        // MinCapCode string is reported as given, with ErrorCode 2.
                        CapCode = MinCapCode;
                        AchievedFreq = currentFreq;
                        ErrorCode = 2;
                        FreqError = Math.Round(AchievedFreq - TargetTuneFreq, 3);
                        logger.LogMessage("Min Cap Code tuning limit reached");
                        return;
                    }
                    if (TargetTuneFreq - currentFreq > 3 * capCodeResolution && currentCapCode - 3 >= minCapCodeValue)
                    {
                        if (triedCapCodes.Contains(currentCapCode - 3))
                        {
                            CapCode = currentCapCode.ToString("X2");
                            AchievedFreq = currentFreq;
                            ErrorCode = 4;
                            FreqError = Math.Round(AchievedFreq - TargetTuneFreq, 3);
                            logger.LogMessage("Cap Code tuning resolution limit reached.");
                            return;
                        }
                        previousCapCode = currentCapCode;
                        previousFreq = currentFreq;
                        currentCapCode -= 3;
                    }
                    else
                    {
                        if (triedCapCodes.Contains(currentCapCode - 1))
                        {
                            CapCode = currentCapCode.ToString("X2");
                            AchievedFreq = currentFreq;
                            if (Math.Abs(TargetTuneFreq - currentFreq) > Math.Abs(TargetTuneFreq - previousFreq))
                            {
                                CapCode = previousCapCode.ToString("X2");
                                AchievedFreq = previousFreq;
                            }
                            ErrorCode = 4;
                            FreqError = Math.Round(AchievedFreq - TargetTuneFreq, 3);
                            logger.LogMessage("Cap Code tuning resolution limit reached.");
                            return;
                        }
                        previousCapCode = currentCapCode;
                        previousFreq = currentFreq;
                        currentCapCode--;
                    }
                }
                TuneCapNVM(PayloadFormat, currentCapCode.ToString("X2"));
                // Each stepped code is recorded after it is written, so later steps can detect a
                // revisit.
                triedCapCodes.Add(currentCapCode);
                System.Threading.Thread.Sleep(10);
                // The same limit of 20 as in the earlier sweeps. A higher reading aborts the whole
                // search with an exception rather than an ErrorCode.
                m_NFCTestBox.PerformResonanceSweep(out sweepValue1, out currentFreq, out sweepValue2, out sweepValue3, out sweepValue4);
                if (currentFreq > 20)
                {
                    throw new NFCException("Invalid frequency = " + currentFreq + " measured. Make sure the DUT is placed correctly on the tester");
                }
                logger.LogMessage(Environment.NewLine + "----------------------" + Environment.NewLine);
                logger.LogMessage("Current Resonance search Iteration Count = " + IterationCount);
                logger.LogMessage("Cap Code = " + currentCapCode.ToString("X2"));
                logger.LogMessage("Freq = " + currentFreq);
                logger.LogMessage("--------------------------------------------" + Environment.NewLine);
                IterationCount = IterationCount + 1;
            }
            // IterationCount is one ahead when the loop ends, so it is reduced to the number of
            // stepped codes. A first estimate already within Tolerance reports 0.
            IterationCount = IterationCount - 1;
            logger.LogMessage(Environment.NewLine + "----------------------" + Environment.NewLine + "----------------------" + Environment.NewLine);
            logger.LogMessage(Environment.NewLine + "Final Resonance search Iteration Count = " + IterationCount);
            // Success path: the last measured code and frequency are reported with ErrorCode 0.
            // FreqError is signed and is positive when the frequency ended above the target.
            AchievedFreq = currentFreq;
            FreqError = Math.Round(AchievedFreq - TargetTuneFreq, 3);
            CapCode = currentCapCode.ToString("X2");
            ErrorCode = 0;
        }

        public void SelfTest(byte CheckSWP1, byte CheckSWP2, uint iRfOscLL, uint iRfOscUL, out byte ErrorCodeNFCEE, out byte ErrorCodeRfOsc, out byte ErrorCodeCarrierDet, out int NFCEE, out int RfOsc, out int CarrierDet, out string TestResult)
        {
            throw new NFCException("NFC Self Test not implemented on SoC target");
        }

        public void DetectSWP1(out int SWP1Detected, out string ResultString, out int ErrorCode)
        {
            throw new NFCException("DetectSWP1 Test not implemented on SoC target");
        }

        /// <summary>
        /// Loads the whole patch file into memory, has NFCFirmwarePatchTypeHandler turn it into
        /// binary patch data, and sends that through the NFC API. A PercentCompleteObserver reports
        /// progress to the logger; it is registered before the patch and removed after
        /// PatchFirmwareData returns.
        /// </summary>
        public void PatchFirmwareUsingPatchFile(string filename)
        {
            PercentCompleteObserver percentObserver = new PercentCompleteObserver(logger);
            nfcAPI.RegisterPatchFirmwarePercentCompleteObserver(percentObserver);
            NFCFirmwarePatchTypeHandler patchHandler = new NFCFirmwarePatchTypeHandler(System.IO.File.ReadAllBytes(filename));
            nfcAPI.PatchFirmwareData(patchHandler.GetPatchDataAsBinary());
            nfcAPI.UnregisterPatchFirmwarePercentCompleteObserver(percentObserver);
        }

        /// <summary>
        /// Reads one byte over the FM API and does not open the FM link itself. The address string
        /// is parsed as hex into a byte, so values above FF throw OverflowException. The result is
        /// uppercase hex without padding; for example, 0x0A gives "A".
        /// </summary>
        public void ReadI2CRegister(string hexAddress, out string hexValue)
        {
            hexValue = "";
            hexValue = fmAPI.I2CReadByte(Convert.ToByte(hexAddress, 16)).ToString("X");
        }

        /// <summary>
        /// Sends GID 0x0F, OID 0x03 with an empty payload over the NFC link, waits up to 1000 ms
        /// for the expected responses, then pauses 30 ms. ConfigureDUT, DetectField and TuneCapNVM
        /// call it; CoreResetAndInit and TuneCapNVM start with NCIWake.
        /// </summary>
        private void NCISleep()
        {
            GenericCommand sleepCmd = new GenericCommand();
            sleepCmd.UserFields.Gid = 0x0F;
            sleepCmd.UserFields.Oid = 0x03;
            sleepCmd.UserFields.PayloadLength = 0;
            nfcAPI.SendAndWaitForExpectedResponses(sleepCmd, 1000);
            System.Threading.Thread.Sleep(30);
        }

        /// <summary>
        /// Wakes the controller through the FM link. The NFC link is closed, FM is opened with the
        /// fm-prefixed settings, register 0x10 is written with 0x0F, FM is closed again and NFC
        /// reopened, and 30 ms pass before the next NFC command. This keeps the two links from
        /// being open together; OpenFMSerialConnection would also close NFC on its own.
        /// </summary>
        private void NCIWake()
        {
            CloseNFCSerialConnection();
            OpenFMSerialConnection(fmslaveAddressString, fmcomportString, Convert.ToInt32(fmbaudRateString));
            SELSATRO.CYNENIA.FM.Packets.WriteI2cRegister wakeCmd = new SELSATRO.CYNENIA.FM.Packets.WriteI2cRegister();
            wakeCmd.UserFields.RegisterAddress = 0x10;
            wakeCmd.UserFields.Length = 1;
            wakeCmd.UserFields.DataList.Clear();
            wakeCmd.UserFields.DataList.InsertRange(0, new List<uint> { 0x0F });
            fmAPI.Send(wakeCmd);
            CloseFMSerialConnection();
            OpenNFCSerialConnection(slaveAddressString, comportString, Convert.ToInt32(baudRateString));
            System.Threading.Thread.Sleep(30);
        }

        public void Connect_GoldenDUTVersion(out int DUTComport, out string DUTVersionInfo, out int GoldenDUT_Comport, out string GoldenDUTVersionInfo)
        {
            DUTComport = 99;
            GoldenDUT_Comport = 99;
            DUTVersionInfo = "";
            GoldenDUTVersionInfo = "";
        }

        public void ActivateDUT()
        {
            logger.LogMessage("ActivateDUT  has not been implemented for Soc Type DUT. Test will exit true");
        }

        public void ActivateGoldenDUT()
        {
            logger.LogMessage("ActivateGoldenDUT has not been implemented for Soc Type DUT. Test will exit true");
        }

        public void RunSelfCal(int EnableEquipBasedVerification, out string offset_hex, out int offset_decimal, out double uncalibratedListenFreq, out double calibratedListenFreq, out double uncalibratedInitiatorFreq, out double calibratedInitiatorFreq)
        {
            uncalibratedListenFreq = 99;
            calibratedListenFreq = 99;
            uncalibratedInitiatorFreq = 99;
            calibratedInitiatorFreq = 99;
            offset_hex = "";
            offset_decimal = 99;
            logger.LogMessage("RunSelfCal has not been implemented for Soc Type DUT. Test will exit true");
        }

        public void SetChipType(int ChipId)
        {
        }

        /// <summary>
        /// Values are cast to byte for RfTechnologyAndMode. Each listen value is the matching poll
        /// value plus 128 (0x80).
        /// </summary>
        private enum RFDiscoverCMD_RFTechAndMode : int
        {
            RFTECHANDMODE_NFC_A_PASSIVE_POLL_MODE = 0,
            RFTECHANDMODE_NFC_B_PASSIVE_POLL_MODE = 1,
            RFTECHANDMODE_NFC_F_PASSIVE_POLL_MODE = 2,
            RFTECHANDMODE_NFC_A_PASSIVE_LISTEN_MODE = 128,
            RFTECHANDMODE_NFC_B_PASSIVE_LISTEN_MODE = 129,
            RFTECHANDMODE_NFC_F_PASSIVE_LISTEN_MODE = 130,
        }

        /// <summary>
        /// MODE_LISTEN_POLL equals MODE_POLL | MODE_LISTEN; only that combined value is used in the
        /// mappings above.
        /// </summary>
        private enum RFDiscoveryMapCmd_Mode : int
        {
            MODE_LISTEN = 2,
            MODE_POLL = 1,
            MODE_LISTEN_POLL = 3,
        }

        /// <summary>
        /// Only ISO_DEP and NFC_DEP are used in the mappings above. This enum is uint while the
        /// other two mapping enums are int, and all three are cast to uint when assigned.
        /// </summary>
        private enum RFDiscoveryMapCmd_Protocol : uint
        {
            PROTOCOL_UNDETERMINED = 0,
            PROTOCOL_T1T = 1,
            PROTOCOL_T2T = 2,
            PROTOCOL_T3T = 3,
            PROTOCOL_ISO_DEP = 4,
            PROTOCOL_NFC_DEP = 5,
        }

        /// <summary>
        /// In both mode setups, ISODEPRF (2) is paired with PROTOCOL_ISO_DEP and NFCDEPRF (3) with
        /// PROTOCOL_NFC_DEP.
        /// </summary>
        private enum RFDiscoveryMapCmd_RfInterface : int
        {
            RFINTERFACE_NFCEEDIRECTRF = 0,
            RFINTERFACE_FRAMERF = 1,
            RFINTERFACE_ISODEPRF = 2,
            RFINTERFACE_NFCDEPRF = 3,
        }
    }
}
