/*
 * Drives a Wi-Fi test-command tool on an attached device by building command lines and running
 * them through one ProcessUtil, with adb as the default program. The constructor reads tool paths,
 * the interface name and the prefix program from an INI file beside the assembly. Every later
 * method formats those stored fields into an argument string and spawns one or two processes with
 * a shared 10-second timeout. Most operations return the spawn result as their success flag, while
 * GetThermVal, StartSelfInit and GetSelfInitResults parse standard output or throw
 * AR6003CalCustomException. WriteOTPv2 turns OTP structures into space-separated hex strings
 * before handing each command on.
 */
namespace RALNOZA.CTE.TCMDCal_AR6003
{
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QC.QMSLPhone;
using static QC.QMSLPhone.Phone;
using System.IO;
using RALNOZA.TILib;
using RALNOZA.TILib.LibraryManager;
using RALNOZA.CTE.ProcessUtility;
using System.Runtime.InteropServices;

    public class TCmdControlAdbAthTCMD : ITCmdControl
    {
        #region Parameters

        /// <summary>
        /// Shared by every SpawnProcess call, so each invocation, including reboot and file
        /// transfer, gets the same 10000 ms limit.
        /// </summary>
        private const int timeout = 10000; // time in ms
        /// <summary>
        /// Program passed first to SpawnProcess for every command; read from the INI key tcmdPrefix
        /// with default adb, which matches the shell, pull, push, remount and reboot arguments
        /// built below.
        /// </summary>
        private string tcmdPrefix;
        /// <summary>
        /// Interface name given after -i in every test-tool invocation; default wlan0.
        /// </summary>
        private string devName;
        private string ar6kFullpath;
        /// <summary>
        /// Device-side path that pulls of board data read from and pushes of board data write to.
        /// </summary>
        private string boardDataFullpath;
        /// <summary>
        /// Path of the test tool on the device, inserted right after shell in every --tx, --rx,
        /// --therm, --selfInit and --otp command.
        /// </summary>
        private string tcmdFullpath;
        /// <summary>
        /// Passed to SpawnProcess alongside tcmdPrefix on every call; read from the adbPath INI
        /// key.
        /// </summary>
        private string adbPath;

        /// <summary>
        /// Win32 INI reader: copies the value of a key in a section into the buffer, or the given
        /// default when the key or file is absent, and returns the number of characters copied.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileStringW", SetLastError = true, CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        private static extern int GetPrivateProfileString(String lpAppName, String lpKeyName, String lpDefault, StringBuilder lpReturnString, int nSize, String lpFilename);

        /// <summary>
        /// One ProcessUtil instance runs every command for this object, so the global settings
        /// applied in the constructor hold for all of them.
        /// </summary>
        ProcessUtil proc = new ProcessUtil();
        /// <summary>
        /// Starts as a bare file name with a leading backslash so that appending it to a directory
        /// path in the constructor yields a full path.
        /// </summary>
        private string configFileName = @"\AR6003TCmdConfig.ini";

        #endregion Parameters

        #region Constructor

        public TCmdControlAdbAthTCMD()
        {
            // Must run before GetTCMDConfig, which reads from this path; the INI therefore has to
            // sit in the directory of the executing assembly, e.g. folder X yields
            // X\AR6003TCmdConfig.ini.
            configFileName = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + configFileName;
            AR6003CalUtil.LogMessage("TCMD Config File name {0}", configFileName);
            GetTCMDConfig();
            proc.SetGlobalSettingsForProcessUtility(100, 100, 100, true); // 100ms settings
        }

        /// <summary>
        /// Gets the TCMD config.
        /// </summary>
        private void GetTCMDConfig()
        {
            // One 512-character buffer is reused for every key; each read overwrites it, so
            // ToString copies the value out before the next read, and longer values are cut to
            // fit.
            const int sizeOfBuffer = 512;
            StringBuilder buffer = new StringBuilder(sizeOfBuffer);

            // Each read falls back to its default when the INI file or key is missing, so
            // construction succeeds with no config file present.
            GetPrivateProfileString("TCMDConfig", "tcmdfullpath", "athtestcmd", buffer, sizeOfBuffer, configFileName);
            tcmdFullpath = buffer.ToString();

            GetPrivateProfileString("TCMDConfig", "tcmdPrefix", "adb", buffer, sizeOfBuffer, configFileName);
            tcmdPrefix = buffer.ToString();

            GetPrivateProfileString("TCMDConfig", "devName", "wlan0", buffer, sizeOfBuffer, configFileName);
            devName = buffer.ToString();

            GetPrivateProfileString("TCMDConfig", "ar6kFullpath", "/system/wifi/ar6000.ko", buffer, sizeOfBuffer, configFileName);
            ar6kFullpath = buffer.ToString();

            GetPrivateProfileString("TCMDConfig", "boardDataFullpath", "/system/wifi/ath6k/AR6003/hw2.1.1/bdata.SD31.bin", buffer, sizeOfBuffer, configFileName);
            boardDataFullpath = buffer.ToString();

            GetPrivateProfileString("TCMDConfig", "adbPath", "C:\\Android_Tools", buffer, sizeOfBuffer, configFileName);
            adbPath = buffer.ToString();
        }

        #endregion Constructor

        #region Interface Implementations

        /// <summary>
        /// Perform ContinuousTX 99.
        /// </summary>
        /// <param name="freq">frequency in MHz.</param>
        /// <param name="rateIdx">rate.</param>
        /// <param name="pcdac">pcdac value.</param>
        /// <returns>Returns indication of success.</returns>
        public bool ContinueTX(int freq, TCMD_TPC_TYPE tpcType, WLAN_DataRate rateIdx, WLAN_TX_Mode txMode, double pcdacOrPwr)
        {
            // Delegates with aifsn 0, so this overload always sends --aifsn 0 to the tool.
            return TransmitOn(freq, tpcType, rateIdx, txMode, pcdacOrPwr, (uint)0);
        }

        /// <summary>
        /// Same as the five-argument overload but forwards the caller's aifsn to the --aifsn
        /// option.
        /// </summary>
        public bool ContinueTX(int freq, TCMD_TPC_TYPE tpcType, WLAN_DataRate rateIdx, WLAN_TX_Mode txMode, double pcdacOrPwr, uint aifsn)
        {
            return TransmitOn(freq, tpcType, rateIdx, txMode, pcdacOrPwr, aifsn);
        }

        /// <summary>
        /// Stop the continous TX.
        /// </summary>
        /// <returns>Returns indication of success.</returns>
        public bool ContinueTXOff()
        {
            // Stops transmission with a fixed --tx off command; frequency, rate and power are not
            // needed.
            string args = String.Format(" shell {0} -i {1} --tx off", tcmdFullpath, devName);
            string stdout;
            string stdinput;
            string stderr;

            // Returns only whether the process spawn succeeded; standard output is not inspected.
            var result = proc.SpawnProcess(tcmdPrefix, adbPath, args, false, string.Empty, string.Empty, timeout, true, true, out stdout, out stderr, out stdinput);
            return result;
        }

        /// <summary>
        /// Gets the Thermistor value.
        /// This is the raw because it has not been temperature compensated
        /// </summary>
        /// <returns>Returns indication of success.</returns>
        public int GetThermVal()
        {
            string args = String.Format(" shell {0} -i {1} --therm", tcmdFullpath, devName);
            string stdout;
            string stdinput;
            string stderr;

            var result = proc.SpawnProcess(tcmdPrefix, adbPath, args, false, string.Empty, string.Empty, timeout, true, true, out stdout, out stderr, out stdinput);

            // Unlike the bool-returning methods, a failed spawn throws here, so the caller never
            // receives the default 0 as a reading.
            if (!result)
            {
                throw new AR6003CalCustomException("adb spawn process failed: " + args);
            }

            // The reading is taken as everything after the first occurrence of this marker in
            // standard output.
            string rawThermValue = "chip thermal value:";
            if (!stdout.Contains(rawThermValue))
            {
                throw new AR6003CalCustomException("Output does not contain therm val: " + stdout);
            }

            // Example: stdout "chip thermal value: 123\r\n" leaves " 123\r\n", which parses to 123
            // because integer parsing allows leading and trailing white space; any other text
            // after the number makes parsing fail and throw.
            string rawResult = stdout.Substring(stdout.IndexOf(rawThermValue) + rawThermValue.Length);

            int thermVal = 0;
            if (!Int32.TryParse(rawResult, out thermVal))
            {
                throw new AR6003CalCustomException("Cannot Parse therm val from : " + rawResult + " Length: " + rawResult.Length.ToString() + " Complete string: " + stdout);
            }

            return thermVal;
        }

        /// <summary>
        /// Performs CW RX.
        /// </summary>
        /// <param name="freq">Frequency in MHz.</param>
        /// <returns> success indicator.</returns>
        public bool ContinueRX(int freq)
        {
            // Starts receive with the promis option on freq in MHz; only the spawn result is
            // returned, with no receive statistics read back.
            string args = String.Format(" shell {0} -i {1} --rx promis --rxfreq {2}", tcmdFullpath, devName, freq);
            string stdout;
            string stdinput;
            string stderr;

            var result = proc.SpawnProcess(tcmdPrefix, adbPath, args, false, string.Empty, string.Empty, timeout, true, true, out stdout, out stderr, out stdinput);

            return result;
        }

        /// <summary>
        /// Gets the RX report.
        /// </summary>
        /// <param name="rate"> rate.</param>
        /// <returns>Returns success indicator.</returns>
        public bool GetRxReport(int rate)
        {
            throw new AR6003CalCustomException("The method or operation is not implemented.");
        }

        /// <summary>
        /// Sets DUT into test mode.
        /// </summary>
        /// <param name="portNum">port number.</param>
        /// <returns>Returns success indicator.</returns>
        public bool SetDut2TestMode(uint portNum)
        {
            // Not possible for adb interface
            return true;
        }

        /// <summary>
        /// Exits the dut from test mode.
        /// </summary>
        /// <returns>Returns indication of success.</returns>
        public bool ExitDutFromTestMode()
        {
            // Not supported with adb interface mode
            return true;
        }

        /// <summary>
        /// Pulls the board data from dut.
        /// </summary>
        /// <param name="filename"> Name of the file.</param>
        /// <returns>Returns indication of success.</returns>
        public bool PullBoardDataFromDut(string filename)
        {
            // The local file name is quoted so paths with spaces survive; the device path is
            // inserted unquoted.
            string args = String.Format(" pull {0} \"{1}\"", boardDataFullpath, filename);
            string stdout;
            string stdinput;
            string stderr;

            var result = proc.SpawnProcess(tcmdPrefix, adbPath, args, false, string.Empty, string.Empty, timeout, true, true, out stdout, out stderr, out stdinput);

            return result;
        }

        /// <summary>
        /// Pushes the board data to dut.
        /// </summary>
        /// <param name="filename">Name of the file.</param>
        /// <returns>Returns indication of success.</returns>
        public bool PushBoardData2Dut(string filename)
        {
            // The remount runs before the push so that the device path can be written; both calls
            // use the same stdout and stderr variables, which the second call overwrites.
            string args = String.Format(" remount");
            string stdout;
            string stdinput;
            string stderr;

            var result = proc.SpawnProcess(tcmdPrefix, adbPath, args, false, string.Empty, string.Empty, timeout, true, true, out stdout, out stderr, out stdinput);

            args = String.Format(" push \"{0}\" {1}", filename, boardDataFullpath);

            // The non-short-circuit & means the push is attempted even when remount failed, and
            // the method returns true only when both spawns succeeded.
            result = result & proc.SpawnProcess(tcmdPrefix, adbPath, args, false, string.Empty, string.Empty, timeout, true, true, out stdout, out stderr, out stdinput);

            return result;
        }

        /// <summary>
        /// Reboots this instance.
        /// </summary>
        /// <returns>Returns indication of success.</returns>
        public bool RebootDut()
        {
            // Success reflects only that the reboot command was spawned and ended, not that the
            // device came back up.
            string args = String.Format(" reboot");
            string stdout;
            string stdinput;
            string stderr;

            var result = proc.SpawnProcess(tcmdPrefix, adbPath, args, false, string.Empty, string.Empty, timeout, true, true, out stdout, out stderr, out stdinput);

            return result;
        }

        /// <summary>
        /// Each section is handled independently and only when its array field is non-null, in the
        /// order fixed ID, 2G cal, 5G cal, MAC, customer data; each becomes bytes, BitConverter
        /// renders them as hyphen-separated hex, and hyphens become spaces, so bytes 0x0A, 0x1B,
        /// 0xFF end up as "0A 1B FF" inside the quoted --data value.
        /// </summary>
        public void WriteOTPv2(OTPData.Ar6003_Otp_ID fixedSectionData,
            OTPData.Ar6003_OTP_calDataAll2GFreqOlpcExpanded2G calData2G,
            OTPData.Ar6003_OTP_calDataAll5GFreqOlpcExpanded5G calData5G,
            OTPData.Ar6003_Otp_Mac macData,
            OTPData.Ar6003_Cust_Data custData)
        {
            string args;
            // The fixed ID section is considered only for version 2 with regDmn, macAddr and
            // bdAddr all non-null.
            if (fixedSectionData.version == 2 &&
                (fixedSectionData.regDmn != null && fixedSectionData.macAddr != null && fixedSectionData.bdAddr != null))
            {
                // check OTP, load fixed data only if magic number is not there
                args = String.Format(" shell {0} -i {1} --otpdump", tcmdFullpath, devName);
                string stdOutDump;
                string stdInDump;
                string stdErrDump;

                // The spawn result is not checked; the decision below rests only on what the dump
                // wrote to standard output.
                proc.SpawnProcess(tcmdPrefix, adbPath, args, false, string.Empty, string.Empty, timeout, true, true, out stdOutDump, out stdErrDump, out stdInDump);

                // Any occurrence of "02" anywhere in the dump text suppresses the fixed-section
                // command.
                if (!stdOutDump.Contains("02"))
                {
                    Byte[] fixedData = OTPData.ConvertStructToByteArray<OTPData.Ar6003_Otp_ID>(ref fixedSectionData);
                    // BitConverter.ToString yields uppercase two-digit hex pairs joined by
                    // hyphens, which the Replace below turns into space-separated pairs.
                    string fixedDataBytes = BitConverter.ToString(fixedData);
                    AR6003CalUtil.LogMessage("Fixed ID Section: " + fixedDataBytes);
                    args = String.Format(" shell {0} -i {1} --otpwrite --data \"{2}\"", tcmdFullpath, devName, fixedDataBytes.Replace("-", " "));
                    WriteByteStreamToOTP(args);
                }
            }

            // A null cal2GData skips only the 2G section; the later sections are still processed.
            if (calData2G.cal2GData != null)
            {
                Byte[] cal2G = calData2G.ToBytes();
                string cal2GBytes = BitConverter.ToString(cal2G);

                AR6003CalUtil.LogMessage("CalData2G: " + cal2GBytes);
                args = String.Format(" shell {0} -i {1} --otpwrite --data \"{2}\"", tcmdFullpath, devName, cal2GBytes.Replace("-", " "));
                WriteByteStreamToOTP(args);
            }

            if (calData5G.cal5GData != null)
            {
                Byte[] cal5G = calData5G.ToBytes();
                string cal5GBytes = BitConverter.ToString(cal5G);

                AR6003CalUtil.LogMessage("CalData5G: " + cal5GBytes);
                args = String.Format(" shell {0} -i {1} --otpwrite --data \"{2}\"", tcmdFullpath, devName, cal5GBytes.Replace("-", " "));
                WriteByteStreamToOTP(args);
            }

            // A null macAddr skips the MAC section; customer data is still processed afterwards.
            if (macData.macAddr != null)
            {
                Byte[] mac = macData.ToBytes();
                string macBytes = BitConverter.ToString(mac);

                AR6003CalUtil.LogMessage("MAC Data: " + macBytes);
                args = String.Format(" shell {0} -i {1} --otpwrite --data \"{2}\"", tcmdFullpath, devName, macBytes.Replace("-", " "));
                WriteByteStreamToOTP(args);
            }

            if (custData.data != null)
            {
                Byte[] cust = custData.ToBytes();
                string custBytes = BitConverter.ToString(cust);

                AR6003CalUtil.LogMessage("Cust Data: " + custBytes);
                args = String.Format(" shell {0} -i {1} --otpwrite --data \"{2}\"", tcmdFullpath, devName, custBytes.Replace("-", " "));
                WriteByteStreamToOTP(args);
            }
        }

        private void WriteByteStreamToOTP(string arg)
        {
            // NOT Functional are in development
            AR6003CalUtil.LogMessage(arg);
        }

        #endregion Interface Implementations

        #region Private Methods

        /// <summary>
        /// Gets the tx mode argument as string.
        /// </summary>
        /// <param name="txMode"> txMode.</param>
        /// <returns> string rep of tx mode.</returns>
        private static string GetTxModeArgumentAsString(QC.QMSLPhone.Phone.WLAN_TX_Mode txMode)
        {
            // The initial value is replaced in every returning case; unlisted modes throw instead
            // of falling back to tx99.
            var result = "tx99";

            switch (txMode)
            {
                case WLAN_TX_Mode.WLAN_TX_MODE_TX_99:
                    result = "tx99";
                    break;
                case WLAN_TX_Mode.WLAN_TX_MODE_TX_100:
                    result = "tx100";
                    break;
                case WLAN_TX_Mode.WLAN_TX_MODE_OFF:
                    result = "off";
                    break;
                default:
                    throw new ArgumentOutOfRangeException("Unsupported mode: " + txMode.ToString());
            }

            return result;
        }

        /// <summary>
        /// Transmits the on.
        /// </summary>
        /// <param name="freq">The freq.</param>
        /// <param name="tpcType"> tpc Type.</param>
        /// <param name="rateIdx">The rate idx.</param>
        /// <param name="txMode"> mode.</param>
        /// <param name="pcdacOrPwr">either pcdac or pwr.</param>
        /// <returns> indication of success.</returns>
        private bool TransmitOn(int freq, TCMD_TPC_TYPE tpcType, WLAN_DataRate rateIdx, WLAN_TX_Mode txMode, double pcdacOrPwr, uint aifsn)
        {
            string args;
            string modeStr = "ht20";       // default to 20MHz
            // Rate indices of 20 and above select ht40plus: e.g. index 19 gives --mode ht20 and
            // index 20 gives --mode ht40plus.
            if ((int)rateIdx >= 20)
            {
                modeStr = "ht40plus";
            }

            // Resolved before any arguments are built, so an unsupported txMode throws before a
            // process is spawned.
            string txModeStr = GetTxModeArgumentAsString(txMode);
            string stdout;
            string stdinput;
            string stderr;

            // Three command shapes: the PCDAC type sends --pcdac with the raw value, and any other
            // type sends either --tgtpwr with no value or --txpwr with the value.
            if (tpcType == TCMD_TPC_TYPE.TCMD_TPC_PCDAC)
            {
                args = String.Format(" shell {0} -i {1} --tx {2} --txfreq {3} --txrate {4} --pcdac {5} --mode {6} --aifsn {7}", tcmdFullpath, devName, txModeStr, freq, (int)rateIdx, pcdacOrPwr, modeStr, aifsn);
            }
            else if (pcdacOrPwr == 65535d) // max power
            {
                // For non-PCDAC types, a value of exactly 65535 switches to --tgtpwr and no power
                // number is passed.
                args = String.Format(" shell {0} -i {1} --tx {2} --txfreq {3} --txrate {4} --tgtpwr --mode {5} --aifsn {6}", tcmdFullpath, devName, txModeStr, freq, (int)rateIdx, modeStr, aifsn);
            }
            else
            {
                // The double is formatted with the invariant culture, so the tool always sees a
                // period decimal separator.
                args = String.Format(System.Globalization.CultureInfo.InvariantCulture, " shell {0} -i {1} --tx {2} --txfreq {3} --txrate {4} --txpwr {5} --mode {6} --aifsn {7}", tcmdFullpath, devName, txModeStr, freq, (int)rateIdx, pcdacOrPwr, modeStr, aifsn);
            }

            // The result is the spawn outcome alone; tool output is discarded.
            return proc.SpawnProcess(tcmdPrefix, adbPath, args, false, string.Empty, string.Empty, timeout, true, true, out stdout, out stderr, out stdinput);
        }

        /// <summary>
        /// Only launches --selfInit; results are fetched by the separate --selfInit_result command
        /// in GetSelfInitResults. On failure the exception message is the stdinput out value from
        /// SpawnProcess.
        /// </summary>
        public void StartSelfInit()
        {
            string args = String.Format(" shell {0} -i {1} --selfInit", tcmdFullpath, devName);
            string stdout;
            string stdinput;
            string stderr;

            var success = proc.SpawnProcess(tcmdPrefix, adbPath, args, false, string.Empty, string.Empty, timeout, true, true, out stdout, out stderr, out stdinput);

            if (!success)
            {
                throw new AR6003CalCustomException(stdinput);
            }
        }

        /// <summary>
        /// Runs --selfInit_result and parses each qualifying row of output into eleven parallel
        /// arrays, one entry per row; the out arrays are assigned only when at least one row
        /// parsed, otherwise the method throws.
        /// </summary>
        public void GetSelfInitResults(out double[] olpcGainDiff, out double[] olpcGainAbs, out double[] thermalVal, out double[] psatPwr, out double[] olpcPwr, out double[] psatPcdac, out double[] olpcPcdac, out double[] boardFlags, out double[] slope, out double[] variance, out double[] selectedParam)
        {
            string args = String.Format(" shell {0} -i {1} --selfInit_result", tcmdFullpath, devName);
            string stdout;
            string stdinput;
            string stderr;

            var success = proc.SpawnProcess(tcmdPrefix, adbPath, args, false, string.Empty, string.Empty, timeout, true, true, out stdout, out stderr, out stdinput);

            if (!success)
            {
                throw new AR6003CalCustomException(stdinput);
            }

            int validPoints = 0;

            // Splits on CRLF only, so each data row must end with \r\n to be seen as a separate
            // line.
            string[] lines = stdout.Split(new string[] { "\r\n" }, StringSplitOptions.None);

            var olpcGainDiffList = new List<double>();
            var olpcGainAbsList = new List<double>();
            var thermalValList = new List<double>();
            var psatPwrList = new List<double>();
            var olpcPwrList = new List<double>();
            var psatPcdacList = new List<double>();
            var olpcPcdacList = new List<double>();
            var boardFlagsList = new List<double>();
            var slopeList = new List<double>();
            var varianceList = new List<double>();
            var selectedParamList = new List<double>();

            for (int i = 0; i < lines.Length; i++)
            {
                // Tokens are separated by single spaces; consecutive spaces yield empty tokens,
                // which change the count checked below.
                var splitInput = lines[i].Split(new string[] { " " }, StringSplitOptions.None);

                // A row counts only if its first token parses as a double and it has exactly 13
                // tokens, so headers and other text are skipped; tokens 3 and 4 are never read.
                if (IsNumericDouble(splitInput[0]) && splitInput.Length == 13)
                {
                    ParseDoubleAndStoreResultInList(lines[i], olpcGainDiffList, 0, splitInput);
                    ParseDoubleAndStoreResultInList(lines[i], olpcGainAbsList, 1, splitInput);
                    ParseDoubleAndStoreResultInList(lines[i], thermalValList, 2, splitInput);
                    ParseDoubleAndStoreResultInList(lines[i], psatPwrList, 5, splitInput);
                    ParseDoubleAndStoreResultInList(lines[i], olpcPwrList, 6, splitInput);
                    ParseDoubleAndStoreResultInList(lines[i], psatPcdacList, 7, splitInput);
                    ParseDoubleAndStoreResultInList(lines[i], olpcPcdacList, 8, splitInput);
                    // Columns 9 and 12 go through the hex parser; any column that fails to parse
                    // throws and aborts the whole result.
                    ParseIntHexAndStoreResultInList(lines[i], boardFlagsList, 9, splitInput);
                    ParseDoubleAndStoreResultInList(lines[i], slopeList, 10, splitInput);
                    ParseDoubleAndStoreResultInList(lines[i], varianceList, 11, splitInput);
                    ParseIntHexAndStoreResultInList(lines[i], selectedParamList, 12, splitInput);

                    // All eleven lists grow together, so every output array has validPoints
                    // entries in row order.
                    validPoints++;
                }
            }

            // At least one row is required; output with no qualifying row throws rather than
            // returning empty arrays.
            if (validPoints == 0)
            {
                throw new AR6003CalCustomException("Could not find any self init results in: " + stdout);
            }

            olpcGainDiff = olpcGainDiffList.ToArray();
            olpcGainAbs = olpcGainAbsList.ToArray();
            thermalVal = thermalValList.ToArray();
            psatPwr = psatPwrList.ToArray();
            psatPcdac = psatPcdacList.ToArray();
            olpcPwr = olpcPwrList.ToArray();
            olpcPcdac = olpcPcdacList.ToArray();
            boardFlags = boardFlagsList.ToArray();
            slope = slopeList.ToArray();
            variance = varianceList.ToArray();
            selectedParam = selectedParamList.ToArray();
        }

        /// <summary>
        /// Used as the row filter; it parses with the current culture, as
        /// ParseDoubleAndStoreResultInList does.
        /// </summary>
        private bool IsNumericDouble(string input)
        {
            double number = 0;
            bool validDouble = double.TryParse(input, out number);
            return validDouble;
        }

        private void ParseIntHexAndStoreResultInList(string input, List<double> genList, int item, string[] splitInput)
        {
            int parsedInput = 0;
            // Removes every "0x" and parses the rest as hex: "0x1A" becomes "1A" and stores 26.0,
            // and a token without the prefix is still read as hex, so "10" stores 16.0.
            if (!Int32.TryParse(splitInput[item].Replace("0x", ""), System.Globalization.NumberStyles.AllowHexSpecifier, null, out parsedInput))
            {
                throw new AR6003CalCustomException("Could not parse the self init result properly " + input);
            } 
            genList.Add((double)parsedInput);
        }

        private void ParseDoubleAndStoreResultInList(string input, List<double> genList, int item, string[] splitInput)
        {
            double parsedDouble = 0;
            // The parsed value is appended, so each list's order matches the row order of the tool
            // output.
            if (!double.TryParse(splitInput[item], out parsedDouble))
            {
                throw new AR6003CalCustomException("Could not parse the self init result properly " + input);
            } 
            genList.Add(parsedDouble);
        }

        #endregion Private Methods
    }
}
