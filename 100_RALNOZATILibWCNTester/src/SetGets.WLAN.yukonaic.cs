#region Namespace Inclusions
using System;
using System.Collections.Generic;
using System.Text;
#endregion Namespace Inclusions

namespace RALNOZA.TILib.WCNTester
{
	/// <summary>
	/// WCN Tester base common class for the WLAN Agilent N4010 family of tests solutions.
	/// This class implements the common SCPI interfaces for wireless connectivity.
	/// </summary>
	public partial class WCNTester_CommonSCPIWLAN : WCNTester_CommonSCPICommon, IWCNTesterInterface_SCPI, IWCNTesterInterface_WLAN, IWCNTesterInterface_BT_WLAN, IWCNTester
	{

		#region Dictionaries

		private static readonly Dictionary<TxWlanMeasure, TxMeasureWlanTestMethodology> TxMeasureWlanTestMethodologies;

#if false // an older copy: WCNTester_CommonSCPIWLAN.NestedTypes.cs holds the built WaveformParameter
		private struct WaveformParameter
		{
			public double PeakToAverageRatioDb;
			public double RMSPowerOffsetDb;
		}
#endif

		private static readonly Dictionary<WLAN_RATE, WaveformParameter> WaveformParameters;

		private static readonly Dictionary<WLAN_RATE, WaveformParameter> CmwWaveformParameters;

		#endregion Dictionaries

		#region Methods


		#region Capabilities
		public Capabilities getCapabilities()
		{
			Capabilities cap = new Capabilities();

			cap.CompositeEVMSupported = false;
			cap.macAddressOverrideSupported = false;
			cap.mimo = false;

			// MIMO_CONFIG is expected as "<a>X<b>", for example "2x2". Upper-casing lets a
			// lower-case 'x' act as the separator.
			String strMimoConfig = GetConfigOptionString("MIMO_CONFIG").Trim().ToUpper();

			if (!String.IsNullOrEmpty(strMimoConfig))
			{
				// Both sides must be present and numeric; otherwise indexing or parsing throws,
				// and the exception leaves this method.
				string[] tchain = strMimoConfig.Split('X');
				int na = Int32.Parse(tchain[0], _numberStyleInt, _formatProvider);
				int nb = Int32.Parse(tchain[1], _numberStyleInt, _formatProvider);

				// Only the first count has its sign dropped before the comparison.
				na = Math.Abs(na);

				// Either side above one marks the set as MIMO. Example: "2X1" gives na=2, so mimo
				// is true; "1X1" leaves it false.
				if (na > 1 || nb > 1)
				{
					cap.mimo = true;
					// Composite EVM stays unsupported even for MIMO configurations.
					cap.CompositeEVMSupported = false;
				}
			}

			// Multi-packet capture is always reported as supported, whatever the MIMO setting.
			cap.multipacketCapture = true;

			cap.needWarmupPacket = false;
			cap.useSegmentMargins = true;

			return cap;
		}
		#endregion Capabilities

		#region Blocker Mode Support
		/// <summary>
		/// Configure BT and WLAN to coexist in "blocker mode" with
		/// each using it's own default RX channel.
		/// </summary>
		public void BlockerModeOn()
		{
		}

		/// <summary>
		/// Disable BT/WLAN "blocker mode".
		/// </summary>
		public void BlockerModeOff()
		{
		}

		/// <summary>
		/// Get RX channel mask to use when BT/WLAN are
		/// in blocker mode.
		/// </summary>
		/// <returns>channel mask for BT/WLAN blocker mode</returns>
		public ChainMask GetBlockerChainMask()
		{
			// The mask is a fixed default and is the same whether or not blocker mode is on.
			return DEFAULT_BLOCKER_CHAIN_MASK;
		}

		public bool SetMacAddress1(byte[] macAddr)
		{
			// Overriding the MAC address is not supported here, which matches
			// macAddressOverrideSupported being false in getCapabilities.
			return false;
		}
		#endregion Blocker Mode Support

		#region test support
		/// <summary>
		/// This command runs the internal instrument calibration and blocks until the operation has completed.
		/// </summary>
		/// <param name="timeMaxSec">max time (s)</param>
		/// <remarks>
		/// Expected: aborts if max time exceeded
		/// </remarks>
		public void InstrumentSelfCal(long timeMaxSec = 600)
		{
			try
			{
			// The I/O timeout is raised to the whole calibration budget, floored at one second so
			// a zero or negative argument still gives a usable timeout. Example: 600 s gives a
			// 10-minute I/O timeout.
			streamInterface.IOTimeout = new System.TimeSpan(0, 0, 0, (int)Math.Max(timeMaxSec, 1), 0);

			StringBuilder scpiCommand = new StringBuilder(!_scpiForm ?
				":QCOM:WLAN:SYST:CAL:ALL" :
				":QCOM:WLAN:SYSTem:CALibration:ALL");

			// The wait budget is passed in milliseconds (600 s becomes 600000 ms) and polled every
			// 250 ms. A false result means the instrument did not report completion in time.
			if (!this.BlockReturnUntilOperationCompleted(scpiCommand, timeMaxSec * 1000, 250, ":WLAN"))
			{
				// The default timeout is restored before throwing, because the long calibration
				// timeout would otherwise stay in force for later commands.
				streamInterface.IOTimeout = _ioTimeoutDefault;
				throw new WCNCustomException("InstrumentSelfCal() failed: timeout");
			}
		}
			catch (Exception e)
			{
			// Every exit path restores the default timeout, including the timeout exception thrown
			// inside the try, which is caught and wrapped again here.
			streamInterface.IOTimeout = _ioTimeoutDefault;
				throw new WCNCustomException("InstrumentSelfCal() failed: " + e);
			}

			streamInterface.IOTimeout = _ioTimeoutDefault; // restore timeout settings
		}

		/// <summary>
		/// Return all available qualitative indicators
		/// </summary>
		/// <param name="carrierFreqErrorPpm">freq error (ppm)</param>
		/// <param name="phaseNoiseDb">phase noise (dB)</param>
		/// <param name="symbolClockErrorPpm">symbol timing error (ppm)</param>
		/// <param name="ampImbDb">amplitude error (dB)</param>
		/// <param name="loLeakageDbc">LO leakage (dBc)</param>
		/// <param name="phaseImbDeg">phase error (deg)</param>
		public void GetEVMTxQuality(
			out double[] carrierFreqErrorPpm, out double[] phaseNoiseDb, out double[] symbolClockErrorPpm,
			out double[] ampImbDb, out double[] loLeakageDbc, out double[] phaseImbDeg)
		{
			if (_scpiTraceEnabled)
				System.Diagnostics.Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] GetEVMTxQuality(): called");

			string[] signalDefinition = { "", "" };

			// Phase noise is not part of the bit-mask query, so it is filled in separately below.
			GetEvmTxQualityBitMask(out carrierFreqErrorPpm, out symbolClockErrorPpm,
										 out ampImbDb, out loLeakageDbc,
										 out phaseImbDeg, signalDefinition, "", 1u, 0d);

			// Phase noise gets one entry per port, sized from the amplitude-imbalance result so
			// all output arrays line up. Every entry holds the unused-port indicator.
			int len = ampImbDb.Length;
			phaseNoiseDb = new double[len];
			for (int i = 0; i < len; i++)
				phaseNoiseDb[i] = _qsprUnUsedPortIndicator;

		}
		#endregion test support

		#region Get Traces
		/// <summary>
		/// Get IQ Time Data arrays for specified TX port mask
		/// </summary>
		/// <param name="dutPort">DUT port</param>
		/// <param name="iTrace">I (in phase) part of time data</param>
		/// <param name="qTrace">Q (quadrature) part of time data</param>
		/// <remarks>
		/// Expected: returns a real I, Q data for a specific dut port specified.
		/// </remarks>
		public void GetIqTraces(int dutPort, out float[] iTrace, out float[] qTrace)
		{
			if (_scpiTraceEnabled)
				System.Diagnostics.Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] GetIqTraces(): called");

			try
			{
				string qsprResultType = "";

				// A zero mask is rejected before any query is sent.
				CheckZeroMaskError((uint)dutPort);

				// Query the single port
			if (!_scpiForm)
				QueryResultWlanBinaryBlockIq1Port(":QCOM:WLAN:CALC" + qsprResultType +
					":IQ" + _scpiDutIndex + ":TRAC? " + ((uint)1 << Math.Min(Math.Max(dutPort, 1), 32)),
												  out iTrace, out qTrace);
			else
				QueryResultWlanBinaryBlockIq1Port(":QCOM:WLAN:CALCulate" + qsprResultType + 
					":IQ" + _scpiDutIndex + ":TRACe:PMASk? " + ((uint)1 << Math.Min(Math.Max(dutPort, 1), 32)),
												  out iTrace, out qTrace);
			}
			catch (Exception e)
			{
				streamInterface.IOTimeout = _ioTimeoutDefault; // restore timeout settings
				throw new WCNCustomException("GetIqTraces() failed: " + e);
			}

			streamInterface.IOTimeout = _ioTimeoutDefault; // restore timeout settings
		}

		/// <summary>
		/// Get IQ Time Data arrays for specified TX port mask
		/// </summary>
		/// <param name="dutPortMask">DUT port bit mask</param>
		/// <param name="iTrace">I (in phase) part of time data</param>
		/// <param name="qTrace">Q (quadrature) part of time data</param>
		/// <remarks>
		/// Expected: returns a real I, Q data for a selected DUT ports specified. For DUT ports not selected return
		/// empty I and Q arrays.
		/// </remarks>
		public void GetIqTraces(uint dutPortMask, out float[][] iTrace, out float[][] qTrace)
		{
			if (_scpiTraceEnabled)
				System.Diagnostics.Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] GetIqTraces(): called");

			string qsprResultType = "";

			CheckZeroMaskError(dutPortMask);

			int portCount;
			MaskActiveCount(dutPortMask, out portCount);
			
			// Output arrays are indexed by bit position. Slots for unselected ports hold empty
			// arrays rather than null, so callers can index any slot.
			iTrace = new float[portCount][];
			qTrace = new float[portCount][];

			uint one = 1;

			try
			{
				// Query each port - if selected
				if (!_scpiForm)
					for (int i = 0; i < portCount; i++)
					{
						// Bit i of the mask selects port i, and only the first portCount bit
						// positions are examined.
						if (((dutPortMask >> i) & 1) != 0)
						{
							QueryResultWlanBinaryBlockIq1Port(":QCOM:WLAN:CALC" + qsprResultType +
									  ":IQ" + _scpiDutIndex + ":TRAC? " + ((uint)one << i),
									  out iTrace[i], out qTrace[i]);
						}
						else
						{
							iTrace[i] = new float[0];
							qTrace[i] = new float[0];
						}
					}
				else
					for (int i = 0; i < portCount; i++)
					{
						if (((dutPortMask >> i) & 1) != 0)
						{
							QueryResultWlanBinaryBlockIq1Port(":QCOM:WLAN:CALCulate" + qsprResultType +
									  ":IQ" + _scpiDutIndex + ":TRACe:PMASk? " + ((uint)one << i),
									  out iTrace[i], out qTrace[i]);
						}
						else
						{
							iTrace[i] = new float[0];
							qTrace[i] = new float[0];
						}
					}
			}
			catch (Exception e)
			{
				streamInterface.IOTimeout = _ioTimeoutDefault; // restore timeout settings
				throw new WCNCustomException("GetIqTraces() failed: " + e);
			}

			streamInterface.IOTimeout = _ioTimeoutDefault; // restore timeout settings
		}



		/// <summary>
		/// Get IQ time data traces
		/// </summary>
		/// <param name="txChainMask">tx chain mask</param>
		/// <param name="iTrace">I (in phase) part of time data</param>
		/// <param name="qTrace">Q (quadrature) part of time data</param>
		/// <remarks>
		/// Results arrays are as follows:
		/// dimension 1: index over active TX ports
		///                dependent on number of ports in txChainMask
		/// </remarks>
		public void GetIqTraces(ChainMask txChainMask, out double[][] iTrace, out double[][] qTrace)
		{
			if (_scpiTraceEnabled)
				System.Diagnostics.Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] GetIqTraces(): called");

			string qsprResultType = "";

			int[] activeDutPorts;
			// Unlike the uint overload, these results are packed: index i is the i-th active port,
			// not a bit position. Example: a mask of 0b1010 gives ports {1,3}, queried with masks
			// 2 and 8.
			int portCount = MaskActiveCount((uint)txChainMask, out activeDutPorts);
			
			iTrace = new double[portCount][];
			qTrace = new double[portCount][];

			uint bitChainMask;
			uint one = 1;

			try
			{
				// Trace reads use the longer trace timeout, which is restored to the default on
				// both the success and failure paths.
				streamInterface.IOTimeout = _ioTimeoutReadTrace;

				// Query result from each TX port
				if (!_scpiForm)
					for (int i = 0; i < portCount; i++)
					{
						bitChainMask = (uint)(one << activeDutPorts[i]);
						
						iTrace[i] = QueryResultWlanList1Port(":QCOM:WLAN:CALC" + qsprResultType +
																 ":IQ" + _scpiDutIndex + ":TRAC:I? " + bitChainMask);
						qTrace[i] = QueryResultWlanList1Port(":QCOM:WLAN:CALC" + qsprResultType +
																 ":IQ" + _scpiDutIndex + ":TRAC:Q? " + bitChainMask);
					}
				else
					for (int i = 0; i < portCount; i++)
					{
						bitChainMask = (uint)(one << activeDutPorts[i]);

						iTrace[i] = QueryResultWlanList1Port(":QCOM:WLAN:CALCulate" + qsprResultType +
																 ":IQ" + _scpiDutIndex + ":TRACe:I:PMASk? " + bitChainMask);
						qTrace[i] = QueryResultWlanList1Port(":QCOM:WLAN:CALCulate" + qsprResultType +
																 ":IQ" + _scpiDutIndex + ":TRACe:Q:PMASk? " + bitChainMask);
					}
			}
			catch (Exception e)
			{
				streamInterface.IOTimeout = _ioTimeoutDefault; // restore timeout settings
				throw new WCNCustomException("GetIqTraces() failed: " + e);
			}

			streamInterface.IOTimeout = _ioTimeoutDefault; // restore timeout settings
		}


		/// <summary>
		/// Nested packets, EVM/power/peak power
		/// </summary>
		/// <param name="rate">TX rate</param>
		/// <param name="channelFreqMhz">freq in MHz</param>
		/// <param name="txChainMask">tx chain ID</param>
		/// <param name="pathLossDb">path loss (dB)</param>
		/// <param name="chEstimationMethod">channel est method</param>
		/// <param name="powerPeakArray">peak power (dBm)</param>
		/// <param name="powerAvgArray">avg power (dBm)</param>
		/// <param name="evmAvgArray">EVM avg (dBm)</param>
		/// <param name="evmRateMbArray">rate of EVM</param>
		public void GetNPacketEVMTxPower(WLAN_RATE rate, double channelFreqMhz, ChainMask txChainMask, double[] pathLossDb,
			ChannelEstimationOption chEstimationMethod, out double[][] powerPeakArray, out double[][] powerAvgArray, out double[][] evmAvgArray, out double[] evmRateMbArray)
		{
			// Callers get an exception rather than empty results for this measurement.
			throw new WCNCustomException("The SCPI protocol does not support GetNPacketEVMTxPower().");
		}
		#endregion Get Traces

		#region Get Phy
		/// <summary>
		/// Matches the phyIdValue to find the PHY DUT Index. Exception thrown if no match is found. if "no PHY mode" is
		/// used for phyIdValue then set phyLowPortMask and phyHighPortMask to 0.
		/// </summary>
		/// <param name="phyIdValue">Identifier for the specific PHY.</param>
		/// <param name="phyLowPortMask">Low PHY port mask.</param>
		/// <param name="phyHighPortMask">High PHY port mask.</param>
		/// <param name="phyIdentifier">Returns the index for the specific PHY in the groups of PHYs with unique phyIdValues.</param>
		/// <returns>DUT selection index.</returns>
		public int GetPhyDutIndex(int phyIdValue, uint phyLowPortMask, uint phyHighPortMask, out int phyIdentifier)
		{
			// The lookup tables are valid only after SetPhyDutIndex has filled them.
			if (!WlanConfigurationParameters.validPhyDutIndex) // if PHY data not filled with SetPhyDutIndex
				throw new WCNCustomException("GetPhyDutIndex() failed: NO PHY data, please run the SetPhyDutIndex routine");

			int listLength = WlanConfigurationParameters.phyIdValue.Length;
			// The first matching entry wins. When a high port mask is requested, only entries with
			// a non-zero high mask can match. phyLowPortMask never affects matching and appears
			// only in the error text.
			for (int i = 0; i < listLength; i++)
				if (phyIdValue == WlanConfigurationParameters.phyIdValue[i])
					if (phyHighPortMask == 0 ||
						WlanConfigurationParameters.phyHighPortMask[i] != 0)
					{
						phyIdentifier = i;
						return WlanConfigurationParameters.phyDutIndex[i];
					}

			throw new WCNCustomException("GetPhyDutIndex() failed: NO phyIdValue match (" +
										 phyIdValue + "): phyLowPortMask '" + phyLowPortMask +
										 "' and phyHighPortMask '" + phyHighPortMask + "'");
		}

		/// <summary>
		/// Get the hardware port counts for the PHY identified by phyIdValue
		/// </summary>
		/// <param name="phyIdValue">Identifier for the specific PHY.</param>
		/// <param name="phyLowPortMask">Low PHY port mask.</param>
		/// <param name="phyHighPortMask">High PHY port mask.</param>
		/// <param name="phyLowPortCount">Number of ports in low port mask for the specified PHY</param>
		/// <param name="phyHighPortCount">Number of ports in high port mask for the specified PHY</param>
		/// <param name="phyTotalPortCount">Total number of ports in the specifed PHY</param>
		public void GetPhyPortCount(int phyIdValue, uint phyLowPortMask, uint phyHighPortMask,
									out int phyLowPortCount, out int phyHighPortCount, out int phyTotalPortCount)
		{
			if (!WlanConfigurationParameters.validPhyDutIndex) // if PHY data not filled with SetPhyDutIndex
				throw new WCNCustomException("GetPhyPortCount() failed: NO PHY data, please run the SetPhyDutIndex routine");

			int listLength = WlanConfigurationParameters.phyIdValue.Length;
			// This uses the same matching rule as GetPhyDutIndex, so both methods resolve the same
			// entry for the same arguments.
			for (int i = 0; i < listLength; i++)
				if (phyIdValue == WlanConfigurationParameters.phyIdValue[i])
					if (phyHighPortMask == 0 ||
						WlanConfigurationParameters.phyHighPortMask[i] != 0)
					{
						phyLowPortCount = WlanConfigurationParameters.phyLowPortCount[i];
						phyHighPortCount = WlanConfigurationParameters.phyHighPortCount[i];
						phyTotalPortCount = WlanConfigurationParameters.phyTotalPortCount[i];
						return;
					}

			throw new WCNCustomException("GetPhyPortCount() failed: NO phyIdValue match (" +
										 phyIdValue + "): phyLowPortMask '" + phyLowPortMask +
										 "' and phyHighPortMask '" + phyHighPortMask + "'");
		}

		/// <summary>
		/// Returns an array of the total port masks from each phy
		/// </summary>
		/// <returns>Array of the total port mask</returns>
		public uint[] GetPhyTotalPortMasks(out int[] phyIdValue)
		{
			// These are the stored configuration arrays themselves, not copies, so changes made by
			// the caller alter the shared configuration.
			phyIdValue = WlanConfigurationParameters.phyIdValue;
			return WlanConfigurationParameters.phyTotalPortMask;
		}
		#endregion

		#region Get Spectral Masks
		/// <summary>
		/// Get Spectral Mask Traces
		/// </summary>
		/// <param name="dutPortMask">DUT port bit mask</param>
		/// <param name="spectralMaskTracePowerDbm">Trace data on a per DUT port (Power)</param>
		/// <param name="spectralMaskTraceFreqHz">Trace data on a per DUT port (Frequency)</param>
		/// <param name="spectralMaskTraceLimit">Trace data on a per DUT port (Mask)</param>
		/// <remarks>
		/// The values returned along the MULTIPLE dimensions are as follows:
		/// dim1 - dut ports (if not selected returns empty array)
		/// 
		/// </remarks>
		public void GetSpectralMaskTraces(uint dutPortMask, out double[][] spectralMaskTracePowerDbm,
			out double[][] spectralMaskTraceFreqHz, out double[][] spectralMaskTraceLimit)
		{
			if (_scpiTraceEnabled)
				System.Diagnostics.Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] GetSpectralMaskTraces(): called");

			// An empty mask is rejected here, before any timeout change, so no restore is needed
			// on this path.
			if (dutPortMask == 0)
				throw new WCNCustomException("GetSpectralMaskTraces() failed: No selected ports");

			// Index 1 is used with the long command form and index 0 with the short form. Both are
			// empty, so no format directive is added.
			string[] signalDefinition = { "", "" }; // no format directive for spectral traces!

			int portCount = MaskTotalCount(dutPortMask);

			spectralMaskTracePowerDbm = new double[portCount][];
			spectralMaskTraceFreqHz = new double[portCount][];
			spectralMaskTraceLimit = new double[portCount][];

			uint one = 1;

			try
			{
				streamInterface.IOTimeout = _ioTimeoutReadTrace;

				for (int i = 0; i < portCount; i++)
				{
					// Each selected port needs three separate queries (power, frequency and
					// limit), each using that port's single-bit mask.
					if (((dutPortMask >> i) & 1) != 0)
					{
						// Query the spectral definition and interpret
						spectralMaskTracePowerDbm[i] = QueryResultWlanList1Port(
							(_scpiForm ?
							":QCOM:WLAN:CALCulate" + signalDefinition[1] + ":SMASk" + _scpiDutIndex +
							":TRACe:POWer:PMASk? " :
							":QCOM:WLAN:CALC" + signalDefinition[0] + ":SMAS" + _scpiDutIndex +
							":TRAC:POW? ")
							   + (one << i));

						// Query the spectral frequency definition and interpret
						spectralMaskTraceFreqHz[i] = QueryResultWlanList1Port(
							(_scpiForm ?
							":QCOM:WLAN:CALCulate" + signalDefinition[1] + ":SMASk" + _scpiDutIndex +
							":TRACe:FREQuency:PMASk? " :
							":QCOM:WLAN:CALC" + signalDefinition[0] + ":SMAS" + _scpiDutIndex +
							":TRAC:FREQ? ")
							   + (one << i));

						// Query the spectral mask and interpret
						spectralMaskTraceLimit[i] = QueryResultWlanList1Port(
							(_scpiForm ?
							":QCOM:WLAN:CALCulate" + signalDefinition[1] + ":SMASk" + _scpiDutIndex +
							":TRACe:MASK:PMASk? " :
							":QCOM:WLAN:CALC" + signalDefinition[0] + ":SMAS" + _scpiDutIndex +
							":TRAC:MASK? ")
							   + (one << i));
					}
					else
					{
						// Unselected ports get empty arrays so that every slot is non-null.
						spectralMaskTracePowerDbm[i] = new double[0];
						spectralMaskTraceFreqHz[i] = new double[0];
						spectralMaskTraceLimit[i] = new double[0];
					}
				}
			}
			catch (Exception e)
			{
				streamInterface.IOTimeout = _ioTimeoutDefault; // restore timeout settings
				throw new WCNCustomException("GetSpectralMaskTraces() failed: " + e);
			}

			streamInterface.IOTimeout = _ioTimeoutDefault; // restore timeout settings
		}

		#endregion Get Spectral Masks

		#region Spectrum Tooling
		/// <summary>
		/// Query the spectrum data
		/// </summary>
		/// <param name="spectralPowerTraces">spectral power traces</param>
		/// <param name="spectralFrequencyList">spectral freq list</param>
		/// <param name="spectralMaskTrace">spectral mask</param>
		/// <remarks>
		/// Uses the port mask currently selected on the instrument.
		/// </remarks>
		public void GetSpectrumTrace(out double[][] spectralPowerTraces,
			out double[] spectralFrequencyList, out double[] spectralMaskTrace)
		{
			if (_scpiTraceEnabled)
				System.Diagnostics.Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] GetSpectrumTrace(): called");

			string[] signalDefinition = { "", "" }; // no format directive for spectral traces!

			// The port mask is read back from the instrument rather than passed in. A zero mask is
			// rejected before the traces are fetched.
			uint txChainMask = CheckZeroMaskError(UInt32.Parse(SendReceiveQuery(!_scpiForm ?
				":QCOM:WLAN:SENS:PMAS" + _scpiDutIndex + "?" :
				":QCOM:WLAN:SENSe:PMASk" + _scpiDutIndex + "?",
				5000),
				_numberStyleInt, _formatProvider));

			GetSpectralMaskTrace(txChainMask, out spectralPowerTraces, out spectralFrequencyList, out spectralMaskTrace, signalDefinition);
			return;

		}

		/// <summary>
		/// Query the spectrum data simple
		/// </summary>
		/// <param name="dutPortMask">port mask</param>
		/// <param name="tracePowerDbm">result powers dBm</param>
		/// <param name="traceFreqHz">freq list</param>
		/// <remarks>
		/// Query the spectrum power in Dbm for each selected port.
		/// </remarks>
		public void GetSpectrumTraces(uint dutPortMask, out double[][] tracePowerDbm, out double[][] traceFreqHz)
		{
			if (_scpiTraceEnabled)
				System.Diagnostics.Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] GetSpectrumTraces(): called");

			if (dutPortMask == 0)
				throw new WCNCustomException("GetSpectrumTraces() failed: No selected ports");

			// Results are indexed by bit position, with empty arrays for unselected ports, as in
			// GetSpectralMaskTraces.
			int portCount = MaskTotalCount(dutPortMask);
			
			tracePowerDbm = new double[portCount][];
			traceFreqHz = new double[portCount][];

			uint one = 1;

			try
			{
				streamInterface.IOTimeout = _ioTimeoutReadTrace;

				for (int i = 0; i < portCount; i++)
				{
					if (((dutPortMask >> i) & 1) != 0)
					{
						tracePowerDbm[i] = QueryResultWlanList1Port((!_scpiForm ?
																":QCOM:WLAN:CALC:SPEC" + _scpiDutIndex + ":TRAC:POW? " :
																":QCOM:WLAN:CALCulate:SPECtrum" + _scpiDutIndex + ":TRACe:POWer:PMASk? ")
																   + (one << i));
						traceFreqHz[i] = QueryResultWlanList1Port((!_scpiForm ?
																":QCOM:WLAN:CALC:SPEC" + _scpiDutIndex + ":TRAC:FREQ? " :
																":QCOM:WLAN:CALCulate:SPECtrum" + _scpiDutIndex + ":TRACe:FREQuency:PMASk? ")
																   + (one << i));
					}
					else
					{
						tracePowerDbm[i] = new double[0];
						traceFreqHz[i] = new double[0];
					}
				}
			}
			catch (Exception e)
			{
				streamInterface.IOTimeout = _ioTimeoutDefault; // restore timeout settings
				throw new WCNCustomException("GetSpectrumTraces() failed: " + e);
			}

			streamInterface.IOTimeout = _ioTimeoutDefault; // restore timeout settings
		}
		#endregion Spectrum Tooling

		#region Get EVM Data
		/// <summary>
		/// Get the signal coding type
		/// </summary>
		/// <param name="codingType">Coding type: Unknown, Ldpc, Bcc</param>
		public void GetSignalCodingType(out CodingType codingType)
		{
			if (_scpiTraceEnabled)
				System.Diagnostics.Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] GetSignalCodingType(): called");

			string qsprResultType = "";

			// The reply is a comma-separated "status,type" pair, for example "0,BCC".
			string[] validResults = (!_scpiForm ? 
				SendReceiveQuery(":QCOM:WLAN:CALC" + qsprResultType + ":FEC" + _scpiDutIndex + 
								 "?", 5000) :
				SendReceiveQuery(":QCOM:WLAN:CALCulate" + qsprResultType + ":FEC" + _scpiDutIndex + 
								 "?", 5000))
				.Split(',');

			// A status of zero means the type field is valid; any other status gives Unknown.
			if (Int32.Parse(validResults[0], _numberStyleInt, _formatProvider) == 0)
			{
				// Any valid type other than "BCC" is reported as LDPC.
				codingType = (validResults[1].Trim().Equals("BCC") ? CodingType.BCC : CodingType.LDPC);
			}
			else
			{
				codingType = CodingType.Null;
			}
		}
		#endregion Get EVM Data

		#region Additional Common Scenario Test Method
		/// <summary>
		/// Blocks return to the caller until all WLAN operations are completed.
		/// </summary>
		public void QueryWlanOperationComplete()
		{
			if (_scpiTraceEnabled)
				System.Diagnostics.Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] QueryWlanOpc(): called");

			// The command is empty, so this call only waits for pending WLAN operations to finish
			// and starts nothing new.
			System.Text.StringBuilder scpiCommandInitiate = new System.Text.StringBuilder();
			streamInterface.IOTimeout = _ioTimeoutConfig;

			// The wait is bounded by the trace-read timeout, converted to milliseconds and polled
			// every 250 ms.
			if (!BlockReturnUntilOperationCompleted(scpiCommandInitiate, (long)_ioTimeoutReadTrace.TotalMilliseconds, 250, ":WLAN"))
			{
				streamInterface.IOTimeout = _ioTimeoutDefault; // restore timeout settings
				throw new WCNCustomException("QueryWlanOpc() failed: initiate timeout");
			}
			streamInterface.IOTimeout = _ioTimeoutDefault; // restore timeout settings
		}
		#endregion Additional Common Scenario Test Method
		#endregion Methods
	}
}
