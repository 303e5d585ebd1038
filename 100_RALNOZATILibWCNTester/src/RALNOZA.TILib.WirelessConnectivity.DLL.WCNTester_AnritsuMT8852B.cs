using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.PowerMeter;


namespace RALNOZA.TILib.WCNTester
{
    /// <summary>
    /// One instance serves several tester interfaces at once. Members the tester cannot serve throw
    /// NotSupportedException or WCNCustomException. The supported ones all share the mutable
    /// configuration fields below and the script state held by the instrument, so the order in
    /// which an instance's methods are called decides which prefix, hopping state and path offsets
    /// a later command runs with.
    /// </summary>
    public class WCNTester_AnritsuMT8852B : IEEE488Instrument, IWCNTesterInterface_BT_Signaling, IWCNTesterInterface_BT_NS, IWCNTesterInterface_BLE, IWCNTesterInterface_BT_WLAN, IWCNTester
    {
        private int RFCOMPort = 1;
        /// <summary>
        /// Script slot that every script-level command addresses. With 3, SetScript sends "SCPTSEL
        /// 3" and a prefix-based setter writes text like "OPCFG 3,...". GetTesterVersion turns all
        /// tests off in slots 3 through 10, a range that includes this slot.
        /// </summary>
        private int scriptNumber = 3;
        /// <summary>
        /// Written unchanged as the sync value into every LE capture command (RunLETxTest) and
        /// every LE packet generator command (RunLESignalGenerator), so captures and generated
        /// packets use the same value.
        /// </summary>
        private int syncWord = 71764129;
        /// <summary>
        /// Cached by VSGSet and read only when VSGEnableRF starts or stops the LE packet generator.
        /// The frequency is cast to int there, which truncates, so 2402.7 is sent as 2402.
        /// </summary>
        private double RxFrequency = 2402;
        private double RxPowerLevel = -40;
        /// <summary>
        /// Fixed pause after each *RST, in ResetInstrument and in ResetTestBox, before the next
        /// command is written.
        /// </summary>
        private int resetWaitTimeMs = 2000;
        /// <summary>
        /// Per-attempt limit in MakeBTConnection for polling IsConnected after Connect. With 25 s
        /// and the 500 ms sleep between polls, one attempt makes roughly 50 polls before giving up.
        /// </summary>
        private int connectionTimeoutSeconds = 25;
        /// <summary>
        /// Upper bound for both RunScript and the polling loop of RunLESignalGenerator. When it
        /// expires both loops simply stop without an exception, so the result query that follows
        /// runs against whatever the tester holds at that moment.
        /// </summary>
        private int scriptTimeoutSeconds = 300;
        /// <summary>
        /// Offset in dB that MeasureGFSK_BER_FER switches to through "PATHOFF ...,PAD" when the
        /// requested receive level is at or below -90 dBm. The same value is folded into the level
        /// it writes.
        /// </summary>
        private double padValue = -30;
        /// <summary>
        /// Remembered by SetupRxSensitivity and reused by MeasureGFSK_BER_FER to choose between
        /// packet-count and bit-count commands and to pick the result field layout. Before any
        /// setup it holds DH1.
        /// </summary>
        private BTPacketType packetTypeForSensitivity = BTPacketType.BT_DH1;
        /// <summary>
        /// Written by SetLEDirtyOrClean and SetPERIntegrity and sent by member name in LEPKTGEN. If
        /// neither method has run they hold default(Enable), which is OFF because it is the first
        /// member.
        /// </summary>
        private Enable dirtyTransmiter;
        private Enable alternateCRC;
        /// <summary>
        /// Capability flags that GetTesterVersion sets from its OPTSTATUS? reply; nothing here sets
        /// them back to false. Only BLEMeasurmentSupported is read, and every LE measurement throws
        /// while it is false.
        /// </summary>
        private bool AdaptiveFreqHoppingSuppported;
        private bool IQOutputEDRSuppported;
        private bool AudioSupported;
        private bool EDRMeasurmentSupported;
        private bool BLEMeasurmentSupported;
        /// <summary>
        /// Command prefix such as "OPCFG " chosen by SetTestType(BT_TestType). Most setters prepend
        /// it and scriptNumber, so with "MICFG " and script 3, SetNumPackets(100) sends "MICFG 3,
        /// NUMPKTS, 100". Until SetTestType runs it is null, and string concatenation then treats
        /// it as empty.
        /// </summary>
        private string configCommand;
        /// <summary>
        /// Sleep in milliseconds between IsConnected polls inside one MakeBTConnection attempt.
        /// </summary>
        private int threadWaitingforConnection = 500;
        /// <summary>
        /// Minimum power passed to SetMinPower by both power control measurements. At -40 it sits
        /// exactly on the lower edge of the -40 to 0 range that SetMinPower accepts, so it passes
        /// that check.
        /// </summary>
        private double minLimitPower = -40;

        /// <summary>
        /// Test identifiers used as switch and dictionary keys. BT_ entries are classic tests and
        /// LE_ entries LE tests, including per-PHY variants (2M, BLR_S2, BLR_S8) that only the LE
        /// code paths and dicTest handle. SetTestType(BT_TestType) throws for those variants, and
        /// ConfigureScript has no case for them.
        /// </summary>
        private enum BT_TestType { BT_OP, BT_PC, BT_EPC, BT_MI, BT_IC, BT_CD, BT_SS, BT_MS, BT_MP, BT_ERP, BT_ECM, BT_EDP, BT_EGT, BT_EST, BT_EBS, BT_EFS, BT_EMP, BT_MA, BT_ALL, LE_OP, LE_OP_2M, LE_OP_BLR_S8, LE_MI, LE_MI_2M, LE_MI_BLR_S8, LE_ICD, LE_ICD_2M, LE_ICD_BLR_S8, LE_SS, LE_SS_2M, LE_SS_BLR_S2, LE_SS_BLR_S8, LE_MP, LE_MP_2M, LE_PER, LE_PER_2M, LE_PER_BLR_S8, LE_PER_BLR_S2 };
        private Dictionary<BT_TestType, string> dicTestCfg = new Dictionary<BT_TestType, string>()
        {
            {BT_TestType.BT_OP,"OPCFG " },
            {BT_TestType.BT_PC,"PCCFG " },
            {BT_TestType.BT_EPC,"EPCCFG " },
            {BT_TestType.BT_MI,"MICFG " },
            {BT_TestType.BT_IC,"ICCFG " },
            {BT_TestType.BT_CD,"CDCFG " },
            {BT_TestType.BT_SS,"SSCFG " },
            {BT_TestType.BT_MS,"MSCFG " },
            {BT_TestType.BT_MP,"MPCFG " },
            {BT_TestType.BT_ERP,"ERPCFG " },
            {BT_TestType.BT_ECM,"ECMCFG " },
            {BT_TestType.BT_EDP,"EDPCFG " },
            {BT_TestType.BT_EBS,"ENSCFG " },
            {BT_TestType.BT_EFS,"EFSCFG " },
            {BT_TestType.BT_EMP,"EMPCFG " },
            {BT_TestType.BT_MA,"ECMCFG" },
            {BT_TestType.BT_ALL,"" },
            {BT_TestType.LE_OP,"LEOPCFG " },
            {BT_TestType.LE_MI,"LEMICFG " },
            {BT_TestType.LE_ICD,"LEICDCFG " },
            {BT_TestType.LE_SS,"LESSCFG " },
            {BT_TestType.LE_MP,"LEMPCFG " },
            {BT_TestType.LE_PER,"LEPERCFG " }
        };

        /// <summary>
        /// Maps a test to the mnemonic the tester expects in LE capture (RunLETxTest) and ORESULT
        /// (GetLETestResults) commands, for example LE_MI_2M to "LEMI2M" and LE_SS_BLR_S2 to
        /// "LESSLR2". BT_EGT and BT_EST have no entry, so indexing with them throws
        /// KeyNotFoundException.
        /// </summary>
        private Dictionary<BT_TestType, string> dicTest = new Dictionary<BT_TestType, string>()
        {
            {BT_TestType.BT_OP,"OP" },
            {BT_TestType.BT_PC,"PC" },
            {BT_TestType.BT_EPC,"EPC" },
            {BT_TestType.BT_MI,"MI" },
            {BT_TestType.BT_IC,"IC" },
            {BT_TestType.BT_CD,"CD" },
            {BT_TestType.BT_SS,"SS" },
            {BT_TestType.BT_MS,"MS" },
            {BT_TestType.BT_MP,"MP" },
            {BT_TestType.BT_ERP,"ERP" },
            {BT_TestType.BT_ECM,"ECM" },
            {BT_TestType.BT_EDP,"EDP" },
            {BT_TestType.BT_EBS,"ENS" },
            {BT_TestType.BT_EFS,"EFS" },
            {BT_TestType.BT_EMP,"EMP" },
            {BT_TestType.BT_MA,"ECM" },
            {BT_TestType.BT_ALL,"ALLTSTS" },
            {BT_TestType.LE_OP,"LEOP" },
            {BT_TestType.LE_OP_2M,"LEOP2M" },
            {BT_TestType.LE_OP_BLR_S8,"LEOPLR8" },
            {BT_TestType.LE_MI,"LEMI" },
            {BT_TestType.LE_MI_2M,"LEMI2M" },
            {BT_TestType.LE_MI_BLR_S8,"LEMILR8" },
            {BT_TestType.LE_ICD,"LEICD" },  
            {BT_TestType.LE_ICD_2M,"LEICD2M" },   
            {BT_TestType.LE_ICD_BLR_S8,"LEICDLR8" }, 
            {BT_TestType.LE_SS,"LESS" },    
            {BT_TestType.LE_SS_2M,"LESS2M" },  
            {BT_TestType.LE_SS_BLR_S2,"LESSLR2" },  
            {BT_TestType.LE_SS_BLR_S8,"LESSLR8" }, 
            {BT_TestType.LE_MP,"LEMP" },
            {BT_TestType.LE_MP_2M,"LEMP2M" },
            {BT_TestType.LE_PER,"LEPER" },
            {BT_TestType.LE_PER_2M,"LEPER2M" },
            {BT_TestType.LE_PER_BLR_S2,"LEPERLR2" },
            {BT_TestType.LE_PER_BLR_S8,"LEPERLR8" }
        };

        /// <summary>
        /// Table from a 0-78 channel number to half its value for even numbers (0 to 0, 2 to 1, 78
        /// to 39) and to -999 for odd numbers. This is the same even-only rule that
        /// ConfigureCaptureOfLEPackets applies with chan / 2.
        /// </summary>
        private Dictionary<int, int> dicChanConvert = new Dictionary<int, int>()
        {
            {0,0}, {1,-999},
            {2,1}, {3,-999},
            {4,2}, {5,-999},
            {6,3}, {7,-999},
            {8,4}, {9,-999},
            {10,5}, {11,-999},
            {12,6}, {13,-999},
            {14,7}, {15,-999},
            {16,8}, {17,-999},
            {18,9}, {19,-999},
            {20,10}, {21,-999},
            {22,11}, {23,-999},
            {24,12}, {25,-999},
            {26,13}, {27,-999},
            {28,14}, {29,-999},
            {30,15}, {31,-999},
            {32,16}, {33,-999},
            {34,17}, {35,-999},
            {36,18}, {37,-999},
            {38,19}, {39,-999},
            {40,20}, {41,-999},
            {42,21}, {43,-999},
            {44,22}, {45,-999},
            {46,23}, {47,-999},
            {48,24}, {49,-999},
            {50,25}, {51,-999},
            {52,26}, {53,-999},
            {54,27}, {55,-999},
            {56,28}, {57,-999},
            {58,29}, {59,-999},
            {60,30}, {61,-999},
            {62,31}, {63,-999},
            {64,32}, {65,-999},
            {66,33}, {67,-999},
            {68,34}, {69,-999},
            {70,35}, {71,-999},
            {72,36}, {73,-999},
            {74,37}, {75,-999},
            {76,38}, {77,-999},
            {78,39}
        };

        /// <summary>
        /// CheckINSQuery ORs one of these values with a single hex digit of the *INS? reply and
        /// counts a result of 15 (0x0F) as a match. A value therefore matches exactly when the
        /// reply digit supplies the bits the value lacks.
        /// </summary>
        private enum INSQuery : byte { None = 0x00, InquiryComplete = 0x07, TestScriptComplete = 0x0b, Disconnected = 0x02, Connected = 0x0e } // byte used so Enum can be cast directly to match query return value
        

        /// <summary>
        /// Set by SetupRxSensitivity and read by MeasureGFSK_BER_FER to pick the XRESULT query.
        /// Each LE measurement also overwrites it with an LE test. If one runs between those two
        /// calls, MeasureGFSK_BER_FER reaches its default case and throws WCNCustomException.
        /// </summary>
        private BT_TestType testType;

        /// <summary>
        /// Last state written by SetHoppingState. MeasureGFSK_BER_FER and GetEDRBERFloorResults
        /// choose HOPONANY or HOPOFFL result queries from it. It is ON, the first enum member, if
        /// SetHoppingState has never run.
        /// </summary>
        private BT_HoppingOptions hoppingOptions;

        /// <summary>
        /// Payload length value written into every LE capture and packet generator command. It
        /// stays 37 unless SetLEPayloadExtension changes it.
        /// </summary>
        private int lePayload = 37;
        /// <summary>
        /// Starts an LE capture measurement with one command and does not wait for it; callers
        /// follow with WaitForLECaptureToComplete. Coded S8 output power and ICD use SERVULPX with
        /// payload NA. Coded S8 modulation uses SERVULPX with MOD11110000 whatever payload is
        /// passed. Every other test uses MEASBLECAPX with the payload's enum name. For example,
        /// LE_MI with MOD10101010 and 37 writes "MEASBLECAPX LEMI,MOD10101010,&lt;syncWord&gt;,
        /// 37".
        /// </summary>
        private void RunLETxTest(BT_TestType test, Payload payload, int payloadLength)
        {
            string command;
            if(test == BT_TestType.LE_OP_BLR_S8 || test == BT_TestType.LE_ICD_BLR_S8)
            {
                // The mnemonic comes from dicTest, so a test missing there throws
                // KeyNotFoundException before anything is written.
                command = string.Format("SERVULPX " + dicTest[test] + ", 1, NA, True, " + syncWord + ", " + payloadLength);
            }
            else if(test == BT_TestType.LE_MI_BLR_S8)
            {
                command = string.Format("SERVULPX " + dicTest[test] + ", 1, MOD11110000, True, " + syncWord + ", " + payloadLength);
            }
            else
            {
                command = string.Format("MEASBLECAPX " + dicTest[test] + "," + payload + "," + syncWord + ", " + payloadLength);
            }
            WriteString(command);
        }
        /// <summary>
        /// Configures the LE packet generator and starts or stops it with one LEPKTGEN command. The
        /// PHY token after the payload length follows lePHYMode, set by SetLEPhyMode: BLE, 2LE, LR2
        /// or LR8. Enum arguments are written by member name, so dirtyTx ON and run START appear
        /// literally as ON and START. After START the method blocks, polling *INS? every 500 ms
        /// until bit 4 of the status clears or scriptTimeoutSeconds passes.
        /// </summary>
        private void RunLESignalGenerator(string pattern, int spacing, int freq, int numpkts, double rxpwr, Enable dirtyTx, Enable altCRC, Enable run, int payloadLength)
        {
            // Levels outside -90 to 0 dBm inclusive are rejected before any command is written.
            // VSGEnableRF depends on -90 being accepted, because it stops the generator at exactly
            // that level.
            if(rxpwr < -90 || rxpwr > 0)
            {
                throw new WCNCustomException("Power is oustide of test box range (-90 dB to 0 dB");
            }
            string command = "";

            if (lePHYMode == LePhyTypeOptions.LE_1M_PHY)
            {
                command = string.Format("LEPKTGEN " + syncWord + "," + pattern + "," + spacing + "," + freq + "," + numpkts + "," + rxpwr + "," + dirtyTx + "," + altCRC + "," + payloadLength + ",BLE," + run);
            }
            else if (lePHYMode == LePhyTypeOptions.LE_2M_PHY)
            {
                command = string.Format("LEPKTGEN " + syncWord + "," + pattern + "," + spacing + "," + freq + "," + numpkts + "," + rxpwr + "," + dirtyTx + "," + altCRC + "," + payloadLength + ",2LE," + run);
            }
            else if (lePHYMode == LePhyTypeOptions.LE_Coded_PHY_S2)
            {
                command = string.Format("LEPKTGEN " + syncWord + "," + pattern + "," + spacing + "," + freq + "," + numpkts + "," + rxpwr + "," + dirtyTx + "," + altCRC + "," + payloadLength + ",LR2," + run);
            }
            else if (lePHYMode == LePhyTypeOptions.LE_Coded_PHY_S8)
            {
                command = string.Format("LEPKTGEN " + syncWord + "," + pattern + "," + spacing + "," + freq + "," + numpkts + "," + rxpwr + "," + dirtyTx + "," + altCRC + "," + payloadLength + ",LR8," + run);
            }
            WriteString(command);
            CheckForOPC();
            // Only a start waits for the generator. A STOP returns as soon as the command has been
            // written.
            if(run == Enable.START)
            {
                Stopwatch timer = new Stopwatch();
                timer.Start();
                while (true)
                {
                    Thread.Sleep(500);
                    WriteString("*INS?");
                    int insResult = ReadInteger();
                    // The integer read back is reinterpreted as hex digits, so a reading of 10
                    // becomes 0x10, which is 16.
                    insResult = int.Parse(insResult.ToString(), System.Globalization.NumberStyles.HexNumber);
                    // The value is turned into binary text padded to eight characters, then
                    // reversed so that index i holds bit i. For 16 the text "00010000" reverses to
                    // "00001000", index 4 is '1' and polling continues. A reading of 0 gives '0'
                    // there and ends the loop.
                    char[] resultSBits = Convert.ToString(insResult, 2).PadLeft(8, '0').ToCharArray();
                    Array.Reverse(resultSBits);
                    if (resultSBits[4] == '0')
                    {
                        break;
                    }
                    else if (timer.Elapsed.TotalSeconds > scriptTimeoutSeconds)
                    {
                        break;
                    }
                    CheckQSPRStopOrAbort();
                }
            }
        }

        public string ConfigCommand
        {
            get { return configCommand; }
            set { configCommand = value; }
        }

        /// <summary>
        /// Sends *OPC? and returns true only for a reply of exactly 1. Most callers discard the
        /// result; DisconnectToTester throws when it is false.
        /// </summary>
        private bool CheckOPCQuery()
        {
            WriteString("*OPC?");
            int result = ReadInteger();
            if (result == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Matches when the *INS? reply digit has bit 2 (value 4) set, since only then does OR with
        /// 0x0B reach 0x0F. Digits 4 to 7 and C to F qualify.
        /// </summary>
        private bool IsTestScriptCompleted()
        {
            byte query = (byte)INSQuery.TestScriptComplete;
            return CheckINSQuery(query);
        }

        /// <summary>
        /// Reads *INS?, renders the integer as uppercase hex and keeps one digit: the second
        /// character when there are two or more, otherwise the only one. That digit is ORed with
        /// insQueryType, and a result of 15 counts as a match. For example, a reading of 21 gives
        /// "15", digit 5, and 5 | 0x0B = 15, so the script counts as complete. A reading of 0 gives
        /// 0 | 0x0B = 11, which is not a match.
        /// </summary>
        private bool CheckINSQuery(byte insQueryType)
        {
            // Called before every status poll, so each polling loop that uses this method passes
            // through it on every iteration.
            CheckQSPRStopOrAbort();
            WriteString("*INS?");
            int   insResult = ReadInteger();
            string insQueryResult = insResult.ToString("X");
            byte aquiredInsQueryValue = 0;
            if (insQueryResult.Length >= 2)
            {
                aquiredInsQueryValue = Byte.Parse(insQueryResult.Substring(1, 1), System.Globalization.NumberStyles.HexNumber);
            }
            else if (insQueryResult.Length == 1)
            {
                aquiredInsQueryValue = Byte.Parse(insQueryResult, System.Globalization.NumberStyles.HexNumber);
            }
            // Any digit already holding the missing bits gives 15. The check tests those bits
            // only, not the digit's exact value.
            int testResult = aquiredInsQueryValue | insQueryType;
            if (testResult == 15)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Reads the event status register with *ESR? and throws WCNCustomException carrying the
        /// code for anything other than 0 or 8. Setters call it straight after writing, so a
        /// rejected command is reported at the step that caused it. Under IEEE 488.2, reading *ESR?
        /// also clears the register, so each check only sees events since the previous read or
        /// *CLS.
        /// </summary>
        private void CheckError()
        {
            WriteString("*ESR?");
            int ESRQueryResult = ReadInteger();
            switch (ESRQueryResult)
            {
                case(0):
                case(8):
                    return;
                default:
                    throw new WCNCustomException(string.Format("Command or execution error: Code {0} ", ESRQueryResult.ToString()));
            }
        }

        private string CheckDeviceErrorList()
        {
            WriteString("ERRLST");
            string deviceErrorMessage = ReadString();
            //ErrQue list is not cleared.
            return deviceErrorMessage;
        }

        /// <summary>
        /// SetEUTTxPower sends the member values as numbers, so renumbering or reordering members
        /// changes the command. AUTO sends "SYSCFG CONFIG,RANGE,0".
        /// </summary>
        private enum EUTTxPwr { AUTO = 0, Pos22toPos7 = 1, Pos9toNeg3 = 2, Pos5toNeg7 = 3, Neg4toNeg16 = 4, Neg12toNeg26 = 5, Neg24toNeg35 = 6 };
        private void SetEUTTxPower(EUTTxPwr txPwr)
        {
            string command = string.Format("SYSCFG CONFIG,RANGE," + (int)txPwr);
            WriteString(command);
            CheckError();
        }

        /// <summary>
        /// Member names are written verbatim after OPMD, so they double as the tester's mode tokens
        /// and must not be renamed.
        /// </summary>
        private enum OpMode { SCRIPT, STEST, SIGGEN, ESIGGEN, LESIGGEN, CWMEAS, ECWMEAS }
        private void SetOperationMode(OpMode opmd)
        {
            // *CLS clears the status registers first, so the *ESR? in CheckError reports only on
            // the OPMD command that follows.
            WriteString("*CLS");
            string command = string.Format("OPMD " + opmd);
            WriteString(command);
            CheckError();
        }

        /// <summary>
        /// Switches the script to one fixed path offset and sets its value, with each step checked.
        /// The value is written as given with a DB suffix. MakeBTConnection passes -1 * 3 and
        /// produces "FIXEDOFF 3,-3DB"; GetTesterVersion passes 0 and produces "FIXEDOFF 3,0DB".
        /// </summary>
        private void SetFixedPathloss(double pathLossdB)
        {
            string command = string.Format("PATHOFF " + scriptNumber + ",FIXED");
            WriteString(command);
            CheckError();
            command = string.Format("FIXEDOFF " + scriptNumber + "," + pathLossdB + "DB");
            WriteString(command);
            CheckError();
        }

        /// <summary>
        /// Turns path offsets off for the script. Each LE measurement calls it before capturing,
        /// and VSGEnableRF calls it before stopping the generator, so a table or fixed offset left
        /// by classic tests is not applied to those readings.
        /// </summary>
        private void ClearAllPathTables()
        {
            string command = string.Format("PATHOFF " + scriptNumber + ",OFF");
            WriteString(command);
            CheckError();
        }

        /// <summary>
        /// Interpolated by name into commands (ON, OFF, START, STOP), so the member names double as
        /// protocol tokens. default(Enable) is OFF.
        /// </summary>
        private enum Enable { OFF, ON, FALSE, TRUE, STOP, START };
        /// <summary>
        /// Names are written verbatim as the payload token of MEASBLECAPX in RunLETxTest.
        /// </summary>
        private enum Payload { NA, MOD10101010, MOD11110000 };

        /// <summary>
        /// Positive path loss most recently given to SetStationCalibrationPathLoss.
        /// MeasureGFSK_BER_FER adds it back into the written level when it switches to the PAD
        /// offset.
        /// </summary>
        double tempPathLoss = 0;
        /// <summary>
        /// External attenuation stored by SetBTVSA and added to the LE output power reading. The
        /// pathLossdB parameters of other methods hide this field, and assignments to them leave it
        /// unchanged.
        /// </summary>
        double pathLossdB = 0;
        /// <summary>
        /// Reads the comma-separated result of one LE test with "ORESULT TEST,0,&lt;mnemonic&gt;".
        /// Field positions differ per test, and each LE measurement method decodes the positions it
        /// needs.
        /// </summary>
        private string GetLETestResults(BT_TestType test)
        {
            string result = "";
            string command = string.Format("ORESULT TEST,0," + dicTest[test]);
            WriteString(command);
            result = ReadString();
            return result;
        }

        /// <summary>
        /// Sets the capture type from the PHY and then the capture channel. 1M gives BLE, 2M gives
        /// 2LE, and every other value, including both coded PHYs, gives BLR. The argument is a 0-78
        /// channel number that must be even and is halved: 38 writes "CFGBLECAP 19,RF", while 39
        /// throws before any command is sent.
        /// </summary>
        private void ConfigureCaptureOfLEPackets(int chan, LePhyTypeOptions phyType )
        {
            if(chan % 2 != 0 && chan != 0)
            {
                throw new WCNCustomException("INVALID CHANNEL:\nTxChannel for this test operates off a 0 - 39 channel design\nChannels must be a positive value from 0 - 78");
            }
            if (phyType == LePhyTypeOptions.LE_1M_PHY)
            {
                WriteString("SETBLECAPTYP BLE");
            }
            else if (phyType == LePhyTypeOptions.LE_2M_PHY)
            {
                WriteString("SETBLECAPTYP 2LE");
            }
            else
            {
                WriteString("SETBLECAPTYP BLR");
            }
            
            string command = string.Format("CFGBLECAP " + (chan / 2) + ",RF");
            
            WriteString(command);
        }

        /// <summary>
        /// Sends *RST and blocks for resetWaitTimeMs. Its effect is the same as ResetTestBox(true).
        /// </summary>
        private void ResetInstrument()
        {
            WriteString("*RST");
            Thread.Sleep(resetWaitTimeMs);
        }

        /// <summary>
        /// Starts the selected script with RUN, then polls IsTestScriptCompleted about every 100
        /// ms, each poll adding a *INS? query. It stops when completion is reported or after
        /// scriptTimeoutSeconds. A timeout ends the wait without an error, so the caller's result
        /// query follows either way.
        /// </summary>
        private void RunScript()
        {
            WriteString("RUN");
            bool Done = false;
            Stopwatch sw1 = new Stopwatch();
            sw1.Start();
            while (Done == false)
            {
                if (IsTestScriptCompleted() == true)
                {
                    Done = true;
                }

                if (sw1.Elapsed.TotalSeconds > scriptTimeoutSeconds)
                    break;
                Thread.Sleep(100);
            }
        }
        /// <summary>
        /// Matches when the *INS? reply digit is odd, because 0x0E | d equals 0x0F only when bit 0
        /// of d is set. For example, digit 1 counts as connected and digit 2 does not.
        /// </summary>
        private bool IsConnected()
        {
            byte query = (byte)INSQuery.Connected;
            return CheckINSQuery(query);

        }

        /// <summary>
        /// Matches when the reply digit is 8 or higher (bit 3 set), since 0x07 | d reaches 0x0F
        /// only then.
        /// </summary>
        private bool IsInquiryCompleted()
        {
            byte query = (byte)INSQuery.InquiryComplete;
            return CheckINSQuery(query);

        }

        private void SetScriptName(string scriptNM)
        {
            string commandstring = "SCPTNM " + scriptNumber + "," + scriptNM;
            WriteString(commandstring);
        }
        private void SetScriptTest(int script, BT_TestType test, Enable scptcfg)
        {
            string commandstring = "SCPTCFG " + script + "," + test + "," + scptcfg;
            string command = string.Format(commandstring);
            WriteString(command);
            CheckError();
        }


        /// <summary>
        /// Writes the script-level TXPWR with no test prefix, for example "TXPWR 3,-20".
        /// SetRxPowerLeveldBm writes a TXPWR field under the current test prefix instead.
        /// </summary>
        private void SetDefaultTxPwrLvl(double txPower)
        {
            //SET DEFAULT POWER LEVEL
            string commandstring = "TXPWR " + scriptNumber + "," + txPower;
            string command = string.Format(commandstring);
            WriteString(command);
            CheckError();

        }
        /// <summary>
        /// Writes the address text through unchanged. InquireDUTBluetoothAddress feeds it the
        /// second comma field of the INQRSP? reply, and no CheckError follows the write.
        /// </summary>
        private void SetAddressEUT(string dutAddress)
        {
            string command = @"SYSCFG EUTADDR, " + dutAddress;
            WriteString(command);
        }
        private void SetAddressSourceEUT()
        {
            string command = (@"SYSCFG EUTSRCE,Manual");
            WriteString(string.Format(command + "Manual"));
        }

        /// <summary>
        /// Chooses the configuration prefix for a test family and sends nothing itself. Every later
        /// prefix-based setter depends on it, so it must run before them. BT_ALL keeps whatever
        /// prefix was set before. The per-PHY LE variants such as LE_OP_2M reach the default case
        /// and throw. BT_MA shares the ECMCFG prefix with BT_ECM.
        /// </summary>
        private void SetTestType(BT_TestType testType)
        {
            switch (testType)
            {
                case (BT_TestType.BT_OP):
                    ConfigCommand = "OPCFG ";
                    break;
                case (BT_TestType.BT_PC):
                    ConfigCommand = "PCCFG ";
                    break;
                case (BT_TestType.BT_EPC):
                    ConfigCommand = "EPCCFG ";
                    break;
                case (BT_TestType.BT_MI):
                    ConfigCommand = "MICFG ";
                    break;
                case (BT_TestType.BT_IC):
                    ConfigCommand = "ICCFG ";
                    break;
                case (BT_TestType.BT_CD):
                    ConfigCommand = "CDCFG ";
                    break;
                case (BT_TestType.BT_SS):
                    ConfigCommand = "SSCFG ";
                    break;
                case (BT_TestType.BT_MS):
                    ConfigCommand = "MSCFG ";
                    break;
                case (BT_TestType.BT_MP):
                    ConfigCommand = "MPCFG ";
                    break;
                case (BT_TestType.BT_ERP):
                    ConfigCommand = "ERPCFG ";
                    break;
                case (BT_TestType.BT_ECM):
                    ConfigCommand = "ECMCFG ";
                    break;
                case (BT_TestType.BT_EDP):
                    ConfigCommand = "EDPCFG ";
                    break;
                case (BT_TestType.BT_EBS):
                    ConfigCommand = "EBSCFG ";
                    break;
                case (BT_TestType.BT_EFS):
                    ConfigCommand = "EFSCFG ";
                    break;
                case (BT_TestType.BT_EMP):
                    ConfigCommand = "EMPCFG ";
                    break;
                case (BT_TestType.BT_EGT):
                    ConfigCommand = "EGTCFG ";
                    break;
                case (BT_TestType.BT_EST):
                    ConfigCommand = "ESTCFG ";
                    break;
                case (BT_TestType.BT_MA):
                    ConfigCommand = "ECMCFG ";
                    break;
                case (BT_TestType.LE_OP):
                    ConfigCommand = "LEOPCFG ";
                    break;
                case (BT_TestType.LE_ICD):
                    ConfigCommand = "LEICDCFG ";
                    break;
                case (BT_TestType.LE_MI):
                    ConfigCommand = "LEMICFG ";
                    break;
                case (BT_TestType.LE_SS):
                    ConfigCommand = "LESSCFG ";
                    break;
                case (BT_TestType.LE_MP):
                    ConfigCommand = "LEMPCFG ";
                    break;
                case (BT_TestType.LE_PER):
                    ConfigCommand = "LEPRICFG ";
                    break;
                case BT_TestType.BT_ALL:
                    break;
                default:
                    throw new WCNCustomException("Failed to set test type");
            }
        }

        private enum BT_HoppingOptions { ON, OFF }
        /// <summary>
        /// Writes HOPON or HOPOFF under the current test prefix and records the state in
        /// hoppingOptions for later result queries. It must run after SetTestType, which supplies
        /// the prefix.
        /// </summary>
        private void SetHoppingState(bool hopState)
        {
            switch (hopState)
            {
                case (false):
                    hoppingOptions = (BT_HoppingOptions.OFF);
                    WriteString(string.Format(ConfigCommand + scriptNumber + ", HOPPING, HOPOFF"));
                    break;
                case (true):
                    hoppingOptions = (BT_HoppingOptions.ON);
                    WriteString(string.Format(ConfigCommand + scriptNumber + ", HOPPING, HOPON"));
                    break;
            }
            CheckError();
        }

        /// <summary>
        /// Puts script scriptNumber into STANDARD mode. Every classic measurement calls it right
        /// after SetScript.
        /// </summary>
        private void SetScriptMode()
        {
            WriteString(string.Format("SCRIPTMODE " + scriptNumber.ToString() + ", STANDARD"));
            CheckError();
        }

        /// <summary>
        /// Selects script scriptNumber on the tester. It is the first step of each classic
        /// measurement sequence, and each LE measurement calls it after switching to SCRIPT mode.
        /// </summary>
        private void SetScript()
        {
            string command = string.Format("SCPTSEL " + scriptNumber);
            WriteString(command);
            CheckError();
        }

        /// <summary>
        /// Writes the test-control option under a fixed OPCFG prefix, whatever configCommand holds:
        /// LOOPBACK for BTTestType.TxMode and TXTEST for every other value. MeasureEDRGuardTime and
        /// the sync/trailer measurement call it before SetScript.
        /// </summary>
        private void SetTestType(BTTestType testmode)
        {
            if (testmode == BTTestType.TxMode)
            {
                WriteString(string.Format("OPCFG " + scriptNumber.ToString() + ", TSTCTRL,LOOPBACK"));
            }
            else
            {
                WriteString(string.Format("OPCFG " + scriptNumber.ToString() + ", TSTCTRL,TXTEST"));
            }
            CheckError();
        }

        /// <summary>
        /// Writes LTXFREQ as a channel number under the current prefix, for example "ICCFG
        /// 3,LTXFREQ,CHAN,0". SetRxChannel below does the same for LRXFREQ.
        /// </summary>
        private void SetTxChannel(int txChannel)
        {
            StringBuilder commandstring = new StringBuilder();

            commandstring.Append(
            this.configCommand + scriptNumber +
                ",LTXFREQ," + "CHAN," + txChannel);
            WriteString(commandstring.ToString());
            CheckError();
        }

        private void SetRxChannel(int rxChannel)
        {
            StringBuilder commandstring = new StringBuilder();

            commandstring.Append(
            this.configCommand + scriptNumber +
                ",LRXFREQ," + "CHAN," + rxChannel);
            WriteString(commandstring.ToString());
            CheckError();
        }

        /// <summary>
        /// Accepts 1 to 10000 inclusive. Values such as 0 or 10001 throw before anything is
        /// written.
        /// </summary>
        private void SetNumPackets(int numPackets)
        {
            if (numPackets <= 10000 && numPackets > 0)
            {
                WriteString(string.Format(ConfigCommand + scriptNumber + ", NUMPKTS, " + numPackets));
                CheckError();
            }
            else
            {
                throw new WCNCustomException("Num of Packets Supported range is (1 - 10000) packets");
            }
        }

        /// <summary>
        /// Turns a packet count into millions of payload bits: packets x bytes x 8 / 1,000,000,
        /// rounded to two decimals. For example, 1000 packets of 2-DH5 (679 bytes) give 5,432,000
        /// bits, written as THBITCNT 5.43. Packet types with no length in GetPacketLength give 0
        /// and throw, and so does a count of 0.
        /// </summary>
        private void SetThresholdBitCount(BTPacketType packetType, int numPackets)
        {
            double bitCount = -999;

            bitCount = (numPackets * GetPacketLength(packetType) * 8) / 1000000.0;
            if(bitCount == 0)
            {
                throw new WCNCustomException("Invalid packet count!");
            }

            try
            {
                string commandstring = configCommand + scriptNumber + ",THBITCNT," + Math.Round(bitCount, 2);
                WriteString(commandstring);
                CheckError();
            }
            catch(Exception ex)
            {
                ex.Source = "Failed SetThresholdBitCount " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Same arithmetic as SetThresholdBitCount but written unrounded as TTBITCNT. For example,
        /// 1000 packets of 3-DH1 (83 bytes) give 664,000 bits, written as 0.664.
        /// </summary>
        private void SetTotalBitCount(BTPacketType packetType, int numPackets)
        {
            double tBitCount = -999;
            tBitCount = (numPackets * GetPacketLength(packetType) * 8) / 1000000.0;
            if(tBitCount == 0)
            {
                throw new WCNCustomException("Invalid packet type!");
            }

            try
            {
                string commandstring = configCommand + scriptNumber + ",TTBITCNT," + tBitCount;
                WriteString(commandstring);
                CheckError();
            }
            catch (Exception ex)
            {
                ex.Source = "Failed SetTotalBitCount " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Writes DIRTYTX ON or OFF under the current prefix. SetupRxSensitivity calls it after the
        /// limits and packet counts have been written.
        /// </summary>
        private void SetDirtyTransmitter(bool onOff)
        {
            try
            {
                bool dirtyOnOff = onOff;
                switch (dirtyOnOff)
                {
                    case (false):
                        WriteString(string.Format(ConfigCommand + scriptNumber + ", DIRTYTX, OFF"));
                        break;
                    case (true):
                        WriteString(string.Format(ConfigCommand + scriptNumber + ", DIRTYTX, ON"));
                        break;
                }
            }
            catch (Exception ex)
            {
                ex.Source = "Failed SetDirtyTransmitter " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Takes path loss as a non-negative dB value, negates it, switches the script to TABLE
        /// offsets and writes the value into path table 1 for both the transmit and receive
        /// channel. For example, 3 dB on channels 0 and 78 writes "PATHEDIT 1,CHAN,0,-3" and
        /// "PATHEDIT 1,CHAN,78,-3". A negative input becomes positive after negation and throws.
        /// The original value is kept in tempPathLoss.
        /// </summary>
        private void SetStationCalibrationPathLoss(int txChannel, int rxChannel, double pathLossdB)
        {
            tempPathLoss = pathLossdB;

            // This negates the parameter, which hides the field of the same name; the field is not
            // changed.
            pathLossdB = pathLossdB * (-1);

            if (pathLossdB <= 0)
            {
                WriteString(String.Format("PATHOFF " + scriptNumber + ",TABLE"));

                String commandstring = "PATHEDIT 1,CHAN," + txChannel + "," + pathLossdB;
                WriteString(String.Format(commandstring));

                string commandstring1 = "PATHEDIT 1,CHAN," + rxChannel + "," + pathLossdB;
                WriteString(String.Format(commandstring1));
                // A single status check follows all three writes, so an error reported here may
                // come from any one of them.
                CheckError();
            }
            else
            {
                throw new WCNCustomException("Pathloss cannot be positive");
            }
        }
        /// <summary>
        /// Maps DH1, DH3, DH5 and Longest to their PKTTYPE token. EDR and other types throw before
        /// anything is written.
        /// </summary>
        private void SetGFSKPacketType(BTPacketType packetType)
        {
            switch (packetType)
            {
                case (BTPacketType.BT_DH1):
                    WriteString(string.Format(ConfigCommand + scriptNumber + ", PKTTYPE, DH1"));
                    break;
                case (BTPacketType.BT_DH3):
                    WriteString(string.Format(ConfigCommand + scriptNumber + ", PKTTYPE, DH3"));
                    break;
                case (BTPacketType.BT_DH5):
                    WriteString(string.Format(ConfigCommand + scriptNumber + ", PKTTYPE, DH5"));
                    break;
                case (BTPacketType.BT_Longest):
                    WriteString(string.Format(ConfigCommand + scriptNumber + ", PKTTYPE, LONG"));
                    break;
                default:
                    throw new WCNCustomException("Invalid packet type for the test");
            }
            CheckError();
        }
        /// <summary>
        /// Enables exactly one of the one-, three- and five-slot sizes and disables the other two,
        /// checking each write separately. A size turned on by an earlier run is therefore always
        /// switched off. For example, DH3 sends ONESLOT,FALSE, then THREESLOT,TRUE, then
        /// FIVESLOT,FALSE.
        /// </summary>
        private void SetGFSKPacketTypeForFreqDrift(BTPacketType packetType)
        {
            switch (packetType)
            {
                case (BTPacketType.BT_DH1):
                    WriteString(string.Format(ConfigCommand + scriptNumber + ",PKTSIZE, ONESLOT,TRUE"));
                    CheckError();
                    WriteString(string.Format(ConfigCommand + scriptNumber + ",PKTSIZE, THREESLOT,FALSE"));
                    CheckError();
                    WriteString(string.Format(ConfigCommand + scriptNumber + ",PKTSIZE, FIVESLOT,FALSE"));
                    CheckError();
                    break;
                case (BTPacketType.BT_DH3):
                    WriteString(string.Format(ConfigCommand + scriptNumber + ",PKTSIZE, ONESLOT,FALSE"));
                    CheckError();
                    WriteString(string.Format(ConfigCommand + scriptNumber + ",PKTSIZE, THREESLOT,TRUE"));
                    CheckError();
                    WriteString(string.Format(ConfigCommand + scriptNumber + ",PKTSIZE, FIVESLOT,FALSE"));
                    CheckError();
                    break;
                case (BTPacketType.BT_DH5):
                    WriteString(string.Format(ConfigCommand + scriptNumber + ",PKTSIZE, ONESLOT,FALSE"));
                    CheckError();
                    WriteString(string.Format(ConfigCommand + scriptNumber + ",PKTSIZE, THREESLOT,FALSE"));
                    CheckError();
                    WriteString(string.Format(ConfigCommand + scriptNumber + ",PKTSIZE, FIVESLOT,TRUE"));
                    CheckError();
                    break;
                default:
                    throw new WCNCustomException("Invalid packet type for the test");
            }
        }
        /// <summary>
        /// Builds DHXPKT for one EDR data rate. For example, (2, BT_2_DH3) under prefix "EPCCFG "
        /// writes "EPCCFG 3,DHXPKT,2,2DH3", and (3, BT_OFF) switches rate 3 off. Every caller pairs
        /// the two rates so that only the one matching the packet type stays on. A type outside the
        /// switch adds no token.
        /// </summary>
        private void SetEDRPktType(int dataRate, BTPacketType packetType)
        {
            try
            {
                StringBuilder commandstring = new StringBuilder();
                commandstring.Append(configCommand + scriptNumber + ",DHXPKT," + dataRate);
                switch (packetType)
                {
                    case BTPacketType.BT_2_DH1:
                        commandstring.Append(",2DH1");
                        break;
                    case BTPacketType.BT_2_DH3:
                        commandstring.Append(",2DH3");
                        break;
                    case BTPacketType.BT_2_DH5:
                        commandstring.Append(",2DH5");
                        break;
                    case BTPacketType.BT_3_DH1:
                        commandstring.Append(",3DH1");
                        break;
                    case BTPacketType.BT_3_DH3:
                        commandstring.Append(",3DH3");
                        break;
                    case BTPacketType.BT_3_DH5:
                        commandstring.Append(",3DH5");
                        break;
                    case BTPacketType.BT_Longest:
                        commandstring.Append(",LONG");
                        break;
                    case BTPacketType.BT_OFF:
                        commandstring.Append(",OFF");
                        break;
                }
                WriteString(commandstring.ToString());
                CheckError();
            }
            catch (Exception ex)
            {
                ex.Source = "Failed SetEDRPktType " + ex.Source;
                throw ex;
            }
        }

        /// <summary>
        /// Accepts 0.001 to 100 inclusive and writes the value unchanged. SetupRxSensitivity passes
        /// its percent figure here for GFSK sensitivity tests.
        /// </summary>
        private void SetBERLimit(double BERLimit)
        {
            if (BERLimit >= 0.001 && BERLimit <= 100)
            {
                WriteString(configCommand + scriptNumber + ",BERLIM," + BERLimit);
                CheckError();
            }
            else
            {
                throw new WCNCustomException("Out of Range BER Limit (0.001 to 100)");
            }
        }

        /// <summary>
        /// Accepts a BER ratio from 1e-6 to 999e-6 and writes it scaled by 1,000,000, so 1e-4 maps
        /// to 100 and the upper bound to 999.
        /// </summary>
        private void SetThresholdBERFloorLimit(double BERLimit)
        {
            if (BERLimit >= 0.000001 && BERLimit <= 0.000999)
            {
                BERLimit = BERLimit * 1000000;
                WriteString(configCommand + scriptNumber + ",THERR," + BERLimit);
                CheckError();
            }
            else
            {
                throw new WCNCustomException("Out of Range threshold BER Limit (1e-6 to 999e-6)");
            }
        }

        /// <summary>
        /// Accepts a BER ratio from 1e-5 to 999e-5 and writes it scaled by 100,000, so 1e-4 maps to
        /// 10 and the upper bound to 999.
        /// </summary>
        private void SetTotalBERFloorLimit(double BERLimit)
        {
            if (BERLimit >= 0.00001 && BERLimit <= 0.00999)
            {
                BERLimit = BERLimit * 100000.0;
                WriteString(configCommand + scriptNumber + ",TTERR," + BERLimit);
                CheckError();
            }
            else
            {
                throw new WCNCustomException("Out of Range total BER Limit (1e-5 to 999e-5)");
            }
        }

        /// <summary>
        /// Same 0.001 to 100 inclusive check as SetBERLimit, written as FERLIM under the current
        /// prefix.
        /// </summary>
        private void SetFERLimit(double FERLimit)
        {
            if (FERLimit >= 0.001 && FERLimit <= 100)
            {
                WriteString(configCommand + scriptNumber + ",FERLIM," + FERLimit);
                CheckError();
            }
            else
            {
                throw new WCNCustomException("Out of Range FER Limit (0.001 to 100)");
            }
        }

        /// <summary>
        /// Writes the TXPWR field of the current test prefix, which sets the level the tester sends
        /// toward the device's receiver. MeasureGFSK_BER_FER may already have shifted the value for
        /// the PAD offset.
        /// </summary>
        private void SetRxPowerLeveldBm(double rxPowerdBm)
        {
            WriteString(string.Format(ConfigCommand + scriptNumber + ", TXPWR, " + (rxPowerdBm)));
            CheckError();
        }
        /// <summary>
        /// Writes fixed output power limits -4, 14 and 14 under an OPCFG prefix, whatever
        /// configCommand holds. MeasureOutputPower uses these for GFSK packet types.
        /// </summary>
        private void SetOPLimits()
        {
            String commandstring = "OPCFG ";
            WriteString(string.Format(commandstring + scriptNumber + ",AVGMNLIM, -4"));
            WriteString(string.Format(commandstring + scriptNumber + ",AVGMXLIM, 14"));
            WriteString(string.Format(commandstring + scriptNumber + ",PEAKLIM, 14"));
        }
        /// <summary>
        /// Range is -40 to 0 inclusive. Out-of-range values raise a plain Exception, which the
        /// catch block passes on with the method name added to its Source.
        /// </summary>
        private void SetMinPower(double minPower)
        {
            try
            {
                if (minPower <= 0 && minPower >= -40)
                {
                    string commandstring = configCommand + scriptNumber + ",MINPWR," + minPower;
                    WriteString(commandstring);
                }
                else
                {
                    throw new Exception("Min Power Out of Range (-40dB to 0 dB)");
                }
            }
            catch (Exception ex)
            {
                ex.Source = "Failed SetMinPower " + ex.Source;
                throw ex;
            }
        }
        /// <summary>
        /// Writes PTXLEV,MAX under a fixed ERPCFG prefix. MeasureOutputPower uses it for every
        /// non-GFSK packet type.
        /// </summary>
        private void SetMaxMinOutputPower()
        {
            try
            {
                String commandstring = "ERPCFG ";
                WriteString(string.Format(commandstring + scriptNumber + " ,PTXLEV,MAX"));
                CheckError();
            }
            catch (Exception ex)
            {
                ex.Source = "Failed SetMaxMinOutputPower " + ex.Source;
                throw ex;
            }
        }
        /// <summary>
        /// Writes fixed ERP limits 4 and 1 under ERPCFG. MeasureOutputPower writes them after
        /// ConfigureScript, just before RUN.
        /// </summary>
        private void SetERPLimits()
        {
            try
            {
                String commandstring = "ERPCFG ";
                WriteString(string.Format(commandstring + scriptNumber + ",PDIFFLL, 4"));
                WriteString(string.Format(commandstring + scriptNumber + ",PDIFFLH, 1"));
            }
            catch (Exception ex)
            {
                ex.Source = "Failed SetERPLimits " + ex.Source;
                throw ex;
            }
        }

        public void setRFPortfromCFGFile(int RFPort)
        {
            RFCOMPort = RFPort;
        }

        /// <summary>
        /// Writes the lower and upper guard time limits under a fixed EGTCFG prefix, then a DEFAULT
        /// option. MeasureEDRGuardTime passes 4.75 and 5.25.
        /// </summary>
        private void SetEDRGuardTimeLimit(double lowerlimit, double upperlimit)
        {
            String commandstring = "EGTCFG ";
            WriteString(string.Format(commandstring + scriptNumber + ",GDTIMELL, " + lowerlimit));
            WriteString(string.Format(commandstring + scriptNumber + ",GDTIMELH, " + upperlimit));
            WriteString(string.Format(commandstring + scriptNumber + ",DEFAULT "));
        }

        /// <summary>
        /// Writes the low and high limits for sync bits and trailer bits under ESTCFG, with one
        /// status check after the fourth write. The sync/trailer measurement passes 0, 0, 1, 1.
        /// </summary>
        private void SetEDRSyncBitAndTrailerBitLimits(double lowSync, double highSync, double lowTrl, double highTrl)
        {
            String commandstring = "ESTCFG ";

            WriteString(string.Format(commandstring + scriptNumber + ",LSYNCBITS, " + lowSync));
            WriteString(string.Format(commandstring + scriptNumber + ",HSYNCBITS, " + highSync));
            WriteString(string.Format(commandstring + scriptNumber + ",LTRLBITS, " + lowTrl));
            WriteString(string.Format(commandstring + scriptNumber + ",HTRLBITS, " + highTrl));
            CheckError();
        }

        /// <summary>
        /// Byte count per basic-rate and EDR packet type, used by the two bit-count setters. Every
        /// other type, including BT_Longest and BT_OFF, returns 0, and those setters then throw.
        /// </summary>
        private static ushort GetPacketLength(BTPacketType PacketType)
        {
            ushort packetLength = 0;
            switch (PacketType)
            {
                case (BTPacketType.BT_DH1):
                    packetLength = 27;
                    break;
                case (BTPacketType.BT_DH3):
                    packetLength = 183;
                    break;
                case (BTPacketType.BT_DH5):
                    packetLength = 339;
                    break;
                case (BTPacketType.BT_2_DH1):
                    packetLength = 54;
                    break;
                case (BTPacketType.BT_2_DH3):
                    packetLength = 367;
                    break;
                case (BTPacketType.BT_2_DH5):
                    packetLength = 679;
                    break;
                case (BTPacketType.BT_3_DH1):
                    packetLength = 83;
                    break;
                case (BTPacketType.BT_3_DH3):
                    packetLength = 552;
                    break;
                case (BTPacketType.BT_3_DH5):
                    packetLength = 1021;
                    break;
            }
            return packetLength;
        }

        /// <summary>
        /// Reads the output power result and takes the value from fixed field positions. GFSK reads
        /// the OP result, with the valid flag at index 2 and power at 6. Other types read the ERP
        /// result: 2-DHx has its flag at 2 and power at 22, 3-DHx its flag at 7 and power at 26.
        /// hoppingMode selects HOPONL or HOPOFFL. A flag other than TRUE, or a type such as
        /// BT_Longest that reaches the ERP branch but no inner case, returns -999.
        /// </summary>
        private double GetOutputPowerResults(bool hoppingMode, BTPacketType packetType)
        {
            double powerResult = -999;
            switch (packetType)
            {
                case (BTPacketType.BT_DH1):
                case (BTPacketType.BT_DH3):
                case (BTPacketType.BT_DH5):
                    if (hoppingMode)
                        WriteString("XRESULT OP,HOPONL");
                    else
                        WriteString("XRESULT OP,HOPOFFL");
                    string resultsGFSK = ReadString();
                    CheckError();

                    string[] resultsGFSK_Parsed = resultsGFSK.Split(',');
                    if (resultsGFSK_Parsed[2] == "TRUE")
                        powerResult = double.Parse(resultsGFSK_Parsed[6]);
                    break;
                default:
                    if (hoppingMode)
                        WriteString("XRESULT ERP, HOPONLMAX,2");
                    else
                        WriteString("XRESULT ERP, HOPOFFLMAX,2");

                    string resultsEDR = ReadString();
                    CheckError();

                    string[] resultsEDR_Parsed = resultsEDR.Split(',');
                    switch (packetType)
                    {
                        case BTPacketType.BT_2_DH1:
                        case BTPacketType.BT_2_DH3:
                        case BTPacketType.BT_2_DH5:
                            if (resultsEDR_Parsed[2] == "TRUE")
                                powerResult = double.Parse(resultsEDR_Parsed[22]);
                            break;
                        case BTPacketType.BT_3_DH1:
                        case BTPacketType.BT_3_DH3:
                        case BTPacketType.BT_3_DH5:
                            if (resultsEDR_Parsed[7] == "TRUE")
                                powerResult = double.Parse(resultsEDR_Parsed[26]);
                            break;
                    }
                    break;
            }
            return powerResult;
        }

        /// <summary>
        /// Reads the CD result once and takes the block for the packet size: DH1 at fields 2-4, DH3
        /// at 9-11, DH5 at 16-18. Each block is a valid flag followed by drift rate and then drift.
        /// Both values are divided by 1000, so a field of 25000 becomes 25. Non-GFSK types throw
        /// before any query is written.
        /// </summary>
        private void GetGFSKCarrierFrequencyResults(bool hoppingMode, BTPacketType packetType, out double maxDrift, out double maxDriftRate)
        {
            maxDrift = -999;
            maxDriftRate = -999;
            switch (packetType)
            {
                case (BTPacketType.BT_DH1):
                case (BTPacketType.BT_DH3):
                case (BTPacketType.BT_DH5):
                    if (hoppingMode)
                        WriteString("XRESULT CD,HOPONL");
                    else
                        WriteString("XRESULT CD,HOPOFFL");

                    string results = ReadString();
                    CheckError();

                    string[] results_Parsed = results.Split(',');
                    switch (packetType)
                    {
                        case (BTPacketType.BT_DH1):
                            if (results_Parsed[2] == "TRUE")
                            {
                                maxDrift = double.Parse(results_Parsed[4]) / 1000;
                                maxDriftRate = double.Parse(results_Parsed[3]) / 1000;
                            }
                            break;
                        case (BTPacketType.BT_DH3):
                            if (results_Parsed[9] == "TRUE")
                            {
                                maxDrift = double.Parse(results_Parsed[11]) / 1000;
                                maxDriftRate = double.Parse(results_Parsed[10]) / 1000;
                            }
                            break;
                        case (BTPacketType.BT_DH5):
                            if (results_Parsed[16] == "TRUE")
                            {
                                maxDrift = double.Parse(results_Parsed[18]) / 1000;
                                maxDriftRate = double.Parse(results_Parsed[17]) / 1000;
                            }
                            break;
                    }
                    break;
                default:
                    throw new WCNCustomException("BT packet type must be DH1, DH3 or DH5 to perform GFSK carrier frequency drift test.");
            }
        }

        /// <summary>
        /// Valid flag at index 2 and tolerance at 3, divided by 1000. Every GFSK type reads the
        /// same fields; packetType only decides whether the query is made at all.
        /// </summary>
        private void GetGFSKInitialCarrierFrequencyToleranceResults(bool hoppingMode, BTPacketType packetType, out double frequencyTolerance)
        {
            frequencyTolerance = -999;
            switch (packetType)
            {
                case (BTPacketType.BT_DH1):
                case (BTPacketType.BT_DH3):
                case (BTPacketType.BT_DH5):
                    if (hoppingMode)
                        WriteString("XRESULT IC,HOPONL");
                    else
                        WriteString("XRESULT IC,HOPOFFL");

                    string results = ReadString();
                    CheckError();

                    string[] results_Parsed = results.Split(',');

                    if (results_Parsed[2] == "TRUE")
                        frequencyTolerance = double.Parse(results_Parsed[3]) / 1000;
                    break;
                default:
                    throw new WCNCustomException("BT packet type must be DH1, DH3 or DH5 to perform GFSK initial carrier frequency tolerance test.");
            }
        }

        /// <summary>
        /// Always queries HOPOFFL, whatever the hopping setting was. With the flag at index 2 TRUE,
        /// deltaF1Avg (field 4) and deltaF2Max (field 5) are divided by 1000, while the ratio at
        /// field 7 is used as read.
        /// </summary>
        private void GetGFSKModulationCharacteristicsResults(BTPacketType packetType, out double deltaF1Avg, out double deltaF2Max, out double deltaF2byF1)
        {
            deltaF1Avg = -999;
            deltaF2Max = -999;
            deltaF2byF1 = -999;
            switch (packetType)
            {
                case (BTPacketType.BT_DH1):
                case (BTPacketType.BT_DH3):
                case (BTPacketType.BT_DH5):
                    WriteString("XRESULT MI,HOPOFFL");

                    string results = ReadString();
                    CheckError();

                    string[] results_Parsed = results.Split(',');

                    if (results_Parsed[2] == "TRUE")
                    {
                        deltaF1Avg = double.Parse(results_Parsed[4]) / 1000;
                        deltaF2Max = double.Parse(results_Parsed[5]) / 1000;
                        deltaF2byF1 = double.Parse(results_Parsed[7]);
                    }
                    break;
                default:
                    throw new WCNCustomException("BT packet type must be DH1, DH3 or DH5 to perform GFSK modulation characteristics test.");
            }
        }

        /// <summary>
        /// 2-DHx block: flag at 2, DEVM RMS, peak and 99% at 3-5, and initial, frequency and block
        /// errors at 7-9. 3-DHx block: flag at 11, DEVM at 12-14, errors at 16-18. No value is
        /// scaled. GFSK types throw before the query.
        /// </summary>
        private void GetEDR_CFS_ModulationAccuracyResults(bool hoppingMode, BTPacketType packetType, out double initialFreqError,
                                                                out double freqError, out double blockFreqError, out double devmRMS, out double devmPeak, out double devm99Percent)
        {
            initialFreqError = -999;
            freqError = -999;
            blockFreqError = -999;
            devmRMS = -999;
            devmPeak = -999;
            devm99Percent = -999;

            switch (packetType)
            {
                case (BTPacketType.BT_2_DH1):
                case (BTPacketType.BT_2_DH3):
                case (BTPacketType.BT_2_DH5):
                case (BTPacketType.BT_3_DH1):
                case (BTPacketType.BT_3_DH3):
                case (BTPacketType.BT_3_DH5):
                    if (hoppingMode)
                        WriteString("XRESULT ECM,HOPONL");
                    else
                        WriteString("XRESULT ECM,HOPOFFL");

                    string results = ReadString();
                    CheckError();

                    string[] results_Parsed = results.Split(',');
                    switch (packetType)
                    {
                        case (BTPacketType.BT_2_DH1):
                        case (BTPacketType.BT_2_DH3):
                        case (BTPacketType.BT_2_DH5):
                            if (results_Parsed[2] == "TRUE")
                            {
                                initialFreqError = double.Parse(results_Parsed[7]);
                                freqError = double.Parse(results_Parsed[8]);
                                blockFreqError = double.Parse(results_Parsed[9]);
                                devmRMS = double.Parse(results_Parsed[3]);
                                devmPeak = double.Parse(results_Parsed[4]);
                                devm99Percent = double.Parse(results_Parsed[5]);
                            }
                            break;
                        case (BTPacketType.BT_3_DH1):
                        case (BTPacketType.BT_3_DH3):
                        case (BTPacketType.BT_3_DH5):
                            if (results_Parsed[11] == "TRUE")
                            {
                                initialFreqError = double.Parse(results_Parsed[16]);
                                freqError = double.Parse(results_Parsed[17]);
                                blockFreqError = double.Parse(results_Parsed[18]);
                                devmRMS = double.Parse(results_Parsed[12]);
                                devmPeak = double.Parse(results_Parsed[13]);
                                devm99Percent = double.Parse(results_Parsed[14]);
                            }
                            break;
                    }
                    break;
                default:
                    throw new WCNCustomException("BT packet type must be 2DH1, 2DH3, 2DH5, 3DH1, 3DH3 or 3DH5 to perform EDR CFS modulation accuracy test.");
            }
        }

        /// <summary>
        /// Always queries HOPOFFL. 2-DHx reads its flag at 2 and the percentage at 5; 3-DHx reads
        /// its flag at 7 and the percentage at 10.
        /// </summary>
        private void GetEDRPhaseEncodingResults(BTPacketType packetType, out double packetsWithNoBitErrorsPercent)
        {
            packetsWithNoBitErrorsPercent = -999;
            switch (packetType)
            {
                case (BTPacketType.BT_2_DH1):
                case (BTPacketType.BT_2_DH3):
                case (BTPacketType.BT_2_DH5):
                case (BTPacketType.BT_3_DH1):
                case (BTPacketType.BT_3_DH3):
                case (BTPacketType.BT_3_DH5):
                    WriteString("XRESULT EDP,HOPOFFL");
                    string results = ReadString();
                    CheckError();

                    string[] results_Parsed = results.Split(',');
                    switch (packetType)
                    {
                        case (BTPacketType.BT_2_DH1):
                        case (BTPacketType.BT_2_DH3):
                        case (BTPacketType.BT_2_DH5):
                            if (results_Parsed[2] == "TRUE")
                                packetsWithNoBitErrorsPercent = double.Parse(results_Parsed[5]);
                            break;
                        case (BTPacketType.BT_3_DH1):
                        case (BTPacketType.BT_3_DH3):
                        case (BTPacketType.BT_3_DH5):
                            if (results_Parsed[7] == "TRUE")
                                packetsWithNoBitErrorsPercent = double.Parse(results_Parsed[10]);
                            break;
                    }
                    break;
                default:
                    throw new WCNCustomException("BT packet type must be 2DH1, 2DH3, 2DH5, 3DH1, 3DH3 or 3DH5 to perform EDR Phase Encoding test.");
            }
        }
        /// <summary>
        /// Reads the EPC result with ORESULT rather than XRESULT and requires field 1 to be TRUE.
        /// Maximum and minimum power and step come from fields 2-5 for GFSK, 8-11 for 2-DHx and
        /// 15-18 for 3-DHx. dynamicRange is maximum minus minimum rounded to three decimals, so 4.0
        /// and -28.5 give 32.5.
        /// </summary>
        private void GetEnhancedPowerControlResults(BTPacketType packetType, out PowerControlResults pcResults)
        {
            pcResults = new PowerControlResults();
            WriteString("ORESULT TEST,1,EPC");
            string results = ReadString();
            CheckError();
            // The literal "\\n" is a backslash followed by n, not a newline; this removes that
            // two-character text wherever it appears in the reply.
            string resultString = results.Replace("\\n", string.Empty);
            string[] resultArray = resultString.Split(',');
            if (resultArray[1] == "TRUE")
            {
                switch (packetType)
                {
                    case (BTPacketType.BT_DH1):
                    case (BTPacketType.BT_DH3):
                    case (BTPacketType.BT_DH5):
                        pcResults.maxPower = double.Parse(resultArray[2]);
                        pcResults.minPower = double.Parse(resultArray[3]);
                        pcResults.maxStep = double.Parse(resultArray[4]);
                        pcResults.minStep = double.Parse(resultArray[5]);
                        break;
                    case (BTPacketType.BT_2_DH1):
                    case (BTPacketType.BT_2_DH3):
                    case (BTPacketType.BT_2_DH5):
                        pcResults.maxPower = double.Parse(resultArray[8]);
                        pcResults.minPower = double.Parse(resultArray[9]);
                        pcResults.maxStep = double.Parse(resultArray[10]);
                        pcResults.minStep = double.Parse(resultArray[11]);
                        break;
                    case (BTPacketType.BT_3_DH1):
                    case (BTPacketType.BT_3_DH3):
                    case (BTPacketType.BT_3_DH5):
                        pcResults.maxPower = double.Parse(resultArray[15]);
                        pcResults.minPower = double.Parse(resultArray[16]);
                        pcResults.maxStep = double.Parse(resultArray[17]);
                        pcResults.minStep = double.Parse(resultArray[18]);
                        break;
                }
                pcResults.dynamicRange = System.Math.Round(pcResults.maxPower - pcResults.minPower, 3);
                pcResults.powerSteps = new List<double>();
                List<double> gfskSteps = new List<double>();
                List<double> _2DHxSteps = new List<double>();
                List<double> _3DHxSteps = new List<double>();
                // From field 24 on, the reply is read as pairs of modulation code and step value.
                // "0" goes to the GFSK list, "1" to 2-DHx, "2" to 3-DHx, and any other code is
                // skipped. For example, fields 24-27 holding "0,-4.1,1,-3.9" give GFSK [-4.1] and
                // 2-DHx [-3.9]. Only the list for the requested type is returned.
                for (int i = 24; i < resultArray.Length; i = i + 2)
                {
                    if (resultArray[i].Equals("0"))
                    {
                        gfskSteps.Add(double.Parse(resultArray[i + 1]));
                    }
                    else if (resultArray[i].Equals("1"))
                    {
                        _2DHxSteps.Add(double.Parse(resultArray[i + 1]));
                    }
                    else if (resultArray[i].Equals("2"))
                    {
                        _3DHxSteps.Add(double.Parse(resultArray[i + 1]));
                    }
                }
                switch (packetType)
                {
                    case (BTPacketType.BT_DH1):
                    case (BTPacketType.BT_DH3):
                    case (BTPacketType.BT_DH5):
                        pcResults.powerSteps = gfskSteps;
                        break;
                    case (BTPacketType.BT_2_DH1):
                    case (BTPacketType.BT_2_DH3):
                    case (BTPacketType.BT_2_DH5):
                        pcResults.powerSteps = _2DHxSteps;
                        break;
                    case (BTPacketType.BT_3_DH1):
                    case (BTPacketType.BT_3_DH3):
                    case (BTPacketType.BT_3_DH5):
                        pcResults.powerSteps = _3DHxSteps;
                        break;
                }
            }
        }
        /// <summary>
        /// Valid flag at field 1, then maximum and minimum power and step at 3-6. Field 8 holds the
        /// number of steps, which are read from field 9 on, so a count of 3 reads fields 9, 10 and
        /// 11. If the flag is not TRUE, the returned object keeps its default values.
        /// </summary>
        private void GetPowerControlResults(BTPacketType packetType, out PowerControlResults pcResults)
        {
            pcResults = new PowerControlResults();
            WriteString("ORESULT TEST,1,PC");
            string results = ReadString();
            CheckError();
            string resultString = results.Replace("\\n", string.Empty);
            string[] resultArray = resultString.Split(',');
            if (resultArray[1] == "TRUE")
            {
                pcResults.maxPower = double.Parse(resultArray[3]);
                pcResults.minPower = double.Parse(resultArray[4]);
                pcResults.maxStep = double.Parse(resultArray[5]);
                pcResults.minStep = double.Parse(resultArray[6]);
                pcResults.dynamicRange = System.Math.Round(pcResults.maxPower - pcResults.minPower, 3);
                pcResults.powerSteps = new List<double>();
                for (int i = 0; i < int.Parse(resultArray[8]); i++)
                {
                    pcResults.powerSteps.Add(double.Parse(resultArray[9 + i]));
                }
            }
        }

        /// <summary>
        /// 2-DHx reads its flag at 2, GFSK power at 14, DPSK power at 22 and relative power at 5.
        /// 3-DHx reads its flag at 7, with the same values at 18, 26 and 10. A field that does not
        /// parse throws WCNCustomException naming the value, not the FormatException that
        /// double.Parse would raise.
        /// </summary>
        private void GetEDRRelativePowerResults(bool hoppingMode, BTPacketType packetType, out double gfskPower, out double dpskPower, out double relativePower)
        {
            gfskPower = -999;
            dpskPower = -999;
            relativePower = -999;
            switch (packetType)
            {
                case (BTPacketType.BT_2_DH1):
                case (BTPacketType.BT_2_DH3):
                case (BTPacketType.BT_2_DH5):
                case (BTPacketType.BT_3_DH1):
                case (BTPacketType.BT_3_DH3):
                case (BTPacketType.BT_3_DH5):
                    if (hoppingMode)
                        WriteString("XRESULT ERP, HOPONLMAX,2");
                    else
                        WriteString("XRESULT ERP, HOPOFFLMAX,2");

                    string results = ReadString();
                    CheckError();

                    string[] results_Parsed = results.Split(',');
                    switch (packetType)
                    {
                        case (BTPacketType.BT_2_DH1):
                        case (BTPacketType.BT_2_DH3):
                        case (BTPacketType.BT_2_DH5):
                            if (results_Parsed[2] == "TRUE")
                            {
                                if (!double.TryParse(results_Parsed[14], out gfskPower))
                                {
                                    throw new WCNCustomException("Failed to parse result string of GFSK power from the test box");
                                }
                                if (!double.TryParse(results_Parsed[22], out dpskPower))
                                {
                                    throw new WCNCustomException("Failed to parse result string of EDR power from the test box");
                                }
                                if (!double.TryParse(results_Parsed[5], out relativePower))
                                {
                                    throw new WCNCustomException("Failed to parse result string of relative power from the test box");
                                }
                            }
                            break;
                        case (BTPacketType.BT_3_DH1):
                        case (BTPacketType.BT_3_DH3):
                        case (BTPacketType.BT_3_DH5):
                            if (results_Parsed[7] == "TRUE")
                            {
                                if (!double.TryParse(results_Parsed[18], out gfskPower))
                                {
                                    throw new WCNCustomException("Failed to parse result string of GFSK power from the test box");
                                }

                                if (!double.TryParse(results_Parsed[26], out dpskPower))
                                {
                                    throw new WCNCustomException("Failed to parse result string of EDR power from the test box");
                                }
                                if (!double.TryParse(results_Parsed[10], out relativePower))
                                {
                                    throw new WCNCustomException("Failed to parse result string of relative power from the test box");
                                }
                            }
                            break;
                    }
                    break;
                default:
                    throw new WCNCustomException("BT packet type must be 2DH1, 2DH3, 2DH5, 3DH1, 3DH3 or 3DH5 to perform EDR Relative Power test.");
            }
        }

        /// <summary>
        /// Reads maximum and minimum guard time for the EDR rate, averages them and multiplies by
        /// 1,000,000. For example, maximum 5.1e-6 and minimum 4.9e-6 give 5.0. If the flag is not
        /// TRUE, both stay -999 and the result becomes -999 x 1,000,000, which is -999,000,000.
        /// </summary>
        private void GetEDRGuardTimeResults(BTPacketType packetType, out double guardTime)
        {
            guardTime = -999;
            double minGuardTime = -999;
            double maxGuardTime = -999;

            switch (packetType)
            {
                case (BTPacketType.BT_2_DH1):
                case (BTPacketType.BT_2_DH3):
                case (BTPacketType.BT_2_DH5):
                case (BTPacketType.BT_3_DH1):
                case (BTPacketType.BT_3_DH3):
                case (BTPacketType.BT_3_DH5):
                    WriteString("XRESULT EGT, HOPOFFL,2");
                    string results = ReadString();
                    results = results.Replace("\\n", string.Empty);
                    CheckError();

                    string[] results_Parsed = results.Split(',');
                    switch (packetType)
                    {
                        case (BTPacketType.BT_2_DH1):
                        case (BTPacketType.BT_2_DH3):
                        case (BTPacketType.BT_2_DH5):
                            if (results_Parsed[2] == "TRUE")
                            {
                                if (!double.TryParse(results_Parsed[3], out maxGuardTime))
                                {
                                    throw new WCNCustomException("Failed to parse result string of EDR MaxGuardTime from the test box");
                                }
                                if (!double.TryParse(results_Parsed[4], out minGuardTime))
                                {
                                    throw new WCNCustomException("Failed to parse result string of EDR MinGuardTime from the test box");
                                }
                            }
                            break;
                        case (BTPacketType.BT_3_DH1):
                        case (BTPacketType.BT_3_DH3):
                        case (BTPacketType.BT_3_DH5):
                            if (results_Parsed[8] == "TRUE")
                            {
                                if (!double.TryParse(results_Parsed[9], out maxGuardTime))
                                {
                                    throw new WCNCustomException("Failed to parse result string of EDR MaxGuardTime from the test box");
                                }
                                if (!double.TryParse(results_Parsed[10], out minGuardTime))
                                {
                                    throw new WCNCustomException("Failed to parse result string of EDR MinGuardTime from the test box");
                                }
                            }
                            break;
                    }
                    guardTime = (minGuardTime + maxGuardTime) / 2;
                    guardTime = guardTime * 1000000;
                    break;
                default:
                    throw new WCNCustomException("BT packet type must be 2DH1, 2DH3, 2DH5, 3DH1, 3DH3 or 3DH5 to perform EDR Relative Power test.");
            }
        }

        /// <summary>
        /// For 2-DHx the flag is at 2, sync bit errors at 4 and trailer bit errors at 7. For 3-DHx
        /// the flag is at 10, with the errors at 12 and 15. Values are used as read, without
        /// scaling.
        /// </summary>
        private void GetEDRSyncAndTrailerResults(BTPacketType packetType, out double syncbiterror, out double trailerbiterror)
        {
            syncbiterror = -999;
            trailerbiterror = -999;

            WriteString("XRESULT EST, HOPOFFL,2");

            switch (packetType)
            {
                case (BTPacketType.BT_2_DH1):
                case (BTPacketType.BT_2_DH3):
                case (BTPacketType.BT_2_DH5):
                case (BTPacketType.BT_3_DH1):
                case (BTPacketType.BT_3_DH3):
                case (BTPacketType.BT_3_DH5):
                    string results = ReadString();
                    results = results.Replace("\\n", string.Empty);
                    CheckError();

                    string[] results_Parsed = results.Split(',');
                    switch (packetType)
                    {
                        case (BTPacketType.BT_2_DH1):
                        case (BTPacketType.BT_2_DH3):
                        case (BTPacketType.BT_2_DH5):
                            if (results_Parsed[2] == "TRUE")
                            {
                                if (!double.TryParse(results_Parsed[4], out syncbiterror))
                                {
                                    throw new WCNCustomException("Failed to parse result string of EDR syncbiterror from the test box");
                                }
                                if (!double.TryParse(results_Parsed[7], out trailerbiterror))
                                {
                                    throw new WCNCustomException("Failed to parse result string of EDR trailerbiterror from the test box");
                                }
                            }
                            break;
                        case (BTPacketType.BT_3_DH1):
                        case (BTPacketType.BT_3_DH3):
                        case (BTPacketType.BT_3_DH5):
                            if (results_Parsed[10] == "TRUE")
                            {
                                if (!double.TryParse(results_Parsed[12], out syncbiterror))
                                {
                                    throw new WCNCustomException("Failed to parse result string of EDR syncbiterror from the test box");
                                }
                                if (!double.TryParse(results_Parsed[15], out trailerbiterror))
                                {
                                    throw new WCNCustomException("Failed to parse result string of EDR trailerbiterror from the test box");
                                }
                            }
                            break;
                    }
                    break;
                default:
                    throw new WCNCustomException("BT packet type must be 2DH1, 2DH3, 2DH5, 3DH1, 3DH3 or 3DH5 to perform EDR Synchronization Sequence and Trailer test.");
            }
        }

        /// <summary>
        /// GFSK types throw before any query. The query uses HOPONANY or HOPOFFL according to the
        /// last SetHoppingState. For 2-DHx the flag is field 2, with values at 3-6, the pass text
        /// at 8, and more values at 16-18 and 22. For 3-DHx the flag is field 9, with values at
        /// 10-13, the pass text at 15, and more values at 19-21 and 23.
        /// </summary>
        private void GetEDRBERFloorResults(BTPacketType packetType, out EDRBERFloorResults edrBERFloorResults)
        {
            edrBERFloorResults = new EDRBERFloorResults();

            switch (packetType)
            {
                case (BTPacketType.BT_DH1):
                case (BTPacketType.BT_DH3):
                case (BTPacketType.BT_DH5):
                    throw new WCNCustomException("BT packet type can not be DH1, DH3 or DH5 to perform EDR BER Floor sensitivity test.");
            }


            switch (this.hoppingOptions)
            {
                case (BT_HoppingOptions.ON):
                    this.WriteString("XRESULT EFS, HOPONANY,2");
                    break;
                case (BT_HoppingOptions.OFF):
                    this.WriteString("XRESULT EFS, HOPOFFL,2");
                    break;
            }



            string results = this.ReadString();
            results = results.Replace("\\n", string.Empty);
            CheckError();

            string[] results_Parsed = results.Split(',');
            switch (packetType)
            {
                case (BTPacketType.BT_2_DH1):
                case (BTPacketType.BT_2_DH3):
                case (BTPacketType.BT_2_DH5):
                    if (results_Parsed[2] == "TRUE")
                    {
                        edrBERFloorResults.validResult = true;
                        if (!double.TryParse(results_Parsed[3], out edrBERFloorResults.OverallBER))
                        {
                            throw new WCNCustomException("Failed to parse result string of overall BER from the test box");
                        }
                        if (!double.TryParse(results_Parsed[4], out edrBERFloorResults.BitsInError))
                        {
                            throw new WCNCustomException("Failed to parse result string of bit in error from the test box");
                        }
                        if (!double.TryParse(results_Parsed[5], out edrBERFloorResults.PacketsSent))
                        {
                            throw new WCNCustomException("Failed to parse result string of packets sent from the test box");
                        }

                        if (!double.TryParse(results_Parsed[6], out edrBERFloorResults.PktsInError))
                        {
                            throw new WCNCustomException("Failed to parse result string of packets in error from the test box");
                        }

                        if (results_Parsed[8] == "PASS")
                            edrBERFloorResults.passFail = true;
                        else
                            edrBERFloorResults.passFail = false;

                        if (!double.TryParse(results_Parsed[16], out edrBERFloorResults.OverallCRCFER))
                        {
                            throw new WCNCustomException("Failed to parse result string of overall CRC FER from the test box");
                        }
                        if (!double.TryParse(results_Parsed[17], out edrBERFloorResults.OverallLengthFER))
                        {
                            throw new WCNCustomException("Failed to parse result string of overall length FER from the test box");
                        }
                        if (!double.TryParse(results_Parsed[18], out edrBERFloorResults.OverallLostPktsFER))
                        {
                            throw new WCNCustomException("Failed to parse result string of overall lost packets FER from the test box");
                        }
                        if (!double.TryParse(results_Parsed[22], out edrBERFloorResults.PacektsReceived))
                        {
                            throw new WCNCustomException("Failed to parse result string of packets received from the test box");
                        }
                    }
                    else
                    {
                        // An invalid block sets every numeric field to -999 except
                        // PacektsReceived, which is set to 0, and validResult and passFail are set
                        // to false.
                        edrBERFloorResults.validResult = false;
                        edrBERFloorResults.OverallBER = -999;
                        edrBERFloorResults.BitsInError = -999;
                        edrBERFloorResults.PacketsSent = -999;
                        edrBERFloorResults.PktsInError = -999;
                        edrBERFloorResults.passFail = false;
                        edrBERFloorResults.OverallCRCFER = -999;
                        edrBERFloorResults.OverallLengthFER = -999;
                        edrBERFloorResults.OverallLostPktsFER = -999;
                        edrBERFloorResults.PacektsReceived = 0;
                    }
                    break;
                case (BTPacketType.BT_3_DH1):
                case (BTPacketType.BT_3_DH3):
                case (BTPacketType.BT_3_DH5):
                    if (results_Parsed[9] == "TRUE")
                    {
                        edrBERFloorResults.validResult = true;
                        if (!double.TryParse(results_Parsed[10], out edrBERFloorResults.OverallBER))
                        {
                            throw new WCNCustomException("Failed to parse result string of overall BER from the test box");
                        }
                        if (!double.TryParse(results_Parsed[11], out edrBERFloorResults.BitsInError))
                        {
                            throw new WCNCustomException("Failed to parse result string of bit in error from the test box");
                        }
                        if (!double.TryParse(results_Parsed[12], out edrBERFloorResults.PacketsSent))
                        {
                            throw new WCNCustomException("Failed to parse result string of packets sent from the test box");
                        }
                        if (!double.TryParse(results_Parsed[13], out edrBERFloorResults.PktsInError))
                        {
                            throw new WCNCustomException("Failed to parse result string of packets in error from the test box");
                        }
                        if (results_Parsed[15] == "PASS")
                            edrBERFloorResults.passFail = true;
                        else
                            edrBERFloorResults.passFail = false;
                        if (!double.TryParse(results_Parsed[19], out edrBERFloorResults.OverallCRCFER))
                        {
                            throw new WCNCustomException("Failed to parse result string of overall CRC FER from the test box");
                        }
                        if (!double.TryParse(results_Parsed[20], out edrBERFloorResults.OverallLengthFER))
                        {
                            throw new WCNCustomException("Failed to parse result string of overall length FER from the test box");
                        }
                        if (!double.TryParse(results_Parsed[21], out edrBERFloorResults.OverallLostPktsFER))
                        {
                            throw new WCNCustomException("Failed to parse result string of overall lost packets FER from the test box");
                        }
                        if (!double.TryParse(results_Parsed[23], out edrBERFloorResults.PacektsReceived))
                        {
                            throw new WCNCustomException("Failed to parse result string of packets received from the test box");
                        }
                    }
                    else
                    {
                        edrBERFloorResults.validResult = false;
                        edrBERFloorResults.OverallBER = -999;
                        edrBERFloorResults.BitsInError = -999;
                        edrBERFloorResults.PacketsSent = -999;
                        edrBERFloorResults.PktsInError = -999;
                        edrBERFloorResults.passFail = false;
                        edrBERFloorResults.OverallCRCFER = -999;
                        edrBERFloorResults.OverallLengthFER = -999;
                        edrBERFloorResults.OverallLostPktsFER = -999;
                        edrBERFloorResults.PacektsReceived = 0;
                    }
                    break;
            }
        }

        /// <summary>
        /// Starts an inquiry, polls IsInquiryCompleted every 100 ms and gives up once the elapsed
        /// seconds pass 40. On completion it reads INQRSP? and loads field 1 of the reply, the
        /// device address in the format noted below, as the EUT address. A reply of "0" followed by
        /// the text backslash-n means no device was found and returns false; a timeout also returns
        /// false.
        /// </summary>
        private bool InquireDUTBluetoothAddress()
        {
            bool result = false;
            int maxToMaxInquiryAttempts = 40;

            ///Start the INQUIRY procedure to get peer device's address
            ///
            CheckError();

            //Start Inquiry
            WriteString("INQUIRY");
            CheckError();

            Stopwatch timer = new Stopwatch();
            timer.Start();
            do//Wait for Inquiry to complete
            {
                //Poll Inquiry status
                if (IsInquiryCompleted())
                {
                    // get the device Bluetooth Address
                    CheckError();
                    WriteString("INQRSP?");

                    string deviceBluetoothAddress = ReadString();
                    if (deviceBluetoothAddress == "0\\n")
                    {
                        result = false;
                        break;
                    }
                    result = true;
                    // INQRSP returns 0 if inquiry did not find any devices
                    // format is <number_of_devices_found>,<device_address>,<device_name>,<RSSI_value>
                    string[] testBoxResult = deviceBluetoothAddress.Split(',');
                    // Field 1 sits after the device count in the noted reply format. A reply with
                    // no comma would make this index throw IndexOutOfRangeException.
                    SetAddressEUT(testBoxResult[1]);
                    break;
                }
                else
                {
                    System.Threading.Thread.Sleep(100);
                    TimeSpan time = timer.Elapsed;
                    if (time.Seconds > maxToMaxInquiryAttempts)
                    {
                        break;
                    }
                }
            } while (true);
            return result;
        }
        /// <summary>
        /// Turns every test of the script off and then enables only the requested one, so tests
        /// selected by an earlier measurement do not run with it. For example, BT_OP with script 3
        /// writes "SCPTCFG 3,ALLTSTS,OFF" and then "SCPTCFG 3,OP,ON". Only the second write is
        /// followed by CheckError.
        /// </summary>
        private void ConfigureScript(BT_TestType testType)
        {
            StringBuilder commandstring = new StringBuilder();
            commandstring.Append("SCPTCFG ");
            commandstring.Append(scriptNumber + ",");
            WriteString(commandstring.ToString() + "ALLTSTS,OFF");
            switch (testType)
            {

                case (BT_TestType.BT_OP):
                    commandstring.Append("OP,");
                    break;
                case (BT_TestType.BT_PC):
                    commandstring.Append("PC,");
                    break;
                case (BT_TestType.BT_EPC):
                    commandstring.Append("EPC,");
                    break;
                case (BT_TestType.BT_MI):
                    commandstring.Append("MI,");
                    break;
                case (BT_TestType.BT_IC):
                    commandstring.Append("IC,");
                    break;
                case (BT_TestType.BT_CD):
                    commandstring.Append("CD,");
                    break;
                case (BT_TestType.BT_SS):
                    commandstring.Append("SS,");
                    break;
                case (BT_TestType.BT_MS):
                    commandstring.Append("MS,");
                    break;
                case (BT_TestType.BT_MP):
                    commandstring.Append("MP,");
                    break;
                case (BT_TestType.BT_ERP):
                    commandstring.Append("ERP,");
                    break;
                case (BT_TestType.BT_ECM):
                    commandstring.Append("ECM,");
                    break;
                case (BT_TestType.BT_EDP):
                    commandstring.Append("EDP,");
                    break;
                case (BT_TestType.BT_EGT):
                    commandstring.Append("EGT,");
                    break;
                case (BT_TestType.BT_EST):
                    commandstring.Append("EST,");
                    break;
                case (BT_TestType.BT_EBS):
                    commandstring.Append("EBS,");
                    break;
                case (BT_TestType.BT_EFS):
                    commandstring.Append("EFS,");
                    break;
                case (BT_TestType.BT_EMP):
                    commandstring.Append("EMP,");
                    break;
                case (BT_TestType.BT_MA):
                    commandstring.Append("ECM,");
                    break;
                case (BT_TestType.BT_ALL):
                    commandstring.Append("ALLTSTS,");
                    break;
                case (BT_TestType.LE_OP):
                    commandstring.Append("LEOP,");
                    break;
                case (BT_TestType.LE_ICD):
                    commandstring.Append("LEICD,");
                    break;
                case (BT_TestType.LE_MI):
                    commandstring.Append("LEMI,");
                    break;
                case (BT_TestType.LE_SS):
                    commandstring.Append("LESS,");
                    break;
                case (BT_TestType.LE_MP):
                    commandstring.Append("LEMP,");
                    break;
                case (BT_TestType.LE_PER):
                    commandstring.Append("LEPRI,");
                    break;
            }
            commandstring.Append("ON");
            WriteString(commandstring.ToString());
            CheckError();
        }

        /// <summary>
        /// Turns LFREQSEL on and MFREQSEL and HFREQSEL off under the current prefix, each write
        /// checked. The channel setters here write only the L-prefixed fields LTXFREQ, LRXFREQ and
        /// LFREQ, which this selection keeps active.
        /// </summary>
        private void EnableChannel()
        {
            StringBuilder commandstring = new StringBuilder();
            commandstring.Append(configCommand + scriptNumber + ",");
            commandstring.Append("LFREQSEL,");
            commandstring.Append("ON");
            WriteString(commandstring.ToString());
            CheckError();

            commandstring = new StringBuilder();
            commandstring.Append(configCommand + scriptNumber + ",");
            commandstring.Append("MFREQSEL,");
            commandstring.Append("OFF");
            WriteString(commandstring.ToString());
            CheckError();

            commandstring = new StringBuilder();
            commandstring.Append(configCommand + scriptNumber + ",");
            commandstring.Append("HFREQSEL,");
            commandstring.Append("OFF");
            WriteString(commandstring.ToString());
            CheckError();
        }


        #region IWCN_InstrumentInterface
        /// <summary>
        /// Throws WCNCustomException after setting the out handle to null. WaveformGenerationStart
        /// and WaveformGenerationStop throw the same exception.
        /// </summary>
        public void LoadArbWaveformFile(WLAN_RATE rate, string waveFileNamePath, double samplingRateHz, double percentageOfFullScale, out string wavefileMemoryHandle)
        {
            wavefileMemoryHandle = null;

            throw new WCNCustomException("This test instrument does not support Arbitrary Waveform generation.");
        }

        public void WaveformGenerationStart(string wavefileMemoryHandle, int CHAIN_MASK, double signalLeveldBm, double frequencyHz, int numOfFramesZeroForContinuous)
        {
            throw new WCNCustomException("This test instrument does not support Arbitrary Waveform generation.");
        }

        public bool WaveformGenerationStop(bool forceStop)
        {
            throw new WCNCustomException("This test instrument does not support Arbitrary Waveform generation.");
        }

        private void CheckQSPRStopOrAbort()
        {
        }
        #endregion
        /// <summary>
        /// Classic output power measurement. GFSK types run the OP test with fixed limits; every
        /// other type runs ERP with PTXLEV MAX and ERP limits. The order is script select and mode,
        /// default power, test prefix, hopping, path table, channels, packet count, packet type,
        /// ConfigureScript, RunScript and then GetOutputPowerResults. SetTestType must stay ahead
        /// of every prefix-based setter. BT_Longest goes to the ERP branch and gets no packet-type
        /// command.
        /// </summary>
        public double MeasureOutputPower(int txChannel, int rxChannel, BTPacketType packetType, bool hoppingMode, double txPowerLeveldBm, int numberOfPackets, double pathLossdB)
        {
            double outputPowerResult = -999;
            SetScript();
            SetScriptMode();
            SetDefaultTxPwrLvl(txPowerLeveldBm);
            switch (packetType)
            {
                case (BTPacketType.BT_DH1):
                case (BTPacketType.BT_DH3):
                case (BTPacketType.BT_DH5):
                    SetTestType(BT_TestType.BT_OP);
                    SetOPLimits();

                    break;
                default:
                    SetTestType(BT_TestType.BT_ERP);
                    SetMaxMinOutputPower();
                    break;
            }
            SetHoppingState(hoppingMode);
            SetStationCalibrationPathLoss(txChannel, rxChannel, pathLossdB);
            SetTxChannel(txChannel);
            SetRxChannel(rxChannel);
            EnableChannel();
            SetNumPackets(numberOfPackets);
            // Each EDR case turns on only the rate that matches the packet type and switches the
            // other rate off.
            switch (packetType)
            {
                case (BTPacketType.BT_DH1):
                case (BTPacketType.BT_DH3):
                case (BTPacketType.BT_DH5):
                    SetGFSKPacketType(packetType);
                    break;
                case (BTPacketType.BT_2_DH1):
                case (BTPacketType.BT_2_DH3):
                case (BTPacketType.BT_2_DH5):
                    SetEDRPktType(2, packetType);
                    SetEDRPktType(3, BTPacketType.BT_OFF);
                    break;
                case (BTPacketType.BT_3_DH1):
                case (BTPacketType.BT_3_DH3):
                case (BTPacketType.BT_3_DH5):
                    SetEDRPktType(2, BTPacketType.BT_OFF);
                    SetEDRPktType(3, packetType);
                    break;

            }
            switch (packetType)
            {
                case (BTPacketType.BT_DH1):
                case (BTPacketType.BT_DH3):
                case (BTPacketType.BT_DH5):
                    ConfigureScript(BT_TestType.BT_OP);
                    break;
                default:
                    ConfigureScript(BT_TestType.BT_ERP);
                    SetERPLimits();
                    break;
            }
            RunScript();
            outputPowerResult = GetOutputPowerResults(hoppingMode, packetType);
            return outputPowerResult;
        }
        /// <summary>
        /// Returns true at once if *INS? already shows a link. Otherwise each attempt sets the
        /// address source to manual, then uses the given address or runs an inquiry. Once an
        /// address is known it sends Connect and polls IsConnected until connectionTimeoutSeconds
        /// pass. On success it sends GETEUTFEAT without reading a reply and leaves the loop. A
        /// failed attempt resets the tester with *RST before the next one. With numOfAttempts at 0
        /// it returns false without trying.
        /// </summary>
        public bool MakeBTConnection(double defaultPowerLeveldBm, string bluetoothAddress, int numOfAttempts, double pathLossdB)
        {
            bool success = false;
            SetDefaultTxPwrLvl(defaultPowerLeveldBm);
            // Fixed offsets are written negative here, so a loss of 3 dB becomes "FIXEDOFF
            // 3,-3DB".
            SetFixedPathloss(-1 * pathLossdB);

            if (IsConnected())
            {
                return true;
            }
            // configured is declared outside the loop and never reset. After one address has been
            // loaded, later attempts go straight to Connect even if their own inquiry fails.
            bool configured = false;
            for (int i = 0; i < numOfAttempts; i++)
            {
                WriteString(@"SYSCFG EUTSRCE,Manual");
                if (!string.IsNullOrEmpty(bluetoothAddress))
                {
                    SetAddressEUT(bluetoothAddress);
                    configured = true;
                }
                else
                {
                    if (!InquireDUTBluetoothAddress())
                    {
                        if (i - 1 == numOfAttempts)
                        {
                            throw new WCNCustomException("Failed to inquire Bluetooth Device Under Test, Inquiry attempts done : " + (i + 1).ToString());
                        }
                    }
                    else
                    {
                        configured = true;
                    }
                }
                if (configured == true)
                {
                    WriteString("Connect");
                    // The timer starts at Connect, so time spent on an inquiry does not count
                    // against the connection window.
                    Stopwatch watch = new Stopwatch();
                    watch.Start();
                    while (!success)
                    {
                        CheckQSPRStopOrAbort();
                        if (IsConnected())
                        {
                            success = true;
                            WriteString("GETEUTFEAT");
                        }
                        if (watch.Elapsed.TotalSeconds > connectionTimeoutSeconds)
                        {
                            break;
                        }
                        Thread.Sleep(threadWaitingforConnection);
                    }
                }
                if (success)
                {
                    break;
                }
                else
                {
                    ResetTestBox(true);
                }
            }

            return success;
        }
        /// <summary>
        /// Does nothing when reset is false; otherwise it sends *RST and pauses for
        /// resetWaitTimeMs.
        /// </summary>
        public void ResetTestBox(bool reset)
        {
            if (reset)
            {
                WriteString("*RST");
                System.Threading.Thread.Sleep(resetWaitTimeMs);
            }
        }
        /// <summary>
        /// Returns the raw *IDN? reply unparsed, without the mode, script and capability setup that
        /// ConnectToTester performs.
        /// </summary>
        public void InitializeTester(out string testerDetails)
        {
            WriteString("*IDN?");
            string idnAcq = ReadString();
            testerDetails = idnAcq;
        }
        /// <summary>
        /// First half of a receiver test: it configures the tester but runs nothing. DH1 selects
        /// SS; DH3, DH5 and Longest select MS; EDR types select EBS; anything else throws. The
        /// chosen test is stored in testType and the packet type in packetTypeForSensitivity for
        /// MeasureGFSK_BER_FER. Under SS the DH1 path writes no packet-type command. Every path
        /// that does not throw returns true.
        /// </summary>
        public bool SetupRxSensitivity(int rxChannel, int txChannel, BTPacketType packetType, bool Dirty, bool hoppingMode,
                                        double txPowerLeveldBm, int numberOfPackets, double pathLossdB, double rxPowerdBm,
                                        double berLimitPercent, double ferLimitPercent, double lprLimit)
        {
            SetScript();
            SetScriptMode();
            SetDefaultTxPwrLvl(txPowerLeveldBm);

            testType = BT_TestType.BT_SS;

            if (packetType == BTPacketType.BT_DH1)
            {
                testType = BT_TestType.BT_SS;
            }
            else if (packetType == BTPacketType.BT_DH3 || packetType == BTPacketType.BT_DH5 || packetType == BTPacketType.BT_Longest)
            {
                testType = BT_TestType.BT_MS;
            }
            else if (packetType == BTPacketType.BT_2_DH1 || packetType == BTPacketType.BT_2_DH3 || packetType == BTPacketType.BT_2_DH5 ||
                                packetType == BTPacketType.BT_3_DH1 || packetType == BTPacketType.BT_3_DH3 || packetType == BTPacketType.BT_3_DH5)
            {
                testType = BT_TestType.BT_EBS;
            }
            else
            {
                throw new WCNCustomException("Invalid packet type");
            }
            //Set test type (sensitivity)
            SetTestType(testType);

            //Setting packet type
            if (testType == BT_TestType.BT_MS)
                SetGFSKPacketType(packetType);
            else if (testType == BT_TestType.BT_EBS)
            {
                switch (packetType)
                {
                    case (BTPacketType.BT_2_DH1):
                    case (BTPacketType.BT_2_DH3):
                    case (BTPacketType.BT_2_DH5):
                        SetEDRPktType(2, packetType);
                        SetEDRPktType(3, BTPacketType.BT_OFF);
                        break;
                    case (BTPacketType.BT_3_DH1):
                    case (BTPacketType.BT_3_DH3):
                    case (BTPacketType.BT_3_DH5):
                        SetEDRPktType(2, BTPacketType.BT_OFF);
                        SetEDRPktType(3, packetType);
                        break;
                }
            }

            //Configure hopping
            SetHoppingState(hoppingMode);
            //Configure Path Loss
            SetStationCalibrationPathLoss(txChannel, rxChannel, pathLossdB);
            //Configure Tx Channel
            SetTxChannel(txChannel);
            //Configure Rx Channel
            SetRxChannel(rxChannel);
            //Enable RX channel
            EnableChannel();

            if (testType == BT_TestType.BT_EBS)
            {
                // The percent limit is multiplied by 100 for THERR, so 0.1 becomes 10, and any
                // result below 1 is raised to 1; for example, 0.005 gives 0.5 and is written as 1.
                berLimitPercent = berLimitPercent / 100 * 10000;
                if (berLimitPercent < 1)
                    berLimitPercent = 1;

                string command = string.Format(configCommand + scriptNumber + ",THERR," + berLimitPercent);
                WriteString(command);
                CheckError();

                command = string.Format(configCommand + scriptNumber + ",TTERR," + berLimitPercent / 100 * 10000);
                WriteString(command);
                CheckError();
            }
            else
            {
                SetBERLimit(berLimitPercent);
                SetFERLimit(ferLimitPercent);
            }

            //Configure Num of Packets
            switch (packetType)
            {
                case (BTPacketType.BT_DH1):
                case (BTPacketType.BT_DH3):
                case (BTPacketType.BT_DH5):
                    SetNumPackets(numberOfPackets);
                    break;
                default:
                    // EDR types are sized by bit counts instead of a packet count, and both the
                    // threshold and total counts are derived from the same numberOfPackets here.
                    SetThresholdBitCount(packetType, numberOfPackets);
                    SetTotalBitCount(packetType, numberOfPackets);
                    break;
            }


            //Setting Setting Dirty Transmitter
            SetDirtyTransmitter(Dirty);

            //Setting Signal Amplitude of the RX
            SetRxPowerLeveldBm(rxPowerdBm);

            ConfigureScript(testType);
            // Stored last, so a setup that throws earlier keeps the previous packet type here
            // while testType has already changed.
            this.packetTypeForSensitivity = packetType;
            return true;
        }
        /// <summary>
        /// Second half of the receiver test. It re-applies the packet or bit count, writes the
        /// level, runs the script configured by SetupRxSensitivity and parses the result chosen by
        /// testType and hoppingOptions. EBS is always read with HOPOFFL. BER, FER, LPR and CRC
        /// start at -999. validResult and passFail stay false unless the valid flag reads TRUE.
        /// </summary>
        public void MeasureGFSK_BER_FER(double rxPowerdBm, int numberOfPackets, out GFSKSensitivityResults rxGFSKResults)
        {
            rxGFSKResults = new GFSKSensitivityResults();
            rxGFSKResults.OverallBER = -999;
            rxGFSKResults.OverallFER = -999;
            rxGFSKResults.LPR = -999;
            rxGFSKResults.CRC = -999;
            rxGFSKResults.HEC = 0;

            switch (packetTypeForSensitivity)
            {
                case (BTPacketType.BT_DH1):
                case (BTPacketType.BT_DH3):
                case (BTPacketType.BT_DH5):
                    SetNumPackets(numberOfPackets);
                    break;
                default:
                    SetThresholdBitCount(packetTypeForSensitivity, numberOfPackets);
                    SetTotalBitCount(packetTypeForSensitivity, numberOfPackets);
                    break;
            }

            // Levels at or below -90 dBm switch the script to the PAD offset and fold the pad and
            // stored path loss into the written level. For example, -95 with tempPathLoss 3
            // becomes -95 - 30 + 3 = -122.
            if (rxPowerdBm <= -90)
            {
                WriteString("PATHOFF " + scriptNumber + ",PAD");
                WriteString("FIXEDOFF " + scriptNumber + "," + padValue);
                rxPowerdBm = rxPowerdBm + padValue + tempPathLoss;
            }

            SetRxPowerLeveldBm(rxPowerdBm);
            RunScript();

            string command = "";
            switch (testType)
            {
                case (BT_TestType.BT_SS):
                    command = "SS";
                    switch (hoppingOptions)
                    {
                        case (BT_HoppingOptions.ON):
                            command = command + ",HOPONANY";
                            break;
                        case (BT_HoppingOptions.OFF):
                            command = command + ",HOPOFFL";
                            break;
                    }
                    break;
                case (BT_TestType.BT_MS):
                    command = "MS";
                    switch (hoppingOptions)
                    {
                        case (BT_HoppingOptions.ON):
                            command = command + ",HOPONANY";
                            break;
                        case (BT_HoppingOptions.OFF):
                            command = command + ",HOPOFFL";
                            break;
                    }
                    break;
                case (BT_TestType.BT_EBS):
                    command = "EBS";
                    command = command + ",HOPOFFL,2";
                    break;
                default:
                    throw new WCNCustomException("Invalid test type");
            }

            WriteString("XRESULT " + command);
            string results = ReadString();
            results = results.Replace("\\n", string.Empty);
            CheckError();

            string[] results_Parsed = results.Split(',');
            rxGFSKResults.validResult = false;
            rxGFSKResults.passFail = false;
            switch (packetTypeForSensitivity)
            {
                // DH field map: flag at 2, BER at 3, FER at 4, pass text at 5, CRC at 6, packets
                // in error at 8, received at 9 and sent at 12.
                case (BTPacketType.BT_DH1):
                case (BTPacketType.BT_DH3):
                case (BTPacketType.BT_DH5):
                    if (results_Parsed[2] == "TRUE")
                    {
                        rxGFSKResults.validResult = true;
                        int pktsInError = 0;
                        if (!double.TryParse(results_Parsed[3], out rxGFSKResults.OverallBER))
                        {
                            throw new WCNCustomException("Failed to parse result string of overall BER from the test box");
                        }
                        if (!double.TryParse(results_Parsed[4], out rxGFSKResults.OverallFER))
                        {
                            throw new WCNCustomException("Failed to parse result string of overall FER from the test box");
                        }

                        if (!double.TryParse(results_Parsed[6], out rxGFSKResults.CRC))
                        {
                            throw new WCNCustomException("Failed to parse result string of CRC from the test box");
                        }
                        if (!double.TryParse(results_Parsed[9], out rxGFSKResults.pktsReceived))
                        {
                            throw new WCNCustomException("Failed to parse result string of received packet number from the test box");
                        }
                        if (!double.TryParse(results_Parsed[12], out rxGFSKResults.pktsSent))
                        {
                            throw new WCNCustomException("Failed to parse result string of sent packet number from the test box");
                        }
                        if (!int.TryParse(results_Parsed[8], out pktsInError))
                        {
                            throw new WCNCustomException("Failed to parse result string of sent packet number from the test box");
                        }

                        // LPR is packets in error over packets sent, times 100. The int is divided
                        // by a double, so 5 of 1000 gives 0.5, and a sent count of 0 gives
                        // infinity or NaN.
                        rxGFSKResults.LPR = (pktsInError / rxGFSKResults.pktsSent) * 100;
                        if (results_Parsed[5] == "PASS")
                            rxGFSKResults.passFail = true;
                    }
                    break;
                // 2-DHx field map: flag at 2, BER at 3, sent at 5, pass text at 8, CRC at 16,
                // packets in error at 18, received at 22. FER is set to 0 for EDR.
                case (BTPacketType.BT_2_DH1):
                case (BTPacketType.BT_2_DH3):
                case (BTPacketType.BT_2_DH5):
                    if (results_Parsed[2] == "TRUE")
                    {
                        rxGFSKResults.validResult = true;
                        int pktsInError = 0;
                        if (!double.TryParse(results_Parsed[3], out rxGFSKResults.OverallBER))
                        {
                            throw new WCNCustomException("Failed to parse result string of overall BER from the test box");
                        }
                        rxGFSKResults.OverallFER = 0;
                        if (!double.TryParse(results_Parsed[22], out rxGFSKResults.pktsReceived))
                        {
                            throw new WCNCustomException("Failed to parse result string of received packet number from the test box");
                        }
                        if (!double.TryParse(results_Parsed[5], out rxGFSKResults.pktsSent))
                        {
                            throw new WCNCustomException("Failed to parse result string of sent packet number from the test box");
                        }
                        if (!int.TryParse(results_Parsed[18], out pktsInError))
                        {
                            throw new WCNCustomException("Failed to parse result string of sent packet number from the test box");
                        }
                        if(!double.TryParse(results_Parsed[16], out rxGFSKResults.CRC))
                        {
                            throw new WCNCustomException("Failed to parse result string of CRC from the test box");
                        }
                        rxGFSKResults.LPR = (pktsInError / rxGFSKResults.pktsSent) * 100;
                        if (results_Parsed[8] == "PASS")
                            rxGFSKResults.passFail = true;
                    }
                    break;
                // 3-DHx field map: flag at 9, BER at 10, sent at 12, pass text at 15, CRC at 19,
                // packets in error at 21, received at 23.
                case (BTPacketType.BT_3_DH1):
                case (BTPacketType.BT_3_DH3):
                case (BTPacketType.BT_3_DH5):
                    if (results_Parsed[9] == "TRUE")
                    {
                        rxGFSKResults.validResult = true;
                        int pktsInError = 0;
                        if (!double.TryParse(results_Parsed[10], out rxGFSKResults.OverallBER))
                        {
                            throw new WCNCustomException("Failed to parse result string of overall BER from the test box");
                        }
                        rxGFSKResults.OverallFER = 0;
                        if (!double.TryParse(results_Parsed[23], out rxGFSKResults.pktsReceived))
                        {
                            throw new WCNCustomException("Failed to parse result string of received packet number from the test box");
                        }
                        if (!double.TryParse(results_Parsed[12], out rxGFSKResults.pktsSent))
                        {
                            throw new WCNCustomException("Failed to parse result string of sent packet number from the test box");
                        }
                        if (!int.TryParse(results_Parsed[21], out pktsInError))
                        {
                            throw new WCNCustomException("Failed to parse result string of sent packet number from the test box");
                        }
                        if (!double.TryParse(results_Parsed[19], out rxGFSKResults.CRC))
                        {
                            throw new WCNCustomException("Failed to parse result string of CRC from the test box");
                        }
                        rxGFSKResults.LPR = (pktsInError / rxGFSKResults.pktsSent) * 100;
                        if (results_Parsed[15] == "PASS")
                            rxGFSKResults.passFail = true;
                    }
                    break;
                default:
                    break;
            }
            // Restores TABLE path offsets so the PAD offset from the low-level branch does not
            // carry into later tests. It is skipped if anything above throws.
            WriteString("PATHOFF " + scriptNumber + ",TABLE");
        }

        #region IWCNTesterInterface_BT_Signaling

        /// <summary>
        /// Explicit interface member that forwards to the private *INS? connection check.
        /// </summary>
        bool IWCNTesterInterface_BT_Signaling.IsConnected()
        {
            return IsConnected();
        }

        #endregion IWCNTesterInterface_BT_Signaling

        #region IWCNTesterInterface_BT_NS
        /// <summary>
        /// Runs the MI test without writing any hopping setting, so the tester keeps whatever
        /// hopping state it already had. Results are always read with HOPOFFL, and non-GFSK types
        /// are rejected by SetGFSKPacketType before the script runs.
        /// </summary>
        public void MeasureGFSKModulationCharacteristics(int txChannel, int rxChannel, BTPacketType packetType, double txPowerLeveldBm, int numberOfPackets, 
                                                            BTTestType testType, double pathLossdB, out double deltaF1Avg, out double deltaF2Max, out double deltaF2byF1)
        {
            deltaF1Avg = -999;
            deltaF2Max = -999;
            deltaF2byF1 = -999;

            SetScript();
            SetScriptMode();
            SetDefaultTxPwrLvl(txPowerLeveldBm);
            SetTestType(BT_TestType.BT_MI);
            SetStationCalibrationPathLoss(txChannel, rxChannel, pathLossdB);
            SetTxChannel(txChannel);
            SetRxChannel(rxChannel);
            EnableChannel();
            SetNumPackets(numberOfPackets);
            SetGFSKPacketType(packetType);
            ConfigureScript(BT_TestType.BT_MI);
            RunScript();
            GetGFSKModulationCharacteristicsResults(packetType, out deltaF1Avg, out deltaF2Max, out deltaF2byF1);
        }
        /// <summary>
        /// Configures the MA test, which shares the ECMCFG prefix and the ECM script entry with
        /// BT_ECM. Hopping is written off, and one EDR rate is turned on to match the packet type.
        /// The results are then read from the ECM result line.
        /// </summary>
        public void MeasureEDR_CFS_ModulationAccuracy(int txChannel, int rxChannel, BTPacketType packetType, bool hoppingMode, double txPowerLeveldBm,
                                                    int numberOfPackets, BTTestType testType, double pathLossdB, out double initialFreqError,
                                                    out double freqError, out double blockFreqError, out double devmRMS, out double devmPeak, out double devm99Percent)
        {
            initialFreqError = -999;
            freqError = -999;
            blockFreqError = -999;
            devmRMS = -999;
            devmPeak = -999;
            devm99Percent = -999;
            SetScript();
            SetScriptMode();
            SetDefaultTxPwrLvl(txPowerLeveldBm);
            SetTestType(BT_TestType.BT_MA);
            SetHoppingState(false);
            SetStationCalibrationPathLoss(txChannel, rxChannel, pathLossdB);
            SetTxChannel(txChannel);
            SetRxChannel(rxChannel);
            EnableChannel();
            switch (packetType)
            {
                case (BTPacketType.BT_2_DH1):
                case (BTPacketType.BT_2_DH3):
                case (BTPacketType.BT_2_DH5):
                    SetEDRPktType(2, packetType);
                    SetEDRPktType(3, BTPacketType.BT_OFF);
                    break;
                case (BTPacketType.BT_3_DH1):
                case (BTPacketType.BT_3_DH3):
                case (BTPacketType.BT_3_DH5):
                    SetEDRPktType(2, BTPacketType.BT_OFF);
                    SetEDRPktType(3, packetType);
                    break;
            }

            ConfigureScript(BT_TestType.BT_MA);
            RunScript();
            GetEDR_CFS_ModulationAccuracyResults(hoppingMode, packetType, out initialFreqError, out freqError,
                                                                out blockFreqError, out devmRMS, out devmPeak, out devm99Percent);
        }

        /// <summary>
        /// Throws WCNCustomException on every call, as do the spectrum frequency range and ACP
        /// members just below.
        /// </summary>
        public void MeasureTX20dBSpectrumBandwidth(int txChannel, int rxChannel, BTPacketType packetType,
                                                   double txPowerLeveldBm, int numberOfPackets, double pathLossdB,
                                                   double detectionLeveldB, out double flKhz, out double fhKhz, out double FH_FL)
        {
            throw new WCNCustomException("AnritsuMT8852B doesn't support 20dB spectrum bandwidth test");
        }

        public void MeasureTXSpectrumFrequencyRange(BTPacketType packetType, double txPowerLeveldBm, 
                                                    int numberOfPackets, double pathLossdB, out double flkhz, out double fhKhz)
        {
            throw new WCNCustomException("AnritsuMT8852B doesn't support TX spectrum frequency range test");
        }

        public void MeasureTXSpectrumACP(int txChannel, int rxChannel, bool gatedMeasurement, BTPacketType packetType,
                                        double txPowerLeveldBm, int numberOfPackets, bool allChannels, double pathLossdB, out double[] results)
        {
            throw new WCNCustomException("AnritsuMT8852B doesn't support TX spectrum ACP test");
        }

        /// <summary>
        /// Uses one channel for both directions through SetTxRxChannel and writes hopping off. Path
        /// table entries are written twice for the same channel.
        /// </summary>
        public void MeasureEDRPhaseEncoding(int txChannel, BTPacketType packetType, double txPowerLeveldBm,
                                            int numberOfPackets, double pathLossdB, out double packetsWithNoBitErrorsPercent)
        {
            packetsWithNoBitErrorsPercent = -999;
            SetScript();
            SetScriptMode();
            SetDefaultTxPwrLvl(txPowerLeveldBm);
            SetTestType(BT_TestType.BT_EDP);
            SetHoppingState(false);
            SetStationCalibrationPathLoss(txChannel, txChannel, pathLossdB);
            SetTxRxChannel(txChannel);
            EnableChannel();
            SetNumPackets(numberOfPackets);
            switch (packetType)
            {
                case (BTPacketType.BT_2_DH1):
                case (BTPacketType.BT_2_DH3):
                case (BTPacketType.BT_2_DH5):
                    SetEDRPktType(2, packetType);
                    SetEDRPktType(3, BTPacketType.BT_OFF);
                    break;
                case (BTPacketType.BT_3_DH1):
                case (BTPacketType.BT_3_DH3):
                case (BTPacketType.BT_3_DH5):
                    SetEDRPktType(2, BTPacketType.BT_OFF);
                    SetEDRPktType(3, packetType);
                    break;
            }
            ConfigureScript(BT_TestType.BT_EDP);
            RunScript();
            GetEDRPhaseEncodingResults(packetType, out packetsWithNoBitErrorsPercent);
        }

        /// <summary>
        /// Writes LFREQ, one channel field, instead of separate LTXFREQ and LRXFREQ fields; for
        /// example "EDPCFG 3,LFREQ,CHAN,39".
        /// </summary>
        private void SetTxRxChannel(int txRxChannel)
        {
            StringBuilder commandstring = new StringBuilder();
            commandstring.Append(this.configCommand + scriptNumber + ",LFREQ," + "CHAN," + txRxChannel);
            this.WriteString(commandstring.ToString());
            this.CheckError();
        }

        /// <summary>
        /// No packet-type command is written, so the tester runs with its current packet setting. A
        /// non-GFSK packetType makes the result reader throw, but only after the script has run.
        /// </summary>
        public void MeasureGFSKInitialCarrierFrequencyTolerance(int txChannel, int rxChannel, BTPacketType packetType, double txPowerLeveldBm,
                                                                BTTestType testType, bool hoppingMode, int numberOfPackets, double pathLossdB, out double frequencyTolerance)
        {
            frequencyTolerance = -999;
            SetScript();
            SetScriptMode();
            SetDefaultTxPwrLvl(txPowerLeveldBm);
            SetTestType(BT_TestType.BT_IC);
            SetHoppingState(hoppingMode);
            SetStationCalibrationPathLoss(txChannel, rxChannel, pathLossdB);
            SetTxChannel(txChannel);
            SetRxChannel(rxChannel);
            EnableChannel();
            SetNumPackets(numberOfPackets);
            ConfigureScript(BT_TestType.BT_IC);
            RunScript();
            GetGFSKInitialCarrierFrequencyToleranceResults(hoppingMode, packetType, out frequencyTolerance);

        }
        /// <summary>
        /// Chooses the packet length through slot-size flags instead of PKTTYPE, then reads the
        /// result block that matches that size.
        /// </summary>
        public void MeasureGFSKCarrierFrequencyDrift(int txChannel, int rxChannel, BTPacketType packetType, double txPowerLeveldBm, 
                                                        BTTestType testType, bool hoppingMode, int numberOfPackets, double pathLossdB, out double maxDrift, out double maxDriftRate)
        {
            maxDrift = -999;
            maxDriftRate = -999;
            SetScript();
            SetScriptMode();
            SetDefaultTxPwrLvl(txPowerLeveldBm);
            SetTestType(BT_TestType.BT_CD);
            SetHoppingState(hoppingMode);
            SetStationCalibrationPathLoss(txChannel, rxChannel, pathLossdB);
            SetTxChannel(txChannel);
            SetRxChannel(rxChannel);
            EnableChannel();
            SetNumPackets(numberOfPackets);
            SetGFSKPacketTypeForFreqDrift(packetType);
            ConfigureScript(BT_TestType.BT_CD);
            RunScript();
            GetGFSKCarrierFrequencyResults(hoppingMode, packetType, out maxDrift, out maxDriftRate);
        }

        /// <summary>
        /// Writes minimum power -40 before path loss and channels. It accepts GFSK and both EDR
        /// rates; MeasurePowerControl accepts only GFSK.
        /// </summary>
        public void MeasureEnhancedPowerControl(int txChannel, int rxChannel, BTPacketType packetType, double txPowerLeveldBm,
                                                BTTestType testType, bool hoppingMode, int numberOfPackets, double pathLossdB, out PowerControlResults pcResults)
        {
            pcResults = new PowerControlResults();
            SetScript();
            SetScriptMode();
            SetDefaultTxPwrLvl(txPowerLeveldBm);
            SetTestType(BT_TestType.BT_EPC);
            SetMinPower(minLimitPower);
            SetStationCalibrationPathLoss(txChannel, rxChannel, pathLossdB);
            SetTxChannel(txChannel);
            SetRxChannel(rxChannel);
            EnableChannel();
            SetNumPackets(numberOfPackets);
            switch (packetType)
            {
                case (BTPacketType.BT_DH1):
                case (BTPacketType.BT_DH3):
                case (BTPacketType.BT_DH5):
                    SetGFSKPacketType(packetType);
                    break;
                case (BTPacketType.BT_2_DH1):
                case (BTPacketType.BT_2_DH3):
                case (BTPacketType.BT_2_DH5):
                    SetEDRPktType(2, packetType);
                    SetEDRPktType(3, BTPacketType.BT_OFF);
                    break;
                case (BTPacketType.BT_3_DH1):
                case (BTPacketType.BT_3_DH3):
                case (BTPacketType.BT_3_DH5):
                    SetEDRPktType(2, BTPacketType.BT_OFF);
                    SetEDRPktType(3, packetType);
                    break;
            }
            ConfigureScript(BT_TestType.BT_EPC);
            RunScript();
            GetEnhancedPowerControlResults(packetType, out pcResults);
        }
        /// <summary>
        /// Non-GFSK types throw only after script, limits, channels and packet count have already
        /// been written.
        /// </summary>
        public void MeasurePowerControl(int txChannel, int rxChannel, BTPacketType packetType, double txPowerLeveldBm,
                                            BTTestType testType, bool hoppingMode, int numberOfPackets, double pathLossdB, out PowerControlResults pcResults)
        {
            pcResults = new PowerControlResults();
            SetScript();
            SetScriptMode();
            SetDefaultTxPwrLvl(txPowerLeveldBm);
            SetTestType(BT_TestType.BT_PC);
            SetMinPower(minLimitPower);
            SetStationCalibrationPathLoss(txChannel, rxChannel, pathLossdB);
            SetTxChannel(txChannel);
            SetRxChannel(rxChannel);
            EnableChannel();
            SetNumPackets(numberOfPackets);
            switch (packetType)
            {
                case (BTPacketType.BT_DH1):
                case (BTPacketType.BT_DH3):
                case (BTPacketType.BT_DH5):
                    SetGFSKPacketType(packetType);
                    break;
                default:
                    throw new WCNCustomException("The box doesn't support power control on this packet type.");
            }
            ConfigureScript(BT_TestType.BT_PC);
            RunScript();
            GetPowerControlResults(packetType, out pcResults);
        }
        /// <summary>
        /// GFSK types pass configuration through SetGFSKPacketType, but GetEDRRelativePowerResults
        /// throws for them after the script has run.
        /// </summary>
        public void MeasureEDRRelativeTransmitPower(int txChannel, int rxChannel, BTPacketType packetType, BTTestType testType, bool hoppingMode,
                                                    double txPowerLeveldBm, int numberOfPackets, double pathLossdB, out double gfskPower, out double dpskPower, out double relativePower)
        {
            gfskPower = -999;
            dpskPower = -999;
            relativePower = -999;
            SetScript();
            SetScriptMode();
            SetDefaultTxPwrLvl(txPowerLeveldBm);
            SetTestType(BT_TestType.BT_ERP);
            SetHoppingState(hoppingMode);
            SetStationCalibrationPathLoss(txChannel, rxChannel, pathLossdB);
            SetTxChannel(txChannel);
            SetRxChannel(rxChannel);
            EnableChannel();
            SetNumPackets(numberOfPackets);
            switch (packetType)
            {
                case (BTPacketType.BT_DH1):
                case (BTPacketType.BT_DH3):
                case (BTPacketType.BT_DH5):
                    SetGFSKPacketType(packetType);
                    break;
                case (BTPacketType.BT_2_DH1):
                case (BTPacketType.BT_2_DH3):
                case (BTPacketType.BT_2_DH5):
                    SetEDRPktType(2, packetType);
                    SetEDRPktType(3, BTPacketType.BT_OFF);
                    break;
                case (BTPacketType.BT_3_DH1):
                case (BTPacketType.BT_3_DH3):
                case (BTPacketType.BT_3_DH5):
                    SetEDRPktType(2, BTPacketType.BT_OFF);
                    SetEDRPktType(3, packetType);
                    break;
            }
            ConfigureScript(BT_TestType.BT_ERP);
            RunScript();
            GetEDRRelativePowerResults(hoppingMode, packetType, out gfskPower, out dpskPower, out relativePower);
        }
        /// <summary>
        /// Raises the packet count to at least 100, so 20 becomes 100. The 2-DHx case switches rate
        /// 3 off before it turns rate 2 on.
        /// </summary>
        public void MeasureEDRGuardTime(int txChannel, int rxChannel, BTPacketType packetType, BTTestType testType,
                                        double txPowerLeveldBm, int numberOfPackets, double pathLossdB, out double guardTime)
        {
            guardTime = -999;

            // The BTTestType overload writes OPCFG TSTCTRL directly and leaves configCommand
            // alone; SetTestType(BT_EGT) below sets the prefix.
            SetTestType(testType);
            SetScript();
            SetScriptMode();
            SetDefaultTxPwrLvl(txPowerLeveldBm);
            SetTestType(BT_TestType.BT_EGT);
            SetStationCalibrationPathLoss(txChannel, rxChannel, pathLossdB);
            SetTxChannel(txChannel);
            SetRxChannel(rxChannel);
            EnableChannel();
            if (numberOfPackets < 100)
                numberOfPackets = 100;
            SetNumPackets(numberOfPackets);
            switch (packetType)
            {
                case (BTPacketType.BT_DH1):
                case (BTPacketType.BT_DH3):
                case (BTPacketType.BT_DH5):
                    SetGFSKPacketType(packetType);
                    break;
                case (BTPacketType.BT_2_DH1):
                case (BTPacketType.BT_2_DH3):
                case (BTPacketType.BT_2_DH5):
                    SetEDRPktType(3, BTPacketType.BT_OFF);
                    SetEDRPktType(2, packetType);
                    break;
                case (BTPacketType.BT_3_DH1):
                case (BTPacketType.BT_3_DH3):
                case (BTPacketType.BT_3_DH5):
                    SetEDRPktType(2, BTPacketType.BT_OFF);
                    SetEDRPktType(3, packetType);
                    break;
            }

            SetEDRGuardTimeLimit(4.75, 5.25);
            ConfigureScript(BT_TestType.BT_EGT);
            RunScript();
            GetEDRGuardTimeResults(packetType, out guardTime);
        }

        /// <summary>
        /// Writes path loss and BER floor limits before the channels. The total limit and total bit
        /// count are written only when the two packet counts differ; when they are equal, only
        /// threshold settings are written. GFSK types throw after most settings have already gone
        /// out.
        /// </summary>
        public void MeasureEDRBERFloorSensitivity(int txChannel, int rxChannel, BTPacketType packetType,
                                                    double rxPowerLeveldBm, bool hoppingMode, int thresholdNumberOfPackets, int totalNumberOfPackets,
                                                    double pathLossdB, double thresholdBERLimit, double totalBERLimit, out EDRBERFloorResults edrBERResult)
        {
            edrBERResult = new EDRBERFloorResults();
            SetScript();
            SetScriptMode();
            SetTestType(BT_TestType.BT_EFS);
            SetRxPowerLeveldBm(rxPowerLeveldBm);
            SetStationCalibrationPathLoss(txChannel, rxChannel, pathLossdB);
            SetThresholdBERFloorLimit(thresholdBERLimit);
            if (thresholdNumberOfPackets != totalNumberOfPackets)
                SetTotalBERFloorLimit(totalBERLimit);
            SetTxChannel(txChannel);
            SetRxChannel(rxChannel);
            SetHoppingState(hoppingMode);
            EnableChannel();

            switch (packetType)
            {
                case (BTPacketType.BT_DH1):
                case (BTPacketType.BT_DH3):
                case (BTPacketType.BT_DH5):
                    throw new WCNCustomException("The test doesn't support BER Floor sensitivity test on this packet type.");
                case (BTPacketType.BT_2_DH1):
                case (BTPacketType.BT_2_DH3):
                case (BTPacketType.BT_2_DH5):
                    SetEDRPktType(2, packetType);
                    SetEDRPktType(3, BTPacketType.BT_OFF);
                    break;
                case (BTPacketType.BT_3_DH1):
                case (BTPacketType.BT_3_DH3):
                case (BTPacketType.BT_3_DH5):
                    SetEDRPktType(2, BTPacketType.BT_OFF);
                    SetEDRPktType(3, packetType);
                    break;
            }

            SetThresholdBitCount(packetType, thresholdNumberOfPackets);
            if (thresholdNumberOfPackets != totalNumberOfPackets)
                SetTotalBitCount(packetType, totalNumberOfPackets);

            ConfigureScript(BT_TestType.BT_EFS);
            RunScript();

            GetEDRBERFloorResults(packetType, out edrBERResult);
        }
        
        /// <summary>
        /// Runs one LE ICD capture for the PHY (1M, 2M or coded S8; S2 throws) and divides each
        /// field by 1000. It takes offset from field 2, drift Fn max from 3, F1-F0 from 4, F1-Fn5
        /// from 5 as an absolute value and F0-Fn max from 6. For example, a field of -12500 becomes
        /// -12.5. Any exception, including unsupported PHY and capture failure, is rethrown as one
        /// generic WCNCustomException without the original message.
        /// </summary>
        public void LE_MeasureCarrierFrequencyAndDrift(int txChannel, 
                                                        out double frequencyOffsetKHz, 
                                                        out double driftFnMaxKHz, 
                                                        out double driftF0_FnMaxKHz, 
                                                        out double driftF1_F0MaxKHz, 
                                                        out double driftF1_Fn5KHz, 
                                                        LePhyTypeOptions phyType )
        {
            try
            {
                // Common LE preamble: script mode, script selection, path offsets cleared and EUT
                // power range set to AUTO. The *OPC? results are not checked.
                SetOperationMode(OpMode.SCRIPT);

                SetScript();
                CheckOPCQuery();

                ClearAllPathTables();
                SetEUTTxPower(EUTTxPwr.AUTO);
                CheckOPCQuery();
                // BLEMeasurmentSupported is only set by GetTesterVersion. Without that call, every
                // LE measurement ends in the generic exception.
                if (BLEMeasurmentSupported)
                {
                    ConfigureCaptureOfLEPackets(txChannel, phyType);
                    CheckOPCQuery();
                    testType = BT_TestType.LE_ICD;
                    if (phyType == LePhyTypeOptions.LE_1M_PHY)
                    {
                        testType = BT_TestType.LE_ICD;
                    }
                    else if (phyType == LePhyTypeOptions.LE_2M_PHY)
                    {
                        testType = BT_TestType.LE_ICD_2M;
                    }
                    else if (phyType == LePhyTypeOptions.LE_Coded_PHY_S8)
                    {
                        testType = BT_TestType.LE_ICD_BLR_S8;
                    }
                    else
                    {
                        throw new WCNCustomException("PHY mode not supported");
                    }

                    RunLETxTest(testType, Payload.NA, lePayload);

                    WaitForLECaptureToComplete();
                    // A second completion check after the bounded wait turns a capture that has
                    // not finished into ABORTCAP and an exception, so results are never read from
                    // it.
                    if (!IsTestScriptCompleted())
                    {
                        WriteString("ABORTCAP");
                        throw new WCNCustomException("Failed to capture");

                    }
                    string result = GetLETestResults(testType);
                    string[] parsedResult = result.Split(',');
                    if (double.TryParse(parsedResult[2], out frequencyOffsetKHz))
                    {
                        double foktemp = frequencyOffsetKHz;
                        foktemp /= 1000;
                        frequencyOffsetKHz = foktemp;
                    }
                    else
                    {
                        throw new WCNCustomException("Failed to measure frequency offset");
                    }
                    if (double.TryParse(parsedResult[3], out driftFnMaxKHz))
                    {
                        double driftfnmax = driftFnMaxKHz;
                        driftfnmax = driftfnmax / 1000;
                        driftFnMaxKHz = driftfnmax;
                    }
                    else
                    {
                        throw new WCNCustomException("Failed to measure frequency accuracy");
                    }
                    if (double.TryParse(parsedResult[6], out driftF0_FnMaxKHz))
                    {
                        double driftf0fnmax = driftF0_FnMaxKHz;
                        driftf0fnmax /= 1000;
                        driftF0_FnMaxKHz = driftf0fnmax;

                    }
                    else
                    {
                        throw new WCNCustomException("Failed to measure frequency drift");
                    }
                    if (double.TryParse(parsedResult[4], out driftF1_F0MaxKHz))
                    {
                        double driftf1f0fnmax = driftF1_F0MaxKHz;
                        driftf1f0fnmax /= 1000;
                        driftF1_F0MaxKHz = driftf1f0fnmax;
                    }
                    else
                    {
                        throw new WCNCustomException("Failed to measure initial frequency drift");
                    }
                    if (double.TryParse(parsedResult[5], out driftF1_Fn5KHz))
                    {
                        double driftF1_F5 = driftF1_Fn5KHz;
                        driftF1_F5 /= 1000;
                        driftF1_Fn5KHz = Math.Abs(driftF1_F5);
                    }
                    else
                    {
                        throw new WCNCustomException("Failed to measure drift rate");
                    }
                }//end of BLEsupported
                else
                {
                    throw new WCNCustomException("LE Tests not supported on this instrument");
                }
            }
            catch
            {
                throw new WCNCustomException("Unable to run LE_ICD Test");
            }
        }// end of method
        /// <summary>
        /// Polls every 100 ms and returns on completion, or once the Seconds component of the
        /// elapsed time exceeds 2, which is about 3 s. It reports neither outcome, so callers check
        /// IsTestScriptCompleted again afterwards.
        /// </summary>
        private void WaitForLECaptureToComplete()
        {
            int timeoutinseconds = 2;
            bool done = false;
            Stopwatch waitTimer = new Stopwatch();
            waitTimer.Start();
            while (!done)
            {
                if (IsTestScriptCompleted())
                {
                    done = true;
                }
                if (waitTimer.Elapsed.Seconds > timeoutinseconds)
                {
                    break;
                }
                System.Threading.Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Runs two captures. First LE_MI with the 10101010 payload gives deltaF2 from field 4.
        /// Then LE_ICD gives offset from field 2, drift from field 6 and maximum drift rate from
        /// field 5 as an absolute value. All values are divided by 1000, initialFrequencyOffset is
        /// always -999, and testType is left on the ICD variant.
        /// </summary>
        public void LE_MeasureDeltaF2CarrierFrequencyAndDrift(int txChannel, out double deltaF2, out double frequencyOffset, 
                                                               out double frequencyDrift, out double maxDriftRate, out double initialFrequencyOffset, LePhyTypeOptions phyType)
        {
            initialFrequencyOffset = -999; //not supported
            try
            {
                SetOperationMode(OpMode.SCRIPT);

                SetScript();
                CheckOPCQuery();

                ClearAllPathTables();
                SetEUTTxPower(EUTTxPwr.AUTO);
                CheckOPCQuery();

                if (BLEMeasurmentSupported)
                {
                    ConfigureCaptureOfLEPackets(txChannel, phyType);
                    CheckOPCQuery();

                    testType = BT_TestType.LE_MI;
                    if (phyType == LePhyTypeOptions.LE_1M_PHY)
                    {
                        testType = BT_TestType.LE_MI;
                    }
                    else if (phyType == LePhyTypeOptions.LE_2M_PHY)
                    {
                        testType = BT_TestType.LE_MI_2M;
                    }
                    else if (phyType == LePhyTypeOptions.LE_Coded_PHY_S8)
                    {
                        testType = BT_TestType.LE_MI_BLR_S8;
                    }
                    else
                    {
                        throw new WCNCustomException("PHY mode not supported");
                    }

                    RunLETxTest(testType, Payload.MOD10101010, lePayload);

                    WaitForLECaptureToComplete();
                    if (!IsTestScriptCompleted())
                    {
                        WriteString("ABORTCAP");
                        throw new WCNCustomException("Failed to capture");

                    }
                    string result = GetLETestResults(testType);
                    string[] parsedResult = result.Split(',');
                    if (double.TryParse(parsedResult[4], out deltaF2))
                    {
                        double deltaf2temp = deltaF2;
                        deltaf2temp /= 1000;
                        deltaF2 = deltaf2temp;
                    }
                    else
                    {
                        throw new WCNCustomException("Failed to measure Delta F2 modulation");
                    }


                    // The second capture reuses the channel and capture type configured for the
                    // first; only the test mnemonic changes.
                    testType = BT_TestType.LE_ICD;
                    if (phyType == LePhyTypeOptions.LE_1M_PHY)
                    {
                        testType = BT_TestType.LE_ICD;
                    }
                    else if (phyType == LePhyTypeOptions.LE_2M_PHY)
                    {
                        testType = BT_TestType.LE_ICD_2M;
                    }
                    else if (phyType == LePhyTypeOptions.LE_Coded_PHY_S8)
                    {
                        testType = BT_TestType.LE_ICD_BLR_S8;
                    }
                    else
                    {
                        throw new WCNCustomException("PHY mode not supported");
                    }

                    RunLETxTest(testType, Payload.NA, lePayload);

                    WaitForLECaptureToComplete();
                    if (!IsTestScriptCompleted())
                    {
                        WriteString("ABORTCAP");
                        throw new WCNCustomException("Failed to capture");
                    }
                    result = GetLETestResults(testType);
                    char[] delimtor = { ',' };
                    parsedResult = result.Split(delimtor);
                    if (double.TryParse(parsedResult[2], out frequencyOffset))
                    {
                        double foktemp = frequencyOffset;
                        foktemp /= 1000;
                        frequencyOffset = foktemp;
                    }
                    else
                    {
                        throw new WCNCustomException("Failed to measure frequency offset");
                    }
                    if (double.TryParse(parsedResult[6], out frequencyDrift))
                    {
                        double driftf0tf0temp = frequencyDrift;
                        driftf0tf0temp /= 1000;
                        frequencyDrift = driftf0tf0temp;
                    }
                    else
                    {
                        throw new WCNCustomException("Failed to measure frequency drift");
                    }
                    if (double.TryParse(parsedResult[5], out maxDriftRate))
                    {
                        double driftfntemp = maxDriftRate;
                        driftfntemp /= 1000;
                        maxDriftRate = Math.Abs(driftfntemp);
                    }
                    else
                    {
                        throw new WCNCustomException("Failed to measure drift rate");
                    }
                }//end of BLEsupported
                else
                {
                    throw new WCNCustomException("LE Tests not supported on this instrument");
                }
            }
            catch
            {
                throw new WCNCustomException("Unable to run LE_MI for Delta F2 Test");
            }
        }//end of deltaF2 method

        /// <summary>
        /// Uses the 11110000 payload and returns field 3 divided by 1000, so 250000 returns 250. On
        /// coded S8, RunLETxTest sends that payload for every modulation capture.
        /// </summary>
        public double LE_MeasureDeltaF1Average(int txChannel, LePhyTypeOptions phyType)
        {
            try
            {
                SetOperationMode(OpMode.SCRIPT);

                SetScript();
                CheckOPCQuery();

                ClearAllPathTables();
                SetEUTTxPower(EUTTxPwr.AUTO);
                CheckOPCQuery();
                if (BLEMeasurmentSupported)
                {
                    ConfigureCaptureOfLEPackets(txChannel, phyType);
                    CheckOPCQuery();

                    testType = BT_TestType.LE_MI;
                    if (phyType == LePhyTypeOptions.LE_1M_PHY)
                    {
                        testType = BT_TestType.LE_MI;
                    }
                    else if (phyType == LePhyTypeOptions.LE_2M_PHY)
                    {
                        testType = BT_TestType.LE_MI_2M;
                    }
                    else if (phyType == LePhyTypeOptions.LE_Coded_PHY_S8)
                    {
                        testType = BT_TestType.LE_MI_BLR_S8;
                    }
                    else
                    {
                        throw new WCNCustomException("PHY mode not supported");
                    }

                    RunLETxTest(testType, Payload.MOD11110000, lePayload);

                    WaitForLECaptureToComplete();
                    if (!IsTestScriptCompleted())
                    {
                        WriteString("ABORTCAP");
                        throw new WCNCustomException("Failed to capture");

                    }
                    string result = GetLETestResults(testType);
                    string[] parsedResult = result.Split(',');
                    double driftFnMaxKHz = -999;
                    if (double.TryParse(parsedResult[3], out driftFnMaxKHz))
                    {
                        double driftfnmax = driftFnMaxKHz;
                        driftfnmax = driftfnmax / 1000;
                        driftFnMaxKHz = driftfnmax;
                        return driftFnMaxKHz;
                    }
                    else
                    {
                        throw new WCNCustomException("Failed to measure Delta F1 average");
                    }
                }//end of BLEsupported
                else
                {
                    throw new WCNCustomException("LE Tests not supported on this instrument");
                }
            }
            catch
            {
                throw new WCNCustomException("Unable to run LE_MI for Delta F1 Test");
            }
        }// end of delta avg method

        /// <summary>
        /// Same flow with the 10101010 payload, returning field 4 divided by 1000.
        /// </summary>
        public double LE_MeasureDeltaF2Max(int txChannel, LePhyTypeOptions phyType)
        {
            try
            {
                SetOperationMode(OpMode.SCRIPT);

                SetScript();
                CheckOPCQuery();

                ClearAllPathTables();
                SetEUTTxPower(EUTTxPwr.AUTO);
                CheckOPCQuery();
                if (BLEMeasurmentSupported)
                {
                    ConfigureCaptureOfLEPackets(txChannel, phyType);
                    CheckOPCQuery();

                    testType = BT_TestType.LE_MI;
                    if (phyType == LePhyTypeOptions.LE_1M_PHY)
                    {
                        testType = BT_TestType.LE_MI;
                    }
                    else if (phyType == LePhyTypeOptions.LE_2M_PHY)
                    {
                        testType = BT_TestType.LE_MI_2M;
                    }
                    else if (phyType == LePhyTypeOptions.LE_Coded_PHY_S8)
                    {
                        testType = BT_TestType.LE_MI_BLR_S8;
                    }
                    else
                    {
                        throw new WCNCustomException("PHY mode not supported");
                    }

                    RunLETxTest(testType, Payload.MOD10101010, lePayload);

                    WaitForLECaptureToComplete();
                    if (!IsTestScriptCompleted())
                    {
                        WriteString("ABORTCAP");
                        throw new WCNCustomException("Failed to capture");

                    }
                    string result = GetLETestResults(testType);
                    string[] parsedResult = result.Split(',');
                    double deltaF2 = -999;
                    if (double.TryParse(parsedResult[4], out deltaF2))
                    {
                        double deltaf2temp = deltaF2;
                        deltaf2temp /= 1000;
                        deltaF2 = deltaf2temp;
                        return deltaF2;
                    }
                    else
                    {
                        throw new WCNCustomException("Failed to measure Delta F2 max");
                    }
                }//end of BLEsupported
                else
                {
                    throw new WCNCustomException("LE Tests not supported on this instrument");
                }
            }
            catch
            {
                throw new WCNCustomException("Unable to run LE_MI for Delta F2 Test");
            }
        }// end of delta f2 max method
        /// <summary>
        /// Same capture as LE_MeasureDeltaF2Max, but returns field 5 divided by 1000.
        /// </summary>
        public double LE_MeasureDeltaF2Average(int txChannel, LePhyTypeOptions phyType)
        {
            try
            {
                SetOperationMode(OpMode.SCRIPT);

                SetScript();
                CheckOPCQuery();

                ClearAllPathTables();
                SetEUTTxPower(EUTTxPwr.AUTO);
                CheckOPCQuery();
                if (BLEMeasurmentSupported)
                {
                    ConfigureCaptureOfLEPackets(txChannel, phyType);
                    CheckOPCQuery();

                    testType = BT_TestType.LE_MI;
                    if (phyType == LePhyTypeOptions.LE_1M_PHY)
                    {
                        testType = BT_TestType.LE_MI;
                    }
                    else if (phyType == LePhyTypeOptions.LE_2M_PHY)
                    {
                        testType = BT_TestType.LE_MI_2M;
                    }
                    else if (phyType == LePhyTypeOptions.LE_Coded_PHY_S8)
                    {
                        testType = BT_TestType.LE_MI_BLR_S8;
                    }
                    else
                    {
                        throw new WCNCustomException("PHY mode not supported");
                    }

                    RunLETxTest(testType, Payload.MOD10101010, lePayload);

                    WaitForLECaptureToComplete();
                    if (!IsTestScriptCompleted())
                    {
                        WriteString("ABORTCAP");
                        throw new WCNCustomException("Failed to capture");

                    }
                    string result = GetLETestResults(testType);
                    string[] parsedResult = result.Split(',');
                    double deltaF2 = -999;
                    if (double.TryParse(parsedResult[5], out deltaF2))
                    {
                        double deltaf2temp = deltaF2;
                        deltaf2temp /= 1000;
                        deltaF2 = deltaf2temp;
                        return deltaF2;

                    }
                    else
                    {
                        throw new WCNCustomException("Failed to measure Delta F2 average");
                    }
                }//end of BLEsupported
                else
                {
                    throw new WCNCustomException("LE Tests not supported on this instrument");
                }
            }
            catch
            {
                throw new WCNCustomException("Unable to run LE_MI for Delta F2 Test");
            }
        }// end of Delta F2 avg method

        /// <summary>
        /// Chooses the LE_OP variant twice, once to start the capture and once to read it, so the
        /// two PHY switches must stay in step. The reading at field 2 is returned with the
        /// pathLossdB field added; for example, -5.2 with 3 dB from SetBTVSA gives -2.2. Unlike the
        /// other LE methods, its catch keeps the inner message in the wrapper text.
        /// </summary>
        public double LE_MeasureOutputPower(int txChannel, LePhyTypeOptions phyType)
        {
            try
            {
                SetOperationMode(OpMode.SCRIPT);

                SetScript();
                CheckOPCQuery();

                ClearAllPathTables();
                SetEUTTxPower(EUTTxPwr.AUTO);
                CheckOPCQuery();
                if (BLEMeasurmentSupported)
                {
                    ConfigureCaptureOfLEPackets(txChannel, phyType);
                    CheckOPCQuery();
                    if (phyType == LePhyTypeOptions.LE_1M_PHY)
                    {
                        RunLETxTest(BT_TestType.LE_OP, Payload.NA, lePayload);
                    }
                    else if (phyType == LePhyTypeOptions.LE_2M_PHY)
                    {
                        RunLETxTest(BT_TestType.LE_OP_2M, Payload.NA, lePayload);
                    }
                    else if (phyType == LePhyTypeOptions.LE_Coded_PHY_S8)
                    {
                        RunLETxTest(BT_TestType.LE_OP_BLR_S8, Payload.NA, lePayload);
                    }
                    else
                    {
                        throw new WCNCustomException("PHY mode not supported");
                    }
                    
                    WaitForLECaptureToComplete();
                    if (!IsTestScriptCompleted())
                    {
                        WriteString("ABORTCAP");
                        throw new WCNCustomException("Failed to capture");

                    }
                    BT_TestType test = BT_TestType.LE_OP;
                    if (phyType == LePhyTypeOptions.LE_1M_PHY)
                    {
                        test = BT_TestType.LE_OP;
                    }
                    else if (phyType == LePhyTypeOptions.LE_2M_PHY)
                    {
                        test = BT_TestType.LE_OP_2M;
                    }
                    else if (phyType == LePhyTypeOptions.LE_Coded_PHY_S8)
                    {
                        test = BT_TestType.LE_OP_BLR_S8;
                    }
                    else
                    {
                        throw new WCNCustomException("PHY mode not supported");
                    }
                    string result = GetLETestResults(test);
                    char[] delimiter = { ',' };
                    string[] parsedResult = result.Split(delimiter);
                    double outputPower = -999;
                    if (double.TryParse(parsedResult[2], out outputPower))
                    {
                        double result22 = outputPower + pathLossdB;
                        return result22;
                    }
                    else
                    {
                        throw new WCNCustomException("Failed to measure output power");
                    }
                }//end of BLEsupported
                else
                {
                    throw new WCNCustomException("LE Tests not supported on this instrument");
                }
            }
            catch (Exception ex)
            {
                throw new WCNCustomException("Unable to run LE_OP Test\n" + ex.Message);
            }


        }// end of outout power method

        /// <summary>
        /// Stores externalAttenuation for LE_MeasureOutputPower and ignores the other arguments;
        /// nothing is written to the tester.
        /// </summary>
        public void SetBTVSA(double rfFreqMHz, double expectedPowerLeveldB, double externalAttenuation, double triggerLevelDb, double triggerPreTime)
        {
            pathLossdB = externalAttenuation;
        }
        /// <summary>
        /// The port mask is ignored, and frequency and level are passed on to VSGSet.
        /// </summary>
        public void VsgSetPortMask(UInt32 vsgPortMask, double frequencyMHz, double signalLeveldBm)
        {
            VSGSet(frequencyMHz, signalLeveldBm);
        }
        /// <summary>
        /// Only caches the values; the generator is configured later, when VSGEnableRF runs.
        /// </summary>
        public void VSGSet(double frequencyMHz, double signalLeveldBm)
        {
            RxFrequency = frequencyMHz;
            RxPowerLevel = signalLeveldBm;
        }
        public void VsgEnableRfPortMask(UInt32 vsgPortMask, bool rfEnable, int numOfFramesZeroForContinuous)
        {
            VSGEnableRF(rfEnable, numOfFramesZeroForContinuous);
        }
        /// <summary>
        /// Enabling sends LEPKTGEN with PRBS9, spacing 625 and the cached frequency and level, then
        /// blocks until the generator reports done. Disabling clears path offsets and sends the
        /// same command at -90 with STOP; -90 is the lowest level RunLESignalGenerator accepts.
        /// </summary>
        public void VSGEnableRF(bool enable, int numOfFramesZeroForContinuous)
        {
            if (enable == true)
            {
                RunLESignalGenerator("PRBS9", 625, (int)RxFrequency, numOfFramesZeroForContinuous, RxPowerLevel, dirtyTransmiter, alternateCRC, Enable.START, lePayload);
            }
            else
            {
                ClearAllPathTables();
                double Off = -90;
                RunLESignalGenerator("PRBS9", 625, (int)RxFrequency, numOfFramesZeroForContinuous, Off, dirtyTransmiter, alternateCRC, Enable.STOP, lePayload);
            }
        }
        //this method is for the DIRTY/CLEAN interface function of the LE_PER test setup.
        public bool VSGSentDone()
        {
            return true;
        }

        /// <summary>
        /// Resets the tester, then runs GetTesterVersion for its setup and capability probing; the
        /// returned version text is discarded.
        /// </summary>
        public void ConnectToTester(bool wlan = false)
        {
            ResetInstrument();
            GetTesterVersion();
        }
        /// <summary>
        /// Clears status, resets the tester and confirms with *OPC?. A reply other than 1 throws
        /// WCNCustomException.
        /// </summary>
        public void DisconnectToTester()
        {
            WriteString("*CLS");
            ResetInstrument();
            if (!CheckOPCQuery())
            {
                throw new WCNCustomException("Failed to disconnect device");
            }
        }
        /// <summary>
        /// Besides returning the *IDN? text, it prepares the tester. It sets script mode, selects
        /// the script, sets EUT power range AUTO and a fixed path offset of 0, and turns every test
        /// off in scripts 3 through 10 with eight checked SCPTCFG writes. Finally it sets
        /// capability flags from the OPTSTATUS? reply.
        /// </summary>
        public string GetTesterVersion()
        {
            WriteString("*CLS");
            WriteString("*IDN?");
            string testerVersion = ReadString();
            SetOperationMode(OpMode.SCRIPT);
            SetScript();
            CheckOPCQuery();

            SetEUTTxPower(EUTTxPwr.AUTO);
            SetFixedPathloss(0);

            for (int i = 3; i < 11; i++)
            {
                string command = string.Format("SCPTCFG " + i + ",ALLTSTS,OFF");
                WriteString(command);
                CheckError();
            }

            WriteString("OPTSTATUS?");
            string response = ReadString();


            // Each option code is a substring test on the whole reply text; either "27" or "29"
            // sets BLEMeasurmentSupported.
            if (response.Contains("15"))
            {
                AdaptiveFreqHoppingSuppported = true;
            }
            if (response.Contains("17"))
            {
                IQOutputEDRSuppported = true;
            }
            if (response.Contains("19"))
            {
                AudioSupported = true;
            }
            if (response.Contains("25"))
            {
                EDRMeasurmentSupported = true;
            }
            if (response.Contains("27"))
            {
                BLEMeasurmentSupported = true;
            }
            if (response.Contains("29"))
            {
                BLEMeasurmentSupported = true;
            }

            return testerVersion;
        }

        public void SetRFPortRouting(RFPortRouting routingOption)
        {
            throw new NotSupportedException();
        }
        public void VSGLoadWaveform(string ConfigFileKey)
        {
            //this is for loading the VSG for LE_PER test - 
            //since we don't have an option for the vsg we don't need to do anything
        }
        /// <summary>
        /// Maps true to alternateCRC ON for the next LEPKTGEN and false to OFF; isQTISCPI is always
        /// false.
        /// </summary>
        public void SetPERIntegrity(bool status, out bool isQTISCPI)
        {
            isQTISCPI = false;
            if (status)
            {
                alternateCRC = Enable.ON;
            }
            else
            {
                alternateCRC = Enable.OFF;
            }
        }
        /// <summary>
        /// Maps true to dirtyTransmiter ON for the next LEPKTGEN and false to OFF; isQTISCPI is
        /// always false.
        /// </summary>
        public void SetLEDirtyOrClean(bool dirty, out bool isQTISCPI)
        {
            isQTISCPI = false;
            if (dirty)
            {
                dirtyTransmiter = Enable.ON;
            }
            else
            {
                dirtyTransmiter = Enable.OFF;
            }
        }
        public void SetLEStableModulation(bool useStableModulation)
        {

        }
        public void LE_MeasureInbandEmission(int txChannel, out double[] results, LePhyTypeOptions phyType)
        {
            throw new WCNCustomException("AnritsuMT8852B doesn't support TX spectrum ACP test");
        }
        /// <summary>
        /// Changes the payload length used by every later LE capture and packet generator command.
        /// Calling it with no argument restores 37.
        /// </summary>
        public void SetLEPayloadExtension(int lePayload = 37)
        {
            this.lePayload = lePayload;
        }

        #endregion
        #region IWCNTesterInterface_BLE
        public void LE_MeasureInbandEmissionAllChannels(ACPChannelMode channelMode, out double[] results, LePhyTypeOptions phyType = LePhyTypeOptions.LE_1M_PHY)
        {
            throw new NotSupportedException();
        }

        public void MeasureACPAllChannels(BTPacketType packetType, out double[] results)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Affects only the PHY token chosen by RunLESignalGenerator. The LE capture methods take
        /// their PHY as an argument instead.
        /// </summary>
        public void SetLEPhyMode(LePhyTypeOptions phyMode)
        {
            this.lePHYMode = phyMode;
        }

        /// <summary>
        /// Starts at 1M, so the generator sends the BLE token until SetLEPhyMode changes it.
        /// </summary>
        private LePhyTypeOptions lePHYMode = LePhyTypeOptions.LE_1M_PHY;

        public void SetCTEtypeslotDuration(LECTEType type, LECTESlotDuration duration)
        {
            throw new NotSupportedException();
        }
        #endregion

        #region IWCNTesterInterface_BT_WLAN

        /// <summary>
        /// Every member of this region except the EDR sync and trailer measurement throws
        /// NotSupportedException.
        /// </summary>
        public byte[] GetWaveformBluetoothAddress()
        {
            throw new NotSupportedException();
        }

        public double MeasureDeltaF1Average(double txChannel, BTPacketType packetType)
        {
            throw new NotSupportedException();
        }

        public double MeasureDeltaF2Average(double txChannel, BTPacketType packetType)
        {
            throw new NotSupportedException();
        }

        public double MeasureDeltaF2Max(double txChannel, BTPacketType packetType)
        {
            throw new NotSupportedException();
        }

        public double MeasureEDRAverageDEVM(double txChannel, BTPacketType packetType)
        {
            throw new NotSupportedException();
        }

        public void MeasureEDRDEVM(BTPacketType packetType, out double PeakDEVM, out double AverageDEVM)
        {
            throw new NotSupportedException();
        }

        public double MeasureEDRPeakDEVM(double txChannel, BTPacketType packetType)
        {
            throw new NotSupportedException();
        }

        public void MeasureEDR_ALL(BTPacketType packetType, out double AvgPower, out double RelativeTxPower, out double DEVM99Percent, out double EDRAverageDEVM, out double EDRPeakDEVM, out double Omega_i, out double Omega_o, out double Omega_i_o)
        {
            throw new NotSupportedException();
        }

        public double MeasureGFSKCarrierDrift(double txChannel, BTPacketType packetType)
        {
            throw new NotSupportedException();
        }

        public void MeasureGFSKDeltaF2AndCarrierDrift(int txChannel, BTPacketType packetType, out double DeltaF2, out double CarrierDrift, out double CarrierDriftRate)
        {
            throw new NotSupportedException();
        }



        public double MeasureInitialCarrierFrequencyTolerance(double txChannel, BTPacketType packetType)
        {
            throw new NotSupportedException();
        }

        public double MeasureOutputPower(double txChannel, BTPacketType packetType)
        {
            throw new NotSupportedException();
        }

        public void MeasurePowerAndInitialCarrierFrequencyTolerance(int txChannel, BTPacketType packetType, out double PowerdBm, out double FrequencyTolerance)
        {
            throw new NotSupportedException();
        }

        public void MeasurePower_InitialCarrierFrequencyTolerance_20dBBandwidth_ACP(int txChannel, BTPacketType packetType, out double PowerdBm, out double FrequencyTolerance, out double FH_FL, out double[] results)
        {
            throw new NotSupportedException();
        }

        public void SaveVSASignalFileCapture(bool saveCapture, string folderLocation)
        {
            throw new NotSupportedException();
        }

        public void SetActivePortMaskRouting()
        {
            throw new NotSupportedException();
        }

        public void SetDutIndex(int dutIndex)
        {
            throw new NotSupportedException();
        }

        public void SetExternalRoutingConfigFile(string configurationFilePath)
        {
            throw new NotSupportedException();
        }

        public void VSGModulationSet(BTPacketType packetType, bool btContinuous)
        {
            throw new NotSupportedException();
        }
        public void MeasureFrequencyRange(BTPacketType packetType, out double lowestFrequency, out double highestFrequency)
        {
            throw new NotSupportedException();
        }
        public double MeasureEDRDifferentialPhaseEncoding(BTPacketType packetType)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Uses txChannel for both directions and raises the packet count to at least 50, so 10
        /// becomes 50. The BTTestType overload writes OPCFG TSTCTRL before the script is selected.
        /// Sync and trailer limits 0, 0, 1, 1 are written before ConfigureScript enables EST.
        /// </summary>
        public void MeasureEDRsynchronizationsequenceandtrailer(int txChannel, BTPacketType packetType,
                                            double txPowerLeveldBm, int numberOfPackets, double pathLossdB,
                                            BTTestType testmode, out double syncbiterror, out double trailerbiterror)
        {
            syncbiterror = -999;
            trailerbiterror = -999;
            SetTestType(testmode);
            SetScript();
            SetScriptMode();
            SetTestType(BT_TestType.BT_EST);
            SetDefaultTxPwrLvl(txPowerLeveldBm);
            SetTxChannel(txChannel);
            SetRxChannel(txChannel);
            SetStationCalibrationPathLoss(txChannel, txChannel, pathLossdB);
            if (numberOfPackets < 50)
                numberOfPackets = 50;
            EnableChannel();
            SetNumPackets(numberOfPackets);
            switch (packetType)
            {
                case (BTPacketType.BT_2_DH1):
                case (BTPacketType.BT_2_DH3):
                case (BTPacketType.BT_2_DH5):
                    SetEDRPktType(3, BTPacketType.BT_OFF);
                    SetEDRPktType(2, packetType);
                    break;
                case (BTPacketType.BT_3_DH1):
                case (BTPacketType.BT_3_DH3):
                case (BTPacketType.BT_3_DH5):
                    SetEDRPktType(2, BTPacketType.BT_OFF);
                    SetEDRPktType(3, packetType);
                    break;
            }
            SetEDRSyncBitAndTrailerBitLimits(0, 0, 1, 1);
            ConfigureScript(BT_TestType.BT_EST);
            RunScript();
            GetEDRSyncAndTrailerResults(packetType, out syncbiterror, out trailerbiterror);
        }

        #endregion
    }
}
