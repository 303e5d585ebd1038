using System;
using System.Text;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// IsoEncryptionEnum Info
    /// </summary>
    public static class IsoEncryptionInfo
    {
        /// <summary>
        /// IsoEncryptionEnum value match.
        /// </summary>
        /// <param name="value">IsoEncryption value.</param>
        /// <returns>IsoEncryptionEnum.</returns>
        public static IsoEncryptionEnum ValueToIsoEncryption(uint value)
        {
            // Only 0 and 1 are valid encryption codes; every other value returns
            // InvalidIsoEncryptionValue.
            if (value == 0)
                 return IsoEncryptionEnum.Unencrypted;  //0x0 = Unencrypted

            if (value == 1)
                 return IsoEncryptionEnum.Encrypted;  //0x1 = Encrypted

            // Reached for any value other than 0 or 1, so an unknown code is never treated as
            // Unencrypted.
            return IsoEncryptionEnum.InvalidIsoEncryptionValue;
        }

        /// <summary>
        /// IsoEncryptionEnum as uint value.
        /// </summary>
        /// <param name="enumItem">IsoEncryptionEnum item.</param>
        /// <returns>value.</returns>
        public static uint IsoEncryptionToValue(IsoEncryptionEnum enumItem)
        {
            // Inverse of ValueToIsoEncryption; both must keep 0 as unencrypted and 1 as encrypted.
            if (enumItem == IsoEncryptionEnum.Unencrypted)
                return 0;  //0x0 = Unencrypted

            if (enumItem == IsoEncryptionEnum.Encrypted)
                return 1;  //0x1 = Encrypted

            // UInt32.MaxValue marks an item with no encryption code, such as the invalid item.
            return UInt32.MaxValue;
        }

        /// <summary>
        /// IsoEncryptionEnum to string 
        /// </summary>
        /// <param name="enumItem">IsoEncryptionEnum item.</param>
        /// <returns>string.</returns>
        public static string IsoEncryptionToString(IsoEncryptionEnum enumItem)
        {
            if (enumItem == IsoEncryptionEnum.Unencrypted)
                 return "Unencrypted";  //0x0 = Unencrypted

            if (enumItem == IsoEncryptionEnum.Encrypted)
                 return "Encrypted";  //0x1 = Encrypted

            return "Invalid IsoEncryption Value";
        }

        /// <summary>
        /// IsoEncryptionEnum Descriptive strings.
        /// </summary>
        /// <returns>string.</returns>
        public static string IsoEncryptionToDescription()
        {
            // Kept in step by hand with the two codes and labels above.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(@"0x0 = Unencrypted");
            sb.AppendLine(@"0x1 = Encrypted");
            return sb.ToString();
        }
    }
}
