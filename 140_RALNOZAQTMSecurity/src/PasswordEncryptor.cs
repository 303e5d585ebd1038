/*
 * Encrypts and decrypts password strings with Rijndael, using key and IV arrays fixed at class
 * level. Encrypt turns the text into UTF-8 bytes, passes them through a CryptoStream into memory,
 * and Base64-encodes the result so it can be stored as a string. Decrypt runs the same steps in
 * reverse. Each instance builds its own encryptor and decryptor transforms in the constructor.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace RALNOZA.QTMSecurity
{
	/// <summary>
	/// Encryption/Decryption of password using AES Encryption.
	/// </summary>
	internal class PasswordEncryptor
	{
		// Customer specific key values
		private static byte[] cryptoKey = {
			0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
			0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
			0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
			0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
		};

		// Customer specific vector values
		private static byte[] initVector = {
			0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
			0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
		};

		private ICryptoTransform passwordEncryptor; 
		private ICryptoTransform passwordDecryptor; 
		private UTF8Encoding encoder;

		// Transforms the given buffer array using a Transform
		private byte[] Transform(byte[] buffer, ICryptoTransform transform)
		{
			MemoryStream stream = new MemoryStream();
			// Disposing the CryptoStream writes the final padded block. The MemoryStream must
			// therefore be read only after the using block ends, or the last block would be
			// missing. MemoryStream.ToArray still works after the stream is closed.
			using (CryptoStream cs = new CryptoStream(stream, transform, CryptoStreamMode.Write))
			{
				cs.Write(buffer, 0, buffer.Length);
			}
			return stream.ToArray();
		}

		// Constructor
		public PasswordEncryptor()
		{
			RijndaelManaged rm = new RijndaelManaged();
			passwordEncryptor = rm.CreateEncryptor(cryptoKey, initVector); 
			passwordDecryptor = rm.CreateDecryptor(cryptoKey, initVector); 
			encoder = new UTF8Encoding();
		}

		// Encrypts the given unencrypted string input parameter
		public string Encrypt(string unencrypted)
		{
			return Convert.ToBase64String(Transform
				(encoder.GetBytes(unencrypted), passwordEncryptor));
		}

		// Decrypts the given encrypted string input parameter
		public string Decrypt(string encrypted)
		{
			// FromBase64String throws on null or non-Base64 input, and a wrong key or corrupt data
			// throws during the decrypt. Callers in SecurityConfiguration catch these.
			return encoder.GetString(Transform(Convert.FromBase64String(
				encrypted), passwordDecryptor));
		}
	}
}
