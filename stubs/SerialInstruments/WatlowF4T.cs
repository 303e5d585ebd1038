// Stand-in for a Watlow F4T chamber controller on Modbus RTU (address 1): 32-bit float values
// over two registers, the low word first; the chamber temperature (27586) comes from the bench,
// the set point (2782) is kept, and refused outside the controller's range.
using System;

namespace SerialInstruments
{
    public class WatlowF4T : ModbusDevice
    {
        private const ushort ChamberRegister = 27586, SetPointRegister = 2782;
        public float Chamber, SetPoint = 25, LowLimit = -100, HighLimit = 200;

        public WatlowF4T(string portName) : base(portName, 1)
        {
        }

        protected override ushort[] ReadRegisters(ushort start, int count)
        {
            float value;
            if (start == ChamberRegister && count == 2)
            {
                value = Chamber;
            }
            else if (start == SetPointRegister && count == 2)
            {
                value = SetPoint;
            }
            else
            {
                throw new ModbusException(ModbusException.IllegalAddress);
            }
            uint bits = BitConverter.ToUInt32(BitConverter.GetBytes(value), 0);
            return new[] { (ushort)bits, (ushort)(bits >> 16) };
        }

        protected override void WriteRegisters(ushort start, ushort[] values)
        {
            if (start != SetPointRegister || values.Length != 2)
            {
                throw new ModbusException(ModbusException.IllegalAddress);
            }
            float value = BitConverter.ToSingle(BitConverter.GetBytes((uint)(values[1] << 16 | values[0])), 0);
            if (value < LowLimit || value > HighLimit)
            {
                throw new ModbusException(ModbusException.IllegalValue);
            }
            SetPoint = value;
        }
    }
}
