/*
 * Maps 16-bit command opcodes to the packet classes whose encodings start with them, so a caller
 * can look up candidate types for an opcode. The constructor fills the map once from the COMMAND
 * entries of the supplied packet list, and GetPacketTypesMatchingOpCode afterwards only reads it.
 * An opcode lists several types when more than one command serializes with the same first two
 * bytes.
 */
using System;
using System.Collections.Generic;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT
{
    public class BTPacketHelper
    {
        private Packets.BTPacketList btPacketList;

        /// <summary>
        /// Key is the opcode read little-endian from a packet's first two bytes. Value holds every
        /// COMMAND class with that opcode, in packet-list order.
        /// </summary>
        private Dictionary<uint, List<Type>> opCodeToPacketTypeMap = new Dictionary<uint, List<Type>>();

        public BTPacketHelper(Packets.BTPacketList btPacketList)
        {
            this.btPacketList = btPacketList;
            BuildOpCodeToPacketTypeMap();
        }

        public List<Type> GetPacketTypesMatchingOpCode(uint opCode)
        {
            // Values above 0xFFFF cannot be a two-byte opcode, so they are rejected before lookup.
            if (opCode > 0xffff)
            {
                throw new Exception("Invalid opCode: 0x" + opCode.ToString("X"));
            }

            List<Type> list = new List<Type>();

            try
            {
                // The list returned is the map's own instance, so a caller that changes it changes
                // later lookups too.
                list = opCodeToPacketTypeMap[opCode];
            }
            catch (KeyNotFoundException)
            {
                // Opcodes with no entry are accepted as GenericCommand only when bits 10 to 15 are
                // all set (vendor group), e.g. 0xFC0C; 0x0C0E throws.
                if ((opCode & 0xFC00) == 0xFC00)
                {
                    list = new List<Type>() { typeof(Packets.GenericCommand), };
                }
                else
                {
                    throw new Exception(string.Format("Op code 0x{0:X4} not found", opCode));
                }
            }

            return list;
        }

        private void BuildOpCodeToPacketTypeMap()
        {
            foreach (var packet in btPacketList.Packets)
            {
                if (packet.Type == PacketType.COMMAND)
                {
                    byte[] bytes = packet.ToByteArray();
                    // bytes[0] is the low byte, so 0x03, 0x0C gives opCode 0x0C03. The encoding
                    // needs at least two bytes.
                    UInt32 opCode = (UInt32)bytes[1] << 8 | (UInt32)bytes[0];
                    if (!opCodeToPacketTypeMap.ContainsKey(opCode))
                    {
                        opCodeToPacketTypeMap.Add(opCode, new List<Type>());
                    }
                    // Duplicate opcodes append to the existing list instead of replacing it.
                    opCodeToPacketTypeMap[opCode].Add(packet.GetType());
                }
            }
        }
    }
}
