/*
 * Runs Bluetooth GFSK receiver tests over a signaling link, with a sensitivity test and a
 * maximum-input test sharing one routine. Each public test selects the RF switch path, checks the
 * packet type, opens the signaling connection if none is up, and then hands the work to
 * ComputeRXSensitivity along with a test type. That routine sets the class-level loop sign and
 * configures the tester with the output limits. It then either measures at a single fixed level or
 * runs a coarse search followed by a fine search through BER_loop. Results come back through out
 * parameters that start at -999, and exceptions are turned into an error message and a false
 * return.
 */
using System;
using System.Linq;
using System.IO;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib.WCNTester;
using RALNOZA.TestResource;
using RALNOZA.TILib.InterfaceDefinitions;

namespace RALNOZA.CTE.BTTestSuite
{
  [QTMTestClass]
  [RALNOZA.CTE.BT.QSPRClassDescription(Description = "This section lists all BT Signaling tests available")]
  public partial class BTTest_Signaling : BTTestSuiteCommon
  {
     

    #region GFSK Rx Test Cases
    /// <summary>
    /// Sensitivity test entry point. It returns true whenever ComputeRXSensitivity completes
    /// without throwing, whatever that call returned, so the measured outcome is carried only by
    /// the out values.
    /// </summary>
    [QTMParameter(ArgumentName = "BIT_ERROR_RATE", DisplayHint = DisplayHints.NORMAL, Description = "BER %", IOType = ParameterIOType.Output, UnitOfMeasure = "%", LowerLimit = "0", UpperLimit = "0.1")]
    [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
    [QTMTest(Description = "TP/RCV/CA/BV-01-C [Sensitivity – single slot packets]\r\nTP/RCV/CA/BV-02-C [Sensitivity - multi-slot packets]\r\nBR Power Continuity-BRPCT\r\nBR Frequency Continuity-BRFCT")]
    [QTMParameter(ArgumentName = "TX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "TX channel (0-78)", DefaultValue = "78", IOType = ParameterIOType.Input)]
    [QTMParameter(ArgumentName = "DIRTY_TX", DisplayHint = DisplayHints.YESNO, Description = "Dirty mode", DefaultValue = "No", IOType = ParameterIOType.Input)]
    [QTMParameter(ArgumentName = "RX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "RX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.Input)]
    [QTMParameter(ArgumentName = "PACKET_TYPE", DisplayHint = DisplayHints.NORMAL, Description = "Bluetooth Packet Type, valid packets DH1, DH3 and DH5", DefaultValue = "BT_DH1", IOType = ParameterIOType.Input)]
    [QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = DisplayHints.NORMAL, Description = "RF Switch Path Type", DefaultValue = "NONE", IOType = ParameterIOType.Input)]
    [QTMParameter(ArgumentName = "HOPPING", DisplayHint = DisplayHints.YESNO, Description = "Channel Hopping mode", DefaultValue = "No", IOType = ParameterIOType.Input)]
    [QTMParameter(ArgumentName = "DEFAULT_TX_POWER", DisplayHint = DisplayHints.NORMAL, Description = "Default Tx Power for test", UnitOfMeasure = "dBm", DefaultValue = "-40", IOType = ParameterIOType.Input)]
    [QTMParameter(ArgumentName = "PACKET_ERROR_RATE", DisplayHint = DisplayHints.NORMAL, Description = "FER %", IOType = ParameterIOType.Output, UnitOfMeasure = "%", LowerLimit = "0", UpperLimit = "30")]
    [QTMParameter(ArgumentName = "LOST_PACKET_RATE", DisplayHint = DisplayHints.NORMAL, Description = "LPR %", IOType = ParameterIOType.Output, UnitOfMeasure = "%", LowerLimit = "0", UpperLimit = "0.15")]    
    [QTMParameter(ArgumentName = "RX_LEVEL", DisplayHint = DisplayHints.NORMAL, Description = "Sensitivity Power Level", IOType = ParameterIOType.Output, UnitOfMeasure = "dBm", LowerLimit = "-100", UpperLimit = "-70")]
    [QTMParameter(ArgumentName = "SEARCH_POWER_START", DisplayHint = DisplayHints.NORMAL, UnitOfMeasure = "dBm", Description = "Start Test RX power from VSG, Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", IOType = ParameterIOType.Input)]
    [QTMParameter(ArgumentName = "SEARCH_POWER_STOP", DisplayHint = DisplayHints.NORMAL, UnitOfMeasure = "dBm", Description = "Stop Test RX power from VSG, Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", IOType = ParameterIOType.Input)]         
    [QTMParameter(ArgumentName = "POWER_RESOLUTION", DefaultValue = "0.5", UnitOfMeasure = "dB", Description = "step size for BER fine search loop")]
    [QTMParameter(ArgumentName = "POWER_RESOLUTION_COARSE", DefaultValue = "2.0", UnitOfMeasure = "dB", Description = "step size for BER coarse search loop")]
    [QTMParameter(ArgumentName = "NUMBER_OF_PACKETS", DisplayHint = DisplayHints.NORMAL, Description = "Minimum fine number of packets required for test,if more than 10000 packets are used please use in multiples of 10000 packets", DefaultValue = "500", IOType = ParameterIOType.Input)]
    [QTMParameter(ArgumentName = "COARSE_NUM_PACKETS", DisplayHint = DisplayHints.NORMAL, Description = "Minimum coarse number of packets required for test", DefaultValue = "50", IOType = ParameterIOType.Input)]
    public bool GFSKRxSensitivity(int RX_CHANNEL, int TX_CHANNEL, bool DIRTY_TX, double SEARCH_POWER_START, double SEARCH_POWER_STOP,
      double POWER_RESOLUTION, double POWER_RESOLUTION_COARSE, BTPacketType PACKET_TYPE, RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH, bool HOPPING, int NUMBER_OF_PACKETS,
      int COARSE_NUM_PACKETS, double DEFAULT_TX_POWER, out double BIT_ERROR_RATE, out double PACKET_ERROR_RATE, out double RX_LEVEL, out double LOST_PACKET_RATE, out string errorMessage)
    {
      // Out parameters must be assigned on every path, including the catch, so they get the -999
      // marker before anything can throw.
      errorMessage = "";
      BIT_ERROR_RATE = -999;
      PACKET_ERROR_RATE = -999;
      RX_LEVEL = -999;
      LOST_PACKET_RATE = -999;
      RxTestType rxTestType = RxTestType.Sensitivity;

      try
      {
        SetRFSwitchPath(SWITCHBOX_PATH);
        // The calibration path name changes only for a real switch path. With NONE, the name left
        // by an earlier test or by its initial value stays in effect, and every GetPathLoss call
        // below uses it.
        if( SWITCHBOX_PATH.ToString() != "NONE")
        BTStationCalPathName = SWITCHBOX_PATH.ToString();

        CheckGFSKPacketType(PACKET_TYPE);

        // An existing connection is reused across tests. A new one gets the path loss looked up at
        // channel 39 of the current cal path, not at the test channels.
        if (!BTTestBox_Signaling.IsConnected())
        {
          BTTestBox_Signaling.MakeBTConnection(DEFAULT_TX_POWER, "", 2, GetPathLoss(BTStationCalPathName, 39));

          // The second check turns a connection attempt that silently failed into an exception,
          // which the catch converts into errorMessage and false.
          if (!BTTestBox_Signaling.IsConnected())
            throw new WCNCustomException("Bluetooth connection is not present");
        }

        // This test passes Sensitivity; GFSKRxMaxInput calls the same routine with MaxInput.
        ComputeRXSensitivity(rxTestType, DEFAULT_TX_POWER, RX_CHANNEL, TX_CHANNEL, DIRTY_TX, SEARCH_POWER_START, SEARCH_POWER_STOP, POWER_RESOLUTION,POWER_RESOLUTION_COARSE, PACKET_TYPE, HOPPING,
          NUMBER_OF_PACKETS, COARSE_NUM_PACKETS, out BIT_ERROR_RATE, out PACKET_ERROR_RATE, out RX_LEVEL, out LOST_PACKET_RATE);
        return true;
      }
      catch (Exception ex)
      {
        // errorMessage is filled here. Because out parameters alias the caller's variables,
        // outputs keep whatever ComputeRXSensitivity last wrote before the throw (for example a
        // partial block sum), or -999 if it wrote nothing.
        SetAndPrintExceptionError(out errorMessage, ex, "GFSKRxSensitivity()");
        return false;
      }
    }

    /// <summary>
    /// Shared measurement core. It returns true after a fixed-level measurement or a passing
    /// search, and false after a failed search. It throws when tester setup fails. Outputs stay at
    /// -999 unless a measurement fills them.
    /// </summary>
    protected bool ComputeRXSensitivity(RxTestType rxTestType, double DefaultTxPower, int RX_CHANNEL, int TX_CHANNEL, bool DIRTY_TX,
      double SEARCH_POWER_MIN, double SEARCH_POWER_MAX, double POWER_RESOLUTION, double POWER_RESOLUTION_COARSE, BTPacketType PACKET_TYPE, bool HOPPING, int NUMBER_OF_PACKETS,
      int COARSE_NUM_PACKETS, out double BIT_ERROR_RATE, out double PACKET_ERROR_RATE, out double RX_LEVEL, out double LOST_PACKET_RATE)
    {
      BIT_ERROR_RATE = -999;
      PACKET_ERROR_RATE = -999;
      RX_LEVEL = -999;
      LOST_PACKET_RATE = -999;
      

      //Set sign for BER loop
      switch (rxTestType)
      {
        case RxTestType.Sensitivity:
          // globalBERLoopSign is a class field, not an argument, so it must be set here before
          // either BER_loop call: 1 for sensitivity, -1 for maximum input. Any other test type
          // leaves the previous value in place.
          globalBERLoopSign = 1;
          break;
        case RxTestType.MaxInput:
          globalBERLoopSign = -1;
          break;
      }

      // These are the configured upper limits of the three output parameters. With the limits
      // declared on the test methods they are 0.1 % BER, 30 % FER and 0.15 % LPR.
      double BIT_ERROR_RATE_UL = QTMInfo.ParamUL("BIT_ERROR_RATE");
      double PACKET_ERROR_RATE_UL = QTMInfo.ParamUL("PACKET_ERROR_RATE");
      double LOST_PACKET_RATE_LL = QTMInfo.ParamUL("LOST_PACKET_RATE");


      QTALogMgr.Log(" ");
      QTALogMgr.Log(string.Format("RX Channel : {0}", RX_CHANNEL));
      QTALogMgr.Log(string.Format("Power\tBER%\tReceived/Sent\t\tFER%\tLPR%\tresult"));
      QTALogMgr.Log(string.Format("---------\t------\t---------------\t\t----------\t------"));

      // Setup always receives the fine packet count, even when a coarse pass with fewer packets
      // runs first.
      int currentPacketNum = -999;     
      currentPacketNum = NUMBER_OF_PACKETS;

      // Setup starts the generator at SEARCH_POWER_MIN using the path loss at TX_CHANNEL. A false
      // return skips all measurement and reaches the throw at the end.
      if (BTTestBox_Signaling.SetupRxSensitivity(RX_CHANNEL, TX_CHANNEL, PACKET_TYPE, DIRTY_TX, HOPPING,
        DefaultTxPower, currentPacketNum, GetPathLoss(BTStationCalPathName, TX_CHANNEL), SEARCH_POWER_MIN, BIT_ERROR_RATE_UL, PACKET_ERROR_RATE_UL, LOST_PACKET_RATE_LL))
      {
        GFSKSensitivityResults result = new GFSKSensitivityResults();
        // Equal start and stop levels mean a single go/no-go measurement at that level with no
        // search.
        if (SEARCH_POWER_MIN == SEARCH_POWER_MAX)
        {
          if (NUMBER_OF_PACKETS < 10000)
          {
            // Below 10000 packets, one measurement covers the whole count. Its rates are copied
            // unrounded, and only the level is rounded to 3 decimals.
            BTTestBox_Signaling.MeasureGFSK_BER_FER(SEARCH_POWER_MIN, NUMBER_OF_PACKETS, out result);
            string passIndicator = result.passFail ? "Pass" : "Fail";
            QTALogMgr.Log(string.Format("{0:0.00}\t{1:0.0000}\t{2:0}/{3:0}\t\t\t{4:0.00}\t{5:0.00}\t" + passIndicator,
              SEARCH_POWER_MIN, result.OverallBER, result.pktsReceived, result.pktsSent, result.OverallFER, result.LPR));
            RX_LEVEL = Math.Round(SEARCH_POWER_MIN, 3);
            BIT_ERROR_RATE = result.OverallBER;
            PACKET_ERROR_RATE = result.OverallFER;
            LOST_PACKET_RATE = result.LPR;

            return true;
          }
          
          else
          {
            // The accumulators start at zero because the loop adds one rate per block.
            BIT_ERROR_RATE = 0;
            PACKET_ERROR_RATE = 0;
            LOST_PACKET_RATE = 0;
            
            // The count is split into whole blocks of 10000 and the remainder is not measured. For
            // example, 25000 gives 2 blocks, so 20000 packets are measured.
            int numberOfDivisions = (int)NUMBER_OF_PACKETS / 10000;
            for (int runs = 0; runs < numberOfDivisions; runs++) // for 10000 packets in one section
            {
              // Overwriting the parameter makes each measurement use 10000 packets. It also makes
              // the log show running totals such as 10000 and then 20000.
              NUMBER_OF_PACKETS = 10000;
              BTTestBox_Signaling.MeasureGFSK_BER_FER(SEARCH_POWER_MIN, NUMBER_OF_PACKETS, out result);
              string passIndicator = result.passFail ? "Pass" : "Fail";
              QTALogMgr.Log(string.Format("Total packets: {0} : ", NUMBER_OF_PACKETS*(runs+1)));
              QTALogMgr.Log(string.Format("{0:0.00}\t{1:0.0000}\t{2:0}/{3:0}\t\t\t{4:0.00}\t{5:0.00}\t" + passIndicator,
              SEARCH_POWER_MIN, result.OverallBER, result.pktsReceived, result.pktsSent, result.OverallFER, result.LPR));
              RX_LEVEL = Math.Round(SEARCH_POWER_MIN, 3);
              BIT_ERROR_RATE += result.OverallBER;
              PACKET_ERROR_RATE += result.OverallFER;
              LOST_PACKET_RATE += result.LPR;
            }
            // Each output is the plain mean of the per-block percentages, rounded to 5 decimals.
            // For example, block FERs of 1.2 and 0.8 give 1.0.
            BIT_ERROR_RATE = BIT_ERROR_RATE / numberOfDivisions;
            BIT_ERROR_RATE = Math.Round(BIT_ERROR_RATE, 5);
            PACKET_ERROR_RATE = PACKET_ERROR_RATE / numberOfDivisions;
            PACKET_ERROR_RATE = Math.Round(PACKET_ERROR_RATE, 5);
            LOST_PACKET_RATE = LOST_PACKET_RATE / numberOfDivisions;
            LOST_PACKET_RATE = Math.Round(LOST_PACKET_RATE, 5);

            string Info = "\nPower : {0:0.00}\t BER% : {1:0.0000}\t FER% : {2:0.00}\t LPR% : {3:0.00}\t";
            QTALogMgr.Log(string.Format(Info, SEARCH_POWER_MIN, BIT_ERROR_RATE, PACKET_ERROR_RATE, LOST_PACKET_RATE));
            return true;
          }
          
        }
        else  // resume BER check
        {

          //binary saerch 
          if (POWER_RESOLUTION == POWER_RESOLUTION_COARSE)
          {
            // With equal step sizes only one search pass runs, so it uses the fine packet count,
            // and the fine pass below is skipped.
            COARSE_NUM_PACKETS = NUMBER_OF_PACKETS;
          }
          // The coarse pass covers the whole range from start to stop, using the coarse step and
          // the coarse packet count.
          BER_SearchResults Berresult = BER_loop(rxTestType, SEARCH_POWER_MIN, SEARCH_POWER_MAX, COARSE_NUM_PACKETS, POWER_RESOLUTION_COARSE);

          // The fine pass runs only when the steps differ and the coarse pass passed. It restarts
          // from the coarse pass's good power, keeps the same stop level, and its result replaces
          // the coarse one.
          if (POWER_RESOLUTION != POWER_RESOLUTION_COARSE && Berresult.pass == true)
          {
            Berresult = BER_loop(rxTestType, Berresult.goodPower, SEARCH_POWER_MAX, NUMBER_OF_PACKETS, POWER_RESOLUTION);
          }

          //if passed
          if (Berresult.pass == true)
          {
            BIT_ERROR_RATE = Berresult.measuredBER;
            PACKET_ERROR_RATE = Berresult.measuredFER;
            // RX_LEVEL is the good power reported by the last search pass, rounded to 3 decimals.
            RX_LEVEL = Math.Round(Berresult.goodPower, 3);
            // The lost packet rate is the one BER_loop measured at the level the search found.
            LOST_PACKET_RATE = berLoopGoodLPR;
            return true;
          }
          else if (berLoopEarlyExit)
          {
            // berLoopEarlyExit is a class field set outside this method. When it is set after a
            // failed search, the outputs still get the last pass's measurements, but the method
            // returns false.
            BIT_ERROR_RATE = Berresult.measuredBER;
            PACKET_ERROR_RATE = Berresult.measuredFER;
            RX_LEVEL = Math.Round(Berresult.goodPower, 3);
            // Same source as the passing branch: the lost packet rate BER_loop measured at the
            // good level.
            LOST_PACKET_RATE = berLoopGoodLPR;
            // The flag is cleared here so the next call does not start with it already set.
            berLoopEarlyExit = false;
            return false;
          }
          else
          {
            // A failed search without an early exit leaves every output at -999.
            return false;
          }
          

          }
        }
        else
        {
          // Reached only when tester setup reports failure. Both public tests catch this and
          // report it through errorMessage.
          throw new WCNCustomException("Failed to setup RX Sensitivity()");
        }
      
    }

    /// <summary>
    /// Maximum input test. It follows the same flow as GFSKRxSensitivity, but runs
    /// ComputeRXSensitivity with MaxInput, which sets the loop sign to -1. Here the switch path
    /// comes fourth in the argument list, unlike in the sensitivity test.
    /// </summary>
    [QTMParameter(ArgumentName = "BIT_ERROR_RATE", DisplayHint = DisplayHints.NORMAL, Description = "BER %", IOType = ParameterIOType.Output, UnitOfMeasure = "%", LowerLimit = "0", UpperLimit = "0.1")]
    [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
    [QTMTest(Description = "RCV/CA/06 Maximum Input Level")]
    [QTMParameter(ArgumentName = "TX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "TX channel (0-78)", DefaultValue = "78", IOType = ParameterIOType.Input)]
    [QTMParameter(ArgumentName = "DIRTY_TX", DisplayHint = DisplayHints.YESNO, Description = "Dirty mode", DefaultValue = "No", IOType = ParameterIOType.Input)]
    [QTMParameter(ArgumentName = "RX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "RX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.Input)]
    [QTMParameter(ArgumentName = "PACKET_TYPE", DisplayHint = DisplayHints.NORMAL, Description = "Bluetooth Packet Type, valid packets DH1, DH3 and DH5", DefaultValue = "BT_DH1", IOType = ParameterIOType.Input)]
    [QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = DisplayHints.NORMAL, Description = "RF Switch Path Type", DefaultValue = "NONE", IOType = ParameterIOType.Input)]
    [QTMParameter(ArgumentName = "HOPPING", DisplayHint = DisplayHints.YESNO, Description = "Channel Hopping mode", DefaultValue = "No", IOType = ParameterIOType.Input)]
    [QTMParameter(ArgumentName = "DEFAULT_TX_POWER", DisplayHint = DisplayHints.NORMAL, Description = "Default Tx Power for test", UnitOfMeasure = "dBm", DefaultValue = "-40", IOType = ParameterIOType.Input)]
    [QTMParameter(ArgumentName = "PACKET_ERROR_RATE", DisplayHint = DisplayHints.NORMAL, Description = "FER %", IOType = ParameterIOType.Output, UnitOfMeasure = "%", LowerLimit = "0", UpperLimit = "30")]
    [QTMParameter(ArgumentName = "LOST_PACKET_RATE", DisplayHint = DisplayHints.NORMAL, Description = "LPR %", IOType = ParameterIOType.Output, UnitOfMeasure = "%", LowerLimit = "0", UpperLimit = "0.15")]    
    [QTMParameter(ArgumentName = "RX_LEVEL", DisplayHint = DisplayHints.NORMAL, Description = "Sensitivity Power Level", IOType = ParameterIOType.Output, UnitOfMeasure = "dBm", LowerLimit = "-100", UpperLimit = "-70")]
    [QTMParameter(ArgumentName = "SEARCH_POWER_START", DisplayHint = DisplayHints.NORMAL, UnitOfMeasure = "dBm", Description = "Start Test RX power from VSG, Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", IOType = ParameterIOType.Input)]
    [QTMParameter(ArgumentName = "SEARCH_POWER_STOP", DisplayHint = DisplayHints.NORMAL, UnitOfMeasure = "dBm", Description = "Stop Test RX power from VSG, Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", IOType = ParameterIOType.Input)]         
    [QTMParameter(ArgumentName = "POWER_RESOLUTION", DefaultValue = "0.5", UnitOfMeasure = "dB", Description = "step size for BER fine search loop")]
    [QTMParameter(ArgumentName = "POWER_RESOLUTION_COARSE", DefaultValue = "2.0", UnitOfMeasure = "dB", Description = "step size for BER coarse search loop")]
    [QTMParameter(ArgumentName = "NUMBER_OF_PACKETS", DisplayHint = DisplayHints.NORMAL, Description = "Minimum fine number of packets required for test,if more than 10000 packets are used please use in multiples of 10000 packets", DefaultValue = "500", IOType = ParameterIOType.Input)]
    [QTMParameter(ArgumentName = "COARSE_NUM_PACKETS", DisplayHint = DisplayHints.NORMAL, Description = "Minimum coarse number of packets required for test", DefaultValue = "50", IOType = ParameterIOType.Input)]
    public bool GFSKRxMaxInput(int RX_CHANNEL, int TX_CHANNEL, bool DIRTY_TX, RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH,
      double SEARCH_POWER_START, double SEARCH_POWER_STOP, double POWER_RESOLUTION, double POWER_RESOLUTION_COARSE, BTPacketType PACKET_TYPE, bool HOPPING, int NUMBER_OF_PACKETS,
      int COARSE_NUM_PACKETS, double DEFAULT_TX_POWER, out double BIT_ERROR_RATE, out double PACKET_ERROR_RATE, out double RX_LEVEL, out double LOST_PACKET_RATE, out string errorMessage)
    {
      errorMessage = "";
      BIT_ERROR_RATE = -999;
      PACKET_ERROR_RATE = -999;
      RX_LEVEL = -999;
      LOST_PACKET_RATE = -999;
      
      try
      {
        SetRFSwitchPath(SWITCHBOX_PATH);
        // As in the sensitivity test, NONE keeps the existing cal path name for the path loss
        // lookups.
        if (SWITCHBOX_PATH.ToString() != "NONE")
        BTStationCalPathName = SWITCHBOX_PATH.ToString();

        CheckGFSKPacketType(PACKET_TYPE);

        if (!BTTestBox_Signaling.IsConnected())
        {
          // The connection is made only when none exists, with the path loss at channel 39 of the
          // cal path.
          BTTestBox_Signaling.MakeBTConnection(DEFAULT_TX_POWER, "", 2, GetPathLoss(BTStationCalPathName, 39));

          if (!BTTestBox_Signaling.IsConnected())
            throw new WCNCustomException("Bluetooth connection is not present");
        }

        // Start and stop levels are passed to the same minimum and maximum search arguments as in
        // the sensitivity test; only the test type differs.
        ComputeRXSensitivity(RxTestType.MaxInput, DEFAULT_TX_POWER, RX_CHANNEL, TX_CHANNEL, DIRTY_TX, SEARCH_POWER_START, SEARCH_POWER_STOP,POWER_RESOLUTION, POWER_RESOLUTION_COARSE, PACKET_TYPE, HOPPING,
          NUMBER_OF_PACKETS, COARSE_NUM_PACKETS, out BIT_ERROR_RATE, out PACKET_ERROR_RATE, out RX_LEVEL, out LOST_PACKET_RATE);
        // True here means only that no exception was thrown, not that the measurement passed.
        return true;
      }

      catch (Exception ex)
      {
        SetAndPrintExceptionError(out errorMessage, ex, "GFSKRxMaxInput()");
        return false;
      }

    }
    #endregion // GFSK Rx Test Cases
  }
}
