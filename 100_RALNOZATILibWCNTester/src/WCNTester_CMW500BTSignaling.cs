/*
 * Drives a Bluetooth signaling tester over an IEEE 488 text link by writing command strings and
 * reading replies through the inherited WriteString and ReadString. The measurement methods share
 * one pattern. Small private setters configure channel, packet type, payload pattern, level and
 * path loss, and a RESult:ALL write picks the result groups. A single-shot TX or RX measurement
 * then polls a state query until RDY, and a comma-separated reply is fetched whose field 0 is a
 * status code. A nonzero status goes to GetMeasurementError, which throws. ConnectToTester routes
 * the RF port and turns signaling on, and MakeBTConnection links the device under test, calling
 * ConnectToTester again between failed attempts. SetupRxSensitivity stores the BER limit that
 * MeasureGFSK_BER_FER reads later.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

using RALNOZA.TILib;

namespace RALNOZA.TILib.WCNTester
{
/// <summary>
/// Implements the Bluetooth signaling, BLE, BT/WLAN and general tester interfaces on an IEEE 488
/// instrument base. The LE, vector signal generator and waveform members here throw
/// NotSupportedException. Measured outputs start at the sentinel -999 before any tester call.
/// </summary>
public class WCNTester_CMW500BTSignaling : RALNOZA.TILib.Instrument.IEEE488Instrument, IWCNTesterInterface_BT_Signaling, IWCNTesterInterface_BLE, IWCNTesterInterface_BT_WLAN, IWCNTester
    {
        public enum State : int
        {
            ON = 0,
            OFF
        }
        /// <summary>
        /// Member names are sent verbatim through ToString as the pattern parameter in
        /// SetPayloadType, so renaming a member changes the command text the tester receives.
        /// </summary>
        public enum PayloadType : int
        {
            ALL0 = 0,
            ALL1,
            P11,
            P44,
            PRBS9,
            ALT
        }
        /// <summary>
        /// SetTestMode sends the member name as text. MeasureEDRsynchronizationsequenceandtrailer
        /// casts a BTTestType into this enum by number, so LOOPback has to stay 0 and TXTest 1 for
        /// that cast to land on named members.
        /// </summary>
        public enum TestMode : int
        {
            LOOPback = 0,
            TXTest,
        }

        /// <summary>
        /// BER limit copied in by SetupRxSensitivity and compared with the fetched BER in
        /// MeasureGFSK_BER_FER. Left at 0, only a BER of 0 or below passes.
        /// </summary>
        protected double berLimit = 0;
        /// <summary>
        /// FER and lost-packet-rate limits, stored together with berLimit by SetupRxSensitivity.
        /// </summary>
        protected double ferLimit = 0;
        protected double lprLimit = 0;
        /// <summary>
        /// RF connector number set by setRFPortfromCFGFile and read by ConnectToTester. Values 1 to
        /// 4 select the matching connector pair, and any other value falls back to connector 1.
        /// </summary>
        private int RFCOMPort = 1;
        /// <summary>
        /// Seconds that MakeBTConnection keeps polling the connection state after each connect
        /// request before it gives up on that attempt.
        /// </summary>
        private int connectionTimeoutSeconds = 25;
        /// <summary>
        /// Sleep in milliseconds between connection-state polls in MakeBTConnection. With the 25 s
        /// timeout this allows roughly 50 polls per attempt.
        /// </summary>
        private int threadWaitingforConnection = 500;
        /// <summary>
        /// Packet type remembered by SetupRxSensitivity.
        /// </summary>
        private BTPacketType packetTypeForSensitivity = BTPacketType.BT_DH1;

        /// <summary>
        /// Throws NotSupportedException on every call; tester setup in this class goes through
        /// ConnectToTester.
        /// </summary>
        public void InitializeTester(out string testerDetails)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Queries the signaling connection state and treats any reply containing the substring
        /// TCON as connected. Every other reply, including an empty string, gives false.
        /// </summary>
        public bool IsConnected()
        {
            WriteString("FETCh:BLUetooth:SIGN:CONNection:STATe?");
            string tmpStr = ReadString();
            if (tmpStr.Contains("TCON"))
                return true;
            return false;
        }

        /// <summary>
        /// Brings up a test-mode link to the device under test and returns whether the connection
        /// state reached TCON. Each attempt either writes the given address or runs an inquiry,
        /// then sends the connect action. It then polls IsConnected every
        /// threadWaitingforConnection ms until connectionTimeoutSeconds pass. A failed attempt
        /// resets and re-routes the tester and reapplies the level settings before the next try.
        /// With numOfAttempts 0 or less and no existing link, the loop is skipped and the result is
        /// false.
        /// </summary>
        public bool MakeBTConnection(double defaultPowerLeveldBm, string bluetoothAddress, int numOfAttempts, double pathLossdB)
        {
            // The state query below can only report a link once signaling is on. This call returns
            // after at most about 5 s even if the state never reads ON.
            TurnSignalingStateON();
            bool connected = false;

            // Zero path loss and auto-ranging are used while connecting; the caller's path loss is
            // applied only after the attempt loop.
            SetDefaultTxPwrLvl(defaultPowerLeveldBm);
            SetAutoRangeTxPower(true);
            SetFixedPathloss(0);

            // An existing link returns at once, before the final SetFixedPathloss, so the tester
            // keeps the 0 dB attenuation set just above.
            if (IsConnected())
                return true;
            bool executeFlag = false;
            for (int attemptCounter = 0; attemptCounter < numOfAttempts; attemptCounter++) 
            {
                // A supplied address skips inquiry on every attempt. A null or empty address makes
                // each attempt inquire the device address first.
                if (!string.IsNullOrEmpty(bluetoothAddress))
                {
                    SetBluetoothAddress(bluetoothAddress);
                    executeFlag = true;

                }
                else if(!InquireDUTBluetoothAddress())
                {
                    // A failed inquiry leaves executeFlag false, so no connect is sent and the
                    // attempt goes straight to the reset branch below.
                    executeFlag = false;
                    if (attemptCounter-1 == numOfAttempts)
                    {
                        throw new WCNCustomException
                            (String.Format("Failed to inquire Bluetooth Device Under Test, Inquiry attempts done : {0}", attemptCounter + 1));
                    }
                }
                else
                {
                    executeFlag = true;
                }

                if (executeFlag)
                {
                    // Connect action, followed by a fixed 500 ms pause before the first state
                    // poll.
                    WriteString("CALL:BLUetooth:SIGN:CONNection:ACTion TMConnect");
                    WaitMilliSec(500);
                    Stopwatch aStopWatch = new Stopwatch();
                    aStopWatch.Start();

                    // The flag is set when a poll sees TCON, but the loop still checks the timer
                    // and sleeps once more before it exits. An attempt that never connects ends
                    // once the stopwatch passes connectionTimeoutSeconds, so it lasts about 0.5 s
                    // plus up to 25.5 s.
                    while (!connected)
                    {
                        if (IsConnected())
                            connected = true;
                        if (aStopWatch.Elapsed.TotalSeconds > connectionTimeoutSeconds)
                            break;
                        System.Threading.Thread.Sleep(threadWaitingforConnection);
                    }
                }
                if (connected)
                    break;
                else
                {
                    // A failed attempt rebuilds the tester state. ResetTestBox and then
                    // ConnectToTester each send the IEEE 488.2 reset, reroute the RF port and turn
                    // signaling back on. Since the reset returns settings to their defaults, the
                    // level, auto-range and zero path loss setters are repeated after it.
                    ResetTestBox(true);
                    ConnectToTester(false);
                    connected = false;
                    SetDefaultTxPwrLvl(defaultPowerLeveldBm);
                    SetAutoRangeTxPower(true);
                    SetFixedPathloss(0);
                }
            }
            // Applied whether or not the link came up, so after a failed connection the tester
            // still carries the caller's path loss.
            SetFixedPathloss(pathLossdB);
            return connected;
        }

        /// <summary>
        /// Runs an RX quality measurement with the tester sending PRBS9 packets at rxPowerLeveldBm,
        /// then reads back BER and the received packet count. totalBERLimit is written to the
        /// tester for the BR or EDR group and also compared locally. passFail is true when
        /// OverallBER is at or below it, so 0.05 against a limit of 0.1 passes and 0.1 against 0.1
        /// passes too.
        /// </summary>
        public void MeasureEDRBERFloorSensitivity(int txChannel, int rxChannel, BTPacketType packetType, double rxPowerLeveldBm, bool hoppingMode, int thresholdNumberOfPackets, int totalNumberOfPackets, double pathLossdB, double thresholdBERLimit, double totalBERLimit, out EDRBERFloorResults edrBERResult)
        {
            // validResult and passFail start false and are raised only by the checks below.
            edrBERResult = new EDRBERFloorResults();
            edrBERResult.OverallBER = -999;
            edrBERResult.validResult = false;
            edrBERResult.passFail = false;

            SetChannel(txChannel, rxChannel);
            SetPacketType(packetType);
            SetFixedPathloss(pathLossdB);
            SetHopping(hoppingMode);
            PayloadType prbsmodetype = PayloadType.PRBS9;
            SetPayloadType(packetType, prbsmodetype);

            // In an RX test the tester's own output level is what the device receives, so
            // rxPowerLeveldBm goes into the tester's level setting.
            SetDefaultTxPwrLvl(rxPowerLeveldBm);
            SetRxNumberOfPackets(totalNumberOfPackets);
            bool isEDR = IsEDRPacketType(packetType);

            if (!isEDR) 
            {
                // The limit command differs only in the BR or EDR suffix, chosen by the packet
                // group.
                WriteString(string.Format("CONFigure:BLUetooth:SIGN:RXQuality:LIMit:MBER:BRATe {0}", totalBERLimit));
            }
            else if (isEDR)
            {
                WriteString(string.Format("CONFigure:BLUetooth:SIGN:RXQuality:LIMit:MBER:EDRate {0}", totalBERLimit));
            }

            // Blocks until the BER state reads RDY, throwing after 300 s, then checks the error
            // queue.
            StartRxMeasurement();

            //**************** Fetch the BER data ****************
            WriteString("FETCh:BLUetooth:SIGN:RXQuality:BER?");
            string tmp = ReadString();

            // The C# literal \\n is a backslash followed by n, so this removes that two-character
            // text, not newline characters. Quotes are removed next, and the reply is split on
            // commas with the status code at index 0.
            tmp = tmp.Replace("\\n", "");
            tmp = tmp.Replace("\"", "");
            string[] berFloorArray = tmp.Split(',');
            // Status 0 marks a valid result. Any other code reaches GetMeasurementError, which
            // throws on every path, so the parsing below runs only for status 0.
            if (berFloorArray[0] == "0")
            {
                edrBERResult.validResult = true;
            }
            else
            {
                GetMeasurementError(berFloorArray[0]);
            }

            // Index 1 is read as overall BER and index 10 as packets received; PacketsSent echoes
            // the requested count rather than a tester value.
            edrBERResult.OverallBER = double.Parse(berFloorArray[1]);
            edrBERResult.PacektsReceived = double.Parse(berFloorArray[10]);
            edrBERResult.PacketsSent = totalNumberOfPackets;

            if (edrBERResult.OverallBER <= totalBERLimit)
            {
                edrBERResult.passFail = true;
            }
            else
            {
                edrBERResult.passFail = false;
            }
        }

        /// <summary>
        /// Switches the device to TX test mode, measures EDR phase encoding on one channel and
        /// returns the value at index 3 of the current result. After a successful fetch the tester
        /// goes back to loopback mode.
        /// </summary>
        public void MeasureEDRPhaseEncoding(int txChannel, BTPacketType packetType, double txPowerLeveldBm, int numberOfPackets, double pathLossdB, out double packetsWithNoBitErrorsPercent)
        {
            packetsWithNoBitErrorsPercent = -999;
            // The same channel is used for both directions.
            SetChannel(txChannel, txChannel);
            SetPacketType(packetType);
            PayloadType prbsmodetype = PayloadType.PRBS9;
            SetPayloadType(packetType, prbsmodetype);
            SetDefaultTxPwrLvl(txPowerLeveldBm);
            // Counts below 10 are raised to 10, so 4 becomes 10; larger counts pass unchanged.
            if (numberOfPackets < 10)
            {
                numberOfPackets = 10;
            }
            SetNumberOfPackets(numberOfPackets);
            SetFixedPathloss(pathLossdB);

            // Each RESult:ALL write carries fourteen ON/OFF flags. Clearing all of them first and
            // then enabling one limits the run to the result group this method reads, here the
            // last flag.
            WriteString("CONFigure:BLUetooth:MEAS:MEValuation:RESult:ALL OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF");
            WriteString("CONFigure:BLUetooth:MEAS:MEValuation:RESult:ALL OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,ON");
            TestMode tMode = TestMode.TXTest;
            SetTestMode(tMode);

            StartTxMeasurement();

            WriteString("FETCh:BLUetooth:MEAS:MEValuation:PENCoding:EDRate:CURRent:C?");
            string tmp = ReadString();

            tmp = tmp.Replace("\\n", "");
            tmp = tmp.Replace("\"", "");
            string[] EDRPhaseEncodingArray = tmp.Split(',');
            if (EDRPhaseEncodingArray[0] != "0")
            {
                GetMeasurementError(EDRPhaseEncodingArray[0]);
            }
            packetsWithNoBitErrorsPercent = double.Parse(EDRPhaseEncodingArray[3]);

            //bring test mode back to normal state i.e., Loopback mode
            SetTestMode(TestMode.LOOPback);
        }

        /// <summary>
        /// Measures EDR power versus time averaged over the packet count. It returns GFSK power,
        /// DPSK power and their relative value from indices 3, 4 and 5 of the reply. Hopping
        /// follows hoppingMode, and counts below 10 are raised to 10.
        /// </summary>
        public void MeasureEDRRelativeTransmitPower(int txChannel, int rxChannel, BTPacketType packetType, BTTestType testType, bool hoppingMode, double txPowerLeveldBm, int numberOfPackets, double pathLossdB, out double gfskPower, out double dpskPower, out double relativePower)
        {
            gfskPower = -999;
            dpskPower = -999;
            relativePower = -999;
            SetChannel(txChannel, rxChannel);
            SetPacketType(packetType);
            PayloadType prbsmodetype = PayloadType.PRBS9;
            SetPayloadType(packetType, prbsmodetype);
            SetDefaultTxPwrLvl(txPowerLeveldBm);
            if (numberOfPackets < 10)
            {
                numberOfPackets = 10;
            }
            SetNumberOfPackets(numberOfPackets);
            SetHopping(hoppingMode);
            SetFixedPathloss(pathLossdB);

            WriteString("CONFigure:BLUetooth:MEAS:MEValuation:RESult:ALL OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF");
            // Only power versus time is enabled, the group the PVTime fetch below reads.
            WriteString("CONFigure:BLUetooth:MEAS:MEValuation:RESult:PvT ON");

            StartTxMeasurement();

            WriteString("FETCh:BLUetooth:MEAS:MEValuation:PVTime:EDRate:AVERage?");
            string tmp = ReadString();

            tmp = tmp.Replace("\\n", "");
            tmp = tmp.Replace("\"", "");
            string[] EDRTXPowerArray = tmp.Split(',');
            if (EDRTXPowerArray[0] != "0")
            {
                GetMeasurementError(EDRTXPowerArray[0]);
            }

            gfskPower = double.Parse(EDRTXPowerArray[3]);
            dpskPower = double.Parse(EDRTXPowerArray[4]);
            relativePower = double.Parse(EDRTXPowerArray[5]);
        }

        /// <summary>
        /// Reuses the EDR power-versus-time result but reads index 6 and multiplies it by one
        /// million, so a reply of 5.3E-06 becomes 5.3. Hopping is forced off and at least 100
        /// packets are measured; a request for 20 becomes 100.
        /// </summary>
        public void MeasureEDRGuardTime(int txChannel, int rxChannel, BTPacketType packetType, BTTestType testType, double txPowerLeveldBm, int numberOfPackets, double pathLossdB, out double guardTime)
        {
            guardTime = -999;
            SetChannel(txChannel, rxChannel);
            SetPacketType(packetType);
            PayloadType prbsmodetype = PayloadType.PRBS9;
            SetPayloadType(packetType, prbsmodetype);
            SetDefaultTxPwrLvl(txPowerLeveldBm);
            if (numberOfPackets < 100)
            {
                numberOfPackets = 100;
            }
            SetNumberOfPackets(numberOfPackets);
            SetHopping(false);
            SetFixedPathloss(pathLossdB);

            WriteString("CONFigure:BLUetooth:MEAS:MEValuation:RESult:ALL OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF");
            WriteString("CONFigure:BLUetooth:MEAS:MEValuation:RESult:PvT ON");

            StartTxMeasurement();

            WriteString("FETCh:BLUetooth:MEAS:MEValuation:PVTime:EDRate:AVERage?");
            string tmp = ReadString();

            tmp = tmp.Replace("\\n", "");
            tmp = tmp.Replace("\"", "");
            string[] EDRGuardTimeArray = tmp.Split(',');
            if (EDRGuardTimeArray[0] != "0")
            {
                GetMeasurementError(EDRGuardTimeArray[0]);
            }

            guardTime = double.Parse(EDRGuardTimeArray[6]);
            // convert to micro sec
            guardTime = guardTime * 1000000;
        }

        /// <summary>
        /// Reads EDR modulation averages. Indices 2, 3 and 4 are divided by 1000 and go to initial,
        /// block and overall frequency error in that order, so 12500 becomes 12.5. Indices 5 to 7
        /// are copied unchanged into the DEVM RMS, peak and 99 percent outputs.
        /// </summary>
        public void MeasureEDR_CFS_ModulationAccuracy(int txChannel, int rxChannel, BTPacketType packetType, bool hoppingMode, double txPowerLeveldBm, int numberOfPackets, BTTestType testType, double pathLossdB, out double initialFreqError, out double freqError, out double blockFreqError, out double devmRMS, out double devmPeak, out double devm99Percent)
        {
            initialFreqError = -999;
            freqError = -999;
            blockFreqError = -999;
            devmRMS = -999;
            devmPeak = -999;
            devm99Percent = -999;

            SetChannel(txChannel, rxChannel);
            SetPacketType(packetType);
            PayloadType prbsmodetype = PayloadType.PRBS9;
            SetPayloadType(packetType, prbsmodetype);
            SetDefaultTxPwrLvl(txPowerLeveldBm);
            if (numberOfPackets < 10)
            {
                numberOfPackets = 10;
            }
            SetNumberOfPackets(numberOfPackets);
            SetHopping(hoppingMode);
            SetFixedPathloss(pathLossdB);

            WriteString("CONFigure:BLUetooth:MEAS:MEValuation:RESult:ALL OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF");
            // Only the DEVM group is enabled for the modulation fetch below.
            WriteString("CONFigure:BLUetooth:MEAS:MEValuation:RESult:DEVM ON");

            StartTxMeasurement();

            WriteString("FETCh:BLUetooth:MEAS:MEValuation:MODulation:EDRate:AVERage?");
            string tmp = ReadString();

            tmp = tmp.Replace("\\n", "");
            tmp = tmp.Replace("\"", "");
            string[] EDRModulationAccuracyArray = tmp.Split(',');
            if (EDRModulationAccuracyArray[0] != "0")
            {
                GetMeasurementError(EDRModulationAccuracyArray[0]);
            }

            initialFreqError = double.Parse(EDRModulationAccuracyArray[2]) / 1000; // convert to khz
            blockFreqError = double.Parse(EDRModulationAccuracyArray[3]) / 1000; // convert to khz
            freqError = double.Parse(EDRModulationAccuracyArray[4]) / 1000;// convert to khz
            devmRMS = double.Parse(EDRModulationAccuracyArray[5]);
            devmPeak = double.Parse(EDRModulationAccuracyArray[6]);
            devm99Percent = double.Parse(EDRModulationAccuracyArray[7]);
        }

        /// <summary>
        /// Walks the device's power control from maximum down to its lower limit and back up,
        /// recording output power at each step. powerStepsSet collects the start sample plus up to
        /// 20 samples per direction, at most 41 entries. The steps are the absolute differences
        /// between neighbours in that order, including the jump from the last downward sample to
        /// the first upward one. For powers 10, 6, 2, 6 the steps are 4, 4, 4, so minStep and
        /// maxStep are both 4.
        /// </summary>
        public void MeasureEnhancedPowerControl(int txChannel, int rxChannel, BTPacketType packetType, double txPowerLeveldBm, BTTestType testType, bool hoppingMode, int numberOfPackets, double pathLossdB, out PowerControlResults pcResults)
        {
            pcResults = new PowerControlResults();
            List<double> powerStepsSet = new List<double>();

            SetChannel(txChannel, rxChannel);
            SetPacketType(packetType);
            PayloadType prbsmodetype = PayloadType.PRBS9;
            SetPayloadType(packetType, prbsmodetype);
            SetDefaultTxPwrLvl(txPowerLeveldBm);
            if (numberOfPackets < 10)
            {
                numberOfPackets = 10;
            }
            SetNumberOfPackets(numberOfPackets);
            SetFixedPathloss(pathLossdB);

            WriteString("CONFigure:BLUetooth:MEAS:MEValuation:RESult:ALL OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF");
            WriteString("CONFigure:BLUetooth:MEAS:MEValuation:RESult:PvT ON");
            // Commands a step to maximum power. No OPC wait follows; the first reading is taken by
            // GetPower, which runs its own single-shot measurement.
            WriteString("CONFigure:BLUetooth:SIGN:CONNection:PCONtrol:STEP:ACTion MAX");

                //Get and calculate max power
            double tmpPower = -999;
            // The start sample is stored unrounded, while samples taken in GetEnhancedPowerResults
            // are rounded to 3 decimals.
            tmpPower = GetPower(packetType);
            pcResults.maxPower = tmpPower;
            powerStepsSet.Add(tmpPower);

            // The flag is reset to true between passes because the downward pass clears it once
            // the limit is reported.
            bool loopSatisfied = true;
            string upDownState = "DOWN";
            GetEnhancedPowerResults(ref pcResults, powerStepsSet, ref loopSatisfied, upDownState, packetType);
            loopSatisfied = true;
            upDownState = "UP";
            GetEnhancedPowerResults(ref pcResults, powerStepsSet, ref loopSatisfied, upDownState, packetType);

            // Both passes run at least once because the flag starts true and the counter starts at
            // 0. The list therefore holds at least three samples and this loop yields at least two
            // differences.
            List<double> diffStepsSet = new List<double>(powerStepsSet.Count - 1);
            for (int i = 0; i < powerStepsSet.Count - 1; i++)
            {
                diffStepsSet.Add(Math.Abs(powerStepsSet[i] - powerStepsSet[i + 1]));
            }
            // Ascending sort puts the smallest step first and the largest last.
            diffStepsSet.Sort();
            pcResults.minStep = diffStepsSet[0];
            pcResults.maxStep = diffStepsSet[diffStepsSet.Count - 1];
            // Uses minPower from the downward pass and maxPower as last written, which is the
            // upward limit sample when the upward pass reported MAX.
            pcResults.dynamicRange = Math.Round((pcResults.maxPower - pcResults.minPower), 3);
            pcResults.powerSteps = powerStepsSet;
        }

        /// <summary>
        /// Steps power in one direction until the device reports its limit or 20 steps pass. Each
        /// measured power is appended to powerList, the caller's list, so both passes share it.
        /// state is cleared when the power-control reply shows the step direction plus a limit
        /// marker in the field pair for the packet type. Fields 0 and 1 serve BR, 2 and 3 serve
        /// BT_2 types, and 4 and 5 serve the other EDR types. The sample taken on the limiting step
        /// becomes minPower for DOWN or maxPower for UP.
        /// </summary>
        private void GetEnhancedPowerResults(ref PowerControlResults pcResults, List<double> powerList, ref bool state, string upDownState, BTPacketType packetType)
        {
            int totalPowerSamples = 20;
            int counter = 0;
            while (state && counter < totalPowerSamples)
            {
                //Step power up or down
                WriteString(string.Format("CONFigure:BLUetooth:SIGN:CONNection:PCONtrol:STEP:ACTion {0}", upDownState));
                // A 100 ms pause and an OPC poll let the step settle before the state is read.
                WaitMilliSec(100);
                OPC();

                //Check for Tx Limits
                WriteString("SENSe:BLUetooth:SIGN:EUT:PCONtrol:STATe?");
                string tmp = ReadString();
                tmp = tmp.Replace("\\n", "");
                tmp = tmp.Replace("\"", "");
                string[] state2Array = tmp.Split(',');
                bool isEDR = IsEDRPacketType(packetType);
                if (!isEDR)
                {
                    if (upDownState == "DOWN")
                    {
                        // For BR the downward pass ends on MIN or NNM in field 1, and the upward
                        // pass likewise accepts MAX or NNM.
                        if ((state2Array[0].Contains("DOWN")) && (state2Array[1].Contains("MIN") || state2Array[1].Contains("NNM")))
                        {
                            state = false;
                        }
                    }
                    else if ((state2Array[0].Contains("UP")) && (state2Array[1].Contains("MAX") || state2Array[1].Contains("NNM")))
                    {
                        state = false;
                    }
                }
                else if (isEDR)
                {
                    if (upDownState == "DOWN")
                    {
                        switch (packetType)
                        {
                            case BTPacketType.BT_2_DH1:
                            case BTPacketType.BT_2_DH3:
                            case BTPacketType.BT_2_DH5:
                                if (state2Array[2].Contains("DOWN") && (state2Array[3].Contains("MIN") || state2Array[3].Contains("NNM")))
                                {
                                    state = false;
                                }
                                break;
                            default:
                                if (state2Array[4].Contains("DOWN") && (state2Array[5].Contains("MIN") || state2Array[5].Contains("NNM")))
                                {
                                    state = false;
                                }
                                break;
                        }
                    }
                    else
                    {
                        switch (packetType)
                        {
                            case BTPacketType.BT_2_DH1:
                            case BTPacketType.BT_2_DH3:
                            case BTPacketType.BT_2_DH5:
                                // For EDR types the upward pass ends only on MAX; NNM is accepted
                                // only in the downward direction.
                                if (state2Array[2].Contains("UP") && state2Array[3].Contains("MAX"))
                                {
                                    state = false;
                                }
                                break;
                            default:
                                if (state2Array[4].Contains("UP") && state2Array[5].Contains("MAX"))
                                {
                                    state = false;
                                }
                                break;
                        }
                    }
                }

                //Get and calculate power
                StartTxMeasurement();
                double tmpPower = GetPower(packetType);
                tmpPower = Math.Round(tmpPower, 3);
                powerList.Add(tmpPower);
                // The sample is still appended on the limiting step, so each pass ends with the
                // limit reading.
                if (!state)
                {
                    if (upDownState == "DOWN")
                        pcResults.minPower = tmpPower;
                    else
                        pcResults.maxPower = tmpPower;
                }
                counter++;
            }
        }

        /// <summary>
        /// Runs a single-shot TX measurement and returns averaged power from the power-versus-time
        /// reply: index 4 for EDR packets, index 2 for BR. The caller must already have enabled
        /// power-versus-time results.
        /// </summary>
        private double GetPower(BTPacketType packetType)
        {
            double power= -999;
            bool isEDR = IsEDRPacketType(packetType);
            StartTxMeasurement();
            if (!isEDR)
            {
                WriteString("FETCh:BLUetooth:MEAS:MEValuation:PVT:BRAT:AVERage?");
            }
            else if (isEDR)
            {
                WriteString("FETCh:BLUetooth:MEAS:MEValuation:PVTime:EDRate:AVERage?");
            }
            string tmpStr = ReadString();

            tmpStr = tmpStr.Replace("\\n", "");
            tmpStr = tmpStr.Replace("\"", "");
            string[] txPwrArray = tmpStr.Split(',');
            if (txPwrArray[0] != "0")
            {
                GetMeasurementError(txPwrArray[0]);
            }
            if (isEDR)
            {
                power = double.Parse(txPwrArray[4]);
            }
            else
            {
                power = double.Parse(txPwrArray[2]);
            }

            return power;
        }

        /// <summary>
        /// Uses the P11 pattern and the modulation result group (the third RESult:ALL flag).
        /// Indices 4 and 5 of the BR modulation average are divided by 1000, so 15000 gives 15.
        /// </summary>
        public void MeasureGFSKCarrierFrequencyDrift(int txChannel, int rxChannel, BTPacketType packetType, double txPowerLeveldBm, BTTestType testType, bool hoppingMode, int numberOfPackets, double pathLossdB, out double maxDrift, out double maxDriftRate)
        {
            maxDrift = -999;
            maxDriftRate = -999;
            SetChannel(txChannel, rxChannel);
            SetPacketType(packetType);
            PayloadType prbsmodetype = PayloadType.P11;
            SetPayloadType(packetType, prbsmodetype);
            SetDefaultTxPwrLvl(txPowerLeveldBm);
            if (numberOfPackets < 10)
            {
                numberOfPackets = 10;
            }
            SetNumberOfPackets(numberOfPackets);
            SetFixedPathloss(pathLossdB);

            WriteString("CONFigure:BLUetooth:MEAS:MEValuation:RESult:ALL OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF");
            WriteString("CONFigure:BLUetooth:MEAS:MEValuation:RESult:ALL OFF,OFF,ON,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF");

            StartTxMeasurement();

            WriteString("FETCh:BLUetooth:MEAS:MEValuation:MODulation:BRAT:AVERage?");
            string tmp = ReadString();

            tmp = tmp.Replace("\\n", "");
            tmp = tmp.Replace("\"", "");
            string[] freqDriftArray = tmp.Split(',');
            if (freqDriftArray[0] != "0")
            {
                GetMeasurementError(freqDriftArray[0]);
            }

            maxDrift = double.Parse(freqDriftArray[4]) / 1000; // convert to khz
            maxDriftRate = double.Parse(freqDriftArray[5]) / 1000; // convert to khz
        }

        /// <summary>
        /// Same modulation setup but with PRBS9. Index 3 divided by 1000 is returned, so -8200
        /// gives -8.2.
        /// </summary>
        public void MeasureGFSKInitialCarrierFrequencyTolerance(int txChannel, int rxChannel, BTPacketType packetType, double txPowerLeveldBm, BTTestType testType, bool hoppingMode, int numberOfPackets, double pathLossdB, out double frequencyTolerance)
        {
            frequencyTolerance = -999;

            SetChannel(txChannel, rxChannel);
            SetPacketType(packetType);
            PayloadType prbsmodetype = PayloadType.PRBS9;
            SetPayloadType(packetType, prbsmodetype);
            SetDefaultTxPwrLvl(txPowerLeveldBm);
            if (numberOfPackets < 10)
            {
                numberOfPackets = 10;
            }
            SetNumberOfPackets(numberOfPackets);
            SetFixedPathloss(pathLossdB);

            WriteString("CONFigure:BLUetooth:MEAS:MEValuation:RESult:ALL OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF");
            WriteString("CONFigure:BLUetooth:MEAS:MEValuation:RESult:ALL OFF,OFF,ON,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF");

            StartTxMeasurement();
            WriteString("FETCh:BLUetooth:MEAS:MEValuation:MODulation:BRAT:AVERage?");
            string tmp = ReadString();
            tmp = tmp.Replace("\\n", "");
            tmp = tmp.Replace("\"", "");
            string[] gfskModAccArray = tmp.Split(',');
            if (gfskModAccArray[0] != "0")
            {
                GetMeasurementError(gfskModAccArray[0]);
            }

            frequencyTolerance = double.Parse(gfskModAccArray[3]) / 1000; // convert to khz
        }

        /// <summary>
        /// Uses the ALT pattern with the modulation result group. Indices 6 and 11 are divided by
        /// 1000 into deltaF1Avg and deltaF2Max, while index 13 is returned as the tester gives it.
        /// </summary>
        public void MeasureGFSKModulationCharacteristics(int txChannel, int rxChannel, BTPacketType packetType, double txPowerLeveldBm, int numberOfPackets, BTTestType testType, double pathLossdB, out double deltaF1Avg, out double deltaF2Max, out double deltaF2byF1)
        {
            deltaF1Avg = -999;
            deltaF2Max = -999;
            deltaF2byF1 = -999;

            SetChannel(txChannel, rxChannel);
            SetPacketType(packetType);
            PayloadType prbsmodetype = PayloadType.ALT;
            SetPayloadType(packetType, prbsmodetype);
            SetDefaultTxPwrLvl(txPowerLeveldBm);
            if (numberOfPackets < 10)
            {
                numberOfPackets = 10;
            }
            SetNumberOfPackets(numberOfPackets);
            SetFixedPathloss(pathLossdB);

            WriteString("CONFigure:BLUetooth:MEAS:MEValuation:RESult:ALL OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF");
            WriteString("CONFigure:BLUetooth:MEAS:MEValuation:RESult:ALL OFF,OFF,ON,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF");

            StartTxMeasurement();
            WriteString("FETCh:BLUetooth:MEAS:MEValuation:MODulation:BRAT:AVERage?");

            string tmp = ReadString();
            tmp = tmp.Replace("\\n", "");
            tmp = tmp.Replace("\"", "");
            string[] gfskModAccArray = tmp.Split(',');
            if (gfskModAccArray[0] != "0")
            {
                GetMeasurementError(gfskModAccArray[0]);
            }

            deltaF1Avg = double.Parse(gfskModAccArray[6]) / 1000; // convert to khz
            deltaF2Max = double.Parse(gfskModAccArray[11]) / 1000; // convert to khz
            deltaF2byF1 = double.Parse(gfskModAccArray[13]);
        }

        /// <summary>
        /// Measures RX BER and FER on whatever channel, packet type and dirty-transmitter settings
        /// the tester already holds, normally those written by SetupRxSensitivity. That method also
        /// supplies berLimit for the pass decision. Only the level and packet count are set here.
        /// LPR is the lost-packet percentage, (sent − received) / sent × 100, so 1000 sent and 990
        /// received gives 1.
        /// </summary>
        public void MeasureGFSK_BER_FER(double rxPowerdBm, int numberOfPackets, out GFSKSensitivityResults rxGFSKResults)
        {
            rxGFSKResults = new GFSKSensitivityResults();
            rxGFSKResults.OverallBER = -999;
            rxGFSKResults.OverallFER = -999;
            rxGFSKResults.LPR = -999;

            //Dirty Tx is set before connection

            //set Rx level passed from script
            SetDefaultTxPwrLvl(rxPowerdBm);

            SetRxNumberOfPackets(numberOfPackets);
            StartRxMeasurement();

            rxGFSKResults.validResult = false;
            rxGFSKResults.passFail = false;

            //************************************************
            //**************** Fetch the BER data ****************
            //************************************************
            WriteString("FETCh:BLUetooth:SIGN:RXQuality:BER?");
            string tmp = ReadString();

            tmp = tmp.Replace("\\n", "");
            tmp = tmp.Replace("\"", "");
            string[] berFerArray = tmp.Split(',');
            // A nonzero status throws in GetMeasurementError, so the fields below are filled only
            // for a valid result.
            if (berFerArray[0] == "0")
            {
                rxGFSKResults.validResult = true;
            }
            else
            {
                GetMeasurementError(berFerArray[0]);
            }

            // Indices 1, 2, 6, 7 and 10 are read as BER, FER, HEC, CRC and received packets.
            rxGFSKResults.OverallBER = double.Parse(berFerArray[1]);
            rxGFSKResults.OverallFER = double.Parse(berFerArray[2]);
            rxGFSKResults.HEC = double.Parse(berFerArray[6]);
            rxGFSKResults.CRC = double.Parse(berFerArray[7]);
            rxGFSKResults.pktsReceived = double.Parse(berFerArray[10]);
            rxGFSKResults.pktsSent = numberOfPackets;
            rxGFSKResults.LPR = ((rxGFSKResults.pktsSent - rxGFSKResults.pktsReceived) / rxGFSKResults.pktsSent) * 100;
            // Compared against the stored berLimit rather than a parameter; a BER equal to the
            // limit passes.
            if (rxGFSKResults.OverallBER <= berLimit)
            {
                rxGFSKResults.passFail = true;
            }
            else
            {
                rxGFSKResults.passFail = false;
            }
        }

        /// <summary>
        /// Returns averaged power from the power-versus-time reply after a single-shot TX
        /// measurement: index 4 for EDR, index 2 for BR. Hopping is set first and the channel only
        /// when hopping is off, so with hopping on the channel pair already on the tester stays.
        /// The packet count is passed through without a minimum.
        /// </summary>
        public double MeasureOutputPower(int txChannel, int rxChannel, BTPacketType packetType, bool hoppingMode, double txPowerLeveldBm, int numberOfPackets, double pathLossdB)
        {
            SetHopping(hoppingMode);
            if (!hoppingMode)
            {
                SetChannel(txChannel, rxChannel);
            }
            SetPacketType(packetType);
            PayloadType prbsmodetype = PayloadType.PRBS9;
            SetPayloadType(packetType, prbsmodetype);
            SetDefaultTxPwrLvl(txPowerLeveldBm);
            SetNumberOfPackets(numberOfPackets);
            SetFixedPathloss(pathLossdB);

            WriteString("CONFigure:BLUetooth:MEAS:MEValuation:RESult:ALL OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF");
            WriteString("CONFigure:BLUetooth:MEAS:MEValuation:RESult:PvT ON");
            StartTxMeasurement();

            bool isEDR = IsEDRPacketType(packetType);
            if (!isEDR)
            {
                WriteString("FETCh:BLUetooth:MEAS:MEValuation:PVT:BRAT:AVERage?");
            }
            else if (isEDR)
            {
                WriteString("FETCh:BLUetooth:MEAS:MEValuation:PVTime:EDRate:AVERage?");
            }
            string tmpStr = ReadString();

            tmpStr = tmpStr.Replace("\\n", "");
            tmpStr = tmpStr.Replace("\"", "");
            string[] txPwrArray = tmpStr.Split(',');
            if (txPwrArray[0] != "0")
            {
                GetMeasurementError(txPwrArray[0]);
            }
            if (isEDR)
            {
                return double.Parse(txPwrArray[4]);
            }
            else
            {
                return double.Parse(txPwrArray[2]);
            }
        }

        public void MeasurePowerControl(int txChannel, int rxChannel, BTPacketType packetType, double txPowerLeveldBm, BTTestType testType, bool hoppingMode, int numberOfPackets, double pathLossdB, out PowerControlResults pcResults)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Enables the tenth result flag and reads the BR maximum occupied-bandwidth reply. Indices
        /// 4, 5 and 6 are divided by 1000 into flKhz, fhKhz and FH_FL, so 1050000 becomes 1050.
        /// </summary>
        public void MeasureTX20dBSpectrumBandwidth(int txChannel, int rxChannel, BTPacketType packetType, double txPowerLeveldBm, int numberOfPackets, double pathLossdB, double detectionLeveldB, out double flKhz, out double fhKhz, out double FH_FL)
        {
            flKhz = -999;
            fhKhz = -999;
            FH_FL = -999;
            SetChannel(txChannel, rxChannel);
            SetPacketType(packetType);
            PayloadType prbsmodetype = PayloadType.PRBS9;
            SetPayloadType(packetType, prbsmodetype);
            SetDefaultTxPwrLvl(txPowerLeveldBm);
            SetNumberOfPackets(numberOfPackets);
            SetFixedPathloss(pathLossdB);

            WriteString("CONFigure:BLUetooth:MEAS:MEValuation:RESult:ALL OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF");
            WriteString("CONFigure:BLUetooth:MEAS:MEValuation:RESult:ALL OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,ON,OFF,OFF,OFF,OFF");

            StartTxMeasurement();

            WriteString("FETCh:BLUetooth:MEAS:MEValuation:SOBW:BRATe:MAXimum?");
            string tmp = ReadString();

            tmp = tmp.Replace("\\n", "");
            tmp = tmp.Replace("\"", "");
            string[] dBBandWidthArray = tmp.Split(',');
            if (dBBandWidthArray[0] != "0")
            {
                GetMeasurementError(dBBandWidthArray[0]);
            }

            flKhz = double.Parse(dBBandWidthArray[4]) / 1000;// convert to khz
            fhKhz = double.Parse(dBBandWidthArray[5]) / 1000;// convert to khz
            FH_FL = double.Parse(dBBandWidthArray[6]) / 1000;// convert to khz
        }

        /// <summary>
        /// First measures the device's output power with hopping off. That figure sets the expected
        /// input level 2 dB higher, and auto-ranging is turned off for the ACP run and turned back
        /// on at the end. allChannels picks the 79-channel mode and a 79-entry result array;
        /// otherwise the 21-channel mode is used with 7 entries. A gated run selects the gated
        /// result flag and adds a second fetch that overwrites the entries around the centre
        /// channel.
        /// </summary>
        public void MeasureTXSpectrumACP(int txChannel, int rxChannel, bool gatedMeasurement, BTPacketType packetType, double txPowerLeveldBm, int numberOfPackets, bool allChannels, double pathLossdB, out double[] results)
        {
            string Mode = "CH21";
            // MeasureOutputPower writes channel, packet, payload, level, packet count and path
            // loss; the same settings are written again below.
            double outputPowerdBm = MeasureOutputPower(txChannel, rxChannel, packetType, false, txPowerLeveldBm, numberOfPackets, pathLossdB);
            if (allChannels)
            {
                results = new double[79];
                Mode = "CH79";
            }
            else
            {
                results = new double[7];
                Mode = "CH21";
            }

            SetChannel(txChannel, rxChannel);
            SetPacketType(packetType);
            // BR packet types use the SACP mode command and EDR types the SGACp one. Any other
            // type throws here, after the output power measurement above has already run.
            switch (packetType)
            {
                case BTPacketType.BT_DH1:
                case BTPacketType.BT_DH3:
                case BTPacketType.BT_DH5:
                    WriteString(string.Format("CONFigure:BLUetooth:MEAS:MEValuation:SACP:BRATe:MEASurement:MODE {0}", Mode));
                    break;
                case BTPacketType.BT_2_DH1:
                case BTPacketType.BT_2_DH3:
                case BTPacketType.BT_2_DH5:
                case BTPacketType.BT_3_DH1:
                case BTPacketType.BT_3_DH3:
                case BTPacketType.BT_3_DH5:
                    WriteString(string.Format("CONFigure:BLUetooth:MEAS:MEValuation:SGACp:EDRate:MEASurement:MODE {0}", Mode));
                    break;
                default:
                    throw new WCNCustomException("Invalided packet type selected");
            }

            PayloadType prbsmodetype = PayloadType.PRBS9;
            SetPayloadType(packetType, prbsmodetype);
            SetDefaultTxPwrLvl(txPowerLeveldBm);
            SetNumberOfPackets(numberOfPackets);
            SetFixedPathloss(pathLossdB);

            WriteString("CONFigure:BLUetooth:MEAS:MEValuation:RESult:ALL OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF");
            // The eleventh flag selects the plain ACP result and the twelfth the gated one.
            if (gatedMeasurement)
            {
                WriteString("CONFigure:BLUetooth:MEAS:MEValuation:RESult:ALL OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,ON,OFF,OFF");
            }
            else
            {
                WriteString("CONFigure:BLUetooth:MEAS:MEValuation:RESult:ALL OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,ON,OFF,OFF,OFF");
            }

            WriteString("CONFigure:BLUetooth:SIGN:RFSettings:UMARgin 3");
            CheckForError();

            // A measured 4.5 dBm sets an expected input of 6.5 dBm. Auto-ranging is switched off
            // next so the tester keeps this manual level.
            SetInputPwrLvl(outputPowerdBm + 2);
            CheckForError();
            SetAutoRangeTxPower(false);
            StartTxMeasurement();
            if (!gatedMeasurement)
            {
                WriteString("FETCh:BLUetooth:MEAS:MEValuation:TRACe:SACP:MAXimum?");
            }
            else
            {
                WriteString("FETCh:BLUetooth:MEAS:MEValuation:TRACe:SGAcp:MAXImum?");
            }
            string tmp = ReadString();

            tmp = tmp.Replace("\\n", "");
            tmp = tmp.Replace("\"", "");
            string[] ACPArray = tmp.Split(',');
            if (ACPArray[0] != "0")
            {
                GetMeasurementError(ACPArray[0]);
            }

            // In 79-channel mode indices 1 to 79 fill the array in order. In 21-channel mode the
            // seven entries come from indices 8 to 14.
            if (allChannels)
            {
                for (int i = 0; i < 79; i++)
                {
                    results[i] = double.Parse(ACPArray[1 + i]);
                }
            }
            else
            {
                for (int i = 0; i < 7; i++)
                {
                    results[i] = double.Parse(ACPArray[8 + i]);
                }
            }

            // The gated EDR reply supplies three values. Index 4 goes to the centre slot, index 5
            // to the slot below and index 6 to the slot above.
            if (gatedMeasurement)
            {
                WriteString("FETCh:BLUetooth:MEAS:MEValuation:SGACp:EDRate?");
                tmp = ReadString();

                tmp = tmp.Replace("\\n", "");
                tmp = tmp.Replace("\"", "");
                ACPArray = tmp.Split(',');
                if (ACPArray[0] != "0")
                {
                    GetMeasurementError(ACPArray[0]);
                }
                // With 7 entries the centre is slot 3.
                if (!allChannels)
                {
                    results[2] = double.Parse(ACPArray[5]);
                    results[3] = double.Parse(ACPArray[4]);
                    results[4] = double.Parse(ACPArray[6]);
                }
                else
                {
                    // In 79-channel mode the centre slot is txChannel itself, so channel 40 writes
                    // slots 39, 40 and 41. Channels 0 to 2 and 77 to 78 keep the values from the
                    // trace fetch.
                    if (txChannel <= 2 || txChannel >= 77)
                    {
                        //doNothing
                    }
                    else
                    {
                        results[txChannel - 1] = double.Parse(ACPArray[5]);
                        results[txChannel] = double.Parse(ACPArray[4]);
                        results[txChannel + 1] = double.Parse(ACPArray[6]);
                    }
                }
            }
            SetAutoRangeTxPower(true);
        }

        /// <summary>
        /// Finds the low and high edges of the occupied band with two measurements. The channel
        /// pair 0/78 gives the low edge from index 3, and 78/0 gives the high edge from index 4.
        /// Each raw value is divided by 1,000,000, so 2401950000 becomes 2401.95.
        /// </summary>
        public void MeasureTXSpectrumFrequencyRange(BTPacketType packetType, double txPowerLeveldBm, int numberOfPackets, double pathLossdB, out double flkhz, out double fhKhz)
        {
            flkhz = -999;
            fhKhz = -999;
            SetChannel(0, 78);
            SetPacketType(packetType);
            PayloadType prbsmodetype = PayloadType.PRBS9;
            SetPayloadType(packetType, prbsmodetype);
            SetDefaultTxPwrLvl(txPowerLeveldBm);
            SetNumberOfPackets(numberOfPackets);
            SetFixedPathloss(pathLossdB);

            WriteString("CONFigure:BLUetooth:MEAS:MEValuation:RESult:ALL OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF");
            // The thirteenth flag selects the frequency-range result.
            WriteString("CONFigure:BLUetooth:MEAS:MEValuation:RESult:ALL OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,OFF,ON,OFF");

            StartTxMeasurement();
            WriteString("FETCh:BLUetooth:MEAS:MEValuation:FRANge:BRATe:CURRent?");
            string tmp = ReadString();

            tmp = tmp.Replace("\\n", "");
            tmp = tmp.Replace("\"", "");
            string[] FreqRangeArray = tmp.Split(',');
            if (FreqRangeArray[0] != "0")
            {
                GetMeasurementError(FreqRangeArray[0]);
            }

            flkhz = (double.Parse(FreqRangeArray[3]) / 1000000);// convert to MHz

            // Reversing the pair moves the transmit channel to the top of the band for the second
            // measurement.
            SetChannel(78, 0);

            StartTxMeasurement();
            WriteString("FETCh:BLUetooth:MEAS:MEValuation:FRANge:BRATe:CURRent?");
            tmp = ReadString();

            tmp = tmp.Replace("\\n", "");
            tmp = tmp.Replace("\"", "");
            FreqRangeArray = tmp.Split(',');
            if (FreqRangeArray[0] != "0")
            {
                GetMeasurementError(FreqRangeArray[0]);
            }

            fhKhz = (double.Parse(FreqRangeArray[4]) / 1000000);// convert to MHz
        }

        /// <summary>
        /// Sends the IEEE 488.2 reset and clear-status commands, waiting on OPC after each.
        /// </summary>
        public void ResetTestBox(bool reset = true)
        {
            WriteString("*RST");
            OPC();
            WriteString("*CLS");
            OPC();
        }

        /// <summary>
        /// Writes the RX test configuration and stores the limits in fields for
        /// MeasureGFSK_BER_FER, which reads them without sending any of this setup again. The
        /// tester level comes from rxPowerdBm, and the BER limit is also written to the tester's BR
        /// or EDR limit. It returns true on every path that does not throw.
        /// </summary>
        public bool SetupRxSensitivity(int rxChannel, int txChannel, BTPacketType packetType, bool dirtyMode, bool hoppingMode, double txPowerLeveldBm, int numberOfPackets, double pathLossdB, double rxPowerdBm, double berLimitPercent, double ferLimitPercent, double rxLPRLimit)
        {

            berLimit = berLimitPercent;
            ferLimit = ferLimitPercent;
            lprLimit = rxLPRLimit;
            // SetChannel takes the transmit channel first, the reverse of this method's parameter
            // order.
            SetChannel(txChannel, rxChannel);
            SetPacketType(packetType);

            packetTypeForSensitivity = packetType;
            PayloadType prbsmodetype = PayloadType.PRBS9;
            SetPayloadType(packetType, prbsmodetype);
            SetDirtyState(dirtyMode);
            SetHopping(hoppingMode);
            SetRxNumberOfPackets(numberOfPackets);
            SetFixedPathloss(pathLossdB);
            SetDefaultTxPwrLvl(rxPowerdBm);
            bool isEDR = IsEDRPacketType(packetType);


            if (!isEDR)
            {
                WriteString(string.Format("CONFigure:BLUetooth:SIGN:RXQuality:LIMit:MBER:BRATe {0}", berLimitPercent));
            }
            else if (isEDR)
            {
                WriteString(string.Format("CONFigure:BLUetooth:SIGN:RXQuality:LIMit:MBER:EDRate {0}", berLimitPercent));
            }

            return true;
        }

        /// <summary>
        /// This member and the LE, generator and waveform members after it, through
        /// WaveformGenerationStop, throw NotSupportedException on every call.
        /// </summary>
        public void SetCTEtypeslotDuration(LECTEType type, LECTESlotDuration duration )
        {
            throw new NotSupportedException();
        }

        public void LE_MeasureCarrierFrequencyAndDrift(int txChannel, out double frequencyOffsetKHz, out double driftFnMaxKHz, out double driftF0_FnMaxKHz, out double driftF1_F0MaxKHz, out double driftF1_Fn5KHz, LePhyTypeOptions phyType = LePhyTypeOptions.LE_1M_PHY)
        {
            throw new NotSupportedException();
        }

        public double LE_MeasureDeltaF1Average(int txChannel, LePhyTypeOptions phyType = LePhyTypeOptions.LE_1M_PHY)
        {
            throw new NotSupportedException();
        }

        public double LE_MeasureDeltaF2Average(int txChannel, LePhyTypeOptions phyType = LePhyTypeOptions.LE_1M_PHY)
        {
            throw new NotSupportedException();
        }

        public void LE_MeasureDeltaF2CarrierFrequencyAndDrift(int txChannel, out double deltaF2, out double frequencyOffset, out double frequencyDrift, out double maxDriftRate, out double initialFrequencyOffset, LePhyTypeOptions phyType = LePhyTypeOptions.LE_1M_PHY)
        {
            throw new NotSupportedException();
        }

        public double LE_MeasureDeltaF2Max(int txChannel, LePhyTypeOptions phyType = LePhyTypeOptions.LE_1M_PHY)
        {
            throw new NotSupportedException();
        }

        public void LE_MeasureInbandEmission(int txChannel, out double[] results, LePhyTypeOptions phyType = LePhyTypeOptions.LE_1M_PHY)
        {
            throw new NotSupportedException();
        }

        public void LE_MeasureInbandEmissionAllChannels(ACPChannelMode channelMode, out double[] results, LePhyTypeOptions phyType = LePhyTypeOptions.LE_1M_PHY)
        {
            throw new NotSupportedException();
        }

        public void MeasureACPAllChannels(out double[] results)
        {
            throw new NotSupportedException();
        }

        public double LE_MeasureOutputPower(int txChannel, LePhyTypeOptions phyType = LePhyTypeOptions.LE_1M_PHY)
        {
            throw new NotSupportedException();
        }

        public void SetBTVSA(double rfFreqMHz, double expectedPowerLeveldB, double externalAttenuation, double triggerLevelDb, double triggerPreTime)
        {
            throw new NotSupportedException();
        }

        public void SetLEDirtyOrClean(bool dirty, out bool isQTISCPI)
        {
            throw new NotSupportedException();
        }

        public void SetLEStableModulation(bool useStableModulation)
        {
            throw new NotSupportedException();
        }

        public void SetLEPayloadExtension(int lePayload = 37)
        {
            throw new NotSupportedException();
        }

        public void SetLEPhyMode(LePhyTypeOptions phyMode)
        {
            throw new NotSupportedException();
        }


        public void SetPERIntegrity(bool status, out bool isQTISCPI)
        {
            throw new NotSupportedException();
        }

        public void VSGLoadWaveform(string ConfigFileKey)
        {
            throw new NotSupportedException();
        }

        public void LoadArbWaveformFile(WLAN_RATE rate, string waveFileNamePath, double samplingRateHz, double percentageOfFullScale, out string wavefileMemoryHandle)
        {
            throw new NotSupportedException();
        }

        public void VSGEnableRF(bool enable, int numOfFramesZeroForContinuous)
        {
            throw new NotSupportedException();
        }

        public bool VSGSentDone()
        {
            throw new NotSupportedException();
        }

        public void VSGSet(double frequencyMHz, double signalLeveldBm)
        {
            throw new NotSupportedException();
        }

        public void WaveformGenerationStart(string wavefileMemoryHandle, int CHAIN_MASK, double signalLeveldBm, double frequencyHz, int numOfFramesZeroForContinuous)
        {
            throw new NotSupportedException();

        }

        public bool WaveformGenerationStop(bool forceStop)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Only stores the port. It takes effect at the next ConnectToTester, including the
        /// reconnect inside a failed MakeBTConnection attempt.
        /// </summary>
        public void setRFPortfromCFGFile(int RFPort)
        {
            RFCOMPort = RFPort;
        }

        /// <summary>
        /// Resets the tester and points the measurement scenario at the signaling instance. It then
        /// routes RX and TX to the connector pair for RFCOMPort and turns signaling on. Finally it
        /// deletes all correction tables and checks the error queue.
        /// </summary>
        public void ConnectToTester(bool wlan = false)
        {
            ResetTestBox(true);
            WriteString("ROUTe:BLUetooth:MEAS:SCENario:CSPath 'Bluetooth Sig1'");
            switch (RFCOMPort)
            {
                case 1:
                    WriteString("ROUTe:BLUetooth:SIGN:SCENario:OTRX RF1C,RX1,RF1C,TX1");
                    break;
                case 2:
                    WriteString("ROUTe:BLUetooth:SIGN:SCENario:OTRX RF2C,RX2,RF2C,TX2");
                    break;
                case 3:
                    WriteString("ROUTe:BLUetooth:SIGN:SCENario:OTRX RF3C,RX3,RF3C,TX3");
                    break;
                case 4:
                    WriteString("ROUTe:BLUetooth:SIGN:SCENario:OTRX RF4C,RX4,RF4C,TX4");
                    break;
                // Ports outside 1 to 4 fall back to connector 1.
                default:
                    WriteString("ROUTe:BLUetooth:SIGN:SCENario:OTRX RF1C,RX1,RF1C,TX1");
                    break;
            }
            OPC();
            TurnSignalingStateON();
            WriteString("CONFigure:BASE:FDCorrection:CTABle:DELete:ALL"); //Delete cable Loss table
            // Reads one error-queue entry and throws on a nonzero code, so a rejected routing or
            // deletion command stops the connection here.
            CheckForError();
            OPC();
        }

        /// <summary>
        /// Switches signaling on, then polls the state every 200 ms for up to about 5 s. It returns
        /// silently on timeout as well as on success, and any reply containing ON counts.
        /// </summary>
        private void TurnSignalingStateON()
        {
            WriteString("SOURce:BLUetooth:SIGN:STATe ON");
            OPC();
            int secs = 5;
            Stopwatch aStopWatch = new Stopwatch();
            aStopWatch.Start();
            while (true)
            {
                WriteString("SOURce:BLUetooth:SIGN:STATe?");
                string tmp = ReadString();
                if (tmp.Contains("ON"))
                {
                    return;
                }
                else
                {
                    if (aStopWatch.Elapsed.TotalSeconds > secs)
                    {
                        return;
                    }
                    WaitMilliSec(200);
                }
            }
        }

        /// <summary>
        /// Zeroes path loss and switches signaling off. It then polls the state every 200 ms until
        /// the reply contains OFF or about 5 s pass, returning in either case.
        /// </summary>
        public void DisconnectToTester()
        {
            SetFixedPathloss(0);
            WriteString("SOURce:BLUetooth:SIGN:STATe OFF");
            int secs = 5;
            Stopwatch aStopWatch = new Stopwatch();
            aStopWatch.Start();
            while (true)
            {
                WriteString("SOURce:BLUetooth:SIGN:STATe?");
                string tmp = ReadString();
                if (tmp.Contains("OFF"))
                {
                    return;
                }
                else
                {
                    if (aStopWatch.Elapsed.TotalSeconds > secs)
                    {
                        return;
                    }
                    WaitMilliSec(200);
                }
            }
        }

        /// <summary>
        /// Polls the IEEE 488.2 operation-complete query until the reply contains 1 or 5 s pass,
        /// pausing 200 ms between polls. A timeout just stops waiting and raises nothing.
        /// </summary>
        private void OPC()
        {
            int timeOutSecs = 5;
            Stopwatch aStopWatch = new Stopwatch();
            aStopWatch.Start();
            while (true)
            {
                WriteString("*OPC?");
                string opc_result = ReadString();
                if (opc_result.Contains("1"))
                    break;
                else
                {
                    if (aStopWatch.Elapsed.TotalSeconds > timeOutSecs)
                    {
                        break;
                    }
                    WaitMilliSec(200);
                }
            }
        }

        public string GetTesterVersion()
        {
            throw new NotSupportedException();
        }

        public void SetRFPortRouting(RFPortRouting routingOption)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Measures EDR phase encoding of the synchronisation sequence and trailer. At least 50
        /// packets are measured, and the mode is taken from testmode by casting its number into
        /// TestMode. Indices 2 and 3 give the sync and trailer bit errors, and after a successful
        /// fetch the tester goes back to loopback mode.
        /// </summary>
        public void MeasureEDRsynchronizationsequenceandtrailer(int txChannel, BTPacketType packetType, double txPowerLeveldBm, int numberOfPackets, double pathLossdB, BTTestType testmode, out double syncBitError, out double trailerBitError)
        {
            syncBitError = -999;
            SetChannel(txChannel, txChannel);
            SetPacketType(packetType);
            PayloadType prbsmodetype = PayloadType.PRBS9;
            SetPayloadType(packetType, prbsmodetype);
            SetDefaultTxPwrLvl(txPowerLeveldBm);
            // Counts below 50 are raised to 50, so 10 becomes 50.
            if (numberOfPackets < 50)
            {
                numberOfPackets = 50;
            }
            SetNumberOfPackets(numberOfPackets);
            SetFixedPathloss(pathLossdB);

            // Only this flag is switched on; the other result flags keep whatever state earlier
            // methods left.
            WriteString("CONFigure:BLUetooth:MEAS:MEValuation:RESult:PENCoding ON");
            // A number with no TestMode member still casts, and ToString then yields its digits,
            // which are sent as the mode text.
            TestMode tMode = (TestMode)testmode;
            SetTestMode(tMode);
            StartTxMeasurement();
            WriteString("FETCh:BLUetooth:MEAS:MEValuation:PENCoding:SSEQuence:EDRate:CURRent?");
            string tmp = ReadString();

            tmp = tmp.Replace("\\n", "");
            tmp = tmp.Replace("\"", "");
            string[] SynctrailArray = tmp.Split(',');
            if (SynctrailArray[0] != "0")
            {
                GetMeasurementError(SynctrailArray[0]);
            }

            syncBitError = double.Parse(SynctrailArray[2]);
            trailerBitError = double.Parse(SynctrailArray[3]);

            //bring test mode back to normal state i.e., Loopback mode
            SetTestMode(TestMode.LOOPback);
        }

        /// <summary>
        /// Starts an inquiry, waits for the connection state to show standby or a test connection,
        /// then reads the inquiry target catalog. A first field of 0 returns false. Otherwise the
        /// field at index 4 is written as the device address and true is returned. A timed-out
        /// inquiry also returns false.
        /// </summary>
        private bool InquireDUTBluetoothAddress()
        {
            bool inquireComplete = false;
            WriteString("CALL:BLUetooth:SIGN:CONNection:ACTion INQuire");
            int waitMillisec = 500;
            WaitMilliSec(waitMillisec);
            // The catalog is read only when the state poll succeeded within its timeout.
            if (IsInquiryCompleted())
            {
                WriteString("CONFigure:BLUetooth:SIGN:CONNection:INQuiry:PTARgets:CATalog?");
                string tmp = ReadString();

                tmp = tmp.Replace("\\n", "");
                tmp = tmp.Replace("\"", "");
                string[] InquireBtAddress = tmp.Split(',');

                if (InquireBtAddress[0] == "0")
                {
                    return false;
                }
                else
                {
                    inquireComplete = true;
                    SetBluetoothAddress(InquireBtAddress[4]);
                }
            }
            else
            {
                return false;
            }
            return inquireComplete;
        }

        //delay method
        private static void WaitMilliSec(int waitTimems)
        {
            // All waits in this class, including the polling loops, block the calling thread,
            // either here or through Thread.Sleep directly.
            System.Threading.Thread.Sleep(waitTimems);
        }

        /// <summary>
        /// Polls the connection state with no pause between queries until the reply contains SBY or
        /// TCON. Elapsed.Seconds is the seconds part of the elapsed time, 0 to 59, so the timeout
        /// check first passes at about 41 s.
        /// </summary>
        private bool IsInquiryCompleted()
        {
            bool conState = false;
            int waitTimeoutSeconds = 40;
            Stopwatch internalStopwatch = new Stopwatch();
            internalStopwatch.Start();
            do
            {
                WriteString("FETCh:BLUetooth:SIGN:CONNection:STATe?");
                string tmp = ReadString();
                if (tmp.Contains("SBY") || tmp.Contains("TCON"))
                {
                    conState = true;
                    break;
                }
                if (internalStopwatch.Elapsed.Seconds > waitTimeoutSeconds)
                {
                    conState = false;
                    break;
                }
            } while (true);
            return conState;
        }

        /// <summary>
        /// #H marks the IEEE 488.2 hexadecimal numeric form, so the address is expected as hex
        /// digits.
        /// </summary>
        private void SetBluetoothAddress(string bluetoothAddress)
        {
            WriteString(string.Format("CONFigure:BLUetooth:SIGN:CONNection:BDADdress:EUT #H{0}", bluetoothAddress));
        }

        /// <summary>
        /// Applies the same external attenuation to output and input, so 1.5 dB affects both
        /// directions. MakeBTConnection and DisconnectToTester set it to 0.
        /// </summary>
        private void SetFixedPathloss(double loss)
        {
            WriteString(string.Format("CONFigure:BLUetooth:SIGN:RFSettings:EATTenuation:OUTPut {0}", loss));
            WriteString(string.Format("CONFigure:BLUetooth:SIGN:RFSettings:EATTenuation:INPut {0}", loss));
        }

        /// <summary>
        /// Tester output level; in RX tests this is the level the device receives.
        /// </summary>
        private void SetDefaultTxPwrLvl(double defaultPowerLeveldBm)
        {
            WriteString(string.Format("CONFigure:BLUetooth:SIGN:RFSettings:LEVel {0}", defaultPowerLeveldBm));
        }

        /// <summary>
        /// Expected input power from the device. Only the ACP method sets it, with auto-ranging
        /// off.
        /// </summary>
        private void SetInputPwrLvl(double inputPowerLevel)
        {
            WriteString(string.Format("CONFigure:BLUetooth:SIGN:RFSettings:ENPower {0}", inputPowerLevel));
        }

        private void SetAutoRangeTxPower(bool ON = true)
        {
            if (ON)
                WriteString("CONFigure:BLUetooth:SIGN:RFSettings:ARANging ON");
            else
                WriteString("CONFigure:BLUetooth:SIGN:RFSettings:ARANging OFF");
        }

        /// <summary>
        /// Sends the member name, LOOPback or TXTest, as the mode parameter.
        /// </summary>
        private void SetTestMode(TestMode testMode)
        {
            WriteString(string.Format("CONFigure:BLUetooth:SIGN:TMODe {0}", testMode.ToString()));
        }

        /// <summary>
        /// Starts the BER measurement and polls its state every 200 ms until the reply contains
        /// RDY. It throws once 300 s pass, and on success checks the error queue.
        /// </summary>
        private void StartRxMeasurement()
        {
            WriteString("INITiate:BLUetooth:SIGN:RXQuality:BER");
            int secs = 300;
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            do
            {
                WriteString("FETCh:BLUetooth:SIGN:RXQuality:BER:STATe?");
                string tmp = ReadString();
                if (tmp.Contains("RDY"))
                {
                    break;
                }
                else
                {
                    WaitMilliSec(200);
                    if (stopWatch.Elapsed.TotalSeconds > secs)
                    {
                        throw new WCNCustomException("RX measurement timeout");
                    }
                }
            } while (true);
            CheckForError();
        }

        /// <summary>
        /// Sets single-shot repetition, starts the evaluation and polls every 200 ms for RDY. Here
        /// passing 300 s just ends the wait, so the error-queue check and the caller's fetch still
        /// run.
        /// </summary>
        private void StartTxMeasurement()
        {
            WriteString("CONFigure:BLUetooth:MEAS:MEValuation:REPetition SING");
            WriteString("INIT:BLUetooth:MEAS:MEValuation");
            int secs = 300;
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            do
            {
                WriteString("FETCh:BLUetooth:MEAS:MEValuation:STATe?");
                string tmp = ReadString();
                if (tmp.Contains("RDY"))
                {
                    break;
                }
                else
                {
                    WaitMilliSec(200);
                    if (stopWatch.Elapsed.TotalSeconds > secs)
                    {
                        break;
                    }
                }
            } while (true);
            CheckForError();
        }

        /// <summary>
        /// The same count goes to all seven result groups, so whichever group a method enables
        /// measures that many samples.
        /// </summary>
        private void SetNumberOfPackets(int numberOfPackets)
        {
            WriteString(string.Format("CONFigure:BLUetooth:MEAS:MEValuation:SCOunt:MODulation {0}", numberOfPackets));
            WriteString(string.Format("CONFigure:BLUetooth:MEAS:MEValuation:SCOunt:PENCoding {0}", numberOfPackets));
            WriteString(string.Format("CONFigure:BLUetooth:MEAS:MEValuation:SCOunt:PVTime {0}", numberOfPackets));
            WriteString(string.Format("CONFigure:BLUetooth:MEAS:MEValuation:SCOunt:SOBW {0}", numberOfPackets));
            WriteString(string.Format("CONFigure:BLUetooth:MEAS:MEValuation:SCOunt:FRANge {0}", numberOfPackets));
            WriteString(string.Format("CONFigure:BLUetooth:MEAS:MEValuation:SCOunt:SACP {0}", numberOfPackets));
            WriteString(string.Format("CONFigure:BLUetooth:MEAS:MEValuation:SCOunt:SGACp {0}", numberOfPackets));
        }

        private void SetHopping(bool hoppingMode)
        {
            if (hoppingMode)
                WriteString("CONFigure:BLUetooth:SIGN:RFSettings:HOPPing ON");
            else
                WriteString("CONFigure:BLUetooth:SIGN:RFSettings:HOPPing OFF");
        }

        /// <summary>
        /// BR and EDR types write the pattern to separate settings, and the pattern text is the
        /// PayloadType member name. PRBS9 with a BT_2_DH5 packet becomes the EDRate pattern PRBS9.
        /// </summary>
        private void SetPayloadType(BTPacketType packetType, PayloadType pType)
        {
            string payloadType = "BRATe";
            switch (packetType)
            {
                case BTPacketType.BT_DH1:
                case BTPacketType.BT_DH3:
                case BTPacketType.BT_DH5:
                    payloadType = "BRATe";
                    break;
                case BTPacketType.BT_2_DH1:
                case BTPacketType.BT_2_DH3:
                case BTPacketType.BT_2_DH5:
                case BTPacketType.BT_3_DH1:
                case BTPacketType.BT_3_DH3:
                case BTPacketType.BT_3_DH5:
                    payloadType = "EDRate";
                    break;
                default:
                    throw new WCNCustomException("Invalided packet type selected");
            }
            WriteString(string.Format("CONFigure:BLUetooth:SIGN:CONNection:PACKets:PATTern:{0} {1}", payloadType, pType.ToString()));
        }

        /// <summary>
        /// Sets the burst type, BR or EDR, and then the packet type within that group. BT_2 types
        /// map to E21P, E23P and E25P, and BT_3 types to E31P, E33P and E35P. Unknown types throw
        /// in the first switch before anything is sent.
        /// </summary>
        private void SetPacketType(BTPacketType packetType)
        {
            switch (packetType)
            {
                case BTPacketType.BT_DH1:
                case BTPacketType.BT_DH3:
                case BTPacketType.BT_DH5:
                    WriteString("CONFigure:BLUetooth:SIGN:CONNection:BTYPe BR");
                    break;
                case BTPacketType.BT_2_DH1:
                case BTPacketType.BT_2_DH3:
                case BTPacketType.BT_2_DH5:
                case BTPacketType.BT_3_DH1:
                case BTPacketType.BT_3_DH3:
                case BTPacketType.BT_3_DH5:
                    WriteString("CONFigure:BLUetooth:SIGN:CONNection:BTYPe EDR");
                    break;
                default:
                    throw new WCNCustomException("Invalided packet type selected");
            }

            string payloadType = "DH1";

            switch (packetType)
            {
                case BTPacketType.BT_DH1:
                    payloadType = "DH1";
                    WriteString(string.Format("CONFigure:BLUetooth:SIGN:CONNection:PACKets:PTYPe:BRATe {0}", payloadType));
                    break;
                case BTPacketType.BT_DH3:
                    payloadType = "DH3";
                    WriteString(string.Format("CONFigure:BLUetooth:SIGN:CONNection:PACKets:PTYPe:BRATe {0}", payloadType));
                    break;
                case BTPacketType.BT_DH5:
                    payloadType = "DH5";
                    WriteString(string.Format("CONFigure:BLUetooth:SIGN:CONNection:PACKets:PTYPe:BRATe {0}", payloadType));
                    break;
                case BTPacketType.BT_2_DH1:
                    payloadType = "E21P";
                    WriteString(string.Format("CONFigure:BLUetooth:SIGN:CONNection:PACKets:PTYPe:EDRate {0}", payloadType));
                    break;
                case BTPacketType.BT_2_DH3:
                    payloadType = "E23P";
                    WriteString(string.Format("CONFigure:BLUetooth:SIGN:CONNection:PACKets:PTYPe:EDRate {0}", payloadType));
                    break;
                case BTPacketType.BT_2_DH5:
                    payloadType = "E25P";
                    WriteString(string.Format("CONFigure:BLUetooth:SIGN:CONNection:PACKets:PTYPe:EDRate {0}", payloadType));
                    break;
                case BTPacketType.BT_3_DH1:
                    payloadType = "E31P";
                    WriteString(string.Format("CONFigure:BLUetooth:SIGN:CONNection:PACKets:PTYPe:EDRate {0}", payloadType));
                    break;
                case BTPacketType.BT_3_DH3:
                    payloadType = "E33P";
                    WriteString(string.Format("CONFigure:BLUetooth:SIGN:CONNection:PACKets:PTYPe:EDRate {0}", payloadType));
                    break;
                case BTPacketType.BT_3_DH5:
                    payloadType = "E35P";
                    WriteString(string.Format("CONFigure:BLUetooth:SIGN:CONNection:PACKets:PTYPe:EDRate {0}", payloadType));
                    break;
                default:
                    payloadType = "DH1";
                    break;
            }
        }

        /// <summary>
        /// Writes a tx,rx channel pair to the loopback channel setting; callers passing one number
        /// for both use a single channel.
        /// </summary>
        private void SetChannel(int txChannel, int rxChannel)
        {
            WriteString(string.Format("CONFigure:BLUetooth:SIGN:RFSettings:CHANnel:LOOPback {0},{1}", txChannel.ToString(), rxChannel.ToString()));
        }

        /// <summary>
        /// Classifies the nine handled packet types as BR or EDR and throws for any other value;
        /// nothing is sent to the tester.
        /// </summary>
        private bool IsEDRPacketType(BTPacketType packetType)
        {
            switch (packetType)
            {
                case BTPacketType.BT_DH1:
                case BTPacketType.BT_DH3:
                case BTPacketType.BT_DH5:
                    return false;
                case BTPacketType.BT_2_DH1:
                case BTPacketType.BT_2_DH3:
                case BTPacketType.BT_2_DH5:
                case BTPacketType.BT_3_DH1:
                case BTPacketType.BT_3_DH3:
                case BTPacketType.BT_3_DH5:
                    return true;
                default:
                    throw new WCNCustomException("Invalid packet type");
            }
        }

        /// <summary>
        /// One packet count serves both BR and EDR BER measurements.
        /// </summary>
        private void SetRxNumberOfPackets(int numberOfPackets)
        {
            // Common command for BER measurement
            WriteString(string.Format("CONFigure:BLUetooth:SIGN:RXQuality:PACKets:BEDR {0}", numberOfPackets.ToString()));

        }

        /// <summary>
        /// Toggles the DTX setting that SetupRxSensitivity drives from its dirtyMode argument.
        /// </summary>
        private void SetDirtyState(bool dirtyState)
        {
            if (dirtyState)
                WriteString("CONFigure:BLUetooth:SIGN:RFSettings:DTX ON");
            else
                WriteString("CONFigure:BLUetooth:SIGN:RFSettings:DTX OFF");
        }

        /// <summary>
        /// Turns a status code from a fetch reply into a WCNCustomException. Every branch throws,
        /// including unlisted codes, which get the default message. Callers invoke it only when the
        /// status field is not 0.
        /// </summary>
        protected void GetMeasurementError(string error)
        {
            switch (error)
            {
                case "1": throw new WCNCustomException("Measurement Timeout!");
                case "2": throw new WCNCustomException("Capture Buffer Overflow");
                case "3": throw new WCNCustomException("Input signal level too high!");
                case "4": throw new WCNCustomException("Input signal level too low!");
                case "6": throw new WCNCustomException("Trigger signal could not be detected");
                case "7": throw new WCNCustomException("Acquisition Error - Unable to decode input signal properly");
                case "8": throw new WCNCustomException("Sync Error- Unable to synchronize to the RF input signal");
                case "9": throw new WCNCustomException("Uncal");
                case "15": throw new WCNCustomException("Reference Frequency Error");
                case "16": throw new WCNCustomException("RF Not Available");
                case "17": throw new WCNCustomException("RF Level not Settled");
                case "18": throw new WCNCustomException("RF Frequency not Settled");
                case "19": throw new WCNCustomException("No connection to DUT was established");
                case "20": throw new WCNCustomException("Call Type Not Usable - Established signalling connection had wrong properties");
                case "21": throw new WCNCustomException("Call Lost - Measurement interrupted because the signaling connection to the DUT was lost");
                case "23": throw new WCNCustomException("Missing Option");
                case "24": throw new WCNCustomException("Invalid RF Setting");
                case "25": throw new WCNCustomException("Level Overrange");
                case "26": throw new WCNCustomException("Resource Conflict");
                case "28": throw new WCNCustomException("Unexpected Parameter Change");
                case "29": throw new WCNCustomException("Invalid RF Frequency Setting");
                case "30": throw new WCNCustomException("File Not Found");
                case "31": throw new WCNCustomException("No DTM Reply");
                case "32": throw new WCNCustomException("ACL Disconnected");
                case "40": throw new WCNCustomException("ARB File CRC Error");
                case "42": throw new WCNCustomException("ARB Header Tag Invalid");
                case "43": throw new WCNCustomException("ARB Segment Overflow");
                case "44": throw new WCNCustomException("ARB File Not Found");
                case "45": throw new WCNCustomException("ARB Memory Overflow");
                case "46": throw new WCNCustomException("ARB Sample Rate Out of Range");
                case "47": throw new WCNCustomException("ARB Cycles Out of Range");
                case "52": throw new WCNCustomException("Connection Error");
                case "60": throw new WCNCustomException("Invalid RF-Connector Setting");
                case "70": throw new WCNCustomException("Wrong Standard");
                case "71": throw new WCNCustomException("Wrong Bandwidth");
                case "72": throw new WCNCustomException("Wrong Burst Type");
                case "73": throw new WCNCustomException("MIMO Signal Detected");
                case "74": throw new WCNCustomException("More Streams than Antennas");
                case "75": throw new WCNCustomException("Matrix Inversion Failed");
                case "76": throw new WCNCustomException("SIG CRC Failed");
                case "77": throw new WCNCustomException("Parity Check Failed");
                case "78": throw new WCNCustomException("Bursts Not Identical");
                case "79": throw new WCNCustomException("Wrong Modulation");
                case "93": throw new WCNCustomException("OCXO Oven Temperature Too Low");
                case "101": throw new WCNCustomException("Firmware Error");
                case "102": throw new WCNCustomException("Unidentified Error");
                case "103": throw new WCNCustomException("Parameter Error");
                case "104": throw new WCNCustomException("Not Functional");
                default: throw new WCNCustomException("Not a Standard Error!");
            }
        }

        /// <summary>
        /// Reads one entry from the error queue and splits the reply on commas. A first field other
        /// than 0 throws with the second field as the message text.
        /// </summary>
        protected void CheckForError()
        {
            WriteString("SYSTem:ERRor?");
            string tmp = ReadString();
            string[] error = tmp.Split(',');

            if (error[0] != "0")
            {
                throw new WCNCustomException(String.Format("Error communicating with the device or command not accepted, error message: {0}", error[1]));
            }
        }
    }
}
