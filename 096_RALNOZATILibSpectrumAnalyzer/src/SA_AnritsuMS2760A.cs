using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.CustomException;
using RALNOZA.TILib.HWInterface;
using System.Net.Sockets;
using System.Net;
using System.Threading;


namespace RALNOZA.TILib.SpectrumAnalyzer
{
    public class SA_AnritsuMS2760A : IInstrument, ISpectrumAnalyzer_ChannelPowerMeasurement, ISpectrumAnalyzer_OBWMeasurement, ISpectrumAnalyzer
    {
        #region Private Data Members

        protected IHWInterface hwInterface = null;
        private int timeoutMilliseconds = 10000;
        protected Dictionary<string, string> configureInfoList = null;

        StringBuilder anritsuIP = new StringBuilder(50);
        StringBuilder buffer = new StringBuilder(500);

        private IPEndPoint ipEndPoint = null;
        private Socket socketToAnritsu = null;
        private int port = 0;
        private string ipAddress;
        private bool connected = false;
        private double freqSpan_Hz;
        private static double previousCenterFreq;
        #endregion

        #region public functions (non-interface)

        /// <summary>
        /// In MHz. 0.009 MHz is 9 kHz.
        /// </summary>
        public double MinFreqRange
        {
            // AnritsuMS2760A specific feature
            //  Input<-- none
            //  Return<-- double. the minimum frequency range (MHz) of the spectrum analyzer
            get { return 0.009; } // 9 KHz == 0.009 MHz
        }

        /// <summary>
        /// In MHz. 70.0 * 1000 = 70000 MHz, which is 70 GHz.
        /// </summary>
        public double MaxFreqRange
        {
            // AnritsuMS2760A specific feature
            //  Input<-- none
            //  Return<-- double. the maximum frequency range (MHz) of the spectrum analyzer
            get { return 70.0 * 1000; } // MS2760A supports to 70GHz
        }

        public double MaxRefLevel
        {
            // AnritsuMS76xx specific feature
            //  Input<-- none
            //  Return<-- double. the maximum reference level (dBm) of the spectrum analyzer
            get { return 30.0; }
        }
        #endregion

        #region Private functions

        public string Header
        {
            // This property returns the prefix used in the source of the exceptions thrown by this class
            // Input<-- none
            // Return<-- string.  the prefix
            get { return "SA_AnritsuMS2760A: "; }
        }

        public int ReadInteger()
        {
            // This method returns an integer value from the Anritsu instrument
            // Input<-- none
            // Return<-- integer value read back from the Anritsu instrument
            // Throws exception if the value read from the instrument cannot 
            // be converted to int 
            try
            {
                int ret;
                string str = ReadString();
                // Removes the two-character text "\\r" and "\\n", not control characters.
                // ReadString has already stripped real newlines, and any real carriage return left
                // over reaches Convert.ToInt32.
                str = str.Replace("\\r", "");
                str = str.Replace("\\n", "");
                ret = Convert.ToInt32(str);
                return ret;
            }
            catch (Exception excep)
            {
                // The exception is rethrown with "throw excep", which resets its stack trace to
                // this method. The Source prefix is the only record of the call path.
                excep.Source = "ReadInteger " + excep.Source;
                throw excep;
            }
        }


        public double ReadDouble()
        {
            // This method returns a double value from the Anritsu instrument
            // Input<-- none
            // Return<-- double value read back from the Anritsu instrument
            // Throws exception if the value read from the instrument cannot 
            // be converted to double            

            try
            {
                double ret;
                string str = ReadString();
                str = str.Replace("\\r", "");
                str = str.Replace("\\n", "");
                ret = Convert.ToDouble(str, System.Globalization.CultureInfo.InvariantCulture);
                return ret;

            }
            catch (Exception excep)
            {
                excep.Source = "ReadDouble " + excep.Source;
                throw excep;
            }
        }
        // This method returns the error message from the device, if any
        // Input<-- (none)
        // Return<-- (none)
        // Throws Exception
        public string anritsuErrorMessage()
        {
            if (!connected)
            {
                anritsuConnect();
            }

            StringBuilder message = new StringBuilder(512);
            return message.ToString();
        }

		/// <summary>
		/// Ensures the monitor process is running and the socket is open. It loops on Open until
		/// connected becomes true. There is no retry limit beyond the exceptions Open throws, so a
		/// monitor that keeps answering with the wrong identity makes this loop repeat
		/// indefinitely.
		/// </summary>
		void anritsuConnect()
		{
			// Establish a connection to the device.
			// If connection cannot be established, try to kill the device monitor process and start again
            if (findAnritsuProcess() == null)
            {
                string fullLocation = GetConfigOptionString("AnritsuDeviceMonitorFullLocation");
                if (string.IsNullOrEmpty(fullLocation))
                {
                    throw new Exception("Failed to find AnritsuDeviceMonitorFullLocation");
                }
                checkAnritsuProcesses(fullLocation);
            }
            
			if (!connected)
			{
                ipAddress = GetConfigOptionString("IPAddress");
                if (string.IsNullOrEmpty(ipAddress))
                {
                    throw new Exception("Failed to find IPAddress in Config File");
                }

                string tempVal = GetConfigOptionString("Port");
                if (string.IsNullOrEmpty(tempVal))
                {
                    throw new Exception("Failed to find Port in Config File");
                }
                try
                {
                    port = Convert.ToInt16(tempVal);
                }
                catch (Exception excep)
                {
                    string tempString = "Coult not convert PortNum from string to int: " + tempVal + ", ";
                    tempString += excep.ToString();
                    throw new Exception(tempString);
                }
                // Open returns without throwing when the identity check fails, after killing the
                // monitor. This loop then restarts the whole sequence, including relaunching the
                // process.
                do
                {
                    Open(); 
                } while (connected == false);
			}
       }

		void anritsuDisconnect()
		{
			// disconnect the comms connection
			connected = false;
		}

        public void AdjustRefLevel(double refLevel)
        {
            // This method is used to configure the reference level value for the device.
            // The value to be passed is in dBm.
            // Input<-- param1: double.  configured reference level value
            // Return<-- none
            // Throws exception if the instrument returns error when configuring the TEST SIGNAL RL VALUE        
            throw new NotImplementedException();
        }

        public void ApplySelectedCorrectionSets(bool onoff)
        {
            // This method is used to apply currently selected correction sets for the device.
            // To disable all correction sets, this method can be called with an input parameter of false.
            // Input<-- param1: bool.  Enable or Disable currently selected correction sets
            // Return<-- none
            // Throws exception if the instrument returns error when performing this operation        
            throw new NotImplementedException();
        }
        public void AssignMarkerToTrace(int trace, int marker)
        {
            // This method is used to assign a marker to a TRACE.
            // When a marker is assigned to a TRACE, all operations applied to the marker
            // are effected on the assigned TRACE.
            // Input<-- trace : int.  the ID of the TRACE. valid values are between 1 and 4.
            //             Only one Marker can be assigned to Trace
            //          marker: int.  ID of the marker.  Valid value are:
            //              1 for marker 1
            //              2 for marker 2
            //              3 for marker 3
            //              4 for marker 4
            // Return<-- none
            // Throws exception if the instrument returns error when assigning the marker to the TRACE        
            throw new NotImplementedException();
        }
        public void DisplayLimitLine(bool onOff)
        {
            // This method is used to display the LIMIT LINE as per the configuration set
            // by the SetLimitLineMethod(double[] freq, double[] amplitude, double[] connect)
            // Input<-- on_off : bool.  true to display the LIMIT LINE, or false not to display            
            // Return<-- none
            // Throws exception if the instrument returns error when setting the display 
            // of the LIMIT LINE
            throw new NotImplementedException();
        }

        public void DisplayTitle(string title)
        {
            // This method is used to display the input "title" on the display         
            // Input<-- title : string.  The title or message to be displayed            
            // Return<-- none
            // Throws exception if the instrument returns error when setting the display 
            // of the given "title"
            throw new NotImplementedException();
        }

        /// <summary>
        /// Sends the average type under :SENS. true selects AVER and false selects NORM, which is
        /// the same setting SetAverageType writes.
        /// </summary>
        public void EnableAveraging(bool onOff)
        {
            // This method is used to enable or disable Averaging
            // Input<-- onOff : bool.  true to enable Averageing, or false to disable
            // Return<-- none
            // Throws exception if the instrument returns error when configuring the Averaging
            if (onOff)
            {
                WriteString(":SENS:AVER:TYPE AVER\n");
            }
            else
                WriteString(":SENS:AVER:TYPE NORM\n");

            CheckForError();
        }

        public void EnableDisplayLine(bool onOff)
        {
            // This method is used to enable or disable the Display Line
            // Input<-- onOff : bool.  true to enable Display Line, or false to disable
            // Return<-- none
            // Throws exception if the instrument returns error when configuring the Display Line
            throw new NotImplementedException();
        }

        public void EnableIntPreamp(bool onOff)
        {
            // This method is used to enable or disable the internal pre-amplifier
            // Input<-- onOff : bool.  true to enable internal pre-amplifier, or false to disable
            // Return<-- none
            // Throws exception if the instrument returns error when configuring the internal 
            // pre-amplifier
            throw new NotImplementedException();
        }
        public void EnableLLMarginTesting(bool onOff)
        {
            // This method is used to enable or disable the LIMIT LINE MARGIN Testing
            // as given in the SetLLMargin(double margin) method
            // Input<-- onOff : bool.  true to enable LIMIT LINE MARGIN Testing, or false to disable
            // Return<-- none
            // Throws exception if the instrument returns error when setting the LIMIT LINE MARGIN
            // Testing
            throw new NotImplementedException();
        }


        public void EnableLimitLineTesting(bool onOff)
        {
            // This method is used to enable or disable the LIMIT LINE Testing
            // Input<-- onOff : bool.  true to enable LIMIT LINE Testing, or false to disable
            // Return<-- none
            // Throws exception if the instrument returns error when setting the LIMIT LINE
            // Testing
            throw new NotImplementedException();
        }

        public void EnableMarkerSignalTracking(bool onOff)
        {
            // This method is used to enable or disable the Marker Signal Tracking
            // Input<-- onOff : bool.  true to enable Marker Signal Tracking, or false to disable
            // Return<-- none
            // Throws exception if the instrument returns error
            throw new NotImplementedException();
        }

        public void EnableNoiseMarker(bool noiseMarker)
        {
            // This method is used to enable or disable the Noise Marker
            // Input<-- noiseMarker : bool.  true to enable Noise Marker, or false to disable
            // Return<-- none
            // Throws exception if the instrument returns error when configuring the Noise Marker
            throw new NotImplementedException();
        }

        public SAAmplitudeUnit GetAmplUNIT()
        {
            // This method returns the Amplitude Unit currently set on teh instrument.
            // The returned amplitude unit type is SAAmplitudeUnit.  See interface methods
            // SetAmplUNIT(SAAmplitudeType type) for more information
            // Input<-- none
            // OUTPUT<-- return SAAmplitudeUnit.  The amplitude unit set on hte instrument as one of DBM, DBUV
            try
            {
                // The reply has the literal "\\n" text removed and is then matched exactly, so
                // only the replies DBM and DBUV are recognized. DBUV maps to
                // SAAmplitudeUnit.DBMUV.
                WriteString("UNIT:Pow? \n");
                string errStr = ReadString().Replace("\\n", "");
                switch (errStr)
                {
                    case "DBM":
                        return SAAmplitudeUnit.DBM;

                    case "DBUV":
                        return SAAmplitudeUnit.DBMUV;
                }
                throw new InstrumentException("Unknown amplitude type: " + errStr);
            }
            catch (Exception e)
            {
                e.Source = Header + "GetAmplUNIT " + e.Source;
                throw e;
            }
        }

        public double GetAttLevel()
        {
            // This method returns the ATTENUATOR level configured in the instrument, in db
            // Input<-- none
            // Return<-- double.  the ATTENUATOR level in db
            return 0.0;
         }

        /// <summary>
        /// NORM maps to SAAverageType.NORMAL, MIN to MIN and MAX to MAX. Only a reply containing
        /// AVER maps to AVER. Any other reply throws.
        /// </summary>
        public SAAverageType GetAverageType()
        {
            // This method returns the currently set AVERAGE type as per the SAAverageType
            // and NOT the currently applied AVERAGING status as a result of enabling the 
            // averaging using method EnableAveraging(bool enableDisable)
            // Input<-- none
            // Return<-- SAAverageType. the average type reported by the instrument
            // Throws exception if the instrument returns error when querying the AVERAGE Type
            
            try
            {
                WriteString(":AVER:TYPE?\n");
                string errStr = ReadString();
                // Order matters: NORM, MIN and MAX are checked before AVER, so a reply is
                // classified by the first of these substrings it contains.
                if (errStr.ToUpper().Contains("NORM")) return SAAverageType.NORMAL;
                if (errStr.ToUpper().Contains("MIN")) return SAAverageType.MIN;
                if (errStr.ToUpper().Contains("MAX")) return SAAverageType.MAX;
                if (errStr.ToUpper().Contains("AVER")) return SAAverageType.AVER;
                throw new InstrumentException("GetAverageType returned an unexpected value: " + errStr);
            }
            catch (Exception e)
            {
                e.Source = Header + "GetAverageType " + e.Source;
                throw e;
            }
        }
        public double GetCenterFreq()
        {
            // This method returns the CenterFrequency setting, in MHz
            // Input<-- none
            // Return<-- double.  current CenterFrequency value, in MHz 
            // throws InstrumentException if failed to execute the command
            try
            {
                WriteString("FREQ:CENT?\n");
                // The instrument reports Hz. Dividing by 1e6 gives MHz, for example 2400000000
                // becomes 2400.
                return ReadDouble()/1000000.0; 
            }
            catch (Exception e)
            {
                e.Source = Header + "GetCenterFreq " + e.Source;
                throw e;
            }
        }
        public DisplayOption GetDisplayType()
        {
            // This method returns the Display Type configured on the instrument
            // as per given by the enum DisplayOption
            // Input<-- none
            // Return<-- DisplayOption.  display type configured in the instrument
            // Throws exception if the instrument returns error when querying the DISPLAY Type
            throw new NotImplementedException();
        }

        public double GetExtAmpGaindB()
        {
            // This method returns the value of the external loss gain configured in the analyzer
            // as set by the method SetExtAmpGaindB(double gain)
            // Input<-- none.
            // Output<-- double.  external loss in dB
            // Throws exception if the instrument returns error when querying the 
            // External Gain
            throw new NotImplementedException();
        }
        public double GetFreqSpan()
        {
            // This method returns the frequency span as configured on the instrument, in MHz
            // Input<-- none
            // Return<-- double.  configured value of the frequency span, in MHz
            // Throws exception if failed to query the configured frequency span value from the instrument.
            try
            {
                WriteString("FREQ:SPAN?\n");
                // The instrument reports Hz. Dividing by 1e6 gives MHz.
                return ReadDouble()/1000000.0; ;
            }
            catch (Exception e)
            {
                e.Source = Header + "GetFreqSpan " + e.Source;
                throw e;
            }
        }
        public double GetMarkerFreq()
        {
            // This method returns the frequency of the current marker.
            // i.e. the frequency of the peak sweep response
            // Input<-- none
            // Return<-- double. the frequency of peak response, as read back from the instrument
            // Throws exception if failed to get the frequency value from the instrument
            try
            {
                // The marker is moved to the peak, and *OPC? is read so the X query below is not
                // answered before the peak search finishes. The value returned is passed on as the
                // instrument gives it, with no conversion to MHz.
                WriteString("CALC:MARK:MAX\n"); // cause the Analyzer to re-calc
                WriteString("*OPC?\n"); //return a 1 when the operation is complete, but not necessary.
                string res = ReadString();
                WriteString("CALC:MARK:X?\n");     // read back peak freq
                return ReadDouble();
            }
            catch (Exception e)
            {
                e.Source = Header + "GetMarkerFreq " + e.Source;
                throw e;
            }
        }

        public double GetMarkerLevel()
        {
            // This method returns the level of the current marker.
            // i.e. the level of the peak sweep response
            // Input<-- none
            // Return<-- double. the level of peak response, in dBm
            // Throws exception if failed to get the level value from the instrument
            WriteString("CALC:MARK:MODE POS\n");
            // Same sequence as GetMarkerFreq: normal marker mode, peak search, wait for
            // completion, then read Y in the current amplitude unit.
            WriteString("CALC:MARK:MAX\n"); // cause the Analyzer to re-calc
            WriteString("*OPC?\n"); //return a 1 when the operation is complete, but not necessary.
            string res = ReadString();
            WriteString(":CALC:MARK:Y?\n");     // read back peak level in dBm
            return ReadDouble();
           }

        public int GetNumAverage()
        {
            // This method returns the Num Average value that soecified is avreaging
            // Input<-- none
            // Return<-- int. Num Average value that specified in averaging
            WriteString("AVER:COUN?\n");
            return ReadInteger();
        }

        public int GetNumberPoints()
        {
            // This method returns the number of points in sweep for the instrument
            // Input<-- none
            // Return<-- int.  the number of points in sweep for the instrument
            // Throws exception if the instrument returns error when querying the SWEEP POINTS
            WriteString(":DISP:POIN?\n");
            return ReadInteger();
        }

        public double GetPeakExcursion()
        {
            // This method returns the Peak Excursion value as configured using method SetPeakExcursion()
            // Input<-- none
            // Return<-- double.  Peak excursion value, in dB
            // Throws exception if the instrument returns error when querying the Peak Excursion

            try
            {
                WriteString(":CALC:MARK:PEAK:EXC?\n");
                return ReadDouble();
            }
            catch (Exception e)
            {
                e.Source = Header + "GeatPeakExcursion " + e.Source;
                throw e;
            }
        }

        public double GetPeakThreshold()
        {
            // This method returns the Peak Threshold Level as previously configured using
            // method void SetPeakThreshold(double threshold)
            // Input<-- none
            // Return<-- double.  the Configured Peak Threshold Level, in dBm
            // Throws exception if the instrument returns error when querying the Peak Excursion
            try
            {
                WriteString(":CALC:MARK:PEAK:THR?\n");
                return ReadDouble();
            }
            catch (Exception e)
            {
                e.Source = Header + "GeatPeakExcursion " + e.Source;
                throw e;
            }
        }

        public RadioStandard GetRadioStandard()
        {
            throw new NotImplementedException();

        }

        public double GetRefLevel()
        {
            // This method returns the Reference Level configured in the instrument, in dBm
            // Input<-- none
            // Return<-- double.  the reference level in dBm.
            // Throws exception if the instrument returns error when returning the Reference Level
            WriteString("DISP:WIND:TRAC:Y:SCAL:RLEV?\n");
           return ReadDouble();// Refer to Anritsu MS276x Programming Manual pg 598.  0 dBm/50 ohm is the reference level, unless an offset has been set.

        }

        public double GetRefLevelOffset()
        {
            // This method returns the Reference Level Offset Value set in the Instrument
            // Input<-- none
            // Return<-- double. the reference level offset value in dB
            // Throws exception if the instrument returns error when querying the Reference
            // Level Offset value
            WriteString(":DISPlay:TRACe:Y:RLEVel:OFFSet?\n");
            return ReadDouble();// Refer to Anritsu MS276x Programming Manual pg 598.  0 dBm/50 ohm is the reference level, unless an offset has been set.

        }

        public double GetResBW()
        {
            // This method returns the currently configured RESOLUTION BW 
            // configured in the Instrument
            // Input<-- none
            // Return<-- double.  the configured RESOLUTION BW
            // Throws exception if the instrument returns error when querying the Resolution BW.
            WriteString(":SENSe:BWIDth:RES?\n");
            return ReadDouble();
        }

        public double GetStartFreq()
        {
            // This method returns the starting frequency configured in the instrument
            // Input<-- none
            // Return<-- double.  the starting frequency of the frequency SPAN configured in the Instrument
            // Throws exception if the instrument returns error when requerying the starting frequency value
            WriteString("SENS:FREQ:STARt?\n");
            // Returned exactly as the instrument reports it. Unlike GetCenterFreq and GetFreqSpan,
            // there is no Hz-to-MHz conversion.
            return ReadDouble();
        }

        public double GetStopFreq()
        {
            // This method returns the ending frequency configured in the instrument
            // Input<-- none
            // Return<-- double.  the Ending frequency of the frequency SPAN configured in the Instrument
            // Throws exception if the instrument returns error when requerying the starting frequency value
            WriteString("SENS:FREQ:STOP?\n");
            // Returned exactly as the instrument reports it, with no unit conversion.
            return ReadDouble();
        }

        public double GetSweepTimeMS()
        {
            // This method returns the sweep time in milliseconds
            // Input<-- none.
            // Output<-- double. sweep time in mS.
            // Throws exception if the command fails to execute in the instrument.
            WriteString(":DIAGnostic:SWEep:TIME?\n");
            return ReadDouble();
        }


        public void GetTrace(int numPts, out double[] freqList, out double[] valueList)
        {
            // This method returns the TRACE 1 amplitude values of the underlying data plot along with the
            // list of frequency
            // Input<-- numPoints: int.  the percision of data.  Valid numPts values are:
            //      0 : 131 points
            //      1 : 251 points -- NOT SUPPORTED BY Anritsu MS2681/96.   ONLY 131 points/trace supported
            //      2 : 501 points -- NOT SUPPORTED BY Anritsu MS2681/96.   ONLY 131 points/trace supported
            //      3 : 1001 points -- NOT SUPPORTED BY Anritsu MS2681/96.  ONLY 131 points/trace supported
            // Output<-- freqList double[].   MHz.  the 
            // Output<-- valueList double[].  dbm.   Trace 1 data points of the underlying the Noise Floor plot
            //           corresponding to the number of points specified in "numPts" argument            
            // Throws exception if failed to query the underlying plot
            throw new NotImplementedException();
        }

        public double GetTraceAverageResults(int traceId)
        {
            // This method returns the RMS Average results of the specified Trace
            // Input<-- traceId : int.  the tracke ID.  currently supported trace IDs are:
            //      1 for Trace 1
            //      2 for Trace 2
            //      3 for Trace 3
            //      4 for Trace 4
            // Output<-- double.   the RMS Average
            // Throws exception if failed to query the RMS Average results of the specified TRACE
            throw new NotImplementedException();
        }
        public double GetVbwRbwRatio()
        {
            // This method returns the value of the configured VBW/RBW ratio
            // Input<-- none
            // Return<-- double.  VBW/RBW ration value configured in the Instrument
            WriteString(":SENSe:BWIDth:VIDeo:RATio?\n");
            return ReadDouble();
        }

        public double GetVidBW()
        {
            // This method returns the Video Bandwidth
            // Input<-- none.
            // Output<-- double. video BW.
            // Throws exception if the command fails to execute in the instrument.
            WriteString(":SENSe:BWIDth:VIDeo?\n");
            return ReadDouble();
        }

        public double GetVideoTriggerLevel()
        {
            throw new NotImplementedException();
        }

        public double GetdBperDivision()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Checks the error queue after reading the reply. The reply has already been consumed, so
        /// the error query cannot pick it up.
        /// </summary>
        public bool IsAverageOn()
        {
            // This method returns whether Averaging is currently turned ON or OFF in the Instrument
            // Input<-- none
            // Return<-- bool.  true if Averaging is turned ON,or false if Averaging is turned OFF in the instrument
            // Throws exception if failed to query the Averaging status from the instrument.
            WriteString(":AVER:TYPE?\n");
            string errStr = ReadString();
            CheckForError();
            if (errStr.ToUpper().Contains("AVER")) return true;
            else return false;
        }

        public bool IsMarkerSignalTrackingOn()
        {
            // This method returns whether the marker Signal Tracking is turned ON or OFF in the instrument
            // Input<-- none
            // Return<-- bool. true if Marker Signal Tracking is turned ON, or false if Marker Signal Tracking
            //           is turned off in the instrument.
            // Throws Exception if failed to execute the command in the instrument.
            throw new NotImplementedException();

        }

        public bool LoadCorrectionData(int id, string fname)
        {
            // This method loads given correction data of the specified correction ID to the spectrum analyzer.
            // Different correction set IDs are used to calibrate the loss between a receive device and the 
            // spectrum anlyzer (external cable connections, etc.)
            // Input<-- id : int.  The correction set ID as per the available IDs in the interface

            // Input<-- fname: string the name of the file which contains the correction factors with extension.
            //
            // Return<-- bool. true if loading of the correction data was successful, or false if loading 
            //           the correction data failed for any reason.
            // Throws Exception if failed to execute the command

            throw new NotImplementedException();
        }

        public void MeasureNoiseLikeSignalWMarkerPairs(double markerCenterFreq, double markerSpan)
        {
            // This method does set the marker pair at the specified center frequency and span.  It allows
            // greater control of an NLS measurment.
            //  IMPORTANT - This method MUST be followed by the function call MeasureNoiseLikeSignal() so that noise power will infact be measured.           
            // Input<-- none.
            //          markerCenterFreq (MHz) -- The center frequency of the NLS signal, in MHz
            //          markerSpan    (MHz) -- The span (delta) around the markerCenterFreq, in MHz
            //          * Example: an NLS signal profile (markerCenterFreq) 400 MHz set (markerSpan) 10 MHz
            //            to sweep between 395 MHz and +405 MHz.  
            // Output<-- none            
            // Throws exception if the commands fail to exeuted.
            throw new NotImplementedException();
        }

        public void Preset()
        {
            // This method instructs the Instrument to restore the original factory setting
            // Input<-- none
            // Return<-- none
            // Throws Exception if failed to execute the command
            WriteString("SYST:PRES\n");
            CheckForError();
        }

        public bool QueryLLMarginResult()
        {
            // This method queries whether the margin testing passed or failed for the
            // configured LIMIT LINE MARGIN
            // Input<-- none
            // Return<-- bool.  true if the limit line margin test passed, or false if the limit line margin test failed
            // Throws exception if the instrument returns error when querying the result of the 
            // LIMIT LINE Testing
            throw new NotImplementedException();
        }

        public bool QueryLimitLineResult()
        {
            // This method queries whether the LIMIT LINE Test passed of failed, based on the configuration set
            // using method SetLimitLine(double[] freq, double[] amplitude, double[] connect) or 
            // SetLimitLine(String fileName) 
            // Input<-- none
            // Return<-- bool.  true if the LIMIT LINE Test passed, or false if the LIMIT LINE test failed.
            // Throws exception if the instrument returns error when getting the result of LIMIT LINE test
            throw new NotImplementedException();
        }

        public void SaveScreenToGifFile(string namePC, bool reverseBitmap)
        {
            // This method saves the Waterfall Plot into a specified GIF file on the PC            
            // Input<-- namePC : string.  the name of the file on the PC to save into.
            //          reverseBitmap : bool. true to reverse the bitmap, or false not to.
            // Return<-- none
            // Throws exception if the save operation fails.
            throw new NotImplementedException();
        }
        public void SaveTraceToCsvFile(string namePC, int traceId)
        {
            // This method saves the results of the specified TRACE id to the specified file
            // in a .CSV format on the PC
            // Input<-- namePC : string.  the name of the file to save the TRACE results to, on the PC
            //          traceId: int.  the ID of the TRACE.  supported IDs are:
            //              1 for trace 1
            //              3 for trace 3
            //              ..
            // Return<-- none
            // Throws exception if failed to save the TRACE results to the specifed CSV file
            throw new NotImplementedException();
        }

        public void SelectCorrectionSet(int id, bool onoff)
        {
            // This method will allow for the selection of cable correction set of the given ID
            // By enabling one of the selected correction set ID, the spectrum analyzer's reference
            // data will be compensated with the pre-loaded correction set.
            // Input<-- id : int.  correction set ID.
            //          onoff : bool.  
            //              true - to select the correction set of the given ID 
            //              false - to deselect the selected correction set of the given ID
            // Return<-- none
            // Throws Exception if failed to execute the command
            throw new NotImplementedException();

        }

        /// <summary>
        /// SAAmplitudeUnit.DBM is sent as DBM and SAAmplitudeUnit.DBMUV as DBUV, giving for example
        /// ":UNIT:POWer DBUV". Every other unit throws.
        /// </summary>
        public void SetAmplUNIT(SAAmplitudeUnit type)
        {
            // This method sets the Amplitude Unit for the analyzer.
            // Commands UNIT:POWer(AMPLitude) DBM / DBUV / DBMV / V /W
            // Input<-- type : SAAmplitudeType
            //      DBUV: Amplitude unit will be dBuV
            // Return<--none
            // Throws exception if failed to configure the Amplitude Unit in the instrument
            if (type == SAAmplitudeUnit.DBM || type == SAAmplitudeUnit.DBMUV)
            {
                WriteString(":UNIT:POWer " + (type == SAAmplitudeUnit.DBM ? "DBM" : "DBUV") + "\n");
                CheckForError();
            }
            else
            {
                throw new InstrumentException("Incorrect SAAmplitude type specified in SetAmplUNIT.  DBM and DBUV are allowed");
            }
        }

        public void SetAttLevel(double value)
        {
            // This method sets the ATTENUATOR Level for the instrument, in dB
            // Input<-- Input<-- Value : double.  ATTENUATOR Value in dB
            // Return<--none
        }

        public void SetAttLevelAuto()
        {
            // This method instructs the instrument to automatically optimize the value of the
            // ATTENUATOR
            // Input<-- none
            // Output<-- none
        }

        /// <summary>
        /// Only AVER selects averaging on the instrument. NORMAL, MIN, MAX and any other value are
        /// all sent as NORM.
        /// </summary>
        public void SetAverageType(SAAverageType average)
        {
            // This method sets the Averaging type for the instrument.
            // To enable, see interface method EnableAveraging(bool enableDisable)
            // Input<-- average:  Average Type could be: NOR, AVER, MIN, or MAX
            // Return<-- none
            // Throws exception if failed to configure the Instrument for the given Averaging Type
            // AVERage  selects video averaging.
            // Command :AVERage:TYPE AVER(AGE) / MAXimum / MINimum / NORMal
            try
            {
                switch (average)
                {
                    case SAAverageType.NORMAL:
                        WriteString(":AVER:TYPE NORM\n");
                        break;
                    case SAAverageType.AVER:
                        WriteString(":AVER:TYPE AVER\n");
                        break;
                    case SAAverageType.MIN:
                        WriteString(":AVER:TYPE NORM\n");
                        break;
                    case SAAverageType.MAX:
                        WriteString(":AVER:TYPE NORM\n");
                        break;
                    default:
                        WriteString(":AVER:TYPE NORM\n");
                        break;
                }
                CheckForError();
            }
            catch (Exception e)
            {
                e.Source = Header + "SetAverageType " + e.Source;
                throw e;
            }
        }
        /// <summary>
        /// Sends the center frequency with its unit appended as the enum name, for example 100 with
        /// MHZ gives "FREQ:CENT 100MHZ". It waits for *OPC? and then settles. The value is also
        /// converted to Hz only to size the settle delay.
        /// </summary>
        public void SetCenterFreq(double Frequency, SAFrequencyUnit freqUnit)
        {
            double Frequency_Hz = Frequency;
            SAFrequencyUnit freqUnitType = freqUnit;
            switch (freqUnitType)
            {
                case SAFrequencyUnit.GHZ:
                    Frequency_Hz = Frequency * 1.0E+9;
                    break;

                case SAFrequencyUnit.KHZ:
                    Frequency_Hz = Frequency * 1.0E+3;
                    break;

                case SAFrequencyUnit.MHZ:
                    Frequency_Hz = Frequency * 1.0E+6;
                    break;

                case SAFrequencyUnit.HZ:
                    break;
            }

            try
            {
                // The original Frequency and unit are sent, not Frequency_Hz. Frequency_Hz is used
                // only for the step-size comparison below.
                WriteString("FREQ:CENT " + Frequency.ToString(System.Globalization.CultureInfo.InvariantCulture) + freqUnit + "\n");
                WriteString("*OPC?\n");
                ReadString();
                // Synthesizer/Wideband Measurement time for the Anritsu 2760A:
                // wait longer after a center frequency change larger than 999 MHz
                if (Math.Abs((previousCenterFreq - Frequency_Hz)) > 999.0E+6)
                {
                    Thread.Sleep(1000);
                }
                else
                {
                    Thread.Sleep(700);
                }
                // The new center frequency is recorded before CheckForError runs. A rejected
                // setting still becomes the reference for the next step size.
                previousCenterFreq = Frequency_Hz;
                CheckForError();

            }
            catch (Exception e)
            {
                e.Source = Header + "SetCenterFreq " + e.Source;
                throw e;
            }
        }
        public void SetContinuousSweep()
        {
            // This method instructs the instrument to select continuous sweep mode
            // Input<-- none.
            // OUTPUT<-- none.
            // Throws exception if failed to execute the command
            WriteString(":INIT:CONT ON\n");
            CheckForError();
        }
        /// <summary>
        /// Only RMS is accepted and is sent as the enum name. This method never checks the
        /// instrument error queue.
        /// </summary>
        public void SetDetectorType(DetectionTypeOption value)
        {
            // This method sets the detector type for the instrument
            // Input<-- value: DetectionTypeOption
            // Return<--none
            // Throws exception if the given detector type is not supported
            if (value == DetectionTypeOption.RMS)
            {
                WriteString(":DET:FUNC " + value + "\n");
            }
            else
            {
                throw new InstrumentException("Exception in Set Detector Type.  " + value + " not supported");
            }
        }

        public void SetDisplayLineLevel(double value)
        {
            // This method configures the Display Line level on the instrument
            // Input<-- Value: double.  the value for the Display Line level to set
            // Output<--none
            // Throws exception if failed to configure the Instrument for the given Display Line value
            throw new NotImplementedException();
        }

        public void SetDisplayType(DisplayOption DisplayType)
        {
            // This method sets the Display Type for the instrument as per DisplayOption
            // Input<-- DisplayType : DisplayOption
            // Return<--none
            // Throws exception if failed to configure the Instrument for the given Display Type
            throw new NotImplementedException();
        }

        public void SetExtAmpGaindB(double gain)
        {
            // This method configures the analyzer to compensate the loss for the external hardware.
            // In our setup it is the "GPIB Box"
            // Input<-- Gain.  value of the gain, in db used to compensate the loss in the external
            //                 hardware
            // Output<-- none
            // Throws exception if failed to execute the command and configure the loss compensation
            // value in the instrument
            throw new NotImplementedException();
        }
        public void SetFFTWidth(double fftWindow)
        {
            // This method sets the Maximum bandwidth to use in FFT algorithm to analyses frequency.
            // Values are ABS(SPAN) divided into equal frequency windows.
            // Input<-- fftWindow : double. The FFT width in Hz.
            // Return<--
            // Throws Exception if unable to configure the Instrument to set FFT Width.
            throw new NotImplementedException();
        }
        public void SetFFTWindowType(FFTWindowType fftWindowType)
        {
            // This method sets the FFT Window Type for thr spectrum instrument.
            // Input<-- fftWindowType : FFT Window Type
            // Return<--none
            // Throws exception if failed to configure the Instrument for the given FFT window 
            // type value
            throw new NotImplementedException();
        }

        public void SetFreqSpan(double Frequency, SAFrequencyUnit freqUnit)
        {
            // This method sets the frequency span
            // Input<-- Frequcency span in the given unit
            // Return<--none
            // Throws exception if failed to configure the Instrument for the given Frequency Span value

            try
            {
                WriteString(":SENSe:FREQuency:SPAN " + Frequency.ToString(System.Globalization.CultureInfo.InvariantCulture) + freqUnit + "\n");
                CheckForError();
            }
            catch (Exception e)
            {
                e.Source = Header + "SetFrequencySpan " + e.Source;
                throw e;
            }
        }

        public void SetIFFilter(IFFilterType ifFilterType)
        {
            // This method sets the IF Filter bandwith type for the instrument
            // Current supported IF filter types are:
            //  IF_BW300Hz
            //  IF_BW400Hz
            //  IF_BW1000Hz
            //  IF_BW10kHz
            // Input<-- ifFilterType : IF Filter Bandwith type.
            // Return<--none
            // Throws exception if failed to configure the Instrument for the given IF 
            // Filter Bandwith type.
            throw new NotImplementedException();
        }


        /// <summary>
        /// Turns off the channel power, occupied bandwidth and adjacent channel power measurements,
        /// which returns the instrument to plain sweep. The error queue is not checked afterwards.
        /// </summary>
        public void SetIntoSAMode()
        {
            // This method sets the instrument into the Spectrum Analysis (SA) mode
            // Input<-- none .
            // Output<-- none
            // Throws exception if failed to configure the instrument into SA mode.
            WriteString(":CHPower:STATe OFF\n");
            WriteString(":OBWidth:STATe OFF\n");
            WriteString(":ACPower:STATe OFF\n");
        }
        public void SetLLMargin(double margin)
        {
            // This method configures the LIMIT LINE MARGIN.  LIMIT LINE MARGIN is the value added to 
            // the LIMIT LINE.  The method DisplayLimitLine(onOff) can then be used to display the newly
            // added valuues to the configured LIMIT LINE.  By default Margin is set to 0.0

            // Input<-- margin: double.  The value to be added to the LIMIT LINE, in dB

            // Output<-- none
            // Throws exception if the instrument returns error when configuring the LIMIT LINE Testing
            throw new NotImplementedException();
        }

        public void SetLimitLine(double[] freq, double[] amplitude, bool[] connect)
        {
            // This method is used to configure the limit line
            // Please assure the number of array elements of each argument are equal.
            // The spectrum analyzer shall be configured to use the limit line to check if the 
            // part passes or fails to meet the specification. 
            // It can be used for more in-depth RF tests. (EX: Spectral Mask Test)
            // It is possible to represent the limit line as coordinates. (frequency, amplitude)
            // maximum limit line points are limited to 25.

            // Input<-- freq: double[].  list of frequency points to be plotted in the Limit Line.
            //                           MHz, up to 25 
            // Input<-- amplitude: double[].  The corresponding list of magnitude.  dBM, in order of 
            //                                which the "freq" is sorted.
            // Input<-- connect[].  list of Boolean. 
            // Output<-- none

            // Throws Excepiton if unable to execute the command or 
            throw new NotImplementedException();
        }
        public void SetLimitLine(String fileName)
        {
            // This method sets the limit line display & testing from a csv file.
            // Maximum limit line points limited to 25
            // Please refer to the Anritsu's MS276x Operational Manual for Limit Line CSV format
            // of a file
            // Input<-- fileName : string.  the file to load the Limit Line data from
            // Output<-- none
            // Throws exception if failed to properly configure the Limit Line Function
            throw new NotImplementedException();
        }
        /// <summary>
        /// The first switch positions the marker. CENTER moves it to the center frequency, and
        /// DELTA and MANUAL send the same absolute-frequency command with the unit as the enum
        /// name. The second switch then searches for a peak according to offSet.
        /// </summary>
        public void SetMarker(SAAbsolutePosition absolutePosition, SAPositionOffset offSet, double frequency, SAFrequencyUnit unit)
        {
            // This method moves the marker to one of these positions: 
            //      - The center frequency (CENTER).
            //      - A specified absolute frequency (DELTA or MANUAL).
            // Then the marker is moved to the peak on its left or right as per the position offset,
            // and the instrument is asked to report the completion of the operation.

            // EX: SetMarker(SAAbsolutePosition.DELTA, SAPositionOffset.MINIMUM, (double)22.0, SAFrequencyUnit.MHZ)

            // Input<-- value:double. in this case the absolute frequency
            //          unit: frequency unit. here it shall be MHZ

            // Output<-- none

            string command;
            switch (absolutePosition)
            {
                  case SAAbsolutePosition.CENTER_FREQ:
                    command = "CALC:MARK:CENT" + "\n";
                    WriteString(command);
                break;

                case SAAbsolutePosition.DELTA:
                    command = string.Format(System.Globalization.CultureInfo.InvariantCulture, "CALC:MARK:X {0} {1}" + "\n", frequency, unit);
                    WriteString(command);
                break;

                case SAAbsolutePosition.MANUAL:
                    command = string.Format(System.Globalization.CultureInfo.InvariantCulture, "CALC:MARK:X {0} {1}" + "\n", frequency, unit);
                    WriteString(command);        
                break;
            }

            switch (offSet)
            {
                // PEAK and MINIMUM both search to the left, while NEXT and NOTUSED both search to
                // the right. DELTA only asks for completion.
                case SAPositionOffset.PEAK:

                    WriteString("CALC:MARK:MAX:LEFT" + "\n");
                    // The "1" reply to *OPC? is never read here. It stays queued until the next
                    // WriteString drains it.
                    WriteString("*OPC?" + "\n");  // Return only when the operation is complete
                    break;

                case SAPositionOffset.MINIMUM:

                    WriteString("CALC:MARK:MAX:LEFT" + "\n");
                    WriteString("*OPC?" + "\n");
                    break;

                case SAPositionOffset.NEXT_PEAK:

                    WriteString("CALC:MARK:MAX:RIGH" + "\n");
                    WriteString("*OPC?" + "\n");
                    break;

                case SAPositionOffset.NONE:

                    WriteString("CALC:MARK:MAX:RIGH" + "\n");
                    WriteString("*OPC?" + "\n");
                    break;

                case SAPositionOffset.DELTA:

                    WriteString("*OPC?" + "\n");
                    break;
                
                default:
                    throw new ArgumentOutOfRangeException("Position Offset", offSet, "Unsupported position offset");
            }
    }
    /// <summary>
    /// The marker and the mode are sent by their enum names, for example ":CALC:MARK" + MARK1 +
    /// ":MODE NORMAL". FIXED, NOISE and any unlisted mode throw before anything is sent.
    /// </summary>
    public void SetMarkerMode(MarkerNumber marker, MarkerMode markerMode)
    {
        // This method sets the MarkerMode for the specified marker
        // Input<-- MarkerNumber.  currently supported markers are:
        //  MARK1:  Marker 1            Mandatory
        //  MARK2:  Marker 2            optional
        //  MARK3:  Marker 3            optional
        //  MARK4:  Marker 4
        // Input<-- MarkerMode.  currently supported marker modes are:
        //  NORMAL, DELTA, OFF, BANDPASS
        // Output<-- none
        // Throws exception if failed to configure the Marker Mode
        // This command is same to commond SetMarkerMode(MarkerMode markerMode)
        switch (markerMode)
        {
            case MarkerMode.NORMAL:
            case MarkerMode.DELTA:
            case MarkerMode.OFF:
            case MarkerMode.BAND:
                {
                    try
                    {
                        WriteString(":CALC:MARK" + marker + ":MODE " + markerMode + "\n");
                        CheckForError();
                    }
                    catch (Exception e)
                    {
                        e.Source = Header + "SetMarkerMode " + e.Source;
                        throw e;
                    }
                    break;
                }
            case MarkerMode.FIXed:
            case MarkerMode.NOISE:
            default:
                {
                    throw new Exception("Marker Mode: " + markerMode + " not supported");
                }
        }
    }

    /// <summary>
    /// Same mode set as the overload above, but no marker number is given in the command.
    /// </summary>
    public void SetMarkerMode(MarkerMode markerMode)
    {
        // This method sets the MarkerMode
        // Input<--
        // Return<-- none.
        // Throws InstrumentException if failed to configure the Marker Mode.
        switch (markerMode)
        {
            case MarkerMode.NORMAL:
            case MarkerMode.DELTA:
            case MarkerMode.OFF:
            case MarkerMode.BAND:
                {
                    try
                    {
                        WriteString(":CALC:MARK:MODE " + markerMode + "\n");
                        CheckForError();
                    }
                    catch (Exception e)
                    {
                        e.Source = Header + "SetMarkerMode " + e.Source;
                        throw e;
                    }
                    break;
                }
            case MarkerMode.FIXed:
            case MarkerMode.NOISE:
            default:
                {
                    throw new Exception("Marker Mode: " + markerMode + " not supported");
                }
        }
    }
    public void SetMarkerWidth(MarkerNumber marker, double width)
    {
        // This method sets the Marker Width of the specified Marker
        // Input<-- marker: MarkerNumber (one of the Marker number defined in MarkerNumber
        //          MARK1 = 1 --> Marker 1
        //          MARK2 = 2 --> Marker 2
        //          MARK3 = 3 --> Marker 3
        //          MARK4 = 4 --> Marker 4
        // Return<-- none.
        // Throws InstrumentException if failed to configure the Marker Width.
        throw new NotImplementedException();
    }

    public void SetMeasOff()
    {
        // This method turns off Meas
        // Input<--
        // Return<-- none.
        // Throws InstrumentException if failed to execute the command.
        throw new NotImplementedException();
    }
    /// <summary>
    /// Counts from 2 to 1000 inclusive are accepted. For example, 1 or 1001 throws before anything
    /// is sent.
    /// </summary>
    public void SetNumAverage(int value)
    {
        // This method configures the Averaging count to use in averging
        // Input<-- value.  the vale of the averaging count
        // Return<-- none.
        // Throws InstrumentException if failed to configure the Average Count value.
        if (value > 1000 || value < 2)
        {
            throw new Exception("ERROR: Allowed Average count is from 2 to 1000");
        }
        try
        {
            WriteString(":SENSe:AVER:COUN " + value.ToString() + "\n");
            CheckForError();
        }
        catch (Exception e)
        {
            e.Source = Header + "SetNumAverage " + e.Source;
            throw e;
        }

    }

    public void SetNumberPoints(int NumPts)
    {
        // This method configures the Number of Sweep points
        // Input<-- numPts:  Number of sweep points
        // Output<--none
        // Throws exception if the instrument returns error when configuring the
        //  SWEEP POINTS
        throw new NotImplementedException();
    }

    public void SetOptmizedRefLevel()
    {
        // This method configures s the instrument to automatically optimize the Reference Level
        // Input<-- none.
        // Output<-- none.
        // Throws Exception if failed to execute the command.
        throw new NotImplementedException();
    }

    public void SetPeakExcursion(double excursion)
    {
        // This method sets the Peak Excursion level
        // Input<-- value: double.  Peak Excursion value in dB.
        // Output<-- none.
        // Throws Exception if failed to execute the command, or to configure the Peak Excursion Value
        throw new NotImplementedException();
    }

    public void SetPeakThreshold(double threshold)
    {
        // This method sets the Peak Threshold limit on the Trace 1e to instructs to not show any Marker1 readback
        // < than the Peak Threshold
        // Input<-- threshold: double.  the Peak Threshold limit in dBm
        // Output<-- none.
        // Throws exception if failed to execute the command
        throw new NotImplementedException();
    }

    public void SetRBWType(RBWType rbwType)
    {
        // This method sets the Resolution BW (RBW) Type
        // Input<-- rbwType : RBWType -- RES_BANDWIDTH or RBW_WEIGHTING
        // Return<--none
        // Throws ISException if failed to configure the Instrument for the given RBW type
        throw new NotImplementedException();
    }
    public void SetRadioStandard(RadioStandard RadioStd)
    {
        //This method sets the radio standard
        //Input<-- none.
        //OUTPUT<-- none.
        //Throws InstrumentException if failed to configure the Radio standard
        throw new NotImplementedException();
    }

    public void SetRefLevel(double value)
    {
        // This method configures the TEST SIGNAL Reference Level value
        //  Input<-- Value: double.  the value for the Reference level
        // Output<--none
        // Throws exception if failed to configure the Instrument for the given RB
        try
        {
            WriteString("DISP:WIND:TRAC:Y:SCAL:RLEV " + value.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\n");
            CheckForError();
        }
        catch (Exception e)
        {
            e.Source = Header + "SetRefLevel " + e.Source;
            throw e;
        }
    }
    public void SetRefLevelOffset(double refLvlOffset)
    {
        // This method configures the Reference Level Offset Value
        //  Input<-- Value: Reference Level Offset Value in dB
        // Output<--none
        // Throws exception if failed to configure the Instrument for the given Reference 
        // Lavel Offset Value
        throw new NotImplementedException();
    }

    public void SetResBW(double rbw, SAFrequencyUnit freqUnit)
    {
        // This method configures the Resolution BW (RBW) value
        //  Input<-- reBw -- The Resolution BW (RBW), in the given unit
        // Output<--none
        // Throws exception if failed to configure the Instrument for the given RBW Value
        try
        {
            WriteString(":BAND:RES " + rbw.ToString(System.Globalization.CultureInfo.InvariantCulture) + freqUnit + "\n");
            CheckForError();
        }
        catch (Exception e)
        {
            e.Source = Header + "SetResBW " + e.Source;
            throw e;
        }
    }

    public void SetResBWAuto()
    {
        // This method instructs the instrument to automatically optimize the value
        // of the RESOLUTION BW 
        // Input<-- none
        // Output<-- none.
        // Throws exception if failed to execute the command
        try
        {
            WriteString(":BAND:RES:AUTO ON\n");
            CheckForError();
        }
        catch (Exception e)
        {
            e.Source = Header + "SetResBW AUTO ON" + e.Source;
            throw e;
        }
    }

    /// <summary>
    /// Continuous sweep is turned off and any sweep in progress is aborted before a single sweep is
    /// triggered, so the sweep that follows starts fresh.
    /// </summary>
    public void SetSingleSweep()
    {
        // This method instructs the instrument to select singlke sweep mode
        // Input<-- none
        // Output<-- none
        // Throws exception if failed to execute the method.  
        try
        {
            WriteString("INIT:CONT OFF\n");
            WriteString(":ABORt\n");
            WriteString("INIT:IMM\n");
            CheckForError();
        }
        catch (Exception e)
        {
            e.Source = Header + "SetSingleSweep" + e.Source;
            throw e;
        }
    }

    public void SetStartFreq(double Frequency, SAFrequencyUnit freqUnit)
    {
        // This method sets the starting frequency for the frequency axis
        // Input<-- frequency: double.  Start frequeny for the frequency axis 
        //          unit: SAFrequencyUnit
        //
        // Return<--none
        // Throws exception if failed to configure the Instrument for the given starting
        // frequency value
        try
        {
            WriteString(":FREQ:STAR " + Frequency.ToString(System.Globalization.CultureInfo.InvariantCulture) + freqUnit + "\n");
            CheckForError();
        }
        catch (Exception e)
        {
            e.Source = Header + "SetStartFreq " + e.Source;
            throw e;
        }
    }
    public void SetStopFreq(double Frequency, SAFrequencyUnit freqUnit)
    {
        // This method sets the Stop frequency for the frequency axis
        // Input<-- frequency: double.  End frequeny for the frequency axis 
        //          unit: SAFrequencyUnit
        //
        // Return<--none
        // Throws exception if failed to configure the Instrument for the given stop
        // frequency value
        try
        {
            WriteString(":FREQ:STOP " + Frequency.ToString(System.Globalization.CultureInfo.InvariantCulture) + freqUnit + "\n");
            CheckForError();
        }
        catch (Exception e)
        {
            e.Source = Header + "SetStopFreq " + e.Source;
            throw e;
        }
    }

    public void SetSweepTimeAuto()
    {
        // This method instructs the instrument to automatically optimize the value
        // of the SWEEP TIME
        // Input<-- none
        // Output<-- none.
        // Throws exception if failed to execute the command
        throw new NotImplementedException();
    }
    
    public void SetSweepTimeMS(double time)
    {
        // This method configures the sweep time in milliseconds
        // Input<-- time.  the time in mS
        // Output<-- none.
        // Throws exception if failed to execute the command.
        throw new NotImplementedException();
    }

    public void SetTraceAverageConfig(int traceId, int firstBin, int lastBin, bool useSigmaLimit, double sigmaLimit)
    {
        // This method configures the TRACE averaging parameters
        // Input<-- traceId : int.  the tracke ID.  currently supported trace IDs are:
        //      1 for Trace 1
        //      2 for Trace 2
        //      3 for Trace 3
        //      4 for Trace 4
        //     firstBin : int.  is the first display point of the traces over which
        //                      to calculate the RMS average values.
        //     lastBin : int.   is the last display point of the traces over which
        //                      to calculate the RMS average values.
        //     useSigmaLimit : bool.  true to apply a Sigma Limit to the algo.  false
        //                      to ignore
        //     sigmaLimit:  double.  is the Sigma value limit.  y not limited please set this value to 0.0
        // Output<-- none
        // Throws exception if failed to execute the command
        throw new NotImplementedException();
    }

    public void SetTraceType(TraceTypeOption traceType)
    {
        // This method sets the Trace Type for thr spectrum instrument.
        // Input<-- traceType: TraceTypeOption [WRITe|MAX|MIN| READ|UPDate]
        // Return<--none
        // Throws exception if failed to configure the Instrument for the given Trace type
        throw new NotImplementedException();
    }
    public void SetVbwRbwRatio(double ratio)
    {
        // This method sets the value of the VBW/RBW ratio in the instrument
        // Input<-- ratio: double.  VBW/RBW ratio
        // Return<-- none
        try
        {
            WriteString(":BWIDth:VIDeo:RATio " + ratio + "\n");
            CheckForError();
        }
        catch (Exception e)
        {
            e.Source = Header + "SetVbwRbwRatio " + e.Source;
            throw e;
        }
    }

    public void SetVbwRbwRatioAuto()
    {
        // This method instructs the instrument to automatically optimize the value
        // of the VBW/RBW ratio
        // Input<-- none
        // Output<-- none.
        // Throws exception if failed to execute the command
        throw new NotImplementedException();
    }

    public void SetVidBW(double videoBW, SAFrequencyUnit unit)
    {
        // This method configures the instrument to use the specifed video bandwidth
        // Input<-- videoBW: the desired video bandwidth, in the given unit
        // Return<-- none
        // Throws exception if failed to execute the command
        try
        {
            WriteString(":BWIDth:VIDeo " + videoBW.ToString(System.Globalization.CultureInfo.InvariantCulture) + unit + "\n");
            CheckForError();
        }
        catch (Exception e)
        {
            e.Source = Header + "SetVidBW " + e.Source;
            throw e;
        }
    }

    public void SetVidBWAuto()
    {
        // This method instructs the instrument to automatically optimize the vale for
        // the VBW
        // Input<-- none
        // Output<-- none
        // Throws exception if failed to execute the command
        try
        {
            WriteString(":BAND:VID:AUTO ON\n");
            CheckForError();
        }
        catch (Exception e)
        {
            e.Source = Header + "SetVidBWAuto " + e.Source;
            throw e;
        }
    }

    public void SetVideoTriggerMode(VideoTriggerMode triggerMode, double traceLevel, bool positiveSlope)
    {
        // This method configures the VideoTrigger
        // Input<-- triggerMode : Video Trigger Mode
        // Input<-- traceLevel  : Trace Level
        // Input<--  positiveSlope: bool
        // Output<-- none.
        throw new NotImplementedException();
    }

    public void SetdBperDivision(double value)
    {
        // This method configures the dB/Division
        // Input<-- Value: double.  the value for the dB/Division
        // Output<--none

        // Throws exception if the instrument returns error when configuring the
        // dB/Division
        throw new NotImplementedException();
    }
    #endregion

    public void StartAveraging()
    {
        throw new NotImplementedException();
    }
    
    public void StartSweep()
    // This function sweep the analyzer once, as per the configuration set.
    {
        try
        {
            // *OPC here is the command form without a question mark, so it produces no reply to
            // read.
            WriteString(":INIT:IMM; *OPC\n");
            CheckForError();
        }
        catch (Exception e)
        {
            e.Source = Header + "StartSweep " + e.Source;
            throw e;
        }
    }

	/// <summary>
	/// Launches the device monitor executable from the given full path, unless a matching process
	/// is already running. It waits 1000 ms and throws if no matching process is visible
	/// afterwards.
	/// </summary>
	private void checkAnritsuProcesses(string filename)
	{		
	    if (findAnritsuProcess() != null)
	    {
	        return;
	    }
	
	    Process p = new Process();
	    p.EnableRaisingEvents = false;
	    p.StartInfo.FileName = filename;
	    p.StartInfo.Arguments = "";
	    string path = System.IO.Path.GetDirectoryName(filename);
	    if (path != null)
	    {
	        // The working directory is set to the executable's folder, so the monitor can find
	        // files that sit next to it.
	        p.StartInfo.WorkingDirectory = path;
	    }
	    p.StartInfo.RedirectStandardOutput = true;
	    p.StartInfo.RedirectStandardError = true;
	    p.StartInfo.RedirectStandardInput = true;
	    // UseShellExecute must be false for the standard stream redirection set above. Those
	    // redirected streams are never read.
	    p.StartInfo.UseShellExecute = false;
	    p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
	    p.StartInfo.CreateNoWindow = false;
	    p.Start();
	
		System.Threading.Thread.Sleep(1000);
	
	    if (findAnritsuProcess() == null)
	    {
	        throw new Exception("Error: could not start " + filename + " process");
	    }
	}
	
	/// <summary>
	/// Matches on a substring of the process name. Any process whose name contains
	/// "AnritsuDeviceMonitor" counts, and the first one found is returned.
	/// </summary>
	private Process findAnritsuProcess()
	{
		Process[] pByNames = System.Diagnostics.Process.GetProcesses();
		foreach (var pByName in pByNames)
		{
			if (pByName.ProcessName.Contains("AnritsuDeviceMonitor"))
			{
				return pByName;
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Kills every AnritsuDeviceMonitor and backendloader process and resets the connection state.
	/// It throws if a matching process is still listed right afterwards. Because Kill does not wait
	/// for the process to exit, this check can run before the process is gone.
	/// </summary>
	private void killAnritsuDeviceMonitorProcess()
	{

		// Kill the AnritsuDeviceMonitor process as well as the backendloader 
		// process in case their current state is partially on, partially off
		Process[] pByNames = System.Diagnostics.Process.GetProcessesByName("AnritsuDeviceMonitor");
		foreach (var pByName in pByNames)
		{
			pByName.Kill();
		}
		
		Process[] backendLoaderPs = System.Diagnostics.Process.GetProcessesByName("backendloader");
		foreach (var backendLoaderP in backendLoaderPs)
		{
			backendLoaderP.Kill();
		}

        connected = false;
        socketToAnritsu = null;
		
		if (findAnritsuProcess() != null)
		{
			throw new Exception("Error: could not kill Anritsu processes");
		}
	}
	
	/// <summary>
	/// Returns null when the option is absent. OptionalConfigureInfoList must have been assigned
	/// before any call that connects, because the lookup goes through that property.
	/// </summary>
	protected string GetConfigOptionString(string optionName)
	{
		string optionValue = null;
		if (OptionalConfigureInfoList.ContainsKey(optionName))
		{
			optionValue = OptionalConfigureInfoList[optionName];
		}
		return optionValue;
	}
    /// <summary>
    /// Queries the instrument error queue. The reply is expected as "code,message", and any code
    /// other than "0" clears the status with *CLS and throws the message text. This must run
    /// directly after the command being checked, because WriteString discards any unread replies.
    /// </summary>
    private void CheckForError()
    {
        WriteString("SYST:ERR?\n");
        string errStr = ReadString();
        string[] errArray = errStr.Split(',');
        if (!errArray[0].ToString().Equals("0"))
        {
            WriteString("*CLS\n");
            // A reply with no comma and a non-zero code makes errArray[1] throw
            // IndexOutOfRangeException instead of an InstrumentException.
            throw new InstrumentException("Error: " + errArray[1]);
        }
    }

    /// <summary>
    /// Builds the TCP link to the device monitor. It starts the monitor process first if it is not
    /// running. It then reads IPAddress and Port from OptionalConfigureInfoList, connects, and
    /// confirms with *IDN? that the reply names MS2760A. On a wrong or empty identity reply, the
    /// monitor and backendloader processes are killed and connected stays false. The caller must
    /// then call Open again.
    /// </summary>
    private void Open()
    {
        if (findAnritsuProcess() == null)
        {
            connected = false;
            string fullLocation = GetConfigOptionString("AnritsuDeviceMonitorFullLocation");
            if (string.IsNullOrEmpty(fullLocation))
            {
                throw new Exception("Failed to find AnritsuDeviceMonitorFullLocation");
            }
            checkAnritsuProcesses(fullLocation);
        }

        if (!connected)
        {
            ipAddress = GetConfigOptionString("IPAddress");
            if (string.IsNullOrEmpty(ipAddress))
            {
                throw new Exception("Failed to find IPAddress in Config File");
            }

            string tempVal = GetConfigOptionString("Port");
            if (string.IsNullOrEmpty(tempVal))
            {
                throw new Exception("Failed to find Port in Config File");
            }
            try
            {
                // Convert.ToInt16 limits the configured port to 32767. A higher port value in the
                // configuration throws here and is reported as a conversion failure.
                port = Convert.ToInt16(tempVal);
            }
            catch (Exception excep)
            {
                string tempString = "Coult not convert PortNum from string to int: " + tempVal + ", ";
                tempString += excep.ToString();
                throw new Exception(tempString);
            }
            // Any earlier socket is closed first, so a reconnect never leaves two sockets open to
            // the monitor.
            Close();
            int numTries = 0;
            // At most two connection attempts are made, each preceded by a 6000 ms wait. A failed
            // Open therefore takes at least about 12 seconds before it throws.
            do
            {
                try
                {
                
                    // found that we needed to give the process a bit of time to get going
                    Thread.Sleep(6000);
                    // IPAddress.Parse accepts only a literal address, so a host name in the
                    // IPAddress option fails every attempt.
                    IPAddress remoteAddress = IPAddress.Parse(ipAddress);
                    ipEndPoint = new IPEndPoint(remoteAddress, port);
                    socketToAnritsu = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    socketToAnritsu.Connect(ipEndPoint);
                    socketToAnritsu.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
                }
                catch (Exception)
                {
                    if (socketToAnritsu != null)
                    {
                        socketToAnritsu.Close();
                        socketToAnritsu = null;
                    }
                    numTries++;
                }
            } while (socketToAnritsu == null && numTries < 2);
            if (socketToAnritsu == null)
            {
                Exception excep = new Exception("Open socketToAnritsu failed to establish a connection to the test instrument");
                throw excep;
            }
            try
            {
                socketToAnritsu.NoDelay = true;
                socketToAnritsu.ReceiveTimeout = timeoutMilliseconds;
                socketToAnritsu.SendTimeout = timeoutMilliseconds;
            }
            catch (Exception excep)
            {
                excep.Source = "Open " + excep.Source;
                throw excep;
            }
            // The identity reply is collected in the same 6-byte array that was used to send
            // "*IDN?\n". Each Receive takes at most 6 bytes, and the loop ends at the first
            // newline or after timeoutMilliseconds.
            DateTime startTime = DateTime.Now;
            TimeSpan duration;
            byte[] buffer = System.Text.Encoding.ASCII.GetBytes("*IDN?\n");
            SendToAnritsu(buffer);
            String response = "";
            char charReceived;
            char newLine = '\n';
            Boolean receivedNewLine = false;
            do
            {
                if (socketToAnritsu.Available != 0)
                {
                    int received = socketToAnritsu.Receive(buffer);
                    for (int i = 0; i < received; i++)
                    {
                        charReceived = (char)buffer[i];
                        if (charReceived == newLine)
                        {
                            receivedNewLine = true;
                        }
                        response += charReceived;
                    }
                }
                else
                {
                    Thread.Sleep(1);
                }
                duration = DateTime.Now - startTime;
            } while (duration.TotalMilliseconds < timeoutMilliseconds && !receivedNewLine);
            // The identity check is a substring match on the model name. Any reply that contains
            // "MS2760A" is accepted as the right instrument.
            if (response.Contains("MS2760A"))
            {
                connected = true;
            }
            else
            {
                connected = false;
                // Killing the monitor also clears socketToAnritsu and connected. The next IsOpen
                // then fails and triggers a fresh start-up.
                killAnritsuDeviceMonitorProcess();
            }
        }
    }

    /// <summary>
    /// A send failure is treated as a broken monitor. The processes are killed so the next call
    /// starts from scratch, and then the original exception is rethrown.
    /// </summary>
    private void SendToAnritsu(Byte[] buffer)
    {
        try
        {
            socketToAnritsu.Send(buffer);
        }
        catch (Exception e)
        {
            e.Source = "Error Sending data to Anritsu: " + e.Source;
            killAnritsuDeviceMonitorProcess();
            throw e;
        }
    }

    /// <summary>
    /// Clears the connected flag even when there is no socket. A failure while closing is rethrown
    /// with its Source prefixed.
    /// </summary>
    private void Close()
    {
        connected = false;
        if (socketToAnritsu == null)
        {
            return;
        }
        try
        {
            socketToAnritsu.Close();
            socketToAnritsu = null;
        }
        catch (Exception excep)
        {
            excep.Source = "Close " + excep.Source;
            throw excep;
        }
    }
    
	/// <summary>
	/// Reads one reply. Bytes are appended until a zero byte ends the 1024-byte chunk, and the read
	/// returns once the text collected so far ends in a newline. Every newline in the reply is then
	/// removed. If no newline arrives within timeoutMilliseconds (10000 by default), a
	/// TimeoutException is thrown, so a query that the instrument never answers costs the full
	/// timeout.
	/// </summary>
	private string ReadString()
	{
		string retVal = "";
		Byte[] buffer = new Byte[1024];
		try
		{
			if (!IsOpen())
			{
				Open();
			}
			DateTime startTime = DateTime.Now;
			TimeSpan duration;
			do
			{
				if (socketToAnritsu.Available != 0)
				{
                    // The buffer is reused between receives, so only the bytes returned by this
                    // receive are read.
                    int received = socketToAnritsu.Receive(buffer);
					for (int i = 0; i < received; i++)
					{
						char charReceived = (char)buffer[i];
						if (charReceived == 0x00)
						{
							// Found the end of the string
							break;
						}
						retVal += charReceived;
					}
					if (retVal.EndsWith("\n"))
					{
						// Every "\n" is removed here, not just the final one. Callers that later
						// strip the two-character text "\\n" are working on a string that no
						// longer holds real newlines.
						retVal = retVal.Replace("\n", "");
						return retVal;
					}
				}
				else
				{
					Thread.Sleep(1);
				}
				duration = DateTime.Now - startTime;
			}
			while (duration.TotalMilliseconds < timeoutMilliseconds);
			throw new TimeoutException("Timeout");
		}
		catch (Exception excep)
		{
			excep.Source = "ReadString " + excep.Source;
			throw excep;
		}
	}

	/// <summary>
	/// Sends a command string as ASCII. Any bytes the instrument has already queued are drained
	/// first, so the next ReadString returns the reply to this command and not a stale answer. That
	/// ordering is why a query is always written through this method immediately before its read.
	/// </summary>
	public void WriteString(string data)
	{
		string ourData = data;
		try
		{
			if (!IsOpen())
			{
				Open();
			}
            // clear the instrument's output buffer, to guarantee that next query will give the instruments response.
            while (socketToAnritsu.Available != 0)
            {
                // Leftover bytes are discarded without being looked at. An unsolicited or late
                // reply from an earlier command is lost here on purpose.
                socketToAnritsu.Receive(new Byte[1024]);
            }
            byte[] buffer = Encoding.ASCII.GetBytes(ourData);
            SendToAnritsu(buffer);
		}
		catch (Exception excep)
		{
			excep.Source = "WriteString: Is the MS2760A USB cable plugged in? " + excep.Source;
			throw excep;
		}
	}

	/// <summary>
	/// Returns true only when the socket object exists, a process whose name contains
	/// "AnritsuDeviceMonitor" is running, the connected flag is set, and the socket reports
	/// Connected. If the socket or the monitor process is missing, the connection state is also
	/// reset, which forces the next WriteString or ReadString to call Open.
	/// </summary>
	public bool IsOpen()
	{
		bool retVal = false;
		// A missing monitor process invalidates the socket as well, because the TCP link runs
		// through that process.
		if (socketToAnritsu == null || findAnritsuProcess() == null)
		{
			retVal = false;
			connected = false;
			socketToAnritsu = null;
			return retVal;
		}
		try
		{
			if (connected)
			{
                retVal = socketToAnritsu.Connected;
			}
		}
		catch (Exception excep)
		{
			excep.Source = "IsOpen " + excep.Source;
			connected = false;
			throw excep;
		}
		return retVal;
	}

#region Channel power
	/// <summary>
	/// The order matters. The measurement is configured first, then averaging is set, and the count
	/// is sent only when averaging is on. Integration bandwidth and span are sent in MHz. No error
	/// check follows these commands.
	/// </summary>
	public void ConfigChPwr(ChannelPowerParams cpParams)
	{
		try
		{
			WriteString(":CONFigure:CHPower\n");
            string command = string.Format(":CHP:AVER {0}\n", (cpParams.averageOn) ? "ON" : "OFF");
            WriteString(command);
            if (cpParams.averageOn)
            {
                command = string.Format(":CHP:AVER:COUNT {0}\n", cpParams.averageNum);
                WriteString(command);
            }
            command = string.Format(":CHP:BAND:INT {0} MHZ\n", cpParams.integBW);
            WriteString(command);
            command = string.Format("FREQ:SPAN {0} MHZ\n", cpParams.span);
            WriteString(command);
		}
		catch (Exception excep)
		{
			excep.Source = Header + "ConfigureChannelPower " + excep.Source;
			throw excep;
		}
	} 

	/// <summary>
	/// The reply is expected as "channelPower,powerSpectralDensity". A reply with fewer than two
	/// fields throws IndexOutOfRangeException, which is rethrown with the Source prefixed. The
	/// values are parsed with the current culture.
	/// </summary>
	public ChannelPowerResults MeasureChPwr()
	{
		ChannelPowerResults results = new ChannelPowerResults();
		WriteString(":FETCh:CHPower?\n");
		string errStr = ReadString().Replace("\\n", "");
		string[] responses;
	    responses = errStr.Split(',');

        try
        {
            results.channelPower = System.Convert.ToDouble(responses[0]);
            results.powerSpectralDensity = System.Convert.ToDouble(responses[1]);
        }
        catch (Exception excep)
		{
			excep.Source = Header + "MeasureChPwr " + excep.Source;
			throw excep;
		}
		return results;
	}

	public void SetIntoCHPMode()
	{
            WriteString(":CHPower:STATe ON\n");
    }
    #endregion

    #region Occupied Bandwidth
    /// <summary>
    /// Averaging is sent only when averageState equals 1. Span and resolution bandwidth are sent in
    /// MHz. No error check follows these commands.
    /// </summary>
    public void ConfigOBW(OccupiedBandwidthParams obwParams)
	{
		try
		{
			// Anritsu is fixed to X dB power loss.
			string command;
			if (obwParams.averageState == 1)
			{
				WriteString(":CHP:AVER ON\n");
				command = string.Format(":AVER:COUNT {0}\n", obwParams.averageCount);
				WriteString(command);
			}
            command = string.Format("FREQ:SPAN {0} MHZ\n", obwParams.span);
            WriteString(command); 
            WriteString(":BAND:RES " + obwParams.resolutionBandwidth.ToString() + "MHZ\n");        
        }
		catch (Exception excep)
		{
			excep.Source = Header + "ConfigOBW " + excep.Source;
			throw excep;
		}
	}

	/// <summary>
	/// Only resBW is read from the instrument. freqSpan_Hz is never assigned in this class, so span
	/// is always 0. Occupied bandwidth, carrier power and trace points are also always 0.
	/// </summary>
	public OccupiedBandwidthResults MeasureOBW()
	{ 
	    OccupiedBandwidthResults results = new OccupiedBandwidthResults();
		results.occupiedBandwidth = 0.0;
		results.absoluteCarrierPower = 0.0;
		results.resBW = GetResBW();
		results.span = freqSpan_Hz;
		results.spectrumTracePoints = 0;

		UInt64 temp = 0;
		results.occupiedBandwidth = System.Convert.ToDouble(temp);
		results.occupiedBandwidth = results.occupiedBandwidth / 1000000.0;	// convert to MHz
		return results;
	}

	public void SetIntoOBWMode()
	{
            WriteString(":OBWidth:STATe ON\n");
    }
    #endregion

    public bool GetPreAmplifire()
    {
            throw new NotImplementedException();
        }
            public void SetPreAmplifire(bool OnOff)
            {
                throw new NotImplementedException();
            }

        public void WaitCommandComplete(int timeOutMs)
        {
            throw new NotImplementedException();
        }

        # region IInstrument
        public IHWInterface HWInterface
        {
            get { return hwInterface; }
            set { hwInterface = value; }
        }

        // Optional- add if needed for a particular instrument												
        public Dictionary<string, string> OptionalConfigureInfoList
        {
            get
            {
                return configureInfoList;
            }
            // Stores a copy of the given dictionary, so later changes to the caller's dictionary
            // do not affect this driver. Assigning null clears the configuration.
            set
            {
                configureInfoList = null;
                if (value != null)
                {
                    configureInfoList = new Dictionary<string, string>(value);
                }
            }
        }

        public void Reset()
        {
        }
        #endregion

        public void SetTriggerDelay(double seconds)
        {
            throw new NotImplementedException();
        }

        public void SetTriggerDelayState(bool state)
        {
            throw new NotImplementedException();
        }
    }
}
