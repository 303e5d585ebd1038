/*
 * Controls a signal tester over a stream instrument by sending text commands and reading the
 * replies. Connecting resets the instrument and clears its status, and can pick up a user margin
 * from the configuration. Later calls set the generator's frequency and level, start it running
 * either continuously or for a set number of cycles, poll until playback ends, choose the
 * measurement RF connectors, and load waveform files. Almost every command is followed by
 * CheckForError, which reads one entry from the error queue and throws if it is not zero. Values
 * come from OptionalConfigureInfoList through GetConfigOptionString, and the routing stored by
 * SetRFPortRouting decides whether SetRFPortVSA sends any routing command.
 */
using System;
using System.Globalization;
using RALNOZA.TILib.CustomException;
using RALNOZA.TILib.HWInterface;
using RALNOZA.TILib.Instrument;

namespace RALNOZA.TILib.WCNTester
  {
  // class added for common functions
  public class WCNTester_CMW500Common : StreamInstrument
    {
    /// <summary>
    /// Defaults to 4 and changes only if the ExtraUserMargin option is present; if that option
    /// fails to parse, TryParse has already set it to 0 before the exception is thrown.
    /// </summary>
    protected double extraUserMargin = 4;
    /// <summary>
    /// Holds the enum's default value until SetRFPortRouting is called; only
    /// isExternalRoutingEnabled reads it.
    /// </summary>
    private RFPortRouting rfRoute;

    public void ConnectToTester(bool wlan = false)
      {
      // *RST comes first so that the clear below also removes errors raised while the instrument
      // resets.
      WriteString("*RST");
      CheckForError();

      WriteString("*CLS");
      CheckForError();

      // See if user desires to have extra for rx sens measurements
      // will just add dBm to final result
      string strInput = GetConfigOptionString("ExtraUserMargin");
      // A missing option keeps the current margin. double.TryParse with no culture argument uses
      // the current culture, so "4.5" parses on an en-US machine but a decimal-comma culture reads
      // it differently or rejects it.
      if (strInput != null)
          if (!double.TryParse(strInput, out extraUserMargin))
              throw new InstrumentException("Extra User margin not a double value, please check input " + strInput);
      }

    /// <summary>
    /// The cast throws InvalidCastException if streamInterface does not implement IHWInterface.
    /// </summary>
    public void DisconnectToTester()
      {
      ((IHWInterface) streamInterface).Close();
      }

    public string GetTesterVersion()
      {
      // Returns the raw identification reply and does not query the error queue afterward.
      WriteString("*IDN?");
      string strAns = ReadString();
      return strAns;
      }

    public bool ScpiProtocolEnabled()
      {
      return false;
      }

    public void SetRFPortRouting(RFPortRouting routingOption)
      {
      // Only stored here; it takes effect the next time SetRFPortVSA runs.
      rfRoute = routingOption;
      }

    /// <summary>
    /// This function sets RF port mask in the same way as FAN.
    /// </summary>
    public void VsgSetPortMask(UInt32 vsgPortMask, double frequencyMHz, double signalLeveldBm)
      {
      // vsgPortMask is not used; only frequency and level are passed on.
      VSGSet(frequencyMHz, signalLeveldBm);
      }

    /// <summary>
    /// Sets the frequency (MHz) and level (dBm) of the VSG
    /// </summary>
    /// <param name="frequencyMHz">Frequency in [MHz]</param>
    /// <param name="signalLeveldBm">Level in [dBm]</param>
    public void VSGSet(double frequencyMHz, double signalLeveldBm)
      {
      // The instrument takes Hz, so 2412 MHz becomes 2412000000.
      double fHz = frequencyMHz *1000000; //comparted in Hz
      // InvariantCulture makes the decimal separator '.' whatever the host locale is.
      string cmd = "SOUR:GPRF:GEN:RFS:FREQ " + fHz.ToString(CultureInfo.InvariantCulture);
      WriteString(cmd);
      CheckForError();

      cmd = "SOUR:GPRF:GEN:RFS:LEV " + signalLeveldBm.ToString(CultureInfo.InvariantCulture); // this is user level not rf level
      WriteString(cmd);
      CheckForError();
      }


    /// <summary>
    /// This function enables/disables RF port mask in the same way as FAN.
    /// </summary>
    public void VsgEnableRfPortMask(UInt32 vsgPortMask, bool rfEnable,
                                    int numOfFramesZeroForContinuous)
      {
      // vsgPortMask is not used; the enable flag and frame count are passed on.
      VSGEnableRF(rfEnable, numOfFramesZeroForContinuous);
      }

    /// <summary>
    /// RF port of VSG enabled or disabled. 
    /// </summary>
    /// <param name="rfEnable">True for enable</param>
    public void VSGEnableRF(bool rfEnable, int numOfFramesZeroForContinuous)
      {
      // The generator is always switched off first, so rfEnable false leaves it off and the
      // repetition mode is changed only while it is stopped.
      WriteString("SOUR:GPRF:GEN:STAT OFF");
      CheckForError();

      if (rfEnable)
        {
        // Zero means endless repetition; any other value is sent as the cycle count.
        if (numOfFramesZeroForContinuous == 0)
          {
          WriteString("SOUR:GPRF:GEN:ARB:REP CONT");
          CheckForError();
          WriteString("SOUR:GPRF:GEN:STAT ON");
          CheckForError();

          // After the state is ON, the manual trigger starts ARB playback.
          WriteString("TRIG:GPRF:GEN:ARB:MAN:EXEC");
          CheckForError();
          }
        else
          {
          // Force one waveform
          WriteString("SOUR:GPRF:GEN:ARB:REP SING");
          CheckForError();

          // For example, 10 produces "SOUR:GPRF:GEN:ARB:CYCL 10".
          string cmd = "SOUR:GPRF:GEN:ARB:CYCL " + numOfFramesZeroForContinuous;
          WriteString(cmd);
          CheckForError();

          WriteString("SOUR:GPRF:GEN:STAT ON");
          CheckForError();

          WriteString("TRIG:GPRF:GEN:ARB:MAN:EXEC");
          CheckForError();
          }
        }
      }


    /// <summary>
    /// Returns false at once in continuous mode. Otherwise it polls once a second until the second
    /// field of the scenario reply equals the cycle count minus one, so 10 cycles finish when it
    /// reads 9. The counter is checked before the loop condition, so it gives up after 61 reads
    /// (about 61 s) and returns false.
    /// </summary>
    public bool VSGSentDone()
      {
      string[] resulttemp = null;
      int cycles = 60;
      int numOfPlays = 0;
      WriteString("SOUR:GPRF:GEN:ARB:REP?");
      string strType = ReadString();

      WriteString("SOUR:GPRF:GEN:ARB:CYCL?");
      // "\\n" removes the two characters backslash and n, not a real newline.
      string strFrame = ReadString().Replace("\\n", "");
      // The count is read even in continuous mode. UInt16.Parse throws on any reply that is not a
      // number from 0 to 65535.
      int expectedFrame = UInt16.Parse(strFrame);


      if (strType.StartsWith("CONT"))
        {
        return false;
        }

      do
        {
        System.Threading.Thread.Sleep(1000);
        WriteString("SOUR:GPRF:GEN:ARB:SCO?");
        string strScenFrame = ReadString();
        resulttemp = strScenFrame.Replace("\\n", "").Split(',');
        // A reply without a comma throws IndexOutOfRangeException here.
        numOfPlays = int.Parse(resulttemp[1]);
        if (cycles <= 0)
          {
          return false;
          }
        cycles--; 
        }
      while (numOfPlays != (expectedFrame-1));

      return true;
      }

    protected string GetConfigOptionString(string optionName)
      {
      // Stays null when the option is absent; callers treat null as "not configured".
      string strValue = null;
      if (OptionalConfigureInfoList.ContainsKey(optionName))
        {
        strValue = OptionalConfigureInfoList[optionName];
        }

      return strValue;
      }

    #region Wavegen Related Functions. Not needed by CMW500
    public void LoadArbWaveformFile(WLAN_RATE rate,
                                    string waveFileNamePath,
                                    double samplingRateHz,
                                    double percentageOfFullScale,
                                    out string wavefileMemoryHandle)
      {
      // C# requires out parameters to be assigned before the method exits, even when it exits by
      // throwing.
      wavefileMemoryHandle = null; // Satisfy the compiler 
      throw new WCNCustomException(
        "This test instrument does not support Arbitrary Waveform generation.");
      }

    public void WaveformGenerationStart(string wavefileMemoryHandle,
                                        int CHAIN_MASK,
                                        double signalLeveldBm,
                                        double frequencyHz,
                                        int numOfFramesZeroForContinuous)
      {
      throw new WCNCustomException(
        "This test instrument does not support Arbitrary Waveform generation.");
      }

    public bool WaveformGenerationStop(bool forceStop)
      {
      throw new WCNCustomException(
        "This test instrument does not support Arbitrary Waveform generation.");
      }

    #endregion

    #region Protected Functions

    /// <summary>
    /// Never returns normally: each code throws a specific message, and any code not listed, "0"
    /// included, throws "Not a Standard Error!".
    /// </summary>
    protected void GetMeasurementError(string error)
      {
      switch (error)
        {
        case "1":
          throw new WCNCustomException("Measurement Timeout!");
        case "3":
          throw new WCNCustomException("Input signal level too high!");
        case "4":
          throw new WCNCustomException("Input signal level too low!");
        case "6":
          throw new WCNCustomException("Trigger signal could not be detected");
        case "7":
          throw new WCNCustomException(
            "Unable to decode input signal properly");
        case "8":
          throw new WCNCustomException(
            "Unable to synchronize to the RF input signal");
        case "15":
          throw new WCNCustomException("Reference Frequency Error");
        case "16":
          throw new WCNCustomException("RF input path was not active");
        case "17":
          throw new WCNCustomException("RF Level not Settled");
        case "18":
          throw new WCNCustomException("RF Frequency not Settled");
        case "19":
          throw new WCNCustomException(
            "No connection to DUT was established");
        case "20":
          throw new WCNCustomException(
            "Established signalling connection had wrong properties");
        case "21":
          throw new WCNCustomException(
            "Measurement interrupted because the signaling connection to the DUT was lost");
        default:
          throw new WCNCustomException("Not a Standard Error!");
        }
      }

    /// <summary>
    /// Expects a reply of the form code,message. Each call reads only one queue entry, so it must
    /// follow every command for that entry to belong to that command.
    /// </summary>
    protected void CheckForError()
      {
      // These should always be queried after each command
      WriteString("SYSTem:ERRor?");
      string strAns = ReadString();
      string[] resulttemp = strAns.Split(',');
      // Uses exact string comparison: "0,\"No error\"" passes, while "-113,\"Undefined header\""
      // throws with the quoted text as the message.
      if (resulttemp[0] != "0")
        {
        throw new WCNCustomException(
          String.Format(
            "Error communicating with the device or command not accepted, error message: {0}",
            resulttemp[1]));
        }
      }

    protected string GetWavefileName(string rateName)
      {
      string strWavefileFullname = GetConfigOptionString(rateName);
      if (String.IsNullOrEmpty(strWavefileFullname))
        {
        throw new WCNCustomException("Failed to find wavefile name: " +
                                     rateName +
                                     ".  Please add an entry to the test instrument config file" +
                                     " <OptionalConfigInfoList> section : " +
                                     "<InfoItem Name=\"" + rateName +
                                     "\" Value =\"wave file name\" />");
        }

      return strWavefileFullname;
      }

    protected bool IsTwoInstrumentMode()
      {
      // The reply is read before CheckForError runs, so the query's answer is not mixed up with
      // the error reply.
      WriteString("SYSTem:BASE:DEVice:SUBinst?");
      string strAns = ReadString();
      CheckForError();


      if (strAns.Length >= 3)
        {
        strAns = strAns.Substring(0, 3);
        }
      else
        {
        throw new WCNCustomException(
          "Failed to parse result for number of instruments mode");
        }

      // Only the third character counts: '1' means single mode, '2' means two-instrument mode, and
      // anything else throws.
      if (strAns.Substring(2, 1) == "1")
        {
        return false;
        }
      else if (strAns.Substring(2, 1) == "2")
        {
        return true;
        }
      else
        {
        throw new WCNCustomException(
          "Failed to know instruments mode for number of instrument");
        }
      }

    protected bool IsEquipmentCMW500()
      {
      WriteString("*IDN?");
      var strAns = ReadString();

      // The reply is uppercased before the match, so the case of either marker does not matter.
      if (strAns.ToUpper().Contains("2K50") || strAns.ToUpper().Contains("K75"))
        {
        return true;
        }

      return false;
      }

    protected void SetRFPortVSA(string techStr = "BLUetooth")
      {
      // With external routing selected, no command is sent and no error is checked.
      if (!isExternalRoutingEnabled())
        {
        int rfPort = getRFPortConfigFromFile();

        if (IsEquipmentCMW500())
          {
          switch (rfPort)
            {
            case 1:
              WriteString(String.Format("ROUTe:{0}:MEAS:SCENario:SALone RFAC,RX1", techStr));
              break;
            case 2:
              WriteString(String.Format("ROUTe:{0}:MEAS:SCENario:SALone RFBC,RX1", techStr));
              break;

            // In two-instrument mode, ports 3 and 4 reuse the RX1 connectors of ports 1 and 2;
            // otherwise they route to RX2.
            case 3: // RF3TRX1 and RF3TRX2
              if (IsTwoInstrumentMode())
                {
                WriteString(String.Format("ROUTe:{0}:MEAS:SCENario:SALone RFAC,RX1", techStr));
                }
              else
                {
                WriteString(String.Format("ROUTe:{0}:MEAS:SCENario:SALone RF3C,RX2", techStr));
                }
              break;

            case 4: // RF4TRX1 and RF4TRX2
              if (IsTwoInstrumentMode())
                {
                WriteString(String.Format("ROUTe:{0}:MEAS:SCENario:SALone RFBC,RX1", techStr));
                }
              else
                {
                WriteString(String.Format("ROUTe:{0}:MEAS:SCENario:SALone RF4C,RX2", techStr));
                }
              break;
            // Unrecognised numbers, for example 0 or 9, fall back to the port 1 routing.
            default:
              WriteString(String.Format("ROUTe:{0}:MEAS:SCENario:SALone RFAC,RX1", techStr));
              break;

            }
          }
        else
          {
          // Ports 1 to 8 map to R11 through R18, all on RX11; any other number uses R11.
          switch (rfPort)
            {
            case 1:
              WriteString(String.Format("ROUTe:{0}:MEAS:SCENario:SALone R11,RX11", techStr));
              break;
            case 2:
              WriteString(String.Format("ROUTe:{0}:MEAS:SCENario:SALone R12,RX11", techStr));
              break;
            case 3:
              WriteString(String.Format("ROUTe:{0}:MEAS:SCENario:SALone R13,RX11", techStr));
              break;
            case 4:
              WriteString(String.Format("ROUTe:{0}:MEAS:SCENario:SALone R14,RX11", techStr));
              break;
            case 5:
              WriteString(String.Format("ROUTe:{0}:MEAS:SCENario:SALone R15,RX11", techStr));
              break;
            case 6:
              WriteString(String.Format("ROUTe:{0}:MEAS:SCENario:SALone R16,RX11", techStr));
              break;
            case 7:
              WriteString(String.Format("ROUTe:{0}:MEAS:SCENario:SALone R17,RX11", techStr));
              break;
            case 8:
              WriteString(String.Format("ROUTe:{0}:MEAS:SCENario:SALone R18,RX11", techStr));
              break;

            default:
              WriteString(String.Format("ROUTe:{0}:MEAS:SCENario:SALone R11,RX11", techStr));
              break;
            }
          }
        // One error check covers whichever routing command the switch sent.
        CheckForError();
        }
      }

    protected int getRFPortConfigFromFile()
      {
      int rfPort;

      string portNum = GetConfigOptionString("RFPort");
      // A missing or empty option means port 1.
      if (string.IsNullOrEmpty(portNum))
          portNum = "1";

      // Text that is not an integer, such as "A", also means port 1; negative numbers pass through
      // and reach the switch's default branch.
      if (!int.TryParse(portNum, out rfPort))
          rfPort = 1;
      return rfPort;
      }

    protected bool isExternalRoutingEnabled()
      {
      // True only for USE_EXTERNAL_ROUTING; every other value lets SetRFPortVSA route.
      if (rfRoute == RFPortRouting.USE_EXTERNAL_ROUTING)
        {
        return true;
        }
      return false;
      }

    /// <summary>
    /// Loads a waveform file into the ARB generator of the VSG
    /// </summary>
    protected void VSGLoadwaveform(string waveformFullLocation)
      {
      // Rejects null or empty input before any command is sent.
      if (string.IsNullOrEmpty(waveformFullLocation))
        {
        throw new WCNCustomException("Waveform file not found in instrument configuration XML file");
        }

      // List mode is turned off and ARB baseband is selected before the file is chosen.
      WriteString("SOUR:GPRF:GEN:LIST OFF");
      CheckForError();

      WriteString("SOUR:GPRF:GEN:BBM ARB");
      CheckForError();

      //Must be before SOUR:GPRF:GEN:ARB:FILE
      WriteString("TRIG:GPRF:GEN:ARB:RETR OFF");
      CheckForError();
      //Must be before SOUR:GPRF:GEN:ARB:FILE
      WriteString("TRIG:GPRF:GEN:ARB:AUTOSTART ON");
      CheckForError();


      // For example, C:\w.wv produces SOUR:GPRF:GEN:ARB:FILE "C:\w.wv".
      string strCmd = string.Format("SOUR:GPRF:GEN:ARB:FILE \"{0}\"", waveformFullLocation);
      WriteString(strCmd);
      CheckForError();

      // The file date query confirms the load; a reply containing "NAV" in any case means no file
      // is loaded. This query is not followed by an error check.
      WriteString("SOURce:GPRF:GEN:ARB:FILE:DATE?");
      string strAns = ReadString();
      if (strAns.ToUpper().Contains("NAV"))
        {
        throw new WCNCustomException(
          string.Format(
            "Failed to find waveform {0}", waveformFullLocation));
        }
      }

    #endregion
    }
  }
