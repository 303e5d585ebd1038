/*
 * Maps 16-bit op codes to the packet types that carry them. The constructor builds the map once
 * from a packet list by serialising each packet and reading its first two bytes. Lookups then
 * return the registered types. For codes not in the map, they return a generic type chosen from
 * the code's top three bits.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;

using SELSATRO.CYNENIA.NFC.Packets;


namespace SELSATRO.CYNENIA.NFC
{
    public class NFCPacketHelper
    {
        /// <summary>
        /// Each code holds a list because several packet types can serialise to the same op code.
        /// </summary>
        private Dictionary<uint, List<Type>> opCodeToPacketTypeMap = new Dictionary<uint, List<Type>>();
        NFCPacketList nfcPacketList;

        public NFCPacketHelper(NFCPacketList nfcPacketList)
        {
            this.nfcPacketList = nfcPacketList;
            BuildOpCodeToPacketTypeMap();
        }

        public List<Type> GetPacketTypesMatchingOpCode(uint opCode)
        {
            // Op codes are two bytes, so any value above 0xFFFF is rejected before lookup.
            if (opCode > 0xffff)
            {
                throw new Exception("Invalid opCode: 0x" + opCode.ToString("X"));
            }

            try
            {
                // For mapped codes the map's own list is returned, so changes a caller makes to it
                // persist in the map.
                return opCodeToPacketTypeMap[opCode];
            }
            catch (KeyNotFoundException)
            {
                // The top three bits choose the fallback; for example 0x2ABC & 0xE000 is 0x2000,
                // which gives GenericCommand. Unmapped codes whose top bits are 0x8000 or higher
                // throw.
                if ((opCode & 0xE000) == 0x0000) return new List<Type>() { typeof(Data) };
                if ((opCode & 0xE000) == 0x2000) return new List<Type>() { typeof(GenericCommand) };
                if ((opCode & 0xE000) == 0x4000) return new List<Type>() { typeof(GenericResponse) };
                if ((opCode & 0xE000) == 0x6000) return new List<Type>() { typeof(GenericNotification) };

                throw new Exception(String.Format("Op code 0x{0:X4} not found", opCode));
            }
        }

        private void BuildOpCodeToPacketTypeMap()
        {
            foreach (PacketBase packet in nfcPacketList.Packets)
            {
                // Generic, data, I2C and raw packets are left out, so they never appear in the map
                // and generic types are reached only through the lookup fallback.
                if (!(packet is GenericCommand) &&
                    !(packet is GenericResponse) &&
                    !(packet is GenericNotification) &&
                    !(packet is Data) &&
                    !(packet is ReadI2c) &&
                    !(packet is ReadI2cRegister) &&
                    !(packet is WriteI2c) &&
                    !(packet is WriteI2cRegister) &&
                    !(packet is ReadI2cResponse) &&
                    !(packet is RawData))
                {
                    byte[] bytes = packet.ToByteArray();
                    // The first two serialised bytes form the code big-endian; for example bytes
                    // 0x20, 0x01 give 0x2001.
                    uint opCode = (uint)((bytes[0] << 8) | bytes[1]);

                    if (!opCodeToPacketTypeMap.ContainsKey(opCode))
                    {
                        opCodeToPacketTypeMap.Add(opCode, new List<Type>());
                    }

                    opCodeToPacketTypeMap[opCode].Add(packet.GetType());
                }
            }
        }
    }
}
