/*
 * Reads back the results of a WLAN transmit measurement from the tester for one PHY and spreads
 * them across fixed per-port output parameters. The method checks that a tester exists and uses
 * SCPI, maps phyId to a DUT index on the instrument, then pulls power statistics, mask violation
 * percentages, per-port margin points and per-port traces in one query. From these it derives the
 * requested-versus-measured power delta and a mask pass flag, then routes up to eight ports of
 * margin and trace data into the numbered outputs. Outputs left empty are replaced by placeholders
 * holding _qsprUnUsedPortIndicator, and in the available-results display mode the per-port scalar
 * arrays are compacted. It returns false on a failed precondition or exception and true otherwise,
 * even when the instrument error queue is logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using QC.QMSLPhone;
using RALNOZA.TestResource;
using RALNOZA.TILib.WCNTester;
using RALNOZA.QTMDotNetKernelInterface;
using System.Diagnostics;


using RALNOZA.CYSAVO.WLANTestSuite;

namespace RALNOZA.CTE.WLANTestSuite
{
    public partial class WLANTestSuite
    {
        #region TxWlanMeasurementQueryMargins

        /// <summary>
        /// The eight numbered margin and trace groups declared here match the cap of eight ports
        /// applied when data is routed below; any port beyond the eighth has no output to land in.
        /// wlanRemoveInBandSegments is passed unchanged to the instrument query and is not read
        /// anywhere else in the method.
        /// </summary>
        [QTMParameter("displayMode", "1", " ", " ", "mode", "The output parameters display mode: display all ports with data or display only active ports with data", DisplayHint = DisplayHints.ENUM_LIST)]
        [QTMParameter("phyId", "0", " ", " ", "phyId", "The PHY identifier in a DUT", DisplayHint = DisplayHints.ENUM_LIST)]
        [QTMParameter("chAvgTxPowerDbm", "", " ", " ", "dBm", "The Average TX Power statistical arithmetic mean in dBm", NumberOfElements = 4)]
        [QTMParameter("chAvgTxPowerMinDbm", "", " ", " ", "dBm", "The Average TX Power statistical arithmetic minimum in dBm", NumberOfElements = 4)]
        [QTMParameter("chAvgTxPowerMaxDbm", "", " ", " ", "dBm", "The Average TX Power statistical arithmetic maximum in dBm", NumberOfElements = 4)]
        [QTMParameter("chAvgTxPowerDeltaDb", "", " ", " ", "dB", "The delta between requested and measured TX power in dB", NumberOfElements = 4)]
        [QTMParameter("chSpectralMaskMarginsPass", "", " ", " ", "status", "The Pass/Fail of the WLAN Mask Margins segments for all the tested ports")]
        [QTMParameter("chSpectralMaskMarginsViolationPct", "", " ", " ", "%", "The percentage of how many of the Mask Margins segments, out of the total tested, are outside of the spec", NumberOfElements = 4)]
        [QTMParameter("chSpectralMaskMargins1Dbr", "", " ", " ", "dBr", "1st port: Power Spectral Density (PSD) level that is closest to (or exceeds) the power mask limit, in the defined mask segment", NumberOfElements = 10)]
        [QTMParameter("chSpectralMaskMargins1FreqHz", "", " ", " ", "Hz", "1st port: Frequency Hz at which margin1Dbr value was recorded")]
        [QTMParameter("chSpectralMaskMargins2Dbr", "", " ", " ", "dBr", "2nd port: Power Spectral Density (PSD) level that is closest to (or exceeds) the power mask limit, in the defined mask segment", NumberOfElements = 10)]
        [QTMParameter("chSpectralMaskMargins2FreqHz", "", " ", " ", "Hz", "2nd port: Frequency Hz at which margin1Dbr value was recorded")]
        [QTMParameter("chSpectralMaskMargins3Dbr", "", " ", " ", "dBr", "3rd port: Power Spectral Density (PSD) level that is closest to (or exceeds) the power mask limit, in the defined mask segment", NumberOfElements = 10)]
        [QTMParameter("chSpectralMaskMargins3FreqHz", "", " ", " ", "Hz", "3rd port: Frequency Hz at which margin1Dbr value was recorded")]
        [QTMParameter("chSpectralMaskMargins4Dbr", "", " ", " ", "dBr", "4th port: Power Spectral Density (PSD) level that is closest to (or exceeds) the power mask limit, in the defined mask segment", NumberOfElements = 10)]
        [QTMParameter("chSpectralMaskMargins4FreqHz", "", " ", " ", "Hz", "4th port: Frequency Hz at which margin1Dbr value was recorded")]
        [QTMParameter("chSpectralMaskMargins5Dbr", "", " ", " ", "dBr", "5th port: Power Spectral Density (PSD) level that is closest to (or exceeds) the power mask limit, in the defined mask segment", NumberOfElements = 10)]
        [QTMParameter("chSpectralMaskMargins5FreqHz", "", " ", " ", "Hz", "5th port: Frequency Hz at which margin1Dbr value was recorded")]
        [QTMParameter("chSpectralMaskMargins6Dbr", "", " ", " ", "dBr", "6th port: Power Spectral Density (PSD) level that is closest to (or exceeds) the power mask limit, in the defined mask segment", NumberOfElements = 10)]
        [QTMParameter("chSpectralMaskMargins6FreqHz", "", " ", " ", "Hz", "6th port: Frequency Hz at which margin1Dbr value was recorded")]
        [QTMParameter("chSpectralMaskMargins7Dbr", "", " ", " ", "dBr", "7th port: Power Spectral Density (PSD) level that is closest to (or exceeds) the power mask limit, in the defined mask segment", NumberOfElements = 10)]
        [QTMParameter("chSpectralMaskMargins7FreqHz", "", " ", " ", "Hz", "7th port: Frequency Hz at which margin1Dbr value was recorded")]
        [QTMParameter("chSpectralMaskMargins8Dbr", "", " ", " ", "dBr", "8th port: Power Spectral Density (PSD) level that is closest to (or exceeds) the power mask limit, in the defined mask segment", NumberOfElements = 10)]
        [QTMParameter("chSpectralMaskMargins8FreqHz", "", " ", " ", "Hz", "8th port: Frequency Hz at which margin1Dbr value was recorded")]
        [QTMParameter("wlanRemoveInBandSegments", "1", " ", " ", "boolean", "Mask margins returned: False = All of the margin segments are returned , True (default) = only the transition bound margins and floor bound margins are returned", DisplayHint = DisplayHints.TRUEFALSE)]
        [QTMParameter("chSpectralMaskMarginsEndpointStartFreqHz", "", " ", " ", "Hz", "trace endpoint start frequency")]
        [QTMParameter("chSpectralMaskMarginsEndpointStopFreqHz", "", " ", " ", "Hz", "trace endpoint stop frequency")]
        [QTMParameter("chSpectralMaskMargins1TracePowerDbm", "", " ", " ", "dBm", "1st port: Power Spectral Density (PSD) Trace measured")]
        [QTMParameter("chSpectralMaskMargins1TraceFreqHz", "", " ", " ", "Hz", "1st port: Spectral Frequency List for maskTracePowerDbm Trace")]
        [QTMParameter("chSpectralMaskMargins1TraceLimit", "", " ", " ", "dBm", "1st port: Spectral Mask Limit Trace for maskTracePowerDbm Trace")]
        [QTMParameter("chSpectralMaskMargins2TracePowerDbm", "", " ", " ", "dBm", "2nd port: Power Spectral Density (PSD) Trace measured")]
        [QTMParameter("chSpectralMaskMargins2TraceFreqHz", "", " ", " ", "Hz", "2nd port: Spectral Frequency List for maskTracePowerDbm Trace")]
        [QTMParameter("chSpectralMaskMargins2TraceLimit", "", " ", " ", "dBm", "2nd port: Spectral Mask Limit Trace for maskTracePowerDbm Trace")]
        [QTMParameter("chSpectralMaskMargins3TracePowerDbm", "", " ", " ", "dBm", "3rd port: Power Spectral Density (PSD) Trace measured")]
        [QTMParameter("chSpectralMaskMargins3TraceFreqHz", "", " ", " ", "Hz", "3rd port: Spectral Frequency List for maskTracePowerDbm Trace")]
        [QTMParameter("chSpectralMaskMargins3TraceLimit", "", " ", " ", "dBm", "3rd port: Spectral Mask Limit Trace for maskTracePowerDbm Trace")]
        [QTMParameter("chSpectralMaskMargins4TracePowerDbm", "", " ", " ", "dBm", "4th port: Power Spectral Density (PSD) Trace measured")]
        [QTMParameter("chSpectralMaskMargins4TraceFreqHz", "", " ", " ", "Hz", "4th port: Spectral Frequency List for maskTracePowerDbm Trace")]
        [QTMParameter("chSpectralMaskMargins4TraceLimit", "", " ", " ", "dBm", "4th port: Spectral Mask Limit Trace for maskTracePowerDbm Trace")]
        [QTMParameter("chSpectralMaskMargins5TracePowerDbm", "", " ", " ", "dBm", "5th port: Power Spectral Density (PSD) Trace measured")]
        [QTMParameter("chSpectralMaskMargins5TraceFreqHz", "", " ", " ", "Hz", "5th port: Spectral Frequency List for maskTracePowerDbm Trace")]
        [QTMParameter("chSpectralMaskMargins5TraceLimit", "", " ", " ", "dBm", "5th port: Spectral Mask Limit Trace for maskTracePowerDbm Trace")]
        [QTMParameter("chSpectralMaskMargins6TracePowerDbm", "", " ", " ", "dBm", "6th port: Power Spectral Density (PSD) Trace measured")]
        [QTMParameter("chSpectralMaskMargins6TraceFreqHz", "", " ", " ", "Hz", "6th port: Spectral Frequency List for maskTracePowerDbm Trace")]
        [QTMParameter("chSpectralMaskMargins6TraceLimit", "", " ", " ", "dBm", "6th port: Spectral Mask Limit Trace for maskTracePowerDbm Trace")]
        [QTMParameter("chSpectralMaskMargins7TracePowerDbm", "", " ", " ", "dBm", "7th port: Power Spectral Density (PSD) Trace measured")]
        [QTMParameter("chSpectralMaskMargins7TraceFreqHz", "", " ", " ", "Hz", "7th port: Spectral Frequency List for maskTracePowerDbm Trace")]
        [QTMParameter("chSpectralMaskMargins7TraceLimit", "", " ", " ", "dBm", "7th port: Spectral Mask Limit Trace for maskTracePowerDbm Trace")]
        [QTMParameter("chSpectralMaskMargins8TracePowerDbm", "", " ", " ", "dBm", "8th port: Power Spectral Density (PSD) Trace measured")]
        [QTMParameter("chSpectralMaskMargins8TraceFreqHz", "", " ", " ", "Hz", "8th port: Spectral Frequency List for maskTracePowerDbm Trace")]
        [QTMParameter("chSpectralMaskMargins8TraceLimit", "", " ", " ", "dBm", "8th port: Spectral Mask Limit Trace for maskTracePowerDbm Trace")]
        [QTMParameter("errorQueue", "", " ", " ", "error", "The instrument error queue content: error numbers and error descriptions")]
        [QTMTest("After a 'TxWlanMeasurement' initiate and fetch, return the spectral mask margin data associated to the phyId")]

        public bool TxWlanMeasurementQueryMargins(
            DisplayPortResults displayMode,
            Phone.WLAN_UniversalPhyID phyId,
            out double[] chAvgTxPowerDbm,
            out double[] chAvgTxPowerMinDbm,
            out double[] chAvgTxPowerMaxDbm,
            out double[] chAvgTxPowerDeltaDb,
            out bool chSpectralMaskMarginsPass,
            out double[] chSpectralMaskMarginsViolationPct,
            out double[] chSpectralMaskMargins1Dbr,
            out double[] chSpectralMaskMargins1FreqHz,
            out double[] chSpectralMaskMargins2Dbr,
            out double[] chSpectralMaskMargins2FreqHz,
            out double[] chSpectralMaskMargins3Dbr,
            out double[] chSpectralMaskMargins3FreqHz,
            out double[] chSpectralMaskMargins4Dbr,
            out double[] chSpectralMaskMargins4FreqHz,
            out double[] chSpectralMaskMargins5Dbr,
            out double[] chSpectralMaskMargins5FreqHz,
            out double[] chSpectralMaskMargins6Dbr,
            out double[] chSpectralMaskMargins6FreqHz,
            out double[] chSpectralMaskMargins7Dbr,
            out double[] chSpectralMaskMargins7FreqHz,
            out double[] chSpectralMaskMargins8Dbr,
            out double[] chSpectralMaskMargins8FreqHz,
            out double[] chSpectralMaskMarginsEndpointStartFreqHz,
            out double[] chSpectralMaskMarginsEndpointStopFreqHz,
            out double[] chSpectralMaskMargins1TracePowerDbm,
            out double[] chSpectralMaskMargins1TraceFreqHz,
            out double[] chSpectralMaskMargins1TraceLimit,
            out double[] chSpectralMaskMargins2TracePowerDbm,
            out double[] chSpectralMaskMargins2TraceFreqHz,
            out double[] chSpectralMaskMargins2TraceLimit,
            out double[] chSpectralMaskMargins3TracePowerDbm,
            out double[] chSpectralMaskMargins3TraceFreqHz,
            out double[] chSpectralMaskMargins3TraceLimit,
            out double[] chSpectralMaskMargins4TracePowerDbm,
            out double[] chSpectralMaskMargins4TraceFreqHz,
            out double[] chSpectralMaskMargins4TraceLimit,
            out double[] chSpectralMaskMargins5TracePowerDbm,
            out double[] chSpectralMaskMargins5TraceFreqHz,
            out double[] chSpectralMaskMargins5TraceLimit,
            out double[] chSpectralMaskMargins6TracePowerDbm,
            out double[] chSpectralMaskMargins6TraceFreqHz,
            out double[] chSpectralMaskMargins6TraceLimit,
            out double[] chSpectralMaskMargins7TracePowerDbm,
            out double[] chSpectralMaskMargins7TraceFreqHz,
            out double[] chSpectralMaskMargins7TraceLimit,
            out double[] chSpectralMaskMargins8TracePowerDbm,
            out double[] chSpectralMaskMargins8TraceFreqHz,
            out double[] chSpectralMaskMargins8TraceLimit,
            out string[] errorQueue,
            bool wlanRemoveInBandSegments = true)
        {
            // C# requires every out parameter to be assigned before any return, including the
            // early returns and the catch block, so each output starts as an empty array (or
            // false). Callers therefore never see null on the failure paths, only empty arrays,
            // unless a later step has already replaced them.
            chAvgTxPowerDbm = new double[0];
            chAvgTxPowerMinDbm = new double[0];
            chAvgTxPowerMaxDbm = new double[0];
            chAvgTxPowerDeltaDb = new double[0];
            // The pass flag starts false so that any early return or exception reports a failed
            // mask rather than a pass.
            chSpectralMaskMarginsPass = false;
            chSpectralMaskMarginsViolationPct = new double[0];
            chSpectralMaskMargins1Dbr = new double[0];
            chSpectralMaskMargins2Dbr = new double[0];
            chSpectralMaskMargins3Dbr = new double[0];
            chSpectralMaskMargins4Dbr = new double[0];
            chSpectralMaskMargins5Dbr = new double[0];
            chSpectralMaskMargins6Dbr = new double[0];
            chSpectralMaskMargins7Dbr = new double[0];
            chSpectralMaskMargins8Dbr = new double[0];
            chSpectralMaskMargins1FreqHz = new double[0];
            chSpectralMaskMargins2FreqHz = new double[0];
            chSpectralMaskMargins3FreqHz = new double[0];
            chSpectralMaskMargins4FreqHz = new double[0];
            chSpectralMaskMargins5FreqHz = new double[0];
            chSpectralMaskMargins6FreqHz = new double[0];
            chSpectralMaskMargins7FreqHz = new double[0];
            chSpectralMaskMargins8FreqHz = new double[0];
            chSpectralMaskMarginsEndpointStartFreqHz = new double[0];
            chSpectralMaskMarginsEndpointStopFreqHz = new double[0];
            chSpectralMaskMargins1TracePowerDbm = new double[0];
            chSpectralMaskMargins2TracePowerDbm = new double[0];
            chSpectralMaskMargins3TracePowerDbm = new double[0];
            chSpectralMaskMargins4TracePowerDbm = new double[0];
            chSpectralMaskMargins5TracePowerDbm = new double[0];
            chSpectralMaskMargins6TracePowerDbm = new double[0];
            chSpectralMaskMargins7TracePowerDbm = new double[0];
            chSpectralMaskMargins8TracePowerDbm = new double[0];
            chSpectralMaskMargins1TraceFreqHz = new double[0];
            chSpectralMaskMargins2TraceFreqHz = new double[0];
            chSpectralMaskMargins3TraceFreqHz = new double[0];
            chSpectralMaskMargins4TraceFreqHz = new double[0];
            chSpectralMaskMargins5TraceFreqHz = new double[0];
            chSpectralMaskMargins6TraceFreqHz = new double[0];
            chSpectralMaskMargins7TraceFreqHz = new double[0];
            chSpectralMaskMargins8TraceFreqHz = new double[0];
            chSpectralMaskMargins1TraceLimit = new double[0];
            chSpectralMaskMargins2TraceLimit = new double[0];
            chSpectralMaskMargins3TraceLimit = new double[0];
            chSpectralMaskMargins4TraceLimit = new double[0];
            chSpectralMaskMargins5TraceLimit = new double[0];
            chSpectralMaskMargins6TraceLimit = new double[0];
            chSpectralMaskMargins7TraceLimit = new double[0];
            chSpectralMaskMargins8TraceLimit = new double[0];
            errorQueue = new string[0];
            // ErrorMessage is reset to a single space at the start of each run, before any step
            // that can fail.
            ErrorMessage = " ";

            // Any exception thrown by the tester casts or calls is caught below, logged with its
            // message and turned into a false return. Outputs already assigned at that point keep
            // their values, so a caller can see partly filled results alongside a false result.
            try
            {
                // The null check that follows guards every later cast and call on WLANTestBox.
                getWLANTestBox();

                if (WLANTestBox == null)
                {
                    // A missing tester is reported through LogError and ends the test before any
                    // instrument traffic.
                    LogError("TxWlanMeasurementQueryMargins() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
                    return false;
                }

                // The measurement is only available through the SCPI interface. If WLANTestBox
                // does not implement IWCNTesterInterface_SCPI, the cast throws
                // InvalidCastException, which the catch block turns into a false return; if it
                // does but SCPI is disabled, this branch returns false.
                if (!((IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled())
                {
                    LogError("TxWlanMeasurementQueryMargins() failed: Test requires SCPI communications to run.\n");
                    return false;
                }

                //----------------------------------------------------------
                // Send phy id to instrument and return last dut index id

                int dutIndex = ((IWCNTesterInterface_SCPI)WLANTestBox).SetInstrumentMeasuredPhyDutIndex((int)phyId, out int tempPhyIndex);

                //--------------------------------------------------------- 
                // Get Margins data

                ((IWCNTesterInterface_SCPI)WLANTestBox).TxMeasureWlanQueryMargins(
                    dutIndex,
                    out TxWlanMeasurement format,
                    out uint ports,
                    out WLAN_STANDARD[] wlanStandardE, 
                    out double[] currentChBwMHz, 
                    out uint[] portIndex, 
                    out double[] centerFrequencyMHz, 
                    out double[] requestedTxPowerdBm, 
                    out TILib.WCNTester.ChainOrStream[] txMode, 
                    out WLAN_P_TRANSMIT_POWER_CLASS[] pTransmitPowerClass, 
                    out string[] errorTitle,
                    out chAvgTxPowerDbm, 
                    out chAvgTxPowerMinDbm,
                    out chAvgTxPowerMaxDbm,
                    out chSpectralMaskMarginsViolationPct,
                    out double[][] marginsDbr,
                    out double[][] marginsFreqHz,
                    out chSpectralMaskMarginsEndpointStartFreqHz,
                    out chSpectralMaskMarginsEndpointStopFreqHz,
                    out double[][] tracePowerDbm,
                    out double[][] traceFreqHz,
                    out double[][] traceLimit,
                    out errorQueue,
                    wlanRemoveInBandSegments);

                // Used to remove inactive ports

                int maxPhyPorts = MaskActiveCount(ports, out int numPorts);
                // format is the measurement kind returned by the query below. Upper-casing its
                // name lets the two EVM checks further down match "EVM" whatever the case of the
                // enum name. When the name contains EVM and the first txMode entry is 0, the delta
                // calculation and the compaction of power arrays are both skipped.
                string title = format.ToString().ToUpper();
                // wlanStandardE, requestedTxPowerdBm and centerFrequencyMHz are passed here with
                // numPorts before requestedTxPowerdBm is read in the delta loop, which indexes it
                // at the same positions as chAvgTxPowerDbm. Of the three, only requestedTxPowerdBm
                // is read again in this method.
                FillArrayElements(numPorts, ref wlanStandardE, null);
                FillArrayElements(numPorts, ref requestedTxPowerdBm, null);
                FillArrayElements(numPorts, ref centerFrequencyMHz, null);

                //---------------------------------------------------------- 
                // Fill Arrays, populate expected data, highest index count is 8 ports

                double[] dummyArray1D = new double[] { (double)_qsprUnUsedPortIndicator };
                // dummyArray1D holds a single unused-port indicator and stands in for whole
                // per-port margin and trace outputs; dummyArray2D holds one indicator per port
                // (numPorts entries) and stands in for arrays indexed by port. dummyArrayInt2D is
                // filled the same way but not read afterwards.
                double[] dummyArray2D = new double[numPorts];
                int[] dummyArrayInt2D = new int[numPorts];

                // Fills every slot of the per-port placeholders with the unused-port indicator, so
                // a placeholder array reports no valid data for any port.
                for (int index = 0; index < numPorts; ++index)
                {
                    dummyArray2D[index] = (double)_qsprUnUsedPortIndicator;
                    dummyArrayInt2D[index] = (int)_qsprUnUsedPortIndicator;
                }

                // delta between TX requested power and measured power (avgTxPowerDbm - requestedTxPowerdBm)

                if ((chAvgTxPowerDbm.Length != 0) && !(title.Contains("EVM")
                        && (int)txMode[0] == 0))
                {
                    // The loop runs over the measured powers returned by the instrument, so the
                    // delta array has exactly as many entries as chAvgTxPowerDbm.
                    int numTxPowers = chAvgTxPowerDbm.Length;
                    // Deltas are rounded to four decimal places.
                    int precisionFour = 4;

                    // Delta, check for active port (total mask) and default values

                    chAvgTxPowerDeltaDb = new double[numTxPowers];
                    // Each port gets either a rounded delta or the unused indicator; bit index of
                    // ports decides whether that port took part.
                    for (int index = 0; index < numTxPowers; index++)
                    {
                        // A port is reported as unused when its bit in ports is clear, or when
                        // either the measured or the requested power has a magnitude above 990.
                        // Otherwise the delta is measured minus requested, rounded to four places
                        // with midpoints away from zero. Example: ports = 5 (binary 101), measured
                        // {16.1, 14.0, 15.23456}, requested {16, 15, 15}: port 0 gives 0.1, port 1
                        // has bit 1 clear and gets the indicator, port 2 gives 0.23456 rounded to
                        // 0.2346.
                        chAvgTxPowerDeltaDb[index] = ((ports >> index) & 1) == 0 ||
                              Math.Abs(chAvgTxPowerDbm[index]) > 990.0 ||
                              Math.Abs(requestedTxPowerdBm[index]) > 990.0
                                    ? _qsprUnUsedPortIndicator
                              : Math.Round(chAvgTxPowerDbm[index] - requestedTxPowerdBm[index], precisionFour, MidpointRounding.AwayFromZero);
                    }
                }
                else
                    chAvgTxPowerDeltaDb = dummyArray2D;

                // Pass status

                if (chSpectralMaskMarginsViolationPct.Length != 0)
                {
                    // The flag starts true and only active ports with a nonzero violation
                    // percentage can clear it. With no violation data at all the result is false.
                    chSpectralMaskMarginsPass = true;

                    int maxViolationPct = chSpectralMaskMarginsViolationPct.Length;
                    for (int index = 0; index < maxViolationPct; index++)
                    {
                        // Only ports whose bit is set in ports count. Example: ports = 1 with
                        // violations {0, 2.5} passes, because port 1 is inactive; ports = 3 with
                        // the same values fails on port 1.
                        if (((ports >> index) & 1) != 0 && chSpectralMaskMarginsViolationPct[index] != 0)
                        {
                            chSpectralMaskMarginsPass = false;
                        }
                    }
                }
                else
                {
                    // An empty violation array means nothing was measured, which is reported as a
                    // failure.
                    chSpectralMaskMarginsPass = false;
                }

                // Margin parameter arrays

                chSpectralMaskMargins1Dbr = dummyArray1D;
                // Every unfilled margin output refers to the same single-element placeholder
                // instance, so each of them reports the one unused-port indicator.
                chSpectralMaskMargins2Dbr = dummyArray1D;
                chSpectralMaskMargins3Dbr = dummyArray1D;
                chSpectralMaskMargins4Dbr = dummyArray1D;
                chSpectralMaskMargins5Dbr = dummyArray1D;
                chSpectralMaskMargins6Dbr = dummyArray1D;
                chSpectralMaskMargins7Dbr = dummyArray1D;
                chSpectralMaskMargins8Dbr = dummyArray1D;

                // The frequency outputs start from the same placeholder as the margin levels, so a
                // port without data reports the indicator in both.
                chSpectralMaskMargins1FreqHz = dummyArray1D;
                chSpectralMaskMargins2FreqHz = dummyArray1D;
                chSpectralMaskMargins3FreqHz = dummyArray1D;
                chSpectralMaskMargins4FreqHz = dummyArray1D;
                chSpectralMaskMargins5FreqHz = dummyArray1D;
                chSpectralMaskMargins6FreqHz = dummyArray1D;
                chSpectralMaskMargins7FreqHz = dummyArray1D;
                chSpectralMaskMargins8FreqHz = dummyArray1D;

                // This block sets the pass flag again from scratch, so its result replaces the one
                // computed above. When margin data is present it repeats the active-port violation
                // test over the marginsDbr entries; when it is absent the flag ends false even if
                // the violation percentages alone would have passed.
                if (marginsDbr.Length != 0)
                {
                    chSpectralMaskMarginsPass = true;

                    // Pass check

                    for (int index = 0; index < marginsDbr.Length; index++)
                    {
                        // Same rule as the earlier check: an active port with any nonzero
                        // violation percentage fails the whole measurement. Inactive ports never
                        // affect the flag.
                        if (((ports >> index) & 1) != 0 && chSpectralMaskMarginsViolationPct[index] != 0) // failure
                        {
                            chSpectralMaskMarginsPass = false;
                        }
                    }

                    // Move active port data

                    int numSpectralMaskMarginPorts = Math.Min(marginsDbr.Length, 8);

                    // At most eight ports are routed, because only eight numbered outputs exist.
                    // Example: if the instrument returns margins for three ports, outputs 1 to 3
                    // take those arrays by reference and outputs 4 to 8 keep the placeholder.
                    for (int dutPortId = 0; dutPortId < numSpectralMaskMarginPorts; ++dutPortId) 
                    {
                        // The switch maps the zero-based port index to the one-based output name,
                        // and each port's margin levels and their frequencies are always moved
                        // together, so the two outputs for one port stay paired.
                        switch (dutPortId)
                        {
                            case 0:
                                chSpectralMaskMargins1Dbr = marginsDbr[0];
                                chSpectralMaskMargins1FreqHz = marginsFreqHz[0];
                                break;
                            case 1:
                                chSpectralMaskMargins2Dbr = marginsDbr[1];
                                chSpectralMaskMargins2FreqHz = marginsFreqHz[1];
                                break;
                            case 2:
                                chSpectralMaskMargins3Dbr = marginsDbr[2];
                                chSpectralMaskMargins3FreqHz = marginsFreqHz[2];
                                break;
                            case 3:
                                chSpectralMaskMargins4Dbr = marginsDbr[3];
                                chSpectralMaskMargins4FreqHz = marginsFreqHz[3];
                                break;
                            case 4:
                                chSpectralMaskMargins5Dbr = marginsDbr[4]; 
                                chSpectralMaskMargins5FreqHz = marginsFreqHz[4];
                                break;
                            case 5:
                                chSpectralMaskMargins6Dbr = marginsDbr[5]; 
                                chSpectralMaskMargins6FreqHz = marginsFreqHz[5];
                                break;
                            case 6:
                                chSpectralMaskMargins7Dbr = marginsDbr[6];  
                                chSpectralMaskMargins7FreqHz = marginsFreqHz[6];
                                break;
                            case 7:
                                chSpectralMaskMargins8Dbr = marginsDbr[7];  
                                chSpectralMaskMargins8FreqHz = marginsFreqHz[7];
                                break;
                        }
                    }
                }
                else
                {
                    // No margin data means the pass flag is false regardless of the violation
                    // percentages.
                    chSpectralMaskMarginsPass = false;
                }

                // Trace parameter arrays

                chSpectralMaskMargins1TracePowerDbm = dummyArray1D;
                // Trace outputs start as the shared single-element placeholder, like the margin
                // outputs, so ports without a trace report the unused indicator.
                chSpectralMaskMargins2TracePowerDbm = dummyArray1D;
                chSpectralMaskMargins3TracePowerDbm = dummyArray1D;
                chSpectralMaskMargins4TracePowerDbm = dummyArray1D;
                chSpectralMaskMargins5TracePowerDbm = dummyArray1D;
                chSpectralMaskMargins6TracePowerDbm = dummyArray1D;
                chSpectralMaskMargins7TracePowerDbm = dummyArray1D;
                chSpectralMaskMargins8TracePowerDbm = dummyArray1D;

                chSpectralMaskMargins1TraceFreqHz = dummyArray1D;
                chSpectralMaskMargins2TraceFreqHz = dummyArray1D;
                chSpectralMaskMargins3TraceFreqHz = dummyArray1D;
                chSpectralMaskMargins4TraceFreqHz = dummyArray1D;
                chSpectralMaskMargins5TraceFreqHz = dummyArray1D;
                chSpectralMaskMargins6TraceFreqHz = dummyArray1D;
                chSpectralMaskMargins7TraceFreqHz = dummyArray1D;
                chSpectralMaskMargins8TraceFreqHz = dummyArray1D;

                chSpectralMaskMargins1TraceLimit = dummyArray1D;
                chSpectralMaskMargins2TraceLimit = dummyArray1D;
                chSpectralMaskMargins3TraceLimit = dummyArray1D;
                chSpectralMaskMargins4TraceLimit = dummyArray1D;
                chSpectralMaskMargins5TraceLimit = dummyArray1D;
                chSpectralMaskMargins6TraceLimit = dummyArray1D;
                chSpectralMaskMargins7TraceLimit = dummyArray1D;
                chSpectralMaskMargins8TraceLimit = dummyArray1D;

                // Trace data is routed exactly like margin data but has no effect on the pass
                // flag. The count of routed ports comes from tracePowerDbm alone, and the
                // frequency and limit traces are taken at the same indices.
                if (tracePowerDbm.Length != 0)
                {
                    // Move active port data

                    int numSpectralMaskMarginPorts = Math.Min(tracePowerDbm.Length, 8);

                    // Ports are copied in order and the loop stops at the eighth port or at the
                    // last trace returned, whichever comes first.
                    for (int dutPortId = 0; dutPortId < numSpectralMaskMarginPorts; ++dutPortId)
                    {
                        switch (dutPortId)
                        {
                            case 0:
                                // For each port the power trace, its frequency list and its limit
                                // trace are moved together, so the three outputs for one port
                                // always describe the same trace.
                                chSpectralMaskMargins1TracePowerDbm = tracePowerDbm[0]; 
                                chSpectralMaskMargins1TraceFreqHz = traceFreqHz[0];  
                                chSpectralMaskMargins1TraceLimit = traceLimit[0];     
                                break;
                            case 1:
                                chSpectralMaskMargins2TracePowerDbm = tracePowerDbm[1]; 
                                chSpectralMaskMargins2TraceFreqHz = traceFreqHz[1];
                                chSpectralMaskMargins2TraceLimit = traceLimit[1];
                                break;
                            case 2:
                                chSpectralMaskMargins3TracePowerDbm = tracePowerDbm[2]; 
                                chSpectralMaskMargins3TraceFreqHz = traceFreqHz[2];
                                chSpectralMaskMargins3TraceLimit = traceLimit[2];
                                break;
                            case 3:
                                chSpectralMaskMargins4TracePowerDbm = tracePowerDbm[3]; 
                                chSpectralMaskMargins4TraceFreqHz = traceFreqHz[3];
                                chSpectralMaskMargins4TraceLimit = traceLimit[3];
                                break;
                            case 4:
                                chSpectralMaskMargins5TracePowerDbm = tracePowerDbm[4]; 
                                chSpectralMaskMargins5TraceFreqHz = traceFreqHz[4];
                                chSpectralMaskMargins5TraceLimit = traceLimit[4];
                                break;
                            case 5:
                                chSpectralMaskMargins6TracePowerDbm = tracePowerDbm[5]; 
                                chSpectralMaskMargins6TraceFreqHz = traceFreqHz[5];
                                chSpectralMaskMargins6TraceLimit = traceLimit[5];
                                break;
                            case 6:
                                chSpectralMaskMargins7TracePowerDbm = tracePowerDbm[6];
                                chSpectralMaskMargins7TraceFreqHz = traceFreqHz[6];
                                chSpectralMaskMargins7TraceLimit = traceLimit[6];
                                break;
                            case 7:
                                chSpectralMaskMargins8TracePowerDbm = tracePowerDbm[7]; 
                                chSpectralMaskMargins8TraceFreqHz = traceFreqHz[7];
                                chSpectralMaskMargins8TraceLimit = traceLimit[7];
                                break;
                        }
                    }
                }

                // From here on, outputs that are still null or empty are replaced by placeholders
                // so the caller always receives at least one indicator value. Only the first array
                // of each group is tested, and the rest of the group follows its result.
                if (chAvgTxPowerDbm == null || chAvgTxPowerDbm.Length == 0)
                {
                    // An empty measured-power array also replaces the delta array with the
                    // per-port placeholder, discarding any delta computed above.
                    chAvgTxPowerDbm = chAvgTxPowerDeltaDb = dummyArray2D;
                }

                if (chAvgTxPowerMinDbm == null || chAvgTxPowerMinDbm.Length == 0)
                {
                    // The maximum array is replaced together with the minimum whenever the minimum
                    // is empty; the maximum's own length is not checked.
                    chAvgTxPowerMinDbm = chAvgTxPowerMaxDbm = dummyArray2D;
                }

                if (marginsDbr == null || marginsDbr.Length == 0)
                {
                    // Violation percentages and the two trace endpoint frequencies fall back to
                    // the per-port placeholder when marginsDbr is empty, whatever their own
                    // lengths are.
                    chSpectralMaskMarginsViolationPct = dummyArray2D;
                    chSpectralMaskMarginsEndpointStartFreqHz = dummyArray2D;
                    chSpectralMaskMarginsEndpointStopFreqHz = dummyArray2D;
                }

                // Margin levels and their frequencies are tested as a pair through the level array
                // only; if the levels are empty, both outputs become the single-element
                // placeholder.
                if (chSpectralMaskMargins1Dbr == null || chSpectralMaskMargins1Dbr.Length == 0)
                {
                    chSpectralMaskMargins1Dbr = chSpectralMaskMargins1FreqHz = dummyArray1D;
                }

                if (chSpectralMaskMargins2Dbr == null || chSpectralMaskMargins2Dbr.Length == 0)
                {
                    chSpectralMaskMargins2Dbr = chSpectralMaskMargins2FreqHz = dummyArray1D;
                }

                if (chSpectralMaskMargins3Dbr == null || chSpectralMaskMargins3Dbr.Length == 0)
                {
                    chSpectralMaskMargins3Dbr = chSpectralMaskMargins3FreqHz = dummyArray1D;
                }

                if (chSpectralMaskMargins4Dbr == null || chSpectralMaskMargins4Dbr.Length == 0)
                {
                    chSpectralMaskMargins4Dbr = chSpectralMaskMargins4FreqHz = dummyArray1D;
                }

                if (chSpectralMaskMargins5Dbr == null || chSpectralMaskMargins5Dbr.Length == 0)
                {
                    chSpectralMaskMargins5Dbr = chSpectralMaskMargins5FreqHz = dummyArray1D;
                }

                if (chSpectralMaskMargins6Dbr == null || chSpectralMaskMargins6Dbr.Length == 0)
                {
                    chSpectralMaskMargins6Dbr = chSpectralMaskMargins6FreqHz = dummyArray1D;
                }

                if (chSpectralMaskMargins7Dbr == null || chSpectralMaskMargins7Dbr.Length == 0)
                {
                    chSpectralMaskMargins7Dbr = chSpectralMaskMargins7FreqHz = dummyArray1D;
                }

                if (chSpectralMaskMargins8Dbr == null || chSpectralMaskMargins8Dbr.Length == 0)
                {
                    chSpectralMaskMargins8Dbr = chSpectralMaskMargins8FreqHz = dummyArray1D;
                }

                // Each trace group is tested through its power trace only; if that is empty, the
                // frequency and limit traces for the same port are replaced as well.
                if (chSpectralMaskMargins1TracePowerDbm == null || chSpectralMaskMargins1TracePowerDbm.Length == 0)
                {
                    chSpectralMaskMargins1TracePowerDbm = chSpectralMaskMargins1TraceFreqHz = chSpectralMaskMargins1TraceLimit = dummyArray1D;
                }

                if (chSpectralMaskMargins2TracePowerDbm == null || chSpectralMaskMargins2TracePowerDbm.Length == 0)
                {
                    chSpectralMaskMargins2TracePowerDbm = chSpectralMaskMargins2TraceFreqHz = chSpectralMaskMargins2TraceLimit = dummyArray1D;
                }

                if (chSpectralMaskMargins3TracePowerDbm == null || chSpectralMaskMargins3TracePowerDbm.Length == 0)
                {
                    chSpectralMaskMargins3TracePowerDbm = chSpectralMaskMargins3TraceFreqHz = chSpectralMaskMargins3TraceLimit = dummyArray1D;
                }

                if (chSpectralMaskMargins4TracePowerDbm == null || chSpectralMaskMargins4TracePowerDbm.Length == 0)
                {
                    chSpectralMaskMargins4TracePowerDbm = chSpectralMaskMargins4TraceFreqHz = chSpectralMaskMargins4TraceLimit = dummyArray1D;
                }

                if (chSpectralMaskMargins5TracePowerDbm == null || chSpectralMaskMargins5TracePowerDbm.Length == 0)
                {
                    chSpectralMaskMargins5TracePowerDbm = chSpectralMaskMargins5TraceFreqHz = chSpectralMaskMargins5TraceLimit = dummyArray1D;
                }

                if (chSpectralMaskMargins6TracePowerDbm == null || chSpectralMaskMargins6TracePowerDbm.Length == 0)
                {
                    chSpectralMaskMargins6TracePowerDbm = chSpectralMaskMargins6TraceFreqHz = chSpectralMaskMargins6TraceLimit = dummyArray1D;
                }

                if (chSpectralMaskMargins7TracePowerDbm == null || chSpectralMaskMargins7TracePowerDbm.Length == 0)
                {
                    chSpectralMaskMargins7TracePowerDbm = chSpectralMaskMargins7TraceFreqHz = chSpectralMaskMargins7TraceLimit = dummyArray1D;
                }

                if (chSpectralMaskMargins8TracePowerDbm == null || chSpectralMaskMargins8TracePowerDbm.Length == 0)
                {
                    chSpectralMaskMargins8TracePowerDbm = chSpectralMaskMargins8TraceFreqHz = chSpectralMaskMargins8TraceLimit = dummyArray1D;
                }

                // Compaction only happens in the available-results mode and only when the two
                // counts from MaskActiveCount differ. In any other case the per-port arrays are
                // returned in their original port order.
                if (displayMode == DisplayPortResults.DisplayAvailable_Results)
                {
                    if (maxPhyPorts != numPorts)
                    {
                        // The power-statistics arrays are left in place for EVM measurements whose
                        // first txMode entry is 0, matching the case where no delta was computed
                        // above.
                        if (!(title.Contains("EVM") && (int)txMode[0] == 0)) // skip for EVM 1Tx operations
                        {
                            // Each array is passed by reference, so the call may replace it with a
                            // new array built from ports, maxPhyPorts and numPorts.
                            BitMaskDataMoveToActiveMaskData(ports, maxPhyPorts, numPorts, ref chAvgTxPowerDbm);
                            BitMaskDataMoveToActiveMaskData(ports, maxPhyPorts, numPorts, ref chAvgTxPowerMinDbm);
                            BitMaskDataMoveToActiveMaskData(ports, maxPhyPorts, numPorts, ref chAvgTxPowerMaxDbm);
                            BitMaskDataMoveToActiveMaskData(ports, maxPhyPorts, numPorts, ref chAvgTxPowerDeltaDb);
                        }

                        // Violation percentages and endpoint frequencies are compacted in every
                        // measurement type. The numbered margin and trace outputs are not touched,
                        // because each of them is already tied to one port by its name.
                        BitMaskDataMoveToActiveMaskData(ports, maxPhyPorts, numPorts, ref chSpectralMaskMarginsViolationPct);
                        BitMaskDataMoveToActiveMaskData(ports, maxPhyPorts, numPorts, ref chSpectralMaskMarginsEndpointStartFreqHz);
                        BitMaskDataMoveToActiveMaskData(ports, maxPhyPorts, numPorts, ref chSpectralMaskMarginsEndpointStopFreqHz);
                    }
                }

                // The queue is logged only when it holds more than two entries. This branch does
                // not change the return value: the method still returns true.
                if (errorQueue.Length > 2)
                {
                    // Build Error report - indicating what failed
                    QTALogMgr.Error("TxWlanMeasurementQueryMargins() failed: Instrument error queue");
                    // The same failure heading is written through the Error, Log and Debug
                    // channels so it appears in each of them.
                    QTALogMgr.LogHeader("TxWlanMeasurementQueryMargins() failed: Instrument error queue");
                    QTALogMgr.Debug("TxWlanMeasurementQueryMargins() failed: Instrument error queue");

                    // Each queue entry is written to all three channels, in the order the
                    // instrument returned them.
                    for (int index = 0; index < errorQueue.Length; index++)
                    {
                        QTALogMgr.Error(errorQueue[index]);
                        QTALogMgr.Log(errorQueue[index]);
                        QTALogMgr.Debug(errorQueue[index]);
                    }
                }
            }
            catch (Exception ex)
            {
                // Covers failed casts and any exception from the tester calls; the message is
                // logged and the test reports failure.
                LogError("TxWlanMeasurementQueryMargins() failed: " + ex.Message);
                return false;
            }

            // Reaching this point returns true whether or not the mask passed; the mask result is
            // reported only through chSpectralMaskMarginsPass.
            return true;
        }

        #endregion 
    }
}
