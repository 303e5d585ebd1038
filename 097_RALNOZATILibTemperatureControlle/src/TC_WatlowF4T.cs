using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RALNOZA.TILib;
using RALNOZA.TILib.Instrument;

namespace RALNOZA.TILib.TemperatureController
{
    /// <summary>
    /// Driver that reads and writes 32-bit float values across two registers. Units are tracked
    /// only locally: nothing is sent to the device.
    /// </summary>
    public class TC_WatlowF4T : StreamInstrument, ITemperatureController
    {
        // Provides a unique name for use during error handling
        private const string Header = "TC_WatlowF4T: ";

        #region ITemperatureController Members

        public void ActivateControl(bool on)
        {
        }

        //No aux temp on this device, but the GUI and engine rely on it.  Add it here and just return 0.  
        public double GetAuxiliaryTemp()
        {
            return 0;
        }

        public double GetCurrentTemp()
        {
            return TC_WatlowF4.ConvertUnits(RegisterReadDouble((ushort)F4TRegisterMap.CurrentChamberTemp), TempUnits.Celsius, deviceUnits);
        }

        public double GetMaxTemp()
        {
            return TC_WatlowF4.ConvertUnits(200, TempUnits.Celsius, deviceUnits);
        }

        public double GetMinTemp()
        {
            return TC_WatlowF4.ConvertUnits(-100, TempUnits.Celsius, deviceUnits);
        }

        public double GetTargetTemp()
        {
            return TC_WatlowF4.ConvertUnits(RegisterReadDouble((ushort)F4TRegisterMap.SetPoint1Value), TempUnits.Celsius, deviceUnits);
        }

        public TempUnits GetUnits()
        {
            return deviceUnits;
        }

        public void SetTargetTemp(double Temp)
        {
            RegisterWrite((ushort)F4TRegisterMap.SetPoint1Value, PrepareOutput(TC_WatlowF4.ConvertUnits(Temp, deviceUnits, TempUnits.Celsius)));
        }

        public void SetUnits(TempUnits units)
        {
            // This only records the value; the device stays in Celsius and readings and setpoints
            // are converted to and from this unit. GetUnits returns this value, which is Celsius by default.
            deviceUnits = units;
        }
        #endregion


  
        #region Utility Methods

        /// <summary>
        /// The raw 32-bit pattern is reinterpreted as an IEEE float, with no scaling.
        /// </summary>
        private double PrepareInput(uint fromDevice)
        {
            byte[] inputBinary = BitConverter.GetBytes(fromDevice);
            float output = BitConverter.ToSingle(inputBinary, 0);

            return Convert.ToDouble(output);
        }

        private uint PrepareOutput(double toDevice)
        {
            // The value is narrowed to a single-precision float, and its bit pattern is sent as a
            // uint.
            float inputFloat =  Convert.ToSingle(toDevice);
            byte[] floatAsBytes = BitConverter.GetBytes(inputFloat);
            return BitConverter.ToUInt32(floatAsBytes, 0);
        }

        #endregion

        #region Read/Write Binary Values

        private double RegisterReadDouble(ushort regAddress)
        {
            ////regAddress is expected to be a valid address in 
            SendPacket(addrController, Functions.Read, regAddress, (ushort)2);

            uint val = ReadAndGetRegisterValue();

            return PrepareInput(val);
        }

        private void RegisterWrite(ushort address, uint val)
        {
            SendPacket(addrController, Functions.Write, address, val);

            //Check the write ack 
            int regAddr = 0;
            int regVal = 0;

            ReadAndGetWriteValues(out regAddr, out regVal);  // Note: We use one of these write stack 
            // verification methods in the event that the device is sent an ill-formed (not incorrect binary value but incorrect packet, parameter or command ie. like a detectable Watlow specific error) command.

            if (regAddr != address || regVal != 2)
            {
                throw new Exception(Header + string.Format("Write output indicates incorrect values. Addr: {0} Value: {1}", regAddr, regVal));
            }
        }

        private uint ReadAndGetRegisterValue()
        {
            //Read the response from the device
            byte[] data = Read(readResponseLength);

            if (data.Length == readResponseLength)
            {
                // The reply carries the low word first, each word big-endian: data[3..4] is the
                // low half and data[5..6] the high half. This reassembles the float's 32 bits.
                uint msb = ((uint)data[5] << 24);
                uint octetFour = ((uint)data[6] << 16);
                uint octetThree = ((uint)data[3] << 8);
                uint lsb = data[4];

                uint value = octetThree + octetFour + msb + lsb;

                return value;
            }
            else
            {
    
                // This is a 9-byte reply: 3 bytes of header, 4 of data, and 2 of CRC.
                throw new Exception(Header + string.Format("Read returned an incorrect response: {0}", MakeHexString(data)));
            }
        }

        private void ReadAndGetWriteValues(out int regAddr, out int regValue)
        {
            byte[] data = Read(writeAckResponseLength);

            if (data.Length == writeAckResponseLength)
            {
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

        /// <summary>
        /// This overload is picked when the last argument is a ushort, as in a read, where the last
        /// word is the register count.
        /// </summary>
        private void SendPacket(byte addrController, Functions functions, ushort registerAddress, ushort value)
        {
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
            ushort calcVal = CalculateCRC(cmdData.ToArray());
            cmdData.Add((byte)(calcVal & 0x00FF));
            cmdData.Add((byte)((calcVal & 0xFF00) >> 8));

            //Wrap up, write!
            base.Write(cmdData.ToArray());
        }

        /// <summary>
        /// This is an overload to the SendPacket Command.
        /// </summary>
        /// <param name="addrController"> Modbus address</param>
        /// <param name="functions">Modbus function (3=Read,16=Write)</param>
        /// <param name="registerAddress">Watlow register address</param>
        /// <param name="registerValue">The FloatAsByteArray value of the register</param>
        private void SendPacket(byte addrController, Functions functions, ushort registerAddress, uint registerValue)
        {
            List<byte> cmdData = new List<byte>();

            //SOURCE_ADDR
            cmdData.Add(addrController);

            //FUNCTION
            //Format is MSB --> LSB of the 16 bit packet
            cmdData.Add((byte)functions);
            //REGISTER ADDRESS
            cmdData.Add((byte)((registerAddress & 0xFF00) >> 8));
            cmdData.Add((byte)(registerAddress & 0x00FF));
            //NUMBER OF REGISTERS
            cmdData.Add((byte)0x00);
            cmdData.Add((byte)0x02);
            //NUMBER OF BYTES TO FOLLOW
            cmdData.Add((byte)0x04);

            //Write up the little endian data LSB --> MSB of the register value 
            //To communicate back the correct values the receiving F4T expects
            cmdData.Add((byte)((registerValue & 0x0000FF00) >> 8));
            cmdData.Add((byte)(registerValue & 0x000000FF));
            cmdData.Add((byte)((registerValue & 0xFF000000) >> 24));
            cmdData.Add((byte)((registerValue & 0x00FF0000) >> 16));
            
            //CRC
            ushort calcVal = CalculateCRC(cmdData.ToArray());
            cmdData.Add((byte)(calcVal & 0x00FF));
            cmdData.Add((byte)((calcVal & 0xFF00) >> 8));

            //Wrap up, write!
            base.Write(cmdData.ToArray());
        }

        /// <summary>
        /// This is the same reflected CRC-16 (0xA001, start 0xFFFF) as the read frames. It is
        /// appended low byte first.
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


        //Watlow F4T Specific Commands
        private const byte addrController = 1; //Ensure this is the Modbus Address on the rear of the Watlow F4T Chamber Electronics
        //Functions 
        private enum Functions : int //BYTE
        {
            Read = 3,
            Write = 16
        }

        //Register map - NOTE: Watlow refers to these with a numbering system 
        //they call "CIP" - hence the somewhat strange numbers for the register address.
        //A link to the Readings and Setpoint conversion in CIP and Modbus
        //is here: http://www.watlow.com/files/appmanual/1/IQc_Modbus_App_Manual_HY33S23367_0111_revF.pdf
        //on P.3
        enum F4TRegisterMap : ushort//UInt16
        {
             CurrentChamberTemp = 27586,
             SetPoint1Value = 2782
        }

        const int readResponseLength = 9;
        const int writeAckResponseLength = 8;

        //Class level variables
        TempUnits deviceUnits;

    }
}
