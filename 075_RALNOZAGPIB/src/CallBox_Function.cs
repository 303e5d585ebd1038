/*
 * Measures transmit power from a device under test with one of two GPIB radio test sets, using one
 * NIGPIB connection that CallBox_Init opens and CallBox_Dispose closes. Each fetch method resets
 * the instrument and sets up its spectrum monitor for the chosen band and channel. It then reads
 * back either one marker value or a whole trace; a trace is summed in linear power and turned back
 * into dB. The AG8960 path only logs errors and leaves power at 0.0, while the MT8820 path checks
 * the channel first and reports failure through its bool result. CallBox_Init should run first to
 * address the instrument; otherwise the first command opens NIGPIB on demand at its default
 * primary address 0x1f.
 */
using System;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.GPIB;

namespace RALNOZA.GPIB
{
    [QTMTestClass]
    public class CallBox_Function
    {
         /// <summary>
         /// Selects the band: the four GSM entries choose a cellular band, while WLAN switches both
         /// fetch methods to a channel-to-frequency calculation and a whole-trace measurement.
         /// </summary>
         public enum rf_mode_type {GSM850, GSM900, DCS1800, PCS1900, WLAN};        
         
         /// <summary>
         /// Number of trace points the AG8960 arrays can hold; a WLAN trace reply with more
         /// comma-separated values overruns amplitude and ends in the catch block.
         /// </summary>
         const int AG8960_Sample_Point = 401;
         /// <summary>
         /// Sizes the MT8820 arrays and is also the point count requested by the XMA? query, so the
         /// two stay in step.
         /// </summary>
         const int MT8820_Sample_Poiint = 501;         

         /// <summary>
         /// One connection shared by every method; it loads the NI assembly when constructed but
         /// only talks to hardware once opened.
         /// </summary>
         private NIGPIB _gpib;
         /// <summary>
         /// Private, so instances can only be created from inside this class or through reflection.
         /// </summary>
         private CallBox_Function()
         {
             _gpib = new NIGPIB();
         }
         
        /// <summary>
        /// Opens board 0 at the given addresses and then sets the read buffer size on the
        /// already-open device, since NIGPIB.Open(int, byte, byte) does not reapply stored
        /// settings. Returns false and logs the message on any exception instead of throwing.
        /// </summary>
        public bool CallBox_Init(byte Primary_Address, byte SecAddress)
        {
            try
            {
                int Board_ID = 0;
                _gpib.Open(Board_ID, Primary_Address, SecAddress);
                _gpib.DefaultBufferSize = 60535;
                return true;
            }

            catch (Exception ex)
            {
                DebugMessage.Write("Error", "CallBox_Init(). \n" + ex.Message, System.Diagnostics.TraceLevel.Verbose);
                return false;
            }
        }

        /// <summary>
        /// Closes the device; a later read or write on _gpib would reopen it through NIGPIB's
        /// on-demand Open, using the stored addresses.
        /// </summary>
        public void CallBox_Dispose()
        {
            _gpib.Dispose();
        }

        /// <summary>
        /// Has no failure result: power starts at 0.0 and any exception is only logged, so a failed
        /// fetch looks the same to the caller as a reading of 0.0.
        /// </summary>
        public void AG8960_FetchPower(rf_mode_type rf_mode, double channel, out double power)
        {
            power = 0.0;
            string[] strarr = new string[AG8960_Sample_Point];
            string receiveData = null;
            double[] amplitude = new double[AG8960_Sample_Point];
            double power_acc = 0.0;

            double wlan_freq = 0.0;
            try
            {                
                // Resets the instrument and reads the *OPC? reply, which blocks until the reset
                // finishes before the band is configured.
                _gpib.WriteString("*RST;*OPC?");
                _gpib.ReadString();

                switch (rf_mode)
                {
                    case rf_mode_type.GSM850:
                        _gpib.WriteString("CALL:CELL:BAND:SEL GSM850");
                        break;
                    case rf_mode_type.GSM900:
                        _gpib.WriteString("CALL:CELL:BAND:SEL EGSM");
                        break;
                    case rf_mode_type.DCS1800:
                        _gpib.WriteString("CALL:CELL:BAND:SEL DCS");
                        break;
                    case rf_mode_type.PCS1900:
                        _gpib.WriteString("CALL:CELL:BAND:SEL PCS");
                        break;
                    case rf_mode_type.WLAN:
                        // WLAN sends no band command; channel 1 maps to 2412 MHz and each channel
                        // adds 5 MHz, so channel 6 gives 2437 MHz.
                        wlan_freq = 2412.0 + 5.0 * (channel - 1);
                        break;
                    default:
                        _gpib.WriteString("CALL:CELL:BAND:SEL EGSM");
                        break;
                }

                // GSM bands read one number: a peak search puts marker 1 on the strongest point of
                // a 100 MHz span, and its amplitude is parsed with the invariant culture.
                if (rf_mode != rf_mode_type.WLAN)
                {
                    _gpib.WriteString("INIT:SMON:ON");
                    _gpib.WriteString("SET:SMON:BAND:AUTO 0");
                    _gpib.WriteString("SET:SMON:FREQ:SPAN 100MHZ");
                    _gpib.WriteString("SET:SMON:CONT ON");
                    _gpib.WriteString("CALC:SMON:MARK:PEAK:MAX");
                    _gpib.WriteString("CALC:SMON:MARKER1:AMPL?");
                    receiveData = _gpib.ReadString(true);
                    power = Convert.ToDouble(receiveData, System.Globalization.CultureInfo.InvariantCulture);
                }

                else
                {
                    // WLAN instead captures a full 20 MHz trace around wlan_freq and integrates
                    // it.
                    _gpib.WriteString("INIT:SMON:ON");
                    _gpib.WriteString("CALL:OPER:MODE CW");
                    _gpib.WriteString("SET:SMON:CONT OFF");
                    _gpib.WriteString("SET:SMON:TRIG:DEL 0");
                    _gpib.WriteString("SET:SMON:BAND:AUTO 0");
                    _gpib.WriteString("SET:SMON:BWID:MAN:RES 30KHZ");
                    _gpib.WriteString("RFAN:MAN:MEAS:FREQ " + wlan_freq.ToString() + " MHZ");
                    _gpib.WriteString("SET:SMON:FREQ:SPAN 20MHZ");
                    _gpib.WriteString("SET:SMON:TRAC:MODE WRIT");
                    _gpib.WriteString("SET:SMON:TRIG:SOUR IMM");
                    _gpib.WriteString("INIT:SMON");
                    _gpib.WriteString("FETC:SMON:TRAC?");
                    receiveData = _gpib.ReadString(true);
                    // Drops the first three characters of the reply; what remains must be
                    // comma-separated numbers.
                    receiveData = receiveData.Substring(3, receiveData.Length - 3);

                    int i;
                    for (i = 0; i < AG8960_Sample_Point; i++)
                    {
                        strarr[i] = "0";
                    }
                    // Split replaces the array just filled with zeros, so strarr.Length, not
                    // AG8960_Sample_Point, bounds both loops below.
                    strarr = receiveData.Split(',');
                    for (i = 0; i < strarr.Length; i++)
                    {
                        amplitude[i] = Convert.ToDouble(strarr[i], System.Globalization.CultureInfo.InvariantCulture);
                    }
                    // Each point is converted from dB to linear power and summed, then 10·log10
                    // turns the total back into dB; two points of -10 give 0.1 + 0.1 = 0.2 and a
                    // power of about -6.99.
                    for (i = 0; i < strarr.Length; i++)
                    {
                        power_acc += Math.Pow(10.0, amplitude[i] / 10);
                    }
                    power = 10*Math.Log10(power_acc);
                }
            }

            catch (Exception ex)
            {
                DebugMessage.Write("Error", "AG8960_FetchPower error.\n" + ex.Message, System.Diagnostics.TraceLevel.Verbose);
            }
        }

        /// <summary>
        /// Returns false without touching the instrument when the channel is out of range, and
        /// false after logging when any GPIB step throws; power is 0.0 in both cases. Valid
        /// channels: GSM850 128-251, GSM900 0-124 or 975-1023, DCS1800 512-885, PCS1900 512-810,
        /// WLAN 1-13.
        /// </summary>
        public bool MT8820_FetchPower(rf_mode_type rf_mode, int channel, out double power)
        {
            double mt8820_freq = 0.0;            
            // Linear factor applied to the summed trace power, replaced in the WLAN case;
            // multiplying by it shifts the result by 10·log10(expectedGain) dB.
            double expectedGain = 0.4697217644229096;

            string spanStr = null;
            string rbwStr = null;
            string fech_str = null;
            string[] arr = new string[MT8820_Sample_Poiint];
            double[] amplitude = new double[MT8820_Sample_Poiint];
            double transAmp = 0.0;
            power = 0.0;
            // start/end bound the main channel range; the special pair stays 0 except for GSM900
            // and the default case, which enables the second range in the check after the switch.
            int start_channel = 0;
            int end_channel = 0;
            int gsm900_special_start_channel = 0;
            int gsm900_special_end_channel = 0;

            switch (rf_mode)
            {
                case rf_mode_type.GSM850:
                    start_channel = 128;
                    end_channel = 251;
                    // Channel 128 is 824.2 MHz and each step adds 0.2 MHz; channel 251 gives
                    // 848.8 MHz.
                    mt8820_freq = 824.2 + 0.2 * (channel - 128);
                    spanStr = "250KHZ";
                    rbwStr = "1KHZ";
                    break;

                case rf_mode_type.GSM900:
                    start_channel = 0;
                    end_channel = 124;
                    gsm900_special_start_channel = 975;
                    gsm900_special_end_channel = 1023;
                    if ((channel >= 0) && (channel <= 124))
                    {
                        // Channel 62 gives 890 + 12.4 = 902.4 MHz, the same frequency the default
                        // case uses.
                        mt8820_freq = 890 + 0.2 * channel;
                    }
                    else if ((channel >= 975) && (channel <= 1023))
                    {
                        // Channels 975-1023 lie below 890 MHz: channel 975 gives 890 + 0.2 × (975
                        // - 1024) = 880.2 MHz.
                        mt8820_freq = 890 + 0.2 * (channel - 1024);
                    }
                    else
                    {
                        DebugMessage.Write("Error", "Valid channel is " + start_channel + " - " + end_channel + " or " + gsm900_special_start_channel + " - " + gsm900_special_end_channel + " Please enter a valid channel.\n");
                        // Returns here so the message lists both valid GSM900 ranges.
                        return false;
                    }
                    spanStr = "250KHZ";
                    rbwStr = "1KHZ";
                    break;

                case rf_mode_type.DCS1800:
                    start_channel = 512;
                    end_channel = 885;
                    // Channel 512 is 1710.2 MHz and channel 885 is 1710.2 + 0.2 × 373 = 1784.8
                    // MHz.
                    mt8820_freq = 1710.2 + 0.2 * (channel -512);
                    spanStr = "250KHZ";
                    rbwStr = "1KHZ";
                    break;

                case rf_mode_type.PCS1900:
                    start_channel = 512;
                    end_channel = 810;
                    // Channel 810 gives 1850.2 + 0.2 × 298 = 1909.8 MHz.
                    mt8820_freq = 1850.2 + 0.2 * (channel - 512);
                    spanStr = "250KHZ";
                    rbwStr = "1KHZ";
                    break;

                case rf_mode_type.WLAN:
                    start_channel = 1;
                    end_channel = 13;
                    // Channel 13 gives 2412 + 60 = 2472 MHz; WLAN also uses a wider span and
                    // resolution bandwidth.
                    mt8820_freq = 2412 + 5 * (channel - 1);
                    spanStr = "25MHZ";
                    rbwStr = "30KHZ";
                    expectedGain = 1.5657299295930394;
                    break;

                // Unknown modes use the GSM900 channel ranges but a fixed 902.4 MHz whatever the
                // channel.
                default:
                    start_channel = 0;
                    end_channel = 124;
                    gsm900_special_start_channel = 975;
                    gsm900_special_end_channel = 1023;
                    mt8820_freq = 902.4;
                    spanStr = "250KHZ";
                    rbwStr = "1KHZ";
                    expectedGain = 0.4697217644229096;
                    break;
            }

            // Frequencies above are computed before this check, but returning here sends no GPIB
            // command. A channel passes if it lies in start..end, or in the second range when
            // gsm900_special_end_channel was set; for DCS1800, channel 900 fails both and returns
            // false.
            if (((channel < start_channel) || (channel > end_channel))
                && !((gsm900_special_end_channel > 0) && (channel >= gsm900_special_start_channel) && (channel <= gsm900_special_end_channel)))
            {
                DebugMessage.Write("Error", "Valid channel is " + start_channel + " - " + end_channel + " Please enter a valid channel.\n");
                return false;
            }

            try
            {
                // Selects the GSM standard and then resets, each followed by a *OPC? read so the
                // next command waits for completion.
                _gpib.WriteString("STDSEL GSM;*OPC?");
                _gpib.ReadString();
                _gpib.WriteString("*RST;*OPC?");
                _gpib.ReadString();
                _gpib.WriteString("CALLPROC OFF");
                _gpib.WriteString("SCRSEL SPMON");
                _gpib.WriteString("TFREQ " + mt8820_freq + "MHz");
                if (rf_mode == rf_mode_type.WLAN)
                {
                    _gpib.WriteString("ILVL 18.00DBM");
                }
                else
                {
                    _gpib.WriteString("ILVL 33.0DBM");
                }
                _gpib.WriteString("SPMSPAN " + spanStr);
                _gpib.WriteString("SPMRBW " + rbwStr);
                _gpib.WriteString("SPMDETECT RMS");
                _gpib.WriteString("SPMTGSRC FREE");
                // The *OPC? read holds back the trace fetch until the sweep has completed.
                _gpib.WriteString("SWP;*OPC?");
                _gpib.ReadString();
                // Requests MT8820_Sample_Poiint trace points starting at index 0.
                _gpib.WriteString("XMA? 0," + MT8820_Sample_Poiint);
                fech_str = _gpib.ReadString(true);
                int i;
                for (i = 0; i < arr.Length; i++)
                {
                    arr[i] = "0";
                }
            
                // Split replaces the zero-filled array, so the loops run over however many values
                // came back; more than MT8820_Sample_Poiint values overrun amplitude and land in
                // the catch block.
                arr = fech_str.Split(',');
            
                for (i = 0; i < arr.Length; i++)
                {
                    // Each reply value is scaled by 0.01, so -1234 becomes -12.34, before the same
                    // dB-to-linear summation used for the AG8960.
                    amplitude[i] = (double)(double.Parse(arr[i], System.Globalization.CultureInfo.InvariantCulture) * 0.01);
                }
                for (i = 0; i < arr.Length; i++)
                {
                    transAmp += Math.Pow(10, (amplitude[i] / 10));
                }

                // The gain is applied to the linear sum before it is converted back to dB.
                transAmp = expectedGain * transAmp;
                power = 10 * Math.Log10(transAmp);
            }

            catch (Exception ex)
            {
                DebugMessage.Write("Error", "MT8820_FetchPower error.\n" + ex.Message, System.Diagnostics.TraceLevel.Verbose);
                return false;
            }
            return true;
        }
    }
}
