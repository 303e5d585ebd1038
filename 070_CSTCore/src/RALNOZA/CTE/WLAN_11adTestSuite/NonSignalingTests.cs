/*
 * Provides test-framework steps for a WiGig device and a WiGig tester. The device is driven
 * through the shared `Phone.PhoneInstance`, mostly with "WDelegate-0|…" UT command strings, FTM
 * calls and the `chipCommand` helper. The tester is reached through `WIGIGTestBox`, which
 * `getWIGIGTestBox` creates on first use from the config file and resource ID that
 * `WigigInitializeTester` stores. So `WigigInitializeTester` has to run before any tester step,
 * including correction-table loading, the PER sweep and `SendScpiCommand`. In a PER sweep,
 * `setupRx` puts the device in receive mode; then, for each power point, `IMMeasurePer` sends a
 * burst from the tester and reads the device's receive counters. Most public steps catch
 * exceptions, log them and return false instead of throwing.
 */
using System;
using System.Collections.Generic;
using RALNOZA.TestResource;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib.ResourceManager;
using System.Threading; //for waits
using System.Windows.Forms;
using System.Diagnostics;
using QC.QMSLPhone;
using RALNOZA.TILib.WiGigTester;
using RALNOZA.TILib.InterfaceDefinitions;
using RALNOZA.TILib.Instrument;

using RALNOZA.CYSAVO.WLAN_11adTestSuite;

namespace RALNOZA.CTE.WLAN_11adTestSuite
{
    [QTMTestClass]
    public partial class NonSignalingTests : Common_Helper
    {
        /// <summary>
        /// Holds the last text built by `LogError`; `WigigDisconnectTester` and `WigigPerSweepTest`
        /// reset it to empty when they start.
        /// </summary>
        string errorMessage;
        /// <summary>
        /// Set by `StartQmslLogging` only after logging has started without an exception.
        /// </summary>
        string logfileName;
        /// <summary>
        /// A single helper instance shared by every method here, used for the driver-mode switch,
        /// WMI UT commands and register writes.
        /// </summary>
        Chip_Command chipCommand = new Chip_Command();
        /// <summary>
        /// Used only by `SetupTx`, to switch the analog channel.
        /// </summary>
        Chip_Command.WMI_Command.modes WMICommand_modes;
        string CSVchipType = "T32"; //T32=XE20, T20=XE12, P18=PA7
        /// <summary>
        /// Station-cal path whose loss `WigigPerSweepTest` adds to each tester output level. It is
        /// separate from the Tx/Rx path names that `WigigInitializeTester` stores.
        /// </summary>
        string wigigCablePathName = "WIGIG_RF";
        /// <summary>
        /// Sample buffers that `WigigMeasureEvmFromIQSamplesUnitTest` hands to the tester for
        /// sample sets 1 and 2 respectively.
        /// </summary>
        float[] IQset1;
        float[] IQset2;
        public string LogfileName { get => logfileName;   set => logfileName = value; }

        /// <summary>
        /// Writes a raw command string to the tester and reads a reply only when `query` is true,
        /// so `response` stays empty for write-only commands and on failure. If the tester object
        /// is not a `StreamInstrument`, the cast throws, and that exception is caught and turned
        /// into false.
        /// </summary>
        [QTMTest()]
        public bool SendScpiCommand(string cmd, bool query, out string response)
        {
            response = "";
            try
            {
                // Creates the tester on first use; this needs the config file and resource ID that
                // `WigigInitializeTester` stored.
                getWIGIGTestBox();
                ((StreamInstrument)WIGIGTestBox).WriteString(cmd);
                if (query)
                {
                    response = ((StreamInstrument)WIGIGTestBox).ReadString();
                }
            }
            catch(Exception ex)
            {
                QTALogMgr.Error("SendScpiCommand() failed: " + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sends a WMI command to the device, waits a fixed second, then reads the event posted on
        /// `ifName`. The wait does not depend on any reply, so `rsp` holds whatever event is
        /// available after that second.
        /// </summary>
        [QTMTest()]
        [QTMParameter("cmd", "WDelegate-0|TEMP_SENSE|1,1,0", " ", " ", "", "Command")]
        [QTMParameter("ifName", "WDelegate-0", " ", " ", "", "Interface Name")]
        public bool sendWmi(string ifName, string cmd, out string rsp)
        {
            rsp = "";
            try
            {
                Phone phone = Phone.PhoneInstance;
                phone.FTM_WIGIG_WmiCommand(cmd);
                System.Threading.Thread.Sleep(1000);
                rsp = phone.FTM_WIGIG_GetEvent(ifName);
            }
            catch(Exception ex)
            {
                QTALogMgr.Error("StopQmslLogging() failed: " + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same send, wait one second, read-event pattern as `sendWmi`, but the command goes
        /// through the UT command path.
        /// </summary>
        [QTMTest()]
        [QTMParameter("cmd", "WDelegate-0|TEMP_SENSE|1,1,0", " ", " ", "", "Command")]
        [QTMParameter("ifName", "WDelegate-0", " ", " ", "", "Interface Name")]
        public bool sendUtCmd(string ifName, string cmd, out string rsp)
        {
            rsp = "";
            try
            {
                Phone phone = Phone.PhoneInstance;
                phone.FTM_WIGIG_UtCommand(cmd);
                System.Threading.Thread.Sleep(1000);
                rsp = phone.FTM_WIGIG_GetEvent(ifName);
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("sendUtCmd() failed: " + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds the TX sector-gain UT command from the two numbers plus a trailing 0. For
        /// example, sector 3 and gain 5 give "WDelegate-0|c|hwd_rfc_tx_sectgain_on|3,5,0". The
        /// response is only logged, so true means no exception was thrown, not that the device
        /// accepted the setting.
        /// </summary>
        [QTMTest()]
        public bool setSector(int sector, int sectorGain)
        {
            string rsp = "";
            try
            {
                Phone phone = Phone.PhoneInstance;
                string cmdStr = "WDelegate-0|c|hwd_rfc_tx_sectgain_on|" + sector.ToString() + "," + sectorGain.ToString() + ",0";
                QTALogMgr.Log("Sending UT command: " + cmdStr);
                phone.FTM_WIGIG_UtCommand(cmdStr);
                System.Threading.Thread.Sleep(1000);
                rsp = phone.FTM_WIGIG_GetEvent("WDelegate-0");
                QTALogMgr.Log("  Response: " + rsp);
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("setSector() failed: " + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Starts phone logging to `filename`; `LogfileName` is updated only after `StartLogging`
        /// returns without an exception.
        /// </summary>
        [QTMTest()]
        public bool StartQmslLogging(string filename)
        {
            try
            {
                Phone phone = Phone.PhoneInstance;
                phone.StartLogging(filename);
                LogfileName = filename;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("StopQmslLogging() failed: " + ex.Message);
                return false;
            }
            return true;
        }

        [QTMTest()]
        public bool StopQmslLogging()
        {
            try
            {
                Phone phone = Phone.PhoneInstance;
                phone.StopLogging();
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("StopQmslLogging() failed: " + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// `interfaceName` stays empty when the query throws.
        /// </summary>
        [QTMTest()]
        public bool GetInterfaceName(out string interfaceName)
        {
            interfaceName = "";
            try
            {
                Phone phone = Phone.PhoneInstance;
                interfaceName = phone.FTM_WIGIG_GetDeviceInterfaceName();
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("GetInterfaceName() failed: " + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the phone's own status result rather than true. An exception gives false, with
        /// both names left empty.
        /// </summary>
        [QTMTest()]
        public bool CheckRfStatus(out string RFName, out string BBName)
        {
            bool status = false;
            RFName = BBName = "";
            try
            {
                Phone phone = Phone.PhoneInstance;
                status = phone.FTM_WIGIG_GetRfStatus(ref RFName, ref BBName);
            }
            catch (Exception e)
            {
                return false;
            }
            return status;
        }

        /// <summary>
        /// Returns whatever `activateResource` reports, or false if it throws.
        /// </summary>
        [QTMTest()]
        public bool ActivateResource(string resourceId)
        {
            bool res = false;
            try
            {
                Phone phone = Phone.PhoneInstance;
                res = phone.activateResource(resourceId);
            }
            catch (Exception e)
            {
                return false;
            }
            return res;
        }

        /// <summary>
        /// All three version parts stay 0 if the query throws.
        /// </summary>
        [QTMTest()]
        public bool GetFirmwareVersion(out uint major, out uint minor, out uint svn)
        {
            major = minor = svn = 0;
            try
            {
                Phone phone = Phone.PhoneInstance;
                phone.FTM_WIGIG_GetFirmwareVersion(ref major, ref minor, ref svn);
            }
            catch (Exception e)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Combines three separate device queries: channel, sector/gain with its config mask, and
        /// CW tone info. If a query throws, the outputs it had not yet filled keep their defaults,
        /// such as `cwFreq` -999.
        /// </summary>
        [QTMTest()]
        public bool GetStatus(out uint channel, out short SectorNo, out short SectorGainNo,
            out bool RxEnabled, out bool TxEnabled, out bool cwEnabled, out double cwFreq)
        {
            channel = 0;
            SectorNo = 0;
            SectorGainNo = 0;
            RxEnabled = TxEnabled = cwEnabled = false;
            cwFreq = -999;
            try
            {
                Phone phone = Phone.PhoneInstance;
                channel = phone.FTM_WIGIG_GetChannel();

                uint SectorConfigMask = 0;
                phone.FTM_WIGIG_GetRfSectorGain(ref SectorNo, ref SectorGainNo, ref SectorConfigMask);
                // Bit 0 of the mask sets `RxEnabled` and bit 1 sets `TxEnabled`. A mask of 3 sets
                // both, a mask of 2 sets only TX, and higher bits are ignored.
                if ((SectorConfigMask & 1u) > 0)
                    RxEnabled = true;
                if ((SectorConfigMask & 2u) > 0)
                    TxEnabled = true;

                uint CwConfigMask = 0;
                phone.FTM_WIGIG_GetTxCwToneInfo(ref CwConfigMask, ref cwFreq);
                // Any nonzero CW mask counts as the tone being on.
                if(CwConfigMask > 0)
                    cwEnabled = true;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("GetStatus() failed: " + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads the register CSV files for `CSVchipType`, then switches the driver to "WBE_MODE".
        /// If the CSV load throws, the mode switch is never attempted.
        /// </summary>
        public bool SetTestMode(out string errorMsg)
        {
            errorMsg = "";
            try
            {
                Phone phone = Phone.PhoneInstance;
                phone.FTM_WIGIG_LoadRegCsvFiles(CSVchipType);
                chipCommand.Set_Driver_Mode("WBE_MODE");
                return true;
            }
            catch (Exception ex)
            {
                errorMsg = LogError(ex);
                return false;
            }
        }
        /// <summary>
        /// Performs only the driver-mode switch of `SetTestMode`, without loading any CSV files.
        /// </summary>
        public bool SetTestMode_RemoveCSV(out string errorMsg)
        {
            errorMsg = "";
            try
            {
                Phone phone = Phone.PhoneInstance;
                chipCommand.Set_Driver_Mode("WBE_MODE");
                return true;
            }
            catch (Exception ex)
            {
                errorMsg = LogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Switches the analog channel over WMI, enters TX mode through the tone call, enables the
        /// TX register, and only then starts packet transmission. Unlike `SetupTxRf`, it carries no
        /// `QTMTest` attribute.
        /// </summary>
        public bool SetupTx(uint channel, int numberPkts, double silience, int MCS, int length, out string errorMsg)
        {
            int wmiStatus = -999;
            errorMsg = "";
            try
            {
                Phone phone = Phone.PhoneInstance;
                WMICommand_modes.chip_wmi_hwm_analog_channel_switch(channel, out wmiStatus);
                chipCommand.chip_txModeAndSendTone(1e8, 1e8, 6, out wmiStatus);
                string rsp = "";
                chipCommand.sendWMI_UTCommand("c", "hwd_phy_rgf_tx_en", "1", out rsp);

                phone.FTM_WIGIG_TransmitPackets(numberPkts, silience, MCS, length);
                return true;
            }
            catch (Exception ex)
            {
                errorMsg = LogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Sets the channel first, then uses a fixed UT sequence to move the device from any
        /// previous mode into self-TX mode before transmitting. The sector and gain are applied
        /// last, after `FTM_WIGIG_TransmitPackets` has been called.
        /// </summary>
        [QTMTest()]
        public bool SetupTxRf(uint channel, int numberPkts, double silience, int MCS, int length, 
                                int sector, int sectorGain, out string errorMsg)
        {
            errorMsg = "";
            try
            {
                Phone phone = Phone.PhoneInstance;
                phone.FTM_WIGIG_SetChannel((int)channel);

                // Turns off TX and RX enables, loopback and the analog receivers, and exits self
                // mode. Only after that are both analog TX paths (0 and 1) turned on and self-TX
                // mode entered.
                phone.FTM_WIGIG_UtCommand("WDelegate-0|c|hwd_phy_rgf_tx_en|0");
                phone.FTM_WIGIG_UtCommand("WDelegate-0|c|hwd_phy_rgf_rx_en|0");
                phone.FTM_WIGIG_UtCommand("WDelegate-0|c|hwd_abif_caf_lpbk_mode|0");
                phone.FTM_WIGIG_UtCommand("WDelegate-0|b|hwm_analog_rx|0,0");
                phone.FTM_WIGIG_UtCommand("WDelegate-0|c|hwd_phy_self_mode_exit|1");
                phone.FTM_WIGIG_UtCommand("WDelegate-0|b|hwm_analog_tx|0,1");
                phone.FTM_WIGIG_UtCommand("WDelegate-0|b|hwm_analog_tx|1,1");
                phone.FTM_WIGIG_UtCommand("WDelegate-0|c|hwd_phy_self_tx_mode_entry|1");

                // TX enable is sent twice: once directly as a UT command and once through
                // `chipCommand`.
                phone.FTM_WIGIG_UtCommand("WDelegate-0|c|hwd_phy_rgf_tx_en|1");
                string rsp = "";
                chipCommand.sendWMI_UTCommand("c", "hwd_phy_rgf_tx_en", "1", out rsp);

                phone.FTM_WIGIG_TransmitPackets(numberPkts, silience, MCS, length);
                // The sector and gain are joined with a trailing 0, in the same format that
                // `setSector` uses.
                phone.FTM_WIGIG_UtCommand("WDelegate-0|c|hwd_rfc_tx_sectgain_on|"+ sector + "," + sectorGain +",0");
                return true;
            }
            catch (Exception ex)
            {
                errorMsg = LogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Identical to `SetupTxRf` except for one extra "hwf_calib_all" UT command sent right
        /// after the channel is set, before the TX mode sequence.
        /// </summary>
        [QTMTest()]
        public bool SetupTxRf_forDemoOnly(uint channel, int numberPkts, double silience, int MCS, int length,
                                int sector, int sectorGain, out string errorMsg)
        {
            errorMsg = "";
            try
            {
                Phone phone = Phone.PhoneInstance;
                phone.FTM_WIGIG_SetChannel((int)channel);
                phone.FTM_WIGIG_UtCommand("WDelegate-0|9|hwf_calib_all|1");

                phone.FTM_WIGIG_UtCommand("WDelegate-0|c|hwd_phy_rgf_tx_en|0");
                phone.FTM_WIGIG_UtCommand("WDelegate-0|c|hwd_phy_rgf_rx_en|0");
                phone.FTM_WIGIG_UtCommand("WDelegate-0|c|hwd_abif_caf_lpbk_mode|0");
                phone.FTM_WIGIG_UtCommand("WDelegate-0|b|hwm_analog_rx|0,0");
                phone.FTM_WIGIG_UtCommand("WDelegate-0|c|hwd_phy_self_mode_exit|1");
                phone.FTM_WIGIG_UtCommand("WDelegate-0|b|hwm_analog_tx|0,1");
                phone.FTM_WIGIG_UtCommand("WDelegate-0|b|hwm_analog_tx|1,1");
                phone.FTM_WIGIG_UtCommand("WDelegate-0|c|hwd_phy_self_tx_mode_entry|1");

                phone.FTM_WIGIG_UtCommand("WDelegate-0|c|hwd_phy_rgf_tx_en|1");
                string rsp = "";
                chipCommand.sendWMI_UTCommand("c", "hwd_phy_rgf_tx_en", "1", out rsp);

                phone.FTM_WIGIG_TransmitPackets(numberPkts, silience, MCS, length);
                phone.FTM_WIGIG_UtCommand("WDelegate-0|c|hwd_rfc_tx_sectgain_on|" + sector + "," + sectorGain + ",0");
                return true;
            }
            catch (Exception ex)
            {
                errorMsg = LogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Sends the RF power-down UT command only; no other TX state is changed here.
        /// </summary>
        [QTMTest()]
        public bool SetTxOff(out string errorMsg)
        {
            errorMsg = "";
            try
            {
                Phone phone = Phone.PhoneInstance;
                phone.FTM_WIGIG_UtCommand("WDelegate-0|c|hwd_rfc_powerdown|1");
            }
            catch (Exception ex)
            {
                errorMsg = LogError(ex);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Sends the same power-down command as `SetTxOff`, then issues one more
        /// `FTM_WIGIG_TransmitPackets` call with fixed arguments.
        /// </summary>
        [QTMTest()]
        public bool SetTxOff_forDemoOnly(out string errorMsg)
        {
            errorMsg = "";
            try

            {
                Phone phone = Phone.PhoneInstance;
                phone.FTM_WIGIG_UtCommand("WDelegate-0|c|hwd_rfc_powerdown|1");
                phone.FTM_WIGIG_TransmitPackets(1, 5, 1, 1);

            }
            catch (Exception ex)
            {
                errorMsg = LogError(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Prepares the device to receive. It turns on both analog RX paths, enters self-RX mode,
        /// enables RX and sets the detection and AGC-step controls. It then clears the AGC force
        /// bit, sets the channel, and applies the RX sector/gain last. Nothing here is caught, so
        /// any failure propagates to the caller, for example to `WigigPerSweepTest`'s catch block.
        /// </summary>
        protected void setupRx(uint channel, int sector, int sectorgain, uint rfic)
        {
            Phone phone = Phone.PhoneInstance;

            phone.FTM_WIGIG_UtCommand("WDelegate-0|b|hwm_analog_rx|0,1");
            phone.FTM_WIGIG_UtCommand("WDelegate-0|b|hwm_analog_rx|1,1");
            phone.FTM_WIGIG_UtCommand("WDelegate-0|c|hwd_phy_self_rx_mode_entry|1");
            phone.FTM_WIGIG_UtCommand("WDelegate-0|c|hwd_phy_rgf_rx_en|1");
            phone.FTM_WIGIG_UtCommand("WDelegate-0|c|hwd_phy_rx_ina_det_mode|3");
            phone.FTM_WIGIG_UtCommand("WDelegate-0|c|hwd_phy_rx_agc_steps_disable|0");

            // For T32 chipset
            chipCommand.regUint32MnemonicWrite("WDelegate-0", "CAFE_RGF.S_GAIN_LOGIC.RX_AGC_FORCE.rx_agc_force_en", 0, false);

            //************************************************************************************
            // Channel Selection
            //************************************************************************************
            phone.FTM_WIGIG_SetChannel((int)channel);
            // For example, sector 1, gain 4 and `rfic` 0 give
            // "WDelegate-0|c|hwd_rfc_rx_sectgain_on|1,4,0".
            phone.FTM_WIGIG_UtCommand("WDelegate-0|c|hwd_rfc_rx_sectgain_on|" + sector + "," + sectorgain + "," + rfic);
        }

        /// <summary>
        /// Copies seven counters out of a single report, so all outputs come from one snapshot of
        /// the device. `IMMeasurePer` bases the PER only on the good-BER count and logs a few of
        /// the others.
        /// </summary>
        protected void getRxStatistics(out uint goodSyncPacketCount, out uint timeoutSyncPacketCount, 
                                        out uint detectedPacketCount, out uint goodCrcPacketCount,
                                        out uint errorCrcPacketCount, out uint goodBERPacketCount,
                                        out uint errorBERPacketCount)
        {

            Phone phone = Phone.PhoneInstance;
            Phone.WigigRxReport RxReport = phone.FTM_WIGIG_GetRxStatistics();
            
            goodSyncPacketCount = RxReport.sfdSyncCounterSc;
            timeoutSyncPacketCount = RxReport.sdfTimeoutCounterDp;
            detectedPacketCount = RxReport.inaSyncCounterDp;
            goodCrcPacketCount = RxReport.CrcOkCounterSc;
            errorCrcPacketCount = RxReport.CrcErrorCounterSc;
            goodBERPacketCount = RxReport.BerLastZeroCounterSc;
            errorBERPacketCount = RxReport.BerLastNonZeroCounterSc;
        }

        /// <summary>
        /// Resets the device's RX counters, so the next `getRxStatistics` reflects only packets
        /// received after this call.
        /// </summary>
        protected void clearRxStatistics()
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WIGIG_ClearRxStatistics();
        }

        [QTMTest()]
        [QTMParameter("testerConfigFileName", "C:\\Talvavan\\WCN\\ProdTests\\ConfigFiles\\WIGIGTesterConfig.xml", " ", " ", "",
            "WLAN Tester Config File name including path",
            DisplayHint = DisplayHints.FILE)]
        [QTMParameter("stationCalFileName", "C:\\Talvavan\\WCN\\ProdTests\\StationCal\\WIGIG_CalDataFile.xml", " ", " ", "",
            "Station Cal File name including path",
            DisplayHint = DisplayHints.FILE)]
        [QTMParameter("WigigTesterResourceID", "WIGIGTester", " ", " ", "", "WIGIG Tester ResourceID")]
        [QTMParameter("TxStationCalPathName", "WIGIG", " ", " ", "", "TX station cal path name")]
        [QTMParameter("RxStationCalPathName", "WIGIG", " ", " ", "", "RX station cal path name")]

        public bool WigigInitializeTester(string testerConfigFileName,
                                          string stationCalFileName,
                                          string WigigTesterResourceID,
                                          string TxStationCalPathName,
                                          string RxStationCalPathName)
        {
            keepNameFunction();
            try
            {
                // The config file name is given to `ResourceManager` here and also stored in a
                // field, because `getWIGIGTestBox` sets it again whenever it creates a tester.
                ResourceManager.ConfigFileName = testerConfigFileName;

                // These fields are what `getWIGIGTestBox` and the correction-table steps read
                // later.
                wigigTesterConfigFile = testerConfigFileName;
                wigigTesterResourceID = WigigTesterResourceID;
                wigigTxStationCalPathName = TxStationCalPathName;
                wigigRxStationCalPathName = RxStationCalPathName;

                QTAStationCalMgr.StationCalDataFileName = stationCalFileName;

                // Any existing connection is closed and the instance dropped, so `getWIGIGTestBox`
                // builds a new tester from the configuration just stored instead of reusing the
                // old one.
                if (WIGIGTestBox != null)
                {
                    WIGIGTestBox.CloseConnection();
                    WIGIGTestBox = null;
                }
                // Creates the tester, opens its connection, and logs its version string at debug
                // level.
                getWIGIGTestBox();
                WIGIGTestBox.OpenConnection();
                string srv = WIGIGTestBox.GetTesterVersion();
                QTALogMgr.Debug(srv);
            }
            catch (Exception ex)
            {
                LogError(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Chooses the Tx or Rx station-cal path by `type`, reads its loss at four fixed RF
        /// frequencies, creates the named table on the tester, and attaches it to the matching
        /// direction. For any other `type` value, the table is created but attached to neither
        /// direction.
        /// </summary>
        [QTMTest()]
        [QTMParameter("tableName", "11ad_CorrectionTable", " ", " ", "", "Correction Table Name")]
        [QTMParameter("type", "RX", " ", " ", "", "Correction Table Type: RX or TX")]
        public bool WigigLoadCorrectionTable(string tableName, coorTableType type)
        {
            keepNameFunction();
            try
            {
                string PathName = "";
                switch (type)
                {
                    case coorTableType.RX:
                        PathName = wigigRxStationCalPathName;
                        break;
                    case coorTableType.TX:
                        PathName = wigigTxStationCalPathName;
                        break;
                    default:
                        break;
                }

                // The frequencies are in tester units (scaled by `MHZ`), while `GetPathLoss` is
                // called with them divided back by `MHZ`. For example, 58320 * `MHZ` / `MHZ` gives
                // 58320. The four points are spaced 2160 apart.
                double[] freqs = new double[4] { 58320 * MHZ, 60480 * MHZ, 62640 * MHZ, 64800 * MHZ };
                double[] corrections = new double[freqs.Length];
                for (int i = 0; i < freqs.Length; i++)
                {
                    corrections[i] = QTAStationCalMgr.GetPathLoss(PathName, freqs[i]/ MHZ);
                }

                getWIGIGTestBox();
                WIGIGTestBox.CreatePathLossCorrectionTable(tableName, freqs, corrections);
                switch (type)
                {
                    case coorTableType.RX:
                        WIGIGTestBox.SetRxPathLossCorrectionTable(tableName, 1); //use default frequency unit (GHz)
                        break;
                    case coorTableType.TX:
                        WIGIGTestBox.SetTxPathLossCorrectionTable(tableName, 1); //use default frequency unit (GHz)
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogError(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds a loss table for `pathName` at the given frequencies and sends it to the tester.
        /// It returns at once when the type's name is "DUT". When `isSense` is true, the table is
        /// set as the tester's TX correction table; otherwise it is set as the RX correction table.
        /// </summary>
        private void FillCoreectionTable(double[] freqs, string pathName, string tableName, SenseSourceType type, bool isSense)
        {
            if (type.ToString() == "DUT") return;

            double[] corrections = new double[freqs.Length];
            for (int i = 0; i < freqs.Length; i++)
            {
                // As in `WigigLoadCorrectionTable`, each frequency is divided by `MHZ` before the
                // path-loss lookup.
                corrections[i] = QTAStationCalMgr.GetPathLoss(pathName, freqs[i] / MHZ);
            }

            getWIGIGTestBox();
            WIGIGTestBox.CreatePathLossCorrectionTable(tableName, freqs, corrections);
            if (isSense == true) WIGIGTestBox.SetTxPathLossCorrectionTable(tableName, 1); //use default frequency unit (GHz)
            else WIGIGTestBox.SetRxPathLossCorrectionTable(tableName, 1); //use default frequency unit (GHz)
        }

        /// <summary>
        /// Configures the tester's source and sense ports first, then loads a correction table for
        /// the sense side followed by one for the source side. RF uses path "WIGIG_RF" with four RF
        /// frequencies and `tableNameRF`; IF uses path "WIGIG_IF" with eight IF frequencies and
        /// `tableNameIF`. When sense and source are the same kind, the same table name is created
        /// twice, once set as TX and once as RX.
        /// </summary>
        [QTMTest()]
        [QTMParameter("tableNameRF", "11ad_CorrectionTable", " ", " ", "", "Correction Table Name to RF")]
        [QTMParameter("tableNameIF", "11ad_CorrectionTable", " ", " ", "", "Correction Table Name to IF")]
        [QTMParameter("typeSense", "RF", " ", " ", "", "Correction Table Type: RF/IF/DUT(None)")]
        [QTMParameter("typeSource", "IF", " ", " ", "", "Correction Table Type: RF/IF/DUT(None)")]
        public bool WigigLoadCorrectionTable_And_SourceSenseConfiguration(string tableNameRF, string tableNameIF, SenseSourceType typeSense, SenseSourceType typeSource)
        {
            keepNameFunction();
            debugFunctions(DebugCode.SetKeepFirstTime);
            try
            {
                // A failed port configuration returns false straight away, without loading any
                // table and without reaching the test-time call at the end.
                if (!Box11ad_SourceSense_Configuration(typeSource, typeSense)) return false;
                
                keepNameFunction();
                string PathName = "";
                //============================= Correction Table ===============================         
                switch (typeSense.ToString())
                {
                    case "RF":
                        PathName = "WIGIG_RF";
                        double[] freq_rf_sense = new double[4] { 58320 * MHZ, 60480 * MHZ, 62640 * MHZ, 64800 * MHZ };
                        FillCoreectionTable(freq_rf_sense, PathName, tableNameRF, typeSense, true);
                        break;
                    case "IF":
                        PathName = "WIGIG_IF";
                        // The IF points form two groups of four: 7.29–8.1 and 14.58–16.2, each
                        // scaled by `GHZ`.
                        double[] freq_if_sense = new double[8] { 7.29 * GHZ, 7.56 * GHZ, 7.83 * GHZ, 8.1 * GHZ, 14.58 * GHZ, 15.12 * GHZ, 15.66 * GHZ, 16.2 * GHZ };
                        FillCoreectionTable(freq_if_sense, PathName, tableNameIF, typeSense, true);
                        break;
                    default:
                        break;
                }
                // The source side uses the same frequency sets and path names as the sense side,
                // but passes `isSense` false, so its table is set as the RX correction table.
                switch (typeSource.ToString())
                {
                    case "RF":
                        PathName = "WIGIG_RF";
                        double[] freq_rf_source = new double[4] { 58320 * MHZ, 60480 * MHZ, 62640 * MHZ, 64800 * MHZ };
                        FillCoreectionTable(freq_rf_source, PathName, tableNameRF, typeSource, false);
                        break;
                    case "IF":
                        PathName = "WIGIG_IF";
                        double[] freq_if_source = new double[8] { 7.29 * GHZ, 7.56 * GHZ, 7.83 * GHZ, 8.1 * GHZ, 14.58 * GHZ, 15.12 * GHZ, 15.66 * GHZ, 16.2 * GHZ };
                        FillCoreectionTable(freq_if_source, PathName, tableNameIF, typeSource, false);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogError(ex);
                debugFunctions(DebugCode.CatchFail);
                return false;
            }
            debugFunctions(DebugCode.GetTestTime);
            return true;
        }

        [QTMTest()]
        public bool WigigDisconnectTester()
        {
            // Ends the tester session.
            keepNameFunction();
            errorMessage = "";
            try
            {
                // If no tester exists yet, this creates one just to close it. Setting the field to
                // null afterwards makes the next `getWIGIGTestBox` build a new instance.
                getWIGIGTestBox();
                WIGIGTestBox.CloseConnection();
                WIGIGTestBox = null;
            }
            catch (Exception ex)
            {
                LogError(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reuses the current tester when one exists. Otherwise it re-applies the stored config
        /// file and asks `ResourceManager` for the stored resource ID. The `as` cast yields null
        /// when the instrument is missing or is not an `IWiGigTester`, and that case throws with
        /// the resource ID in the message, which callers catch.
        /// </summary>
        public void getWIGIGTestBox()
        {
            if (WIGIGTestBox == null)
            {
                ResourceManager.ConfigFileName = wigigTesterConfigFile;
                WIGIGTestBox = ResourceManager.GetAnInstrument(wigigTesterResourceID, this) as IWiGigTester;
                if (WIGIGTestBox == null)
                {
                    throw (new Exception("Null ." + wigigTesterResourceID));
                }
            }
        }
        /// <summary>
        /// Joins the stack trace and message, logs them as an error, stores them in the
        /// `errorMessage` field and returns the same text, so callers can pass it out through
        /// `errorMsg`. The local variable shadows the field, which is why `this.` is needed on the
        /// assignment.
        /// </summary>
        private string LogError(Exception ex)
        {
            string errorMessage = "Trace = " + ex.StackTrace + "\r\nMessage = " + ex.Message;
            QTALogMgr.Error(errorMessage);
            this.errorMessage = errorMessage;
            return errorMessage;
        }

        /*
        * WigigPerSweepTest
        * is used for sweeping the power and returning the Per Information at all points. It will not perform the marginTest.
        */
        [QTMTest()]
        public bool WigigPerSweepTest(uint channel, FreqRange freqRange, uint rfic, int sector, int sectorgain,
                                        double startPower, double stopPower, WIGIGRates rate,
                                        uint pktCount, double stepSize, double perLimit,
                                        out double[] allMeasuredPERs, out double[] allPerPowers, out int[] allMeasuredRssi,
                                        out double minPassPerPower, out double maxPassPerPower, int msecDelaybeforePktSend = 0)
        {
            // All outputs start as one-element sentinel values (999 or 999.99). A failure before
            // the results are copied out leaves the caller with these rather than partial arrays.
            allMeasuredRssi = new int[1] {999};
            allMeasuredPERs = new double[1] { 999.99 };
            allPerPowers = new double[1] { 999.99 };
            minPassPerPower = 999.99;
            maxPassPerPower = 999.99;
            errorMessage = "";
            try
            {
                // Rejects a step that moves away from `stopPower`, since the loop's stop test
                // could then never be met. For example, start -70, stop -50 and step -1 throws
                // here.
                if ((startPower < stopPower) && stepSize < 0)
                {
                    throw (new Exception("Check startPower, stopPower and stepSize parameters. \n StepSize will result in a loop that will run forever"));
                }
                if ((startPower > stopPower) && stepSize > 0)
                {
                    throw (new Exception("Check startPower, stopPower and stepSize parameters. \n StepSize will result in a loop that will run forever"));
                }
                // The returned frequency is in GHz; it goes to the tester as is, and ×1000 gives
                // the MHz value used for the path-loss lookup and the log.
                double chFreqGHz = GetFreqBasedOnIForRF(channel, freqRange);

                // The device is set up before its counters are cleared, so any packets seen during
                // setup are not counted.
                setupRx(channel, sector, sectorgain, rfic);
                
                clearRxStatistics();

                double chFreqMhz = chFreqGHz * 1000;
                // `b` is fixed at 1 and only fills the chain column of the log.
                int b = 1;
                double pathLoss = 0;
                // The loss is looked up once, at the channel frequency, and reused for every power
                // point in the sweep.
                pathLoss = QTAStationCalMgr.GetPathLoss(wigigCablePathName, chFreqMhz);

                List<double> perPowers = new List<double>();
                List<double> pers = new List<double>();
                List<int> rssiList = new List<int>();
                QTALogMgr.Log(String.Format("Freq\trate\tchain\tPower\tPER\tBad/Total\trssi"));
                QTALogMgr.Log(String.Format("---------\t---------\t---------\t---------\t------\t--------------\t------"));

                double rxLevel = startPower;
                double end = 1;
                // Each pass measures and records a point first, then tests whether to stop, then
                // steps, so the last point can pass `stopPower`. For example, start -70, stop -65
                // and step 2 measure -70, -68, -66 and -64. When start equals stop, exactly one
                // point is measured.
                while (end == 1)
                {
                    checkAbort();
                    ResultsPER resultsPer = IMMeasurePer(pktCount, rxLevel, chFreqGHz, pathLoss, rate, msecDelaybeforePktSend);
                    QTALogMgr.Log(String.Format("{0:0}\t{1:0}\t{2:0}\t{3:0.00}\t{4:0.00}\t{5:0}/{6:0}\t\t{7:0}\t",
                        chFreqMhz, (uint)rate, (uint)b, rxLevel, resultsPer.PacketErrorRatio,
                        resultsPer.NumberOfBadPkts, resultsPer.NumberOfXmitPkts, resultsPer.rssi));

                    pers.Add(resultsPer.PacketErrorRatio);
                    rssiList.Add(resultsPer.rssi);
                    perPowers.Add(rxLevel);

                    // The sign of `stepSize` chooses the stop test: a falling sweep stops at or
                    // below `stopPower`, and a rising one at or above it.
                    if (Math.Sign(stepSize) < 0)
                    {
                        if (rxLevel <= stopPower) break;
                    }
                    else
                    {
                        if (rxLevel >= stopPower) break;
                    }
                    rxLevel = rxLevel + stepSize;
                }

                allPerPowers = perPowers.ToArray();
                allMeasuredPERs = pers.ToArray();
                allMeasuredRssi = rssiList.ToArray();

                // The lowest and highest powers that passed are computed from the recorded power
                // and PER lists against `perLimit`.
                minPassPerPower = findMinPerPowerThatPassed(perPowers, pers, perLimit);
                maxPassPerPower = findMaxPerPowerThatPassed(perPowers, pers, perLimit);

                return true;
            }
            catch (Exception ex)
            {
                // On failure the method returns false, and outputs already assigned before the
                // exception keep their values.
                LogError(ex);
            }
            return false;
        }

        [QTMTest()]
        public bool WigigMeasureEvmFromIQSamplesUnitTest(int sampleSet, out double expectedEvm, out double evm)
        {
            // Both values stay at the sentinel -999 if anything fails before the EVM is
            // calculated.
            expectedEvm = evm = -999;
            double snr, rssi;
            try
            {
                getWIGIGTestBox();
                QTALogMgr.Debug("WigigMeasureEvmFromIQSamplesUnitTest");
                // Each sample set is paired with its own expected EVM, -16 for set 1 and -14 for
                // set 2, which is returned next to the measured value.
                if (sampleSet == 1)
                {
                    expectedEvm = -16;
                    // The `UL` suffix makes the product an unsigned long. 2640 × 1000 × 1000 is
                    // 2,640,000,000, which would overflow an `int`.
                    WIGIGTestBox.SetIQSamplesForAnalysis(2640UL * 1000 * 1000, IQset1);
                }
                else if (sampleSet == 2)
                {
                    expectedEvm = -14;
                    WIGIGTestBox.SetIQSamplesForAnalysis(2640UL * 1000 * 1000, IQset2);
                }
                else
                {
                    throw (new Exception("sampleSet must be 1 or 2!"));
                }
                // `snr` and `rssi` are received but not returned.
                WIGIGTestBox.CalculateEvm(out evm, out snr, out rssi);
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("WigigMeasureEvmFromIQSamplesUnitTest: " + ex.Message);
            }
            return true;
        }

        /// <summary>
        /// Runs one PER point. It stops the tester's generator, sets the modulation to the numeric
        /// value of `dataRate`, and sets the frequency and output level. It then clears the device
        /// counters, sends `numPkts` packets and computes the PER from the device's good-BER count.
        /// Results start at total failure, so those values stand if a later step throws.
        /// </summary>
        private ResultsPER IMMeasurePer(uint numPkts, double powerLevel, double chFreqGHz, double pathLoss, WIGIGRates dataRate, int msecDelaybeforePktSend)
        {
            ResultsPER results = new ResultsPER();
            results.NumberOfXmitPkts = (int)numPkts;
            results.PacketErrorRatio = 100;
            results.rssi = -999;
            results.NumberOfBadPkts = (int)numPkts; //100% error rate

            getWIGIGTestBox();

            WIGIGTestBox.VsgEnable(false, 1);
            WIGIGTestBox.VsgSetModulation((uint)dataRate);

            // The cable loss is added to reach the requested level at the device. For example,
            // `powerLevel` -60 with `pathLoss` 5 sets the tester to -55.
            double tgtPower = powerLevel + pathLoss;
            WIGIGTestBox.VsgSetFreqLevel(chFreqGHz, tgtPower);

            // Counters are cleared for each point, so every PER reflects only this burst.
            clearRxStatistics();

            // The optional delay runs after the counters are cleared and before the burst starts.
            System.Threading.Thread.Sleep(msecDelaybeforePktSend);
            WIGIGTestBox.VsgEnable(true, numPkts);
            // Waits a fixed 50 ms before asking whether the tester has finished sending. A false
            // reply throws, which ends the whole sweep.
            System.Threading.Thread.Sleep(50);

            bool isVsgAlive = WIGIGTestBox.VSGSentDone();
            if (isVsgAlive == false)
            {
                throw new Exception("WLANTester VSG timeout.");
            }

            uint goodSyncPacketCount, timeoutSyncPacketCount, detectedPacketCount, goodCrcPacketCount;
            uint errorCrcPacketCount, goodBERPacketCount, errorBERPacketCount;
            getRxStatistics(out goodSyncPacketCount, out timeoutSyncPacketCount, out detectedPacketCount,
                            out goodCrcPacketCount, out errorCrcPacketCount, out goodBERPacketCount, out errorBERPacketCount);
            // Every packet not counted as good-BER is treated as bad. For example, 1000 sent with
            // 950 good gives 50 bad and a PER of 5.0 percent.
            results.NumberOfBadPkts = (int)(numPkts - goodBERPacketCount);
            results.PacketErrorRatio = ((double)results.NumberOfBadPkts / (double)numPkts) * 100.0;
            QTALogMgr.Debug("RxTotalPckts: " + numPkts + "  detectedPacketCount: " +
                            detectedPacketCount + "  goodSyncPacketCount: " + goodSyncPacketCount
                             + "  errorCrcPacketCount: " + errorCrcPacketCount);
            return results;
        }
    }
}
