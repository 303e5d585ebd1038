/*
 * Runs production tests on the RF module of a WiGig device under test. Each test returns true on
 * success, or false after logging when a step throws or a check fails. The tests read identity
 * fields from the RF OTP memory, measure receive power and gain per antenna, write temperature
 * calibration values and read them back, and search the sector gain indexes for the best trade-off
 * between EVM and power on Tx or gain on Rx. The tests read and change shared static state in
 * WiGig_Common_Helper: DUT properties, the tester box, the Rx antenna table and the OTP write
 * dictionary. A channel, sector, gain sector or work mode set by one test can therefore carry into
 * the next. Most tests first set their out values to sentinels such as -999, 999 or 999.99, so a
 * failed run reports values that cannot be real measurements.
 */
namespace RALNOZA.CTE.WiGigTestSuite {
    using System;
    using System.Linq;
    using System.Threading;
    using RALNOZA.QTMDotNetKernelInterface;
    using RALNOZA.TILib.WiGigTester;

    /// <summary>
    /// Holds the test entry points marked with QTMTest. Logging, OTP access, wigigBusinessLogic and
    /// instrumnetHelper are used here without being declared in this class, so they come through
    /// RF_DUT_Testing_Helper.
    /// </summary>
    internal class RF_DUT_Testing_Sparrow_Only : RF_DUT_Testing_Helper {
        /// <summary>
        /// Provides the positional setup (UpdatePropertiesBeforeTest), sector loading and the
        /// gain-index searches used by most tests here. Test_MeasureRxEVM builds its own
        /// RF_DUT_Testing_Sparrow instead.
        /// </summary>
        private RF_DUT_Testing_Sparrow ExtraFunctions = new RF_DUT_Testing_Sparrow();

        /// <summary>
        /// Read data from WiGig RF module
        /// </summary>
        /// <param name="PTE_Magic_number">Read PTE Magic number(PTE QR)</param>
        /// <param name="VERSION_ID">Read Version ID</param>
        /// <param name="Silicon_ID">Read Silicon ID</param>
        /// <param name="Wafer_ID">Read Wafer number</param>
        /// <param name="Lot_ID">Read Lot ID number</param>
        /// <param name="X_location">Read chip X location</param>
        /// <param name="Y_location">Read chip Y location</param>
        /// <param name="FAB">Read FAB</param>
        /// <param name="Bump_house">Read who made the bump</param>
        /// <param name="Test_House">Read test house where the chips have made</param>
        [QTMTest]
        public bool Read_RF_WL_Parameters(
           out string PTE_Magic_number, out int VERSION_ID, out int Silicon_ID, out int Wafer_ID, out string Lot_ID,
            out int X_location, out int Y_location, out int FAB, out int Bump_house, out int Test_House) {
            this.keepNameFunction();

            this.debugFunctions(WiGig_Common_Helper.DebugCode.SetKeepFirstTime);
            // Sets every numeric field to 999 and every string to empty before any read. If a read
            // throws, the fields it never reached keep these values in the outputs.
            PTE_Magic_number = ""; VERSION_ID = Silicon_ID = Wafer_ID = 999; Lot_ID = "";
            X_location = Y_location = FAB = Bump_house = Test_House = 999;
            // Holds the name of the OTP field being read. The catch block can then name the key
            // whose read threw.
            string temp = "";
            try {
                int rfid = WiGig_Common_Helper.DUTProperties.rfId;
                temp = "Version ID";
                // Reads the fields one after another. The first read that throws skips all later
                // fields, so their 999 or empty defaults remain.
                this.get_value_from_RF_OTP(rfid, temp, ref VERSION_ID);
                temp = "Silicon ID";
                this.get_value_from_RF_OTP(rfid, temp, ref Silicon_ID);
                temp = "Wafer ID";
                this.get_value_from_RF_OTP(rfid, temp, ref Wafer_ID);
                temp = "X location";
                this.get_value_from_RF_OTP(rfid, temp, ref X_location);
                temp = "Y location";
                this.get_value_from_RF_OTP(rfid, temp, ref Y_location);
                temp = "FAB";
                this.get_value_from_RF_OTP(rfid, temp, ref FAB);
                temp = "Bump house";
                this.get_value_from_RF_OTP(rfid, temp, ref Bump_house);
                temp = "Test House";
                this.get_value_from_RF_OTP(rfid, temp, ref Test_House);
                temp = "Lot ID";
                // Reads Lot ID and the magic number from an OTP block as strings, through
                // get_string_from_RF_OTP_Block, instead of as integers through
                // get_value_from_RF_OTP.
                this.get_string_from_RF_OTP_Block(WiGig_Common_Helper.DUTProperties.rfId, temp, ref Lot_ID, true);
                temp = "PTE Magic number";
                this.get_string_from_RF_OTP_Block(WiGig_Common_Helper.DUTProperties.rfId, temp, ref PTE_Magic_number, true);
                // This is the only check that decides pass or fail once all reads succeed. Any
                // magic number other than the expected literal fails the test, including an empty
                // one. The other out values still hold what was read.
                if (PTE_Magic_number != "Orin") {
                    this.debugFunctions(WiGig_Common_Helper.DebugCode.CatchFail);
                    return false;
                }
            }
            catch (Exception ex) {
                this.QSPRConsole_writeLogAndErrorConsole(ex.Message);
                // Adds the extra line only when the exception message contains "key". The line
                // names the field whose read threw, e.g. "key: Wafer ID".
                if (ex.Message.Contains("key")) {
                    this.QSPRConsole_writeLogAndErrorConsole("key: " + temp);
                }
                this.debugFunctions(WiGig_Common_Helper.DebugCode.CatchFail);
                return false;
            }
            this.debugFunctions(WiGig_Common_Helper.DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// This function measures antenna gain and power in a chip from wigigTester.
        /// This test is the diff between output and input power that connect to chip
        /// </summary>
        /// <param name="channel">Receives the channel frequency that contain comma in the end. example:"800" or "2000" </param>
        /// <param name="InputPowerAntGain">Recieve the input power in dbm to Antenna</param>
        /// <param name="toneFreq">Receives the tone frequency in Ghz</param>
        /// <param name="gainIndex">Select the index in sector to RF chip</param>
        /// <param name="antennaIndex">The number of antenna that want to measure</param>
        /// <param name="numLoopAntennaRun">Number loopes measure for averaging</param>
        /// <param name="antennaStart">Start testing the antenna </param>
        /// <param name="antennaStop">Start testing the antenna </param>
        /// <param name="antennaBoresight">Select antenna boresight for see the gain loss</param>
        /// <param name="antennasNotUses">Array of int with antennas that not used in this sector</param>
        /// <param name="antennaChainGain">Array of each antenna gain in  dB</param>
        /// <param name="antennaChainPower">Array of each antenna power in dBm</param>
        /// <returns>Return true if the the measurment and testing end okay</returns>
        [QTMTest()]
        [QTMParameter(ArgumentName = "InputPowerAntGain", Description = "Input power at antennas in RFIC", DefaultValue = "-60", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "toneFreq", Description = "Tone frequency in Ghz", DefaultValue = "0.1", UnitOfMeasure = "Ghz")]
        [QTMParameter(ArgumentName = "Tj", Description = "The RFIC temperature", LowerLimit = "0", UpperLimit = "120", UnitOfMeasure = "c")]
        [QTMParameter(ArgumentName = "antennaIndex", Description = "The number of antenna for test classification", DefaultValue = "21", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "channel", Description = "Input channel testing", DefaultValue = "2", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "antennaStart", Description = "The number of first antenna", DefaultValue = "0", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "antennaStop", Description = "The latest antenna test", DefaultValue = "31", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "antennasNotUses", Description = "Vector of antennas not uses", DefaultValue = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "numLoopAntennaRun", Description = "Number of return measure each antenna power", DefaultValue = "1", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "gainIndex", Description = "Gain index of secotr", DefaultValue = "1", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "antennaChainGain", Description = "Measure the RFIC gain with 1 antenna", LowerLimit = "40", UpperLimit = "", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "antennaChainPower", Description = "Measure the output power from RFIC", LowerLimit = "-30", UpperLimit = "", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "antennaBoresight", Description = "Number of antenna boresight", DefaultValue = "16", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "RxGainSector", Description = "Rx gain sector", DefaultValue = "1", UnitOfMeasure = "")]
        public bool Rx_Measure_Antennas_Gain_Power_For_Sector(int channel,
                                                      double InputPowerAntGain,
                                                      double toneFreq,
                                                      int gainIndex, int antennaIndex,
                                                      int numLoopAntennaRun,
                                                      int antennaStart, int antennaStop,
                                                      int antennaBoresight,
                                                      float[] antennasNotUses,
                                                      out double[] antennaChainGain, out double[] antennaChainPower, out double Tj)
        {
            this.keepNameFunction();
            this.debugFunctions(WiGig_Common_Helper.DebugCode.SetKeepFirstTime);
            string temp = "";
            // Stays -999 if the temperature reply is never parsed.
            Tj = -999;
            // Gives the out arrays one slot per antenna from antennaStart to antennaStop, each
            // prefilled with -999. Slot ii holds antenna antennaStart + ii, so 0..31 gives 32
            // slots. This runs before the try block, so a stop below start - 1 makes
            // Enumerable.Repeat throw to the caller instead of returning false.
            antennaChainGain = Enumerable.Repeat((double)-999, antennaStop - antennaStart + 1).ToArray();
            antennaChainPower = Enumerable.Repeat((double)-999, antennaStop - antennaStart + 1).ToArray();
            double EVM_Sensitivity = WiGig_Common_Helper.testLimits.RxG1classification_EVM_UL;

            // Stores antennaIndex as the shared rfSector. It is not restored when the test ends,
            // so later tests see this value.
            WiGig_Common_Helper.DUTProperties.rfSector = antennaIndex;
            // Remembers the shared channel so it can be put back after the test, on both the
            // success path and the failure path.
            int tempChan = WiGig_Common_Helper.DUTProperties.channel;
            try {

                // Sums linear power per absolute antenna number j over all repetitions. It has 32
                // entries, so every j in the sweep must be below 32, or the index throws and the
                // test fails.
                double[] avrgLinearPout = new double[32];
                WiGig_Common_Helper.DUTProperties.channel = channel;
                WiGig_Common_Helper.DUTProperties.rfGainSector = gainIndex;
                // Tunes the baseband to the test channel before anything is measured.
                wigigBusinessLogic.BB_SetChannel(WiGig_Common_Helper.DUTProperties.channel);
                // Clears the shared Rx table for every row. Column 0 is the antenna number, where
                // -999 means not yet measured. Column 1 is power and column 2 is gain: first as
                // sums over repetitions, then as averages.
                for (int ant = 0; ant < WiGig_Common_Helper.RxArrayAntenna.GetLength(0); ant++) {
                    WiGig_Common_Helper.RxArrayAntenna[ant, 0] = -999;
                    WiGig_Common_Helper.RxArrayAntenna[ant, 1] = 0;
                    WiGig_Common_Helper.RxArrayAntenna[ant, 2] = 0;
                }

                //get temperature
                string[] valueOfTemp = wigigBusinessLogic.Measure_Temperature(WiGig_Common_Helper.DUTProperties.rfId);
                // The temperature is taken from index 3 of the reply. A shorter reply or a
                // non-numeric value throws and fails the test.
                Tj = double.Parse(valueOfTemp[3]);

                double rfCenterFreq = WiGig_Common_Helper.DUTProperties.rfFreqGhz;
                double ifCenterFreq = WiGig_Common_Helper.DUTProperties.ifFreqGhz;
                // Sets the mode to RX. The same string goes into the tester setup and is the mode
                // argument of every RF_SetSectorGain call in the sweep.
                WiGig_Common_Helper.DUTProperties.rfWorkMode = "RX";
                // The three arrays are positional and must match the order
                // UpdatePropertiesBeforeTest expects. They carry the tone frequency, work mode,
                // boresight antenna, gain sector, RF center frequency, input power and IF center
                // frequency. Numbers are turned into strings with ToString in the current culture.
                this.ExtraFunctions.UpdatePropertiesBeforeTest(new string[] { toneFreq.ToString(), "~", WiGig_Common_Helper.DUTProperties.rfWorkMode, antennaBoresight.ToString(), WiGig_Common_Helper.DUTProperties.rfGainSector.ToString() },
                    new string[] { "True", rfCenterFreq.ToString(), InputPowerAntGain.ToString(), "~", "~", "~" },
                    new string[] { ifCenterFreq.ToString() });
                // Configures the tester for the running test name from the properties just
                // updated, so this call must come after UpdatePropertiesBeforeTest.
                this.instrumnetHelper.WigigTester_AccrodingTest(WiGig_Common_Helper.WIGIGTestBox, GetRunTestName, true);

                // Turns channel-power measurement on with 20000000 as the first argument before
                // the sweep. It is turned off with the same value once all repetitions finish.
                WiGig_Common_Helper.WIGIGTestBox.SetChannelPower(20000000, State.On);
                
                // Repeats the full antenna sweep numLoopAntennaRun times. The sums in
                // RxArrayAntenna and avrgLinearPout build up across repetitions and are divided by
                // the count after the loops.
                for (int tryCount = 0; tryCount < numLoopAntennaRun; tryCount++) {
                    // Restarts ii at 0 on each repetition because it indexes the out arrays. j is
                    // the absolute antenna number used for the shared table.
                    int ii = 0;
                    // The loop runs from antennaStart to antennaStop inclusive. With the
                    // defaults 0..31 this covers 32 antennas.
                    for (int j = antennaStart; j <= antennaStop; j++) {
                        wigigBusinessLogic.RF_SetSectorGain(WiGig_Common_Helper.DUTProperties.rfId, WiGig_Common_Helper.DUTProperties.rfWorkMode.ToString(), j, WiGig_Common_Helper.DUTProperties.rfGainSector);
                        // Waits 275 ms after selecting sector j, then auto-ranges, places the
                        // marker and measures, in that order.
                        Thread.Sleep(275);
                        WiGig_Common_Helper.WIGIGTestBox.SetAutoRange();
                        WiGig_Common_Helper.WIGIGTestBox.SetMarker(WiGigAbsolutePosition.CENTER, WiGigPositionOffset.NEGATIVE, 1, WiGigFrequencyUnit.UNITS_GHZ);
                        double chanPowerdBm, avgPowerdBmHz, pwrSpecDensitydBmHz;
                        WiGig_Common_Helper.WIGIGTestBox.MeasChannelPower(out chanPowerdBm, out avgPowerdBmHz, out pwrSpecDensitydBmHz);
                        // Both arrays hold only the latest repetition's rounded value here. Power
                        // is later replaced with the average over repetitions; gain keeps the last
                        // repetition's value.
                        antennaChainPower[ii] = Math.Round(chanPowerdBm, 2);
                        // Gain is measured power minus the input power at the antenna. For
                        // example, -20.5 dBm measured with -60 dBm input gives 39.5 dB.
                        antennaChainGain[ii] = Math.Round(antennaChainPower[ii] - InputPowerAntGain, 2);
                        WiGig_Common_Helper.RxArrayAntenna[j, 0] = j;
                        WiGig_Common_Helper.RxArrayAntenna[j, 1] += antennaChainPower[ii];
                        WiGig_Common_Helper.RxArrayAntenna[j, 2] += antennaChainGain[ii];
                        // Power is averaged in linear units. Each dBm reading becomes 10^(P/10)
                        // before it is added, so -20 dBm adds 0.01 and -23 dBm adds about 0.00501.
                        avrgLinearPout[j] += Math.Pow(10, (double)antennaChainPower[ii] / 10);
                        ii++;
                    }
                }
                WiGig_Common_Helper.WIGIGTestBox.SetChannelPower(20000000, State.OFF);
                // Finalises every row of the shared table, including antennas outside
                // antennaStart..antennaStop. Their zero sums make Log10 return negative infinity
                // for power.
                for (int ii = 0; ii < WiGig_Common_Helper.RxArrayAntenna.GetLength(0); ii++) {
                    WiGig_Common_Helper.RxArrayAntenna[ii, 0] = ii;
                    // Converts the mean linear power back to dBm. With two runs at -20 and -23 dBm
                    // the sum is 0.015012, the mean 0.007506, and the result -21.25 dBm.
                    WiGig_Common_Helper.RxArrayAntenna[ii, 1] = Math.Round(10 * Math.Log10(avrgLinearPout[ii] / numLoopAntennaRun), 2);
                    // Averages gain as plain dB values, unlike power. Runs of 40 and 37 dB give
                    // 38.5 dB.
                    WiGig_Common_Helper.RxArrayAntenna[ii, 2] = Math.Round((double)WiGig_Common_Helper.RxArrayAntenna[ii, 2] / numLoopAntennaRun, 2);
                    // Copies the averaged power back into the out array only for measured
                    // antennas, at offset ii - antennaStart.
                    if (ii >= antennaStart && ii <= antennaStop) {
                        antennaChainPower[ii - antennaStart] = (double)WiGig_Common_Helper.RxArrayAntenna[ii, 1];
                    }
                }
                // Passes the antennas listed in antennasNotUses to RemoveAntennasResultFromArray.
                // Both the out array and the shared table are passed by ref, first for power and
                // then for gain.
                this.RemoveAntennasResultFromArray(antennasNotUses, ref antennaChainPower, ref WiGig_Common_Helper.RxArrayAntenna, true);
                this.RemoveAntennasResultFromArray(antennasNotUses, ref antennaChainGain, ref WiGig_Common_Helper.RxArrayAntenna, true);
            }

            catch (Exception ex) {
                // On failure only the stored channel property is put back. BB_SetChannel is not
                // called on this path.
                if (WiGig_Common_Helper.DUTProperties.channel != tempChan) {
                    WiGig_Common_Helper.DUTProperties.channel = tempChan;
                }
                this.QSPRConsole_writeLogConsole(temp);
                this.QSPRConsole_writeLogAndErrorConsole(ex.Message);
                this.debugFunctions(WiGig_Common_Helper.DebugCode.CatchFail);
                return false;
            }
            // On success both the shared property and the baseband go back to the channel that was
            // active before the test. If the channel did not change, nothing is sent.
            if (WiGig_Common_Helper.DUTProperties.channel != tempChan) {
                WiGig_Common_Helper.DUTProperties.channel = tempChan;
                wigigBusinessLogic.BB_SetChannel(WiGig_Common_Helper.DUTProperties.channel);
            }

            // The channel printed here is the restored one, because this runs after the restore,
            // and not the channel just tested.
            string antennaPowerPrint = string.Format("Rx_Antenna_Power\r\nChannel:{0}\r\n{1}", WiGig_Common_Helper.DUTProperties.channel, string.Join("\r\n", antennaChainPower));
            this.QSPRConsole_writeDebugOnly(antennaPowerPrint);
            // Header for the antenna power report, followed by one tab-separated line per antenna.
            string antPower = string.Format("{0}_Antenna_Power\r\nChannel:{1}\r\nAnt\tPower\r\n", "RX", WiGig_Common_Helper.DUTProperties.channel);
            // Prints the first 32 rows of the shared table: antenna number and averaged power in
            // dBm.
            for (int ii = 0; ii < 32; ii++) {
                antPower += string.Format("{0}\t{1}\r\n", WiGig_Common_Helper.RxArrayAntenna[ii, 0], WiGig_Common_Helper.RxArrayAntenna[ii, 1]);
            }
            this.QSPRConsole_writeAntennaPower(antPower);
            this.QSPRConsole_writeDebugOnly(temp);
            this.QSPRConsole_writeLogConsole(temp);
            this.debugFunctions(WiGig_Common_Helper.DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// Calibration the tranceiver ambient temperature, need syncrhonize between test temperature(chamber) and ambient sensor
        /// </summary>
        /// <param name="Ambient_Temperature">The value of sensor in ambient</param>
        /// <param name="Wait_Time">Time to wait between reset command and read value of RF</param>
        /// <param name="RF_Ambient_Temperature">The temperature from the digital sensor in ambient(calirated)</param>
        /// <param name="RF_Chip_Temperature">The temperature from chip temperature when chip burn (calibrated)</param>
        /// <param name="RF_Temperature">RF temperature after reset de chip(calibrated)</param>
        /// <param name="Verify">inditate that the value you write to EEPROM is identical</param>
        [QTMTest()]
        [QTMParameter(ArgumentName = "Ambient_Temperature", Description = "The temperature on ambient when calibration the chip", DefaultValue = "25.0", UnitOfMeasure = "ºC")]
        [QTMParameter(ArgumentName = "Wait_Time", Description = "Wait in mSec after reset and before read RF temperature", DefaultValue = "500", UnitOfMeasure = "mSec")]
        [QTMParameter(ArgumentName = "RF_Ambient_Temperature", Description = "The temperature on ambient when calibration the chip", LowerLimit = "-10", UpperLimit = "70", UnitOfMeasure = "ºC")]
        [QTMParameter(ArgumentName = "RF_Chip_Temperature", Description = "The temperature on RF chip in first time boot", LowerLimit = "-10", UpperLimit = "70", UnitOfMeasure = "ºC")]
        [QTMParameter(ArgumentName = "RF_Temperature", Description = "The temperature on RF chip after reboot", LowerLimit = "10", UpperLimit = "50", UnitOfMeasure = "ºC")]
        [QTMParameter(ArgumentName = "Verify", Description = "Verify burn data to OTP", LowerLimit = "1", UpperLimit = "1", UnitOfMeasure = "")]


        public bool RF_TemperatureCalibration(double Ambient_Temperature, int Wait_Time, out double RF_Ambient_Temperature,
            out double RF_Chip_Temperature, out double RF_Temperature, out int Verify) {

            string temp = "";
            this.keepNameFunction();
            this.debugFunctions(WiGig_Common_Helper.DebugCode.SetKeepFirstTime);
            // Sets all three temperatures to -999. Verify starts at 0 on the next line.
            RF_Chip_Temperature = RF_Ambient_Temperature = RF_Temperature = -999;

            Verify = 0;// If the all OTP not written , so this vaiable shuld be 0

            try {
                // temperatures receives eight integer values copied from the initial temperature
                // reply.
                int tempInitialize = -999; int[] temperatures = new int[8];
                var temperaturesInit = wigigBusinessLogic.Get_Initial_Temperatures();
                int.TryParse(temperaturesInit[2], out tempInitialize);//First value in array is sensor temperature from RF

                int numTry = 0;
                // Keeps only reply entries that parse as integers, in order, skips the first of
                // them and copies the next eight. Fewer than nine integer entries makes Array.Copy
                // throw, and the test fails. The two lambdas share numTry; this works because
                // Where and Select stream one element at a time, so Select reads the value Where
                // has just parsed.
                Array.Copy(temperaturesInit.Where(s => int.TryParse(s, out numTry)).Select(s => numTry).ToArray(), 1, temperatures, 0, 8);
                // Uses the first of the eight values that is not -999 as the sensor value, or 0 if
                // all are -999. In that case the validity check below returns false.
                int posOfSensValue = Array.FindIndex(temperatures, item => item != -999);
                double sensorValue = (posOfSensValue >= 0) ? temperatures[(posOfSensValue)] : 0;
                int chackIfMeasValid = 0;
                // The reading counts as valid only when at least one of the eight values is
                // positive.
                foreach (int tempVar in temperatures) if (tempVar > 0 && tempVar != -999) chackIfMeasValid = 1;
                if (chackIfMeasValid == 0) {
                    QSPRConsole_writeErrorConsole("Can't read the RF temperature in initilize!!!");
                    return false;
                }
                // When a multimeter is set up, its reading rounded to 2 decimals replaces the
                // Ambient_Temperature argument. Otherwise the argument is used as given.
                if (WiGig_Common_Helper.digitalMultiMeter != null) {
                    Ambient_Temperature = Math.Round(WiGig_Common_Helper.digitalMultiMeter.GetTemperatureDegrees(), 2);
                }
                // Divides the raw sensor value by 1000 and rounds it, so 25340 becomes 25.34.
                RF_Chip_Temperature = Math.Round((double)sensorValue / (double)1000, 2);
                RF_Ambient_Temperature = Ambient_Temperature;
                int valueFromOTP = 0;
                int rfId = WiGig_Common_Helper.DUTProperties.rfId;

                //OTP Write
                get_value_from_RF_OTP(rfId, temp = "RF_tempcalib", ref valueFromOTP);
                bool otpEmpty = valueFromOTP == 0;
                get_value_from_RF_OTP(rfId, temp = "RF_ambcalib", ref valueFromOTP);
                otpEmpty &= valueFromOTP == 0;
                // A non-zero value in either field returns false before any write. This path logs
                // with GetTestTime, not CatchFail.
                if (!otpEmpty) {
                    this.QSPRConsole_writeLogAndErrorConsole("Can't write to OTP , beacuse is not empty!!!");
                    this.debugFunctions(WiGig_Common_Helper.DebugCode.GetTestTime);
                    return false;
                }

                // Queues both values in hundredths of a degree with littleEndian false. A raw
                // 25340 becomes 2534 through integer division, and an ambient of 25.0 becomes
                // 2500. Read_RF_TemperatureCalibration divides these by 100.
                Add_Num_to_Dict_RF_OTP_Write("RF_tempcalib", (int)sensorValue / 10, littleEndian: false);
                Add_Num_to_Dict_RF_OTP_Write("RF_ambcalib", (int)(Ambient_Temperature * 1000 / 10), littleEndian: false);
                // Verify starts at 1 and is ANDed with each read-back comparison, so one mismatch
                // leaves 0. If the dictionary is empty it stays 1.
                Verify = 1;
                // Writes every entry in the shared OTP_Write dictionary, including any queued
                // before this test. Value[0] is parsed as an integer for both the write and the
                // read. Value[1] is the data string that is written and then compared.
                foreach (var item in WiGig_Common_Helper.Dict.OTP_Write) {
                    if (FlagDebugOnly)
                        QSPRConsole_writeLogConsole(String.Format("{0}|{1},{2},{3}", item.Key,
                            item.Value[0], item.Value[1].ToUpper(), item.Value[2]));
                    // Each key is written and then read back at once with the same key and the
                    // same integer argument.
                    wigigBusinessLogic.RF_WriteOTP(WiGig_Common_Helper.DUTProperties.rfId, item.Key, int.Parse(item.Value[0]), item.Value[1].ToString());
                    string[] readValue = wigigBusinessLogic.RF_ReadOTP(WiGig_Common_Helper.DUTProperties.rfId, item.Key, int.Parse(item.Value[0]));
                    string realStr = String.Join(",", readValue.Skip(1));
                    // Joins the read-back without its log line, drops everything up to the first
                    // comma (the status), then turns '-' into ',' and upper-cases the rest. This
                    // puts it in the same form as the written value so the two strings can be
                    // compared.
                    realStr = realStr.Substring(realStr.IndexOf(',') + 1).Replace('-', ',').ToUpper();
                    // Compares in upper case on both sides, so hex digits that differ only in
                    // letter case still match.
                    Verify &= (realStr == item.Value[1].ToUpper() ? 1 : 0);
                    QSPRConsole_writeLogConsole(String.Format("{0}|{1},{2}",
                        item.Key, item.Value[0], (realStr == item.Value[1].ToUpper()) ? "OK" : "Error"));
                }
                // Empties the shared queue so later tests do not write these entries again. If
                // anything above throws, the clear is skipped.
                WiGig_Common_Helper.Dict.OTP_Write.Clear();
                // After writing, resets the baseband status and sets the RF sector gain to mode
                // "pwdn" with sector 100. It then waits Wait_Time milliseconds before reading the
                // temperature after the reset.
                wigigBusinessLogic.BB_StatusReset();
                wigigBusinessLogic.RF_SetSectorGain(WiGig_Common_Helper.DUTProperties.rfId, "pwdn", 100, WiGig_Common_Helper.DUTProperties.rfGainSector);

                Thread.Sleep(Wait_Time);
                string[] temps = wigigBusinessLogic.Measure_Temperature(WiGig_Common_Helper.DUTProperties.rfId);
                // Takes the temperature from index 3 of the reply, as the other tests do, rounded
                // to 2 decimals.
                RF_Temperature = Math.Round(double.Parse(temps[3]), 2);
            }
            catch (Exception ex) {
                this.QSPRConsole_writeLogAndErrorConsole(ex.Message);
                this.debugFunctions(WiGig_Common_Helper.DebugCode.CatchFail);
                return false;
            }
            this.debugFunctions(WiGig_Common_Helper.DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// Read Eeprom data and compare the RF temperature to all eeprom settings
        /// </summary>
        /// <param name="RF_Chip_Temperature_Calib">The temperature on RF chip in first time boot(calibrated)</param>
        /// <param name="Wait_Time">Time to wait between reset command and read value of RF</param>
        /// <param name="RF_Ambient_Temperature">The temperature from the digital sensor in ambient(calirated)</param>
        /// <param name="RF_Temperature">RF temperature after reset the chip(calibrated)</param>
        [QTMParameter(ArgumentName = "RF_Chip_Temperature_Calib", Description = "The temperature on RF chip in first time boot(calibrated)", LowerLimit = "-10", UpperLimit = "70", UnitOfMeasure = "ºC")]
        [QTMParameter(ArgumentName = "Wait_Time", Description = "Wait in mSec after reset and before read RF temperature", DefaultValue = "500", UnitOfMeasure = "mSec")]
        [QTMParameter(ArgumentName = "RF_Ambient_Temperature", Description = "The temperature on ambient when calibration the chip", LowerLimit = "-10", UpperLimit = "50", UnitOfMeasure = "ºC")]
        [QTMParameter(ArgumentName = "RF_Temperature", Description = "The temperature on RF", LowerLimit = "-10", UpperLimit = "120", UnitOfMeasure = "ºC")]
        [QTMTest()]
        public bool Read_RF_TemperatureCalibration(int Wait_Time, out double RF_Ambient_Temperature,
            out double RF_Chip_Temperature_Calib, out double RF_Temperature) {
            string temp = "";
            this.keepNameFunction();
            this.debugFunctions(WiGig_Common_Helper.DebugCode.SetKeepFirstTime);

            RF_Chip_Temperature_Calib = RF_Ambient_Temperature = RF_Temperature = -999;

            try {
                int rfID = WiGig_Common_Helper.DUTProperties.rfId;
                int valueFromOTP = 0;
                // OTP holds hundredths of a degree, so dividing by 100 gives degrees: 2500 gives
                // 25.00. A field that was never written reads 0.00.
                this.get_value_from_RF_OTP(rfID, temp = "RF_ambcalib", ref valueFromOTP);
                RF_Ambient_Temperature = (double)valueFromOTP / 100;

                // Reuses valueFromOTP. temp is updated in the argument so it names the current
                // key.
                this.get_value_from_RF_OTP(rfID, temp = "RF_tempcalib", ref valueFromOTP);
                RF_Chip_Temperature_Calib = (double)valueFromOTP / 100;

                // Uses the same "pwdn" call, sector 100 and wait as the calibration test, so this
                // read can be compared with RF_Temperature from that test.
                wigigBusinessLogic.RF_SetSectorGain(WiGig_Common_Helper.DUTProperties.rfId, "pwdn", 100, WiGig_Common_Helper.DUTProperties.rfGainSector);

                Thread.Sleep(Wait_Time);
                string[] temps = wigigBusinessLogic.Measure_Temperature(WiGig_Common_Helper.DUTProperties.rfId);
                RF_Temperature = Math.Round(double.Parse(temps[3]), 2);
            }
            catch (Exception ex) {
                this.QSPRConsole_writeLogAndErrorConsole(ex.Message);
                this.debugFunctions(WiGig_Common_Helper.DebugCode.CatchFail);
                return false;
            }
            this.debugFunctions(WiGig_Common_Helper.DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// Convert value of temperature to 2 byte that needed for EEPROM saving
        /// </summary>
        /// <param name="tempValue">The tempreture that</param>
        /// <param name="valueToOTP">Output string array with 2 values need to save in EEPROM size 2</param>
        private void convertTempNumberForOTP(double tempValue, out string[] valueToOTP) {
            // Divides by 10 and truncates toward zero. A result of 0 becomes 1, so any input from
            // -19 to 19 encodes as 1.
            int negativeNum = (int)(tempValue / 10);
            negativeNum = (negativeNum != 0) ? negativeNum : 1;
            // Negative values are stored as their magnitude plus 32768, which sets bit 15. For
            // example, -253 gives -25, then 32793, which is 0x8019.
            negativeNum = (negativeNum > 0) ? ((int)negativeNum) : ((int)(System.Math.Abs(negativeNum) + 32768));
            valueToOTP = new string[2];
            // The low byte goes first, then the high byte, both as "0x" hex strings. 253 gives
            // "0x19","0x00" and -253 gives "0x19","0x80".
            valueToOTP[0] = "0x" + (negativeNum & 0xff).ToString("X2");
            valueToOTP[1] = "0x" + ((negativeNum & 0xff00) >> 8).ToString("X2");
        }

        /// <summary>
        /// Tx test for EIRP in sector max position
        /// </summary>
        /// <param name="inputPower">Receives the power level input in unit of dBm</param>
        /// <param name="mcs">Receives the mcs value for test</param>
        /// <param name="gainIndex">Select the index in sector to RF chip</param>
        /// <param name="Tx_Sector_EIRP">Return the eirp measured from wigig tester</param>
        /// <param name="Tj">Return the temperature value from chip</param>
        /// <returns>Return true if the the measurment and testing end okay</returns>
        [QTMTest()]
        [QTMParameter(ArgumentName = "inputPower", Description = "Input power at connector", DefaultValue = "-30", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "mcs", Description = "Number of MCS packet transmiter", DefaultValue = "8", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "Tx_Sector_EIRP", Description = "Tx EIRP to best sector", LowerLimit = "22", UpperLimit = "27", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "Tj", Description = "The RFIC temperature", LowerLimit = "0", UpperLimit = "120", UnitOfMeasure = "c")]
        [QTMParameter(ArgumentName = "gainIndex", Description = "Sector gain index ", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "gainIndex", Description = "Select the gain index in sector to RF module (Sparrow)", DefaultValue = "1", UnitOfMeasure = "")]
        public bool Tx_Measure_Sector_EIRP(float[] inputPower, uint mcs, int gainIndex, out double Tx_Sector_EIRP, out double Tj) {
            this.keepNameFunction();
            this.debugFunctions(WiGig_Common_Helper.DebugCode.SetKeepFirstTime);
            // Both outputs stay -999 if setup or measurement throws.
            Tx_Sector_EIRP = Tj = -999;
            try {
                // Only inputPower[0] is used, so an empty array throws and fails the test. Values
                // joined with + "" are formatted in the current culture.
                this.ExtraFunctions.UpdatePropertiesBeforeTest(
                    new string[] { "~", mcs.ToString(), "TX", "~", gainIndex.ToString() },
                    new string[] { "True", WiGig_Common_Helper.DUTProperties.ifCenterFreqGhz + "", inputPower[0] + "", "True", 0 + "", mcs + "" },
                    new string[] { WiGig_Common_Helper.DUTProperties.rfCenterFreqGhz + "" });
                this.instrumnetHelper.WigigTester_AccrodingTest(WiGig_Common_Helper.WIGIGTestBox, GetRunTestName, true);
                // Loads the Tx sector for the current channel and gain index, updates the edge and
                // distance settings for the Tj 10-50 range, then loads the same sector again.
                this.ExtraFunctions.SetSecotrFromDictinary(WiGig_Common_Helper.DUTProperties.channel, WiGig_Common_Helper.DUTProperties.rfTxSector, gainIndex, WiGig_Common_Helper.DutWorkMode.TX);
                this.ExtraFunctions.UpdateEdgeAndDist(true, WiGig_Common_Helper.rangeTemperature.Tj_between10_50);
                this.ExtraFunctions.SetSecotrFromDictinary(WiGig_Common_Helper.DUTProperties.channel, WiGig_Common_Helper.DUTProperties.rfTxSector, gainIndex, WiGig_Common_Helper.DutWorkMode.TX);

                double evm, EVM_RMS, constellationError, modSpectrumMaskMargin, EIRP;
                // Of the five outputs, only EIRP is used.
                this.instrumnetHelper.WIGIGTestBox_Get_TxMeasureEvm(out evm, out EVM_RMS, out constellationError, out modSpectrumMaskMargin, out EIRP);
                Tx_Sector_EIRP = Math.Round(EIRP, 2);
                // Publishes the EIRP rounded up to a whole number as a global variable, e.g. 23.41
                // is stored as "24".
                GlobalVariable.SetGlobalVariable("ATS_Tx_Measure_Sector_EIRP", Math.Ceiling(Tx_Sector_EIRP).ToString());
                string[] valueOfTemp = wigigBusinessLogic.Measure_Temperature(WiGig_Common_Helper.DUTProperties.rfId);
                // Reads Tj after the EIRP measurement.
                Tj = double.Parse(valueOfTemp[3]);
            }
            catch (Exception ex) {
                this.QSPRConsole_writeLogAndErrorConsole(ex.Message);
                this.debugFunctions(WiGig_Common_Helper.DebugCode.CatchFail);
                return false;
            }
            this.debugFunctions(WiGig_Common_Helper.DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// Find gain index max for packet power that will pass both EVM and EIRP limits
        /// </summary>
        /// <param name="inputPower">Receives the power level input in unit of dBm</param>
        /// <param name="mcs">Receives the mcs value for test</param>
        /// <param name="gainIndexStart">Gain index of secotr</param>
        /// <param name="gainIndex">Tx best index gain in sector</param>
        /// <param name="evm">EVM</param>
        /// <param name="EIRP_EVM_TxPower">EIRP tx power when best EVM measure</param>
        /// <returns>Return true if the the measurment and testing end okay</returns>
        [QTMTest()]
        [QTMParameter(ArgumentName = "inputPower", Description = "Input power at connector", DefaultValue = "-30", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "mcs", Description = "Number of MCS packet transmiter", DefaultValue = "12", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "gainIndexStart", Description = "Gain index value to start", DefaultValue = "4", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "evm", Description = "EVM", LowerLimit = "-100", UpperLimit = "-18", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "EIRP_EVM_TxPower", Description = "EIRP tx power when best EVM measure", LowerLimit = "15", UpperLimit = "25", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "gainIndex", Description = "Tx best index gain in sector", LowerLimit = "1", UpperLimit = "15", UnitOfMeasure = "")]
        public bool Tx_Sector_EVM_Measurement(double inputPower, uint mcs, uint gainIndexStart, out double evm, out double EIRP_EVM_TxPower, out uint gainIndex) {
            this.keepNameFunction();
            this.debugFunctions(WiGig_Common_Helper.DebugCode.SetKeepFirstTime);
            WiGig_Common_Helper.WigigTesterProp test = new WiGig_Common_Helper.WigigTesterProp();
            // On failure evm and EIRP stay 999.99 and gainIndex keeps the start value.
            evm = EIRP_EVM_TxPower = 999.99; gainIndex = gainIndexStart;
            // Passed to the search as its EVM step. The Power variant below uses 0.5.
            double deltaEVM = 2.0;
            string valueLimitSensitivity="";

            // Reads the limits from global variables before the try block. A missing or
            // non-numeric value makes double.Parse throw to the caller instead of returning false.
            GlobalVariable.GetGlobalVariable("ATS_3.3.3_EVM high limit [dB]", out valueLimitSensitivity);
            double high_evm_limit = double.Parse(valueLimitSensitivity);
            GlobalVariable.GetGlobalVariable("ATS_3.3.3_EIRP low limit [dBm]", out valueLimitSensitivity);
            double low_eirp_limit = double.Parse(valueLimitSensitivity);
            try {
                this.ExtraFunctions.UpdatePropertiesBeforeTest(
                    new string[] { "~", mcs.ToString(), "TX", "~", gainIndex.ToString() },
                    new string[] { "True", WiGig_Common_Helper.DUTProperties.ifCenterFreqGhz + "", inputPower + "",
                        "True", 0 + "", mcs + "" }, new string[] { WiGig_Common_Helper.DUTProperties.rfCenterFreqGhz + "" });
                this.instrumnetHelper.WigigTester_AccrodingTest(WiGig_Common_Helper.WIGIGTestBox, GetRunTestName, true);
                // Makes the Tx sector the shared current sector before the gain search.
                WiGig_Common_Helper.DUTProperties.rfSector = WiGig_Common_Helper.DUTProperties.rfTxSector;

                // Starts the marker at 100 and passes it by ref to the search.
                double IndexSectorGainMarker = 100;
                // The search fills this table with one column per tried gain index, up to 15. Row
                // 0 is the index, row 1 EVM, row 2 packet power and row 3 SNR. A column whose EVM
                // is 0 marks the end.
                double[,] gainIndexRes = new double[4, 15];
                this.ExtraFunctions.FindBestEVMPoutvsIndexSectorGain(WiGig_Common_Helper.SenseBandType.RF, ref gainIndexRes, ref IndexSectorGainMarker, deltaEVM, high_evm_limit, low_eirp_limit);

                string res = Environment.NewLine + "InputPower,IndexSectorGain,EVM,PacketPower,SNR" + Environment.NewLine;
                int jj = 0;
                // Scores start at -100, so an unscored column wins only if every scored column is
                // below -100.
                double[] WeightSum = Enumerable.Repeat((double)-100, 15).ToArray(); ;
                // Stops at the first column with EVM exactly 0, or before the last column (index
                // 14). At most 14 columns are scored.
                for (; gainIndexRes[1, jj] != 0 && gainIndexRes.GetUpperBound(1) > jj; jj++) {
                    res += String.Format("{0},{1},{2},{3},{4}{5}", inputPower, gainIndexRes[0, jj], gainIndexRes[1, jj], gainIndexRes[2, jj], gainIndexRes[3, jj], Environment.NewLine);
                    // A column passing both limits, with EVM below the high limit and power above
                    // the low limit, scores -EVM, so the lowest EVM wins. EVM -22 scores 22, and
                    // this score is positive whenever the EVM limit is negative.
                    if (((high_evm_limit - gainIndexRes[1, jj] > 0) && (gainIndexRes[2, jj] - low_eirp_limit > 0))) {
                        WeightSum[jj] = -(gainIndexRes[1, jj]);
                    }
                    else {
                        // A failing column scores the sum of its two shortfalls, each 0 or
                        // negative. EVM -16 against a limit of -18 gives -2, and power 13 against
                        // a low limit of 15 gives -2, for a total of -4. A column exactly on a
                        // limit scores 0 for that term.
                        WeightSum[jj] = ((high_evm_limit - gainIndexRes[1, jj] > 0) ? 0 : (high_evm_limit - gainIndexRes[1, jj]));
                        WeightSum[jj] += ((low_eirp_limit - gainIndexRes[2, jj] < 0) ? 0 : (gainIndexRes[2, jj] - low_eirp_limit));
                    }
                }
                // IndexOf returns the first maximum, so among equal scores the earliest column
                // wins.
                int indxPassEvmEIRP = WeightSum.ToList<double>().IndexOf(WeightSum.Max());
                evm = gainIndexRes[1, indxPassEvmEIRP];
                EIRP_EVM_TxPower = gainIndexRes[2, indxPassEvmEIRP];
                // Row 0 holds the gain index as a double, and the cast to uint truncates it.
                gainIndex = (uint)gainIndexRes[0, indxPassEvmEIRP];
                RALNOZA.TestResource.QTALogMgr.Log(res);
            }
            catch (Exception ex) {
                this.QSPRConsole_writeLogAndErrorConsole(ex.Message);
                this.debugFunctions(WiGig_Common_Helper.DebugCode.CatchFail);
                return false;
            }
            this.debugFunctions(WiGig_Common_Helper.DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// Find gain to pass EVM when Pout greater than limit
        /// </summary>
        /// <param name="inputPower">Receives the power level input in unit of dBm</param>
        /// <param name="mcs">Receives the mcs value for test</param>
        /// <param name="gainIndexStart">>Gain index of secotr</param>
        /// <param name="evm">EVM</param>
        /// <param name="EIRP_EVM_TxPower">Best EIRP tx power when pass EVM measure</param>
        /// <param name="gainIndex">Tx best gain index in sector</param>
        /// <returns>Return true if the the measurment and testing end okay</returns>
        [QTMTest()]
        [QTMParameter(ArgumentName = "inputPower", Description = "Input power at connector", DefaultValue = "-30", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "mcs", Description = "Number of MCS packet transmiter", DefaultValue = "12", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "gainIndexStart", Description = "Gain index value to start", DefaultValue = "4", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "evm", Description = "EVM", LowerLimit = "-100", UpperLimit = "-18", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "EIRP_EVM_TxPower", Description = "Best EIRP tx power when pass EVM measure", LowerLimit = "15", UpperLimit = "25", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "gainIndex", Description = "Tx best index gain in sector", LowerLimit = "1", UpperLimit = "15", UnitOfMeasure = "")]
        public bool Tx_Sector_Power_EVM_Measurement(double inputPower, uint mcs, uint gainIndexStart, out double evm, out double EIRP_EVM_TxPower, out uint gainIndex) {
            this.keepNameFunction();
            this.debugFunctions(WiGig_Common_Helper.DebugCode.SetKeepFirstTime);
            WiGig_Common_Helper.WigigTesterProp test = new WiGig_Common_Helper.WigigTesterProp();
            // Set to these values before the search. On failure they are left as they are.
            evm = EIRP_EVM_TxPower = 999.99; gainIndex = gainIndexStart;
            // Finer EVM step than the EVM-first variant above, which uses 2.0.
            double deltaEVM = 0.5;
            string valueLimitSensitivity="";
            GlobalVariable.GetGlobalVariable("ATS_3.3.3_EVM high limit [dB]", out valueLimitSensitivity);
            double high_evm_limit = double.Parse(valueLimitSensitivity);
            GlobalVariable.GetGlobalVariable("ATS_3.3.3_EIRP low limit [dBm]", out valueLimitSensitivity);
            double low_eirp_limit = double.Parse(valueLimitSensitivity);
            try {
                this.ExtraFunctions.UpdatePropertiesBeforeTest(
                    new string[] { "~", mcs.ToString(), "TX", "~", gainIndex.ToString() },
                    new string[] { "True", WiGig_Common_Helper.DUTProperties.ifCenterFreqGhz + "", inputPower + "",
                        "True", 0 + "", mcs + "" }, new string[] { WiGig_Common_Helper.DUTProperties.rfCenterFreqGhz + "" });
                this.instrumnetHelper.WigigTester_AccrodingTest(WiGig_Common_Helper.WIGIGTestBox, GetRunTestName, true);
                WiGig_Common_Helper.DUTProperties.rfSector = WiGig_Common_Helper.DUTProperties.rfTxSector;

                // Starts the marker at -100, the opposite sign from the EVM-first variant.
                double IndexSectorGainMarker = -100;
                double[,] gainIndexRes = new double[4, 15];
                // This search takes the EIRP limit before the EVM limit, the reverse of
                // FindBestEVMPoutvsIndexSectorGain.
                this.ExtraFunctions.FindBestPoutEVMvsIndexSectorGain(ref gainIndexRes, ref IndexSectorGainMarker, deltaEVM, low_eirp_limit, high_evm_limit);

                string res = Environment.NewLine + "InputPower,IndexSectorGain,EVM,PacketPower,SNR" + Environment.NewLine;
                int jj = 0;
                double[] WeightSum = Enumerable.Repeat((double)-100, 15).ToArray(); ;
                // Uses the same end-of-data and 14-column rules as the EVM-first variant.
                for (; gainIndexRes[1, jj] != 0 && gainIndexRes.GetUpperBound(1) > jj; jj++) {
                    res += String.Format("{0},{1},{2},{3},{4}{5}", inputPower, gainIndexRes[0, jj], gainIndexRes[1, jj], gainIndexRes[2, jj], gainIndexRes[3, jj], Environment.NewLine);
                    if ((high_evm_limit - gainIndexRes[1, jj] > 0) && (gainIndexRes[2, jj] - low_eirp_limit > 0)) {
                        // Among columns that pass both limits the score is the packet power, so
                        // the highest power wins, e.g. 19.5 dBm beats 17.2 dBm. Failing columns
                        // are scored by their shortfalls as above.
                        WeightSum[jj] = gainIndexRes[2, jj];
                    }
                    else {
                        WeightSum[jj] = ((high_evm_limit - gainIndexRes[1, jj] > 0) ? 0 : (high_evm_limit - gainIndexRes[1, jj]));
                        WeightSum[jj] += ((low_eirp_limit - gainIndexRes[2, jj] < 0) ? 0 : (gainIndexRes[2, jj] - low_eirp_limit));
                    }
                }
                // Ties go to the earliest column, as in the EVM-first variant.
                int indxPassEvmEIRP = WeightSum.ToList<double>().IndexOf(WeightSum.Max());
                evm = gainIndexRes[1, indxPassEvmEIRP];
                EIRP_EVM_TxPower = gainIndexRes[2, indxPassEvmEIRP];
                gainIndex = (uint)gainIndexRes[0, indxPassEvmEIRP];
                RALNOZA.TestResource.QTALogMgr.Log(res);
            }
            catch (Exception ex) {
                this.QSPRConsole_writeLogAndErrorConsole(ex.Message);
                this.debugFunctions(WiGig_Common_Helper.DebugCode.CatchFail);
                return false;
            }
            this.debugFunctions(WiGig_Common_Helper.DebugCode.GetTestTime);
            return true;
        }

        /// <summary>
        /// TX MCS EVM Measurement test
        /// </summary> 
        /// <param name="numAverages">Receives the number of EVM averages</param>
        /// <param name="chEstimationMethod">Receives the channel estimation method</param>
        /// <param name="inputPower">Receives the power level input in unit of dBm</param>
        /// <param name="mcs">Receives the mcs value for test</param>
        /// <param name="vsaCaptureTimeuSec">Receives the capture time in uSec</param>
        /// <param name="vsaTriggerLevel">Receives the offset of the vsaTriggerLevelDbm to the expected input power level</param>
        ///<param name="gainRx">The Rx best sector gain when pass target gain</param> 
        /// <param name="sectorGainIndex">Rx sector gain index</param>
        /// <param name="evm">EVM</param>
        /// <returns>Return true if the the measurment and testing end okay</returns>
        [QTMTest()]
        [QTMParameter("inputPower", "-70", " ", " ", "dBm", "Input power to antennas RF module")]
        [QTMParameter("powerLevel", "-10.0", " ", " ", "dBm", "RX Power Level")]
        [QTMParameter("mcs", "12", " ", " ", " ", "mcs value")]
        [QTMParameter("vsaCaptureTimeuSec", "50", " ", " ", "uSec", "Capture Time in uSec")]
        [QTMParameter("vsaTriggerLevel", "-20", " ", " ", "dBr", "Offset of the vsaTriggerLevelDbm to the expected input power level")]
        [QTMParameter("chEstimationMethod", "preambleOnly", " ", " ", " ", "ChannelEstimationOption Enums")]
        [QTMParameter("numAverages", "3", " ", " ", "unitless", "Number of EVM averages")]
        [QTMParameter(ArgumentName = "gainRx", Description = "The Rx best sector gain when pass target gain", LowerLimit = "40", UpperLimit = "60", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "sectorGainIndex", Description = "Rx sector gain index", LowerLimit = "1", UpperLimit = "15", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "evm", Description = "EVM", LowerLimit = "-25", UpperLimit = "-15", UnitOfMeasure = "dB")]
        public bool Test_MeasureRxEVM(double inputPower, double powerLevel, uint mcs, ChannelEstimationOption chEstimationMethod, uint numAverages,
            double vsaTriggerLevel, double vsaCaptureTimeuSec, out double evm, out double gainRx, out uint sectorGainIndex) {
            this.keepNameFunction();
            this.debugFunctions(WiGig_Common_Helper.DebugCode.SetKeepFirstTime);
            WiGig_Common_Helper.WigigTesterProp test = new WiGig_Common_Helper.WigigTesterProp();
            // The chained assignment sets evm and gainRx to 999, and the cast sets sectorGainIndex
            // to 999.
            sectorGainIndex = (uint)(evm = gainRx = 999);
            // Passed to the search as deltaEVM and ouputPowerTarget. max_sector_gain is also the
            // 55 dB gain threshold in the selection below.
            double start_sector_gain = (double)-25, max_sector_gain = (double)55;

            try {
                //RF module , index sector gain khz more than "7" for sparrow specification
                WiGig_Common_Helper.DUTProperties.rfGainSector = 9;

                WiGig_Common_Helper.WIGIGTestBox.manualSendCommand("QCOM:UNIT:TIME us");//The unit of the set_tx/rx_meas_dwell must be uSec
                // Sets the measurement dwell to the capture time, with a 5000 limit on polling for
                // completion. It depends on the unit command just sent.
                WiGig_Common_Helper.WIGIGTestBox.manualSendCommandPollForCompletion("QCOM:WIG:SENSe:DWELl 1," + vsaCaptureTimeuSec, 5000);

                // Drives the signal generator at the RF frequency with inputPower and modulation
                // mcs. A frame count of 0 makes it send continuously.
                WiGig_Common_Helper.WIGIGTestBox.VsgSetFreqLevel(WiGig_Common_Helper.DUT_Prop.RfFreqGhz, inputPower);
                WiGig_Common_Helper.WIGIGTestBox.VsgSetModulation(mcs);
                WiGig_Common_Helper.WIGIGTestBox.VsgEnableWithoutReset(true, numOfFramesZeroForContinuous: 0);
                WiGig_Common_Helper.WIGIGTestBox.VSGSentDone();

                // Sets up the EVM analysis at the IF frequency with the expected power level,
                // trigger offset, average count, channel estimation and capture time.
                WiGig_Common_Helper.WIGIGTestBox.Set_TxMeasureEvm(test.SensePort, mcs, WiGig_Common_Helper.DUT_Prop.IfFreqGhz, powerLevel,
                    vsaTriggerLevel, numAverages, chEstimationMethod, vsaCaptureTimeuSec);

                int tempIndx = (int)WiGig_Common_Helper.DUT_Prop.RfSectorGain;
                double[,] gainIndexRes = new double[4, 15];
                RF_DUT_Testing_Sparrow test1 = new RF_DUT_Testing_Sparrow();
                // Fills gainIndexRes with one column per tried index. Following the log header,
                // the rows are gain index, EVM, Rx gain and SNR.
                test1.FindPassGainAndEVM(WiGig_Common_Helper.SenseBandType.IF, ref gainIndexRes, deltaEVM: start_sector_gain, inputPowerTester: inputPower, ouputPowerTarget: max_sector_gain);
                string res = Environment.NewLine + "InputPower,IndexSectorGain,EVM,RxGain,SNR" + Environment.NewLine;
                int jj = 0;
                // Clears the outputs to 0 before selection, so the 999 values remain only if setup
                // throws.
                evm = gainRx = sectorGainIndex = 0; bool passMaxGain = false;
                // Uses the same end-of-data and 14-column rules as the Tx searches.
                for (; gainIndexRes[1, jj] != 0 && gainIndexRes.GetUpperBound(1) > jj; jj++) {
                    res += String.Format("{0},{1},{2},{3},{4}{5}", inputPower, gainIndexRes[0, jj], gainIndexRes[1, jj], gainIndexRes[2, jj], gainIndexRes[3, jj], Environment.NewLine);
                    // Takes the first column whose Rx gain is above 55 dB. For gains 50, 54, 56
                    // and 58 the third column is chosen, and later columns are ignored.
                    if ((max_sector_gain - gainIndexRes[2, jj] < 0) && passMaxGain == false) {
                        gainRx = gainIndexRes[2, jj];
                        evm = gainIndexRes[1, jj]; sectorGainIndex = (uint)gainIndexRes[0, jj]; passMaxGain = true;
                    }
                }
                // If no column goes above 55 dB, the last scored column is used. With no scored
                // columns, jj is 0 and index -1 throws, so the test fails.
                if (passMaxGain == false) {
                    gainRx = gainIndexRes[2, jj - 1];
                    evm = gainIndexRes[1, jj - 1]; sectorGainIndex = (uint)gainIndexRes[0, jj - 1];
                }
                RALNOZA.TestResource.QTALogMgr.Log(res);//create debug log
            }
            catch (Exception ex) {
                this.QSPRConsole_writeLogAndErrorConsole(ex.Message);
                this.debugFunctions(WiGig_Common_Helper.DebugCode.CatchFail);
                return false;
            }
            this.debugFunctions(WiGig_Common_Helper.DebugCode.GetTestTime);
            return true;
        }
    }
}
