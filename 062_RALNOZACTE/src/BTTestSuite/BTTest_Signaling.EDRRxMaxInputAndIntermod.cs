using System;
using System.Xml.Schema;
using RALNOZA.QTMDotNetKernelInterface;
using QC.QMSLPhone;
using RALNOZA.TILib.WCNTester;
using RALNOZA.CTE.BT;
using RALNOZA.TestResource;
using RALNOZA.TILib.LibraryManager;
using RALNOZA.TILib.InterfaceDefinitions;

namespace RALNOZA.CTE.BTTestSuite
{
	public partial class BTTest_Signaling : BTTestSuiteCommon
	{
		#region EDRToolBox Tests

		/// <summary>
		/// Runs the EDR receiver power search and returns true only when a level meets the limits.
		/// Either rxTestType sets the loop direction; any other value leaves the direction as it
		/// was before.
		/// </summary>
		protected bool ComputeEDR_RXSensitivity(RxTestType rxTestType, double DefaultTxPower,
			int RX_CHANNEL,
			int TX_CHANNEL,
			bool DIRTY_TX,
			double SEARCH_POWER_MIN,
			double SEARCH_POWER_MAX,
			double POWER_RESOLUTION,
			double POWER_RESOLUTION_COARSE,
			BTPacketType PACKET_TYPE,
			bool HOPPING,
			int NUMBER_OF_PACKETS,
			int COARSE_NUM_PACKETS,
			out double BIT_ERROR_RATE,
			out double PACKET_ERROR_RATE,
			out double RX_LEVEL,
			out double LOST_PACKET_RATE)
		{

			// -999 marks an output that was never measured; it stays in any output that a failed
			// or aborted search does not overwrite.
			BIT_ERROR_RATE = -999;
			PACKET_ERROR_RATE = -999;
			RX_LEVEL = -999;
			LOST_PACKET_RATE = -999;

			// Both packet counts are capped at 40000 before any tester setup, so an oversized
			// request fails at once instead of partway through a search.
			if (NUMBER_OF_PACKETS > 40000 || COARSE_NUM_PACKETS > 40000)
				throw new WCNCustomException("Packets greater than 40000 is not supported");

			double searchExitCondition;
			double searchExitConditionFER;
			double searchExitConditionLPR;

			GFSKSensitivityResults prelimSearchResults;
			string passFailString;
			BER_SearchResults results;

			switch (rxTestType)
			{
				case RxTestType.Sensitivity:
					{
						// The sign sets the search direction of the BER loop: sensitivity steps
						// one way and maximum input the opposite way, since the receiver fails at
						// low power in one test and at high power in the other.
						globalBERLoopSign = 1;
						break;
					}
				case RxTestType.MaxInput:
					{
						globalBERLoopSign = -1;
						break;
					}
			}



			// The upper limits of this test's own BER, PER and LPR outputs become the exit
			// conditions of the search, so changing a limit also changes where the search stops.
			searchExitCondition = QTMInfo.ParamUL("BIT_ERROR_RATE");
			searchExitConditionFER = QTMInfo.ParamUL("PACKET_ERROR_RATE");
			searchExitConditionLPR = QTMInfo.ParamUL("LOST_PACKET_RATE");

			QTALogMgr.Log(" ");
			QTALogMgr.Log("RX Channel : " + RX_CHANNEL);
			QTALogMgr.Log("Power\tBER%\tReceived/Sent\t\tPER%\tLPR%\tresult");
			QTALogMgr.Log("---------\t------\t---------------\t\t----------\t------");

			// Setup starts the generator at SEARCH_POWER_MIN with the path loss of the TX channel;
			// if setup fails, the exception skips every measurement.
			if (BTTestBox_Signaling.SetupRxSensitivity(RX_CHANNEL, TX_CHANNEL, PACKET_TYPE, DIRTY_TX, HOPPING, DefaultTxPower, NUMBER_OF_PACKETS, GetPathLoss(BTStationCalPathName, TX_CHANNEL), SEARCH_POWER_MIN, searchExitCondition, searchExitConditionFER, searchExitConditionLPR) == true)
			{
				prelimSearchResults = default(GFSKSensitivityResults);

				// check to see if the user wants the BER loop to actually be run or not (i.e. if start and stop values are the same)
				if (SEARCH_POWER_MIN == SEARCH_POWER_MAX)
				{
					BTTestBox_Signaling.MeasureGFSK_BER_FER(SEARCH_POWER_MIN, NUMBER_OF_PACKETS, out prelimSearchResults);
					// store the "pass/fail" message from the preliminary search results
					passFailString = (prelimSearchResults.passFail == true) ? "Pass" : "Fail";

					QTALogMgr.Log(string.Format("{0:0.00}\t{1:0.0000}\t{2:0}/{3:0}\t\t\t{4:0.00}\t{5:0.00}\t", SEARCH_POWER_MIN, prelimSearchResults.OverallBER, prelimSearchResults.pktsReceived, prelimSearchResults.pktsSent, prelimSearchResults.OverallFER, prelimSearchResults.LPR) + passFailString);

					// The level is rounded to three decimals so the reported dBm value carries no
					// floating-point residue from the stepping.
					RX_LEVEL = Math.Round(SEARCH_POWER_MIN, 3);
					BIT_ERROR_RATE = prelimSearchResults.OverallBER;
					PACKET_ERROR_RATE = prelimSearchResults.OverallFER;
					LOST_PACKET_RATE = prelimSearchResults.LPR;

					return true;
				}

				else
				{
					// With equal step sizes a second pass would only repeat the first, so the
					// single pass uses the fine packet count to keep the fine statistics.
					if (POWER_RESOLUTION == POWER_RESOLUTION_COARSE)
						COARSE_NUM_PACKETS = NUMBER_OF_PACKETS;

					results = BER_loop(rxTestType, SEARCH_POWER_MIN, SEARCH_POWER_MAX, COARSE_NUM_PACKETS, POWER_RESOLUTION_COARSE);
					// The fine pass starts at the good power found by the coarse pass and runs
					// only when the coarse pass found one. With the defaults of 2.0 dB and 0.5 dB,
					// a coarse hit at -70 dBm is refined in 0.5 dB steps from -70 dBm toward the
					// stop power.
					if (POWER_RESOLUTION != POWER_RESOLUTION_COARSE && results.pass)
						results = BER_loop(rxTestType, results.goodPower, SEARCH_POWER_MAX, NUMBER_OF_PACKETS, POWER_RESOLUTION);

					if (results.pass)
					{
						BIT_ERROR_RATE = results.measuredBER;
						PACKET_ERROR_RATE = results.measuredFER;
						RX_LEVEL = Math.Round(results.goodPower, 3);
						// The lost packet rate is the one BER_loop measured at the good level.
						LOST_PACKET_RATE = berLoopGoodLPR;
						return true;
					}
					else if (berLoopEarlyExit == true) //in this case, we stop the loop and don't look for successively lower good power levels anymore
					{
						BIT_ERROR_RATE = results.measuredBER;
						PACKET_ERROR_RATE = results.measuredFER;
						RX_LEVEL = Math.Round(results.goodPower, 3);
						// As on the pass path, the lost packet rate is the one BER_loop measured at
						// the good level.
						LOST_PACKET_RATE = berLoopGoodLPR;
						// The early-exit flag is shared state of the suite, so it is cleared here
						// before returning; left set, the next call would take this branch even
						// when its own loop did not exit early.
						berLoopEarlyExit = false;
						return false;
					}
					else
					{
						return false;
					}
				}

			}
			else
			{
				throw new WCNCustomException("Failed to setup EDRSF");
			}
		}

		#region QTAFramework Test Sequences

		/// <summary>
		/// runs the EDR RxMaxInput test sequence 
		/// </summary>
		/// <param name="RX_CHANNEL">RX Channel</param>
		/// <param name="TX_CHANNEL">TX Channel</param>
		/// <param name="DIRTY_TX">enables dirty TX</param>
		/// <param name="SEARCH_POWER_START">EDR Maximum input level - start; specifies the SG output power in dBm</param>
		/// <param name="SEARCH_POWER_STOP">EDR Maximum input level - stop; specifies the SG output power in dBm</param>
		/// <param name="POWER_RESOLUTION">EDR test step size</param>
		/// <param name="POWER_RESOLUTION_COARSE">EDR test step size (coarse)</param>
		/// <param name="PACKET_TYPE">Type of packets used in BER test</param>
		/// <param name="SWITCHBOX_PATH">The RF path in the RFSwitchBox that is used between the DUT/Tester Path and the PCC (Path Calibration Component)</param>
		/// <param name="HOPPING">Switching between different channels in a single test case</param>
		/// <param name="NUMBER_OF_PACKETS">The number of packets broadcasted in a single repetition of the test</param>
		/// <param name="COARSE_NUM_PACKETS">The number of packets broadcasted in a coarse search</param>
		/// <param name="DEFAULT_TX_POWER">Initial TX Power</param>
		/// <param name="BIT_ERROR_RATE">Measured BER %</param>
		/// <param name="PACKET_ERROR_RATE">Measured PER %</param>
		/// <param name="RX_LEVEL">Measured Rx Sensitivity level</param>
		/// <param name="LOST_PACKET_RATE">Lost Packet Rate %</param>
		/// <param name="errorMessage">error message from the test</param>
		/// <returns>Whether the test passed or not</returns>
		[QTMTest(Description = "TP/RCV/CA/BV-10-C [EDR Maximum Input Level]")]
		[QTMParameter(ArgumentName = "RX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "RX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.Input)]
		[QTMParameter(ArgumentName = "TX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "TX channel (0-78)", DefaultValue = "78", IOType = ParameterIOType.Input)]
		[QTMParameter(ArgumentName = "DIRTY_TX", DisplayHint = DisplayHints.YESNO, Description = "Dirty mode", DefaultValue = "No", IOType = ParameterIOType.Input)]
		[QTMParameter(ArgumentName = "SEARCH_POWER_START", DisplayHint = DisplayHints.NORMAL, Description = "Start Test RX power from VSG, Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
		[QTMParameter(ArgumentName = "SEARCH_POWER_STOP", DisplayHint = DisplayHints.NORMAL, Description = "Stop Test RX power from VSG, Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
		[QTMParameter(ArgumentName = "POWER_RESOLUTION", DefaultValue = "0.5", UnitOfMeasure = "dB", Description = "step size for BER fine search loop")]
		[QTMParameter(ArgumentName = "POWER_RESOLUTION_COARSE", DefaultValue = "2.0", UnitOfMeasure = "dB", Description = "step size for BER coarse search loop")]
		[QTMParameter(ArgumentName = "PACKET_TYPE", DisplayHint = DisplayHints.ENUM_LIST, Description = "Bluetooth Packet Type, valid packets 2DH1, 2DH3, 2DH5,3DH1, 3DH3, 3DH5", DefaultValue = "BT_2_DH5", IOType = ParameterIOType.Input)]
		[QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = DisplayHints.ENUM_LIST, Description = "RF Switch Path Type", DefaultValue = "NONE", IOType = ParameterIOType.Input)]
		[QTMParameter(ArgumentName = "HOPPING", DisplayHint = DisplayHints.YESNO, Description = "Channel Hopping mode", DefaultValue = "No", IOType = ParameterIOType.Input)]
		[QTMParameter(ArgumentName = "NUMBER_OF_PACKETS", DisplayHint = DisplayHints.NORMAL, Description = "Minimum fine number of packets required for test. For 2DH5 1.6Mil bits = 295 packets and 16Mil bits = 2946 packets, for 3DH5 1.6Mil bits = 196 packets and 16 Mil bits = 1959", DefaultValue = "295", IOType = ParameterIOType.Input)]
		[QTMParameter(ArgumentName = "COARSE_NUM_PACKETS", DisplayHint = DisplayHints.NORMAL, Description = "Minimum coarse number of packets required for test", DefaultValue = "50", IOType = ParameterIOType.Input)]
		[QTMParameter(ArgumentName = "DEFAULT_TX_POWER", DisplayHint = DisplayHints.NORMAL, Description = "Default Tx Power for test", DefaultValue = "-40", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
		[QTMParameter(ArgumentName = "BIT_ERROR_RATE", DisplayHint = DisplayHints.NORMAL, Description = "BER %, limit is 0.007 for 1.6mil bits and 0.01 for 16mil bits", UnitOfMeasure = "%", IOType = ParameterIOType.Output, UpperLimit = "0.007", LowerLimit = "0")]
		[QTMParameter(ArgumentName = "PACKET_ERROR_RATE", DisplayHint = DisplayHints.NORMAL, Description = "FER %", UnitOfMeasure = "%", IOType = ParameterIOType.Output, UpperLimit = "30", LowerLimit = "0")]
		[QTMParameter(ArgumentName = "LOST_PACKET_RATE", DisplayHint = DisplayHints.NORMAL, Description = "LPR %", UnitOfMeasure = "%", IOType = ParameterIOType.Output, UpperLimit = "0.15", LowerLimit = "0")]
		[QTMParameter(ArgumentName = "RX_LEVEL", DisplayHint = DisplayHints.NORMAL, Description = "Sensitivity Power Level", UnitOfMeasure = "dBm", IOType = ParameterIOType.Output, UpperLimit = "-70", LowerLimit = "-100")]
		[QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)] 

		public bool EDRRxMaxInput(
			int RX_CHANNEL,
			int TX_CHANNEL,
			bool DIRTY_TX,
			double SEARCH_POWER_START,
			double SEARCH_POWER_STOP,
			double POWER_RESOLUTION,
			double POWER_RESOLUTION_COARSE,
			BTPacketType PACKET_TYPE,
			RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH,
			bool HOPPING,
			int NUMBER_OF_PACKETS,
			int COARSE_NUM_PACKETS,
			double DEFAULT_TX_POWER,
			out double BIT_ERROR_RATE,
			out double PACKET_ERROR_RATE,
			out double RX_LEVEL,
			out double LOST_PACKET_RATE,
			out string errorMessage
			)
		{
			errorMessage = String.Empty;
			BIT_ERROR_RATE = -999;
			PACKET_ERROR_RATE = -999;
			RX_LEVEL = -999;
			LOST_PACKET_RATE = -999;
			// Maximum input level searches in the opposite direction from sensitivity; this choice
			// sets the loop sign.
			RxTestType rxTestType = RxTestType.MaxInput;


			try
			{
				SetRFSwitchPath(SWITCHBOX_PATH);
				// A switch path other than NONE also becomes the calibration path name, so path
				// loss is looked up for the path actually switched in.
				if (SWITCHBOX_PATH.ToString() != "NONE") BTStationCalPathName = SWITCHBOX_PATH.ToString();

				// The packet type is checked before any connection is made, so an invalid type
				// fails without touching the tester.
				CheckEDRPacketType(PACKET_TYPE);

				if (!BTTestBox_Signaling.IsConnected())
				{
					// The link is set up with path loss taken at channel 39, not at the test
					// channels; channel-specific loss is applied later in the sensitivity setup.
					BTTestBox_Signaling.MakeBTConnection(DEFAULT_TX_POWER,
						"",
						2,
						GetPathLoss(BTStationCalPathName, 39));
					// Making the connection can return without a link, so it is checked again and
					// the test stops here if the link is still missing.
					if (!BTTestBox_Signaling.IsConnected()) { throw new WCNCustomException("Bluetooth connection is not present"); }
				}

				// The return value of the search is ignored, so this test returns true whenever no
				// exception is thrown; pass or fail then rests on the out values checked against
				// the parameter limits.
				ComputeEDR_RXSensitivity(rxTestType, DEFAULT_TX_POWER, RX_CHANNEL, TX_CHANNEL, DIRTY_TX, SEARCH_POWER_START, SEARCH_POWER_STOP, POWER_RESOLUTION, POWER_RESOLUTION_COARSE,
					PACKET_TYPE, HOPPING, NUMBER_OF_PACKETS, COARSE_NUM_PACKETS, out BIT_ERROR_RATE, out PACKET_ERROR_RATE, out RX_LEVEL, out LOST_PACKET_RATE);

				return true;
			}
			catch (Exception e)
			{
				SetAndPrintExceptionError(out errorMessage, e, "EDRRxMaxInput()");
				return false;
			}
		}

		/// <summary>
		/// runs the EDR IntermodPerformance test sequence 
		/// </summary>
		/// <param name="RX_CHANNEL">RX Channel</param>
		/// <param name="TX_CHANNEL">TX Channel</param>
		/// <param name="DIRTY_TX">enables dirty TX</param>
		/// <param name="RX_LEVEL">Pass/Fail RX power level from VSG in dBm</param>
		/// <param name="SEARCH_POWER_START">EDR Maximum input level - start; specifies the SG output power in dBm</param>
		/// <param name="SEARCH_POWER_STOP">EDR Maximum input level - stop; specifies the SG output power in dBm</param>
		/// <param name="POWER_RESOLUTION">EDR test step size</param>
		/// <param name="POWER_RESOLUTION_COARSE">EDR test step size (coarse)</param>
		/// <param name="PACKET_TYPE">Type of packets used in BER test</param>
		/// <param name="SWITCHBOX_PATH">The RF path in the RFSwitchBox that is used between the DUT/Tester Path and the PCC (Path Calibration Component)</param>
		/// <param name="HOPPING">Switching between different channels in a single test case</param>
		/// <param name="COARSE_NUM_PACKETS">The number of packets broadcasted in a coarse search</param>
		/// <param name="NUMBER_OF_PACKETS">The number of packets broadcasted in a single repetition of the test</param>
		/// <param name="PICS_N">N value declared in the PICS performa</param>
		/// <param name="BIT_ERROR_RATE">Measured BER %</param>
		/// <param name="PACKET_ERROR_RATE">Measured PER %</param>
		/// <param name="LOST_PACKET_RATE">Lost Packet Rate %</param>
		/// <param name="BLOCK_LEVEL">Interferen Level, based on test type, either Signal Generator Maximum Output Power Level or Carrier to Interference Ratio </param>
		/// <param name="errorMessage">Error Message from the test</param>
		/// <returns>Whether the test passed or not</returns>
		[QTMTest(Description = "TP/RCV/CA/BV-05-C [Intermodulation Performance]")]
		[QTMParameter(ArgumentName = "RX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "RX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.Input)]
		[QTMParameter(ArgumentName = "TX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "TX channel (0-78)", DefaultValue = "78", IOType = ParameterIOType.Input)]
		[QTMParameter(ArgumentName = "DIRTY_TX", DisplayHint = DisplayHints.YESNO, Description = "Dirty mode", DefaultValue = "No", IOType = ParameterIOType.Input)]
		[QTMParameter(ArgumentName = "RX_LEVEL", DisplayHint = DisplayHints.NORMAL, Description = "Test RX power from Tester", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
		[QTMParameter(ArgumentName = "SEARCH_POWER_START", DisplayHint = DisplayHints.NORMAL, Description = "Start Test RX power from VSG, Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
		[QTMParameter(ArgumentName = "SEARCH_POWER_STOP", DisplayHint = DisplayHints.NORMAL, Description = "Stop Test RX power from VSG, Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
		[QTMParameter(ArgumentName = "POWER_RESOLUTION", DefaultValue = "0.5", UnitOfMeasure = "dB", Description = "step size for BER fine search loop")]
		[QTMParameter(ArgumentName = "POWER_RESOLUTION_COARSE", DefaultValue = "2.0", UnitOfMeasure = "dB", Description = "step size for BER coarse search loop")]
		[QTMParameter(ArgumentName = "PACKET_TYPE", DisplayHint = DisplayHints.ENUM_LIST, Description = "Bluetooth Packet Type, valid packets DH1, DH3 and DH5", DefaultValue = "BT_DH1", IOType = ParameterIOType.Input)]
		[QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = DisplayHints.ENUM_LIST, Description = "RF Switch Path Type", DefaultValue = "NONE", IOType = ParameterIOType.Input)]
		[QTMParameter(ArgumentName = "HOPPING", DisplayHint = DisplayHints.YESNO, Description = "Channel Hopping mode", DefaultValue = "No", IOType = ParameterIOType.Input)]
		[QTMParameter(ArgumentName = "NUMBER_OF_PACKETS", DisplayHint = DisplayHints.NORMAL, Description = "Minimum fine number of packets required for test,if more than 10000 packets are used please use in multiples of 10000 packets", DefaultValue = "500", IOType = ParameterIOType.Input)]
		[QTMParameter(ArgumentName = "COARSE_NUM_PACKETS", DisplayHint = DisplayHints.NORMAL, Description = "Minimum coarse number of packets required for test", DefaultValue = "50", IOType = ParameterIOType.Input)]
		[QTMParameter(ArgumentName = "PICS_N", DisplayHint = DisplayHints.NORMAL, Description = "N Value declared in the PICS performa IXIT table, N = 3, 4 or 5 or -3, -4 or -5", DefaultValue = "4", IOType = ParameterIOType.Input)]
		[QTMParameter(ArgumentName = "BLOCK_LEVEL", DisplayHint = DisplayHints.NORMAL, Description = "Interferen Level, based on test type, either Signal Generator Maximum Output Power Level or Carrier to Interference Rati", IOType = ParameterIOType.Output)]
		[QTMParameter(ArgumentName = "BIT_ERROR_RATE", DisplayHint = DisplayHints.NORMAL, Description = "BER %", UnitOfMeasure = "%", IOType = ParameterIOType.Output, UpperLimit = "0.1", LowerLimit = "0")]
		[QTMParameter(ArgumentName = "PACKET_ERROR_RATE", DisplayHint = DisplayHints.NORMAL, Description = "FER %", UnitOfMeasure = "%", IOType = ParameterIOType.Output, UpperLimit = "30", LowerLimit = "0")]
		[QTMParameter(ArgumentName = "LOST_PACKET_RATE", DisplayHint = DisplayHints.NORMAL, Description = "LPR %", UnitOfMeasure = "%", IOType = ParameterIOType.Output, UpperLimit = "0.15", LowerLimit = "0")]
		[QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]

		public bool IntermodPerformance(
			int RX_CHANNEL,
			int TX_CHANNEL,
			bool DIRTY_TX,
			double RX_LEVEL,
			double SEARCH_POWER_START,
			double SEARCH_POWER_STOP,
			double POWER_RESOLUTION_COARSE,
			double POWER_RESOLUTION,
			BTPacketType PACKET_TYPE,
			RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH,
			bool HOPPING,
			int COARSE_NUM_PACKETS,
			int NUMBER_OF_PACKETS,
			int PICS_N,
			out double BIT_ERROR_RATE,
			out double PACKET_ERROR_RATE,
			out double LOST_PACKET_RATE,
			out double BLOCK_LEVEL,
			out string errorMessage)
		{
			double FLo1MHz = 0;
			double FLo2MHz = 0;
			errorMessage = String.Empty;
			double defaultPowerLevel = -40; // in dBm
			// The two interferer frequencies sit N and 2N MHz from the wanted channel at 2402 +
			// RX_CHANNEL MHz. With RX_CHANNEL 0 and PICS_N 4 they are 2406 and 2410 MHz; a
			// negative N puts them below the channel.
			FLo1MHz = 2402 + RX_CHANNEL + PICS_N;
			FLo2MHz = 2402 + RX_CHANNEL + (2 * PICS_N);
			int ADJBP_GFSK = 3;
			string ADJBP_EDR = "";

			// The test type is stored in a field, not a local, because the finally block reads it
			// to decide which generators to turn off.
			signalingrxTestType = SignalingRxTestType.IntermodulationPerformance;
			btARBOptionType = BTARBOptionType.Custom;

			BIT_ERROR_RATE = -999;
			PACKET_ERROR_RATE = -999;
			LOST_PACKET_RATE = -999;
			BLOCK_LEVEL = -999;

			try
			{
				SetRFSwitchPath(SWITCHBOX_PATH);
				if (SWITCHBOX_PATH.ToString() != "NONE") BTStationCalPathName = SWITCHBOX_PATH.ToString();

				// FLo2MHz is passed before FLo1MHz, so the argument order here decides which
				// generator gets the 2N offset.
				ComputeInterferenceResults(signalingrxTestType, btARBOptionType, PACKET_TYPE, ADJBP_EDR, ADJBP_GFSK, RX_CHANNEL, TX_CHANNEL, SEARCH_POWER_START, SEARCH_POWER_STOP, POWER_RESOLUTION, POWER_RESOLUTION_COARSE, FLo2MHz, FLo1MHz, DIRTY_TX, RX_LEVEL, HOPPING, defaultPowerLevel, COARSE_NUM_PACKETS, NUMBER_OF_PACKETS, out BIT_ERROR_RATE, out PACKET_ERROR_RATE, out LOST_PACKET_RATE, out BLOCK_LEVEL);

				return true;
			}
			catch (Exception e)
			{
				SetAndPrintExceptionError(out errorMessage, e, QTMInfo.CurrentTestName);
				return false;
			}
			finally
			{

				try
				{
					// For intermodulation both conditions hold, so both the CW generator and the
					// modulated ARB generator are turned down and switched off.
					if ((signalingrxTestType == SignalingRxTestType.CWBlockingPerformance) || (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance))
					{
						SGDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
						SGDevice.EnableRFOutput(false);
					}
					if ((signalingrxTestType == SignalingRxTestType.C2IPerformance) || (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance) || (signalingrxTestType == SignalingRxTestType.ModBlockingPerformance))
					{
						SGModDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
						// The ARB is disabled before RF output goes off; the amplitude was already
						// lowered to the turn-off level.
						SGModDevice.DMOD_EnableARB(false);
						SGModDevice.EnableRFOutput(false);
					}
				}
				catch (Exception e)
				{
					SetAndPrintExceptionError(out errorMessage, e, QTMInfo.CurrentTestName);
				}
			}
		}



		#endregion QTAFramework Test Sequences

		#endregion
	}
}
