/*
 * Turns received packet data into typed packet objects. The constructor builds the packet-type
 * filters and collects the ENHANCED_LOG templates from the packet list. ConvertBytesToPacket picks
 * a decode path from the BTPacketDataType tag: IsoData for ISO, and the DATA, EVENT/EVENT_STATUS
 * or COMMAND filters for the ACL, synchronous, event and command tags. Enhanced logs are unwrapped
 * from an AclData packet, then each template is tried in turn. Data that is not
 * BTIncomingPacketData is decoded with no type filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT
{
    public class BTReceivePacketHandler : ReceivePacketHandlerBase
    {
        /// <summary>
        /// These filters are passed to BytesToPacketOfType; the event filter accepts both
        /// EVENT_STATUS and EVENT.
        /// </summary>
        List<PacketType> dataTypeList = new List<PacketType>();
        List<PacketType> eventTypeList = new List<PacketType>();
        List<PacketType> commandTypeList = new List<PacketType>();
        List<PacketType> enhancedLogTypeList = new List<PacketType>();

        /// <summary>
        /// Templates are tried in this list's order. The first whose FromByteArray succeeds wins,
        /// so the order decides between formats that accept the same bytes.
        /// </summary>
        List<PacketBase> enhancedLogList = new List<PacketBase>();

        public BTReceivePacketHandler(PacketListBase packetList)
            : base(packetList)
        {
            dataTypeList.Add(PacketType.DATA);
            eventTypeList.Add(PacketType.EVENT_STATUS);
            eventTypeList.Add(PacketType.EVENT);
            enhancedLogTypeList.Add(PacketType.ENHANCED_LOG);
            commandTypeList.Add(PacketType.COMMAND);

            foreach (var packet in packetList.Packets)
            {
                if (packet.Type == PacketType.ENHANCED_LOG)
                {
                    enhancedLogList.Add(packet);
                }
            }
        }

        protected override PacketBase ConvertBytesToPacket(PacketData packetData)
        {
            if (packetData is BTIncomingPacketData)
            {
                if (((BTIncomingPacketData)packetData).btPacketType == BTPacketDataType.IsoDataPacket)
                {
                    Packets.IsoData isoData = new Packets.IsoData();
                    // A fresh IsoData is built per call. A false parse result becomes an exception
                    // rather than a null return.
                    if (isoData.FromByteArray(packetData.bytes))
                    {
                        return isoData;
                    }
                    else
                    {
                        throw new Exception("Invalid ISO packet: " + ((BTIncomingPacketData)packetData).btPacketType.ToString());
                    }
                }
                else if (((BTIncomingPacketData)packetData).btPacketType == BTPacketDataType.AclDataPacket)
                {
                    // ACL and synchronous data share the DATA filter, so the packet list's
                    // matching decides which class decodes them.
                    return packetList.BytesToPacketOfType(packetData.bytes, dataTypeList);
                }
                else if (((BTIncomingPacketData)packetData).btPacketType == BTPacketDataType.SynchronousDataPacket)
                {
                    return packetList.BytesToPacketOfType(packetData.bytes, dataTypeList);
                }
                else if (((BTIncomingPacketData)packetData).btPacketType == BTPacketDataType.Event)
                {
                    return packetList.BytesToPacketOfType(packetData.bytes, eventTypeList);
                }
                else if (((BTIncomingPacketData)packetData).btPacketType == BTPacketDataType.Command)
                {
                    return packetList.BytesToPacketOfType(packetData.bytes, commandTypeList);
                }
                else if (((BTIncomingPacketData)packetData).btPacketType == BTPacketDataType.EnhancedLog)
                {
                    // The enhanced-log payload sits inside an ACL packet. Its UserFields.DataList
                    // values are each passed through Convert.ToByte before being fed to the
                    // templates.
                    var aclData = new Packets.AclData();
                    if (aclData.FromByteArray(packetData.bytes))
                    {
                        foreach (PacketBase enhancedLogPacket in enhancedLogList)
                        {
                            try
                            {
                                // Templates are shared across calls, so a match is returned as a
                                // DeepCopy rather than as the template instance itself.
                                if (enhancedLogPacket.FromByteArray(aclData.UserFields.DataList.Select(x => Convert.ToByte(x)).ToArray()))
                                {
                                    return enhancedLogPacket.DeepCopy();
                                }
                            }
                            catch (Exception)
                            {
                                // A template that throws is treated like one that returns false,
                                // and the next template is tried.
                                continue;
                            }
                        }
                        // Reached when there are no ENHANCED_LOG templates or none accepts the
                        // payload.
                        throw new Exception("Unsupported BT enhanced log format: " + ((BTIncomingPacketData)packetData).btPacketType);
                    }
                    else
                    {
                        // Here the ACL wrapper itself failed to parse.
                        throw new Exception("Unsupported BT enhanced log format: " + ((BTIncomingPacketData)packetData).btPacketType);
                    }
                }
                else
                {
                    // Any tag not handled above ends here.
                    throw new Exception("Unsupported BT packet type: " + ((BTIncomingPacketData)packetData).btPacketType);
                }
            }
            else
            {
                // With no tag to go on, the packet list's unfiltered BytesToPacket chooses the
                // type.
                return packetList.BytesToPacket(packetData.bytes);
            }
        }
    }
}
