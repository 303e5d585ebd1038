/*
 * Adds sleep-mode control, btsnoop capture and per-connection bookkeeping to APIBase.
 * ChangeBottomProtocol and ChangeTopProtocol store any ProtocolCommon layer in protocolCommon, and
 * the sleep-mode, routing and connection methods then drive that layer, so one of those two must
 * run first. On each connection change, the old connection's entries are dropped. The new
 * connection is then registered in a class-wide map and with protocolCommon, using protocol state
 * from the DUT-specific API when that is enabled.
 */
namespace SELSATRO.Framework {

    using System;
    using System.Collections.Generic;

    public class CommonAPI : APIBase {

        /// <summary>
        /// Static, so it switches the source of connection state in ChangeConnection for every
        /// instance at once.
        /// </summary>
        public static bool IsDutSpecificStackAvailable { get { return isDutSpecificStackAvailable; } set { isDutSpecificStackAvailable = value; } }
        private static bool isDutSpecificStackAvailable = false;

        protected ProtocolCommon protocolCommon;

        // It maps Connection objects to ConnectionSpecificApiInfo objects
        private static Dictionary<ConnectionBase, ConnectionSpecificApiInfo> connectionToConnectionSpecificApiInfoMap = new Dictionary<ConnectionBase, ConnectionSpecificApiInfo>();

        public ConnectionSpecificProtocolInfo ConnectionSpecificInfo { get { return this.connectionSpecificInfo; } }
        protected ConnectionSpecificProtocolInfo connectionSpecificInfo;

        /// <summary>
        /// When this is null, ChangeConnection keeps this instance's own connectionSpecificInfo.
        /// </summary>
        private DUTSpecificAPI dutSpecificApi;

        protected SnoopLogger snoopLog;
        protected SnoopLiveLogger snoopLiveLog;

        public CommonAPI(PacketListBase packetList, Logger logger, PacketReceiveMode packetReceiveMode) :
            base(packetList, logger, packetReceiveMode) {

            this.snoopLog = new SnoopLogger(logger);
            this.snoopLiveLog = new SnoopLiveLogger();
        }

        public void setCommonStack(DUTSpecificAPI dutSpecificApi) {
            this.dutSpecificApi = dutSpecificApi; // could be null
        }

        public void AddSleepProtocolToSharedConnection(string portName) {
            // Routes packets tagged 252, 253 and 254 on the named port to protocolCommon as it
            // stands, so call this only after a ProtocolCommon layer is installed.
            sharedConnectionManager.AddRoute(portName, (byte)252, this.protocolCommon);
            sharedConnectionManager.AddRoute(portName, (byte)253, this.protocolCommon);
            sharedConnectionManager.AddRoute(portName, (byte)254, this.protocolCommon);
        }

        public ConnectionSpecificProtocolInfo.SleepModeState GetSleepMode() {
            // With an open link the protocol layer answers, so the cached value below serves only
            // a closed or missing connection.
            if (this.connection != null && this.connection.IsOpen()) {
                return this.protocolCommon.GetSleepMode();
            }

            // Otherwise, we don't have an open connection, but still return the correct state to the caller
            // so they don't have to think about whether or not they should be calling GetSleepMode()
            if (this.connectionSpecificInfo == null) {
                this.connectionSpecificInfo = new ConnectionSpecificProtocolInfo();
            }
            return this.connectionSpecificInfo.SleepMode;
        }

        public virtual void SetSleepMode(ConnectionSpecificProtocolInfo.SleepModeState sleepMode) {
            // USB links accept only IN_BAND_ALWAYS_AWAKE. Any other mode is logged as a warning and dropped
            // without changing the cached state.
            if (this.connection != null && this.connection is ConnectionUsbBase && sleepMode != ConnectionSpecificProtocolInfo.SleepModeState.IN_BAND_ALWAYS_AWAKE) {
                this.logger.NotifyObserver(new LogMessage(LogMessageType.Warning, String.Format("Sleep mode " + sleepMode + " not supported for USB connection.")));
                return;
            }

            if (this.connectionSpecificInfo == null) {
                this.connectionSpecificInfo = new ConnectionSpecificProtocolInfo();
            }

            // The cache is written even before any protocol exists. Unless the DUT-specific info
            // replaces it, ChangeConnection later hands this same object to protocolCommon.
            this.connectionSpecificInfo.SleepMode = sleepMode;

            if (this.protocolCommon != null) {
                this.protocolCommon.SetSleepMode(sleepMode);
            }
        }

        public virtual void EnableBTSnoopLogging(bool enabled, string filename = "") {
            // An empty filename makes the SnoopLogger pick a timestamped file under .\Logs that
            // SaveBTSnoopLogs later moves; a named file is written in place.
            if (enabled) {
                this.snoopLog.StartUp(filename);
            } else {
                this.snoopLog.Shutdown();
            }
        }

        public virtual bool SaveBTSnoopLogs(string fileName) {
            // SaveLogs stops the writer thread first, so capture stays off after saving until
            // EnableBTSnoopLogging(true) is called again.
            return this.snoopLog == null ? false : this.snoopLog.SaveLogs(fileName);
        }

        public virtual void ClearBTSnoopLogs() {
            if (this.snoopLog != null) {
                this.snoopLog.ClearLogMessages();
            }
        }

        public virtual void EnableBTSnoopLiveLogging(bool enable, string BTSnoopLiveImportDllFileName, string BTSnoopLiveImportIniFileName) { }

        public virtual void CloseConnection() {
            // Both removals key on the current connection, so they must run while it is still set.
            removeConnectionSpecificApiInfo();

            this.protocolCommon.removeConnectionSpecificInfo();
        }

        protected override void ChangeConnection(ConnectionBase connection) {
            // removeConnectionSpecificApiInfo reads this.connection before base.ChangeConnection
            // is called, so it drops the entry of the connection being left.
            removeConnectionSpecificApiInfo();

            this.protocolCommon.removeConnectionSpecificInfo();

            // Set the current connection specific info based on whether or not DutSpecific stack is used
            ConnectionSpecificProtocolInfo currentConnectionSpecificInfo;

            // All three conditions are needed to share the DUT-specific object, and sharing makes
            // both APIs use the same sleep-mode state. Example: the flag is true but
            // dutSpecificApi is null, so the else branch reuses or creates this instance's own
            // info.
            if (isDutSpecificStackAvailable && this.dutSpecificApi != null && this.dutSpecificApi.ConnectionSpecificInfo != null) {
                currentConnectionSpecificInfo = this.dutSpecificApi.ConnectionSpecificInfo;
                this.connectionSpecificInfo = currentConnectionSpecificInfo;
            } else {
                if (this.connectionSpecificInfo == null) {
                    this.connectionSpecificInfo = new ConnectionSpecificProtocolInfo();
                }
                currentConnectionSpecificInfo = this.connectionSpecificInfo;
            }

            // Each connection gets a fresh empty record.
            addConnectionSpecificApiInfo(connection, new ConnectionSpecificApiInfo());
            this.protocolCommon.addConnectionSpecificInfo(connection, currentConnectionSpecificInfo);

            base.ChangeConnection(connection);
        }

        protected override void ChangeBottomProtocol(ProtocolBase protocol, bool usePacketDataReceiver = true) {
            base.ChangeBottomProtocol(protocol, usePacketDataReceiver);
            // Any other protocol leaves protocolCommon unchanged; whichever change method ran last
            // with a ProtocolCommon wins.
            if (protocol != null && protocol is ProtocolCommon) {
                this.protocolCommon = (ProtocolCommon)protocol;
            }
        }

        protected override void ChangeTopProtocol(ProtocolBase protocol) {
            base.ChangeTopProtocol(protocol);
            if (protocol != null && protocol is ProtocolCommon) {
                this.protocolCommon = (ProtocolCommon)protocol;
            }
        }

        private void addConnectionSpecificApiInfo(ConnectionBase connection, ConnectionSpecificApiInfo connectionSpecificInfo) {
            if (connection == null) {
                return;
            }

            // The map is static and shared by every instance, so all access locks on the map
            // itself. If the connection is already present, the first record is kept.
            lock (connectionToConnectionSpecificApiInfoMap) {
                if (!connectionToConnectionSpecificApiInfoMap.ContainsKey(connection)) {
                    connectionToConnectionSpecificApiInfoMap.Add(connection, connectionSpecificInfo);
                }
            }
        }

        private void removeConnectionSpecificApiInfo() {
            if (connection == null) {
                return;
            }

            lock (connectionToConnectionSpecificApiInfoMap) {
                if (connectionToConnectionSpecificApiInfoMap.ContainsKey(connection)) {
                    connectionToConnectionSpecificApiInfoMap.Remove(connection);
                }
            }
        }

        /// <summary>
        /// Returns null when there is no connection or it was never registered.
        /// </summary>
        private ConnectionSpecificApiInfo getDutSpecificState() {
            lock (connectionToConnectionSpecificApiInfoMap) {
                if (connection != null && connectionToConnectionSpecificApiInfoMap.ContainsKey(connection)) {
                    return connectionToConnectionSpecificApiInfoMap[connection];
                }
            }

            return null;
        }

    }
}
