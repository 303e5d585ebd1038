/*
 * Turns received raw packet data into packet objects, narrowing the search by FM HCI subtype when
 * the data carries one. The constructor fills the type lists once. ConvertBytesToPacket picks one
 * of those lists for FMHCIIncomingPacketData, and for any other data it matches against every
 * packet in the list.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI
{
	public class FMHCIReceivePacketHandler : ReceivePacketHandlerBase
	{
		private List<PacketType> dataTypeList = new List<PacketType>();
		private List<PacketType> eventTypeList = new List<PacketType>();
		private List<PacketType> commandTypeList = new List<PacketType>();

		public FMHCIReceivePacketHandler(PacketListBase packetList) : base(packetList)
		{
			this.dataTypeList.Add(PacketType.Data);
			// Event-subtype data may decode as either a Response or an Event packet, so both types
			// share this list.
			this.eventTypeList.Add(PacketType.Response);
			this.eventTypeList.Add(PacketType.Event);
			this.commandTypeList.Add(PacketType.Command);
			return;
		}

		protected override PacketBase ConvertBytesToPacket(PacketData packetData)
		{
			// if FMHCI packet
			//     if event
			//         convert using event packets only
			//     if command
			//         convert using command packets only
			//     else
			//         throw exception
			// else
			//     convert normally, using all packets

			if (packetData is FMHCIIncomingPacketData)
			{
				if (((FMHCIIncomingPacketData)packetData).fmhciPacketType == FMHCIPacketDataType.Event)
				{
					return(this.packetList.BytesToPacketOfType(packetData.bytes, this.eventTypeList));
				}
				else if (((FMHCIIncomingPacketData)packetData).fmhciPacketType == FMHCIPacketDataType.Command)
				{
					return(this.packetList.BytesToPacketOfType(packetData.bytes, this.commandTypeList));
				}
				else
				{
					// Any FM HCI subtype other than Event or Command is rejected here rather than
					// matched against all packets.
					throw new Exception("Unsupported FM HCI packet type: " + ((FMHCIIncomingPacketData)packetData).fmhciPacketType.ToString());
				}
			}
			else
			{
				return(this.packetList.BytesToPacket(packetData.bytes));
			}
		}
	}
}
