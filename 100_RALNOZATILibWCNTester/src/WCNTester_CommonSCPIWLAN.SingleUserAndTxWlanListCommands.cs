using System;
using System.Collections.Generic;
using System.Text;
using RALNOZA.TILib.PowerMeter;

using System.Diagnostics;


namespace RALNOZA.TILib.WCNTester
{
    /// <summary>
    /// Holds the methods for SCPI WLAN testers.
    /// </summary>
    public partial class WCNTester_CommonSCPIWLAN : WCNTester_CommonSCPICommon, IWCNTesterInterface_SCPI, IWCNTesterInterface_WLAN, IWCNTesterInterface_BT_WLAN, IWCNTester
    {
        /// <summary>
        /// This method configures a WLAN Vsa (Analyzer) for single user measurement.
        /// This method must be used before initiating Vsa fetch method.
        /// </summary>
        /// <param name="commands">The SCPI StringBuilder to append to.</param>
        /// <param name="additionalCommands">The SCPI commands to append to the end of the Configure VSA WLAN SCPI. Pass a null for NO contribution to SCPI commands.</param>
        /// <param name="dutPortMask">The mask of ports to be commanded. Use GetPortMaskFromPortParameter().</param>
        /// <param name="rate">WLAN waveform (packet type, modulation and data rate) for the specified port. Use WLAN_RATE for iCmw/Cmw tester, and WLANVSAWaveforms for N4010 tester.</param>
        /// <param name="portBonding">The portBonding - for the 80+80 rate this must define the frequency and power of the 80 MHz segments.</param>
        /// <param name="channelFreqHz">The specified frequency, in Hz, for the specified port.</param>
        /// <param name="powerLevelDbm">The specified expected power level, in dBm, for the specified port.</param>
        /// <param name="vsaTriggerLevelOffsetDbr">The specified VSA Trigger level offset (in dBm).</param>
        /// <param name="vsaAverages">Number of captures.</param>
        /// <param name="powerClass11p">The spectral mask power class for 11p rates.</param>
        /// <param name="wlanType">The WLAN type.</param>
        /// <param name="vsaRefLevelHeadspaceDbr"> An additional headroom to Expected Power Level for calculating VSA Reference Level (in dBm) for internal use.</param>
        void ConfigureVsaWlanSingleUserMeasurement(StringBuilder commands, StringBuilder additionalCommands, uint dutPortMask,
            WLAN_RATE[] rate,
            uint[] portBonding,
            double[] channelFreqHz,
            double[] powerLevelDbm,
            double[] vsaTriggerLevelOffsetDbr,
            int[] vsaAverages,
            WLAN_P_TRANSMIT_POWER_CLASS[] powerClass11p,
            string[] wlanType,
            params double[] vsaRefLevelHeadspaceDbr
            )
        {

            if (_scpiTraceEnabled)
            {
                Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] ConfigureVsaWlanSingleUserMeasurement(): called");
            }

            // perform basic error checking ------------

            if (dutPortMask == 0)
                throw (new WCNCustomException("ConfigureVsaWlanSingleUserMeasurement() failed: No specified ports, port mask = zero (0)"));

            // channelFreqHz is validated but not expanded. It is passed whole to the bit-mask
            // helpers, and the Cmw path reads only its first element.
            if ((rate == null) || rate.Length == 0)
                throw (new WCNCustomException("ConfigureVsaWlanSingleUserMeasurement() failed: rate array size = zero (0)"));

            if ((channelFreqHz == null) || channelFreqHz.Length == 0)
                throw (new WCNCustomException("ConfigureVsaWlanSingleUserMeasurement() failed: channelFreqHz array size = zero (0)"));

            if ((powerLevelDbm == null) || powerLevelDbm.Length == 0)
                throw (new WCNCustomException("ConfigureVsaWlanSingleUserMeasurement() failed: powerLevelDbm array size = zero (0)"));

            if ((vsaTriggerLevelOffsetDbr == null) || vsaTriggerLevelOffsetDbr.Length == 0)
                throw (new WCNCustomException("ConfigureVsaWlanSingleUserMeasurement() failed: vsaTriggerLevelOffsetDbr array size = zero (0)"));

            if ((vsaAverages == null) || vsaAverages.Length == 0)
                throw (new WCNCustomException("ConfigureVsaWlanSingleUserMeasurement() failed: vsaAverages array size = zero (0)"));

            // look for a 80_80 rate
            if (rate[0].ToString().Contains("80P80"))
            {
                if ((portBonding == null) || portBonding.Length == 0)
                    throw (new WCNCustomException("ConfigureVsaWlanSingleUserMeasurement() failed: channelPortBonding array size = zero (0)"));
            }

            // look for a 11P rate
            if (rate[0].ToString().Contains("11P_"))
            {
                if ((powerClass11p == null) || powerClass11p.Length == 0)
                    throw (new WCNCustomException("ConfigureVsaWlanSingleUserMeasurement() failed: powerClass11p array size = zero (0)"));
            }

            int expandedLength;

            // determine the number of ports in the masks
            MaskActiveCount(dutPortMask, out expandedLength);

            // Expand the data array as needed
            FillArrayElements(expandedLength, ref rate, default(WLAN_RATE?));

            uint[] portBondingMask;

            // A null portBonding becomes a single zero so it can be expanded. A zero bonding means
            // "not bonded" and is rejected only for 80+80 rates.
            if (portBonding == null)
            {
                uint[] tmp = new uint[1];
                portBonding = tmp;
            }

            FillArrayElements(expandedLength, ref portBonding, default(uint?));
            FillArrayElements(expandedLength, ref powerLevelDbm, default(double?));
            FillArrayElements(expandedLength, ref vsaTriggerLevelOffsetDbr, default(double?));
            FillArrayElements(expandedLength, ref vsaAverages, default(int?));

            // 11p specific
            if (powerClass11p == null)
            {
                WLAN_P_TRANSMIT_POWER_CLASS[] tmp = new WLAN_P_TRANSMIT_POWER_CLASS[1];
                powerClass11p = tmp;
            }
            FillArrayElements(expandedLength, ref powerClass11p, default(WLAN_P_TRANSMIT_POWER_CLASS?));

            // Headroom not supplied per port falls back to the instance default
            // _vsaRefLevelHeadspaceDbr.
            FillArrayElements(expandedLength, ref vsaRefLevelHeadspaceDbr, _vsaRefLevelHeadspaceDbr);

            // constant value for "1" offset
            const uint oneBasedOffset = 1;

            // initialize internal data storage
            double[] vsaRefLevelDbm = new double[expandedLength];
            double[] vsaTriggerLevelDbm = new double[expandedLength];
            portBondingMask = new uint[expandedLength];
            WLAN_P_TRANSMIT_POWER_CLASS[] mask11p = new WLAN_P_TRANSMIT_POWER_CLASS[expandedLength];
            uint maskPortBounding = 0;
            uint mask11P = 0;
            uint maskPortBoundingElementIndex = 0;
            uint mask11pElementIndex = 0;

            // create ref level and trigger level arrays
            for (int i = 0; i < expandedLength; i++)
            {
                // The reference level is the expected power plus headroom. For example, -10 dBm
                // with 5 dB of headroom gives -5 dBm.
                vsaRefLevelDbm[i] = powerLevelDbm[i] + vsaRefLevelHeadspaceDbr[i];
                // The trigger level is the expected power plus its offset, capped at
                // _vsaTriggerLevelMaxDbm. For example, -10 dBm with a -10 dB offset gives -20 dBm
                // unless the cap is lower.
                vsaTriggerLevelDbm[i] = Math.Min(_vsaTriggerLevelMaxDbm, (powerLevelDbm[i] + vsaTriggerLevelOffsetDbr[i]));
                // An average count of zero or less is raised to 1, so the tester is always asked
                // for at least one capture.
                vsaAverages[i] = Math.Max(vsaAverages[i], 1);

                // Bit i of dutPortMask selects port i. Only ports whose bit is set are checked and
                // collected for 80+80 and 11p, while ref level, trigger level and averages are
                // computed for every expanded element.
                if (((dutPortMask >> i) & oneBasedOffset) != 0)
                {
                    // This will catch things that have specific requirements - like 80P80 and 11p
                    CheckMaskVsStreamCountError(dutPortMask, rate[i]);

                    // look for a 80_80 rate
                    if (rate[i].ToString().Contains("80P80"))
                    {
                        // An 80+80 port must name its partner port in portBonding. The zero left
                        // by the null default is rejected here.
                        if (portBonding[i] == 0)
                            throw (new WCNCustomException("ConfigureVsaWlanSingleUserMeasurement() failed: the 80+80 rate must specify the port-bonding for port-mask " + (oneBasedOffset << i)));

                        // The port's own bit together with its bonding must give exactly two set
                        // bits. For example, port bit 1 with bonding 4 gives 5, which passes,
                        // while bonding 1 on that same port gives 1, which fails.
                        if (MaskActiveCount((oneBasedOffset << i) | portBonding[i]) != 2)
                            throw (new WCNCustomException("ConfigureVsaWlanSingleUserMeasurement() failed: the 80+80 rate must use TWO bonded ports; port-mask " + (oneBasedOffset << i) + " port-bonding (" + ((oneBasedOffset << i) | portBonding[i]) + ") is NOT two bonded ports"));

                        // The bonded partner must also be one of the commanded ports.
                        if ((dutPortMask & portBonding[i]) != portBonding[i])
                            throw (new WCNCustomException("ConfigureVsaWlanSingleUserMeasurement() failed: the 80+80 rate portBonding (" + portBonding[i] + ") is NOT a subset of port mask (" + dutPortMask + ")"));

                        // This collects the ports that carry an 80+80 rate. It is later sent as
                        // the mask for the PBON parameter list.
                        maskPortBounding |= (oneBasedOffset << i);
                        // portBondingMask is packed in the order of the 80+80 ports found, not by
                        // port index, so its entries line up with the set bits of
                        // maskPortBounding. Each entry holds both bonded ports.
                        portBondingMask[maskPortBoundingElementIndex++] |= (oneBasedOffset << i) | portBonding[i];
                    }

                    // look for a 11nP type rate
                    if (rate[i].ToString().Contains("11P_"))
                    {
                        // This guards the index into powerClass11p before its class is read for
                        // this port.
                        if (powerClass11p.Length <= i)
                            throw (new WCNCustomException("ConfigureVsaWlanSingleUserMeasurement() failed: the 11P rate must specify the power-mask-class for port-mask " + (oneBasedOffset << i)));

                        mask11P |= (oneBasedOffset << i);
                        // mask11p is packed the same way, so its power classes line up with the
                        // set bits of mask11P.
                        mask11p[mask11pElementIndex++] = powerClass11p[i];
                    }
                }
            }

            if (commands != null)
            {
                // If the builder already holds commands, a separator is added first so the new
                // commands do not run into the last one.
                if (commands.Length != 0)
                {
                    if (commands[commands.Length - 1] != _scpiConcatenationToken)
                        commands.Append(_scpiConcatenationToken);
                }
            }

            // Three command dialects are built here. _scpi2Cmw uses the CONFigure:WLAN tree, a
            // false _scpiForm uses short OBVIRO forms with _scpiPmas, and otherwise long
            // OBVIRO forms with _scpiDutIndex are used.
            if (_scpi2Cmw)
            {
                string vsaWaveform = "";
                int streamNb = 1;
                // With a mask of exactly 1 the waveform comes from rate[0]. Any other mask takes
                // it from rate[1], so the rate array must reach at least two elements in that
                // case.
                if (dutPortMask == 1)
                {
                    vsaWaveform = GetWaveformParameters(rate[0], out streamNb);
                }
                else
                {
                    vsaWaveform = GetWaveformParameters(rate[1], out streamNb);
                }

                // For Wofdm we need to specify standards

                if (vsaWaveform.ToUpper().Contains("11AX"))
                {
                    commands.Append(":CONFigure:WLAN:MEAS1:ISIGnal:STANdard HEOFdm;");
                }
                else if (vsaWaveform.ToUpper().Contains("11AC"))
                {
                    commands.Append(":CONFigure:WLAN:MEAS1:ISIGnal:STANdard VHTofdm;");
                }
                else if (vsaWaveform.ToUpper().Contains("11N"))
                {
                    commands.Append(":CONFigure:WLAN:MEAS1:ISIGnal:STANdard HTOFdm;");
                }
                else if (vsaWaveform.ToUpper().Contains("WLAN_B"))
                {
                    commands.Append(":CONFigure:WLAN:MEAS1:ISIGnal:STANdard DSSS;");
                }
                else
                {
                    commands.Append(":CONFigure:WLAN:MEAS1:ISIGnal:STANdard LOFDm;");
                }

                // streamNb comes from GetWaveformParameters. One stream selects SISO, and any
                // other count selects SMIMo.
                if (streamNb == 1)
                {
                    commands.Append(":CONFigure:WLAN:MEAS1:ISIGnal:RMODe SISO;");
                }
                else
                {
                    commands.Append(":CONFigure:WLAN:MEAS1:ISIGnal:RMODe SMIMo;");
                }

                // update bandwidth
                if (vsaWaveform.ToUpper().Contains("BW20"))
                {
                    commands.Append(":CONFigure:WLAN:MEAS1:ISIGnal:BWIDth BW20mhz;");
                }
                else if (vsaWaveform.ToUpper().Contains("BW40"))
                {
                    commands.Append(":CONFigure:WLAN:MEAS1:ISIGnal:BWIDth BW40mhz;");
                }
                else if (vsaWaveform.ToUpper().Contains("BW80"))
                {
                    commands.Append(":CONFigure:WLAN:MEAS1:ISIGnal:BWIDth BW80mhz;");
                }
                else
                {
                    commands.Append(":CONFigure:WLAN:MEAS1:ISIGnal:BWIDth BW20mhz;");
                }
                if (vsaWaveform.ToUpper().Contains("11N"))
                {
                    commands.Append(":CONFigure:WLAN:MEAS1:ISIGnal:BTYPe MIXed;");
                }

                commands.Append(":CONFigure:WLAN:MEAS1:MEValuation:MOEXception ON;");
                commands.Append(":CONFigure:WLAN:MEAS1:RFSettings:FREQuency ");
                // In this path only the first port's frequency, reference level and trigger level
                // are sent.
                commands.Append(channelFreqHz[0].ToString()); // params in Hz
                commands.Append(_scpiConcatenationToken);
                commands.Append(":CONFigure:WLAN:MEAS1:RFSettings:ENPower ");
                commands.Append(vsaRefLevelDbm[0].ToString());
                commands.Append(_scpiConcatenationToken);
                commands.Append(":TRIGger:WLAN:MEAS1:MEValuation:THReshold ");
                commands.Append(vsaTriggerLevelDbm[0].ToString());
                commands.Append(_scpiConcatenationToken);
                commands.Append(":CONFigure:WLAN:MEAS1:MEValuation:SCOunt:MODulation 1;");
                commands.Append(":CONFigure:WLAN:MEAS1:MEValuation:SCOunt:TSMask 1;");
            } // _scpi2Cmw
            else if (!_scpiForm)
            {
                commands.Append(":OBVIRO:WLAN:SENS:PAR");
                commands.Append(_scpiPmas);
                commands.Append(" ");
                AppendBitMaskWaveformParameters(commands, dutPortMask, rate);
                commands.Append(_scpiConcatenationToken);

                // Port Bound Parameters
                if (maskPortBounding != 0)
                {
                    commands.Append(":OBVIRO:WLAN:SENS:PBON");
                    commands.Append(_scpiPmas);
                    commands.Append(" ");
                    // Only ports in maskPortBounding get values, taken in order from the packed
                    // portBondingMask.
                    AppendActiveMaskParameters(commands, maskPortBounding, portBondingMask);
                    commands.Append(_scpiConcatenationToken);
                }

                if (additionalCommands != null)
                {
                    if (additionalCommands.Length != 0)
                    {
                        // A leading separator on the caller's text is dropped, because one has
                        // just been appended. Without this the tokens would be doubled.
                        if (additionalCommands[0] == _scpiConcatenationToken)
                            additionalCommands = additionalCommands.Remove(0, 1);

                        // The caller's extra commands are inserted after the port parameters and
                        // bonding, and before the spectral mask class and RF settings.
                        commands.Append(additionalCommands);
                        commands.Append(_scpiConcatenationToken);
                    }
                }

                if (mask11P != 0)
                {
                    commands.Append(":OBVIRO:WLAN:SENS:SMAS:CLAS");
                    commands.Append(_scpiPmas);
                    commands.Append(" ");
                    // The packed 11p power classes are turned into text and sent only for ports in
                    // mask11P.
                    AppendActiveMaskParameters(commands, mask11P, GetSmaskPowerClassStrings(mask11p));
                    commands.Append(_scpiConcatenationToken);
                }

                commands.Append(":OBVIRO:WLAN:SENS:FREQ");
                commands.Append(_scpiPmas);
                commands.Append(" ");
                AppendBitMaskParameters(commands, dutPortMask, channelFreqHz);
                commands.Append(_scpiConcatenationToken);

                commands.Append(":OBVIRO:WLAN:SENS:POW:REF");
                commands.Append(_scpiPmas);
                commands.Append(" ");
                AppendBitMaskParameters(commands, dutPortMask, vsaRefLevelDbm);
                commands.Append(_scpiConcatenationToken);

                commands.Append(":OBVIRO:WLAN:SENS:TRIG:LEV");
                commands.Append(_scpiPmas);
                commands.Append(" ");
                AppendBitMaskParameters(commands, dutPortMask, vsaTriggerLevelDbm);
                commands.Append(_scpiConcatenationToken);

                commands.Append(":OBVIRO:WLAN:SENS:AVER:COUN");
                commands.Append(_scpiPmas);
                commands.Append(" ");
                // The average count is the last command, so no trailing separator is appended.
                AppendBitMaskParameters(commands, dutPortMask, vsaAverages);

            }
            else
            {
                commands.Append(":OBVIRO:WLAN:SENSe:PARameters:PMASk");
                // The long-form PARameters command is suffixed with _scpiDutIndex, as is the PBONd
                // command in this branch.
                commands.Append(_scpiDutIndex);
                commands.Append(" ");
                AppendBitMaskWaveformParameters(commands, dutPortMask, rate);
                commands.Append(_scpiConcatenationToken);

                // Port Bound Parameters
                if (maskPortBounding != 0)
                {
                    commands.Append(":OBVIRO:WLAN:SENSe:PBONd:PMASk");
                    commands.Append(_scpiDutIndex);
                    commands.Append(" ");
                    AppendActiveMaskParameters(commands, maskPortBounding, portBondingMask);
                    commands.Append(_scpiConcatenationToken);
                }

                if (additionalCommands != null)
                {
                    if (additionalCommands.Length != 0)
                    {
                        if (additionalCommands[0] == _scpiConcatenationToken)
                            additionalCommands = additionalCommands.Remove(0, 1);

                        commands.Append(additionalCommands);
                        commands.Append(_scpiConcatenationToken);
                    }
                }

                if (mask11P != 0)
                {
                    commands.Append(":OBVIRO:WLAN:SENSe:SMASk:CLASs:PMASk");
                    commands.Append(_scpiDutIndex);
                    commands.Append(" ");
                    AppendActiveMaskParameters(commands, mask11P, GetSmaskPowerClassStrings(mask11p));
                    commands.Append(_scpiConcatenationToken);
                }

                commands.Append(":OBVIRO:WLAN:SENSe:FREQuency:CENTer:PMASk");
                commands.Append(_scpiDutIndex);
                commands.Append(" ");
                AppendBitMaskParameters(commands, dutPortMask, channelFreqHz);
                commands.Append(_scpiConcatenationToken);

                commands.Append(":OBVIRO:WLAN:SENSe:POWer:REFerence:LEVel:PMASk");
                commands.Append(_scpiDutIndex);
                commands.Append(" ");
                AppendBitMaskParameters(commands, dutPortMask, vsaRefLevelDbm);
                commands.Append(_scpiConcatenationToken);

                commands.Append(":OBVIRO:WLAN:SENSe:TRIGger:LEVel:PMASk");
                commands.Append(_scpiDutIndex);
                commands.Append(" ");
                AppendBitMaskParameters(commands, dutPortMask, vsaTriggerLevelDbm);
                commands.Append(_scpiConcatenationToken);

                commands.Append(":OBVIRO:WLAN:SENSe:AVERage:COUNt:PMASk");
                commands.Append(_scpiDutIndex);
                commands.Append(" ");
                AppendBitMaskParameters(commands, dutPortMask, vsaAverages);

            } // classic SCPI

            // The longer read-trace timeout is used only while this command set is sent and
            // checked, then the default is restored.
            streamInterface.IOTimeout = _ioTimeoutReadTrace;
            // This also passes the read-trace timeout in milliseconds, with ":WLAN" as the last
            // argument.
            SendCommandCheckForError(commands, (int)_ioTimeoutReadTrace.TotalMilliseconds, ":WLAN");
            streamInterface.IOTimeout = _ioTimeoutDefault;
        }

        /// <summary>
        /// This method configures a VSG for WLAN OFDMA generation. This method is used to 
        /// generate multiple users with a shared bandwidth.
        /// </summary>
        void ConfigureVsgWlanOfdmaMeasurement()
        {
            if (_scpiTraceEnabled)
            {
                Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] ConfigureVsgWlanOfdmaMeasurement(): called");
            }

            streamInterface.IOTimeout = _ioTimeoutReadTrace;
            streamInterface.IOTimeout = _ioTimeoutDefault;
        }

        /// <summary>
        /// This method excutes the initiate & fetch of the VSA result.<para/>
        /// Note: These commands are issued together to get accurate return values.
        /// </summary>
        /// <returns>True if the operation completed; otherwise false.</returns>
        bool InitiateFetchVsaData()
        {
            if (_scpiTraceEnabled)
            {
                Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] InitiateFetchVsaData(): called");
            }

            StringBuilder commands = new StringBuilder();

            // Initiate and fetch are joined in one command string so they are issued together. In
            // the Cmw dialect only the initiate is sent.
            if (_scpi2Cmw)
            {
                commands.Append(":INITiate:WLAN:MEAS1:MEValuation");
            }
            else if (!_scpiForm)
            {
                // Without a DUT index the commands are sent bare. Otherwise _scpiDutIndexList is
                // appended to both the initiate and the fetch.
                if (string.IsNullOrEmpty(_scpiDutIndex))
                {
                    commands.Append(":OBVIRO:WLAN:SENS:INIT");
                    commands.Append(_scpiConcatenationToken);

                    commands.Append(":OBVIRO:WLAN:FETC");
                }
                else
                {

                    commands.Append(":OBVIRO:WLAN:SENS:INIT");
                    commands.Append(_scpiDutIndexList);
                    commands.Append(_scpiConcatenationToken);

                    commands.Append(":OBVIRO:WLAN:FETC");
                    commands.Append(_scpiDutIndexList);
                }
            }
            else
            {
                if (string.IsNullOrEmpty(_scpiDutIndex))
                {
                    commands.Append(":OBVIRO:WLAN:SENSe:INITiate");
                    commands.Append(_scpiConcatenationToken);

                    commands.Append(":OBVIRO:WLAN:FETCh");
                }
                else
                {

                    commands.Append(":OBVIRO:WLAN:SENSe:INITiate");
                    commands.Append(_scpiDutIndexList);
                    commands.Append(_scpiConcatenationToken);

                    commands.Append(":OBVIRO:WLAN:FETCh");
                    commands.Append(_scpiDutIndexList);
                }
            }

            streamInterface.IOTimeout = _ioTimeoutReadTrace;

            // The default timeout is restored on both the failure and the success paths, so a
            // failed fetch does not leave the long timeout in place.
            if (!BlockReturnUntilOperationCompleted(commands, (int)_ioTimeoutReadTrace.TotalMilliseconds, 250, ":WLAN"))
            {
                streamInterface.IOTimeout = _ioTimeoutDefault;
                return false;
            }

            streamInterface.IOTimeout = _ioTimeoutDefault;

            // log the measurement valid state for use on value requests
            WlanConfigurationParameters.validMeasurementTx[0] = true;
            return true;
        }

        #region WlanList

        /// <summary>
        /// Generates a List Mode segment.<para/>
        /// Since we only support single RX measurements, although N4010 can support up to 6 RX ports, 
        /// we only process Tx List segment.
        /// For iCMW we support two analyzers.
        /// </summary>
        /// <param name="addSeparatorToken">If true, append separator token (comma) as first character</param>
        /// <param name="testSelection">The SCPI switches to set which test to activate.</param>
        /// <param name="dutPortMask">The mask of the ports for the test(s). If Tx in WCN_4010 an
        /// additional argument should be passed the compares the test mask against the generation mask.<para/>
        /// Masks from GetPortMaskFromPortParameter(portParamString)</param>
        /// <param name="listRate">WLAN waveform (packet type, modulation and date rate) for the specified port. Use WLAN_RATE for iCmw, and WLANVSAWaveforms for N4010.</param>
        /// <param name="channelFreqHz">The specified frequency, in Hz, for the specified port.</param>
        /// <param name="channelFreqHz2">The frequency, in Hz, of the second 80 MHz segment for 80+80 rates.</param>
        /// <param name="powerDbm">The specified expected power level, in dBm, for the specified port.</param>
        /// <param name="commandTxOperation">StringBuilder receiving the Tx segment operation switch.</param>
        /// <param name="commandTxTest">StringBuilder receiving the test selection switches.</param>
        /// <param name="commandTxPmask">StringBuilder receiving the Tx MCS ports mask.</param>
        /// <param name="commandTxConfigureModulation">StringBuilder receiving the Tx configure modulation switch.</param>
        /// <param name="commandTxConfigurePower">StringBuilder receiving the Tx configure power switch.</param>
        /// <param name="commandTxConfigureSmask">StringBuilder receiving the Tx configure spectral mask switch.</param>
        /// <param name="commandTxConfigureSmaskTable">StringBuilder receiving the Tx configure spectral mask table.</param>
        /// <param name="commandTxSmaskClass">StringBuilder receiving the Tx configure spectral mask class.</param>
        /// <param name="commandTxParameters">StringBuilder receiving the Tx waveform parameters.</param>
        /// <param name="commandTxPbond">StringBuilder receiving the Tx port bond parameter indicating which ports are bonded for 80+80.</param>
        /// <param name="commandTxFrequency">StringBuilder receiving the Tx frequency measure in Hz.</param>
        /// <param name="commandTxPowerReference">StringBuilder receiving the Tx reference power for expected input power in dBm.</param>
        /// <param name="commandTxTriggerLevel">StringBuilder receiving the Tx trigger level in dBm.</param>
        void TxWlanListCommandsAppendData(bool addSeparatorToken, string testSelection,
            uint dutPortMask,
            WLAN_RATE listRate,
            double channelFreqHz,
            double channelFreqHz2,
            double powerDbm,
            StringBuilder commandTxOperation,
            StringBuilder commandTxTest,
            StringBuilder commandTxPmask,
            StringBuilder commandTxConfigureModulation,
            StringBuilder commandTxConfigurePower,
            StringBuilder commandTxConfigureSmask,
            StringBuilder commandTxConfigureSmaskTable,
            StringBuilder commandTxSmaskClass,
            StringBuilder commandTxParameters,
            StringBuilder commandTxPbond,
            StringBuilder commandTxFrequency,
            StringBuilder commandTxPowerReference,
            StringBuilder commandTxTriggerLevel)
        {

            // A one-element array serves as the out target for the enum parse.
            TxWlanMeasure[] txMeasureHandle = new TxWlanMeasure[1];

            // testSelection must name a TxWlanMeasure member, with surrounding white space
            // ignored. A null value fails at Trim before parsing.
            if (!Enum.TryParse<TxWlanMeasure>(testSelection.Trim(), out txMeasureHandle[0]))
            {
                throw (new WCNCustomException("TxWlanListCommandsAppendData() failed: error measurement type: " + testSelection));
            }

            // Parsing "None" succeeds, but it selects no test, so it is rejected.
            if (txMeasureHandle[0] == TxWlanMeasure.none)
                throw (new WCNCustomException("TxWlanListCommandsAppendData() failed: NO test selected"));

            if (dutPortMask == 0)
                throw (new WCNCustomException("TxWlanListCommandsAppendData() failed: portMask = zero (0)"));

            // Only an exact zero is rejected. Negative or tiny frequencies pass through.
            if (channelFreqHz == 0.0)
                throw (new WCNCustomException("TxWlanListCommandsAppendData() failed: channelFreqHz = zero (0)"));

            CheckZeroMaskError(dutPortMask);

            const char separatorToken = ',';
            bool modulation, power, smask, reserved;
            // The spectral mask table is an empty quoted SCPI string for every port.
            string[] smaskTable = new string[1] { "''" };
            WLAN_RATE[] tmp;
            uint[] bonding;
            double[] vsaFreq;
            double powerReferenceDbm, triggerLevelDbm;

            // The list-mode trigger sits a fixed 10 dB below the expected power, not at a per-port
            // offset.
            const double triggerOffset = -10;

            // Each call adds one segment's values. Later segments start with a comma so each
            // builder holds a comma-separated list, one entry per segment. commandTxTest gets no
            // separator and is never written here.
            if (addSeparatorToken)
            {
                commandTxOperation.Append(separatorToken);
                commandTxPmask.Append(separatorToken);
                commandTxConfigureModulation.Append(separatorToken);
                commandTxConfigurePower.Append(separatorToken);
                commandTxConfigureSmask.Append(separatorToken);
                commandTxConfigureSmaskTable.Append(separatorToken);
                commandTxSmaskClass.Append(separatorToken);
                commandTxParameters.Append(separatorToken);
                commandTxPbond.Append(separatorToken);
                commandTxFrequency.Append(separatorToken);
                commandTxPowerReference.Append(separatorToken);
                commandTxTriggerLevel.Append(separatorToken);
            }


            // ON OFF flags converted to int
            int operation = 1;

            if (!_scpiForm) // ON OFF flags are converted to special strings
            {
                commandTxOperation.Append(operation == 0 ? "0" : "1");
            }
            else // classic SCPI
            {
                commandTxOperation.Append(operation == 0 ? "OFF" : "ON");
            }

            CheckZeroMaskError(dutPortMask);

            // hack for QuickSet
            commandTxPmask.Append(dutPortMask);

            // The measure type is split into modulation, power and spectral mask switches. The
            // reserved flag is not used.
            GetTxMeasureWlanTestMethodologies(txMeasureHandle[0], out modulation, out power, out smask, out reserved);

            if (!_scpiForm) // ON OFF flags are converted to int
            {
                AppendBitMaskData(commandTxConfigureModulation, dutPortMask, (modulation ? 1 : 0));
                AppendBitMaskData(commandTxConfigurePower, dutPortMask, (power ? 1 : 0));
                AppendBitMaskData(commandTxConfigureSmask, dutPortMask, (smask ? 1 : 0));
            }

            else // classic SCPI
            {
                AppendBitMaskData(commandTxConfigureModulation, dutPortMask, (modulation ? "ON" : "OFF"));
                AppendBitMaskData(commandTxConfigurePower, dutPortMask, (power ? "ON" : "OFF"));
                AppendBitMaskData(commandTxConfigureSmask, dutPortMask, (smask ? "ON" : "OFF"));
            }

            AppendBitMaskData(commandTxConfigureSmaskTable, dutPortMask, smaskTable);

            // The spectral mask class is "A" for every port of the segment.
            AppendBitMaskData(commandTxSmaskClass, dutPortMask, "A");

            tmp = new WLAN_RATE[] { listRate };
            AppendBitMaskWaveformTextData(commandTxParameters, dutPortMask, tmp);

            // 80+80 rates get fixed four-entry bonding and frequency lists. The second-segment
            // frequency is in the third position, and the other entries use channelFreqHz.
            // channelFreqHz2 is ignored for other rates.
            if (listRate.ToString().Contains("80P80"))
            {
                bonding = new uint[]{ 5, 10, 5, 10};
                vsaFreq = new double[] { channelFreqHz, channelFreqHz, channelFreqHz2, channelFreqHz };
            }
            else
            {
                // A zero bonding marks the ports as unbonded.
                bonding = new uint[1] {0};
                vsaFreq = new double[] { channelFreqHz };
            }

            // create default PBON list
            AppendBitMaskData(commandTxPbond, dutPortMask, bonding);

            // create vsa freq list
            AppendBitMaskData(commandTxFrequency, dutPortMask, vsaFreq);

            // The list-mode reference level uses the instance headroom. For example, 15 dBm with 5
            // dB headroom gives 20 dBm.
            powerReferenceDbm = powerDbm + _vsaRefLevelHeadspaceDbr;
            // The trigger is the power minus 10 dB, capped at _vsaTriggerLevelMaxDbm. For example,
            // 15 dBm gives 5 dBm unless the cap is lower.
            triggerLevelDbm = Math.Min(_vsaTriggerLevelMaxDbm, powerDbm + triggerOffset);

            AppendBitMaskData(commandTxPowerReference, dutPortMask, powerReferenceDbm);

            AppendBitMaskData(commandTxTriggerLevel, dutPortMask, triggerLevelDbm);
        }


        /// <summary>
        /// Creates empty StringBuilders for WLAN Tx List Commands and their allotted data values.
        /// </summary>
        /// <param name="commandTxOperation">StringBuilder receiving the Tx segment operation switch.</param>
        /// <param name="commandTxTest">StringBuilder receiving the test selection switches.</param>
        /// <param name="commandTxPmask">StringBuilder receiving the Tx MCS ports mask.</param>
        /// <param name="commandTxConfigureModulation">StringBuilder receiving the Tx configure modulation switch.</param>
        /// <param name="commandTxConfigurePower">StringBuilder receiving the Tx configure power switch.</param>
        /// <param name="commandTxConfigureSmask">StringBuilder receiving the Tx configure spectral mask switch.</param>
        /// <param name="commandTxConfigureSmaskTable">StringBuilder receiving the Tx configure spectral mask table.</param>
        /// <param name="commandTxSmaskClass">StringBuilder receiving the Tx configure spectral mask class.</param>
        /// <param name="commandTxParameters">StringBuilder receiving the Tx waveform parameters.</param>
        /// <param name="commandTxPbond">StringBuilder receiving the Tx port bond parameter indicating which ports are bonded for 80+80.</param>
        /// <param name="commandTxFrequency">StringBuilder receiving the Tx frequency measure in Hz.</param>
        /// <param name="commandTxSegmentDuration">StringBuilder receiving the Tx List segment duration in msec.</param>
        /// <param name="commandTxMeasurementOffset">StringBuilder receiving the Tx measurement offset in msec.</param>
        /// <param name="commandTxMeasurementDuration">StringBuilder receiving the Tx measurement duration in msec. It contains the VSA algo time, capture time, and safety margin.</param>
        /// <param name="commandTxPowerReference">StringBuilder receiving the Tx reference power for expected input power in dBm.</param>
        /// <param name="commandTxTriggerLevel">StringBuilder receiving the Tx trigger level in dBm.</param>
        /// <param name="commandTxTriggerOffset">StringBuilder receiving the Tx trigger offset in dB.</param>
        /// <param name="commandTxAverageCount">StringBuilder receiving the Tx max average count in dB.</param>
        void TxWlanListCommandsConstructor(out StringBuilder commandTxOperation,
            out StringBuilder commandTxTest,
            out StringBuilder commandTxPmask,
            out StringBuilder commandTxConfigureModulation,
            out StringBuilder commandTxConfigurePower,
            out StringBuilder commandTxConfigureSmask,
            out StringBuilder commandTxConfigureSmaskTable,
            out StringBuilder commandTxSmaskClass,
            out StringBuilder commandTxParameters,
            out StringBuilder commandTxPbond,
            out StringBuilder commandTxFrequency,
            out StringBuilder commandTxSegmentDuration,
            out StringBuilder commandTxMeasurementOffset,
            out StringBuilder commandTxMeasurementDuration,
            out StringBuilder commandTxPowerReference,
            out StringBuilder commandTxTriggerLevel,
            out StringBuilder commandTxTriggerOffset,
            out StringBuilder commandTxAverageCount)

        {
            // Each builder starts with its command header, in short or long form by _scpiForm, and
            // a trailing space. The segment values are appended after it.
            commandTxOperation = new StringBuilder(!_scpiForm ? ":OBVIRO:WLAN:SENS:LIST:SEGM:OPER " : ":OBVIRO:WLAN:SENSe:LIST:SEGMent:OPERation ");
            commandTxPmask = new StringBuilder(!_scpiForm ? ":OBVIRO:WLAN:SENS:LIST:SEGM:PMAS " : ":OBVIRO:WLAN:SENSe:LIST:SEGMent:PMASk ");
            // commandTxTest starts empty with no header.
            commandTxTest = new StringBuilder();
            commandTxConfigureModulation = new StringBuilder(!_scpiForm ? ":OBVIRO:WLAN:SENS:LIST:SEGM:CONF:MOD " : ":OBVIRO:WLAN:SENSe:LIST:SEGMent:CONFigure:MODulation ");
            commandTxConfigurePower = new StringBuilder(!_scpiForm ? ":OBVIRO:WLAN:SENS:LIST:SEGM:CONF:POW " : ":OBVIRO:WLAN:SENSe:LIST:SEGMent:CONFigure:POWer ");
            commandTxConfigureSmask = new StringBuilder(!_scpiForm ? ":OBVIRO:WLAN:SENS:LIST:SEGM:CONF:SMAS " : ":OBVIRO:WLAN:SENSe:LIST:SEGMent:CONFigure:SMASk ");
            commandTxConfigureSmaskTable = new StringBuilder(!_scpiForm ? ":OBVIRO:WLAN:SENS:LIST:SEGM:CONF:SMAS:TABL " : ":OBVIRO:WLAN:SENSe:LIST:SEGMent:CONFigure:SMASk:TABLe ");
            commandTxSmaskClass = new StringBuilder(!_scpiForm ? ":OBVIRO:WLAN:SENS:LIST:SEGM:CONF:SMAS:CLAS " : ":OBVIRO:WLAN:SENSe:LIST:SEGMent:CONFigure:SMASk:CLASs ");
            commandTxParameters = new StringBuilder(!_scpiForm ? ":OBVIRO:WLAN:SENS:LIST:SEGM:PAR " : ":OBVIRO:WLAN:SENSe:LIST:SEGMent:PARameters ");
            commandTxSegmentDuration = new StringBuilder(!_scpiForm ? ":OBVIRO:WLAN:SENS:LIST:SEGM:DUR " : ":OBVIRO:WLAN:SENSe:LIST:SEGMent:DURation ");
            // Duration, offsets and average count are taken from the ListWlan settings once, when
            // the builders are made, not per segment.
            commandTxSegmentDuration.Append(ListWlan.SegmentDurationMsec);
            commandTxMeasurementOffset = new StringBuilder(!_scpiForm ? ":OBVIRO:WLAN:SENS:LIST:SEGM:MOFF " : ":OBVIRO:WLAN:SENSe:LIST:SEGMent:MOFFset ");
            commandTxMeasurementOffset.Append(ListWlan.MeasurementOffsetMsec);
            commandTxMeasurementDuration = new StringBuilder(!_scpiForm ? ":OBVIRO:WLAN:SENS:LIST:SEGM:MDUR " : ":OBVIRO:WLAN:SENSe:LIST:SEGMent:MDURation ");
            commandTxMeasurementDuration.Append(ListWlan.MeasurementDurationMsec);
            commandTxAverageCount = new StringBuilder(!_scpiForm ? ":OBVIRO:WLAN:SENS:LIST:SEGM:AVER:COUN " : ":OBVIRO:WLAN:SENSe:LIST:SEGMent:AVERage:COUNt ");
            commandTxAverageCount.Append(ListWlan.VsaNumAverages);
            commandTxPbond = new StringBuilder(!_scpiForm ? ":OBVIRO:WLAN:SENS:LIST:SEGM:PBON " : ":OBVIRO:WLAN:SENSe:LIST:SEGMent:PBONd ");
            commandTxFrequency = new StringBuilder(!_scpiForm ? ":OBVIRO:WLAN:SENS:LIST:SEGM:FREQ " : ":OBVIRO:WLAN:SENSe:LIST:SEGMent:FREQuency:CENTer ");
            commandTxPowerReference = new StringBuilder(!_scpiForm ? ":OBVIRO:WLAN:SENS:LIST:SEGM:POW:REF " : ":OBVIRO:WLAN:SENSe:LIST:SEGMent:POWer:REFerence:LEVel ");
            commandTxTriggerLevel = new StringBuilder(!_scpiForm ? ":OBVIRO:WLAN:SENS:LIST:SEGM:TRIG:LEV " : ":OBVIRO:WLAN:SENSe:LIST:SEGMent:TRIGger:LEVel ");

            // The list trigger offset is always sent as 0.
            double triggerOffset = 0;

            commandTxTriggerOffset = new StringBuilder(!_scpiForm ? ":OBVIRO:WLAN:SENS:LIST:SEGM:TRIG:OFFS " : ":OBVIRO:WLAN:SENSe:LIST:SEGMent:TRIGger:OFFSet ");
            commandTxTriggerOffset.Append(triggerOffset);
        }


        /// <summary>
        /// Queries the tester for the maximum single segment duration and the maximum segment count.
        /// </summary>
        /// <param name="maxDurationMsec">List max duration, in msec. This is the sum of all List segment durations.</param>
        /// <param name="maxSegmentCount">List max count of segment.</param>
        void TxWlanListCommandsQuery(out double maxDurationMsec, out double maxSegmentCount)
        {
            try
            {
                // Each query waits up to 5000 ms. The reply is parsed with the instance number
                // style and format provider, so the decimal format does not depend on the machine
                // culture.
                maxDurationMsec = double.Parse(SendReceiveQuery(!_scpiForm ? ":OBVIRO:WLAN:SENS:LIST:MAXD?" : ":OBVIRO:WLAN:SENSe:LIST:MAXDuration?", 5000), _numberStyleFloat, _formatProvider);
                maxSegmentCount = double.Parse(SendReceiveQuery(!_scpiForm ? ":OBVIRO:WLAN:SENS:LIST:SEGM:MAXC?" : ":OBVIRO:WLAN:SENSe:LIST:SEGMent:MAXCount?", 5000), _numberStyleFloat, _formatProvider);
            }
            catch (Exception e)
            {
                // The outputs are zeroed and any query or parse failure is rethrown as
                // WCNCustomException, with the original exception text in its message.
                maxDurationMsec = 0;
                maxSegmentCount = 0;
                throw (new WCNCustomException("TxWlanListCommandsQuery() failed: " + e.ToString()));
            }
        }
        #endregion // WlanList

    }
}
