// Stand-in for QC.QMSLPhone.Phone, the managed wrapper of the QMSL phone link library: the phone's
// IEEE 802.15.4 radio as FTM reaches it (FTM command code 5, HCI user command 0). It takes the
// TABI commands the host sends, keeps what they set (PIB attributes, NVM items, memory; one radio per
// port, whichever connection reaches it) and answers each with a TABI confirmation built from that state.
using System;
using System.Collections.Generic;
using System.Linq;

namespace QC.QMSLPhone
{
    public partial class Phone
    {
        private const ushort Ftm15p4CommandCode = 5;
        private const byte TabiConfirmation = 4;
        private const byte StatusSuccess = 0x00;
        private const byte StatusInvalidParameter = 0xE8;

        // Opcodes of the 15.4 MAC and vendor commands the radio keeps state for
        private const byte MlmeGet = 5, MlmeReset = 8, MlmeSet = 12, VsPeek = 23, VsPoke = 24, VsNvmGet = 25, VsNvmSet = 26;

        /// <summary>
        /// What the radio of the phone on one port holds; it outlives the connections to it.
        /// </summary>
        private class Radio15p4
        {
            public readonly Dictionary<int, byte[]> Pib = new Dictionary<int, byte[]>();      // (attribute << 8 | index) -> value
            public readonly Dictionary<ushort, byte[]> Nvm = new Dictionary<ushort, byte[]>();
            public readonly Dictionary<uint, byte> Memory = new Dictionary<uint, byte>();
        }

        private static readonly Dictionary<int, Radio15p4> radios = new Dictionary<int, Radio15p4>();

        /// <summary>
        /// payload: HCI user command ID (2), TABI length (4), response length (1), opcode (1),
        /// parameter length (2, little endian), parameters. Gives the confirmation's TABI message:
        /// protocol ID, opcode, length (2, little endian), status and the fields the command asks for.
        /// </summary>
        private byte[] Radio15p4Answer(byte[] payload)
        {
            if (payload.Length < 10) return null;
            byte opcode = payload[7];
            int length = BitConverter.ToUInt16(payload, 8);
            byte[] p = payload.Skip(10).Take(length).ToArray();
            List<byte> fields = new List<byte>();
            Radio15p4 radio;
            lock (radios)
            {
                if (!radios.TryGetValue(connectedPort, out radio))
                    radios[connectedPort] = radio = new Radio15p4();
            }
            Dictionary<int, byte[]> pib = radio.Pib;
            Dictionary<ushort, byte[]> nvm = radio.Nvm;
            Dictionary<uint, byte> memory = radio.Memory;

            switch (opcode)
            {
                case MlmeReset:
                    pib.Clear();
                    fields.Add(StatusSuccess);
                    break;
                case MlmeSet:
                    if (p.Length < 3 || p.Length < 3 + p[2]) { fields.Add(StatusInvalidParameter); fields.AddRange(p.Take(2)); break; }
                    pib[p[0] << 8 | p[1]] = p.Skip(3).Take(p[2]).ToArray();
                    fields.Add(StatusSuccess);
                    fields.AddRange(p.Take(2));
                    break;
                case MlmeGet:
                    byte[] value;
                    bool known = p.Length >= 2 && pib.TryGetValue(p[0] << 8 | p[1], out value);
                    value = known ? pib[p[0] << 8 | p[1]] : new byte[0];
                    fields.Add(known ? StatusSuccess : StatusInvalidParameter);
                    fields.AddRange(p.Take(2));
                    fields.Add((byte)value.Length);
                    fields.AddRange(value);
                    break;
                case VsNvmSet:
                    ushort setTag = BitConverter.ToUInt16(p, 0);
                    nvm[setTag] = p.Skip(4).Take(BitConverter.ToUInt16(p, 2)).ToArray();
                    fields.Add(StatusSuccess);
                    fields.AddRange(BitConverter.GetBytes(setTag));
                    break;
                case VsNvmGet:
                    ushort getTag = BitConverter.ToUInt16(p, 0);
                    byte[] item;
                    bool stored = nvm.TryGetValue(getTag, out item);
                    item = item ?? new byte[0];
                    fields.Add(stored ? StatusSuccess : StatusInvalidParameter);
                    fields.AddRange(BitConverter.GetBytes(getTag));
                    fields.AddRange(BitConverter.GetBytes((ushort)item.Length));
                    fields.AddRange(item);
                    break;
                case VsPoke:
                    uint pokeAddress = BitConverter.ToUInt32(p, 2);
                    byte[] data = p.Skip(7).Take(p[6]).ToArray();
                    for (int i = 0; i < data.Length; i++) memory[pokeAddress + (uint)i] = data[i];
                    fields.Add(StatusSuccess);
                    fields.AddRange(BitConverter.GetBytes(pokeAddress));
                    break;
                case VsPeek:
                    uint peekAddress = BitConverter.ToUInt32(p, 2);
                    int count = p[0] * p[1];
                    byte[] read = Enumerable.Range(0, count).Select(i => { byte b; memory.TryGetValue(peekAddress + (uint)i, out b); return b; }).ToArray();
                    fields.Add(StatusSuccess);
                    fields.AddRange(BitConverter.GetBytes(peekAddress));
                    fields.AddRange(BitConverter.GetBytes((ushort)read.Length));
                    fields.AddRange(read);
                    break;
                default:
                    fields.Add(StatusSuccess);
                    break;
            }

            List<byte> message = new List<byte> { TabiConfirmation, opcode };
            message.AddRange(BitConverter.GetBytes((ushort)fields.Count));
            message.AddRange(fields);
            return message.ToArray();
        }
    }
}
