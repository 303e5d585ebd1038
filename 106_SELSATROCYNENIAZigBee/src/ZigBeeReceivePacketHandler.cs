/*
 * Decodes received byte buffers into packets, narrowing the packet types tried by the ZigBee
 * category attached to the incoming data. The constructor fills fixed type lists once.
 * ConvertBytesToPacket picks the list that matches the category and passes it with the bytes to
 * the shared packet list's BytesToPacketOfType. Data that is not ZigBee incoming data is decoded
 * with no type filter.
 */
using System;
using System.Collections.Generic;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.ZigBee
{
    public class ZigBeeReceivePacketHandler : ReceivePacketHandlerBase
    {
        readonly List<PacketType> dataTypeList = new List<PacketType>();
        readonly List<PacketType> eventTypeList = new List<PacketType>();
        readonly List<PacketType> eventTypeListIndication = new List<PacketType>();
        readonly List<PacketType> commandTypeList = new List<PacketType>();

        public ZigBeeReceivePacketHandler(PacketListBase packetList)
            : base(packetList)
        {
            dataTypeList.Add(PacketType.CyneniaIntegerPointerMessage);

            eventTypeList.Add(PacketType.CyneniaEventMessage);
            eventTypeList.Add(PacketType.CyneniaConfirmMessage);
            eventTypeList.Add(PacketType.CyneniaExceptionMessage);

            // Indication data is matched only against indication messages, kept apart from the
            // event, confirm and exception types.
            eventTypeListIndication.Add(PacketType.CyneniaIndicationMessage);

            commandTypeList.Add(PacketType.CyneniaCommandMessage);
            commandTypeList.Add(PacketType.CyneniaResponseMessage);
        }

        protected override PacketBase ConvertBytesToPacket(PacketData packetData)
        {
            if (packetData is ZigBeeIncomingPacketData)
            {
                if (((ZigBeeIncomingPacketData) packetData).ZigBeePacketType == ZigBeePacketDataType.Event)
                {
                    return packetList.BytesToPacketOfType(packetData.bytes, eventTypeList);
                }
                if (((ZigBeeIncomingPacketData) packetData).ZigBeePacketType == ZigBeePacketDataType.Indication)
                {
                    return packetList.BytesToPacketOfType(packetData.bytes, eventTypeListIndication);
                }
                if (((ZigBeeIncomingPacketData) packetData).ZigBeePacketType == ZigBeePacketDataType.Command)
                {
                    return packetList.BytesToPacketOfType(packetData.bytes, commandTypeList);
                }
                // Tabi20Event reuses eventTypeList, so it decodes exactly like Event into an
                // event, confirm or exception message.
                if (((ZigBeeIncomingPacketData) packetData).ZigBeePacketType == ZigBeePacketDataType.Tabi20Event)
                {
                    return packetList.BytesToPacketOfType(packetData.bytes, eventTypeList);
                }
                // Any other category throws rather than falling back to unfiltered decoding, so a
                // new category needs its own branch above.
                throw new Exception("Unsupported 15.4 packet type: " + ((ZigBeeIncomingPacketData) packetData).ZigBeePacketType);
            }
            return packetList.BytesToPacket(packetData.bytes);
        }
    }
}
