/*
 * Holds the persisted security mode and the shared password. The password is kept only in its
 * encrypted Base64 form, so serialization writes the ciphertext. The property encrypts on set and
 * decrypts on get.
 */
using System;

namespace RALNOZA.QTMSecurity
{
	/// <summary>
	/// Security Cofiguration information.
	/// </summary>
	[Serializable]
	internal class SecurityConfiguration
	{
		#region Data Members
		private SecurityMode	securityMode;
		private string	password;
		#endregion Data Members
		#region Method and Properties
		internal SecurityMode SecurityMode
		{
			get { return securityMode; }
			set	{ securityMode = value; }
		}
		internal string Password
		{
			get
			{
				try		
				{
					PasswordEncryptor passwordEncryptor = new PasswordEncryptor();
					return passwordEncryptor.Decrypt(password);
				}	
				catch	
				{
				}
				// Returned when decryption fails, including when no password was ever set, because
				// decrypting a null field throws.
				return null;
			}
			set
			{
				try		
				{	
					PasswordEncryptor passwordEncryptor = new PasswordEncryptor();
					// If encryption throws, for example on a null value, the previously stored
					// encrypted password is kept.
					password = passwordEncryptor.Encrypt(value);
				}	
				catch	
				{
				}
			}
		}
		#endregion Methods and Properties
	}
}
