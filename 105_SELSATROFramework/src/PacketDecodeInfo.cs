/*
 * Holds four packet decoding and logging flags, with decoding on and the rest off by default, and
 * copies them through DeepCopy.
 */
using System;

namespace SELSATRO.Framework {
    public class PacketDecodeInfo : IDeepCopyable<PacketDecodeInfo> {
        private bool packetDecode = true;
        private bool packetResponse = false;
        private bool conciseLog = false;
        private bool fullAclLog = false;

        public bool PacketDecode { get { return packetDecode; } set { packetDecode = value; } }
        public bool PacketResponse { get { return packetResponse; } set { packetResponse = value; } }
        public bool ConciseLog { get { return conciseLog; } set { conciseLog = value; } }
        public bool FullAclLog { get { return fullAclLog; } set { fullAclLog = value; } }

        public PacketDecodeInfo DeepCopy() {
            // CreateInstance(GetType()) makes the copy the same runtime type as the original, so
            // that type needs a public parameterless constructor. Only these four flags are
            // carried over.
            PacketDecodeInfo packetDecodeInfoCopy =
                (PacketDecodeInfo)Activator.CreateInstance(
                GetType());
            packetDecodeInfoCopy.PacketDecode = packetDecode;
            packetDecodeInfoCopy.PacketResponse = packetResponse;
            packetDecodeInfoCopy.ConciseLog = conciseLog;
            packetDecodeInfoCopy.FullAclLog = fullAclLog;
            return packetDecodeInfoCopy;
        }
    }
}
