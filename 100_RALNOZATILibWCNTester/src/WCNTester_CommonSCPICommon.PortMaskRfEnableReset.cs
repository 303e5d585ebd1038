/*
 * Builds and sends instrument commands that route the analyzer's capture and generator ports, set
 * generator frequency and level, turn the generator output on or off, and reset capture or
 * generator state. Each method first normalizes the technology string, then picks one of three
 * command dialects from shared flags. When _scpi2Cmw is set, a routing and GPRF dialect is used,
 * and its connector comes from per-VSA lookup tables. Otherwise _scpiForm chooses between short
 * headers followed by _scpiPmas and long headers followed by PMASk plus _scpiDutIndex. Commands
 * are joined with _scpiConcatenationToken in one StringBuilder and sent through SendCommand,
 * SendCommandCheckForError or SendCommandGetErrorQueue. The CMW routing code can write
 * _scpiDutIndex back, and SetVsgRfConfigureEnable changes streamInterface.IOTimeout while it waits
 * for completion before starting the generator.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Text;

using RALNOZA.TILib.Instrument;

namespace RALNOZA.TILib.WCNTester
{
    public partial class WCNTester_CommonSCPICommon : StreamInstrument
    {
        /// <summary>
        /// Sets a 'Port Mask' for an analyzer VSA.
        /// The 'Port Mask' marks the port that the RF signal is separated
        ///  to differenciate signals from multiple DUT's on multiple measurement
        ///  chains, such as a cable chain.  'lsb' is DUT1, and so on.
        ///  (Note: Some equipment refer this as DUT Mask...)
        /// </summary>
        protected bool SetVsaPortMask(uint dutPortMask, string errorPrefix, out string[] errorQueue, string technology = ":WLAN")
        {
            // Normalizes the technology header fragment: null becomes empty and surrounding
            // whitespace is trimmed, so " WLAN " becomes "WLAN" before the colon check below.
            technology = (technology == null) ? "" : technology.Trim();
            // A non-empty fragment without a leading colon gets one, so "WLAN" becomes ":WLAN" and
            // ":BT" stays as it is. An empty fragment stays empty, and the header then has no
            // technology node, giving ":OBVIRO:SENS:PMAS..." in short form.
            if ((technology.Length != 0) && (technology[0] != ':'))
            {
                technology = ":" + technology;
            }

            StringBuilder s = new StringBuilder();

            // CMW dialect: the port mask is not sent as a number. Instead its lowest set bit picks
            // a physical connector, and that connector's name is written into a standalone
            // measurement route command.
            if (_scpi2Cmw)
            {
                s.Append(":ROUTe:GPRF:MEAS:SCENario:SALone ");
                // An empty DUT index is replaced by "1" and stored back in the shared field, so
                // later calls on this instance also see DUT 1.
                if (_scpiDutIndex.Length < 1)
                {
                    _scpiDutIndex = "1";
                }

                int cmwConnector = 0;

                // The DUT index string is parsed as a 1-based number that selects this DUT's VSA,
                // so "1" reads element 0. A non-numeric index makes Convert.ToInt32 throw a
                // FormatException, and "0" or an index past the end fails on the lookup. A VSA
                // number other than 1, 2 or 3 matches no case and leaves cmwConnector at 0.
                switch (_cmwVsaIndices[Convert.ToInt32(_scpiDutIndex) - 1])
                {
                    case 1:
                        // Walks bits 0 to 7 with j = 1, 2, 4 ... 128 and stops at the first set
                        // bit, so only the lowest set bit of the mask counts. For a mask of 0x0C,
                        // bit 2 is found first and element 2 of the VSA 1 table is taken. Bits
                        // above bit 7 are never examined.
                        for (int i = 0, j = 1; i < 8; i++, j <<= 1)
                        {
                            if ((dutPortMask & j) != 0)
                            {
                                cmwConnector = _cmwVsaPortMask1[i];
                                break;
                            }
                        }
                        break;
                    // Same lowest-set-bit lookup, reading the connector table for VSA 2.
                    case 2:
                        for (int i = 0, j = 1; i < 8; i++, j <<= 1)
                        {
                            if ((dutPortMask & j) != 0)
                            {
                                cmwConnector = _cmwVsaPortMask2[i];
                                break;
                            }
                        }
                        break;
                    // Same lowest-set-bit lookup, reading the connector table for VSA 3.
                    case 3:
                        for (int i = 0, j = 1; i < 8; i++, j <<= 1)
                        {
                            if ((dutPortMask & j) != 0)
                            {
                                cmwConnector = _cmwVsaPortMask3[i];
                                break;
                            }
                        }
                        break;
                }

                // Connector 0 means that no bit in the low eight was set, or that the VSA number
                // was unmatched, and the method throws. On non-_cmw100 hardware, connectors 5 to 8
                // reuse the RF and RX names of connectors 1 to 4, while _cmw100 gets a distinct
                // R1x name for each. Any value above 8 appends no connector text.
                switch (cmwConnector)
                {
                    case 0:
                        throw (new WCNCustomException("SetVsaPortMask failed: on _scpiDutIndex = 0"));

                    case 1:
                        s.Append((_cmw100) ? "R11,RX11" : "RF1C,RX1");
                        break;

                    case 2:
                        s.Append((_cmw100) ? "R12,RX11" : "RF2C,RX2");
                        break;

                    case 3:
                        s.Append((_cmw100) ? "R13,RX11" : "RF3C,RX3");
                        break;

                    case 4:
                        s.Append((_cmw100) ? "R14,RX11" : "RF4C,RX4");
                        break;

                    case 5:
                        s.Append((_cmw100) ? "R15,RX11" : "RF1C,RX1");
                        break;

                    case 6:
                        s.Append((_cmw100) ? "R16,RX11" : "RF2C,RX2");
                        break;

                    case 7:
                        s.Append((_cmw100) ? "R17,RX11" : "RF3C,RX3");
                        break;

                    case 8:
                        s.Append((_cmw100) ? "R18,RX11" : "RF4C,RX4");
                        break;
                }
                // The route command ends with the concatenation token, so the string that is sent
                // carries a trailing separator.
                s.Append(_scpiConcatenationToken);
            }
            else
            {
                // Non-CMW dialect: the builder is replaced with the sensor port-mask header, short
                // or long per _scpiForm, followed by the DUT index and the mask in decimal. For
                // example, mask 3, index "1" and technology ":WLAN" give ":OBVIRO:WLAN:SENS:PMAS1
                // 3" in short form.
                s = new StringBuilder(!_scpiForm ? ":OBVIRO" + technology + ":SENS:PMAS" : ":OBVIRO" + technology + ":SENSe:PMASk");
                s.Append(_scpiDutIndex);
                s.Append(" ");
                s.Append(dutPortMask);
            }

            // Returns the result of SendCommandGetErrorQueue, which also fills errorQueue.
            // errorPrefix is passed straight through, along with 5000 and the literal ":WLAN"
            // argument whatever technology was given.
            return (this.SendCommandGetErrorQueue(s, errorPrefix, out errorQueue, 5000, ":WLAN"));
        }

        /// <summary>
        /// Set the Vsg frequency and level
        /// </summary>
        protected void SetVsgFreqLevel(uint dutPortMask, double[] channelFreqHz, double[] signalLeveldBm, string technology = ":WLAN")
        {
            // The trace line is written only when _scpiTraceEnabled is set and the switch's
            // TraceInfo is true.
            if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] SetVsgFreqLevel(): called");

            technology = (technology == null) ? "" : technology.Trim();
            if ((technology.Length != 0) && (technology[0] != ':'))
            {
                technology = ":" + technology;
            }

            // Both arrays must be non-null and non-empty. If either check fails,
            // WCNCustomException is thrown before anything is sent.
            if ((channelFreqHz == null) || (channelFreqHz.Length == 0))
            {
                throw (new WCNCustomException("SetVsgFreqLevel() failed: channelFreqHz array size = zero (0)"));
            }

            if ((signalLeveldBm == null) || (signalLeveldBm.Length == 0))
            {
                throw (new WCNCustomException("SetVsgFreqLevel() failed: signalLeveldBm array size = zero (0)"));
            }

            StringBuilder s;

            // CMW dialect: only the first frequency and the first level are used, and dutPortMask
            // and technology are ignored. Both settings go out joined in one SendCommand call,
            // after which the method returns without an error check.
            if (_scpi2Cmw)
            {
                s = new StringBuilder();
                s.Append(":SOURce:GPRF:GEN:RFSettings:FREQuency ");
                // The values are formatted with the invariant culture, so the decimal separator
                // does not depend on the machine's regional settings.
                s.Append(channelFreqHz[0].ToString(CultureInfo.InvariantCulture));
                s.Append(_scpiConcatenationToken);
                s.Append(":SOURce:GPRF:GEN:RFSettings:LEVel ");
                s.Append(signalLeveldBm[0].ToString(CultureInfo.InvariantCulture));
                SendCommand(s);
                return;
            }

            s = new StringBuilder();

            // Short form: headers carry the _scpiPmas suffix, and the whole frequency array is
            // handed to AppendBitMaskParameters together with the mask. Long form uses the CENTer
            // and LEVel headers with PMASk plus _scpiDutIndex instead.
            if (!_scpiForm)
            {
                s.Append(":OBVIRO" + technology + ":SOUR:FREQ");
                s.Append(_scpiPmas);
                s.Append(" ");
                AppendBitMaskParameters(s, dutPortMask, channelFreqHz);
                // The concatenation token joins the frequency and power commands, so both reach
                // the instrument in one string.
                s.Append(_scpiConcatenationToken);
                s.Append(":OBVIRO" + technology + ":SOUR:POW");
                s.Append(_scpiPmas);
            }
            else
            {
                s.Append(":OBVIRO" + technology + ":SOURce:FREQuency:CENTer:PMASk");
                s.Append(_scpiDutIndex);
                s.Append(" ");
                AppendBitMaskParameters(s, dutPortMask, channelFreqHz);
                s.Append(_scpiConcatenationToken);
                s.Append(":OBVIRO" + technology + ":SOURce:POWer:LEVel:PMASk");
                s.Append(_scpiDutIndex);
            }

            // Shared tail for both forms: the level array is written after whichever power header
            // was chosen above, then the whole string is sent once with SendCommand and no error
            // check.
            s.Append(" ");
            AppendBitMaskParameters(s, dutPortMask, signalLeveldBm);

            SendCommand(s);
        }

        /// <summary>
        /// Sets a 'Port Mask' for an analyzer VSG.
        /// The 'Port Mask' marks the port that the RF signal is joined from to differenciate
        ///  signals from multiple DUT's on multiple chains, such as a cable chain.  'lsb'
        ///  is DUT1, and so on.
        ///  (Note: Some equipment refer this as DUT Mask...)
        /// </summary>
        protected void SetVsgPortMask(uint dutPortMask, string technology = ":WLAN")
        {
            if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] SetVsgPortMask(): called");

            technology = (technology == null) ? "" : technology.Trim();
            if ((technology.Length != 0) && (technology[0] != ':'))
            {
                technology = ":" + technology;
            }

            StringBuilder s = new StringBuilder();

            s = new StringBuilder();

            // CMW dialect: uses the same lowest-set-bit connector lookup as SetVsaPortMask, but
            // writes the result into the generator route command with TX names instead of RX
            // names.
            if (_scpi2Cmw)
            {
                // As in SetVsaPortMask, an empty DUT index is set to "1" and stored in the shared
                // field.
                if (_scpiDutIndex.Length < 1)
                {
                    _scpiDutIndex = "1";
                }

                int cmwConnector = 0;

                // The generator route reads the same _cmwVsaIndices and _cmwVsaPortMask tables as
                // the analyzer route, so one DUT-to-connector map serves both directions. A mask
                // of 0x01 with VSA 2 takes element 0 of the VSA 2 table.
                switch (_cmwVsaIndices[Convert.ToInt32(_scpiDutIndex) - 1])
                {
                    case 1:
                        for (int i = 0, j = 1; i < 8; i++, j <<= 1)
                        {
                            if ((dutPortMask & j) != 0)
                            {
                                cmwConnector = _cmwVsaPortMask1[i];
                                break;
                            }
                        }
                        break;

                    case 2:
                        for (int i = 0, j = 1; i < 8; i++, j <<= 1)
                        {
                            if ((dutPortMask & j) != 0)
                            {
                                cmwConnector = _cmwVsaPortMask2[i];
                                break;
                            }
                        }
                        break;

                    case 3:
                        for (int i = 0, j = 1; i < 8; i++, j <<= 1)
                        {
                            if ((dutPortMask & j) != 0)
                            {
                                cmwConnector = _cmwVsaPortMask3[i];
                                break;
                            }
                        }
                        break;
                }

                s.Append(":ROUTe:GPRF:GEN:SCENario:SALone ");

                // Connector 0 throws. With _cmw100 every case uses R118, and only connectors 2 and
                // 3 change the TX part. Without it, connectors 5 to 8 repeat the RF and TX names
                // of 1 to 4. Values above 8 leave the route command without a connector.
                switch (cmwConnector)
                {
                    case 0:
                        throw (new WCNCustomException("SetVsgPortMask failed: on _scpiDutIndex = 0"));

                    case 1:
                        s.Append((_cmw100) ? "R118,TX11" : "RF1C,TX1");
                        break;

                    case 2:
                        s.Append((_cmw100) ? "R118,TX21" : "RF2C,TX2");
                        break;

                    case 3:
                        s.Append((_cmw100) ? "R118,TX31" : "RF3C,TX3");
                        break;

                    case 4:
                        s.Append((_cmw100) ? "R118,TX11" : "RF4C,TX4");
                        break;

                    case 5:
                        s.Append((_cmw100) ? "R118,TX11" : "RF1C,TX1");
                        break;

                    case 6:
                        s.Append((_cmw100) ? "R118,TX11" : "RF2C,TX2");
                        break;

                    case 7:
                        s.Append((_cmw100) ? "R118,TX11" : "RF3C,TX3");
                        break;

                    case 8:
                        s.Append((_cmw100) ? "R118,TX11" : "RF4C,TX4");
                        break;
                }
                // As with the analyzer route, the command is sent with a trailing concatenation
                // token.
                s.Append(_scpiConcatenationToken);
            }
            else
            {
                // Non-CMW dialect: the source port-mask header, short or long per _scpiForm, is
                // followed by the DUT index and the mask in decimal. For example, mask 2 and index
                // "1" give "...:SOUR:PMAS1 2".
                s.Append(!_scpiForm ? ":OBVIRO" + technology + ":SOUR:PMAS" : ":OBVIRO" + technology + ":SOURce:PMASk");
                s.Append(_scpiDutIndex);
                s.Append(" ");
                s.Append(dutPortMask);
            }

            // Unlike the overload that returns the error queue, this one passes the normalized
            // technology, not ":WLAN", to SendCommandCheckForError.
            SendCommandCheckForError(s, 5000, technology);
        }

        /// <summary>
        /// Sets a 'Port Mask' for an analyzer VSG.
        /// The 'Port Mask' marks the port that the RF signal is joined from to differenciate
        ///  signals from multiple DUT's on multiple chains, such as a cable chain.  'lsb'
        ///  is DUT1, and so on.
        ///  (Note: Some equipment refer this as DUT Mask...)
        /// </summary>
        protected bool SetVsgPortMask(uint dutPortMask, string errorPrefix, out string[] errorQueue, string technology = ":WLAN")
        {
            technology = (technology == null) ? "" : technology.Trim();
            if ((technology.Length != 0) && (technology[0] != ':'))
            {
                technology = ":" + technology;
            }

            StringBuilder s = new StringBuilder();

            if (_scpi2Cmw)
            {
                // This overload builds the generator route (GEN, TX), the same as the other
                // SetVsgPortMask overload on this form. The exception text names SetVsaPortMask.
                s.Append(":ROUTe:GPRF:GEN:SCENario:SALone ");
                if (_scpiDutIndex.Length < 1)
                {
                    _scpiDutIndex = "1";
                }

                int cmwConnector = 0;

                // Same DUT-index parsing, default to "1" and lowest-set-bit connector lookup as
                // the other overloads, including the same throw on a non-numeric or out-of-range
                // index.
                switch (_cmwVsaIndices[Convert.ToInt32(_scpiDutIndex) - 1])
                {
                    case 1:
                        for (int i = 0, j = 1; i < 8; i++, j <<= 1)
                        {
                            if ((dutPortMask & j) != 0)
                            {
                                cmwConnector = _cmwVsaPortMask1[i];
                                break;
                            }
                        }
                        break;
                    case 2:
                        for (int i = 0, j = 1; i < 8; i++, j <<= 1)
                        {
                            if ((dutPortMask & j) != 0)
                            {
                                cmwConnector = _cmwVsaPortMask2[i];
                                break;
                            }
                        }
                        break;
                    case 3:
                        for (int i = 0, j = 1; i < 8; i++, j <<= 1)
                        {
                            if ((dutPortMask & j) != 0)
                            {
                                cmwConnector = _cmwVsaPortMask3[i];
                                break;
                            }
                        }
                        break;
                }

                // The connector-to-text mapping matches the other SetVsgPortMask overload case for
                // case, including the repeated names for connectors 5 to 8.
                switch (cmwConnector)
                {
                    case 0:
                        throw (new WCNCustomException("SetVsaPortMask failed: on _scpiDutIndex = 0"));

                    case 1:
                        s.Append((_cmw100) ? "R118,TX11" : "RF1C,TX1");
                        break;

                    case 2:
                        s.Append((_cmw100) ? "R118,TX21" : "RF2C,TX2");
                        break;

                    case 3:
                        s.Append((_cmw100) ? "R118,TX31" : "RF3C,TX3");
                        break;

                    case 4:
                        s.Append((_cmw100) ? "R118,TX11" : "RF4C,TX4");
                        break;

                    case 5:
                        s.Append((_cmw100) ? "R118,TX11" : "RF1C,TX1");
                        break;

                    case 6:
                        s.Append((_cmw100) ? "R118,TX11" : "RF2C,TX2");
                        break;

                    case 7:
                        s.Append((_cmw100) ? "R118,TX11" : "RF3C,TX3");
                        break;

                    case 8:
                        s.Append((_cmw100) ? "R118,TX11" : "RF4C,TX4");
                        break;
                }
                s.Append(_scpiConcatenationToken);
            }
            else
            {
                // Non-CMW dialect builds the same source port-mask command as the other overload,
                // replacing the empty builder created above.
                s = new StringBuilder(!_scpiForm ? ":OBVIRO" + technology + ":SOUR:PMAS" : ":OBVIRO" + technology + ":SOURce:PMASk");
                s.Append(_scpiDutIndex);
                s.Append(" ");
                s.Append(dutPortMask);
            }

            // Returns SendCommandGetErrorQueue's result and fills errorQueue, passing ":WLAN" and
            // 5000 as the SetVsaPortMask overload does.
            return (this.SendCommandGetErrorQueue(s, errorPrefix, out errorQueue, 5000, ":WLAN"));
        }

        /// <summary>
        /// Enables a Vsg signal, or aborts it by setting the TRIG:TYPE to CONTinuous and clearing
        ///  the ARB State and Generator State.
        /// </summary>
        protected void SetVsgRfConfigureEnable(StringBuilder commands, uint dutPortMask, bool rfEnable, int numOfFramesZeroForContinuous, string technology = ":WLAN")
        {
            if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] SetVsgRfConfigureEnable(): called");

            technology = (technology == null) ? "" : technology.Trim();
            if ((technology.Length != 0) && (technology[0] != ':'))
            {
                technology = ":" + technology;
            }

            // Commands already queued by the caller are kept. A separator is added only when the
            // builder is non-empty and does not already end with the token, so commands are never
            // run together and the token is never doubled. The builder is appended to
            // unconditionally below, so the caller must pass a non-null one.
            if ((commands != null) && (commands.Length != 0) &&
                (commands[commands.Length - 1] != _scpiConcatenationToken))
            {
                commands.Append(_scpiConcatenationToken);
            }

            // CMW dialect: dutPortMask and technology do not affect the command text. The method
            // returns before the IOTimeout handling used by the other dialects.
            if (_scpi2Cmw)
            {
                // Enabling sets repetition and baseband mode and turns the generator off, then
                // turns it on as the last step. That way the new repetition settings are in place
                // before output starts.
                if (rfEnable)
                {
                    // Zero frames selects continuous repetition. Any other count selects single
                    // repetition with that many cycles, so 10 gives "ARB:CYCLes 10". The count is
                    // written as given, with no range check.
                    if (numOfFramesZeroForContinuous == 0)
                    {
                        commands.Append(":SOURce:GPRF:GEN:ARB:REPetition CONT;");
                        commands.Append(":SOURce:GPRF:GEN:BBMode ARB;");
                        commands.Append(":SOURce:GPRF:GEN:STATe OFF;");
                    }
                    else
                    {
                        commands.Append(":SOURce:GPRF:GEN:ARB:REPetition SING;");
                        commands.Append(":SOURce:GPRF:GEN:ARB:CYCLes ");
                        commands.Append(numOfFramesZeroForContinuous.ToString());
                        commands.Append(_scpiConcatenationToken);
                        commands.Append(":SOURce:GPRF:GEN:BBMode ARB;");
                        commands.Append(":SOURce:GPRF:GEN:STATe OFF;");
                    }
                    commands.Append(":SOURce:GPRF:GEN:STATe ON");
                }
                else
                {
                    commands.Append(":SOURce:GPRF:GEN:ARB:REPetition CONT;");
                    commands.Append(":SOURce:GPRF:GEN:BBMode ARB;");
                    commands.Append(":SOURce:GPRF:GEN:STATe OFF");
                }

                if (rfEnable)
                {
                    // The whole batch, including any commands the caller queued, goes through
                    // BlockReturnUntilOperationCompleted with the configuration timeout in
                    // milliseconds and 250. If it reports failure, the stream timeout is restored
                    // to the default and WCNCustomException is thrown.
                    if (!this.BlockReturnUntilOperationCompleted(commands, (long)_ioTimeoutConfig.TotalMilliseconds, 250, ":WLAN"))
                    {
                        streamInterface.IOTimeout = _ioTimeoutDefault;
                        throw (new WCNCustomException("SetVsgRfConfigureEnable() failed: fetch timeout"));
                    }

                    // Cleared so that the following SendCommandCheckForError carries no command
                    // text of its own from this batch.
                    commands.Clear();

                    SendCommandCheckForError(commands, 5000, technology);
                }
                else
                {
                    // Disabling sends the batch with no completion wait, and the length check
                    // keeps an empty builder from being sent.
                    if ((commands != null) && (commands.Length != 0))
                    {
                        SendCommand(commands);
                    }
                }
                return;
            }

            // Short form: each header is followed by _scpiPmas. Trigger type, ARB state and
            // generator state are written in that order for both enable and disable.
            if (!_scpiForm)
            {
                if (rfEnable)
                {
                    // Continuous enable sets both ARB state and generator state through
                    // AppendBitMaskStateMask, with the mask passed as both arguments.
                    if (numOfFramesZeroForContinuous == 0)
                    {
                        commands.Append(":OBVIRO" + technology + ":SOUR:TRIG:TYPE");
                        commands.Append(_scpiPmas);
                        commands.Append(" ");
                        AppendBitMaskParameters(commands, dutPortMask, "CONT");
                        commands.Append(_scpiConcatenationToken);

                        commands.Append(":OBVIRO" + technology + ":SOUR:ARB:STAT");
                        commands.Append(_scpiPmas);
                        commands.Append(" ");
                        AppendBitMaskStateMask(commands, dutPortMask, dutPortMask);
                        commands.Append(_scpiConcatenationToken);

                        commands.Append(":OBVIRO" + technology + ":SOUR:STAT");
                        commands.Append(_scpiPmas);
                        commands.Append(" ");
                        AppendBitMaskStateMask(commands, dutPortMask, dutPortMask);
                    }
                    else
                    {
                        // Framed enable selects single trigger and writes the frame count through
                        // SWE:COUN for the mask. It then sets ARB state through the state mask and
                        // writes 0 to the generator state, which is different from the continuous
                        // case.
                        commands.Append(":OBVIRO" + technology + ":SOUR:TRIG:TYPE");
                        commands.Append(_scpiPmas);
                        commands.Append(" ");
                        AppendBitMaskParameters(commands, dutPortMask, "SING");
                        commands.Append(_scpiConcatenationToken);

                        commands.Append(":OBVIRO" + technology + ":SOUR:SWE:COUN");
                        commands.Append(_scpiPmas);
                        commands.Append(" ");
                        AppendBitMaskParameters(commands, dutPortMask, numOfFramesZeroForContinuous);
                        commands.Append(_scpiConcatenationToken);

                        commands.Append(":OBVIRO" + technology + ":SOUR:ARB:STAT");
                        commands.Append(_scpiPmas);
                        commands.Append(" ");
                        AppendBitMaskStateMask(commands, dutPortMask, dutPortMask);
                        commands.Append(_scpiConcatenationToken);

                        commands.Append(":OBVIRO" + technology + ":SOUR:STAT");
                        commands.Append(_scpiPmas);
                        commands.Append(" ");
                        AppendBitMaskParameters(commands, dutPortMask, 0);
                    }
                }
                else
                {
                    // Disable sets the trigger back to continuous and writes 0 to both ARB and
                    // generator state, whatever the frame count.
                    commands.Append(":OBVIRO" + technology + ":SOUR:TRIG:TYPE");
                    commands.Append(_scpiPmas);
                    commands.Append(" ");
                    AppendBitMaskParameters(commands, dutPortMask, "CONT");
                    commands.Append(_scpiConcatenationToken);

                    commands.Append(":OBVIRO" + technology + ":SOUR:ARB:STAT");
                    commands.Append(_scpiPmas);
                    commands.Append(" ");
                    AppendBitMaskParameters(commands, dutPortMask, 0);
                    commands.Append(_scpiConcatenationToken);

                    commands.Append(":OBVIRO" + technology + ":SOUR:STAT");
                    commands.Append(_scpiPmas);
                    commands.Append(" ");
                    AppendBitMaskParameters(commands, dutPortMask, 0);
                }
            }
            else
            {
                // Long form follows the short form step for step, with full header names and PMASk
                // plus _scpiDutIndex in place of _scpiPmas.
                if (rfEnable)
                {
                    if (numOfFramesZeroForContinuous == 0)
                    {
                        commands.Append(":OBVIRO" + technology + ":SOURce:TRIGger:TYPE:PMASk");
                        commands.Append(_scpiDutIndex);
                        commands.Append(" ");
                        AppendBitMaskParameters(commands, dutPortMask, "CONTinuous");
                        commands.Append(_scpiConcatenationToken);

                        commands.Append(":OBVIRO" + technology + ":SOURce:ARB:STATe:PMASk");
                        commands.Append(_scpiDutIndex);
                        commands.Append(" ");
                        AppendBitMaskStateMask(commands, dutPortMask, dutPortMask);
                        commands.Append(_scpiConcatenationToken);

                        commands.Append(":OBVIRO" + technology + ":SOURce:STATe:PMASk");
                        commands.Append(_scpiDutIndex);
                        commands.Append(" ");
                        AppendBitMaskStateMask(commands, dutPortMask, dutPortMask);
                    }
                    else
                    {
                        commands.Append(":OBVIRO" + technology + ":SOURce:TRIGger:TYPE:PMASk");
                        commands.Append(_scpiDutIndex);
                        commands.Append(" ");
                        AppendBitMaskParameters(commands, dutPortMask, "SINGle");
                        commands.Append(_scpiConcatenationToken);

                        commands.Append(":OBVIRO" + technology + ":SOURce:SWEep:COUNt:PMASk");
                        commands.Append(_scpiDutIndex);
                        commands.Append(" ");
                        AppendBitMaskParameters(commands, dutPortMask, numOfFramesZeroForContinuous);
                        commands.Append(_scpiConcatenationToken);

                        commands.Append(":OBVIRO" + technology + ":SOURce:ARB:STATe:PMASk");
                        commands.Append(_scpiDutIndex);
                        commands.Append(" ");
                        AppendBitMaskStateMask(commands, dutPortMask, dutPortMask);
                        commands.Append(_scpiConcatenationToken);

                        commands.Append(":OBVIRO" + technology + ":SOURce:STATe:PMASk");
                        commands.Append(_scpiDutIndex);
                        commands.Append(" ");
                        AppendBitMaskParameters(commands, dutPortMask, 0);
                    }
                }
                else
                {
                    commands.Append(":OBVIRO" + technology + ":SOURce:TRIGger:TYPE:PMASk");
                    commands.Append(_scpiDutIndex);
                    commands.Append(" ");
                    AppendBitMaskParameters(commands, dutPortMask, "CONTinuous");
                    commands.Append(_scpiConcatenationToken);

                    commands.Append(":OBVIRO" + technology + ":SOURce:ARB:STATe:PMASk");
                    commands.Append(_scpiDutIndex);
                    commands.Append(" ");
                    AppendBitMaskParameters(commands, dutPortMask, 0);
                    commands.Append(_scpiConcatenationToken);

                    commands.Append(":OBVIRO" + technology + ":SOURce:STATe:PMASk");
                    commands.Append(_scpiDutIndex);
                    commands.Append(" ");
                    AppendBitMaskParameters(commands, dutPortMask, 0);
                }
            }

            // The configuration timeout applies to the send below. It is set back to
            // _ioTimeoutDefault after the send, and also before the timeout exception is thrown.
            streamInterface.IOTimeout = _ioTimeoutConfig;

            // Enabling appends a configure-initiate command to the same batch, adding
            // _scpiDutIndexList only when it is non-empty. It then blocks until the instrument
            // reports the whole batch complete, or throws after restoring the default timeout.
            if (rfEnable)
            {
                if (!_scpiForm)
                {
                    commands.Append(_scpiConcatenationToken);
                    commands.Append(":OBVIRO" + technology + ":SOUR:CONF:INIT");
                    if (!string.IsNullOrEmpty(_scpiDutIndexList))
                    {
                        commands.Append(_scpiDutIndexList);
                    }
                }
                else
                {
                    commands.Append(_scpiConcatenationToken);
                    commands.Append(":OBVIRO" + technology + ":SOURce:CONFigure:INITiate");
                    if (!string.IsNullOrEmpty(_scpiDutIndexList))
                    {
                        commands.Append(_scpiDutIndexList);
                    }
                }

                if (!this.BlockReturnUntilOperationCompleted(commands, (long)_ioTimeoutConfig.TotalMilliseconds, 250, ":WLAN"))
                {
                    streamInterface.IOTimeout = _ioTimeoutDefault;
                    throw (new WCNCustomException("SetVsgRfConfigureEnable() failed: fetch timeout"));
                }

                // The builder is emptied so the error check sends nothing new. The same builder is
                // then reused for the separate initiate command.
                commands.Clear();

                SendCommandCheckForError(commands, 5000, technology);
            }
            else
            {
                // Disabling sends the batch directly, with no configure-initiate step and no
                // completion wait.
                SendCommand(commands);
            }
            streamInterface.IOTimeout = _ioTimeoutDefault;

            // Second phase: the plain initiate command is built only for enable and only after the
            // configuration batch has completed. It is sent in its own call rather than as part of
            // that batch.
            commands.Clear();
            if (!_scpiForm)
            {
                if (rfEnable)
                {
                    commands.Append(":OBVIRO" + technology + ":SOUR:INIT");
                    if (!string.IsNullOrEmpty(_scpiDutIndexList))
                    {
                        commands.Append(_scpiDutIndexList);
                    }
                }
            }
            else
            {
                if (rfEnable)
                {
                    commands.Append(":OBVIRO" + technology + ":SOURce:INITiate");
                    if (!string.IsNullOrEmpty(_scpiDutIndexList))
                    {
                        commands.Append(_scpiDutIndexList);
                    }
                }
            }

            // When rfEnable is false, the builder is empty after the clear, so nothing more is
            // sent.
            if ((commands != null) && (commands.Length != 0))
            {
                SendCommand(commands);
            }
        }

        /// <summary>
        /// Enables a Vsg signal, or aborts it by setting the TRIG:TYPE to CONTinuous and clearing
        ///  the ARB State and Generator State.
        /// </summary>
        protected void SetVsgRfEnable(uint dutPortMask, bool rfEnable, int numOfFramesZeroForContinuous, string technology = ":WLAN")
        {
            if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] SetVsgRfEnable(): called");

            technology = (technology == null) ? "" : technology.Trim();
            if ((technology.Length != 0) && (technology[0] != ':'))
            {
                technology = ":" + technology;
            }

            // Builds one command string and sends it with a single SendCommand call. There is no
            // completion wait, configure-initiate step or IOTimeout change as in
            // SetVsgRfConfigureEnable, and no caller-supplied commands are prepended.
            StringBuilder s = new StringBuilder();

            // CMW dialect produces the same GPRF sequence as SetVsgRfConfigureEnable and again
            // ignores dutPortMask and technology.
            if (_scpi2Cmw)
            {
                if (rfEnable)
                {
                    if (numOfFramesZeroForContinuous == 0)
                    {
                        s.Append(":SOURce:GPRF:GEN:ARB:REPetition CONT;");
                        s.Append(":SOURce:GPRF:GEN:BBMode ARB;");
                        s.Append(":SOURce:GPRF:GEN:STATe OFF;");
                    }
                    else
                    {
                        s.Append(":SOURce:GPRF:GEN:ARB:REPetition SING;");
                        s.Append(":SOURce:GPRF:GEN:ARB:CYCLes ");
                        s.Append(numOfFramesZeroForContinuous.ToString());
                        s.Append(_scpiConcatenationToken);
                        s.Append(":SOURce:GPRF:GEN:BBMode ARB;");
                        s.Append(":SOURce:GPRF:GEN:STATe OFF;");
                    }
                    s.Append(":SOURce:GPRF:GEN:STATe ON");
                }
                else
                {
                    s.Append(":SOURce:GPRF:GEN:ARB:REPetition CONT;");
                    s.Append(":SOURce:GPRF:GEN:BBMode ARB;");
                    s.Append(":SOURce:GPRF:GEN:STATe OFF");
                }
            }
            else if (!_scpiForm)
            {
                // Short form: the trigger, ARB and generator state settings match
                // SetVsgRfConfigureEnable, but each ends with a separator so the initiate command
                // can follow in the same string.
                if (rfEnable)
                {
                    if (numOfFramesZeroForContinuous == 0)
                    {
                        s.Append(":OBVIRO" + technology + ":SOUR:TRIG:TYPE");
                        s.Append(_scpiPmas);
                        s.Append(" ");
                        AppendBitMaskParameters(s, dutPortMask, "CONT");
                        s.Append(_scpiConcatenationToken);

                        s.Append(":OBVIRO" + technology + ":SOUR:ARB:STAT");
                        s.Append(_scpiPmas);
                        s.Append(" ");
                        AppendBitMaskStateMask(s, dutPortMask, dutPortMask);
                        s.Append(_scpiConcatenationToken);

                        s.Append(":OBVIRO" + technology + ":SOUR:STAT");
                        s.Append(_scpiPmas);
                        s.Append(" ");
                        AppendBitMaskStateMask(s, dutPortMask, dutPortMask);
                        s.Append(_scpiConcatenationToken);
                    }
                    else
                    {
                        s.Append(":OBVIRO" + technology + ":SOUR:TRIG:TYPE");
                        s.Append(_scpiPmas);
                        s.Append(" ");
                        AppendBitMaskParameters(s, dutPortMask, "SING");
                        s.Append(_scpiConcatenationToken);

                        s.Append(":OBVIRO" + technology + ":SOUR:SWE:COUN");
                        s.Append(_scpiPmas);
                        s.Append(" ");
                        AppendBitMaskParameters(s, dutPortMask, numOfFramesZeroForContinuous);
                        s.Append(_scpiConcatenationToken);

                        s.Append(":OBVIRO" + technology + ":SOUR:ARB:STAT");
                        s.Append(_scpiPmas);
                        s.Append(" ");
                        AppendBitMaskStateMask(s, dutPortMask, dutPortMask);
                        s.Append(_scpiConcatenationToken);

                        s.Append(":OBVIRO" + technology + ":SOUR:STAT");
                        s.Append(_scpiPmas);
                        s.Append(" ");
                        AppendBitMaskParameters(s, dutPortMask, 0);
                        s.Append(_scpiConcatenationToken);
                    }

                    // The initiate command is appended for both continuous and framed enable, with
                    // _scpiDutIndexList added only when it is non-empty.
                    s.Append(":OBVIRO" + technology + ":SOUR:INIT");
                    if (!string.IsNullOrEmpty(_scpiDutIndexList))
                    {
                        s.Append(_scpiDutIndexList);
                    }
                }
                else
                {
                    // Disable writes a continuous trigger and 0 for ARB and generator state, and
                    // appends no initiate command.
                    s.Append(":OBVIRO" + technology + ":SOUR:TRIG:TYPE");
                    s.Append(_scpiPmas);
                    s.Append(" ");
                    AppendBitMaskParameters(s, dutPortMask, "CONT");
                    s.Append(_scpiConcatenationToken);

                    s.Append(":OBVIRO" + technology + ":SOUR:ARB:STAT");
                    s.Append(_scpiPmas);
                    s.Append(" ");
                    AppendBitMaskParameters(s, dutPortMask, 0);
                    s.Append(_scpiConcatenationToken);

                    s.Append(":OBVIRO" + technology + ":SOUR:STAT");
                    s.Append(_scpiPmas);
                    s.Append(" ");
                    AppendBitMaskParameters(s, dutPortMask, 0);
                }
            }
            else
            {
                // Long form uses PMASk plus _scpiDutIndex and follows the short form step for
                // step, ending with the long initiate header when enabling.
                if (rfEnable)
                {
                    if (numOfFramesZeroForContinuous == 0)
                    {
                        s.Append(":OBVIRO" + technology + ":SOURce:TRIGger:TYPE:PMASk");
                        s.Append(_scpiDutIndex);
                        s.Append(" ");
                        AppendBitMaskParameters(s, dutPortMask, "CONTinuous");
                        s.Append(_scpiConcatenationToken);

                        s.Append(":OBVIRO" + technology + ":SOURce:ARB:STATe:PMASk");
                        s.Append(_scpiDutIndex);
                        s.Append(" ");
                        AppendBitMaskStateMask(s, dutPortMask, dutPortMask);
                        s.Append(_scpiConcatenationToken);

                        s.Append(":OBVIRO" + technology + ":SOURce:STATe:PMASk");
                        s.Append(_scpiDutIndex);
                        s.Append(" ");
                        AppendBitMaskStateMask(s, dutPortMask, dutPortMask);
                        s.Append(_scpiConcatenationToken);
                    }
                    else
                    {
                        s.Append(":OBVIRO" + technology + ":SOURce:TRIGger:TYPE:PMASk");
                        s.Append(_scpiDutIndex);
                        s.Append(" ");
                        AppendBitMaskParameters(s, dutPortMask, "SINGle");
                        s.Append(_scpiConcatenationToken);

                        s.Append(":OBVIRO" + technology + ":SOURce:SWEep:COUNt:PMASk");
                        s.Append(_scpiDutIndex);
                        s.Append(" ");
                        AppendBitMaskParameters(s, dutPortMask, numOfFramesZeroForContinuous);
                        s.Append(_scpiConcatenationToken);

                        s.Append(":OBVIRO" + technology + ":SOURce:ARB:STATe:PMASk");
                        s.Append(_scpiDutIndex);
                        s.Append(" ");
                        AppendBitMaskStateMask(s, dutPortMask, dutPortMask);
                        s.Append(_scpiConcatenationToken);

                        s.Append(":OBVIRO" + technology + ":SOURce:STATe:PMASk");
                        s.Append(_scpiDutIndex);
                        s.Append(" ");
                        AppendBitMaskParameters(s, dutPortMask, 0);
                        s.Append(_scpiConcatenationToken);
                    }

                    s.Append(":OBVIRO" + technology + ":SOURce:INITiate");
                    if (!string.IsNullOrEmpty(_scpiDutIndexList))
                    {
                        s.Append(_scpiDutIndexList);
                    }
                }
                else
                {
                    s.Append(":OBVIRO" + technology + ":SOURce:TRIGger:TYPE:PMASk");
                    s.Append(_scpiDutIndex);
                    s.Append(" ");
                    AppendBitMaskParameters(s, dutPortMask, "CONTinuous");
                    s.Append(_scpiConcatenationToken);

                    s.Append(":OBVIRO" + technology + ":SOURce:ARB:STATe:PMASk");
                    s.Append(_scpiDutIndex);
                    s.Append(" ");
                    AppendBitMaskParameters(s, dutPortMask, 0);
                    s.Append(_scpiConcatenationToken);

                    s.Append(":OBVIRO" + technology + ":SOURce:STATe:PMASk");
                    s.Append(_scpiDutIndex);
                    s.Append(" ");
                    AppendBitMaskParameters(s, dutPortMask, 0);
                    s.Append(_scpiConcatenationToken);
                }
            }

            // The method makes a single send and does its own error check; no wait happens here.
            SendCommand(s);
        }

        /// <summary>
        /// For PacketBuilder:
        /// Resets all captured vsa packets.
        /// </summary>
        protected void VsaReset(uint dutPortMask, string technology = ":WLAN")
        {
            if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] VsaReset(): called");

            technology = (technology == null) ? "" : technology.Trim();
            if ((technology.Length != 0) && (technology[0] != ':'))
            {
                technology = ":" + technology;
            }

            // Any exception from building or sending the command, including one raised by
            // SendCommandCheckForError, is rethrown as WCNCustomException. Its message holds the
            // original exception's ToString text, which includes its type, message and stack
            // trace.
            try
            {
                StringBuilder s = new StringBuilder();
                // There is no CMW branch here. The reset header is short with _scpiPmas or long
                // with PMASk plus _scpiDutIndex, and only _scpiForm decides which.
                if (!_scpiForm)
                {
                    s.Append(":OBVIRO" + technology + ":SENS:RES");
                    s.Append(_scpiPmas);
                }
                else
                {
                    s.Append(":OBVIRO" + technology + ":SENSe:RESet:PMASk");
                    s.Append(_scpiDutIndex);
                }
                s.Append(" ");
                // The mask is passed as both arguments of AppendBitMaskStateMask, the same pattern
                // used when enabling ARB state.
                AppendBitMaskStateMask(s, dutPortMask, dutPortMask);
                // The error check uses ":WLAN" and 5000 whatever technology was given. The
                // normalized technology affects only the header text.
                SendCommandCheckForError(s, 5000, ":WLAN");
            }
            catch (Exception e)
            {
                throw (new WCNCustomException("VsaReset() failed: " + e));
            }
        }

        /// <summary>
        /// For PacketBuilder:
        /// Resets the Vsg
        /// </summary>
        protected void VsgReset(uint dutPortMask, string technology = ":WLAN")
        {
            if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] VsgReset(): called");

            technology = (technology == null) ? "" : technology.Trim();
            if ((technology.Length != 0) && (technology[0] != ':'))
            {
                technology = ":" + technology;
            }

            // Wraps failures the same way as VsaReset, folding the original exception text into a
            // new WCNCustomException message.
            try
            {
                StringBuilder s = new StringBuilder();
                // Source-side counterpart of the sensor reset in VsaReset. The header form again
                // depends only on _scpiForm, with no CMW branch.
                if (!_scpiForm)
                {
                    s.Append(":OBVIRO" + technology + ":SOUR:RES");
                    s.Append(_scpiPmas);
                }
                else
                {
                    s.Append(":OBVIRO" + technology + ":SOURce:RESet:PMASk");
                    s.Append(_scpiDutIndex);
                }
                s.Append(" ");
                // As in VsaReset, the port mask is passed as both arguments of
                // AppendBitMaskStateMask before the command is sent with an error check.
                AppendBitMaskStateMask(s, dutPortMask, dutPortMask);
                SendCommandCheckForError(s, 5000, ":WLAN");
            }
            catch (Exception e)
            {
                throw (new WCNCustomException("VsgReset() failed: " + e));
            }
        }
    }
}
