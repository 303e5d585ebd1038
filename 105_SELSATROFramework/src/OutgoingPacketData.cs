using System;

namespace SELSATRO.Framework
{
	/// <summary>
	/// Packet data travelling down from the API towards a connection; the constructors mirror PacketData.
	/// </summary>
	public class OutgoingPacketData : PacketData, IDeepCopyable<OutgoingPacketData>
	{
		public OutgoingPacketData(byte b) : base(b) { }
		public OutgoingPacketData(byte[] bytes, bool performHexAsciiConversion = false) : base(bytes, performHexAsciiConversion) { }
		public OutgoingPacketData(byte[] bytes, int length, bool performHexAsciiConversion = false) : base(bytes, length, performHexAsciiConversion) { }
		public OutgoingPacketData(PacketDataType type, byte b) : base(type, b) { }
		public OutgoingPacketData(PacketDataType type, byte[] bytes) : base(type, bytes) { }
		public OutgoingPacketData(PacketDataType type, string s) : base(type, s) { }
		public OutgoingPacketData(Exception ex) : base(ex) { }

		public new virtual OutgoingPacketData DeepCopy()
		{
			return new OutgoingPacketData(type, bytes)
			        {
			            suppressRawByteLogging = suppressRawByteLogging,
			            skipReceiveEnqueue = skipReceiveEnqueue
			        };
		}
	}
}
