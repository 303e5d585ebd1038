using System;
using System.Globalization;
using RALNOZA.TILib.Instrument;

namespace RALNOZA.TILib.PowerMeter
{
    /// <summary>
    /// Power-meter driver that uses the general-purpose RF (GPRF) measurement of the CMW500 to read
    /// power. Features the instrument does not have throw exceptions or do nothing.
    /// </summary>
    public class PM_CMW500: IEEE488Instrument, IPowerMeter_CallBox, IPowerMeter
    {
        private const string Header = "PM_CMW500: ";

        void IPowerMeter.Reset()
        {
            base.Reset();
        }

        /// <summary>
        /// Interface: This instrument does not control power reference
        /// </summary>
        /// <param name="onOff"></param>
        public void EnableRefPower(bool onOff)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Interface: This instrument does not zero meters
        /// Leaving this class empty because the instrument doesn't support this command, 
        /// but the command still needs to be present.
        /// </summary>
        public void ZeroMeter()
        {
        }

        /// <summary>
        /// Interface: This instrument does not calibrate meters
        /// Leaving this class empty because the instrument doesn't support this command, 
        /// but the command still needs to be present.
        /// </summary>
        public void CalMeter()
        {
        }

        /// <summary>
        /// Interface: This instrument does not accept reference level
        /// </summary>
        /// <param name="unit"></param>
        public void SetUnit(PMUnit unit)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Interface: Some instruments require a specific test mode to take measurements.  
        /// For example, the ANRITSU has a GSM and CDMA test modes and will only measure power 
        /// when the appropriate test mode is set.
        /// </summary>
        /// <param name="mode"></param>
        public void SetSensorMode(PMSensorMode mode)
        {
            // Instrument already set before calling this method.  Nothing to do.
        }

        /// <summary>
        /// Set frequency in MHz - Page 1888
        /// </summary>
        /// <param name="freq"></param>
        public void SetFrequency(double freq)
        {
            try
            {
                // freq is in MHz and is sent in Hz. For example, 1950 is sent as "1950000000.0".
                string command = string.Format(CultureInfo.InvariantCulture, "CONFigure:GPRF:MEAS:RFSettings:FREQuency {0:0.0}", freq * 1.0E6);
                this.WriteString(command);
            }
            catch (Exception e)
            {
                e.Source = Header + "SetFrequency " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Interface: This instrument does not set offset
        /// </summary>
        /// <param name="onOff"></param>
        /// <param name="offset"></param>
        public void SetOffset(bool onOff, double offset)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Interface: Instrument does not have peak hold
        /// </summary>
        /// <param name="onOff"></param>
        public void EnablePeakHold(bool onOff)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Enable auto average mode
        /// </summary>
        public void EnableAutoAverageMode()
        {
            try
            {
                // Auto averaging is emulated by a fixed statistic count of 10.
                this.WriteString("CONFigure:GPRF:MEAS:POWer:SCOunt 10");
            }
            catch (Exception e)
            {
                e.Source = Header + "EnableAutoAverageMode " + e;
                throw e;
            }

        }

        /// <summary>
        /// Enable manual average mode
        /// </summary>
        /// <param name="count"></param>
        public void EnableManualAverageMode(int count)
        {
            try
            {
                string command = String.Format("CONFigure:GPRF:MEAS:POWer:SCOunt {0}", count);
                this.WriteString(command);
            }
            catch (Exception e)
            {
                e.Source = Header + "EnableManualAverageMode " + e;
                throw e;
            }
        }

        /// <summary>
        /// Enable averaging
        /// </summary>
        /// <param name="onOff"></param>
        public void EnableAveraging(bool onOff)
        {
            try
            {
                if (onOff != true)
                {
                    this.WriteString("CONFigure:GPRF:MEAS:POWer:SCOunt 1");
                }
                else
                {
                    this.WriteString("CONFigure:GPRF:MEAS:POWer:SCOunt?");
                    // A count of 1 is treated as averaging off. Turning averaging on raises it to
                    // 10 and leaves any larger count untouched.
                    int avg = this.ReadInteger();

                    if (avg == 1)
                    {
                        this.WriteString("CONFigure:GPRF:MEAS:POWer:SCOunt 10");
                    }
                    //Otherwise the averaging count is > 1 so averaging is enabled.
                }
            }
            catch (Exception e)
            {
                e.Source = Header + "EnableAveraging " + e;
                throw e;
            }
        }

        /// <summary>
        /// Measure power - Chapter 11 Section 11.52.9.12.1.2
        /// </summary>
        /// <returns></returns>
        public double MeasurePower()
        {
            try
            {
                string resp;
                string[] parse;
                int count, totalcnt;
                double inputLevel, newInputLev, powerLev, maxTxLev, minTxLev, tempPowerLev;


                // totalcnt = 5 allows up to six passes because the loop condition is count <=
                // totalcnt.
                totalcnt = 5;
                count = 0;
                // Input levels are clamped so they never exceed 20 dBm.
                maxTxLev = 20; //maximum level set to the DUT
                minTxLev = -99.0;
                // The lower bound for new levels comes from tempPowerLev, -99 dBm. A computed
                // level below it is replaced by minTxLev, which is also -99.
                tempPowerLev = -99.0;

                //Put instrument in open loop mode to limit the power output
                this.WriteString("CONFigure:LTE:MEAS:RFSettings:UMARgin 3");

                do
                {
                    //Query CMW and set to the same input level
                    this.WriteString("CONFigure:GPRF:MEAS:RFSettings:ENPower?");
                    // The expected nominal power in force for this pass. The new reading is
                    // compared with it.
                    inputLevel = this.ReadDouble();

                    //Trigger new measurement and wait for response
                    this.WriteString("INITiate:GPRF:MEAS:POWer");

                    //Request and parse the power measurement
                    this.WriteString("FETCh:GPRF:MEAS:POWer:AVERage?");
                    resp = this.ReadString();
                    // This removes the two-character text backslash-n, not a newline character.
                    resp = resp.Replace("\\n", "");
                    parse = resp.Split(',');
                    // FETCh returns a reliability code followed by the power value, as in
                    // "0,-12.34". The code is parsed but not checked, and a reply with no comma
                    // throws here.
                    int errorCode = System.Convert.ToInt32(parse[0]);
                    powerLev = System.Convert.ToDouble(parse[1], CultureInfo.InvariantCulture);

                    //Round received level to nearest whole number and then it matches the input level on the UI
                    newInputLev = Math.Ceiling(powerLev);

                    if (newInputLev > maxTxLev)
                    {
                        newInputLev = maxTxLev;
                    }
                    else if (newInputLev < tempPowerLev)
                    {
                        newInputLev = minTxLev;
                    }

                    // Set power level
                    if (newInputLev != inputLevel)
                    {
                        this.SetInputLevel(newInputLev);
                    }

                    count++;

                } while (((Math.Abs(powerLev - inputLevel) >= 3.0) && (count <= totalcnt)));

                if ((count > totalcnt) && (Math.Abs(powerLev - inputLevel) >= 3.0))
                {
                    throw new Exception("Error measuring power");
                }

                return powerLev;
            }
            catch (Exception e)
            {
                e.Source = Header + "MeasurePower " + e;
                throw e;
            }
        }

        /// <summary>
        /// Interface: This instrument does not have SENSORB
        /// </summary>
        /// <returns></returns>
        public double MeasurePowerSensorB()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Interface: This instrument does not support peak hold
        /// </summary>
        /// <returns></returns>
        public double MeasurePeakPower()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Interface: This instrument does not support peak hold
        /// </summary>
        /// <returns></returns>
        public double MeasurePeakToAvgRatio()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Disable inbuilt correction of cable losses
        /// </summary>
        public void DisableInOutCorrection()
        {
            //The CMW500 does not have inbuilt corrections for input/cable losses.  Instead there 
            //  is an attenuation feature for input and output lines.  If either of these is set, then
            //  input/output path losses will be automatically added to output power.
            try
            {
                //Disable any input attentuation
                this.WriteString("CONFigure:GPRF:MEAS:RFSettings:EATTenuation 0");

            }
            catch (Exception e)
            {
                e.Source = Header + " DisableInOutCorrection " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Initial setup at system creation
        /// </summary>
        /// <param name="sysType"></param>
        public void SetSystemType(PMCallBoxSystemType sysType)
        {
            try
            {
                //Select the RF1C Connector and "Standardalone" scenario for power measurement
                WriteString("CONFigure:GPRF:MEAS:SCENario:SALone RF1C");
                // Routes the measurement to the RF1C connector in standalone mode. Otherwise the
                // GPRF power measurement may read from a different path.
                WriteString("ROUTe:GPRF:MEAS:RFSettings:CONNector RF1C");

                //A DUT with a large frequency deviation can fall outside the default filter window and
                //cause an exception in MeasurePower(). A wider bandpass filter works with any kind of DUT.
                WriteString("CONFigure:GPRF:MEAS:POWer:FILTer:TYPE BANDpass");
                // The bandwidth is given in Hz, so this is 10 MHz.
                WriteString("CONFigure:GPRF:MEAS:POWer:FILTer:BANDpass:BWIDth 10000000"); 

            }
            catch (Exception e)
            {
                e.Source = Header + " SetSystemType " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Set input level to the instrument - Chapter 11 Section 11.52.9.3.1.10
        /// </summary>
        /// <param name="inputLvl"></param>
        public void SetInputLevel(double inputLvl)
        {
            // Sent with two decimal places. For example, 13 is sent as "13.00".
            string command = string.Format(CultureInfo.InvariantCulture, "CONFigure:GPRF:MEAS:RFSettings:ENPower {0:0.00}", inputLvl);
            this.WriteString(command);
        }
    }
}
