/*
 * Turns received raw bytes into a packet by parsing them as a ReadI2cResponse, the only packet
 * type tried. Bytes that fail to parse raise an exception instead of returning a packet.
 */
using System;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.FM.Packets;

namespace SELSATRO.CYNENIA.FM
{
    public class FMReceivePacketHandler : ReceivePacketHandlerBase
    {
		public FMReceivePacketHandler(PacketListBase packetList)
            : base(packetList)
        {
		}

        protected override PacketBase ConvertBytesToPacket(PacketData packetData)
        {
            ReadI2cResponse readI2cResponse = new ReadI2cResponse();
			
            if (readI2cResponse.FromByteArray(packetData.bytes))
            {
				return readI2cResponse;
            }
            throw new Exception("Bytes are not a valid packet");
        }
    }
}
