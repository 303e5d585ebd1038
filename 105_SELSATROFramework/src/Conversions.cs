/*
 * Static helpers that convert between bytes and their text forms: two-digit uppercase hex strings
 * with or without spaces or 0x prefixes, hex ASCII byte arrays, UTF-8 text, prefixed numeric
 * strings, printable ASCII, and integers packed from up to four bytes. It also splits byte arrays
 * into fixed-size chunks, round-trips objects through BinaryFormatter, and escapes or unescapes
 * the five XML special characters using two lookup maps filled once by the static constructor.
 * Most array methods come in pairs in which the one-argument form passes the full array length to
 * the length-taking form, and the hex and hex-ASCII pairs return an empty string or array for null
 * input.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;

namespace SELSATRO.Framework {
  public static class Conversions {
    /// <summary>
    /// Maps each raw character to its entity reference; used by StringToXmlEscapedString.
    /// </summary>
    private static Dictionary<string, string> xmlStringToEscapeMap = new Dictionary<string, string>();
    /// <summary>
    /// Maps each entity reference back to its raw character, the inverse of the map above; used by
    /// XmlEscapedStringToString.
    /// </summary>
    private static Dictionary<string, string> xmlEscapeToStringMap = new Dictionary<string, string>();

    static Conversions() {
      xmlStringToEscapeMap.Add("&", "&amp;");
      xmlStringToEscapeMap.Add("\"", "&quot;");
      xmlStringToEscapeMap.Add("'", "&apos;");
      xmlStringToEscapeMap.Add("<", "&lt;");
      xmlStringToEscapeMap.Add(">", "&gt;");

      xmlEscapeToStringMap.Add("&amp;", "&");
      xmlEscapeToStringMap.Add("&quot;", "\"");
      xmlEscapeToStringMap.Add("&apos;", "'");
      xmlEscapeToStringMap.Add("&lt;", "<");
      xmlEscapeToStringMap.Add("&gt;", ">");
    }

    public static string ByteToHexString(byte b) {
      // X2 gives two uppercase digits with a leading zero, so 0x0A becomes "0A" and every byte
      // maps to exactly two characters.
      return b.ToString("X2");
    }

    public static byte HexStringToByte(string s) {
      // Rejects an empty string or one longer than two digits before parsing; a non-hex digit
      // still fails inside Convert.ToByte with a FormatException.
      if (s.Length < 1 || s.Length > 2) {
        throw new Exception("Invalid string length");
      } else {
        return Convert.ToByte(s, 16);
      }
    }

    public static uint HexStringToUint(string s) {
      // Up to eight hex digits fit in a uint, so "FFFFFFFF" gives 4294967295; a ninth digit is
      // rejected here rather than overflowing.
      if (s.Length < 1 || s.Length > 8) {
        throw new Exception("Invalid string length");
      } else {
        return Convert.ToUInt32(s, 16);
      }
    }

    public static string ByteArrayToHexString(byte[] byteArray) {
      if (byteArray == null) {
        return "";
      }
      return ByteArrayToHexString(byteArray, byteArray.Length);
    }

    // Opposite of ByteArrayToHexString but space unsafe
    public static byte[] HexStringToByteArray(string s) {
      // Each byte takes exactly two characters and spaces are not skipped, so an odd length cannot
      // be split and the output of ByteArrayToSpacedHexString cannot be parsed here.
      if (s.Length % 2 != 0) {
        throw new Exception("Invalid string length");
      }
      byte[] ba = new byte[s.Length / 2];
      // i walks the string two characters at a time while j fills the output, so "0AFF" gives
      // {0x0A, 0xFF}.
      for (int i = 0, j = 0; i < s.Length; i += 2, j++) {
        ba[j] = Convert.ToByte(s.Substring(i, 2), 16);
      }
      return ba;
    }

    public static string ByteArrayToHexString(byte[] byteArray, int length) {
      if (byteArray == null) {
        return "";
      }
      StringBuilder byteList = new StringBuilder();
      // length may be shorter than the array to convert only a prefix; a length beyond the array
      // throws IndexOutOfRangeException. {0x0A, 0xFF} gives "0AFF".
      for (int i = 0; i < length; i++) {
        byteList.Append(ByteToHexString(byteArray[i]));
      }

      // Get rid of trailing whitespace
      return byteList.ToString().TrimEnd();
    }

    public static string ByteArrayTo0xHexString(byte[] byteArray, bool singlePrefix = false) {
      if (byteArray == null) {
        return "";
      }
      return ByteArrayTo0xHexString(byteArray, byteArray.Length, singlePrefix);
    }

    public static string ByteArrayTo0xHexString(byte[] byteArray, int length, bool singlePrefix = false) {
      if (byteArray == null) {
        return "";
      }
      StringBuilder byteList = new StringBuilder();
      string prefix = "0x";
      string postfix = " ";
      // With singlePrefix the "0x" is written once and the bytes run together, so {0x01, 0xAB}
      // gives "0x01AB" instead of "0x01 0xAB".
      if (singlePrefix) {
        byteList.Append(prefix);
        prefix = "";
        postfix = "";         // Not really relevant
      }
      for (int i = 0; i < length; i++) {
        byteList.Append(prefix + ByteToHexString(byteArray[i]) + postfix);
      }

      // Get rid of trailing whitespace
      return byteList.ToString().TrimEnd();
    }

    public static string ByteArrayToSpacedHexString(byte[] byteArray) {
      if (byteArray == null) {
        return "";
      }
      return ByteArrayToSpacedHexString(byteArray, byteArray.Length);
    }

    public static string ByteArrayToSpacedHexString(byte[] byteArray, int length) {
      if (byteArray == null) {
        return "";
      }
      StringBuilder byteList = new StringBuilder();
      for (int i = 0; i < length; i++) {
        // Each byte is followed by a space, and TrimEnd drops the last one, so {0x01, 0xAB} gives
        // "01 AB".
        byteList.Append(ByteToHexString(byteArray[i])+" ");
      }

      // Get rid of trailing whitespace
      return byteList.ToString().TrimEnd();
    }

    public static byte[] ByteToHexAsciiByteArray(byte b) {
      byte[] hexAsciiBytes = new byte[2];
      byte hiNibble = (byte)((b & 0xF0) >> 4);
      byte loNibble = (byte)(b & 0x0F);
    
      // A nibble from 0 to 9 is ORed with 0x30 to give '0' to '9', and one from 10 to 15 gets 0x37
      // added to give uppercase 'A' to 'F'. For 0x3C, the high nibble 3 becomes 0x33 ('3') and the
      // low nibble 0x0C becomes 0x43 ('C').
      if (hiNibble >= 0x00 && hiNibble <= 0x09) {
        hexAsciiBytes[0] = (byte)(hiNibble | (byte)0x30);
      } else {
        hexAsciiBytes[0] = (byte)(hiNibble + 0x37);                      
      }
      if (loNibble >= 0x00 && loNibble <= 0x09) {
        hexAsciiBytes[1] = (byte)(loNibble | (byte)0x30);
      } else {
          hexAsciiBytes[1] = (byte)(loNibble + 0x37);
      }
      return hexAsciiBytes;
    }

    public static byte[] ByteArrayToHexAsciiByteArray(byte[] byteArray) {
      if (byteArray == null) {
        return new byte[0];
      }
      return ByteArrayToHexAsciiByteArray(byteArray, byteArray.Length);
    }

    public static byte[] ByteArrayToHexAsciiByteArray(byte[] byteArray, int length) {
      if (byteArray == null) {
        return new byte[0];
      }
      // The output is twice the input length, and each byte's two ASCII digits go high nibble
      // first at i*2 and i*2+1.
      byte[] hexAsciiByteArray = new byte[length*2];
      for (int i = 0; i < length; i++) {
        byte[] hexBytes = ByteToHexAsciiByteArray(byteArray[i]);
        hexAsciiByteArray[i * 2] = hexBytes[0];
        hexAsciiByteArray[i * 2 + 1] = hexBytes[1];        
      }
      return hexAsciiByteArray;
    }

    public static byte HexAsciiBytesToByte(byte leftNibble, byte rightNibble) {
      // Accepts '0' to '9', 'A' to 'F' and 'a' to 'f' for each digit, masking or subtracting to
      // reach 0 to 15, and throws on anything else; ('3', 'c') gives 0x3C.
      if (leftNibble >= 0x30 && leftNibble <= 0x39) {
        leftNibble = (byte)(leftNibble & 0x0F);
      } else if (leftNibble >= 0x41 && leftNibble <= 0x46) {
        leftNibble = (byte)(leftNibble - 0x37);
      } else if (leftNibble >= 0x61 && leftNibble <= 0x66) {
        leftNibble = (byte)(leftNibble - 0x57);        
      } else {
        throw new Exception("Invalid byte: " + leftNibble);
      }
      if (rightNibble >= 0x30 && rightNibble <= 0x39) {
        rightNibble = (byte)(rightNibble & 0x0F);
      } else if (rightNibble >= 0x41 && rightNibble <= 0x46) {
        rightNibble = (byte)(rightNibble - 0x37);
      } else if (rightNibble >= 0x61 && rightNibble <= 0x66) {
        rightNibble = (byte)(rightNibble - 0x57);
      } else {
        throw new Exception("Invalid byte: " + rightNibble);
      }
      return (byte)((leftNibble << 4) | rightNibble);
    }

    public static byte[] HexAsciiByteArrayToByteArray(byte[] hexAsciiByteArray) {
      if (hexAsciiByteArray == null) {
        return new byte[0];
      }
      return HexAsciiByteArrayToByteArray(hexAsciiByteArray, hexAsciiByteArray.Length);
    }
    
    // Opposite of ByteArrayToHexAsciiByteArray
    public static byte[] HexAsciiByteArrayToByteArray(byte[] hexAsciiByteArray, int length) {
      if (hexAsciiByteArray == null) {
        return new byte[0];
      }
      // Every output byte needs two ASCII digits, so an odd length is rejected before any
      // conversion.
      if ((length %2) != 0) {
        throw new Exception("Invalid length: " + length);
      }
      byte[] byteArray = new byte[length/2];
      for (int i = 0; i < length; i+=2) {
        byteArray[i/2] = HexAsciiBytesToByte(hexAsciiByteArray[i], hexAsciiByteArray[i+1]);
      }
      return byteArray;
    }

    public static string ByteArrayToString(byte[] byteArray) {
      return Encoding.UTF8.GetString(byteArray);        
    }

    public static byte[] StringToByteArray(string s) {
      return Encoding.UTF8.GetBytes(s);
    }

    public static int PrefixedStringToInt(string s, int defaultBase = 10) {
      // Only lowercase prefixes are recognised: "0x1F" gives 31 and "0b101" gives 5, while "0X1F"
      // falls through to defaultBase, where base 10 rejects it. defaultBase must be 2, 8, 10 or 16
      // for Convert.ToInt32, and a full eight-digit hex value is read as two's complement, so
      // "0xFFFFFFFF" gives -1.
      if (s.StartsWith("0x")) {
        s = s.Remove(0, 2);
        return Convert.ToInt32(s, 16);
      } else if (s.StartsWith("0o")) {
        s = s.Remove(0, 2);
        return Convert.ToInt32(s, 8);
      } else if (s.StartsWith("0b")) {
        s = s.Remove(0, 2);
        return Convert.ToInt32(s, 2);
      } else {
        return Convert.ToInt32(s, defaultBase);
      }
    }

    public static byte PrefixedStringToByte(string s, int defaultBase = 10) {
      // Uses the same prefix rules as PrefixedStringToInt, but the value must fit 0 to 255: "0xFF"
      // works, while "256" throws OverflowException.
      if (s.StartsWith("0x")) {
        s = s.Remove(0,2);
        return Convert.ToByte(s, 16);
      } else if (s.StartsWith("0o")) {
        s = s.Remove(0,2);
        return Convert.ToByte(s, 8);
      } else if (s.StartsWith("0b")) {
        s = s.Remove(0,2);
        return Convert.ToByte(s, 2);
      } else {
        return Convert.ToByte(s, defaultBase);
      }
    }

    public static List<byte[]> ChunkByteArray(byte[] byteArray, int maxChunkLength) {
      // A chunk length below one could never consume the input, so it is rejected up front.
      if (maxChunkLength < 1) {
        throw new Exception("Invalid max chunk length: " + maxChunkLength);
      }
      List<byte[]> chunkList = new List<byte[]>();
      int nextElementOffset = 0;
      int remainingSpaceInChunk = byteArray.Length;
      int curChunkLength = maxChunkLength;
      // Every chunk is maxChunkLength long except a shorter final one: 10 bytes with
      // maxChunkLength 4 give chunks of 4, 4 and 2, and an empty array gives an empty list.
      while (remainingSpaceInChunk > 0) {
        if (remainingSpaceInChunk < maxChunkLength) {
          curChunkLength = remainingSpaceInChunk;
        }
        byte[] chunk = new byte[curChunkLength];
        Array.Copy(byteArray, nextElementOffset, chunk, 0, curChunkLength);
        chunkList.Add(chunk);
        nextElementOffset += curChunkLength;
        remainingSpaceInChunk -= curChunkLength;
      }
      return chunkList;
    }

    public static string GenericArrayToString<T>(Array array) {
      StringBuilder returnString = new StringBuilder();
      // Each element is cast to T and written on its own line, so the result ends with a newline;
      // an element of another type throws InvalidCastException.
      foreach (T element in array) {
        returnString.AppendLine(element.ToString());
      }
      return returnString.ToString();
    }

    public static byte[] ObjectToByteArray(Object o) {
        if (o == null) {
          return null;
        }
        // BinaryFormatter needs the object's type to be marked serializable, or Serialize throws
        // SerializationException; ByteArrayToObject reverses the process from the returned bytes.
        BinaryFormatter bf = new BinaryFormatter();
        MemoryStream ms = new MemoryStream();
        bf.Serialize(ms, o);
        return ms.ToArray();
    }

    public static Object ByteArrayToObject(byte[] byteArray) {
      if (byteArray == null) {
        return null;
      }
      BinaryFormatter bf = new BinaryFormatter();
      MemoryStream ms = new MemoryStream(byteArray);
      return bf.Deserialize(ms);
    }

    public static char ByteToPrintableChar(byte b) {
      // Only printable ASCII from 0x20 (space) to 0x7E ('~') passes through; control bytes and
      // anything above 0x7E show as '.'.
      if (b < 0x20) {
        return '.';
      } else if (b > 0x7E) {
        return '.';
      }
      return (char)b;
    }

    public static string ByteArrayToPrintableString(byte[] ba) {
      if (ba == null) {
        return "";
      }
      StringBuilder s = new StringBuilder();
      foreach (byte b in ba) {
        s.Append(ByteToPrintableChar(b));
      }
      return s.ToString();
    }

    // Last element of list assumed to be LSB
    public static byte[] UintListToByteArray(List<uint> uintList, int startingElement = 0) {
      List<byte> byteList = new List<byte>();
      for(int i = startingElement; i < uintList.Count; i++) {
        uint val = uintList[i];
        // Elements before startingElement are skipped, and each remaining element must already be
        // a single byte value; anything above 0xFF throws instead of being truncated.
        if (val > 0xFF) {
          throw new Exception("Encountered value greater than 0xFF");
        }
        byteList.Add((byte)(val & 0xFF));
      }
      return byteList.ToArray();
    }

    // Last element of list is LSB
    public static uint UintListToUint(List<uint> uintList, int startingElement = 0, bool elementZeroIsMsb = true) {
      // Packs the selected elements into bytes and then into a uint: {0x12, 0x34} gives 0x1234
      // with elementZeroIsMsb true or 0x3412 with false, and more than four selected elements fail
      // the length check in ByteArrayToUint.
      byte[] bytes = UintListToByteArray(uintList, startingElement);
      return ByteArrayToUint(bytes, 0, bytes.Length, elementZeroIsMsb);
    }

    // Converts &, ", ', <, > into escaped representations of these
    // characters for use in XML
    public static string StringToXmlEscapedString(string s) {
      // "&" is added to the map first, so it is replaced before the others; otherwise the "&"
      // inside "&lt;" etc. would be escaped a second time into "&amp;lt;".
      foreach (string key in xmlStringToEscapeMap.Keys) {          
        s = s.Replace(key, xmlStringToEscapeMap[key]);
      }
      return s;
    }

    // Converts &amp;, &quot;, &apos;, &lt;, &gt into their single character
    // representation
    public static string XmlEscapedStringToString(string s) {
      // "&amp;" is replaced last, so "&amp;lt;" decodes to "&lt;" rather than
      // all the way to "<".
      foreach (string key in xmlEscapeToStringMap.Keys) {          
        if (key != "&amp;") {
          s = s.Replace(key, xmlEscapeToStringMap[key]);
        }
      }
      s = s.Replace("&amp;", xmlEscapeToStringMap["&amp;"]);
      return s;
    }

    // Length is number of elements in array.
    public static uint ByteArrayToUint(byte[] byteArray, int length, bool elementZeroIsMsb) {
      return ByteArrayToUint(byteArray, 0, length, elementZeroIsMsb);
    }

    // Length is number of elements in array.
    public static uint ByteArrayToUint(byte[] byteArray, int start, int length, bool elementZeroIsMsb) {
      // A uint holds at most four bytes, so longer lengths are rejected and a length of zero
      // returns 0; start plus length must stay within the array or indexing throws.
      if (length < 0 || length > 4) {
        throw new Exception("Invalid length: " + length);
      }

      uint ui = 0;
      if (elementZeroIsMsb) {
        // Handle any elements where length is <= 4, in sequence. Fall through
        // intentionally.
        if (length == 0) {
          return ui;
        }
        // MSB-first puts the first byte in the top bits; fewer than four bytes are shifted
        // down so the last byte is the LSB: {0x12, 0x34} gives 0x1234.
        ui |= (((uint)byteArray[start]) << 24);
        if (length == 1) {
          return ui >> 24;
        }
        ui |= (((uint)byteArray[start + 1]) << 16);
        if (length == 2) {
          return ui >> 16;
        }
        ui |= (((uint)byteArray[start + 2]) << 8);
        if (length == 3) {
          return ui >> 8;
        }
        ui |= ((uint)byteArray[start + 3]);
        return ui;
      } else {
        // Handle any elements where length is <= 4, in sequence.  Fall through
        // intentionally.
        if (length == 0) {
          return ui;
        }
        // LSB-first places each later byte eight bits higher with no final shift, so {0x34, 0x12}
        // gives 0x1234.
        ui |= ((uint)byteArray[start]);
        if (length == 1) {
          return ui;
        }
        ui |= (((uint)byteArray[start + 1]) << 8);
        if (length == 2) {
          return ui;
        }
        ui |= (((uint)byteArray[start + 2]) << 16);
        if (length == 3) {
          return ui;
        }
        ui |= (((uint)byteArray[start + 3]) << 24);
        return ui;
      }
    }
  }
}
