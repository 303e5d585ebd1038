/*
 * Drives a spectrum analyzer over the IEEE 488 link inherited from IEEE488Instrument by writing
 * command strings with WriteString and reading replies with ReadString, ReadDouble or ReadInteger.
 * WCDMA and GSM configuration methods first query the selected application with INST:SEL? and
 * switch it when needed. They then select a measurement with a CONF command and send its settings.
 * The Measure methods send READ queries, split the comma-separated reply and pick values by fixed
 * field positions, throwing InstrumentException when the reply has too few fields. The object
 * keeps no state of its own: application, measurement and device settings all persist in the
 * instrument between calls.
 */
using System;
using RALNOZA.TILib.CustomException;
using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.SpectrumAnalyzer;


namespace RALNOZA.TILib.SpectrumAnalyzer
{
  /// <summary>
  /// Implements the WCDMA, GSM and channel-power analyzer interfaces; every instrument exchange
  /// goes through the inherited write and read methods.
  /// </summary>
  public class SA_HPE4406A:IEEE488Instrument,ISpectrumAnalyzer_WCDMA,ISpectrumAnalyzer_GSM,ISpectrumAnalyzer_ChannelPowerMeasurement
  {
    #region ISpectrumAnalyzer Members
    /// <summary>
    /// Fixed capability values returned regardless of instrument state; no setter in this class
    /// checks its arguments against them.
    /// </summary>
    public double MinFreqRange
    {
      get { return 7; }
    }

    public double MaxFreqRange
    {
      get { return 4000; }
    }

    public double MaxRefLevel
    {
      get { return 30; }
    }

    public string Header
    {
      get { return "SA_HPE4406A: "; }
    }
    /// <summary>
    /// Returns whether the reply to INST:SEL? contains WCDMA, compared in upper case. When it does,
    /// it also sends :RAD:DEV MS, so every passing check resets the device type to MS. That
    /// includes the checks made by the WCDMA config methods and by SetRefLevel.
    /// </summary>
    bool IsInWCDMAMode()
    {
      this.WriteString("INST:SEL?");
      string resp = this.ReadString();
      if(!(resp.ToUpper().Contains("WCDMA")))
      {
        return false;
      }
      this.WriteString(":RAD:DEV MS");
      return true;
    }
    public SAACPResult MeasureWCDMAACP()
    {
      SAACPResult results = new SAACPResult();
      this.WriteString("READ:ACP?");
      string resultStr = this.ReadString();
      // Removes the literal two-character text sequences backslash-n and backslash-r from the
      // reply before splitting; the same clean-up is repeated in every Measure method.
      resultStr = resultStr.Replace("\\n", "").Replace("\\r", "");
      string[] resultList = resultStr.Split(',');
      // The loop below reads up to field 23 (7 + 4*4 for the fifth offset), so 24 fields is the
      // smallest reply that can be parsed.
      if( resultList.GetLength(0) < 24)
      {
        throw new InstrumentException("Incomplete response string from HPE4406A.");
      }
      int index;
      // Field 1 is taken as the main channel power.
      results.mainChannelPower = Convert.ToDouble( resultList[1]);
      results.negOffsetAbsPwr = new double[5];
      results.negOffsetRefPwr = new double[5];
      results.posOffsetAbsPwr = new double[5];
      results.posOffsetRefPwr = new double[5];
      // Each offset uses four consecutive fields starting at field 4, in the order negative
      // relative, negative absolute, positive relative, positive absolute; offset 0 reads fields
      // 4-7 and offset 2 reads 12-15.
      for(index = 0; index < 5 ; index++)
      {
        //note: the first result 0 is the main channel no need to save to the structure
        results.negOffsetRefPwr[index] = Convert.ToDouble( resultList[4+4*index]);
        results.negOffsetAbsPwr[index] = Convert.ToDouble(resultList[5 + 4 * index]);
        results.posOffsetRefPwr[index] = Convert.ToDouble(resultList[6 + 4 * index]);
        results.posOffsetAbsPwr[index] = Convert.ToDouble(resultList[7 + 4 * index]);


      }
      return results;
    }
    public ChannelPowerResults MeasureWCDMAChannelPower()
    {
      string resultStr;
      ChannelPowerResults results = new ChannelPowerResults();
      this.WriteString("READ:CHP?");
      resultStr = this.ReadString();
      resultStr = resultStr.Replace("\\n", "").Replace("\\r", "");
      string[] resultList = resultStr.Split(',');
      // Only the first two fields are used and any further fields are ignored; the same parsing is
      // used by MeasureChPwr.
      if( resultList.Length < 2)
      {
        throw new InstrumentException("Invalid result string.");
      }
      results.channelPower = Convert.ToDouble(resultList[0]);
      results.powerSpectralDensity = Convert.ToDouble(resultList[1]);
      return results;
    }
    public WCDMAQPSKEVMResults MeasureWCDMAQPSKEVM()
    {
      WCDMAQPSKEVMResults results = new WCDMAQPSKEVMResults();
      this.WriteString("READ:EVMQ?");
      string resultStr = this.ReadString();
      resultStr = resultStr.Replace("\\n","").Replace("\\r","");
      string[] resultList = resultStr.Split(',');
      // Fields 0 to 10 are mapped in order onto the eleven result values, so fewer than 11 fields
      // cannot be parsed.
      if (resultList.Length < 11)
      {
        throw new InstrumentException("Incomplete result string from HPE4406A.");
      }
      results.rmsEVM = Convert.ToDouble(resultList[0]);
      results.maxRmsEVM = Convert.ToDouble(resultList[1]);
      results.peakEVM = Convert.ToDouble(resultList[2]);
      results.maxPeakEVM = Convert.ToDouble(resultList[3]);
      results.magError = Convert.ToDouble(resultList[4]);
      results.maxMagError = Convert.ToDouble(resultList[5]);
      results.phaseError = Convert.ToDouble(resultList[6]);
      results.maxPhaseError = Convert.ToDouble(resultList[7]);
      results.freqError = Convert.ToDouble(resultList[8]);
      results.maxFreqError = Convert.ToDouble(resultList[9]);
      results.originOffset = Convert.ToDouble(resultList[10]);
      return results;
    }
    /// <summary>
    /// Works in three steps: confirm that WCDMA appears in the application catalog from INST:CAT?,
    /// then select it only if INST:SEL? shows another application, then re-check through
    /// IsInWCDMAMode, which also sets the device to MS. A missing option and a failed switch both
    /// raise InstrumentException.
    /// </summary>
    public void SetIntoWCDMAMode()
    {
      this.WriteString("INST:CAT?");
      string resp = this.ReadString();
      if(!(resp.ToUpper().Contains("WCDMA")))
      {
        throw new InstrumentException("WCDMA option is not available");
      }

      this.WriteString("INST:SEL?");
      resp = this.ReadString();
      if(!(resp.ToUpper().Contains("WCDMA")))
      {
        this.WriteString("INST:SEL WCDMA");
      }
      
      if (!IsInWCDMAMode())
      {
        throw new InstrumentException("Fail to set into WCDMA mode");
      }
    }
    /// <summary>
    /// Ensures WCDMA mode, selects the ACP measurement, then sends averaging, integration
    /// bandwidth, filter and offset settings.
    /// </summary>
    public void WCDMAConfigACP(WCDMAACPConfig configParam)
    {
      if (!IsInWCDMAMode())
      {
        SetIntoWCDMAMode();
      }
      this.WriteString(":CONF:ACP");
      // Any averaging mode other than REPEAT is sent as EXP.
      this.WriteString(":ACP:AVER:TCON " + ((configParam.averageMode == AveragingMode.REPEAT) ? "REP" : "EXP"));
      this.WriteString(":ACP:AVER:COUN " + configParam.averageNum);
      this.WriteString(":ACP:AVER " + (configParam.averageOn == true ? "ON" : "OFF"));
      // Numeric fields are appended with default formatting and a unit suffix only, so an intBW of
      // 3.84 gives ':ACP:BAND:INT 3.84MHZ'.
      this.WriteString(":ACP:BAND:INT " + configParam.intBW + "MHZ");
      this.WriteString(":ACP:FILT:ALPH " + configParam.filterAlpha);
      this.WriteString(":ACP:FILT:RRC " + (configParam.enableRRCFilter == true ? "ON" : "OFF"));
      // offsetFreq, offsetOn and offsetBW are each read at indexes 0 to 4, so each must hold at
      // least five entries; any later entries are ignored. Offsets 5, 10, 15, 20 and 25 give
      // ':ACP:OFFS:LIST 5MHz,10MHz,15MHz,20MHz,25MHz'.
      string tmpString = string.Format(":ACP:OFFS:LIST {0}MHz", configParam.offsetFreq[0]);

      for (int i = 1; i < 5; i++)
      {
        tmpString += string.Format(",{0}MHz", configParam.offsetFreq[i]);
      }
      this.WriteString(tmpString);
      // Flags become 1 or 0, so true,true,false,false,false gives ':ACP:OFFS:LIST:STAT 1,1,0,0,0'.
      tmpString = string.Format(":ACP:OFFS:LIST:STAT {0}",configParam.offsetOn[0] == true ? 1: 0);

      for(int i=1; i<5 ;i++)
      {
        tmpString += string.Format(",{0}", configParam.offsetOn[i] == true ? 1 : 0);
      }
      this.WriteString(tmpString);

      tmpString = string.Format(":ACP:OFFS:LIST:BWID {0}MHz", configParam.offsetBW[0]);

      for (int i = 1; i < 5; i++)
      {
        tmpString += string.Format(",{0}MHz", configParam.offsetBW[i]);
      }
      this.WriteString(tmpString);
    }
    /// <summary>
    /// Ensures WCDMA mode, selects the channel power measurement, then sends its averaging,
    /// bandwidth, span, point count and sweep time settings.
    /// </summary>
    public void WCDMAConfigChPwr(WCDMAChannelPowerConfig configParam)
    {
      if (!IsInWCDMAMode())
      {
        SetIntoWCDMAMode();
      }
      this.WriteString(":CONF:CHP");
      this.WriteString(":CHP:AVER:TCON " + ((configParam.averageTerminationControl == AveragingMode.REPEAT) ? "REP" : "EXP"));
      // The average count is sent only when averaging is on; with averaging off the instrument
      // keeps whatever count it had.
      if (configParam.averageOn == true)
      {
        this.WriteString(":CHP:AVER ON");
        this.WriteString(":CHP:AVER:COUN " + configParam.averageNum);
      }
      else { this.WriteString(":CHP:AVER OFF"); }
      this.WriteString(":CHP:BAND:INT " + configParam.integBW + "MHZ");
      this.WriteString(":CHP:FREQ:SPAN " + configParam.span + "MHZ");
      if (configParam.autoDataPointsOn == true)
      {
        this.WriteString(":CHP:POIN:AUTO ON");
      }
      else
      {
        // Manual point counts are clamped into 64 to 32768 and written back into configParam
        // before sending, so 100000 is sent as 32768 and 10 as 64.
        if (configParam.dataPointsNum > 32768)//max test mode setting
        { configParam.dataPointsNum = 32768; }
        if (configParam.dataPointsNum < 64)
        {
          configParam.dataPointsNum = 64;
        }
        this.WriteString(":CHP:POIN " + configParam.dataPointsNum);
      }
      // An explicit sweep time is sent only after auto sweep time is turned off; with auto on,
      // sweepTime is ignored.
      if (configParam.autoSweepOn == true)
      {
        this.WriteString(":CHP:SWE:TIME:AUTO ON");
      }
      else
      {
        this.WriteString(":CHP:SWE:TIME:AUTO OFF");
        this.WriteString(":CHP:SWE:TIME " + configParam.sweepTime);
      }
    }

    /// <summary>
    /// Ensures WCDMA mode, selects the QPSK EVM measurement, then sends averaging, constellation,
    /// chip rate and measurement interval.
    /// </summary>
    public void WCDMAConfigQPSKEVM(WCDMAQPSKEVMConfig configParam)
    {
      if (!IsInWCDMAMode())
      {
        SetIntoWCDMAMode();
      }
      this.WriteString(":CONF:EVMQ");
      this.WriteString(":EVMQ:AVER:TCON "+((configParam.avgMode == AveragingMode.REPEAT)? "REP":"EXP"));
      if (configParam.averageOn == true)
      {
        this.WriteString(":EVMQ:AVER ON");
        this.WriteString(":EVMQ:AVER:COUN " + configParam.averageNum);
      }
      else
      {
        this.WriteString(":EVMQ:AVER OFF");

      }
      
      // Only QPSK maps to QPSK; every other constellation value is sent as RMC122.
      this.WriteString(":EVMQ:CONS "+((configParam.constellation == WCDMAPredefConstellationType.QPSK)? "QPSK":"RMC122"));
      this.WriteString(":EVMQ:CRAT " + configParam.chipRateMHz + "MHZ");
      this.WriteString(":EVMQ:SWE:POIN " + configParam.measIntervalChips);

    }

    /// <summary>
    /// Ensures WCDMA mode, selects the occupied bandwidth measurement, then sends averaging, a
    /// resolution bandwidth in kHz and a span in MHz.
    /// </summary>
    public void WCDMAConfigOBW(WCDMAOBWConfig configParam)
    {
      if (!IsInWCDMAMode())
      {
        SetIntoWCDMAMode();
      }
      this.WriteString(":CONF:OBW");
      this.WriteString(":OBW:AVER:TCON "+((configParam.averageTerminationControl == AveragingMode.REPEAT)? "REP":"EXP"));
      this.WriteString(":OBW:AVER:COUN " + configParam.averageNum);
      this.WriteString(":OBW:AVER "+((configParam.averageOn == true)? "ON":"OFF"));
      this.WriteString(":OBW:BAND " + configParam.resBWkHz + "kHz");
      this.WriteString(":OBW:FREQ:SPAN " + configParam.span + "MHZ");
    }

    public WCDMAOBWResults MeasureWCDMAOBW()
    {
      WCDMAOBWResults results = new WCDMAOBWResults();
      this.WriteString("READ:OBW?");
      string resultStr = this.ReadString();
      resultStr = resultStr.Replace("\\n", "").Replace("\\r", "");
      string[] resultList = resultStr.Split(',');
      if (resultList.Length <2)
      {
        throw new InstrumentException("Invalid result string.");
      }
      // The first field is divided by 1e6 for the MHz-named field, so a reply of 4150000 is stored
      // as 4.15.
      results.occupiedBWMHz = Convert.ToDouble(resultList[0]) / 1e6;
      results.totalPwr = Convert.ToDouble(resultList[1]);
      return results;
    }

    /// <summary>
    /// A substring test on the INST:SEL? reply, so an application name such as EDGEGSM also counts
    /// as GSM mode. Unlike IsInWCDMAMode it sends nothing else.
    /// </summary>
    bool IsInGSMMode()
    {
      this.WriteString("INST:SEL?");
      string resp = this.ReadString();
      if (!(resp.ToUpper().Contains("GSM")))
      {
        return false;
      }
      return true;
    }
    /// <summary>
    /// Maps each supported band value to its :RAD:STAN:BAND command; any other value throws
    /// InstrumentException before anything is written.
    /// </summary>
    public void ConfigGSMMode_Band(SA_GSM_BAND_TYPE band)
    {
      string str;
      switch(band)
      {
        case SA_GSM_BAND_TYPE.DCS_1800:
          str = ":RAD:STAN:BAND DCS1800";
          break;
        case SA_GSM_BAND_TYPE.E_GSM:
          str = ":RAD:STAN:BAND EGSM";
          break;
        case SA_GSM_BAND_TYPE.GSM_450:
          str = ":RAD:STAN:BAND GSM450";
          break;
        case SA_GSM_BAND_TYPE.GSM_480:
          str = ":RAD:STAN:BAND GSM480";
          break;                     
        case SA_GSM_BAND_TYPE.GSM_700:
          str = ":RAD:STAN:BAND GSM700";
          break;
        case SA_GSM_BAND_TYPE.GSM_850:
          str = ":RAD:STAN:BAND GSM850";
          break;
        case SA_GSM_BAND_TYPE.P_GSM:
          str = ":RAD:STAN:BAND PGSM";
          break;
        case SA_GSM_BAND_TYPE.PCS_1900:
          str = ":RAD:STAN:BAND PCS1900";
          break;
        case SA_GSM_BAND_TYPE.R_GSM:
          str = ":RAD:STAN:BAND RGSM";
          break;
        default:
          throw new InstrumentException("Unsupported GSM band:" + band);        
      }
      this.WriteString(str);
    }
    /// <summary>
    /// Selects burst carrier when isBurst is true, continuous otherwise.
    /// </summary>
    public void ConfigGSMMode_Carrier(bool isBurst)
    {
      if (isBurst)
      {
        this.WriteString(":RAD:CARR BURS");
      }
      else
      {
        this.WriteString(":RAD:CARR CONT");
      }
    }
    /// <summary>
    /// Mobile sends only the MS device command; each base station choice sends BTS followed by the
    /// matching base station class. Unlisted values throw before any write.
    /// </summary>
    public void ConfigGSMMode_Device(SA_GSM_DEVICE_TYPE device)
    {
      switch (device)
      { 
        case SA_GSM_DEVICE_TYPE.Mobile:
          this.WriteString(":RAD:DEV MS");
          break;
        case SA_GSM_DEVICE_TYPE.BTS_FemtoCELL:
          this.WriteString(":RAD:DEV BTS");
          this.WriteString(":RAD:DEV:BASE PICO");
          break;
        case SA_GSM_DEVICE_TYPE.BaseStation_Normal:
          this.WriteString(":RAD:DEV BTS");
          this.WriteString(":RAD:DEV:BASE NORM");
          break;
        case SA_GSM_DEVICE_TYPE.BaseStation_Micro1:
          this.WriteString(":RAD:DEV BTS");
          this.WriteString(":RAD:DEV:BASE MICR1");
          break;
        case SA_GSM_DEVICE_TYPE.BaseStation_Micro2:
          this.WriteString(":RAD:DEV BTS");
          this.WriteString(":RAD:DEV:BASE MICR2");
          break;
        case SA_GSM_DEVICE_TYPE.BaseStation_Micro3:
          this.WriteString(":RAD:DEV BTS");
          this.WriteString(":RAD:DEV:BASE MICR3");
          break;
        default:
          throw new InstrumentException("Unsupported device type:" + device);
      
      }
    }
    public void ConfigGSMMode_FreqHopping(bool on)
    {
      if (on)
      {
        this.WriteString(":RAD:CARR:HOP ON");
      }
      else
      {
        this.WriteString(":RAD:CARR:HOP OFF");
      }
    }
    /// <summary>
    /// Ensures GSM mode, selects the ORFS measurement and sends averaging and type settings.
    /// </summary>
    public void GSMConfigORFS(GSMORFSConfig configParam)
    {
      if (!IsInGSMMode())
      {
        SetIntoGSMMode();
      }
      this.WriteString(":CONF:ORFS");
      this.WriteString(":ORFS:AVER:COUN " + configParam.averageBurstNum);
      this.WriteString(":ORFS:AVER " + (configParam.averageOn ? "ON" : "OFF"));
      // Only ORFS_Modulation maps to MOD; any other measType is sent as SWIT.
      this.WriteString(":ORFS:TYPE " + ((configParam.measType == GSMORFSType.ORFS_Modulation) ? "MOD":"SWIT"));
      // The measurement method and list selection are fixed here and do not come from configParam.
      this.WriteString(":ORFS:MEAS MULT");
      this.WriteString("ORFS:LIST:SEL SHOR");
    }

    /// <summary>
    /// Ensures GSM mode, selects the transmit power measurement, then sends averaging and threshold
    /// settings.
    /// </summary>
    public void GSMConfigTranmitPwr(GSMTransmitPwrConfig configParam)
    {
      if (!IsInGSMMode())
      {
        SetIntoGSMMode();
      }
      this.WriteString(":CONF:TXP");
      this.WriteString(":TXP:AVER:COUN " + configParam.averageNum);
      // Here the test is on EXPONENTIAL, so any mode other than EXPONENTIAL is sent as REP; the
      // WCDMA config methods instead send REP only for REPEAT.
      this.WriteString(":TXP:AVER:TCON " + ((configParam.avgMode == AveragingMode.EXPONENTIAL) ?"EXP":"REP"));
      this.WriteString(":TXP:AVER " + (configParam.averageOn ? "ON" : "OFF"));
      this.WriteString(":TXP:THR:TYPE " + ((configParam.isThresholdRelative == true) ? "REL" : "ABS"));
      this.WriteString(":TXP:THR " + configParam.threadholdLvl);
    }

    /// <summary>
    /// Reads the instrument's current ORFS type first, because that decides how many offsets the
    /// result holds and where their values sit in the READ:ORFS1? reply.
    /// </summary>
    public void MeasureGSMORFS(out SAGSMORFSResult orfsResult)
    {
      //4406A device does not return ORFS margin results in ORFS get
     
      this.WriteString(":ORFS:TYPE?");
      string resultStr = this.ReadString();
      resultStr = resultStr.Replace("\\n", "").Replace("\\r", "");

      bool isModType = true;
      orfsResult = new SAGSMORFSResult();
      // The check is case-sensitive: a type reply containing MOD gives seven offsets from 0 to
      // 1800 kHz, and any other reply is treated as switching with five offsets.
      if (resultStr.Contains("MOD"))
      {
        orfsResult.AssignOffsetNum(7);
        orfsResult.offsetKHz[0] = 0;
        orfsResult.offsetKHz[1] = 200;
        orfsResult.offsetKHz[2] = 250;
        orfsResult.offsetKHz[3] = 400;
        orfsResult.offsetKHz[4] = 600;
        orfsResult.offsetKHz[5] = 1200;
        orfsResult.offsetKHz[6] = 1800;
      }
      else//switch
      {
        orfsResult.AssignOffsetNum(5);
        orfsResult.offsetKHz[0] = 0;
        orfsResult.offsetKHz[1] = 400;
        orfsResult.offsetKHz[2] = 600;
        orfsResult.offsetKHz[3] = 1200;
        orfsResult.offsetKHz[4] = 1800;
        isModType = false;
      }
      this.WriteString("READ:ORFS1?");
      resultStr = this.ReadString();
      resultStr = resultStr.Replace("\\n", "").Replace("\\r", "");

      string[] resultList = resultStr.Split(',');
      // Both types require at least 80 fields (60 + 20). Switching data is read from fields 60 to
      // 79, while modulation data is read from fields 0 to 27.
      int dataStartPos = 60;
      if (resultList.Length < dataStartPos + 20)
      {
        throw new InstrumentException("Invalid result string.");
      }
      int i;
      if (isModType)
      {
        // Offset i uses fields 4i to 4i+3 in the order lower relative, lower absolute, upper
        // relative, upper absolute; offset 6 reads fields 24-27.
        for (i = 0; i < 7; i++)
        {
          orfsResult.lowerRefPwr[i] = Convert.ToDouble(resultList[i * 4]);
          orfsResult.lowerAbsPwr[i] = Convert.ToDouble(resultList[i * 4 + 1]);
          orfsResult.upperRefPwr[i] = Convert.ToDouble(resultList[i * 4 + 2]);
          orfsResult.upperAbsPwr[i] = Convert.ToDouble(resultList[i * 4 + 3]);
        }
      }
      else
      {
        for (i = 0; i < 5; i++)
        {
          // Offset i starts at 60 + 4i, so offset 4 reads fields 76 to 79.
          int position = dataStartPos + i * 4;
          orfsResult.lowerRefPwr[i] = Convert.ToDouble(resultList[position]);
          orfsResult.lowerAbsPwr[i] = Convert.ToDouble(resultList[position + 1]);
          orfsResult.upperRefPwr[i] = Convert.ToDouble(resultList[position + 2]);
          orfsResult.upperAbsPwr[i] = Convert.ToDouble(resultList[position + 3]);
        }
      }
    }

    public double MeasureGSMTransmitPower()
    {
      //steps 4406A automatically set to TXP mode based on radio standard
      this.WriteString("READ:TXP1?");
      string resultStr = this.ReadString();
      resultStr = resultStr.Replace("\\n", "").Replace("\\r", "");
      string[] resultList = resultStr.Split(',');
      // At least eight fields are required, but only field 2 is returned.
      if (resultList.Length < 8)
      {
        throw new InstrumentException("Invalid result string.");
      }
      double txResult = Convert.ToDouble(resultList[2]);
      return txResult;
    }

    /// <summary>
    /// Tries to enter GSM mode only when not already in it. EDGEGSM is selected first when the
    /// catalog lists it. Plain GSM is selected if GSM mode is still not reported. A catalog without
    /// GSM throws. After a switch the device is set to MS, and a final check throws if GSM mode is
    /// still not reported.
    /// </summary>
    public void SetIntoGSMMode()
    {
      if (!IsInGSMMode())
      {
        this.WriteString("INST:CAT?");
        string ret = this.ReadString();
        if (ret.ToUpper().Contains("EDGEGSM"))
        { this.WriteString("INST:SEL EDGEGSM"); }       
                
        if (!IsInGSMMode())
        {
          // Because EDGEGSM also contains GSM, this branch can be reached when the EDGEGSM
          // selection did not take effect, and it then falls back to plain GSM.
          if (ret.ToUpper().Contains("GSM"))
          {
            this.WriteString("INST:SEL GSM");
          }
          else  // downgraded GSM does not support ORFS and transmit power
          {
            throw new InstrumentException("GSM option is not available");
          }
        }
        // Entering GSM mode sets the device to MS; a later ConfigGSMMode_Device choice is kept.
        this.WriteString(":RAD:DEV MS");
      }
      if (!IsInGSMMode())
      {
        throw new InstrumentException("Fail to set into GSM mode");
      }
    }


    public void AdjustRefLevel(double refLevel)
    {
      throw new NotImplementedException();
    }
    
    public void ApplySelectedCorrectionSets(bool onoff)
    {
      throw new NotImplementedException();
    }
    
    public void AssignMarkerToTrace(int trace, int marker)
    {
      throw new NotImplementedException();
    }

    public void DisplayLimitLine(bool onOff)
    {
      throw new NotImplementedException();
    }

    public void DisplayTitle(string title)
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// Switches averaging of the spectrum measurement on or off.
    /// </summary>
    public void EnableAveraging(bool onOff)
    {
      if (onOff)
      {
        this.WriteString(":SPEC:AVER ON");
      }
      else
      {
        this.WriteString(":SPEC:AVER OFF");

      }
    }

    public void EnableDisplayLine(bool onOff)
    {
      throw new NotImplementedException();
    }

    public void EnableIntPreamp(bool onOff)
    {
      throw new NotImplementedException();
    }

    public void EnableLLMarginTesting(bool onOff)
    {
      throw new NotImplementedException();
    }

    public void EnableLimitLineTesting(bool onOff)
    {
      throw new NotImplementedException();
    }

    public void EnableMarkerSignalTracking(bool onOff)
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// Sets the function of marker 1 to noise marker, or turns the marker function off.
    /// </summary>
    public void EnableNoiseMarker(bool noiseMarker)
    {
      if (noiseMarker)
      {
        this.WriteString(":CALC:SPEC:MARK1:FUNC NOIS");
      }
      else
      {
        this.WriteString(":CALC:SPEC:MARK1:FUNC OFF");
      }
    }
    
    public SAAmplitudeUnit GetAmplUNIT()
    {
      throw new NotImplementedException();
    }
    
    /// <summary>
    /// Returns the attenuation exactly as the instrument reports it, with no scaling.
    /// </summary>
    public double GetAttLevel()
    {
      this.WriteString(":POW:ATT?");
      double att = this.ReadDouble();
      return att;
    }
    
    public void SetPreAmplifire(bool OnOff)
    {
      throw new Exception("The method or operation is not implemented.");
    }

    public bool GetPreAmplifire()
    {
      throw new Exception("The method or operation is not implemented.");
    }


    public SAAverageType GetAverageType()
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// The reply is divided by 1e6, so 1950000000 is returned as 1950.
    /// </summary>
    public double GetCenterFreq()
    {
      this.WriteString(":FREQ:CENT?");
      double cf = this.ReadDouble();
      return cf / 1e6;
    }
    
    public DisplayOption GetDisplayType()
    {
      throw new NotImplementedException();
    }

    public double GetExtAmpGaindB()
    {
      throw new NotImplementedException();
    }
    
    /// <summary>
    /// Scaled by 1e6 in the same way as GetCenterFreq.
    /// </summary>
    public double GetFreqSpan()
    {
      this.WriteString(":SPEC:FREQ:SPAN?");
      double span = this.ReadDouble();
      return span / 1e6;
    }
    
    /// <summary>
    /// Returned as read, without the 1e6 scaling that GetCenterFreq and GetFreqSpan apply.
    /// </summary>
    public double GetMarkerFreq()
    {
      this.WriteString(":CALC:SPEC:MARK1:X?");
      double markerFreq = this.ReadDouble();
      return markerFreq;
    }
    
    public double GetMarkerLevel()
    {
      this.WriteString(":CALC:SPEC:MARK1:Y?");
      double markerLvl = this.ReadDouble();
      return markerLvl;
    }

    public int GetNumAverage()
    {
      this.WriteString(":SPEC:AVER:COUN?");
      int count = this.ReadInteger();
      return count ;
    }

    public int GetNumberPoints()
    {
      throw new NotImplementedException();
    }

    public double GetPeakExcursion()
    {
      throw new NotImplementedException();
    }

    public double GetPeakThreshold()
    {
      throw new NotImplementedException();
    }

    public RadioStandard GetRadioStandard()
    {
      throw new NotImplementedException();
    }
    
    public double GetRefLevel()
    {
      throw new NotImplementedException();
    }
    
    public double GetRefLevelOffset()
    {
      throw new NotImplementedException();
    }
    
    /// <summary>
    /// Returned as read, with no unit scaling.
    /// </summary>
    public double GetResBW()
    {
      this.WriteString(":SPEC:BWID?");
      double bw = this.ReadDouble();
      return bw;
    }

    public double GetStartFreq()
    {
      throw new NotImplementedException();
    }

    public double GetStopFreq()
    {
      throw new NotImplementedException();
    }
    
    public double GetSweepTimeMS()
    {
      throw new NotImplementedException();
    }

    public void GetTrace(int numPts, out double[] freqList, out double[] valueList)
    {
      throw new NotImplementedException();
    }
    
    public double GetTraceAverageResults(int traceId)
    {
      throw new NotImplementedException();
    }
   
    public double GetVbwRbwRatio()
    {
      throw new NotImplementedException();
    }
    
    public double GetVidBW()
    {
      throw new NotImplementedException();
    }
    
    public double GetVideoTriggerLevel()
    {
      throw new NotImplementedException();
    }
    
    public double GetdBperDivision()
    {
      throw new NotImplementedException();
    }
    
    /// <summary>
    /// Treats any reply containing ON in upper case, or the digit 1, as on; replies such as 0 or
    /// OFF give false.
    /// </summary>
    public bool IsAverageOn()
    {
      this.WriteString(":SPEC:AVER?");
      string stateStr = this.ReadString();
      if ((stateStr.ToUpper().Contains("ON")) || (stateStr.Contains("1")))
      {
        return true;
      }
      return false;
    }
    
    public bool IsMarkerSignalTrackingOn()
    {
      throw new NotImplementedException();
    }
    
    public bool LoadCorrectionData(int id, string fname)
    {
      throw new NotImplementedException();
    }

    public void MeasureNoiseLikeSignalWMarkerPairs(double markerCenterFreq, double markerSpan)
    {
      throw new NotImplementedException();
    }
    
    /// <summary>
    /// Sends a system preset, which returns instrument settings to their preset state.
    /// </summary>
    public void Preset()
    {
      this.WriteString(":SYST:PRES");
    }
    
    public bool QueryLLMarginResult()
    {
      throw new NotImplementedException();
    }

    public bool QueryLimitLineResult()
    {
      throw new NotImplementedException();
    }

    public void SaveScreenToGifFile(string namePC, bool reverseBitmap)
    {
      throw new NotImplementedException();
    }
    
    public void SaveTraceToCsvFile(string namePC, int traceId)
    {
      throw new NotImplementedException();
    }
    
    public void SelectCorrectionSet(int id, bool onoff)
    {
      throw new NotImplementedException();
    }
    
    public void SetAmplUNIT(SAAmplitudeUnit type)
    {
      throw new NotImplementedException();
    }
    
    /// <summary>
    /// A value below 1.0 switches attenuation to auto instead of setting it, and values above 40
    /// are clamped; 0.5 gives auto and 55 gives ':POW:ATT 40'.
    /// </summary>
    public void SetAttLevel(double value)
    {
      string cmd;
      if (value < 1.0)
      {
        cmd = ":POW:ATT:AUTO ON";
      }
      else
      {
        if (value > 40)
        {
          value = 40;
        }
        cmd = ":POW:ATT " + value;
      }
      this.WriteString(cmd);
    }

    public void SetAttLevelAuto()
    {
      string cmd = ":POW:ATT:AUTO ON";
      this.WriteString(cmd);
    }

    /// <summary>
    /// Only LOG and RMS are supported; any other value throws ArgumentOutOfRangeException before
    /// anything is written.
    /// </summary>
    public void SetAverageType(SAAverageType average)
    {
      string cmd;
      switch(average)
      {
        case SAAverageType.LOG:
          cmd = ":SPEC:AVERAGE:TYPE LOG";
          break;
        case SAAverageType.RMS:
          cmd = ":SPEC:AVERAGE:TYPE RMS";
          break;
        default:
          throw new ArgumentOutOfRangeException("Average Type",average,"Unsupported average type");          
      }
      this.WriteString(cmd);
    }
    
    /// <summary>
    /// The frequency is formatted with the invariant culture and followed by the enum member name
    /// of freqUnit as the unit suffix.
    /// </summary>
    public void SetCenterFreq(double Frequency, SAFrequencyUnit freqUnit)
    {
      string cmd = string.Format(System.Globalization.CultureInfo.InvariantCulture, ":FREQ:CENT {0}{1}", Frequency, freqUnit);
      this.WriteString(cmd);
    }

    /// <summary>
    /// Turns continuous sweeping back on; SetSingleSweep turns it off.
    /// </summary>
    public void SetContinuousSweep()
    {
      this.WriteString(":INIT:CONT ON");
    }

    public void SetDetectorType(DetectionTypeOption value)
    {
      throw new NotImplementedException();
    }

    public void SetTraceType(TraceTypeOption traceType)
    {
      try
      {
        throw new System.Exception("Not implemented yet.");
      }
      catch (Exception ex)
      {
        ex.Source = Header + "SetTraceType " + ex.Source;
        throw ex;
      }
    }

    public void SetRBWType(RBWType rbwType)
    {
      try
      {
        throw new System.Exception("Not implemented yet.");
      }
      catch (Exception ex)
      {
        ex.Source = Header + "SetRBWType " + ex.Source;
        throw ex;
      }
    }

    public void SetFFTWidth(double fftWidth)
    {
      try
      {
        throw new System.Exception("Not implemented yet.");
      }
      catch (Exception ex)
      {
        ex.Source = Header + "SetFFTWidth " + ex.Source;
        throw ex;
      }
    }

    public void SetFFTWindowType(FFTWindowType fftWindowType)
    {
      try
      {
        throw new System.Exception("Not implemented yet.");
      }
      catch (Exception ex)
      {
        ex.Source = Header + "SetFFTWindowType " + ex.Source;
        throw ex;
      }
    }

    public void SetIFFilter(IFFilterType ifFilterType)
    {
      try
      {
        throw new System.Exception("Not implemented yet.");
      }
      catch (Exception ex)
      {
        ex.Source = Header + "SetIFFilter " + ex.Source;
        throw ex;
      }
    }

    public void SetDisplayLineLevel(double value)
    {
      throw new NotImplementedException();
    }
    
    public void SetDisplayType(DisplayOption DisplayType)
    {
      throw new NotImplementedException();
    }

    public void SetExtAmpGaindB(double gain)
    {
      throw new NotImplementedException();
    }

    public void SetFreqSpan(double Frequency, SAFrequencyUnit freqUnit)
    {
      string cmd = string.Format(System.Globalization.CultureInfo.InvariantCulture, ":SPEC:FREQ:SPAN {0}{1}", Frequency, freqUnit);
      this.WriteString(cmd);
    }
    
    /// <summary>
    /// Selects the BASIC application and then the spectrum measurement.
    /// </summary>
    public void SetIntoSAMode()
    {
      this.WriteString("INST:SEL BASIC");
      this.WriteString(":CONF:SPEC");
    }
    
    public void SetLLMargin(double margin)
    {
      throw new NotImplementedException();
    }

    public void SetLimitLine(double[] freq, double[] amplitude, bool[] connect)
    {
      throw new NotImplementedException();
    }

    public void SetLimitLine(string fileName)
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// Turns markers on, assigns marker 1 to the spectrum trace, then positions it and finally
    /// applies an optional peak-search step.
    /// </summary>
    public void SetMarker(SAAbsolutePosition absolutePosition, SAPositionOffset offSet, double frequency, SAFrequencyUnit unit)
    {
      string cmd;
      int intFreq = 0;
      this.WriteString(":CALC:SPEC:MARK:STAT ON");
      this.WriteString(":CALC:SPEC:MARK1:TRACE SPECtrum");

      // Position values not listed here send no positioning command; the marker keeps its previous
      // place.
      switch(absolutePosition)
      {
        case SAAbsolutePosition.MIN:
          this.WriteString(":CALC:SPEC:MARK1:MIN");
          break;
        case SAAbsolutePosition.Positive:
          this.WriteString(":CALC:SPEC:MARK1:MODE POS");
          break;
        case SAAbsolutePosition.PEAK:
          this.WriteString(":CALC:SPEC:MARK1:MAX");
          break;
        case SAAbsolutePosition.USER_DEFINED_FREQUENCY:
          cmd = string.Format(System.Globalization.CultureInfo.InvariantCulture, ":CALC:SPEC:MARK1:X {0}{1}", frequency, unit);
          this.WriteString(cmd);
          break;
        case SAAbsolutePosition.USER_DEFINED_TRACE_BIN:
          // Convert.ToInt32 rounds to the nearest whole bin, with ties going to the even value:
          // 10.6 becomes 11 and 2.5 becomes 2.
          intFreq = Convert.ToInt32(frequency);
          cmd = string.Format(":CALC:SPEC:MARK1:X:POS {0}", intFreq);
          this.WriteString(cmd);
          break;
      }
      // The offset step runs after the absolute position, so NEXT_PEAK searches from where the
      // first switch left the marker. An unsupported offset throws only after the earlier marker
      // commands were already sent.
      switch(offSet)
      {
        case SAPositionOffset.NEXT_PEAK:
          this.WriteString(":CALC:SPEC:MARK1:MAX:NEXT");
          break;
        case SAPositionOffset.NEXT_PEAK_LEFT:
          this.WriteString(":CALC:SPEC:MARK1:MAX:LEFT");
          break;
        case SAPositionOffset.NEXT_PEAK_RIGHT:
          this.WriteString(":CALC:SPEC:MARK1:MAX:RIGHT");
          break;
        case SAPositionOffset.NONE:
          break;
        default:
          throw new ArgumentOutOfRangeException("Position Offset", offSet, "Unsupported position offset");
      }
      // *WAI makes the instrument finish the marker commands before handling later ones, so a
      // following marker read sees the new position.
      this.WriteString("*WAI");      
    }

    public void SetMeasOff()
    {
      
    }

    /// <summary>
    /// Sets the average count for the spectrum measurement; the value is not range-checked.
    /// </summary>
    public void SetNumAverage(int value)
    {
      string cmd = string.Format(":SPEC:AVER:COUN {0}",value);
      this.WriteString(cmd);
    }
    
    public void SetNumberPoints(int NumPts)
    {
      throw new NotImplementedException();
    }

    public void SetPeakExcursion(double excursion)
    {
      throw new NotImplementedException();
    }

    public void SetPeakThreshold(double threshold)
    {
      throw new NotImplementedException();
    }

    public void SetRadioStandard(RadioStandard RadioStd)
    {
      throw new NotImplementedException();
    }

    public void SetRefLevel(double value)
    {
      // The invariant culture keeps a decimal point, so -12.5 is sent as -12.5 even under a
      // culture that uses a decimal comma.
      string cmd = ":DISP:SPEC:WIND:TRAC:Y:RLEV " + value.ToString(System.Globalization.CultureInfo.InvariantCulture);
      // In WCDMA or GSM mode the reference level is set through the input range command instead of
      // the spectrum display. Both checks query the instrument; the WCDMA one resets the device to MS.
      if((this.IsInWCDMAMode())||IsInGSMMode())
      {
        // The || skips the GSM query when the WCDMA check is already true, so only one mode check
        // runs in that case.
        cmd = ":POW:RANG " + value.ToString(System.Globalization.CultureInfo.InvariantCulture);
      }
      this.WriteString(cmd);
    }
    
    public void SetRefLevelOffset(double refLvlOffset)
    {
      throw new NotImplementedException();
    }
    
    /// <summary>
    /// An rbw of exactly 0 means auto resolution bandwidth; any other value is sent with the unit
    /// suffix.
    /// </summary>
    public void SetResBW(double rbw, SAFrequencyUnit freqUnit)
    {
      if (rbw == 0)
      {
        SetResBWAuto();
        return;
      }      
      string cmd = string.Format(System.Globalization.CultureInfo.InvariantCulture, ":SPEC:BAND {0}{1}", rbw, freqUnit);
      this.WriteString(cmd);
    }
    
    public void SetResBWAuto()
    {
      this.WriteString(":SPEC:BAND:AUTO ON");
    }

    /// <summary>
    /// Turns continuous sweep off, starts one sweep and queries *OPC?. Reading the reply blocks
    /// until the sweep completes, and the reply itself is discarded.
    /// </summary>
    public void SetSingleSweep()
    {
      this.WriteString(":INIT:CONT OFF");
      this.WriteString(":INIT:IMM;*OPC?");
      this.ReadString();
    }
    
    public void SetStartFreq(double Frequency, SAFrequencyUnit freqUnit)
    {
      throw new NotImplementedException();
    }
    
    public void SetStopFreq(double Frequency, SAFrequencyUnit freqUnit)
    {
      throw new NotImplementedException();
    }
    
    public void SetSweepTimeAuto()
    {
      throw new NotImplementedException();
    }
    
    public void SetSweepTimeMS(double time)
    {
      throw new NotImplementedException();
    }
    
    public void SetTraceAverageConfig(int traceId, int firstBin, int lastBin, bool useSigmaLimit, double sigmaLimit)
    {
      throw new NotImplementedException();
    }
    
    public void SetVbwRbwRatio(double ratio)
    {
      throw new NotImplementedException();
    }
    
    public void SetVbwRbwRatioAuto()
    {
      throw new NotImplementedException();
    }
    
    public void SetVidBW(double videoBW, SAFrequencyUnit unit)
    {
      
    }

    public void SetVidBWAuto()
    {
      
    }
  
    public void SetVideoTriggerMode(VideoTriggerMode triggerMode, double traceLevel, bool positiveSlope)
    {
      throw new NotImplementedException();
    }
    
    public void SetdBperDivision(double value)
    {
      throw new NotImplementedException();
    }
    
    public void StartAveraging()
    {
      throw new NotImplementedException();
    }
    
    /// <summary>
    /// Starts a sweep and sends *OPC, which sets the operation-complete bit of the event status
    /// register when done. WaitCommandComplete polls that bit.
    /// </summary>
    public void StartSweep()
    {
      this.WriteString("INIT;*OPC");
    }
    /// <summary>
    /// Selects the channel power measurement only if the :CONF? reply does not already contain
    /// CHPower; the match is case-sensitive.
    /// </summary>
    public void SetIntoCHPMode()
    {
      this.WriteString(":CONF?");
      string resp = this.ReadString();
      if(!resp.Contains("CHPower"))
      {
        this.WriteString(":CONF:CHP");
      }
    }
    /// <summary>
    /// Sends only the channel power settings. It neither checks the application nor sends
    /// :CONF:CHP, so the measurement has to be selected beforehand, for example with
    /// SetIntoCHPMode.
    /// </summary>
    public void ConfigChPwr(ChannelPowerParams Param)
    {
      this.WriteString(":CHP:AVER:TCON " + ((Param.averageTerminationControl == AveragingMode.REPEAT) ? "REP" : "EXP"));
      if (Param.averageOn == true)
      {
        this.WriteString(":CHP:AVER ON");
        this.WriteString(":CHP:AVER:COUN " + Param.averageNum);
      }
      else { this.WriteString(":CHP:AVER OFF"); }
      this.WriteString(":CHP:BAND:INT " + Param.integBW + "MHZ");
      this.WriteString(":CHP:FREQ:SPAN " + Param.span + "MHZ");
 
    }
    public ChannelPowerResults MeasureChPwr()
    {
      string resultStr;
      ChannelPowerResults results = new ChannelPowerResults();
      this.WriteString("READ:CHP?");
      resultStr = this.ReadString();
      resultStr = resultStr.Replace("\\n", "").Replace("\\r", "");
      string[] resultList = resultStr.Split(',');
      if (resultList.Length < 2)
      {
        throw new InstrumentException("Invalid result string.");
      }
      results.channelPower = Convert.ToDouble(resultList[0]);
      results.powerSpectralDensity = Convert.ToDouble(resultList[1]);
      return results;
    }
    /// <summary>
    /// Selects the occupied bandwidth measurement only if the :CONF? reply does not already contain
    /// OBWidth; the match is case-sensitive.
    /// </summary>
    public void SetIntoOBWMode()
    {
      this.WriteString(":CONF?");
      string resp = this.ReadString();
      if (!resp.Contains("OBWidth"))
      {
        this.WriteString(":CONF:OBW");
      }
    }
    /// <summary>
    /// Like ConfigChPwr, this only sends settings and does not select the measurement itself.
    /// </summary>
    public void ConfigOBW(OccupiedBandwidthParams Param)
    {
      this.WriteString(":OBW:AVER:TCON " + ((Param.averageTerminationControl == AveragingMode.REPEAT) ? "REP" : "EXP"));
      // Averaging is on only when averageState is exactly 1; any other value turns it off.
      if (Param.averageState == 1)
      {
        this.WriteString(":OBW:AVER ON");
        this.WriteString(":OBW:AVER:COUN " + Param.averageCount);
      }
      else { this.WriteString(":OBW:AVER OFF"); }
      this.WriteString("OBW:BAND:RES " + Param.resolutionBandwidth + "kHZ");
      this.WriteString(":OBW:FREQ:SPAN " + Param.span + "MHZ");

    }
    /// <summary>
    /// Queries only the occupied bandwidth value, so the whole cleaned reply is parsed as one
    /// number and divided by 1e6; 5000000 gives 5.
    /// </summary>
    public OccupiedBandwidthResults MeasureOBW()
    {
      string resultStr;
      OccupiedBandwidthResults results = new OccupiedBandwidthResults();
      this.WriteString(":READ:OBW:OBW?");
      resultStr = this.ReadString();
      resultStr = resultStr.Replace("\\n", "").Replace("\\r", "");
      results.occupiedBandwidth = Convert.ToDouble(resultStr)/1e6;
      return results;
    }

    /// <summary>
    /// With -1 it blocks on an *OPC? query. Otherwise it polls the event status register until bit
    /// 0, operation complete, is set, and throws if the bit is still clear when polling stops.
    /// </summary>
    public void WaitCommandComplete(int timeOutMs)
    {
      if (timeOutMs == -1)
      {
        this.WriteString("*OPC?");
        this.ReadString();
        return;
      }
      byte esr = this.GetESR();
      int totalTime = 0;
      // Each pass sleeps about 1 ms, so timeOutMs caps the number of polls rather than the exact
      // elapsed time. With 0 the register is read once and never polled again.
      while (((esr & 0x1) == 0) && (totalTime++ < timeOutMs))
      {
        esr = this.GetESR();
        System.Threading.Thread.Sleep(1);
      };
      if ((esr & 0x1) == 0)
      {
        throw new Exception("Command not completed.");
      }
    }


    public void SetMarkerMode(MarkerMode markerMode)
    {
      throw new NotImplementedException();
    }

    public void SetMarkerMode(MarkerNumber marker, MarkerMode markerMode)
    {
      throw new NotImplementedException();
    }

    public void SetMarkerWidth(MarkerNumber marker, double width)
    {
      throw new NotImplementedException();
    }

    public void SetOptmizedRefLevel()
    {
      throw new NotImplementedException();
    }

    public void SetTriggerDelay(double seconds)
    {
      throw new NotImplementedException();
    }

    public void SetTriggerDelayState(bool state)
    {
      throw new NotImplementedException();
    }
    /// <summary>
    /// Inside this explicit interface implementation, this.Reset() cannot bind back to it, so the
    /// call resolves to another Reset member of the class or its base.
    /// </summary>
    void ISpectrumAnalyzer.Reset()
    {
      this.Reset();
    }
    #endregion
  }
}
