// Stand-in for the Modbus RTU side of a controller on a serial line: it takes read (3), write
// single (6) and write multiple (16) frames with their CRC-16 (0xA001, low byte first) for its
// own address, answers from its registers, or with an exception frame; a frame with a wrong CRC
// or for another address gets no answer, as on the bus.
using System;
using System.Collections.Generic;

namespace SerialInstruments
{
    public class ModbusException : Exception
    {
        public const byte IllegalAddress = 2, IllegalValue = 3;
        public readonly byte Code;

        public ModbusException(byte code) : base("Modbus exception " + code)
        {
            Code = code;
        }
    }

    public abstract class ModbusDevice : SerialDevice
    {
        private readonly byte address;
        private readonly List<byte> pending = new List<byte>();

        protected ModbusDevice(string portName, byte address) : base(portName)
        {
            this.address = address;
        }

        /// <summary>The values of count registers from start.</summary>
        protected abstract ushort[] ReadRegisters(ushort start, int count);

        /// <summary>Writes the values to the registers from start.</summary>
        protected abstract void WriteRegisters(ushort start, ushort[] values);

        protected override void Received(byte[] data)
        {
            pending.AddRange(data);
            while (pending.Count >= 8)
            {
                int length = pending[1] == 16 ? 9 + pending[6] : 8;
                if (pending.Count < length)
                {
                    return;
                }
                byte[] frame = pending.GetRange(0, length).ToArray();
                pending.RemoveRange(0, length);
                if (frame[0] == address && Crc(frame, length - 2) == (frame[length - 2] | frame[length - 1] << 8))
                {
                    Send(Seal(Answer(frame)));
                }
            }
        }

        private List<byte> Answer(byte[] frame)
        {
            byte function = frame[1];
            ushort start = Word(frame, 2);
            var reply = new List<byte> { address, function };
            try
            {
                switch (function)
                {
                    case 3:
                        ushort[] values = ReadRegisters(start, Word(frame, 4));
                        reply.Add((byte)(values.Length * 2));
                        foreach (ushort value in values)
                        {
                            reply.Add((byte)(value >> 8));
                            reply.Add((byte)value);
                        }
                        return reply;
                    case 6:
                        WriteRegisters(start, new[] { Word(frame, 4) });
                        reply.AddRange(new ArraySegment<byte>(frame, 2, 4));
                        return reply;
                    case 16:
                        var words = new ushort[Word(frame, 4)];
                        if (frame[6] != words.Length * 2)
                        {
                            throw new ModbusException(ModbusException.IllegalValue);
                        }
                        for (int i = 0; i < words.Length; i++)
                        {
                            words[i] = Word(frame, 7 + 2 * i);
                        }
                        WriteRegisters(start, words);
                        reply.AddRange(new ArraySegment<byte>(frame, 2, 4));
                        return reply;
                    default:
                        throw new ModbusException(1);
                }
            }
            catch (ModbusException e)
            {
                return new List<byte> { address, (byte)(function | 0x80), e.Code };
            }
        }

        private static ushort Word(byte[] frame, int index)
        {
            return (ushort)(frame[index] << 8 | frame[index + 1]);
        }

        private static byte[] Seal(List<byte> frame)
        {
            ushort crc = Crc(frame.ToArray(), frame.Count);
            frame.Add((byte)crc);
            frame.Add((byte)(crc >> 8));
            return frame.ToArray();
        }

        private static ushort Crc(byte[] data, int length)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
                }
            }
            return crc;
        }
    }
}
