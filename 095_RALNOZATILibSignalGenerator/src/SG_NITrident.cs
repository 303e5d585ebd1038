using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using RALNOZA.TILib.HWInterface;
using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.CustomException;


namespace RALNOZA.TILib.SignalGenerator
{
    /// <summary>
    /// Drives the generator through the NI wrapper assembly; sessions are opened lazily by
    /// ConnectToTester, and most ISignalGenerator members throw NotSupportedException.
    /// </summary>
    public class SG_NITrident : ISignalGenerator, IInstrument
    {

        #region Private Variables
        private niWLANGWrapper WlanSessionGeneration;
        private niRFSGWrapper RfsgSessions;
        System.Runtime.InteropServices.HandleRef RfsgHandles = new HandleRef();

        /// <summary>
        /// Resource name used when the RFSG session is first created in ConnectToTester.
        /// </summary>
        private string RfsgResourceNames = "RIO0";
        /// <summary>
        /// Matches the lower bound accepted by SetAmplitude.
        /// </summary>
        private double RfsgPowerLvls = -95;
        private double SGFrequency;
        /// <summary>
        /// Latch set only at the end of a successful ConnectToTester, so later calls return early
        /// and a failed connect is retried.
        /// </summary>
        private bool connecttoTester = false;
        private IHWInterface hwInterface;
        private Dictionary<string, string> optionalConfigureInfoList; 
        #endregion

        #region Public Variables

        /// <summary>
        /// Gets or sets the amplitude units.
        /// </summary>
        /// <exception cref="NotSupportedException"></exception>
        public SGAmplitudeUnits AmplitudeUnits
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// This sets the status of the modulation to enabledisabled.
        /// </summary>
        /// <param name="onOff">if set to <c>true</c> [on off].</param>
        /// <exception cref="NotSupportedException"></exception>
        public void EnableModulation(bool onOff)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// This sets the status of the Pulse modulation to enabledisabled.
        /// </summary>
        /// <param name="onOff">if set to <c>true</c> [on off].</param>
        /// <exception cref="NotSupportedException"></exception>
        public void EnablePulseModulation(bool onOff)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// This gets the status of the RF signal to enabledisabled.
        /// </summary>
        /// <param name="onOff">if set to <c>true</c> [on off].</param>
        /// <exception cref="InstrumentException">Failed to switch VSG output, VSGEnableRF Failed.</exception>
        public void EnableRFOutput(bool onOff)
        {
            try
            {
                this.ConnectToTester();
                // Output is turned on only when the WLAN session exists; any other case takes the
                // shutdown path.
                if (onOff && this.WlanSessionGeneration != null)
                {
                    if (this.RfsgSessions != null)
                    {
                        // Output is enabled before Initiate so generation starts with the output
                        // already on.
                        this.RfsgSessions.ConfigureOutputEnabled(true);
                        this.RfsgSessions.Initiate();
                    }
                }
                else
                {
                    // Shutdown order: output off, abort generation, clear arb waveforms, then
                    // clear the WLAN database for this session handle.
                    this.RfsgSessions.ConfigureOutputEnabled(false);
                    this.RfsgSessions.Abort();
                    this.RfsgSessions.ClearAllArbWaveforms();
                    this.WlanSessionGeneration.RFSGClearDatabase(this.RfsgHandles, "", null);
                }
            }
            catch (Exception ex)
            {
                // Every failure, including one from ConnectToTester, is rethrown as an
                // InstrumentException with the full inner text.
                throw new InstrumentException("Failed to switch VSG output, VSGEnableRF Failed." + ex.ToString());
            }
        }

        /// <summary>
        /// This gets the configured amplitude level.
        /// </summary>
        /// <returns>Amplitude in dB</returns>
        /// <exception cref="NotSupportedException"></exception>
        public double GetAmplitude()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// This gets the configured frequency.
        /// </summary>
        /// <param name="freqUnit">The frequency unit. Accpetable frequency units are HZKHZMHZGHZ</param>
        /// <returns>Frequency</returns>
        /// <exception cref="NotSupportedException"></exception>
        public double GetFrequency(SGFrequencyUnits freqUnit)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// This gets the configured modulation type.
        /// </summary>
        /// <returns>SGModulationType</returns>
        /// <exception cref="NotSupportedException"></exception>
        public SGModulationType GetModulationType()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// This gets the status of the modulated signal to enabledisabled.
        /// </summary>
        /// <returns><c>true</c> if enabled; otherwise, <c>false</c>.</returns>
        /// <exception cref="NotSupportedException"></exception>
        public bool IsModulationEnabled()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// This gets the status of the RF signal to enabledisabled.
        /// </summary>
        /// <returns><c>true</c> if enabled; otherwise, <c>false</c>.</returns>
        /// <exception cref="NotSupportedException"></exception>
        public bool IsRFOutputEnabled()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// This locks or unlocks an attenuator
        /// </summary>
        /// <param name="locked">bool locked</param>
        /// <exception cref="NotSupportedException"></exception>
        public void LockAttenuator(bool locked)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// This gets the maximum frequency in Hz.
        /// </summary>
        /// <exception cref="NotSupportedException"></exception>
        public double MaxFreqRange
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// This gets the minimum frequency in Hz.
        /// </summary>
        /// <exception cref="NotSupportedException"></exception>
        public double MinFreqRange
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Resets this instance.
        /// </summary>
        void ISignalGenerator.Reset()
        {
            // Connects first so the sessions used below exist; the steps follow the same shutdown
            // order as EnableRFOutput(false).
            ConnectToTester();
            this.RfsgSessions.ConfigureOutputEnabled(false);
            this.RfsgSessions.Abort();
            this.RfsgSessions.ClearAllArbWaveforms();
            this.WlanSessionGeneration.RFSGClearDatabase(this.RfsgHandles, "", null);
        }

        /// <summary>
        /// Set parameters for the internal AM source
        /// </summary>
        /// <param name="rateKhz"></param>
        /// <param name="depthPCT"></param>
        public void SetAMModulationParams(double rateKhz, double depthPCT)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// This sets the amplitude.
        /// </summary>
        /// <param name="level">float Amplitude</param>
        public void SetAmplitude(double level)
        {
            try
            {
                this.ConnectToTester();
                // Accepted range is -95 to +10 inclusive; for example, 10 passes and 10.5 throws.
                // The check runs after connecting, so a bad level still opens the sessions.
                if (level < -95 || level > 10)
                {
                    throw new System.ArgumentOutOfRangeException("Power level for RF should be between -95 to +10");
                }

                this.RfsgSessions.SetDouble(niRFSGPropertiesMirror.PowerLevel, level);
            }
            catch (Exception ex)
            {
                // Rethrows the same exception with the method name appended to Source.
                ex.Source += " SetAmplitude";
                throw ex;
            }
        }

        /// <summary>
        /// This sets the frequency.
        /// </summary>
        /// <param name="freq">Frequency</param>
        /// <param name="freqUnit">The frequency unit.</param>
        public void SetFrequency(double freq, SGFrequencyUnits freqUnit)
        {
            ConnectToTester();
            switch (freqUnit)
            {
                case SGFrequencyUnits.GHz:
                    // Converts to Hz, for example 2.412 GHz becomes 2.412e9.
                    SGFrequency = freq * 1000000000;
                    break;
                case SGFrequencyUnits.MHz:
                    SGFrequency = freq * 1000000;
                    break;
                case SGFrequencyUnits.KHz:
                    SGFrequency = freq * 1000;
                    break;
                case SGFrequencyUnits.Hz:
                    SGFrequency = freq;
                    break;
                // An unlisted unit leaves SGFrequency at its previous value, and that value is
                // what the band check below tests.
                default:
                    break;
            }

            // Only three inclusive bands are accepted, all in Hz; for example, 5.18e9 falls in the
            // third band and 3.0e9 falls in none.
            if (SGFrequency >= 2.15e9 && SGFrequency <= 2.7e9)
            {
                this.RfsgSessions.SetDouble(niRFSGPropertiesMirror.Frequency, SGFrequency);
            }
            else if (SGFrequency >= 3.3e9 && SGFrequency <= 3.8e9)
            {
                this.RfsgSessions.SetDouble(niRFSGPropertiesMirror.Frequency, SGFrequency);
            }
            else if (SGFrequency >= 4.9e9 && SGFrequency <= 6e9)
            {
                this.RfsgSessions.SetDouble(niRFSGPropertiesMirror.Frequency, SGFrequency);
            }
            else
            {
                // Anything outside the bands throws without changing the instrument frequency.
                throw new System.ArgumentOutOfRangeException("Frequency range should be in 2.15 to 2.7 GHz, 3.3 to 3.8 GHz, 4.9 to 6 GHz");
            }
        }

        /// <summary>
        /// This sets the modulation type
        /// </summary>
        /// <param name="modulation">SGModulationType modulation.</param>
        /// <exception cref="NotSupportedException"></exception>
        public void SetModulationType(SGModulationType modulation)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the config option string.
        /// </summary>
        /// <param name="optionName">Name of the option.</param>
        /// <returns></returns>
        protected string GetConfigOptionString(string optionName)
        {
            string retVal = null;

            // Throws if OptionalConfigureInfoList was never set; a missing key yields null, which
            // callers treat as not configured.
            if (OptionalConfigureInfoList.ContainsKey(optionName))
            {
                retVal = OptionalConfigureInfoList[optionName];
            }

            return retVal;
        }

        /// <summary>
        /// Connects to tester.
        /// </summary>
        public void ConnectToTester()
        {
            try
            {
                #region Set Session Configurations           
                // After one successful connect, every later call is a no-op, so changed config
                // options have no effect until the latch is cleared.
                if (this.connecttoTester)
                {
                    return;
                }

                string dllpath =  this.GetConfigOptionString("NIWrapperDLLPath");
                if (string.IsNullOrEmpty(dllpath))
                {
                    throw new InstrumentException("Failed to find NI Wrapper DLL file Location");
                }

                string dllname = this.GetConfigOptionString("NIWrapperDLLName");
                if (string.IsNullOrEmpty(dllname))
                {
                    throw new InstrumentException("Failed to find NI Wrapper DLL file name");
                }

                // The wrapper assembly is loaded from the configured path before any wrapper
                // object is created.
                NIWrapper.LoadAssembly(dllpath, dllname);

                //Create Wlan Session
                if (WlanSessionGeneration == null)
                {
                    // The WLAN session is created once and reused; it is reset on every connect
                    // attempt that reaches this point.
                    WlanSessionGeneration = new niWLANGWrapper(30000);
                }

                WlanSessionGeneration.ResetSession();

                //Create RFSG Session
                if (RfsgSessions == null)
                {
                    // The session and its handle are created together; the handle is what
                    // RFSGClearDatabase receives on shutdown.
                    RfsgSessions = new niRFSGWrapper(RfsgResourceNames, false, true);
                    RfsgHandles = RfsgSessions.get_Handle();
                }

                // Set last, so any exception above leaves the latch false.
                this.connecttoTester = true;
           
                #endregion
            }
            catch (Exception ex)
            {

                // Only the message is kept; the inner exception's type and stack are not carried
                // over.
                throw new InstrumentException("Setting the NI Wrapper dll file failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Stops the generation on VSG if applicable
        /// </summary>
        private void StopGeneration()
        {
            // Output is switched off first so nothing is emitted while generation is aborted and
            // waveforms are cleared.
            if (RfsgSessions != null)
            {
                RfsgSessions.ConfigureOutputEnabled(false);
            }
            RfsgSessions.Abort();
            RfsgSessions.ClearAllArbWaveforms();
            WlanSessionGeneration.RFSGClearDatabase(RfsgHandles, "", null);
        }

        #endregion


        #region IInstrument Members

        public HWInterface.IHWInterface HWInterface
        {
            get
            {
                return this.hwInterface;
            }
            set
            {
                this.hwInterface = value;
            }
        }

        public Dictionary<string, string> OptionalConfigureInfoList
        {
            get
            {
                return this.optionalConfigureInfoList;
            }
            set
            {
                this.optionalConfigureInfoList = value;
            }
        }

        #endregion

        #region ISignalGenerator Members

        #endregion

        #region ISignalGenerator Members


        public void SetIntoSGMode()
        {
            throw new NotSupportedException();
        }

        public void SetVSGModuleNumber(int moduleNumber = 1)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
      
}
