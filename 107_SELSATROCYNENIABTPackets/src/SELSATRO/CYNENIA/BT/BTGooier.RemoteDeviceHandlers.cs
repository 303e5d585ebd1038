/*
 * These handlers turn user actions on a remote device or an open connection into Bluetooth command
 * packets sent through btAPI. Three of them (eSCO setup, packet type change and device editing)
 * first seed a modal form from stored values, show it, and act only when the user closes it with
 * OK; on any other result nothing is copied back or sent. Per-device state is held in
 * BTLERemoteDeviceInfoList, which is read before those forms open and updated after they close.
 * currentBTPacketType is shared state written by the eSCO and packet type handlers. Each direct
 * btAPI.Send call sits in a try/catch that enqueues an error log message instead of letting the
 * exception reach the caller.
 */
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT.Packets;
using System;
using System.ComponentModel.Design;
using System.Runtime.Remoting;
using System.Windows.Forms;
using System.Net.Sockets;
using QC.QMSLPhone;
namespace SELSATRO.CYNENIA.BT
{
    public partial class BTGooier : GooierBase, SELSATRO.Framework.IObserver<ConnectionStateChangeInfo>, IConfigurable
    {
        #region Packet Control Handler

        /// <summary>
        /// connectionHandlerString is read as hexadecimal, and enhancedParameters picks the
        /// enhanced command over the plain eSCO command. Both can change inside the form before
        /// anything is sent.
        /// </summary>
        private void ModifyESCOConnectionHandler(String connectionHandlerString, bool enhancedParameters = false)
        {
            // This is stored before the form opens because the form's EnhancedSync flag is seeded
            // from it. It stays at the argument value even if the user cancels.
            useEnhancedParameters = enhancedParameters;

            // A new form is built on every call, so it holds only the values copied in below and
            // nothing from an earlier dialog.
            escoParameters = new ESCOParameters();
            escoParameters.transmitBandwidth = TransmitBandwidth;
            escoParameters.receiveBandwidth = ReceiveBandwidth;
            escoParameters.maxLatency = MaxLatency;
            escoParameters.msMaxLatency = MsMaxLatency;
            escoParameters.slotMaxLatency = SlotMaxLatency;
            escoParameters.voiceSetting = VoiceSetting;
            escoParameters.noRestrans = NoRestrans;
            escoParameters.optimizePower = OptimizePower;
            escoParameters.optimizeQuality = OptimizeQuality;
            escoParameters.dontCare = DontCare;
            escoParameters.escoHV1enable = ESCOHV1enable;
            escoParameters.escoHV2enable = ESCOHV2enable;
            escoParameters.escoHV3enable = ESCOHV3enable;
            escoParameters.escoEV3enable = ESCOEV3enable;
            escoParameters.escoEV4enable = ESCOEV4enable;
            escoParameters.escoEV5enable = ESCOEV5enable;
            escoParameters.esco2EV3enable = ESCO2EV3enable;
            escoParameters.esco3EV3enable = ESCO3EV3enable;
            escoParameters.esco2EV5enable = ESCO2EV5enable;
            escoParameters.esco3EV5enable = ESCO3EV5enable;
            escoParameters.airCodingCVSDEnable = AirCodingCVSDEnable;
            escoParameters.airCodingULawEnable = AirCodingULawEnable;
            escoParameters.airCodingALawEnable = AirCodingALawEnable;
            escoParameters.airCodingTransparentDataEnable = AirCodingTransparentDataEnable;
            escoParameters.linearPCMBitPosition = LinearPCMBitPosition;
            escoParameters.sampleSize8BitEnable = SampleSize8BitEnable;
            escoParameters.sampleSize16BitEnable = SampleSize16BitEnable;
            escoParameters.inputData1ComplEnable = InputData1ComplEnable;
            escoParameters.inputData2ComplEnable = InputData2ComplEnable;
            escoParameters.inputDataSignMagnitudeEnable = InputDataSignMagnitudeEnable;
            escoParameters.inputDataUnsignedEnable = InputDataUnsignedEnable;
            escoParameters.inputCodingLinearEnable = InputCodingLinearEnable;
            escoParameters.inputCodingALawEnable = InputCodingALawEnable;
            escoParameters.inputCodingULawEnable = InputCodingULawEnable;
            escoParameters.inputCodingCVSDEnable = InputCodingCVSDEnable;
            escoParameters.audioSourceCodecEnable = AudioSourceCodecEnable;
            escoParameters.audioSourceHCIEnable = AudioSourceHCIEnable;

            // The _enhSync set is separate from the plain set above. Both sets are seeded on every
            // call, whichever mode is requested, so switching modes in the form shows the last
            // saved values for that mode.
            escoParameters.transmitBandwidth_enhSync = TransmitBandwidth_enhSync;
            escoParameters.receiveBandwidth_enhSync = ReceiveBandwidth_enhSync;
            escoParameters.maxLatency_enhSync = MaxLatency_enhSync;
            escoParameters.msMaxLatency_enhSync = MsMaxLatency_enhSync;
            escoParameters.slotMaxLatency_enhSync = SlotMaxLatency_enhSync;
            escoParameters.noRestrans_enhSync = NoRestrans_enhSync;
            escoParameters.optimizePower_enhSync = OptimizePower_enhSync;
            escoParameters.optimizeQuality_enhSync = OptimizeQuality_enhSync;
            escoParameters.dontCare_enhSync = DontCare_enhSync;
            escoParameters.escoHV1enable_enhSync = ESCOHV1enable_enhSync;
            escoParameters.escoHV2enable_enhSync = ESCOHV2enable_enhSync;
            escoParameters.escoHV3enable_enhSync = ESCOHV3enable_enhSync;
            escoParameters.escoEV3enable_enhSync = ESCOEV3enable_enhSync;
            escoParameters.escoEV4enable_enhSync = ESCOEV4enable_enhSync;
            escoParameters.escoEV5enable_enhSync = ESCOEV5enable_enhSync;
            escoParameters.esco2EV3enable_enhSync = ESCO2EV3enable_enhSync;
            escoParameters.esco3EV3enable_enhSync = ESCO3EV3enable_enhSync;
            escoParameters.esco2EV5enable_enhSync = ESCO2EV5enable_enhSync;
            escoParameters.esco3EV5enable_enhSync = ESCO3EV5enable_enhSync;
            escoParameters.InputDataPath = InputDataPath;
            escoParameters.OutputDataPath = OutputDataPath;
            escoParameters.TxRxCodingFormat = TxRxCodingFormat;
            escoParameters.PcmSamplePayload = PcmSamplePayload;
            escoParameters.IOCodedDataSize = IOCodedDataSize;
            escoParameters.IOPcmDataFormat = IOPcmDataFormat;
            escoParameters.IOCodingFormat = IOCodingFormat;
            escoParameters.EnhancedSync = useEnhancedParameters; // Replicated for convenient reference inside enhanced sync form

            // ShowDialog blocks until the form closes, so every read below sees the user's final
            // choices.
            escoParameters.ShowDialog();


            // Only OK saves anything. On cancel the class properties keep their old values and no
            // packet is sent.
            if (escoParameters.DialogResult == DialogResult.OK)
            {
                // Both parameter sets are written back, not only the one for the chosen mode, so
                // the next dialog reopens with these edits.
                TransmitBandwidth = escoParameters.transmitBandwidth;
                ReceiveBandwidth = escoParameters.receiveBandwidth;
                MaxLatency = escoParameters.maxLatency;
                MsMaxLatency = escoParameters.msMaxLatency;
                SlotMaxLatency = escoParameters.slotMaxLatency;
                VoiceSetting = escoParameters.voiceSetting;
                NoRestrans = escoParameters.noRestrans;
                OptimizePower = escoParameters.optimizePower;
                OptimizeQuality = escoParameters.optimizeQuality;
                DontCare = escoParameters.dontCare;
                ESCOHV1enable = escoParameters.escoHV1enable;
                ESCOHV2enable = escoParameters.escoHV2enable;
                ESCOHV3enable = escoParameters.escoHV3enable;
                ESCOEV3enable = escoParameters.escoEV3enable;
                ESCOEV4enable = escoParameters.escoEV4enable;
                ESCOEV5enable = escoParameters.escoEV5enable;
                ESCO2EV3enable = escoParameters.esco2EV3enable;
                ESCO3EV3enable = escoParameters.esco3EV3enable;
                ESCO2EV5enable = escoParameters.esco2EV5enable;
                ESCO3EV5enable = escoParameters.esco3EV5enable;
                AirCodingCVSDEnable = escoParameters.airCodingCVSDEnable;
                AirCodingULawEnable = escoParameters.airCodingULawEnable;
                AirCodingALawEnable = escoParameters.airCodingALawEnable;
                AirCodingTransparentDataEnable = escoParameters.airCodingTransparentDataEnable;
                LinearPCMBitPosition = escoParameters.linearPCMBitPosition;
                SampleSize8BitEnable = escoParameters.sampleSize8BitEnable;
                SampleSize16BitEnable = escoParameters.sampleSize16BitEnable;
                InputData1ComplEnable = escoParameters.inputData1ComplEnable;
                InputData2ComplEnable = escoParameters.inputData2ComplEnable;
                InputDataSignMagnitudeEnable = escoParameters.inputDataSignMagnitudeEnable;
                InputDataUnsignedEnable = escoParameters.inputDataUnsignedEnable;
                InputCodingLinearEnable = escoParameters.inputCodingLinearEnable;
                InputCodingALawEnable = escoParameters.inputCodingALawEnable;
                InputCodingULawEnable = escoParameters.inputCodingULawEnable;
                InputCodingCVSDEnable = escoParameters.inputCodingCVSDEnable;
                AudioSourceCodecEnable = escoParameters.audioSourceCodecEnable;
                AudioSourceHCIEnable = escoParameters.audioSourceHCIEnable;

                TransmitBandwidth_enhSync = escoParameters.transmitBandwidth_enhSync;
                ReceiveBandwidth_enhSync = escoParameters.receiveBandwidth_enhSync;
                MaxLatency_enhSync = escoParameters.maxLatency_enhSync;
                MsMaxLatency_enhSync = escoParameters.msMaxLatency_enhSync;
                SlotMaxLatency_enhSync = escoParameters.slotMaxLatency_enhSync;
                NoRestrans_enhSync = escoParameters.noRestrans_enhSync;
                OptimizePower_enhSync = escoParameters.optimizePower_enhSync;
                OptimizeQuality_enhSync = escoParameters.optimizeQuality_enhSync;
                DontCare_enhSync = escoParameters.dontCare_enhSync;
                ESCOHV1enable_enhSync = escoParameters.escoHV1enable_enhSync;
                ESCOHV2enable_enhSync = escoParameters.escoHV2enable_enhSync;
                ESCOHV3enable_enhSync = escoParameters.escoHV3enable_enhSync;
                ESCOEV3enable_enhSync = escoParameters.escoEV3enable_enhSync;
                ESCOEV4enable_enhSync = escoParameters.escoEV4enable_enhSync;
                ESCOEV5enable_enhSync = escoParameters.escoEV5enable_enhSync;
                ESCO2EV3enable_enhSync = escoParameters.esco2EV3enable_enhSync;
                ESCO3EV3enable_enhSync = escoParameters.esco3EV3enable_enhSync;
                ESCO2EV5enable_enhSync = escoParameters.esco2EV5enable_enhSync;
                ESCO3EV5enable_enhSync = escoParameters.esco3EV5enable_enhSync;
                InputDataPath = escoParameters.InputDataPath;
                OutputDataPath = escoParameters.OutputDataPath;
                TxRxCodingFormat = escoParameters.TxRxCodingFormat;
                PcmSamplePayload = escoParameters.PcmSamplePayload;
                IOCodedDataSize = escoParameters.IOCodedDataSize;
                IOPcmDataFormat = escoParameters.IOPcmDataFormat;
                IOCodingFormat = escoParameters.IOCodingFormat;
                // This reads the mode back from the form because the user may have switched it.
                // The branch below follows the form, not the original argument.
                useEnhancedParameters = escoParameters.EnhancedSync;

                // If the string is not valid hexadecimal, TryParse fails and leaves the handle at
                // 0. For example, "002A" gives 42, while "0x2A" fails because
                // NumberStyles.HexNumber does not accept the 0x prefix.
                int connectionHandle = 0;
                int.TryParse(connectionHandlerString, System.Globalization.NumberStyles.HexNumber, null, out connectionHandle);

                int codecParam = 0;
                // VoiceSetting is read the same way: "0060" gives 96, and text that cannot be
                // parsed gives 0. Only the plain eSCO path uses this value.
                int.TryParse(VoiceSetting, System.Globalization.NumberStyles.HexNumber, null, out codecParam);

                // Both helpers run after the copy-back, so they see the values just confirmed in
                // the form rather than the values from before it opened.
                int packetTypeValue = CalculatePacketTypeForESCOConnection();
                int retransmissionEffortValue = CalculateRetransmissionEffortForESCOConnection();

                if (useEnhancedParameters)
                {
                    // The enhanced command takes no codec argument. Its coding settings come from
                    // the copied-back properties instead.
                    AddEnhancedSynchronousConnectionHandler(connectionHandle, retransmissionEffortValue, packetTypeValue);
                }
                else
                {
                    AddESCOConnectionHandler(connectionHandle, codecParam, retransmissionEffortValue, packetTypeValue);
                }

                // The packet type is recorded only on the OK path, after the command helper has
                // been called.
                currentBTPacketType = (uint)packetTypeValue;
            }
        }

        /// <summary>
        /// isSCO selects the synchronous branch, which is keyed by connection handle. The
        /// asynchronous branch is keyed by address, and address is used only there.
        /// </summary>
        private void ChangeConnectionPacketTypeHandler(int connectionHandle, bool isSCO, string address = null)
        {
            SELSATRO.CYNENIA.BT.Packets.ChangeConnectionPacketType packet = new SELSATRO.CYNENIA.BT.Packets.ChangeConnectionPacketType();

            // The handle is set before any branching, so every path that reaches Send carries it.
            packet.UserFields.ConnectionHandle = (uint)connectionHandle;

            // A new form per call, filled below from stored state or from defaults.
            connectionPacketType = new ConnectionPacketType();

            if (isSCO) // Synchronous Connections
            {
                // The lookup returns an untyped object. Each type test below matches one known
                // collection type, and anything else falls through to the defaults.
                object packetType = BTLERemoteDeviceInfoList.CheckAndGetBTRemoteDeviceScoPacketTypeByConnectionHandle(connectionHandle);
                // For a plain synchronous collection, each HV flag is set when its bit is Set.
                if (packetType != null && packetType is SELSATRO.CYNENIA.BT.Packets.SynchronousPacketTypeEnumCollection)
                {
                    SELSATRO.CYNENIA.BT.Packets.SynchronousPacketTypeEnumCollection packets = (SELSATRO.CYNENIA.BT.Packets.SynchronousPacketTypeEnumCollection)packetType;

                    connectionPacketType.isSCO = true;
                    connectionPacketType.hv1enable = (packets.Hv1 == SELSATRO.CYNENIA.BT.Packets.AssertBitEnum.Set);
                    connectionPacketType.hv2enable = (packets.Hv2 == SELSATRO.CYNENIA.BT.Packets.AssertBitEnum.Set);
                    connectionPacketType.hv3enable = (packets.Hv3 == SELSATRO.CYNENIA.BT.Packets.AssertBitEnum.Set);
                }
                else if (packetType != null && packetType is SELSATRO.CYNENIA.BT.Packets.EnhancedSynchronousPacketTypeEnumCollection)
                {
                    SELSATRO.CYNENIA.BT.Packets.EnhancedSynchronousPacketTypeEnumCollection packets = (SELSATRO.CYNENIA.BT.Packets.EnhancedSynchronousPacketTypeEnumCollection)packetType;

                    connectionPacketType.isSCO = true;
                    connectionPacketType.hv1enable = (packets.Hv1MayBeUsed == SELSATRO.CYNENIA.BT.Packets.AssertBitEnum.Set);
                    connectionPacketType.hv2enable = (packets.Hv2MayBeUsed == SELSATRO.CYNENIA.BT.Packets.AssertBitEnum.Set);
                    connectionPacketType.hv3enable = (packets.Hv3MayBeUsed == SELSATRO.CYNENIA.BT.Packets.AssertBitEnum.Set);
                }
                else
                {
                    /* Default to all SCO packet types enabled */
                    connectionPacketType.isSCO = true;
                    // With no stored type, the form opens with all three HV types ticked.
                    connectionPacketType.hv1enable = true;
                    connectionPacketType.hv2enable = true;
                    connectionPacketType.hv3enable = true;
                }

                connectionPacketType.ShowDialog();

                // A cancelled dialog returns before the packet is sent and before
                // currentBTPacketType is changed.
                if (connectionPacketType.DialogResult != DialogResult.OK)
                {
                    return;
                }

                // A plain synchronous collection is always built here, even when the stored type
                // was the enhanced collection.
                SELSATRO.CYNENIA.BT.Packets.SynchronousPacketTypeEnumCollection targetPacketType = new SELSATRO.CYNENIA.BT.Packets.SynchronousPacketTypeEnumCollection();
                targetPacketType.Hv1 = connectionPacketType.hv1enable ? SELSATRO.CYNENIA.BT.Packets.AssertBitEnum.Set : SELSATRO.CYNENIA.BT.Packets.AssertBitEnum.NotSet;
                targetPacketType.Hv2 = connectionPacketType.hv2enable ? SELSATRO.CYNENIA.BT.Packets.AssertBitEnum.Set : SELSATRO.CYNENIA.BT.Packets.AssertBitEnum.NotSet;
                targetPacketType.Hv3 = connectionPacketType.hv3enable ? SELSATRO.CYNENIA.BT.Packets.AssertBitEnum.Set : SELSATRO.CYNENIA.BT.Packets.AssertBitEnum.NotSet;

                // The packet type is set through a typed setter that takes the HV bit collection.
                packet.UserFields.SetPacketTypeAsSynchronousPacketTypeEnumCollection(targetPacketType);
            }
            else // Asynchronous Connections
            {
                // These start at zero because they are out parameters of the second lookup further
                // down. PacketType is assigned only when that lookup succeeds.
                uint lmpfeaturePage0mask0 = 0, lmpfeaturePage0mask1 = 0, lmpfeaturePage0mask2 = 0;
                bool isEncrypted = false;

                BTLERemoteDeviceInfo.BTRemoteDeviceInfo deviceInfo;
                // If no device matches the address, no form is shown, and execution falls through
                // to send the packet with only its handle set.
                if(BTLERemoteDeviceInfoList.CheckAndGetBTRemoteDeviceInfoByBDAddress(address, out deviceInfo))
                {
                    // The twelve ACL flags seed the form from the stored device entry.
                    connectionPacketType.dm1enable = deviceInfo.dm1enable;
                    connectionPacketType.dh1enable = deviceInfo.dh1enable;
                    connectionPacketType.dm3enable = deviceInfo.dm3enable;
                    connectionPacketType.dh3enable = deviceInfo.dh3enable;
                    connectionPacketType.dm5enable = deviceInfo.dm5enable;
                    connectionPacketType.dh5enable = deviceInfo.dh5enable;
                    connectionPacketType.twoDH1enable = deviceInfo.twoDH1enable;
                    connectionPacketType.threeDH1enable = deviceInfo.threeDH1enable;
                    connectionPacketType.twoDH3enable = deviceInfo.twoDH3enable;
                    connectionPacketType.threeDH3enable = deviceInfo.threeDH3enable;
                    connectionPacketType.twoDH5enable = deviceInfo.twoDH5enable;
                    connectionPacketType.threeDH5enable = deviceInfo.threeDH5enable;

                    connectionPacketType.ShowDialog();

                    // Cancel returns here, so the stored device entry and the connection are left
                    // unchanged.
                    if (connectionPacketType.DialogResult != DialogResult.OK)
                    {
                        return;
                    }

                    // The edited flags are written into deviceInfo and then saved through
                    // UpdateBTRemoteDeviceList. The lookup that follows therefore reads the saved
                    // values.
                    deviceInfo.dm1enable = connectionPacketType.dm1enable;
                    deviceInfo.dh1enable = connectionPacketType.dh1enable;
                    deviceInfo.dm3enable = connectionPacketType.dm3enable;
                    deviceInfo.dh3enable = connectionPacketType.dh3enable;
                    deviceInfo.dm5enable = connectionPacketType.dm5enable;
                    deviceInfo.dh5enable = connectionPacketType.dh5enable;
                    deviceInfo.twoDH1enable = connectionPacketType.twoDH1enable;
                    deviceInfo.threeDH1enable = connectionPacketType.threeDH1enable;
                    deviceInfo.twoDH3enable = connectionPacketType.twoDH3enable;
                    deviceInfo.threeDH3enable = connectionPacketType.threeDH3enable;
                    deviceInfo.twoDH5enable = connectionPacketType.twoDH5enable;
                    deviceInfo.threeDH5enable = connectionPacketType.threeDH5enable;

                    BTLERemoteDeviceInfoList.UpdateBTRemoteDeviceList(deviceInfo);

                    // The packet type sent is the first feature mask returned for this address,
                    // read after the update, not a value built directly from the dialog flags. If
                    // this lookup fails, PacketType keeps its default.
                    if (BTLERemoteDeviceInfoList.CheckAndGetBTRemoteDeviceInfoByBDAddress(address, out lmpfeaturePage0mask0, out lmpfeaturePage0mask1, out lmpfeaturePage0mask2, out isEncrypted))
                    {
                        packet.UserFields.PacketType = lmpfeaturePage0mask0;
                    }
                }
            }

            // This is recorded before the send, so it holds the attempted packet type even if Send
            // throws.
            currentBTPacketType = packet.UserFields.PacketType;

            try
            {
                this.btAPI.Send(packet);
            }
            catch (System.Exception ex)
            {
                // The failure is logged and not rethrown, so the caller cannot tell whether the
                // command went out.
                this.logger.Enqueue(new LogMessage(LogMessageType.Error, ex));
            }
        }

        /// <summary>
        /// This builds a single packet whose only field is the connection handle. The exception is
        /// passed to the log message directly.
        /// </summary>
        private void RequestAuthenticationHandler(int connectionHandle)
        {
            /* This is to request authentication the connection was mentioned in connectionHandle */
            SELSATRO.CYNENIA.BT.Packets.AuthenticationRequested packet = new SELSATRO.CYNENIA.BT.Packets.AuthenticationRequested();

            packet.UserFields.ConnectionHandle = (uint)connectionHandle;

            try
            {
                this.btAPI.Send(packet);
            }
            catch (System.Exception ex)
            {
                this.logger.Enqueue(new LogMessage(LogMessageType.Error, ex));
            }
        }

        /// <summary>
        /// The bool maps to one of two enum values, with true turning link-level encryption on and
        /// false turning it off.
        /// </summary>
        private void EncryptionHandler(int connectionHandle, bool enable)
        {
            /*
             * Encryption is enabled/disabled on the connection involved by
             * connectionHandle
             */

            SELSATRO.CYNENIA.BT.Packets.SetConnectionEncryption.UserFieldsWrapper.EncryptionEnableEnum encryptionValue;

            if (enable)
                encryptionValue = SELSATRO.CYNENIA.BT.Packets.SetConnectionEncryption.UserFieldsWrapper.EncryptionEnableEnum.TURN_LINK_LEVEL_ENCRYPTION_ON;
            else
                encryptionValue = SELSATRO.CYNENIA.BT.Packets.SetConnectionEncryption.UserFieldsWrapper.EncryptionEnableEnum.TURN_LINK_LEVEL_ENCRYPTION_OFF;

            SELSATRO.CYNENIA.BT.Packets.SetConnectionEncryption packet = new SELSATRO.CYNENIA.BT.Packets.SetConnectionEncryption();

            packet.UserFields.ConnectionHandle = (uint)connectionHandle;
            // The value goes through the packet's typed setter, not a raw numeric field.
            packet.UserFields.SetEncryptionEnableAsEncryptionEnableEnum(encryptionValue);

            try
            {
                this.btAPI.Send(packet);
            }
            catch (System.Exception ex)
            {
                this.logger.Enqueue(new LogMessage(LogMessageType.Error, ex));
            }
        }

        /// <summary>
        /// Only the handle is an argument. The four sniff values come from class properties, so
        /// those properties must already hold the intended values when this runs.
        /// </summary>
        private void SniffModeHandler(int connectionHandler)
        {
            SELSATRO.CYNENIA.BT.Packets.HciSniffMode packet = new SELSATRO.CYNENIA.BT.Packets.HciSniffMode();

            // Every value is cast to uint before it is stored in the packet's fields.
            packet.UserFields.ConnectionHandle = (uint)connectionHandler;
            packet.UserFields.SniffMaxInterval = (uint)SniffMaxInterval;
            packet.UserFields.SniffMinInterval = (uint)SniffMinInterval;
            packet.UserFields.SniffAttempt = (uint)SniffAttempt;
            packet.UserFields.SniffTimeout = (uint)SniffTimeout;

            try
            {
                this.btAPI.Send(packet);
            }
            catch (System.Exception ex)
            {
                this.logger.Enqueue(new LogMessage(LogMessageType.Error, ex));
            }
        }

        /// <summary>
        /// bdAddress is parsed as base-16 text into a 64-bit value, and role is passed through as a
        /// uint.
        /// </summary>
        private void SwitchRoleHandler(String bdAddress, int role)
        {
            SELSATRO.CYNENIA.BT.Packets.SwitchRole packet = new SELSATRO.CYNENIA.BT.Packets.SwitchRole();

            // This conversion runs outside the try, so a malformed address throws FormatException
            // to the caller and no log entry is made. A value such as "001122334455" parses, but
            // colon-separated text does not.
            packet.UserFields.BdAddr = Convert.ToUInt64(bdAddress, 16);
            packet.UserFields.Role = (uint)role;

            try
            {
                this.btAPI.Send(packet);
            }
            catch (System.Exception ex)
            {
                this.logger.Enqueue(new LogMessage(LogMessageType.Error, ex));
            }
        }

        /// <summary>
        /// The flag is inverted, so semi true sends KeyFlag 0 and semi false sends KeyFlag 1.
        /// </summary>
        private void MasterLinKKeyHandler(bool semi)
        {
            SELSATRO.CYNENIA.BT.Packets.MasterLinkKey packet = new SELSATRO.CYNENIA.BT.Packets.MasterLinkKey();

            packet.UserFields.KeyFlag = (uint)(semi ? 0 : 1);

            try
            {
                this.btAPI.Send(packet);
            }
            catch (System.Exception ex)
            {
                this.logger.Enqueue(new LogMessage(LogMessageType.Error, ex));
            }
        }

        /// <summary>
        /// The address is parsed the same way as in SwitchRoleHandler. The page scan repetition
        /// mode and clock offset are passed through unchanged.
        /// </summary>
        private void BTReadRemoteNameHandler(string bdAddress, uint pageScanRepMode, uint clockOffSet)
        {
            SELSATRO.CYNENIA.BT.Packets.RemoteNameRequest packet = new SELSATRO.CYNENIA.BT.Packets.RemoteNameRequest();

            // As with SwitchRoleHandler, this parse happens before the try block, so a bad address
            // is not logged here.
            packet.UserFields.BdAddress = Convert.ToUInt64(bdAddress, 16);
            packet.UserFields.PageScanRepetitionMode = pageScanRepMode;
            packet.UserFields.ClockOffset = clockOffSet;

            try
            {
                btAPI.Send(packet);
            }
            catch (System.Exception ex)
            {
                logger.Enqueue(new LogMessage(LogMessageType.Error, ex));
            }
        }

        /// <summary>
        /// This read and the next three prepend a short text to the exception in the log, unlike
        /// the handlers above, which log the exception alone.
        /// </summary>
        private void ReadRemoteVersionHandler(int connectionHandle)
        {
            SELSATRO.CYNENIA.BT.Packets.ReadRemoteVersionInformation packet = new SELSATRO.CYNENIA.BT.Packets.ReadRemoteVersionInformation();

            packet.UserFields.ConnectionHandle = (uint)connectionHandle;

            try
            {
                this.btAPI.Send(packet);
            }
            catch (System.Exception ex)
            {
                logger.Enqueue(new LogMessage(LogMessageType.Error, "Fail to read Remote Version Information. " + ex));
            }
        }

        private void ReadRemoteSupportedFeaturesHandler(int connectionHandle)
        {
            SELSATRO.CYNENIA.BT.Packets.ReadRemoteSupportedFeatures packet = new SELSATRO.CYNENIA.BT.Packets.ReadRemoteSupportedFeatures();

            packet.UserFields.ConnectionHandle = (uint)connectionHandle;

            try
            {
                this.btAPI.Send(packet);
            }
            catch (System.Exception ex)
            {
                logger.Enqueue(new LogMessage(LogMessageType.Error, "Fail to read Remote Supported Features. " + ex));
            }
        }

        /// <summary>
        /// Same as the supported-features read, plus a caller-chosen page number passed through
        /// unchanged.
        /// </summary>
        private void ReadRemoteExtendedFeaturesHandler(int connectionHandle, uint pageNumber)
        {
            SELSATRO.CYNENIA.BT.Packets.ReadRemoteExtendedFeatures packet = new SELSATRO.CYNENIA.BT.Packets.ReadRemoteExtendedFeatures();

            packet.UserFields.ConnectionHandle = (uint)connectionHandle;
            packet.UserFields.PageNumber = pageNumber;

            try
            {
                this.btAPI.Send(packet);
            }
            catch (System.Exception ex)
            {
                logger.Enqueue(new LogMessage(LogMessageType.Error, "Fail to read Remote Supported Features. " + ex));
            }
        }

        private void ReadAFHChannelMapHandler(int connectionHandle)
        {
            SELSATRO.CYNENIA.BT.Packets.ReadAfhChannelMap packet = new SELSATRO.CYNENIA.BT.Packets.ReadAfhChannelMap();

            packet.UserFields.ConnectionHandle = (uint)connectionHandle;

            try
            {
                this.btAPI.Send(packet);
            }
            catch (System.Exception ex)
            {
                logger.Enqueue(new LogMessage(LogMessageType.Error, "Fail to read AFH Channel Map. " + ex));
            }
        }

        /// <summary>
        /// This needs only the handle; no sniff parameters are sent.
        /// </summary>
        private void ExitSniffModeHandler(int connectionHandler)
        {
            SELSATRO.CYNENIA.BT.Packets.HciExitSniffMode packet = new SELSATRO.CYNENIA.BT.Packets.HciExitSniffMode();

            packet.UserFields.ConnectionHandle = (uint)connectionHandler;

            try
            {
                this.btAPI.Send(packet);
            }
            catch (System.Exception ex)
            {
                this.logger.Enqueue(new LogMessage(LogMessageType.Error, ex));
            }
        }

        /// <summary>
        /// As with sniff mode, the two hold intervals come from class properties, not from
        /// arguments.
        /// </summary>
        private void HoldModeHandler(int connectionHandler)
        {
            SELSATRO.CYNENIA.BT.Packets.HoldMode packet = new SELSATRO.CYNENIA.BT.Packets.HoldMode();

            packet.UserFields.ConnectionHandle = (uint)connectionHandler;
            packet.UserFields.HoldModeMaxInterval = (uint)HoldMaxInterval;
            packet.UserFields.HoldModeMinInterval = (uint)HoldMinInterval;

            try
            {
                this.btAPI.Send(packet);
            }
            catch (System.Exception ex)
            {
                this.logger.Enqueue(new LogMessage(LogMessageType.Error, ex));
            }
        }

        /// <summary>
        /// This shows the device's stored settings in a form and saves them back only on OK. No
        /// packet is sent.
        /// </summary>
        private void EditSelectedDeviceHandler(BTLERemoteDeviceInfo.BTRemoteDeviceInfo btRemoteDeviceInfo)
        {
            remoteDeviceOptions = new RemoteDeviceOptions();

            remoteDeviceOptions.deviceAddress = btRemoteDeviceInfo.bdAddress;
            remoteDeviceOptions.pageScanRepetitionMode = btRemoteDeviceInfo.pageScanRepMode;
            // The class of device and the clock offset are shown in the form, but they are not
            // copied back on OK, so changes to them in the form are not saved.
            remoteDeviceOptions.classOfDevice = btRemoteDeviceInfo.classOfDevice;
            // The cast keeps only the low 16 bits of the clock offset. For example, 0x12345 would
            // show as 0x2345.
            remoteDeviceOptions.clockOffset = (ushort)btRemoteDeviceInfo.clockOffset;
            remoteDeviceOptions.dm1enable = btRemoteDeviceInfo.dm1enable;
            remoteDeviceOptions.dm3enable = btRemoteDeviceInfo.dm3enable;
            remoteDeviceOptions.dm5enable = btRemoteDeviceInfo.dm5enable;
            remoteDeviceOptions.dh1enable = btRemoteDeviceInfo.dh1enable;
            remoteDeviceOptions.dh3enable = btRemoteDeviceInfo.dh3enable;
            remoteDeviceOptions.dh5enable = btRemoteDeviceInfo.dh5enable;
            remoteDeviceOptions.allowRoleSwitch = btRemoteDeviceInfo.allowRoleSwitch;
            remoteDeviceOptions.lmPerformMSswitch = btRemoteDeviceInfo.lmPerformMSswitch;
            remoteDeviceOptions.hv1enable = btRemoteDeviceInfo.hv1enable;
            remoteDeviceOptions.hv2enable = btRemoteDeviceInfo.hv2enable;
            remoteDeviceOptions.hv3enable = btRemoteDeviceInfo.hv3enable;
            remoteDeviceOptions.clockOffsetValid = btRemoteDeviceInfo.clockOffsetValid;

            // Three flags are folded into one index, checked in order: default, then
            // authentication, then pairing. If both authentication and pairing are set, the result
            // is 1; if none is set, it is 0.
            remoteDeviceOptions.levelChoice = (btRemoteDeviceInfo.levelDefaultEnable) ? 0 : (btRemoteDeviceInfo.levelAuthenticationEnable) ? 1 : (btRemoteDeviceInfo.levelPairingEnable) ? 2 : 0;
            // ASCII gives 0, and every other case gives 1 whether or not the hex flag is set. So a
            // device with neither flag set opens in hex mode.
            remoteDeviceOptions.linkKeyChoice = (btRemoteDeviceInfo.linkKeyASCIIEnable) ? 0 : (btRemoteDeviceInfo.linkKeyHexEnable) ? 1 : 1;

            remoteDeviceOptions.linkKey = btRemoteDeviceInfo.linkKey;

            // The PIN code choice uses the same rule as the link key: 0 only when ASCII is set,
            // otherwise 1.
            remoteDeviceOptions.pinCodeChoice = (btRemoteDeviceInfo.pinCodeASCIIEnable) ? 0 : (btRemoteDeviceInfo.pinCodeHexEnable) ? 1 : 1;
            remoteDeviceOptions.pinCode = btRemoteDeviceInfo.pinCode;

            remoteDeviceOptions.ioCapability = btRemoteDeviceInfo.ioCapability;
            remoteDeviceOptions.outOfBandDataPresent = btRemoteDeviceInfo.outOfBandDataPresent;
            remoteDeviceOptions.confirmationRequestReply = btRemoteDeviceInfo.confirmationRequestReply;
            remoteDeviceOptions.passkeyRequestReply = btRemoteDeviceInfo.passkeyRequestReply;
            remoteDeviceOptions.authenticationRequirements = btRemoteDeviceInfo.authenticationRequirements;
            remoteDeviceOptions.oobc = btRemoteDeviceInfo.oobc;
            remoteDeviceOptions.oobr = btRemoteDeviceInfo.oobr;

            // The form is modal, so the copy-back below runs only after the user closes it.
            remoteDeviceOptions.ShowDialog();

            if (remoteDeviceOptions.DialogResult == DialogResult.OK)
            {
                // The address itself is editable and is written back, so the entry passed to
                // UpdateBTRemoteDeviceList may carry a new address.
                btRemoteDeviceInfo.bdAddress = remoteDeviceOptions.deviceAddress;
                btRemoteDeviceInfo.pageScanRepMode = remoteDeviceOptions.pageScanRepetitionMode;
                btRemoteDeviceInfo.dm1enable = remoteDeviceOptions.dm1enable;
                btRemoteDeviceInfo.dm3enable = remoteDeviceOptions.dm3enable;
                btRemoteDeviceInfo.dm5enable = remoteDeviceOptions.dm5enable;
                btRemoteDeviceInfo.dh1enable = remoteDeviceOptions.dh1enable;
                btRemoteDeviceInfo.dh3enable = remoteDeviceOptions.dh3enable;
                btRemoteDeviceInfo.dh5enable = remoteDeviceOptions.dh5enable;
                btRemoteDeviceInfo.allowRoleSwitch = remoteDeviceOptions.allowRoleSwitch;
                btRemoteDeviceInfo.lmPerformMSswitch = remoteDeviceOptions.lmPerformMSswitch;
                btRemoteDeviceInfo.hv1enable = remoteDeviceOptions.hv1enable;
                btRemoteDeviceInfo.hv2enable = remoteDeviceOptions.hv2enable;
                btRemoteDeviceInfo.hv3enable = remoteDeviceOptions.hv3enable;
                btRemoteDeviceInfo.clockOffsetValid = remoteDeviceOptions.clockOffsetValid;

                // Each flag is rebuilt from the index. Choices 0, 1 and 2 set exactly one flag,
                // and any other index clears all three.
                btRemoteDeviceInfo.levelDefaultEnable = (remoteDeviceOptions.levelChoice == 0);
                btRemoteDeviceInfo.levelAuthenticationEnable = (remoteDeviceOptions.levelChoice == 1);
                btRemoteDeviceInfo.levelPairingEnable = (remoteDeviceOptions.levelChoice == 2);

                // Index 0 sets ASCII and index 1 sets hex. Any other index clears both, which the
                // seeding code above would later read back as 1.
                btRemoteDeviceInfo.linkKeyASCIIEnable = (remoteDeviceOptions.linkKeyChoice == 0);
                btRemoteDeviceInfo.linkKeyHexEnable = (remoteDeviceOptions.linkKeyChoice == 1);

                btRemoteDeviceInfo.linkKey = remoteDeviceOptions.linkKey;

                // The PIN code flags are rebuilt with the same rule as the link key flags.
                btRemoteDeviceInfo.pinCodeASCIIEnable = (remoteDeviceOptions.pinCodeChoice == 0);
                btRemoteDeviceInfo.pinCodeHexEnable = (remoteDeviceOptions.pinCodeChoice == 1);

                btRemoteDeviceInfo.pinCode = remoteDeviceOptions.pinCode;

                btRemoteDeviceInfo.ioCapability = remoteDeviceOptions.ioCapability;
                btRemoteDeviceInfo.outOfBandDataPresent = remoteDeviceOptions.outOfBandDataPresent;
                btRemoteDeviceInfo.confirmationRequestReply = remoteDeviceOptions.confirmationRequestReply;
                btRemoteDeviceInfo.passkeyRequestReply = remoteDeviceOptions.passkeyRequestReply;
                btRemoteDeviceInfo.authenticationRequirements = remoteDeviceOptions.authenticationRequirements;
                btRemoteDeviceInfo.oobc = remoteDeviceOptions.oobc;
                btRemoteDeviceInfo.oobr = remoteDeviceOptions.oobr;

                // The list is updated only on OK. Even though btRemoteDeviceInfo was edited in
                // place above, the stored list is written only through this call.
                BTLERemoteDeviceInfoList.UpdateBTRemoteDeviceList(btRemoteDeviceInfo);
            }
        }
        #endregion Packet Control Handler
    }
}
