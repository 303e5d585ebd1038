using System.Collections.Generic;
using System.Threading;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT
{
    /// <summary>
    /// The controller keeps one pool of ACL buffers for BR/EDR links and, when it reports LE
    /// buffers, a separate pool for LE links; a controller that reports no LE buffers lets LE
    /// links share the BR/EDR pool. Each pool is one ACLDataQueue credited by the Number Of
    /// Completed Packets events of the connections added to it.
    /// </summary>
    public class AclDataBufferHandler
    {
        private readonly ACLDataQueue btAclDataQueue;
        private readonly ACLDataQueue leAclDataQueue;
        private readonly Dictionary<int, ACLDataQueue> connectionQueues = new Dictionary<int, ACLDataQueue>();
        private bool leSharesBtBuffers = true;

        public AclDataBufferHandler(SpecificPacketNotifier specificPacketNotifier, BTAPI btAPI, ManualResetEvent parentShutdownEvent)
        {
            btAclDataQueue = new ACLDataQueue(-1, specificPacketNotifier, btAPI, parentShutdownEvent);
            leAclDataQueue = new ACLDataQueue(-1, specificPacketNotifier, btAPI, parentShutdownEvent);
        }

        public void SetAclBuffers(int btAclBufferCount, int leAclBufferCount)
        {
            btAclDataQueue.SetBufferSize(btAclBufferCount);
            leSharesBtBuffers = leAclBufferCount == 0;
            leAclDataQueue.SetBufferSize(leAclBufferCount);
        }

        public void AddBTConnection(int connectionHandle)
        {
            AddConnection(connectionHandle, btAclDataQueue);
        }

        public void AddLEConnection(int connectionHandle)
        {
            AddConnection(connectionHandle, leSharesBtBuffers ? btAclDataQueue : leAclDataQueue);
        }

        private void AddConnection(int connectionHandle, ACLDataQueue queue)
        {
            lock (connectionQueues)
            {
                if (connectionQueues.ContainsKey(connectionHandle))
                    return;
                queue.AddConnection((uint)connectionHandle);
                connectionQueues[connectionHandle] = queue;
            }
        }

        /// <summary>
        /// The pool the connection was added to, or null for a connection not added.
        /// </summary>
        public ACLDataQueue GetAclDataQueue(int connectionHandle)
        {
            lock (connectionQueues)
            {
                ACLDataQueue queue;
                return connectionQueues.TryGetValue(connectionHandle, out queue) ? queue : null;
            }
        }

        public void RemoveConnection(int connectionHandle)
        {
            lock (connectionQueues)
                connectionQueues.Remove(connectionHandle);
        }
    }
}
