/*
 * Converts between hex-digit strings, byte arrays and integers, and also computes an MD5 file
 * checksum and runs a regex format check. Most converters store each character as one hex nibble
 * in its own array element rather than packing two per byte. The byte-to-string methods skip
 * indexes past the end of the input array instead of failing. The bool converters always return
 * true, while GetFileChecksum returns false for a missing file.
 */
using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace ServiceProgramming
{
	internal class  Utilities
	{
        /// <summary>
        /// Stores each hex digit of InStr in its own byte, in reverse order: "1A3" with numBytes 4
        /// gives {0x3, 0xA, 0x1, 0x0}. numBytes must be at least InStr.Length or the arrays
        /// overflow; any extra bytes stay 0.
        /// </summary>
        public byte[] ConvertStringToByte(string InStr, int numBytes)
        {
            byte[] ByteArray = new byte[numBytes];
            int[] IntArray = new int[numBytes];
            string[] hexDigits = new string[numBytes];
            char[] charArray = InStr.ToCharArray();
            for (int i = 0; i < InStr.Length; i++)
            {
                hexDigits[i] = InStr[i].ToString();
                IntArray[i] = int.Parse(hexDigits[i], NumberStyles.HexNumber);
            }


            int index = InStr.Length - 1;
            for (int i = 0; i < InStr.Length; i++)
            {
                ByteArray[i] = (byte)IntArray[index];
                index--;
            }
            return ByteArray;
        }

        /// <summary>
        /// Gives the same reversed one-nibble-per-byte result as ConvertStringToByte.
        /// </summary>
        public byte[] ConvertStringToByteArray(string InStr, int numBytes)
        {
            byte[] ByteArray = new byte[numBytes];
            int[] IntArray = new int[numBytes];
            string[] hexDigits = new string[numBytes];
            for (int i = 0; i < InStr.Length; i++)
            {
                hexDigits[i] = InStr[i].ToString();
                IntArray[i] = int.Parse(hexDigits[i], NumberStyles.HexNumber);
            }


            int index = InStr.Length - 1;
            for (int i = 0; i < InStr.Length; i++)
            {
                ByteArray[i] = (byte)IntArray[index];
                index--;
            }
            return ByteArray;
        }

        /// <summary>
        /// Maps each hex digit to its value plus 48, without reversing. 0–9 become ASCII '0'–'9'
        /// and A–F become 58–63, so "1A" gives {49, 58}.
        /// </summary>
        public byte[] ConvertStringToAsciiByteArray(string InStr, int numBytes)
        {
            byte[] ByteArray = new byte[numBytes];
            int[] IntArray = new int[numBytes];
            string[] hexDigits = new string[numBytes];
            for (int i = 0; i < InStr.Length; i++)
            {
                hexDigits[i] = InStr[i].ToString();
                IntArray[i] = int.Parse(hexDigits[i], NumberStyles.HexNumber);
                IntArray[i] += 48;
            }

            for (int i = 0; i < InStr.Length; i++)
            {
                ByteArray[i] = (byte)IntArray[i];
            }
            return ByteArray;
        }

        /// <summary>
        /// Folds all numBytes nibbles most-significant first, shifting 4 bits between them. A short
        /// InStr is padded with zero nibbles at the low end: "12" with numBytes 4 gives 0x1200.
        /// More than 16 nibbles overflow the 64-bit value.
        /// </summary>
        public Int64 ConvertStringToInt64(string InStr, int numBytes)
        {
            int[] IntArray = new int[numBytes];
            string[] hexDigits = new string[numBytes];
            Int64 TempInt = 0;
            for (int i = 0; i < InStr.Length; i++)
            {
                hexDigits[i] = InStr[i].ToString();
                IntArray[i] = int.Parse(hexDigits[i], NumberStyles.HexNumber);
            }

            TempInt = 0;
            for (int i = 0; i < IntArray.Length; i++)
            {
                TempInt += System.Convert.ToInt16(IntArray[i]);
                if (i != (IntArray.Length - 1))
                {
                    TempInt = TempInt << 4;
                }
            }
            return TempInt;
        }

        /// <summary>
        /// For each byte of 48 or more, subtracts 48 and appends the result in hex; lower bytes are
        /// dropped. Letters come out lowercase (58 gives "a"), and values above 15 give two digits
        /// (100 gives "34").
        /// </summary>
        public bool ConvertByteArrayToAsciiString(byte[] ByteArrayIn, int StrLength, out string StringOut)
        {
            string[] ValueArray = new string[StrLength];
            StringOut = "";
            for (int Index = 0; Index < StrLength; Index++)
            {
                if ((ByteArrayIn != null) && (ByteArrayIn.Length > Index))
                {
                    if (System.Convert.ToByte(ByteArrayIn[Index]) >= 48)
                    {
                        ValueArray[Index] = System.Convert.ToString((byte)(System.Convert.ToByte(ByteArrayIn[Index]) - 48), 16);
                        ValueArray[Index].ToUpper();
                        StringOut = StringOut + ValueArray[Index];
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Writes each byte as two uppercase hex digits, high nibble first, so 0x2F gives "2F". A
        /// null array gives an empty string.
        /// </summary>
        public bool ConvertByteArrayToHexString(byte[] ByteArrayIn, int StrLength, out string StringOut)
        {
            string[] ValueArray = new string[2];
            StringOut = "";

            for (int Index = 0; Index < StrLength; Index++)
            {
                if ((ByteArrayIn != null) && (ByteArrayIn.Length > Index))
                {
                    byte UpperNibble;
                    byte LowerNibble;

                    UpperNibble = System.Convert.ToByte(ByteArrayIn[Index]);
                    LowerNibble = System.Convert.ToByte((UpperNibble & 0x0F));
                    UpperNibble = System.Convert.ToByte((UpperNibble & 0xF0) >> 4);

                    ValueArray[0] = System.Convert.ToString(LowerNibble, 16);
                    ValueArray[1] = System.Convert.ToString(UpperNibble, 16);

                    StringOut = StringOut + ValueArray[1].ToUpper() + ValueArray[0].ToUpper();
                }
            }
            return true;
        }

        /// <summary>
        /// Appends bytes of 48 or more as characters and uppercases the result, dropping lower
        /// codes such as spaces. ValueArray has 12 slots, so such a byte at index 12 or beyond
        /// throws.
        /// </summary>
        public bool ConvertAsciiByteArrayToAlphaNumericString(byte[] ByteArrayIn, int StrLength, out string StringOut)
        {
            char[] ValueArray = new char[12];
            StringOut = "";
            for (int Index = 0; Index < StrLength; Index++)
            {
                if ((ByteArrayIn != null) && (ByteArrayIn.Length > Index))
                {
                    if (ByteArrayIn[Index] >= 48)
                    {
                        ValueArray[Index] = System.Convert.ToChar(ByteArrayIn[Index]);
                        StringOut = StringOut + ValueArray[Index];
                        StringOut = StringOut.ToUpper();
                    }
                }
            }
            return true;
        }

		/// <summary>
		/// Opens the file with FileMode.Open and returns the MD5 of its contents as 32 uppercase
		/// hex characters.
		/// </summary>
		public bool GetFileChecksum(string filename, out string strChecksum)
		{
			if(!File.Exists(filename))
			{
				strChecksum = "";
				return false;
			}

			FileStream fs = new FileStream(filename, FileMode.Open);

			MD5CryptoServiceProvider cryptoServiceProvider	= new MD5CryptoServiceProvider();
			StringBuilder stringBuilder						= new StringBuilder(32);
			foreach ( byte b in cryptoServiceProvider.ComputeHash(fs) )
				stringBuilder.Append(b.ToString("X2"));

			fs.Close();
			strChecksum = stringBuilder.ToString().ToUpper();
			return true;
		}

		/// <summary>
		/// Returns 0 if the pattern matches anywhere in input and -1 otherwise. A whole-string
		/// check needs anchors in Regex_format.
		/// </summary>
		public int Check_Format(string input, string Regex_format)
		{
			if (Regex.IsMatch(input, Regex_format))
				return 0;
			else
				return -1;
		}
	}
}
