/*
 * Drives a WLAN-capable test instrument by building SCPI command text and sending it: it loads
 * waveform files into the signal generator, sets frequency, power and RF state per port, saves
 * captured IQ traces to files, builds and starts segment list configurations, and stores path-loss
 * and mask-limit tables. Every command has two spellings, and the shared static `_scpiForm` picks
 * the abbreviated one (`false`) or the long one (`true`). Ports are selected by bit masks: bit x
 * stands for port x, and per-port arrays are read by that bit position. The I/O timeout on
 * `streamInterface` is shared state; it is raised for long waits and set back to
 * `_ioTimeoutDefault` afterwards. The per-phy flags in `WlanConfigurationParameters` record
 * whether Rx configuration and measurement are current.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace RALNOZA.TILib.WCNTester
{
	public partial class WCNTester_CommonSCPIWLAN : WCNTester_CommonSCPICommon, IWCNTesterInterface_SCPI, IWCNTesterInterface_WLAN, IWCNTesterInterface_BT_WLAN, IWCNTester
	{


		// --------- Generate Waveform --------------

		/// <summary>
		/// Generate arbitrary waveform file(s) from components and store to ... this API will be deprecated soon! use VsgGenerateArbWaveformFiles()
		/// </summary>
		public void RxGenerateWaveformFiles(uint dutPortMask,
											WLAN_RATE[] rate,
											uint[] portBonding,
											double[] channelFreqHz,
											double[] powerLevelDbm,
											int[] sweepCount,
											string[] waveFileNames,
											out string[] waveNamesArb)
		{
			if (WCNTester_CommonSCPICommon._scpiTraceEnabled) System.Diagnostics.Trace.WriteLineIf(WCNTester_CommonSCPICommon._scpiTraceSwitch.TraceInfo, "[SCPI] RxGenerateWaveformFiles(): called");

			// Gives the out parameter a value before any step that can throw, because C# requires
			// it to be assigned before the method can return normally.
			waveNamesArb = new string[0];

			// Any exception, including the argument-check exceptions thrown just below, is caught
			// at the end and rethrown with this method's name plus the full text of the inner
			// exception, so messages from nested calls stack up.
			try
			{
				//
				// input argument checks
				//
				if (rate == null || rate.Length == 0) throw new WCNCustomException("RxGenerateWaveformFiles() failed: rate array size = zero (0)");
				if (portBonding == null || portBonding.Length == 0) throw new WCNCustomException("RxGenerateWaveformFiles() failed: portBonding array size = zero (0)");
				if (channelFreqHz == null || channelFreqHz.Length == 0) throw new WCNCustomException("RxGenerateWaveformFiles() failed: channelFreqHz array size = zero (0)");
				if (powerLevelDbm == null || powerLevelDbm.Length == 0) throw new WCNCustomException("RxGenerateWaveformFiles() failed: powerLevelDbm array size = zero (0)");
				if (sweepCount == null || sweepCount.Length == 0) throw new WCNCustomException("RxGenerateWaveformFiles(): sweepCount array size = zero (0)");
				if (rate[0].ToString().Contains("80P80"))
				{
					if (portBonding == null || portBonding.Length == 0) throw new WCNCustomException("RxGenerateWaveformFiles() failed: portBonding array size = zero (0)");
				}

				CheckZeroMaskError(dutPortMask);

				// ---- build 80+80 bit masks ----
				// build portBonding and bit map masking; count the number of 80P80 rates and form bit maps, also bonding sets
				int maskMax = MaskTotalCount(dutPortMask), x, y, z;

				// before we start clean up input arg type conversion errors; handle null entries
				// signal nulls back into optionals
				FillArrayElements(maskMax, ref rate, null);
				// The loop below reads `rate` and `portBonding` by bit position x, up to `maskMax
				// - 1`, so these arrays are brought to `maskMax` entries first.
				base.FillArrayElements(maskMax, ref portBonding, 0);

				// fill the arrays of zeros needed for API super segments BUT ALSO force blank wave files ("" is null to the old API)!
				base.FillArrayElements(maskMax, ref waveFileNames, "");


				// platform 802.11ax 
				uint bondedMask = 0, portBase1 = 1; uint[] bondedSets = new uint[maskMax]; // one bonded pair per instrument (partial) port-mask

				// first check configuration and get bond masks
				for (x = 0, y = 0, z = 0; x < maskMax; x++)
					if ((dutPortMask >> x & 1) != 0)
					{
						// rate is indexed by bit position x here, as in the 80+80 test just below.
						CheckMaskVsStreamCountError(dutPortMask, rate[x]);
						// a 80P80 rate must specify bonding and therefore the bonded pair has to be specified in the port mask
						if (rate[x].ToString().Contains("80P80"))
						{
                            // Example: for x = 0 with an 80+80 rate, a `portBonding[0]` of 0 fails
                            // here, because the partner port must be named.
                            if (portBonding[x] == 0) throw new WCNCustomException("RxGenerateWaveformFiles() failed: the 80+80 rate must specify the port-bonding for port-mask " + (portBase1 << x));
                            // The own port bit OR'd with the partner must give exactly two ports.
                            // Example: x = 0 with `portBonding[0]` = 2 gives 1|2 = 3, which is two
                            // ports and passes. `portBonding[0]` = 1 gives 1, which is one port
                            // and throws.
                            if (MaskActiveCount(portBase1 << x | portBonding[x]) != 2) throw new WCNCustomException("RxGenerateWaveformFiles() failed: the 80+80 rate must use TWO bonded ports; port-mask " + (portBase1 << x) + " port-bonding (" + ((portBase1 << x) | portBonding[x]) + ") is NOT two bonded ports");
							// The partner must be one of the requested ports. Example:
							// `dutPortMask` 1 with `portBonding` 2 gives 1&2 = 0, which is not
							// equal to 2, so it throws.
							if ((dutPortMask & portBonding[x]) != portBonding[x]) throw new WCNCustomException("RxGenerateWaveformFiles() failed: the 80+80 rate portBonding (" + portBonding[x] + ") is NOT a subset of port mask (" + dutPortMask + ")");
							// `bondedMask` gathers only the bit of each port that carries an 80+80
							// rate, not its partner.
							bondedMask |= portBase1 << x; // set the masking bit for this bit 80P80 use case
							// Each 80+80 port gets its own slot in `bondedSets`, in bit order, and
							// `z` counts the slots used. Example: x = 0 bonded with 2 stores 3 in
							// slot 0.
							bondedSets[z++] |= (portBase1 << x) | portBonding[x];
						}
					}

				// set and reset and clear error queue
				SetVsgPortMask(dutPortMask, ":WLAN");
				// The port mask is set before the reset and the file load, and those later calls
				// use the same `dutPortMask`.
				VsgReset(dutPortMask, ":WLAN");

				// use the base to query the file names and put them in as ARB files
				LoadArbWaveformFiles(dutPortMask, rate[0], waveFileNames, out waveNamesArb);

				// execute the stream building command
				StringBuilder os = new StringBuilder();
				// When no port uses an 80+80 rate, the builder stays empty and is still passed to
				// the blocking wait below.
				if (bondedMask != 0)
				{
					// Abbreviated form: the header is followed by `_scpiPmas`. Long form: the
					// header ends in `PMASk` and is followed by `_scpiDutIndex`. The same two-way
					// choice recurs throughout the file.
					if (WCNTester_CommonSCPICommon._scpiForm == false) { os.Append(":OBVIRO:WLAN:SOUR:PBON"); os.Append(_scpiPmas); }
					else { os.Append(":OBVIRO:WLAN:SOURce:PBONd:PMASk"); os.Append(_scpiDutIndex); }
					os.Append(" ");
					// Passes `bondedMask` together with the pair masks gathered above; the
					// existing note says this mask is not expanded for this command.
					AppendActiveMaskParameters(os, bondedMask, bondedSets); // do not expand mask for masking stream command
				}
				// The timeout is raised to the configuration value for the wait. It is set back to
				// the default on both the timeout path and the success path below.
				streamInterface.IOTimeout = WCNTester_CommonSCPICommon._ioTimeoutConfig;
                // The wait limit in milliseconds comes from the same configuration timeout. A
                // `false` result is treated as a timeout and turned into an exception.
                if (BlockReturnUntilOperationCompleted(os, (long)WCNTester_CommonSCPICommon._ioTimeoutConfig.TotalMilliseconds, 250, ":WLAN") == false)
                {
					streamInterface.IOTimeout = WCNTester_CommonSCPICommon._ioTimeoutDefault;
					throw new WCNCustomException("GenerateWaveformFiles() failed: fetch timeout");
				}
				streamInterface.IOTimeout = WCNTester_CommonSCPICommon._ioTimeoutDefault;

				//
				// set frequency, power
				//

                double[] tempDouble = OffsetVsg80p80Power(dutPortMask, rate, portBonding, powerLevelDbm); // subroutine that adjusts the power for the 80+80 ports
                SetVsgFreqLevel(dutPortMask, channelFreqHz, tempDouble, ":WLAN");

				//
				// rfOn or Initiate
				//
                SetVsgRfEnable(dutPortMask, true, sweepCount[0], ":WLAN"); // BLOCKING call if sweepCount[0] >= 1
				// A positive sweep count adds a completion query, so the method returns only after
				// the finite sweeps end. With 0 it returns right after RF is enabled.
				if (sweepCount[0] > 0) QueryWlanOperationComplete(); // add blocker to query RF off auto

			}
			catch (Exception e)
			{
				// Wraps every failure, including the argument checks above, in one exception whose
				// message starts with this method's name.
				throw new WCNCustomException("RxGenerateWaveformFiles() failed: " + e);
			}
		}


        /// <summary>
        /// Sends the centre frequency and then the power for every port in the mask, joined into
        /// one command stream. It clears this phy's Rx configuration and measurement flags before
        /// sending and sets only the configuration flag afterwards.
        /// </summary>
        public void RxGenerateWaveformFreqPower(int phyIdentifier, uint dutPortMask, double[] channelFreqHz, double[] channelPowerLevelDbm)
        {
            if (WCNTester_CommonSCPICommon._scpiTraceEnabled) System.Diagnostics.Trace.WriteLineIf(WCNTester_CommonSCPICommon._scpiTraceSwitch.TraceInfo, "[SCPI] RxGenerateWaveformFreqPower(): called");

            try
            {
                uint x = dutPortMask;
                // `z` is the array size that `MaskTotalCount` derives from the mask, used to bring
                // both value arrays to that many entries before they are formatted.
                int z = MaskTotalCount(x);
                base.FillArrayElements(z, ref channelFreqHz, null);
                base.FillArrayElements(z, ref channelPowerLevelDbm, null);


                StringBuilder os = new StringBuilder();

                if (WCNTester_CommonSCPICommon._scpiForm == false)
                {
                    os.Append(":OBVIRO:WLAN:SOUR:FREQ"); os.Append(_scpiPmas); os.Append(" ");
                    base.AppendBitMaskParameters(os, x, channelFreqHz);

                    // The concatenation token joins the frequency and power commands, so both
                    // reach the instrument in the single `SendCommand` below.
                    os.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);

                    os.Append(":OBVIRO:WLAN:SOUR:POW"); os.Append(_scpiPmas); os.Append(" ");
                    base.AppendBitMaskParameters(os, x, channelPowerLevelDbm);

                }
                else
                {
                    os.Append(":OBVIRO:WLAN:SOURce:FREQuency:CENTer:PMASk"); os.Append(_scpiDutIndex); os.Append(" ");
                    base.AppendBitMaskParameters(os, x, channelFreqHz);

                    os.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);

                    os.Append(":OBVIRO:WLAN:SOURce:POWer:LEVel:PMASk"); os.Append(_scpiDutIndex); os.Append(" ");
                    base.AppendBitMaskParameters(os, x, channelPowerLevelDbm);
                }

                // not yet configured
                WlanConfigurationParameters.validConfigurationRx[phyIdentifier] = false;
				// not yet measured
				WlanConfigurationParameters.validMeasurementRx[phyIdentifier] = false;

				// Both flags are already false at this point, so if sending throws, the phy stays
				// marked as neither configured nor measured.
				SendCommand(os);

                // completed configure
                WlanConfigurationParameters.validConfigurationRx[phyIdentifier] = true;

			}
			catch (System.Exception e)
			{
				throw new WCNCustomException("RxGenerateWaveformFreqPower() failed: " + e);
			}
		}


        /// <summary>
        /// Same frequency and power stream as `RxGenerateWaveformFreqPower`, but optional caller
        /// text is placed first. After a successful send, both the configuration flag and the
        /// measurement flag are set true.
        /// </summary>
        public void RxGenerateWaveformFreqPowerInitiate(int phyIdentifier, uint dutPortMask, double[] channelFreqHz, double[] channelPowerLevelDbm, string prefixScpiStream = "", int vsgSweepCount = 100)
        {
            if (WCNTester_CommonSCPICommon._scpiTraceEnabled) System.Diagnostics.Trace.WriteLineIf(WCNTester_CommonSCPICommon._scpiTraceSwitch.TraceInfo, "[SCPI] RxGenerateWaveformFreqPowerInitiate(): called");

            try
            {
                uint x = dutPortMask;
                int z = MaskTotalCount(x);
                base.FillArrayElements(z, ref channelFreqHz, null);
                base.FillArrayElements(z, ref channelPowerLevelDbm, null);

                // add bounding if necessary
                StringBuilder ly = new StringBuilder(prefixScpiStream);
                // A non-empty prefix gets the concatenation token added unless its last character
                // already is that token, so the prefix and the frequency command stay separate. An
                // empty prefix adds nothing, and the stream starts with the frequency command.
                if (ly != null && ly.Length > 0)
                    if (ly[ly.Length - 1] != WCNTester_CommonSCPICommon._scpiConcatenationToken) ly.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken); // null, 0 length and token

                if (WCNTester_CommonSCPICommon._scpiForm == false)
                {
                    ly.Append(":OBVIRO:WLAN:SOUR:FREQ"); ly.Append(_scpiPmas); ly.Append(" ");
                    base.AppendBitMaskParameters(ly, x, channelFreqHz);

                    ly.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);

                    ly.Append(":OBVIRO:WLAN:SOUR:POW"); ly.Append(_scpiPmas); ly.Append(" ");
                    base.AppendBitMaskParameters(ly, x, channelPowerLevelDbm);
                }
                else
                {
                    ly.Append(":OBVIRO:WLAN:SOURce:FREQuency:CENTer:PMASk"); ly.Append(_scpiDutIndex); ly.Append(" ");
                    base.AppendBitMaskParameters(ly, x, channelFreqHz);

                    ly.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);

                    ly.Append(":OBVIRO:WLAN:SOURce:POWer:LEVel:PMASk"); ly.Append(_scpiDutIndex); ly.Append(" ");
                    base.AppendBitMaskParameters(ly, x, channelPowerLevelDbm);
                }

                // not yet configured
                WlanConfigurationParameters.validConfigurationRx[phyIdentifier] = false;
				// not yet measured
				WlanConfigurationParameters.validMeasurementRx[phyIdentifier] = false;
                // The flags are cleared before this send, so a failure leaves them false. On
                // success both are set true, and the measurement counts as current at once.
                SendCommand(ly);

                // completed configure
                WlanConfigurationParameters.validConfigurationRx[phyIdentifier] = true;

				// has been measured (since initiate turned on and free-running)
				WlanConfigurationParameters.validMeasurementRx[phyIdentifier] = true;

			}
			catch (System.Exception e)
			{
				throw new WCNCustomException("RxGenerateWaveformFreqPowerInitiate() failed: " + e);
			}
		}


		/// <summary>
		/// Generate arbitrary waveform file(s) from components and store to file.
		/// </summary>
		/// <param name="dutPortMask"></param>
		/// <param name="waveFileNames"></param>
		/// <param name="rfBlankingMarkers"></param>
		/// <param name="alcHoldMarkers"></param>
		/// <param name="waveNamesArb"></param>
		public void VsgGenerateArbWaveformFiles(uint dutPortMask,
												WLAN_RATE rate,
												double channelFreqHz,
												double powerLevelDbm,
                                                string[] waveFileNames,
                                                double samplingRateHz,
                                                double percentageOfFullScale,
                                                int[] rfBlankingMarkers,
                                                int[] alcHoldMarkers,
                                                out string[] waveNamesArb)
		{
			if (WCNTester_CommonSCPICommon._scpiTraceEnabled) System.Diagnostics.Trace.WriteLineIf(WCNTester_CommonSCPICommon._scpiTraceSwitch.TraceInfo, "[SCPI] VsgGenerateArbWaveformFiles(): called");

			// Single-rate variant with one frequency and one power level: it checks the mask, sets
			// the port mask, resets, loads the files, sets frequency and level, and enables RF
			// with sweep count 0. It does no bonding and does not wait for completion.
			try
			{
				// check for error conditions
				CheckZeroMaskError(dutPortMask);
				// Checks the mask against the stream count of the one rate, rather than per port
				// as in `RxGenerateWaveformFiles`.
				CheckMaskVsStreamCountError(dutPortMask, rate);

				// set and reset and clear error queue
				SetVsgPortMask(dutPortMask, ":WLAN");
				VsgReset(dutPortMask, ":WLAN");

				// use the base to query the file names and put them in as ARB files
				LoadArbWaveformFiles(dutPortMask, rate, waveFileNames, out waveNamesArb);

				// set power
                SetVsgFreqLevel(dutPortMask, channelFreqHz, powerLevelDbm);

				// rfOn or Initiate
                SetVsgRfEnable(dutPortMask, true, 0, ":WLAN");

			}
			catch (Exception e)
			{
				throw new WCNCustomException("VsgGenerateArbWaveformFiles() failed: " + e);
			}
		}


		// --------- Fetch Waveform (IQ Volatile Memory) --------------

		public string[] SaveIqTracesBlock(uint dutPortMask,
											string[] iqFileName,
											bool fileAppendDateTimeStamp = true,
											bool dataInColumns = false,
											char separatorCharacter = ',')
		{
            // Queries one IQ trace per port in the mask and saves each to the file named at that
            // port's bit position. It returns the per-port query results indexed by bit position.
            if (WCNTester_CommonSCPICommon._scpiTraceEnabled) System.Diagnostics.Trace.WriteLineIf(WCNTester_CommonSCPICommon._scpiTraceSwitch.TraceInfo, "[SCPI] SaveIqTracesBlock(): called");

            // `str` stays empty, so nothing is inserted between the `CALC` header and `:IQ` in the
            // queries below.
            string str = "";

			// note: query datasamples  vs.  query datasamples_n 
			//                                 |                \-> per virtual rx segment
			//                                 \-> legacy, while segmented rx measurements should use the per virutal rx segment matching set

			CheckZeroMaskError(dutPortMask);

			int maskMax;
			// `maskMax` comes from this call and sets both the loop bound and the size of the
			// result array. This call and the zero-mask check sit outside the try, so their
			// exceptions are not rewrapped.
			MaskActiveCount(dutPortMask, out maskMax); // => maskMax is not used by segmetend BT measure command

			// Shifting 1 by the bit position gives a single-port mask for each query. Example: x =
			// 2 gives 4.
			uint pfiltMask = 1; // portFilter should be an exact bit mask, not a subset

			string[] valuesString = new string[0];

			try
			{
				// check every mask bit and file name matches (whether equal or not) but not less than either
				int z = 0, zCheck = iqFileName == null ? 0 : iqFileName.Length, nameCount = 0;
				for (z = 0; z < zCheck; z++)
				{
					// Rewrites the caller's array in place: null or empty names become "", and
					// other names lose surrounding quotes and whitespace.
					iqFileName[z] = string.IsNullOrEmpty(iqFileName[z]) ? "" : RemoveLeadingAndTrailingQuotes(iqFileName[z]).Trim();
					if (iqFileName[z].Length != 0) nameCount++;
				}
				// safer to cvalidate as if they do match and then loop because return string size is uncertain
				if (nameCount == 0) throw new WCNCustomException("SaveIqTracesBlock() failed: NO file name(s)");

				// Results are indexed by bit position, and entries for ports not in the mask stay
				// null.
				valuesString = new string[maskMax];

				if (WCNTester_CommonSCPICommon._scpiForm == false)
				{
					int x;
					for (x = 0; x < maskMax; x++)
						if (((dutPortMask >> x) & 1) != 0)
						{
							// Names are read by bit position too, so the name array must reach the
							// highest set bit. An empty name for an active port fails even when
							// other names were given.
							if (string.IsNullOrEmpty(iqFileName[x])) throw new WCNCustomException("SaveIqTracesBlock() failed: iqFileName is null or empty");
							// One query per active port, each carrying that port's single-bit
							// mask; the result for that port is kept by bit position.
							valuesString[x] = QueryResultWlanBinaryBlockIq1Port(":OBVIRO:WLAN:CALC" + str + ":IQ" + _scpiDutIndex + ":TRAC? " + (pfiltMask << x),
								 iqFileName[x],
								 fileAppendDateTimeStamp,
								 dataInColumns,
								 separatorCharacter);
						}
				}
				else
				{
					int x;
					for (x = 0; x < maskMax; x++)
						if (((dutPortMask >> x) & 1) != 0)
						{
							if (string.IsNullOrEmpty(iqFileName[x])) throw new WCNCustomException("SaveIqTracesBlock() failed: iqFileName is null or empty");
							valuesString[x] = QueryResultWlanBinaryBlockIq1Port(":OBVIRO:WLAN:CALCulate" + str + ":IQ" + _scpiDutIndex + ":TRACe:PMASk? " + (pfiltMask << x),
								 iqFileName[x],
								 fileAppendDateTimeStamp,
								 dataInColumns,
								 separatorCharacter);
						}
				}
			}
			catch (Exception e)
			{
				// The default timeout is restored on the failure path here and after the loop,
				// whatever the per-port queries left it at.
				streamInterface.IOTimeout = WCNTester_CommonSCPICommon._ioTimeoutDefault;
				throw new WCNCustomException("SaveIqTracesBlock() failed: " + e);
			}

			streamInterface.IOTimeout = WCNTester_CommonSCPICommon._ioTimeoutDefault;

			return valuesString;
		}


		/// <summary>
		/// Check for error queue
		/// </summary>
		public void CheckForListModeError(string scpiCommand)
		{
			// Reads one entry from the instrument error queue with a 5000 ms query timeout.
			string strErr = SendReceiveQuery(WCNTester_CommonSCPICommon._scpiForm == false ? ":OBVIRO:WLAN:ERR?" : ":OBVIRO:WLAN:ERRor?", 5000);
			// The error number is the text before the first comma. Example: "0,..." returns
			// quietly and "-222,..." throws. A reply with no comma makes `Substring` throw.
			string strErrNo = strErr.Substring(0, strErr.IndexOf(',')).Trim();
			// A number of "#" is treated the same as no error.
			if (strErrNo == "#") return;
			if (strErrNo != "0")
			{
				// Both the trace and the exception carry the raw error reply and the
				// caller-supplied command text, so the failing command can be identified.
				if (WCNTester_CommonSCPICommon._scpiTraceEnabled) System.Diagnostics.Trace.WriteLineIf(WCNTester_CommonSCPICommon._scpiTraceSwitch.TraceInfo, "[SCPI] CheckForError() failed: Instrument Error: " + strErr + ", '" + scpiCommand + "'"); // prints to VS output or DebugView
				throw new WCNCustomException(String.Format("CheckForError() failed: Instrument Error: " + strErr + ", '" + scpiCommand + "'"));
			}
		}

		/// <summary>
		/// Builds a list-mode configuration from per-segment parameters using the shared list
		/// helpers; the steps match `ConfigureScpiTxWlanList`. It clears the error queue, queries
		/// throughput, creates the builders, appends one segment per list entry, then sends the
		/// stream and returns its result.
		/// </summary>
		public long ConfigureScpiRxWlanList(List<ListWlan> listWlanParameter, List<ListWlanEnum> listWlanParameterEnum)
		{
			if (WCNTester_CommonSCPICommon._scpiTraceEnabled) System.Diagnostics.Trace.WriteLineIf(WCNTester_CommonSCPICommon._scpiTraceSwitch.TraceInfo, "[SCPI] ConfigureScpiRxWlanList(): called");

			ClearErrorQueue(":WLAN");

            double modeSetupDownLinkThroughputMbps; double modeSetupUpLinkThroughputMbps;
            TxWlanListCommandsQuery(out modeSetupDownLinkThroughputMbps, out modeSetupUpLinkThroughputMbps);

            StringBuilder listUser, txPowerPorts, testSelection, sensPMas, rateArray, freqArray, freq2Array, powArray, sweepCountArray, sweepTimeArray, metricTxArray, txWaveformArray, rxWaveformArray, lossCorrectionArray, metricRxArray, rxSensTypeArray, maskTableArray, maskLimitTableArray;
            TxWlanListCommandsConstructor(out listUser, out txPowerPorts, out testSelection, out sensPMas, out rateArray, out freqArray, out freq2Array, out powArray, out sweepCountArray, out sweepTimeArray, out metricTxArray, out txWaveformArray, out rxWaveformArray, out lossCorrectionArray, out metricRxArray, out rxSensTypeArray, out maskTableArray, out maskLimitTableArray);

			bool initDone = false;

            // should be number of entries, etc., not from MaskTotalCount(portMask)
            int numSegments = listWlanParameter.Count;

            // Both lists are indexed by the same x, so `listWlanParameterEnum` needs at least as
            // many entries as `listWlanParameter`.
            for (int x = 0; x < numSegments; x++)
            {
                TxWlanListCommandsAppendData(initDone, listWlanParameter[x].TestSelection, listWlanParameter[x].PortMask, listWlanParameterEnum[x].WlanRate, listWlanParameter[x].ChFreqHz, listWlanParameter[x].ChFreqHz2, listWlanParameter[x].PowerDbm, 
                                             listUser, txPowerPorts, testSelection, sensPMas, rateArray, freqArray, freq2Array, powArray, sweepCountArray, sweepTimeArray, metricTxArray, metricRxArray, rxSensTypeArray);

				// `initDone` is false only for the first segment, so the append helper can tell
				// the first segment from the ones after it.
				initDone = true;
			}

            StringBuilder os = new StringBuilder();

            // An empty builder is passed in, and the stream helper's return value becomes this
            // method's result.
            return TxWlanListConfigurationStream(numSegments, 
                                                 os, 
                                                 listUser, txPowerPorts, testSelection, sensPMas, rateArray, freqArray, freq2Array, powArray, sweepCountArray, sweepTimeArray, metricTxArray, txWaveformArray, rxWaveformArray, lossCorrectionArray, metricRxArray, rxSensTypeArray, maskTableArray, maskLimitTableArray);
		}


		/// <summary>
		/// Same steps and the same helpers as `ConfigureScpiRxWlanList`: clear the error queue,
		/// query, build, append per segment, then send.
		/// </summary>
		public long ConfigureScpiTxWlanList(	List<ListWlan> listWlanParameter, List<ListWlanEnum> listWlanParameterEnum)
		{
			if (WCNTester_CommonSCPICommon._scpiTraceEnabled) System.Diagnostics.Trace.WriteLineIf(WCNTester_CommonSCPICommon._scpiTraceSwitch.TraceInfo, "[SCPI] ConfigureScpiTxWlanList(): called");

			ClearErrorQueue(":WLAN");

            double modeSetupDownLinkThroughputMbps; double modeSetupUpLinkThroughputMbps;
            TxWlanListCommandsQuery(out modeSetupDownLinkThroughputMbps, out modeSetupUpLinkThroughputMbps);

            StringBuilder listUser, txPowerPorts, testSelection, sensPMas, rateArray, freqArray, freq2Array, powArray, sweepCountArray, sweepTimeArray, metricTxArray, txWaveformArray, rxWaveformArray, lossCorrectionArray, metricRxArray, rxSensTypeArray, maskTableArray, maskLimitTableArray;
            TxWlanListCommandsConstructor(out listUser, out txPowerPorts, out testSelection, out sensPMas, out rateArray, out freqArray, out freq2Array, out powArray, out sweepCountArray, out sweepTimeArray, out metricTxArray, out txWaveformArray, out rxWaveformArray, out lossCorrectionArray, out metricRxArray, out rxSensTypeArray, out maskTableArray, out maskLimitTableArray);

			bool initDone = false;

            // should be number of entries, etc., not from MaskTotalCount(portMask)
            int numSegments = listWlanParameter.Count;

			for (int x = 0; x < numSegments; x++)
			{
                TxWlanListCommandsAppendData(initDone, listWlanParameter[x].TestSelection, listWlanParameter[x].PortMask, listWlanParameterEnum[x].WlanRate, listWlanParameter[x].ChFreqHz, listWlanParameter[x].ChFreqHz2, listWlanParameter[x].PowerDbm,
                                             listUser, txPowerPorts, testSelection, sensPMas, rateArray, freqArray, freq2Array, powArray, sweepCountArray, sweepTimeArray, metricTxArray, metricRxArray, rxSensTypeArray);

				initDone = true;
			}

            StringBuilder os = new StringBuilder();

            return TxWlanListConfigurationStream(numSegments,
                                                 os,
                                                 listUser, txPowerPorts, testSelection, sensPMas, rateArray, freqArray, freq2Array, powArray, sweepCountArray, sweepTimeArray, metricTxArray, txWaveformArray, rxWaveformArray, lossCorrectionArray, metricRxArray, rxSensTypeArray, maskTableArray, maskLimitTableArray);
		}


		public void InitiateScpiRxWlanList()
		{
			if (WCNTester_CommonSCPICommon._scpiTraceEnabled) System.Diagnostics.Trace.WriteLineIf(WCNTester_CommonSCPICommon._scpiTraceSwitch.TraceInfo, "[SCPI] InitiateScpiRxWlanList(): called");

			try
			{
				// The Rx list runs on the source (`SOURce`) subsystem; the Tx list methods below
				// use the sense (`SENSe`) subsystem.
				SendCommand(new StringBuilder(WCNTester_CommonSCPICommon._scpiForm == false ? ":OBVIRO:WLAN:SOUR:LIST:SEGM:INIT" : ":OBVIRO:WLAN:SOURce:LIST:SEGMent:INITiate"));
			}
			catch (System.Exception e)
			{
				throw new WCNCustomException("InitiateScpiRxWlanList() failed: " + e);
			}
		}


		public void InitiateScpiRxWlanListConfigure()
		{
			if (WCNTester_CommonSCPICommon._scpiTraceEnabled) System.Diagnostics.Trace.WriteLineIf(WCNTester_CommonSCPICommon._scpiTraceSwitch.TraceInfo, "[SCPI] InitiateScpiRxWlanListConfigure(): called");

			try
			{
				// Starts the configure stage of the source list; the segment stage is started
				// separately by `InitiateScpiRxWlanList`.
				SendCommand(new StringBuilder(WCNTester_CommonSCPICommon._scpiForm == false ? ":OBVIRO:WLAN:SOUR:LIST:CONF:INIT" : ":OBVIRO:WLAN:SOURce:LIST:CONFigure:INITiate"));
			}
			catch (System.Exception e)
			{
				throw new WCNCustomException("InitiateScpiRxWlanListConfigure() failed: " + e);
			}
		}


		/// <summary>
		/// Configures the list:segment by: a) configure:list:configure sets-up the segments (section: new v1.28 scpi WLAN) and b) initiate:list:segment and c) fetch:list:segment
		/// </summary>
		public void InitiateScpiTxWlanList() // synchronize:list:segment but watch out for "-222" errors etc.
		{
			if (WCNTester_CommonSCPICommon._scpiTraceEnabled) System.Diagnostics.Trace.WriteLineIf(WCNTester_CommonSCPICommon._scpiTraceSwitch.TraceInfo, "[SCPI] InitiateScpiTxWlanList(): called");

			try
			{
				// Segment stage of the sense list; `InitiateScpiTxWlanListConfigure` starts the
				// configure stage of the same list.
				SendCommand(new StringBuilder(WCNTester_CommonSCPICommon._scpiForm == false ? ":OBVIRO:WLAN:SENS:LIST:SEGM:INIT" : ":OBVIRO:WLAN:SENSe:LIST:SEGMent:INITiate"));
			}
			catch (System.Exception e)
			{
				throw new WCNCustomException("InitiateScpiTxWlanList() failed: " + e);
			}
		}

		/// <summary>
		/// Configures the list:segment by: a) configure:list:configure sets-up the segments (section: new v1.28 scpi WLAN) and b) initiate:list:segment and c) fetch:list:segment
		/// </summary>
		public void InitiateScpiTxWlanListConfigure()
		{
			if (WCNTester_CommonSCPICommon._scpiTraceEnabled) System.Diagnostics.Trace.WriteLineIf(WCNTester_CommonSCPICommon._scpiTraceSwitch.TraceInfo, "[SCPI] InitiateScpiTxWlanListConfigure(): called");

			try
			{
				// Configure stage of the sense list; per the summary, it comes before the segment
				// initiate and the fetch.
				SendCommand(new StringBuilder(WCNTester_CommonSCPICommon._scpiForm == false ? ":OBVIRO:WLAN:SENS:LIST:CONF:INIT" : ":OBVIRO:WLAN:SENSe:LIST:CONFigure:INITiate"));
			}
			catch (System.Exception e)
			{
				throw new WCNCustomException("InitiateScpiTxWlanListConfigure() failed: " + e);
			}
		}


		/// <summary>
		/// Configures the list:segment by: a) configure:list:configure sets-up the segments (section: new v1.28 scpi WLAN) and b) initiate:list:segment and c) fetch:list:segment
		/// </summary>
		public void QueryScpiTxWlanList(uint[] segmentPortMask, out double[] evmDb, out double[] evmRateMbps, out double[] ampImbDb, out double[] phaseImbDeg, out double[] carrierFreqErrorPpm, out double[] symbolClockErrorPpm, out double[] loLeakageDbc, out double[] txPowerAvgDbm, out double[] marginsViolationPct)
		{
			if (WCNTester_CommonSCPICommon._scpiTraceEnabled) System.Diagnostics.Trace.WriteLineIf(WCNTester_CommonSCPICommon._scpiTraceSwitch.TraceInfo, "[SCPI] QueryScpiTxWlanList(): called");

			// Passes straight to the result helper with no try, so its exceptions reach the caller
			// without this method's name added.
			TxWlanListQueryResults(segmentPortMask, out evmDb, out evmRateMbps, out ampImbDb, out phaseImbDeg, out carrierFreqErrorPpm, out symbolClockErrorPpm, out loLeakageDbc, out txPowerAvgDbm, out marginsViolationPct);

		}


		public void CreatePathLossCorrectionTable(string correctionTableName, double[] frequencyHz, double[] pathLossDb)
		{
			if (WCNTester_CommonSCPICommon._scpiTraceEnabled) System.Diagnostics.Trace.WriteLineIf(WCNTester_CommonSCPICommon._scpiTraceSwitch.TraceInfo, "[SCPI] CreatePathLossCorrectionTable(): called");

			// The name is trimmed before the empty check, so a name of only spaces is rejected.
			if (correctionTableName != null) correctionTableName = correctionTableName.Trim();
			if (string.IsNullOrEmpty(correctionTableName)) throw new WCNCustomException("CreatePathLossCorrectionTable() failed: Correction Table name is null or empty");

			// Frequency and loss arrays pair up by index, so their lengths must match. Two empty
			// arrays pass, and the table gets a name but no points.
			if (frequencyHz == null || pathLossDb == null || !(frequencyHz.Length == pathLossDb.Length)) throw new WCNCustomException("CreatePathLossCorrectionTable() failed: Frequency array size does not equal the Path Loss array size");

			try
			{
				int x = frequencyHz.Length;
				StringBuilder os = new StringBuilder();
				// `_scpi2Cmw` takes precedence over `_scpiForm` and selects a different command
				// set for creating the table and adding points.
				if (_scpi2Cmw == true)
				{
					os.Append("CONFigure:BASE:FDCorrection:CTABle:CREate");
					os.Append(" '"); os.Append(correctionTableName); os.Append("'");
					os.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
					os.Append(":CONFigure:BASE:FDCorrection:CTABle:ADD");
                }
                else if (WCNTester_CommonSCPICommon._scpiForm == false)
                {
                    os.Append(":OBVIRO:WLAN:MMEM:STOR:CORR"); os.Append(" '"); os.Append(correctionTableName); os.Append("'");
                    os.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                    os.Append(":OBVIRO:WLAN:MMEM:ADD:CORR");
                }
                else
                {
                    os.Append(":OBVIRO:WLAN:MMEM:STORe:CORRection"); os.Append(" '"); os.Append(correctionTableName); os.Append("'");
                    os.Append(WCNTester_CommonSCPICommon._scpiConcatenationToken);
                    os.Append(":OBVIRO:WLAN:MMEM:ADD:CORRection");
                }

				// The table name is repeated as the first argument of the add command, ahead of
				// the point list.
				os.Append(" '"); os.Append(correctionTableName); os.Append("'");

				// Each point adds a frequency and a loss, each preceded by a comma. Example: name
				// T, frequency 2412000000 and loss 2 give " 'T',2412000000,2".
				for (int z = 0; z < x; z++)
				{
					os.Append(",");
					os.Append(frequencyHz[z]);
					os.Append(",");
					os.Append(pathLossDb[z]);
				}
				SendCommand(os);

			}
			catch (System.Exception e)
			{
				throw new WCNCustomException("CreatePathLossCorrectionTable() failed: " + e);
			}
		}


		/// <summary>
		/// Stores a named spectrum-mask limit table as pairs of carrier offset and upper limit in
		/// one command. The validation mirrors `CreatePathLossCorrectionTable`, but there is no
		/// `_scpi2Cmw` branch here.
		/// </summary>
		public void DefineMaskLimitsTable(string maskLimitTableName, double[] carrierOffsetFreqHz, double[] limitUpperdBr)
		{
			if (WCNTester_CommonSCPICommon._scpiTraceEnabled) System.Diagnostics.Trace.WriteLineIf(WCNTester_CommonSCPICommon._scpiTraceSwitch.TraceInfo, "[SCPI] DefineMaskLimitsTable(): called");

			if (maskLimitTableName != null) maskLimitTableName = maskLimitTableName.Trim();
			if (string.IsNullOrEmpty(maskLimitTableName)) throw new WCNCustomException("DefineMaskLimitsTable() failed: Limit Table name is null or empty");

			if (carrierOffsetFreqHz == null || limitUpperdBr == null || carrierOffsetFreqHz.Length != limitUpperdBr.Length) throw new WCNCustomException("DefineMaskLimitsTable() failed: Frequency array size does not equal the Limit array size");

			try
			{
				int x = carrierOffsetFreqHz.Length;
				StringBuilder os = new StringBuilder(WCNTester_CommonSCPICommon._scpiForm == false ? ":OBVIRO:WLAN:MEM:STOR:SMAS:LIM" : ":OBVIRO:WLAN:MEMory:STORe:SMASk:LIMit");

				os.Append(" '"); os.Append(maskLimitTableName); os.Append("'");

				// Offsets and limits pair up by index, each preceded by a comma, after the quoted
				// name.
				for (int z = 0; z < x; z++)
				{
					os.Append(",");
					os.Append(carrierOffsetFreqHz[z]);
					os.Append(",");
					os.Append(limitUpperdBr[z]);
				}
				SendCommand(os);
			}
			catch (System.Exception e)
			{
				throw new WCNCustomException("DefineMaskLimitsTable() failed: " + e);
			}

		}


		/// <summary>
		/// Reads the current sense port mask from the instrument, rejects a zero mask, and forwards
		/// the single method to the array overload with that mask. There is no try here, so parse
		/// or query failures are not rewrapped.
		/// </summary>
		public void SetDsssPeakEvmMeaurementMethod(DsssEvmMeasurementMethod method)
		{
			if (WCNTester_CommonSCPICommon._scpiTraceEnabled) System.Diagnostics.Trace.WriteLineIf(WCNTester_CommonSCPICommon._scpiTraceSwitch.TraceInfo, "[SCPI] SetDsssPeakEvmMeaurementMethod(): called");

			// NOTE: WLAN::SENSe:MODulation:DSSS:PEAK PMASK should really accept a port mask as a possible parameter over a single port
			// here I force a single port out of the current global port mask to work around this!

			// singular port mask from the global port mask
			uint port = CheckZeroMaskError(uint.Parse(SendReceiveQuery(WCNTester_CommonSCPICommon._scpiForm == false ? ":OBVIRO:WLAN:SENS:PMAS" + _scpiDutIndex + "?" : ":OBVIRO:WLAN:SENSe:PMASk" + _scpiDutIndex + "?", 5000), WCNTester_CommonSCPICommon._numberStyleInt, WCNTester_CommonSCPICommon._formatProvider));

			// The overload takes an array, so the single method is wrapped in a one-element array.
			DsssEvmMeasurementMethod[] theCall = new DsssEvmMeasurementMethod[1] { method };

			SetDsssPeakEvmMeaurementMethod(port, theCall);

		}


		/// <summary>
		/// Assigns a named path-loss table to a DUT index and RF port index for the source side.
		/// Both indices go through absolute value and then a floor of 1. Example: 0 becomes 1, -3
		/// becomes 3, and 2 stays 2.
		/// </summary>
		public void SetDutRxBlockerPathLossCorrectionTable(string correctionTableName, int dutIndex, int rfPortIndex)
		{
			if (WCNTester_CommonSCPICommon._scpiTraceEnabled) System.Diagnostics.Trace.WriteLineIf(WCNTester_CommonSCPICommon._scpiTraceSwitch.TraceInfo, "[SCPI] SetDutRxBlockerPathLossCorrectionTable(): called");

			try
			{
				if (correctionTableName != null) correctionTableName = correctionTableName.Trim();
				if (string.IsNullOrEmpty(correctionTableName)) throw new WCNCustomException("SetDutRxBlockerPathLossCorrectionTable() failed: Correction Table Name is null or empty");

				StringBuilder os = new StringBuilder(WCNTester_CommonSCPICommon._scpiForm == false ? ":OBVIRO:WLAN:SOUR:CORR " : ":OBVIRO:WLAN:SOURce:CORRection:LOSS ");
				// `Math.Abs(int.MinValue)` throws an `OverflowException`, which the catch wraps
				// like other failures.
				os.Append("'"); os.Append(correctionTableName); os.Append("',"); os.Append(Math.Max(Math.Abs(dutIndex), 1)); os.Append(","); os.Append(Math.Max(Math.Abs(rfPortIndex), 1));
				SendCommand(os);

			}
			catch (Exception e)
			{
				throw new WCNCustomException("SetDutRxBlockerPathLossCorrectionTable() failed: " + e);
			}
		}


	}

}
