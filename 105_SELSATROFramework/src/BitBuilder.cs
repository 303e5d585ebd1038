using System;
using System.Text;

namespace SELSATRO.Framework
{
	/// <summary>
	/// An ordered string of bits. Values are added at the end and removed from the front, most
	/// significant bit first; the little-endian calls put the value's low byte first.
	/// A value type: a copy handed to a packet to parse leaves the caller's bits as they were,
	/// and only a builder passed by ref gives up the bits taken from it.
	/// </summary>
	public struct BitBuilder
	{
		private string bits;

		private string Bits
		{
			get { return bits ?? String.Empty; }
		}

		public int GetNumberOfBits()
		{
			return Bits.Length;
		}

		public void AddBitsAsByte(byte b)
		{
			AddBitsAsUint(b, 8);
		}

		/// <summary>
		/// Only '0' and '1' are taken; any other character (spaces, separators) is skipped.
		/// </summary>
		public void AddBitsAsString(string bitString)
		{
			StringBuilder sb = new StringBuilder(Bits);
			foreach (char c in bitString)
			{
				if (c == '0' || c == '1') sb.Append(c);
			}
			bits = sb.ToString();
		}

		public void AddBitsAsUint(uint value, uint numberOfBits)
		{
			AddBitsAsUlong(value, numberOfBits);
		}

		private void AddBitsAsUlong(ulong value, uint numberOfBits)
		{
			StringBuilder sb = new StringBuilder(Bits);
			for (int i = (int)numberOfBits - 1; i >= 0; i--)
				sb.Append(i < 64 && ((value >> i) & 1) != 0 ? '1' : '0');
			bits = sb.ToString();
		}

		public void AddBitsAsUintLittleEndian(uint value, uint numberOfBits)
		{
			AddBitsAsUlongLittleEndian(value, numberOfBits);
		}

		public void AddBitsAsUlongLittleEndian(ulong value, uint numberOfBits)
		{
			for (uint done = 0; done < numberOfBits; done += 8)
				AddBitsAsUlong(value >> (int)done, Math.Min(8, numberOfBits - done));
		}

		public uint RemoveBitsAsUint(uint numberOfBits)
		{
			return (uint)RemoveBitsAsUlong(numberOfBits);
		}

		/// <summary>
		/// Throws when fewer bits are left than asked for.
		/// </summary>
		private ulong RemoveBitsAsUlong(uint numberOfBits)
		{
			if (numberOfBits > Bits.Length)
				throw new Exception(String.Format("Tried to remove {0} bits from a BitBuilder holding {1}", numberOfBits, Bits.Length));

			ulong value = 0;
			for (int i = 0; i < numberOfBits; i++)
				value = (value << 1) | (Bits[i] == '1' ? 1UL : 0UL);
			bits = Bits.Substring((int)numberOfBits);
			return value;
		}

		public uint RemoveBitsAsUintLittleEndian(uint numberOfBits)
		{
			return (uint)RemoveBitsAsUlongLittleEndian(numberOfBits);
		}

		public ulong RemoveBitsAsUlongLittleEndian(uint numberOfBits)
		{
			ulong value = 0;
			for (uint done = 0; done < numberOfBits; done += 8)
				value |= RemoveBitsAsUlong(Math.Min(8, numberOfBits - done)) << (int)done;
			return value;
		}

		/// <summary>
		/// Overwrites numberOfBits bits starting at bit position with value, most significant bit first.
		/// </summary>
		public void ChangeBitsAsUint(int position, uint value, uint numberOfBits)
		{
			char[] chars = Bits.ToCharArray();
			for (int i = 0; i < numberOfBits; i++)
				chars[position + i] = ((value >> ((int)numberOfBits - 1 - i)) & 1) != 0 ? '1' : '0';
			bits = new string(chars);
		}

		/// <summary>
		/// Packs the bits eight to a byte; a last partial byte is filled up with zero bits at its end.
		/// </summary>
		public byte[] ToByteArray()
		{
			byte[] bytes = new byte[(Bits.Length + 7) / 8];
			for (int i = 0; i < Bits.Length; i++)
				if (Bits[i] == '1') bytes[i / 8] |= (byte)(0x80 >> (i % 8));
			return bytes;
		}

		/// <summary>
		/// The bits as a string of '0' and '1'.
		/// </summary>
		public override string ToString()
		{
			return Bits;
		}
	}
}
