/*
 * Builds and sends SCPI command strings that set up a tester's WLAN signal generator and analyzer
 * per DUT port, start generation and capture, and read back EVM and power results. Ports are
 * picked by a bit mask. Per-port arrays are sized to the mask's port count, and each set bit's
 * values are checked and sorted into standard-specific masks. Those masks decide which commands
 * join a single string, which is joined with the concatenation token and sent once. Each command
 * has a short and a long spelling chosen by _scpiForm, and _scpi2Cmw swaps in a different initiate
 * path or drops the generator setup. The EVM methods follow a fixed order: set the analyzer port
 * mask, build the methodology and estimation fragments, hand them to the single-user
 * configuration, start capture and fetch, then parse the results.
 */
namespace RALNOZA.TILib.WCNTester
{
    using System;
    using System.Linq;
    using System.Text;
    using System.Diagnostics;

    using RALNOZA.TILib.InterfaceDefinitions;

    public partial class WCNTester_CommonSCPIWLAN : WCNTester_CommonSCPICommon, IWCNTesterInterface_SCPI, IWCNTesterInterface_WLAN, IWCNTesterInterface_BT_WLAN, IWCNTester
    {
        /*** Public area ***/

        #region IWCNTesterInterface_WLAN Members

        /// <summary>
        /// Configures the port/chain mask for non-segmented WLAN VSG
        /// modulation, modulation coding schemes, and stream-count.
        /// This API does not support (nor return an error for)
        /// 802.11ax segmented preamble puncturing or
        /// start resource unit, start punctured subchannel bitmap, &
        /// stop subchannel index
        /// </summary>
        public void SetVsgModulationPortMask(int phyIdentifier, UInt32 dutPortMask, WLAN_STANDARD[] wlanStandard, double[] channelBandwidthMhz, UInt32[] channelPortBonding, int[] channelModulationCodingScheme, int[] channelStreamCount, int vsgSweepCount = 100)
        {
            // Tracing is gated twice: _scpiTraceEnabled decides whether to trace at all, and the
            // switch's TraceInfo level decides whether the line is actually written.
            if (_scpiTraceEnabled)
            {
                Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] SetVsgModulationPortMask(): called");
            }

            // The per-port defaults start as one-element arrays. FillArrayElements below sizes
            // them to the port count before the loops index them by bitIndex.
            double[] vsgPowerBackoff = { 0.8, };//dB
			int[] vsgTriggerDelay = { 0 };//samples

			bool[] idleTimeTrimEnable = { false };
			LINK_DIRECTION[] rfLinkDirection = new LINK_DIRECTION[1];
			PPDU_TYPE[] wlanPpduType = new PPDU_TYPE[1];
			FORWARD_ERROR_CORRECTION[] forwardErrorCorrection = new FORWARD_ERROR_CORRECTION[1];
			bool[] pEDUratingEnable = { false };

			// The value returned by CheckZeroMaskError replaces the caller's mask. Every later
			// step uses the returned value: the port count, the class masks, the bonding subset
			// test and the commands.
			dutPortMask = CheckZeroMaskError(dutPortMask);
			// numOfPorts bounds both loops, which test each bit index below it against
			// dutPortMask. That is why every array used in the loops is filled to this length
			// first.
			int numOfPorts = MaskTotalCount(dutPortMask);
			FillArrayElements(numOfPorts, ref wlanStandard, null);
			base.FillArrayElements(numOfPorts, ref channelBandwidthMhz, null);
			base.FillArrayElements(numOfPorts, ref channelPortBonding, null);
			base.FillArrayElements(numOfPorts, ref channelModulationCodingScheme, null);
			base.FillArrayElements(numOfPorts, ref channelStreamCount, null);
			base.FillArrayElements(numOfPorts, ref vsgPowerBackoff, null);
			base.FillArrayElements(numOfPorts, ref vsgTriggerDelay, 0);
			base.FillArrayElements(numOfPorts, ref idleTimeTrimEnable, null);
			FillArrayElements(numOfPorts, ref rfLinkDirection, null);
			FillArrayElements(numOfPorts, ref wlanPpduType, null);
			FillArrayElements(numOfPorts, ref forwardErrorCorrection, null);
			base.FillArrayElements(numOfPorts, ref pEDUratingEnable, null);

			double[] channelBandwidthHz = new double[numOfPorts];
			for (int bitIndex = 0; bitIndex < numOfPorts; bitIndex++)
			{
				// Example: 20 MHz becomes 2e7 Hz. The tests below compare the integer cast, so 10
				// MHz (1e7) and 5 MHz (5e6) match exactly.
				channelBandwidthHz[bitIndex] = channelBandwidthMhz[bitIndex] * 1e6;

				// Narrower channels get a larger backoff: 10 MHz sets 1.6 dB and 5 MHz sets 3.2 dB
				// for that port. Other widths keep whatever value the filled array already holds.
				if ((int)channelBandwidthHz[bitIndex] == 10000000)
				{
					vsgPowerBackoff[bitIndex] = 1.6;
				}
				if ((int)channelBandwidthHz[bitIndex] == 5000000)
				{
					vsgPowerBackoff[bitIndex] = 3.2;
				}

				//For WLAN-160 Bandwidth does not work for 11n,11AX
				CheckWlanBandwidthError(wlanStandard[bitIndex], channelBandwidthHz[bitIndex]);
				// Both checks run for every index below numOfPorts, including indexes whose bit is
				// clear in dutPortMask.
				CheckWaveformVsStreamCountError(wlanStandard[bitIndex], channelStreamCount[bitIndex]);
			}

			// channelBondType receives each port's standard text through
			// SetDefaultChannelWaveformValues and feeds the STAN command. channelBondMask collects
			// one combined mask per 80+80 port, packed from index 0 by jdx.
			string[] channelBondType = new string[numOfPorts];
			uint[] channelBondMask = new uint[numOfPorts];

			// Each class mask gets one bit per enabled port whose standard name marks it as CW,
			// 802.11b or legacy 802.11a. The masks later gate which MCS and NSS commands are
			// built.
			UInt32 cwPortMask = 0;
			UInt32 ofdmPortMask = 0;
			UInt32 spcPortMask = 0;

			UInt32 portBondPortMask = 0;
			UInt32 bitMask = 1;
			string strStandard;
			// modeMu is passed by reference into every port's SetDefaultChannelWaveformValues
			// call, so all ports share one flag.
			bool modeMu = false;
			int jdx = 0;
			for (int bitIndex = 0; bitIndex < numOfPorts; bitIndex++)
			{
				// This runs for every index, enabled or not. Through ref it may rewrite the port's
				// bandwidth, MCS, stream count, backoff, trigger delay and other values in place,
				// so the command arrays below carry the adjusted values.
				SetDefaultChannelWaveformValues(wlanStandard[bitIndex],
												ref channelBondType[bitIndex],
												ref channelBandwidthHz[bitIndex],
												ref channelModulationCodingScheme[bitIndex],
												ref channelStreamCount[bitIndex],
												ref vsgPowerBackoff[bitIndex],
												ref vsgTriggerDelay[bitIndex],
												ref idleTimeTrimEnable[bitIndex],
												ref forwardErrorCorrection[bitIndex],
												ref pEDUratingEnable[bitIndex],
												ref modeMu);
				
				// Only ports set in the mask are classified and bond-checked. Example: mask 0x5
				// handles indexes 0 and 2 and skips index 1.
				if (((dutPortMask >> bitIndex) & 1) != 0)
				{
					strStandard = wlanStandard[bitIndex].ToString().ToUpper();

					if (strStandard.Contains("CW"))
						cwPortMask |= (uint)bitMask << bitIndex;
					if (strStandard.Contains("11B_"))
						spcPortMask |= (uint)bitMask << bitIndex;
					// The 11A test needs 11A standing alone or followed directly by an underscore.
					// Names where 11A is followed by other letters therefore do not land in the
					// OFDM mask.
					if (strStandard.Equals("11A") || strStandard.Contains("11A_"))
						ofdmPortMask |= (uint)bitMask << bitIndex;

					// An 80+80 port needs a bonded partner. The port's own bit OR'd with its
					// bonding mask must hold at least two ports, and the bonding mask must lie
					// inside dutPortMask.
					if (strStandard.Contains("80P80"))
					{
						if (channelPortBonding[bitIndex] == 0)
						{
							throw new WCNCustomException("SetVsgModulationPortMask() failed: the 80+80 rate must specify the port-bonding for port-mask " + ((uint)bitMask << bitIndex));
						}

						// Example: port index 0 with bonding 0x2 gives 0x1|0x2 = 0x3, two ports,
						// so it is accepted. Bonding 0x1 on the same port gives 0x1, one port, so
						// the call throws.
						int numOfBondPorts = MaskActiveCount((uint)((uint)bitMask << bitIndex) | channelPortBonding[bitIndex]);
						if (numOfBondPorts < 2)
						{
							throw new WCNCustomException("SetVsgModulationPortMask() failed: the 80+80 rate must use TWO bonded ports; port-mask " + ((uint)bitMask << bitIndex) + " port-bonding (" + ((uint)((uint)bitMask << bitIndex) | channelPortBonding[bitIndex]) + ") is NOT two bonded ports");
						}
						// Example: dutPortMask 0x1 with bonding 0x2 gives 0x1 & 0x2 = 0, which is
						// not 0x2, so the call throws.
						if ((dutPortMask & channelPortBonding[bitIndex]) != channelPortBonding[bitIndex])
						{
							throw new WCNCustomException("SetVsgModulationPortMask() failed: the 80+80 rate portBonding (" + channelPortBonding[bitIndex] + ") is NOT a subset of port mask (" + dutPortMask + ")");
						}
						// portBondPortMask marks which ports carry PBON values.
						// channelBondMask[jdx] holds the matching combined mask, for example 0x3
						// from the case above.
						portBondPortMask |= (uint)bitMask << bitIndex;

						channelBondMask[jdx++] = (uint)bitMask << bitIndex | channelPortBonding[bitIndex];
					}
				}
			}

			//Mask Selection
			SetVsgPortMask(dutPortMask, ":WLAN");

			// All setup commands are collected into one string joined by _scpiConcatenationToken
			// and sent in one call at the end.
			StringBuilder scpiCommand = new StringBuilder();

			#region Setup
			// When _scpi2Cmw is set, this whole block is skipped and the builder stays empty. No
			// setup command is then sent; only the configuration flags below are updated.
			if (!_scpi2Cmw)
			{
				// _scpiForm picks the spelling: short mnemonics suffixed with _scpiPmas, or long
				// mnemonics with :PMASk plus _scpiDutIndex. Both branches build the same command
				// sequence.
				if (!_scpiForm)
				{
					scpiCommand.Append(":OBVIRO:WLAN:SOUR:PAR:STAN" + _scpiPmas + " ");
					AppendBitMaskTextParameters(scpiCommand, dutPortMask, channelBondType);

					scpiCommand.Append(_scpiConcatenationToken);
					scpiCommand.Append(":OBVIRO:WLAN:SOUR:FREQ:BWID" + _scpiPmas + " ");
					AppendBitMaskParameters(scpiCommand, dutPortMask, channelBandwidthHz);

					scpiCommand.Append(_scpiConcatenationToken);
					// PBON is emitted only when at least one 80+80 port passed the bonding checks
					// above.
					if (portBondPortMask != 0)
					{
						scpiCommand.Append(":OBVIRO:WLAN:SOUR:PBON" + _scpiPmas + " ");
						AppendActiveMaskParameters(scpiCommand, portBondPortMask, channelBondMask);

						scpiCommand.Append(_scpiConcatenationToken);
					}

					//CW ports get neither MCS nor NSS; 802.11a/b ports get no MCS
					if (cwPortMask == 0)
					{
						// These tests look at whole masks, not single ports. One CW port drops MCS
						// and NSS for every port in dutPortMask, and one 11b or 11a port drops MCS
						// for every port.
						if (spcPortMask == 0 && ofdmPortMask == 0)
						{
							scpiCommand.Append(":OBVIRO:WLAN:SOUR:MCS" + _scpiPmas + " ");
							AppendBitMaskParameters(scpiCommand, dutPortMask, channelModulationCodingScheme);

							scpiCommand.Append(_scpiConcatenationToken);
						}
						scpiCommand.Append(":OBVIRO:WLAN:SOUR:NSS" + _scpiPmas + " ");
						AppendBitMaskParameters(scpiCommand, dutPortMask, channelStreamCount);

						scpiCommand.Append(_scpiConcatenationToken);
					}
				}
				else
				{
					scpiCommand.Append(":OBVIRO:WLAN:SOURce:PARameters:STANdard:PMASk" + _scpiDutIndex + " ");
					AppendBitMaskTextParameters(scpiCommand, dutPortMask, channelBondType);

					scpiCommand.Append(_scpiConcatenationToken);
					scpiCommand.Append(":OBVIRO:WLAN:SOURce:FREQuency:BWIDth:PMASk" + _scpiDutIndex + " ");
					AppendBitMaskParameters(scpiCommand, dutPortMask, channelBandwidthHz);

					scpiCommand.Append(_scpiConcatenationToken);
					if (portBondPortMask != 0)
					{
						scpiCommand.Append(":OBVIRO:WLAN:SOURce:PBONd:PMASk" + _scpiDutIndex + " ");
						AppendActiveMaskParameters(scpiCommand, portBondPortMask, channelBondMask);

						scpiCommand.Append(_scpiConcatenationToken);
					}

					//CW ports get neither MCS nor NSS; 802.11a/b ports get no MCS
					if (cwPortMask == 0)
					{
						if (spcPortMask == 0 && ofdmPortMask == 0)
						{
							scpiCommand.Append(":OBVIRO:WLAN:SOURce:FBWidth:MCS:PMASk" + _scpiDutIndex + " ");
							AppendBitMaskParameters(scpiCommand, dutPortMask, channelModulationCodingScheme);

							scpiCommand.Append(_scpiConcatenationToken);
						}
						scpiCommand.Append(":OBVIRO:WLAN:SOURce:FBWidth:NSS:PMASk" + _scpiDutIndex + " ");
						AppendBitMaskParameters(scpiCommand, dutPortMask, channelStreamCount);

						scpiCommand.Append(_scpiConcatenationToken);
					}
				}

				// A sweep count of 0 selects continuous play: trigger type CONT, with both ARB
				// state and source state set from the port mask. Any other count selects a single
				// trigger with that sweep count, ARB state set from the mask, and the source state
				// parameter sent as 0 for each port.
				if (!_scpiForm)
				{
					if (vsgSweepCount == 0)
					{
						scpiCommand.Append(":OBVIRO:WLAN:SOUR:TRIG:TYPE" + _scpiPmas + " ");
						AppendBitMaskParameters(scpiCommand, dutPortMask, "CONT");
						scpiCommand.Append(_scpiConcatenationToken);

						scpiCommand.Append(":OBVIRO:WLAN:SOUR:ARB:STAT" + _scpiPmas + " ");
						AppendBitMaskStateMask(scpiCommand, dutPortMask, dutPortMask);
						scpiCommand.Append(_scpiConcatenationToken);
						scpiCommand.Append(":OBVIRO:WLAN:SOUR:STAT" + _scpiPmas + " ");
						AppendBitMaskStateMask(scpiCommand, dutPortMask, dutPortMask);
					}
					else
					{
						scpiCommand.Append(":OBVIRO:WLAN:SOUR:TRIG:TYPE" + _scpiPmas + " ");
						AppendBitMaskParameters(scpiCommand, dutPortMask, "SING");
						scpiCommand.Append(_scpiConcatenationToken);

						scpiCommand.Append(":OBVIRO:WLAN:SOUR:SWE:COUN" + _scpiPmas + " ");
						AppendBitMaskParameters(scpiCommand, dutPortMask, vsgSweepCount);
						scpiCommand.Append(_scpiConcatenationToken);

						scpiCommand.Append(":OBVIRO:WLAN:SOUR:ARB:STAT" + _scpiPmas + " ");
						AppendBitMaskStateMask(scpiCommand, dutPortMask, dutPortMask);
						scpiCommand.Append(_scpiConcatenationToken);
						scpiCommand.Append(":OBVIRO:WLAN:SOUR:STAT" + _scpiPmas + " ");
						AppendBitMaskParameters(scpiCommand, dutPortMask, 0);
					}
				}
				else
				{
					// Long-form spelling of the same trigger, sweep and state selection, keyed on
					// the same vsgSweepCount test.
					if (vsgSweepCount == 0)
					{
						scpiCommand.Append(":OBVIRO:WLAN:SOURce:TRIGger:TYPE:PMASk" + _scpiDutIndex + " ");
						AppendBitMaskParameters(scpiCommand, dutPortMask, "CONTinuous");
						scpiCommand.Append(_scpiConcatenationToken);

						scpiCommand.Append(":OBVIRO:WLAN:SOURce:ARB:STATe:PMASk" + _scpiDutIndex + " ");
						AppendBitMaskStateMask(scpiCommand, dutPortMask, dutPortMask);
						scpiCommand.Append(_scpiConcatenationToken);
						scpiCommand.Append(":OBVIRO:WLAN:SOURce:STATe:PMASk" + _scpiDutIndex + " ");
						AppendBitMaskStateMask(scpiCommand, dutPortMask, dutPortMask);
					}
					else
					{
						scpiCommand.Append(":OBVIRO:WLAN:SOURce:TRIGger:TYPE:PMASk" + _scpiDutIndex + " ");
						AppendBitMaskParameters(scpiCommand, dutPortMask, "SINGle");
						scpiCommand.Append(_scpiConcatenationToken);

						scpiCommand.Append(":OBVIRO:WLAN:SOURce:SWEep:COUNt:PMASk" + _scpiDutIndex + " ");
						AppendBitMaskParameters(scpiCommand, dutPortMask, vsgSweepCount);
						scpiCommand.Append(_scpiConcatenationToken);

						scpiCommand.Append(":OBVIRO:WLAN:SOURce:ARB:STATe:PMASk" + _scpiDutIndex + " ");
						AppendBitMaskStateMask(scpiCommand, dutPortMask, dutPortMask);
						scpiCommand.Append(_scpiConcatenationToken);
						scpiCommand.Append(":OBVIRO:WLAN:SOURce:STATe:PMASk" + _scpiDutIndex + " ");
						AppendBitMaskParameters(scpiCommand, dutPortMask, 0);
					}
				}
			}
			#endregion Setup

			// Both Rx validity flags for this phy are cleared before sending, and only the
			// configuration flag is set again after SendCommand returns. If sending throws, both
			// stay false; validMeasurementRx stays false either way.
			WlanConfigurationParameters.validConfigurationRx[phyIdentifier] = false;
			WlanConfigurationParameters.validMeasurementRx[phyIdentifier] = false;

			// The length test skips sending when the _scpi2Cmw path built no setup text.
			if (scpiCommand.Length > 0)
			{
				SendCommand(scpiCommand);
			}


			WlanConfigurationParameters.validConfigurationRx[phyIdentifier] = true;
        }

        #region TKT-219 Wi-Fi - f_WLAN_MAC_ADDRESS_IGBIT
        /// <summary>
        /// Sends one IgBit value to every port in dutPortMask with a single MIGR command.
        /// </summary>
        public void SetWlanMacAddressIgBit(uint dutPortMask, bool IgBit = true)
        {
            if (_scpiTraceEnabled)
            {
                Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] SetWlanMacAddressIgBit(): called");
            }
            try
            {
                StringBuilder scpiCommand = new StringBuilder();

                // The short form sends 1 or 0 and the long form sends ON or OFF; the same value
                // goes to each port in the mask.
                if (!_scpiForm)
                {
                    int macIgBit = IgBit ? 1 : 0;
                    scpiCommand.Append(":OBVIRO:WLAN:SOUR:MIGR" + _scpiPmas + " ");
                    AppendBitMaskParameters(scpiCommand, dutPortMask, macIgBit);
                }
                else
                {
                    string macIgBit = IgBit ? "ON" : "OFF";
                    scpiCommand.Append(":OBVIRO:WLAN:SOURce:MIGRoup" + _scpiDutIndex + " ");
                    AppendBitMaskParameters(scpiCommand, dutPortMask, macIgBit);
                }
                SendCommand(scpiCommand);
            }
            catch (System.Exception exc)
            {
                // Any failure, including a WCNCustomException thrown by a helper, is rewrapped
                // with the inner exception's full text.
                throw new WCNCustomException("SetWlanMacAddressIgBit() failed: " + exc);
            }
        }
        #endregion

        /// <summary>
        /// The capture time goes to the ports currently enabled on the instrument. The VSA port
        /// mask is queried first rather than taken from the caller.
        /// </summary>
        public void VSASetCaptureTime(double captureTimeMsec)
        {
			if (_scpiTraceEnabled)
			{
				Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] VSASetCaptureTime(): called");
			}

			string scpiCommand = !_scpiForm ? ":OBVIRO:WLAN:SENS:PMAS" + _scpiPmas + "?" : ":OBVIRO:WLAN:SENSe:PMASk" + _scpiDutIndex + "?";
			// The reply is parsed as an unsigned integer using the class's integer number style
			// and format provider. A reply that is not a number makes UInt32.Parse throw.
			UInt32 dutPortMask = UInt32.Parse(SendReceiveQuery(scpiCommand, 5000), _numberStyleInt, _formatProvider);

			// The single capture time is wrapped in a one-element array and handed to
			// SetVsaCaptureTime together with the queried mask.
			double[] captureTimemSec = { captureTimeMsec };

			SetVsaCaptureTime(dutPortMask, captureTimemSec);
        }

        /// <summary>
        /// Starts a VSA capture and fetch, either for the listed DUT indexes or as a broadcast. It
        /// then blocks until the instrument reports completion or the read-trace timeout runs out.
        /// </summary>
        public void VsaInitiateDutIndexList(params int[] dutIndexes)
        {
            if (_scpiTraceEnabled)
            {
                Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] VsaInitiateDutIndexList(): called");
            }

            #region CheckParameters
            // A null or empty argument throws before any command is built.
            if (dutIndexes == null || dutIndexes.Length == 0)
            {
                throw new WCNCustomException("VsaInitiateDutIndexList() failed: NO DUT Index");
            }
            #endregion CheckParameters

            // Duplicates are removed so each index appears only once in the list built below.
            dutIndexes = RemoveDuplicateElements(dutIndexes);

            int numOfDutIndexes = dutIndexes.Length;

            //Store Command
            StringBuilder scpiCommand = new StringBuilder();


            bool VsaInitiateSeq = true;


            //if index=0 only contains, broadcsating mask is same DUT initiate
            if (numOfDutIndexes != 1 || dutIndexes[0] != 0)
            {
                // Only positive indexes enter the list; zero and negatives are dropped. Example:
                // {0, 2, 3} gives "2,3".
                bool found = false;
                string separator = ",";
                StringBuilder dutIndexList = new StringBuilder();

                for (int idx = 0; idx < numOfDutIndexes; idx++)
                {
                    if (dutIndexes[idx] > 0)
                    {
                        if (found)
                        {
                            dutIndexList.Append(separator);
                        }
                        else
                        {
                            found = true;
                        }
                        dutIndexList.Append(dutIndexes[idx]);
                    }
                }

                // Example for {2, 3} in short form: SENS:INIT (@2,3), the concatenation token,
                // then FETC (@2,3). If no positive index was found, VsaInitiateSeq stays true and
                // the broadcast form below is used instead.
                if (!_scpi2Cmw)
                {
                    if (found)
                    {
                        VsaInitiateSeq = false;

                        //WLAN-YOUR-REMOTE-GUIDE for CMW500:  (:SENSe:)[:WLAN]:INITiate [(@<index>)][,(@<index>)]
                        scpiCommand.Append((!_scpiForm ? ":OBVIRO:WLAN:SENS:INIT (@" : ":OBVIRO:WLAN:SENSe:INITiate (@"));
                        scpiCommand.Append(dutIndexList);
                        scpiCommand.Append(")");
                        scpiCommand.Append(_scpiConcatenationToken);

                        found = false;

                        //WLAN-YOUR-REMOTE-GUIDE for CMW500: (:SENSe:)[:WLAN]:FETCh? [(@<index>)][,(@<index>)]
                        scpiCommand.Append((!_scpiForm ? ":OBVIRO:WLAN:FETC (@" : ":OBVIRO:WLAN:FETCh (@"));
                        scpiCommand.Append(dutIndexList);
                        scpiCommand.Append(")");
                    }
                }
            }

            // Without an index list, a broadcast INIT then FETC is sent. In _scpi2Cmw mode the
            // index list is ignored and a single MEAS1 MEValuation initiate is sent instead.
            if (!_scpi2Cmw)
            {
                if (VsaInitiateSeq == true)
                {
                    scpiCommand.Append((!_scpiForm ? ":OBVIRO:WLAN:SENS:INIT" : ":OBVIRO:WLAN:SENSe:INITiate"));
                    scpiCommand.Append(_scpiConcatenationToken);
                    scpiCommand.Append((!_scpiForm ? ":OBVIRO:WLAN:FETC" : ":OBVIRO:WLAN:FETCh"));
                }
            }
			else
			{
                scpiCommand.Append(":INITiate:WLAN:MEAS1:MEValuation");
			}
			// The longer read-trace timeout is in force only for the blocking wait, which also
			// takes that timeout in milliseconds. The default timeout is restored on both the
			// timeout path and the success path.
			streamInterface.IOTimeout = _ioTimeoutReadTrace;

			if(!BlockReturnUntilOperationCompleted(scpiCommand, (long)_ioTimeoutReadTrace.TotalMilliseconds, 250, ":WLAN"))
			{
				streamInterface.IOTimeout = _ioTimeoutDefault;
				throw new WCNCustomException("VsaInitiateDutIndexList() failed: timeout");
			}
			streamInterface.IOTimeout = _ioTimeoutDefault;
        }

        /// <summary>
        /// Passes the mask, the enable flag and the frame count straight to SetVsgRfEnable with the
        /// :WLAN subsystem prefix.
        /// </summary>
        public void VsgEnableRfPortMask(uint dutPortMask, bool rfEnable, int numOfFramesZeroForContinuous)
        {
            SetVsgRfEnable(dutPortMask, rfEnable, numOfFramesZeroForContinuous, ":WLAN");
        }

        /// <summary>
        /// Uses the same index-list handling as VsaInitiateDutIndexList, but sends only the source
        /// INIT command. There is no fetch, no _scpi2Cmw alternative and no wait for completion.
        /// </summary>
        public void VsgInitiateDutIndexList(params int[] dutIndexes)
        {
            if (_scpiTraceEnabled)
            {
                Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] VsgInitiateDutIndexList(): called");
            }

            #region CheckParameters
            if (dutIndexes == null || dutIndexes.Length == 0)
            {
                throw new WCNCustomException("InitiateVsgDutIndexList() failed: NO DUT Index");
            }
            #endregion CheckParameters

            dutIndexes = RemoveDuplicateElements(dutIndexes);

            int numOfDutIndexes = dutIndexes.Length;

            //Store Command
            StringBuilder scpiCommand = new StringBuilder();

            bool VsgInitiateSeq = true;

            //if index=0 only contains, broadcsating mask is same DUT initiate

            if (numOfDutIndexes != 1 || dutIndexes[0] != 0)
            {
                bool found = false;
                string separator = ",";
                StringBuilder dutIndexList = new StringBuilder();

                for (int idx = 0; idx < numOfDutIndexes; idx++)
                {
                    if (dutIndexes[idx] > 0)
                    {
                        if (found)
                        {
                            dutIndexList.Append(separator);
                        }
                        else
                        {
                            found = true;
                        }
                        dutIndexList.Append(dutIndexes[idx]);
                    }
                }

                // With no positive index in the list, the broadcast INIT below is sent instead.
                if (found)
                {
                    VsgInitiateSeq = false;

                    //WLAN-YOUR-REMOTE-GUIDE for CMW500:  [:WLAN]:SOURce:INITiate [(@<index>)][,(@<index>)]
                    scpiCommand.Append((!_scpiForm ? ":OBVIRO:WLAN:SOUR:INIT (@" : ":OBVIRO:WLAN:SOURce:INITiate (@"));
                    scpiCommand.Append(dutIndexList);
                    scpiCommand.Append(")");
                }
            }

            if (VsgInitiateSeq == true)
            {
                scpiCommand.Append((!_scpiForm ? ":OBVIRO:WLAN:SOUR:INIT" : ":OBVIRO:WLAN:SOURce:INITiate"));
            }

            SendCommand(scpiCommand);
        }

        public void VSGSet(double frequencyMHz, double signalLeveldBm)
        {
            // Both VSGSet overloads throw on every call; callers have to use the VsgSetPortMask
            // overloads.
            throw new WCNCustomException("The SCPI protocol does not support VSGSet().  Please use VsgSetPortMask()");
        }

		public void VSGSet(double channelFreqMhz, double[] signalLeveldBm)
		{
			throw new WCNCustomException("The SCPI protocol does not support VSGSet().  Please use VsgSetPortMask()");
		}

        /// <summary>
        /// The frequency is converted from MHz to Hz before SetVsgFreqLevel; for example, 2412 MHz
        /// becomes 2.412e9 Hz. The frequency and the level each go in as one-element arrays.
        /// </summary>
        public void VsgSetPortMask(UInt32 dutPortMask, double frequencyMHz, double signalLeveldBm)
        {
            double[] VsgFrequencyHz = { frequencyMHz * 1e6 };
            double[] VsgLevelDbm = { signalLeveldBm };

            SetVsgFreqLevel(dutPortMask, VsgFrequencyHz, VsgLevelDbm, ":WLAN");
        }

        /// <summary>
        /// One converted frequency is used for all ports, with the level array passed through
        /// unchanged.
        /// </summary>
        public void VsgSetPortMask(UInt32 dutPortMask, double frequencyMHz, double[] signalLeveldBm)
        {
            double[] VsgFrequencyHz = { frequencyMHz * 1e6 };

            SetVsgFreqLevel(dutPortMask, VsgFrequencyHz, signalLeveldBm, ":WLAN");
        }

        public void VsgSetPortMask(UInt32 dutPortMask, double[] frequencyMHz, double[] signalLeveldBm)
        {
            // A null frequency array becomes an empty Hz array rather than throwing here.
            // Otherwise each element is scaled by 1e6.
            int numOfPorts = frequencyMHz == null ? 0 : frequencyMHz.Length;
            double[] VsgFrequencyHz = new double[numOfPorts];

            for (int i = 0; i < numOfPorts; i++)
            {
                VsgFrequencyHz[i] = frequencyMHz[i] * 1e6;
            }

            SetVsgFreqLevel(dutPortMask, VsgFrequencyHz, signalLeveldBm, ":WLAN");
        }

		/// <summary>
		/// The ChainMask value is cast directly to the port-mask bits for the reset.
		/// </summary>
		public void WlanVsaReset(ChainMask dutChainMask)
		{
			VsaReset((uint)dutChainMask, ":WLAN");
		}

		public void WlanVsgReset(ChainMask dutChainMask)
		{
			VsgReset((uint)dutChainMask, ":WLAN");
		}

        /// <summary>
        /// Measures the EVM and average power (only the sum of the ports is supported) from the preconfigured portMask.
        /// </summary>
        /// <param name="dutPortMask">..</param>
        /// <param name="rate">[] of WLAN_RATE</param>
        /// <param name="portBonding"> must be zero for non-80+80 PPDUs</param>
        /// <param name="channelFreqHz">Non-80+80 operating center frequency; for 80+80 both Rx operating frequencies must be populated</param>
        /// <param name="powerLevelDbm">Non-80+80 expected RF input power (approximate). The power is measured for the sum of the non-80+80 ports configured. For 80+80 the second powerLevelDbm must be populated.
		/// OBVIRO: 2017-03-24: for non-80+80: if(powerLevelDbm > -30) then powerLevelDbm = powerLevelDbm - PreFilterLoss - PreAmpGain. The OBVIRO test-suite uses PreFilterLoss = 0.21 dB; PreAmpGain = 26 dB
        ///                   for 80+80: the power-levels for both receive ports can be different; set powerLevelDbm[0] and powerLevelDbm[1] </param>
        /// <param name="vsaTriggerLevelOffsetDbr">non-80+80 trigger-level offset; 0 is a valid value</param>
        /// <param name="vsaAverages">non-80+80 averages; 1 is a valid value</param>
        /// <param name="chEstimationMethod">Valid for active masks</param>
        /// <param name="evmType">MIMO chain evm or stream evm; the values are {the composite master mask, each port[0]..port[n-1]}</param>
        /// <param name="evmDb">.</param>
        /// <param name="evmRateMbps">.</param>
        /// <param name="avgTxPowerDbm">.</param>
        public void TxMeasureEvm(UInt32 dutPortMask,
                                WLAN_RATE[] rate, UInt32[] portBonding, double[] channelFreqHz, double[] powerLevelDbm,
                                double[] vsaTriggerLevelOffsetDbr, int[] vsaAverages, ChannelEstimationOption[] chEstimationMethod,
									   ChainOrStream[] evmType, out double[] evmDb, out double[] evmRateMbps, out double[] avgTxPowerDbm)
        {
            if (_scpiTraceEnabled)
            {
                Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] TxMeasureEvm(): called");
            }

            try
            {
                #region QC803
                // The rate array is sized to the port count and the bandwidth suffix pair is
                // chosen before any instrument command is sent.
                int numOfPorts = MaskTotalCount(dutPortMask);
                FillArrayElements(numOfPorts, ref rate, null);

                // bandWidthSel holds a short-form and a long-form suffix. It is empty by default
                // and switches to the FBW pair if any enabled port's rate name contains AX. The
                // same pair goes to the estimation setup, the VSA setup and the result parsing, so
                // all of them use matching command paths.
                string[] bandWidthSel = {"", "" };

                if (rate.Length < numOfPorts)
                {
                    FillArrayElements(numOfPorts, ref rate, null);
                }

                for (int i = 0; i < numOfPorts; i++)
                {
                    if (((dutPortMask >> i) & 1) != 0 && (rate[i].ToString().Contains("AX")))
					{
                        bandWidthSel = new string[]{":FBW", ":FBWidth" };
                    } 
                }

				CheckZeroMaskError(dutPortMask);

                SetVsaPortMask(dutPortMask, ":WLAN");

                #region PER-MHZ && TX-MASK
                // The per-MHz and mask builder and the scalar builder are filled separately. Both
                // are then handed to ConfigureVsaWlanSingleUserMeasurement along with the rest of
                // the VSA parameters.
                StringBuilder scpiCommandPerMHz = new StringBuilder();

                //// [:WLAN]:MEASurement<instance>:TRACe:SEMask:MASK | EMASk 
                //// [:WLAN]:MEASurement<instance>:TRACe:PERMhz <Span>
                AppendWlanTestMethodologyConfiguration( scpiCommandPerMHz, dutPortMask, true, true, false, null);

                #endregion

                #region SCALAR-METRICS-CONFIG
                // The CFO method follows only the first channel-estimation entry.
                // fullpacketEstimate there gives a full-packet CFO estimate; anything else gives
                // preamble-only. A null or empty chEstimationMethod fails here and is rewrapped
                // below.
                CfoEstimationOption[] cfoEstimationOptions = { (CfoEstimationOption)((chEstimationMethod[0] == ChannelEstimationOption.fullpacketEstimate) ? CfoEstimationOption.fullpacketEstimate : CfoEstimationOption.preambleOnly) };
				StringBuilder scpiCommandScalar = new StringBuilder();

                // [:WLAN]:MEASurement<instance>:ESTimation:CHANnel <EstMethod>, <CfoMethod>
                AppendWlanEstimationMethodsConfiguration(scpiCommandScalar, dutPortMask, chEstimationMethod, cfoEstimationOptions, bandWidthSel);
                #endregion

                #region CONNECTOR/VSA-CONFIGURATION
                // A single default-valued power class is passed on; this method takes no power
                // class from the caller.
                WLAN_P_TRANSMIT_POWER_CLASS[] transmitPowerClass = new WLAN_P_TRANSMIT_POWER_CLASS[1];

                // [:WLAN]:MEASurement<instance>[:STANdalone]:APPLy:SACapture:COMPound [<Path>], [<FileName>], [<ChainMask>], [<Standard>], [<Bandwidth>], [<Duration>], [<Level>], [<UserInput>], [<TxCount>], [<Pclass>]
                // [:WLAN]:MEASurement<instance>[:STANdalone]:APPLy:SACapture[:DEFault] [<Path>], [<FileName>], [<ChainMask>], [<Standard>], [<Bandwidth>],[<Duration>], [<Level>], [<UserInput>], [<TxCount>], [<Pclass>]
                // [:WLAN]:MEASurement<instance>:EVM:POWer[:AVERage]? 	<MinReliab>,<TimeoutMs>[, <StatisticCount>] 	Response data [<Overshoot>, [<MinPower>,] <AvgPower , [<MaxPower>,] <FrameCount>, ReliabilityArea>]*
                // [:WLAN]:MEASurement<instance>:EVM:RATE? 	<MinReliab>,<TimeoutMs>[, <StatisticCount>] 	Response data <InstZero>, <StatZero> and [<Rate0>, [<MRate0>,] <ARate0>, [<MRate0>,] <FrameCount0>, <ReliabilityArea0> {, <InstN>, <StatN>,  [<RateN>, <MRateN>,] <ARateN>, [<MRateN>,] <FrameCountN>, <ReliabilityAreaN>}*] or 	Track data <InstZero> and [<Track0>, <FrameCount0> {, <InstN>, [<TrackN>, <FrameCountN>]*] 
                // [:WLAN]:MEASurement<instance>:EVM:SCALars? 	<MinReliab>,<TimeoutMs>[, <StatisticCount>] * 	Response data <InstZero>, <StatZero> and [<EvmRms0>, <EvmMax0>, <PhCmpErr0>, <CfoErr0>, <ClkErr0>, [<EvmRms15>]*, <EvmMax15>, <FrameCount0>,<ReliabilityArea0> {, <InstN>, <StatN>,  [<EvmRmsN,0> .... <EvmRmsN,15>, <EvmMax15>, <FrameCountN>, <ReliabilityAreaN>}*]
                ConfigureVsaWlanSingleUserMeasurement(scpiCommandPerMHz, scpiCommandScalar, dutPortMask, rate, portBonding, channelFreqHz, powerLevelDbm, vsaTriggerLevelOffsetDbr, vsaAverages, transmitPowerClass, bandWidthSel, new double[] { });
                #endregion

                // Capture is started only after all configuration has been built, and the results
                // are read after it returns.
                InitiateFetchVsaData();
				GetEvmPowerAvg(evmType, out evmDb, out evmRateMbps, out avgTxPowerDbm, bandWidthSel);
                #endregion
            }
            catch (System.Exception exc)
            {
                // Any failure is rewrapped with the inner exception's full text, so a
                // WCNCustomException from a helper ends up nested inside a new one.
                throw new WCNCustomException("TxMeasureEvm() failed: " + exc);
            }
        }

        /// <summary>
        /// Measures the EVM and average power (only the sum of the ports is supported) from the preconfigured portMask.
        /// </summary>
        /// <param name="dutPortMask">..</param>
        /// <param name="rate">[] of WLAN_RATE</param>
        /// <param name="portBonding"> must be zero for non-80+80 PPDUs</param>
        /// <param name="channelFreqHz">Non-80+80 operating center frequency; for 80+80 both Rx operating frequencies must be populated</param>
        /// <param name="powerLevelDbm">Non-80+80 expected RF input power (approximate). The power is measured for the sum of the non-80+80 ports configured. For 80+80 the second powerLevelDbm must be populated.
        ///                    OBVIRO: 2017-03-24: for non-80+80: if(powerLevelDbm > -30) then powerLevelDbm = powerLevelDbm - PreFilterLoss - PreAmpGain. The OBVIRO test-suite uses PreFilterLoss = 0.21 dB; PreAmpGain = 26 dB
        ///                    for 80+80: the power-levels for both receive ports can be different; set powerLevelDbm[0] and powerLevelDbm[1] </param>
        /// <param name="vsaTriggerLevelOffsetDbr">non-80+80 trigger-level offset; 0 is a valid value</param>
        /// <param name="vsaAverages">non-80+80 averages; 1 is a valid value</param>
        /// <param name="evmType">MIMO chain evm or stream evm; the values are {the composite master mask, each port[0]..port[n-1]}</param>
        /// <param name="chEstimationMethod">Valid for active masks</param>
        /// <param name="evmDb">.</param>
        /// <param name="evmMinDb">.</param>
        /// <param name="evmMaxDb">.</param>
        /// <param name="evmRateMbps">.</param>
        /// <param name="avgTxPowerDbm">.</param>
        /// <param name="avgTxPowerMinDbm">.</param>
        /// <param name="avgTxPowerMaxDbm">.</param>
        /// <param name="ampImbDb">.</param>
        /// <param name="phaseImbDeg">.</param>
        /// <param name="carrierFreqErrorPpm">.</param>
        /// <param name="symbolClockErrorPpm">.</param>
        /// <param name="loLeakageDbc">.</param>
        public void TxMeasureEvmPower(UInt32 dutPortMask,                                   
                                 WLAN_RATE[] rate, UInt32[] portBonding, double[] channelFreqHz, double[] powerLevelDbm,
                                 double[] vsaTriggerLevelOffsetDbr, int[] vsaAverages, ChannelEstimationOption[] chEstimationMethod,
                                 ChainOrStream[] evmType, 
                                 out double[] evmDb, out double[] evmMinDb, out double[] evmMaxDb,
                                 out double[] evmRateMbps, 
                                 out double[] avgTxPowerDbm, out double[] avgTxPowerMinDbm, out double[] avgTxPowerMaxDbm, out double[] ampImbDb, out double[] phaseImbDeg,
                                 out double[] carrierFreqErrorPpm, out double[] symbolClockErrorPpm, out double[] loLeakageDbc)
        {
            if (_scpiTraceEnabled)
            {
                Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] TxMeasureEvmPower(): called");
            }

            try
            {
                #region QC803
                // The setup is the same sequence as in TxMeasureEvm; only the result reading at
                // the end differs.
                int numOfPorts = MaskTotalCount(dutPortMask);
                FillArrayElements(numOfPorts, ref rate, null);

                string[] bandWidthSel = {"", "" };

                if (rate.Length < numOfPorts)
                {
                    FillArrayElements(numOfPorts, ref rate, null);
                }

                for (int i = 0; i < numOfPorts; i++)
                {
                    if (((dutPortMask >> i) & 1) != 0 && (rate[i].ToString().Contains("AX")))
					{
                        bandWidthSel = new string[]{":FBW", ":FBWidth" };
                    } 
                }

				CheckZeroMaskError(dutPortMask);

                SetVsaPortMask(dutPortMask, ":WLAN");

                #region PER-MHZ && TX-MASK
                StringBuilder scpiCommandPerMHz = new StringBuilder();

                //// [:WLAN]:MEASurement<instance>:TRACe:SEMask:MASK | EMASk 
                //// [:WLAN]:MEASurement<instance>:TRACe:PERMhz <Span>
                AppendWlanTestMethodologyConfiguration(scpiCommandPerMHz, dutPortMask, true, true, false, null);
                #endregion

                #region SCALAR-METRICS-CONFIG
                // Same rule as TxMeasureEvm: only chEstimationMethod[0] decides between the
                // full-packet and preamble-only CFO estimate.
                CfoEstimationOption[] cfoEstimationOptions = { (CfoEstimationOption)((chEstimationMethod[0] == ChannelEstimationOption.fullpacketEstimate) ? CfoEstimationOption.fullpacketEstimate : CfoEstimationOption.preambleOnly) };

                StringBuilder scpiCommandScalar = new StringBuilder();

                // [:WLAN]:MEASurement<instance>:ESTimation:CHANnel <EstMethod>, <CfoMethod>
                AppendWlanEstimationMethodsConfiguration(scpiCommandScalar, dutPortMask, chEstimationMethod, cfoEstimationOptions, bandWidthSel);
                #endregion

                #region CONNECTOR/VSA-CONFIGURATION
                WLAN_P_TRANSMIT_POWER_CLASS[] transmitPowerClass = new WLAN_P_TRANSMIT_POWER_CLASS[1];

                // [:WLAN]:MEASurement<instance>[:STANdalone]:APPLy:SACapture:COMPound [<Path>], [<FileName>], [<ChainMask>], [<Standard>], [<Bandwidth>], [<Duration>], [<Level>], [<UserInput>], [<TxCount>], [<Pclass>]
                // [:WLAN]:MEASurement<instance>[:STANdalone]:APPLy:SACapture[:DEFault] [<Path>], [<FileName>], [<ChainMask>], [<Standard>], [<Bandwidth>],[<Duration>], [<Level>], [<UserInput>], [<TxCount>], [<Pclass>]
                // [:WLAN]:MEASurement<instance>:EVM:POWer[:AVERage]? 	<MinReliab>,<TimeoutMs>[, <StatisticCount>] 	Response data [<Overshoot>, [<MinPower>,] <AvgPower , [<MaxPower>,] <FrameCount>, ReliabilityArea>]*
                // [:WLAN]:MEASurement<instance>:EVM:RATE? 	<MinReliab>,<TimeoutMs>[, <StatisticCount>] 	Response data <InstZero>, <StatZero> and [<Rate0>, [<MRate0>,] <ARate0>, [<MRate0>,] <FrameCount0>, <ReliabilityArea0> {, <InstN>, <StatN>,  [<RateN>, <MRateN>,] <ARateN>, [<MRateN>,] <FrameCountN>, <ReliabilityAreaN>}*] or 	Track data <InstZero> and [<Track0>, <FrameCount0> {, <InstN>, [<TrackN>, <FrameCountN>]*] 
                // [:WLAN]:MEASurement<instance>:EVM:SCALars? 	<MinReliab>,<TimeoutMs>[, <StatisticCount>] * 	Response data <InstZero>, <StatZero> and [<EvmRms0>, <EvmMax0>, <PhCmpErr0>, <CfoErr0>, <ClkErr0>, [<EvmRms15>]*, <EvmMax15>, <FrameCount0>,<ReliabilityArea0> {, <InstN>, <StatN>,  [<EvmRmsN,0> .... <EvmRmsN,15>, <EvmMax15>, <FrameCountN>, <ReliabilityAreaN>}*]
                ConfigureVsaWlanSingleUserMeasurement(scpiCommandPerMHz, scpiCommandScalar, dutPortMask, rate, portBonding, channelFreqHz, powerLevelDbm, vsaTriggerLevelOffsetDbr, vsaAverages, transmitPowerClass, bandWidthSel, new double[] { });
                #endregion

                InitiateFetchVsaData();
				// Only the first port's rate name and the full mask are passed for parsing,
				// together with the same bandwidth suffix pair.
				GetEvmPowerStatistics(evmType, out evmDb, out evmMinDb, out evmMaxDb, out evmRateMbps, out avgTxPowerDbm, out avgTxPowerMinDbm, out avgTxPowerMaxDbm, bandWidthSel, rate[0].ToString(), dutPortMask);
				// The TX quality metrics are read after the statistics, with the same suffix pair,
				// first rate name and mask, and a trailing argument of 0.
				GetEvmTxQualityBitMask(out carrierFreqErrorPpm, out symbolClockErrorPpm, out ampImbDb, out loLeakageDbc, out phaseImbDeg, bandWidthSel, rate[0].ToString(), dutPortMask, 0);
                #endregion QC803
            }
            catch (System.Exception exc)
            {
                throw new WCNCustomException("TxMeasureEvmPower() failed: " + exc);
            }
        }
        #endregion
    }
}
