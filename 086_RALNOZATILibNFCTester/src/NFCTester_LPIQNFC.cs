/*
 * Drives an NFC test instrument over a text command link. Each public method writes command
 * strings with WriteString and reads the replies through Receive, which strips stray characters
 * from them. Replies are split on commas, with a numeric code in the first field and data or an
 * error message after it. Most methods first read and discard the error list, then send their
 * commands, then query SYST:ERR:ALL? again and throw WCNCustomException when the code is nonzero.
 * The measurement methods work on what ConfigureTester left on the instrument (routing, protocol,
 * data rate and levels), and sweeps also use the reference that CalibrateTester or
 * LoadCalibrationFile put in use.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.WCNTester;

namespace RALNOZA.TILib.NFCTester
{
    /// <summary>
    /// Implements the NFC factory tester and WCN tester interfaces on top of the IEEE 488
    /// instrument base, whose HWInterface, WriteString and ReadString carry all traffic. The class
    /// declares no fields, so nothing is kept between calls except what the instrument itself
    /// holds.
    /// </summary>
    public class NFCTester_LPIQNFC : IEEE488Instrument, INFCTester_FactoryTester, IWCNTester
    {
        /// <summary>
        /// Sends the identification query and returns the reply as Receive cleaned it, with no
        /// check of its content and no attempt to open the interface, so it only works after
        /// ConnectToTester.
        /// </summary>
        public string GetTesterVersion()
        {
            WriteString("*IDN?");

            string response = Receive();

            return response;
        }

        public void ConnectToTester(bool wlan = false)
        {
            // Opens the interface only when it is closed, so calling ConnectToTester on an open
            // link reuses it instead of reopening.
            if (!HWInterface.IsOpen())
                HWInterface.Open();

            // The identification reply must contain "IQNFC" for the connection to count as made.
            WriteString("*IDN?");
            string response = Receive();
            // When the first reply lacks the marker, one more reply is read and tested. A second
            // miss throws, and the interface is left open because nothing here closes it.
            if (!response.Contains("IQNFC"))
            {
                response = Receive();
            }

            if (!response.Contains("IQNFC"))
            {
                throw new WCNCustomException("Connection failed to Litepoint IQNFC! Response to ID query was: " + response);
            }

            // The options reply must contain "NFC_ADV", otherwise connecting fails even though the
            // identity matched.
            WriteString("OPT?");
            response = Receive();
            if (!response.Contains("NFC_ADV"))
            {
                throw new WCNCustomException("IQNFC Advanced License not detected! Response to options query was: " + response);
            }
        }

        /// <summary>
        /// The NFC tester has one RF port, so there is no routing to set.
        /// </summary>
        public void SetRFPortRouting(RFPortRouting routingOption)
        {
            // Always throws, so no caller should rely on this method to change anything.
            throw new Exception("SetRFPortRouting() not supported");
        }

        public void DisconnectToTester()
        {
           // Closes the interface without checking IsOpen first, unlike the open step in
           // ConnectToTester.
           HWInterface.Close();
        }

        public void InitializeTester()
        {
            // Reads and drops whatever sits in the error list, so the query at the end of the
            // method reports only errors raised by the commands below.
            WriteString("SYST:ERR:ALL?");
            string tempResponse = Receive();

            // Resets the CHAN1, NFC and NFCC1 sections, then sets the read data format to ASCII.
            // Every reply in this class is parsed as comma separated text, so that format has to
            // be in place before any fetch.
            WriteString("CHAN1; CRST");
            WriteString("NFC; MRST");
            WriteString("NFCC1; MRST");
            WriteString("SYS; FORM:READ:DATA ASC");

            WriteString("SYST:ERR:ALL?");
            tempResponse = Receive();
            string[] tempSplit = tempResponse.Split(',');
            double errorCode = Convert.ToDouble(tempSplit[0]);

            if (errorCode != 0)
            {
                throw new WCNCustomException(string.Format("Initialize Tester Failed! error: {0}", tempSplit[1]));
            }
        }

        public void CalibrateTester(double FSLevel, double FreqStart, double FreqStop, double FreqStep, string FileName)
        {
            string tempCmd;
            string tempResponse;
            string[] tempSplit;
            int tempErrorCode = 1;

            WriteString("SYST:ERR:ALL?");
            tempResponse = Receive();

            // Frequencies are given here in MHz and scaled by 1e6 before sending, so FreqStart 10
            // sends "FSW:STAR 10000000". InvariantCulture keeps the decimal point a dot whatever
            // the machine locale is, so 13.56 never goes out as "13,56".
            WriteString("NFCC1");
            WriteString(String.Format(CultureInfo.InvariantCulture, "FSW:LEV {0}", FSLevel));
            WriteString(String.Format(CultureInfo.InvariantCulture, "FSW:STAR {0}", FreqStart * 1e6));
            WriteString(String.Format(CultureInfo.InvariantCulture, "FSW:STEP {0}", FreqStep * 1e6));
            WriteString(String.Format(CultureInfo.InvariantCulture, "FSW:STOP {0}", FreqStop * 1e6));
            // Routes the sweep to the transmit/receive port as a CW analyser with the monitor port
            // off, the same routing ConfigureTester uses for FREQ_SWEEP_TEST.
            WriteString("PORT:RES MON, OFF");
            WriteString("PORT:RES TR, ANAL, CWG");
           
            //antenna type is off because litepoint is using a low impedence 50 ohm cable for their resonance measurement
            WriteString("ANT:RES OFF");
            // Lets the instrument choose the sweep time itself.
            WriteString("FSW:TIME:AUTO ON");

            // Clears the stored sweep reference before the calibration sweep runs, and only marks
            // the new sweep as reference once INIT:FSW has been sent.
            WriteString("NFCC1");
            WriteString("FSW:REF:CLE");

            WriteString("INIT:FSW");
            WriteString("FSW:REF:USE");

            WriteString("SYST:ERR:ALL?");
            tempResponse = Receive();
            tempSplit = tempResponse.Split(',');
            // The error reply is split on commas. The first field is the code and the second is
            // the message used in the exception text.
            int.TryParse(tempSplit[0], out tempErrorCode);

            if (tempErrorCode != 0)
            {
                throw new WCNCustomException(string.Format("CalibrateTester() Failed! error: {0}", tempSplit[1]));
            }

            // The reference is saved only after the error check passes, so a failed calibration
            // writes no file. FileName goes between quotes under /USER/ with the .IQVSA extension,
            // so "cal1" becomes /USER/cal1.IQVSA. No reply is read and no error check follows the
            // save.
            tempCmd = string.Format("NFCC1; FSW:REF:SAVE \"/USER/{0}.IQVSA\"; *WAI", FileName);
            WriteString(tempCmd);
        }

        public void LoadCalibrationFile(string FileName)
        {
            string tempCmd;
            string tempResponse;
            string[] tempSplit;
            int tempErrorCode = 1;

            // Drops old errors so that the check below covers only the load sequence.
            WriteString("SYST:ERR:ALL?");
            tempResponse = Receive();

            WriteString("NFCC1");
            // Clears the current reference before loading, so a failed load does not leave the
            // previous reference in use.
            WriteString("FSW:REF:CLE");

            // Loads from the SYS section using the same /USER/<name>.IQVSA path rule as
            // CalibrateTester, so a name saved there loads here unchanged.
            tempCmd = string.Format("SYS; CAPT:LOAD \"/USER/{0}.IQVSA\"", FileName);
            WriteString(tempCmd);

            WriteString("NFCC1");
            // Marks the loaded data as the sweep reference. PerformResonanceSweep then measures
            // against it.
            WriteString("FSW:REF:USE");

            WriteString("SYST:ERR:ALL?");
            tempResponse = Receive();
            tempSplit = tempResponse.Split(',');
            // A nonzero code in the first field of the error reply throws, with the second field
            // as the message.
            int.TryParse(tempSplit[0], out tempErrorCode);

            if (tempErrorCode != 0)
            {
                throw new WCNCustomException(string.Format("LoadCalibrationFile() Failed! error: {0}", tempSplit[1]));
            }
        }

        /// <summary>
        /// Sets up the tester for one kind of test. The resonator command goes out first, but
        /// FREQ_SWEEP_TEST then sends "ANT:RES OFF" again, so for that test the last setting
        /// wins whatever ResType was. Enum values that match no case send no command and leave the
        /// instrument's earlier setting in place.
        /// </summary>
        public void ConfigureTester(NFC_TEST_TYPE_ENUM NFCTestType, NFC_PROTOCOL_ENUM NFCtype, NFC_RESONATOR_ENUM ResType, double CaptureLength, NFC_DATA_RATE_ENUM DataRate, NFC_TRANSCEIVER_MOD_DEPTH_ENUM ModDepth, double FSLevel, double FreqStart, double FreqStop, double FreqStep)
        {
            string tempResponse;
            string[] tempSplit;
            int tempErrorCode = 1;

            // Empties the error list first so the final query reflects only this configuration.
            WriteString("SYST:ERR:ALL?");
            tempResponse = Receive();

            // Stops the protocol on NFCC1 before any setting is changed, and *WAI makes the
            // instrument finish earlier commands before that.
            WriteString("NFCC1;*WAI;PROT:STAT OFF");
            WriteString("NFCC1");

            switch (ResType)
            {
                case NFC_RESONATOR_ENUM.OFF:
                    WriteString("ANT:RES OFF");
                    break;

                case NFC_RESONATOR_ENUM.RES_13_56MHZ:
                    WriteString("ANT:RES R13M56");
                    break;

                case NFC_RESONATOR_ENUM.RES_15MHZ:
                    WriteString("ANT:RES R15M");
                    break;

                case NFC_RESONATOR_ENUM.RES_16_1MHZ:
                    WriteString("ANT:RES R16M1");
                    break;

                default:
                    break;

            }
                      
            // Picks the routing. Resonance uses the transmit/receive port as a CW analyser with no
            // monitor port. Initiator and target tests capture on the monitor port through the
            // transceiver, and the protocol source is the opposite role to the device under test.
            // INITIATOR_TEST sets the instrument as target.
            switch (NFCTestType)
            {
                case NFC_TEST_TYPE_ENUM.FREQ_SWEEP_TEST:
                    WriteString("PORT:RES MON, OFF");
                    WriteString("PORT:RES TR, ANAL, CWG");

                    //antenna type is off because litepoint is using a low impedence 50 ohm cable for their resonance measurement
                    WriteString("ANT:RES OFF");
                    break;

                case NFC_TEST_TYPE_ENUM.INITIATOR_TEST:
                    WriteString("PORT:RES MON, ANAL");
                    WriteString("PORT:RES TR, XCVR");
                    WriteString("PROT:SOUR TARG");
                    break;

                case NFC_TEST_TYPE_ENUM.TARGET_TEST:
                    WriteString("PORT:RES MON, ANAL");
                    WriteString("PORT:RES TR, XCVR");
                    WriteString("PROT:SOUR INIT");
                    break;

                case NFC_TEST_TYPE_ENUM.P2P_TEST:
                    throw new WCNCustomException("Test Type P2P Not Supported");

                default:
                    break;

            }

            // Sets the trace unit. It is sent for every test type.
            WriteString("TRO:UNIT DBVP");

            // Selects the NFCC1 section again before the protocol commands so that they go to that
            // section.
            WriteString("NFCC1");

            // Selects the protocol standard. A value with no case sends nothing and keeps whatever
            // standard the instrument already had.
            switch (NFCtype)
            {
                case NFC_PROTOCOL_ENUM.NFCA:
                    WriteString("PROT:STAN NFCA");
                    break;

                case NFC_PROTOCOL_ENUM.NFCB:
                    WriteString("PROT:STAN NFCB");
                    break;

                case NFC_PROTOCOL_ENUM.NFCF:
                    WriteString("PROT:STAN NFCF");
                    break;

                case NFC_PROTOCOL_ENUM.NFCP2P:
                    WriteString("PROT:STAN NFCP2P");
                    break;

                default:
                    break;

            }
            
            // Data rate follows the same rule: an unmatched enum value leaves the earlier rate in
            // place.
            switch (DataRate)
            {
                case NFC_DATA_RATE_ENUM.RATE_R106:
                    WriteString("PROT:DRAT R106");
                    break;

                case NFC_DATA_RATE_ENUM.RATE_R212:
                    WriteString("PROT:DRAT R212");
                    break;

                case NFC_DATA_RATE_ENUM.RATE_R424:
                    WriteString("PROT:DRAT R424");
                    break;

                default:
                    break;

            }
                 
            // Protocol length is always set to 0 here, whatever the test type.
            WriteString("PROT:PLEN 0");  

            switch (NFCTestType)
            {
                // Unlike CalibrateTester, these sweep values go out exactly as passed, with no 1e6
                // scaling, so FreqStart 13 sends "FSW:STAR 13".
                case NFC_TEST_TYPE_ENUM.FREQ_SWEEP_TEST:
                    WriteString(String.Format(CultureInfo.InvariantCulture, "FSW:LEV {0}", FSLevel));
                    WriteString(String.Format(CultureInfo.InvariantCulture, "FSW:STAR {0}", FreqStart));
                    WriteString(String.Format(CultureInfo.InvariantCulture, "FSW:STEP {0}", FreqStep));
                    WriteString(String.Format(CultureInfo.InvariantCulture, "FSW:STOP {0}", FreqStop));
                    WriteString("FSW:TIME:AUTO ON");
                    break;

                case NFC_TEST_TYPE_ENUM.INITIATOR_TEST:
                    // The initiator case uses fixed values for load modulation attenuation,
                    // trigger timeout and trigger gap instead of taking them from the parameters.
                    WriteString("PROT:LMOD:ATT 0");
                    WriteString("TRIG:TIM 0.5");
                    WriteString("TRIG:GAP 0.000006");
                    break;

                case NFC_TEST_TYPE_ENUM.TARGET_TEST:
                    // For TARGET_TEST the FSLevel parameter is used as the protocol level and not
                    // as a sweep level.
                    WriteString(String.Format(CultureInfo.InvariantCulture, "PROT:LEV {0}", FSLevel));

                    // Maps each modulation depth value to its command token, for example M8P5
                    // sends "PROT:MDEP M8P5". An unmatched value sends nothing.
                    switch (ModDepth)
                    {
                        case NFC_TRANSCEIVER_MOD_DEPTH_ENUM.M8P5:
                            WriteString("PROT:MDEP M8P5");
                            break;

                        case NFC_TRANSCEIVER_MOD_DEPTH_ENUM.M7:
                            WriteString("PROT:MDEP M7");
                            break;

                        case NFC_TRANSCEIVER_MOD_DEPTH_ENUM.M30:
                            WriteString("PROT:MDEP M30");
                            break;

                        case NFC_TRANSCEIVER_MOD_DEPTH_ENUM.M22:
                            WriteString("PROT:MDEP M22");
                            break;

                        case NFC_TRANSCEIVER_MOD_DEPTH_ENUM.M16:
                            WriteString("PROT:MDEP M16");
                            break;

                        case NFC_TRANSCEIVER_MOD_DEPTH_ENUM.M13:
                            WriteString("PROT:MDEP M13");
                            break;

                        case NFC_TRANSCEIVER_MOD_DEPTH_ENUM.M100:
                            WriteString("PROT:MDEP M100");
                            break;

                        case NFC_TRANSCEIVER_MOD_DEPTH_ENUM.M10:
                            WriteString("PROT:MDEP M10");
                            break;

                        default:
                            break;

                    }
                    break;

                case NFC_TEST_TYPE_ENUM.P2P_TEST:
                    throw new WCNCustomException("Test Type P2P Not Supported");

                default:
                    break;
            }

            // Capture length is sent with the invariant culture for every test type, and then one
            // error query covers the whole configuration.
            WriteString(String.Format(CultureInfo.InvariantCulture, "CAPT:TIME {0}", CaptureLength));
            WriteString("SYST:ERR:ALL?");
            tempResponse = Receive();
            tempSplit = tempResponse.Split(',');
            int.TryParse(tempSplit[0], out tempErrorCode);

            if (tempErrorCode != 0)
            {
                throw new WCNCustomException(string.Format("ConfigureTester() Failed! error: {0}", tempSplit[1]));
            }

        }

        public void PerformResonanceSweep(out double Freq_Peak, out double Freq_Geom, out double Q_Peak, out double Q_Geom, out double BW_3dB)
        {
            string tempResponse;
            string[] tempSplit;
            int tempErrorCode = 1;

            // All outputs start at -999. Any field that later fails to parse keeps that value, so
            // callers can tell a missing result from a measured one.
            Freq_Peak = -999;
            Freq_Geom = -999;
            Q_Peak = -999;
            Q_Geom = -999;
            BW_3dB = -999;

            // Drops old errors so the checks below see only this sweep.
            WriteString("SYST:ERR:ALL?");
            tempResponse = Receive();

            WriteString("NFCC1");
            // Runs the sweep on NFCC1, then switches to CHAN1 NFC to compute the sweep results.
            // Later fetches read those computed results, so the calculation has to come first.
            WriteString("INIT:FSW");
           
            WriteString("CHAN1; NFC");
            WriteString("CALC:FSW");

            WriteString("SYST:ERR:ALL?");
            tempResponse = Receive();
            tempSplit = tempResponse.Split(',');
            int.TryParse(tempSplit[0], out tempErrorCode);

            if (tempErrorCode != 0)
            {
                throw new WCNCustomException(string.Format("PerformResonanceSweep() Failed! error: {0}", tempSplit[1]));
            }


            // The Q reply holds the code, then the peak Q and the geometric Q, each rounded to two
            // places when it parses.
            WriteString("FETC:FSW:Q?");
            tempResponse = Receive();
            tempSplit = tempResponse.Split(',');
            int.TryParse(tempSplit[0], out tempErrorCode);

            if (double.TryParse(tempSplit[1], NumberStyles.Float, CultureInfo.InvariantCulture, out Q_Peak))
            {
                Q_Peak = Math.Round(Q_Peak, 2);
            }

            if (double.TryParse(tempSplit[2], NumberStyles.Float, CultureInfo.InvariantCulture, out Q_Geom))
            {
                Q_Geom = Math.Round(Q_Geom, 2);
            }

            // The code of this reply is checked before its fields are used. A nonzero code throws
            // with the second field as the message.
            WriteString("FETC:FSW:Q:FREQ?");
            tempResponse = Receive();
            tempSplit = tempResponse.Split(',');
            int.TryParse(tempSplit[0], out tempErrorCode);

            if (tempErrorCode != 0)
            {
                throw new WCNCustomException(string.Format("PerformResonanceSweep() Failed! FETC:FSW:Q:FREQ? error: {0}", tempSplit[1]));
            }

            if (double.TryParse(tempSplit[1], NumberStyles.Float, CultureInfo.InvariantCulture, out Freq_Peak))
            {
                // Divided by 1e6 and rounded to two places, so 13560000 becomes 13.56.
                Freq_Peak = Freq_Peak / 1e6;
                Freq_Peak = Math.Round(Freq_Peak, 2);
            }

            if (double.TryParse(tempSplit[2], NumberStyles.Float, CultureInfo.InvariantCulture, out Freq_Geom))
            {
                Freq_Geom = Freq_Geom / 1e6;
                Freq_Geom = Math.Round(Freq_Geom, 2);
            }
            
            // The bandwidth is divided by 1000 and rounded, so 1500 becomes 1.5.
            WriteString("FETC:FSW:BW?");
            tempResponse = Receive();
            tempSplit = tempResponse.Split(',');
            int.TryParse(tempSplit[0], out tempErrorCode);

            if (double.TryParse(tempSplit[1], NumberStyles.Float, CultureInfo.InvariantCulture, out BW_3dB))
            {
                BW_3dB = Math.Round(BW_3dB / 1000, 2);
            }

            // A final error query catches anything raised during the fetches above.
            WriteString("SYST:ERR:ALL?");
            tempResponse = Receive();
            tempSplit = tempResponse.Split(',');
            int.TryParse(tempSplit[0], out tempErrorCode);

            if (tempErrorCode != 0)
            {
                throw new WCNCustomException(string.Format("PerformResonanceSweep() Failed! error: {0}", tempSplit[1]));
            }
           
        }

        /// <summary>
        /// Measures the device acting as initiator while the instrument listens as target. Which
        /// fields are filled depends on NFCtype. Types B and F fill the modulation, rise and fall
        /// times and overshoot values. Types NFCA and NFCP2P fill modulation values plus the timing
        /// parameters t1 to t5. All times are converted from seconds to µs, so 2.5e-6 gives 2.5.
        /// </summary>
        public void InitiatorTest(NFC_PROTOCOL_ENUM NFCtype, out double Field_Strength, out double Meas_Data_Rate, out double Modulation_Index, out double Modulation_Depth,
            out double Carrier_Frequency_Offset, out double Rise_Time, out double Fall_Time, out double Rise_Overshoot, out double Rise_Undershoot,
            out double Fall_Overshoot, out double Fall_Undershoot, out string Bits, out bool CRC, out double t1, out double t2, out double t3, out double t4, out double t5)
        {
            string tempResponse;
            string[] tempSplit;
            int tempErrorCode = 1;

            // Every numeric output starts at -999, Bits at "" and CRC at false. Fields that do not
            // parse, or that the chosen NFCtype does not fetch, keep these values.
            Field_Strength = -999;
            Meas_Data_Rate = -999;
            Modulation_Index = -999;
            Modulation_Depth = -999;
            Carrier_Frequency_Offset = -999;
            Rise_Time = Fall_Time = -999;
            Rise_Overshoot = Rise_Undershoot = -999;
            Fall_Overshoot = Fall_Undershoot = -999;
            Bits = "";
            CRC = false;

            t1 = t2 = t3 = t4 = t5 = -999;

            // Drops old errors so the final check covers only this test.
            WriteString("SYST:ERR:ALL?");
            tempResponse = Receive();


            WriteString("CHAN1; NFC");
            // Analysis is set to initiator frames, and the standard follows NFCtype. An unmatched
            // value keeps the earlier standard.
            WriteString("CONF:SOUR INIT");
            switch (NFCtype)
            {
                case NFC_PROTOCOL_ENUM.NFCA:
                    WriteString("CONF:STAN NFCA");
                    break;

                case NFC_PROTOCOL_ENUM.NFCB:
                    WriteString("CONF:STAN NFCB");
                    break;

                case NFC_PROTOCOL_ENUM.NFCF:
                    WriteString("CONF:STAN NFCF");
                    break;

                case NFC_PROTOCOL_ENUM.NFCP2P:
                    WriteString("CONF:STAN NFCP2P");
                    break;

                default:
                    break;
            }

            WriteString("NFCC1");

            // Starts the protocol on NFCC1. *WAI makes the instrument finish that before the
            // analysis commands after it.
            WriteString("INIT:PROT");
            WriteString("*WAI");

            WriteString("CHAN1; NFC");
            // Clears earlier results, then runs transmit quality and field strength analysis with
            // the arguments 0, 1.
            WriteString("CLE:ALL");
            WriteString("CALC:TXQ 0, 1");
            WriteString("CALC:FSTR 0, 1");

            WriteString("CHAN1");

            // The second field of the sync reply is a count of detected signals. Zero throws,
            // because there are no frames to analyse.
            WriteString("FETC:SYNC?");
            tempResponse = Receive();
            tempSplit = tempResponse.Split(',');
            int.TryParse(tempSplit[0], out tempErrorCode);

            if (tempErrorCode != 0)
            {
                throw new WCNCustomException(string.Format("InitiatorTest() Failed! FETC:SYNC? error: {0}", tempSplit[1]));
            }

            int results = 0;
            int.TryParse(tempSplit[1], out results);

            if (results == 0)
            {
                throw new WCNCustomException(String.Format("FETCH:SYNC? Failed! No Polling signals detected!"));
            }

            // For NFCB and NFCF, fields 1 to 9 of the transmit quality reply are read in a fixed
            // order: modulation index, depth, carrier offset, rise and fall time, then rise and
            // fall overshoot and undershoot.
            if ((NFCtype == NFC_PROTOCOL_ENUM.NFCB) || (NFCtype == NFC_PROTOCOL_ENUM.NFCF))
            {
                WriteString("FETC:TXQ?");
                tempResponse = Receive();
                tempSplit = tempResponse.Split(',');
                int.TryParse(tempSplit[0], out tempErrorCode);

                if (tempErrorCode != 0)
                {
                    throw new WCNCustomException(string.Format("InitiatorTest() Failed! FETC:TXQ? error: {0}", tempSplit[1]));
                }
                else
                {

                    if (double.TryParse(tempSplit[1], NumberStyles.Float, CultureInfo.InvariantCulture, out Modulation_Index))
                    {
                        Modulation_Index = Math.Round(Modulation_Index, 2);
                    }

                    if (double.TryParse(tempSplit[2], NumberStyles.Float, CultureInfo.InvariantCulture, out Modulation_Depth))
                    {
                        Modulation_Depth = Math.Round(Modulation_Depth, 2);
                    }

                    if (double.TryParse(tempSplit[3], NumberStyles.Float, CultureInfo.InvariantCulture, out Carrier_Frequency_Offset))
                    {
                        Carrier_Frequency_Offset = Math.Round(Carrier_Frequency_Offset, 2);
                    }

                    if (double.TryParse(tempSplit[4], NumberStyles.Float, CultureInfo.InvariantCulture, out Rise_Time))
                    {
                        Rise_Time = Math.Round(Rise_Time * 1e6, 2);
                    }

                    if (double.TryParse(tempSplit[5], NumberStyles.Float, CultureInfo.InvariantCulture, out Fall_Time))
                    {
                        Fall_Time = Math.Round(Fall_Time * 1e6, 2);
                    }

                    if (double.TryParse(tempSplit[6], NumberStyles.Float, CultureInfo.InvariantCulture, out Rise_Overshoot))
                    {
                        Rise_Overshoot = Math.Round(Rise_Overshoot, 2);
                    }

                    if (double.TryParse(tempSplit[7], NumberStyles.Float, CultureInfo.InvariantCulture, out Rise_Undershoot))
                    {
                        Rise_Undershoot = Math.Round(Rise_Undershoot, 2);
                    }

                    if (double.TryParse(tempSplit[8], NumberStyles.Float, CultureInfo.InvariantCulture, out Fall_Overshoot))
                    {
                        Fall_Overshoot = Math.Round(Fall_Overshoot, 2);
                    }

                    if (double.TryParse(tempSplit[9], NumberStyles.Float, CultureInfo.InvariantCulture, out Fall_Undershoot))
                    {
                        Fall_Undershoot = Math.Round(Fall_Undershoot, 2);
                    }
                }
            }
            else if ((NFCtype == NFC_PROTOCOL_ENUM.NFCA) || (NFCtype == NFC_PROTOCOL_ENUM.NFCP2P))
            {
                // For NFCA and NFCP2P, only the first three transmit quality fields are read, and
                // the timing parameters come from a separate query. An NFCtype that matches
                // neither branch skips both, so only data rate, bits, CRC and field strength get
                // filled.
                WriteString("FETC:TXQ?");
                tempResponse = Receive();
                tempSplit = tempResponse.Split(',');
                int.TryParse(tempSplit[0], out tempErrorCode);

                if (tempErrorCode != 0)
                {
                    throw new WCNCustomException(string.Format("InitiatorTest() Failed! FETC:TXQ? error: {0}", tempSplit[1]));
                }
                else
                {

                    if (double.TryParse(tempSplit[1], NumberStyles.Float, CultureInfo.InvariantCulture, out Modulation_Index))
                    {
                        Modulation_Index = Math.Round(Modulation_Index, 2);
                    }

                    if (double.TryParse(tempSplit[2], NumberStyles.Float, CultureInfo.InvariantCulture, out Modulation_Depth))
                    {
                        Modulation_Depth = Math.Round(Modulation_Depth, 2);
                    }

                    if (double.TryParse(tempSplit[3], NumberStyles.Float, CultureInfo.InvariantCulture, out Carrier_Frequency_Offset))
                    {
                        Carrier_Frequency_Offset = Math.Round(Carrier_Frequency_Offset, 2);
                    }
                }

                // The timing reply carries t1 to t5 in fields 1 to 5. Each is scaled by 1e6 and
                // rounded.
                WriteString("FETC:TPAR?");
                tempResponse = Receive();
                tempSplit = tempResponse.Split(',');
                int.TryParse(tempSplit[0], out tempErrorCode);

                if (tempErrorCode != 0)
                {
                    throw new WCNCustomException(string.Format("InitiatorTest() Failed! FETC:TPAR? error: {0}", tempSplit[1]));
                }

                if (double.TryParse(tempSplit[1], NumberStyles.Float, CultureInfo.InvariantCulture, out t1))
                {
                    t1 = Math.Round(t1 * 1e6, 2);
                }

                if (double.TryParse(tempSplit[2], NumberStyles.Float, CultureInfo.InvariantCulture, out t2))
                {
                    t2 = Math.Round(t2 * 1e6, 2);
                }

                if (double.TryParse(tempSplit[3], NumberStyles.Float, CultureInfo.InvariantCulture, out t3))
                {
                    t3 = Math.Round(t3 * 1e6, 2);
                }

                if (double.TryParse(tempSplit[4], NumberStyles.Float, CultureInfo.InvariantCulture, out t4))
                {
                    t4 = Math.Round(t4 * 1e6, 2);
                }

                if (double.TryParse(tempSplit[5], NumberStyles.Float, CultureInfo.InvariantCulture, out t5))
                {
                    t5 = Math.Round(t5 * 1e6, 2);
                }
            }


            // The data rate is divided by 1000 and rounded, so 105940 becomes 105.94.
            WriteString("FETC:DRAT?");
            tempResponse = Receive();
            tempSplit = tempResponse.Split(',');
            int.TryParse(tempSplit[0], out tempErrorCode);

            if (tempErrorCode != 0)
            {
                throw new WCNCustomException(string.Format("InitiatorTest() Failed! FETC:DRAT? error: {0}", tempSplit[1]));
            }
            else
            {
                if (double.TryParse(tempSplit[1], NumberStyles.Float, CultureInfo.InvariantCulture, out Meas_Data_Rate))
                {
                    Meas_Data_Rate = Math.Round(Meas_Data_Rate / 1000, 2);
                }
            }

            WriteString("FETC:PAYL:BITS?");
            tempResponse = Receive();
            tempSplit = tempResponse.Split(',');
            int.TryParse(tempSplit[0], out tempErrorCode);

            if (tempErrorCode != 0)
            {
                throw new WCNCustomException(string.Format("InitiatorTest() Failed! FETC:PAYL:BITS? error: {0}", tempSplit[1]));
            }
            else
            {
                try
                {
                    // Removes the first two characters, the code digit and its comma, so "0,01101"
                    // leaves "01101". A reply shorter than two characters makes Remove throw, the
                    // empty catch swallows that, and Bits stays "".
                    tempResponse = tempResponse.Remove(0, 2);
                    Bits = tempResponse;
                }
                catch
                {

                }
            }

            WriteString("FETC:PAYL:CRC?");
            tempResponse = Receive();
            tempSplit = tempResponse.Split(',');
            // Only the second field is parsed and its code is not checked. Exactly 1 sets CRC to
            // true, and any other value or a parse failure leaves it false. The variable results
            // is reused from the sync count.
            int.TryParse(tempSplit[1], out results);

            if (results == 1)
            {
                CRC = true;
            }

            WriteString("FETC:FSTR?");
            tempResponse = Receive();
            tempSplit = tempResponse.Split(',');
            int.TryParse(tempSplit[0], out tempErrorCode);

            if (tempErrorCode != 0)
            {
                throw new WCNCustomException(string.Format("InitiatorTest() Failed! FETC:FSTR? error: {0}", tempSplit[1]));
            }
            else
            {
                if (double.TryParse(tempSplit[1], NumberStyles.Float, CultureInfo.InvariantCulture, out Field_Strength))
                {
                    // Field strength is multiplied by 1e3 and rounded, so 0.0015 becomes 1.5.
                    Field_Strength = Math.Round(Field_Strength * 1e3, 2);
                }
            }

            // A final error query catches anything raised during the fetches.
            WriteString("SYST:ERR:ALL?");
            tempResponse = Receive();
            tempSplit = tempResponse.Split(',');
            int.TryParse(tempSplit[0], out tempErrorCode);

            if (tempErrorCode != 0)
            {
                throw new WCNCustomException(string.Format("InitiatorTest() Failed! error: {0}", tempSplit[1]));
            }
        }

        public void InitiatorRxTest(NFC_PROTOCOL_ENUM NFCtype, out string Poll1Bits, out string Poll2Bits)
        {
            string tempResponse;
            string[] tempSplit;
            int tempErrorCode = 1;

            // Both outputs start empty and stay empty when their fetch yields fewer than two
            // characters.
            Poll1Bits = "";
            Poll2Bits = "";

            WriteString("SYST:ERR:ALL?");
            tempResponse = Receive();

            WriteString("CHAN1; NFC");
            // Sets the same initiator source and standard mapping as InitiatorTest.
            WriteString("CONF:SOUR INIT");
            switch (NFCtype)
            {
                case NFC_PROTOCOL_ENUM.NFCA:
                    WriteString("CONF:STAN NFCA");
                    break;

                case NFC_PROTOCOL_ENUM.NFCB:
                    WriteString("CONF:STAN NFCB");
                    break;

                case NFC_PROTOCOL_ENUM.NFCF:
                    WriteString("CONF:STAN NFCF");
                    break;

                case NFC_PROTOCOL_ENUM.NFCP2P:
                    WriteString("CONF:STAN NFCP2P");
                    break;

                default:
                    break;

            }

            WriteString("NFCC1");

            // Starts the protocol and waits before analysis, as InitiatorTest does.
            WriteString("INIT:PROT");
            WriteString("*WAI");

            WriteString("CHAN1; NFC");
            WriteString("CLE:ALL");
            // Analysis here starts with the argument 1 rather than the 0 used in InitiatorTest,
            // before the sync count is read.
            WriteString("CALC:TXQ 1, 1");
            WriteString("CALC:FSTR 0, 1");

            WriteString("CHAN1");

            WriteString("FETC:SYNC?");
            tempResponse = Receive();
            tempSplit = tempResponse.Split(',');
            int.TryParse(tempSplit[0], out tempErrorCode);

            if (tempErrorCode != 0)
            {
                throw new WCNCustomException(string.Format("InitiatorTest() Failed! FETC:SYNC? error: {0}", tempSplit[1]));
            }

            int results = 0;
            int.TryParse(tempSplit[1], out results);

            // At least two detected signals are required. A count of 0 means no polls, 1 means the
            // second poll is missing, and both throw.
            if (results == 0)
            {
                throw new WCNCustomException(String.Format("FETCH:SYNC? Failed! No Polling signals detected!"));
            }
            else if (results == 1)
            {
                throw new WCNCustomException(String.Format("2nd Poll signal from DUT not detected! "));
            }

            // Clears and reruns analysis with 0 before reading the first poll's bits. The order
            // matters because each bits fetch returns whatever analysis was run last.
            WriteString("CLE:ALL");
            WriteString("CALC:TXQ 0, 1");

            // The NFC prefix switches section within the same command string before the payload
            // query.
            WriteString("NFC; FETC:TXQ:PAYL:BITS?");
            tempResponse = Receive();
            tempSplit = tempResponse.Split(',');
            int.TryParse(tempSplit[0], out tempErrorCode);

            if (tempErrorCode != 0)
            {
                throw new WCNCustomException(string.Format("InitiatorTest() Failed! FETC:PAYL:BITS? error: {0}", tempSplit[1]));
            }

            try
            {
                // Strips the code digit and comma, so "0,1010" leaves "1010". A reply that is too
                // short is ignored and Poll1Bits stays "".
                tempResponse = tempResponse.Remove(0, 2);
                Poll1Bits = tempResponse;
            }
            catch
            {

            }

            WriteString("CLE:ALL");
            // Reruns analysis with 1 so that the next fetch fills Poll2Bits.
            WriteString("CALC:TXQ 1, 1");

            WriteString("NFC; FETC:TXQ:PAYL:BITS?");
            tempResponse = Receive();
            tempSplit = tempResponse.Split(',');
            int.TryParse(tempSplit[0], out tempErrorCode);

            if (tempErrorCode != 0)
            {
                throw new WCNCustomException(string.Format("InitiatorTest() Failed! FETC:PAYL:BITS? error: {0}", tempSplit[1]));
            }

            try
            {
                // Same two character strip as for the first poll.
                tempResponse = tempResponse.Remove(0, 2);
                Poll2Bits = tempResponse;
            }
            catch
            {

            }

            // A final error query covers both fetches.
            WriteString("SYST:ERR:ALL?");
            tempResponse = Receive();
            tempSplit = tempResponse.Split(',');
            int.TryParse(tempSplit[0], out tempErrorCode);

            if (tempErrorCode != 0)
            {
                throw new WCNCustomException(string.Format("InitiatorTest() Failed! error: {0}", tempSplit[1]));
            }
        }

        public void TargetTest(NFC_PROTOCOL_ENUM NFCtype, out double Meas_Data_Rate, out double Frame_Delay_Time, out double Load_Modulation,
            out double Modulation_Index, out double Modulation_Depth, out double Voltage_Peak_To_Peak, out double Subcarrier_Frequency, out string Bits, out bool CRC)
        {
            string tempResponse;
            string[] tempSplit;
            int tempErrorCode = 1;

            // Numeric outputs start at -999, Bits at "" and CRC at false, and keep those values
            // when a field does not parse.
            Meas_Data_Rate = -999;
            Frame_Delay_Time = -999;
            Load_Modulation = -999;
            Modulation_Index = -999;
            Modulation_Depth = -999;
            Voltage_Peak_To_Peak = -999;
            Subcarrier_Frequency = -999;
            Bits = "";
            CRC = false;

            WriteString("SYST:ERR:ALL?");
            tempResponse = Receive();

            WriteString("CHAN1; NFC");
            // Analysis is set to target frames. The standard mapping matches the initiator
            // methods.
            WriteString("CONF:SOUR TARG");
            switch (NFCtype)
            {
                case NFC_PROTOCOL_ENUM.NFCA:
                    WriteString("CONF:STAN NFCA");
                    break;

                case NFC_PROTOCOL_ENUM.NFCB:
                    WriteString("CONF:STAN NFCB");
                    break;

                case NFC_PROTOCOL_ENUM.NFCF:
                    WriteString("CONF:STAN NFCF");
                    break;

                case NFC_PROTOCOL_ENUM.NFCP2P:
                    WriteString("CONF:STAN NFCP2P");
                    break;

                default:
                    break;

            }

            WriteString("NFCC1");

            // Starts the protocol and waits before analysis.
            WriteString("INIT:PROT");
            WriteString("*WAI");

            WriteString("CHAN1; NFC");
            WriteString("CLE:ALL");
      
            WriteString("CALC:TXQ 0, 1");

            // The error list is checked here, before any fetch, so a failed start or analysis
            // throws before the sync count is read.
            WriteString("SYST:ERR:ALL?");
            tempResponse = Receive();
            tempSplit = tempResponse.Split(',');
            int.TryParse(tempSplit[0], out tempErrorCode);

            if (tempErrorCode != 0)
            {
                throw new WCNCustomException(string.Format("TargetTest() Failed! error: {0}", tempSplit[1]));
            }

            WriteString("CHAN1");

            WriteString("FETC:SYNC?");
            tempResponse = Receive();
            tempSplit = tempResponse.Split(',');
            int.TryParse(tempSplit[0], out tempErrorCode);

            if (tempErrorCode != 0)
            {
                throw new WCNCustomException(string.Format("TargetTest() Failed! FETC:SYNC? error: {0}", tempSplit[1]));
            }

            int results = 0;
            int.TryParse(tempSplit[1], out results);

            // Zero detected target signals throws, because no response exists to measure.
            if (results == 0)
            {
                throw new WCNCustomException(String.Format("TargetTest() Failed! FETC:SYNC? error. No target signals detected!"));
            }

            // Only modulation index and depth are read from the transmit quality reply.
            WriteString("FETC:TXQ?");
            tempResponse = Receive();
            tempSplit = tempResponse.Split(',');
            int.TryParse(tempSplit[0], out tempErrorCode);

            if (tempErrorCode != 0)
            {
                throw new WCNCustomException(string.Format("TargetTest() Failed! FETC:TXQ? error: {0}", tempSplit[1]));
            }

            if (double.TryParse(tempSplit[1], NumberStyles.Float, CultureInfo.InvariantCulture, out Modulation_Index))
            {
                Modulation_Index = Math.Round(Modulation_Index, 2);
            }

            if (double.TryParse(tempSplit[2], NumberStyles.Float, CultureInfo.InvariantCulture, out Modulation_Depth))
            {
                Modulation_Depth = Math.Round(Modulation_Depth, 2);
            }

            WriteString("SYST:ERR:ALL?");
            tempResponse = Receive();
            tempSplit = tempResponse.Split(',');
            int.TryParse(tempSplit[0], out tempErrorCode);

            if (tempErrorCode != 0)
            {
                throw new WCNCustomException(string.Format("TargetTest() Failed! error: {0}", tempSplit[1]));
            }

            // Sets a load modulation value of 500 before the measured data rate is fetched.
            WriteString("CONF:LMOD:DRSR 500");

            WriteString("FETC:DRAT:MEAS?");
            tempResponse = Receive();
            tempSplit = tempResponse.Split(',');
            int.TryParse(tempSplit[0], out tempErrorCode);

            if (tempErrorCode != 0)
            {
                throw new WCNCustomException(string.Format("TargetTest() Failed! FETC:DRAT? error: {0}", tempSplit[1]));
            }
            else
            {
                if (double.TryParse(tempSplit[1], NumberStyles.Float, CultureInfo.InvariantCulture, out Meas_Data_Rate))
                {
                    // The data rate is divided by 1000 and rounded, so 212000 becomes 212.
                    Meas_Data_Rate = Math.Round(Meas_Data_Rate / 1000, 2);
                }
            }

            WriteString("FETC:PAYL:BITS?");
            tempResponse = Receive();
            tempSplit = tempResponse.Split(',');
            int.TryParse(tempSplit[0], out tempErrorCode);

            if (tempErrorCode != 0)
            {
                throw new WCNCustomException(string.Format("TargetTest() Failed! FETC:PAYL:BITS? error: {0}", tempSplit[1]));
            }

            try
            {
                // Strips the code digit and comma. A too short reply leaves Bits as "".
                tempResponse = tempResponse.Remove(0, 2);
                Bits = tempResponse;
            }
            catch
            {

            }

            WriteString("FETC:PAYL:CRC?");
            tempResponse = Receive();
            tempSplit = tempResponse.Split(',');
            // As in InitiatorTest, only the second field decides the CRC: 1 gives true, and
            // anything else leaves false.
            int.TryParse(tempSplit[1], out results);

            if (results == 1)
            {
                CRC = true;
            }

            WriteString("FETC:LMOD?");
            tempResponse = Receive();
            tempSplit = tempResponse.Split(',');
            int.TryParse(tempSplit[0], out tempErrorCode);

            if (tempErrorCode != 0)
            {
                throw new WCNCustomException(string.Format("TargetTest() Failed! FETC:LMOD? error: {0}", tempSplit[1]));
            }
            else
            {
                if (double.TryParse(tempSplit[1], NumberStyles.Float, CultureInfo.InvariantCulture, out Load_Modulation))
                {
                    // Load modulation is multiplied by 1e3 and rounded, so 0.0123 becomes 12.3.
                    Load_Modulation = Math.Round(Load_Modulation * 1e3, 2);
                }
            }


            WriteString("FETC:LMOD:VPP?");
            tempResponse = Receive();
            tempSplit = tempResponse.Split(',');
            int.TryParse(tempSplit[0], out tempErrorCode);

            if (tempErrorCode != 0)
            {
                throw new WCNCustomException(string.Format("TargetTest() Failed! FETC:LMOD:VPP? error: {0}", tempSplit[1]));
            }
            else
            {
                if (double.TryParse(tempSplit[1], NumberStyles.Float, CultureInfo.InvariantCulture, out Voltage_Peak_To_Peak))
                {
                    // Peak to peak voltage is scaled by 1e3 in the same way.
                    Voltage_Peak_To_Peak = Math.Round(Voltage_Peak_To_Peak * 1e3, 2);
                }
            }


            WriteString("FETC:SFR?");
            tempResponse = Receive();
            tempSplit = tempResponse.Split(',');
            int.TryParse(tempSplit[0], out tempErrorCode);

            if (tempErrorCode != 0)
            {
                throw new WCNCustomException(string.Format("TargetTest() Failed! FETC:SFR? error: {0}", tempSplit[1]));
            }
            else
            {
                if (double.TryParse(tempSplit[1], NumberStyles.Float, CultureInfo.InvariantCulture, out Subcarrier_Frequency))
                {
                    // Subcarrier frequency is divided by 1e3 and rounded, so 847500 becomes 847.5.
                    Subcarrier_Frequency = Math.Round(Subcarrier_Frequency / 1e3, 2);
                }
            }

            WriteString("FETC:FDT?");
            tempResponse = Receive();
            tempSplit = tempResponse.Split(',');

            if (double.TryParse(tempSplit[1], NumberStyles.Float, CultureInfo.InvariantCulture, out Frame_Delay_Time))
            {
                // Frame delay time is multiplied by 1e6 and rounded, so 8.6e-5 becomes 86.
                Frame_Delay_Time = Math.Round(Frame_Delay_Time * 1e6, 2);
            }

            // Stops the protocol after the measurements, the same command that ConfigureTester
            // sends first.
            WriteString("NFCC1;*WAI;PROT:STAT OFF");

            // A final error query covers the stop and every fetch.
            WriteString("SYST:ERR:ALL?");
            tempResponse = Receive();
            tempSplit = tempResponse.Split(',');
            int.TryParse(tempSplit[0], out tempErrorCode);

            if (tempErrorCode != 0)
            {
                throw new WCNCustomException(string.Format("TargetTest() Failed! error: {0}", tempSplit[1]));
            }
        }

        /// <summary>
        /// Reads one reply and removes the two character sequence backslash plus letter n (not a
        /// newline character) and every null character. Every parser in this class splits this
        /// result on commas.
        /// </summary>
        private string Receive()
        {
            string tempReceive = ReadString();
            tempReceive = tempReceive.Replace("\\n", "");
            tempReceive = tempReceive.Replace("\0", "");

            return tempReceive;
        }
    }
}
