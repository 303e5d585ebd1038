/*
 * Decides whether raw patch bytes are hex text, called String here, or arbitrary Binary data, and
 * keeps both a byte form and a spaced-hex text form. The constructor runs detection once and the
 * getters return those stored forms. Any non-null input ends as Binary or String. Null input
 * leaves the type Unknown, so both getters throw.
 */
using System;
using System.Linq;
using System.Text;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.NFC
{
    public class NFCFirmwarePatchTypeHandler
    {
        public enum PatchType
        {
            Binary  = 0,
            String  = 1,
            Unknown = 2
        }

        private byte[]   data;
        private byte[]   dataAsBinary;
        private string   dataAsString;
        private PatchType patchType = PatchType.Unknown;

        public NFCFirmwarePatchTypeHandler(byte[] data)
        {
            this.data = data;

            DetectTypeAndConvertData();
        }

        public PatchType GetPatchType()
        {
            return patchType;
        }

        public string GetPatchDataAsString()
        {
            if (patchType == PatchType.Binary ||
                patchType == PatchType.String)
            {
                return dataAsString;
            }
            else
            {
                throw new Exception("Can't return data for patch type " + patchType.ToString());
            }
        }

        public byte[] GetPatchDataAsBinary()
        {
            if (patchType == PatchType.Binary ||
                patchType == PatchType.String)
            {
                return dataAsBinary;
            }
            else
            {
                throw new Exception("Can't return data for patch type " + patchType.ToString());
            }
        }

        private void DetectTypeAndConvertData()
        {
            patchType = PatchType.Unknown;

            // With null data the type stays Unknown, and that is what makes both getters throw.
            if (data == null)
            {
                dataAsBinary = null;
                dataAsString = "";
                return;
            }

            string s = Conversions.ByteArrayToString(data).Trim();

            // convert the following raw spaced hex data:
            // 31 30 32 30 30 30 34 39 43 30
            // to the ascii "10200049C0"
            if (s.Contains(" "))
            {
                // RemoveEmptyEntries keeps runs of spaces from producing empty tokens, which would
                // otherwise reach the hex parse and fail it.
                string[] bytes = s.Split(new char[] {' '}, StringSplitOptions.RemoveEmptyEntries);
                // s is rebuilt from normalised tokens, so "a 31" becomes "0A31".
                s = "";

                foreach (string oneByteString in bytes)
                {
                    // Convert.ToByte rejects non-hex tokens such as "ZZ". It also rejects values
                    // above FF, such as "123", which overflows because 0x123 is 291.
                    try
                    {
                        // Here we try and decode any strings that contain invalid data, e.g:
                        //    41 43 52 55 31 32 35 3A 05 E0 C1 1B 00 00 80 40

                        // if it's hex-like, we concatenate it:
                        s += Convert.ToByte(oneByteString, 16).ToString("X2");
                    }
                    catch (Exception ex)
                    {
                        // No, it's not a valid hex-like string.
                        // Treat the entire string as binary patch data.
                        patchType = PatchType.Binary;
                        // The first bad token decides Binary. The partly built s is then left
                        // unused, because the Binary branch works from the original data.
                        break;
                    }
                }
            }

            // Here we try and concatenate what looks like a string, e.g:
            //    31 30 32 30 30 30 34 39 43 30

            byte[] stringBytes = null;

            // This is also reached for unspaced text such as "10200049C0", which never goes
            // through the token loop.
            if (patchType == PatchType.Unknown)
            {
                try
                {
                    stringBytes = Conversions.HexStringToByteArray(s);
                    patchType = PatchType.String;
                }
                catch (Exception ex)
                {
                    // No, it's not a valid hex string.
                    // Treat the entire string as binary
                    patchType = PatchType.Binary;
                }
            }

            // finalize the data:
            if (patchType == PatchType.Binary)
            {
                // Binary keeps the input bytes unchanged, and its text form is their spaced hex.
                dataAsBinary = data;
                dataAsString = Conversions.ByteArrayToSpacedHexString(data);
                return;
            }

            if (patchType == PatchType.String)
            {
                // The byte form here is the decoded hex, not the raw input bytes.
                dataAsBinary = stringBytes;
                StringBuilder sb = new StringBuilder();
                // Splits s into pairs, so "313032" becomes "31 30 32 ".
                for (int i = 0; i < s.Length; i += 2)
                {
                    sb.Append(s.Substring(i, 2));
                    sb.Append(" ");
                }
                // TrimEnd with an empty array trims whitespace, which removes the space added
                // after the last pair.
                dataAsString = sb.ToString().TrimEnd(new char[] { });
            }
        }
    }
}
