/*
 * Drives a single-chain WLAN RF tester through text commands: it sets up the analyzer for a given
 * rate, captures packets, and parses comma-separated replies into EVM, power, spectral-mask and
 * subcarrier-flatness results, and it sets up the generator to play one waveform file per rate.
 * MeasureEVM, MeasureMask, MeasurePower and MeasureSpectrum follow the same path for chain 0.
 * getWifiMode maps the rate to a mode and headroom, the segment setup is cleared, and
 * ApplyMeasModeSetttings then ApplyCommonVSASetting program the analyzer. InitCheckCaptureComplete
 * runs the capture and GetErrorCheckedResponse checks its status before results are fetched. These
 * calls store channel frequency and path loss in fields that helpers read later. MeasureEVM also
 * stores the rate and transmit-quality values that GetEVMTxQuality, GetDsssPeakEvm and GetRMSPower
 * read afterwards, and MeasureMask stores the traces that GetSpectrumTrace returns.
 */
namespace RALNOZA.TILib.WCNTester
{
  using System;

  using System.Collections.Generic;

  
  /// <summary>
  /// Single-chain WLAN implementation of the tester interfaces: only chain mask 0 is ever captured
  /// or generated on. Several interface members (N-packet EVM, delayed capture, capture time, CW
  /// frequency error, MAC override and the port-mask generator calls) throw a WCNCustomException
  /// instead of acting, so callers have to expect that exception from them.
  /// </summary>
  public class WCNTester_AnritsuMT8870AWLAN : WCNTester_AnritsuMT8870ACommon,
           IWCNTesterInterface_WLAN, IWCNTesterInterface_BT_WLAN, IWCNTester
  {
    /// <summary>
    /// Last rate passed to MeasureEVM. GetEVMTxQuality and GetRMSPower derive the mode from it, so
    /// they describe the most recent EVM run. MeasureMask, MeasurePower and MeasureSpectrum do not
    /// update it. The 11a 12 Mbps start value is a supported rate, so getWifiMode accepts it even
    /// before any EVM measurement.
    /// </summary>
    private WLAN_RATE wlanRate = WLAN_RATE.RATE_11A_12_MBPS;

    /// <summary>
    /// Chain 0 path loss, copied from pathLossDB[0] at the start of every measurement.
    /// ApplyCommonVSASetting subtracts it to get the analyzer reference level, and measured powers
    /// get it added back, e.g. a reading of 15.2 dBm with 1.5 dB loss is reported as 16.7 dBm.
    /// </summary>
    private double wlanPathLossDb;
    /// <summary>
    /// Channel centre of the current measurement in MHz. Below 3000 the legacy OFDM rates use the
    /// 11g application, at or above it the 11a one, in both ApplyMeasModeSetttings and
    /// GetRateInMbps, so it must be set before either runs.
    /// </summary>
    private double wlanChFreqMHz;

    /// <summary>
    /// Frequencies, mask trace and spectrum trace from the last MeasureMask. They are null until
    /// the first MeasureMask, which resets them to a single -999 before capturing and replaces them
    /// only when the mask check completes.
    /// </summary>
    double[] frequencyListArray;
    double[] spectralMaskTraceArray;
    /// <summary>
    /// Four slots are allocated, but only slot 0 is written and read in this class.
    /// </summary>
    double[][] spectrumTraceArray = new double[4][];

    #region Private helper methods
    /// <summary>
    /// One breakpoint of a spectral mask: freq is the absolute offset from the channel centre in
    /// MHz and power the allowed level in dB relative to the spectrum peak. VerifyPowerMask
    /// compares entries with the default struct Equals, which matches on both fields, to recognise
    /// the last breakpoint.
    /// </summary>
    struct WIFI_MASK
    {
      public double freq;
      public double power;
      public WIFI_MASK(double Freq,
               double Power)
      {
        this.freq = Freq;
        this.power = Power;
      }
    }
    /// <summary>
    /// Sends a capture-status query and splits the reply on commas. Field 0 must parse as an
    /// integer: 0 means success, while 1, 512, 514, 515 and any other value each throw with their
    /// own message, and status 1 also quotes fields 3 and 8. The field count is compared with
    /// expectedNumFields (9 at every call here) only after the status passed, so a short reply with
    /// a non-zero status fails on the status.
    /// </summary>
    private void GetErrorCheckedResponse(string query, int expectedNumFields, WLAN_MODE wifi, out string[] rspFields)
    {
      string rspString = this.SendReceiveQuery(query);
      // Issued after the reply is already in hand; the wait-to-continue command keeps the next
      // command from overlapping pending instrument work.
      this.WriteString("*WAI"); //Suggested in Scpi manual for Agilent connectivity
      rspFields = rspString.Split(',');
      int returnValue;
      //check for errors
      if (!int.TryParse(rspFields[0], out returnValue))
      {
        // A non-numeric first field, such as an empty reply, throws here before the status or
        // field count are looked at.
        throw new WCNCustomException("Invalid measurement for " + wifi.ToString() + ",Response received: " + rspString);
      }
      if (returnValue != 0)
      {
        string errMsg = null;
        switch (returnValue)
        {
          case 1:
            errMsg = "Problem with " + wifi.ToString() + " segment/packet." + "Seg#1 status:" + rspFields[3] + ", Pkt#1 Status:" + rspFields[8];
            break;
          case 512:
            errMsg = "Empty capture for " + wifi.ToString();
            break;
          case 514:
            errMsg = "Capture hardware fault for " + wifi.ToString();
            break;
          case 515:
            errMsg = "The requested power setting for the selected port is out of range for " + wifi.ToString();
            break;
          default:
            errMsg = "Not a valid response documented for capture status in Tester Document No: W3617AE-2.0 for " + wifi.ToString();
            break;
        }
        throw new WCNCustomException("Measurement Error:" + returnValue + " Response received: " + errMsg);
      }
      if (rspFields.Length < expectedNumFields)
      {
        throw new WCNCustomException("Measurement Error: Not enough fields in response. Expecting at least "
                + expectedNumFields + " fields. Response Received = " + rspString);
      }
    }

    /// <summary>
    /// Wraps double.TryParse so a field that does not parse throws a WCNCustomException naming the
    /// parameter, instead of silently yielding 0. Parsing uses the current culture's number format.
    /// </summary>
    private void tryParseResp(string respField, string paramName, out double result)
    {
      if (!double.TryParse(respField, out result))
      {
        throw new WCNCustomException("Attempted conversion of " + paramName + " value =" + respField + "failed.");
      }
    }

    /// <summary>
    /// Turns a WLAN_RATE name into the rate text the analyzer commands take by splitting on '_'.
    /// RATE_11A_12_MBPS has 4 parts and gives "12MBPS"; RATE_11B_LONG_1_MBPS has 5 and gives
    /// "1MBPS"; RATE_11N_HT20_MCS0 has 4 with no MBPS suffix and gives "MCS0";
    /// RATE_11B_SHORT_5_5_MBPS has 6 and gives "5_5MBPS". Any other part count throws.
    /// GetRateInMbps later switches on these same strings as read back from the instrument.
    /// </summary>
    private void GetRateFromEnum(WLAN_RATE rate, out string wlanRate)
    {
      string[] words;
      int numRateComponents;
      words = rate.ToString().Split('_');
      numRateComponents = words.Length;
      if (numRateComponents == 4 || numRateComponents == 5)
      {
        if (words[numRateComponents - 1] == "MBPS")
        {
          wlanRate = words[numRateComponents - 2] + words[numRateComponents - 1];
        }
        else
        {
          wlanRate = words[numRateComponents - 1];
        }
      }
      else if (numRateComponents == 6)
      {
        wlanRate = words[numRateComponents - 3] + '_' + words[numRateComponents - 2] + words[numRateComponents - 1];
      }
      else
      {
        wlanRate = null;
        throw new WCNCustomException("Rate format not found in WLAN_RATE enum");
      }

    }

    /// <summary>
    /// Maps each supported rate to its analyzer mode and to the peak-to-average headroom that
    /// ApplyCommonVSASetting adds in its level check: 2 dB for the 11b rates and 10 dB for every
    /// OFDM rate. A rate not listed throws, so a new WLAN_RATE value needs a case here before any
    /// measurement accepts it.
    /// </summary>
    private void getWifiMode(WLAN_RATE rate, out WLAN_MODE wifiMode, out double peakToAvg)
    {
      // Default kept by all OFDM cases, which do not assign it.
      peakToAvg = 10.0;
      switch (rate)
      {
        case WLAN_RATE.RATE_11B_LONG_1_MBPS:
        case WLAN_RATE.RATE_11B_SHORT_2_MBPS:
        case WLAN_RATE.RATE_11B_LONG_2_MBPS:
        case WLAN_RATE.RATE_11B_SHORT_5_5_MBPS:
          {
            wifiMode = WLAN_MODE.WIFI_11B;
            peakToAvg = 2;
            break;
          }
        case WLAN_RATE.RATE_11B_LONG_5_5_MBPS:
        case WLAN_RATE.RATE_11B_SHORT_11_MBPS:
        case WLAN_RATE.RATE_11B_LONG_11_MBPS:
          {
            wifiMode = WLAN_MODE.WIFI_11B;
            peakToAvg = 2;
            break;
          }
        case WLAN_RATE.RATE_11A_6_MBPS:
        case WLAN_RATE.RATE_11A_9_MBPS:
        case WLAN_RATE.RATE_11A_12_MBPS:
        case WLAN_RATE.RATE_11A_18_MBPS:
        case WLAN_RATE.RATE_11A_24_MBPS:
        case WLAN_RATE.RATE_11A_36_MBPS:
        case WLAN_RATE.RATE_11A_48_MBPS:
        case WLAN_RATE.RATE_11A_54_MBPS:
          {
            wifiMode = WLAN_MODE.WIFI_11AG;
            break;
          }

        // WIFI_MODE_N HT 20  MCS 0-7   
        case WLAN_RATE.RATE_11N_HT20_MCS0:
        case WLAN_RATE.RATE_11N_HT20_MCS1:
        case WLAN_RATE.RATE_11N_HT20_MCS2:
        case WLAN_RATE.RATE_11N_HT20_MCS3:
        case WLAN_RATE.RATE_11N_HT20_MCS4:
        case WLAN_RATE.RATE_11N_HT20_MCS5:
        case WLAN_RATE.RATE_11N_HT20_MCS6:
        case WLAN_RATE.RATE_11N_HT20_MCS7:
          {
            wifiMode = WLAN_MODE.WIFI_11N_HT20;
            break;
          }

        // WIFI_MODE_N HT40 MCS 0-7
        case WLAN_RATE.RATE_11N_HT40_MCS0:
        case WLAN_RATE.RATE_11N_HT40_MCS1:
        case WLAN_RATE.RATE_11N_HT40_MCS2:
        case WLAN_RATE.RATE_11N_HT40_MCS3:
        case WLAN_RATE.RATE_11N_HT40_MCS4:
        case WLAN_RATE.RATE_11N_HT40_MCS5:
        case WLAN_RATE.RATE_11N_HT40_MCS6:
        case WLAN_RATE.RATE_11N_HT40_MCS7:
          {
            wifiMode = WLAN_MODE.WIFI_MODE_N_HT40;
            break;
          }

        // WIFI_MODE_AC HT20 MCS 0-8
        case WLAN_RATE.RATE_11AC_HT20_MCS0:
        case WLAN_RATE.RATE_11AC_HT20_MCS1:
        case WLAN_RATE.RATE_11AC_HT20_MCS2:
        case WLAN_RATE.RATE_11AC_HT20_MCS3:
        case WLAN_RATE.RATE_11AC_HT20_MCS4:
        case WLAN_RATE.RATE_11AC_HT20_MCS5:
        case WLAN_RATE.RATE_11AC_HT20_MCS6:
        case WLAN_RATE.RATE_11AC_HT20_MCS7:
        case WLAN_RATE.RATE_11AC_HT20_MCS8:
          {
            wifiMode = WLAN_MODE.WIFI_11AC_HT20;
            break;
          }

        // WIFI_MODE_AC HT40 MCS 0-9
        case WLAN_RATE.RATE_11AC_HT40_MCS0:
        case WLAN_RATE.RATE_11AC_HT40_MCS1:
        case WLAN_RATE.RATE_11AC_HT40_MCS2:
        case WLAN_RATE.RATE_11AC_HT40_MCS3:
        case WLAN_RATE.RATE_11AC_HT40_MCS4:
        case WLAN_RATE.RATE_11AC_HT40_MCS5:
        case WLAN_RATE.RATE_11AC_HT40_MCS6:
        case WLAN_RATE.RATE_11AC_HT40_MCS7:
        case WLAN_RATE.RATE_11AC_HT40_MCS8:
        case WLAN_RATE.RATE_11AC_HT40_MCS9:
          {
            wifiMode = WLAN_MODE.WIFI_MODE_AC_HT40;
            break;
          }

        // WIFI_MODE_AC VHT80 MCS 0-9
        case WLAN_RATE.RATE_11AC_HT80_MCS0:
        case WLAN_RATE.RATE_11AC_HT80_MCS1:
        case WLAN_RATE.RATE_11AC_HT80_MCS2:
        case WLAN_RATE.RATE_11AC_HT80_MCS3:
        case WLAN_RATE.RATE_11AC_HT80_MCS4:
        case WLAN_RATE.RATE_11AC_HT80_MCS5:
        case WLAN_RATE.RATE_11AC_HT80_MCS6:
        case WLAN_RATE.RATE_11AC_HT80_MCS7:
        case WLAN_RATE.RATE_11AC_HT80_MCS8:
        case WLAN_RATE.RATE_11AC_HT80_MCS9:
          {
            wifiMode = WLAN_MODE.WIFI_MODE_AC_VHT80;
            break;
          }
        default:
          {
            string errStr = "WLAN RATE not supported, Rate: " + rate.ToString();
            throw new WCNCustomException(errStr);
          }
      }
    }

    /// <summary>
    /// Programs the analyzer front end shared by all measurements: port, centre frequency,
    /// reference level, level trigger and capture timing. The reference level is powerLevelDbm
    /// minus the wlanPathLossDb field, not the pathLossDb argument, so callers must set that field
    /// first; each measurement method here assigns it from pathLossDB[0] beforehand. The timing
    /// values are configured settings of the class, sent as they are.
    /// </summary>
    private void ApplyCommonVSASetting(double chFreqMHz, double powerLevelDbm, double pathLossDb, double vsaTriggerLevel, double peakToAvg)
    {
      SetRFPortVSA();
      // Convert.ToUInt32 rounds to the nearest whole MHz (ties to even), and appending six zeros
      // turns it into Hz, e.g. 2412 becomes 2412000000. Fractional MHz are lost, and a negative
      // frequency throws OverflowException.
      uint chFreq = System.Convert.ToUInt32(chFreqMHz);
      SendCommandCheckError("CONF:SRW:FREQ " + chFreq + "000000");
      double vsaRefPwr = powerLevelDbm - wlanPathLossDb;
      // Ceiling on reference level plus headroom: 35 dBm for Port1 and Port2, 25 dBm for Port3 and
      // Port4, and no check for any other port name. E.g. 28 dBm requested with 3 dB loss gives 25
      // dBm; adding 10 dB OFDM headroom makes exactly 35, which passes on Port1 but throws on
      // Port3.
      if (inPort == "Port1" || inPort == "Port2")
      {
        if (vsaRefPwr + peakToAvg > 35)
        {
          throw new WCNCustomException("The VSA reference power level setting cannot exceed 35dBm for" + inPort);
        }
      }
      if (inPort == "Port3" || inPort == "Port4")
      {
        if (vsaRefPwr + peakToAvg > 25)
        {
          throw new WCNCustomException("The VSA reference power level setting cannot exceed 25dBm for" + inPort);
        }
      }
      SendCommandCheckError("CONF:SRW:POW " + vsaRefPwr);
      SendCommandCheckError("CONF:SRW:TRIG LEVEL");
      // The trigger is sent relative to the reference level: a -25 dBm trigger with a 25 dBm
      // reference is sent as -50.
      double vsaRelativeTrigger = vsaTriggerLevel - vsaRefPwr;
      SendCommandCheckError("CONF:SRW:TLEV " + vsaRelativeTrigger);
      SendCommandCheckError("CONF:SRW:TDEL " + triggerDelay);
      SendCommandCheckError("CONF:SRW:STIM " + settlingTime);
      SendCommandCheckError("CONF:SRW:TIME " + captureTime);
      SendCommandCheckError("CONF:SRW:PACK " + numPacketsCaptured);
    }

    /// <summary>
    /// Looks up the waveform file name among the optional config entries, keyed by the rate enum
    /// name. A null or empty result throws with the exact config entry that would supply it.
    /// </summary>
    private string GetWavefileName(string rateName)
    {
      string wavefilename = GetConfigOptionString(rateName);
      if (String.IsNullOrEmpty(wavefilename))
      {
        throw new WCNCustomException("Failed to find wavefile name: " + rateName + ".  Please add an "
            + "entry to the test instrument config file <OptionalConfigInfoList> section : "
            + "<InfoItem Name=\"" + rateName + "\" Value =\"wave file name\" />");
      }
      else
      {
        return wavefilename;
      }
    }

    /// <summary>
    /// Exact, case-sensitive comparison of the instrument's reply with the expected text, so any
    /// difference in spacing or number format throws.
    /// </summary>
    private void verifyParamSetting(String query, String paramSet, String paramName)
    {
      string paramActual = this.SendReceiveQuery(query);
      if (paramActual != paramSet)
      {
        throw new WCNCustomException("The" + paramName + "was improperly set to" + paramActual + "instead of" + paramSet);
      }
    }

    /// <summary>
    /// Selects the analyzer application for the mode and sends the rate text from GetRateFromEnum
    /// as data rate or MCS. For 11n and 11ac it also sets the packet type from the bandwidth and
    /// the guard interval from shortGuardInterval. Callers clear the segment setup first and set
    /// wlanChFreqMHz before calling, since the 11a/11g choice depends on it; unlisted modes throw.
    /// </summary>
    private void ApplyMeasModeSetttings(WLAN_MODE wifiMode, WLAN_RATE rate, bool shortGuardInterval)
    {
      string wlanRate = null;
      GetRateFromEnum(rate, out wlanRate);
      switch (wifiMode)
      {
        case WLAN_MODE.WIFI_11B:
          {
            // 11b takes the rate text directly, e.g. "5_5MBPS" for both 5.5 Mbps preambles; the
            // preamble length is not sent.
            SendCommandCheckError("CONF:SRW:SEGM:APP WLB");
            SendCommandCheckError("CONF:SRW:WLB:DRAT " + wlanRate);
            break;
          }

        case WLAN_MODE.WIFI_11AG:
          {
            // Below 3000 MHz the legacy OFDM rates use the 11g application, otherwise 11a;
            // GetRateInMbps makes the same split to read back the matching setting.
            if (wlanChFreqMHz < 3000)
            {
              SendCommandCheckError("CONF:SRW:SEGM:APP WLG");
              SendCommandCheckError("CONF:SRW:WLG:DRAT " + wlanRate);
            }
            else
            {
              SendCommandCheckError("CONF:SRW:SEGM:APP WLA");
              SendCommandCheckError("CONF:SRW:WLA:DRAT " + wlanRate);
            }
            break;
          }
        case WLAN_MODE.WIFI_11N_HT20:
          {
            // Every 11n mode uses mixed-format packets; only the packet type, M20 or M40, follows
            // the bandwidth.
            SendCommandCheckError("CONF:SRW:SEGM:APP WLN");
            SendCommandCheckError("CONF:SRW:WLN:PFOR MIXED");
            SendCommandCheckError("CONF:SRW:WLN:PTYP M20");
            if (shortGuardInterval)
            {
              SendCommandCheckError("CONF:SRW:WLN:GINT SHORT");
            }
            else
            {
              SendCommandCheckError("CONF:SRW:WLN:GINT LONG");
            }
            SendCommandCheckError("CONF:SRW:WLN:MCS " + wlanRate);
            break;
          }
        case WLAN_MODE.WIFI_MODE_N_HT40:
        case WLAN_MODE.WIFI_MODE_N_1T1R_HT40:
          {
            SendCommandCheckError("CONF:SRW:SEGM:APP WLN");
            SendCommandCheckError("CONF:SRW:WLN:PFOR MIXED");
            SendCommandCheckError("CONF:SRW:WLN:PTYP M40");
            if (shortGuardInterval)
            {
              SendCommandCheckError("CONF:SRW:WLN:GINT SHORT");
            }
            else
            {
              SendCommandCheckError("CONF:SRW:WLN:GINT LONG");
            }
            SendCommandCheckError("CONF:SRW:WLN:MCS " + wlanRate);
            break;
          }
        case WLAN_MODE.WIFI_11AC_HT20:
          {
            SendCommandCheckError("CONF:SRW:SEGM:APP WLAC");
            SendCommandCheckError("CONF:SRW:WLAC:PTYP VHT20");
            if (shortGuardInterval)
            {
              SendCommandCheckError("CONF:SRW:WLAC:GINT SHORT");
            }
            else
            {
              SendCommandCheckError("CONF:SRW:WLAC:GINT LONG");
            }
            SendCommandCheckError("CONF:SRW:WLAC:MCS " + wlanRate);
            break;
          }
        case WLAN_MODE.WIFI_MODE_AC_HT40:
        case WLAN_MODE.WIFI_MODE_AC_1T1R_HT40:
          {
            SendCommandCheckError("CONF:SRW:SEGM:APP WLAC");
            SendCommandCheckError("CONF:SRW:WLAC:PTYP VHT40");
            if (shortGuardInterval)
            {
              SendCommandCheckError("CONF:SRW:WLAC:GINT SHORT");
            }
            else
            {
              SendCommandCheckError("CONF:SRW:WLAC:GINT LONG");
            }
            SendCommandCheckError("CONF:SRW:WLAC:MCS " + wlanRate);
            break;
          }

        case WLAN_MODE.WIFI_MODE_AC_VHT80:
        case WLAN_MODE.WIFI_MODE_AC_VHT160:
        case WLAN_MODE.WIFI_MODE_AC_1T1R_VHT80:
        case WLAN_MODE.WIFI_MODE_AC_1T1R_VHT160:
          {
            SendCommandCheckError("CONF:SRW:SEGM:APP WLAC");
            // The VHT160 modes also land here and are set up with the 80 MHz packet type.
            SendCommandCheckError("CONF:SRW:WLAC:PTYP VHT80");
            if (shortGuardInterval)
            {
              SendCommandCheckError("CONF:SRW:WLAC:GINT SHORT");
            }
            else
            {
              SendCommandCheckError("CONF:SRW:WLAC:GINT LONG");
            }
            SendCommandCheckError("CONF:SRW:WLAC:MCS " + wlanRate);
            break;
          }

        default:
          throw new WCNCustomException(String.Format("Unsupported wifi mode:{0}!", wifiMode));
      }
    }

    /// <summary>
    /// Reads the configured rate back from the instrument and converts it to Mbps through fixed
    /// tables for each mode, bandwidth and guard interval, e.g. 11n HT40 with short GI and MCS7
    /// gives 150. It returns true on every path that returns; any unknown rate text, mode or guard
    /// interval throws instead. It depends on ApplyMeasModeSetttings having set the instrument up
    /// already.
    /// </summary>
    private bool GetRateInMbps(WLAN_MODE wifiMode, out double evmDataMb)
    {
      String wlanDataRate = null;
      String guardInterval = null;
      // The guard interval is queried only for 11n and 11ac modes, and for 11b and 11ag it stays
      // null. The 11b and 11ag branches therefore come first, before any guardInterval.StartsWith
      // call could meet that null.
      if (wifiMode == WLAN_MODE.WIFI_11N_HT20 || wifiMode == WLAN_MODE.WIFI_MODE_N_HT40
        || wifiMode == WLAN_MODE.WIFI_MODE_N_1T1R_HT40)
      {
        guardInterval = this.SendReceiveQuery("CONF:SRW:WLN:GINT?");
      }
      else
        if (wifiMode == WLAN_MODE.WIFI_11AC_HT20 || wifiMode == WLAN_MODE.WIFI_MODE_AC_HT40
               || wifiMode == WLAN_MODE.WIFI_MODE_AC_1T1R_HT40 || wifiMode == WLAN_MODE.WIFI_MODE_AC_VHT80
               || wifiMode == WLAN_MODE.WIFI_MODE_AC_VHT160 || wifiMode == WLAN_MODE.WIFI_MODE_AC_1T1R_VHT80
               || wifiMode == WLAN_MODE.WIFI_MODE_AC_1T1R_VHT160)
      {
        guardInterval = this.SendReceiveQuery("CONF:SRW:WLAC:GINT?");
      }

      if (wifiMode == WLAN_MODE.WIFI_11B)
      {
        wlanDataRate = this.SendReceiveQuery("CONF:SRW:WLB:DRAT?");
        switch (wlanDataRate)
        {
          case "1MBPS":
            evmDataMb = 1;
            break;
          case "2MBPS":
            evmDataMb = 2;
            break;
          case "5_5MBPS":
            evmDataMb = 5.5;
            break;
          case "11MBPS":
            evmDataMb = 11;
            break;
          default:
            throw new WCNCustomException("Unsupported Data rate for 11b signal!");
        }
      }
      else if (wifiMode == WLAN_MODE.WIFI_11AG)
      {
        if (wlanChFreqMHz < 3000)
        {
          wlanDataRate = this.SendReceiveQuery("CONF:SRW:WLG:DRAT?");
        }
        else
        {
          wlanDataRate = this.SendReceiveQuery("CONF:SRW:WLA:DRAT?");
        }
        switch (wlanDataRate)
        {
          case "6MBPS":
            evmDataMb = 6;
            break;
          case "9MBPS":
            evmDataMb = 9;
            break;
          case "12MBPS":
            evmDataMb = 12;
            break;
          case "18MBPS":
            evmDataMb = 18;
            break;
          case "24MBPS":
            evmDataMb = 24;
            break;
          case "36MBPS":
            evmDataMb = 36;
            break;
          case "48MBPS":
            evmDataMb = 48;
            break;
          case "54MBPS":
            evmDataMb = 54;
            break;
          default:
            throw new WCNCustomException("Unsupported Data rate for 11ag signal!");
        }

      }
      else if (wifiMode == WLAN_MODE.WIFI_11N_HT20 && guardInterval.StartsWith("LONG"))
      {
        wlanDataRate = this.SendReceiveQuery("CONF:SRW:WLN:MCS?");
        switch (wlanDataRate)
        {
          case "MCS0":
            evmDataMb = 6.5;
            break;
          case "MCS1":
            evmDataMb = 13;
            break;
          case "MCS2":
            evmDataMb = 19.5;
            break;
          case "MCS3":
            evmDataMb = 26;
            break;
          case "MCS4":
            evmDataMb = 39;
            break;
          case "MCS5":
            evmDataMb = 52;
            break;
          case "MCS6":
            evmDataMb = 58.5;
            break;
          case "MCS7":
            evmDataMb = 65;
            break;
          default:
            throw new WCNCustomException("Unsupported Data rate  for 11n 20Mhz Long GI signal!");

        }
      }
      else if (wifiMode == WLAN_MODE.WIFI_11N_HT20 && guardInterval.StartsWith("SHOR"))
      {
        wlanDataRate = this.SendReceiveQuery("CONF:SRW:WLN:MCS?");
        switch (wlanDataRate)
        {
          case "MCS0":
            evmDataMb = 7.2;
            break;
          case "MCS1":
            evmDataMb = 14.4;
            break;
          case "MCS2":
            evmDataMb = 21.7;
            break;
          case "MCS3":
            evmDataMb = 28.9;
            break;
          case "MCS4":
            evmDataMb = 43.3;
            break;
          case "MCS5":
            evmDataMb = 57.8;
            break;
          case "MCS6":
            evmDataMb = 65;
            break;
          case "MCS7":
            evmDataMb = 72.2;
            break;
          default:
            throw new WCNCustomException("Unsupported Data rate  for 11n 20Mhz Short GI signal!");

        }
      }
      else if ((wifiMode == WLAN_MODE.WIFI_MODE_N_HT40 || wifiMode == WLAN_MODE.WIFI_MODE_N_1T1R_HT40)
            && guardInterval.StartsWith("LONG"))
      {
        wlanDataRate = this.SendReceiveQuery("CONF:SRW:WLN:MCS?");
        switch (wlanDataRate)
        {
          case "MCS0":
            evmDataMb = 13.5;
            break;
          case "MCS1":
            evmDataMb = 27;
            break;
          case "MCS2":
            evmDataMb = 40.5;
            break;
          case "MCS3":
            evmDataMb = 54;
            break;
          case "MCS4":
            evmDataMb = 81;
            break;
          case "MCS5":
            evmDataMb = 108;
            break;
          case "MCS6":
            evmDataMb = 121.5;
            break;
          case "MCS7":
            evmDataMb = 135;
            break;
          default:
            throw new WCNCustomException("Unsupported Data rate for 11n 40Mhz Long GI signal!");
        }
      }
      else if ((wifiMode == WLAN_MODE.WIFI_MODE_N_HT40 || wifiMode == WLAN_MODE.WIFI_MODE_N_1T1R_HT40)
            && guardInterval.StartsWith("SHOR"))
      {
        wlanDataRate = this.SendReceiveQuery("CONF:SRW:WLN:MCS?");
        switch (wlanDataRate)
        {
          case "MCS0":
            evmDataMb = 15;
            break;
          case "MCS1":
            evmDataMb = 30;
            break;
          case "MCS2":
            evmDataMb = 45;
            break;
          case "MCS3":
            evmDataMb = 60;
            break;
          case "MCS4":
            evmDataMb = 90;
            break;
          case "MCS5":
            evmDataMb = 120;
            break;
          case "MCS6":
            evmDataMb = 135;
            break;
          case "MCS7":
            evmDataMb = 150;
            break;
          default:
            throw new WCNCustomException("Unsupported Data rate for 11n 40Mhz Short GI signal!");
        }
      }
      else if (wifiMode == WLAN_MODE.WIFI_11AC_HT20 && guardInterval.StartsWith("SHOR"))
      {

        wlanDataRate = this.SendReceiveQuery("CONF:SRW:WLAC:MCS?");

        switch (wlanDataRate)
        {
          case "MCS0":
            evmDataMb = 7.2;
            break;
          case "MCS1":
            evmDataMb = 14.4;
            break;
          case "MCS2":
            evmDataMb = 21.7;
            break;
          case "MCS3":
            evmDataMb = 28.9;
            break;
          case "MCS4":
            evmDataMb = 43.3;
            break;
          case "MCS5":
            evmDataMb = 57.8;
            break;
          case "MCS6":
            evmDataMb = 65;
            break;
          case "MCS7":
            evmDataMb = 72.2;
            break;
          case "MCS8":
            evmDataMb = 86.7;
            break;
          default:
            throw new WCNCustomException("Unsupported Data rate for 11ac 20Mhz Short GI signal!");
        }
      }
      else if (wifiMode == WLAN_MODE.WIFI_11AC_HT20 && guardInterval.StartsWith("LONG"))
      {
        wlanDataRate = this.SendReceiveQuery("CONF:SRW:WLAC:MCS?");
        switch (wlanDataRate)
        {
          case "MCS0":
            evmDataMb = 6.5;
            break;
          case "MCS1":
            evmDataMb = 13;
            break;
          case "MCS2":
            evmDataMb = 19.5;
            break;
          case "MCS3":
            evmDataMb = 26;
            break;
          case "MCS4":
            evmDataMb = 39;
            break;
          case "MCS5":
            evmDataMb = 52;
            break;
          case "MCS6":
            evmDataMb = 58.5;
            break;
          case "MCS7":
            evmDataMb = 65;
            break;
          case "MCS8":
            evmDataMb = 78;
            break;
          default:
            throw new WCNCustomException("Unsupported Data rate for 11ac 20Mhz Long GI signal!");
        }
      }
      else if ((wifiMode == WLAN_MODE.WIFI_MODE_AC_HT40 || wifiMode == WLAN_MODE.WIFI_MODE_AC_1T1R_HT40)
            && guardInterval.StartsWith("SHOR"))
      {
        wlanDataRate = this.SendReceiveQuery("CONF:SRW:WLAC:MCS?");
        switch (wlanDataRate)
        {
          case "MCS0":
            evmDataMb = 15;
            break;
          case "MCS1":
            evmDataMb = 30;
            break;
          case "MCS2":
            evmDataMb = 45;
            break;
          case "MCS3":
            evmDataMb = 60;
            break;
          case "MCS4":
            evmDataMb = 90;
            break;
          case "MCS5":
            evmDataMb = 120;
            break;
          case "MCS6":
            evmDataMb = 135;
            break;
          case "MCS7":
            evmDataMb = 150;
            break;
          case "MCS8":
            evmDataMb = 180;
            break;
          case "MCS9":
            evmDataMb = 200;
            break;
          default:
            throw new WCNCustomException("Unsupported Data rate for 11ac 40Mhz Short GI signal!");
        }
      }
      else if ((wifiMode == WLAN_MODE.WIFI_MODE_AC_HT40 || wifiMode == WLAN_MODE.WIFI_MODE_AC_1T1R_HT40)
          && guardInterval.StartsWith("LONG"))
      {
        wlanDataRate = this.SendReceiveQuery("CONF:SRW:WLAC:MCS?");
        switch (wlanDataRate)
        {
          case "MCS0":
            evmDataMb = 13.5;
            break;
          case "MCS1":
            evmDataMb = 27;
            break;
          case "MCS2":
            evmDataMb = 40.5;
            break;
          case "MCS3":
            evmDataMb = 54;
            break;
          case "MCS4":
            evmDataMb = 81;
            break;
          case "MCS5":
            evmDataMb = 108;
            break;
          case "MCS6":
            evmDataMb = 121.5;
            break;
          case "MCS7":
            evmDataMb = 135;
            break;
          case "MCS8":
            evmDataMb = 162;
            break;
          case "MCS9":
            evmDataMb = 180;
            break;
          default:
            throw new WCNCustomException("Unsupported Data rate for 11ac 40Mhz Long GI signal!");
        }
      }
      else if ((wifiMode == WLAN_MODE.WIFI_MODE_AC_VHT80 || wifiMode == WLAN_MODE.WIFI_MODE_AC_VHT160
            || wifiMode == WLAN_MODE.WIFI_MODE_AC_1T1R_VHT80 || wifiMode == WLAN_MODE.WIFI_MODE_AC_1T1R_VHT160)
          && guardInterval.StartsWith("SHOR"))
      {
        // All VHT80 and VHT160 modes share this table, so a VHT160 capture reports the 80 MHz
        // rates.
        wlanDataRate = this.SendReceiveQuery("CONF:SRW:WLAC:MCS?");
        switch (wlanDataRate)
        {
          case "MCS0":
            evmDataMb = 32.5;
            break;
          case "MCS1":
            evmDataMb = 65;
            break;
          case "MCS2":
            evmDataMb = 97.5;
            break;
          case "MCS3":
            evmDataMb = 130;
            break;
          case "MCS4":
            evmDataMb = 195;
            break;
          case "MCS5":
            evmDataMb = 260;
            break;
          case "MCS6":
            evmDataMb = 292.5;
            break;
          case "MCS7":
            evmDataMb = 325;
            break;
          case "MCS8":
            evmDataMb = 390;
            break;
          case "MCS9":
            evmDataMb = 433.3;
            break;
          default:
            throw new WCNCustomException("Unsupported Data rate for 11ac 80Mhz Short GI signal!");
        }
      }
      else if ((wifiMode == WLAN_MODE.WIFI_MODE_AC_VHT80 || wifiMode == WLAN_MODE.WIFI_MODE_AC_VHT160
        || wifiMode == WLAN_MODE.WIFI_MODE_AC_1T1R_VHT80 || wifiMode == WLAN_MODE.WIFI_MODE_AC_1T1R_VHT160)
          && guardInterval.StartsWith("LONG"))
      {
        wlanDataRate = this.SendReceiveQuery("CONF:SRW:WLAC:MCS?");
        switch (wlanDataRate)
        {
          case "MCS0":
            evmDataMb = 29.3;
            break;
          case "MCS1":
            evmDataMb = 58.5;
            break;
          case "MCS2":
            evmDataMb = 87.8;
            break;
          case "MCS3":
            evmDataMb = 117;
            break;
          case "MCS4":
            evmDataMb = 175.5;
            break;
          case "MCS5":
            evmDataMb = 234;
            break;
          case "MCS6":
            evmDataMb = 263.3;
            break;
          case "MCS7":
            evmDataMb = 292.5;
            break;
          case "MCS8":
            evmDataMb = 351;
            break;
          case "MCS9":
            evmDataMb = 390;
            break;
          default:
            throw new WCNCustomException("Unsupported Data rate for 11ac 80Mhz Long GI signal!");
        }
      }
      else
      {
        evmDataMb = -999;
        throw new WCNCustomException("WLAN Standard or Guard Interval not supported");
      }
      return true;
    }

    /// <summary>
    /// Starts a capture and waits for it, up to waitTimeCaptureComplete milliseconds. The
    /// measurement methods call it after all analyzer settings are sent and before
    /// GetErrorCheckedResponse, which reads the status of that capture.
    /// </summary>
    private void InitCheckCaptureComplete()
    {
      this.SendCommandCheckError("INIT:SRW");

      string captureComplete = null;
      // The for header does all the work: the time and value test runs before each query and the
      // query runs after each empty pass, so polling repeats with no delay until the reply is "1"
      // or the time runs out. With a zero timeout no query is sent, captureComplete stays null and
      // the invalid-value exception below is thrown.
      for (DateTime startTime = DateTime.UtcNow;
          (DateTime.UtcNow - startTime) < TimeSpan.FromMilliseconds(waitTimeCaptureComplete)
                  && (captureComplete != "1");
          captureComplete = this.SendReceiveQuery("STAT:SRW:MEAS?")) ;
      // After the loop "1" means done, "0" means the time ran out with the capture still running,
      // and anything else, including null, is rejected.
      if (captureComplete == "1")
      {
        //Capture Complete, continue 
      }
      else if (captureComplete == "0")
      {
        //Capture Not complete
        throw new WCNCustomException("SRW Capture not completed in specified time");
      }
      else
      {
        throw new WCNCustomException("Not a valid value returned by capture complete query");
      }

    }

    /// <summary>
    /// Checks that the guard entries at both ends of the flatness reply are exactly zero.
    /// Subcarrier values start at index 6 and index 5 holds their count N, so the loops test
    /// indices 6 to 6+leftVoidSC and N+5-rightVoidSC to N+5, both inclusive. With 5 and 4 that is
    /// indices 6–11 and N+1 to N+5, the 11 entries MeasureSpectrum leaves out when it copies from
    /// index 12.
    /// </summary>
    private void VerifySflArray(double[] sflArray, int numSubCarriers, int leftVoidSC, int rightVoidSC)
    {
      for (int i = 0; i <= leftVoidSC; i++)
      {
        if (sflArray[6 + i] != 0)
        {
          throw new WCNCustomException(string.Format("the {0} lower left side sub carriers should be zero", leftVoidSC));
        }

      }
      for (int i = 0; i <= rightVoidSC; i++)
      {
        if (sflArray[5 + numSubCarriers - i] != 0)
        {
          throw new WCNCustomException(string.Format("the {0} upper right side sub carriers should be zero", rightVoidSC));
        }
      }
    }

    /// <summary>
    /// Builds lower and upper flatness limits of the same length L as the active array: half =
    /// (L-1)/2 entries per side, with the centre (DC) entry set to 0. On each side the first
    /// fstSegSC carriers from the centre get the inner margins and the rest up to sndSegSC the
    /// outer margins. The negative side is the reversed copy, so index 0 is the outermost carrier.
    /// </summary>
    private void createLimitArray(WLAN_MODE wifiMode, double[] sflArray, out double[] lowLimitArray, out double[] upperLimitArray)
    {
      lowLimitArray = new double[sflArray.Length];
      upperLimitArray = new double[sflArray.Length];
      double[] lowLimitpositiveFreqArray = new double[(sflArray.Length - 1) / 2];
      double[] upperLimitpositiveFreqArray = new double[(sflArray.Length - 1) / 2];
      double[] tmpLowerlimitArray = new double[(sflArray.Length - 1) / 2];
      double[] tmpUpperlimitArray = new double[(sflArray.Length - 1) / 2];
      int fstSegSC, sndSegSC;
      // Defaults used by 11ag, 11n HT20 and 11n HT40: inner -2/+2 dB and outer -4/+2 dB; the 11ac
      // cases widen these to -4/+4 and -6/+4.
      double fstMarginLowerLimit = -2, sndMarginLowerLimit = -4;
      double fstMarginUpperLimit = 2, sndMarginUpperLimit = 2;
      switch (wifiMode)
      {
        case WLAN_MODE.WIFI_11AG:
          {
            fstSegSC = 16;
            sndSegSC = 26;
            break;
          }
        case WLAN_MODE.WIFI_11N_HT20:
          {
            fstSegSC = 17;
            sndSegSC = 28;
            break;
          }
        case WLAN_MODE.WIFI_11AC_HT20:
          {
            fstSegSC = 17;
            sndSegSC = 28;
            fstMarginLowerLimit = -4;
            sndMarginLowerLimit = -6;
            fstMarginUpperLimit = 4;
            sndMarginUpperLimit = 4;
            break;
          }
        case WLAN_MODE.WIFI_MODE_N_HT40:
        case WLAN_MODE.WIFI_MODE_N_1T1R_HT40:
          {
            fstSegSC = 42;
            sndSegSC = 58;
            break;
          }
        case WLAN_MODE.WIFI_MODE_AC_HT40:
        case WLAN_MODE.WIFI_MODE_AC_1T1R_HT40:
          {
            fstSegSC = 42;
            sndSegSC = 58;
            fstMarginLowerLimit = -4;
            sndMarginLowerLimit = -6;
            fstMarginUpperLimit = 4;
            sndMarginUpperLimit = 4;
            break;
          }
        case WLAN_MODE.WIFI_MODE_AC_VHT80:
        case WLAN_MODE.WIFI_MODE_AC_VHT160:
        case WLAN_MODE.WIFI_MODE_AC_1T1R_VHT80:
        case WLAN_MODE.WIFI_MODE_AC_1T1R_VHT160:
          {
            fstSegSC = 84;
            sndSegSC = 122;
            fstMarginLowerLimit = -4;
            sndMarginLowerLimit = -6;
            fstMarginUpperLimit = 4;
            sndMarginUpperLimit = 4;
            break;
          }
        default:
          {
            fstSegSC = 0;
            sndSegSC = 0;
            throw new WCNCustomException("Not a valid wifimode for spectral flatness high/low limit assignment");
          }
      }
      // With L = 53 (64 reported subcarriers minus 11 in the 11ag path) half is 26: entries 0–15
      // get the inner margins and 16–25 the outer ones, so sndSegSC = 26 fills the half exactly;
      // 57, 117 and 245 active entries match HT20, HT40 and VHT80 the same way. sndSegSC must not
      // exceed half, or the second loop indexes past the temporary arrays; entries beyond it stay
      // 0.
      int i = 0;
      for (; i < fstSegSC; i++)
      {
        tmpLowerlimitArray[i] = fstMarginLowerLimit;
        tmpUpperlimitArray[i] = fstMarginUpperLimit;
      }
      for (int j = i; j < sndSegSC; j++)
      {
        tmpLowerlimitArray[j] = sndMarginLowerLimit;
        tmpUpperlimitArray[j] = sndMarginUpperLimit;
      }
      Array.Copy(tmpLowerlimitArray, 0, lowLimitpositiveFreqArray, 0, (sflArray.Length - 1) / 2); //add all other limits except DC
      Array.Copy(tmpUpperlimitArray, 0, upperLimitpositiveFreqArray, 0, (sflArray.Length - 1) / 2);
      // Reversed so the negative-frequency half runs from the outermost subcarrier inward towards
      // DC.
      Array.Reverse(lowLimitpositiveFreqArray);
      Array.Reverse(upperLimitpositiveFreqArray);

      Array.Copy(lowLimitpositiveFreqArray, 0, lowLimitArray, 0, (sflArray.Length - 1) / 2);
      Array.Copy(upperLimitpositiveFreqArray, 0, upperLimitArray, 0, (sflArray.Length - 1) / 2);
      //now add at the 0 DC frequency for both limits
      lowLimitArray[(sflArray.Length - 1) / 2] = 0;
      upperLimitArray[(sflArray.Length - 1) / 2] = 0;
      //now add the limits for the positiveFreqArray
      Array.Copy(tmpLowerlimitArray, 0, lowLimitArray, (sflArray.Length + 1) / 2, (sflArray.Length - 1) / 2);
      Array.Copy(tmpUpperlimitArray, 0, upperLimitArray, (sflArray.Length + 1) / 2, (sflArray.Length - 1) / 2);
    }

    /// <summary>
    /// Linear interpolation between (xMin, yMin) and (xMax, yMax); note the argument order puts
    /// both max values first. For mask points (9 MHz, 0 dB) and (11 MHz, -20 dB) at 10 MHz: 0 +
    /// (-20 - 0) / 2 * 1 = -10 dB. Equal x values throw instead of dividing by zero.
    /// </summary>
    private double IQInterpolate(double yMax, double yMin, double xMax, double xMin, double xVal)
    {
      if (xMax == xMin)
      {
        throw new WCNCustomException("xMax:" + xMax + " cannot be equal to xMin:" + xMin + " in IQInterpolate()");
      }
      else
      {
        return yMin + (yMax - yMin) / (xMax - xMin) * (xVal - xMin);
      }
    }

    /// <summary>
    /// Compares a spectrum with the mode's mask. freqBuf holds offsets from the channel centre in
    /// Hz. The mask is anchored at the spectrum's own peak, so each bin's limit is that peak plus
    /// the mask offset interpolated at the bin's absolute offset. For each mask segment past the
    /// in-channel one it keeps the worst margin (bin minus limit, positive meaning over) and its
    /// absolute frequency in MHz, separately for each side, counts violating bins and returns
    /// copies of spectrum, limit and frequencies.
    /// </summary>
    private void VerifyPowerMask(double[] freqBuf, double[] maskBuf, WLAN_MODE wifiMode, double chanFreq, out bool maskPass, out double violationPercent, out double[] margin_pos, out double[] margin_neg,
      out double[] freq_margin_pos, out double[] freq_margin_neg, out double[] spectrum, out double[] spectrumFreqs, out double[] mask, out double[] maskFreqs)
    {
      maskPass = true;
      margin_pos = new double[4];
      margin_neg = new double[4];
      freq_margin_pos = new double[4];
      freq_margin_neg = new double[4];
      spectrum = new double[1];
      spectrumFreqs = new double[1];
      mask = new double[1];
      maskFreqs = new double[1];

      // Peak of the measured spectrum; it serves as the 0 dB point of the whole mask.
      double max = Double.NegativeInfinity;
      double[] ref_mask = new double[maskBuf.Length];
      double[] draw_mask_freqs = new double[freqBuf.Length];

      // The step comes from the first two bins and is applied to every later bin, so freqBuf needs
      // at least two evenly spaced entries.
      double startFreqMHz = freqBuf[0] / 1e6;
      double stepSizeMHz = (freqBuf[1] - freqBuf[0]) / 1e6;

      // find the maximum value of the power spectrum
      for (int i = 0; i < maskBuf.Length; i++)
      {
        if (maskBuf[i] > max)
        {
          max = maskBuf[i];
        }
      }

      List<WIFI_MASK> wifiMaskList;
      InitializeWifiMask(wifiMode, chanFreq, out wifiMaskList);

      int currSegment = 0;
      double absoluteFreq = 0;
      double absoluteOffset = 0;
      double interpolatedOffset = 0;
      violationPercent = 0;

      // Margins start at negative infinity so the first bin in a segment always replaces them; a
      // segment that no bin reaches keeps negative infinity in the output.
      for (int i = 0; i < 4; i++)
      {
        margin_neg[i] = double.NegativeInfinity;
        margin_pos[i] = double.NegativeInfinity;
        freq_margin_neg[i] = double.NegativeInfinity;
        freq_margin_pos[i] = double.NegativeInfinity;
      }

      absoluteFreq = startFreqMHz;

      try
      {
        for (int i = 0; i < maskBuf.Length; i++)
        {
          draw_mask_freqs[i] = freqBuf[i];
          // The offset in MHz is folded to its magnitude, so both sides of the channel use the
          // same breakpoints.
          absoluteOffset = Math.Abs(absoluteFreq);

          // find the segment, starting from 0
          currSegment = 0;
          WIFI_MASK t = wifiMaskList[currSegment];

          // Walks the breakpoints upward until the offset lies between two. On exit currSegment is
          // the lower breakpoint of that pair, or the last index when the offset is past the last
          // breakpoint. With 11ag breakpoints at 0, 9, 11, 20 and 30 MHz: 5 MHz gives 0 dB with
          // currSegment 0, 10 MHz gives -10 dB with currSegment 1, and 35 MHz gives -40 dB with
          // currSegment 4. The first breakpoint is 0, so the first test always moves on.
          while (!t.Equals(wifiMaskList[wifiMaskList.Count - 1])) // if we are not looking at the last segment
          {
            if (absoluteOffset >= t.freq) // if our frequency is beyond the current segment's limit
            {
              currSegment++;
              t = wifiMaskList[currSegment];

              if (!t.Equals(wifiMaskList[wifiMaskList.Count - 1]) || (absoluteOffset < t.freq))
              {
                if (absoluteOffset < t.freq) // if our frequency is below the next segment's limit
                {
                  // mask_offset is between previous mask and current mask
                  double freq2 = t.freq;
                  double power2 = t.power;

                  currSegment--;
                  t = wifiMaskList[currSegment];

                  double freq1 = t.freq;
                  double power1 = t.power;

                  interpolatedOffset = IQInterpolate(power2, power1, freq2, freq1, absoluteOffset);
                  break;
                }
              }
              else // frequency is beyond the last segment's limit
              {
                t = wifiMaskList[currSegment];
                interpolatedOffset = t.power;
                break;
              }
            }
          }

          // Limit for this bin in absolute terms: peak plus the (zero or negative) mask offset.
          ref_mask[i] = max + interpolatedOffset;

          // Segment 0 is the in-channel region and is not scored. Segments 1–4 map to margin slot
          // currSegment-1; bins with an index above the middle go to the positive side, and the
          // middle bin counts as negative.
          if (currSegment != 0)
          {
            double margin = maskBuf[i] - ref_mask[i];

            if (i > (maskBuf.Length / 2))
            {
              if (margin > margin_pos[currSegment - 1])
              {
                margin_pos[currSegment - 1] = margin;
                freq_margin_pos[currSegment - 1] = ((freqBuf[i] / 1e6) + chanFreq);
              }
            }
            else
            {
              if (margin > margin_neg[currSegment - 1])
              {
                margin_neg[currSegment - 1] = margin;
                freq_margin_neg[currSegment - 1] = ((freqBuf[i] / 1e6) + chanFreq);
              }
            }

            // Only bins outside the in-channel region can count as violations.
            if (margin > 0)
            {
              violationPercent++;
            }
          }

          absoluteFreq = absoluteFreq + stepSizeMHz;
        }

        if (violationPercent > 0)
        {
          maskPass = false;
        }

        // The outputs are fresh copies of the working arrays; mask and maskFreqs are separate
        // arrays even though maskFreqs and spectrumFreqs hold the same values.
        mask = new double[ref_mask.Length];
        System.Array.Copy(ref_mask, mask, ref_mask.Length);
        spectrum = new double[maskBuf.Length];
        System.Array.Copy(maskBuf, spectrum, maskBuf.Length);
        spectrumFreqs = new double[freqBuf.Length];
        System.Array.Copy(draw_mask_freqs, spectrumFreqs, freqBuf.Length);
        maskFreqs = new double[freqBuf.Length];
        System.Array.Copy(draw_mask_freqs, maskFreqs, freqBuf.Length);
      }
      catch (Exception e)
      {
        // Every failure in the scan, including the index error from an empty breakpoint list, is
        // rethrown under this method's name with only the original message.
        WCNCustomException ex = new WCNCustomException("VerifyPowerMask() failed: " + e.Message);
        throw ex;
      }

      // With the 11b breakpoints (0,0), (11,0), (11,-30), (22,-30) and (22,-50) the walk can only
      // end in segment 0, 2 (11 up to 22 MHz) or 4 (22 MHz and beyond), so only slots 1 and 3 ever
      // receive values. They are moved to slots 0 and 1 and slots 2 and 3 become NaN, so callers
      // see two meaningful segments.
      if (wifiMode == WLAN_MODE.WIFI_11B)
      {
        margin_pos[0] = margin_pos[1];
        freq_margin_pos[0] = freq_margin_pos[1];
        margin_neg[0] = margin_neg[1];
        freq_margin_neg[0] = freq_margin_neg[1];
        margin_pos[1] = margin_pos[3];
        freq_margin_pos[1] = freq_margin_pos[3];
        margin_neg[1] = margin_neg[3];
        freq_margin_neg[1] = freq_margin_neg[3];
        margin_pos[2] = Double.NaN;
        freq_margin_pos[2] = Double.NaN;
        margin_neg[2] = Double.NaN;
        freq_margin_neg[2] = Double.NaN;
        margin_pos[3] = Double.NaN;
        freq_margin_pos[3] = Double.NaN;
        margin_neg[3] = Double.NaN;
        freq_margin_neg[3] = Double.NaN;
      }
      // The violation count becomes a percentage of all bins, in-channel ones included: 3
      // violating bins out of 200 gives 1.5.
      violationPercent = ((violationPercent / (maskBuf.Length) * 100));
    }


    /// <summary>
    /// Builds five breakpoints for the mode, pairing offsets in MHz with levels in dB relative to
    /// the peak. 11n HT20 and HT40 use -45 dB as the outermost level below 2485 MHz and -40 dB from
    /// there up; 11ag and all 11ac modes use -40 dB. The HT40 offsets serve both 11n and 11ac 40
    /// MHz, and VHT160 uses the 80 MHz offsets. A mode not listed leaves the list empty, so
    /// VerifyPowerMask fails on its first lookup.
    /// </summary>
    private void InitializeWifiMask(WLAN_MODE wifiMode, double freqMhz, out List<WIFI_MASK> wifiMask)
    {
      List<WIFI_MASK> wifi_mask = new List<WIFI_MASK>();
      wifiMask = new List<WIFI_MASK>();
      WIFI_MASK mask = new WIFI_MASK();
      double[] wifiMaskCrosssections_11B_FreqMHz = { 0, 11, 11, 22, 22 };
      double[] wifiMaskCrosssections_11B_PowerDB = { 0, 0, -30, -30, -50 };
      double[] wifiMaskCrosssections_11AG_PowerDB = { 0, 0, -20, -28, -40 };
      double[] wifiMaskCrosssections_AG_FreqMHz = { 0, 9, 11, 20, 30 };
      double[] wifiMaskCrosssections_N_HT20_MCS0_TO_MCS7_LOWERFREQ_PowerDB = { 0, 0, -20, -28, -45 };
      double[] wifiMaskCrosssections_N_HT20_MCS0_TO_MCS7_HIGHERFREQ_PowerDB = { 0, 0, -20, -28, -40 };
      double[] wifiMaskCrosssections_N_HTAC_MCS0_TO_MCS9_LOWERFREQ_PowerDB = { 0, 0, -20, -28, -40 };

      double[] wifiMaskCrosssections_N_HT20_FreqMHz = { 0, 9, 11, 20, 30 };
      // Both the N HT40 and AC HT40 cases below use this one.
      double[] wifiMaskCrosssections_N_HT40_FreqMHz = { 0, 19, 21, 40, 60 };
      double[] wifiMaskCrosssections_N_HT80_FreqMHz = { 0, 39, 41, 80, 120 };
      int i;
      switch (wifiMode)
      {
        case WLAN_MODE.WIFI_11AC_HT20:
          for (i = 0; i < 5; i++)
          {
            mask = new WIFI_MASK(wifiMaskCrosssections_N_HT20_FreqMHz[i],
                                wifiMaskCrosssections_N_HTAC_MCS0_TO_MCS9_LOWERFREQ_PowerDB[i]);
            wifi_mask.Add(mask);
          }
          break;
        case WLAN_MODE.WIFI_11AG:
          for (i = 0; i < 5; i++)
          {
            mask = new WIFI_MASK(wifiMaskCrosssections_AG_FreqMHz[i],
                                wifiMaskCrosssections_11AG_PowerDB[i]);
            wifi_mask.Add(mask);
          }
          break;
        case WLAN_MODE.WIFI_11B:
          for (i = 0; i < 5; i++)
          {
            mask = new WIFI_MASK(wifiMaskCrosssections_11B_FreqMHz[i],
                                   wifiMaskCrosssections_11B_PowerDB[i]);
            wifi_mask.Add(mask);
          }
          break;
        case WLAN_MODE.WIFI_11N_HT20:
          for (i = 0; i < 5; i++)
          {
            if (freqMhz < 2485)
            {
              mask = new WIFI_MASK(wifiMaskCrosssections_N_HT20_FreqMHz[i],
                                     wifiMaskCrosssections_N_HT20_MCS0_TO_MCS7_LOWERFREQ_PowerDB[i]);
            }
            else
            {
              mask = new WIFI_MASK(wifiMaskCrosssections_N_HT20_FreqMHz[i],
                                     wifiMaskCrosssections_N_HT20_MCS0_TO_MCS7_HIGHERFREQ_PowerDB[i]);
            }
            wifi_mask.Add(mask);
          }
          break;
        case WLAN_MODE.WIFI_MODE_N_HT40:
        case WLAN_MODE.WIFI_MODE_N_1T1R_HT40:
          for (i = 0; i < 5; i++)
          {
            if (freqMhz < 2485)
            {
              mask = new WIFI_MASK(wifiMaskCrosssections_N_HT40_FreqMHz[i],
                                     wifiMaskCrosssections_N_HT20_MCS0_TO_MCS7_LOWERFREQ_PowerDB[i]);
            }
            else
            {
              mask = new WIFI_MASK(wifiMaskCrosssections_N_HT40_FreqMHz[i],
                                     wifiMaskCrosssections_N_HT20_MCS0_TO_MCS7_HIGHERFREQ_PowerDB[i]);
            }
            wifi_mask.Add(mask);
          }
          break;
        case WLAN_MODE.WIFI_MODE_AC_HT40:
        case WLAN_MODE.WIFI_MODE_AC_1T1R_HT40:
          for (i = 0; i < 5; i++)
          {
            mask = new WIFI_MASK(wifiMaskCrosssections_N_HT40_FreqMHz[i],
                                    wifiMaskCrosssections_N_HTAC_MCS0_TO_MCS9_LOWERFREQ_PowerDB[i]);
            wifi_mask.Add(mask);
          }
          break;
        case WLAN_MODE.WIFI_MODE_AC_VHT80:
        case WLAN_MODE.WIFI_MODE_AC_VHT160:
        case WLAN_MODE.WIFI_MODE_AC_1T1R_VHT80:
        case WLAN_MODE.WIFI_MODE_AC_1T1R_VHT160:
          for (i = 0; i < 5; i++)
          {
            mask = new WIFI_MASK(wifiMaskCrosssections_N_HT80_FreqMHz[i],
                                    wifiMaskCrosssections_N_HTAC_MCS0_TO_MCS9_LOWERFREQ_PowerDB[i]);
            wifi_mask.Add(mask);
          }
          break;
      }

      if (wifi_mask.Count != 0)
      {
        wifiMask = wifi_mask;
      }
    }

    /// <summary>
    /// Transmit-quality values cached by MeasureEVM for the last capture: the DSSS fields from its
    /// 11b path, the OFDM fields from its other modes. GetEVMTxQuality and GetDsssPeakEvm only read
    /// them, so they reflect the latest MeasureEVM and read 0 before the first one. The method
    /// starts as the draft-standard method, which GetDsssPeakEvm scales by sqrt(2).
    /// </summary>
    DsssEvmMeasurementMethod txq_dsss_evmMeasurementMethod = DsssEvmMeasurementMethod.DSSS_DraftStd802_11_2012_05_1_Rev_Method;
    double txq_dsss_clockErrPPM;
    double txq_dsss_freqErrorPPM;
    double txq_dsss_phaseImb;
    double txq_dsss_ampErrDb;
    double txq_dsss_peakEvm;
    double txq_dsss_avgEvm;
    double txq_dsss_peakEvmPct;
    double txq_dsss_avgEvmPct;
    double txq_ofdm_clockErrPPM;
    double txq_ofdm_freqErrorPPM;
    double txq_ofdm_phaseImb;
    double txq_ofdm_ampErrDb;

    /// <summary>
    /// Returns the cached transmit-quality values in slot 0 of each array and leaves -999 in the
    /// others, choosing DSSS or OFDM by the mode of the last MeasureEVM rate. LO leakage is fetched
    /// from packet 1 of the current capture: field 12 of the DSSS EVM reply or field 4 of the OFDM
    /// one. Phase noise stays -999. The OFDM branch also parses every field of the flatness reply,
    /// so a non-numeric field there throws.
    /// </summary>
    public void GetEVMTxQuality(out double[] freqErrorPPM, out double[] phaseNoise, out double[] clockErrPPM, out double[] ampErrDb, out double[] loLeakage, out double[] phaseImbDeg)
    {
      int chainMaskStatus = 1;
      // -999 marks slots that are not measured; only slot 0 is filled with chain 0 results.
      freqErrorPPM = new double[] { -999, -999, -999, -999 };
      phaseNoise = new double[] { -999, -999, -999, -999 };
      clockErrPPM = new double[] { -999, -999, -999, -999 };
      ampErrDb = new double[] { -999, -999, -999, -999 };
      loLeakage = new double[] { -999, -999, -999, -999 };
      phaseImbDeg = new double[] { -999, -999, -999, -999 };
      WLAN_MODE wifiMode;
      double peakToAvg;
      getWifiMode(wlanRate, out wifiMode, out peakToAvg);

      if (chainMaskStatus == 1)
      {
        if (wifiMode == WLAN_MODE.WIFI_11B)
        {
          clockErrPPM[0] = txq_dsss_clockErrPPM;
          freqErrorPPM[0] = txq_dsss_freqErrorPPM;
          phaseImbDeg[0] = txq_dsss_phaseImb;
          ampErrDb[0] = txq_dsss_ampErrDb;

          //Get LO leakage from EVM
          string rspString = this.SendReceiveQuery("FETC:SRW:PACK:WLAN:DSSS:EVM? 1, 1");
          string[] rspFields = rspString.Split(',');
          tryParseResp(rspFields[12], "loLeakage", out loLeakage[0]);

          phaseNoise[0] = -999;
        }
        else
        {
          clockErrPPM[0] = txq_ofdm_clockErrPPM;
          freqErrorPPM[0] = txq_ofdm_freqErrorPPM;
          phaseImbDeg[0] = txq_ofdm_phaseImb;
          ampErrDb[0] = txq_ofdm_ampErrDb;
          phaseNoise[0] = -999;

          //Get LO leakage from EVM
          string rspString = this.SendReceiveQuery("FETC:SRW:PACK:WLAN:OFDM:EVM? 1,1");
          string[] rspFields = rspString.Split(',');

          //Get phase noise and Subcarrier Flatness:
          string rspStringSfl = this.SendReceiveQuery("FETC:SRW:PACK:WLAN:OFDM:AEVM? 1,1");
          string[] rspFieldsSfl = rspStringSfl.Split(',');
          double[] flattness = new double[rspFieldsSfl.Length];
          for (int i = 0; i < rspFieldsSfl.Length; i++)
          {
            tryParseResp(rspFieldsSfl[i], "rspFieldsSfl[" + i + "]", out flattness[i]);
          }

          //Set LO leakage from EVM
          tryParseResp(rspFields[4], "loLeakage", out loLeakage[0]);
        }
      }
      else
      {

        freqErrorPPM[0] = -999;
        phaseNoise[0] = -999;
        clockErrPPM[0] = -999;
        ampErrDb[0] = -999;
        phaseImbDeg[0] = -999;
      }
    }

    /// <summary>
    /// Not available on this tester; it always throws.
    /// </summary>
    public void GetNPacketEVMTxPower(WLAN_RATE rate, double chFreqMHz, ChainMask chainMask, double[] pathLossDB, ChannelEstimationOption chEstimationMethod, out double[][] powerPeakArray, out double[][] powerAvgArray, out double[][] evmAvgArray, out double[] evmDataMbArray)
    {
      WCNCustomException ex = new WCNCustomException("GetNPacketEVMTxPower not supported in Anritsu8870A");
      throw ex;
    }

    /// <summary>
    /// Always reports LDPC without asking the instrument.
    /// </summary>
    public void GetSignalCodingType(out CodingType codingType)
    {
      codingType = CodingType.LDPC;
    }

    /// <summary>
    /// Returns the arrays stored by the last MeasureMask by reference, not as copies. They are null
    /// before any MeasureMask and a single -999 after one that failed or did not capture.
    /// </summary>
    public void GetSpectrumTrace(out double[][] spectrumTrace, out double[] frequencyList, out double[] spectralMaskTrace)
    {
      spectrumTrace = new double[1][];
      spectrumTrace[0] = spectrumTraceArray[0];
      frequencyList = frequencyListArray;
      spectralMaskTrace = spectralMaskTraceArray;
    }

    /// <summary>
    /// Measures EVM, data rate and average power for chain 0 only. The order matters: store rate,
    /// frequency and loss in the fields, clear segments, apply mode settings, then level and
    /// trigger settings, enable power and EVM results, run the capture and check its status before
    /// fetching packet 1. Any other chain mask still sends the clear and mode commands but returns
    /// evm[0] = 999 and evmDataMb = -999 without capturing.
    /// </summary>
    public void MeasureEVM(WLAN_RATE rate, double chFreqMHz, double powerLevelDBm, ChainMask chainMask, double[] pathLossDB, double[] vsaTriggerLevelDB, ChannelEstimationOption chEstimationMethod, bool shortGuardInterval, ChainOrStream channelEVM, out double[] evm, out double evmDataMb, out double[] avgTxPower)
    {
      int chainMaskStatus = 0;
      // Only eChainMask0 enables a capture; every other value takes the placeholder branch.
      if (chainMask == ChainMask.eChainMask0) chainMaskStatus = 1;
      wlanRate = rate;
      wlanChFreqMHz = chFreqMHz;
      wlanPathLossDb = pathLossDB[0];
      // Every branch below replaces this placeholder with a measured rate or -999.
      evmDataMb = 999.99;

      evm = new double[4];
      evm = new double[] { -999, -999, -999, -999 };
      avgTxPower = new double[] { -999, -999, -999, -999 };


      WLAN_MODE wifiMode;

      double peakToAvg;
      getWifiMode(rate, out wifiMode, out peakToAvg);

      this.SendCommandCheckError("CONF:SRW:SEGM:CLE");
      ApplyMeasModeSetttings(wifiMode, rate, shortGuardInterval);

      if (chainMaskStatus == 1)
      {
        ApplyCommonVSASetting(chFreqMHz, powerLevelDBm, pathLossDB[0], vsaTriggerLevelDB[0], peakToAvg);
        this.SendCommandCheckError("CONF:SRW:SEL:WLAN:POW ON");
        this.SendCommandCheckError("CONF:SRW:SEL:WLAN:EVM ON");
        if (wifiMode == WLAN_MODE.WIFI_11B)
        {
          // Accepted analysis lengths are 3300 to 30250 chips inclusive; anything outside throws
          // before the capture starts.
          if (analysisLengthChips < 3300 || analysisLengthChips > 30250)
          {
            throw new WCNCustomException("Chip Analysis length should be less than 30250 and greater than 3300");
          }
          this.SendCommandCheckError("CONF:SRW:DSSS:CCTL " + analysisLengthChips);

          // Filter type goes out as its enum name and the BT value as plain text, both from
          // configured settings.
          this.SendCommandCheckError("CONF:SRW:WLB:FTYP " + filType.ToString());
          this.SendCommandCheckError("CONF:SRW:WLB:FBT " + filterBTGaussian);
          this.SendCommandCheckError("CONF:SRW:DSSS:CMET PREAMBLE_HDR");
          InitCheckCaptureComplete();
          string[] rspFields;
          // The status of the capture is checked first, so a bad capture throws before any result
          // is parsed.
          GetErrorCheckedResponse("FETC:SRW:CINF?", 9, wifiMode, out rspFields);
          //Get EVM 
          string rspString = this.SendReceiveQuery("FETC:SRW:PACK:WLAN:DSSS:EVM? 1,1");
          string[] rspFieldsEvm = rspString.Split(',');
          // DSSS EVM reply fields used here: 6 EVM, 7 average EVM %, 2 peak EVM, 3 peak EVM %, 8
          // frequency error, 10 phase imbalance, 11 amplitude error and 13 clock error; LO leakage
          // is read elsewhere from field 12.
          tryParseResp(rspFieldsEvm[6], "EVM", out evm[0]);

          tryParseResp(rspFieldsEvm[13], "txq_dsss_clockErrPPM", out txq_dsss_clockErrPPM);
          tryParseResp(rspFieldsEvm[8], "txq_dsss_freqErrorPPM", out txq_dsss_freqErrorPPM);
          tryParseResp(rspFieldsEvm[10], "txq_dsss_phaseImb", out txq_dsss_phaseImb);
          tryParseResp(rspFieldsEvm[11], "txq_dsss_ampErrDb", out txq_dsss_ampErrDb);
          // Runs after the capture, so it reads back the rate actually set on the instrument.
          GetRateInMbps(wifiMode, out evmDataMb);

          // Cache TxQuality information
          txq_dsss_avgEvm = evm[0];
          tryParseResp(rspFieldsEvm[7], "txq_dsss_avgEvmPct", out txq_dsss_avgEvmPct);
          tryParseResp(rspFieldsEvm[2], "txq_dsss_peakEvm", out txq_dsss_peakEvm);
          tryParseResp(rspFieldsEvm[3], "txq_dsss_peakEvmPct", out txq_dsss_peakEvmPct);
        }
        else
        {
          // LTSIGNAL, LTSEQUENCE and any unknown option all select long-training-sequence
          // estimation; only fullpacketEstimate selects full-packet estimation.
          switch (chEstimationMethod)
          {
            case ChannelEstimationOption.LTSIGNAL:       //use LTSequence channel Estimation
              this.SendCommandCheckError("CONF:SRW:OFDM:CEST LTSEQUENCE");
              break;

            case ChannelEstimationOption.LTSEQUENCE:
            default:
              this.SendCommandCheckError(":CONF:SRW:OFDM:CEST LTSEQUENCE");
              break;

            case ChannelEstimationOption.fullpacketEstimate:
              this.SendCommandCheckError("CONF:SRW:OFDM:CEST FULLPACKET");
              break;
          }

          InitCheckCaptureComplete();
          string[] rspFields;
          GetErrorCheckedResponse("FETC:SRW:CINF?", 9, wifiMode, out rspFields);
          //Get EVM
          string rspString = this.SendReceiveQuery("FETC:SRW:PACK:WLAN:OFDM:EVM? 1, 1");
          string[] rspFieldsEvm = rspString.Split(',');
          // OFDM EVM reply fields used here: 12 EVM, 5 clock error and 6 frequency error; phase
          // and amplitude imbalance are stored as -999 instead.
          tryParseResp(rspFieldsEvm[12], "EVM", out evm[0]);
          tryParseResp(rspFieldsEvm[5], "txq_ofdm_clockErrPPM", out txq_ofdm_clockErrPPM);
          tryParseResp(rspFieldsEvm[6], "txq_ofdm_freqErrorPPM", out txq_ofdm_freqErrorPPM);
          txq_ofdm_phaseImb = -999;                           // Anritsu does not report this
          txq_ofdm_ampErrDb = -999;                           // Anritsu does not report this
          GetRateInMbps(wifiMode, out evmDataMb);
        }
        // Reads the average power from the same capture; this relies on the power result having
        // been switched on above.
        GetRMSPower(chainMaskStatus, out avgTxPower[0]);
      }
      else
      {
        evm[0] = 999;
        evmDataMb = -999;
      }
    }

    /// <summary>
    /// Captures chain 0 with EVM and spectrum-graph results on, rebuilds the spectrum from the
    /// graph reply and scores it with VerifyPowerMask. Slot 0 of violationPct receives the
    /// violation percentage, margins[0] eight worst margins (four negative-side segments, then four
    /// positive) and frequencies[0] their absolute frequencies in MHz. The guard interval is always
    /// set long here. For other chain masks nothing is captured and margins[0] stays null.
    /// </summary>
    public void MeasureMask(WLAN_RATE rate, double chFreqMHz, double powerLevelDBm, ChainMask chainMask, double[] pathLossDB,
                  double[] vsaTriggerLevelDB, bool shortGuardInterval, WLAN_P_TRANSMIT_POWER_CLASS txPowerClass11p, out double[] violationPct, out double[] avgTxPower, out double[][] margins, out double[][] frequencies)
    {
      violationPct = new double[] { -999, -999, -999, -999 };
      avgTxPower = new double[] { -999, -999, -999, -999 };
      margins = new double[4][];
      frequencies = new double[4][];
      // Resetting the trace fields first means GetSpectrumTrace returns placeholders, not an
      // earlier run's data, after a failed or skipped measurement.
      spectrumTraceArray[0] = new double[] { -999 };
      frequencyListArray = new double[] { -999 };
      spectralMaskTraceArray = new double[] { -999 };
      try
      {
        int chainMaskStatus = 0;
        if (chainMask == ChainMask.eChainMask0) chainMaskStatus = 1;
        wlanPathLossDb = pathLossDB[0];
        wlanChFreqMHz = chFreqMHz;
        WLAN_MODE wifiMode;
        double peakToAvg;
        getWifiMode(rate, out wifiMode, out peakToAvg);
        this.SendCommandCheckError("CONF:SRW:SEGM:CLE");
        ApplyMeasModeSetttings(wifiMode, rate, false);
        this.SendCommandCheckError("CONF:SRW:SEL:WLAN:EVM ON");
        this.SendCommandCheckError("CONF:SRW:SEL:WLAN:SPEC:GRAP ON");
        if (chainMaskStatus == 1)
        {
          ApplyCommonVSASetting(chFreqMHz, powerLevelDBm, pathLossDB[0], vsaTriggerLevelDB[0], peakToAvg);

          if (wifiMode == WLAN_MODE.WIFI_11B)
          {
            if (analysisLengthChips < 3300 || analysisLengthChips > 30250)
            {
              throw new WCNCustomException("Chip Analysis length should be less than 30250 and greater than 3300");
            }
            this.SendCommandCheckError("CONF:SRW:DSSS:CCTL " + analysisLengthChips);

            this.SendCommandCheckError("CONF:SRW:WLB:FTYP " + filType.ToString());
            this.SendCommandCheckError("CONF:SRW:WLB:FBT " + filterBTGaussian);
            this.SendCommandCheckError("CONF:SRW:DSSS:CMET PREAMBLE_HDR");
          }

          InitCheckCaptureComplete();
          string[] rspFields;
          GetErrorCheckedResponse("FETC:SRW:CINF?", 9, wifiMode, out rspFields);

          // Graph reply layout: field 4 is the span, field 5 the point count and the points start
          // at field 6. Bins are spaced evenly around 0: a 40e6 span with 400 points starts at
          // -20e6 with a 1e5 step, so the last bin is 19.9e6. VerifyPowerMask divides these values
          // by 1e6, so the span is treated as Hz.
          string rspString = this.SendReceiveQuery("FETC:SRW:PACK:WLAN:SPEC:GRAP:ASC? 1,1");
          string[] rspFieldsSpec = rspString.Split(',');
          int specPointCounts;
          if (!int.TryParse(rspFieldsSpec[5], out specPointCounts))
          {
            throw new WCNCustomException("Attempted conversion of specPointCounts value =" + rspFieldsSpec[5] + "failed.");
          }
          double specBW = 0;
          tryParseResp(rspFieldsSpec[4], "specBW", out specBW);
          double startFreq = specBW / 2 * -1;
          // A point count of 0 gives empty buffers, and VerifyPowerMask then fails on its first
          // frequency lookup.
          double stepSize = specBW / specPointCounts;

          double[] bufferRealY = new double[specPointCounts];
          double[] freqBuffer = new double[specPointCounts];
          for (int i = 0; i < specPointCounts; i++)
          {
            tryParseResp(rspFieldsSpec[i + 6], "bufferRealY[i]", out bufferRealY[i]);
            freqBuffer[i] = startFreq + stepSize * i;
          }

          double[] spectrum;
          double[] spectrumFreqs;
          double[] mask;
          double[] maskFreqs;
          double[] margin_pos;
          double[] margin_neg;
          double[] freq_margin_pos;
          double[] freq_margin_neg;
          bool maskPass;
          VerifyPowerMask(freqBuffer, bufferRealY, wifiMode, chFreqMHz, out maskPass, out violationPct[0],
                              out margin_pos, out margin_neg, out freq_margin_pos, out freq_margin_neg,
                              out spectrum, out spectrumFreqs, out mask, out maskFreqs);
          spectrumTraceArray[0] = spectrum;
          frequencyListArray = spectrumFreqs;
          spectralMaskTraceArray = mask;

          // fill margins and frequencies
          margins[0] = new double[margin_neg.Length + margin_pos.Length];
          margin_neg.CopyTo(margins[0], 0);
          margin_pos.CopyTo(margins[0], margin_neg.Length);
          frequencies[0] = new double[freq_margin_neg.Length + freq_margin_pos.Length];
          freq_margin_neg.CopyTo(frequencies[0], 0);
          freq_margin_pos.CopyTo(frequencies[0], freq_margin_pos.Length);
        }
      }
      catch (Exception e)
      {
        // Every failure, the VerifyPowerMask and capture errors included, is rethrown with the
        // full text of the original exception.
        WCNCustomException ex = new WCNCustomException("MeasureMask() failed - Anritsu8870A:" + e.ToString());
        throw ex;
      }
    }
    /// <summary>
    /// Measures peak and average burst power of packet 1 for chain 0 and adds the path loss back to
    /// both. Only slot 0 is filled; the other slots, and slot 0 for other chain masks, stay 0
    /// rather than -999.
    /// </summary>
    public void MeasurePower(WLAN_RATE rate, double chFreqMHz, double powerLevelDBm, ChainMask chainMask, TriggerType triggerType, double[] pathLossDB,
                    double[] vsaTriggerLevelDB, bool shortGuardInterval, out double[] powerAvEachBurst, out double[] powerPkEachBurst)
    {
      int chainMaskStatus = 0;
      if (chainMask == ChainMask.eChainMask0) chainMaskStatus = 1;

      powerAvEachBurst = new double[4];
      powerPkEachBurst = new double[4];
      wlanPathLossDb = pathLossDB[0];
      wlanChFreqMHz = chFreqMHz;

      WLAN_MODE wifiMode;
      double peakToAvg;
      getWifiMode(rate, out wifiMode, out peakToAvg);

      this.SendCommandCheckError("CONF:SRW:SEGM:CLE");
      ApplyMeasModeSetttings(wifiMode, rate, shortGuardInterval);

      if (chainMaskStatus == 1)
      {
        ApplyCommonVSASetting(chFreqMHz, powerLevelDBm, pathLossDB[0], vsaTriggerLevelDB[0], peakToAvg);
        this.SendCommandCheckError("CONF:SRW:SEL:WLAN:POW ON");
        InitCheckCaptureComplete();
        string[] rspFields;

        GetErrorCheckedResponse("FETC:SRW:CINF?", 9, wifiMode, out rspFields);
        //Get Power

        string rspString = this.SendReceiveQuery("FETC:SRW:PACK:WLAN:POW? 1,1");
        string[] rspFieldsPwr = rspString.Split(',');
        // Power reply fields: 4 peak and 5 average; GetRMSPower reads the same field 5.
        tryParseResp(rspFieldsPwr[4], "powerPkEachBurst", out powerPkEachBurst[0]);
        powerPkEachBurst[0] += wlanPathLossDb;
        tryParseResp(rspFieldsPwr[5], "powerAvEachBurst", out powerAvEachBurst[0]);
        powerAvEachBurst[0] += wlanPathLossDb;
      }
    }

    /// <summary>
    /// Returns LO leakage and subcarrier flatness margin for chain 0. 11b gets only LO leakage,
    /// with carrier and margin set to 0. OFDM modes fetch the flatness reply, check that its guard
    /// entries are zero, cut out the active block including DC, build limits with createLimitArray
    /// and scan for the worst carrier. A negative flatnessMargin is the dB by which a limit was
    /// exceeded at carrierNumber; a positive one is the smallest distance to a limit when none was
    /// exceeded.
    /// </summary>
    public void MeasureSpectrum(WLAN_RATE rate, double chFreqMHz, double powerLevelDBm, ChainMask chainMask, double[] pathLossDB, double[] vsaTriggerLevelDB, bool shortGuardInterval,
                out double[] spectrumPower, out int[] carrierNumber, out double[] flatnessMargin, out double[] loLeakage)
    {
      int chainMaskStatus = 0;
      if (chainMask == ChainMask.eChainMask0) chainMaskStatus = 1;

      carrierNumber = new int[] { -999, -999, -999, -999 };
      flatnessMargin = new double[] { -999, -999, -999, -999 };
      spectrumPower = new double[] { -999, -999, -999, -999 };
      loLeakage = new double[] { -999, -999, -999, -999 };
      // Fixed to LTSIGNAL, so the OFDM path below always selects long-training-sequence
      // estimation.
      ChannelEstimationOption chEstimationMethod = ChannelEstimationOption.LTSIGNAL;
      wlanPathLossDb = pathLossDB[0];
      wlanChFreqMHz = chFreqMHz;
      WLAN_MODE wifiMode;
      double peakToAvg;
      getWifiMode(rate, out wifiMode, out peakToAvg);
      this.SendCommandCheckError("CONF:SRW:SEGM:CLE");
      ApplyMeasModeSetttings(wifiMode, rate, shortGuardInterval);
      this.SendCommandCheckError("CONF:SRW:SEL:WLAN:EVM ON");
      this.SendCommandCheckError("CONF:SRW:SEL:WLAN:SPEC:GRAP ON");

      if (chainMaskStatus == 1)
      {
        ApplyCommonVSASetting(chFreqMHz, powerLevelDBm, pathLossDB[0], vsaTriggerLevelDB[0], peakToAvg);
        if (wifiMode == WLAN_MODE.WIFI_11B)
        {
          //DSSS - no Channel Estimation
          if (analysisLengthChips < 3300 || analysisLengthChips > 30250)
          {
            throw new WCNCustomException("Chip Analysis length should be less than 30250 and greater than 3300");
          }
          this.SendCommandCheckError("CONF:SRW:DSSS:CCTL " + analysisLengthChips);

          this.SendCommandCheckError("CONF:SRW:WLB:FTYP " + filType.ToString());
          this.SendCommandCheckError("CONF:SRW:WLB:FBT " + filterBTGaussian);
          this.SendCommandCheckError("CONF:SRW:DSSS:CMET PREAMBLE_HDR");
          InitCheckCaptureComplete();
          string[] rspFields;
          GetErrorCheckedResponse("FETC:SRW:CINF?", 9, wifiMode, out rspFields);
          //Get LO Leakage from EVM
          string rspString = this.SendReceiveQuery("FETC:SRW:PACK:WLAN:DSSS:EVM? 1, 1");
          string[] rspFieldsEvm = rspString.Split(',');

          tryParseResp(rspFieldsEvm[12], "loLeakage", out loLeakage[0]);

          //Flatness not supported
          carrierNumber[0] = 0;
          flatnessMargin[0] = 0;


        }
        else
        {
          //OFDM - Channel Estimation
          switch (chEstimationMethod)
          {
            case ChannelEstimationOption.LTSIGNAL:       //use LTSequence channel Estimation
              this.SendCommandCheckError("CONF:SRW:OFDM:CEST LTSEQUENCE");
              break;

            case ChannelEstimationOption.LTSEQUENCE:
            default:
              this.SendCommandCheckError(":CONF:SRW:OFDM:CEST LTSEQUENCE");
              break;

            case ChannelEstimationOption.fullpacketEstimate:
              this.SendCommandCheckError("CONF:SRW:OFDM:CEST FULLPACKET");
              break;
          }
          InitCheckCaptureComplete();
          string[] rspFields;
          GetErrorCheckedResponse("FETC:SRW:CINF?", 9, wifiMode, out rspFields);

          //Get EVM
          string rspStringEvm = this.SendReceiveQuery("FETC:SRW:PACK:WLAN:OFDM:EVM? 1,1");
          string[] rspFieldsEvm = rspStringEvm.Split(',');

          //Get subcarrier flatness :
          string rspString = this.SendReceiveQuery("FETC:SRW:PACK:WLAN:OFDM:AEVM? 1,1");
          string[] rspFieldsSfl = rspString.Split(',');
          double[] sflArray = new double[rspFieldsSfl.Length];
          for (int k = 0; k < rspFieldsSfl.Length; k++)
          {
            tryParseResp(rspFieldsSfl[k], "rspFieldsSfl[" + k + "]", out sflArray[k]);
          }

          //get LO leak
          tryParseResp(rspFieldsEvm[4], "loLeakage", out loLeakage[0]);

          //get number of CARRIERS:

          int numSubCarriers = 0;
          // Field 5 of the flatness reply holds the subcarrier count N on which the index
          // arithmetic below rests.
          if (!int.TryParse(rspFieldsSfl[5], out numSubCarriers))
          {
            throw new WCNCustomException("Attempted conversion of numSubCarriers value =" + rspFieldsSfl[5] + "failed.");
          }

          //get number of data carriers spectral flatness is calculated for
          int dataCarriersOnly;
          // Active block length: N-11 for 11ag and the 40, 80 and 160 MHz modes, N-7 for 20 MHz
          // 11n and 11ac; with N = 64 that is 53 or 57.
          switch (wifiMode)
          {
            case WLAN_MODE.WIFI_11AG:
              dataCarriersOnly = numSubCarriers - 11;
              break;

            case WLAN_MODE.WIFI_11N_HT20:
            case WLAN_MODE.WIFI_11AC_HT20:
              dataCarriersOnly = numSubCarriers - 7;
              break;

            case WLAN_MODE.WIFI_MODE_N_HT40:
            case WLAN_MODE.WIFI_MODE_N_1T1R_HT40:
            case WLAN_MODE.WIFI_MODE_AC_HT40:
            case WLAN_MODE.WIFI_MODE_AC_1T1R_HT40:
            case WLAN_MODE.WIFI_MODE_AC_VHT80:
            case WLAN_MODE.WIFI_MODE_AC_1T1R_VHT80:
            case WLAN_MODE.WIFI_MODE_AC_VHT160:
            case WLAN_MODE.WIFI_MODE_AC_1T1R_VHT160:
              dataCarriersOnly = numSubCarriers - 11;
              break;

            default:
              dataCarriersOnly = 0;
              throw new WCNCustomException("Not a valid WlanMode for spectral flatness calculations");

          }

          double[] activeSFlArray = new double[dataCarriersOnly];
          // Start index 12 skips 6 header fields and the 6 left guard entries checked by
          // VerifySflArray, and start 10 skips 6 and 4. Each copy ends just before the right guard
          // entries.
          switch (wifiMode)
          {
            case WLAN_MODE.WIFI_11AG:
              VerifySflArray(sflArray, numSubCarriers, 5, 4);
              Array.Copy(sflArray, 12, activeSFlArray, 0, numSubCarriers - 11);     //Removes 11 guard subcarriers and 1 center (DC) Subcarrier
              break;

            case WLAN_MODE.WIFI_11N_HT20:
            case WLAN_MODE.WIFI_11AC_HT20:
              VerifySflArray(sflArray, numSubCarriers, 3, 2);
              Array.Copy(sflArray, 10, activeSFlArray, 0, numSubCarriers - 7);      //Removes 7 guard subcarriers and 1 center (DC) Subcarrier

              break;

            case WLAN_MODE.WIFI_MODE_N_HT40:
            case WLAN_MODE.WIFI_MODE_N_1T1R_HT40:
            case WLAN_MODE.WIFI_MODE_AC_HT40:
            case WLAN_MODE.WIFI_MODE_AC_1T1R_HT40:
            case WLAN_MODE.WIFI_MODE_AC_VHT80:
            case WLAN_MODE.WIFI_MODE_AC_1T1R_VHT80:
            case WLAN_MODE.WIFI_MODE_AC_VHT160:
            case WLAN_MODE.WIFI_MODE_AC_1T1R_VHT160:
              VerifySflArray(sflArray, numSubCarriers, 5, 4);
              Array.Copy(sflArray, 12, activeSFlArray, 0, numSubCarriers - 11);     //Removes 11 guard subcarriers and 1 center (DC) Subcarrier

              break;

            default:
              dataCarriersOnly = 0;
              throw new WCNCustomException("Not a valid WlanMode for spectral flatness calculations");

          }

          // These allocations are replaced by the arrays createLimitArray returns through its out
          // parameters.
          double[] lowLimitArray = new double[activeSFlArray.Length];
          double[] upperLimitArray = new double[activeSFlArray.Length];
          createLimitArray(wifiMode, activeSFlArray, out lowLimitArray, out upperLimitArray);

          int i = 0;
          double pos_min = 999, neg_min = 999;
          int pos_min_num = 0, neg_min_num = 0;
          double pos_max = 0, neg_max = 0;
          int pos_max_num = 0, neg_max_num = 0;
          // Carrier indices are centred on DC: with 53 active entries the first is -26, since
          // integer division truncates toward zero, and the middle entry, index 26, is carrier 0.
          int dataCarrierIndex = (activeSFlArray.Length * -1) / 2;
          for (i = 0; i < activeSFlArray.Length; i++)
          {
            // Entries above 1000 are not scored but still advance the carrier index, so later
            // carriers keep their numbers.
            if (activeSFlArray[i] > 1000)
            {
              dataCarrierIndex++;
              continue;
            }

            // Decided from the mode's name: names containing HT40 or HT80, VHT80 included, skip
            // carriers -1, 0 and 1, while VHT160 names contain neither and skip only DC.
            bool wideBand = wifiMode.ToString().Contains("HT40") || wifiMode.ToString().Contains("HT80");
            bool skipCarrier;
            if (wideBand)
            {
              // skip DC and its neighbouring sub carriers
              skipCarrier = (dataCarrierIndex == -1 || dataCarrierIndex == 0 || dataCarrierIndex == 1);
            }
            else
            {
              // skip DC
              skipCarrier = (dataCarrierIndex == 0);
            }

            if (!skipCarrier)
            {
              // Against the upper limit, a negative upper-minus-value is an overshoot, and the
              // most negative one is kept in neg_max; otherwise the smallest headroom is kept in
              // neg_min. E.g. an upper limit of 2 dB and a value of 3 dB give -1 dB.
              double diff_pos = Math.Abs(upperLimitArray[i] - activeSFlArray[i]);
              double diff_neg = upperLimitArray[i] - activeSFlArray[i];
              if (diff_neg < 0)
              {
                if (diff_neg < neg_max)
                {
                  neg_max = diff_neg;
                  neg_max_num = dataCarrierIndex;
                }
              }
              else if (diff_pos < neg_min)
              {
                neg_min = diff_pos;
                neg_min_num = dataCarrierIndex;
              }
              // Against the lower limit, a positive lower-minus-value means the carrier is too
              // low, and the largest is kept in pos_max; otherwise the smallest headroom is kept
              // in pos_min.
              diff_pos = Math.Abs(lowLimitArray[i] - activeSFlArray[i]);
              diff_neg = lowLimitArray[i] - activeSFlArray[i];
              if (diff_neg > 0)
              {
                if (diff_neg > pos_max)
                {
                  pos_max = diff_neg;
                  pos_max_num = dataCarrierIndex;
                }
              }
              else if (diff_pos < pos_min)
              {
                pos_min = diff_pos;
                pos_min_num = dataCarrierIndex;
              }
            }
            dataCarrierIndex++;
          }
          // With no violation on either side the smaller headroom is reported, and a tie goes to
          // the upper-limit side. If every carrier was skipped, both start values of 999 remain
          // and 999 is reported for carrier 0.
          if (pos_max == 0 && neg_max == 0)
          {
            if (pos_min < neg_min)
            {
              flatnessMargin[0] = pos_min;
              carrierNumber[0] = pos_min_num;
            }
            else
            {
              flatnessMargin[0] = neg_min;
              carrierNumber[0] = neg_min_num;
            }

          }
          else if (Math.Abs(pos_max) > Math.Abs(neg_max))
          {

            flatnessMargin[0] = -1 * pos_max;
            carrierNumber[0] = pos_max_num;

          }
          else
          {

            flatnessMargin[0] = neg_max;
            carrierNumber[0] = neg_max_num;
          }

        }

      }
      else
      {
        carrierNumber[0] = -999;
        flatnessMargin[0] = -999;
        loLeakage[0] = -999;

      }
    }

    /// <summary>
    /// Returns the peak EVM percentage cached by the last 11b MeasureEVM. With the default
    /// draft-standard method it is multiplied by sqrt(2), so 10% becomes about 14.14%.
    /// </summary>
    public void GetDsssPeakEvm(out double peakEvmPct)
    {
      peakEvmPct = txq_dsss_peakEvmPct;
      if (txq_dsss_evmMeasurementMethod == DsssEvmMeasurementMethod.DSSS_DraftStd802_11_2012_05_1_Rev_Method)
      {
        peakEvmPct = peakEvmPct * Math.Sqrt(2);   // need to apply sqrt(2) peak Vector correction - see spec
      }
    }

    /// <summary>
    /// Only changes how GetDsssPeakEvm scales the cached value; nothing is sent to the instrument.
    /// </summary>
    public void SetDsssPeakEvmMeaurementMethod(DsssEvmMeasurementMethod method)
    {
      txq_dsss_evmMeasurementMethod = method;
    }

    public void GetRMSPower(int indexMIMO, out double evmRmsPowerDBm)
    {
      WLAN_MODE wifiMode;
      double peakToAvg;
      getWifiMode(this.wlanRate, out wifiMode, out peakToAvg);
      if (indexMIMO == 1)
      {
        string rspString = this.SendReceiveQuery("FETC:SRW:PACK:WLAN:POW? 1,1");

        string[] rspFields = rspString.Split(',');
        evmRmsPowerDBm = System.Convert.ToDouble(rspFields[5]);
        evmRmsPowerDBm = evmRmsPowerDBm + wlanPathLossDb;
      }
      else
      {
        evmRmsPowerDBm = -999;
      }
    }

    /// <summary>
    /// Sets the generator up for chain 0 to play the rate's waveform file. It deletes all loaded
    /// waveforms, loads a fixed pattern file and the configured file, waits for the load, then
    /// programs a sequence with the fixed pattern in slots 1 and 3 and the rate waveform in slot 2.
    /// Failures inside are rethrown as WCNCustomException with the original text, and other chain
    /// masks throw at once.
    /// </summary>
    public void SetVSGModulation(WLAN_RATE rate, ChainMask chainMask)
    {
      if (chainMask == ChainMask.eChainMask0)
      {
        try
        {
          continuous = false;
          this.SendCommandCheckError("SOUR:GPRF:GEN:MODE NORMAL");
          // The config key is the rate enum name, e.g. RATE_11A_54_MBPS.
          string waveFilename = GetWavefileName(rate.ToString());
          // Stored because the sequence slot 2 selection below refers to the same file.
          this.waveFile = waveFilename;
          this.SendCommandCheckError("SOUR:GPRF:GEN:ARB:WAV:DEL:ALL");
          this.WriteString("*WAI"); //Suggested in Scpi manual for Agilent connectivity
          this.SendCommandCheckError("SOUR:GPRF:GEN:ARB:FILE:LOAD \"ZERO_200000000Hz_100000p\"");
          this.WriteString("*WAI");
          this.SendCommandCheckError("SOUR:GPRF:GEN:ARB:FILE:LOAD \"" + waveFilename + "\"");
          this.WriteString("*WAI");
          string waveFileLoadState = "7";
          // Polls as long as the load state reads "7"; any other reply ends the loop, and only "0"
          // is accepted as a completed load.
          while (waveFileLoadState == "7")
          {
            waveFileLoadState = this.SendReceiveQuery("SOUR:GPRF:GEN:ARB:FILE:LOAD? \"" + waveFilename + "\"");
          }
          if (waveFileLoadState != "0")
          {
            throw new WCNCustomException("waveform file not loaded successfully,error code: " + waveFileLoadState);
          }

          this.SendCommandCheckError("SOUR:GPRF:GEN:SEQ:REIN OFF");
          this.SendCommandCheckError("SOUR:GPRF:GEN:STAT OFF");
          this.SendCommandCheckError("SOUR:GPRF:GEN:BBM CW");
          this.SendCommandCheckError("SOUR:GPRF:GEN:RFS:LEV -120DBM");

          this.SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:GEN:SST 1, 1, 2");
          this.SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:GEN:GOTO 1, 1");
          this.SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:ENDC 1,1,TRIGGER");
          this.SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:ENDC 1,2,SNUMBER");
          this.SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:TRIG:SOUR 1,1,WFGEND");
          this.SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:TRIG:SOUR 1,2,WFGEND");
          this.SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:TRIG:DEL 1,1,0.000");
          this.SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:TRIG:DEL 1,2,0.000");
          this.SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:NSLC 1,1,NSEGMENT");
          this.SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:NSLC 1,2,LOOP");
          this.SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:BBM 1,1,ARB");
          this.SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:BBM 1,2,ARB");
          this.SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:WCTR 1,1,OFF");
          this.SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:WCTR 1,2,OFF");
          this.SendCommandCheckError("SOUR:GPRF:GEN:SEQ:WAV:GEN:DM:POL 1,NORMAL");
          this.SendCommandCheckError("SOUR:GPRF:GEN:SEQ:RX:LEV 1, 2,-120DBM");
          this.SendCommandCheckError("SOUR:GPRF:GEN:SEQ:WAV:PATT:SEL 1,1,'ZERO_200000000Hz_100000p',1");
          this.SendCommandCheckError("SOUR:GPRF:GEN:SEQ:WAV:ENDC 1,1,REPEAT");
          this.SendCommandCheckError("SOUR:GPRF:GEN:SEQ:WAV:IREP 1,1,300");
          this.SendCommandCheckError("SOUR:GPRF:GEN:SEQ:WAV:GETR 1,1,OFF");
          this.SendCommandCheckError("SOUR:GPRF:GEN:SEQ:WAV:PATT:SEL 1,3,'ZERO_200000000Hz_100000p',1");
          this.SendCommandCheckError("SOUR:GPRF:GEN:SEQ:WAV:ENDC 1,3,REPEAT");
          this.SendCommandCheckError("SOUR:GPRF:GEN:SEQ:WAV:GETR 1,3,OFF");
          this.SendCommandCheckError("SOUR:GPRF:GEN:SEQ:WAV:PATT:DEL 1, 4");
          this.SendCommandCheckError("SOUR:GPRF:GEN:SEQ:COMB:PATT 1, 1");
          this.SendCommandCheckError("SOUR:GPRF:GEN:SEQ:WAV:PATT:SEL 1,2,'" + this.waveFile + "',1");
          this.SendCommandCheckError("SOUR:GPRF:GEN:SEQ:WAV:ENDC 1,2,REPEAT");
          this.SendCommandCheckError("SOUR:GPRF:GEN:SEQ:WAV:GETR 1,2,ON");
        }
        catch (Exception e)
        {
          WCNCustomException ex = new WCNCustomException("SetVSGModulation() failed: " + e.ToString());
          throw ex;
        }
      }
      else
      {
        WCNCustomException ex1 = new WCNCustomException(string.Format("MIMO measurements are not supported on this driver\n"));
        throw ex1;
      }
    }

    /// <summary>
    /// Accepts only FECCodingType false and STBC disabled; anything else throws, and nothing is
    /// sent to the instrument.
    /// </summary>
    public void SetVSGModulationMode(bool FECCodingType, STBC_Enable STBC)
    {
      //bool FECCodingType - should be never use LDPC FOR THIS TESTER
      // STBC should always be disabled.
      if (FECCodingType == true || STBC > STBC_Enable.STBC_Disabled)
      {
        throw new WCNCustomException("Anritsu8870A : FECCodingType is not set to true or STBC Enabled\n");
      }
    }

    /// <summary>
    /// Not available on this tester; it always throws.
    /// </summary>
    public void SetupVSAForDelayedCapture(WLAN_RATE rate, double chFreqMHz, double powerLevelDBm, double[] pathLossDB,
                                  double[] vsaTriggerLevelDB, ChainMask chainMask, double captureTimeSecs, double offsetSec, double timeoutSec)
    {
      WCNCustomException ex = new WCNCustomException("SetupVSAForDelayedCapture not supported in Anritsu8870A");
      throw ex;
    }

    /// <summary>
    /// Not available on this tester; it always throws.
    /// </summary>
    public void VSASetCaptureTime(double captureTime)
    {
      WCNCustomException ex = new WCNCustomException("VSASetCaptureTime not supported in Anritsu8870A");
      throw ex;
    }

    //! Set VSG carrier frequency and level for both via chainMask
    public void VSGSet(double chFreqMHz, double[] signalLeveldBm)
    {
      // Forwards the frequency and only the first entry of signalLeveldBm to the base
      // implementation.
      base.VSGSet(chFreqMHz, signalLeveldBm[0]);
    }
    #endregion

    /// <summary>
    /// Returns a new default Capabilities on every call without asking the instrument.
    /// </summary>
    public Capabilities getCapabilities()
    {
      Capabilities caps = new Capabilities(); // by default return an empty caps object
      return caps;
    }

    /// <summary>
    /// Always throws, so it never returns a value.
    /// </summary>
    public bool SetMacAddress1(byte[] macAddr)
    {
      throw new WCNCustomException("This test instrument does not support MAC address override.");
    }

    public void BlockerModeOn()
    {
      // The Anritsu does not verify Block functionality during advance calibration, at this time there is no work around for this tester.
      return;
    }
    public void BlockerModeOff()
    {
      // The Anritsu does not verify Block functionality during advance calibration, at this time there is no work around for this tester.
      return;
    }
    /// <summary>
    /// Chain 0 is the only chain this class captures or generates on, so it is also the chain
    /// reported for blocker use.
    /// </summary>
    private ChainMask DEFAULT_BLOCKER_CHAIN_MASK = ChainMask.eChainMask0;

    public ChainMask GetBlockerChainMask()
    {
      return DEFAULT_BLOCKER_CHAIN_MASK;
    }

    /// <summary>
    /// Not available on this tester; it always throws.
    /// </summary>
    public bool MeasureCWFreqErr(double chFreqMHz, double powerLevelDBm, double[] pathLossDB, uint chainMask, out double FreqErrHz)
    {
      throw new WCNCustomException("MeasureCWFreqErr not supported in MT8870A");
    }

    /// <summary>
    /// The port mask is ignored; only the coding and STBC checks of SetVSGModulationMode run.
    /// </summary>
    public void SetVsgModulationModePortMask(uint vsgPortMask, bool FECCodingType, STBC_Enable STBC)
    {
      SetVSGModulationMode(FECCodingType, STBC);
    }

    /// <summary>
    /// Always throws on this tester.
    /// </summary>
    public void SetVsgModulationPortMask(uint vsgPortMask, WLAN_RATE rate)
    {
      throw new WCNCustomException("SetVsgModulationPortMask() for multi-port is only supported in the SCPI protocol.");
    }

    /// <summary>
    /// Always throws on this tester, whatever the port mask.
    /// </summary>
    public void VsgSetPortMask(uint vsgPortMask, double frequencyMHz, double[] signalLeveldBm)
    {
      throw new WCNCustomException("VsgSetPortMask() for multi-port is only supported in the SCPI protocol.");
    }

    /// <summary>
    /// Always throws on this tester, as the single-frequency overload does.
    /// </summary>
    public void VsgSetPortMask(uint vsgPortMask, double[] frequencyMHz, double[] signalLeveldBm)
    {
      throw new WCNCustomException("VsgSetPortMask() for multi-port is only supported in the SCPI protocol.");
    }
  }

}
