using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using RALNOZA.TILib;
using RALNOZA.TILib.CustomException;
using RALNOZA.TILib.Instrument;

namespace RALNOZA.TILib.SignalGenerator{
    /// <summary>
    /// The SG_MARC2025 class provides an interface for the Marconi instrument.
    /// It is derived from IEEE488Instrument and provides the following functionality:
    /// A) FREQUENCY CONTROLS:
    ///     1) Setting the center frequency of the Marconi in Hz, KHz, MHz or Ghz.
    ///     2) Getting center frequency of the Marconi in Hz, KHz MHz or Ghz.
    /// B) RF OUTPUT LEVEL CONTROLS:
    ///     1) Set amplitude unit of the Marconi to dBm/ dBV/dBmV/dBuV/V/mV.
    ///     2) Setting the output level of the Marconi in dBm/ dBV/dBmV/dBuV/V/mV.
    ///     3) Getting the output level of the Marconi in dBm/ dBV/dBmV/dBuV/V/mV.
    ///     4) Enable/Disable the RF output.
    ///     5) Checking if RF output is enabled.
    ///     6) Lock/Unlock the front panel controls.
    /// C) MODULATION CONTROLS:
    ///     1) Set the ModulationType to None/AM/FM/PM.
    ///     2) Get the modulation Type in SGModulationType.
    ///     3) Enable/Disable the current modulation type.
    ///     4) Checking if modulation is enabled.
    ///     5) Setting the AM Modulation parameters.
    ///     6) Setting pulse modulation.
    /// D) SWEEP CONTROLS:
    ///     1) Continuous Wave Modulation Control.
    ///     2) Output Power Level control in dBm.
    ///     3) Output Power Level control in mv.
    ///     4) Linear sweeping related controls.
    ///     5) Sweeping controls.
    /// C) VECTOR SIGNAL GENERATOR CONTROLS: These are not supported and throw NotSupportedException.
    ///     1) Setting instrument to vsg mode.
    ///     2) Setting vsg module number.
    /// </summary>

    public class SG_MARC2025 : IEEE488Instrument, ISignalGenerator
    {
        private const string Header = "SG_MARC2025: ";
        private SGFrequencyUnits frequencyUnit;
        private LinkType link;
        private SGAmplitudeUnits amplitudeUnits;

        public SG_MARC2025()
        {
            // The driver starts with dBm as its amplitude unit until SetAmplitudeUnit changes it;
            // this value is only kept in the driver.
            AmplitudeUnits = SGAmplitudeUnits.DBM;
        }

        #region Properties

        /// <summary>
        /// Internal frequency unit variable
        /// </summary>
        private SGFrequencyUnits FrequencyUnit
        {
            get { return frequencyUnit; }
            set
            {
                if (value == SGFrequencyUnits.GHz || value == SGFrequencyUnits.Hz || value == SGFrequencyUnits.KHz || value == SGFrequencyUnits.MHz)
                    frequencyUnit = value;
                else
                    throw new ArgumentOutOfRangeException("Frequency Unit", value, " Acceptable values are Hz/KHz/MHz/GHz");
            }
        }

        /// <summary>
        /// Internal default link variable
        /// </summary>
        private LinkType Link
        {
            get
            {
                return link;
            }
            set
            {
                link = value;
            }
        }

        /// <summary>
        /// Checks for the instrument ESR and status error messages and forwards any error messages.
        /// </summary>
        private void checkForErrors()
        {
            try
            {
                //Instrument ESR reg dectection.
                byte esr = 0xFF;
                esr = base.GetESR();
                // Mask 0x30 tests ESR bits 5 and 4 only. For example, an ESR of 0x20 or 0x10
                // throws here, while 0x02 goes on to the error-queue check.
                if ((esr & 0x30) != 0)  //0x30 bits 5 and 4 for command and execution errors.
                    throw new Exception(String.Format("GPIB error: ESR(0x{0:x}).", esr));

                //Instrument self detected errors.
                int numErrDump = Convert.ToInt32(64);
                Int32 dumpCount = 0;

                base.WriteString("ERROR?");
                String instrErr = base.ReadString().Trim();
                String errAccumulator = "";

                // The loop stops at the first reply that equals the no-error text in lower case,
                // or after 64 further queries, so a flooded error queue cannot hold the driver in
                // an endless read loop.
                while ((instrErr.ToLower() != "0,\"no error\"\\n") && (dumpCount < numErrDump))
                {//Instrument queries error list.
                    // Each error reply has its last two characters cut off before it is added to
                    // the accumulated message; a reply shorter than two characters makes Remove
                    // throw.
                    errAccumulator = errAccumulator + "\n" + instrErr.Remove(instrErr.Length - 2);
                    base.WriteString("ERROR?");  //get next error message in instrument error stack
                    // Only the first reply is trimmed; later replies are compared untrimmed, so
                    // the loop can only stop on them if they end exactly as the literal in the
                    // loop condition does.
                    instrErr = base.ReadString();//read next error message in error stack.
                    dumpCount += 1;
                }
                // Errors are raised only after the whole queue has been read, so one exception
                // lists every queued message, each on its own line.
                if (errAccumulator != "")
                    throw new Exception(String.Format("Instrument error: {0}).", errAccumulator));
            }
            catch (Exception e)
            {
                // Each method that catches appends its own name to Source before rethrowing, so a
                // failure inside checkForErrors called from SetFrequency carries both names in
                // Source.
                e.Source += " checkForErrors:";
                // Rethrowing with "throw e" resets the stack trace to this frame; the Source text
                // is what keeps the call path.
                throw e;
            }
        }

        /// <summary>
        /// Gets the max frequency range of the signal generator in Hz.
        /// Allows for the other parts of the program to get the range.
        /// </summary>
        public double MaxFreqRange
        {
            get { return 2510e6; }
        }

        /// <summary>
        /// Gets the min frequency range of the signal generator in Hz.
        /// Allows for the other parts of the program to get the range.
        /// </summary>
        public double MinFreqRange
        {
            get { return 9e3; }
        }
        /// <summary>
        /// Gets or sets the SGAmplitudeUnits
        /// </summary>
        public SGAmplitudeUnits AmplitudeUnits
        {
            get
            {
                return amplitudeUnits;
            }
            set
            {
                amplitudeUnits = value;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Set the frequency in the specifed frequency unit.
        /// </summary>
        /// <param name="frequency">The frequency</param>
        /// <param name="freqUnit">The frequency unit to use when setting the frequency, any unit of measurement.</param>
        public void SetFrequency(double frequency, SGFrequencyUnits freqUnit)
        {
            try
            {
                switch (freqUnit)
                {
                    case SGFrequencyUnits.Hz:
                        // Every unit is checked against the same span of 9 kHz to 2.51 GHz; the
                        // limits in the other cases are these values scaled, for example 2510e6 Hz
                        // equals 2510 MHz equals 2.51 GHz.
                        if (frequency < MinFreqRange || frequency > MaxFreqRange)
                            throw new ArgumentOutOfRangeException("Frequency", frequency, "Range of frequency is 9 KHZ ~ 2.51 GHZ");
                        break;

                    case SGFrequencyUnits.KHz:
                        if (frequency < 9 || frequency > 2510e3)
                            throw new ArgumentOutOfRangeException("Frequency", frequency, "Range of frequency is 9 KHZ ~ 2510000 KHZ");
                        break;

                    case SGFrequencyUnits.MHz:
                        if (frequency < 0.009 || frequency > 2510)
                            throw new ArgumentOutOfRangeException("Frequency", frequency, "Range of frequency is 0.009 MHZ ~ 2510 MHZ");
                        break;

                    case SGFrequencyUnits.GHz:
                        if (frequency < 0.000009 || frequency > 2.51)
                            throw new ArgumentOutOfRangeException("Frequency", frequency, "Range of frequency is 0.000009 GHZ ~ 2.51 GHZ");
                        break;

                    default:
                        throw new ArgumentOutOfRangeException("Frequency Unit", freqUnit, "Accpetable frequency units are HZ/KHZ/MHZ/GHZ");
                }

                // The carrier is put into fixed mode before the value is sent, so a value set
                // after a sweep takes effect as a fixed frequency.
                base.WriteString("CFRQ:MODE FIXED");
                // The unit enum name is written directly after the number, for example 100 with
                // MHz gives "CFRQ:VALUE 100MHz". Renaming an enum member changes the command text.
                String command = String.Format(System.Globalization.CultureInfo.InvariantCulture, "CFRQ:VALUE {0}{1}", frequency, freqUnit);
                base.WriteString(command);
                checkForErrors();
            }
            catch (Exception e)
            {
                e.Source += " SetFrequency";
                throw e;
            }
        }


        /// <summary>
        /// Gets the frequency from the instrument and returns it in the specifed freq unit.
        /// </summary>
        /// <param name="freqUnit">The HZ to use when getting the frequency, any unit of measurement.</param>
        /// <returns>The frequency in the specified unit.</returns>
        public double GetFrequency(SGFrequencyUnits freqUnit)
        {
            try
            {
                base.WriteString("CFRQ?");
                string response =
                    base.ReadString().Replace("\\", "");
                string[] parsedResponse = response.Split(';');
                // The reply is expected to start with ":CFRQ:VALUE " followed by the frequency in
                // Hz; only the first ';'-separated field is read.
                parsedResponse[0] = parsedResponse[0].Replace(":CFRQ:VALUE ", "");

                double dblFreqUnits = Convert.ToDouble(parsedResponse[0], System.Globalization.CultureInfo.InvariantCulture);

                // The instrument error check runs before the unit conversion, so a queued error is
                // raised even after a successful read.
                checkForErrors();

                switch (freqUnit)
                {
                    case SGFrequencyUnits.Hz:
                        // The instrument reports Hz, so each case divides by the unit's size. For
                        // example 1.5e9 Hz returns 1500 for MHz and 1.5 for GHz.
                        return dblFreqUnits;
                    case SGFrequencyUnits.KHz:
                        return dblFreqUnits / 1e3;
                    case SGFrequencyUnits.MHz:
                        return dblFreqUnits / 1e6;
                    case SGFrequencyUnits.GHz:
                        return dblFreqUnits / 1e9;
                    default:
                        throw new ArgumentOutOfRangeException("Frequency Unit", freqUnit, "Accpetable frequency units are HZ/KHZ/MHZ/GHZ");
                }
            }
            catch (Exception e)
            {
                e.Source += "  GetFrequency:";
                throw e;
            }
        }

        /// <summary>
        /// Sets the SGAmplitudeUnit.
        /// </summary>
        /// <param name="ampUnit">The amplitude unit in SGAmplitudeUnits.</param>
        public void SetAmplitudeUnit(SGAmplitudeUnits ampUnit)
        {
            try
            {
            	  // This only changes the cached unit used to format later commands; nothing is
            	  // sent to the instrument.
            	  AmplitudeUnits = ampUnit;
            }
            catch (Exception e)
            {
                e.Source += " SetAmplitudeUnit";
                throw e;
            }
        }

        /// <summary>
        /// Gets the SGAmplitudeUnit set in the instrument.
        /// </summary>
        /// <returns>The amplitude unit in the SGAmplitudeUnits</returns>
        public SGAmplitudeUnits GetAmplitudeUnit()
        {
            try
            {
            	  return AmplitudeUnits;
            }
            catch (Exception e)
            {
                e.Source += " GetAmplitudeUnit";
                throw e;
            }
        }

        /// <summary>
        /// Set the output power level in the signal generator. 
        /// </summary>
        /// <param name="level">Expected output level</param>
        public void SetAmplitude(double level)
        {
            try
            {
                // The level is sent in the unit cached in the driver, not the unit set on the
                // instrument. The enum name is appended as is, for example -10 with dBm gives
                // "RFLV:VALUE -10dBm".
                String command = String.Format(System.Globalization.CultureInfo.InvariantCulture, "RFLV:VALUE {0}{1}", level, AmplitudeUnits.ToString());
                base.WriteString(command);
                checkForErrors();
            }
            catch (Exception e)
            {
                e.Source += " SetAmplitude";
                throw e;
            }
        }

        /// <summary>
        /// Returns the output power level in the signal generator.
        /// </summary>
        /// <returns>The current output level in the signal generator</returns>
        public double GetAmplitude()
        {
            try
            {
                base.WriteString("RFLV?");
                string response =
                    base.ReadString().Replace("\\", "");
                string[] parsedResponse = response.Split(';');

                // Field 0 carries the units and field 2 the value; the reply needs at least three
                // ';'-separated fields or indexing throws.
                string unit = parsedResponse[0].Replace(":RFLV:UNITS ", "");
                string value = parsedResponse[2].Replace("VALUE ", "");
                double dblRFLevel = Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);

                checkForErrors();

                //If the units set in the driver are the same as the units set in the instrument.
                if (String.Equals(unit, AmplitudeUnits.ToString(), StringComparison.OrdinalIgnoreCase))
                {
                    return dblRFLevel;
                }
                else
                {
                    // No conversion between units is done; callers must keep the driver unit and
                    // the instrument unit in step.
                    throw new InstrumentException("Instrument and driver amplitude units don't match. Unit conversion is not implemented.");
                }

            }
            catch (Exception e)
            {
                e.Source += " GetAmplitude";
                throw e;
            }
        }

        /// <summary>
        /// Enables/Disables the RF Output.
        /// </summary>
        /// <param name="onOff">true = ON; false = OFF.</param>
        public void EnableRFOutput(bool onOff)
        {
            try
            {
                base.WriteString("CFRQ:MODE FIXED");
                if(onOff)
                    base.WriteString("RFLV:ON\n");
                else
                    base.WriteString("RFLV:OFF\n");
                checkForErrors();
            }
            catch (Exception e)
            {
                e.Source += " EnableRFOutput";
                throw e;
            }
        }

        /// <summary>
        /// Check if the RF Output is enabled.
        /// </summary>
        /// <returns>'true' if Output is On and 'false' if Output is Off</returns>
        public bool IsRFOutputEnabled()
        {
            try
            {
                bool isRFOn;
                Double rfLevel;
                Double incr;
                SGAmplitudeUnits rfLevelUnit;
                // The RF state comes from the fifth field of the RFLV? reply parsed by
                // GetRFLevelSettings; the other values returned are not used here.
                GetRFLevelSettings(out rfLevelUnit, out isRFOn, out rfLevel, out incr);
                checkForErrors();
                return isRFOn;
            }
            catch (Exception e)
            {
                e.Source += " IsRFOutputEnabled";
                throw e;
            }
        }

        /// <summary>
        /// Locks/Unlocks the front panel controls of the signal generator. 
        /// </summary>
        /// <param name="locked">'true' locked, enabled and 'false' unlocked, disabled</param>
        public void LockAttenuator(bool locked)
        {
            try
            {
                base.WriteString(":ATTEN:" + (locked ? "LOCK" : "UNLOCK"));
                checkForErrors();
            }
            catch (Exception e)
            {
                e.Source += " LockAttenuator";
                throw e;
            }
        }

        /// <summary>
        /// Set the modulation type
        /// </summary>
        /// <param name="modulation">Modulation types</param>
        public void SetModulationType(SGModulationType modulation)
        {
            try
            {
                base.WriteString("CFRQ:MODE FIXED");
                switch (modulation)
                {
                    case SGModulationType.NONE:
                        base.WriteString("MOD:OFF");
                        break;
                    case SGModulationType.AM:
                        // Mode and enable are sent in one write as newline-separated commands, so
                        // the selected modulation is switched on at the same time.
                        base.WriteString("MODE AM\nMOD:ON\n");
                        break;
                    case SGModulationType.FM:
                        base.WriteString("MODE FM\nMOD:ON\n");
                        break;
                    case SGModulationType.PM:
                        base.WriteString("MODE PM\nMOD:ON\n");
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Modulation", modulation, "Acceptable values are NONE/AM/FM/PM");
                }
                checkForErrors();
            }
            catch (Exception e)
            {
                e.Source += " SetModulationType";
                throw e;
            }
        }

        /// <summary>
        /// Get the modulation type
        /// </summary>
        /// <returns>modulation type</returns>
        public SGModulationType GetModulationType()
        {
            try
            {
                base.WriteString("MODE?");
                string response =
                    base.ReadString().Replace("\\n", "");
                // The reply is expected as ":MODE " followed by the mode name; whatever remains is
                // matched in the switch below.
                response = response.Replace(":MODE ", "");
                checkForErrors();

                //Some modulation tpyes that appear off might have their own instrument-specific designation; these need special treatment.
                switch (response)
                {
                    case "AM":
                    case "AM1":
                    case "AM2":
                        return SGModulationType.AM;
                    case "FM":
                    case "FM1":
                    case "FM2":
                        return SGModulationType.FM;
                    case "PM":
                    case "PM1":
                    case "PM2":
                        return SGModulationType.PM;
                    default:
                        return SGModulationType.NONE;
                }

            }
            catch (Exception e)
            {
                e.Source += " GetModulationType";
                throw e;
            }
        }

        /// <summary>
        /// Enable/Disable the modulation type.
        /// </summary>
        /// <param name="onOff">'true' ON and 'false' OFF</param>
        public void EnableModulation(bool onOff)
        {
            try
            {
                base.WriteString("CFRQ:MODE FIXED");
                if(onOff)
                    base.WriteString("MOD:ON");
                else
                    base.WriteString("MOD:OFF");
                checkForErrors();
            }
            catch (Exception e)
            {
                e.Source += " EnableModulation";
                throw e;
            }
        }

        /// <summary>
        /// Check if modulation is enabled.
        /// </summary>
        /// <returns>'true' if enabled and 'false' if not enabled.</returns>
        public bool IsModulationEnabled()
        {
            try
            {
                base.WriteString("MOD?");
                string response =
                    base.ReadString().Replace("\\n", "");
                response = response.Replace(":MOD:", "");
                checkForErrors();
                // Only an exact "ON" after stripping counts as enabled; anything else returns
                // false.
                return (response == "ON" ? true : false);
            }
            catch (Exception e)
            {
                e.Source += " IsModulationEnabled";
                throw e;
            }
        }

        /// <summary>
        /// Set AM Modulation parameters
        /// </summary>
        /// <param name="rateKHz">Modulation frequency, Variable (0.0001kHz ~ 500kHz)</param>
        /// <param name="depth">Percent modulation, Variable (0 ~ 99.9%)</param>
        public void SetAMModulationParams(double rateKHz, double depth)
        {
            try
            {
                base.WriteString("CFRQ:MODE FIXED");
                // The rate is in kHz, so 0.0001 kHz is the 0.1 Hz lower limit quoted in the
                // message.
                if (rateKHz < 0.0001 || rateKHz > 500)
                    throw new ArgumentOutOfRangeException("RateKHZ", rateKHz, "Range of RateKHZ is 0.1 HZ ~ 500 KHZ");
                if (depth < 0 || depth > 99.9)
                    throw new ArgumentOutOfRangeException("Depth", depth, "Range of Depth is 0 ~ 99.9");

                //This command below is tiesd to the mode setting for the instrument.
                base.WriteString("MODE AM");

                //This command below is tied to the modualtion frequency and modulation type.
                String command = String.Format("AM:MODF:VALUE {0}KHZ;SIN", rateKHz);
                base.WriteString(command);

                //This command below sets the modulation depth.
                command = String.Format("AM:DEPTH {0}PCT;INT", depth);
                base.WriteString(command);

                checkForErrors();
            }
            catch (Exception e)
            {
                e.Source += " SetAMModulationParams";
                throw e;
            }
        }

        /// <summary>
        /// Enable/Disable the current pulse modulation type.
        /// </summary>
        /// <param name="onOff">'true' ON and 'false' OFF</param>
        public void EnablePulseModulation(bool onOff)
        {
            try
            {
                base.WriteString("CFRQ:MODE FIXED");
                if(onOff)
                    base.WriteString("PULSE:ON");
                else
                    base.WriteString("PULSE:OFF");
                checkForErrors();
            }
            catch (Exception e)
            {
                e.Source += " EnablePulseModulation";
                throw e;
            }
        }

        /// <summary>
        /// Set a continuous wave modulation.
        /// </summary>
        public void SetContinuousWaveform(double startFreqMHZ, double stopFreqMHZ, int stepSize, double timeIncrementMS)
        {
            try
            {
                base.WriteString("CFRQ:MODE FIXED");
                if (startFreqMHZ < 0.009 || startFreqMHZ > 2510)
                    throw new ArgumentOutOfRangeException("StartFreqMHZ", startFreqMHZ, "Range of StartFreqMHZ is 9KHZ ~ 2.51GHZ");
                if (stopFreqMHZ < 0.009 || stopFreqMHZ > 2510)
                    throw new ArgumentOutOfRangeException("StartFreqMHZ", stopFreqMHZ, "Range of stopFreqMHZ is 9KHZ ~ 2.51GHZ");
                if (stepSize < 1 || stepSize > 4000)
                    throw new ArgumentOutOfRangeException("stepSize", stepSize, "Range of stepSize is 1 ~ 4000");
                if (timeIncrementMS < 1 || timeIncrementMS > 20000)
                    throw new ArgumentOutOfRangeException("timeIncrementMS", timeIncrementMS, "Range of stepSize is 1 ~ 20000");
                // Sweep mode is set to AUTO, which also puts the carrier into swept mode, before
                // the sweep type and limits are written.
                SetSweepMode(SweepMode.AUTO);

                //*******************************************************************
                //Preamble
                //*******************************************************************
                base.WriteString(":SWEEP:TYPE LIN");

                //*******************************************************************
                //Main Block
                //*******************************************************************                
                String command = "SWEEP:CFRQ:START {0}MHZ;STOP {1}MHZ;INC {2};TIME {3}MS\n";
                // For example start 10, stop 20, step 100 and time 5 give "SWEEP:CFRQ:START
                // 10MHZ;STOP 20MHZ;INC 100;TIME 5MS".
                command = String.Format(command, startFreqMHZ, stopFreqMHZ, stepSize, timeIncrementMS);
                base.WriteString(command);
            }
            catch (Exception e)
            {
                e.Source += " SetContinuousWaveform";
                throw e;
            }

        }

        /// <summary>
        /// Set the power level in dBm
        /// </summary>
        /// <param name="powerDBM">Range of power is -144 ~ 13 DBM</param>
        public void SetOutputPowerLevel(Double powerDBM)
        {
            try
            {
                base.WriteString("CFRQ:MODE FIXED");
                // Unlike SetAmplitude, this always sends dBm regardless of the cached amplitude
                // unit, and the cached unit is not changed.
                if (powerDBM < -144 || powerDBM > 13)
                    throw new ArgumentOutOfRangeException("PowerDBM", powerDBM, "Range of power is -144 ~ 13 DBM");
                String command = String.Format("RFLV:VALUE {0} DBM", powerDBM);
                base.WriteString(command);
            }
            catch (Exception e)
            {
                e.Source += " SetOutputPowerLevel";
                throw e;
            }
        }

        /// <summary>
        /// Set the power level in mv
        /// </summary>
        /// <param name="power">Range of power is 14 uV ~ 1000 mV</param>
        public void SetOutputMVLevel(Double power)
        {
            try
            {
                base.WriteString("CFRQ:MODE FIXED");
                // The value is in mV, so 14e-6 mV is the lower bound checked here and 1000 mV the
                // upper.
                if (power < 14e-6 || power > 1000)
                    throw new ArgumentOutOfRangeException("Power", power, "Range of power is 14 uV ~ 1000 mV");
                String command = String.Format("RFLV:VALUE {0}MV", power);
                base.WriteString(command);
            }
            catch (Exception e)
            {
                e.Source += " SetOutputMVLevel";
                throw e;
            }
        }

        /// <summary>
        /// Control the sweep
        /// </summary>
        /// <param name="sweepControl">Sweep controls. sweep continuously, uses the parameter DefineStabilizationTime or
        /// when the single sweep command is issued, it sweeps once, uses the paramter DefineSweepDuration or
        /// stop the sweep </param>
        public void SweepControl(SweepController sweepControl)
        {
            try
            {
                // The carrier is put into swept mode before the sweep control command, since
                // sweeping needs it.
                base.WriteString("CFRQ:MODE SWEPT");
                // The enum name is written directly into the command, for example "SWEEP:"
                // followed by the member name.
                String command = String.Format("SWEEP:{0}\n", sweepControl);
                base.WriteString(command);
            }
            catch (Exception e)
            {
                e.Source += " SweepControl";
                throw e;
            }
        }

        /// <summary>
        /// Set the sweep mode.
        /// </summary>
        /// <param name="sweepMode">The SweepMode of AUTO, MAN or SING.
        /// EXT is NOT acceptable since the hardware is incapable of using external trigger signals.
        /// </param>
        public void SetSweepMode(SweepMode sweepMode)
        {
            // EXT is rejected before anything is written, so the instrument state is unchanged
            // when this throws.
            if (sweepMode == SweepMode.EXT)
                throw new InstrumentException("The Marconi 2025 is not capable of triggering a sweep from an external source; SweepMode.EXT is an invalid setting.");
            
            try
            {
                base.WriteString("CFRQ:MODE SWEPT");
                String command = String.Format(":SWEEP:MODE {0}", sweepMode);
                base.WriteString(command);
            }
            catch (Exception e)
            {
                e.Source += " SetSweepMode";
                throw e;
            }
        }

        /// <summary>
        /// Set a linear sweep.
        /// </summary>
        /// <param name="startFreqMhz">The frequency in MHz at which the sweep will start.</param>
        /// <param name="stopFreqMhz">The frequency in MHz at which the sweep will stop.</param>
        /// <param name="steps">The number of points in the sweep from start to stop.</param>
        /// <param name="timeIncMS">The time in MS that the RF will spend within each step.</param>
        public void SweepLinear(double startFreqMhz, double stopFreqMhz, double steps, double timeIncMS)
        {
            try
            {
                base.WriteString("CFRQ:MODE SWEPT");
                String command = "SWEEP:CFRQ:START {0}MHZ;STOP {1}MHZ;STEP {2};TIME {3}MS";
                // None of these values is range-checked here; they are written to the instrument
                // as given.
                command = String.Format(command, startFreqMhz, stopFreqMhz, steps, timeIncMS);

                base.WriteString(command);
            }
            catch (Exception e)
            {
                e.Source += " SweepLinear";
                throw e;
            }
        }


        /// <summary>
        /// Enables or disables the carrier frequency mode to either SWEPT or FIXED.
        /// </summary>
        /// <param name="mode">Mode to set the carrier frequency to.</param>
        public void SetCarrierFreqMode(CFRQMode mode)
        {
            try
            {
                // Fixed mode is always written first, so choosing SWEPT sends fixed then swept.
                base.WriteString("CFRQ:MODE FIXED");
                switch (mode)
                {
                    case CFRQMode.SWEPT: base.WriteString("CFRQ:MODE SWEPT\n"); break;
                    case CFRQMode.FIXED: base.WriteString("CFRQ:MODE FIXED\n"); break;
                    default: throw new Exception("Input value of the Frequency Mode is NOT among the acceptable values SWEPT or FIXED.");
                }
            }
            catch (Exception e)
            {
                e.Source += " SetCarrierFreqMode";
                throw e;
            }
        }

        /// <summary>
        /// Gets the RF level unit, RF level settings are in and if the RF level output is On or Off
        /// </summary>
        /// <param name="rfLevelUnit">RF level unit.Return value</param>
        /// <param name="isRFOn">if output is ON or OFF</param>
        /// <param name="rfLevel">RF level</param>
        /// <param name="incr">incr</param>
        public void GetRFLevelSettings(out SGAmplitudeUnits rfLevelUnit, out bool isRFOn, out Double rfLevel, out Double incr)
        {
            try
            {
                base.WriteString("RFLV?\n");
                string response =
                    base.ReadString().Replace("\\n", "");
                // Keywords are stripped and the remainder split on ';'. Fields are taken by
                // position: 0 unit, 2 level, 3 increment, 4 on/off. A reply with fewer than five
                // fields throws.
                response = response.Replace(":RFLV:UNITS", "").Replace("TYPE", "").Replace("VALUE", "").Replace("INC", "");
                string[] parsedResponse = response.Split(';');
                string level_Unit = parsedResponse[0].Trim();
                rfLevel = Convert.ToDouble(parsedResponse[2].Trim());
                incr = Convert.ToDouble(parsedResponse[3].Trim());
                string onOff = parsedResponse[4].Trim();

                // Unit text not in this list maps to UNDEFINED instead of throwing, so callers
                // must check for UNDEFINED.
                switch (level_Unit)
                {
                    case "DBM":
                        rfLevelUnit = SGAmplitudeUnits.DBM;
                        break;
                    case "DBV":
                        rfLevelUnit = SGAmplitudeUnits.DBV;
                        break;
                    case "DBMV":
                        rfLevelUnit = SGAmplitudeUnits.DBMV;
                        break;
                    case "DBUV":
                        rfLevelUnit = SGAmplitudeUnits.DBUV;
                        break;
                    case "V":
                        rfLevelUnit = SGAmplitudeUnits.V;
                        break;
                    case "MV":
                        rfLevelUnit = SGAmplitudeUnits.MV;
                        break;
                    default:
                        rfLevelUnit = SGAmplitudeUnits.UNDEFINED;
                        break;
                }

                // Any text other than exactly "ON", including lower case, reports the output as
                // off.
                if (onOff == "ON")
                {
                    isRFOn = true;
                }
                else
                {
                    isRFOn = false;
                }


            }
            catch (Exception e)
            {
                e.Source += " GetRFLevelSettings";
                throw e;
            }

        }

        /// <summary>
        /// Sets the instrument setting to vsg mode.
        /// </summary>
        public void SetIntoSGMode()
        {
            // Vector signal generator features are part of ISignalGenerator but are always refused
            // by this instrument.
            throw new NotSupportedException("The Marconi 2025 does not support vector signal generator mode.");
        }

        /// <summary>
        /// Sets the module number if the signal generator has more than
        /// one module loaded or to set the socket location on multi sockets
        /// box.
        /// </summary>
        /// <param name="moduleNumber">The VSG module number.</param>
        public void SetVSGModuleNumber(int moduleNumber = 1)
        {
            throw new NotSupportedException("The Marconi 2025 does not support vector signal generator modules.");
        }

        #endregion

        #region Explicit ISignalGenerator Members

        void ISignalGenerator.Reset()
        {
            // The explicit interface member forwards to the base instrument reset.
            base.Reset();
        }

        #endregion
    }
}
