/*
 * Drives an RF call box over GPIB for production transmit-power tests. Calls go through a NI-488.2
 * Device object that is loaded and invoked only by reflection. OpenCallBox must run first: it
 * opens the device, resets the instrument, records which of the two box dialects to use and, for
 * BOX_MT8820, makes sure a WCDMA standard is loaded. After that, a caller validates a channel,
 * runs one of the Init methods, then the matching Fetch method, which returns the measured power
 * in dB. Each public step switches on callboxType to build the command strings for that box.
 * ValidChannel and InitWlan store the band in nCurrentRfband, and the cable-loss and frequency
 * helpers read it later, so the band must be set before any Init call.
 */
using System;
using System.IO;
using System.Reflection;
using RALNOZA.QTMDotNetKernelInterface;

namespace MFG_Utils
{
    [QTMTestClass]
    public class GPIBFunctions
    {
        /// <summary>
        /// Chooses which instrument's command set every switch in the class sends. Until
        /// OpenCallBox succeeds, callboxType holds the default value 0, which is BOX_AG8960.
        /// </summary>
        public enum CALLBOX_TYPE
        {
            BOX_AG8960 = 0,
            BOX_MT8820,
        };

        /// <summary>
        /// The numeric order of these values matters: GSM_HandOverBand uses the value as a column
        /// index into its band-name table, and SetCableLoss8820 compares it against BAND_GSM_1900.
        /// Reordering or inserting members changes the commands that are sent.
        /// </summary>
        public enum RF_BAND_Enum
        {
            BAND_GSM_850 = 0,
            BAND_GSM_900,
            BAND_GSM_1800,
            BAND_GSM_1900,
            BAND_CDMA_800,
            BAND_CDMA_1900,
            BAND_WCDMA_I,
            BAND_WCDMA_II,
            BAND_WCDMA_V,
            BAND_WCDMA_VIII,
            BAND_TDCDMA_34,
            BAND_TDCDMA_39,
            BAND_TDCDMA_40,
        };

        /// <summary>
        /// Each position stands for one timeout step. The device's IOTimeout property holds the
        /// step as an int, and the two ConvertTimeout overloads turn it to and from a TimeSpan. For
        /// example, 13 is T10s, which is ten seconds.
        /// </summary>
        private enum TimeoutValue
        {
            None = 0,
            T10us,
            T30us,
            T100us,
            T300us,
            T1ms,
            T3ms,
            T10ms,
            T30ms,
            T100ms,
            T300ms,
            T1s,
            T3s,
            T10s,
            T30s,
            T100s,
            T300s,
            T1000s,
        };

        //measure sample point
        const int AG8960_Sample_Point = 401;
        /// <summary>
        /// Sizes the parse arrays in FetchWlan and sets the point count in the MT8820 trace query,
        /// so a change here changes both the request and the buffers.
        /// </summary>
        const int MT8820_Sample_Poiint = 501;


        /// <summary>
        /// Set only at the end of a successful OpenCallBox. Every dispatch switch reads it.
        /// </summary>
        private CALLBOX_TYPE callboxType;

        /// <summary>
        /// The Device type from the loaded NI-488.2 assembly. Every device call goes through
        /// reflection on this type, so it must be loaded before gpibDevice can be created.
        /// </summary>
        private Type gpibType;
        /// <summary>
        /// The live device instance. A value of null means closed, and IsOpen depends only on this.
        /// Most I/O methods create it on demand through Open.
        /// </summary>
        private object gpibDevice;
        /// <summary>
        /// Read by Open through the BoardID property. OpenGPIB passes its own arguments instead and
        /// does not update this field.
        /// </summary>
        private int boardID;
        private Byte primAddress;
        private Byte scndAddress;
        /// <summary>
        /// Cached timeout. While the device is open, the IOTimeout getter refreshes it from the
        /// device.
        /// </summary>
        private TimeSpan ioTimeout;
        private int nDefaultBufferSize;
        /// <summary>
        /// The band that frequency and cable-loss calculations use. ValidChannel and InitWlan write
        /// it. CalculateFreq (through SetCableLoss), SetCableLoss8820 and MT8820_3GInitTxPower read
        /// it.
        /// </summary>
        private RF_BAND_Enum nCurrentRfband = RF_BAND_Enum.BAND_WCDMA_I;
        /// <summary>
        /// Full path of the assembly file the last LoadNI488Assembly call used.
        /// </summary>
        private string gpibFilenameLoaded = "";

        /// <summary>
        /// IT will open AG8690 for control
        /// </summary>
        public bool OpenCallBox(CALLBOX_TYPE nType, byte Primary_Address, byte SecAddress, int timeoutValue)
        {
            // Receives the *IDN? reply from OpenGPIB. Nothing here reads it after the call.
            string gpibName = null;
            byte nBoard = 0x00;

            try
            {
                // Always uses board 0. The timeoutValue argument is a TimeoutValue index, not a
                // count of milliseconds.
                OpenGPIB(nBoard, Primary_Address, SecAddress, timeoutValue, out gpibName);


                // Set after opening, so the setter also pushes the size to the live device.
                DefaultBufferSize = 60535;

                // call to know the instrument is ready for communication or not.
                // It will ensure that instrument is ready, if there's previous operation on instrument.
                WriteString("*RST;*OPC?");
                // Reading the *OPC? reply blocks until the reset completes, so the later commands
                // do not overlap it.
                ReadString();
            }
            catch (Exception e)
            {
                DebugMessage.Write(DebugLevel.Error, "GPIB error " + e.Message);
                return false;
            }
            // Assigned only after the reset succeeds. If opening fails, the method returns false
            // and the previous box type stays in place.
            callboxType = nType;
            // Runs outside the try block, so a GPIB error while loading standards reaches the
            // caller as an exception rather than a false return.
            LoadFwStandard();
            return true;
        }


        /// <summary>
        /// Close ag8690
        /// </summary>
        public void CloseCallBox()
        {
            // Disposes the device through Close. The box type and band are left unchanged.
            Close();
        }

        /// <summary>
        /// Sets up a spectrum-monitor sweep centred on a 2.4 GHz channel, to be read back by
        /// FetchWlan. A false return means a GPIB exception was caught and logged.
        /// </summary>
        public bool InitWlan(double channel, int expTxp, double loss)
        {
            double dFreq;

            // Channel-to-centre-frequency rule: channel 1 gives 2412 MHz, and channel 6 gives 2412
            // + 5 × 5 = 2437 MHz.
            dFreq = (2412 + (channel - 1) * 5);
            // Sets the band to a value below BAND_GSM_1900, so SetCableLoss8820 sends the single
            // EXTLOSSW COMMON command.
            nCurrentRfband = RF_BAND_Enum.BAND_GSM_900;

            try
            {
                switch (callboxType)
                {
                    case CALLBOX_TYPE.BOX_AG8960:                        
                        // Uplink and downlink are both set to dFreq, so SetCableLoss8960 writes a
                        // single correction point.
                        SetCableLoss8960(dFreq, dFreq, loss);                        
                        WriteString("INIT:SMON:ON");                        
                        WriteString("CALL:OPER:MODE CW");                        
                        WriteString("SET:SMON:CONT OFF");                        
                        WriteString("SET:SMON:TRIG:DEL 0");                        
                        WriteString("SET:SMON:BAND:AUTO 0");                        
                        WriteString("SET:SMON:BWID:MAN:RES 30KHZ");                        
                        WriteString("RFAN:MAN:MEAS:FREQ " + dFreq.ToString() + " MHZ");                        
                        WriteString("SET:SMON:FREQ:SPAN 20MHZ");                        
                        WriteString("SET:SMON:TRAC:MODE WRIT");                        
                        WriteString("SET:SMON:TRIG:SOUR IMM");                        
                        WriteString("INIT:SMON");
                        break;
                    case CALLBOX_TYPE.BOX_MT8820:
                        // The *OPC? query and its read make the switch to GSM finish before the
                        // spectrum-monitor settings are sent.
                        WriteString("STDSEL GSM;*OPC?");
                        ReadString();

                        WriteString("CALLPROC OFF");
                        WriteString("SCRSEL SPMON");

                        // Uplink and downlink are both set to dFreq, so the loss table gets one
                        // row that carries the loss in all three value columns.
                        SetCableLoss8820(dFreq, dFreq, loss);

                        WriteString("TFREQ " + dFreq + "MHz");
                        WriteString("ILVL 18.00DBM");
                        WriteString("SPMSPAN 25MHZ");
                        WriteString("SPMRBW 30KHZ");
                        WriteString("SPMDETECT RMS");
                        WriteString("SPMTGSRC FREE");
                        WriteString("SWP");
                        break;
                }
            }
            catch (Exception e)
            {
                DebugMessage.Write(DebugLevel.Error, "GPIB error " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the spectrum trace that InitWlan configured and integrates it into one channel
        /// power. Each point is a dB value: it is turned into linear power, all points are summed,
        /// and the sum is turned back with 10·log10. For example, two points at -10 each give 0.1 +
        /// 0.1 = 0.2, and 10·log10(0.2) ≈ -6.99.
        /// </summary>
        public bool FetchWlan(out double power)
        {
            power = 0;
            string rfData = null;

            double rfValue = 0;
            double k = 0;
            // Split replaces this array, so the actual count of points comes from the reply.
            // dreadarray holds at most MT8820_Sample_Poiint values, and a longer reply throws
            // inside the try, which the method turns into a false return.
            string[] strArray = new string[MT8820_Sample_Poiint];
            double[] dreadarray = new double[MT8820_Sample_Poiint];
            int i;

            try
            {
                switch (callboxType)
                {
                    case CALLBOX_TYPE.BOX_AG8960:
                        WriteString("FETC:SMON:TRAC?");
                        rfData = ReadString(true);

                        // Drops the first three characters of the reply before splitting on
                        // commas.
                        rfData = rfData.Substring(3, rfData.Length - 3);

                        for (i = 0; i < AG8960_Sample_Point; i++)
                        {
                            strArray[i] = "0";
                        }

                        strArray = rfData.Split(',');

                        for (i = 0; i < strArray.Length; i++)
                        {
                            dreadarray[i] = Convert.ToDouble(strArray[i]);
                        }

                        for (i = 0; i < strArray.Length; i++)
                        {
                            // Each dB value v becomes the linear value 10^(v/10), and these are
                            // accumulated before the single log conversion.
                            rfValue = rfValue + Math.Pow(10, dreadarray[i] / 10);
                        }

                        power = 10 * Math.Log10((double)rfValue);

                        break;
                    case CALLBOX_TYPE.BOX_MT8820:
                        k = 1.5657299295930394;
                        // Asks for MT8820_Sample_Poiint trace points starting at index 0.
                        WriteString("XMA? 0," + MT8820_Sample_Poiint.ToString());
                        rfData = ReadString(true);

                        for (i = 0; i < strArray.Length; i++)
                        {
                            strArray[i] = "0";
                        }

                        strArray = rfData.Split(',');

                        for (i = 0; i < strArray.Length; i++)
                        {
                            // The MT8820 values are scaled by 0.01 before the dB-to-linear step.
                            // For example, a reported 1000 becomes 10.00.
                            dreadarray[i] = double.Parse((strArray[i])) * 0.01;
                        }

                        for (i = 0; i < strArray.Length; i++)
                        {
                            rfValue = rfValue + Math.Pow(10, dreadarray[i] / 10);
                        }

                        // The linear sum is multiplied by the constant k before the conversion
                        // back to dB.
                        rfValue = k * rfValue;
                        power = 10 * Math.Log10((double)rfValue);

                        break;
                }
            }
            catch (Exception e)
            {
                DebugMessage.Write(DebugLevel.Error, "GPIB error " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// initialize the env to test transmit power.
        /// </summary>
        public bool InitGsmTxPower(RF_BAND_Enum rfband, ushort channel, int expTxp, double loss)
        {
            // Calls ValidChannel first, which also stores rfband as the current band. The
            // SetCableLoss call in the box-specific setup depends on that band.
            bool bRet = false;
            if (!ValidChannel(rfband, channel))
            {
                DebugMessage.Write(DebugLevel.Error, "invalid channel " + channel.ToString() + " for this band");
                return false;
            }

            switch (callboxType)
            {
                case CALLBOX_TYPE.BOX_AG8960:
                    bRet = AG8960_gsmInitTxPower(rfband, channel, expTxp, loss);
                    break;
                case CALLBOX_TYPE.BOX_MT8820:
                    bRet = MT8820_gsmInitTxPower(rfband, channel, expTxp, loss);
                    break;
            }
            return bRet;
        }

        /// <summary>
        /// initialize the env to test wcdma/3g transmit power.
        /// </summary>
        public bool InitWCDMATxPower(RF_BAND_Enum rfband, ushort channel, int expTxp, double loss)
        {
            bool bRet = true;

            if (!ValidChannel(rfband, channel))
            {
                return false;
            }

            switch (callboxType)
            {
                case CALLBOX_TYPE.BOX_AG8960:
                    bRet = AG8960_3GInitTxPower(channel, expTxp, loss);
                    break;
                case CALLBOX_TYPE.BOX_MT8820:
                    bRet = MT8820_3GInitTxPower(channel, expTxp, loss);
                    break;
            }

            return bRet;
        }

        /// <summary>
        /// initialize the env to test wcdma/3G transmit power.
        /// </summary>
        public bool Init3GTxPower(RF_BAND_Enum rfband, ushort channel, int expTxp, double loss)
        {
            bool bRet = true;

            if (!ValidChannel(rfband, channel))
            {
                return false;
            }

            switch (callboxType)
            {
                case CALLBOX_TYPE.BOX_AG8960:
                    bRet = AG8960_3GInitTxPower(channel, expTxp, loss);
                    break;
                case CALLBOX_TYPE.BOX_MT8820:
                    bRet = MT8820_3GInitTxPower(channel, expTxp, loss);
                    break;
            }
            return bRet;
        }

        /// <summary>
        /// fetch gsm tx power.
        /// </summary>
        public bool FetchGsmTxPower(out double power)
        {
            bool bRet = true;
            power = 0;
            switch (callboxType)
            {
                case CALLBOX_TYPE.BOX_AG8960:
                    bRet = AG8960_gsmFetchTxPower(out power);
                    break;
                case CALLBOX_TYPE.BOX_MT8820:
                    bRet = MT8820_gsmFetchTxPower(out power);
                    break;
            }
            return bRet;
        }

        /// <summary>
        /// fetch wcdma/3g tx power.
        /// </summary>
        public bool FetchWcdmaTxPower(out double power)
        {
            power = 0;
            bool bRet = true;

            switch (callboxType)
            {
                case CALLBOX_TYPE.BOX_AG8960:
                    bRet = AG8960_wcdmaFetchTxPower(out power);
                    break;
                case CALLBOX_TYPE.BOX_MT8820:
                    bRet = MT8820_wcdmaFetchTxPower(out power);
                    break;
            }
            return bRet;
        }

        /// <summary>
        /// fetch wcdma/3g tx power.
        /// </summary>
        public bool Fetch3GTxPower(out double power)
        {
            power = 0;
            bool bRet = true;

            switch (callboxType)
            {
                case CALLBOX_TYPE.BOX_AG8960:
                    bRet = AG8960_wcdmaFetchTxPower(out power);
                    break;
                case CALLBOX_TYPE.BOX_MT8820:
                    bRet = MT8820_wcdmaFetchTxPower(out power);
                    break;
            }
            return bRet;
        }

        /// <summary>
        /// Test whether channel is valid in current rf band.
        /// </summary>
        /// <param name="rfband">Rf band</param>
        /// <param name="chan">Channel number</param>
        /// <returns></returns>
        public bool ValidChannel(RF_BAND_Enum rfband, ushort chan)
        {
            // Starts as true, and only an out-of-range channel or an unlisted band sets it to
            // false.
            bool bRet = true;

            // The band is stored before the check, so it changes even when the channel turns out
            // to be invalid. Later cable-loss and frequency calculations use this stored band.
            nCurrentRfband = rfband;
            switch (rfband)
            {
                case RF_BAND_Enum.BAND_GSM_850:
                    if (chan < 128 || chan > 251)
                        bRet = false;
                    break;
                case RF_BAND_Enum.BAND_GSM_900:
                    // GSM 900 accepts two separate ranges: 0–124, or 975–1023. A channel fails
                    // only when it is outside both.
                    if (chan < 0 || chan > 124)
                        if (chan < 975 || chan > 1023)
                            bRet = false;
                    break;
                case RF_BAND_Enum.BAND_GSM_1800:
                    if (chan < 512 || chan > 885)
                        bRet = false;
                    break;
                case RF_BAND_Enum.BAND_GSM_1900:
                    if (chan < 512 || chan > 810)
                        bRet = false;
                    break;
                case RF_BAND_Enum.BAND_CDMA_800:
                    // CDMA 800 accepts 991–1323 or 1–799, so channel 800 is rejected and channel
                    // 1000 is accepted.
                    if (chan < 991 || chan > 1323)
                        if (chan < 1 || chan > 799)
                            bRet = false;
                    break;
                case RF_BAND_Enum.BAND_CDMA_1900:
                    if (chan < 0 || chan > 1199)
                        bRet = false;
                    break;
                case RF_BAND_Enum.BAND_WCDMA_I:
                    if (chan < 9612 || chan > 9888)
                        bRet = false;
                    break;
                case RF_BAND_Enum.BAND_WCDMA_II:
                    if (chan < 9262 || chan > 9538)
                        bRet = false;
                    break;
                case RF_BAND_Enum.BAND_WCDMA_V:
                    if (chan < 4132 || chan > 4233)
                        bRet = false;
                    break;
                case RF_BAND_Enum.BAND_WCDMA_VIII:
                    if (chan < 2712 || chan > 2863)
                        bRet = false;
                    break;
                case RF_BAND_Enum.BAND_TDCDMA_34:
                    if (chan < 10050 || chan > 10125)
                        bRet = false;
                    break;
                case RF_BAND_Enum.BAND_TDCDMA_39:
                    if (chan < 9400 || chan > 9600)
                        bRet = false;
                    break;
                case RF_BAND_Enum.BAND_TDCDMA_40:
                    if (chan < 11500 || chan > 12000)
                        bRet = false;
                    break;
                default:
                    bRet = false;
                    break;
            }
            // Every rejection is logged here with the channel number, and the method then returns
            // false.
            if (false == bRet)
            {
                DebugMessage.Write(DebugLevel.Error, "invalid channel " + chan.ToString() + " for this band");
                return false;
            }
            return bRet;
        }

        /// <summary>
        /// Sets the box as a continuous-wave generator at freqMHz with level dOutPower. bMain
        /// chooses the MT8820 output port, and the AG8960 path ignores it. Cable loss is applied at
        /// that single frequency.
        /// </summary>
        public bool SetCWSignal_WCDMAMODE(double freqMHz, int dOutPower, bool bMain, uint loss)
        {
            String strCommand = "";

            try
            {
                switch (callboxType)
                {
                    case CALLBOX_TYPE.BOX_AG8960:
                        WriteString("SYST:APPL:FORM 'WCDMA'");
                        WriteString("*OPC");

                        // Equal uplink and downlink frequencies give a single correction point.
                        SetCableLoss8960(freqMHz, freqMHz, loss);

                        WriteString("CALL:OPER:MODE CW");

                        strCommand = "CALL:RFG:FREQ " + freqMHz.ToString() + "MHz";
                        WriteString(strCommand);
                        strCommand = "CALL:POW " + dOutPower.ToString();
                        WriteString(strCommand);
                        break;
                    case CALLBOX_TYPE.BOX_MT8820:
                        WriteString("STDSEL WCDMA");
                        WriteString("*OPC");
                        WriteString("CALLPROC OFF");

                        // SetCableLoss8820 chooses its loss-switch commands from nCurrentRfband,
                        // so the band from the last ValidChannel or InitWlan call affects this
                        // setup.
                        SetCableLoss8820(freqMHz, freqMHz, loss);

                        WriteString("MOD OFF");

                        // Chooses the MAIN or AUX RF output connector. Only the MT8820 path sends
                        // this.
                        if (bMain == true)
                            WriteString("RFOUT MAIN");
                        else
                            WriteString("RFOUT AUX");

                        strCommand = "DLFREQ " + freqMHz.ToString() + "MHz";
                        WriteString(strCommand);

                        strCommand = "OLVL " + dOutPower.ToString();
                        WriteString(strCommand);

                        WriteString("LVL ON");
                        WriteString("LVLCONT ON");
                        break;
                }
            }
            catch (Exception e)
            {
                DebugMessage.Write(DebugLevel.Error, "GPIB error " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Handover the channel of gsm tch.
        /// </summary>
        /// <param name="nTch">tch channel number</param>
        private bool GSM_HandOverTch(int nTch)
        {
            // Only the chosen box type sets the command text. The single write below sends
            // whichever string was built.
            String strCommand = "";

            try
            {
                switch (callboxType)
                {
                    case CALLBOX_TYPE.BOX_AG8960:
                        strCommand = "CALL:TCH " + nTch.ToString();
                        break;
                    case CALLBOX_TYPE.BOX_MT8820:
                        strCommand = "CHAN  " + nTch.ToString();
                        break;
                }
                WriteString(strCommand);
            }
            catch (Exception e)
            {
                DebugMessage.Write(DebugLevel.Error, "GPIB error " + e.Message);
                return false;
            }

            return true;

        }
        /// <summary>
        /// Handover the nominal output power of gsm tch channel.
        /// </summary>
        /// <param name="dPower">nominal output power</param>
        private bool GSM_HandOverPower(double dPower)
        {
            // Sends the expected module power level: a burst power setting on the AG8960, or the
            // input level on the MT8820.
            String strCommand = "";

            try
            {
                switch (callboxType)
                {
                    case CALLBOX_TYPE.BOX_AG8960:
                        strCommand = "RFAN:MAN:POW:SEL:BURS " + dPower.ToString();
                        break;
                    case CALLBOX_TYPE.BOX_MT8820:
                        strCommand = "ILVL " + dPower.ToString();
                        break;
                }
                WriteString(strCommand);
            }
            catch (Exception e)
            {
                DebugMessage.Write(DebugLevel.Error, "GPIB error " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Handover the rf band of gsm.
        /// </summary>
        private bool GSM_HandOverBand(RF_BAND_Enum rfband)
        {
            // Row 0 holds AG8960 band names and row 1 holds MT8820 system names. The column is the
            // numeric rfband, so BAND_GSM_1800 (2) gives "CALL:CELL:BAND:SEL DCS" or "SYSCMB
            // DCS1800".
            String[,] strBand = new String[2, 6] 
            {{"GSM850" ,"EGSM","DCS","PCS","" ,""},
             {"PCS1900" ,"DCS1800","DCS1800","PCS1900","" ,""}
             };

            try
            {
                string cmdstr = "";
                int i;

                // An rfband value of 6 or more falls outside the six columns. The resulting
                // exception is caught, and the method returns false.
                i = (int)rfband;
                switch (callboxType)
                {
                    case CALLBOX_TYPE.BOX_AG8960:
                        cmdstr = "CALL:CELL:BAND:SEL " + strBand[0, i];
                        break;
                    case CALLBOX_TYPE.BOX_MT8820:
                        cmdstr = "SYSCMB " + strBand[1, i];
                        break;
                }
                WriteString(cmdstr);
            }
            catch (Exception e)
            {
                DebugMessage.Write(DebugLevel.Error, "GPIB error " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Puts the AG8960 in GSM burst transmit-power mode for one channel. The format is set
        /// first, then the mode, then band, channel, expected power and cable loss, then the
        /// measurement count and timeout.
        /// </summary>
        private bool AG8960_gsmInitTxPower(RF_BAND_Enum rfband, ushort channel, int expTxp, double loss)
        {
            try
            {
                //set signal analyzer to gsm mode
                WriteString("SYST:APPL:FORM 'GSM/GPRS'");

                //set callbox test mode.
                WriteString("CALL:OPER:MODE GBTT");

                WriteString("RFAN:CONT:POW:AUTO OFF");

                WriteString("SET:TXP:CONTINUOUS OFF");



                //handover rf_band  
                GSM_HandOverBand(rfband);

                //handover tch
                GSM_HandOverTch(channel);

                //handover modle output power
                GSM_HandOverPower(expTxp);

                // Set Cable loss  
                SetCableLoss(channel, loss);

                //set measure times that it only measure burst count number time, then will stop.
                WriteString("SET:TXP:COUN 5");

                //set measure mode
                WriteString("SET:TXP:TIMEOUT:TIME 5;STATE ON");
            }
            catch (Exception e)
            {
                DebugMessage.Write(DebugLevel.Error, "GPIB error " + e.Message);
                return false;
            }

            return true;

        }

        /// <summary>
        /// WCDMA setup for the AG8960 that switches automatic frequency and power control off and
        /// sets manual analyzer power. Here the channel is used only to compute the correction
        /// frequencies.
        /// </summary>
        private bool AG8960_wcdmaInitTxPower(int channel, int expTxp, double loss)
        {
            string cmdstr = "";

            try
            {
                WriteString("SYST:APPL:FORM 'WCDMA'");
                SetCableLoss(channel, loss);

                //set test mode to fdd test
                //can be used to test 2g(gsm) and 3g(wcdma) now.
                WriteString("CALL:OPER:MODE FDDTEST");

                WriteString("RFANalyzer:CONTrol:MEASurement:FREQuency:AUTO OFF");
                WriteString("CALL:CONTROL:DOWNLINK:FREQUENCY:AUTO OFF");
                WriteString("RFAN:CONT:POW:AUTO OFF");
                WriteString("SET:TXP:CONTINUOUS OFF");

                //set measurement points
                WriteString("SETUP:WTP:COUN 5");
                WriteString(cmdstr);

                //set modle output power
                cmdstr = "RFANALYZER:MANUAL:POWER " + expTxp.ToString();
                WriteString(cmdstr);
            }
            catch (Exception e)
            {
                DebugMessage.Write(DebugLevel.Error, "GPIB error " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 3G setup for the AG8960: WCDMA format, correction at the channel's uplink and downlink
        /// frequencies, FDD test mode, and manual frequency and power control. It then sets a
        /// measurement count of 5, a timeout of 20 and a manual analyzer power of expTxp. The
        /// channel itself is not sent to the box here.
        /// </summary>
        private bool AG8960_3GInitTxPower(int channel, int expTxp, double loss)
        {
            string cmdstr = "";

            try
            {
                WriteString("SYST:APPL:FORM 'WCDMA'");

                SetCableLoss(channel, loss);

                //set test mode to fdd test
                //can be used to test 2g(gsm) and 3g(wcdma) now.
                WriteString("CALL:OPER:MODE FDDTEST");

                WriteString("RFANalyzer:CONTrol:MEASurement:FREQuency:AUTO OFF");
                WriteString("CALL:CONTROL:DOWNLINK:FREQUENCY:AUTO OFF");
                WriteString("RFAN:CONT:POW:AUTO OFF");

                WriteString("SETUP:WTP:COUN 5");
                WriteString("SET:WTP:TIMEOUT 20");

                //set modle output power
                cmdstr = "RFANALYZER:MANUAL:POWER " + expTxp.ToString();
                WriteString(cmdstr);
            }
            catch (Exception e)
            {
                DebugMessage.Write(DebugLevel.Error, "GPIB error " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// WCDMA setup for the MT8820 that sends the uplink channel number directly with ULCHAN,
        /// and sets the input level to expTxp.
        /// </summary>
        private bool MT8820_wcdmaInitTxPower(ushort channel, int expTxp, double loss)
        {
            string cmdstr = "";

            try
            {
                WriteString("STDSEL WCDMA");
                WriteString("*OPC");
                WriteString("RFOUT MAIN");
                WriteString("CALLPROC OFF");
                WriteString("SCRSEL FMEAS");
                // Switches every measurement item off, so only the power measurement enabled below
                // runs on each sweep.
                WriteString("ALLMEASITEMS_OFF");

                SetCableLoss(channel, loss);//m_nUlExpRxLevelOffset
                WriteString("PWR_MEAS ON ");
                WriteString("PWR_AVG 10");


                //set tch chan
                cmdstr = "ULCHAN " + channel.ToString();
                WriteString(cmdstr);

                //set module output power
                cmdstr = "ILVL " + expTxp.ToString();
                WriteString(cmdstr);
            }
            catch (Exception e)
            {
                DebugMessage.Write(DebugLevel.Error, "GPIB error " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Has the same MT8820 setup as MT8820_wcdmaInitTxPower, except that the uplink is given as
        /// a frequency. CalculateFreq computes it from the stored band, so WCDMA_I channel 9750
        /// gives "ULFREQ 1950MHZ".
        /// </summary>
        private bool MT8820_3GInitTxPower(ushort channel, int expTxp, double loss)
        {
            string cmdstr = "";
            double dULFreq = 0;
            double dDLFreq = 0;

            try
            {
                WriteString("STDSEL WCDMA");
                WriteString("*OPC");
                WriteString("RFOUT MAIN");
                WriteString("CALLPROC OFF");
                WriteString("SCRSEL FMEAS");
                WriteString("ALLMEASITEMS_OFF");

                SetCableLoss(channel, loss);
                WriteString("PWR_MEAS ON ");
                WriteString("PWR_AVG 10");

                //set tch chan
                CalculateFreq(nCurrentRfband, channel, ref dULFreq, ref dDLFreq);
                cmdstr = "ULFREQ " + dULFreq.ToString() + "MHZ";
                WriteString(cmdstr);

                //set module output power
                cmdstr = "ILVL " + expTxp.ToString();
                WriteString(cmdstr);
            }
            catch (Exception e)
            {
                DebugMessage.Write(DebugLevel.Error, "GPIB error " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// MT8820 GSM setup: it selects the GSM standard and the main output, applies cable loss,
        /// selects band, channel and level, turns on only the power measurement, averages five
        /// bursts, and triggers on video.
        /// </summary>
        private bool MT8820_gsmInitTxPower(RF_BAND_Enum rfband, ushort channel, int expTxp, double loss)
        {
            try
            {
                //Initial instrument as GSM standard
                WriteString("STDSEL GSM");
                //std_sel GSM
                WriteString("*OPC");

                //The instrument waitsfor the completion ofSTD_SEL'
                WriteString("RFOUT MAIN");

                //rf_out MAIN
                WriteString("CALLPROC OFF");
                WriteString("SCRSEL FMEAS");

                //Panel  display Freq_Channel

                //Power offset (dB)
                SetCableLoss(channel, loss);

                //Select frequency band
                GSM_HandOverBand(rfband);

                //Select ARFCN
                GSM_HandOverTch(channel);

                //Set output level
                GSM_HandOverPower(expTxp);

                //Normal mode
                WriteString("MEASMODE NORM");

                //Power Measurement Item ON
                WriteString("PWR_MEAS ON");

                //turnOffother tests
                WriteString("VSTIME_MEAS OFF");
                WriteString("TEMP_MEAS OFF");
                WriteString("MOD_MEAS OFF");
                WriteString("ORFSMD_MEAS OFF");
                WriteString("ORFSSW_MEAS OFF");
                WriteString("BER_MEAS OFF");

                //Average by five
                WriteString("PWR_COUNT 5");

                //Free running
                WriteString("MEASTRG VIDEO");

            }
            catch (Exception e)
            {
                DebugMessage.Write(DebugLevel.Error, "GPIB error " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the second comma-separated field of the FETC:TXP? reply as the power. A reply
        /// with fewer than two fields throws inside the try, which the method turns into a false
        /// return.
        /// </summary>
        private bool AG8960_gsmFetchTxPower(out double power)
        {

            string tmpdata = null;
            string[] strArray = new string[AG8960_Sample_Point];
            power = 0;
            int i;

            try
            {
                // AG8960 allows only two "FETCH" methods for GSM TxPower
                // One is to "measure" which will start a new capture;
                // The other is to "get" which will get the existing data ("no sweep");
                // To ensure absolut control over measurements, below operations will
                // init a new capture and fetch it back to avoid somehow the data may be
                // old if not sweeping.
                WriteString("INIT:TXP");
                WriteString("FETC:TXP?");
                // ReadString(true) removes CR and LF, so the last field parses as a plain number.
                tmpdata = ReadString(true);

                for (i = 0; i < strArray.Length; i++)
                {
                    strArray[i] = "0";
                }

                strArray = tmpdata.Split(',');

                power = Convert.ToDouble(strArray[1]);
            }
            catch (Exception e)
            {
                DebugMessage.Write(DebugLevel.Error, "GPIB error " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Does the same as the GSM read above, using the WTP measurement: it starts a capture,
        /// fetches it, and takes the second field as the power.
        /// </summary>
        private bool AG8960_wcdmaFetchTxPower(out double power)
        {
            string tmpdata = null;

            power = 0;
            string[] strArray = new string[AG8960_Sample_Point];


            int i;
            try
            {
                // AG8960 allows only two "FETCH" methods for GSM TxPower
                // One is to "measure" which will start a new capture;
                // The other is to "get" which will get the existing data ("no sweep");
                // To ensure absolut control over measurements, below operations will
                // init a new capture and fetch it back to avoid somehow the data may be
                // old if not sweeping.
                WriteString("INIT:WTP");
                WriteString("FETC:WTP?");
                tmpdata = ReadString(true);

                for (i = 0; i < strArray.Length; i++)
                {
                    strArray[i] = "0";
                }

                strArray = tmpdata.Split(',');

                power = Convert.ToDouble(strArray[1]);
            }
            catch (Exception e)
            {
                DebugMessage.Write(DebugLevel.Error, "GPIB error " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Starts a sweep, then polls MSTAT? up to 50 times with no delay until the box reports
        /// "0". After that it reads AVG_POWER?. The power is read even if "0" never comes.
        /// </summary>
        private bool MT8820_wcdmaFetchTxPower(out double power)
        {
            power = 0;
            string tmpdata = null;

            try
            {
                WriteString("SWP");

                for (int i = 0; i < 50; i++)
                {
                    WriteString("MSTAT?");
                    tmpdata = ReadString(true);

                    // Compared as text. This works because ReadString(true) has already removed
                    // the line terminators.
                    if (tmpdata == "0")
                        break;
                }

                WriteString("AVG_POWER?");
                tmpdata = ReadString(true);
                power = double.Parse(tmpdata);
            }
            catch (Exception e)
            {
                DebugMessage.Write(DebugLevel.Error, "GPIB error " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same poll as the WCDMA read, but with a 100 ms pause after each non-zero status, so it
        /// waits up to about 5 s before reading AVG_TXPWR?.
        /// </summary>
        private bool MT8820_gsmFetchTxPower(out double power)
        {
            power = 0;
            string tmpdata = null;

            try
            {
                WriteString("SWP");

                for (int i = 0; i < 50; i++)
                {
                    WriteString("MSTAT?");
                    tmpdata = ReadString(true);

                    if (tmpdata == "0")
                        break;

                    System.Threading.Thread.Sleep(100);

                }
                WriteString("AVG_TXPWR?");
                tmpdata = ReadString(true);
                power = double.Parse(tmpdata);
            }
            catch (Exception e)
            {
                DebugMessage.Write(DebugLevel.Error, "GPIB error " + e.Message);
                return false;
            }

            return true;

        }

        /// <summary>
        /// Converts a channel number in RFBand to uplink and downlink frequencies in MHz. Most
        /// bands add a fixed duplex offset to the uplink: 45, 80 or 190 MHz. TD-CDMA bands use the
        /// same frequency for both. A channel that matches no branch leaves dULFreq at its incoming
        /// value.
        /// </summary>
        private void CalculateFreq(RF_BAND_Enum RFBand, int channel, ref double dULFreq, ref double dDLFreq)
        {
            double dBase = 0;

            switch (RFBand)
            {
                case RF_BAND_Enum.BAND_GSM_850:
                    // Channel 128 gives 824.2 MHz uplink and 869.2 MHz downlink. Each further
                    // channel adds 0.2 MHz.
                    dULFreq = 824.2 + 0.2 * (channel - 128);// for PGSM 800 - 849 MHz
                    dDLFreq = dULFreq + 45; // 869 - 894 MHz
                    break;
                case RF_BAND_Enum.BAND_GSM_900:
                    if ((int)channel >= 0 && (int)channel <= 124)
                    {
                        dULFreq = 890 + 0.2 * channel;				 // for PGSM 800 - 849 MHz		
                    }
                    else if ((int)channel >= 975 && (int)channel <= 1023)
                    {
                        // Channels 975–1023 count back from 1024. For example, 975 gives 890 + 0.2
                        // × (-49) = 880.2 MHz.
                        dULFreq = 890 + 0.2 * (channel - 1024);		//  for EGSM , 880 - 915 MHz	
                    }
                    dDLFreq = dULFreq + 45; // 869 - 894 MHz				
                    break;
                case RF_BAND_Enum.BAND_GSM_1800:
                    // Channel 512 gives 1710.2 MHz, and 885 gives 1784.8 MHz.
                    dULFreq = 1710.2 + 0.2 * (channel - 512);	// for 1710.2 MHz - 1784.8 MHz
                    dDLFreq = dULFreq + 45;
                    break;
                case RF_BAND_Enum.BAND_GSM_1900:
                    dULFreq = 1850.2 + 0.2 * (channel - 512);	// for 1850.2 MHz - 1909.8 MHz
                    dDLFreq = dULFreq + 45;
                    break;
                case RF_BAND_Enum.BAND_CDMA_800:
                    // Three channel ranges use 0.03 MHz steps: channel 1 gives 825.03 MHz, channel
                    // 991 gives 825 + 0.03 × (-32) = 824.04 MHz, and channel 1024 gives 815.04
                    // MHz.
                    if (channel >= 1 && channel <= 799)
                    {
                        dULFreq = 825 + 0.03 * channel;
                    }
                    else if (channel >= 991 && channel <= 1023)
                    {
                        dULFreq = 825 + 0.03 * (channel - 1023);
                    }
                    else if (channel >= 1024 && channel <= 1323)
                    {
                        dULFreq = 815.04 + 0.03 * (channel - 1024);
                    }
                    dDLFreq = dULFreq + 45;
                    break;
                case RF_BAND_Enum.BAND_CDMA_1900:
                    // Channel 0 gives 1850 MHz uplink and 1930 MHz downlink.
                    dULFreq = 1850 + 0.05 * channel;
                    dDLFreq = dULFreq + 80;
                    break;
                case RF_BAND_Enum.BAND_WCDMA_I:
                    // dBase is still 0 here, so the uplink is channel × 0.2. For example, 9612
                    // gives 1922.4 MHz, with the downlink at 2112.4 MHz.
                    dULFreq = dBase + 0.2 * channel;
                    dDLFreq = dULFreq + 190;
                    break;
                case RF_BAND_Enum.BAND_WCDMA_II:
                    // Channels above 4000 use no base. For example, 9262 gives 1852.4 MHz uplink
                    // and 1932.4 MHz downlink. Lower channel numbers add 1850.1 MHz.
                    if (channel > 4000)
                        dBase = 0;
                    else
                        dBase = 1850.1;
                    dULFreq = dBase + 0.2 * channel;
                    dDLFreq = dULFreq + 80;
                    break;
                case RF_BAND_Enum.BAND_WCDMA_V:
                    // For example, channel 4132 is above 4000, so the uplink is 826.4 MHz and the
                    // downlink 871.4 MHz. Lower channel numbers add 670.1 MHz.
                    if (channel > 4000)
                        dBase = 0;
                    else
                        dBase = 670.1;
                    dULFreq = dBase + 0.2 * channel;
                    dDLFreq = dULFreq + 45;
                    break;
                case RF_BAND_Enum.BAND_WCDMA_VIII:
                    dBase = 340;
                    // Channel 2712 gives 340 + 542.4 = 882.4 MHz uplink and 927.4 MHz downlink.
                    dULFreq = dBase + 0.2 * channel;
                    dDLFreq = dULFreq + 45;
                    break;

                case RF_BAND_Enum.BAND_TDCDMA_34:
                case RF_BAND_Enum.BAND_TDCDMA_39:
                case RF_BAND_Enum.BAND_TDCDMA_40:
                    // Channel divided by 5. For example, 10050 gives 2010 MHz for both directions.
                    dULFreq = channel / 5.0;
                    dDLFreq = dULFreq;
                    break;
            }
        }

        /// <summary>
        /// Derives the uplink and downlink frequencies from the stored band and the given channel,
        /// then writes the box-specific loss correction. The band must already be set by
        /// ValidChannel or InitWlan.
        /// </summary>
        private void SetCableLoss(int channel, double loss)
        {
            double dUFreq = 0;
            double dLFreq = 0;

            CalculateFreq(nCurrentRfband, channel, ref dUFreq, ref dLFreq);

            switch (callboxType)
            {
                case CALLBOX_TYPE.BOX_AG8960:
                    SetCableLoss8960(dUFreq, dLFreq, loss);
                    break;
                case CALLBOX_TYPE.BOX_MT8820:
                    SetCableLoss8820(dUFreq, dLFreq, loss);
                    break;
            }
        }

        /// <summary>
        /// With distinct frequencies, the AG8960 gets two correction points, each with gain equal
        /// to the negated loss. For example, a loss of 1.5 sends "SYST:CORR:GAIN -1.5,-1.5". With
        /// equal frequencies it gets one point. Correction is switched on in both cases.
        /// </summary>
        private void SetCableLoss8960(double dUFreq, double dLFreq, double loss)
        {
            string strCommand;

            if (dUFreq != dLFreq)
            {
                strCommand = "SYST:CORR:FREQ " + dUFreq.ToString() + "MHZ," + dLFreq.ToString() + "MHZ";
                WriteString(strCommand);

                strCommand = "SYST:CORR:GAIN -" + loss.ToString() + ",-" + loss.ToString();
                WriteString(strCommand);
            }
            else
            {
                strCommand = "SYST:CORR:FREQ " + dUFreq.ToString() + "MHZ";
                WriteString(strCommand);

                strCommand = "SYST:CORR:GAIN -" + loss.ToString();
                WriteString(strCommand);
            }
            WriteString("SYSTEM:CORRECTION:STATE ON");
        }

        private void SetCableLoss8820(double dUFreq, double dLFreq, double loss)
        {
            // Clears the loss table first, so only the rows written below are in effect.
            WriteString("DELLOSSTBL");
            string strCommand;

            if (dUFreq != dLFreq)
            {
                // The uplink row places the loss in the second of its three value columns. The
                // downlink row below places it in the first and third columns.
                strCommand = "LOSSTBLVAL " + dUFreq.ToString() + "MHZ,0," + loss.ToString() + ",0 ";
                WriteString(strCommand);

                strCommand = "LOSSTBLVAL " + dLFreq.ToString() + "MHZ," + loss.ToString() + ",0," + loss.ToString();
                WriteString(strCommand);
            }
            else
            {
                strCommand = "LOSSTBLVAL " + dUFreq.ToString() + "MHZ," + loss.ToString() + "," + loss.ToString() + "," + loss.ToString();
                WriteString(strCommand);
            }

            // Bands whose value is below BAND_GSM_1900 (GSM 850, 900, 1800) get the single
            // EXTLOSSW command. All later bands get separate UL, DL and AU switches.
            if (((int)nCurrentRfband) < ((int)RF_BAND_Enum.BAND_GSM_1900))
                WriteString("EXTLOSSW COMMON");
            else
            {
                WriteString("ULEXTLOSSW COMMON");
                WriteString("DLEXTLOSSW COMMON");
                WriteString("AUEXTLOSSW COMMON");
            }
        }

        /// <summary>
        /// Runs only for BOX_MT8820. It queries standard slots 1 to 4 and stops at the first slot
        /// that reports WCDMA. The first TDSCDMA slot is unloaded and reloaded with WCDMA. If
        /// neither appears in any slot, slot 1 is replaced with WCDMA. Each step ends with *OPC?
        /// and a read, so it finishes before the next one starts.
        /// </summary>
        private void LoadFwStandard()
        {
            bool hasstd = false;

            if (callboxType == CALLBOX_TYPE.BOX_MT8820)
            {
                for (uint i = 1; i <= 4; i++)
                {
                    string str = "";
                    string wcdma = "WCDMA";
                    string tdscdma = "TDSCDMA";

                    string cmdstr = "MCMSV? " + i.ToString();
                    WriteString(cmdstr);
                    str = ReadString(true);
                    // Checked before TDSCDMA, so a slot that already holds WCDMA is never touched.
                    if (str.Contains(wcdma) == true)
                    {
                        hasstd = true;
                        break;
                    }
                    if (str.Contains(tdscdma) == true)
                    {
                        WriteString("SCRSEL STDLOAD;*OPC?");
                        ReadString();
                        cmdstr = "STDUNLOAD " + i.ToString() + ";*OPC?";
                        WriteString(cmdstr);
                        ReadString();
                        cmdstr = "STDLOAD " + i.ToString() + ",WCDMA;*OPC?";
                        WriteString(cmdstr);
                        ReadString();
                        hasstd = true;
                        break;
                    }
                }

                if (hasstd == false)
                {
                    WriteString("SCRSEL STDLOAD;*OPC?");
                    ReadString();
                    WriteString("STDUNLOAD 1;*OPC?");
                    ReadString();
                    WriteString("STDLOAD 1,WCDMA;*OPC?");
                    ReadString();
                    hasstd = true;
                }
            }
        }

        public int BoardID
        {
            get { return boardID; }
            set { boardID = value; }
        }

        public byte PrimAddress
        {
            get { return primAddress; }
            set { primAddress = value; }
        }

        public byte ScndAddress
        {
            get { return scndAddress; }
            set { scndAddress = value; }
        }

        public string GPIBFilenameLoaded
        {
            get { return gpibFilenameLoaded; }
        }

        /// <summary>
        /// While the device is open, the getter reads the device's TimeoutValue index and caches it
        /// as a TimeSpan. The setter caches the value and, if the device is open, pushes it rounded
        /// up to the next step. Open does not apply the cached value itself.
        /// </summary>
        public TimeSpan IOTimeout
        {
            get
            {
                if (IsOpen())
                {
                    PropertyInfo timeoutProperty = gpibType.GetProperty("IOTimeout");
                    ioTimeout = ConvertTimeout((int)timeoutProperty.GetValue(gpibDevice, null));
                }
                return ioTimeout;
            }
            set
            {
                ioTimeout = value;
                if (IsOpen())
                {
                    PropertyInfo timeoutProperty = gpibType.GetProperty("IOTimeout");
                    timeoutProperty.SetValue(gpibDevice, ConvertTimeout(ioTimeout), null);
                }
            }
        }

        /// <summary>
        /// Works like IOTimeout: the value is cached locally and mirrored to the device's
        /// DefaultBufferSize whenever the device is open.
        /// </summary>
        public int DefaultBufferSize
        {
            get
            {
                if (IsOpen())
                {
                    PropertyInfo bufferProperty = gpibType.GetProperty("DefaultBufferSize");
                    nDefaultBufferSize = (int)bufferProperty.GetValue(gpibDevice, null);
                }
                return nDefaultBufferSize;
            }
            set
            {
                nDefaultBufferSize = value;
                if (IsOpen())
                {
                    PropertyInfo bufferProperty = gpibType.GetProperty("DefaultBufferSize");
                    bufferProperty.SetValue(gpibDevice, nDefaultBufferSize, null);
                }
            }
        }

        /// <summary>
        /// Load the newest NI-488.2 .NET assembly, or the one named by NIGPIB_FILENAME_OVERRIDE.
        /// </summary>
        private void LoadNI488Assembly()
        {
            Assembly assembly;
            string fileName = "";
            // A file named by this environment variable takes priority over the search. If the
            // variable is unset or the file is missing, the GAC folders are searched instead.
            string overrideFile = Environment.GetEnvironmentVariable("NIGPIB_FILENAME_OVERRIDE");

            if (File.Exists(overrideFile))
            {
                fileName = overrideFile;
            }
            else
            {
                string windir = Environment.GetEnvironmentVariable("windir");
                string[] gacFolders = new string[] { "GAC_32", "GAC_MSIL" };
                // Starts at version 0.0, so the first assembly that loads and has a higher version
                // becomes the candidate.
                Version latestVersion = new Version();

                foreach (string gacFolder in gacFolders)
                {
                    string searchPath = windir + "\\assembly\\" + gacFolder + "\\NationalInstruments.NI4882\\";
                    string[] files = null;

                    try
                    {
                        files = Directory.GetFiles(searchPath, "*.dll", SearchOption.AllDirectories);
                    }
                    catch (Exception)
                    {
                        // A GAC folder that is missing or unreadable is skipped.
                        continue;
                    }

                    foreach (string file in files)
                    {
                        try
                        {
                            assembly = Assembly.LoadFile(file);
                            if (assembly.GetName().Version > latestVersion)
                            {
                                latestVersion = assembly.GetName().Version;
                                fileName = file;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }

            // Loads the chosen file and resolves the Device type that all later reflection calls
            // use.
            assembly = Assembly.LoadFile(fileName);
            gpibType = assembly.GetType("NationalInstruments.NI4882.Device");
            gpibFilenameLoaded = fileName;
        }

        /// <summary>
        /// Resets the instrument's GPIB interface through the device's Clear method. It does
        /// nothing when no device exists. Errors are rethrown with the method name prefixed to
        /// Source.
        /// </summary>
        public void ClearDevice()
        {
            try
            {
                if (gpibDevice != null)
                    gpibType.InvokeMember("Clear", BindingFlags.InvokeMethod, null, gpibDevice, null);
            }
            catch (Exception e)
            {
                e.Source = "ClearDevice " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Reloads the assembly and closes any open device, then creates a new Device from the
        /// given addresses. It sets the timeout from a TimeoutValue index, for example 13 for 10 s.
        /// The *IDN? reply is returned as DeviceName, with line terminators in escaped form.
        /// </summary>
        public void OpenGPIB(byte boardID, byte primAddr, byte scndAddr, int timeoutValue, out string DeviceName)
        {
            LoadNI488Assembly();

            if (IsOpen())
                Close();

            gpibDevice = Activator.CreateInstance(gpibType, new object[] { boardID, primAddr, scndAddr });
            if (gpibDevice == null)
                throw new Exception("Open GPIB device(" + BoardID + "," + primAddr + "," + scndAddr + ") failed.");

            // The int overload turns the index into a TimeSpan. The IOTimeout setter then turns it
            // back into the same index for the device.
            IOTimeout = ConvertTimeout(timeoutValue);

            WriteString("*IDN?");
            DeviceName = ReadString();
        }

        /// <summary>
        /// Rounds up to the next supported step. For example, 2000 ms becomes T3s, any value up to
        /// 0 becomes None, and anything above 300000 ms becomes T1000s.
        /// </summary>
        private int ConvertTimeout(TimeSpan timeout)
        {
            TimeoutValue value;
            double ms = timeout.TotalMilliseconds;

            if (ms <= 0)
                value = TimeoutValue.None;
            else if (ms <= 0.01)
                value = TimeoutValue.T10us;
            else if (ms <= 0.03)
                value = TimeoutValue.T30us;
            else if (ms <= 0.1)
                value = TimeoutValue.T100us;
            else if (ms <= 0.3)
                value = TimeoutValue.T300us;
            else if (ms <= 1)
                value = TimeoutValue.T1ms;
            else if (ms <= 3)
                value = TimeoutValue.T3ms;
            else if (ms <= 10)
                value = TimeoutValue.T10ms;
            else if (ms <= 30)
                value = TimeoutValue.T30ms;
            else if (ms <= 100)
                value = TimeoutValue.T100ms;
            else if (ms <= 300)
                value = TimeoutValue.T300ms;
            else if (ms <= 1000)
                value = TimeoutValue.T1s;
            else if (ms <= 3000)
                value = TimeoutValue.T3s;
            else if (ms <= 10000)
                value = TimeoutValue.T10s;
            else if (ms <= 30000)
                value = TimeoutValue.T30s;
            else if (ms <= 100000)
                value = TimeoutValue.T100s;
            else if (ms <= 300000)
                value = TimeoutValue.T300s;
            else
                value = TimeoutValue.T1000s;

            return (int)value;
        }

        /// <summary>
        /// The inverse mapping. The microsecond steps are given in ticks of 100 ns, so 3000 ticks
        /// equal 300 µs. Any index outside the enum maps to zero.
        /// </summary>
        private TimeSpan ConvertTimeout(int timeout)
        {
            switch ((TimeoutValue)timeout)
            {
                case TimeoutValue.T1000s:
                    return new TimeSpan(0, 0, 1000);
                case TimeoutValue.T300s:
                    return new TimeSpan(0, 0, 300);
                case TimeoutValue.T100s:
                    return new TimeSpan(0, 0, 100);
                case TimeoutValue.T30s:
                    return new TimeSpan(0, 0, 30);
                case TimeoutValue.T10s:
                    return new TimeSpan(0, 0, 10);
                case TimeoutValue.T3s:
                    return new TimeSpan(0, 0, 3);
                case TimeoutValue.T1s:
                    return new TimeSpan(0, 0, 1);
                case TimeoutValue.T300ms:
                    return new TimeSpan(0, 0, 0, 0, 300);
                case TimeoutValue.T100ms:
                    return new TimeSpan(0, 0, 0, 0, 100);
                case TimeoutValue.T30ms:
                    return new TimeSpan(0, 0, 0, 0, 30);
                case TimeoutValue.T10ms:
                    return new TimeSpan(0, 0, 0, 0, 10);
                case TimeoutValue.T3ms:
                    return new TimeSpan(0, 0, 0, 0, 3);
                case TimeoutValue.T1ms:
                    return new TimeSpan(0, 0, 0, 0, 1);
                case TimeoutValue.T300us:
                    return new TimeSpan(3000L);
                case TimeoutValue.T100us:
                    return new TimeSpan(1000L);
                case TimeoutValue.T30us:
                    return new TimeSpan(300L);
                case TimeoutValue.T10us:
                    return new TimeSpan(100L);
                default:
                    return new TimeSpan(0L);
            }
        }

        /// <summary>
        /// Turns the two-character text sequences \n and \r into real newline and carriage-return
        /// characters.
        /// </summary>
        private string ReplaceCommonEscapeSequences(string str)
        {
            return str.Replace("\\n", "\n").Replace("\\r", "\r");
        }

        /// <summary>
        /// The reverse mapping: real CR and LF characters become visible backslash sequences.
        /// </summary>
        private string InsertCommonEscapeSequences(string str)
        {
            return str.Replace("\n", "\\n").Replace("\r", "\\r");
        }

        /// <summary>
        /// Reads up to count bytes through the device's ReadByteArray. It opens the device first if
        /// needed, and rethrows errors with "Read" prefixed to Source.
        /// </summary>
        public byte[] Read(int count)
        {
            byte[] data = null;

            try
            {
                if (!IsOpen())
                    Open();

                data = (byte[])gpibType.InvokeMember("ReadByteArray", BindingFlags.InvokeMethod, null, gpibDevice, new object[] { count });
            }
            catch (Exception e)
            {
                e.Source = "Read " + e.Source;
                throw e;
            }
            return data;
        }

        public byte ReadByte()
        {
            byte[] data = null;

            try
            {
                if (!IsOpen())
                    Open();

                // Goes through Read(1), so the open check and error tagging happen again there. A
                // null result is turned into an explicit exception.
                data = Read(1);
                if (data != null)
                    return data[0];

                throw new Exception("Null byte received.");
            }
            catch (Exception e)
            {
                e.Source = "ReadByte " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// With bRemoveCRLF true, both real and escaped CR and LF are removed, so "0\n" becomes
        /// "0". Otherwise real CR and LF become visible escapes, so "1\n" comes back as the text
        /// 1\n, which is what WriteGPIB_Check compares against.
        /// </summary>
        public string ReadString(bool bRemoveCRLF = false)
        {
            string data = null;

            try
            {
                if (!IsOpen())
                    Open();

                data = (string)gpibType.InvokeMember("ReadString", BindingFlags.InvokeMethod, null, gpibDevice, null);
            }
            catch (Exception e)
            {
                e.Source = "ReadString " + e.Source;
                throw e;
            }

            if (bRemoveCRLF)
                data = data.Replace("\\r", "").Replace("\r", "").Replace("\\n", "").Replace("\n", "");
            else
                data = InsertCommonEscapeSequences(data);

            return data;
        }

        /// <summary>
        /// Reads a reply, escapes its line terminators, then removes the escaped \n before parsing
        /// it as a double. Other text in the reply makes double.Parse throw.
        /// </summary>
        public double ReadNumeric()
        {
            string data = null;

            try
            {
                if (!IsOpen())
                    Open();

                data = (string)gpibType.InvokeMember("ReadString", BindingFlags.InvokeMethod, null, gpibDevice, null);
            }
            catch (Exception e)
            {
                e.Source = "ReadString " + e.Source;
                throw e;
            }

            data = InsertCommonEscapeSequences(data);
            return double.Parse(data.Replace("\\n", ""));
        }

        /// <summary>
        /// Like ReadString, but passes count to the device's ReadString overload and always returns
        /// CR and LF in escaped form.
        /// </summary>
        public string ReadString(int count)
        {
            string data = null;

            try
            {
                if (!IsOpen())
                    Open();

                data = (string)gpibType.InvokeMember("ReadString", BindingFlags.InvokeMethod, null, gpibDevice, new object[] { count });
            }
            catch (Exception e)
            {
                e.Source = "ReadString " + e.Source;
                throw e;
            }

            data = InsertCommonEscapeSequences(data);
            return data;
        }

        /// <summary>
        /// Sends raw bytes through the device's Write method, opening the device first if needed.
        /// </summary>
        public void Write(byte[] data)
        {
            try
            {
                if (!IsOpen())
                    Open();

                gpibType.InvokeMember("Write", BindingFlags.InvokeMethod, null, gpibDevice, new object[] { data });
            }
            catch (Exception e)
            {
                e.Source = "Write " + e.Source;
                throw e;
            }
        }

        public void WriteByte(byte data)
        {
            try
            {
                if (!IsOpen())
                    Open();

                // Wraps the single byte in a one-element array, so the same Write(byte[]) overload
                // is used.
                byte[] buffer = new byte[] { data };
                gpibType.InvokeMember("Write", BindingFlags.InvokeMethod, null, gpibDevice, new object[] { buffer });
            }
            catch (Exception e)
            {
                e.Source = "WriteByte " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Escaped \n or \r text in data becomes real control characters before it is sent. For
        /// example, "*IDN?\\n" goes out as "*IDN?" followed by a newline.
        /// </summary>
        public void WriteString(string data)
        {
            try
            {
                if (!IsOpen())
                    Open();

                string command = ReplaceCommonEscapeSequences(data);
                gpibType.InvokeMember("Write", BindingFlags.InvokeMethod, null, gpibDevice, new object[] { command });
            }
            catch (Exception e)
            {
                e.Source = "WriteString " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Sends command, then sends command_check and reads its reply up to 500 times, with 10 ms
        /// pauses, until the reply is the escaped text 1\n. That allows roughly 5 s or more. Errors
        /// are logged rather than thrown, and the caller gets no signal of timeout or failure.
        /// </summary>
        public void WriteGPIB_Check(string command, string command_check)
        {
            try
            {
                WriteString(command);

                for (int i = 0; i < 500; i++)
                {
                    WriteString(command_check);
                    if (ReadString() == "1\\n")
                        break;

                    System.Threading.Thread.Sleep(10);
                }
            }
            catch (Exception e)
            {
                DebugMessage.Write(DebugLevel.Error, "WriteGPIB_Check error. \n" + e.Message);
            }
        }

        /// <summary>
        /// Reports only whether a device object exists, not whether the instrument responds.
        /// </summary>
        public bool IsOpen()
        {
            return gpibDevice != null;
        }

        /// <summary>
        /// Creates the device from the BoardID, PrimAddress and ScndAddress properties. gpibType
        /// must already have been set by LoadNI488Assembly, which OpenGPIB calls.
        /// </summary>
        public void Open()
        {
            gpibDevice = Activator.CreateInstance(gpibType, new object[] { BoardID, PrimAddress, ScndAddress });
            if (gpibDevice == null)
                throw new Exception("Open GPIB device(" + boardID + "," + PrimAddress + "," + ScndAddress + ") failed.");
        }

        /// <summary>
        /// Disposes the device through reflection, then clears the reference. If Dispose throws,
        /// the exception propagates and the reference is not cleared.
        /// </summary>
        public void Close()
        {
            try
            {
                if (IsOpen())
                    gpibType.InvokeMember("Dispose", BindingFlags.InvokeMethod, null, gpibDevice, null);
            }
            catch (Exception e)
            {
                throw e;
            }
            gpibDevice = null;
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// Calls the device's SerialPoll and returns the instrument's status byte as a short. It
        /// opens the device first if needed.
        /// </summary>
        public short SerialPoll()
        {
            try
            {
                if (!IsOpen())
                    Open();

                return (short)gpibType.InvokeMember("SerialPoll", BindingFlags.InvokeMethod, null, gpibDevice, null);
            }
            catch (Exception e)
            {
                e.Source = "SerialPoll " + e.Source;
                throw e;
            }
        }
    }
}
