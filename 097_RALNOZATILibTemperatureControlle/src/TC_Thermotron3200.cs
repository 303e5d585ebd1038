using System;
using RALNOZA.TILib;
using RALNOZA.TILib.Instrument;
using System.Threading;
using System.Globalization;

namespace RALNOZA.TILib.TemperatureController
{
    /// <summary>
    /// Driver for a text-command controller that works on loop 1. It keeps the last set point
    /// locally instead of querying it from the device.
    /// </summary>
    public class TC_Thermotron3200 : IEEE488Instrument, ITemperatureController
    {
        // Provides a unique name for use during error handling
        private const string Header = "TC_Thermotron3200: ";

        /// <summary>
        /// These are public and can be changed. SetTargetTemp checks the request against them, and
        /// the range is inclusive at both ends.
        /// </summary>
        public int MaxTemp = 180;
        public int MinTemp = -73;

        //This is required because the SetTemp command requires the current mode
        // to parse the setting, but the controller may not support Run(?) mode
        // Need to keep track when the mode is changed so the temperature can
        // be set before changing modes
        private double userTemp = -999;

        //Number of milliseconds to wait after sending a measurement query
        private const int MeasurementDelay = 500;

        #region ITemperatureController Members

        public void ActivateControl(bool on)
        {
            if (on)
            {  // Set the instrument mode to run.
                base.WriteString("RUNM");
            }
            else
            { // Set the instrument to stop
                base.WriteString("STOP");
            }
        }

        public void SetTargetTemp(double Temp)
        {
            string str = "";

            if (Temp <= MaxTemp && Temp >= MinTemp)
            {
                userTemp = Temp;

                //Set the target temp for loop 1, can use other loops
                str = string.Format(CultureInfo.InvariantCulture, "setp{0},{1}", 1, Temp);
                base.WriteString(str);
            }
            else
            {
                throw new Exception("Request Temp is out of range.");
            }
        }

        public double GetTargetTemp()
        {
            // Returns the last value accepted by SetTargetTemp, or -999 if nothing has been set
            // since construction. It does not read the device.
            return userTemp;
        }

        public double GetCurrentTemp()
        {
            double temp = -999;
            string str = "";

            //Read the current temp of loop 1
            str = string.Format("PVAR1?");
            base.WriteString(str);

            //Wait for the device to take a reading (read gives back old cruft
            // otherwise)
            Thread.Sleep(MeasurementDelay);

            //Return the temperature for loop 1.
            str = base.ReadString();
            // This removes the literal two-character text backslash-r and backslash-n, not real
            // line-break characters.
            str = str.Replace("\\r", "").Replace("\\n","");
            try
            {
                // TryParse does not throw. A reply that fails to parse returns -999.
                if (!Double.TryParse(str, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out temp))
                {
                    return -999;
                }
            }
            catch (Exception)
            {
                return -999;

            }
            return temp;
        }

        public double GetAuxiliaryTemp()
        {
            //Note - not documented for the Thermotron.
            throw new Exception("GetAuxTemp method is not implemented.");
        }

        public double GetMaxTemp()
        {
            return MaxTemp;
        }

        public double GetMinTemp()
        {
            return MinTemp;
        }

        public void SetUnits(TempUnits Units)
        {
            //No Kelvin support on this model
            if (Units == TempUnits.Kelvin)
            {
                throw new Exception("Kelvin not supported on this model");
            }

            //Celsius = 0, Fahr = 1
            int scsTemp = (int)Units;
            base.WriteString(string.Format("tmps{0}", scsTemp));
        }

        public TempUnits GetUnits(  )
        {

            // 0 = Celsius
            // 1 = Fahrenheit
            string str = "";
            base.WriteString("tmps?");
            str = base.ReadString();

            //Convert to a known return type
            if ( System.Convert.ToInt16(str) == 0)
            {
                return TempUnits.Celsius;
            }
            else
            {
                return TempUnits.Fahrenheit;
            }

        }

        #endregion

        private void ParseResult(string strResult, ref string[] saResult)
        {
            saResult = strResult.Split(',');
        }
    }
}
