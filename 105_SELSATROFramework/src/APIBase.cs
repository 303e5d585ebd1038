/*
 * Wires a layered send and receive pipeline over a connection and exposes packet-level send,
 * receive and notification calls on top of it. On send, a packet is serialized and passed through
 * packetDataSender, the top protocol, the bottom protocol and the connection. On receive, bytes
 * flow back from the connection through packetDataReceiver and both protocols into
 * receivePacketHandler. Depending on the receive mode, packets are then either queued for the
 * blocking Receive calls, pushed to observers, or split between the two. Startup must run before
 * sending or receiving, and Shutdown undoes the same links. Static members keep connections that
 * several instances share, keyed by port name or host and port.
 */
using System;
//#################################################################################

using System.Collections.Generic;

//#################################################################################

namespace SELSATRO.Framework
{
    /// <summary>
    /// Implements all three observer interfaces so the instance can be registered directly in the
    /// pipeline. It takes decoded packets from receivePacketHandler, outgoing bytes from the bottom
    /// protocol, and decode-state changes.
    /// </summary>
    public class APIBase : IObserver<PacketBase>, IObserver<OutgoingPacketData>, IObserver<PacketDecodeInfo>
    {
        #region Variables ==============================================================
        
        /// <summary>
        /// Converts between bytes or strings and packet objects. It is used by the valid-packet
        /// check in Send, by Translate, and by the receive handler built in
        /// CreateReceivePacketHandler.
        /// </summary>
        protected PacketListBase packetList;
        /// <summary>
        /// Sink for every warning and error that NotifyLogMessageObservers builds from non-datagram
        /// pipeline data.
        /// </summary>
        protected Logger logger;
        /// <summary>
        /// Fixed at construction. Synchronous enables only the queue, Asynchronous enables only
        /// observer delivery, and Hybrid enables both. Every blocking receive call checks this
        /// value first.
        /// </summary>
        protected PacketReceiveMode packetReceiveMode;
        

        //--Datagram Handlers-------------------------------------------
        protected PacketDataSender packetDataSender = new PacketDataSender();
        /// <summary>
        /// Registered as the connection's receive observer in Startup. It fans raw incoming data
        /// out to the bottom protocol and to receiveDataObserver.
        /// </summary>
        protected PacketDataReceiver packetDataReceiver = new PacketDataReceiver();

        //--Send Notification Tools-------------------------------------
        protected GenericNotifier<PacketBase> sendPacketNotifier = new GenericNotifier<PacketBase>();

        /// <summary>
        /// Fed by NotifyObserver(OutgoingPacketData), so its observers see the bytes the bottom
        /// protocol emits toward the connection.
        /// </summary>
        protected GenericNotifier<OutgoingPacketData> sendDataNotifier = new GenericNotifier<OutgoingPacketData>();

        /// <summary>
        /// Relays PacketDecodeInfo values that arrive through NotifyObserver(PacketDecodeInfo).
        /// </summary>
        protected GenericNotifier<PacketDecodeInfo> packetDecodeNotifier = new GenericNotifier<PacketDecodeInfo>();
        //--Receive Observer Tools--------------------------------------
        protected GenericObserver<IncomingPacketData> receiveDataObserver;
        /// <summary>
        /// Routes non-datagram data, such as warnings and exceptions, to the logger. It listens
        /// both to packetDataSender and to receivePacketHandler.
        /// </summary>
        private GenericObserver<IncomingPacketData> infoObserver;

        //--Receive Notification Tools----------------------------------
        protected GenericNotifier<PacketBase> receivePacketNotifier = new GenericNotifier<PacketBase>();
        /// <summary>
        /// Observers here get raw incoming datagrams before any protocol decoding, through
        /// NotifyDataObservers.
        /// </summary>
        protected GenericNotifier<IncomingPacketData> receiveDataNotifier = new GenericNotifier<IncomingPacketData>();
        /// <summary>
        /// Packet types that, in hybrid mode, are delivered straight to receive observers instead
        /// of being queued. The same list object is handed to the receive handler as its queue
        /// reject list.
        /// </summary>
        private List<Type> hybridReceiveModeQueueBypassTypeList = new List<Type>();
        /// <summary>
        /// In hybrid mode this notifies observers about packets that are not bypass types, flagged
        /// ReceiveSuccess. Those packets are also left for the blocking Receive calls.
        /// </summary>
        private GenericNotifier<PacketBase> hybridReceiveModeQueuedPacketNotifier = new GenericNotifier<PacketBase>();

        //--Queue-------------------------------------------------------
        protected ReceivePacketHandlerBase receivePacketHandler;

        //--Connection--------------------------------------------------
        protected ProtocolBase protocolTop;
        /// <summary>
        /// The protocol layer next to the connection. This instance is also registered as one of
        /// its send observers, which lets outgoing bytes reach sendDataNotifier.
        /// </summary>
        protected ProtocolBase protocolBottom;
        /// <summary>
        /// Startup replaces whatever is here with a new ConnectionBase; ChangeConnection swaps in a
        /// real connection.
        /// </summary>
        protected ConnectionBase connection;

        //--Connection State Change Tools-------------------------------
        protected GenericObserver<ConnectionStateChangeInfo> connectionStateChangeInfoObserver;
        /// <summary>
        /// Holds callers registered through RegisterConnectionStateChangeInfoObserver.
        /// </summary>
        protected GenericNotifier<ConnectionStateChangeInfo> connectionStateChangeInfoNotifier = new GenericNotifier<ConnectionStateChangeInfo>();

        /// <summary>
        /// Guards Startup and Shutdown so that a repeated call is a no-op instead of registering or
        /// unregistering the same links twice.
        /// </summary>
        private bool running;

        private bool packetDecode = true;


        /// <summary>
        /// Only creates the observer adapters and stores settings. No pipeline exists until
        /// Startup, so the send and receive calls must wait for it.
        /// </summary>
        public APIBase(PacketListBase packetList, Logger logger, PacketReceiveMode packetReceiveMode) 
        {
            // Both this adapter and the next wrap private methods that filter by PacketDataType.
            // This one drops datagrams, and NotifyDataObservers keeps only datagrams, so each item
            // reaches at most one of the two paths.
            this.infoObserver = new GenericObserver<IncomingPacketData>(NotifyLogMessageObservers);
            this.receiveDataObserver = new GenericObserver<IncomingPacketData>(NotifyDataObservers);
            // Built around connectionStateChangeInfoNotifier, the same notifier that
            // RegisterConnectionStateChangeInfoObserver adds callers to. Startup attaches this
            // adapter to the connection.
            this.connectionStateChangeInfoObserver = new GenericObserver<ConnectionStateChangeInfo>(this.connectionStateChangeInfoNotifier);

            this.packetList = packetList;
            this.logger = logger;
            this.packetReceiveMode = packetReceiveMode;
        }
        #endregion ===================================================================

        #region Shared Serial Port Connection ==========================================

        /// <summary>
        /// Static, so every instance in the process shares these connections and their routes,
        /// keyed by port name or by the "host:port" id.
        /// </summary>
        protected static SharedConnectionManager sharedConnectionManager = new SharedConnectionManager();
        /// <summary>
        /// For each shared connection id, callbacks run when that connection is closed through one
        /// of the static Close methods.
        /// </summary>
        protected static Dictionary<String, List<Action>> sharedConnectionClosedMap = new Dictionary<String, List<Action>>();

        /// <summary>
        /// Opens the serial port, registers it under the port name, and creates an empty
        /// close-callback list. It does not replace a list that already exists, so callbacks added
        /// before a reopen survive.
        /// </summary>
        public static void OpenNewSharedSerialConnection(String portName, int baudRate, System.IO.Ports.Handshake handShake = System.IO.Ports.Handshake.None, bool dtrEnable = false)
        {
            var connection = new ConnectionSerialPort();
            connection.Open(portName, baudRate, handShake, dtrEnable);
            sharedConnectionManager.AddConnection(connection, portName, -1);
            if (!sharedConnectionClosedMap.ContainsKey(portName))
                sharedConnectionClosedMap.Add(portName, new List<Action>());
        }

        /// <summary>
        /// The id combines address and port, so opening port 23 on a host gives an id ending in
        /// ":23". Unlike the serial variant, the map entry is added without a check, so an id
        /// already present makes Dictionary.Add throw ArgumentException.
        /// </summary>
        public static void OpenNewSharedTCPConnection(String ipAddress, int portNumber, bool initializeWillsAndDos, bool addProtocolByte)
        {
            var connection = new ConnectionTCP();
            connection.Open(ipAddress, portNumber, initializeWillsAndDos, addProtocolByte);
            String id = ipAddress + ":" + portNumber;
            sharedConnectionManager.AddConnection(connection, id, -1);
            sharedConnectionClosedMap.Add(id, new List<Action>());
        }

        /// <summary>
        /// Removes routes before the connection itself. The close callbacks run only when the id
        /// has an entry in the map.
        /// </summary>
        public static void CloseSharedSerialConnection(String portName)
        {
            sharedConnectionManager.RemoveAllRoutes(portName);
            sharedConnectionManager.RemoveConnection(portName, true);

            if (!sharedConnectionClosedMap.ContainsKey(portName))
                return;

            // Iterates over a snapshot of the list. A callback that adds or removes entries in the
            // same list would otherwise break the enumeration with InvalidOperationException.
            foreach (Action action in sharedConnectionClosedMap[portName].ToArray())
                action();
            sharedConnectionClosedMap[portName].Clear();
            // Dropping the entry means the next Open starts with an empty callback list.
            sharedConnectionClosedMap.Remove(portName);
        }

        /// <summary>
        /// The parameter holds the "host:port" id that OpenNewSharedTCPConnection built, not a bare
        /// port name. The body is otherwise the same as the serial close.
        /// </summary>
        public static void CloseSharedTCPConnection(String portName)
        {
            sharedConnectionManager.RemoveAllRoutes(portName);
            sharedConnectionManager.RemoveConnection(portName, true);

            if (!sharedConnectionClosedMap.ContainsKey(portName))
                return;

            foreach (Action action in sharedConnectionClosedMap[portName].ToArray())
                action();
            sharedConnectionClosedMap[portName].Clear();
            sharedConnectionClosedMap.Remove(portName);
        }

        /// <summary>
        /// The base version always throws. Joining a shared serial connection needs an override.
        /// </summary>
        public virtual void AddToSharedSerialConnection(String portName)
        {
            throw new Exception("Adding to a shared connection not supported for this API");
        }

        public virtual void RemoveFromSharedSerialConnection(String portName)
        {
            throw new Exception("Removing from a shared connection not supported for this API");
        }

        /// <summary>
        /// Any exception from the lookup, such as an id that was never opened or was already
        /// closed, is reported as false instead of being thrown.
        /// </summary>
        public static bool IsSharedConnectionActiveAndOpen(String id)
        {
            ConnectionBase connection;

            try
            {
                connection = sharedConnectionManager.GetConnection(id);
            }
            catch (Exception)
            {
                return false;
            }

            return connection.IsOpen();
        }

        #endregion =====================================================================

        #region Diag Port Connection ========================================================

        /// <summary>
        /// Registers the diag connection with 10 where the serial and TCP opens pass -1. It then
        /// adds three fixed routes with a null target right away, before any instance adds its own
        /// routes through AddSharedDiagConnectionRoutes.
        /// </summary>
        public static void OpenNewSharedDiagConnection(String portName, QC.QMSLPhone.LibraryModeEnum libraryMode, QC.QMSLPhone.Phone.TargetType targetType, QC.QMSLPhone.Phone.DiagType diagType)
        {
            ConnectionDiag connection = new ConnectionDiag();
            connection.Open(portName, libraryMode, targetType, diagType);
            sharedConnectionManager.AddConnection(connection, portName, 10);
            // Uses Add without a check, so opening the same port name twice throws here, after the
            // connection has already been opened and added to the manager.
            sharedConnectionClosedMap.Add(portName, new List<Action>());
            sharedConnectionManager.AddRoute(portName, (byte)0x10, null, 6);
            sharedConnectionManager.AddRoute(portName, (byte)0x13, null, 3);
            sharedConnectionManager.AddRoute(portName, (byte)0x4B, null, 2);
        }

        /// <summary>
        /// Follows the same order as the serial close: routes, then the connection, then the close
        /// callbacks.
        /// </summary>
        public static void CloseSharedDiagConnection(String portName)
        {
            sharedConnectionManager.RemoveAllRoutes(portName);
            sharedConnectionManager.RemoveConnection(portName, true);

            if (!sharedConnectionClosedMap.ContainsKey(portName))
                return;

            foreach (Action action in sharedConnectionClosedMap[portName].ToArray())
                action();
            sharedConnectionClosedMap[portName].Clear();
            sharedConnectionClosedMap.Remove(portName);
        }

        /// <summary>
        /// The base version always throws, whatever diagType is passed.
        /// </summary>
        public virtual void AddToSharedDiagConnection(String portName, string diagType)
        {
            throw new Exception("Adding to a shared connection not supported for this API");
        }

        public virtual void RemoveFromSharedDiagConnection(String portName)
        {
            throw new Exception("Removing from a shared connection not supported for this API");
        }

        /// <summary>
        /// Points the FTM command code and each log code at this instance's bottom protocol, so
        /// matching traffic on the shared port enters this pipeline. It reads protocolBottom at
        /// call time, so a later ChangeBottomProtocol does not move routes already added.
        /// </summary>
        protected void AddSharedDiagConnectionRoutes(String portName, ushort ftmCommandCode, ushort[] logCodes)
        {
            sharedConnectionManager.AddRoute(portName, ftmCommandCode, this.protocolBottom);
            foreach (ushort logCode in logCodes)
                sharedConnectionManager.AddRoute(portName, logCode, this.protocolBottom);
        }

        /// <summary>
        /// Removes the same codes that AddSharedDiagConnectionRoutes added. An empty logCodes array
        /// removes only the command code.
        /// </summary>
        protected void RemoveSharedDiagConnectionRoutes(String portName, ushort ftmCommandCode, ushort[] logCodes)
        {
            sharedConnectionManager.RemoveRoute(portName, ftmCommandCode);
            foreach (ushort logCode in logCodes)
                sharedConnectionManager.RemoveRoute(portName, logCode);
        }

        #endregion ==========================================================================

        #region Connection Manipulation ========================================================

        /// <summary>
        /// Builds the pipeline fresh on every start. The send chain is packetDataSender to
        /// protocolTop to protocolBottom to connection. The receive chain is connection to
        /// packetDataReceiver to protocolBottom to protocolTop to receivePacketHandler.
        /// </summary>
        public void Startup()
        {
            if (this.running)
                return;

            // The handler must exist before the bypass list is applied to it. A list set through
            // SetHybridReceiveModeQueueBypassTypeList before Startup is picked up here.
            CreateReceivePacketHandler();
            this.receivePacketHandler.SetQueueRejectTypeList(this.hybridReceiveModeQueueBypassTypeList);
            this.protocolTop = new ProtocolBase();
            this.protocolBottom = new ProtocolBase();
            // A plain ConnectionBase is a placeholder end of the chain until ChangeConnection
            // installs a real one.
            this.connection = new ConnectionBase();

            this.packetDataSender.RegisterSendDataObserver(this.protocolTop);
            this.packetDataSender.RegisterReceiveDataObserver(this.infoObserver);

            this.protocolTop.RegisterSendDataObserver(this.protocolBottom);

            this.protocolBottom.RegisterSendDataObserver(this.connection);

            this.connection.RegisterReceiveDataObserver(this.packetDataReceiver);
            this.connection.RegisterConnectionStateChangeInfoObserver(this.connectionStateChangeInfoObserver);

            this.packetDataReceiver.RegisterReceiveDataObserver(this.protocolBottom);

            this.protocolBottom.RegisterReceiveDataObserver(this.protocolTop);

            this.protocolTop.RegisterReceiveDataObserver(this.receivePacketHandler);

            // Only Asynchronous turns the queue off. Synchronous and Hybrid both keep it on, so
            // the blocking Receive calls have something to take from.
            if (this.packetReceiveMode == PacketReceiveMode.Asynchronous)
                this.receivePacketHandler.SetReceiveQueueState(false);
            else
                this.receivePacketHandler.SetReceiveQueueState(true);

            // Hybrid and Asynchronous both push decoded packets to this instance, which then
            // splits or forwards them in NotifyObserver(PacketBase).
            if (this.packetReceiveMode != PacketReceiveMode.Synchronous)
                this.receivePacketHandler.RegisterReceivePacketObserver(this);

            this.receivePacketHandler.RegisterReceiveInfoObserver(this.infoObserver);

            // Lets NotifyObserver(OutgoingPacketData) see what the bottom protocol sends, so it
            // can republish that data through sendDataNotifier.
            this.protocolBottom.RegisterSendDataObserver(this);

            // Called through a virtual method so that a subclass can change how raw incoming
            // datagrams are observed. Shutdown calls the matching ShutdownReceiveDataObservation.
            SetupReceiveDataObservation();

            // The sender and receiver are started only after every link is in place, so no data
            // enters a half-wired chain.
            this.packetDataSender.Startup();
            this.packetDataReceiver.Startup();

            this.running = true;
        }

        /// <summary>
        /// Overridable factory called once per Startup. The result is also the target of the
        /// receive-chain links made later in Startup.
        /// </summary>
        protected virtual void CreateReceivePacketHandler()
        {
            this.receivePacketHandler = new ReceivePacketHandlerBase(this.packetList);
        }

        /// <summary>
        /// Unlinks the old top protocol from all three neighbours before swapping, then links the
        /// new one in the same places. Without the unlinking, data would flow through both
        /// protocols. Startup must have run, because the old protocolTop is dereferenced here.
        /// </summary>
        protected virtual void ChangeTopProtocol(ProtocolBase protocol)
        {
            this.packetDataSender.UnregisterSendDataObserver(this.protocolTop);

            this.protocolTop.UnregisterSendDataObserver(this.protocolBottom);
            this.protocolBottom.UnregisterReceiveDataObserver(this.protocolTop);
            this.protocolTop.UnregisterReceiveDataObserver(this.receivePacketHandler);

            this.protocolTop = protocol;

            this.packetDataSender.RegisterSendDataObserver(this.protocolTop);

            this.protocolTop.RegisterSendDataObserver(this.protocolBottom);
            this.protocolBottom.RegisterReceiveDataObserver(this.protocolTop);
            this.protocolTop.RegisterReceiveDataObserver(this.receivePacketHandler);
        }

        /// <summary>
        /// When usePacketDataReceiver is false, the new bottom protocol gets no input from
        /// packetDataReceiver. Outgoing data and the link up to protocolTop are still wired. Shared
        /// diag routes added earlier still point at the old protocol object.
        /// </summary>
        protected virtual void ChangeBottomProtocol(ProtocolBase protocol, bool usePacketDataReceiver = true)
        {
            this.protocolTop.UnregisterSendDataObserver(this.protocolBottom);
            this.protocolBottom.UnregisterSendDataObserver(this.connection);
            this.packetDataReceiver.UnregisterReceiveDataObserver(this.protocolBottom);
            this.protocolBottom.UnregisterReceiveDataObserver(this.protocolTop);

            this.protocolBottom.UnregisterSendDataObserver(this);

            this.protocolBottom = protocol;

            this.protocolTop.RegisterSendDataObserver(this.protocolBottom);
            this.protocolBottom.RegisterSendDataObserver(this.connection);
            if (usePacketDataReceiver)
                this.packetDataReceiver.RegisterReceiveDataObserver(this.protocolBottom);
            this.protocolBottom.RegisterReceiveDataObserver(this.protocolTop);

            this.protocolBottom.RegisterSendDataObserver(this);
        }

        /// <summary>
        /// Moves the bottom protocol's output and the receive link to the new connection, then
        /// attaches the state observer to the new connection.
        /// </summary>
        protected virtual void ChangeConnection(ConnectionBase connection)
        {
            this.protocolBottom.UnregisterSendDataObserver(this.connection);
            this.connection.UnregisterReceiveDataObserver(this.packetDataReceiver);
            this.connectionStateChangeInfoNotifier.UnregisterObserver(this.connectionStateChangeInfoObserver);

            this.connection = connection;
            this.protocolBottom.RegisterSendDataObserver(this.connection);
            this.connection.RegisterReceiveDataObserver(this.packetDataReceiver);
            this.connection.RegisterConnectionStateChangeInfoObserver(this.connectionStateChangeInfoObserver);
        }

        /// <summary>
        /// Base behaviour links raw incoming data to receiveDataObserver. An override must stay
        /// paired with ShutdownReceiveDataObservation.
        /// </summary>
        protected virtual void SetupReceiveDataObservation()
        {
            this.packetDataReceiver.RegisterReceiveDataObserver(this.receiveDataObserver);
        }

        protected virtual void ShutdownReceiveDataObservation()
        {
            this.packetDataReceiver.UnregisterReceiveDataObserver(this.receiveDataObserver);
        }

        /// <summary>
        /// Closes the connection first so no new data arrives. It then removes the same links that
        /// Startup made, and stops the sender and receiver last.
        /// </summary>
        public void Shutdown()
        {
            if (!this.running)
                return;

            this.connection.Close();

            this.packetDataSender.UnregisterSendDataObserver(this.protocolTop);
            this.packetDataSender.UnregisterReceiveDataObserver(this.infoObserver);

            this.protocolTop.UnregisterSendDataObserver(this.protocolBottom);
            this.protocolBottom.UnregisterSendDataObserver(this.connection);

            this.connection.UnregisterReceiveDataObserver(this.packetDataReceiver);

            this.packetDataReceiver.UnregisterReceiveDataObserver(this.protocolBottom);

            this.protocolBottom.UnregisterReceiveDataObserver(this.protocolTop);

            this.protocolTop.UnregisterReceiveDataObserver(this.receivePacketHandler);

            if (this.packetReceiveMode != PacketReceiveMode.Synchronous)
                this.receivePacketHandler.UnregisterReceivePacketObserver(this);

            this.receivePacketHandler.UnregisterReceiveInfoObserver(this.infoObserver);

            this.protocolBottom.UnregisterSendDataObserver(this);

            ShutdownReceiveDataObservation();

            this.packetDataSender.Shutdown();
            this.packetDataReceiver.Shutdown();

            this.running = false;
        }

        /// <summary>
        /// Gets the mode in which received packets are delivered by the API.
        /// </summary>
        /// <returns>The type of packet receipt notification behavior.</returns>
        public PacketReceiveMode GetPacketReceiveMode()
        {
            return this.packetReceiveMode;
        }
        #endregion ============================================================================

        #region Connection State Notifications ========================

        /// <summary>
        /// Observers added here receive the connection's state changes through
        /// connectionStateChangeInfoObserver once Startup has linked it to a connection.
        /// </summary>
        public void RegisterConnectionStateChangeInfoObserver(IObserver<ConnectionStateChangeInfo> observer)
        {
            this.connectionStateChangeInfoNotifier.RegisterObserver(observer);
        }

        public void UnregisterConnectionStateChangeInfoObserver(IObserver<ConnectionStateChangeInfo> observer)
        {
            this.connectionStateChangeInfoNotifier.UnregisterObserver(observer);
        }
        #endregion ====================================================

        #region Send Operations =======================================

        /// <summary>
        /// Sends the packets one at a time in list order through the single-packet Send. An
        /// exception stops the loop, and later packets are not sent.
        /// </summary>
        public void Send(List<PacketBase> packets)
        {
            foreach (PacketBase packet in packets)
                Send(packet);
        }

        /// <summary>
        /// A custom handler is looked up only by the packet's exact runtime type, not its base
        /// types. Returning true skips the send, the flag and the notification. Returning false
        /// falls through to the normal path.
        /// </summary>
        public virtual void Send(PacketBase packet)
        {
            if (this.sendPacketToHandlerMap.ContainsKey(packet.GetType()) && this.sendPacketToHandlerMap[packet.GetType()](packet))
                return;

            // The packet is flagged TransmitSuccess and sent to observers only after the
            // synchronous send returns. A throw from the send leaves the packet unflagged and
            // unnotified.
            Send(packet.ToByteArray());
            packet.Flags |= (uint)PacketStateFlag.TransmitSuccess;
            this.sendPacketNotifier.NotifyObservers(packet);
        }

        /// <summary>
        /// Sends the whole array. The overload below accepts a shorter length to send only a
        /// leading part of it.
        /// </summary>
        public void Send(byte[] bytes, bool performValidPacketCheck = false)
        {
            Send(bytes, bytes.Length, performValidPacketCheck);
        }

        /// <summary>
        /// With the check enabled, the bytes are parsed back into a packet only so that send
        /// observers can be notified. Parse failures are swallowed, so bytes that form no known
        /// packet are still sent, just without a notification.
        /// </summary>
        public virtual void Send(byte[] bytes, int length, bool performValidPacketCheck = false)
        {
            OutgoingPacketData packetData = new OutgoingPacketData(bytes, length, false);
            this.packetDataSender.SendSync(packetData);
            if (performValidPacketCheck)
            {
                try
                {
                    PacketBase packet = packetList.BytesToPacket(packetData.bytes);
                    packet.Flags |= (uint)PacketStateFlag.TransmitSuccess;
                    this.sendPacketNotifier.NotifyObservers(packet);
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// Queues each packet in list order through the single-packet SendAsync.
        /// </summary>
        public void SendAsync(List<PacketBase> packets)
        {
            foreach (PacketBase packet in packets)
                SendAsync(packet);
        }

        public virtual void SendAsync(PacketBase packet)
        {
            // As in Send, a custom handler returning true means it fully handled the packet, so
            // nothing is serialized, flagged or notified here.
            if (this.sendPacketToHandlerMap.ContainsKey(packet.GetType()) && this.sendPacketToHandlerMap[packet.GetType()](packet))
                return;

            // TransmitSuccess is set as soon as SendAsync returns. Unlike the raw-bytes SendAsync,
            // observers are notified here.
            SendAsync(packet.ToByteArray());
            packet.Flags |= (uint)PacketStateFlag.TransmitSuccess;
            this.sendPacketNotifier.NotifyObservers(packet);
        }

        public void SendAsync(byte[] bytes)
        {
            SendAsync(bytes, bytes.Length);
        }

        /// <summary>
        /// Hands the bytes to packetDataSender.SendAsync. No packet parsing or send notification
        /// happens on this raw-bytes path.
        /// </summary>
        public virtual void SendAsync(byte[] bytes, int length)
        {
            OutgoingPacketData packetData = new OutgoingPacketData(bytes, length, false);
            this.packetDataSender.SendAsync(packetData);
        }

        public virtual void RegisterSendPacketObserver(IObserver<PacketBase> observer)
        {
            this.sendPacketNotifier.RegisterObserver(observer);
        }

        public virtual void UnregisterSendPacketObserver(IObserver<PacketBase> observer)
        {
            this.sendPacketNotifier.UnregisterObserver(observer);
        }

        public void RegisterSendDataObserver(IObserver<OutgoingPacketData> observer)
        {
            this.sendDataNotifier.RegisterObserver(observer);
        }

        public void UnregisterSendDataObserver(IObserver<OutgoingPacketData> observer)
        {
            this.sendDataNotifier.UnregisterObserver(observer);
        }

        /// <summary>
        /// Reached because Startup registers this instance as a send observer of protocolBottom. It
        /// republishes the bottom protocol's output to callers of RegisterSendDataObserver.
        /// </summary>
        public void NotifyObserver(OutgoingPacketData packetData)
        {
            this.sendDataNotifier.NotifyObservers(packetData);
        }

        /// <summary>
        /// Maps an exact packet type to a handler consulted by Send, SendAsync and Decode. At most
        /// one handler exists per type.
        /// </summary>
        protected Dictionary<Type, CustomSendPacketHandlerDelegate> sendPacketToHandlerMap = new Dictionary<Type, CustomSendPacketHandlerDelegate>();
        public delegate bool CustomSendPacketHandlerDelegate(PacketBase packet);

        /// <summary>
        /// A second call for the same type replaces the earlier handler instead of throwing.
        /// </summary>
        public void SetCustomSendPacketHandler(Type packetType, CustomSendPacketHandlerDelegate handler)
        {
            if (!this.sendPacketToHandlerMap.ContainsKey(packetType))
                this.sendPacketToHandlerMap.Add(packetType, handler);
            else
                this.sendPacketToHandlerMap[packetType] = handler;
        }

        /// <summary>
        /// Removing a type that has no handler is a no-op.
        /// </summary>
        public void RemoveCustomSendPacketHandler(Type packetType)
        {
            if (!this.sendPacketToHandlerMap.ContainsKey(packetType))
                return;

            this.sendPacketToHandlerMap.Remove(packetType);
        }
        #endregion ======================================================

        #region Receive Operations ======================================

        /// <summary>
        /// The timeout is in milliseconds, so 1500 becomes a TimeSpan of 1.5 seconds. The finally
        /// block runs on success, timeout or exception alike. It flags and publishes every packet
        /// the handler dequeued during the wait, unless skipNotify is set.
        /// </summary>
        public PacketBase Receive(int timeoutMilliseconds, bool skipNotify = false)
        {
            if (this.packetReceiveMode == PacketReceiveMode.Asynchronous)
                throw new Exception("Synchronous receive is disabled.  To enable synchronous receive, the API object must be instantiated with packetReceiveMode set to Synchronous or Hybrid");

            try
            {
                PacketBase packet = receivePacketHandler.Receive(new TimeSpan(0, 0, 0, 0, timeoutMilliseconds));
                return packet;
            }
            finally
            {
                if (!skipNotify)
                {
                    foreach (PacketBase packet in receivePacketHandler.GetDequeuedPackets())
                    {
                        packet.Flags |= (uint)PacketStateFlag.TransmitResponseSuccess;
                        this.receivePacketNotifier.NotifyObservers(packet);
                    }
                }
            }
        }

        /// <summary>
        /// Waits for one packet of the given type. Like the other receive calls, it reports every
        /// packet taken off the queue during the wait to receive observers, not only the one
        /// returned.
        /// </summary>
        public PacketBase Receive(Type packetType, int timeoutMilliseconds)
        {
            if (this.packetReceiveMode == PacketReceiveMode.Asynchronous)
                throw new Exception("Synchronous receive is disabled.  To enable synchronous receive, the API object must be instantiated with packetReceiveMode set to Synchronous or Hybrid");


            try
            {
                PacketBase packet = receivePacketHandler.ReceiveOneType(packetType, new TimeSpan(0, 0, 0, 0, timeoutMilliseconds));
                return packet;
            }
            finally
            {
                foreach (PacketBase packet in receivePacketHandler.GetDequeuedPackets())
                {
                    packet.Flags |= (uint)PacketStateFlag.TransmitResponseSuccess;
                    this.receivePacketNotifier.NotifyObservers(packet);
                }
            }
        }

        /// <summary>
        /// Converts the list to an array and defers to the array overload.
        /// </summary>
        public PacketBase Receive(List<Type> packetTypes, int timeoutMilliseconds)
        {
            return Receive(packetTypes.ToArray(), timeoutMilliseconds);
        }

        /// <summary>
        /// Returns the first queued packet whose type is in packetTypes. Packets dequeued while
        /// looking for it are still sent to observers in the finally block.
        /// </summary>
        public PacketBase Receive(Type[] packetTypes, int timeoutMilliseconds)
        {
            if (this.packetReceiveMode == PacketReceiveMode.Asynchronous)
                throw new Exception("Synchronous receive is disabled.  To enable synchronous receive, the API object must be instantiated with packetReceiveMode set to Synchronous or Hybrid");

            try
            {
                PacketBase packet = receivePacketHandler.ReceiveOneTypeInList(packetTypes, new TimeSpan(0, 0, 0, 0, timeoutMilliseconds));
                return packet;
            }
            finally
            {
                foreach (PacketBase packet in receivePacketHandler.GetDequeuedPackets())
                {
                    packet.Flags |= (uint)PacketStateFlag.TransmitResponseSuccess;
                    this.receivePacketNotifier.NotifyObservers(packet);
                }
            }
        }

        public List<PacketBase> ReceiveAll(List<Type> packetTypes, int timeoutMilliseconds)
        {
            return ReceiveAll(packetTypes.ToArray(), timeoutMilliseconds);
        }

        /// <summary>
        /// Returns what the handler collects for the listed types within the timeout, as a list.
        /// </summary>
        public List<PacketBase> ReceiveAll(Type[] packetTypes, int timeoutMilliseconds)
        {
            if (this.packetReceiveMode == PacketReceiveMode.Asynchronous)
                throw new Exception("Synchronous receive is disabled.  To enable synchronous receive, the API object must be instantiated with packetReceiveMode set to Synchronous or Hybrid");

            try
            {
                List<PacketBase> packets = receivePacketHandler.ReceiveAllTypesInList(packetTypes, new TimeSpan(0, 0, 0, 0, timeoutMilliseconds));
                return packets;
            }
            finally
            {
                foreach (PacketBase packet in receivePacketHandler.GetDequeuedPackets())
                {
                    packet.Flags |= (uint)PacketStateFlag.TransmitResponseSuccess; 
                    this.receivePacketNotifier.NotifyObservers(packet);
                }
            }
        }

        public PacketBase Receive(List<PacketMatchPattern> packetMatchPatterns, int timeoutMilliseconds)
        {
            return Receive(packetMatchPatterns.ToArray(), timeoutMilliseconds);
        }

        /// <summary>
        /// Matches by PacketMatchPattern instead of by type. The same asynchronous-mode guard and
        /// dequeued-packet notification apply.
        /// </summary>
        public PacketBase Receive(PacketMatchPattern[] packetMatchPatterns, int timeoutMilliseconds)
        {
            if (this.packetReceiveMode == PacketReceiveMode.Asynchronous)
                throw new Exception("Synchronous receive is disabled.  To enable synchronous receive, the API object must be instantiated with packetReceiveMode set to Synchronous or Hybrid");

            try
            {
                PacketBase packet = receivePacketHandler.ReceiveOnePatternInList(packetMatchPatterns, new TimeSpan(0, 0, 0, 0, timeoutMilliseconds));
                return packet;
            }
            finally
            {
                foreach (PacketBase packet in receivePacketHandler.GetDequeuedPackets())
                {
                    packet.Flags |= (uint)PacketStateFlag.TransmitResponseSuccess;
                    this.receivePacketNotifier.NotifyObservers(packet);
                }
            }
        }

        /// <summary>
        /// Allowed only where a queue exists. In Asynchronous mode it throws instead of doing
        /// nothing.
        /// </summary>
        public void ClearReceiveQueue()
        {
            if (this.packetReceiveMode == PacketReceiveMode.Asynchronous)
                throw new Exception("Synchronous receive is disabled.  To enable synchronous receive, the API object must be instantiated with packetReceiveMode set to Synchronous or Hybrid");

            receivePacketHandler.ClearReceiveQueue();
        }

        /// <summary>
        /// In Asynchronous mode and for hybrid bypass types, observers added here get packets as
        /// they arrive. In the other modes they get them as the blocking Receive calls dequeue
        /// them.
        /// </summary>
        public virtual void RegisterReceivePacketObserver(IObserver<PacketBase> observer)
        {
            this.receivePacketNotifier.RegisterObserver(observer);
        }

        public virtual void UnregisterReceivePacketObserver(IObserver<PacketBase> observer)
        {
            this.receivePacketNotifier.UnregisterObserver(observer);
        }

        /// <summary>
        /// These observers see raw incoming datagrams from packetDataReceiver, before any protocol
        /// layer has processed them.
        /// </summary>
        public void RegisterReceiveDataObserver(IObserver<IncomingPacketData> observer)
        {
            this.receiveDataNotifier.RegisterObserver(observer);
        }

        public void UnregisterReceiveDataObserver(IObserver<IncomingPacketData> observer)
        {
            this.receiveDataNotifier.UnregisterObserver(observer);
        }

        /// <summary>
        /// The list is stored by reference, so later changes the caller makes to the same List
        /// object are seen here and by the handler. If Startup has not yet run, the handler gets
        /// the list there instead.
        /// </summary>
        public void SetHybridReceiveModeQueueBypassTypeList(List<Type> typeList)
        {
            if (this.packetReceiveMode != PacketReceiveMode.Hybrid)
                throw new Exception("The queue bypass type list is only valid in hybrid receive mode");

            if (typeList == null)
                throw new Exception("Type list cannot be null");

            this.hybridReceiveModeQueueBypassTypeList = typeList;

            if (this.receivePacketHandler != null)
                this.receivePacketHandler.SetQueueRejectTypeList(typeList);
        }

        /// <summary>
        /// Both this method and its unregister counterpart throw outside Hybrid mode.
        /// </summary>
        public void RegisterHybridReceiveModeQueuedPacketObserver(IObserver<PacketBase> observer)
        {
            if (this.packetReceiveMode != PacketReceiveMode.Hybrid)
                throw new Exception("A hybrid receive mode queued packet observer is only valid in hybrid receive mode");

            this.hybridReceiveModeQueuedPacketNotifier.RegisterObserver(observer);
        }

        public void UnregisterHybridReceiveModeQueuedPacketObserver(IObserver<PacketBase> observer)
        {
            if (this.packetReceiveMode != PacketReceiveMode.Hybrid)
                throw new Exception("A hybrid receive mode queued packet observer is only valid in hybrid receive mode");

            this.hybridReceiveModeQueuedPacketNotifier.UnregisterObserver(observer);
        }

        /// <summary>
        /// Warnings carry their text as bytes. Exceptions carry a serialized object that is cast
        /// back to Exception.
        /// </summary>
        private void NotifyLogMessageObservers(IncomingPacketData packetData)
        {
            if (packetData.type == PacketDataType.Datagram)
                return;

            if (packetData.type == PacketDataType.WarningMessage)
            {
                LogMessage logMessage = new LogMessage(LogMessageType.Warning, Conversions.ByteArrayToString(packetData.bytes));
                this.logger.NotifyObserver(logMessage);
                return;
            }

            if (packetData.type == PacketDataType.Exception)
            {
                Exception exception = (Exception)Conversions.ByteArrayToObject(packetData.bytes);
                LogMessage logMessage = new LogMessage(LogMessageType.Error, exception);
                this.logger.NotifyObserver(logMessage);
                return;
            }

            // An unknown data type is thrown and caught at once, so the exception has a stack
            // trace before it is logged as an error.
            try
            {
                throw new Exception("Unhandled packet data type: " + packetData.type);
            }
            catch (Exception exception)
            {
                LogMessage logMessage = new LogMessage(LogMessageType.Error, exception);
                this.logger.NotifyObserver(logMessage);
            }
        }

        protected void NotifyLogMessageObservers(LogMessage logMessage)
        {
            this.logger.NotifyObserver(logMessage);
        }

        /// <summary>
        /// Passes on only datagrams, the complement of what NotifyLogMessageObservers handles.
        /// </summary>
        private void NotifyDataObservers(IncomingPacketData packetData)
        {
            if (packetData.type != PacketDataType.Datagram)
                return;

            this.receiveDataNotifier.NotifyObservers(packetData);
        }

        /// <summary>
        /// The packet is sent before the mode is checked. In Asynchronous mode with expected
        /// responses, the packet has already gone out when the exception is thrown. With no
        /// expected response types, an empty list is returned in any mode.
        /// </summary>
        public List<PacketBase> SendAndWaitForExpectedResponses(PacketBase packet, int timeoutMilliseconds)
        {
            List<PacketBase> receivePackets = new List<PacketBase>();

            Send(packet);

            if (packet.ExpectedResponseTypes == null || packet.ExpectedResponseTypes.Length == 0)
                return receivePackets;

            if (this.packetReceiveMode == PacketReceiveMode.Asynchronous)
                throw new Exception("Synchronous receive is disabled.  To enable synchronous receive, the API object must be instantiated with packetReceiveMode set to Synchronous or Hybrid");

            try
            {
                receivePackets = receivePacketHandler.ReceiveAllTypesInList(packet.ExpectedResponseTypes, new TimeSpan(0, 0, 0, 0, timeoutMilliseconds));
                return receivePackets;
            }
            finally
            {
                foreach (PacketBase receivePacket in receivePacketHandler.GetDequeuedPackets())
                {
                    receivePacket.Flags |= (uint)PacketStateFlag.TransmitResponseSuccess;
                    this.receivePacketNotifier.NotifyObservers(receivePacket);
                }
            }
        }

        /// <summary>
        /// Returns null when expectedResponseTypes is null or empty, after the packet has already
        /// been sent.
        /// </summary>
        public PacketBase SendAndWaitForOneResponseInList(PacketBase packet, Type[] expectedResponseTypes, int timeoutMilliseconds)
        {
            PacketBase receivePacket = null;

            Send(packet);

            if (expectedResponseTypes == null || expectedResponseTypes.Length == 0)
                return receivePacket;

            if (this.packetReceiveMode == PacketReceiveMode.Asynchronous)
                throw new Exception("Synchronous receive is disabled.  To enable synchronous receive, the API object must be instantiated with packetReceiveMode set to Synchronous or Hybrid");

            try
            {
                receivePacket = receivePacketHandler.ReceiveOneTypeInList(expectedResponseTypes, new TimeSpan(0, 0, 0, 0, timeoutMilliseconds));
                return receivePacket;
            }
            finally
            {
                foreach (PacketBase receivePacketQueue in receivePacketHandler.GetDequeuedPackets())
                {
                    receivePacketQueue.Flags |= (uint)PacketStateFlag.TransmitResponseSuccess;
                    this.receivePacketNotifier.NotifyObservers(receivePacketQueue);
                }
            }
        }

        #endregion ======================================================

        #region Private Functions =================================================

        /// <summary>
        /// Called by receivePacketHandler in Hybrid and Asynchronous modes. In Hybrid mode, bypass
        /// types are flagged TransmitResponseSuccess and go to receive observers. All other packets
        /// are flagged ReceiveSuccess and go only to the hybrid queued-packet observers.
        /// </summary>
        public void NotifyObserver(PacketBase packet)
        {
            if (this.packetReceiveMode == PacketReceiveMode.Hybrid)
            {
                if (this.hybridReceiveModeQueueBypassTypeList.Contains(packet.GetType()))
                {
                    packet.Flags |= (uint)PacketStateFlag.TransmitResponseSuccess;
                    this.receivePacketNotifier.NotifyObservers(packet);
                }
                else
                {
                    packet.Flags |= (uint)(PacketStateFlag.ReceiveSuccess);
                    this.hybridReceiveModeQueuedPacketNotifier.NotifyObservers(packet);
                }
            }
            else
            {
                packet.Flags |= (uint)PacketStateFlag.TransmitResponseSuccess;
                this.receivePacketNotifier.NotifyObservers(packet);
            }

        }

        /// <summary>
        /// Runs the same custom-handler check as Send, then flags the packet and notifies send
        /// observers without putting any bytes on the pipeline.
        /// </summary>
        public virtual void Decode(PacketBase packet)
        {
            if (this.sendPacketToHandlerMap.ContainsKey(packet.GetType()) && this.sendPacketToHandlerMap[packet.GetType()](packet))
                return;

            packet.Flags |= (uint)PacketStateFlag.TransmitSuccess;
            this.sendPacketNotifier.NotifyObservers(packet);
        }

        /// <summary>
        /// Stores the new decode flag and then forwards the info unchanged to decode observers.
        /// </summary>
        public void NotifyObserver(PacketDecodeInfo packetDecodeInfo)
        {
            this.packetDecode = packetDecodeInfo.PacketDecode;
            this.packetDecodeNotifier.NotifyObservers(packetDecodeInfo);
        }

        public void RegisterDecodePacketObserver(IObserver<PacketDecodeInfo> observer)
        {
            this.packetDecodeNotifier.RegisterObserver(observer);
        }

        public void UnregisterDecodePacketObserver(IObserver<PacketDecodeInfo> observer)
        {
            this.packetDecodeNotifier.UnregisterObserver(observer);
        }

        /// <summary>
        /// Builds a packet from its string form through the packet list. Nothing is sent.
        /// </summary>
        public PacketBase Translate(string packetString)
        {
            return packetList.StringToPacket(packetString);
        }
        #endregion ===============================================================================
    }
}
