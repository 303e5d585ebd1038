/*
 * When enabled, answers each observed packet by sending one packet from the configured list for
 * every type in its ExpectedResponseTypes. A pause of delayMs comes before each send. The
 * responder stays off with zero delay until SetState and SetDelayMs are called.
 */
using System;
using System.Threading;

namespace SELSATRO.Framework
{
    public class PacketAutoResponder : IObserver<PacketBase>
    {
        private APIBase api;
        private PacketListBase packetList;
        private bool enabled;
        private int delayMs;

        public PacketAutoResponder(APIBase api, PacketListBase packetList) 
        {
            this.api = api;
            this.packetList = packetList;
        }

        public void SetState(bool enabled)
        {
            this.enabled = enabled;
        }

        public void SetDelayMs(int delayMs)
        {
            this.delayMs = delayMs;
        }

        public void NotifyObserver(PacketBase packet)
        {
            if (!enabled)
            {
                return;
            }

            if (packet.ExpectedResponseTypes == null)
            {
                return;
            }

            foreach (Type expectedResponsePacketType in packet.ExpectedResponseTypes)
            {
                // The sleep runs on the notifying thread, so it blocks for delayMs times the type
                // count; three types at 200 ms block for 600 ms.
                Thread.Sleep(delayMs);
                PacketBase responsePacket = PacketHelper.GetPacketTypeFromList(expectedResponsePacketType, packetList.Packets);
                api.Send(responsePacket);
            }
        }
    }
}
