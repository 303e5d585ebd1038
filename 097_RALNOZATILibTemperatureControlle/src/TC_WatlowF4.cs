/*
 * Talks to a temperature controller by reading and writing single 16-bit registers in binary
 * frames. SendPacket builds each request with a trailing CRC, and ReadAndGetRegisterValue or
 * ReadAndGetWriteValues decodes the fixed-length reply. A temperature read goes from register to
 * signed integer to PrepareInput, which reads the decimal-point register through GetResolution and
 * converts from deviceUnits to userUnits; SetTargetTemp runs the reverse path through
 * PrepareOutput. Each scaling step therefore makes its own register read after the main exchange,
 * and it may also write that register. ConvertUnits is internal and static so TC_WatlowF4T can
 * reuse it for its Celsius conversions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALNOZA.TILib;
using RALNOZA.TILib.Instrument;

namespace RALNOZA.TILib.TemperatureController
{
    public class TC_WatlowF4 : StreamInstrument, ITemperatureController
    {
        // Provides a unique name for use during error handling
        private const string Header = "TC_WatlowF4: ";

        #region ITemperatureController Members

        public void ActivateControl(bool on)
        {
        }

        public double GetAuxiliaryTemp()
        {
            // Register 108 holds the third input, which is returned as the auxiliary temperature.
            // Every getter here goes through RegisterReadDouble, so each result is scaled and
            // converted to the caller's unit.
            return RegisterReadDouble((ushort)F4RegisterMap.Input3ValueEquipTemp);
        }

        public double GetCurrentTemp()
        {
            return RegisterReadDouble((ushort)F4RegisterMap.Input1ValueChamberTemp);
        }

        public double GetMaxTemp()
        {
            // The set-point limits from registers 603 and 602 come back in the caller's unit, like
            // any other reading.
            return RegisterReadDouble((ushort)F4RegisterMap.SetPointHighLimitInput1);
        }

        public double GetMinTemp()
        {
            return RegisterReadDouble((ushort)F4RegisterMap.SetPointLowLimitInput1);
        }

        public double GetTargetTemp()
        {
            return RegisterReadDouble((ushort)F4RegisterMap.SetPoint1Value);
        }

        public TempUnits GetUnits()
        {
            // Register 901 holds 0 for Fahrenheit and 1 for Celsius, the same values SetUnits
            // writes.
            int regAddr = RegisterReadInteger((ushort)F4RegisterMap.FahrenheitOrCelsius);

            switch (regAddr)
            {
                case 0:
                    deviceUnits = TempUnits.Fahrenheit;
                    break;
                case 1:
                    deviceUnits = TempUnits.Celsius;
                    break;
                default:
                    throw new Exception (Header + "Invalid temperature units");
            }

            // Only deviceUnits is refreshed from the device. The return value is the unit the
            // caller last set with SetUnits.
            return userUnits;
        }

        public void SetTargetTemp(double Temp)
        {
            // PrepareOutput converts the value to the device unit and scales it before the write.
            // RegisterWrite then checks that the device echoes the same register and value.
            RegisterWrite((ushort)F4RegisterMap.SetPoint1Value, PrepareOutput(Temp));
        }

        public void SetUnits(TempUnits units)
        {
            userUnits = units;

            // For Kelvin the device is put in Celsius while userUnits stays Kelvin, so conversions
            // add or remove 273.15. A value outside these three cases writes nothing, but
            // userUnits is still stored, and later scaling then throws in ConvertUnits.
            switch (units)
            {
                case TempUnits.Celsius:
                    RegisterWrite((ushort)F4RegisterMap.FahrenheitOrCelsius, 1);
                    deviceUnits = TempUnits.Celsius;
                    break;
                case TempUnits.Fahrenheit:
                    RegisterWrite((ushort)F4RegisterMap.FahrenheitOrCelsius, 0);
                    deviceUnits = TempUnits.Fahrenheit;
                    break;
                case TempUnits.Kelvin:
                    RegisterWrite((ushort)F4RegisterMap.FahrenheitOrCelsius, 1);  // Kelvin is not available on this device
                    deviceUnits = TempUnits.Celsius;
                    break;
            }
        }

        #endregion


  
        #region Utility Methods

        private int GetResolution()
        {
            // Register 606 is read on each call, so each scaled read or write costs an extra
            // exchange. A value of 0 means whole units and 1 means tenths. Any other value is
            // overwritten with 1 through RegisterWrite, and tenths are assumed.
            int resolution = RegisterReadInteger((ushort)F4RegisterMap.DecimalPointInput1);

            if (resolution != 0 && resolution != 1)
            {
                RegisterWrite((ushort)F4RegisterMap.DecimalPointInput1, 1);
                resolution = 1;
            }

            return resolution;
        }

        private double PrepareInput(int fromDevice)
        {
            double scalingFactor;

            //Integer = 0, fractional = 1
            if (GetResolution() == 0)
            {
                scalingFactor = 1.0;
            }
            else
            {
                scalingFactor = 10.0;
            }
            // Example: a raw -50 at resolution 1 gives -5.0. If the device is in Fahrenheit and
            // the caller in Celsius, ConvertUnits then turns -5.0 into about -20.56.
            if (deviceUnits == userUnits)
            {
                return (double)fromDevice / scalingFactor;
            }
            return ConvertUnits((double)fromDevice / scalingFactor, deviceUnits, userUnits);
        }

        private ushort PrepareOutput(double toDevice)
        {
            // The target is first moved into the device's unit before scaling; for example, 100
            // from a Celsius caller to a Fahrenheit device becomes 212.
            if (deviceUnits != userUnits)
            {
                toDevice = ConvertUnits(toDevice, userUnits, deviceUnits);

            }
            int scalingFactor;

            if (GetResolution() == 0)
            {
                scalingFactor = 1;
            }
            else
            {
                scalingFactor = 10;
            }
            // Negative values are stored as 16-bit two's complement. The value is scaled first and
            // the offset is added after, so -5.0 in tenths becomes -50 and then 65486.
            toDevice = Math.Round(toDevice * scalingFactor, 0);
            if (toDevice < 0)
            {
                toDevice = (double)ushort.MaxValue + toDevice + 1;  //Convert - value to a positive ushort
            }

            // After the offset, every scaled value from -32768 to -1 lands in 32768..65535, which
            // is the range ReadAndGetRegisterValue reads back as negative.
            return (ushort)toDevice;
        }

        /// <summary>
        /// Converts by way of Celsius: 212 Fahrenheit gives 100, and 373.15 when the target is
        /// Kelvin. TC_WatlowF4T calls it with Celsius on one side. Unit values outside the three
        /// listed ones throw, with Header prepended to the message.
        /// </summary>
        internal static double ConvertUnits(double input, TempUnits from, TempUnits to)
        {
            double output;

            switch (from)
            {
                case TempUnits.Celsius:
                    output = input;
                    break;
                case TempUnits.Fahrenheit:
                    output = (5.0 / 9.0) * (input - 32.0);
                    break;
                case TempUnits.Kelvin:
                    output = input - 273.15;
                    break;
                default:
                    throw new Exception(Header + "Attempted to convert from an invalid unit (Acceptable units are Celsius, Fahrenheit and Kelvin).");
            }
            switch (to)
            {
                case TempUnits.Celsius:
                    return output;
                case TempUnits.Fahrenheit:
                    return (9.0 / 5.0) * output + 32.0;
                case TempUnits.Kelvin:
                    return (output + 273.15);
                default:
                    throw new Exception(Header + "Attempted to convert to an invalid unit (Acceptable units are Celsius, Fahrenheit and Kelvin).");
            }
        }



        #endregion

        #region Read/Write Binary Values


        /// <summary>
        /// Sends a one-register read, decodes the signed raw value, and only then calls
        /// PrepareInput. Its resolution read starts a second exchange, so the first reply is fully
        /// read before that request goes out.
        /// </summary>
        private double RegisterReadDouble(ushort regAddress)
        {
            ////regAddress is expected to be a valid address in 
            SendPacket(addrController, Functions.Read, regAddress, 1);

            int val = ReadAndGetRegisterValue();

            return PrepareInput(val);
        }

        /// <summary>
        /// Returns the raw signed value with no scaling or unit conversion, for registers that hold
        /// codes rather than temperatures.
        /// </summary>
        private int RegisterReadInteger(ushort regAddress)
        {
            ////regAddress is expected to be a valid address in 
            SendPacket(addrController, Functions.Read, regAddress, 1);

            return ReadAndGetRegisterValue();
        }

        private void RegisterWrite(ushort address, ushort val)
        {
            // Function 6 carries the new value in the same two bytes that a read uses for its
            // register count.
            SendPacket(addrController, Functions.Write, address, val);

            //Check the write ack 
            int regAddr = 0;
            int regVal = 0;

            ReadAndGetWriteValues(out regAddr, out regVal);  // Note: We use one of these write stack 
            // verification methods in the event that the device is sent an ill-formed (not incorrect binary value but incorrect packet, parameter or command ie. like a detectable Watlow specific error) command.

            if (regAddr != address || regVal != val)
            {
                // Both the echoed register and the echoed value must match what was sent. Any
                // difference throws, and the message shows the values the device returned.
                throw new Exception(Header + string.Format("Write output indicates incorrect values. Addr: {0} Value: {1}", regAddr, regVal));
            }
        }

        private int ReadAndGetRegisterValue()
        {
            //Read the response from the device
            byte[] data = Read(readResponseLength);

            if (data.Length == readResponseLength)
            {
                // Bytes 3 and 4 hold the register value, high byte first. When bit 15 is set, the
                // value is taken as 16-bit two's complement, so 0xFFCE (65486) becomes -(65535 -
                // 65486 + 1) = -50.
                int val = (data[3] << 8) + data[4];

                //Check and convert if data is negative
                if ((val & (1 << 15)) != 0)
                {
                    val = -1 * (ushort.MaxValue - val + 1);
                }
                return val;
            }
            else
            {
                // A reply of any other length throws, and its bytes are shown through
                // MakeHexString.
                throw new Exception(Header + string.Format("Read returned an incorrect response: {0}", MakeHexString(data)));
            }
        }

        private void ReadAndGetWriteValues(out int regAddr, out int regValue)
        {
            byte[] data = Read(writeAckResponseLength);

            if (data.Length == writeAckResponseLength)
            {
                // In the echo, bytes 2-3 are the register address and bytes 4-5 the value, each
                // high byte first. They are read as unsigned values, matching the ushort that was
                // written.
                regAddr = (data[2] << 8) + data[3];
                regValue = (data[4] << 8) + data[5];
            }
            else
            {
                throw new Exception(Header + string.Format("Write ack has incorrect response: {0}", MakeHexString(data)));
            }
        }

        #endregion

        #region Utility Commands

        /// <summary>
        /// Formats bytes as space-separated two-digit hex, so {1, 6} gives "0x01 0x06". An empty
        /// array gives an empty string.
        /// </summary>
        private string MakeHexString(byte[] data)
        {
            string str = "";
            for (int i = 0; i < data.Length; i++)
            {
                if (i == 0)
                {
                    str = "0x" + data[i].ToString("X2");
                }
                else
                {
                    str = str + " 0x" + data[i].ToString("X2");
                }
            }
            return str;
        }

        private void SendPacket(byte addrController, Functions functions, ushort registerAddress, ushort value)
        {
            // The frame holds the controller address, the function code, and the register address
            // and value, each high byte first, followed by the CRC. For a read, the value field is
            // the register count of 1.
            List<byte> cmdData = new List<byte>();

            //SOURCE_ADDR
            cmdData.Add(addrController);

            //FUNCTION
            //Format is MSB --> LSB of the 16 bit packet
            cmdData.Add((byte)functions);
            cmdData.Add((byte)((registerAddress & 0xFF00) >> 8));
            cmdData.Add((byte)(registerAddress & 0x00FF));
            cmdData.Add((byte)((value & 0xFF00) >> 8));
            cmdData.Add((byte)(value & 0x00FF));

            //CRC
            ushort calcVal = CalculateCRC(cmdData.ToArray ());
            // The CRC is appended low byte first, unlike the address and value fields.
            cmdData.Add((byte)(calcVal & 0x00FF));
            cmdData.Add((byte)((calcVal & 0xFF00) >> 8));

            //Wrap up, write!
            base.Write(cmdData.ToArray());
        }

        /// <summary>
        /// Computes the CRC-16 used by Modbus RTU: start at 0xFFFF and XOR each byte in. Then shift
        /// right eight times, XOR-ing in 0xA001 whenever the bit shifted out is 1.
        /// </summary>
        private ushort CalculateCRC(byte[] array)
        {
            ushort crcacc = 0xFFFF;
            for (int i = 0; i < array.Length; i++)
            {
                //CRC = CRC xor byte
                crcacc = (ushort)(crcacc ^ array[i]);
                for (int j = 0; j < 8; j++)
                {
                    //if LSB of CRC = 1 then CRC = (CRC / 2) xor A001(Hex) else CRC = CRC / 2
                    if ((crcacc & 0x0001) == 1)
                    {
                        crcacc = (ushort)(crcacc >> 1);

                        //0xA001 = 40961
                        crcacc = (ushort)(crcacc ^ (40961));
                    }
                    else
                    {
                        crcacc = (ushort)(crcacc >> 1);
                    }
                }
            }
            return crcacc;
        }

        #endregion

        //Watlow F4 Specific Commands
        private const byte addrController = 1;

        //Functions 
        private enum Functions : int //BYTE
        {
            /// <summary>
            /// Function codes are sent as the frame's second byte: 3 reads registers and 6 writes
            /// one register.
            /// </summary>
            Read = 3,//Function[0], 
            Write = 6//Function[1]
        }

        //Register map
        enum F4RegisterMap : ushort//UInt16
        {
            /// <summary>
            /// Register addresses are sent in request frames as 16-bit values, high byte first;
            /// these are the only registers this class reads or writes.
            /// </summary>
            Input1ValueChamberTemp = 100, //Register 100
            Input3ValueEquipTemp = 108, //Register 108
            SetPoint1Value = 300,//Register 300
            SetPointLowLimitInput1 = 602, //Register 602
            SetPointHighLimitInput1 = 603,//Register 603
            DecimalPointInput1 = 606, //Register 606
            FahrenheitOrCelsius = 901 //Register 901
        }

        /// <summary>
        /// Replies have fixed sizes. A one-register read returns 7 bytes with the value at bytes
        /// 3-4, and a write acknowledgement returns 8 bytes, the same length as the request.
        /// </summary>
        const int readResponseLength = 7;
        const int writeAckResponseLength = 8;

        //Class level variables
        TempUnits deviceUnits;
        /// <summary>
        /// userUnits is the unit callers see, and deviceUnits is the controller's unit as last
        /// written or read. Both start at the enum's default value, so they match and no conversion
        /// happens until SetUnits or GetUnits changes one of them.
        /// </summary>
        TempUnits userUnits;

    }
}
