/*
 * Moves the form's Bluetooth settings into option dialogs and back, and turns menu clicks into
 * calls on the worker thread and the BT API. initBTOptions builds the local-host options dialog
 * and fills it from the form's properties. The Bluetooth options handler shows that same instance
 * and, on OK, copies its values back into the properties. Depending on flags the dialog sets, it
 * also writes hold-mode activity, the extended inquiry response and authentication/encryption
 * parameters through btMainWorkerThread, then refreshes the remote device entries. The add-device
 * handlers build a fresh dialog on each click; on OK they store a BR/EDR or LE remote device
 * record and add a list view row. The advertise and scan items switch their toolbar buttons along
 * with them, and cancel connection sends an LE create-connection-cancel packet.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT.Packets;

namespace SELSATRO.CYNENIA.BT
{
    public partial class BTGooier : GooierBase, Framework.IObserver<ConnectionStateChangeInfo>, IConfigurable
    {
        #region user control events
        /// <summary>
        /// Must run before bluetoothOptionsToolStripMenuItem_Click, because that handler uses
        /// localHostDefaultOption without creating it. It copies each current property into the
        /// dialog so the dialog opens with the form's present values. The level, link-key and
        /// PIN-code radio flags are packed into integer choices here and unpacked again when the
        /// dialog closes with OK.
        /// </summary>
        private void initBTOptions()
        {
            // Creates a new dialog on every call, so any instance built by an earlier call is
            // replaced along with whatever values it held.
            localHostDefaultOption = new LocalHostDefaultOption();

            #region info
            localHostDefaultOption.dM1enable = DM1enable;
            localHostDefaultOption.dM3enable = DM3enable;
            localHostDefaultOption.dM5enable = DM5enable;
            localHostDefaultOption.dH1enable = DH1enable;
            localHostDefaultOption.dH3enable = DH3enable;
            localHostDefaultOption.dH5enable = DH5enable;
            localHostDefaultOption.twodH1enable = twoDH1enable;
            localHostDefaultOption.twodH3enable = twoDH3enable;
            localHostDefaultOption.twodH5enable = twoDH5enable;
            localHostDefaultOption.threedH1enable = threeDH1enable;
            localHostDefaultOption.threedH3enable = threeDH3enable;
            localHostDefaultOption.threedH5enable = threeDH5enable;
            localHostDefaultOption.scanEnableLocalHost = scanEnableLocalHost;
            localHostDefaultOption.hV1enable = HV1enable;
            localHostDefaultOption.hV2enable = HV2enable;
            localHostDefaultOption.hV3enable = HV3enable;
            localHostDefaultOption.allowRoleSwitch = allowRoleswitch;
            localHostDefaultOption.lmPerformMSswitch = lmPerformMSswitch;
            localHostDefaultOption.AutoAcceptConnectionReq = autoAcceptConnectionRequest;
            localHostDefaultOption.masterSlaveSwitch = MasterSlaveSwitchEnable;
            localHostDefaultOption.holdMode = HoldModeEnable;
            localHostDefaultOption.sniffMode = SniffModeEnable;
            localHostDefaultOption.parkMode = ParkModeEnable;
            localHostDefaultOption.maintainCurrentPower = MaintainCurrentPower;
            localHostDefaultOption.suspendPageScan = SuspendPageScanEnable;
            localHostDefaultOption.suspendInquiryScan = SuspendInquiryScanEnable;
            localHostDefaultOption.suspendPeriodicInquiries = SuspendPeriodicInquiriesEnable;
            localHostDefaultOption.transmitBandwidth = TransmitBandwidth;
            localHostDefaultOption.receiveBandwidth = ReceiveBandwidth;
            localHostDefaultOption.maxLatency = MaxLatency;
            localHostDefaultOption.msMaxLatency = MsMaxLatency;
            localHostDefaultOption.slotMaxLatency = SlotMaxLatency;
            localHostDefaultOption.voiceSetting = VoiceSetting;
            localHostDefaultOption.noRestrans = NoRestrans;
            localHostDefaultOption.optimizePower = OptimizePower;
            localHostDefaultOption.optimizeQuality = OptimizeQuality;
            localHostDefaultOption.dontCare = DontCare;
            localHostDefaultOption.escoHV1enable = ESCOHV1enable;
            localHostDefaultOption.escoHV2enable = ESCOHV2enable;
            localHostDefaultOption.escoHV3enable = ESCOHV3enable;
            localHostDefaultOption.escoEV3enable = ESCOEV3enable;
            localHostDefaultOption.escoEV4enable = ESCOEV4enable;
            localHostDefaultOption.escoEV5enable = ESCOEV5enable;
            localHostDefaultOption.esco2EV3enable = ESCO2EV3enable;
            localHostDefaultOption.esco3EV3enable = ESCO3EV3enable;
            localHostDefaultOption.esco2EV5enable = ESCO2EV5enable;
            localHostDefaultOption.esco3EV5enable = ESCO3EV5enable;
            localHostDefaultOption.airCodingCVSDEnable = AirCodingCVSDEnable;
            localHostDefaultOption.airCodingULawEnable = AirCodingULawEnable;
            localHostDefaultOption.airCodingALawEnable = AirCodingALawEnable;
            localHostDefaultOption.airCodingTransparentDataEnable = AirCodingTransparentDataEnable;
            localHostDefaultOption.linearPCMBitPosition = LinearPCMBitPosition;
            localHostDefaultOption.sampleSize8BitEnable = SampleSize8BitEnable;
            localHostDefaultOption.sampleSize16BitEnable = SampleSize16BitEnable;
            localHostDefaultOption.inputData1ComplEnable = InputData1ComplEnable;
            localHostDefaultOption.inputData2ComplEnable = InputData2ComplEnable;
            localHostDefaultOption.inputDataSignMagnitudeEnable = InputDataSignMagnitudeEnable;
            localHostDefaultOption.inputDataUnsignedEnable = InputDataUnsignedEnable;
            localHostDefaultOption.inputCodingLinearEnable = InputCodingLinearEnable;
            localHostDefaultOption.inputCodingALawEnable = InputCodingALawEnable;
            localHostDefaultOption.inputCodingULawEnable = InputCodingULawEnable;
            localHostDefaultOption.inputCodingCVSDEnable = InputCodingCVSDEnable;
            localHostDefaultOption.audioSourceCodecEnable = AudioSourceCodecEnable;
            localHostDefaultOption.audioSourceHCIEnable = AudioSourceHCIEnable;
            localHostDefaultOption.transmitBandwidth_enhSync = TransmitBandwidth_enhSync;
            localHostDefaultOption.receiveBandwidth_enhSync = ReceiveBandwidth_enhSync;
            localHostDefaultOption.maxLatency_enhSync = MaxLatency_enhSync;
            localHostDefaultOption.msMaxLatency_enhSync = MsMaxLatency_enhSync;
            localHostDefaultOption.slotMaxLatency_enhSync = SlotMaxLatency_enhSync;
            localHostDefaultOption.noRestrans_enhSync = NoRestrans_enhSync;
            localHostDefaultOption.optimizePower_enhSync = OptimizePower_enhSync;
            localHostDefaultOption.optimizeQuality_enhSync = OptimizeQuality_enhSync;
            localHostDefaultOption.dontCare_enhSync = DontCare_enhSync;
            localHostDefaultOption.escoHV1enable_enhSync = ESCOHV1enable_enhSync;
            localHostDefaultOption.escoHV2enable_enhSync = ESCOHV2enable_enhSync;
            localHostDefaultOption.escoHV3enable_enhSync = ESCOHV3enable_enhSync;
            localHostDefaultOption.escoEV3enable_enhSync = ESCOEV3enable_enhSync;
            localHostDefaultOption.escoEV4enable_enhSync = ESCOEV4enable_enhSync;
            localHostDefaultOption.escoEV5enable_enhSync = ESCOEV5enable_enhSync;
            localHostDefaultOption.esco2EV3enable_enhSync = ESCO2EV3enable_enhSync;
            localHostDefaultOption.esco3EV3enable_enhSync = ESCO3EV3enable_enhSync;
            localHostDefaultOption.esco2EV5enable_enhSync = ESCO2EV5enable_enhSync;
            localHostDefaultOption.esco3EV5enable_enhSync = ESCO3EV5enable_enhSync;
            localHostDefaultOption.InputDataPath = InputDataPath;
            localHostDefaultOption.OutputDataPath = OutputDataPath;
            localHostDefaultOption.TxRxCodingFormat = TxRxCodingFormat;
            localHostDefaultOption.PcmSamplePayload = PcmSamplePayload;
            localHostDefaultOption.IOCodedDataSize = IOCodedDataSize;
            localHostDefaultOption.IOPcmDataFormat = IOPcmDataFormat;
            localHostDefaultOption.IOCodingFormat = IOCodingFormat;
            // EnhancedSync is filled from useEnhancedParameters. The options handler below does
            // not assign useEnhancedParameters, so that field keeps its value whatever the dialog
            // ends with.
            localHostDefaultOption.EnhancedSync = useEnhancedParameters;
            localHostDefaultOption.lap = Lap;
            localHostDefaultOption.length = Length;
            localHostDefaultOption.responses = Responses;
            // AddressFilter is read at indexes 0 to 5, so it must hold at least six entries before
            // this runs. The options handler writes the same six slots back in the same order.
            localHostDefaultOption.bluetoothAddress1 = AddressFilter[0];
            localHostDefaultOption.bluetoothAddress2 = AddressFilter[1];
            localHostDefaultOption.bluetoothAddress3 = AddressFilter[2];
            localHostDefaultOption.bluetoothAddress4 = AddressFilter[3];
            localHostDefaultOption.bluetoothAddress5 = AddressFilter[4];
            localHostDefaultOption.bluetoothAddress6 = AddressFilter[5];
            localHostDefaultOption.fecRequired = FECRequired;
            localHostDefaultOption.extendedInquiryResponse = ExtendedInquiryResponse;
            localHostDefaultOption.authenticationEnable = AuthenticationEnable;
            localHostDefaultOption.encryptionEnable = EncryptionEnable;
            localHostDefaultOption.simplePairingEnable = SimplePairingEnable;
            localHostDefaultOption.debugModeEnable = DebugModeEnable;
            localHostDefaultOption.secureConnectionsHostSupportEnable = SecureConnectionsHostSupportEnable;
            // The three level flags become one index, and the first true flag wins. For example,
            // default false, authentication false and pairing true gives 2. Authentication true
            // gives 1 whatever pairing holds. All three false falls through to 0, the same as
            // default.
            localHostDefaultOption.levelChoice = LevelDefaultEnable ? 0 : ((LevelAuthenticationEnable) ? 1 : ((LevelPairingEnable) ? 2 : 0));
            // Any state other than ASCII gives 1. With LinkKeyASCIIEnable false, the result is 1
            // whether LinkKeyHexEnable is true or false, so hex is the fallback.
            localHostDefaultOption.linkKeyChoice = LinkKeyASCIIEnable ? 0 : ((LinkKeyHexEnable) ? 1 : 1);
            localHostDefaultOption.linkKey = LinkKey;
            // Uses the same rule as the link-key choice: ASCII gives 0 and everything else gives
            // 1.
            localHostDefaultOption.pinCodeChoice = PinCodeASCIIEnable ? 0 : ((PinCodeHexEnable) ? 1 : 1);
            localHostDefaultOption.pinCode = PinCode;
            localHostDefaultOption.ioCapability = IOCapability;
            localHostDefaultOption.outOfBandDataPresent = OutOfBandDataPresent;
            localHostDefaultOption.confirmationRequestReply = ConfirmationRequestReply;
            localHostDefaultOption.passkeyRequestReply = PasskeyRequestReply;
            localHostDefaultOption.authenticationRequirements = AuthenticationRequirements;
            localHostDefaultOption.oobc = OOBC;
            localHostDefaultOption.oobr = OOBR;
            #endregion
        }

        /// <summary>
        /// Shows the local-host options dialog and commits its values only on OK. It does not
        /// reseed the dialog; it shows the instance left by initBTOptions or by the last run of
        /// this handler. The worker writes depend on the dialog's write flags, and each one reads
        /// the form properties, so each write sits after the assignments it depends on.
        /// </summary>
        private void bluetoothOptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            localHostDefaultOption.ShowDialog();

            // Any other result, such as Cancel or closing the window, leaves every property
            // unchanged and sends nothing to the worker thread.
            if (localHostDefaultOption.DialogResult == DialogResult.OK)
            {
                #region info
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
                allowRoleswitch = localHostDefaultOption.allowRoleSwitch;
                lmPerformMSswitch = localHostDefaultOption.lmPerformMSswitch;
                autoAcceptConnectionRequest = localHostDefaultOption.AutoAcceptConnectionReq;
                MasterSlaveSwitchEnable = localHostDefaultOption.masterSlaveSwitch;
                HoldModeEnable = localHostDefaultOption.holdMode;
                SniffModeEnable = localHostDefaultOption.sniffMode;
                ParkModeEnable = localHostDefaultOption.parkMode;
                MaintainCurrentPower = localHostDefaultOption.maintainCurrentPower;
                SuspendPageScanEnable = localHostDefaultOption.suspendPageScan;
                SuspendInquiryScanEnable = localHostDefaultOption.suspendInquiryScan;
                SuspendPeriodicInquiriesEnable = localHostDefaultOption.suspendPeriodicInquiries;
                // This block is placed after MaintainCurrentPower and the three suspend flags are
                // copied, because it reads the form properties rather than the dialog fields.
                // Moved above those assignments, it would send the values from before the dialog.
                if (localHostDefaultOption.writeHoldModeActivity)
                {
                    // Maintain-current-power takes priority: when it is set, the three suspend
                    // flags are ignored for this write, even if some of them are enabled.
                    if (MaintainCurrentPower)
                    {
                        btMainWorkerThread.WriteHoldModeActivity(DefaultHoldModeActivityInfo.DefaultHoldModeActivityToValue(DefaultHoldModeActivityEnum.Maintain_current_Power_State));
                    }
                    else
                    {
                        // Each suspend flag maps to Enabled or Disabled in the collection.
                        // SuspendHoldModeActivityToValue then combines the collection into the
                        // single value passed to WriteHoldModeActivity.
                        SuspendHoldModeActivityEnumCollection suspendHoldModeActivityEnums = new SuspendHoldModeActivityEnumCollection();
                        suspendHoldModeActivityEnums.SuspendPageScan = SuspendPageScanEnable ? EnableBitEnum.Enabled : EnableBitEnum.Disabled;
                        suspendHoldModeActivityEnums.SuspendInquiryScan = SuspendInquiryScanEnable ? EnableBitEnum.Enabled : EnableBitEnum.Disabled;
                        suspendHoldModeActivityEnums.SuspendPeriodicInquiries = SuspendPeriodicInquiriesEnable ? EnableBitEnum.Enabled : EnableBitEnum.Disabled;
                        btMainWorkerThread.WriteHoldModeActivity(SuspendHoldModeActivityInfo.SuspendHoldModeActivityToValue(suspendHoldModeActivityEnums));
                    }
                }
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
                AirCodingCVSDEnable = localHostDefaultOption.airCodingCVSDEnable;
                AirCodingULawEnable = localHostDefaultOption.airCodingULawEnable;
                AirCodingALawEnable = localHostDefaultOption.airCodingALawEnable;
                AirCodingTransparentDataEnable = localHostDefaultOption.airCodingTransparentDataEnable;
                LinearPCMBitPosition = localHostDefaultOption.linearPCMBitPosition;
                SampleSize8BitEnable = localHostDefaultOption.sampleSize8BitEnable;
                SampleSize16BitEnable = localHostDefaultOption.sampleSize16BitEnable;
                InputData1ComplEnable = localHostDefaultOption.inputData1ComplEnable;
                InputData2ComplEnable = localHostDefaultOption.inputData2ComplEnable;
                InputDataSignMagnitudeEnable = localHostDefaultOption.inputDataSignMagnitudeEnable;
                InputDataUnsignedEnable = localHostDefaultOption.inputDataUnsignedEnable;
                InputCodingLinearEnable = localHostDefaultOption.inputCodingLinearEnable;
                InputCodingALawEnable = localHostDefaultOption.inputCodingALawEnable;
                InputCodingULawEnable = localHostDefaultOption.inputCodingULawEnable;
                InputCodingCVSDEnable = localHostDefaultOption.inputCodingCVSDEnable;
                AudioSourceCodecEnable = localHostDefaultOption.audioSourceCodecEnable;
                AudioSourceHCIEnable = localHostDefaultOption.audioSourceHCIEnable;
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
                InputDataPath = localHostDefaultOption.InputDataPath;
                OutputDataPath = localHostDefaultOption.OutputDataPath;
                TxRxCodingFormat = localHostDefaultOption.TxRxCodingFormat;
                PcmSamplePayload = localHostDefaultOption.PcmSamplePayload;
                IOCodedDataSize = localHostDefaultOption.IOCodedDataSize;
                IOPcmDataFormat = localHostDefaultOption.IOPcmDataFormat;
                IOCodingFormat = localHostDefaultOption.IOCodingFormat;
                Lap = localHostDefaultOption.lap;
                Length = localHostDefaultOption.length;
                Responses = localHostDefaultOption.responses;
                // Stored addresses are upper-cased, so the filter keeps a single letter case
                // whatever was typed. A null address from the dialog would make ToUpper throw
                // before the later assignments run.
                AddressFilter[0] = localHostDefaultOption.bluetoothAddress1.ToUpper();
                AddressFilter[1] = localHostDefaultOption.bluetoothAddress2.ToUpper();
                AddressFilter[2] = localHostDefaultOption.bluetoothAddress3.ToUpper();
                AddressFilter[3] = localHostDefaultOption.bluetoothAddress4.ToUpper();
                AddressFilter[4] = localHostDefaultOption.bluetoothAddress5.ToUpper();
                AddressFilter[5] = localHostDefaultOption.bluetoothAddress6.ToUpper();
                FECRequired = localHostDefaultOption.fecRequired;
                ExtendedInquiryResponse = localHostDefaultOption.extendedInquiryResponse;
                // Runs after FECRequired and ExtendedInquiryResponse are assigned, since the call
                // reads both properties. The FEC flag is sent as 1 or 0, and the response text is
                // turned into bytes with HexStringToByteArray before it is written.
                if (localHostDefaultOption.writeExtendedInquiryResponse)
                    btMainWorkerThread.WriteExtendedInquiryResponse((uint)(FECRequired ? 1 : 0), Framework.Conversions.HexStringToByteArray(ExtendedInquiryResponse));
                AuthenticationEnable = localHostDefaultOption.authenticationEnable;
                EncryptionEnable = localHostDefaultOption.encryptionEnable;
                SimplePairingEnable = localHostDefaultOption.simplePairingEnable;
                DebugModeEnable = localHostDefaultOption.debugModeEnable;
                SecureConnectionsHostSupportEnable = localHostDefaultOption.secureConnectionsHostSupportEnable;
                // Each of the five flags is sent as a uint of 1 or 0, in this order:
                // authentication, encryption, simple pairing, debug mode, secure connections. The
                // properties are assigned just above, so the values sent are the new ones.
                if (localHostDefaultOption.writeAuthenticationAndEncryptionParameters)
                    btMainWorkerThread.WriteAuthenticationAndEncryptionParameters((uint)(AuthenticationEnable ? 1 : 0), (uint)(EncryptionEnable ? 1 : 0),
                                                                          (uint)(SimplePairingEnable ? 1 : 0), (uint)(DebugModeEnable ? 1 : 0), (uint)(SecureConnectionsHostSupportEnable ? 1 : 0));
                // Unpacks the choice into three exclusive flags. A value outside 0 to 2 leaves all
                // three false, which initBTOptions and the add-device handler encode back as 0.
                // For example, levelChoice 5 ends up as 0 the next time a dialog is filled.
                LevelDefaultEnable = (localHostDefaultOption.levelChoice == 0);
                LevelAuthenticationEnable = (localHostDefaultOption.levelChoice == 1);
                LevelPairingEnable = (localHostDefaultOption.levelChoice == 2);
                // A choice other than 0 or 1 clears both flags. The packing rule then turns that
                // state into 1, meaning hex, the next time a dialog is filled. The PIN-code flags
                // below behave the same way.
                LinkKeyASCIIEnable = (localHostDefaultOption.linkKeyChoice == 0);
                LinkKeyHexEnable = (localHostDefaultOption.linkKeyChoice == 1);
                LinkKey = localHostDefaultOption.linkKey;
                PinCodeASCIIEnable = (localHostDefaultOption.pinCodeChoice == 0);
                PinCodeHexEnable = (localHostDefaultOption.pinCodeChoice == 1);
                PinCode = localHostDefaultOption.pinCode;
                IOCapability = localHostDefaultOption.ioCapability;
                OutOfBandDataPresent = localHostDefaultOption.outOfBandDataPresent;
                ConfirmationRequestReply = localHostDefaultOption.confirmationRequestReply;
                PasskeyRequestReply = localHostDefaultOption.passkeyRequestReply;
                AuthenticationRequirements = localHostDefaultOption.authenticationRequirements;
                OOBC = localHostDefaultOption.oobc;
                OOBR = localHostDefaultOption.oobr;
                #endregion

                // Called only on OK and only after every assignment above, so it sees the updated
                // properties.
                UpdateAllBTRemoteDeviceInfoWithLocalHostDefaultOptions();
            }
        }

        /// <summary>
        /// Builds a new remote device dialog on each click, unlike the reused local-host dialog. It
        /// is filled with part of the current defaults: DM/DH packet types, role switch, HV types
        /// and the security settings. On OK, the device's values are read from that dialog and not
        /// from the form properties.
        /// </summary>
        private void addNewDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            remoteDeviceOptions = new RemoteDeviceOptions();
            #region info
            remoteDeviceOptions.dm1enable = DM1enable;
            remoteDeviceOptions.dm3enable = DM3enable;
            remoteDeviceOptions.dm5enable = DM5enable;
            remoteDeviceOptions.dh1enable = DH1enable;
            remoteDeviceOptions.dh3enable = DH3enable;
            remoteDeviceOptions.dh5enable = DH5enable;
            remoteDeviceOptions.allowRoleSwitch = allowRoleswitch;
            remoteDeviceOptions.lmPerformMSswitch = lmPerformMSswitch;
            remoteDeviceOptions.hv1enable = HV1enable;
            remoteDeviceOptions.hv2enable = HV2enable;
            remoteDeviceOptions.hv3enable = HV3enable;
            // Uses the same packing as initBTOptions: the first true level flag wins and all false
            // gives 0; link key and PIN code give 0 for ASCII and 1 otherwise.
            remoteDeviceOptions.levelChoice = LevelDefaultEnable ? 0 : ((LevelAuthenticationEnable) ? 1 : ((LevelPairingEnable) ? 2 : 0));
            remoteDeviceOptions.linkKeyChoice = LinkKeyASCIIEnable ? 0 : ((LinkKeyHexEnable) ? 1 : 1);
            remoteDeviceOptions.linkKey = LinkKey;
            remoteDeviceOptions.pinCodeChoice = PinCodeASCIIEnable ? 0 : ((PinCodeHexEnable) ? 1 : 1);
            remoteDeviceOptions.pinCode = PinCode;
            remoteDeviceOptions.ioCapability = IOCapability;
            remoteDeviceOptions.outOfBandDataPresent = OutOfBandDataPresent;
            remoteDeviceOptions.confirmationRequestReply = ConfirmationRequestReply;
            remoteDeviceOptions.passkeyRequestReply = PasskeyRequestReply;
            remoteDeviceOptions.authenticationRequirements = AuthenticationRequirements;
            remoteDeviceOptions.oobc = OOBC;
            remoteDeviceOptions.oobr = OOBR;
            #endregion

            remoteDeviceOptions.ShowDialog();

            // On Cancel, the dialog's values are dropped; no record is stored and no row is added.
            if (remoteDeviceOptions.DialogResult == DialogResult.OK)
            {
                // The record takes its values from the dialog, so edits made there apply to this
                // device only and leave the form's defaults untouched. The integer choices are
                // unpacked into flag pairs and triples with the same equality tests the options
                // handler uses.
                BTLERemoteDeviceInfo.BTRemoteDeviceInfo mBTRemoteDeviceInfo = new BTLERemoteDeviceInfo.BTRemoteDeviceInfo();
                #region info
                mBTRemoteDeviceInfo.bdAddress = remoteDeviceOptions.deviceAddress;
                mBTRemoteDeviceInfo.pageScanRepMode = remoteDeviceOptions.pageScanRepetitionMode;
                mBTRemoteDeviceInfo.dm1enable = remoteDeviceOptions.dm1enable;
                mBTRemoteDeviceInfo.dm3enable = remoteDeviceOptions.dm3enable;
                mBTRemoteDeviceInfo.dm5enable = remoteDeviceOptions.dm5enable;
                mBTRemoteDeviceInfo.dh1enable = remoteDeviceOptions.dh1enable;
                mBTRemoteDeviceInfo.dh3enable = remoteDeviceOptions.dh3enable;
                mBTRemoteDeviceInfo.dh5enable = remoteDeviceOptions.dh5enable;
                mBTRemoteDeviceInfo.allowRoleSwitch = remoteDeviceOptions.allowRoleSwitch;
                mBTRemoteDeviceInfo.lmPerformMSswitch = remoteDeviceOptions.lmPerformMSswitch;
                mBTRemoteDeviceInfo.hv1enable = remoteDeviceOptions.hv1enable;
                mBTRemoteDeviceInfo.hv2enable = remoteDeviceOptions.hv2enable;
                mBTRemoteDeviceInfo.hv3enable = remoteDeviceOptions.hv3enable;
                mBTRemoteDeviceInfo.clockOffsetValid = remoteDeviceOptions.clockOffsetValid;
                mBTRemoteDeviceInfo.levelDefaultEnable = (remoteDeviceOptions.levelChoice == 0);
                mBTRemoteDeviceInfo.levelAuthenticationEnable = (remoteDeviceOptions.levelChoice == 1);
                mBTRemoteDeviceInfo.levelPairingEnable = (remoteDeviceOptions.levelChoice == 2);
                mBTRemoteDeviceInfo.linkKeyASCIIEnable = (remoteDeviceOptions.linkKeyChoice == 0);
                mBTRemoteDeviceInfo.linkKeyHexEnable = (remoteDeviceOptions.linkKeyChoice == 1);
                mBTRemoteDeviceInfo.linkKey = remoteDeviceOptions.linkKey;
                mBTRemoteDeviceInfo.pinCodeASCIIEnable = (remoteDeviceOptions.pinCodeChoice == 0);
                mBTRemoteDeviceInfo.pinCodeHexEnable = (remoteDeviceOptions.pinCodeChoice == 1);
                mBTRemoteDeviceInfo.pinCode = remoteDeviceOptions.pinCode;
                mBTRemoteDeviceInfo.ioCapability = remoteDeviceOptions.ioCapability;
                mBTRemoteDeviceInfo.outOfBandDataPresent = remoteDeviceOptions.outOfBandDataPresent;
                mBTRemoteDeviceInfo.confirmationRequestReply = remoteDeviceOptions.confirmationRequestReply;
                mBTRemoteDeviceInfo.passkeyRequestReply = remoteDeviceOptions.passkeyRequestReply;
                mBTRemoteDeviceInfo.authenticationRequirements = remoteDeviceOptions.authenticationRequirements;
                mBTRemoteDeviceInfo.oobc = remoteDeviceOptions.oobc;
                mBTRemoteDeviceInfo.oobr = remoteDeviceOptions.oobr;
                #endregion
                // The record is stored in BTLERemoteDeviceInfoList before the list view row is
                // created. The row and the stored record share only the address text.
                BTLERemoteDeviceInfoList.UpdateBTRemoteDeviceList(mBTRemoteDeviceInfo);

                // The row shows the device address as its text and "Invalid" in its first
                // sub-column, with image and state image index 0.
                ListViewItem listViewItem = new ListViewItem();
                listViewItem.ImageIndex = 0;
                listViewItem.StateImageIndex = 0;
                listViewItem.Text = mBTRemoteDeviceInfo.bdAddress;
                listViewItem.SubItems.Add("Invalid");
                UpdateBTDeviceListView(listViewItem);
            }
        }

        /// <summary>
        /// The menu item's Checked state before the click decides the direction: unchecked starts
        /// advertising and checked stops it. Tag records the new state as a bool, and the toolbar
        /// button is set to match before LEAdvertiseHandler is called.
        /// </summary>
        private void advertiseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!advertiseToolStripMenuItem.Checked)
            {
                advertiseToolStripMenuItem.Tag = true;
                toolStripButtonLEAdvertising.Checked = true;
                LEAdvertiseHandler(true);
            }
            else
            {
                advertiseToolStripMenuItem.Tag = false;
                toolStripButtonLEAdvertising.Checked = false;
                LEAdvertiseHandler(false);
            }
        }

        /// <summary>
        /// Works like the advertise handler: an unchecked item means start scanning, Tag and the
        /// toolbar button take the new state, then LEScanHandler runs with it.
        /// </summary>
        private void scanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!scanToolStripMenuItem.Checked)
            {
                scanToolStripMenuItem.Tag = true;
                toolStripButtonLEScan.Checked = true;
                LEScanHandler(true);
            }
            else
            {
                scanToolStripMenuItem.Tag = false;
                toolStripButtonLEScan.Checked = false;
                LEScanHandler(false);
            }
        }

        /// <summary>
        /// Each click builds a new LE device dialog, filled with the form's reply flags, key
        /// values, connection timing and connection-update reply settings. The recent long-term key
        /// and random number lists come from recentParameterSettings.
        /// </summary>
        private void addNewLEDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LERemoteDeviceOptions mLERemoteDeviceOptions = new LERemoteDeviceOptions();
            mLERemoteDeviceOptions.PositiveReply = PositiveAutoReply;
            mLERemoteDeviceOptions.NegativeReply = NegativeAutoReply;
            mLERemoteDeviceOptions.LeLongTermKey = LELinkKey;
            mLERemoteDeviceOptions.LeRandomNumber = RandomNumber;
            mLERemoteDeviceOptions.LeEncryptedDiversifier = EncryptedDiversifier;
            mLERemoteDeviceOptions.LeLongTermKeys = recentParameterSettings.leLongTermKeys;
            mLERemoteDeviceOptions.LeRandomNumbers = recentParameterSettings.leRandomNumbers;
            mLERemoteDeviceOptions.LEConnUpdateIntervalMin = ConnectionTimingMinInterval;
            mLERemoteDeviceOptions.LEConnUpdateIntervalMax = ConnectionTimingMaxInterval;
            mLERemoteDeviceOptions.LEConnUpdateTimeoutmsec = ConnectionTimingTimeout;
            mLERemoteDeviceOptions.LEConnUpdateLatency = ConnectionTimingLatency;
            mLERemoteDeviceOptions.LEConnUpdateCELengthMin = ConnectionEventTimingMinLength;
            mLERemoteDeviceOptions.LEConnUpdateCELengthMax = ConnectionEventTimingMaxLength;
            mLERemoteDeviceOptions.LEConnRequestPositiveAutoReply = connUpdateParamRequestPositiveReply;
            mLERemoteDeviceOptions.LEConnRequestNegativeAutoReply = connUpdateParamRequestNegativeReply;
            DialogResult dialogResult = mLERemoteDeviceOptions.ShowDialog();
            // Unlike the BR/EDR handler, this one tests the value ShowDialog returns. Any result
            // other than OK discards the dialog without storing anything.
            if (dialogResult == DialogResult.OK)
            {
                BTLERemoteDeviceInfo.LERemoteDeviceInfo mLERemoteDeviceInfo = new BTLERemoteDeviceInfo.LERemoteDeviceInfo();
                mLERemoteDeviceInfo.bdAddress = mLERemoteDeviceOptions.BDAddress;
                // keyReply and connUpdateParamRequestAutoReply each take only the positive-reply
                // value from the dialog. The reject reason is stored beside the connection-update
                // auto-reply flag.
                mLERemoteDeviceInfo.keyReply = mLERemoteDeviceOptions.PositiveReply;
                mLERemoteDeviceInfo.longTermKey = mLERemoteDeviceOptions.LeLongTermKey;
                mLERemoteDeviceInfo.randomNumber = mLERemoteDeviceOptions.LeRandomNumber;
                mLERemoteDeviceInfo.encryptedDiversifier = mLERemoteDeviceOptions.LeEncryptedDiversifier;
                mLERemoteDeviceInfo.connUpdateIntervalMin = mLERemoteDeviceOptions.LEConnUpdateIntervalMin;
                mLERemoteDeviceInfo.connUpdateIntervalMax = mLERemoteDeviceOptions.LEConnUpdateIntervalMax;
                mLERemoteDeviceInfo.connUpdateTimeoutMs = mLERemoteDeviceOptions.LEConnUpdateTimeoutmsec;
                mLERemoteDeviceInfo.connUpdateLatency = mLERemoteDeviceOptions.LEConnUpdateLatency;
                mLERemoteDeviceInfo.connUpdateCELengthMin = mLERemoteDeviceOptions.LEConnUpdateCELengthMin;
                mLERemoteDeviceInfo.connUpdateCELengthMax = mLERemoteDeviceOptions.LEConnUpdateCELengthMax;
                mLERemoteDeviceInfo.connUpdateParamRequestAutoReply = mLERemoteDeviceOptions.LEConnRequestPositiveAutoReply;
                mLERemoteDeviceInfo.connUpdateParamReqRejectReason = mLERemoteDeviceOptions.LEConnRequestRejectReason;

                // The LE record goes into the same BTLERemoteDeviceInfoList, through its
                // LE-specific update method, before the row is added.
                BTLERemoteDeviceInfoList.UpdateLERemoteDeviceList(mLERemoteDeviceInfo);

                // The LE row has one more sub-column than the BR/EDR row: "Invalid" and then an
                // empty string, both after the address text.
                ListViewItem listViewItem = new ListViewItem();
                listViewItem.ImageIndex = 0;
                listViewItem.StateImageIndex = 0;
                listViewItem.Text = mLERemoteDeviceInfo.bdAddress;
                listViewItem.SubItems.Add("Invalid");
                listViewItem.SubItems.Add("");
                UpdateLEDeviceListView(listViewItem);
            }
        }
        #endregion

        /// <summary>
        /// Sends a new LeCreateConnectionCancel packet through btAPI. Any exception from Send is
        /// logged as an Error through the logger queue and does not leave the click handler, so a
        /// failed send only shows up in the log.
        /// </summary>
        private void cancelConnectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LeCreateConnectionCancel mLeCreateConnectionCancel = new LeCreateConnectionCancel();
            try
            {
                btAPI.Send(mLeCreateConnectionCancel);
            }
            catch (Exception ex)
            {
                logger.Enqueue(new Framework.LogMessage(LogMessageType.Error, ex));
            }
        }
    }
}
