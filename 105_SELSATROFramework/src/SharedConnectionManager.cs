/*
 * Keeps a registry of shared connections, each found by a string id and paired with one
 * SharedConnectionRouter built when the connection is added. Every other method resolves the id to
 * its connection, then the connection to its router, and quietly does nothing if either lookup
 * fails; GetConnection is the exception and throws instead. Routes added through AddRoute decide
 * which protocol gets the bytes the router reads, so a connection must be added before its routes.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Runtime.CompilerServices;

namespace SELSATRO.Framework
{
    /// <summary>
    /// Manages connections that multiple protocols can use
    /// </summary>
    public class SharedConnectionManager
    {
        // One shared router per connection
        private Dictionary<ConnectionBase, SharedConnectionRouter> connectionToRouterMap = new Dictionary<ConnectionBase, SharedConnectionRouter>();

        // One ID per connection
        private Dictionary<String, ConnectionBase> idToConnectionMap = new Dictionary<string, ConnectionBase>();

        public void AddConnection(ConnectionBase connection, String id, Int32 timeout = -1)
        {
            // Return if this connection already exists
            if (connectionToRouterMap.ContainsKey(connection))
            {
                return;
            }

            // Building the router makes it the connection's receive observer and starts its
            // background thread; with the default -1 that thread waits without limit, while a
            // positive timeout makes it send a notification for every non-null route each time the
            // wait lapses.
            SharedConnectionRouter sharedConnectionRouter = new SharedConnectionRouter(connection, timeout);
            connectionToRouterMap.Add(connection, sharedConnectionRouter);
            // Ids must be unique: Dictionary.Add throws ArgumentException for an id already
            // present, whereas a repeated connection was turned away above.
            idToConnectionMap.Add(id, connection);
        }

        public void RemoveConnection(String id, Boolean close = false)
        {
            // Return if this id doesn't exist
            if (!idToConnectionMap.ContainsKey(id))
            {
                return;
            }

            ConnectionBase connection = idToConnectionMap[id]; 
            
            // Return if this connection doesn't exist
            if (!connectionToRouterMap.ContainsKey(connection))
            {
                return;
            }

            // Unregister all protocols from the shared router
            connectionToRouterMap[connection].UnregisterAllReceiveProtocols();

            // Invalidate the connection router and remove it
            connectionToRouterMap[connection] = null;
            // After this no method here can reach the router; the connection stays open unless
            // close is true, so otherwise the caller still owns it.
            connectionToRouterMap.Remove(connection);
            idToConnectionMap.Remove(id);

            // Close the connection if requested
            if (close)
            {
                connection.Close();
            }
        }

        public ConnectionBase GetConnection(String id)
        {
            if (!idToConnectionMap.ContainsKey(id))
            {
                // Unlike the other lookups in this class, an unknown id is an error rather than a
                // no-op.
                throw new Exception("ID does not exist");
            }

            return idToConnectionMap[id];
        }

        /// <summary>
        /// A null protocol makes the router hold bytes, starting with the id byte, until
        /// subIdOffset + 2 are held; the last two then form the subId, so with offset 1 it is the
        /// two bytes right after the id byte.
        /// </summary>
        public void AddRoute(String id, Byte b, ProtocolBase protocol, Int32 subIdOffset = 0)
        {
            // Return if connection doesn't exist
            if (!idToConnectionMap.ContainsKey(id))
            {
                return;
            }

            ConnectionBase connection = idToConnectionMap[id];
          
            if (connectionToRouterMap.ContainsKey(connection))
            {
                connectionToRouterMap[connection].RegisterReceiveProtocol(b, protocol, subIdOffset);
            }
        }

        /// <summary>
        /// A route under 0xFFFF receives held data whose subId has no route of its own. Byte ids
        /// and subIds share one key space in the router, so a value already registered keeps its
        /// first protocol.
        /// </summary>
        public void AddRoute(String id, UInt16 us, ProtocolBase protocol)
        {
            // Return if connection doesn't exist
            if (!idToConnectionMap.ContainsKey(id))
            {
                return;
            }

            ConnectionBase connection = idToConnectionMap[id];
          
            if (connectionToRouterMap.ContainsKey(connection))
            {
                connectionToRouterMap[connection].RegisterReceiveProtocol(us, protocol);
            }
        }

        public void RemoveRoute(String id, Byte b)
        {
            // Return if connection doesn't exist
            if (!idToConnectionMap.ContainsKey(id))
            {
                return;
            }

            ConnectionBase connection = idToConnectionMap[id];

            if (connectionToRouterMap.ContainsKey(connection))
            {
                connectionToRouterMap[connection].UnregisterReceiveProtocol(b);
            }
        }

        public void RemoveRoute(String id, UInt16 us)
        {
            // Return if connection doesn't exist
            if (!idToConnectionMap.ContainsKey(id))
            {
                return;
            }

            ConnectionBase connection = idToConnectionMap[id];

            if (connectionToRouterMap.ContainsKey(connection))
            {
                connectionToRouterMap[connection].UnregisterReceiveProtocol(us);
            }
        }

        public void RemoveAllRoutes(String id)
        {
            // Return if connection doesn't exist
            if (!idToConnectionMap.ContainsKey(id))
            {
                return;
            }

            ConnectionBase connection = idToConnectionMap[id];

            if (connectionToRouterMap.ContainsKey(connection))
            {
                connectionToRouterMap[connection].UnregisterAllReceiveProtocols();
            }
        }

        public void ResetConnectionRouterState(String id)
        {
            // Return if connection doesn't exist
            if (!idToConnectionMap.ContainsKey(id))
            {
                return;
            }

            ConnectionBase connection = idToConnectionMap[id];

            if (connectionToRouterMap.ContainsKey(connection))
            {
                // Puts the router's current packet id back to invalid, so the next byte matching a
                // route starts a new packet.
                connectionToRouterMap[connection].ResetState();
            }
        }
    }
}
