/*
 * Drives a temperature controller over an IEEE-488 text link using numbered-register commands: "R
 * n, 1" reads register n and "W n, v" writes it, and each reply is read back as an integer.
 * Temperatures pass through PrepareOutput and PrepareInput. Both scale by the resolution read from
 * register 606 on every call and convert between the caller's unit (userUnits) and the device's
 * unit (deviceUnits). SetUnits sets both fields and the device's unit register 901, while GetUnits
 * refreshes only deviceUnits from the device. Until one of them runs, both fields hold the enum's
 * default value, so no conversion is applied.
 */
using System;
using System.Linq;
using RALNOZA.TILib;
using RALNOZA.TILib.Instrument;

namespace RALNOZA.TILib.TemperatureController
{
    public class TC_ICS4899toWatlowF4 : IEEE488Instrument, ITemperatureController
    {
        // Provides a unique name for use during error handling
        private const string Header = "TC_ICS4899toWatlowF4: ";

        /// <summary>
        /// The controller's unit, as last written by SetUnits or read back by GetUnits;
        /// PrepareInput and PrepareOutput compare it with userUnits to decide whether ConvertUnits
        /// runs.
        /// </summary>
        private TempUnits deviceUnits;
        /// <summary>
        /// The unit callers read and write in. It can be Kelvin while deviceUnits is Celsius,
        /// because Kelvin is never written to the device.
        /// </summary>
        private TempUnits userUnits;

        #region ITemperatureController Members

        public void ActivateControl(bool on)
        {

        }

        public void SetTargetTemp(double Temp)
        {
            // The set point goes to register 300 as a scaled integer, so 25.0 at resolution 1
            // becomes "W 300, 250". PrepareOutput finishes its own resolution exchange before this
            // command is built, and this method reads no reply afterwards.
            string str = "W 300, " + PrepareOutput(Temp);
            
            base.WriteString(str);
        }

        public double GetTargetTemp()
        {
            // The reply for register 300 is read first. PrepareInput then queries the resolution,
            // so its commands follow this read instead of landing between the request and its
            // reply.
            string str = "R 300, 1";

            // Send Command to the Device
            base.WriteString(str);

            // Read the desired temperature from the device and return the 
            // computed temperature value.
            return PrepareInput(ReadInteger());
        }

        public double GetCurrentTemp()
        {
            string str = "R 100, 1";

            // Send Command to the Device
            base.WriteString(str);

            //Read the Ambient Temperature from the device and return the 
            // computed temperature value.
            return PrepareInput(ReadInteger());
        }

        public double GetAuxiliaryTemp()
        {
            string str = "R 108, 1";

            // Send Command to the Device
            base.WriteString(str);

            //Read the Ambient Temperature from the device and return the 
            // computed temperature value.
            return PrepareInput(ReadInteger());
        }

        public double GetMaxTemp()
        {
            // Registers 603 and 602 give the upper and lower limits, and they are scaled and
            // converted like any other reading.
            string str = "R 603, 1";

            // Send Command to the Device
            base.WriteString(str);


            //Read the Ambient Temperature from the device and return the 
            // computed temperature value.
            return PrepareInput(ReadInteger());
        }

        public double GetMinTemp()
        {
            string str = "R 602, 1";

            // Send Command to the Device
            base.WriteString(str);


            //Read the Ambient Temperature from the device and return the 
            // computed temperature value.
            return PrepareInput(ReadInteger());
        }

        public void SetUnits(TempUnits units)
        {
            userUnits = units;

            // Kelvin is not a device setting: the device is put in Celsius and userUnits keeps
            // Kelvin, so every value passes through ConvertUnits with a 273.15 offset. Any other
            // enum value writes nothing and leaves deviceUnits as it was, but userUnits is still
            // stored.
            switch (units)
            {
                case TempUnits.Celsius:
                    base.WriteString("W 901, 1");
                    deviceUnits = TempUnits.Celsius;
                    break;
                case TempUnits.Fahrenheit:
                    base.WriteString("W 901, 0");
                    deviceUnits = TempUnits.Fahrenheit;
                    break;
                case TempUnits.Kelvin:
                    base.WriteString("W 901, 1");
                    deviceUnits = TempUnits.Celsius;
                    break;
            }
        }

        public TempUnits GetUnits()
        {
            string str = "R 901, 1";

            // Send Command to the Device
            base.WriteString(str);

            // Read the desired response from the device and return value.
            int response = ReadInteger();

            // Register 901 reads 0 for Fahrenheit and 1 for Celsius, matching what SetUnits
            // writes. Any other value throws and leaves deviceUnits unchanged.
            switch (response)
            {
                case 0:
                    deviceUnits = TempUnits.Fahrenheit;
                    break;
                case 1:
                    deviceUnits = TempUnits.Celsius;
                    break;
                default:
                    throw new Exception("Invalid temperature value");
            }

            // The device's answer only updates deviceUnits. Callers get back the unit they chose,
            // so a caller in Kelvin still sees Kelvin.
            return userUnits;
        }

        private string PrepareOutput(double toDevice)
        {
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
            // Example: a caller in Kelvin asks for 300 K with the device in Celsius, giving 26.85.
            // At resolution 1 that is 268.5, and Math.Round's default rounds half to even, so 268
            // is sent.
            return Math.Round(toDevice * scalingFactor, 0).ToString();
        }

        private double PrepareInput(int fromDevice)
        {
            double scalingFactor;

            if (GetResolution() == 0)
            {
                scalingFactor = 1;
            }
            else
            {
                scalingFactor = 10;
            }
            if (deviceUnits == userUnits)
            {
                // scalingFactor is a double, so the division keeps the fraction: a raw 235 read at
                // resolution 1 returns 23.5.
                return (double)(fromDevice / scalingFactor);
            }
            return (double)ConvertUnits(fromDevice / scalingFactor, deviceUnits, userUnits);
        }

        /// <summary>
        /// Every conversion passes through Celsius: 212 from Fahrenheit becomes 100, then 373.15 if
        /// the target is Kelvin. Unit values outside the three listed ones throw.
        /// </summary>
        private double ConvertUnits(double input, TempUnits from, TempUnits to)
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
                    throw new Exception("Attempted to convert from an invalid unit (Acceptable units are Celsius, Fahrenheit and Kelvin).");
            }
            switch (to)
            {
                case TempUnits.Celsius:
                    return (double)output;
                case TempUnits.Fahrenheit:
                    return (9.0 / 5.0) * output + 32.0;
                case TempUnits.Kelvin:
                    return (double)(output + 273.15);
                default:
                    throw new Exception("Attempted to convert to an invalid unit (Acceptable units are Celsius, Fahrenheit and Kelvin).");
            }
        }

        /// <summary>
        /// Runs on each scaling call, so every temperature read or write adds these exchanges. It
        /// sends "D 300" and "*SAV 0", then reads register 606 and takes 0 as whole units and 1 as
        /// tenths. Any other value is overwritten with 1, and tenths are used.
        /// </summary>
        private int GetResolution()
        {
            base.WriteString("D 300");
            base.WriteString("*SAV 0");

            base.WriteString("R 606, 1");
            int resolution = ReadInteger();

            if (resolution != 0 && resolution != 1)
            {
                base.WriteString("W 606, 1");
                resolution = 1;
            }

            return resolution;
        }

        #endregion

    }
}
