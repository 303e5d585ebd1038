/*
 * Turns UI settings and user actions into Bluetooth HCI command packets and sends them to the
 * controller, and keeps the status bar in step with packet traffic. Each handler builds a fresh
 * packet, or reuses a stored one, fills its UserFields from its arguments or from the form's
 * configured properties, and then sends it. Most handlers call btAPI.Send directly. The
 * accept-connection handlers instead put the packet on txPacketQueue and set sendPacketEvent. Send
 * failures are caught and written to the logger queue as Info messages, but parse failures raised
 * while building a packet happen before the try block and reach the caller. The LE handlers also
 * read per-device keys and connection timings from BTLERemoteDeviceInfoList, and the edit dialog
 * writes them back.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT.Packets;

namespace SELSATRO.CYNENIA.BT
{
  /// <summary>
  /// BT UI
  /// </summary>
  public partial class BTGooier : GooierBase, SELSATRO.Framework.IObserver<ConnectionStateChangeInfo>, IConfigurable
  {
    #region soundgooier functions
    /// <summary>
    /// Update the status bar information according to the sent/received packet
    /// </summary>
    /// <param name="packet">the sent/received packet</param>
    private void UpdateStatusBarInfo(PacketBase packet)
    {
      // HCI Connection Complete Event
      if ((packet.GetType() == typeof(ConnectionComplete)) && (toolStripStatusLabelEmpty != null))
      {
        // The handle is read by position: entry 1 of the packet's field list is taken to be the
        // connection handle, so this breaks if that field order changes.
        toolStripStatusLabelEmpty.Text = "Connection Handle: " + packet.Info.FieldInfoList[1].Value.ToString();
      }
    }

    /// <summary>
    /// Both transfer buttons always follow the same flag, so file and data transfer are enabled or
    /// disabled together.
    /// </summary>
    private void FileDataTranfer(bool enable)
    {
      if (enable)
      {
        toolStripButtonFileTransfer.Enabled = true;
        toolStripButtonDataTransfer.Enabled = true;
      }
      else
      {
        toolStripButtonFileTransfer.Enabled = false;
        toolStripButtonDataTransfer.Enabled = false;
      }
    }

    /// <summary>
    /// Runs on each timer tick and rebuilds both status labels from the current command/event
    /// counters and the ACL/SCO counters, so the labels show the latest totals rather than a
    /// per-tick delta.
    /// </summary>
    private void updateConnectionPacketInfoTimer_Elapsed(object sender, EventArgs e)
    {
      // Both labels must exist; if either is null the tick does nothing, so the labels never show
      // one counter set updated without the other.
      if ((toolStripStatusLabelConnectionPacketInfo != null) &&
         (toolStripStatusLabelPacketInfo != null))
      {
        String cmdEvtPt = String.Format("Command:   {0}   Event:   {1}   ", command, notification);
        toolStripStatusLabelPacketInfo.Text = cmdEvtPt.ToString();

        String pktInfo = String.Format("TxACL:    {0}   RxACL:    {1}   TxSCO:    {2}   RxSCO:    {3}   ", TxAcl, RxAcl, TxSco, RxSco);
        toolStripStatusLabelConnectionPacketInfo.Text = pktInfo.ToString();
      }
    }

    /// <summary>
    /// send the inquiry packet
    /// </summary>
    private void InquiryHandler()
    {
      // create inquiry packet
      Inquiry inquiry = new Inquiry();
      // The int properties are cast straight to uint, so a negative value would wrap to a very
      // large field value instead of failing.
      inquiry.UserFields.InquiryLength = (uint)Length;
      // Lap is a string parsed in the radix held in LVIF_INDENT; a malformed string throws here,
      // outside the try block, and nothing is sent.
      inquiry.UserFields.Lap = Convert.ToUInt32(Lap, LVIF_INDENT);
      inquiry.UserFields.NumResponses = (uint)Responses;

      // send inquity packet
      try
      {
        // The send is synchronous from this method's view: any exception is logged, and the
        // inquiry results arrive later as events handled elsewhere.
        btAPI.Send(inquiry);
      }
      catch (Exception exception)
      {
        logger.Enqueue(new LogMessage(LogMessageType.Info, exception));
      }
    }

    /// <summary>
    /// send the read local extened features packet
    /// </summary>
    /// <param name="pageNumber">page number to be read</param>
    private void ReadLocalExtendedFeaturesHandler(uint pageNumber)
    {
      // create read local extended features packet
      ReadLocalExtendedFeatures packet = new ReadLocalExtendedFeatures();
      // The page number passes straight through with no range check; any value the controller
      // rejects comes back in its reply rather than failing here.
      packet.UserFields.PageNumber = pageNumber;

      // send
      try
      {
        btAPI.Send(packet);
      }
      catch (Exception exception)
      {
        logger.Enqueue(new LogMessage(LogMessageType.Info, exception));
      }
    }

    /// <summary>
    /// Send the accept connect handler
    /// </summary>
    /// <param name="bdAddress">BD address for the packet</param>
    void AcceptConnectRequestHandler(string bdAddress, bool lmPerformMSSwitch = false)
    {
      HciAcceptConnectionRequest packet = new HciAcceptConnectionRequest();
      // A bad or empty address string throws here, before the try block, so neither the queue nor
      // the log sees it.
      packet.UserFields.BdAddr = Convert.ToUInt64(bdAddress, LVIF_INDENT); //BDADDR is in hex
      // Maps the flag to the HCI Role byte: true gives 0, asking the local side to take the
      // central role by switching; false gives 1, keeping the current role.
      packet.UserFields.Role = (uint)(lmPerformMSSwitch==true?0:1);      
      try
      {
        // Enqueue comes before Set so that anything woken by sendPacketEvent already finds the
        // packet in the queue.
        txPacketQueue.Enqueue(packet);
        sendPacketEvent.Set();
      }
      catch (Exception exception)
      {
        logger.Enqueue(new LogMessage(LogMessageType.Info, exception));
      }
    }

    /// <summary>
    /// Accepte connect request handler for eSCO
    /// </summary>
    /// <param name="bdAddress">BD address of the connecting device</param>
    void AcceptESCOConnectRequestHandler(string bdAddress)
    {
      // Starts at 0 so a VoiceSetting that fails hex parsing yields 0 in the packet instead of
      // stopping the accept; for example "0060" parses to 96.
      int voiceSettingsValue = 0;
      int.TryParse(VoiceSetting, System.Globalization.NumberStyles.HexNumber, null, out voiceSettingsValue);

      // Packet type and retransmission effort come from helper methods shared with the other eSCO
      // paths, so accepting and setting up use the same derived values.
      int packetType = CalculatePacketTypeForESCOConnection();
      int retransmissionEffort = CalculateRetransmissionEffortForESCOConnection();

      AcceptSynchronousConnectionRequest packet = new AcceptSynchronousConnectionRequest();
      packet.UserFields.BdAddr = Convert.ToUInt64(bdAddress, LVIF_INDENT);
      // Bandwidth and latency come from the plain eSCO settings, not the _enhSync set used by the
      // enhanced handlers.
      packet.UserFields.TransmitBandwidth = (uint)TransmitBandwidth;
      packet.UserFields.ReceiveBandwidth = (uint)ReceiveBandwidth;
      packet.UserFields.MaxLatency = (uint)MaxLatency;
      packet.UserFields.VoiceSetting = (uint)voiceSettingsValue;
      packet.UserFields.RetransmissionEffort = (uint)retransmissionEffort;
      packet.UserFields.PacketType = (uint)packetType;

      // Like the ACL accept, this goes through txPacketQueue and sendPacketEvent instead of
      // btAPI.Send.
      try
      {
        txPacketQueue.Enqueue(packet);
        sendPacketEvent.Set();
      }
      catch (Exception exception)
      {
        logger.Enqueue(new LogMessage(LogMessageType.Info, exception));
      }
    }

    /// <summary>
    /// Accepts an incoming synchronous connection with the enhanced command, built from the
    /// _enhSync bandwidth and latency settings and the shared coding and data path settings.
    /// </summary>
    private void AcceptEnhancedSynchronousRequestHandler(string bdAddress)
    {
      int packetType = CalculatePacketTypeForESCOConnection();
      int retransmissionEffort = CalculateRetransmissionEffortForESCOConnection();

      EnhancedAcceptSynchronousConnectionRequest packet = new EnhancedAcceptSynchronousConnectionRequest();
      packet.UserFields.BdAddr = Convert.ToUInt64(bdAddress, LVIF_INDENT);
      packet.UserFields.TransmitBandwidth = (uint)TransmitBandwidth_enhSync;
      packet.UserFields.ReceiveBandwidth = (uint)ReceiveBandwidth_enhSync;
      packet.UserFields.MaxLatency = (uint)MaxLatency_enhSync;
      packet.UserFields.RetransmissionEffort = (uint)retransmissionEffort;
      packet.UserFields.PacketType = (uint)packetType;

      packet.UserFields.InputDataPath = (uint)inputDataPath;
      packet.UserFields.OutputDataPath = (uint)outputDataPath;

      // One TxRxCodingFormat value fills both directions, and likewise each Input/Output pair
      // below shares one setting, so the link is always configured symmetrically.
      packet.UserFields.TransmitCodingFormat = (ulong)TxRxCodingFormat;
      packet.UserFields.ReceiveCodingFormat = (ulong)TxRxCodingFormat;
      packet.UserFields.InputPcmSamplePayloadMsbPosition = (uint)PcmSamplePayload;
      packet.UserFields.OutputPcmSamplePayloadMsbPosition = (uint)PcmSamplePayload;
      packet.UserFields.InputCodeDataSize = (uint)IOCodedDataSize;
      packet.UserFields.OutputCodeDataSize = (uint)IOCodedDataSize;
      packet.UserFields.InputPcmDataFormat = (uint)IOPcmDataFormat;
      packet.UserFields.OutputPcmDataFormat = (uint)IOPcmDataFormat;
      packet.UserFields.InputCodingFormat = (ulong)IOCodingFormat;
      packet.UserFields.OutputCodingFormat = (ulong)IOCodingFormat;

      // Queued and signalled the same way as the other accept handlers, so the packet's send order
      // follows txPacketQueue.
      try
      {
        txPacketQueue.Enqueue(packet);
        sendPacketEvent.Set();
      }
      catch (Exception exception)
      {
        logger.Enqueue(new LogMessage(LogMessageType.Info, exception));
      }
    }

    /// <summary>
    /// advertise packet Handler
    /// </summary>
    /// <param name="enable">the flag indicates whether it's enable or not</param>
    private void LEAdvertiseHandler(bool enable)
    {
      // BtCommandVersion 0 selects the legacy LE advertise command; any other value selects the
      // extended advertising command.
      try
      {
        if (BtCommandVersion == 0)
        {
          LeSetAdvertiseEnabled packet = new LeSetAdvertiseEnabled();
          packet.UserFields.AdvertisingEnable = (uint)(enable ? 1 : 0);
          // The Command Complete notifier is registered before sending so the reply cannot arrive
          // before generalPacketParserForUIUpdates is hooked up.
          specificPacketNotifier.SetPacketNotification(typeof(CommandCompleteForLeSetAdvertiseEnabled), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates), true);
          btAPI.Send(packet);
        }
        else
        {
          LeSetExtendedAdvertisingEnable packet = new LeSetExtendedAdvertisingEnable();
          packet.UserFields.Enable = (uint)(enable ? 1 : 0);
          // The extended form always enables or disables exactly one set, at handle 0, and writes
          // into an entry of AdvertisingSetsList that this code expects to exist already.
          packet.UserFields.NumberOfSets = 1;
          packet.UserFields.AdvertisingSetsList[0].AdvertisingHandle = 0;
          // A duration of 0 and a max event count of 0 put no time or event limit on advertising.
          packet.UserFields.AdvertisingSetsList[0].Duration = 0;
          packet.UserFields.AdvertisingSetsList[0].MaxExtendedAdvertisingEvents = 0;
          specificPacketNotifier.SetPacketNotification(typeof(CommandCompleteForLeSetExtendedAdvertisingEnable), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates), true);
          btAPI.Send(packet);
        }
      }
      catch (Exception exception)
      {
        logger.Enqueue(new LogMessage(LogMessageType.Info, exception));
      }
    }

    /// <summary>
    /// Scan handler
    /// </summary>
    /// <param name="enable">the flag indicates whether it's enabled</param>
    private void LEScanHandler(bool enable)
    {
      try
      {
        if (BtCommandVersion == 0)
        {
          // Reuses the stored scan packet and changes only its enable flag, so scan parameters set
          // elsewhere on that object are sent unchanged.
          LeSetScanEnabledPacket.UserFields.LeScanEnable = (uint)(enable ? 1 : 0);
          // Registered before Send so the matching Command Complete reaches the UI parser even if
          // the controller answers at once.
          specificPacketNotifier.SetPacketNotification(typeof(CommandCompleteForLeSetScanEnabled), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates), true);
          btAPI.Send(LeSetScanEnabledPacket);
        }
        else
        {
          // The extended scan packet is also a stored instance; only Enable is written here.
          LeSetExtendedScanEnablePacket.UserFields.Enable = (uint)(enable ? 1 : 0);
          specificPacketNotifier.SetPacketNotification(typeof(CommandCompleteForLeSetExtendedScanEnable), new SpecificPacketNotifier.PacketNotifier(generalPacketParserForUIUpdates), true);
          btAPI.Send(LeSetExtendedScanEnablePacket);
        }
      }
      catch (Exception exception)
      {
        logger.Enqueue(new LogMessage(LogMessageType.Info, exception));
      }
    }

    /// <summary>
    /// establish BT connection
    /// </summary>
    /// <param name="bdAddress">the BD address of remote BT device</param>
    private void BTConnectionHandler(string bdAddress, uint packetType, uint pageScanRepMode, uint clockOffSet, bool allowRoleSwitch)
    {
      // create connection packet
      CreateConnection connectionPacket = new CreateConnection();
      // The address is parsed before the try block, so a malformed address throws to the caller
      // and no device is marked.
      connectionPacket.UserFields.BdAddress = Convert.ToUInt64(bdAddress, LVIF_INDENT);
      connectionPacket.UserFields.PacketTypeMask = packetType;
      connectionPacket.UserFields.PageScanRepetitionMode = pageScanRepMode;
      connectionPacket.UserFields.ClockOffset = clockOffSet;
      // The bool is sent as 1 or 0 in the HCI role-switch field.
      connectionPacket.UserFields.AllowRoleSwitch = (uint)(allowRoleSwitch ? 1 : 0);

      // send connection packet
      try
      {
        // The device is marked as having a connection request before sending; if Send throws, the
        // mark stays set.
        BTLERemoteDeviceInfoList.UpdateBTRemoteDeviceConnectionRequestByBDAddress(bdAddress, true);
        btAPI.Send(connectionPacket);
      }
      catch (Exception exception)
      {
        logger.Enqueue(new LogMessage(LogMessageType.Info, exception));
      }
    }

    /// <summary>
    /// terminate BT connection
    /// </summary>
    /// <param name="connectionHandler">the handler of the established connection</param>
    private void BTDisconnectionHandler(int connectionHandler)
    {
      // create disconnect packet
      Disconnect disconnectionPacket = new Disconnect();
      // The int handle is cast to uint unchecked, so a negative handle would wrap to a large
      // value.
      disconnectionPacket.UserFields.ConnectionHandle = (uint)connectionHandler;
      // The reason is always remote user terminated; callers cannot choose another disconnect
      // reason.
      disconnectionPacket.UserFields.SetReasonAsReasonEnum(Disconnect.UserFieldsWrapper.ReasonEnum.REMOTE_USER_TERMINATED_CONNECTION);

      // send disconnect packet
      try
      {
        btAPI.Send(disconnectionPacket);
      }
      catch (Exception exception)
      {
        logger.Enqueue(new LogMessage(LogMessageType.Info, exception));
      }
    }
    #endregion

    #region Low energy related handler
    /// <summary>
    /// read remote version information on LE link
    /// </summary>
    /// <param name="connectionHandler">connection handler of the LE link</param>
    private void LEReadRemoteVersionHandler(int connectionHandler)
    {
      // Builds the request with only the LE link's handle; the remote version arrives later as an
      // event handled elsewhere.
      ReadRemoteVersionInformation packet = new ReadRemoteVersionInformation();
      packet.UserFields.ConnectionHandle = (uint)connectionHandler;

      try
      {
        btAPI.Send(packet);
      }
      catch (Exception exception)
      {
        logger.Enqueue(new LogMessage(LogMessageType.Info, exception));
      }
    }

    /// <summary>
    /// Read LE channel map
    /// </summary>
    /// <param name="connectionHandler">the connection handler of the LE connection</param>
    private void LEReadChannelMapHandler(int connectionHandler)
    {
      // The channel map is returned in the controller's reply to this command, not by this method.
      LeReadChannelMap readChannelMap = new LeReadChannelMap();
      readChannelMap.UserFields.ConnectionHandle = (uint)connectionHandler;

      try
      {
        btAPI.Send(readChannelMap);
      }
      catch (Exception exception)
      {
        logger.Enqueue(new LogMessage(LogMessageType.Info, exception));
      }
    }

    /// <summary>
    /// read remote features on LE link
    /// </summary>
    /// <param name="connectionHandler">connection handler of the LE link</param>
    private void LEReadRemoteFeatureHandler(int connectionHandler)
    {
      // Only the handle is set; the feature bits come back asynchronously in an event.
      LeReadRemoteFeatures packet = new LeReadRemoteFeatures();
      packet.UserFields.ConnectionHandle = (uint)connectionHandler;

      try
      {
        btAPI.Send(packet);
      }
      catch (Exception exception)
      {
        logger.Enqueue(new LogMessage(LogMessageType.Info, exception));
      }
    }

    //User can start LE encryption
    private void LEStartEncryptionHandler(int connectionHandle)
    {
      LeStartEncryption startEncryption = new LeStartEncryption();//Start LE encryption packet
      startEncryption.UserFields.ConnectionHandle = (uint)connectionHandle;

      string longTermKey, randomNumber, encryptedDiversifier;
      bool keyReply;//Long term key check

      // The lookup both tests for per-device keys and returns them through out parameters; when it
      // returns false those outputs are not used.
      if (BTLERemoteDeviceInfoList.CheckAndGetLERemoteDeviceLinkKeyByConnectionHandle(connectionHandle, out longTermKey, out randomNumber, out encryptedDiversifier, out keyReply))
      {
          byte[] tempLongTermKey = Conversions.HexStringToByteArray(longTermKey);
          
          // Select is lazy, so Count() is what runs the lambda, copying each key byte into
          // LongTermKeyList at the same index; a key longer than that list throws.
          tempLongTermKey.Select((b, i) => startEncryption._UserFields.LongTermKeyList[i] = b).Count();
          // The random number and diversifier are hex strings; bad hex or an overflow throws here,
          // outside the try, and no packet is sent.
          startEncryption._UserFields.RandomNumber = ulong.Parse(randomNumber, System.Globalization.NumberStyles.HexNumber);
          startEncryption._UserFields.EncryptedDiversifier = uint.Parse(encryptedDiversifier, System.Globalization.NumberStyles.HexNumber);
      }
      else
      {
          // The fallback path uses the same copying and parsing as the per-device path, so the
          // same hex and length rules apply.
          byte[] tempLongTermKey = Conversions.HexStringToByteArray(LELinkKey);
          
          tempLongTermKey.Select((b, i) => startEncryption._UserFields.LongTermKeyList[i] = b).Count();
          startEncryption._UserFields.RandomNumber = ulong.Parse(RandomNumber, System.Globalization.NumberStyles.HexNumber);
          startEncryption._UserFields.EncryptedDiversifier = uint.Parse(EncryptedDiversifier, System.Globalization.NumberStyles.HexNumber);
      }

      try
      {
        btAPI.Send(startEncryption);
      }
      catch (Exception exception)
      {
        logger.Enqueue(new LogMessage(LogMessageType.Info, exception));
      }
    }

    /// <summary>
    /// LE connection update handler
    /// </summary>
    /// <param name="connectionHandle">connection handle</param>
    private void LEUpdateConnectionHandler(int connectionHandle)
    {
      // Connection parameters come from the per-device settings when stored, with unit conversion,
      // or else from the form's global timing values.
      LeConnectionUpdate leConnectionUpdate = new LeConnectionUpdate();
      leConnectionUpdate.UserFields.ConnectionHandle = (uint)connectionHandle;

      uint ConnUpdateIntervalMin, ConnUpdateIntervalMax, ConnUpdateTimeoutMs, ConnUpdateLatency;
      uint ConnUpdateCELengthMin, ConnUpdateCELengthMax, ConnUpdateCELengthMs;
      bool ConnUpdateParamRequestAutoReply;

      if (BTLERemoteDeviceInfoList.CheckAndGetLERemoteDeviceConnectionUpdateByConnectionHandle(connectionHandle, out ConnUpdateIntervalMin, out ConnUpdateIntervalMax, out ConnUpdateTimeoutMs,
          out ConnUpdateLatency, out ConnUpdateCELengthMin, out ConnUpdateCELengthMax, out ConnUpdateParamRequestAutoReply, out ConnUpdateCELengthMs))
        {
            // Converts milliseconds to 1.25 ms steps, truncating: 30 ms gives 24, and 31 ms gives
            // 24.8, stored as 24.
            leConnectionUpdate.UserFields.ConnIntervalMin = (uint)(ConnUpdateIntervalMin / 1.25);
            leConnectionUpdate.UserFields.ConnIntervalMax = (uint)(ConnUpdateIntervalMax / 1.25);
            leConnectionUpdate.UserFields.ConnLatency = ConnUpdateLatency;
            // Integer division drops remainders: 2005 ms gives 200, meaning 2000 ms.
            leConnectionUpdate.UserFields.SupervisionTimeout = ConnUpdateTimeoutMs / 10; //Time unit 10 mSec
            // Converts milliseconds to 0.625 ms steps, truncating: 10 ms gives 16.
            leConnectionUpdate.UserFields.MinimumCeLength = (uint)(ConnUpdateCELengthMin / 0.625); //Time unit 625 uSec
            leConnectionUpdate.UserFields.MaximumCeLength = (uint)(ConnUpdateCELengthMax / 0.625); 
        }
      else
      {
        // The global values are passed as they stand, with no unit conversion, so they must
        // already be in controller units.
        leConnectionUpdate.UserFields.ConnIntervalMin = ConnectionTimingMinInterval;
        leConnectionUpdate.UserFields.ConnIntervalMax = ConnectionTimingMaxInterval;
        leConnectionUpdate.UserFields.ConnLatency = ConnectionTimingLatency;
        leConnectionUpdate.UserFields.SupervisionTimeout = ConnectionTimingTimeout;
        leConnectionUpdate.UserFields.MinimumCeLength = ConnectionEventTimingMinLength;
        leConnectionUpdate.UserFields.MaximumCeLength = ConnectionEventTimingMaxLength;
      }

      try
      {
        btAPI.Send(leConnectionUpdate);
      }
      catch (Exception exception)
      {
        logger.Enqueue(new LogMessage(LogMessageType.Info, exception));
      }
    }

    /// <summary>
    /// Edit LE remote device list by given LE remote device info
    /// </summary>
    /// <param name="leRemoteDeviceInfo">LE remote device info</param>
    private void LEEditSelectedDeviceHandler(BTLERemoteDeviceInfo.LERemoteDeviceInfo leRemoteDeviceInfo)
    {
      // Opens the per-device options dialog, seeded from this device's stored values and the
      // recent key lists, and writes the edits back only if the user presses OK.
      LERemoteDeviceOptions frmLERemoteDevice = new LERemoteDeviceOptions();
      frmLERemoteDevice.BDAddress = leRemoteDeviceInfo.bdAddress;
      frmLERemoteDevice.PositiveReply = leRemoteDeviceInfo.keyReply;
      // The dialog shows positive and negative reply as two opposite choices derived from the
      // single keyReply flag.
      frmLERemoteDevice.NegativeReply = !leRemoteDeviceInfo.keyReply;
      frmLERemoteDevice.LeLongTermKey = leRemoteDeviceInfo.longTermKey;
      frmLERemoteDevice.LeRandomNumber = leRemoteDeviceInfo.randomNumber;
      frmLERemoteDevice.LeEncryptedDiversifier = leRemoteDeviceInfo.encryptedDiversifier;
      // The recent key and random number lists are handed over so the dialog can offer earlier
      // entries; they are not read back.
      frmLERemoteDevice.LeLongTermKeys = recentParameterSettings.leLongTermKeys;
      frmLERemoteDevice.LeRandomNumbers = recentParameterSettings.leRandomNumbers;
      frmLERemoteDevice.LEConnUpdateIntervalMin = leRemoteDeviceInfo.connUpdateIntervalMin;
      frmLERemoteDevice.LEConnUpdateIntervalMax = leRemoteDeviceInfo.connUpdateIntervalMax;
      frmLERemoteDevice.LEConnUpdateTimeoutmsec = leRemoteDeviceInfo.connUpdateTimeoutMs;
      frmLERemoteDevice.LEConnUpdateLatency = leRemoteDeviceInfo.connUpdateLatency;
      frmLERemoteDevice.LEConnUpdateCELengthMin = leRemoteDeviceInfo.connUpdateCELengthMin;
      frmLERemoteDevice.LEConnUpdateCELengthMax = leRemoteDeviceInfo.connUpdateCELengthMax;
      frmLERemoteDevice.LEConnRequestPositiveAutoReply = leRemoteDeviceInfo.connUpdateParamRequestAutoReply;
      frmLERemoteDevice.LEConnRequestNegativeAutoReply = !leRemoteDeviceInfo.connUpdateParamRequestAutoReply;
      frmLERemoteDevice.LEConnRequestRejectReason = leRemoteDeviceInfo.connUpdateParamReqRejectReason;
      
      // ShowDialog blocks until the dialog closes; any result other than OK leaves the device
      // record untouched.
      DialogResult dr = frmLERemoteDevice.ShowDialog();
      if (dr == DialogResult.OK)
      {
        // Only PositiveReply is read back, and the negative flag follows as its opposite; the same
        // holds for the auto-reply pair below.
        leRemoteDeviceInfo.keyReply = frmLERemoteDevice.PositiveReply;
        leRemoteDeviceInfo.longTermKey = frmLERemoteDevice.LeLongTermKey;
        leRemoteDeviceInfo.randomNumber = frmLERemoteDevice.LeRandomNumber;
        leRemoteDeviceInfo.encryptedDiversifier = frmLERemoteDevice.LeEncryptedDiversifier;
        leRemoteDeviceInfo.connUpdateIntervalMin = frmLERemoteDevice.LEConnUpdateIntervalMin;
        leRemoteDeviceInfo.connUpdateIntervalMax = frmLERemoteDevice.LEConnUpdateIntervalMax;
        leRemoteDeviceInfo.connUpdateTimeoutMs = frmLERemoteDevice.LEConnUpdateTimeoutmsec;
        leRemoteDeviceInfo.connUpdateLatency = frmLERemoteDevice.LEConnUpdateLatency;
        leRemoteDeviceInfo.connUpdateCELengthMin = frmLERemoteDevice.LEConnUpdateCELengthMin;
        leRemoteDeviceInfo.connUpdateCELengthMax = frmLERemoteDevice.LEConnUpdateCELengthMax;
        leRemoteDeviceInfo.connUpdateParamRequestAutoReply = frmLERemoteDevice.LEConnRequestPositiveAutoReply;
        leRemoteDeviceInfo.connUpdateParamReqRejectReason = frmLERemoteDevice.LEConnRequestRejectReason;
        // Writing the edited record back into the shared list is what makes these values visible
        // to the encryption and connection-update handlers.
        BTLERemoteDeviceInfoList.UpdateLERemoteDeviceList(leRemoteDeviceInfo);
      }
    }

    #endregion

    #region SCO related handler
    /// <summary>
    /// Handle the SCO disconnect operation
    /// </summary>
    /// <param name="connectionHandler">connection handle</param>
    private void SCODisconnectionHandler(String connectionHandler)
    {
      // The handle string is hex, for example "2A" gives 42; text TryParse cannot read, including
      // a "0x" prefix, leaves 0.
      int value = 0;
      int.TryParse(connectionHandler, System.Globalization.NumberStyles.HexNumber, null, out value);
      // A value of 0 covers both a failed parse and an input of zero, and in either case no
      // disconnect is sent.
      if (value != 0)
      {
          BTDisconnectionHandler(value);
      }
    }

    /// <summary>
    /// Add SCO connection handler
    /// </summary>
    /// <param name="connectionHandler">connection handler of the ACL connection</param>
    /// <param name="packetType">SCO packet type</param>
    private void AddSCOConnectionHandler(int connectionHandler, uint packetType)
    {
      // Takes the handle of an existing ACL link and a caller-chosen SCO packet type mask; nothing
      // is validated here.
      AddScoConnection packet = new AddScoConnection();
      packet.UserFields.ConnectionHandle = (uint)connectionHandler;
      packet.UserFields.PacketType = packetType;

      try
      {
        btAPI.Send(packet); 
      }
      catch (Exception exception)
      {
        logger.Enqueue(new LogMessage(LogMessageType.Info, exception));
      }
    }

    /// <summary>
    /// Add eSCO connection
    /// </summary>
    /// <param name="connectionHandler">connection handle of the ACL connection</param>
    /// <param name="voiceSettings">voice settings</param>
    /// <param name="retransmissionEffort">retransmission effort</param>
    /// <param name="packetType">packet type</param>
    public void AddESCOConnectionHandler(int connectionHandler, int voiceSettings, int retransmissionEffort, int packetType)
    {
      // Voice setting, retransmission effort and packet type come from the caller, while bandwidth
      // and latency come from the plain eSCO form settings.
      HciSetupSynchronousConnection packet = new HciSetupSynchronousConnection();
      packet.UserFields.ConnectionHandle = (uint)connectionHandler;
      packet.UserFields.TransmitBandwidth = (uint)TransmitBandwidth;
      packet.UserFields.ReceiveBandwidth = (uint)ReceiveBandwidth;
      packet.UserFields.MaxLatency = (uint)MaxLatency;
      packet.UserFields.VoiceSetting = (uint)voiceSettings;
      packet.UserFields.RetransmissionEffort = (uint)retransmissionEffort;
      packet.UserFields.PacketType = (uint)packetType;

      try
      {
        btAPI.Send(packet);
      }
      catch (Exception exception)
      {
        logger.Enqueue(new LogMessage(LogMessageType.Info, exception));
      }
    }

    /// <summary>
    /// Sets up an enhanced synchronous link on an existing ACL handle, using the same _enhSync and
    /// symmetric coding settings as the enhanced accept, but sending directly instead of through
    /// the queue.
    /// </summary>
    public void AddEnhancedSynchronousConnectionHandler(int connectionHandler, int retransmissionEffort, int packetType)
    {
      EnhancedSetupSynchronousConnection packet = new EnhancedSetupSynchronousConnection();
      packet.UserFields.ConnectionHandle = (uint)connectionHandler;
      packet.UserFields.TransmitBandwidth = (uint)TransmitBandwidth_enhSync;
      packet.UserFields.ReceiveBandwidth = (uint)ReceiveBandwidth_enhSync;
      packet.UserFields.MaxLatency = (uint)MaxLatency_enhSync;
      packet.UserFields.RetransmissionEffort = (uint)retransmissionEffort;
      packet.UserFields.PacketType = (uint)packetType;

      packet.UserFields.InputDataPath = (uint)inputDataPath;
      packet.UserFields.OutputDataPath = (uint)outputDataPath;

      // As in the enhanced accept, one coding format value fills both the transmit and receive
      // fields.
      packet.UserFields.TransmitCodingFormat = (ulong)TxRxCodingFormat;
      packet.UserFields.ReceiveCodingFormat = (ulong)TxRxCodingFormat;
      packet.UserFields.InputPcmSamplePayloadMsbPosition = (uint)PcmSamplePayload;
      packet.UserFields.OutputPcmSamplePayloadMsbPosition = (uint)PcmSamplePayload;
      packet.UserFields.InputCodeDataSize = (uint)IOCodedDataSize;
      packet.UserFields.OutputCodeDataSize = (uint)IOCodedDataSize;
      packet.UserFields.InputPcmDataFormat = (uint)IOPcmDataFormat;
      packet.UserFields.OutputPcmDataFormat = (uint)IOPcmDataFormat;
      packet.UserFields.InputCodingFormat = (ulong)IOCodingFormat;
      packet.UserFields.OutputCodingFormat = (ulong)IOCodingFormat;

      // Any send exception is logged as Info, so the caller gets no signal that the setup was not
      // sent.
      try
      {
        btAPI.Send(packet);
      }
      catch (Exception exception)
      {
        logger.Enqueue(new LogMessage(LogMessageType.Info, exception));
      }
    }

    #endregion
  }
}
