/*
 * Adds transmit-measurement entry points to a WLAN SCPI tester class. TxMeasureWlanChRu checks its
 * input arrays and builds methodology and estimation command text. It then configures the
 * analyzer, starts and fetches a capture, and reads back per-channel and per-RU results for each
 * selected test group. TxMeasureWlanConfigure runs the same setup without starting a capture and
 * marks the configuration as valid only at the end. TxMeasureWlanInitiate later starts the
 * analyzers for every physical-layer index so marked. These methods share the
 * WlanConfigurationParameters.validConfigurationTx and validMeasurementTx arrays indexed by
 * phyIdentifier, and TxMeasureWlanConfigureClearFlags resets both arrays for all indices.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RALNOZA.TILib.InterfaceDefinitions;

namespace RALNOZA.TILib.WCNTester
{
    public partial class WCNTester_CommonSCPIWLAN : WCNTester_CommonSCPICommon, IWCNTesterInterface_SCPI, IWCNTesterInterface_WLAN, IWCNTesterInterface_BT_WLAN, IWCNTester
    {
	#region public methods
	/// <summary>
	/// Per-channel inputs are arrays indexed by DUT port bit position. The RU inputs are required
	/// only when ruPortMask is nonzero. Each out array belonging to a test group that was not
	/// selected comes back empty rather than null. Any failure inside the try block is rethrown as
	/// a WCNCustomException after errorQueue has been filled from whatever instrument error queues
	/// were already collected.
	/// </summary>
	public void TxMeasureWlanChRu(int phyIdentifier, TxWlanMeasurement testSelection, uint dutPortMask, WLAN_STANDARD [] wlanStandard, double [] channelBandwidthHz,
			    uint [] channelPortBonding, int [] channelModulationCodingScheme, int [] channelStreamCount, double [] channelGuardIntervalUsec,
			    int [] channelLongTrainingFieldType, bool [] channelSpaceTimeBlockCoding, LINK_DIRECTION [] channelLinkDirection,
			    PPDU_TYPE [] channelPpduType, FORWARD_ERROR_CORRECTION [] channelForwardErrorCorrection, bool [] channelDualCarrierModulation,
			    uint ruPortMask, double [] ruChannelBandwidthHz, string [] ruTonePlan, string [] ruTxMacAddress, uint [] ruAssociationIdentifier,
			    int [] ruSpatialStreamCount, CodingType [] ruForwardErrorCorrection, int [] ruModulationCodingScheme, bool [] ruDualCarrierModulation,
			    double [] ruPowerBoostFactor, double [] channelFreqHz, double [] channelPowerLevelDbm, double [] vsaTriggerLevelOffsetDbr, int [] vsaAverages,
			    ChannelEstimationOption [] channelEstimationMethod, CfoEstimationOption [] cfoEstimationMethod, ChainOrStream [] channelEvmType,
			    WLAN_P_TRANSMIT_POWER_CLASS [] txPowerClass11p, string [] maskLimitTableName, out double [] chEvmDb, out double [] chEvmMinDb,
			    out double [] chEvmMaxDb, out double [] chEvmRateMbps, out double [] chAmpImbDb, out double [] chPhaseImbDeg,
			    out double [] chCarrierFreqErrorPpm, out double [] chSymbolClockErrorPpm, out double [] chLoLeakageDbc, out double [] chAvgTxPowerDbm,
			    out double [] chAvgTxPowerMinDbm, out double [] chAvgTxPowerMaxDbm, out double [] chPeakTxPowerDbm, out double [] chPeakTxPowerMinDbm,
			    out double [] chPeakTxPowerMaxDbm, out double [] chSpectralMaskMarginsViolationPct, out int [] chSpectralFlatnessSubcarrierNumber,
			    out double [] chSpectralFlatnessDb, out string [] ruAllocationTP, out double [] ruEvmDb, out double [] ruEvmMinDb, out double [] ruEvmMaxDb,
			    out double [] ruEvmRateMbps, out double [] ruAmpImbDb, out double [] ruPhaseImbDeg, out double [] ruAvgTxPowerDbm,
			    out double [] ruAvgTxPowerMinDbm, out double [] ruAvgTxPowerMaxDbm, out string [] errorQueue)
	{
	    //
	    //Performs an TX signal quality measurement, but a setup command string is NOT returned, (it's initiated right away instead)
	    //	Input parameters are custom made for optimal execution speed (minimum communication interface time).
	    //
	    if (_scpiTraceEnabled)
	    {
		// The trace line is written only when tracing is enabled and the switch is at Info level
		// or above.
		System.Diagnostics.Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] TxMeasureWlanChRu(): called");
	    }
	    // This check sits outside the try block, so a zero selection throws this message directly,
	    // without the error-queue handling or the extra wrapping done in the catch.
	    if ((uint)testSelection == 0)
	    {
		throw new WCNCustomException ("TxMeasureWlanChRu() failed: NO test selected");
	    }
	    // Both queues start empty so that the catch block can read their Length even when the
	    // failure happens before SetVsaPortMask or SendCommandGetErrorQueue has assigned them.
	    string [] preErrorQueue = new string[0];
	    string [] postErrorQueue = new string[0];
	    try
	    {
		// Because this throw is inside the try, the catch wraps it again: the final message
		// carries the "failed:" prefix followed by this exception's full text.
		if (dutPortMask == 0)
		{
		    throw new WCNCustomException ("TxMeasureWlanChRu() failed: No specified DUT TX ports, port mask = zero (0)");
		}
		// Each array checked here must be non-null with at least one element.
		// channelGuardIntervalUsec, channelLongTrainingFieldType and channelSpaceTimeBlockCoding
		// are not checked and reach the configuration call as given.
		if (wlanStandard == null || wlanStandard.Length == 0)
		{
		    throw new WCNCustomException ("TxMeasureWlanChRu() failed: wlanStandard array size = zero (0)");
		}
		if (channelBandwidthHz == null || channelBandwidthHz.Length == 0)
		{
		    throw new WCNCustomException ("TxMeasureWlanChRu() failed: channelBandwidthHz array size = zero (0)");
		}
		if (channelPortBonding == null || channelPortBonding.Length == 0)
		{
		    throw new WCNCustomException ("TxMeasureWlanChRu() failed: channelPortBonding array size = zero (0)");
		}
		if (channelModulationCodingScheme == null || channelModulationCodingScheme.Length == 0)
		{
		    throw new WCNCustomException ("TxMeasureWlanChRu() failed: channelModulationCodingScheme array size = zero (0)");
		}
		if (channelStreamCount == null || channelStreamCount.Length == 0)
		{
		    throw new WCNCustomException ("TxMeasureWlanChRu() failed: channelStreamCount array size = zero (0)");
		}
		if (channelLinkDirection == null || channelLinkDirection.Length == 0)
		{
		    throw new WCNCustomException ("TxMeasureWlanChRu() failed: channelLinkDirection array size = zero (0)");
		}
		if (channelPpduType == null || channelPpduType.Length == 0)
		{
		    throw new WCNCustomException ("TxMeasureWlanChRu() failed: channelPpduType array size = zero (0)");
		}
		if (channelForwardErrorCorrection == null || channelForwardErrorCorrection.Length == 0)
		{
		    throw new WCNCustomException ("TxMeasureWlanChRu() failed: channelForwardErrorCorrection array size = zero (0)");
		}
		if (channelDualCarrierModulation == null || channelDualCarrierModulation.Length == 0)
		{
		    throw new WCNCustomException ("TxMeasureWlanChRu() failed: channelDualCarrierModulation array size = zero (0)");
		}
		// With ruPortMask at zero, none of the RU arrays are inspected. Even when it is nonzero,
		// ruTxMacAddress and ruAssociationIdentifier are not checked here.
		if (ruPortMask != 0)
		{
		    if (ruChannelBandwidthHz == null || ruChannelBandwidthHz.Length == 0)
		    {
			throw new WCNCustomException ("TxMeasureWlanChRu() failed: ruChannelBandwidthHz array size = zero (0)");
		    }
		    if (ruTonePlan == null || ruTonePlan.Length == 0)
		    {
			throw new WCNCustomException ("TxMeasureWlanChRu() failed: ruTonePlan array size = zero (0)");
		    }
		    if (ruSpatialStreamCount == null || ruSpatialStreamCount.Length == 0)
		    {
			throw new WCNCustomException ("TxMeasureWlanChRu() failed: ruSpatialStreamCount array size = zero (0)");
		    }
		    if (ruForwardErrorCorrection == null || ruForwardErrorCorrection.Length == 0)
		    {
			throw new WCNCustomException ("TxMeasureWlanChRu() failed: ruForwardErrorCorrection array size = zero (0)");
		    }
		    if (ruModulationCodingScheme == null || ruModulationCodingScheme.Length == 0)
		    {
			throw new WCNCustomException ("TxMeasureWlanChRu() failed: ruModulationCodingScheme array size = zero (0)");
		    }
		    if (ruDualCarrierModulation == null || ruDualCarrierModulation.Length == 0)
		    {
			throw new WCNCustomException ("TxMeasureWlanChRu() failed: ruDualCarrierModulation array size = zero (0)");
		    }
		    if (ruPowerBoostFactor == null || ruPowerBoostFactor.Length == 0)
		    {
			throw new WCNCustomException ("TxMeasureWlanChRu() failed: ruPowerBoostFactor array size = zero (0)");
		    }
		}
		if (channelFreqHz == null || channelFreqHz.Length == 0)
		{
		    throw new WCNCustomException ("TxMeasureWlanChRu() failed: channelFreqHz array size = zero (0)");
		}
		if (channelPowerLevelDbm == null || channelPowerLevelDbm.Length == 0)
		{
		    throw new WCNCustomException ("TxMeasureWlanChRu() failed: channelPowerLevelDbm array size = zero (0)");
		}
		if (vsaTriggerLevelOffsetDbr == null || vsaTriggerLevelOffsetDbr.Length == 0)
		{
		    throw new WCNCustomException ("TxMeasureWlanChRu() failed: vsaTriggerLevelOffsetDbr array size = zero (0)");
		}
		if (vsaAverages == null || vsaAverages.Length == 0)
		{
		    throw new WCNCustomException ("TxMeasureWlanChRu() failed: vsaAverages array size = zero (0)");
		}
		if (channelEstimationMethod == null || channelEstimationMethod.Length == 0)
		{
		    throw new WCNCustomException ("TxMeasureWlanChRu() failed: channelEstimationMethod array size = zero (0)");
		}
		if (cfoEstimationMethod == null || cfoEstimationMethod.Length == 0)
		{
		    throw new WCNCustomException ("TxMeasureWlanChRu() failed: cfoEstimationMethod array size = zero (0)");
		}
		if (channelEvmType == null || channelEvmType.Length == 0)
		{
		    throw new WCNCustomException ("TxMeasureWlanChRu() failed: channelEvmType array size = zero (0)");
		}
		if (txPowerClass11p == null || txPowerClass11p.Length == 0)
		{
		    throw new WCNCustomException ("TxMeasureWlanChRu() failed: txPowerClass11p array size = zero (0)");
		}
		// A null table list is replaced by an empty array, so the methodology and save calls below
		// always receive a non-null array.
		if (maskLimitTableName == null || maskLimitTableName.Length == 0)
		{
		    maskLimitTableName = new string [0];
		}

		// auto adjust input vectors for missing values
		int maskTotalCount = MaskTotalCount (dutPortMask);
		// The loop below indexes wlanStandard up to maskTotalCount - 1, so it relies on
		// FillArrayElements leaving at least that many entries.
		FillArrayElements (maskTotalCount, ref wlanStandard);

		// check if the last standard in array is OFDMA so last element is for RU usage
		string wlanStandardString;
		// ruMeasure1Bit decides whether the RU tone plan and the RU statistics are read back.
		// wlanStandardRu is a pair of suffix strings passed to every result getter and stays empty
		// unless an 802.11ax standard is found.
		bool ruMeasure1Bit = false;
		string [] wlanStandardRu = new string [2] { "", "" };

		for (int i = 0; i < maskTotalCount; i++)
		{
		    // Only ports whose bit is set are examined. For example, dutPortMask 0b101 inspects
		    // wlanStandard[0] and wlanStandard[2] and skips index 1.
		    if (Convert.ToBoolean ((dutPortMask >> i) & 0x01))
		    {
			wlanStandardString = wlanStandard [i].ToString ();
		    }
		    else
		    {
			continue;
		    }
		    // Both flags can only be switched on. Once any enabled port's standard name contains
		    // OFDMA or AX, a later port cannot switch them off again.
		    if (wlanStandardString.Contains ("OFDMA"))
		    {
			ruMeasure1Bit = true;
		    }
		    if (wlanStandardString.Contains ("AX"))
		    {
			wlanStandardRu = new string [2] { ":FBW", ":FBWidth" };
		    }
		}

		// Each branch below tests a substring of this upper-cased name, so a single selection can
		// enable several result groups, for example both EVM and POWER.
		string selection = testSelection.ToString ().ToUpper ();

		// cmd collects the methodology commands here and is handed to
		// ConfigureVsaWlanOfdmaMeasurement, so everything built into it is sent as part of that
		// one configuration.
		StringBuilder cmd = new StringBuilder ();
		// test methodolgy: measurements included, detectors, IQMeas, correctPower, specMethod, specTest, specMask, specTraces, peDealias...
		GetTxMeasureWlanTestMethodologies (testSelection, out bool power, out bool specMask, out bool specFlatness, out bool emission);
		AppendWlanTestMethodologyConfiguration (cmd, dutPortMask,
							power, specMask, specFlatness, emission,
							maskLimitTableName);

		// cmdAx stays empty unless EVM is selected. ConfigureVsaWlanOfdmaMeasurement receives it
		// either way.
		StringBuilder cmdAx = new StringBuilder ();
		// estimation methods (only for AX mode, output of above function - do not reset)
		if (selection.Contains ("EVM"))
		{
		    // The estimation arrays are expanded only in the EVM branch. Otherwise they are saved
		    // later exactly as the caller passed them.
		    FillArrayElements (maskTotalCount, ref channelEstimationMethod);
		    FillArrayElements (maskTotalCount, ref cfoEstimationMethod);
		    AppendWlanAxEstimationMethodsConfiguration (cmdAx, dutPortMask, channelEstimationMethod, cfoEstimationMethod);
		}

		// Vector signal analyzer (VSA) measurement configuration
		WlanConfigurationParameters.validConfigurationTx [phyIdentifier] = false;
		// Both flags for this phy are cleared before the instrument is touched, so a throw
		// anywhere below leaves the phy marked neither configured nor measured. A phyIdentifier
		// outside the arrays' range throws here and is wrapped by the catch.
		WlanConfigurationParameters.validMeasurementTx [phyIdentifier] = false;
		// This method takes no inputs for PE disambiguity, pre-FEC padding, LDPC extra symbol,
		// packet extension or RU payload length, so empty arrays are passed in their place.
		int [] preFecPadFactor = new int [0];
		int [] ldpcExtraSymbol = new int [0];
		int [] packetExtension = new int [0];
		int [] ruPayloadLength = new int [0];
		int [] ruPacketExtension = new int [0];
		bool [] peDisambiguity = new bool [0];

		// The port mask is set first, and the instrument's error queue at this point becomes the
		// pre-test part of errorQueue.
		SetVsaPortMask (dutPortMask, "TxMeasureWlanChRu PRE-TEST", out preErrorQueue, ":WLAN");

		// The analyzer is configured from both command builders plus every per-channel and per-RU
		// array. The trailing empty double array fills the last parameter.
		ConfigureVsaWlanOfdmaMeasurement (cmd, cmdAx,
						  dutPortMask, wlanStandard,
						  channelBandwidthHz,
						  channelPortBonding,
						  channelModulationCodingScheme,
						  channelStreamCount, channelGuardIntervalUsec,
						  channelLongTrainingFieldType,
						  channelSpaceTimeBlockCoding,
						  channelLinkDirection, channelPpduType,
						  channelForwardErrorCorrection,
						  channelDualCarrierModulation, peDisambiguity,
						  preFecPadFactor, ldpcExtraSymbol, packetExtension,
						  ruPortMask, ruTonePlan,
						  ruTxMacAddress,
						  ruAssociationIdentifier,
						  ruSpatialStreamCount,
						  ruForwardErrorCorrection,
						  ruModulationCodingScheme,
						  ruDualCarrierModulation,
						  ruPowerBoostFactor, ruPayloadLength, ruPacketExtension,
						  channelFreqHz, channelPowerLevelDbm,
						  vsaTriggerLevelOffsetDbr, vsaAverages,
						  txPowerClass11p,
						  new double [0]);
		// The configuration flag is raised only after the configuration call returns without
		// throwing.
		WlanConfigurationParameters.validConfigurationTx [phyIdentifier] = true;

		// The capture is started and fetched here, unlike TxMeasureWlanConfigure. Only after that
		// does the measurement flag for this phy become true.
		InitiateFetchVsaData ();
		WlanConfigurationParameters.validMeasurementTx [phyIdentifier] = true;

		// message for RU allocation plan
		if (!ruMeasure1Bit)
		{
		    // The RU tone plan is queried only when an enabled port uses an OFDMA standard.
		    // Otherwise the caller gets an empty array.
		    ruAllocationTP = new string[0];
		}
		else
		{
		    ruAllocationTP = GetWlanRuTonePlan ();
		}

		if (selection.Contains ("EVM"))
		{
		    // The name of wlanStandard[0] is passed as the standard, whichever port bits are set,
		    // together with the RU suffixes and the port mask.
		    GetEvmPowerStatistics (channelEvmType, out chEvmDb, out chEvmMinDb, out chEvmMaxDb, out chEvmRateMbps,
					   out chAvgTxPowerDbm, out chAvgTxPowerMinDbm, out chAvgTxPowerMaxDbm,
					   wlanStandardRu, wlanStandard [0].ToString (), dutPortMask);
		    GetEvmTxQualityBitMask (out chCarrierFreqErrorPpm, out chSymbolClockErrorPpm, out chAmpImbDb, out chLoLeakageDbc, out chPhaseImbDeg,
					    wlanStandardRu, wlanStandard [0].ToString (), dutPortMask, 0.0);
		    // Peak power is read with an empty standard name and a zero mask, unlike the two EVM
		    // calls above.
		    GetWlanPowerPeak (out chPeakTxPowerDbm, out chPeakTxPowerMinDbm, out chPeakTxPowerMaxDbm, wlanStandardRu, "", 0u);

		    if (ruMeasure1Bit)
		    {
			GetEvmPowerStatisticsOfdma (channelEvmType, out ruEvmDb, out ruEvmMinDb, out ruEvmMaxDb,
						    out ruEvmRateMbps, out ruAvgTxPowerDbm, out ruAvgTxPowerMinDbm, out ruAvgTxPowerMaxDbm);
			GetEvmTxQualityOfdma (out ruAmpImbDb, out ruPhaseImbDeg);
		    }
		    else
		    {
			// Without OFDMA, each RU result is set to an empty array. C# requires every out
			// parameter to be assigned on each path that returns normally.
			ruEvmDb = new double[0];
			ruEvmMinDb = new double[0];
			ruEvmMaxDb = new double[0];
			ruEvmRateMbps = new double[0];
			ruAmpImbDb = new double[0];
			ruPhaseImbDeg = new double[0];
			ruAvgTxPowerDbm = new double[0];
			ruAvgTxPowerMinDbm = new double[0];
			ruAvgTxPowerMaxDbm = new double[0];
		    }
		}
		else
		{
		    // When EVM is not selected, the EVM and quality outputs are emptied here, and the
		    // POWER test alone decides the power outputs.
		    chEvmDb = new double[0];
		    chEvmMinDb = new double[0];
		    chEvmMaxDb = new double[0];
		    chEvmRateMbps = new double[0];
		    chAmpImbDb = new double[0];
		    chPhaseImbDeg = new double[0];
		    chCarrierFreqErrorPpm = new double[0];
		    chSymbolClockErrorPpm = new double[0];
		    chLoLeakageDbc = new double[0];
		    ruEvmDb = new double[0];
		    ruEvmMinDb = new double[0];
		    ruEvmMaxDb = new double[0];
		    ruEvmRateMbps = new double[0];
		    ruAmpImbDb = new double[0];
		    ruPhaseImbDeg = new double[0];

		    if (selection.Contains ("POWER"))
		    {
			// POWER without EVM reads average and peak power only. EVM, imbalance and
			// frequency-error outputs stay empty.
			GetWlanPowerAvg (out chAvgTxPowerDbm, out chAvgTxPowerMinDbm, out chAvgTxPowerMaxDbm, wlanStandardRu);
			GetWlanPowerPeak (out chPeakTxPowerDbm, out chPeakTxPowerMinDbm, out chPeakTxPowerMaxDbm, wlanStandardRu, "", 0u);
			if (ruMeasure1Bit)
			{
			    GetWlanPowerAvgOfdma (out ruAvgTxPowerDbm, out ruAvgTxPowerMinDbm, out ruAvgTxPowerMaxDbm);
			}
			else
			{
			    ruAvgTxPowerDbm = new double[0];
			    ruAvgTxPowerMinDbm = new double[0];
			    ruAvgTxPowerMaxDbm = new double[0];
			}
		    }
		    else
		    {
			chAvgTxPowerDbm = new double[0];
			chAvgTxPowerMinDbm = new double[0];
			chAvgTxPowerMaxDbm = new double[0];
			chPeakTxPowerDbm = new double[0];
			chPeakTxPowerMinDbm = new double[0];
			chPeakTxPowerMaxDbm = new double[0];
			ruAvgTxPowerDbm = new double[0];
			ruAvgTxPowerMinDbm = new double[0];
			ruAvgTxPowerMaxDbm = new double[0];
		    }
		}

		// Selecting either MASK or MARGIN produces the same margin readback.
		if (selection.Contains ("MASK") || selection.Contains ("MARGIN"))
		{
		    if (wlanStandardRu [1] != ":RUNit")
		    {
			// The per-mask frequency and PSD traces are kept only to pass to Combine80p80Masks.
			// The symbol-axis outputs are discarded.
			GetMaskMargins (out chSpectralMaskMarginsViolationPct, out double [] [] xFreqHzPerMask, out double [] [] yPsdDbmPerMask, out double [] symbolXAxisHz, out double [] symbolYAxisDbm, wlanStandardRu, true, false);
			// Combining 80+80 masks needs average power. If no EVM or POWER read has filled it yet
			// (for example, a MASK-only selection leaves it empty at the power branch), it is read
			// here, together with RU power for OFDMA.
			if (wlanStandard [0].ToString ().ToUpper ().Contains ("80P80") && chAvgTxPowerDbm.Length == 0)
			{
			    GetWlanPowerAvg (out chAvgTxPowerDbm, out chAvgTxPowerMinDbm, out chAvgTxPowerMaxDbm, wlanStandardRu);
			    if (ruMeasure1Bit)
			    {
				GetWlanPowerAvgOfdma (out ruAvgTxPowerDbm, out ruAvgTxPowerMinDbm, out ruAvgTxPowerMaxDbm);
			    }
			}
			// This call is made for every standard. Its ref arguments let it replace the
			// average-power and margin arrays returned to the caller.
			Combine80p80Masks (dutPortMask, wlanStandard, channelPortBonding, channelFreqHz, ref chAvgTxPowerDbm, ref chSpectralMaskMarginsViolationPct, ref xFreqHzPerMask, ref yPsdDbmPerMask);
		    }
		    else
		    {
			chSpectralMaskMarginsViolationPct = new double[0];
		    }
		}
		else
		{
		    chSpectralMaskMarginsViolationPct = new double[0];
		}

		if (selection.Contains ("FLATNESS"))
		{
		    // Average power is read again only when POWER is selected and the earlier reads left
		    // the array empty.
		    GetSpectralFlatness (out chSpectralFlatnessSubcarrierNumber, out chSpectralFlatnessDb, wlanStandardRu);
		    if (selection.Contains ("POWER") && chAvgTxPowerDbm.Length == 0)
		    {
			GetWlanPowerAvg (out chAvgTxPowerDbm, out chAvgTxPowerMinDbm, out chAvgTxPowerMaxDbm, wlanStandardRu);
			if (ruMeasure1Bit)
			{
			    GetWlanPowerAvgOfdma (out ruAvgTxPowerDbm, out ruAvgTxPowerMinDbm, out ruAvgTxPowerMaxDbm);
			}
		    }
		}
		else
		{
		    chSpectralFlatnessDb = new double[0];
		    chSpectralFlatnessSubcarrierNumber = new int[0];
		}

		// get errors
		SendCommandGetErrorQueue (new StringBuilder (), "TxMeasureWlanChRu POST-TEST", out postErrorQueue, 5000, ":WLAN");

		// copy errors and return them to the caller (let him decide what to do)
		long nPre = preErrorQueue.Length;
		// Pre-test entries come first, followed by post-test entries. For example, 2 pre-test and
		// 1 post-test entry give length 3, with the post-test entry at index 2.
		errorQueue = new string [nPre + postErrorQueue.Length];
		Array.Copy (preErrorQueue, 0, errorQueue, 0, nPre);
		Array.Copy (postErrorQueue, 0, errorQueue, nPre, postErrorQueue.Length);

		// save configuration parameter
		int [] meas2Bit = new int[1] { 0 };
		// The saved parameters include the arrays as expanded by FillArrayElements. meas2Bit is a
		// single zero element.
		SetStaticConfigurationParametersTx (phyIdentifier, testSelection, dutPortMask, wlanStandard, channelBandwidthHz,
						    channelPortBonding, channelModulationCodingScheme, channelStreamCount, channelGuardIntervalUsec,
						    channelLongTrainingFieldType, channelSpaceTimeBlockCoding, channelLinkDirection, channelPpduType,
						    channelForwardErrorCorrection, channelDualCarrierModulation, ruPortMask, ruChannelBandwidthHz,
						    ruTonePlan, ruTxMacAddress, ruSpatialStreamCount, ruForwardErrorCorrection, ruModulationCodingScheme,
						    ruDualCarrierModulation, ruPowerBoostFactor, channelFreqHz, channelPowerLevelDbm, vsaTriggerLevelOffsetDbr, vsaAverages,
						    meas2Bit, channelEstimationMethod, cfoEstimationMethod, channelEvmType, txPowerClass11p,
						    maskLimitTableName);
	    }
	    catch (Exception ex)
	    {
		// If the pre-test queue is empty, errorQueue comes back empty even when the post-test
		// queue has entries. Otherwise it holds the pre-test entries, plus the post-test entries
		// when there are any.
		if (preErrorQueue.Length != 0)
		{
		    if (postErrorQueue == null || postErrorQueue.Length == 0)
		    {
			errorQueue = preErrorQueue;
		    }
		    else
		    {
			long nPre = preErrorQueue.Length;
			errorQueue = new string [nPre + postErrorQueue.Length];
			Array.Copy (preErrorQueue, 0, errorQueue, 0, nPre);
			Array.Copy (postErrorQueue, 0, errorQueue, nPre, postErrorQueue.Length);
		    }
		}
		else
		{
		    errorQueue = new string[0];
		}

		// The exception is concatenated with its full text, so the new message includes the inner
		// type, message and stack trace.
		throw new WCNCustomException ("TxMeasureWlanChRu() failed: " + ex);
	    }
	}
	/// <summary>
	/// Runs the same setup as TxMeasureWlanChRu but with caller-supplied HE extension arrays, and
	/// returns no results. No capture is started. validMeasurementTx for this phy stays false until
	/// TxMeasureWlanInitiate, and validConfigurationTx is raised only after the parameters are
	/// saved.
	/// </summary>
	public void TxMeasureWlanConfigure(int phyIdentifier, TxWlanMeasurement testSelection, uint dutPortMask, WLAN_STANDARD[] wlanStandard, double[] channelBandwidthHz,
			    uint[] channelPortBonding, int[] channelModulationCodingScheme, int[] channelStreamCount, double[] channelGuardIntervalUsec,
			    int[] channelLongTrainingFieldType, bool[] channelSpaceTimeBlockCoding, LINK_DIRECTION[] channelLinkDirection,
			    PPDU_TYPE[] channelPpduType, FORWARD_ERROR_CORRECTION[] channelForwardErrorCorrection, bool[] channelDualCarrierModulation,
			    bool [] channelPeDisambiguity, int [] channelPreFecPad, int [] channelLdpcExtraSymbol, int [] channelPacketExt,
			    uint ruPortMask, double[] ruChannelBandwidthHz, string[] ruTonePlan, string[] ruTxMacAddress, uint[] ruAssociationIdentifier,
			    int[] ruSpatialStreamCount, CodingType[] ruForwardErrorCorrection, int[] ruModulationCodingScheme, bool[] ruDualCarrierModulation,
			    double[] ruPowerBoostFactor, int [] ruPayloadLen, int [] ruPacketExt, double[] channelFreqHz, double[] channelPowerLevelDbm,
			    double[] vsaTriggerLevelOffsetDbr, int[] vsaAverages, ChannelEstimationOption[] channelEstimationMethod, CfoEstimationOption[] cfoEstimationMethod,
			    ChainOrStream[] channelEvmType, WLAN_P_TRANSMIT_POWER_CLASS[] txPowerClass11p, string[] maskLimitTableName, out string[] errorQueue)
	{
	    if (_scpiTraceEnabled)
	    {
		System.Diagnostics.Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] TxMeasureWlanConfigure(): called");
	    }
	    if ((uint)testSelection == 0)
	    {
		throw new WCNCustomException ("TxMeasureWlanConfigure() failed: NO test selected");
	    }
	    string [] preErrorQueue = new string[0];
	    string [] postErrorQueue = new string[0];
	    try
	    {
		if (dutPortMask == 0)
		{
		    throw new WCNCustomException ("TxMeasureWlanConfigure() failed: No specified DUT TX ports, port mask = zero (0)");
		}
		if (wlanStandard == null || wlanStandard.Length == 0)
		{
		    throw new WCNCustomException ("TxMeasureWlanConfigure() failed: wlanStandard array size = zero (0)");
		}
		// This method checks fewer inputs than TxMeasureWlanChRu. channelBandwidthHz, the
		// modulation, stream and direction arrays, the RU arrays, the power and VSA arrays and
		// txPowerClass11p are passed on unchecked.
		if (channelPortBonding == null || channelPortBonding.Length == 0)
		{
		    throw new WCNCustomException ("TxMeasureWlanConfigure() failed: channelPortBonding array size = zero (0)");
		}
		if (channelFreqHz == null || channelFreqHz.Length == 0)
		{
		    throw new WCNCustomException ("TxMeasureWlanConfigure() failed: channelFreqHz array size = zero (0)");
		}
		if (channelEstimationMethod == null || channelEstimationMethod.Length == 0)
		{
		    throw new WCNCustomException ("TxMeasureWlanConfigure() failed: channelEstimationMethod array size = zero (0)");
		}
		if (cfoEstimationMethod == null || cfoEstimationMethod.Length == 0)
		{
		    throw new WCNCustomException ("TxMeasureWlanConfigure() failed: cfoEstimationMethod array size = zero (0)");
		}
		if (channelEvmType == null || channelEvmType.Length == 0)
		{
		    throw new WCNCustomException ("TxMeasureWlanConfigure() failed: channelEvmType array size = zero (0)");
		}
		if (maskLimitTableName == null || maskLimitTableName.Length == 0)
		{
		    maskLimitTableName = new string [0];
		}

		// auto adjust input vectors for missing values
		int maskTotalCount = MaskTotalCount (dutPortMask);
		// As in TxMeasureWlanChRu, wlanStandard is expanded to the port-mask count before it is
		// used.
		FillArrayElements (maskTotalCount, ref wlanStandard);

		string selection = testSelection.ToString ().ToUpper ();

		StringBuilder cmd = new StringBuilder ();
		// test methodolgy: measurements included, detectors, IQMeas, correctPower, specMethod, specTest, specMask, specTraces, peDealias...
		GetTxMeasureWlanTestMethodologies (testSelection, out bool power, out bool specMask, out bool specFlatness, out bool emission);
		AppendWlanTestMethodologyConfiguration (cmd, dutPortMask, power, specMask, specFlatness, emission, maskLimitTableName);

		StringBuilder cmdAx = new StringBuilder ();
		// estimation methods (only for AX mode, output of above function - do not reset)
		if (selection.Contains ("EVM"))
		{
		    FillArrayElements (maskTotalCount, ref channelEstimationMethod);
		    FillArrayElements (maskTotalCount, ref cfoEstimationMethod);
		    AppendWlanAxEstimationMethodsConfiguration (cmdAx, dutPortMask, channelEstimationMethod, cfoEstimationMethod);
		}

		// Vector signal analyzer (VSA) measurement configuration
		WlanConfigurationParameters.validConfigurationTx [phyIdentifier] = false;
		// Both flags are cleared before configuring. Because the configuration flag is restored
		// only at the end, a failure leaves this phy out of any later TxMeasureWlanInitiate.
		WlanConfigurationParameters.validMeasurementTx [phyIdentifier] = false;

		// The port mask is set first, and the instrument's error queue at this point becomes the
		// pre-test part of errorQueue.
		SetVsaPortMask (dutPortMask, "TxMeasureWlanConfigure PRE-TEST", out preErrorQueue, ":WLAN");

		// Unlike TxMeasureWlanChRu, the caller's PE disambiguity, padding, extra-symbol,
		// packet-extension and RU payload arrays are passed through here.
		ConfigureVsaWlanOfdmaMeasurement (cmd, cmdAx,
						  dutPortMask, wlanStandard,
						  channelBandwidthHz,
						  channelPortBonding,
						  channelModulationCodingScheme,
						  channelStreamCount, channelGuardIntervalUsec,
						  channelLongTrainingFieldType,
						  channelSpaceTimeBlockCoding,
						  channelLinkDirection, channelPpduType,
						  channelForwardErrorCorrection,
						  channelDualCarrierModulation,
						  channelPeDisambiguity, channelPreFecPad, channelLdpcExtraSymbol, channelPacketExt,
						  ruPortMask, ruTonePlan,
						  ruTxMacAddress,
						  ruAssociationIdentifier,
						  ruSpatialStreamCount,
						  ruForwardErrorCorrection,
						  ruModulationCodingScheme,
						  ruDualCarrierModulation,
						  ruPowerBoostFactor, ruPayloadLen, ruPacketExt,
						  channelFreqHz, channelPowerLevelDbm,
						  vsaTriggerLevelOffsetDbr, vsaAverages,
						  txPowerClass11p,
						  new double [0]);

		// get errors
		SendCommandGetErrorQueue (new StringBuilder (), "TxMeasureWlanConfigure POST-TEST", out postErrorQueue, 5000, ":WLAN");

		// copy errors and return them to the caller (let him decide what to do)
		long nPre = preErrorQueue.Length;
		// Pre-test entries come first, followed by post-test entries, the same layout
		// TxMeasureWlanChRu returns.
		errorQueue = new string [nPre + postErrorQueue.Length];
		Array.Copy (preErrorQueue, 0, errorQueue, 0, nPre);
		Array.Copy (postErrorQueue, 0, errorQueue, nPre, postErrorQueue.Length);

		// save configuration parameter
		int [] meas2Bit = new int[1] { 0 };
		SetStaticConfigurationParametersTx (phyIdentifier, testSelection, dutPortMask, wlanStandard, channelBandwidthHz,
						    channelPortBonding, channelModulationCodingScheme, channelStreamCount, channelGuardIntervalUsec,
						    channelLongTrainingFieldType, channelSpaceTimeBlockCoding, channelLinkDirection, channelPpduType,
						    channelForwardErrorCorrection, channelDualCarrierModulation, ruPortMask, ruChannelBandwidthHz,
						    ruTonePlan, ruTxMacAddress, ruSpatialStreamCount, ruForwardErrorCorrection, ruModulationCodingScheme,
						    ruDualCarrierModulation, ruPowerBoostFactor, channelFreqHz, channelPowerLevelDbm, vsaTriggerLevelOffsetDbr, vsaAverages,
						    meas2Bit, channelEstimationMethod, cfoEstimationMethod, channelEvmType, txPowerClass11p,
						    maskLimitTableName);
		// The flag is set after SetStaticConfigurationParametersTx, so a phy counts as configured
		// only once its parameters are stored.
		WlanConfigurationParameters.validConfigurationTx [phyIdentifier] = true;
	    }
	    catch (Exception ex)
	    {
		if (preErrorQueue.Length != 0)
		{
		    if (postErrorQueue == null || postErrorQueue.Length == 0)
		    {
			errorQueue = preErrorQueue;
		    }
		    else
		    {
			long nPre = preErrorQueue.Length;
			errorQueue = new string [nPre + postErrorQueue.Length];
			Array.Copy (preErrorQueue, 0, errorQueue, 0, nPre);
			Array.Copy (postErrorQueue, 0, errorQueue, nPre, postErrorQueue.Length);
		    }
		}
		else
		{
		    errorQueue = new string[0];
		}

		throw new WCNCustomException ("TxMeasureWlanConfigure() failed: " + ex);
	    }
	}
	/// <summary>
	/// Marks every phy as unconfigured and unmeasured. The loop bound comes from
	/// validConfigurationTx, so validMeasurementTx must be at least as long.
	/// </summary>
	public void TxMeasureWlanConfigureClearFlags()
	{
	    if (_scpiTraceEnabled)
	    {
		System.Diagnostics.Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] TxMeasureWlanConfigureClearFlags(): called");
	    }
	    for (int i = 0; i < WlanConfigurationParameters.validConfigurationTx.Length; i++)
	    {
		WlanConfigurationParameters.validConfigurationTx [i] = false;
		WlanConfigurationParameters.validMeasurementTx [i] = false;
	    }
	}
	/// <summary>
	/// Starts the analyzers for every phy whose configuration flag is set. There is no try block
	/// here, so instrument failures propagate unwrapped.
	/// </summary>
	public void TxMeasureWlanInitiate()
	{
	    if (_scpiTraceEnabled)
	    {
		System.Diagnostics.Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] TxMeasureWlanInitiate(): called");
	    }
	    // The number of phy slots is taken from the length of the configuration flag array.
	    int phyNum = WlanConfigurationParameters.validConfigurationTx.Length;
	    bool validConfigurationFlagIsSet = false;

	    // initiation of a valid measurement?
	    for (int i = 0; i < phyNum; i++)
	    {
		// The loop stops at the first configured phy. One is enough to proceed.
		if (WlanConfigurationParameters.validConfigurationTx [i])
		{
		    validConfigurationFlagIsSet = true;
		    break;
		}
	    }
	    if (!validConfigurationFlagIsSet)
	    {
		throw new WCNCustomException ("TxMeasureWlanInitiate() failed: NO configuration to initiate");
	    }

	    // get components requested for initiation
	    System.Collections.Generic.List<int> dutIndexRequested = new System.Collections.Generic.List<int>();
	    System.Collections.Generic.List<int> phyConfigRequested = new System.Collections.Generic.List<int>();
	    for (int i = 0; i < phyNum; i++)
	    {
		// The two lists stay parallel. For example, flags [true, false, true] with phyDutIndex [0,
		// 1, 1] give dutIndex [0, 1] and phyConfig [0, 2]. Repeated DUT indices are kept as they
		// are.
		if (WlanConfigurationParameters.validConfigurationTx [i])
		{
		    dutIndexRequested.Add (WlanConfigurationParameters.phyDutIndex [i]);
		    phyConfigRequested.Add (i);
		}
	    }
	    int[] dutIndex = dutIndexRequested.ToArray ();
	    int[] phyConfig = phyConfigRequested.ToArray ();
	    // dutNum counts configured phys, not distinct DUTs.
	    int dutNum = phyConfig.Length;

	    // Set measurement start flag: false
	    for (int i = 0; i < dutNum; i++)
	    {
		// Measurement flags drop before the start call, so if VsaInitiateDutIndexList throws, they
		// stay false for every requested phy.
		WlanConfigurationParameters.validMeasurementTx [phyConfig [i]] = false;
	    }

	    // start all measurements requested, that have been configured fine
	    VsaInitiateDutIndexList (dutIndex);

	    // Set measurement start flag: true
	    for (int i = 0; i < dutNum; i++)
	    {
		// Measurement flags are raised only for phys that were configured, and only after the
		// start call has returned.
		WlanConfigurationParameters.validMeasurementTx [phyConfig [i]] = true;
	    }
	}
	#endregion
    }
}
