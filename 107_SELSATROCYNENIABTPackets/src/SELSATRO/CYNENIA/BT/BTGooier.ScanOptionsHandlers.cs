/*
 * Lets the user view and change the local Bluetooth host's default settings, turn page and inquiry
 * scanning on and off, start a file transfer, toggle LE advertising and LE scanning, and sort the
 * device list. It also derives status, eSCO packet-type and retransmission-effort values for other
 * code to use. The options handler copies the form's settings into a modal LocalHostDefaultOption
 * dialog, shows it, and on OK copies every setting back into the form. The dialog's write flags
 * then decide which settings are also sent to the controller through btMainWorkerThread. The scan
 * and LE toggles send a request first and change toolbar state and the cached scanEnable only if
 * that request does not throw.
 */
using System;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.BT
{
    using Framework;
    using Packets;

    public partial class BTGooier : GooierBase, IObserver<ConnectionStateChangeInfo>, IConfigurable
    {
        #region Private event handler for Toolbar, Menu options, and Listview

        /// <summary>
        /// Round-trips every local host default through the dialog: the form's current values go
        /// in, and they come back only when the user confirms. Any controller writes happen after
        /// the matching form fields have been updated, so those writes use the values just
        /// accepted. Remote device info is refreshed at the very end.
        /// </summary>
        private void BTOptionsHandler(object sender, EventArgs e)
        {
            // A new dialog instance is built each time, and the initializer carries every setting.
            // The mutually exclusive level flags become one index: Default gives 0, Authentication
            // 1, Pairing 2, and no flag set also falls back to 0. The link key and PIN code
            // formats give 0 for ASCII and 1 otherwise, so both Hex and neither map to 1.
            // AddressFilter is read at indexes 0 to 5, so it must hold at least six entries.
            localHostDefaultOption = new LocalHostDefaultOption
            {
                dM1enable = DM1enable,
                dM3enable = DM3enable,
                dM5enable = DM5enable,
                dH1enable = DH1enable,
                dH3enable = DH3enable,
                dH5enable = DH5enable,
                twodH1enable = twoDH1enable,
                twodH3enable = twoDH3enable,
                twodH5enable = twoDH5enable,
                threedH1enable = threeDH1enable,
                threedH3enable = threeDH3enable,
                threedH5enable = threeDH5enable,
                scanEnableLocalHost = scanEnableLocalHost,
                hV1enable = HV1enable,
                hV2enable = HV2enable,
                hV3enable = HV3enable,
                allowRoleSwitch = allowRoleswitch,
                lmPerformMSswitch = lmPerformMSswitch,
                AutoAcceptConnectionReq = autoAcceptConnectionRequest,
                masterSlaveSwitch = MasterSlaveSwitchEnable,
                holdMode = HoldModeEnable,
                sniffMode = SniffModeEnable,
                parkMode = ParkModeEnable,

                maintainCurrentPower = MaintainCurrentPower,
                suspendPageScan = SuspendPageScanEnable,
                suspendInquiryScan = SuspendInquiryScanEnable,
                suspendPeriodicInquiries = SuspendPeriodicInquiriesEnable,

                transmitBandwidth = TransmitBandwidth,
                receiveBandwidth = ReceiveBandwidth,
                maxLatency = MaxLatency,
                msMaxLatency = MsMaxLatency,
                slotMaxLatency = SlotMaxLatency,
                voiceSetting = VoiceSetting,
                noRestrans = NoRestrans,
                optimizePower = OptimizePower,
                optimizeQuality = OptimizeQuality,
                dontCare = DontCare,

                escoHV1enable = ESCOHV1enable,
                escoHV2enable = ESCOHV2enable,
                escoHV3enable = ESCOHV3enable,
                escoEV3enable = ESCOEV3enable,
                escoEV4enable = ESCOEV4enable,
                escoEV5enable = ESCOEV5enable,
                esco2EV3enable = ESCO2EV3enable,
                esco3EV3enable = ESCO3EV3enable,
                esco2EV5enable = ESCO2EV5enable,
                esco3EV5enable = ESCO3EV5enable,

                airCodingCVSDEnable = AirCodingCVSDEnable,
                airCodingULawEnable = AirCodingULawEnable,
                airCodingALawEnable = AirCodingALawEnable,
                airCodingTransparentDataEnable = AirCodingTransparentDataEnable,
                linearPCMBitPosition = LinearPCMBitPosition,
                sampleSize8BitEnable = SampleSize8BitEnable,
                sampleSize16BitEnable = SampleSize16BitEnable,
                inputData1ComplEnable = InputData1ComplEnable,
                inputData2ComplEnable = InputData2ComplEnable,
                inputDataSignMagnitudeEnable = InputDataSignMagnitudeEnable,
                inputDataUnsignedEnable = InputDataUnsignedEnable,
                inputCodingLinearEnable = InputCodingLinearEnable,
                inputCodingALawEnable = InputCodingALawEnable,
                inputCodingULawEnable = InputCodingULawEnable,
                inputCodingCVSDEnable = InputCodingCVSDEnable,
                audioSourceCodecEnable = AudioSourceCodecEnable,
                audioSourceHCIEnable = AudioSourceHCIEnable,

                transmitBandwidth_enhSync = TransmitBandwidth_enhSync,
                receiveBandwidth_enhSync = ReceiveBandwidth_enhSync,
                maxLatency_enhSync = MaxLatency_enhSync,
                msMaxLatency_enhSync = MsMaxLatency_enhSync,
                slotMaxLatency_enhSync = SlotMaxLatency_enhSync,
                noRestrans_enhSync = NoRestrans_enhSync,
                optimizePower_enhSync = OptimizePower_enhSync,
                optimizeQuality_enhSync = OptimizeQuality_enhSync,
                dontCare_enhSync = DontCare_enhSync,

                escoHV1enable_enhSync = ESCOHV1enable_enhSync,
                escoHV2enable_enhSync = ESCOHV2enable_enhSync,
                escoHV3enable_enhSync = ESCOHV3enable_enhSync,
                escoEV3enable_enhSync = ESCOEV3enable_enhSync,
                escoEV4enable_enhSync = ESCOEV4enable_enhSync,
                escoEV5enable_enhSync = ESCOEV5enable_enhSync,
                esco2EV3enable_enhSync = ESCO2EV3enable_enhSync,
                esco3EV3enable_enhSync = ESCO3EV3enable_enhSync,
                esco2EV5enable_enhSync = ESCO2EV5enable_enhSync,
                esco3EV5enable_enhSync = ESCO3EV5enable_enhSync,

                InputDataPath = InputDataPath,
                OutputDataPath = OutputDataPath,
                TxRxCodingFormat = TxRxCodingFormat,
                PcmSamplePayload = PcmSamplePayload,
                IOCodedDataSize = IOCodedDataSize,
                IOPcmDataFormat = IOPcmDataFormat,
                IOCodingFormat = IOCodingFormat,

                EnhancedSync = useEnhancedParameters,

                lap = Lap,
                length = Length,
                responses = Responses,

                bluetoothAddress1 = AddressFilter[0],
                bluetoothAddress2 = AddressFilter[1],
                bluetoothAddress3 = AddressFilter[2],
                bluetoothAddress4 = AddressFilter[3],
                bluetoothAddress5 = AddressFilter[4],
                bluetoothAddress6 = AddressFilter[5],

                fecRequired = FECRequired,
                extendedInquiryResponse = ExtendedInquiryResponse,

                authenticationEnable = AuthenticationEnable,
                encryptionEnable = EncryptionEnable,
                simplePairingEnable = SimplePairingEnable,
                debugModeEnable = DebugModeEnable,
                secureConnectionsHostSupportEnable = SecureConnectionsHostSupportEnable,

                levelChoice = (LevelDefaultEnable ? 0 : (LevelAuthenticationEnable ? 1 : (LevelPairingEnable ? 2 : 0))),

                linkKeyChoice = (LinkKeyASCIIEnable ? 0 : (LinkKeyHexEnable ? 1 : 1)),
                linkKey = LinkKey,
                pinCodeChoice = (PinCodeASCIIEnable ? 0 : (PinCodeHexEnable ? 1 : 1)),
                pinCode = PinCode,

                ioCapability = IOCapability,
                outOfBandDataPresent = OutOfBandDataPresent,
                confirmationRequestReply = ConfirmationRequestReply,
                passkeyRequestReply = PasskeyRequestReply,
                authenticationRequirements = AuthenticationRequirements,
                oobc = OOBC,
                oobr = OOBR
            };

            // Modal, so nothing below runs until the dialog closes.
            localHostDefaultOption.ShowDialog();

            // On Cancel or close, none of the copied-out values are taken back and nothing is sent
            // to the controller. The form keeps its previous settings.
            if (localHostDefaultOption.DialogResult == DialogResult.OK)
            {
                // From here on, each dialog value is copied back into the form field it was read
                // from, in the same groups as the initializer above.
                DM1enable = localHostDefaultOption.dM1enable;
                DM3enable = localHostDefaultOption.dM3enable;
                DM5enable = localHostDefaultOption.dM5enable;
                DH1enable = localHostDefaultOption.dH1enable;
                DH3enable = localHostDefaultOption.dH3enable;
                DH5enable = localHostDefaultOption.dH5enable;
                twoDH1enable = localHostDefaultOption.twodH1enable;
                twoDH3enable = localHostDefaultOption.twodH3enable;
                twoDH5enable = localHostDefaultOption.twodH5enable;
                threeDH1enable = localHostDefaultOption.threedH1enable;
                threeDH3enable = localHostDefaultOption.threedH3enable;
                threeDH5enable = localHostDefaultOption.threedH5enable;
                scanEnableLocalHost = localHostDefaultOption.scanEnableLocalHost;
                HV1enable = localHostDefaultOption.hV1enable;
                HV2enable = localHostDefaultOption.hV2enable;
                HV3enable = localHostDefaultOption.hV3enable;
                // The names differ only in case between the form field and the dialog member, so
                // each side keeps its own spelling.
                allowRoleswitch = localHostDefaultOption.allowRoleSwitch;
                lmPerformMSswitch = localHostDefaultOption.lmPerformMSswitch;
                autoAcceptConnectionRequest
                    = localHostDefaultOption.AutoAcceptConnectionReq;
                MasterSlaveSwitchEnable = localHostDefaultOption.masterSlaveSwitch;
                HoldModeEnable = localHostDefaultOption.holdMode;
                SniffModeEnable = localHostDefaultOption.sniffMode;
                ParkModeEnable = localHostDefaultOption.parkMode;

                // These four hold-mode fields are assigned before the hold-mode write below,
                // because that write reads the form fields, not the dialog.
                MaintainCurrentPower = localHostDefaultOption.maintainCurrentPower;
                SuspendPageScanEnable = localHostDefaultOption.suspendPageScan;
                SuspendInquiryScanEnable = localHostDefaultOption.suspendInquiryScan;
                SuspendPeriodicInquiriesEnable
                    = localHostDefaultOption.suspendPeriodicInquiries;
                // The hold-mode activity is sent to the controller only when the dialog asks for a
                // write. Otherwise the new values are only stored in the form.
                if (localHostDefaultOption.writeHoldModeActivity)
                {
                    // Maintain-current-power overrides the three suspend flags: when it is set,
                    // the suspend choices are not sent at all.
                    if (MaintainCurrentPower)
                    {
                        btMainWorkerThread.WriteHoldModeActivity(
                            DefaultHoldModeActivityInfo.DefaultHoldModeActivityToValue(
                                DefaultHoldModeActivityEnum.Maintain_current_Power_State
                                )
                            );
                    }
                    else
                    {
                        // Each suspend flag becomes one enable bit, with true as 1 and false as 0.
                        // For example, suspending page scan and periodic inquiries but not inquiry
                        // scan gives bits 1, 0, 1, which SuspendHoldModeActivityToValue combines
                        // into one value.
                        SuspendHoldModeActivityEnumCollection shma
                            = new SuspendHoldModeActivityEnumCollection();
                        shma.SuspendPageScan
                            = (EnableBitEnum)(SuspendPageScanEnable ? 1 : 0);
                        shma.SuspendInquiryScan
                            = (EnableBitEnum)(SuspendInquiryScanEnable ? 1 : 0);
                        shma.SuspendPeriodicInquiries
                            = (EnableBitEnum)(SuspendPeriodicInquiriesEnable ? 1 : 0);

                        // Sends the combined suspend bits as the hold-mode activity value.
                        btMainWorkerThread.WriteHoldModeActivity(
                            SuspendHoldModeActivityInfo.SuspendHoldModeActivityToValue(
                                shma
                                )
                            );
                    }
                }

                // These synchronous connection settings are plain copies. The retransmission
                // calculation further down reads NoRestrans, OptimizePower, OptimizeQuality and
                // DontCare from this set.
                TransmitBandwidth = localHostDefaultOption.transmitBandwidth;
                ReceiveBandwidth = localHostDefaultOption.receiveBandwidth;
                MaxLatency = localHostDefaultOption.maxLatency;
                MsMaxLatency = localHostDefaultOption.msMaxLatency;
                SlotMaxLatency = localHostDefaultOption.slotMaxLatency;
                VoiceSetting = localHostDefaultOption.voiceSetting;
                NoRestrans = localHostDefaultOption.noRestrans;
                OptimizePower = localHostDefaultOption.optimizePower;
                OptimizeQuality = localHostDefaultOption.optimizeQuality;
                DontCare = localHostDefaultOption.dontCare;

                // This non-_enhSync set of eSCO packet flags is the one
                // CalculatePacketTypeForESCOConnection reads.
                ESCOHV1enable = localHostDefaultOption.escoHV1enable;
                ESCOHV2enable = localHostDefaultOption.escoHV2enable;
                ESCOHV3enable = localHostDefaultOption.escoHV3enable;
                ESCOEV3enable = localHostDefaultOption.escoEV3enable;
                ESCOEV4enable = localHostDefaultOption.escoEV4enable;
                ESCOEV5enable = localHostDefaultOption.escoEV5enable;
                ESCO2EV3enable = localHostDefaultOption.esco2EV3enable;
                ESCO3EV3enable = localHostDefaultOption.esco3EV3enable;
                ESCO2EV5enable = localHostDefaultOption.esco2EV5enable;
                ESCO3EV5enable = localHostDefaultOption.esco3EV5enable;
                // The air coding, sample size, input data format, input coding and audio source
                // flags are copied back as they stand, so any exclusivity between them is left to
                // the dialog.
                AirCodingCVSDEnable = localHostDefaultOption.airCodingCVSDEnable;
                AirCodingULawEnable = localHostDefaultOption.airCodingULawEnable;
                AirCodingALawEnable = localHostDefaultOption.airCodingALawEnable;
                AirCodingTransparentDataEnable
                    = localHostDefaultOption.airCodingTransparentDataEnable;
                LinearPCMBitPosition = localHostDefaultOption.linearPCMBitPosition;
                SampleSize8BitEnable = localHostDefaultOption.sampleSize8BitEnable;
                SampleSize16BitEnable = localHostDefaultOption.sampleSize16BitEnable;
                InputData1ComplEnable = localHostDefaultOption.inputData1ComplEnable;
                InputData2ComplEnable = localHostDefaultOption.inputData2ComplEnable;
                InputDataSignMagnitudeEnable
                    = localHostDefaultOption.inputDataSignMagnitudeEnable;
                InputDataUnsignedEnable = localHostDefaultOption.inputDataUnsignedEnable;
                InputCodingLinearEnable = localHostDefaultOption.inputCodingLinearEnable;
                InputCodingALawEnable = localHostDefaultOption.inputCodingALawEnable;
                InputCodingULawEnable = localHostDefaultOption.inputCodingULawEnable;
                InputCodingCVSDEnable = localHostDefaultOption.inputCodingCVSDEnable;
                AudioSourceCodecEnable = localHostDefaultOption.audioSourceCodecEnable;
                AudioSourceHCIEnable = localHostDefaultOption.audioSourceHCIEnable;

                // The _enhSync set parallels the plain synchronous settings above and is stored
                // separately from it.
                TransmitBandwidth_enhSync = localHostDefaultOption.transmitBandwidth_enhSync;
                ReceiveBandwidth_enhSync = localHostDefaultOption.receiveBandwidth_enhSync;
                MaxLatency_enhSync = localHostDefaultOption.maxLatency_enhSync;
                MsMaxLatency_enhSync = localHostDefaultOption.msMaxLatency_enhSync;
                SlotMaxLatency_enhSync = localHostDefaultOption.slotMaxLatency_enhSync;
                NoRestrans_enhSync = localHostDefaultOption.noRestrans_enhSync;
                OptimizePower_enhSync = localHostDefaultOption.optimizePower_enhSync;
                OptimizeQuality_enhSync = localHostDefaultOption.optimizeQuality_enhSync;
                DontCare_enhSync = localHostDefaultOption.dontCare_enhSync;

                ESCOHV1enable_enhSync = localHostDefaultOption.escoHV1enable_enhSync;
                ESCOHV2enable_enhSync = localHostDefaultOption.escoHV2enable_enhSync;
                ESCOHV3enable_enhSync = localHostDefaultOption.escoHV3enable_enhSync;
                ESCOEV3enable_enhSync = localHostDefaultOption.escoEV3enable_enhSync;
                ESCOEV4enable_enhSync = localHostDefaultOption.escoEV4enable_enhSync;
                ESCOEV5enable_enhSync = localHostDefaultOption.escoEV5enable_enhSync;
                ESCO2EV3enable_enhSync = localHostDefaultOption.esco2EV3enable_enhSync;
                ESCO3EV3enable_enhSync = localHostDefaultOption.esco3EV3enable_enhSync;
                ESCO2EV5enable_enhSync = localHostDefaultOption.esco2EV5enable_enhSync;
                ESCO3EV5enable_enhSync = localHostDefaultOption.esco3EV5enable_enhSync;

                // These are the data path and coding format values that go with the enhanced set.
                InputDataPath = localHostDefaultOption.InputDataPath;
                OutputDataPath = localHostDefaultOption.OutputDataPath;
                TxRxCodingFormat = localHostDefaultOption.TxRxCodingFormat;
                PcmSamplePayload = localHostDefaultOption.PcmSamplePayload;
                IOCodedDataSize = localHostDefaultOption.IOCodedDataSize;
                IOPcmDataFormat = localHostDefaultOption.IOPcmDataFormat;
                IOCodingFormat = localHostDefaultOption.IOCodingFormat;

                // Records the enhanced-parameter choice. Both parameter sets are saved either way.
                useEnhancedParameters = localHostDefaultOption.EnhancedSync;

                // Inquiry parameters are copied back unchanged.
                Lap = localHostDefaultOption.lap;
                Length = localHostDefaultOption.length;
                Responses = localHostDefaultOption.responses;

                // Each of the six filter addresses is stored in upper case, whatever case was
                // typed in the dialog.
                AddressFilter[0] = localHostDefaultOption.bluetoothAddress1.ToUpper();
                AddressFilter[1] = localHostDefaultOption.bluetoothAddress2.ToUpper();
                AddressFilter[2] = localHostDefaultOption.bluetoothAddress3.ToUpper();
                AddressFilter[3] = localHostDefaultOption.bluetoothAddress4.ToUpper();
                AddressFilter[4] = localHostDefaultOption.bluetoothAddress5.ToUpper();
                AddressFilter[5] = localHostDefaultOption.bluetoothAddress6.ToUpper();

                // FECRequired and ExtendedInquiryResponse are assigned first, because the write
                // below reads the form fields.
                FECRequired = localHostDefaultOption.fecRequired;
                ExtendedInquiryResponse = localHostDefaultOption.extendedInquiryResponse;
                // The extended inquiry response goes to the controller only when the dialog
                // requests it.
                if (localHostDefaultOption.writeExtendedInquiryResponse)
                {
                    // Sends the FEC flag as 1 or 0 and the response text converted from a hex
                    // string into bytes.
                    btMainWorkerThread.WriteExtendedInquiryResponse(
                        (uint)(FECRequired ? 1 : 0),
                        Framework.Conversions.HexStringToByteArray(ExtendedInquiryResponse)
                        );
                }

                // These five security flags are stored before the optional write that reads them.
                AuthenticationEnable = localHostDefaultOption.authenticationEnable;
                EncryptionEnable = localHostDefaultOption.encryptionEnable;
                SimplePairingEnable = localHostDefaultOption.simplePairingEnable;
                DebugModeEnable = localHostDefaultOption.debugModeEnable;
                SecureConnectionsHostSupportEnable
                    = localHostDefaultOption.secureConnectionsHostSupportEnable;
                // The authentication and encryption parameters are written only when the dialog
                // requests it.
                if (localHostDefaultOption.writeAuthenticationAndEncryptionParameters)
                {
                    // Each flag is sent as 1 for true and 0 for false, in the order
                    // authentication, encryption, simple pairing, debug mode, secure connections.
                    btMainWorkerThread.WriteAuthenticationAndEncryptionParameters(
                        (uint)(AuthenticationEnable ? 1 : 0),
                        (uint)(EncryptionEnable ? 1 : 0),
                        (uint)(SimplePairingEnable ? 1 : 0),
                        (uint)(DebugModeEnable ? 1 : 0),
                        (uint)(SecureConnectionsHostSupportEnable ? 1 : 0)
                        );
                }

                // Turns the index back into three flags: 0, 1 and 2 each set exactly one of them.
                // Any other index clears all three.
                LevelDefaultEnable = (localHostDefaultOption.levelChoice == 0);
                LevelAuthenticationEnable = (localHostDefaultOption.levelChoice == 1);
                LevelPairingEnable = (localHostDefaultOption.levelChoice == 2);

                // Only index 0 selects ASCII and only 1 selects Hex. A value of 2 or more would
                // clear both.
                LinkKeyASCIIEnable = (localHostDefaultOption.linkKeyChoice == 0);
                LinkKeyHexEnable = (localHostDefaultOption.linkKeyChoice == 1);
                LinkKey = localHostDefaultOption.linkKey;
                // PIN code format uses the same 0/1 mapping as the link key.
                PinCodeASCIIEnable = (localHostDefaultOption.pinCodeChoice == 0);
                PinCodeHexEnable = (localHostDefaultOption.pinCodeChoice == 1);
                PinCode = localHostDefaultOption.pinCode;

                // The secure simple pairing replies and the out-of-band values are stored as plain
                // copies, with no controller write here.
                IOCapability = localHostDefaultOption.ioCapability;
                OutOfBandDataPresent = localHostDefaultOption.outOfBandDataPresent;
                ConfirmationRequestReply = localHostDefaultOption.confirmationRequestReply;
                PasskeyRequestReply = localHostDefaultOption.passkeyRequestReply;
                AuthenticationRequirements = localHostDefaultOption.authenticationRequirements;
                OOBC = localHostDefaultOption.oobc;
                OOBR = localHostDefaultOption.oobr;

                // Runs last so the remote device info sees every updated default. It is reached
                // only on OK.
                UpdateAllBTRemoteDeviceInfoWithLocalHostDefaultOptions();
            }
        }

        /// <summary>
        /// Toggles page scan while keeping the current inquiry-scan state. The request value comes
        /// from both toolbar buttons: 0 = none, 1 = inquiry only, 2 = page only, 3 = both, matching
        /// the ScanEnableEnum value cached with each one.
        /// </summary>
        private void PageScanHandler(object sender, EventArgs e)
        {
            // A fresh request per click, and only its ScanEnable field is set.
            WriteScanEnable scanenable = new WriteScanEnable();

            // A checked button means page scan is on now, so this click turns it off.
            if (toolStripButtonPageScan.Checked)
            {
                // Inquiry scan stays on, so the value drops from both (3) to inquiry only (1).
                if (toolStripButtonInquiryScan.Checked)
                {
                    // Selected both Inquiry Scan and Page Scan to deselect Page Scan -> enable Inquiry Scan only
                    scanenable.UserFields.ScanEnable = 1;

                    // The button and the cached scanEnable change only after Send returns, so a
                    // failed send leaves the toolbar showing the last state that was sent
                    // successfully.
                    try
                    {
                        btAPI.Send(scanenable);
                        toolStripButtonPageScan.Checked = false;
                        scanEnable = WriteScanEnable.UserFieldsWrapper.ScanEnableEnum.INQUIRY_SCAN_ENABLED;
                    }
                    catch (Exception err)
                    {
                        // A failed send is logged and the click has no further effect.
                        logger.Enqueue(new LogMessage(LogMessageType.Error, err));
                    }
                }
                else
                {
                    // Selected only Page Scan to deselect Page Scan -> disable both Inquiry and Page Scans
                    scanenable.UserFields.ScanEnable = 0;

                    // Same ordering: the button and the cache change only after a successful send.
                    try
                    {
                        btAPI.Send(scanenable);
                        toolStripButtonPageScan.Checked = false;
                        scanEnable = WriteScanEnable.UserFieldsWrapper.ScanEnableEnum.NO_SCANS_ENABLED;
                    }
                    catch (Exception err)
                    {
                        logger.Enqueue(new LogMessage(LogMessageType.Error, err));
                    }
                }
            }
            else
            {
                // Page scan is off now and this click turns it on: 3 if inquiry scan is also on,
                // otherwise 2.
                if (toolStripButtonInquiryScan.Checked)
                {
                    // Selected Inquiry Scan to select Page Scan -> enable both Inquiry and Page Scans
                    scanenable.UserFields.ScanEnable = 3;

                    try
                    {
                        btAPI.Send(scanenable);
                        toolStripButtonPageScan.Checked = true;
                        scanEnable = WriteScanEnable.UserFieldsWrapper.ScanEnableEnum.BOTH_SCANS_ENABLED;
                    }
                    catch (Exception err)
                    {
                        logger.Enqueue(new LogMessage(LogMessageType.Error, err));
                    }
                }
                else
                {
                    // Selected none to select Page Scan -> enable Page Scan only
                    scanenable.UserFields.ScanEnable = 2;

                    try
                    {
                        btAPI.Send(scanenable);
                        toolStripButtonPageScan.Checked = true;
                        scanEnable = WriteScanEnable.UserFieldsWrapper.ScanEnableEnum.PAGE_SCAN_ENABLED;
                    }
                    catch (Exception err)
                    {
                        logger.Enqueue(new LogMessage(LogMessageType.Error, err));
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors PageScanHandler with the roles swapped: this click flips the inquiry bit (1)
        /// while keeping the page bit (2). For example, page only (2) becomes both (3), and both
        /// (3) becomes page only (2).
        /// </summary>
        private void InquiryScanHandler(object sender, EventArgs e)
        {
            WriteScanEnable scanenable = new WriteScanEnable();

            // A checked button means inquiry scan is on now, so this click turns it off.
            if (toolStripButtonInquiryScan.Checked)
            {
                if (toolStripButtonPageScan.Checked)
                {
                    // Selected both Inquiry Scan and Page Scan to deselect Inquiry Scan -> enable Page Scan only
                    scanenable.UserFields.ScanEnable = 2;

                    // The button and the cache change only after Send succeeds. A failure is
                    // logged and leaves them as they were.
                    try
                    {
                        btAPI.Send(scanenable);
                        toolStripButtonInquiryScan.Checked = false;
                        scanEnable = WriteScanEnable.UserFieldsWrapper.ScanEnableEnum.PAGE_SCAN_ENABLED;
                    }
                    catch (Exception err)
                    {
                        logger.Enqueue(new LogMessage(LogMessageType.Error, err));
                    }
                }
                else
                {
                    // Selected only Inquiry Scan to deselect Inquiry Scan -> disable both Inquiry and Page Scans
                    scanenable.UserFields.ScanEnable = 0;

                    try
                    {
                        btAPI.Send(scanenable);
                        toolStripButtonInquiryScan.Checked = false;
                        scanEnable = WriteScanEnable.UserFieldsWrapper.ScanEnableEnum.NO_SCANS_ENABLED;
                    }
                    catch (Exception err)
                    {
                        logger.Enqueue(new LogMessage(LogMessageType.Error, err));
                    }
                }
            }
            else
            {
                // Inquiry scan is off now, so the result is 3 when page scan is on and 1 when it
                // is not.
                if (toolStripButtonPageScan.Checked)
                {
                    // Selected Page Scan to select Inquiry Scan -> enable both Inquiry and Page Scans
                    scanenable.UserFields.ScanEnable = 3;

                    try
                    {
                        btAPI.Send(scanenable);
                        toolStripButtonInquiryScan.Checked = true;
                        scanEnable = WriteScanEnable.UserFieldsWrapper.ScanEnableEnum.BOTH_SCANS_ENABLED;
                    }
                    catch (Exception err)
                    {
                        logger.Enqueue(new LogMessage(LogMessageType.Error, err));
                    }
                }
                else
                {
                    // Selected none to select Inquiry Scan -> enable Inquiry Scan only
                    scanenable.UserFields.ScanEnable = 1;

                    try
                    {
                        btAPI.Send(scanenable);
                        toolStripButtonInquiryScan.Checked = true;
                        scanEnable = WriteScanEnable.UserFieldsWrapper.ScanEnableEnum.INQUIRY_SCAN_ENABLED;
                    }
                    catch (Exception err)
                    {
                        logger.Enqueue(new LogMessage(LogMessageType.Error, err));
                    }
                }
            }
        }

        /// <summary>
        /// Lets the user pick any file and hands it to the worker thread to send as ACL data on the
        /// current connection.
        /// </summary>
        private void FileTransferHandler(object sender, EventArgs e)
        {
            // The filter shows every file type.
            OpenFileDialog openFileDialog = new OpenFileDialog
            {
                Filter = "All Files (*.*)|*.*"
            };

            // A cancelled or closed dialog starts no transfer.
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Passes the currently selected connection handle and the chosen file's full path. The
            // transfer itself runs in the worker.
            btMainWorkerThread.ACLDataPacketTransferViaFile(
                currentBTConnectionHandler,
                openFileDialog.FileName
                );
        }

        /// <summary>
        /// Toggles LE advertising. The new state is the inverse of the toolbar button.
        /// </summary>
        private void LEAdvertisingHandler(object sender, EventArgs e)
        {
            try
            {
                bool on = !toolStripButtonLEAdvertising.Checked;
                // Runs before any UI change, so if it throws, the menu item and the button keep
                // their old state and the error is only logged.
                LEAdvertiseHandler(on);
                // The menu item's Tag keeps the same on/off state as the button.
                advertiseToolStripMenuItem.Tag = on;
                toolStripButtonLEAdvertising.Checked = on;
            }
            catch (Exception err)
            {
                logger.Enqueue(new LogMessage(LogMessageType.Error, err));
            }
        }

        /// <summary>
        /// Toggles LE scanning in the same way as LE advertising: compute the inverse, apply it,
        /// then update the UI.
        /// </summary>
        private void LEScanHandler(object sender, EventArgs e)
        {
            try
            {
                bool on = !toolStripButtonLEScan.Checked;
                // Calls the overload that takes a bool, not this event handler, so it does not
                // recurse.
                LEScanHandler(on);
                scanToolStripMenuItem.Tag = on;
                toolStripButtonLEScan.Checked = on;
            }
            catch (Exception err)
            {
                logger.Enqueue(new LogMessage(LogMessageType.Error, err));
            }
        }

        /// <summary>
        /// Sorts the device list by the clicked column.
        /// </summary>
        private void btDeviceListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // The direction flips on every click, even when a different column is clicked, so
            // moving to a new column does not reset it to ascending.
            sortAscendingOrder = !sortAscendingOrder;
            SortListView(e.Column, sortAscendingOrder);
        }

        #endregion Private event handler for Toolbar, Menu options, and Listview

        #region Private methods for BTGooier

        /// <summary>
        /// Looks for a "Status" field in the packet and logs an error if its code is not SUCCESS.
        /// Returns true whenever such a field exists, even when it reports an error, and false only
        /// when the packet has no status field. So true means "status checked", not "succeeded".
        /// </summary>
        private bool CheckStatusForPacket(PacketBase packet, string packetName)
        {
            ErrorCodeEnum errCode;

            // Stops at the first field named exactly "Status", with matching case.
            foreach (PacketFieldInfo pfi in packet.Info.FieldInfoList)
            {
                if (pfi.ParameterName == "Status")
                {
                    // Converts the field's value to an unsigned number and maps it to an error
                    // code.
                    errCode = ErrorCodeInfo.ValueToErrorCode(Convert.ToUInt32(pfi.Value, LVIF_INDENT));
                    if (errCode != ErrorCodeEnum.SUCCESS)
                    {
                        logger.Enqueue(new LogMessage(LogMessageType.Error, packetName + " status field indicates error: " + errCode.ToString()));
                    }

                    // Returns true for both success and error codes, because the error has already
                    // been logged above.
                    return true;
                }
            }
            // Reached only when no field is named "Status".
            logger.Enqueue(new LogMessage(LogMessageType.Error, "Packet type doesn't have a status field: " + packetName));
            return false;
        }

        /// <summary>
        /// Builds the eSCO packet-type value from the ten non-_enhSync flags. The HV and EV flags
        /// set "may be used" bits when enabled. The 2-EV and 3-EV flags are inverted into "shall
        /// not be used" bits, which are set when the type is disabled. For example, with every flag
        /// enabled, the six may-be-used bits are 1 and the four shall-not-be-used bits are 0.
        /// </summary>
        public int CalculatePacketTypeForESCOConnection()
        {
            // Watch the inversion on the last four lines: an enabled 2-EV or 3-EV type gives 0,
            // not 1.
            EnhancedSynchronousPacketTypeEnumCollection packetContent = new EnhancedSynchronousPacketTypeEnumCollection
            {
                Hv1MayBeUsed = (AssertBitEnum)(ESCOHV1enable ? 1 : 0),
                Hv2MayBeUsed = (AssertBitEnum)(ESCOHV2enable ? 1 : 0),
                Hv3MayBeUsed = (AssertBitEnum)(ESCOHV3enable ? 1 : 0),
                Ev3MayBeUsed = (AssertBitEnum)(ESCOEV3enable ? 1 : 0),
                Ev4MayBeUsed = (AssertBitEnum)(ESCOEV4enable ? 1 : 0),
                Ev5MayBeUsed = (AssertBitEnum)(ESCOEV5enable ? 1 : 0),
                TwoEv3ShallNotBeUsed = (AssertBitEnum)(ESCO2EV3enable ? 0 : 1),
                ThreeEv3ShallNotBeUsed = (AssertBitEnum)(ESCO3EV3enable ? 0 : 1),
                TwoEv5ShallNotBeUsed = (AssertBitEnum)(ESCO2EV5enable ? 0 : 1),
                ThreeEv5ShallNotBeUsed = (AssertBitEnum)(ESCO3EV5enable ? 0 : 1)
            };
            // The packed value is converted from its collection form and then cast to int.
            return (int)EnhancedSynchronousPacketTypeInfo.EnhancedSynchronousPacketTypeToValue(packetContent);
        }

        /// <summary>
        /// Picks a single retransmission effort from four flags that are not forced to be
        /// exclusive. Later checks override earlier ones, so the order of precedence is DontCare
        /// (255), then OptimizeQuality (2), then OptimizePower (1), then NoRestrans (0). For
        /// example, if OptimizePower and DontCare are both set, the result is 255.
        /// </summary>
        public int CalculateRetransmissionEffortForESCOConnection()
        {
            // With no flag set, the result stays 0, the same as NoRestrans.
            int retransmissionEffort = 0;
            if (NoRestrans)
            {
                retransmissionEffort = 0;
            }
            // Each check overwrites the last match, so the order of these blocks sets the
            // priority.
            if (OptimizePower)
            {
                retransmissionEffort = 1;
            }
            if (OptimizeQuality)
            {
                retransmissionEffort = 2;
            }
            // DontCare comes last and therefore wins over any other flag that is also set.
            if (DontCare)
            {
                retransmissionEffort = 255;
            }

            // The result is one of 0, 1, 2 or 255.
            return retransmissionEffort;
        }

        #endregion Private methods for BTGooier
    }
}
