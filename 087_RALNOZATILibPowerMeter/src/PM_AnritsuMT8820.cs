using System;
using System.Globalization;
using System.Windows.Forms;
using RALNOZA.TILib.Instrument;
using System.Threading;

namespace RALNOZA.TILib.PowerMeter
{
    /// <summary>
    /// Implement IPowerMeter Interface for the Anritsu MT8820
    /// </summary>
    public class PM_AnritsuMT8820 : IEEE488Instrument, IPowerMeter_CallBox, IPowerMeter
    {
        /// <summary>
        /// Prefixed to each exception's Source so a failure can be traced to this driver and the
        /// method that raised it.
        /// </summary>
        private const string Header = "PM_AnritsuMT8820: ";
        /// <summary>
        /// Stays false until SetSystemType runs. While it is false, each method that depends on the
        /// standard asks the instrument for it again through GetSystemType.
        /// </summary>
        private bool initialized;
        private PMCallBoxSystemType systemType;
        /// <summary>
        /// Input-level clamp used by MeasurePower. SetSystemType resets it to 34.8 / -64.8 dBm and
        /// narrows it to 39.8 / -29.8 dBm for GSM.
        /// </summary>
        private double MaxInputLevel;  //in dBm
        private double MinInputLevel;  //in dBm

        /// <summary>
        /// Constructor
        /// </summary>
        public PM_AnritsuMT8820()
        {
            initialized = false;
            MaxInputLevel = 34.8;  //in dBm
            MinInputLevel = -64.8;  //in dBm
        }

        /// <summary>
        /// Explicit interface implementation. IPowerMeter.Reset maps straight onto the base
        /// IEEE-488 reset.
        /// </summary>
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
        /// </summary>
        public void ZeroMeter()
        {
        }

        /// <summary>
        /// Calibrate the Anritsu MT8820
        /// </summary>
        public void CalMeter()
        {
            try
            {
                // The timeout is saved here because it is raised for the calibration sweep below.
                // It is restored only on the success path.
                TimeSpan ioTimeout = this.IOTimeout;

                //Preset the instrument
                this.Reset();

                //Alert the user to disconnect all the RF cables to the callbox
                MessageBox.Show("Disconnect all RF cables from the callbox.", "Alert: Disconnect RF Inputs", MessageBoxButtons.OK);

                // The output level is switched off before FULLCAL so no signal is generated while
                // the unit calibrates.
                this.WriteString("LVL OFF");

                //Do a full calibration of the unit
                this.WriteString("FULLCAL");

                //Increase timeout to 100 secs
                this.IOTimeout = new TimeSpan(0, 0, 100);

                //Wait until sweep completes
                this.WriteString("SWP?");
                // This read blocks until the instrument answers SWP?, so the 100 s timeout set
                // above is what bounds how long the calibration may take.
                this.ReadString();

                //Put the instrument back to the previous timeout
                this.IOTimeout = ioTimeout;
            }
            catch (Exception e)
            {
                // The whole exception text, rather than e.Source, is folded into Source here.
                // Rethrowing with "throw e" resets the stack trace to this method.
                e.Source = Header + "CalMeter " + e;
                throw e;
            }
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
        /// set sensor mode
        /// </summary>
        /// <param name="mode"></param>
        public void SetSensorMode(PMSensorMode mode)
        {
            //send SCPI command to the instrument
            this.WriteString("LVL OFF");
            // The mode argument is ignored. Every sensor mode gives the same setup: output level
            // off and the power measurement enabled.
            this.WriteString("PWR_MEAS ON");
        }

        /// <summary>
        /// Set frequency in MHz - Chapter 4 Section 4.9.5.29
        /// </summary>
        /// <param name="freq"></param>
        public void SetFrequency(double freq)
        {
            try
            {
                // The system type is read from the instrument when SetSystemType has not run, so
                // the correct frequency command is chosen.
                if (!this.initialized)
                {
                    this.systemType = GetSystemType();
                }

                string command;
                if (this.systemType == PMCallBoxSystemType.LTE)
                {
                    // LTE sets the uplink frequency with ULFREQ. Every other standard uses TXFREQ.
                    // freq is in MHz, so 1950 is sent as "ULFREQ 1950MHZ".
                    command = string.Format(CultureInfo.InvariantCulture, "ULFREQ {0}MHZ", freq);
                    this.WriteString(command);
                }
                else
                {
                    command = string.Format(CultureInfo.InvariantCulture, "TXFREQ {0}MHZ", freq);
                    this.WriteString(command);
                }
            }
            catch (Exception e)
            {
                e.Source = Header + "SetFrequency " + e;
                throw e;
            }
        }

        /// <summary>
        /// Set offset - Chapter 4 Section 4.9.7.1 and Section 4.9.7.14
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
        /// Enable auto average mode - Chapter 4 Section 4.9.5.1.1
        /// </summary>
        public void EnableAutoAverageMode()
        {
            try
            {
                //The instrument doesn't support auto mode click here to see description
                //http://www.testequipmenthq.com/datasheets/Anritsu-MT8820A-Datasheet.pdf
                string command = String.Format("PWR_AVG 10");
                // There is no automatic mode, so "auto" is taken to mean a fixed 10-sweep average.
                this.WriteString(command);
            }
            catch (Exception e)
            {
                e.Source = Header + "EnableAutoAverageMode " + e;
                throw e;
            }

        }

        /// <summary>
        /// Enable manual average mode - Chapter 4 Section 4.9.5.1.1
        /// </summary>
        /// <param name="count"></param>
        public void EnableManualAverageMode(int count)
        {
            try
            {
                string command = String.Format("PWR_AVG {0}", count);
                this.WriteString(command);
            }
            catch (Exception e)
            {
                e.Source = Header + "EnableManualAverageMode " + e;
                throw e;
            }
        }

        /// <summary>
        /// Enable averaging - Chapter 4 Section 4.9.5.1.1
        /// </summary>
        /// <param name="onOff"></param>
        public void EnableAveraging(bool onOff)
        {
            try
            {
                if (onOff == false)
                {
                    string command = String.Format("PWR_AVG 1");
                    this.WriteString(command);
                }
                else
                {
                    this.WriteString("PWR_AVG?");
                    // An average count of 1 means averaging is off. Turning it on restores the
                    // default of 10 and leaves any larger count as it is.
                    int avg = this.ReadInteger();

                    if (avg == 1)
                    {
                        this.WriteString("PWR_AVG 10");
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
        /// Measure power - Chapter 4 Section 4.9.5.44
        /// </summary>
        /// <returns></returns>
        public double MeasurePower()
        {
            try
            {
                // Counts measurement passes. The loop allows up to retry + 1 passes, six in all,
                // before giving up.
                int count = 0;
                double reportedInputLvl;
                double meanTxPow, newInputLvl;
                int retry = 5; //Number of re-measurements

                ClearError();

                if (!this.initialized)
                {
                    this.systemType = GetSystemType();
                }

                // Auto-ranging loop. The reading is trusted only when it falls within 3 dB of the
                // input level that was in force during the sweep. Otherwise the input level is
                // moved to the reading and the sweep is repeated.
                do
                {
                    /* Read the reported input level*/
                    ClearError();
                    this.WriteString("ILVL?");
                    // This is the level the upcoming sweep runs at, so the next reading is judged
                    // against it.
                    reportedInputLvl = this.ReadDouble();

                    this.WriteString("SWP");

                    //Wait for the sweep to complete
                    this.WriteString("SWP?");
                    // SWP? blocks until the sweep started by SWP has finished, so the power query
                    // below returns the new result.
                    this.ReadString();

                    /*Measure power and also update the input labels*/
                    if (this.systemType == PMCallBoxSystemType.LTE)
                    {
                        this.WriteString("POWER? AVG");
                    }
                    else
                    {
                        this.WriteString("AVG_POWER?");
                    }
                    meanTxPow = this.ReadDouble();

                    // Rounds up to a whole dBm. For example, a reading of 12.3 gives an input
                    // level of 13 and -7.8 gives -7.
                    newInputLvl = Math.Ceiling(meanTxPow);

                    //Make sure newInputLvl is within range
                    if (newInputLvl > MaxInputLevel)
                    {
                        newInputLvl = MaxInputLevel;
                    }
                    else if (newInputLvl < MinInputLevel)
                    {
                        newInputLvl = MinInputLevel;
                    }

                    // The input level is written only when it changes, which avoids a
                    // reconfiguration on every pass.
                    if (newInputLvl != reportedInputLvl)
                    {
                        this.SetInputLevel(newInputLvl);
                    }
                    count++;

                } while ((Math.Abs(meanTxPow - reportedInputLvl) >= 3.0) && count <= retry);

                //throw exception when count > retry
                if (count > retry && (Math.Abs(meanTxPow - reportedInputLvl) >= 3.0))
                {
                    // Reached after six passes that all missed the 3 dB window.
                    throw new Exception("Failed to measure power. Unable to set acceptable input level on call box");
                }

                return meanTxPow;
            }
            catch (Exception e)
            {
                e.Source = Header + "MeasurePower " + e;
                throw e;
            }
        }

        /// <summary>
        /// Clears the status byte and error queue so a later CheckError reports only errors from
        /// the commands that follow.
        /// </summary>
        private void ClearError()
        {
            this.WriteString("*CLS");
        }

        private void CheckError()
        {
            // Starting at 1 forces at least one *STB? query. Any nonzero status byte clears the
            // status and throws, so the loop runs at most once.
            int tempError = 1;
            while (tempError != 0)
            {
                this.WriteString("*STB?");
                tempError = this.ReadInteger();
                //if the serial poll bit is not "0" there was an error so read and clear it
                if (tempError != 0)
                {
                    this.WriteString("*CLS");
                    throw new Exception("Instrument error:" + tempError);
                }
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
        /// Disable inbuilt correction of cable losses - Chapter 4 Section 4.9.5.53
        /// </summary>
        public void DisableInOutCorrection()
        {
            try
            {
                ClearError();
                if (!this.initialized)
                {
                    this.systemType = GetSystemType();
                }

                // WCDMA has separate uplink, downlink and auxiliary external-loss switches. The
                // other standards use a single EXTLOSSW switch.
                if (this.systemType == PMCallBoxSystemType.WCDMA)
                {
                    this.WriteString("ULEXTLOSSW OFF");
                    this.WriteString("DLEXTLOSSW OFF");
                    this.WriteString("AUEXTLOSSW OFF");
                }
                else
                {
                    this.WriteString("EXTLOSSW OFF");
                }

                CheckError();
            }
            catch (Exception e)
            {
                // Unlike most methods here, this appends the previous e.Source rather than the
                // whole exception.
                e.Source = Header + " DisableInOutCorrection " + e.Source;
                throw e;
            }

        }

        /// <summary>
        /// Set system in the instrument - Chapter 4 Section 4.9.18.2 and Section 4.9.4.1
        /// </summary>
        /// <param name="sysType"></param>
        public void SetSystemType(PMCallBoxSystemType sysType)
        {
            try
            {
                string currentStdSel;
                string c2kSTD = "";  //CDMA2K standard.  Entry "1X" or default "DO"
                string moduleName;
                string switchSys;
                string response;
                int timeOuts = 0;
                TimeSpan ioTimeout;

                // The default input-level limits are restored first, so limits from a previous GSM
                // selection do not carry over.
                MaxInputLevel = 34.8;  //in dBm
                MinInputLevel = -64.8;  //in dBm

                switch (sysType)
                {
                    case PMCallBoxSystemType.CDMA2K:
                        moduleName = "CDMA2K";
                        // CDMA2K is always forced to the 1X sub-standard, which is checked and
                        // applied once the standard switch is done.
                        c2kSTD = "C2KSTD 1X";
                        break;
                    case PMCallBoxSystemType.GSM:
                        moduleName = "GSM";
                        MaxInputLevel = 39.8;  //in dBm
                        MinInputLevel = -29.8;  //in dBm
                        break;
                    case PMCallBoxSystemType.WCDMA:
                        moduleName = "WCDMA";
                        break;
                    case PMCallBoxSystemType.LTE:
                        moduleName = "LTE";
                        break;
                    default:
                        throw new Exception("Unsupported system type.");
                }

                WriteString("STDSEL?");
                currentStdSel = ReadString();

                //If the system is not set in the instrument than set it and wait until 
                //the instrument finishes changing to the new system
                if (!currentStdSel.Contains(moduleName))
                {
                    ioTimeout = this.IOTimeout;

                    //This action takes a really long time to complete.  So we extend the time out.
                    this.IOTimeout = new TimeSpan(0, 0, 30);  
                    switchSys = "STDSEL " + moduleName;
                    this.WriteString(switchSys);

                    this.WriteString("*OPC?");
                    this.ReadString();

                    //Wait for the system standard to switch over
                    response = "";
                    
                    // Polls once a second, for about 30 s at most, until STDSEL? returns a
                    // non-empty reply. The loop ends either way, and the result is not checked.
                    while ((response == "") && (timeOuts < 30))
                    {
                        this.WriteString("STDSEL?");
                        response = this.ReadString();
                        response = response.TrimEnd(new char[]{'\n'});
                        Thread.Sleep(1000);
                        timeOuts++;
                    }
                    this.IOTimeout = ioTimeout;

                    // After a standard change the instrument is treated as uninitialized, so the
                    // preset below always runs.
                    this.initialized = false;
                }

                if (!this.initialized)
                {
                    // A preset runs on first use or after a switch. The system type is recorded
                    // only here, together with initialized, so later calls stop querying STDSEL?.
                    this.Reset();
                    this.initialized = true;
                    this.systemType = sysType;
                }

                /*If this a CDMA test exmode contains the substring (1X) then the
                 *instrument is already set for CDMA 1X else switch to 1X */
                if (sysType == PMCallBoxSystemType.CDMA2K)
                {
                    this.WriteString("C2KSTD?");
                    response = this.ReadString();

                    // c2kSTD holds the full command "C2KSTD 1X". It is matched against the C2KSTD?
                    // reply and sent unchanged when it is not found.
                    if (!response.Contains(c2kSTD))
                    {
                        this.WriteString(c2kSTD);
                        this.WriteString("*OPC?");
                        this.ReadString();
                    }
                }

                // All measurements are turned off and any instrument error is raised before the
                // caller enables the one it needs.
                this.TurnOffAllMeasurements();
                this.CheckError();
            }
            catch (Exception e)
            {
                e.Source = Header + " SetSystemType " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Get system type - Chapter 4 Section 4.9.4.1
        /// </summary>
        /// <returns></returns>
        private PMCallBoxSystemType GetSystemType()
        {
            try
            {
                PMCallBoxSystemType sysType;
                this.WriteString("STDSEL?");
                string response = this.ReadString();

                // The order of these checks matters, because they are substring tests on the
                // STDSEL? reply and the first match wins.
                if (response.Contains("CDMA2K"))
                {
                    sysType = PMCallBoxSystemType.CDMA2K;
                }
                else if (response.Contains("GSM"))
                {
                    sysType = PMCallBoxSystemType.GSM;
                }
                else if (response.Contains("WCDMA"))
                {
                    sysType = PMCallBoxSystemType.WCDMA;
                }
                else if (response.Contains("LTE"))
                {
                    sysType = PMCallBoxSystemType.LTE;
                }
                else
                {
                    // Throws for any standard this driver does not handle. Callers that use the
                    // lazy lookup fail the same way.
                    throw new Exception("Unsupported system setting.");
                }

                return sysType;
            }
            catch (Exception e)
            {
                e.Source = Header + " GetSystemType " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Turn off all measurements - Chapter 4 Section 4.9.5.x
        /// </summary>
        private void TurnOffAllMeasurements()
        {
            try
            {
                if (!this.initialized)
                {
                    this.systemType = GetSystemType();
                }
                switch (this.systemType)
                {
                    case PMCallBoxSystemType.CDMA2K:
                        //Turns off all the cdma2000 measurements
                        this.WriteString("APP_MEAS OFF;PWR_MEAS OFF;MOD_MEAS OFF;CODE_MEAS OFF;GPWR_MEAS OFF;OBW_MEAS OFF;SPR_MEAS OFF;FER_MEAS OFF");
                        break;
                    case PMCallBoxSystemType.WCDMA:
                        //Turns off all the WCDMA measurements
                        this.WriteString("PWR_MEAS OFF;FREQ_MEAS OFF;ADJ_MEAS OFF;OBW_MEAS OFF;MOD_MEAS OFF;SMASK_MEAS OFF;PCDE_MEAS OFF;BER_MEAS OFF;BLER_MEAS OFF");
                        break;
                    case PMCallBoxSystemType.GSM:
                        //turn off all the GSM measurements
                        this.WriteString("PWR_MEAS OFF;MOD_MEAS OFF;TEMP_MEAS OFF;VSTIME_MEAS OFF;ORFSSW_MEAS OFF;ORFSMD_MEAS OFF;BER_MEAS OFF");
                        break;
                    case PMCallBoxSystemType.LTE:
                        //Turns off all the LTE measuremnets
                        this.WriteString("ALLMEASITEMS_OFF");
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                e.Source = Header + " TurnOffAllMeasurements " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Set input level to the instrument - Chapter 4 Section 4.9.4.3
        /// </summary>
        /// <param name="inputLvl"></param>
        public void SetInputLevel(double inputLvl)
        {
            //Set to CMDA and turn of reference level mode just to be safe.
            if (!this.initialized)
            {
                this.systemType = GetSystemType();
            }

            // For CDMA2K, ARFLVL is switched off before the input level is written.
            if (this.systemType == PMCallBoxSystemType.CDMA2K)
            {
                this.WriteString("ARFLVL OFF");
            }

            // Sent with one decimal place. For example, 13 is sent as "ILVL 13.0".
            base.WriteString(string.Format(CultureInfo.InvariantCulture, "ILVL {0:0.0}", inputLvl));

        }
    }
}
