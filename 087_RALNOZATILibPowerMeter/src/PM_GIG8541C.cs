using System;
using System.Threading;
using System.Globalization;
using System.Windows.Forms;
using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.CustomException;

namespace RALNOZA.TILib.PowerMeter
{
    /// <summary>
    /// Implement IPowerMeter Interface for the GIG 8541C
    /// </summary>
    public class PM_GIG8541C : IEEE488Instrument, IPowerMeter
    {
        /// <summary>
        /// The offset limits are ±99.999 dB. The exception message gives ±99.99.
        /// </summary>
        private const double MinOffset = -99.999;
        private const double MaxOffset = +99.999;
        private const string Header = "PM_GIG8541C: ";

        /// <summary>
        /// The last averaging setting is remembered so EnableAveraging(true) can restore it. It is
        /// either "AUTO" or "MANUAL".
        /// </summary>
        private string averageMode;
        private int averageCount;

        /// <summary>
        /// Constructor
        /// </summary>
        public PM_GIG8541C()
        {
            averageMode = "AUTO";
            averageCount = 1;
        }

        void IPowerMeter.Reset()
        {
            base.Reset();
        }

        /// <summary>
        /// Check if there is any error from Power meter - Chapter 6 Section 6.4 The Serial Poll Bit
        /// </summary>
        /// <param name="esrValue"></param>
        /// <returns></returns>
        private bool IsError(out byte esrValue)
        {
            // The default of 255 is returned when GetESR throws before assigning a value.
            esrValue = 255;
            try
            {
                esrValue = this.GetESR();

                // Only ESR bits 0x08, 0x10 and 0x20 count as errors. Other set bits are ignored.
                if ((esrValue & (0x08 + 0x10 + 0x20)) != 0)
                    return true;
                return false;
            }
            catch (Exception e)
            {
                e.Source = Header + " IsError: " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Turn on or turn off power reference 
        /// By default, the reference level is OFF for the GIG. 
        /// If applications needed the reference level, you need to CALIBRATE the GIG first.
        /// </summary>
        /// <param name="onOff"></param>
        public void EnableRefPower(bool onOff)
        {
            try
            {
                //Change the brackets to the channel mode (CS=channel standard, CA=channel alternate) - Chapter 3 Section 3.7.1
                this.WriteString("CS");

                if (onOff)//onOff = turn Reference Level ON
                {
                    //Turn ON reference level - Chapter 3 Section 3.7.5
                    this.WriteString("RL1");
                }
                else//onOff = turn Reference Level OFF
                {
                    //Turn OFF the reference level - Chapter 3 Section 3.7.5
                    this.WriteString("RL0");
                }

                byte value;
                if (this.IsError(out value))
                {
                    throw new InstrumentException(String.Format("Error in ESR(0x{0:x}) query while trying to enable/disable reference power.", value));
                }
            }
            catch (Exception e)
            {
                e.Source = Header + "EnableRefPower " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Zero meters - Chapter 4 Section 4.35.7
        /// </summary>
        public void ZeroMeter()
        {
            try
            {
                this.WriteString("CS");

                // provide a delay between two commands in case
                // causes communication errors.
                Thread.Sleep(2000);

                // Clear Status Byte
                this.WriteString("*CLS");

                // Zero Meter
                this.WriteString("AE ZE");
                // Zeroing is not polled for completion. It is given a fixed 40 s wait before the
                // status byte is read.
                Thread.Sleep(40000);

                // Check Status Byte reg (8 => Meaurement/Cal Zero Error, 4 => Entry Error)
                this.WriteString("*STB?");
                int statusResponse = this.ReadInteger();
                byte statusByte = System.Convert.ToByte(statusResponse);

                // Bit 0x02 is required to be set for success. When it is clear, 0x04 is reported
                // first, then 0x08, then a generic error.
                if ((statusByte & 0x02) != 0x02)
                {
                    if ((statusByte & 0x04) == 0x04)
                    {
                        throw new InstrumentException("STB Error: Entry Error ");
                    }
                    else if ((statusByte & 0x08) == 0x08)
                    {
                        throw new InstrumentException("STB Error: Measurement or Cal Zero Error  ");
                    }
                    else
                    {
                        throw new InstrumentException("STB Error ");
                    }
                }

                // Clear Status Byte reg
                this.WriteString("*CLS");
            }
            catch (Exception e)
            {
                e.Source = Header + "ZeroMeter " + e;
                throw e;
            }
        }

        /// <summary>
        /// Calibrate the GIG 8541C - Chapter 4 Section 4.35.8
        /// </summary>
        public void CalMeter()
        {
            try
            {
                //Alert the user to connect the power sensor to the Cal Port. We cannot use the J1 port for calibration.
                DialogResult dialogResult = MessageBox.Show("Connect Power Sensor to the Power Meter's Cal Port", "Calibration Setup", MessageBoxButtons.OKCancel);

                if (dialogResult == DialogResult.Cancel)
                {
                    //Throw an exception if the user pressed CANCEL
                    throw new Exception("User cancelled power meter calibration.");
                }

                this.WriteString("CS");

                //Make sure Cal Port has been selected
                this.WriteString("OC1");

                this.WriteString("CS");

                /* 1. Do a zero before a calibration. 
                 * 2. Good practice to not have RF signal present at the input by turning 
                 *  off the condittioner.  
                 *  The probability of succefull calibrations are much higher when 
                 *  these two conditions are met. */

                this.WriteString("AE CL EN");
                // The same fixed 40 s wait is used as for zeroing, and the same status-byte rules
                // apply afterwards.
                Thread.Sleep(40000);

                // Check Status Byte reg (8 => Meaurement/Cal Zero Error, 4 => Entry Error)
                this.WriteString("*STB?");
                int statusResponse = this.ReadInteger();
                byte statusByte = System.Convert.ToByte(statusResponse);

                if ((statusByte & 0x02) != 0x02)
                {
                    if ((statusByte & 0x04) == 0x04)
                    {
                        throw new InstrumentException("STB Error: Entry Error ");
                    }
                    else if ((statusByte & 0x08) == 0x08)
                    {
                        throw new InstrumentException("STB Error: Measurement or Cal Zero Error ");
                    }
                    else
                    {
                        throw new InstrumentException("STB Error ");
                    }
                }
            }
            catch (Exception e)
            {
                e.Source = Header + "CalMeter " + e;
                throw e;
            }
        }

        /// <summary>
        /// Set units as either dBm or Watts - Chapter 4 Section 4.35.10
        /// </summary>
        /// <param name="unit"></param>
        public void SetUnit(PMUnit unit)
        {
            try
            {
                this.WriteString("CS");

                //Set the units: LG=log (dBm), LN=Watts (units of measurement)
                if (unit == PMUnit.DBM)     // Set the unit to dBm.
                {
                    this.WriteString("LG");
                }
                else if (unit == PMUnit.MW)     // Set the unit to Watts.
                {
                    this.WriteString("LN");
                }

                byte value;
                if (this.IsError(out value))
                {
                    throw new InstrumentException(String.Format("Error in ESR(0x{0:x}) query while trying to set the unit", value));
                }
            }
            catch (Exception e)
            {
                e.Source = Header + "SetUnit " + e;
                throw e;
            }
        }

        /// <summary>
        /// Set sensor mode - Average Burst Power or Continuous Wave - Chapter 4 Section 4.35.14
        /// </summary>
        /// <param name="sensorMode"></param>
        public void SetSensorMode(PMSensorMode sensorMode)
        {
            try
            {
                string command;
                byte value;

                this.WriteString("CS");

                switch (sensorMode)
                {
                    case PMSensorMode.CW: // Mode = CW = Continuous Wave (does not indicate any modulation mode)
                        command = "CW A";
                        break;
                    case PMSensorMode.MAP:// Mode = MAP = Mean Average Power
                        command = "MAP A";
                        break;
                    case PMSensorMode.BAP: //Mode = BAP = Burst Average Power
                        command = "BAP A";
                        break;
                    default:
                        // Rejects any unlisted mode before any mode command is sent.
                        throw new ArgumentOutOfRangeException("SensorMode ", sensorMode, " Acceptable values for SensorMode: CW/MAP/BAP ");
                }
                this.WriteString(command);

                if (this.IsError(out value))
                {
                    throw new InstrumentException(String.Format("Error in ESR(0x{0:x}) query while trying to set sensor mode.", value));
                }
            }
            catch (Exception e)
            {
                e.Source = Header + "SetSensorMode " + e;
                throw e;
            }
        }

        /// <summary>
        /// Set frequency - Chapter 4 Section 4.35.19
        /// </summary>
        /// <param name="frequencyMHz"> default unit is MHz</param>
        public void SetFrequency(double frequencyMHz)
        {
            try
            {
                this.WriteString("CS");

                // Rejected only after "CS" has already been sent. The range is 0 to 18000 MHz
                // inclusive.
                if ((frequencyMHz < 0) || (frequencyMHz > 18000))
                {
                    throw new ArgumentOutOfRangeException("Frequency ", frequencyMHz, " The acceptable range for frequency is 0 ~ 18000 MHz");
                }

                string command = string.Format(CultureInfo.InvariantCulture, "FR {0} MZ", frequencyMHz);
                this.WriteString(command);

                byte value;
                if (this.IsError(out value))
                {
                    throw new InstrumentException(String.Format("Error in ESR(0x{0:x}) query while trying to set the frequency.", value));
                }
            }
            catch (Exception e)
            {
                e.Source = Header + "SetFrequency " + e;
                throw e;
            }
        }

        /// <summary>
        /// Set offset - Chapter 4 Section 4.35.21 and Section 4.35.29
        /// </summary>
        /// <param name="onOff">true to turn on offset mode; false to turn off offset mode</param>
        /// <param name="offset">Only applicable when offset mode is on; invalid when off; value from -99.99 to +99.99</param>
        public void SetOffset(bool onOff, double offset)
        {
            try
            {
                this.WriteString("CS");

                byte value;
                if (onOff)//true = turn offset mode ON and set the offset value
                {
                    // The offset is validated only when offset mode is being turned on. When it is
                    // being turned off, the value is ignored.
                    if ((offset < MinOffset) || (offset > MaxOffset))
                    {
                        throw new ArgumentOutOfRangeException("offset ", offset, " Acceptable range of values for offset: -99.99 ~ +99.99 ");
                    }

                    //OF1 Turns offset mode on 
                    this.WriteString("OF1");
                    if (this.IsError(out value))
                    {
                        throw new InstrumentException(String.Format("Error in ESR(0x{0:x}) query while trying to enable offset mode.", value));
                    }

                    //OS Sets the offset and then turn on the offset
                    string command = string.Format(CultureInfo.InvariantCulture, "OS {0} EN", offset);
                    this.WriteString(command);
                    if (this.IsError(out value))
                    {
                        throw new InstrumentException(String.Format("Error in ESR(0x{0:x}) query while trying to set offset value.", value));
                    }
                }
                else //if (false), turn offset mode off
                {
                    this.WriteString("OF0");
                    if (this.IsError(out value))
                    {
                        throw new InstrumentException(String.Format("Error in ESR(0x{0:x}) query while trying to disable offset mode.", value));
                    }
                }
            }//end try
            catch (Exception e)
            {
                e.Source = Header + "SetOffset " + e;
                throw e;
            }
        }//end SetOffset


        /// <summary>
        /// Turn on or turn off peak hold feature - Chapter 4 Section 4.35.32
        /// </summary>
        /// <param name="onOff"></param>
        public void EnablePeakHold(bool onOff)
        {
            try
            {
                this.WriteString("CS");

                if (onOff)
                {
                    //Turn on Peak Hold mode
                    this.WriteString("PH1");
                }
                else
                {
                    //Turn off Peak Hold mode
                    this.WriteString("PH0");
                }

                byte value;
                if (this.IsError(out value))
                {
                    throw new InstrumentException(String.Format("Error in ESR(0x{0:x}) query while trying to enable peak hold value.", value));
                }
            }
            catch (Exception e)
            {
                e.Source = Header + "EnablePeakHold " + e;
                throw e;
            }
        }

        /// <summary>
        /// Enable auto average mode - Chapter 4 Section 4.35.34
        /// </summary>
        public void EnableAutoAverageMode()
        {
            try
            {
                this.WriteString("CS");

                //FA = Enable Filter Automatically
                this.WriteString("FA");
                byte value;
                if (this.IsError(out value))
                {
                    throw new InstrumentException(String.Format("Error in ESR(0x{0:x}) query while trying to enable auto average mode.", value));
                }
                // The mode is recorded only after the instrument accepts the command, so a failed
                // call leaves the previous setting in place.
                averageMode = "AUTO";
            }
            catch (Exception e)
            {
                e.Source = Header + "EnableAutoAverageMode " + e;
                throw e;
            }
        }

        /// <summary>
        /// Enable manaual average mode - Chapter 4 Section 4.35.34
        /// </summary>
        /// <param name="averageNumber"> from 1 ~ 512; The recommended average number discribed in Chapter 4 Table 4-9</param>
        public void EnableManualAverageMode(int averageNumber)
        {
            try
            {
                // The valid range is 1 to 512 sweeps, which maps to exponents 0 to 9 below.
                if ((averageNumber <= 0) || (averageNumber > 512))
                {
                    throw new ArgumentOutOfRangeException("AverageNumber ", averageNumber, "Acceptable range of values for AverageNumber: 1 ~ 512 ");
                }
                this.WriteString("CS");

                //Turn filtering mode ON
                //The expression of Log means:  if a = log(b), then b = 2^a

                //This command expects a 0-9 value corresponding to 2^0 - 2^9 sweeps of averaging.
                int cnt = Convert.ToInt32(Math.Round(Math.Log(averageNumber, 2)));

                //FM = Set Filter to Manual
                string command = string.Format("FM {0} EN", cnt);
                this.WriteString(command);
                byte value;
                if (this.IsError(out value))
                {
                    throw new InstrumentException(String.Format("Error in ESR(0x{0:x}) query while trying to enable the manual average mode.", value));
                }
                averageMode = "MANUAL";
                // The requested count is kept, not the rounded one, so re-enabling sends the same
                // value again.
                averageCount = averageNumber;
            }
            catch (Exception e)
            {
                e.Source = Header + "EnableManualAverageMode " + e;
                throw e;
            }
        }
 

        /// <summary>
        /// Enable average - Chapter 4 Section 4.35.34
        /// </summary>
        /// <param name="onOff"></param>
        public void EnableAveraging(bool onOff)
        {
            try
            {
                if (onOff)
                {
                    if (averageMode == "AUTO")
                    {
                        this.EnableAutoAverageMode();
                    }
                    else if (averageMode == "MANUAL")
                    {
                        this.EnableManualAverageMode(averageCount);
                    }
                }
                else
                {
                    // Disabling sends a manual count of 1; the mode and count chosen before are
                    // kept, so a later EnableAveraging(true) restores them.
                    string savedMode = averageMode;
                    int savedCount = averageCount;
                    this.EnableManualAverageMode(1);
                    averageMode = savedMode;
                    averageCount = savedCount;
                }
            }
            catch (Exception e)
            {
                e.Source = Header + "EnableAveraging " + e;
                throw e;
            }
        }

        /// <summary>
        /// Measure power - Chapter 4 Section 4.35.37
        /// </summary>
        /// <returns></returns>
        public double MeasurePower()
        {
            try
            {
                this.WriteString("CS");

                //Execute a one shot measurement for the currently selected click("TR1") or 
                //start taking continuous measurements and then return a result based on
                //how the instrumet is configured ("TR2") - Measure Autorange.
                this.WriteString("TR2");
                // With TR2 the meter returns a reading at once, and this read collects it.
                double powerLevel = this.ReadDouble();

                byte value;
                if (this.IsError(out value))
                {
                    throw new InstrumentException(String.Format("Error in ESR(0x{0:x}) query while trying to read power from the instrument.", value));
                }

                //Automatically executes free run mode ("TR3") to ensure the instrument
                // doesn't wait for IEEE-488 commands before proceeding with a new measurement.
                this.WriteString("TR3");

                if (this.IsError(out value))
                {
                    throw new InstrumentException(String.Format("Error in ESR(0x{0:x}) query while trying to execute free run mode using TR3 command.", value));
                }

                return powerLevel;
            }
            catch (Exception e)
            {
                e.Source = Header + "MeasurePower " + e;
                throw e;
            }
        }

        /// <summary>
        /// Interface: This instrument does not have Sensorb 
        /// </summary>
        /// <returns></returns>
        public double MeasurePowerSensorB()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Measure peak power - Chapter 4 Section 4.35.37
        /// </summary>
        /// <returns></returns>
        public double MeasurePeakPower()
        {
            try
            {
                //Implement MEASURE PEAK
                this.WriteString("CS");

                //Turns on peak hold ensuring that all measurements will represent
                // the MAX power detected since the last measurement.
                this.WriteString("PH1");

                //Starts taking continuous measurements and then return a result based on
                //how the instrumet is configured ("TR2") - Measure Autorange.
                this.WriteString("TR2");
                // This first reading is read off the bus and discarded. The value returned comes
                // from the PKH reply that follows.
                double peakLevel = this.ReadDouble();

                //This command clear the peak hold register.
                //Subsequent measurements holds the MAX power detected since
                //this command was executed. 
                this.WriteString("PKH");
                
                peakLevel = this.ReadDouble();
                byte value;
                if (this.IsError(out value))
                {
                    throw new InstrumentException(String.Format("Error in ESR(0x{0:x}) query while trying to read peak power value.", value));
                }
                return peakLevel;
            }
            catch (Exception e)
            {
                e.Source = Header + "MeasurePeakPower " + e;
                throw e;
            }
        }

        /// <summary>
        /// Measure peak to average ratio - Chapter 4 Section 4.35.37
        /// </summary>
        /// <returns></returns>
        public double MeasurePeakToAvgRatio()
        {
            try
            {
                this.WriteString("CS");

                //Enable aCRest factor measurement by issuing the CRF switch to the CR1 command.
                this.WriteString("CR1");

                //Starts taking continuous measurements and then return a result based on
                //how the instrumet is configured ("TR2") - Measure Autorange.
                this.WriteString("TR2");
                // As with the peak reading, the TR2 reply is discarded and the CRF reply below is
                // what is returned.
                double factor = this.ReadDouble();

                //Obtains measurement of the carrest factor.
                this.WriteString("CRF");

                //Returns the peak crest factor detected
                factor = this.ReadDouble();
                return factor;
            }
            catch (Exception e)
            {
                e.Source = Header + "MeasurePeakToAvgRatio " + e;
                throw e;
            }

        }
    }
}
