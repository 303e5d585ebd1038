/*
 * Holds a packet's payload with a type tag and flags for raw-byte logging and receive queueing.
 * The array constructors copy their input rather than keep it, turn null into an empty payload,
 * and can decode hex ASCII through Conversions. SnoopLogPacketData adds a snoop log record that is
 * deep-copied along with the bytes.
 */
using System;

namespace SELSATRO.Framework
{
	public class PacketData : IDeepCopyable<PacketData>
	{
	    public PacketDataType type; 
        public bool suppressRawByteLogging;
        public bool skipReceiveEnqueue;
        public byte[] bytes;

		public PacketData(byte b)
		{
            bytes = new byte[1];
			bytes[0] = b;
		}

		/// <summary>
		/// With the conversion flag set, the input is decoded from hex ASCII instead of copied, so
		/// the payload is shorter than the input.
		/// </summary>
		public PacketData(byte[] bytes, bool performHexAsciiConversion = false)
		{
            if (bytes == null)
            {
                this.bytes = new byte[0];
                return;
            }

			if (performHexAsciiConversion)
			{
				this.FromHexAsciiByteArray(bytes);
			}
			else
			{
	            this.bytes = new byte[bytes.Length];
	            Array.Copy(bytes, this.bytes, bytes.Length);
			}
		}

		/// <summary>
		/// Only the first length bytes are taken; a length past the array's end makes Array.Copy
		/// throw.
		/// </summary>
		public PacketData(byte[] bytes, int length, bool performHexAsciiConversion = false)
		{
            if (bytes == null)
            {
                this.bytes = new byte[0];
                return;
            }

			if (performHexAsciiConversion)
			{
				this.FromHexAsciiByteArray(bytes, length);
			}
			else
			{
				this.bytes = new byte[length];
	            Array.Copy(bytes, this.bytes, length);
            }
        }

        public PacketData(PacketDataType type, byte b)
		{
            this.type = type;
            bytes = new byte[1];
			bytes[0] = b;
		}

		public PacketData(PacketDataType type, byte[] bytes)
		{
            this.type = type;

            if (bytes == null)
            {
                this.bytes = new byte[0];
                return;
            }

            this.bytes = new byte[bytes.Length];
            Array.Copy(bytes, this.bytes, bytes.Length);
		}

		public PacketData(PacketDataType type, string s)
		{
            this.type = type;
            bytes = Conversions.StringToByteArray(s);
		}

		/// <summary>
		/// The exception is kept in serialized form, tagged Exception.
		/// </summary>
		public PacketData(Exception ex)
		{
			type = PacketDataType.Exception;
			bytes = Conversions.ObjectToByteArray(ex);
		}

		/// <summary>
		/// Goes through the constructor that copies the array, so the copy shares no buffer with
		/// this instance.
		/// </summary>
		public PacketData DeepCopy()
		{
			return new PacketData(type, bytes)
			        {
			            suppressRawByteLogging = suppressRawByteLogging,
			            skipReceiveEnqueue = skipReceiveEnqueue
			        };
		}

		public byte[] ToHexAsciiByteArray()
		{
			return Conversions.ByteArrayToHexAsciiByteArray(bytes);
		}

		/// <summary>
		/// Null input gives an empty payload; otherwise the whole array is decoded.
		/// </summary>
		public void FromHexAsciiByteArray(byte[] hexAsciiByteArray)
		{
            if (hexAsciiByteArray == null)
            {
                bytes = new byte[0];
                return;
            }

			FromHexAsciiByteArray(hexAsciiByteArray, hexAsciiByteArray.Length);
		}

		public void FromHexAsciiByteArray(byte[] hexAsciiByteArray, int length)
		{
            if (hexAsciiByteArray == null)
            {
                bytes = new byte[0];
                return;
            }

            bytes = Conversions.HexAsciiByteArrayToByteArray(hexAsciiByteArray, length);
		}

	}

	public class SnoopLogPacketData : PacketData, IDeepCopyable<SnoopLogPacketData>
	{
		/// <summary>
		/// A record that accompanies the payload.
		/// </summary>
		protected SnoopLogReader.PacketRecord packetRecord;

		public SnoopLogReader.PacketRecord PacketRecord
		{
			get
			{
				return packetRecord;
			}

			set
			{
				packetRecord = value;
			}

		}

		/// <summary>
		/// Starts with a new empty record so PacketRecord is non-null; type stays at its default.
		/// </summary>
		public SnoopLogPacketData(byte[] bytes) : base(bytes)
		{
			packetRecord = new SnoopLogReader.PacketRecord();
		}

		public SnoopLogPacketData(byte[] bytes, SnoopLogReader.PacketRecord packetRecord) : base(bytes)
		{
			this.packetRecord = packetRecord;
		}

		/// <summary>
		/// The copy gets the bytes and a deep copy of the record; its type and flags start at their
		/// defaults.
		/// </summary>
		public virtual SnoopLogPacketData DeepCopy()
		{
			return new SnoopLogPacketData(bytes)
			        {
			            packetRecord = packetRecord.DeepCopy()
			        };
		}

	}
}
