/*
 * Static helpers that convert between bytes and text: hex strings in several layouts, ASCII hex
 * digit bytes, UTF-8 strings, MAC and Bluetooth addresses, IPv4 and IPv6 address strings, Wi-Fi
 * channels and frequencies, file names, lists and h:m:s times. Most conversions come in pairs that
 * invert each other. Each single-argument byte-array overload maps a null array to an empty result
 * and forwards to its length-taking overload. The subnet helpers build on each other:
 * ReturnBroadcastIpAddress derives a classful mask through ReturnSubnetmask and ReturnFirtsOctet,
 * while GetSubnetIp and ReturnPrefixLength convert between a prefix length and a dotted mask.
 */
using System;
using System.Collections;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace CSTCore.Utils
{
    public static class Conversions
    {
        /// <summary>
        /// Always two uppercase digits with a leading zero, e.g. 10 gives "0A".
        /// </summary>
        public static string ByteToHexString(byte b)
        {
            return b.ToString("X2");
        }

        /// <summary>
        /// Accepts one or two hex digits in either case, e.g. "f" gives 15; empty or longer input
        /// throws before parsing.
        /// </summary>
        public static byte HexStringToByte(string s)
        {
            if (s.Length < 1 || s.Length > 2)
            {
                throw new Exception("Invalid string length");
            }
            return Convert.ToByte(s, 16);
        }

        public static string ByteArrayToHexString(byte[] byteArray)
        {
            if (byteArray == null)
            {
                return "";
            }
            return ByteArrayToHexString(byteArray, byteArray.Length);
        }

        /// <summary>
        /// Parses consecutive digit pairs with no separators, e.g. "0A1B" gives {0x0A, 0x1B}. An
        /// odd length throws, and "" gives an empty array.
        /// </summary>
        public static byte[] HexStringToByteArray(string s)
        {
            if (s.Length % 2 != 0)
            {
                throw new Exception("Invalid string length");
            }
            byte[] ba = new byte[s.Length / 2];
            for (int i = 0, j = 0; i < s.Length; i += 2, j++)
            {
                ba[j] = Convert.ToByte(s.Substring(i, 2), 16);
            }
            return ba;
        }

        /// <summary>
        /// Two uppercase digits per byte with no separator; length 0 gives "". A length larger than
        /// the array makes the indexing throw IndexOutOfRangeException.
        /// </summary>
        public static string ByteArrayToHexString(byte[] byteArray, int length)
        {
            if (byteArray == null)
            {
                return "";
            }
            StringBuilder hex = new StringBuilder();
            for(int i = 0; i < length; i++)
            {
                hex.Append(ByteToHexString(byteArray[i]));
            }
            return hex.ToString().TrimEnd();
        }

        public static string ByteArrayTo0xHexString(byte[] byteArray)
        {
            if (byteArray == null)
            {
                return "";
            }
            return ByteArrayTo0xHexString(byteArray, byteArray.Length);
        }

        /// <summary>
        /// Each byte becomes "0xNN " and the last space is trimmed, e.g. {0x0A, 0xFF} gives "0x0A
        /// 0xFF".
        /// </summary>
        public static string ByteArrayTo0xHexString(byte[] byteArray, int length)
        {
            if (byteArray == null)
            {
                return "";
            }
            StringBuilder hex = new StringBuilder();
            for (int i = 0; i < length; i++)
            {
                hex.Append("0x" + ByteToHexString(byteArray[i]) + " ");
            }
            return hex.ToString().TrimEnd();
        }

        public static string ByteArrayToSpacedHexString(byte[] byteArray)
        {
            if (byteArray == null)
            {
                return "";
            }
            return ByteArrayToSpacedHexString(byteArray, byteArray.Length);
        }

        /// <summary>
        /// Same layout without the 0x prefix, e.g. {0x0A, 0xFF} gives "0A FF".
        /// </summary>
        public static string ByteArrayToSpacedHexString(byte[] byteArray, int length)
        {
            if (byteArray == null)
            {
                return "";
            }
            StringBuilder hex = new StringBuilder();
            for (int i = 0; i < length; i++)
            {
                hex.Append(ByteToHexString(byteArray[i]) + " ");
            }
            return hex.ToString().TrimEnd();
        }

        /// <summary>
        /// Lists the four bytes in the order BitConverter returns them, which is the machine's byte
        /// order. On a little-endian machine 0x12345678 gives " 0x78 0x56 0x34 0x12", leading space
        /// included.
        /// </summary>
        public static string IntToHexString(int value)
        {
            byte[] aBytes = (BitConverter.GetBytes(value));
            StringBuilder str = new StringBuilder();
            for (int i = 0; i < aBytes.Length; i++)
            {
                str.Append(" ");
                str.Append("0x" + aBytes[i].ToString("X2"));
            }
            return str.ToString();

        }

        /// <summary>
        /// Returns the ASCII codes of the byte's two uppercase hex digits, high nibble first.
        /// Values 0 to 9 are OR'ed with 0x30, and 10 to 15 get 0x37 added so that 10 lands on 0x41;
        /// e.g. 0x3C gives {0x33, 0x43}, the text "3C".
        /// </summary>
        public static byte[] ByteToHexAsciiByteArray(byte b)
        {
            byte[] hexAscii = new byte[2];
            byte leftNibble = (byte)((b & 0xf0) >> 4);
            byte rightNibble = (byte)(b & 0x0F);
            if (leftNibble >= 0 && leftNibble <= 9)
            {
                hexAscii[0] = (byte)(leftNibble | 0x30);
            }
            else
            {
                hexAscii[0] = (byte)(leftNibble + 0x37);
            }
            if (rightNibble >= 0 && rightNibble <= 9)
            {
                hexAscii[1] = (byte)(rightNibble | 0x30);
            }
            else
            {
                hexAscii[1] = (byte)(rightNibble + 0x37);
            }
            return hexAscii;
        }

        public static byte[] ByteArrayToHexAsciiByteArray(byte[] byteArray)
        {
            if (byteArray == null)
            {
                return new byte[0];
            }
            return ByteArrayToHexAsciiByteArray(byteArray, byteArray.Length);
        }

        public static byte[] ByteArrayToHexAsciiByteArray(byte[] byteArray, int length)
        {
            if (byteArray == null)
            {
                return new byte[0];
            }
            // The output is twice as long as the input; byte i fills positions 2i and 2i+1.
            byte[] hexAscii = new byte[length * 2];
            for (int i = 0; i < length; i++)
            {
                byte[] bytes = ByteToHexAsciiByteArray(byteArray[i]);
                hexAscii[i * 2] = bytes[0];
                hexAscii[i * 2 + 1] = bytes[1];
            }
            return hexAscii;
        }

        /// <summary>
        /// Inverse of ByteToHexAsciiByteArray that also accepts lowercase. '0' to '9' keep their
        /// low nibble, and both 'A' (0x41) minus 0x37 and 'a' (0x61) minus 0x57 give 10; e.g. '3'
        /// and 'c' give 0x3C. Any other byte throws, and the message shows its numeric value.
        /// </summary>
        public static byte HexAsciiBytesToByte(byte leftNibble, byte rightNibble)
        {
            if (leftNibble >= '0' && leftNibble <= '9')
            {
                leftNibble &= 0x0F;
            }
            else if (leftNibble >= 'A' && leftNibble <= 'F')
            {
                leftNibble -= 0x37;
            }
            else if (leftNibble >= 'a' && leftNibble <= 'f')
            {
                leftNibble -= 0x57;
            }
            else
            {
                throw new Exception("Invalid byte: " + leftNibble);
            }
            if (rightNibble >= '0' && rightNibble <= '9')
            {
                rightNibble &= 0x0F;
            }
            else if (rightNibble >= 'A' && rightNibble <= 'F')
            {
                rightNibble -= 0x37;
            }
            else if (rightNibble >= 'a' && rightNibble <= 'f')
            {
                rightNibble -= 0x57;
            }
            else
            {
                throw new Exception("Invalid byte: " + rightNibble);
            }
            return (byte)((leftNibble << 4) | rightNibble);
        }

        public static byte[] HexAsciiByteArrayToByteArray(byte[] hexAsciiByteArray)
        {
            if (hexAsciiByteArray == null)
            {
                return new byte[0];
            }
            return HexAsciiByteArrayToByteArray(hexAsciiByteArray, hexAsciiByteArray.Length);
        }

        public static byte[] HexAsciiByteArrayToByteArray(byte[] hexAsciiByteArray, int length)
        {
            if (hexAsciiByteArray == null)
            {
                return new byte[0];
            }
            // Digits are consumed in pairs, so an odd count is rejected before any byte is built.
            if(length % 2 != 0)
            {
                throw new Exception("Invalid length: " + length);
            }
            byte[] byteArray = new byte[length / 2];
            for (int i = 0; i < length; i += 2)
            {
                byteArray[i / 2] = HexAsciiBytesToByte(hexAsciiByteArray[i], hexAsciiByteArray[i + 1]);
            }
            return byteArray;
        }

        /// <summary>
        /// Decodes UTF-8 and cuts at the first NUL, so a zero-padded buffer "AB\0\0" gives "AB";
        /// anything after the first NUL is dropped even if it is non-zero.
        /// </summary>
        public static string ByteArrayToString(byte[] byteArray)
        {
            string s = System.Text.Encoding.UTF8.GetString(byteArray);
            if (s.Contains("\0"))
            {
                int index = s.IndexOf("\0");
                s = s.Remove(index, s.Length - index);
            }
            return s;
        }

        public static byte[] StringToByteArray(string s)
        {
            return System.Text.Encoding.UTF8.GetBytes(s);
        }

        /// <summary>
        /// Bytes 32 to 126 come back as themselves; control bytes and bytes above 126 become '.'.
        /// </summary>
        public static char ByteToPrintableChar(byte b)
        {
            if(b < 32)
            {
                return '.';
            }
            if(b > 126)
            {
                return '.';
            }
            return (char)b;
        }

        /// <summary>
        /// Expects exactly six colon-separated hex octets such as "00:1A:2B:3C:4D:5E". Empty parts
        /// are dropped before counting, so "00::1A:2B:3C:4D:5E" still parses. A wrong count, a bad
        /// octet or a null input is rethrown as one exception naming the input, without the
        /// original as inner exception.
        /// </summary>
        public static byte[] MacIdStringToByteArray(string macIdString)
        {
            byte[] ba = new byte[6];
            try
            {
                string[] octets = macIdString.Split(new Char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                if (octets.Length != 6)
                {
                    throw new Exception();
                }
                for (int i = 0; i < 6; i++)
                {
                    ba[i] = Convert.ToByte(octets[i], 16);
                }
            }
            catch (Exception)
            {
                throw new Exception(String.Format("Error converting MAC ID string {0} to a byte array", macIdString));
            }
            return ba;
        }

        /// <summary>
        /// Writes uppercase, colon-separated octets, e.g. "00:1A:2B:3C:4D:5E". A wrong length or a
        /// null array ends in the catch; for null, ByteArrayTo0xHexString returns "", so the
        /// message shows an empty array.
        /// </summary>
        public static string ByteArrayToMacIdString(byte[] ba)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                if (ba.Length != 6)
                {
                    throw new Exception();
                }
                for (int i = 0; i < 6; i++)
                {
                    if(i > 0)
                    {
                        sb.Append(":");
                    }
                    sb.Append(ba[i].ToString("X2"));
                }
            }
            catch (Exception)
            {
                throw new Exception(String.Format("Error converting byte array {0} to a MAC ID string", ByteArrayTo0xHexString(ba)));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Same parsing and error rules as MacIdStringToByteArray; only the message text differs.
        /// </summary>
        public static byte[] BdAddrStringToByteArray(string bdAddrString)
        {
            byte[] ba = new byte[6];
            try
            {
                string[] octets = bdAddrString.Split(new Char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                if (octets.Length != 6)
                {
                    throw new Exception();
                }
                for (int i = 0; i < 6; i++)
                {
                    ba[i] = Convert.ToByte(octets[i], 16);
                }
            }
            catch (Exception)
            {
                throw new Exception(String.Format("Error converting BD Addr string {0} to a byte array", bdAddrString));
            }
            return ba;
        }

        /// <summary>
        /// Same formatting and error handling as ByteArrayToMacIdString.
        /// </summary>
        public static string ByteArrayToBdAddrString(byte[] ba)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                if (ba.Length != 6)
                {
                    throw new Exception();
                }
                for (int i = 0; i < 6; i++)
                {
                    if (i > 0)
                    {
                        sb.Append(":");
                    }
                    sb.Append(ba[i].ToString("X2"));
                }
            }
            catch (Exception)
            {
                throw new Exception(String.Format("Error converting byte array {0} to a BD Addr string", ByteArrayTo0xHexString(ba)));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Parses four dot-separated decimal octets. A value above 255 makes Convert.ToByte throw,
        /// and that error, like a wrong count, is rethrown with the input in the message.
        /// </summary>
        public static byte[] IpAddressStringToByteArray(string ipAddressString)
        {
            byte[] ba = new byte[4];
            try
            {
                string[] octets = ipAddressString.Split(new Char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                if (octets.Length != 4)
                {
                    throw new Exception();
                }
                for (int i = 0; i < 4; i++)
                {
                    ba[i] = Convert.ToByte(octets[i]);
                }
            }
            catch (Exception)
            {
                throw new Exception(String.Format("Error converting IP Address string {0} to a byte array", ipAddressString));
            }
            return ba;
        }

        public static string ByteArrayToIpAddressString(byte[] ba)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                if (ba.Length != 4)
                {
                    throw new Exception();
                }
                for (int i = 0; i < 4; i++)
                {
                    if (i > 0)
                    {
                        sb.Append(".");
                    }
                    sb.Append(ba[i].ToString());
                }
            }
            catch (Exception)
            {
                throw new Exception(String.Format("Error converting byte array {0} to an IP Address string", ByteArrayTo0xHexString(ba)));
            }
            return sb.ToString();
        }
        
        public static string ReturnBroadcastIpAddress(string ipaddress)
        {
        	string subnetip=ReturnSubnetmask(ipaddress);
        	
        	string[] ipaddressbuff=ipaddress.ToString().Split('.');
    		
    		string[] subnetbuff=subnetip.ToString().Split('.');
    		
    		string broadcastip=string.Empty;
    		
    		ArrayList networkaddressbuff=new ArrayList();
    		
    		for(int i=0;i<4;i++)
    		{
    			int ipv4buff=Int32.Parse(ipaddressbuff[i])|(Int32.Parse(subnetbuff[i]) ^ 255);
    			
    			networkaddressbuff.Add(ipv4buff.ToString());
    		}
    		broadcastip=networkaddressbuff[0]+"."+networkaddressbuff[1]+"."+networkaddressbuff[2]+"."+networkaddressbuff[3];
    		
    		return broadcastip; 
        }
        
		public static string ReturnSubnetmask(string ipaddress)
		{
			uint octetfirst=ReturnFirtsOctet(ipaddress);
			if(octetfirst>=0 && octetfirst<=127)
			{
				return "255.0.0.0";
			}
			else if(octetfirst>=128 && octetfirst<=191)
			{
				return "255.255.0.0";
			}
			else if(octetfirst>=192 && octetfirst<=223)
			{
				return "255.255.255.0";
			}
			else return "0.0.0.0";
				
		}
		
		/// <summary>
		/// IPAddress.Parse throws FormatException on text that is not an address; for IPv6 the
		/// first of the 16 bytes is returned.
		/// </summary>
		public static uint ReturnFirtsOctet(string ipAddress)
		{
			System.Net.IPAddress IpAdd = System.Net.IPAddress.Parse(ipAddress);
			byte[] bytes = IpAdd.GetAddressBytes();
			
			uint FirstOctet = (uint)(bytes[0]);
			
			return FirstOctet;
		}
		
		public static uint ReturnPrefixLength(string subnetMask)
		{
        	uint cidrPrefix = 0; // accumulator for CIDR Prefix
        foreach (string octet in subnetMask.Split('.'))
        {
            byte bits = byte.Parse(octet);
            while (bits != 0)
            {
                cidrPrefix += (uint)(bits & 1); // + 0 or 1
                bits >>= 1; // next bit
            }
        }    
          
        return cidrPrefix;
		}
		
		public static string GetNetworkAddress(string ipaddress,string subnetMask)
		{
			string[] ipaddressbuff=ipaddress.ToString().Split('.');
			
			string[] subnetmaskbuff=subnetMask.ToString().Split('.');
			string networkaddress=string.Empty;
			
			ArrayList networkaddressbuff=new ArrayList();
			
			for(int i=0;i<4;i++)
			{
				int networkformat=Int32.Parse(ipaddressbuff[i]) & Int32.Parse(subnetmaskbuff[i]);
				
				networkaddressbuff.Add(networkformat.ToString());
			}
			
			networkaddress=networkaddressbuff[0]+"."+networkaddressbuff[1]+"."+networkaddressbuff[2]+"."+networkaddressbuff[3];
			
			return networkaddress;
		}
        
        public static string GetSubnetIp(int prefix)
        {
        	string subnetip="";
        	int octettotal=4;
        	for(int i=0;i<octettotal;i++)
        	{
        		if(prefix>=8)
        		{
        			subnetip+="255.";
        		}
        		else if(prefix<=0)
        		{
        			subnetip+="0.";
        		}
        		else
        		{
        			byte binaryoctet=255;
        			binaryoctet= (byte)(binaryoctet<<(8-prefix));
        			subnetip+=binaryoctet.ToString() +".";
        		}
        		prefix-=8;
        	}
        	return subnetip.Substring(0, subnetip.Length-1);
        }
        
		/// <summary>
		/// Writes all 16 bytes as eight groups of four lowercase hex digits with no :: shortening,
		/// e.g. ::1 gives 0000:0000:0000:0000:0000:0000:0000:0001. An IPv4 address parses to only 4
		/// bytes, so the loop runs past the end and throws.
		/// </summary>
		public static string GetExpandedIpv6Address(string ipaddress)
		{
		    // Parse the string to IPAddress type
		    System.Net.IPAddress IpAdd = System.Net.IPAddress.Parse(ipaddress);
		
		    // Take the byte array
		    byte[] bytes = IpAdd.GetAddressBytes();
		
		    // String buffer
		    StringBuilder buffer = new StringBuilder();
		
		    // Loop over the byte array using the step of 2
		    for (int i = 0; i < 16; i += 2)
		    {
		        // Append the value of two bytes to a buffer with colon and format as hex
		        buffer.AppendFormat("{0:x2}{1:x2}:", bytes[i], bytes[i + 1]);
		    }
		
		    // Cut the last character off
		    buffer.Length--;
		
		    //  Return nicely formatted IPv6 address
		    return buffer.ToString();

		}
        
        public static string IpAddressStringToBinary(string ipaddress)
        {
        	string space=".";
        	string[] items=ipaddress.Split('.');
        	 return String.Join(space,items.Select(x=>Convert.ToString(int.Parse(x),2).PadLeft(8,'0')).ToArray());
        }
        
		public static string MulticastIpAddressToMacAddress(string ipaddress)
		{
		  string binary=string.Join("",IpAddressStringToBinary(ipaddress).Split('.'));
		  //Take the last 23 bits
		  string substr=(binary.Substring(Math.Max(0,binary.Length-24)));
		  
		  //Make it 24bits and convert it into hexadecimal
		  string preResult="";
		  string finalhex="";
		  // Each group is below 16, so ToString("X") yields one uppercase digit and finalhex ends
		  // with six digits, split into three octets below.
		  for(int i=0;i<substr.Length;i+=4)
		  {
		  	string result=substr.Substring(i,4);
		  	preResult="";
		  	
		  	if(i==0)
		  	{
		  	  string substr2=result.Substring(Math.Max(0,result.Length-3));
		  	  int rslt=Convert.ToInt32(substr2,2);
		  	  preResult=rslt.ToString("X");
		  	  
		  	}
		  	else
		  	{
		  	 int rslt1=Convert.ToInt32(result,2);
		  	 preResult=rslt1.ToString("X");
		  	}
		  	finalhex+=preResult;
		  }
		  string macaddress="";
		  for(int i=0;i<finalhex.Length;i+=2)
		  {
		  	string hextomac=finalhex.Substring(i,2);
		  	macaddress+=hextomac+":";
		  }
		  macaddress=macaddress.TrimEnd(':');
		  
		  // The fixed three-octet prefix goes in front of the three octets taken from the address.
		  macaddress="01:00:5E:"+macaddress;
		  
		  return macaddress;
		}
        
        /// <summary>
        /// 2412 to 2462 MHz map to channels 1 to 11 as (freq - 2407) / 5, e.g. 2437 gives 6. 5180
        /// to 5825 MHz map to 36 to 165, e.g. 5825 gives 645 / 5 + 36 = 165. Integer division
        /// truncates off-grid values, and any other frequency, including 2472 and 2484, returns 0.
        /// </summary>
        public static int FreqToChannelID(int freq)
        {
        	int channelId = 0;
        	//Ref: IEEE Std 802.11-2012, Table 17-2 (Definition of channel spacing, center frequencies and regulatory classes)
        	if(freq >= 2412 && freq <= 2462) //Channels for 2.4GHz
        	{
        		channelId = (freq-2407)/5;
        	}
        	else if(freq >= 5180 && freq <= 5825) //Channels for 5GHz
        	{
        		channelId = ((freq-5180)/5)+36;
        	}
        	return channelId;
        }
        
        /// <summary>
        /// Channels 1 to 13 give ch * 5 + 2407, channel 14 gives 2484, and 36 to 165 give (ch - 34)
        /// * 5 + 5170, e.g. 36 gives 5180. Any other channel returns 0. Channels 12 to 14 have
        /// frequencies for which FreqToChannelID returns 0.
        /// </summary>
        public static int ChannelToFrequency(int ch)
        {
            int freq = 0;
            //Ref: IEEE Std 802.11-2012, Table 17-2 (Definition of channel spacing, center frequencies and regulatory classes)
            if (ch >= 1 && ch <= 13) //Channels for 2.4GHz
            {
                freq = ch*5 + 2407;
            }
            else if (ch == 14) //Channel for 2.4GHz
            {
                freq = 2484;
            }
            else if ((ch >= 36) && (ch <= 165)) //Channels for 5GHz
            {
                freq = (((ch - 34) * 5) + 5170);
            }

            return freq;
        }

        /// <summary>
        /// Invalid characters come from the running platform's path and file-name sets and become
        /// '_'. Runs of underscores then collapse, and spaces are converted last. So "a//b" becomes
        /// "a_b", while "a  b" becomes "a__b".
        /// </summary>
        public static string StringToValidFolderOrFileName(string s)
        {
            foreach (char c in System.IO.Path.GetInvalidPathChars())
            {
                s = s.Replace(c, '_');
            }
            foreach(char c in System.IO.Path.GetInvalidFileNameChars())
            {
                s = s.Replace(c, '_');
            }
            while(s.Contains("__"))
            {
                s = s.Replace("__", "_");
            }
            s = s.Replace(" ", "_");
            return s;
        }

        /// <summary>
        /// One line per element using its ToString, with a line break after the last as well; an
        /// empty list gives "".
        /// </summary>
        public static string ListToString(IList list)
        {
            StringBuilder sb = new StringBuilder();
            foreach(object o in list)
            {
                sb.AppendLine(o.ToString());
            }
            return sb.ToString();
        }

        /// <summary>
        /// Accepts "s", "m:s" or "h:m:s", e.g. "1:30" gives 1 minute 30 seconds. Parts go through
        /// Convert.ToInt16, so a part outside the short range throws OverflowException. Seconds and
        /// minutes must be 0 to 59, hours must not be negative, and any other part count throws.
        /// </summary>
        public static TimeSpan StringToTimespan(string s)
        {
            string[] fields = TextParsing.SplitStringIntoFields(s, ':', StringSplitOptions.RemoveEmptyEntries);
            int seconds = 0;
            int minutes = 0;
            int hours = 0;
            if (fields.Length == 1)
            {
                seconds = Convert.ToInt16(fields[0]);
            }
            else if (fields.Length == 2)
            {
                seconds = Convert.ToInt16(fields[1]);
                minutes = Convert.ToInt16(fields[0]);
            }
            else if (fields.Length == 3)
            {
                seconds = Convert.ToInt16(fields[2]);
                minutes = Convert.ToInt16(fields[1]);
                hours = Convert.ToInt16(fields[0]);
            }
            else
            {
                throw new Exception("Invalid number of fields: " + fields.ToString());
            }
            if (seconds < 0 || seconds > 59)
            {
                throw new Exception("Invalid seconds: " + seconds.ToString());
            }
            if (minutes < 0 || minutes > 59)
            {
                throw new Exception("Invalid minutes: " + minutes.ToString());
            }
            if (hours < 0)
            {
                throw new Exception("Invalid hours: " + hours.ToString());
            }
            TimeSpan ts = new TimeSpan(hours, minutes, seconds);
            return ts;
        }
    }
}
