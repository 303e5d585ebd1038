using System;
using System.Collections.Generic;
using System.Text;

namespace SELSATRO.Framework
{
    /// <summary>
    /// Helper methods for packets.
    /// </summary>
    public static  class PacketHelper
    {
        /// <summary>
        /// Gets the packet of the specified type from the list.
		/// <param name="type">The type of packet to get.</param>
        /// <param name="packets">The list of all packets.</param>
        /// <returns>Packet of specified type</returns>
        /// <exception cref="System.Exception">Packet type not found</exception>
        /// </summary>
        public static PacketBase GetPacketTypeFromList(Type type, List<PacketBase> packets)
        {
            // Returns the first packet whose exact runtime type matches; derived types do not
            // count as a match.
            foreach(PacketBase packet in packets)
            {
                if (packet.GetType() == type)
                {
                    return packet; 
                }
            }
            throw new Exception("Packet type not found: " + type.ToString());
        }

        /// <summary>
        /// Removes a specified packet type from a list.
        /// <param name="type">The type of packet to find.</param>
        /// <param name="packets">The list of all packets.</param>
        /// <exception cref="System.Exception">Packet type not found</exception>
        /// </summary>
        public static void RemoveTypeFromList(Type type, List<PacketBase> packets)
        {
            PacketBase packetFound = null;
            // Every match is visited, so when the type appears more than once the last one is
            // removed and the others remain.
            foreach (PacketBase packet in packets)
            {
                if (packet.GetType() == type)
                {
                    packetFound = packet;
                }
            }

            if (packetFound == null)
            {
                throw new Exception("Packet type not found: " + type.ToString());
            }
            else
            {
                // Removes one packet at most.
                packets.Remove(packetFound);
            }
        }
    }

    /// <summary>
    /// Abstract base class to store information for a packet to be displayed on the UI.
    /// Each packet must have a corresponding derived packet info class.
    /// </summary>
    public abstract class PacketInfoBase
    {
        protected PacketBase packet;

        /// <summary>
        /// Gets the human readable name of the corresponding packet.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public abstract string Name { get; }

        /// <summary>
        /// Gets the display group that the corresponding packet will be placed into.
        /// DO NOT USE THIS TO DIFFERENTIATE PACKETS
        /// </summary>
        /// <value>
        /// The display group.
        /// </value>
        public abstract string DisplayGroup { get; }

        /// <summary>
        /// Gets the field info list for the user interface.
        /// </summary>
        /// <value>
        /// The field info list.
        /// </value>
        public List<PacketFieldInfo> FieldInfoList 
        {
            // Each read builds new deep copies, so editing the returned list or its items does not
            // change this packet info.
            get
            {
                List<PacketFieldInfo> returnValue = new List<PacketFieldInfo>();
                foreach (PacketFieldInfo fieldInfo in fieldInfoList)
                {
                    returnValue.Add(fieldInfo.DeepCopy());
                }
                return returnValue;
            }
        }
        
        protected List<PacketFieldInfo> fieldInfoList = new List<PacketFieldInfo>();		
	
        /// <summary>
        /// Initializes a new instance of the <see cref="PacketInfoBase"/> class.
        /// </summary>
        /// <param name="packet">The packet.</param>
        public PacketInfoBase(PacketBase packet)
        {
            this.packet = packet;
        }

        /// <summary>
        /// Updates the field information from the packet.
        /// </summary>
        public abstract void UpdateFieldInfoFromPacket();

        /// <summary>
        /// Updates the packet from field information.
        /// </summary>
        /// <param name="index">Index of field info.</param>
        /// <param name="value">The value.</param>
        public abstract void UpdatePacketFromFieldInfo(int index, string value);

        /// <summary>
        /// Converts a field's hex string to displayed text.
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="hexString"></param>
        /// <returns></returns>
        public virtual string ConvertFieldHexStringToDisplayedText(string fieldName, string hexString)
        {
            throw new Exception("No hex string to displayed text conversion for field " + fieldName);
        }

        /// <summary>
        /// Converts a field's displayed text to hex string.
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="displayedText"></param>
        /// <returns></returns>
        public virtual string ConvertFieldDisplayedTextToHexString(string fieldName, string displayedText)
        {
            throw new Exception("No displayed text to hex string conversion for field " + fieldName);
        }

        /// <summary>
        /// Formats the value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        protected string FormatValue(uint value, int lengthBits, bool includeSpaces = false)
        {          
            // Round the bit length up to whole bytes, e.g. 12 bits -> 2 bytes -> 4 hex digits; 16
            // bits -> 2 bytes.
            int lengthBytes = (lengthBits % 8 == 0) ? lengthBits / 8 : (lengthBits / 8) + 1;
            // The "X" width is a minimum, not a maximum, so a value too wide for the field prints
            // more digits rather than being cut; the next check catches that.
            string finalString = value.ToString("X" + Convert.ToString(lengthBytes * 2));
            if (finalString.Length > lengthBytes * 2)
            {
                throw new Exception("Value exceeds number of bytes calculated");
            }
            if (includeSpaces)
            {
                for (int i = 1; i < lengthBytes; i++)
                {
                    // Spaces are inserted from the right end, one pair of digits at a time; each
                    // earlier insert adds 3 characters (2 digits + space) behind the cursor, e.g.
                    // "00AB12" -> "00AB 12" -> "00 AB 12".
                    finalString = finalString.Insert(finalString.Length - ((i - 1) * 3) - 2, " ");
                }
            }
            return finalString;
        }

        /// <summary>
        /// Formats the value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        protected string FormatValue(ulong value, int lengthBits, bool includeSpaces = false)
        {                      
            int lengthBytes = (lengthBits % 8 == 0) ? lengthBits / 8 : (lengthBits / 8) + 1;
            string finalString = value.ToString("X" + Convert.ToString(lengthBytes * 2));
            if (finalString.Length > lengthBytes * 2)
            {
                throw new Exception("Value exceeds number of bytes calculated");
            }
            if (includeSpaces)
            {
                for (int i = 1; i < lengthBytes; i++)
                {
                    // Same right-to-left spacing as the uint overload, e.g. 24 bits of 0xAB12
                    // gives "00 AB 12".
                    finalString = finalString.Insert(finalString.Length - ((i - 1) * 3) - 2, " ");
                }
            }            
            return finalString;
        }

        /// <summary>
        /// Formats the value.
        /// </summary>
        /// <param name="valueList">The value list.</param>
        /// <param name="includeSpaces">if set to <c>true</c> [include spaces].</param>
        /// <returns></returns>
        protected string FormatValue(List<uint> valueList, int lengthBits, bool includeSpaces = false)
        {
            StringBuilder valueStringBuilder = new StringBuilder();
            int spaceCount = 0;
            int lengthBytes = (lengthBits % 8 == 0) ? lengthBits / 8 : (lengthBits / 8) + 1; 

            // Left-pad with "00" for each byte the list is short of the field length, e.g. 32 bits
            // with [0xAB, 0x12] gives "0000AB12". Padding bytes never get spaces, so with
            // includeSpaces the result is "0000AB 12".
            for (int i = 0; i < lengthBytes - valueList.Count; i++)
            {
                valueStringBuilder.Append("00");
            }
            foreach (uint value in valueList)
            {
                if (value > 0xFF)
                {
                    throw new Exception("Invalid value in valueList: 0x" + value.ToString("X"));
                }
                valueStringBuilder.Append(value.ToString("X2"));
                if (includeSpaces)
                {
                    valueStringBuilder.Append(" ");
                    spaceCount++;
                }
            }
            // A list longer than the field length fails here, because the loop does not stop at
            // lengthBytes.
            if (valueStringBuilder.Length != (lengthBytes * 2) + spaceCount)
            {
                throw new Exception("Value exceeds number of bytes calculated");
            }
            // TrimEnd drops the trailing space added after the last byte.
            return valueStringBuilder.ToString().TrimEnd();
        }

        /// <summary>
        /// Formats the value.
        /// </summary>
        /// <param name="valueList">The value list.</param>
        /// <param name="includeSpaces">if set to <c>true</c> [include spaces].</param>
        /// <returns></returns>
        protected string FormatValue(List<uint> valueList, int startIndex, int lengthBits, bool includeSpaces = false)
        {
            StringBuilder valueStringBuilder = new StringBuilder();
            int spaceCount = 0;
            int lengthBytes = (lengthBits % 8 == 0) ? lengthBits / 8 : (lengthBits / 8) + 1;

            int index = 0, loopCount = 0;
            foreach (uint value in valueList)
            {
                // Entries before startIndex are skipped; each later entry is one byte of the
                // field, most significant first as listed.
                if (index < startIndex)
                {
                    ++index;
                    continue;
                }

                if (value > 0xFF)
                {
                    throw new Exception("Invalid value in valueList: 0x" + value.ToString("X"));
                }
                valueStringBuilder.Append(value.ToString("X2"));
                ++loopCount;
                if (includeSpaces)
                {
                    valueStringBuilder.Append(" ");
                    spaceCount++;
                }
                ++index;
                // Stop after exactly lengthBytes entries; the rest of the list belongs to other
                // fields.
                if (loopCount == lengthBytes)
                {
                    break; // got out of the foreach loop
                }
            }
            // Fails when the list runs out before lengthBytes entries are taken from startIndex,
            // e.g. startIndex 3, 16 bits, list of 4 entries.
            if (valueStringBuilder.Length != (lengthBytes * 2) + spaceCount)
            {
                throw new Exception("Value exceeds number of bytes calculated");
            }
            return valueStringBuilder.ToString().TrimEnd();
        }

        /// <summary>
        /// Formats the value list.
        /// </summary>
        /// <param name="valueList">The value list.</param>
        /// <param name="startIndex">Start index.</param>
        /// <param name="lengthBits">Length bits.</param>
        /// <param name="valueString">The value string.</param>
        /// <param name="littleEndian">Is the order of bytes Little Endian.</param>
        protected void FormatValueList(List<uint> valueList, int startIndex, int lengthBits, string valueString, bool littleEndian = false)
        {
            // valueString is expected to hold exactly byteLength bytes, most significant first;
            // fewer bytes make valueBytes index out of range.
            byte[] valueBytes = Conversions.HexStringToByteArray(valueString);
            int byteLength = (lengthBits % 8 == 0) ? lengthBits / 8 : (lengthBits / 8) + 1;

            int indexFrom;
            int index;
            if (littleEndian)
            {
                // Little endian writes the first (most significant) parsed byte to the highest
                // list index, e.g. "1234" at startIndex 5 sets list[6]=0x12 and list[5]=0x34.
                indexFrom = startIndex + byteLength - 1;
                index = 0;
                for (int i = 0; i < byteLength; ++i)
                {
                    // The list is written in place and must already hold startIndex + byteLength
                    // entries; it is never grown.
                    valueList[indexFrom] = (uint)valueBytes[index];
                    ++index;
                    --indexFrom;
                }
            }
            else
            {
                // Big endian keeps text order, e.g. "1234" at startIndex 5 sets list[5]=0x12 and
                // list[6]=0x34.
                indexFrom = startIndex;
                for (int i = 0; i < byteLength; ++i)
                {
                    valueList[indexFrom] = (uint)valueBytes[i];
                    ++indexFrom;
                }
            }
        }

        /// <summary>
        /// Adds the leading zeros and check the value string length.
        /// </summary>
        /// <param name="valueString">The value string.</param>
        /// <param name="lengthBytes">The length bytes.</param>
        /// <exception cref="System.Exception">
        /// Value exceeds number of bytes specified
        /// </exception>
        protected string AddLeadingZerosAndCheckValueStringLength(string valueString, int lengthBytes)
        {
            // Leading zeros are stripped first so that a padded input such as "000012" still fits
            // a 1-byte field; an all-zero or empty input becomes "" and is then padded to all
            // zeros.
            valueString = valueString.TrimStart(new char[] {'0'});
            // Make the digit count even so that whole bytes can be padded, e.g. "ABC" -> "0ABC".
            if (valueString.Length % 2 == 1)
            {
                valueString = "0" + valueString;
            }
            if (valueString.Length > lengthBytes * 2)
            {
                throw new Exception("Value exceeds number of bytes specified");
            }
            // Pad to the full field width, e.g. "0ABC" with 3 bytes -> "000ABC".
            while (valueString.Length < lengthBytes * 2)
            {
                valueString = "00" + valueString;
            }
            return valueString;
        }
    }

    /// <summary>
    /// Abstract base class for <see cref="PacketListBase"/>.
    /// Must be inherited from by classes that hold a list of packets that can be independently converted
    /// to/from text and/or to/from byte arrays. 
    /// </summary>
    /// Examples would be a set of packets used by an RPG device firmware interface or
    /// a set of packets used by a public protocol (e.g. IEC-60870).
    /// <see cref="PacketBase"/>
    public abstract class PacketListBase
    {
        public abstract List<PacketBase> Packets { get; }

        public List<PacketBase> CommandPackets
        {
            get
            {
                List<PacketBase> commandPackets = new List<PacketBase>();
                foreach (PacketBase packet in Packets)
                {
                    if (packet.Type == PacketType.Command)
                    {
                        commandPackets.Add(packet);
                    }
                }
                return commandPackets;
            }
        }

        public List<PacketBase> ResponsePackets
        {
            get
            {
                List<PacketBase> responsePackets = new List<PacketBase>();
                foreach (PacketBase packet in Packets)
                {
                    if (packet.Type == PacketType.Response)
                    {
                        responsePackets.Add(packet);
                    }
                }
                return responsePackets;
            }
        }

        public List<PacketBase> NotificationPackets
        {
            get
            {
                List<PacketBase> notificationPackets = new List<PacketBase>();
                foreach (PacketBase packet in Packets)
                {
                    if (packet.Type == PacketType.Notification)
                    {
                        notificationPackets.Add(packet);
                    }
                }
                return notificationPackets;
            }
        }

        public List<PacketBase> ResponseAsCommandPackets
        {
            get
            {
                List<PacketBase> responseAsCommandPackets = new List<PacketBase>();
                foreach (PacketBase packet in Packets)
                {
                    if (packet.Type == PacketType.ResponseAsCommand)
                    {
                        responseAsCommandPackets.Add(packet);
                    }
                }
                return responseAsCommandPackets;
            }
        }

        public List<PacketBase> EnhancedLogPackets
        {
            get
            {
                List<PacketBase> enhancedLogPackets = new List<PacketBase>();
                foreach (PacketBase packet in Packets)
                {
                    if (packet.Type == PacketType.EnhancedLog)
                    {
                        enhancedLogPackets.Add(packet);
                    }
                }
                return enhancedLogPackets;
            }
        }

        private List<string> displayGroups = new List<string>();
        public List<string> DisplayGroups
        {
            get
            {
                // Built once on first read and cached; packets added to Packets later are not
                // picked up. The same list instance is returned, so callers that change it change
                // the cache.
                if (displayGroups.Count == 0)
                {
                    foreach (PacketBase packet in Packets)
                    {
                        // Groups keep the order in which they are first seen in Packets, without
                        // duplicates.
                        if (!displayGroups.Contains(packet.Info.DisplayGroup))
                        {
                            displayGroups.Add(packet.Info.DisplayGroup);
                        }
                    }
                }
                return displayGroups;
            }
        }  
             
        protected PacketListBase()
        {
        }

        /// <summary>
        /// Parses a valid string to find the equivalent packet.
        /// <param name="packetString">A hex string that represents a valid packet (e.g. CC0101EB01820A53).</param>
        /// Returns a base packet if the string matches a packet in the list.
        /// Throws an exception if the bytes do not match any of the packets.
        /// </summary>
        public PacketBase StringToPacket(string packetString)
        {
            string errors = string.Empty;
            foreach (PacketBase packet in Packets)
            {
                try
                {
                    // Packets are tried in list order and the first that accepts the text wins, so
                    // a more general packet placed earlier hides later ones.
                    if (packet.FromTextString(packetString))
                    {
                        // FromTextString loads the parsed values into the shared template packet,
                        // so a copy is returned to keep callers from holding the list's own
                        // instance.
                        return packet.DeepCopy();
                    }
                }
                catch (Exception ex)
                {
                    // Each packet's failure reason is collected so that the final exception lists
                    // why every candidate rejected the text.
                    errors = errors + ex.Message + ' ';
                }
            }
            throw new Exception(errors + packetString + " is not a valid packet");
        }

        /// <summary>
        /// Parses a valid list of bytes to find the equivalent packet.
        /// Returns a base packet if the list of bytes matches a packet in the list.
        /// Throws an exception if the bytes do not match any of the packets.
        /// </summary>
        public PacketBase BytesToPacket(byte[] bytes)
        {
            // All bytes go into one BitBuilder that is reused for every candidate packet.
            BitBuilder bitBuilder = new BitBuilder();
            foreach (byte b in bytes)
            {
                bitBuilder.AddBitsAsByte(b);
            }
            // First match in list order wins; parse failures are swallowed and the next packet is
            // tried, so the only error seen is the generic one below.
            foreach (PacketBase packet in Packets)
            {
                try
                {
                    if (packet.FromBitBuilder(bitBuilder))
                    {
                        return packet.DeepCopy();
                    }
                }
                catch (Exception)
                {
                } // catch all exceptions when a packet fails to parse byte array just test all packets
            }
            throw new Exception("Bytes are not a valid packet");
        }

        /// <summary>
        /// Parses a valid list of bytes to find the equivalent packet.
        /// Cuts off any additional bytes not required
        /// </summary>
        /// <param name="bytes">The bytes.</param>
        /// <param name="length">Length of bytes</param>
        /// <returns></returns>
        public PacketBase BytesToPacket(byte[] bytes, int length)
        {
            // Only the first length bytes are parsed; length greater than bytes.Length makes
            // Array.Copy throw.
            byte[] newBytes = new byte[length];
            Array.Copy(bytes, newBytes, length);
            return BytesToPacket(newBytes);
        }

        /// <summary>
        /// Parses a valid list of bytes to find the equivalent packet.
        /// Returns a base packet if the list of bytes matches a packet in the list.
        /// Throws an exception if the bytes do not match any of the packets.
        /// </summary>
        public PacketBase BytesToPacketOfType(byte[] bytes, List<PacketType> packetTypes)
        {
            foreach (PacketBase packet in Packets)
            {
                // Only packets whose Type is in packetTypes are tried; an empty packetTypes always
                // ends in the exception.
                if (packetTypes.Contains(packet.Type))
                {
                    try
                    {
                        // This overload parses through FromByteArray, not FromBitBuilder as
                        // BytesToPacket does.
                        if (packet.FromByteArray(bytes))
                        {
                            return packet.DeepCopy();
                        }
                    }
                    catch (Exception)
                    {
                    } // catch all exceptions when a packet fails to parse byte array just test all packets
                }
            }
            throw new Exception("Bytes are not a valid packet");
        }

        /// <summary>
        /// Parses a valid list of bytes to find the equivalent packet.
        /// Returns a base packet if the list of bytes matches a packet in the list.
        /// Throws an exception if the bytes do not match any of the packets.
        /// </summary>
        public PacketBase BytesToPacketOfType(byte[] bytes, int length, List<PacketType> packetTypes)
        {
            byte[] newBytes = new byte[length];
            Array.Copy(bytes, newBytes, length);
            return BytesToPacketOfType(newBytes, packetTypes);
        }

        /// <summary>
        /// Gets the command packet types.
        /// </summary>
        /// <returns></returns>
        public List<Type> GetCommandPacketTypes()
        {
            List<Type> commandPacketTypes = new List<Type>();
            foreach (PacketBase packet in Packets)
            {
                if (packet.Type == PacketType.Command)
                {
                    commandPacketTypes.Add(packet.GetType());
                }
            }
            return commandPacketTypes;
        }

        /// <summary>
        /// Gets the response packet types.
        /// </summary>
        /// <returns></returns>
        public List<Type> GetResponsePacketTypes()
        {
            List<Type> responsePacketTypes = new List<Type>();
            foreach (PacketBase packet in Packets)
            {
                if (packet.Type == PacketType.Response)
                {
                    responsePacketTypes.Add(packet.GetType());
                }
            }
            return responsePacketTypes;
        }

        /// <summary>
        /// Gets the notification packet types.
        /// </summary>
        /// <returns></returns>
        public List<Type> GetNotificationPacketTypes()
        {
            List<Type> notificationPacketTypes = new List<Type>();
            foreach (PacketBase packet in Packets)
            {
                if (packet.Type == PacketType.Notification)
                {
                    notificationPacketTypes.Add(packet.GetType());
                }
            }
            return notificationPacketTypes;
        }

        /// <summary>
        /// Gets the response as command packet types.
        /// </summary>
        /// <returns></returns>
        public List<Type> GetResponseAsCommandPacketTypes()
        {
            List<Type> responseAsCommandPacketTypes = new List<Type>();
            foreach (PacketBase packet in Packets)
            {
                if (packet.Type == PacketType.ResponseAsCommand)
                {
                    responseAsCommandPacketTypes.Add(packet.GetType());
                }
            }
            return responseAsCommandPacketTypes;
        }
    }

    /// <summary>
    /// Packet list that holds no packets.
    /// <see cref="PacketListBase"/>
    /// </summary>
    public class EmptyPacketList : PacketListBase
    {
        public override List<PacketBase> Packets
        {
            // A new empty list on every read; all filtered lists and DisplayGroups stay empty.
            get { return new List<PacketBase>(); }
        }
    }

    public class PacketMatchPattern
    {
        public int startIndex;
        /// <summary>
        /// Any value outside 0..0xFF acts as a wildcard, not only -1.
        /// </summary>
        public int[] bytePattern; // if equal to -1 that index is a match

        /// <summary>
        /// Initializes a new instance of the <see cref="PacketMatchPattern"/> class.
        /// </summary>
        /// <param name="startIndex">Start index.</param>
        /// <param name="bytePattern">int array, -1 for wildcard.</param>
        public PacketMatchPattern(int startIndex, int[] bytePattern)
        {
            this.startIndex = startIndex;
            this.bytePattern = bytePattern;
        }

        /// <summary>
        /// Checks for match.
        /// </summary>
        /// <param name="packet">The packet.</param>
        /// <returns></returns>
        public bool CheckForMatch(PacketBase packet)
        {
            // Matching works on the packet's serialized bytes, so the pattern sees them as
            // ToByteArray lays them out.
            byte[] packetBytes = packet.ToByteArray();
            // A packet too short to hold the whole pattern never matches, even when the uncovered
            // entries are wildcards.
            if (startIndex + bytePattern.Length > packetBytes.Length)
            {
                return false;
            }
            for (int i = 0; i < bytePattern.Length; ++i)
            {
                // A wildcard entry matches any byte; only entries within 0..0xFF are compared.
                if (bytePattern[i] >= 0 && bytePattern[i] <= 0xFF &&
                    bytePattern[i] != packetBytes[startIndex + i])
                {
                    return false;
                }
            }
            return true;
        }

        public override string ToString()
        {
            StringBuilder str = new StringBuilder();

            str.Append("Start Index: " + startIndex.ToString());
            str.Append(", ");
            str.Append("Byte Pattern: ");
            foreach (int patternByte in bytePattern)
            {
                // Wildcards print as "XX", matching the rule in CheckForMatch.
                if (patternByte < 0 || patternByte > 0xFF)
                {
                    str.Append("XX ");
                }
                else
                {
                    str.Append(patternByte.ToString("X2") + " ");
                }
            }
            return str.ToString().Trim();
        }
    }
}
