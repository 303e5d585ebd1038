// Stand-in for a Watlow F4 chamber controller on Modbus RTU (address 1): 16-bit registers scaled
// by its decimal point (606) in the units it is set to (901: 0 Fahrenheit, 1 Celsius); input 1
// (100, the chamber) and input 3 (108) come from the bench's temperatures, set point 1 (300) is
// refused outside the set point limits (602, 603).
using System;

namespace SerialInstruments
{
    public class WatlowF4 : ModbusDevice
    {
        /// <summary>The bench's temperatures, the set point and its limits, in degrees Celsius.</summary>
        public double Chamber, Equipment, SetPoint = 25, LowLimit = -70, HighLimit = 180;
        public int DecimalPoint = 1;
        public bool Celsius = true;

        public WatlowF4(string portName) : base(portName, 1)
        {
        }

        protected override ushort[] ReadRegisters(ushort start, int count)
        {
            var values = new ushort[count];
            for (int i = 0; i < count; i++)
            {
                values[i] = Read(start + i);
            }
            return values;
        }

        private ushort Read(int register)
        {
            switch (register)
            {
                case 100: return Display(Chamber);
                case 108: return Display(Equipment);
                case 300: return Display(SetPoint);
                case 602: return Display(LowLimit);
                case 603: return Display(HighLimit);
                case 606: return (ushort)DecimalPoint;
                case 901: return (ushort)(Celsius ? 1 : 0);
                default: throw new ModbusException(ModbusException.IllegalAddress);
            }
        }

        protected override void WriteRegisters(ushort start, ushort[] values)
        {
            int value = (short)values[0];
            switch (start)
            {
                case 300:
                    double degrees = value / Math.Pow(10, DecimalPoint);
                    double celsius = Celsius ? degrees : (degrees - 32) * 5 / 9;
                    if (celsius < LowLimit || celsius > HighLimit)
                    {
                        throw new ModbusException(ModbusException.IllegalValue);
                    }
                    SetPoint = celsius;
                    break;
                case 606:
                    if (value < 0 || value > 3)
                    {
                        throw new ModbusException(ModbusException.IllegalValue);
                    }
                    DecimalPoint = value;
                    break;
                case 901:
                    if (value != 0 && value != 1)
                    {
                        throw new ModbusException(ModbusException.IllegalValue);
                    }
                    Celsius = value == 1;
                    break;
                default:
                    throw new ModbusException(ModbusException.IllegalAddress);
            }
        }

        private ushort Display(double celsius)
        {
            double degrees = Celsius ? celsius : celsius * 9 / 5 + 32;
            return (ushort)(short)Math.Round(degrees * Math.Pow(10, DecimalPoint));
        }
    }
}
