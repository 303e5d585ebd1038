/*
 * Runs Bluetooth transmitter measurements through the non-signaling test box, each test returning
 * true on success and false after an exception. Every test first sets all of its outputs to -999.0
 * so that a failed run reports recognisable placeholder values. It then tunes the analyser to 2402
 * + TxChannel MHz, using the path loss for that channel from the station calibration table. Next
 * it calls one measurement routine on BTTestBox_NonSignaling and rounds the results to three
 * decimals, dividing frequency results by 1000 to report kHz. Only the DeltaF2/DeltaF1 test drives
 * the device itself: it resets it, optionally selects RF chains and starts a transmit burst before
 * each of its two measurements.
 */
using System;
using System.Linq;
using RALNOZA.TILib.WCNTester;
using System.Runtime.CompilerServices;

using RALNOZA.CTE.BT;
using RALNOZA.QTMDotNetKernelInterface;

namespace RALNOZA.CTE.BTTestSuite
{
  public partial class BTTest_NonSignaling : BTTestSuiteCommon
  {
    /// <summary>
    /// Trigger pre-time in seconds, passed to every analyser setup.
    /// </summary>
    /// <summary>
    /// triggerLevel and maxRfdBLevel are never assigned in this class, so every setup call passes
    /// whatever value they hold.
    /// </summary>

    #region Tests without Pathloss Table
    #region EDR Modulation Test
    [QTMTest(Description = "[OBSOLETE]This test is obsolete, please use the new Measure_EDR_Power_ModulationAccuracy test.")]
    [QTMParameter(ArgumentName = "Omega_o", DisplayHint = DisplayHints.NORMAL, Description = "Omega_o", IOType = ParameterIOType.Output, UpperLimit = @"10", LowerLimit = @"-10", UnitOfMeasure = "KHz")]
    [QTMParameter(ArgumentName = "EDRAverageDEVM", DisplayHint = DisplayHints.NORMAL, Description = "Average DEVM, Limit for 2DHx = 0.20 and for 3DHx = 0.13", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "", LowerLimit = "0", UpperLimit = "0.20")]
    [QTMParameter(ArgumentName = "EDRPeakDEVM", DisplayHint = DisplayHints.NORMAL, Description = "Peak DEVM, Limit for 2DHx = 0.35 and for 3DHx = 0.25", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "", LowerLimit = "0", UpperLimit = "0.35")]
    [QTMParameter(ArgumentName = "TxChannel", DisplayHint = DisplayHints.NORMAL, Description = "TX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.Input)]
    [QTMParameter(ArgumentName = "PacketType", DisplayHint = DisplayHints.ENUM_LIST, Description = "Bluetooth Packet Type", DefaultValue = "BT_3_DH5")]
    [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
    [QTMParameter(ArgumentName = "AvgPower", DisplayHint = DisplayHints.NORMAL, Description = "Output Power (average)", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "dBm", LowerLimit = "-20", UpperLimit = "14")]
    [QTMParameter(ArgumentName = "RelativeTxPower", DisplayHint = DisplayHints.NORMAL, Description = "Relative Tx Power", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "dB", LowerLimit = "-4", UpperLimit = "1")]
    [QTMParameter(ArgumentName = "DEVM99", DisplayHint = DisplayHints.NORMAL, Description = "DEVM99, < 0.20 for DQPSK and <0.13 for 8PSK", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "NA", LowerLimit = "0", UpperLimit = "0.20")]
    [QTMParameter(ArgumentName = "Omega_i", DisplayHint = DisplayHints.NORMAL, Description = "Omega_i", IOType = ParameterIOType.Output, UpperLimit = @"75", LowerLimit = @"-75", UnitOfMeasure = "KHz")]
    [QTMParameter(ArgumentName = "Omega_i_o", DisplayHint = DisplayHints.NORMAL, Description = "Omage_i_o", IOType = ParameterIOType.Output, UpperLimit = @"75", LowerLimit = @"-75", UnitOfMeasure = "KHz")]

    public bool Measure_EDR_Power_Modulation(out string errorMessage, Int32 TxChannel, BlueTooth_PacketType PacketType, out double AvgPower, out double RelativeTxPower, out double DEVM99, out double EDRAverageDEVM, out double EDRPeakDEVM, out double Omega_i, out double Omega_o, out double Omega_i_o)
    {
        // Each output gets the -999.0 placeholder before the try block. If SetBTVSA throws before
        // any measurement call, the caller still receives these values together with a false
        // return.
        errorMessage = "";
        EDRAverageDEVM = -999.0;
        EDRPeakDEVM = -999.0;
        AvgPower = -999.0;
        RelativeTxPower = -999.0;
        DEVM99 = -999.0;
        Omega_i = -999.0;
        Omega_o = -999.0;
        Omega_i_o = -999.0;

        try
        {
            // Bluetooth channel k sits at 2402 + k MHz, so TxChannel 39 tunes the analyser to
            // 2441. The path loss is looked up for that same channel, and the shared maxRfdBLevel,
            // triggerLevel and triggerPreTimeout fields set the level and trigger. This call has
            // to come before the measurement so the capture uses these settings.
            BTTestBox_NonSignaling.SetBTVSA(2402 + TxChannel, maxRfdBLevel, GetPathLoss(BTStationCalPathName, TxChannel), triggerLevel, triggerPreTimeout);
            // PacketType is cast from the suite's BlueTooth_PacketType enum to the library's
            // BTPacketType. This relies on the two enums sharing numeric values. All eight results
            // come back through out parameters in one call.
            BTTestBox_NonSignaling.MeasureEDR_ALL((RALNOZA.TILib.WCNTester.BTPacketType)PacketType, out AvgPower, out RelativeTxPower, out DEVM99, out EDRAverageDEVM, out EDRPeakDEVM, out Omega_i, out Omega_o, out  Omega_i_o);

            // Math.Round with three digits uses the default to-even midpoint rule, so 0.123456
            // becomes 0.123. AvgPower is passed on exactly as the measurement returned it.
            EDRAverageDEVM = Math.Round(EDRAverageDEVM, 3);
            EDRPeakDEVM = Math.Round(EDRPeakDEVM, 3);
            Omega_i = Math.Round(Omega_i, 3);
            Omega_o = Math.Round(Omega_o, 3);
            Omega_i_o = Math.Round(Omega_i_o, 3);
            DEVM99 = Math.Round(DEVM99, 3);
            RelativeTxPower = Math.Round(RelativeTxPower, 3);
            
            return true;
        }
        catch (Exception e)
        {
            // The exception is turned into errorMessage, and the label string names the failing
            // step in the printed error. Any outputs the measurement call did not reach keep their
            // -999.0 placeholders.
            SetAndPrintExceptionError(out errorMessage, e, "Measure_EDRModulation()");
            return false;
        }
    }
    #endregion

    #region Measure GFSK Modulation Delta F1
    [QTMParameter(ArgumentName = "DeltaF1Average", DisplayHint = DisplayHints.NORMAL, Description = "Delta F1 in KHz", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "KHz", LowerLimit = "140", UpperLimit = "175")]
    [QTMTest(Description = "[OBSOLETE]This test is obsolete, please use the new Measure_GFSK_ModulationCharacteristics test.")]
    [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
    [QTMParameter(ArgumentName = "TxChannel", DisplayHint = DisplayHints.NORMAL, Description = "TX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.Input)]
    [QTMParameter(ArgumentName = "PacketType", DisplayHint = DisplayHints.ENUM_LIST, Description = "Bluetooth Packet Type", DefaultValue = "BT_DH5")]

    public bool Measure_GFSK_Modulation_DeltaF1(out string errorMessage, Int32 TxChannel, BlueTooth_PacketType PacketType, out double DeltaF1Average)
    {
        errorMessage = "";
        DeltaF1Average = -999.0;

        try
        {
          BTTestBox_NonSignaling.SetBTVSA(2402 + TxChannel, maxRfdBLevel, GetPathLoss(BTStationCalPathName, TxChannel), triggerLevel, triggerPreTimeout);

          DeltaF1Average = BTTestBox_NonSignaling.MeasureDeltaF1Average(TxChannel, (RALNOZA.TILib.WCNTester.BTPacketType)PacketType);
          // The measured average is divided by 1000 to match the kHz unit declared for
          // DeltaF1Average, so 157342.6 becomes 157.343.
          DeltaF1Average = Math.Round(DeltaF1Average/1000 , 3);

          return true;
        }
        catch (Exception e)
        {
          SetAndPrintExceptionError(out errorMessage, e, "Measure_GFSK_Modulation_DeltaF1()");
          return false;
        }
    }
    #endregion

    #region Measure GFSK Modulation Delta F2 Avg By Delta F1 Avg
    [QTMParameter(ArgumentName = "DeltaF1Avg", DisplayHint = DisplayHints.NORMAL, Description = "Delta F1 Avg in KHz", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "KHz", LowerLimit = "140", UpperLimit = "175")]
    [QTMParameter(ArgumentName = "DeltaF2Avg", DisplayHint = DisplayHints.NORMAL, Description = "Delta F2 Avg in KHz", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "KHz", LowerLimit = "115", UpperLimit = "300")]
    [QTMParameter(ArgumentName = "DeltaF2byF1", DisplayHint = DisplayHints.NORMAL, Description = "DeltaF2byF1", IOType = ParameterIOType.Output, UpperLimit = @"2", LowerLimit = @"0.8", UnitOfMeasure = "NA")]
    [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
    [QTMParameter(ArgumentName = "TxChannel", DisplayHint = DisplayHints.NORMAL, Description = "TX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.Input)]
    [QTMParameter(ArgumentName = "PacketType", DisplayHint = DisplayHints.ENUM_LIST, Description = "Bluetooth Packet Type", DefaultValue = "BT_DH5")]
    [QTMTest(Description = "[OBSOLETE]This test is obsolete, please use the new Measure_GFSK_ModulationCharacteristics test.")]
    [QTMParameter(ArgumentName = "RFChainEnabled", DisplayHint = DisplayHints.CHECK, Description = "Plesae select RF Chain is enabled or not", UnitOfMeasure = "", DefaultValue = "No", IOType = ParameterIOType.Input)]
    [QTMParameter(ArgumentName = "TxChain", DisplayHint = DisplayHints.ENUM_LIST, Description = "Select Tx ChainID ", DefaultValue = "1", IOType = ParameterIOType.Input)]
    [QTMParameter(ArgumentName = "RxChain", DisplayHint = DisplayHints.ENUM_LIST, Description = "Select Rx ChainID", DefaultValue = "1", IOType = ParameterIOType.Input)]
    public bool Measure_GFSK_Modulation_DeltaF2AvgByDeltaF1Avg(out string errorMessage, Int32 TxChannel, BlueTooth_PacketType PacketType, bool RFChainEnabled, VSRFChainID TxChain, VSRFChainID RxChain, out double DeltaF1Avg, out double DeltaF2Avg, out double DeltaF2byF1)
    {
        errorMessage = "";
        DeltaF1Avg = -999.0;
        DeltaF2Avg = -999.0;
        DeltaF2byF1 = -999.0;

        try
        {
          BTTestBox_NonSignaling.SetBTVSA(2402 + TxChannel, maxRfdBLevel, GetPathLoss(BTStationCalPathName, TxChannel), triggerLevel, triggerPreTimeout);

          // The same address bytes are passed to both transmit bursts below.
          byte[] bdAdr = ParseBluetoothAddress("BD359CBD359C");

          // The device is reset before RF chain selection and the burst, so the first measurement
          // starts from a reset device. The chain is set only when RFChainEnabled is true, and the
          // TxChain and RxChain enum values are narrowed to bytes.
          dutInterface.HCIReset();
          //Select RF Chain
          if (RFChainEnabled == true)
          {
            dutInterface.BT_SET_RF_CHAIN((byte)TxChain, (byte)RxChain);
          }

          // The first burst uses the alternating-nibble payload, and DeltaF1 is measured on it.
          // The same channel, packet type and address are used for the second burst so that the
          // two averages can be compared.
          dutInterface.StartTXBurst(TxChannel, PacketType, BlueTooth_TransmittPatternPayload.ALTERNATING_NIBBLE, 9, bdAdr, false);

          DeltaF1Avg = BTTestBox_NonSignaling.MeasureDeltaF1Average(TxChannel, (RALNOZA.TILib.WCNTester.BTPacketType)PacketType);
          DeltaF1Avg = Math.Round(DeltaF1Avg/1000 , 3);

          // A second reset stops the first burst before the alternating-bit burst starts. The RF
          // chain selection is then issued again, repeating the same order as for the first burst.
          dutInterface.HCIReset();

          //Select RF Chain
          if (RFChainEnabled == true)
          {
            dutInterface.BT_SET_RF_CHAIN((byte)TxChain, (byte)RxChain);
          }

          dutInterface.StartTXBurst(TxChannel, PacketType, BlueTooth_TransmittPatternPayload.ALTERNATING_BIT, 9, bdAdr, false);

          // DeltaF2 is measured on the alternating-bit burst and scaled to kHz the same way as
          // DeltaF1.
          DeltaF2Avg = BTTestBox_NonSignaling.MeasureDeltaF2Average(TxChannel, (RALNOZA.TILib.WCNTester.BTPacketType)PacketType);
          DeltaF2Avg = Math.Round(DeltaF2Avg/1000 , 3);

          // The ratio is taken from the already rounded kHz values and then rounded again. For
          // example, 130.0 / 160.0 gives 0.8125, which becomes 0.812 under to-even rounding. If
          // the first measurement had thrown, this line would not run.
          DeltaF2byF1 = Math.Round((DeltaF2Avg / DeltaF1Avg), 3);

          return true;
        }
        catch (Exception e)
        {
          SetAndPrintExceptionError(out errorMessage, e, "Measure_GFSK_Modulation_DeltaF2AvgByDeltaF1Avg()");
          return false;
        }
    }
    #endregion

    #region Measure GFSK Modulation Delta F2 and Carrier Drift
    [QTMParameter(ArgumentName = "TxChannel", DisplayHint = DisplayHints.NORMAL, Description = "TX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.Input)]
    [QTMParameter(ArgumentName = "DeltaF2Avg", DisplayHint = DisplayHints.NORMAL, Description = "Delta F2 Max in KHz", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "KHz", LowerLimit = "115", UpperLimit = "300")]
    [QTMParameter(ArgumentName = "DeltaF2Max", DisplayHint = DisplayHints.NORMAL, Description = "Delta F2 Max in KHz", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "KHz", LowerLimit = "115", UpperLimit = "300")]
    [QTMParameter(ArgumentName = "FrequencyDrift", DisplayHint = DisplayHints.NORMAL, Description = "Frequency drift in KHz", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "KHz", LowerLimit = "-40", UpperLimit = "45")]
    [QTMParameter(ArgumentName = "FrequencyDriftRate", DisplayHint = DisplayHints.NORMAL, Description = "Max drift rate in KHz/50us", IOType = ParameterIOType.Output, UpperLimit = @"20", LowerLimit = @"-20", UnitOfMeasure = "KHz/50us")]
    [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
    [QTMParameter(ArgumentName = "PacketType", DisplayHint = DisplayHints.ENUM_LIST, Description = "Bluetooth Packet Type", DefaultValue = "BT_DH5")]
    [QTMTest(Description = "[OBSOLETE]This test is obsolete, please use the new Measure_GFSK_ModulationCharacteristics test.")]
    public bool Measure_GFSK_Modulation_DeltaF2_CarrierDrift(out string errorMessage, Int32 TxChannel, BlueTooth_PacketType PacketType, out double DeltaF2Avg, out double DeltaF2Max, out double FrequencyDrift, out double FrequencyDriftRate)
    {
        errorMessage = "";
        DeltaF2Max = -999.0;
        DeltaF2Avg = -999.0;
        FrequencyDrift = -999.0;
        FrequencyDriftRate = -999.0;

        try
        {
          BTTestBox_NonSignaling.SetBTVSA(2402 + TxChannel, maxRfdBLevel, GetPathLoss(BTStationCalPathName, TxChannel), triggerLevel, triggerPreTimeout);
          // Two separate measurements are taken on the same analyser setup: first the DeltaF2
          // average, then the maximum DeltaF2 with the drift values. No device command is sent in
          // this method. Each frequency result is divided by 1000 to report kHz.
          DeltaF2Avg = BTTestBox_NonSignaling.MeasureDeltaF2Average(TxChannel, (RALNOZA.TILib.WCNTester.BTPacketType)PacketType);
          DeltaF2Avg = Math.Round(DeltaF2Avg / 1000, 3);
          BTTestBox_NonSignaling.MeasureGFSKDeltaF2AndCarrierDrift(TxChannel, (RALNOZA.TILib.WCNTester.BTPacketType)PacketType, out DeltaF2Max, out FrequencyDrift, out FrequencyDriftRate);
          DeltaF2Max = Math.Round(DeltaF2Max / 1000, 3);
          FrequencyDrift = Math.Round(FrequencyDrift / 1000, 3);
          FrequencyDriftRate = Math.Round(FrequencyDriftRate / 1000, 3);

          return true;
        }
        catch (Exception e)
        {
          SetAndPrintExceptionError(out errorMessage, e, "Measure_GFSK_Modulation_DeltaF2_CarrierDrift()");
          return false;
        }
    }
    #endregion
    
    #region Measure Output Power & InitialCarrierFrequencyTolerance
    [QTMParameter(ArgumentName = "Power", DisplayHint = DisplayHints.NORMAL, Description = "Transmit power in dBm", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "dBm", LowerLimit = "-4", UpperLimit = "13")]
    [QTMParameter(ArgumentName = "TxChannel", DisplayHint = DisplayHints.NORMAL, Description = "TX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.Input)]
    [QTMParameter(ArgumentName = "PacketType", DisplayHint = DisplayHints.ENUM_LIST, Description = "Bluetooth Packet Type", DefaultValue = "BT_DH1")]
    [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
    [QTMParameter(ArgumentName = "FrequencyDeviation", DisplayHint = DisplayHints.NORMAL, Description = "Frequency deviation KHz", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "KHz", LowerLimit = "-75", UpperLimit = "75")]
    [QTMTest(Description = "[OBSOLETE]This test is obsolete, please use the new Measure_Power_InitialCarrierFrequencyTolerance test.")]
    public bool Measure_OutputPower_InitialCarrierFrequencyTolerance(out string errorMessage, Int32 TxChannel, BlueTooth_PacketType PacketType, out double Power, out double FrequencyDeviation)
    {
      errorMessage = "";
      FrequencyDeviation = -999.0;
      Power = -999.0;

      try
      {
        BTTestBox_NonSignaling.SetBTVSA(2402 + TxChannel, maxRfdBLevel, GetPathLoss(BTStationCalPathName, TxChannel), triggerLevel, triggerPreTimeout);
        BTTestBox_NonSignaling.MeasurePowerAndInitialCarrierFrequencyTolerance(TxChannel, (RALNOZA.TILib.WCNTester.BTPacketType)PacketType, out Power, out FrequencyDeviation);

        Power = Math.Round(Power, 3);
        // The placeholder is compared before scaling so that -999.0 stays as it is rather than
        // turning into -0.999. That lets a missing deviation still be recognised. Power is only
        // rounded, because it is already in dBm.
        if (FrequencyDeviation != -999.0)
        {
          FrequencyDeviation = Math.Round(FrequencyDeviation / 1000, 3);
        }
        return true;
      }
      catch (Exception e)
      {
        SetAndPrintExceptionError(out errorMessage, e, "Measure_OutputPower_InitialCarrierFrequencyTolerance()");
        return false;
      }
    }
    #endregion
    #endregion
    #region Tests with Pathloss Table
    #region Measure Output Power_In dBm_20dB Bandwidth_FCC ICF
    [QTMTest(Description = "[OBSOLETE]This test is obsolete, please use the new Measure_Power_ICF_20dBBandwidth_ACP test.")]
    [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
    [QTMParameter(ArgumentName = "TxChannel", DisplayHint = DisplayHints.NORMAL, Description = "TX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.Input)]
    [QTMParameter(ArgumentName = "PacketType", DisplayHint = DisplayHints.ENUM_LIST, Description = "Bluetooth Packet Type", DefaultValue = "BT_DH1")]
    [QTMParameter(ArgumentName = "Power", DisplayHint = DisplayHints.NORMAL, Description = "Transmit power in dBm", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "dBm", LowerLimit = "-4", UpperLimit = "13")]

    [QTMParameter(ArgumentName = "FrequencyDeviation", DisplayHint = DisplayHints.NORMAL, Description = "Frequency deviation KHz", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "KHz", LowerLimit = "-75", UpperLimit = "75")]
    [QTMParameter(ArgumentName = "Bandwidth20dB", DisplayHint = DisplayHints.NORMAL, Description = "20dB Bandwidth", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "MHz", UpperLimit = "1", LowerLimit = "0")]
    [QTMParameter(ArgumentName = "ACPResults", DisplayHint = DisplayHints.NORMAL, Description = "Array of power values",
      IOType = ParameterIOType.Output, DefaultValue = "", LowerLimit = "-70,-70,-70,-4,-70,-70,-70", UpperLimit = "-40,-20,13,13,13,-20,-40", NumberOfElements = 7, UnitOfMeasure = "dBm")]
    [QTMParameter(ArgumentName = "FREQUENCY", DisplayHint = DisplayHints.NORMAL, Description = "Array of frequencies corresponding to power values in ACPResults", IOType = ParameterIOType.Output, DefaultValue = "")]

    public bool MeasureOutputPower_ICF_20dBBandwidth_ACP(out string errorMessage, Int32 TxChannel, BlueTooth_PacketType PacketType, out double Power, out double FrequencyDeviation, out double Bandwidth20dB, out double[] ACPResults, out double[] FREQUENCY)
    {
      errorMessage = "";
      FrequencyDeviation = -999.0;
      Bandwidth20dB = -999.0;
      // Seven offsets are built around the transmit channel, with index 3 (7 / 2 in integer
      // division) as the centre.
      int NumberOfChannels = 7;
      // This placeholder array is what the caller sees only if the code throws before the
      // measurement call. The out argument there must be assigned by the call and replaces this
      // array.
      ACPResults = new double[] { -999.0, -999.0, -999.0, -999.0, -999.0, -999.0, -999.0 };
      FREQUENCY = new double[NumberOfChannels];
      int MiddleChannelIndex = NumberOfChannels / 2;
      for (int i = 0; i < NumberOfChannels; i++)
      {
        // Each entry is a channel centre in MHz offset by i - 3 from the transmit channel.
        // TxChannel 0 gives 2399 to 2405, and TxChannel 78 gives 2477 to 2483. This array is
        // filled before the try block, so it is returned even when the measurement fails.
        FREQUENCY[i] = TxChannel - MiddleChannelIndex + i + 2402;
      }
      Power = -999.0;

      try
      {
        BTTestBox_NonSignaling.SetBTVSA(2402 + TxChannel, maxRfdBLevel, GetPathLoss(BTStationCalPathName, TxChannel), triggerLevel, triggerPreTimeout);
        // Power, deviation, 20 dB bandwidth and the seven-value ACPResults array all come from one
        // call. Only Power and FrequencyDeviation are rounded afterwards, and the bandwidth and
        // ACP values are passed on as returned.
        BTTestBox_NonSignaling.MeasurePower_InitialCarrierFrequencyTolerance_20dBBandwidth_ACP(TxChannel, (RALNOZA.TILib.WCNTester.BTPacketType)PacketType, out Power, out FrequencyDeviation, out Bandwidth20dB, out ACPResults);

        Power = Math.Round(Power, 3);
        if (FrequencyDeviation != -999.0)
        {
          // The deviation is scaled to kHz only when it is not the placeholder, as in the
          // single-power test above.
          FrequencyDeviation = Math.Round(FrequencyDeviation / 1000, 3);
        }
        return true;
      }
      catch (Exception e)
      {
        // The label names the test box routine rather than this method.
        SetAndPrintExceptionError(out errorMessage, e, "MeasurePower_InitialCarrierFrequencyTolerance_20dBBandwidth_ACP()");
        return false;
      }
    }
    #endregion

    #endregion


  }
}
