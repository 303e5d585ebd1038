/*
 * Runs the Bluetooth TX output spectrum frequency range test for a GFSK packet type and reports
 * the lowest and highest frequencies measured. The method sets the RF switch path, then records
 * that path's name in BTStationCalPathName when the path is not NONE. It passes the packet type to
 * CheckGFSKPacketType and hands the measurement to BTTestBox_Signaling with a path loss taken from
 * that name. Any exception along the way becomes a false return with a formatted error message.
 */
using System;
using RALNOZA.QTMDotNetKernelInterface; 
using RALNOZA.TILib.WCNTester;

namespace RALNOZA.CTE.BTTestSuite
{
    public partial class BTTest_Signaling: BTTestSuiteCommon
    {
        //Store delta from Max power to set intital power for upper bound
        private int deltaFromMaxStartPowerForSensitivitySearch = 20;
       

        // ====================
        // GFSKOutputSpectrumFrequencyRange
        // ====================

        #region FREQ_RANGE
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH",
                    DisplayHint = DisplayHints.ENUM_LIST,
                    Description = "RF Switch Path Type",
                    DefaultValue = "NONE",
                    IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "HIGH_FREQUENCY",
                    DisplayHint = DisplayHints.NORMAL,
                    Description = "FH",
                    IOType = ParameterIOType.Output,
                    UpperLimit = "2483.50",
                    LowerLimit = "0",
                    UnitOfMeasure = "MHz")]
        [QTMParameter(ArgumentName = "LOW_FREQUENCY",
                    DisplayHint = DisplayHints.NORMAL,
                    Description = "FL",
                    IOType = ParameterIOType.Output,
                    UpperLimit = "2480",
                    LowerLimit = "2400",
                    UnitOfMeasure = "MHz")]
        [QTMTest(Description = "TP/TRM/CA/BV-04-C [TX Output Spectrum " +
                "– Frequency Range]")]
        [QTMParameter(ArgumentName = "PACKET_TYPE",
                         DisplayHint = DisplayHints.ENUM_LIST,
                         Description = "Bluetooth Packet Type, " +
                         "valid packets DH1, DH3 and DH5",
                         DefaultValue = "BT_DH5",
                         IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage",
                    DisplayHint = DisplayHints.NORMAL,
                    Description = "error message from test",
                    DefaultValue = "",
                    IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "NUM_OF_SWEEPS",
                    DisplayHint = DisplayHints.NORMAL,
                    Description = "Number of sweeps (1-1000)",
                    DefaultValue = "10",
                    IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DEFAULT_TX_POWER",
                    DisplayHint = DisplayHints.NORMAL,
                    Description = "Default Tx Power for test",
                    DefaultValue = "-40",
                    UnitOfMeasure = "dBm",
                    IOType = ParameterIOType.Input)]
        public bool GFSKOutputSpectrumFrequencyRange(out string errorMessage, BTPacketType PACKET_TYPE,
          RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH, int NUM_OF_SWEEPS, double DEFAULT_TX_POWER, out double LOW_FREQUENCY, out double HIGH_FREQUENCY)
        {
            // The -999 values stay in the outputs when an exception is thrown before the
            // measurement call writes them.
            errorMessage = "";
            LOW_FREQUENCY = -999;
            HIGH_FREQUENCY = -999;
            try
            {
                SetRFSwitchPath(SWITCHBOX_PATH);

                // With NONE the calibration path name is left as it was, so the path loss below
                // uses whatever name an earlier call or setup stored in this shared state.
                if (SWITCHBOX_PATH.ToString()!="NONE")
                {
                    BTStationCalPathName = SWITCHBOX_PATH.ToString();
                }
               CheckGFSKPacketType(PACKET_TYPE);
                // The measured edges are written straight into this method's out parameters. The
                // path loss is looked up for the current calibration path name, so the assignment
                // above must come first.
                BTTestBox_Signaling.MeasureTXSpectrumFrequencyRange(PACKET_TYPE, DEFAULT_TX_POWER, NUM_OF_SWEEPS, GetPathLoss(BTStationCalPathName, 39), out LOW_FREQUENCY, out HIGH_FREQUENCY);
                
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions from the switch, the packet check and the measurement all end here.
                // The outputs keep -999 or whatever was already written to them.
                SetAndPrintExceptionError(out errorMessage, ex, "GFSKOutputSpectrumFrequencyRange()");
                return false;
            }
        }

        #endregion FREQ_RANGE

     }// end class
} // end namespace
