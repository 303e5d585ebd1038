using System;
using System.Linq;
using System.Globalization;
using RALNOZA.TILib;
using RALNOZA.TILib.Instrument;

namespace RALNOZA.TILib.TemperatureController
{
    /// <summary>
    /// Driver for a controller that takes text commands. It works only in Celsius and has no limit
    /// queries.
    /// </summary>
    public class TC_Synergy488toWatlow942 : IEEE488Instrument, ITemperatureController
    {
        // Provides a unique name for use during error handling
        private const string Header = "TC_Synergy488toWatlow942: ";


        #region ITemperatureController Members

        public void ActivateControl(bool on)
        {
            // Switching control on or off sends the same command, because the argument is ignored.
            base.WriteString("0");
        }

        public void SetTargetTemp(double Temp)
        {
            // The set point is sent as invariant-culture text of the double, so a period
            // is always used as the decimal separator.
            base.WriteString("= SP1 " + Temp.ToString(CultureInfo.InvariantCulture));
        }

        public double GetTargetTemp()
        {
            // retrieves the target temperature that is set
            base.WriteString("? SP1");
            return base.ReadDouble();
        }

        public double GetCurrentTemp()
        {
            // gets the current temperature from the instrument
            base.WriteString("? C1");
            return base.ReadDouble();
        }

        /// <summary>
        /// This device has only one channel, so the auxiliary reading repeats the chamber reading.
        /// </summary>
        public double GetAuxiliaryTemp()
        {
            //Not multi-channel device so return chamber temp
            return GetCurrentTemp();
        }

        public double GetMaxTemp()
        {
            throw new Exception(Header + "GetMaxTemp is not implemented.");
        }

        public double GetMinTemp()
        {
            throw new Exception(Header + "GetMinTemp is not implemented.");
        }

        public void SetUnits(TempUnits units)
        {  //Celsius only

            if (units != TempUnits.Celsius)
            {
                throw new Exception("TC_Synergy488toWatlow942: Invalid units.  Must use Celsius.");
            }
        }

        public TempUnits GetUnits()
        {
            return TempUnits.Celsius;
        }

        #endregion

    }
}
