using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using RALNOZA.TILib.PowerMeter;
using RALNOZA.TILib.WCNTester;

namespace RALNOZA.TILib.WCNTester
{
    public partial class WCNTester_CommonSCPIWLAN : WCNTester_CommonSCPICommon, IWCNTesterInterface_SCPI, IWCNTesterInterface_WLAN, IWCNTesterInterface_BT_WLAN,
                                                                            IWCNTester
    {
        #region Public Methods: IWCNTesterInterface_WLAN Tx Measurements

/// <summary>
/// WLAN Tx EVM & Power Mask
/// </summary>
/// <param name="dutPortMask"></param>
/// <param name="rate"></param>
/// <param name="portBonding"></param>
/// <param name="channelFreqHz"></param>
/// <param name="powerLevelDbm"></param>
/// <param name="vsaTriggerLevelOffsetDbr"></param>
/// <param name="vsaAverages"></param>
/// <param name="chEstimationMethod"></param>
/// <param name="evmType"></param>
/// <param name="powerClass11p"></param>
/// <param name="maskLimitTableName"></param>
/// <param name="evmDb"></param>
/// <param name="evmMinDb"></param>
/// <param name="evmMaxDb"></param>
/// <param name="evmRateMbps"></param>
/// <param name="avgTxPowerDbm"></param>
/// <param name="avgTxPowerMinDbm"></param>
/// <param name="avgTxPowerMaxDbm"></param>
/// <param name="pkTxPowerDbm"></param>
/// <param name="pkTxPowerMinDbm"></param>
/// <param name="pkTxPowerMaxDbm"></param>
/// <param name="ampImbDb"></param>
/// <param name="phaseImbDeg"></param>
/// <param name="carrierFreqErrorPpm"></param>
/// <param name="symbolClockErrorPpm"></param>
/// <param name="loLeakageDbc"></param>
/// <param name="marginsViolationPct"></param>
/// <param name="marginsDbr"></param>
/// <param name="marginsFreqHz"></param>
/// <param name="cckRemoveInBandSegments"></param>
public void TxMeasureEvmPowerMask(uint dutPortMask, WLAN_RATE[] rate, uint[] portBonding, double[] channelFreqHz, double[] powerLevelDbm, double[] vsaTriggerLevelOffsetDbr, int[] vsaAverages, ChannelEstimationOption[] chEstimationMethod, ChainOrStream[] evmType, WLAN_P_TRANSMIT_POWER_CLASS[] powerClass11p, string[] maskLimitTableName, out double[] evmDb, out double[] evmMinDb, out double[] evmMaxDb, out double[] evmRateMbps, out double[] avgTxPowerDbm, out double[] avgTxPowerMinDbm, out double[] avgTxPowerMaxDbm, out double[] pkTxPowerDbm, out double[] pkTxPowerMinDbm, out double[] pkTxPowerMaxDbm, out double[] ampImbDb, out double[] phaseImbDeg, out double[] carrierFreqErrorPpm, out double[] symbolClockErrorPpm, out double[] loLeakageDbc, out double[] marginsViolationPct, out double[][] marginsDbr, out double[][] marginsFreqHz, bool cckRemoveInBandSegments = false)
{
    if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] TxMeasureEvmPowerMask(): called");

    try
    {
        // MaskTotalCount gives how many per-port entries this mask spans. FillArrayElements then
        // stretches rate to that length, so the loop below can index rate[i] for every bit
        // position.
        int maskTotalCount = MaskTotalCount(dutPortMask);
        FillArrayElements(maskTotalCount, ref rate);

        string[] channelBwSelect = new[] { "", "" }; // PXI NI VSA

        if (rate.Length < maskTotalCount)
        {
            FillArrayElements(maskTotalCount, ref rate);
        }

        // Only ports whose bit is set in dutPortMask are checked. For example, mask 0b101 looks at
        // rate[0] and rate[2] and skips rate[1].
        for (int i = 0; i < maskTotalCount; i++)
        {
            // If any enabled port runs an AX rate, the whole measurement switches to the FBW
            // suffixes. A mix of AX and non-AX ports therefore gets the AX query form for every
            // port.
            if ((dutPortMask >> i & 0x1) != 0
                && (rate[i].ToString().Contains("AX")))
            {
                // The two entries are the short and the long SCPI spelling of the same suffix. The
                // fetch helpers pick one of them per query.
                channelBwSelect = new[] { ":FBW", ":FBWidth" }; // PXI NI VSA
            }
        }

        // A zero port mask is rejected here, before any port is selected on the analyzer.
        CheckZeroMaskError(dutPortMask);
        // The VSA port mask must be set before the configuration below is built, because the
        // configuration is addressed per enabled port.
        SetVsaPortMask(dutPortMask, ":WLAN");
        var commands = new StringBuilder();
        // Average power, peak power and mask statistics are all enabled here, so the later queries
        // for EVM power, peak power and mask margins have data to read.
        AppendWlanTestMethodologyConfiguration(commands, dutPortMask, true, true, true, null, maskLimitTableName);
        var chEstCommands = new StringBuilder();
        // CFO estimation follows only the first channel estimation entry. FREQ maps to PILOT and
        // every other option maps to STF, so one CFO setting applies to all ports.
        var cfoEstimationMeas = new[] { chEstimationMethod[0] == ChannelEstimationOption.fullpacketEstimate ? CfoEstimationOption.fullpacketEstimate : CfoEstimationOption.preambleOnly };
        AppendWlanEstimationMethodsConfiguration(chEstCommands, dutPortMask, chEstimationMethod, cfoEstimationMeas, channelBwSelect);
        // This call sends the accumulated configuration. InitiateFetchVsaData must come after it,
        // or the capture runs with the previous setup.
        ConfigureVsaWlanSingleUserMeasurement(commands, chEstCommands, dutPortMask, rate, portBonding, channelFreqHz, powerLevelDbm, vsaTriggerLevelOffsetDbr, vsaAverages, powerClass11p, channelBwSelect);

        // fetch the data
        InitiateFetchVsaData();

        // get EVM power results
        GetEvmPowerStatistics(evmType, out evmDb, out evmMinDb, out evmMaxDb, out evmRateMbps, out avgTxPowerDbm, out avgTxPowerMinDbm, out avgTxPowerMaxDbm, channelBwSelect, rate[0].ToString(), dutPortMask);

        // get peak power
        GetWlanPowerPeak(out pkTxPowerDbm, out pkTxPowerMinDbm, out pkTxPowerMaxDbm, channelBwSelect);

        // get EVMT calculations
        GetEvmTxQualityBitMask(out carrierFreqErrorPpm, out symbolClockErrorPpm, out ampImbDb, out loLeakageDbc, out phaseImbDeg, channelBwSelect, rate[0].ToString(), dutPortMask);

        // remove dsss in segment power
        bool removeSeg = (rate[0] >= WLAN_RATE.RATE_11B_LONG_1_MBPS) && (rate[0] <= WLAN_RATE.RATE_11B_SHORT_11_MBPS) ? cckRemoveInBandSegments : true;

        // get mask margins
        double[] marginsEndpointStartFreqHz;
        double[] marginsEndpointStopFreqHz;
        // The endpoint start and stop frequencies are fetched but not returned by this method.
        GetMaskMargins(out marginsViolationPct, out marginsDbr, out marginsFreqHz, out marginsEndpointStartFreqHz, out marginsEndpointStopFreqHz, channelBwSelect, removeSeg);

        ///////////////////////////////////////////////////////////////////
        //PSEUDO: combine 80p80
        Combine80p80Masks(dutPortMask, rate, portBonding, channelFreqHz, ref avgTxPowerDbm, ref marginsViolationPct, ref marginsDbr, ref marginsFreqHz);
    }
    catch (Exception ex)
    {
        // The original exception goes into the message text, stack trace included, and is not
        // attached as an inner exception.
        throw new WCNCustomException("TxMeasureEvmPowerMask() failed: " + ex);
    }
}

/// <summary>
/// WLAN Tx EVM  & Power & Flatness Mask
/// </summary>
/// <param name="dutPortMask"></param>
/// <param name="rate"></param>
/// <param name="portBonding"></param>
/// <param name="channelFreqHz"></param>
/// <param name="powerLevelDbm"></param>
/// <param name="vsaTriggerLevelOffsetDbr"></param>
/// <param name="vsaAverages"></param>
/// <param name="chEstimationMethod"></param>
/// <param name="evmType"></param>
/// <param name="powerClass11p"></param>
/// <param name="maskLimitTableName"></param>
/// <param name="evmDb"></param>
/// <param name="evmMinDb"></param>
/// <param name="evmMaxDb"></param>
/// <param name="evmRateMbps"></param>
/// <param name="avgTxPowerDbm"></param>
/// <param name="avgTxPowerMinDbm"></param>
/// <param name="avgTxPowerMaxDbm"></param>
/// <param name="pkTxPowerDbm"></param>
/// <param name="pkTxPowerMinDbm"></param>
/// <param name="pkTxPowerMaxDbm"></param>
/// <param name="ampImbDb"></param>
/// <param name="phaseImbDeg"></param>
/// <param name="carrierFreqErrorPpm"></param>
/// <param name="symbolClockErrorPpm"></param>
/// <param name="loLeakageDbc"></param>
/// <param name="marginsViolationPct"></param>
/// <param name="marginsDbr"></param>
/// <param name="marginsFreqHz"></param>
/// <param name="spectralFlatnessSubcarrierNumber"></param>
/// <param name="spectralFlatnessDb"></param>
/// <param name="cckRemoveInBandSegments"></param>
public void TxMeasureEvmPowerMaskFlatness(uint dutPortMask, WLAN_RATE[] rate, uint[] portBonding, double[] channelFreqHz, double[] powerLevelDbm, double[] vsaTriggerLevelOffsetDbr, int[] vsaAverages, ChannelEstimationOption[] chEstimationMethod, ChainOrStream[] evmType, WLAN_P_TRANSMIT_POWER_CLASS[] powerClass11p, string[] maskLimitTableName, out double[] evmDb, out double[] evmMinDb, out double[] evmMaxDb, out double[] evmRateMbps, out double[] avgTxPowerDbm, out double[] avgTxPowerMinDbm, out double[] avgTxPowerMaxDbm, out double[] pkTxPowerDbm, out double[] pkTxPowerMinDbm, out double[] pkTxPowerMaxDbm, out double[] ampImbDb, out double[] phaseImbDeg, out double[] carrierFreqErrorPpm, out double[] symbolClockErrorPpm, out double[] loLeakageDbc, out double[] marginsViolationPct, out double[][] marginsDbr, out double[][] marginsFreqHz, out int[] spectralFlatnessSubcarrierNumber, out double[] spectralFlatnessDb, bool cckRemoveInBandSegments = false)
{
    if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] TxMeasureEvmPowerMaskFlatness(): called");

    try
    {
        // Same as in TxMeasureEvmPowerMask: rate is stretched to the mask's entry count before
        // indexing it per port bit.
        int maskTotalCount = MaskTotalCount(dutPortMask);
        FillArrayElements(maskTotalCount, ref rate);

        string[] channelBwSelect = new[] { "", "" }; // PXI NI VSA

        if (rate.Length < maskTotalCount)
        {
            FillArrayElements(maskTotalCount, ref rate);
        }

        for (int i = 0; i < maskTotalCount; i++)
        {
            // Any enabled AX port switches all queries to the FBW suffix form.
            if ((dutPortMask >> i & 0x1) != 0
                && (rate[i].ToString().Contains("AX")))
            {
                channelBwSelect = new[] { ":FBW", ":FBWidth" }; // PXI NI VSA
            }
        }

        CheckZeroMaskError(dutPortMask);
        SetVsaPortMask(dutPortMask, ":WLAN");
        var commands = new StringBuilder();
        AppendWlanTestMethodologyConfiguration(commands, dutPortMask, true, true, true, null, maskLimitTableName);
        var chEstCommands = new StringBuilder();
        // CFO estimation is derived from chEstimationMethod[0] alone: FREQ gives PILOT, anything
        // else gives STF.
        var cfoEstimationMeas = new[] { chEstimationMethod[0] == ChannelEstimationOption.fullpacketEstimate ? CfoEstimationOption.fullpacketEstimate : CfoEstimationOption.preambleOnly };
        AppendWlanEstimationMethodsConfiguration(chEstCommands, dutPortMask, chEstimationMethod, cfoEstimationMeas, channelBwSelect);
        // The configuration must be sent before InitiateFetchVsaData; every result query
        // afterwards reads that capture.
        ConfigureVsaWlanSingleUserMeasurement(commands, chEstCommands, dutPortMask, rate, portBonding, channelFreqHz, powerLevelDbm, vsaTriggerLevelOffsetDbr, vsaAverages, powerClass11p, channelBwSelect);

        // fetch the data
        InitiateFetchVsaData();

        // get EVM power results
        GetEvmPowerStatistics(evmType, out evmDb, out evmMinDb, out evmMaxDb, out evmRateMbps, out avgTxPowerDbm, out avgTxPowerMinDbm, out avgTxPowerMaxDbm, channelBwSelect, rate[0].ToString(), dutPortMask);

        // get peak power
        GetWlanPowerPeak(out pkTxPowerDbm, out pkTxPowerMinDbm, out pkTxPowerMaxDbm, channelBwSelect);

        // get EVMT calculations
        GetEvmTxQualityBitMask(out carrierFreqErrorPpm, out symbolClockErrorPpm, out ampImbDb, out loLeakageDbc, out phaseImbDeg, channelBwSelect, rate[0].ToString(), dutPortMask);

        // remove dsss in segment power
        bool removeSeg = (rate[0] >= WLAN_RATE.RATE_11B_LONG_1_MBPS) && (rate[0] <= WLAN_RATE.RATE_11B_SHORT_11_MBPS) ? cckRemoveInBandSegments : true;

        // get mask margins
        double[] marginsEndpointStartFreqHz;
        double[] marginsEndpointStopFreqHz;
        // Mask margins and average power must both exist before Combine80p80Masks, which rewrites
        // them by reference. Flatness is read afterwards from the same capture.
        GetMaskMargins(out marginsViolationPct, out marginsDbr, out marginsFreqHz, out marginsEndpointStartFreqHz, out marginsEndpointStopFreqHz, channelBwSelect, removeSeg);

        ///////////////////////////////////////////////////////////////////
        //PSEUDO: combine 80P80
        Combine80p80Masks(dutPortMask, rate, portBonding, channelFreqHz, ref avgTxPowerDbm, ref marginsViolationPct, ref marginsDbr, ref marginsFreqHz);

        // get spectral flatness results
        GetSpectralFlatness(out spectralFlatnessSubcarrierNumber, out spectralFlatnessDb, channelBwSelect);
    }
    catch (Exception ex)
    {
        throw new WCNCustomException("TxMeasureEvmPowerMaskFlatness() failed: " + ex);
    }
}

/// <summary>
/// WLAN Tx Power Mask
/// </summary>
/// <param name="dutPortMask"></param>
/// <param name="rate"></param>
/// <param name="portBonding"></param>
/// <param name="channelFreqHz"></param>
/// <param name="powerLevelDbm"></param>
/// <param name="vsaTriggerLevelOffsetDbr"></param>
/// <param name="vsaAverages"></param>
/// <param name="txPowerClass11p"></param>
/// <param name="maskLimitTableName"></param>
/// <param name="avgTxPowerDbm"></param>
/// <param name="marginsViolationPct"></param>
/// <param name="marginsDbr"></param>
/// <param name="marginsFreqHz"></param>
/// <param name="wlanRemoveInBandSegments"></param>
/// <param name="returnActivePorts"></param>
public void TxMeasureMaskMargins(uint dutPortMask, WLAN_RATE[] rate, uint[] portBonding, double[] channelFreqHz, double[] powerLevelDbm, double[] vsaTriggerLevelOffsetDbr, int[] vsaAverages, WLAN_P_TRANSMIT_POWER_CLASS[] txPowerClass11p, string[] maskLimitTableName, out double[] avgTxPowerDbm, out double[] marginsViolationPct, out double[][] marginsDbr, out double[][] marginsFreqHz, bool wlanRemoveInBandSegments = true, bool returnActivePorts = false)
{
    if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] TxMeasureMaskMargins(): called");

    try
    {
        // This path never checks for AX rates, so the channel bandwidth suffix always stays empty
        // here.
        string[] channelBwSelect = new[] { "", "" }; // PXI NI VSA
        CheckZeroMaskError(dutPortMask);
        SetVsaPortMask(dutPortMask, ":WLAN");
        var commands = new StringBuilder();
        // Mask statistics are enabled so that GetMaskMargins has data. Average power is enabled
        // too, and GetWlanPowerAvg reads it below.
        AppendWlanTestMethodologyConfiguration(commands, dutPortMask, true, true, true, null, maskLimitTableName);
        // The empty builder means no channel or CFO estimation commands are sent for a mask-only
        // test.
        var chEstCommands = new StringBuilder(); // no channelEst commands
        ConfigureVsaWlanSingleUserMeasurement(commands, chEstCommands, dutPortMask, rate, portBonding, channelFreqHz, powerLevelDbm, vsaTriggerLevelOffsetDbr, vsaAverages, txPowerClass11p, channelBwSelect); // no cfoEst commands

        // fetch the data
        InitiateFetchVsaData();

        // get mask margins
        double[] marginsEndpointStartFreqHz;
        double[] marginsEndpointStopFreqHz;
        // returnActivePorts is passed through to GetMaskMargins, so it decides which ports appear
        // in the margin arrays.
        GetMaskMargins(out marginsViolationPct, out marginsDbr, out marginsFreqHz, out marginsEndpointStartFreqHz, out marginsEndpointStopFreqHz, channelBwSelect, wlanRemoveInBandSegments, returnActivePorts);

        // get TX power
        double[] avgTxPowerMinDbm;  // Not used in this case
        double[] avgTxPowerMaxDbm;  // Not used in this case
        // Average power is read after the margins. Combine80p80Masks below needs both of them.
        GetWlanPowerAvg(out avgTxPowerDbm, out avgTxPowerMinDbm, out avgTxPowerMaxDbm, channelBwSelect);

        ///////////////////////////////////////////////////////////////////
        //PSEUDO: combine 80p80 -> inputs can be avg or peak power or dbfs power
        Combine80p80Masks(dutPortMask, rate, portBonding, channelFreqHz, ref avgTxPowerDbm, ref marginsViolationPct, ref marginsDbr, ref marginsFreqHz);
    }
    catch (Exception ex)
    {
        throw new WCNCustomException("TxMeasureMaskMargins() failed: " + ex);
    }
}

/// <summary>
/// WLAN Tx Power
/// </summary>
/// <param name="dutPortMask"></param>
/// <param name="rate"></param>
/// <param name="portBonding"></param>
/// <param name="channelFreqHz"></param>
/// <param name="powerLevelDbm"></param>
/// <param name="vsaTriggerLevelOffsetDbr"></param>
/// <param name="vsaAverages"></param>
/// <param name="avgTxPowerDbm"></param>
/// <param name="avgTxPowerMinDbm"></param>
/// <param name="avgTxPowerMaxDbm"></param>
/// <param name="pkTxPowerDbm"></param>
/// <param name="pkTxPowerMinDbm"></param>
/// <param name="pkTxPowerMaxDbm"></param>
public void TxMeasurePower(uint dutPortMask, WLAN_RATE[] rate, uint[] portBonding, double[] channelFreqHz, double[] powerLevelDbm, double[] vsaTriggerLevelOffsetDbr, int[] vsaAverages, out double[] avgTxPowerDbm, out double[] avgTxPowerMinDbm, out double[] avgTxPowerMaxDbm, out double[] pkTxPowerDbm, out double[] pkTxPowerMinDbm, out double[] pkTxPowerMaxDbm)
{
    if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] TxMeasurePower(): called");

    try
    {
        string[] channelBwSelect = new[] { "", "" }; // PXI NI VSA

        CheckZeroMaskError(dutPortMask);
        SetVsaPortMask(dutPortMask, ":WLAN");
        var commands = new StringBuilder();
        // The third flag is false here, so mask statistics are not enabled for a power-only
        // measurement.
        AppendWlanTestMethodologyConfiguration(commands, dutPortMask, true, true, false, null);
        var chEstCommands = new StringBuilder(); // no channelEst commands
        // A single default-valued power class entry is passed, because this measurement takes no
        // class from the caller.
        WLAN_P_TRANSMIT_POWER_CLASS[] txPowerClass11p = new WLAN_P_TRANSMIT_POWER_CLASS[1];
        ConfigureVsaWlanSingleUserMeasurement(commands, chEstCommands, dutPortMask, rate, portBonding, channelFreqHz, powerLevelDbm, vsaTriggerLevelOffsetDbr, vsaAverages, txPowerClass11p, channelBwSelect); // no cfoEst commands

        // fetch the data
        InitiateFetchVsaData();

        // get TX power
        GetWlanPowerAvg2(dutPortMask, out avgTxPowerDbm, out avgTxPowerMinDbm, out avgTxPowerMaxDbm, channelBwSelect);

        // get peak power
        GetWlanPowerPeak2(dutPortMask, out pkTxPowerDbm, out pkTxPowerMinDbm, out pkTxPowerMaxDbm, channelBwSelect);
    }
    catch (Exception ex)
    {
        throw new WCNCustomException("TxMeasurePower() failed: " + ex);
    }
}

/// <summary>
/// WLAN Tx Flatness & ICM
/// </summary>
/// <param name="dutPortMask"></param>
/// <param name="rate"></param>
/// <param name="portBonding"></param>
/// <param name="channelFreqHz"></param>
/// <param name="powerLevelDbm"></param>
/// <param name="vsaTriggerLevelOffsetDbr"></param>
/// <param name="vsaAverages"></param>
/// <param name="avgTxPowerdBm"></param>
/// <param name="spectralFlatnessSubcarrierNumber"></param>
/// <param name="spectralFlatnessDb"></param>
/// <param name="loLeakageDbm"></param>
public void TxMeasureSpectralFlatnessPowerLeakage(uint dutPortMask, WLAN_RATE[] rate, uint[] portBonding, double[] channelFreqHz, double[] powerLevelDbm, double[] vsaTriggerLevelOffsetDbr, int[] vsaAverages, out double[] avgTxPowerdBm, out int[] spectralFlatnessSubcarrierNumber, out double[] spectralFlatnessDb, out double[] loLeakageDbm)
{
    if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] TxMeasureSpectralFlatnessPowerLeakage(): called");

    try
    {
        string[] channelBwSelect = new[] { "", "" }; // PXI NI VSA
        CheckZeroMaskError(dutPortMask);
        SetVsaPortMask(dutPortMask, ":WLAN");
        var commands = new StringBuilder();
        // No mask limit table is given, since this measurement reads no mask margins.
        AppendWlanTestMethodologyConfiguration(commands, dutPortMask, true, true, true, null);
        var chEstCommands = new StringBuilder(); // no channelEst commands
        WLAN_P_TRANSMIT_POWER_CLASS[] txPowerClass11p = new WLAN_P_TRANSMIT_POWER_CLASS[1];
        // The configuration must be sent before the fetch. Flatness, power and leakage are all
        // read from the single capture that follows.
        ConfigureVsaWlanSingleUserMeasurement(commands, chEstCommands, dutPortMask, rate, portBonding, channelFreqHz, powerLevelDbm, vsaTriggerLevelOffsetDbr, vsaAverages, txPowerClass11p, channelBwSelect); // no cfoEst commands

        // fetch the data
        InitiateFetchVsaData();

        // get spectral flatness results
        GetSpectralFlatness(out spectralFlatnessSubcarrierNumber, out spectralFlatnessDb, channelBwSelect);

        // get avgtx and lo leakage
        double[] avgTxPowerMinDbm;
        double[] avgTxPowerMaxDbm;
        GetWlanPowerAvg(out avgTxPowerdBm, out avgTxPowerMinDbm, out avgTxPowerMaxDbm, channelBwSelect);
        // _scpiForm selects the short or long spelling of the same leakage query. The DUT index is
        // appended in both forms.
        loLeakageDbm = QueryResultWlanBitMask(!_scpiForm ? ":OBVIRO:WLAN:CALC:LEAK" + _scpiDutIndex + "?" : ":OBVIRO:WLAN:CALCulate:LEAKage" + _scpiDutIndex + "?");
    }
    catch (Exception ex)
    {
        throw new WCNCustomException("TxMeasureSpectralFlatnessPowerLeakage() failed: " + ex);
    }
}

/// <summary>
/// WLAN Tx All
/// </summary>
/// <param name="testSelection"></param>
/// <param name="dutPortMask"></param>
/// <param name="rate"></param>
/// <param name="portBonding"></param>
/// <param name="channelFreqHz"></param>
/// <param name="powerLevelDbm"></param>
/// <param name="vsaTriggerLevelOffsetDbr"></param>
/// <param name="vsaAverages"></param>
/// <param name="chEstimationMethod"></param>
/// <param name="evmType"></param>
/// <param name="powerClass11p"></param>
/// <param name="maskLimitTableName"></param>
/// <param name="evmDb"></param>
/// <param name="evmMinDb"></param>
/// <param name="evmMaxDb"></param>
/// <param name="evmRateMbps"></param>
/// <param name="avgTxPowerDbm"></param>
/// <param name="avgTxPowerMinDbm"></param>
/// <param name="avgTxPowerMaxDbm"></param>
/// <param name="pkTxPowerDbm"></param>
/// <param name="pkTxPowerMinDbm"></param>
/// <param name="pkTxPowerMaxDbm"></param>
/// <param name="ampImbDb"></param>
/// <param name="phaseImbDeg"></param>
/// <param name="carrierFreqErrorPpm"></param>
/// <param name="symbolClockErrorPpm"></param>
/// <param name="loLeakageDbc"></param>
/// <param name="marginsViolationPct"></param>
/// <param name="marginsDbr"></param>
/// <param name="marginsFreqHz"></param>
/// <param name="marginsEndpointStartFreqHz"></param>
/// <param name="marginsEndpointStopFreqHz"></param>
/// <param name="spectralMaskTracePowerDbm"></param>
/// <param name="spectralMaskTraceFreqHz"></param>
/// <param name="spectralMaskTraceLimit"></param>
/// <param name="spectralFlatnessSubcarrierNumber"></param>
/// <param name="spectralFlatnessDb"></param>
/// <param name="errorQueue"></param>
/// <param name="wlanRemoveInBandSegments"></param>
public void TxMeasureWlan(TxWlanMeasure testSelection, uint dutPortMask, WLAN_RATE[] rate, uint[] portBonding, double[] channelFreqHz, double[] powerLevelDbm, double[] vsaTriggerLevelOffsetDbr, int[] vsaAverages, ChannelEstimationOption[] chEstimationMethod, ChainOrStream[] evmType, WLAN_P_TRANSMIT_POWER_CLASS[] powerClass11p, string[] maskLimitTableName, out double[] evmDb, out double[] evmMinDb, out double[] evmMaxDb, out double[] evmRateMbps, out double[] avgTxPowerDbm, out double[] avgTxPowerMinDbm, out double[] avgTxPowerMaxDbm, out double[] pkTxPowerDbm, out double[] pkTxPowerMinDbm, out double[] pkTxPowerMaxDbm, out double[] ampImbDb, out double[] phaseImbDeg, out double[] carrierFreqErrorPpm, out double[] symbolClockErrorPpm, out double[] loLeakageDbc, out double[] marginsViolationPct, out double[][] marginsDbr, out double[][] marginsFreqHz, out double[] marginsEndpointStartFreqHz, out double[] marginsEndpointStopFreqHz, out double[][] spectralMaskTracePowerDbm, out double[][] spectralMaskTraceFreqHz, out double[][] spectralMaskTraceLimit, out int[] spectralFlatnessSubcarrierNumber, out double[] spectralFlatnessDb, out string[] errorQueue, bool wlanRemoveInBandSegments = true)
{
    if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] TxMeasureWlan(): called");

    // NONE is rejected before any instrument traffic, so no error queue is read in that case.
    if (testSelection == TxWlanMeasure.none) throw new WCNCustomException("TxMeasureWlan() failed: NO test selected");

    // Both queues start out empty rather than null. This lets the catch block read their lengths
    // even when the failure happens before they are filled.
    var errorQueueBefore = new string[0];
    var errorQueueAfter = new string[0];

    try
    {
        // NI VSA only
        string[] channelBwSelect = new[] { "", "" };
        // Unlike the other methods, every rate entry is checked regardless of dutPortMask. The
        // loop stops at the first AX rate.
        for (int i = 0; i < rate.Length; i++)
        {
            if (rate[i].ToString().Contains("AX"))
            {
                channelBwSelect = new[] { ":FBW", ":FBWidth" }; // NI VSA
                break;
            }
        }

        // The selection is matched by substrings of its upper-cased enum name. One value can carry
        // several tokens, for example both EVM and MASK, and each token enables its own block
        // below.
        var testType = testSelection.ToString().ToUpper();
        CheckZeroMaskError(dutPortMask);
        // This overload also drains the instrument error queue before the test, so the errors
        // reported later can be told apart as pre-test and post-test.
        SetVsaPortMask(dutPortMask, "TxMeasureWlan PRE-TEST", out errorQueueBefore, ":WLAN");
        var commands = new StringBuilder();
        bool chPwrAvg, chPwrPeak, statEnableMask, statEnableOther;
        // Which statistics get enabled follows from the selection. A fetch for a statistic that
        // was not enabled here has no data behind it.
        GetTxMeasureWlanTestMethodologies(testSelection, out chPwrAvg, out chPwrPeak, out statEnableMask, out statEnableOther);
        AppendWlanTestMethodologyConfiguration(commands, dutPortMask, chPwrAvg, chPwrPeak, statEnableMask, null, maskLimitTableName);
        var chEstCommands = new StringBuilder(); // no channelEst commands
        if (testType.Contains("EVM"))
        {
            // The CFO option comes from the first channel estimation entry before the arrays are
            // stretched. As a result, every port gets the same CFO setting.
            var cfoEstimationMeas = new[] { chEstimationMethod[0] == ChannelEstimationOption.fullpacketEstimate ? CfoEstimationOption.fullpacketEstimate : CfoEstimationOption.preambleOnly };
            int maskTotalCountTmp = MaskTotalCount(dutPortMask);
            // Both arrays are stretched to the mask's entry count, because the AX estimation
            // configuration is built per port.
            FillArrayElements(maskTotalCountTmp, ref chEstimationMethod);
            FillArrayElements(maskTotalCountTmp, ref cfoEstimationMeas);
            AppendWlanAxEstimationMethodsConfiguration(chEstCommands, dutPortMask, chEstimationMethod, cfoEstimationMeas);
        }
        ConfigureVsaWlanSingleUserMeasurement(commands, chEstCommands, dutPortMask, rate, portBonding, channelFreqHz, powerLevelDbm, vsaTriggerLevelOffsetDbr, vsaAverages, powerClass11p, channelBwSelect);

        // fetch the data
        InitiateFetchVsaData();

        // remove dsss in segment power
        bool removeSeg = wlanRemoveInBandSegments;

        // In the EVM branch, average power comes from the EVM statistics rather than from a
        // separate power query.
        if (testType.Contains("EVM"))
        {
            // get EVM power results
            GetEvmPowerStatistics(evmType, out evmDb, out evmMinDb, out evmMaxDb, out evmRateMbps, out avgTxPowerDbm, out avgTxPowerMinDbm, out avgTxPowerMaxDbm, channelBwSelect, rate[0].ToString(), dutPortMask);

            // get EVMT calculations
            GetEvmTxQualityBitMask(out carrierFreqErrorPpm, out symbolClockErrorPpm, out ampImbDb, out loLeakageDbc, out phaseImbDeg, channelBwSelect, rate[0].ToString(), dutPortMask);

            // get peak power
            GetWlanPowerPeak(out pkTxPowerDbm, out pkTxPowerMinDbm, out pkTxPowerMaxDbm, channelBwSelect);
        }
        else
        {
            // Every out array that was not measured is set to an empty array instead of null.
            // Callers can then test Length without a null check.
            evmDb = new double[0];
            evmMinDb = new double[0];
            evmMaxDb = new double[0];
            evmRateMbps = new double[0];
            ampImbDb = new double[0];
            phaseImbDeg = new double[0];
            carrierFreqErrorPpm = new double[0];
            symbolClockErrorPpm = new double[0];
            loLeakageDbc = new double[0];
            // The power-only path reads average and peak power directly, since no EVM statistics
            // exist to supply them.
            if (testType.Contains("POWER"))
            {
                // get TX power
                GetWlanPowerAvg(out avgTxPowerDbm, out avgTxPowerMinDbm, out avgTxPowerMaxDbm, channelBwSelect);

                // get peak power
                GetWlanPowerPeak(out pkTxPowerDbm, out pkTxPowerMinDbm, out pkTxPowerMaxDbm, channelBwSelect);
            }
            else
            {
                avgTxPowerDbm = new double[0];
                avgTxPowerMinDbm = new double[0];
                avgTxPowerMaxDbm = new double[0];
                pkTxPowerDbm = new double[0];
                pkTxPowerMinDbm = new double[0];
                pkTxPowerMaxDbm = new double[0];
            }
        }

        if (testType.Contains("MASK") || testType.Contains("MARGIN"))
        {
            // get mask margins
            GetMaskMargins(out marginsViolationPct, out marginsDbr, out marginsFreqHz, out marginsEndpointStartFreqHz, out marginsEndpointStopFreqHz, channelBwSelect, removeSeg);

            // in case ALL options are not selected for combine 80p80
            if (rate[0].ToString().Contains("80P80") && avgTxPowerDbm.Length == 0)
            {
                // get TX power
                GetWlanPowerAvg(out avgTxPowerDbm, out avgTxPowerMinDbm, out avgTxPowerMaxDbm, channelBwSelect);
            }

            ///////////////////////////////////////////////////////////////////
            //PSEUDO: combine 80P80
            Combine80p80Masks(dutPortMask, rate, portBonding, channelFreqHz, ref avgTxPowerDbm, ref marginsViolationPct, ref marginsDbr, ref marginsFreqHz);

            // get mask traces
            if (testType.Contains("TRACE"))
            {
                GetSpectralMaskTraces(dutPortMask, out spectralMaskTracePowerDbm, out spectralMaskTraceFreqHz, out spectralMaskTraceLimit);
            }
            else
            {
                spectralMaskTracePowerDbm = new double[0][];
                spectralMaskTraceFreqHz = new double[0][];
                spectralMaskTraceLimit = new double[0][];
            }
        }
        else
        {
            marginsViolationPct = new double[0];
            marginsDbr = new double[0][];
            marginsFreqHz = new double[0][];
            marginsEndpointStartFreqHz = new double[0];
            marginsEndpointStopFreqHz = new double[0];
            spectralMaskTracePowerDbm = new double[0][];
            spectralMaskTraceFreqHz = new double[0][];
            spectralMaskTraceLimit = new double[0][];
        }

        if (testType.Contains("FLATNESS"))
        {
            GetSpectralFlatness(out spectralFlatnessSubcarrierNumber, out spectralFlatnessDb, channelBwSelect);
            // Average power is fetched here only if no earlier branch has filled it.
            if (testType.Contains("POWER") && avgTxPowerDbm.Length == 0)
            {
                // get TX power
                GetWlanPowerAvg(out avgTxPowerDbm, out avgTxPowerMinDbm, out avgTxPowerMaxDbm, channelBwSelect);
            }
        }
        else
        {
            spectralFlatnessDb = new double[0];
            spectralFlatnessSubcarrierNumber = new int[0];
        }

        // any session specific errors?
        var trashReturn = new StringBuilder();
        // The post-test error queue is read after all result queries, so it covers errors raised
        // by those queries as well.
        SendCommandGetErrorQueue(trashReturn, "TxMeasureWlan POST-TEST", out errorQueueAfter, 5000, ":WLAN");

        // combine both before and after arrays
        int beforeLength = errorQueueBefore.Length;
        errorQueue = new string[beforeLength + errorQueueAfter.Length];
        Array.Copy(errorQueueBefore, 0, errorQueue, 0, beforeLength);
        Array.Copy(errorQueueAfter, 0, errorQueue, beforeLength, errorQueueAfter.Length);
    }
    catch (Exception ex)
    {
        // check for any errorQueueBefore and return it.
        if (errorQueueBefore.Length != 0)
        {
            // errorQueueAfter is still empty if the failure happened before the post-test read.
            if (errorQueueAfter == null || errorQueueAfter.Length == 0) // no queue after
            {
                errorQueue = errorQueueBefore;
            }
            else
            {
                int beforeLength = errorQueueBefore.Length;
                errorQueue = new string[beforeLength + errorQueueAfter.Length];
                Array.Copy(errorQueueBefore, 0, errorQueue, 0, beforeLength);
                Array.Copy(errorQueueAfter, 0, errorQueue, beforeLength, errorQueueAfter.Length);
            }
        }
        else // else no error queue available
        {
            // errorQueue is an out parameter, so it must be assigned on every path before the
            // throw.
            errorQueue = new string[0];
        }

        // The original exception is folded into the message text through its ToString, stack trace
        // included, rather than kept as an inner exception.
        throw new WCNCustomException("TxMeasureWlan() failed: " + ex);
    }
}

#endregion // IWCNTesterInterface_WLAN Tx Measurements
}
}
