/*
 * Drives a multi-output DC power analyzer over a text stream by building SCPI command strings,
 * writing them to streamInterface and, for most setup commands, querying the instrument error
 * queue afterwards. ConnectToDCPA or SetResourceForIDCPA must run first: they resolve the hardware
 * interface through ResourceManager, open it and cast it to IHWStream, and ConnectToDCPA also
 * reads the installed-module list into the chanmask_smu fields that the output setup uses to
 * choose its command sequence. Public helpers turn an integer channel mask into a channel list
 * through ChanMask, send one command and throw on any reported error. Each [QTMTest] method chains
 * those helpers inside a try, logs the first exception through LogError and returns false.
 * Datalog, acquisition and trigger setup configure a capture, and the retrieve methods then fetch
 * scalar results, scale them to milli-units and hold a long I/O timeout while fetching.
 */
using System;
using System.Linq;
using System.Text;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.HWInterface;
using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.WCNTester;
using System.Threading;
using System.IO;
using RALNOZA.TestResource;
using RALNOZA.QTMDotNetKernelInterface;

namespace RALNOZA.TILib.DCPowerAnalyzer
{
    /// <summary>
    /// Helpers throw and [QTMTest] methods catch, so a test caller sees only a bool plus
    /// ErrorMessage. A helper called directly from other code passes its exception straight up.
    /// Every command goes out through the shared streamInterface, so calls on one instance are
    /// strictly sequential write/read pairs.
    /// </summary>
    public class WLAN_SCPI_N6705 : StreamInstrument, IDCPowerAnalyzer
	{

		/// <summary>
		/// Set by ConnectToDCPA from ResourceManager.GetAnInstrument. In that method the connection
		/// goes on only when the result is a non-null IDCPowerAnalyzer.
		/// </summary>
		IDCPowerAnalyzer paHandle = null;

		/// <summary>
		/// Null until ConnectToDCPA or SetResourceForIDCPA succeeds. Every command dereferences it,
		/// so calling any method before connecting fails with a null reference: [QTMTest] methods
		/// then return false, and bare helpers throw.
		/// </summary>
		public IHWStream streamInterface = null;
		public string Model;
		/// <summary>
		/// The object that streamInterface is cast from. It is opened on connect if it is not
		/// already open, and DisconnectDCPA closes it.
		/// </summary>
		IHWInterface hwInterface;


        /// <summary>
        /// Ten seconds (TimeSpan arguments are days, hours, minutes, seconds, milliseconds). The
        /// retrieve methods put the stream back to this value whether they succeed or fail,
        /// whatever timeout it had before.
        /// </summary>
        protected static readonly TimeSpan _ioTimeoutDefault = new TimeSpan(0, 0, 0, 10, 0);
        /// <summary>
        /// One hundred minutes. It applies only while the retrieve methods run their FETC queries.
        /// </summary>
        protected static readonly TimeSpan _ioTimeoutReadTrace = new TimeSpan(0, 0, 100, 0, 0);
        #region "Variables"

        /// <summary>
        /// Cleared at the start of most [QTMTest] methods and set by LogError. After a failure it
        /// keeps the message until the next method that clears it.
        /// </summary>
        private string errorMessage; // member varible for errror message

        /// <summary>
        /// Filled by ConnectToDCPA as 2^(slot-1) from the first to fourth ';' fields of the *RDT?
        /// reply that contain "N678". A field stays 0 when nothing matches. outputSetting,
        /// setVoltage and setCurrent compare a whole chanMask for equality against these four
        /// values.
        /// </summary>
        public int chanmask_smu1 = 0;
        public int chanmask_smu2 = 0;
        public int chanmask_smu3 = 0;
        public int chanmask_smu4 = 0;

        
        #endregion "Variables"

        #region "Datalog setup "

        /// <summary>
        /// The three commands go out in a fixed order and the first failure stops the chain.
        /// Commands already accepted stay applied on the instrument, even when the method returns
        /// false.
        /// </summary>
        [QTMTest]
        [QTMParameter("chanMask", "1", " ", " ", "", "Output Channel Mask")]
        [QTMParameter("voltage", "FALSE", " ", " ", "", "ON/OFF")]
        [QTMParameter("current", "FALSE", " ", " ", "", "ON/OFF")]
        [QTMParameter("minmax", "FALSE", " ", " ", "", "ON/OFF")]
        public bool dlogTrace(int chanmask, bool voltage, bool current, bool minmax)
        {

            // Cleared here so that ErrorMessage after this call shows only a failure from this
            // call.
            errorMessage = "";

            try
            {
                enableVoltageTrace(voltage, chanmask);
                enableCurrentTrace(current, chanmask);
                enableMinMax(minmax);
                return true;
            }
            catch (Exception ex)
            {
                LogError("dlogTrace() failed: " +ex.Message);
                return false;
            }

        }

        /// <summary>
        /// Builds "SENS:DLOG:FUNC:VOLT " + ON/OFF + the ChanMask list. No separator is added
        /// between the state word and the list, so any comma or space has to come from
        /// getChanList's result.
        /// </summary>
        public void enableVoltageTrace(bool state, int chanMask)
        {
            String chanList = ChanMask.getChanList(chanMask);
            String states = (state == true) ? "ON" : "OFF";

            StringBuilder cmdStr = new StringBuilder("SENS:DLOG:FUNC:VOLT ");
            cmdStr.Append(states);
            cmdStr.Append(chanList);
            streamInterface.WriteString(cmdStr.ToString());

            // The error query right after the write ties a rejected command to this call. Its
            // exception is what makes dlogTrace return false.
            checkforerror();
        }
        public void enableCurrentTrace(bool state, int chanMask)
        {
            String chanList = ChanMask.getChanList(chanMask);
            String states = (state == true) ? "ON" : "OFF";

            StringBuilder cmdStr = new StringBuilder("SENS:DLOG:FUNC:CURR ");
            cmdStr.Append(states);
            cmdStr.Append(chanList);
            streamInterface.WriteString(cmdStr.ToString());

            checkforerror();
        }

        /// <summary>
        /// Sent without any channel list, unlike the voltage and current trace switches.
        /// </summary>
        public void enableMinMax(bool state)
        {
            String states = (state == true) ? "ON" : "OFF";

            StringBuilder cmdStr = new StringBuilder("SENS:DLOG:FUNC:MINM ");
            cmdStr.Append(states);

            streamInterface.WriteString(cmdStr.ToString());
            checkforerror();

        }

        /// <summary>
        /// Sets the log duration and then the sample period, in that order. A failure on the first
        /// leaves the period unchanged.
        /// </summary>
        [QTMTest]
        [QTMParameter("duration", "0", " ", " ", "", "Time duration to be set for Data Logging")]
        [QTMParameter("interval", "0", " ", " ", "", "Sample Period")]
        public bool dlogTime(double duration, double interval)
        {

            errorMessage = "";

            try
            {
                setDuration(duration);
                setSamplePeriod(interval);
                return true;
            }
            catch (Exception ex)
            {
                LogError("dlogTime() failed: " +ex.Message);
                return false;
            }
        }
        /// <summary>
        /// The double overload, which writes SENS:DLOG:TIME. dlogTime passes a double, so overload
        /// resolution picks this one and not setDuration(int, int), which sets acquisition sweep
        /// points.
        /// </summary>
        public void setDuration(double timeDuration)
        {
            StringBuilder cmdStr = new StringBuilder("SENS:DLOG:TIME ");
            cmdStr.Append(timeDuration);
            streamInterface.WriteString(cmdStr.ToString());
            checkforerror();
        }

        /// <summary>
        /// The single-argument overload for datalog (SENS:DLOG:PER). The two-argument overload sets
        /// the acquisition interval instead. The number is appended with default double-to-string
        /// formatting.
        /// </summary>
        public void setSamplePeriod(double samplePeriod)
        {
            StringBuilder cmdStr = new StringBuilder("SENS:DLOG:PER ");
            cmdStr.Append(samplePeriod);
            streamInterface.WriteString(cmdStr.ToString());
            checkforerror();
        }

        /// <summary>
        /// Voltage and current are handled independently. A range of exactly 0 sends the matching
        /// auto-range command with the flag as ON/OFF; any other value sends that explicit range,
        /// and the auto flag is ignored.
        /// </summary>
        [QTMTest]
        [QTMParameter("chanMask", "1", " ", " ", "", "Output Channel Mask")]
        [QTMParameter("voltRange", "0", " ", " ", "", "Voltage Range. 0 used for Auto ranging supported by only SMUs.")]
        [QTMParameter("currRange", "0", " ", " ", "", "Current Range.0 used for Auto ranging supported by only SMUs.")]
        [QTMParameter("voltAutoRange", "False", " ", " ", "", "Enable/disable Voltage Autoranging")]
        [QTMParameter("CurrAutoRange", "False", " ", " ", "", "Enable/disable Current AutoRanging")]
        public bool dlogRange(int chanMask, double voltRange, double currRange, bool voltAutoRange, bool CurrAutoRange)
        {

            errorMessage = "";

            try
            {
                // Example: voltRange 0 with voltAutoRange false sends "SENS:DLOG:VOLT:RANG:AUTO
                // OFF" plus the list. voltRange 6 sends "SENS:DLOG:VOLT:RANG 6" plus the list.
                if (voltRange == 0)
                {

                    autoVoltRangeDLOG(voltAutoRange, chanMask);
                }
                else
                {
                    setVoltRangeDLOG(voltRange, chanMask);
                }

                if (currRange == 0)
                {

                    setAutoCurrRangeDLOG(CurrAutoRange, chanMask);
                }
                else
                {
                    setCurrRangeDLOG(currRange, chanMask);
                }

                return true;
            }
            catch (Exception ex)
            {
                LogError("dlogRange() failed: " +ex.Message);
                return false;
            }

        }

        /// <summary>
        /// Explicit datalog voltage range. The value is appended as the double's default text
        /// before the channel list.
        /// </summary>
        public void setVoltRangeDLOG(double range, int chanMask)
        {
            String chanList = ChanMask.getChanList(chanMask);

            StringBuilder cmdStr = new StringBuilder("SENS:DLOG:VOLT:RANG ");
            cmdStr.Append(range);
            cmdStr.Append(chanList);
            streamInterface.WriteString(cmdStr.ToString());
            checkforerror();
        }

        /// <summary>
        /// Turns datalog voltage auto-ranging on or off for the listed channels.
        /// </summary>
        public void autoVoltRangeDLOG(bool state, int chanMask)
        {
            String chanList = ChanMask.getChanList(chanMask);
            String states = (state == true) ? "ON" : "OFF";

            StringBuilder cmdStr = new StringBuilder("SENS:DLOG:VOLT:RANG:AUTO ");
            cmdStr.Append(states);
            cmdStr.Append(chanList);
            streamInterface.WriteString(cmdStr.ToString());
            checkforerror();
        }

        /// <summary>
        /// Explicit datalog current range, built the same way as the voltage range command.
        /// </summary>
        public void setCurrRangeDLOG(double range, int chanMask)
        {
            String chanList = ChanMask.getChanList(chanMask);

            StringBuilder cmdStr = new StringBuilder("SENS:DLOG:CURR:RANG ");
            cmdStr.Append(range);
            cmdStr.Append(chanList);
            streamInterface.WriteString(cmdStr.ToString());
            checkforerror();
        }

        public void setAutoCurrRangeDLOG(bool state, int chanMask)
        {
            String chanList = ChanMask.getChanList(chanMask);
            String states = (state == true) ? "ON" : "OFF";

            StringBuilder cmdStr = new StringBuilder("SENS:DLOG:CURR:RANG:AUTO ");
            cmdStr.Append(states);
            cmdStr.Append(chanList);
            streamInterface.WriteString(cmdStr.ToString());
            checkforerror();
        }


        /// <summary>
        /// Starts a datalog into the named file. The name is wrapped in double quotes as a SCPI
        /// string, and quotes inside the name are not escaped.
        /// </summary>
        [QTMTest]
        [QTMParameter("filename", "default.dlog", " ", " ", "", "DLOG file name to log data to")]
        public bool dlogINIT(string filename)
        {

            errorMessage = "";

            try
            {

                StringBuilder cmdStr = new StringBuilder("INIT:DLOG ");
                // Example: "default.dlog" becomes the command INIT:DLOG "default.dlog".
                filename = "\"" + filename + "\"";
                cmdStr.Append(filename);
                streamInterface.WriteString(cmdStr.ToString());
                checkforerror();
                return true;
            }
            catch (Exception ex)
            {
                LogError("dlogINIT() failed:" +ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Sets the datalog trigger source to IMM and checks the error queue. It does not start
        /// logging on its own.
        /// </summary>
        [QTMTest]
        public bool dlogImmediateTrigger()
        {

            errorMessage = "";

            try
            {
                StringBuilder cmdStr = new StringBuilder();
                cmdStr.Append("TRIG:DLOG:SOUR ");
                cmdStr.Append("IMM");
                streamInterface.WriteString(cmdStr.ToString());
                checkforerror();
                return true;
            }
            catch (Exception ex)
            {
                LogError("dlogImmediateTrigger() failed:" +ex.Message);
                return false;
            }
        }



        [QTMTest]
        [QTMParameter("trigOutput", "1", " ", " ", "", "Output Channel Mask")]
        [QTMParameter("voltOrCurr", "VOLT", " ", " ", "", "Voltage or Current Type")]
        [QTMParameter("level", "0", " ", " ", "", "Trigger Level to be set")]
        [QTMParameter("slope", "POS", " ", " ", "", "Trigger Slope")]
        public bool dlogInternalTrigger(int trigOutput, type voltOrCurr, double level, polarity slope)
        {

            errorMessage = "";

            try
            {
                // Only type.VOLT and type.CURR send anything. Any other value writes no command
                // and still returns true.
                if(voltOrCurr == type.VOLT)
                {

                    StringBuilder cmdStr = new StringBuilder("TRIG:DLOG:SOUR ");
                    cmdStr.Append("VOLT");
                    cmdStr.Append(trigOutput);
                    streamInterface.WriteString(cmdStr.ToString());
                    // No error query follows the source write itself. The first query the
                    // instrument answers comes from setVoltageTrigLevel, so a rejected source
                    // command surfaces there.
                    setVoltageTrigLevel(level, trigOutput);
                    setVoltageTrigSlope(slope, trigOutput);
                }
                else if (voltOrCurr == type.CURR)
                {

                    StringBuilder cmdStr = new StringBuilder("TRIG:DLOG:SOUR ");
                    cmdStr.Append("CURR");
                    cmdStr.Append(trigOutput);
                    streamInterface.WriteString(cmdStr.ToString());
                    setCurrTrigLevel(level, trigOutput);
                    setCurrTrigSlope(slope, trigOutput);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogError("dlogInternalTrigger() failed: Make sure that only one O/P port is specified for the Mask" + ex.Message);
                return false;
            }
        }

        public void setVoltageTrigLevel(double triggerLevel, int chanMask)
        {

            StringBuilder cmdStr = new StringBuilder("TRIG:DLOG:VOLT ");
            cmdStr.Append(triggerLevel);
            cmdStr.Append(", (@");
            cmdStr.Append(chanMask);
            cmdStr.Append(")");
            streamInterface.WriteString(cmdStr.ToString());
            checkforerror();

        }

        /// <summary>
        /// Appending the polarity enum writes its member name, so those names have to be the
        /// keywords the instrument accepts.
        /// </summary>
        public void setVoltageTrigSlope(polarity triggerSlope, int chanMask)
        {

            StringBuilder cmdStr = new StringBuilder("TRIG:DLOG:VOLT:SLOP ");
            cmdStr.Append(triggerSlope);
            cmdStr.Append(", (@");
            cmdStr.Append(chanMask);
            cmdStr.Append(")");
            streamInterface.WriteString(cmdStr.ToString());
            checkforerror();

        }

        /// <summary>
        /// Current counterpart of setVoltageTrigLevel. The argument is likewise written as a
        /// literal channel number.
        /// </summary>
        public void setCurrTrigLevel(double triggerLevel, int chanMask)
        {

            StringBuilder cmdStr = new StringBuilder("TRIG:DLOG:CURR ");
            cmdStr.Append(triggerLevel);
            cmdStr.Append(", (@");
            cmdStr.Append(chanMask);
            cmdStr.Append(")");
            streamInterface.WriteString(cmdStr.ToString());
            checkforerror();

        }
        /// <summary>
        /// Current counterpart of setVoltageTrigSlope. It writes the polarity member name.
        /// </summary>
        public void setCurrTrigSlope(polarity triggerSlope, int chanMask)
        {

            StringBuilder cmdStr = new StringBuilder("TRIG:DLOG:CURR:SLOP ");
            cmdStr.Append(triggerSlope);
            cmdStr.Append(", (@");
            cmdStr.Append(chanMask);
            cmdStr.Append(")");
            streamInterface.WriteString(cmdStr.ToString());
            checkforerror();
        }

        /// <summary>
        /// Writes "TRIG:DLOG:SOUR EXT" with no error query afterwards. An instrument-side rejection
        /// is therefore not reported by this call, and it stays in the error queue for the next
        /// checkforerror.
        /// </summary>
        [QTMTest]
        public bool dlogExternalTrigger()
        {

            errorMessage = "";

            try
            {
                StringBuilder cmdStr = new StringBuilder();
                cmdStr.Append("TRIG:DLOG:SOUR ");
                cmdStr.Append("EXT");
                streamInterface.WriteString(cmdStr.ToString());
                return true;
            }
            catch (Exception ex)
            {
                LogError("dlogExternalTrigger:" +ex.Message);
                return false;
            }

        }


        /// <summary>
        /// Sets the pin function to trigger input first, then its polarity. If the function command
        /// fails, the polarity is never sent.
        /// </summary>
        [QTMTest]
        [QTMParameter("pin", "", " ", " ", "", "PIN NUMBER")]
        [QTMParameter("state", "", " ", " ", "", "POS/NEG")]
        public bool pinTriggerEnable(int pin, polarity state)
        {

            errorMessage = "";

            try
            {
                enableTriggerDigital(pin);
                setPolarityTrigDig(pin, state);
                return true;
            }
            catch (Exception ex)
            {
                LogError("pinTriggerEnable() failed:" +ex.Message);
                return false;
            }

        }

        /// <summary>
        /// Example: pin 3 produces "DIG:PIN3:FUNC TINP". The pin number is not range-checked before
        /// sending.
        /// </summary>
        public void enableTriggerDigital(int pin)
        {

            StringBuilder cmdStr = new StringBuilder();
            cmdStr.Append("DIG:PIN");
            cmdStr.Append(pin);
            cmdStr.Append(":FUNC ");
            cmdStr.Append("TINP");
            streamInterface.WriteString(cmdStr.ToString());
            checkforerror();
        }
        /// <summary>
        /// Example: pin 3 with a polarity member named NEG produces "DIG:PIN3:POL NEG".
        /// </summary>
        public void setPolarityTrigDig(int pin, polarity pol)
        {

            StringBuilder cmdStr = new StringBuilder();
            cmdStr.Append("DIG:PIN");
            cmdStr.Append(pin);
            cmdStr.Append(":POL ");
            cmdStr.Append(pol);
            streamInterface.WriteString(cmdStr.ToString());
            checkforerror();
        }

        /// <summary>
        /// Sets the pin function to DINP. No error query follows, so only stream-level failures
        /// make this return false.
        /// </summary>
        [QTMTest]
        [QTMParameter("pin", "", " ", " ", "", "PIN NUMBER")]
        public bool enDigitalInput(int pin)
        {

            errorMessage = "";

            try
            {

                StringBuilder cmdStr = new StringBuilder();
                cmdStr.Append("DIG:PIN");
                cmdStr.Append(pin);
                cmdStr.Append(":FUNC ");
                cmdStr.Append("DINP");
                streamInterface.WriteString(cmdStr.ToString());
                return true;
            }
            catch (Exception ex)
            {
                LogError("enDigitalInput() failed:" +ex.Message);
                return false;
            }

        }


        /// <summary>
        /// Reads the oldest entry of the SCPI error queue, and each call consumes one entry. A
        /// reply like +0,"No error" passes. A reply like -113,"Undefined header" throws with the
        /// text after the first comma.
        /// </summary>
        protected void checkforerror()
        {
            streamInterface.WriteString("SYSTem:ERRor?");

            string response = this.streamInterface.ReadString();

            // Splitting on ',' keeps only the part between the first and second comma as the
            // message. An error text that itself contains commas is cut short.
            string[] ErrorList = response.Split(',');

            if (ErrorList[0] != "+0")
            {
                throw new WCNCustomException("Error communicating with the device or command not accepted, error message: " + ErrorList[1]);
            }
        }
        #endregion "Datalog setup "
        #region "Measurement Setup "

        /// <summary>
        /// Switches voltage and then current measurement for the same mask. Either can be turned
        /// OFF, and the first failure stops the second.
        /// </summary>
        [QTMTest]
        [QTMParameter("chanMask", "1", " ", " ", "Decimal Only", "Channel Mask")]
        [QTMParameter("voltage", "False", " ", " ", "", "ON/OFF")]
        [QTMParameter("current", "False", " ", " ", "", "ON/OFF")]
        public bool measureTrace(int chanmask, bool voltage, bool current)
        {

            errorMessage = "";

            try
            {
                enableVoltMeasure(voltage, chanmask);
                enableCurrMeasure(current, chanmask);
                return true;
            }
            catch (Exception ex)
            {
                LogError("measureTrace() failed:" +ex.Message);
                return false;
            }


        }

        /// <summary>
        /// Acquisition counterpart of enableVoltageTrace (SENS:FUNC:VOLT). The state word and list
        /// are joined the same way.
        /// </summary>
        public void enableVoltMeasure(bool state, int chanMask)
        {

            String states = (state == true) ? "ON" : "OFF";
            String chanList = ChanMask.getChanList(chanMask);

            StringBuilder cmdStr = new StringBuilder("SENS:FUNC:VOLT ");
            cmdStr.Append(states);
            cmdStr.Append(chanList);
            streamInterface.WriteString(cmdStr.ToString());

            checkforerror();
        }


        /// <summary>
        /// Acquisition counterpart of enableCurrentTrace (SENS:FUNC:CURR).
        /// </summary>
        public void enableCurrMeasure(bool state, int chanMask)
        {

            String states = (state == true) ? "ON" : "OFF";
            String chanList = ChanMask.getChanList(chanMask);

            StringBuilder cmdStr = new StringBuilder("SENS:FUNC:CURR ");
            cmdStr.Append(states);
            cmdStr.Append(chanList);
            streamInterface.WriteString(cmdStr.ToString());

            checkforerror();
        }


        /// <summary>
        /// Sends the point count and then the sample interval for the same mask. The limits in the
        /// attribute metadata are not enforced here; the instrument's error reply is what rejects
        /// out-of-range values.
        /// </summary>
        [QTMTest]
        [QTMParameter("chanMask", "1", " ", " ", "Decimal Only", "Channel Mask")]
        [QTMParameter("points", "1024", "1", "524288", "Points", "Defines the number of points in a measurement")]
        [QTMParameter("interval", "0.00002048", "0.00000512", "40000", "Secs", "Defines the time period between samples in seconds.")]
        
        public bool measureTime(int chanMask, int points, double interval)
        {

            errorMessage = "";

            try
            {
                setDuration(points, chanMask);
                setSamplePeriod(interval, chanMask);
                return true;
            }
            catch (Exception ex)
            {
                LogError("measureTime() failed:" +ex.Message);
                return false;
            }


        }

        /// <summary>
        /// The int overload. Despite its name it writes SENS:SWE:POIN, the number of points per
        /// acquisition. Example: 1024 with the list for mask 1 gives "SENS:SWE:POIN 1024" plus the
        /// list.
        /// </summary>
        public void setDuration(int numberOfPoints, int chanMask)
        {

            String chanList = ChanMask.getChanList(chanMask);

            StringBuilder cmdStr1 = new StringBuilder("SENS:SWE:POIN ");
            cmdStr1.Append(numberOfPoints);
            cmdStr1.Append(chanList);
            streamInterface.WriteString(cmdStr1.ToString());

            checkforerror();

        }

        /// <summary>
        /// Writes SENS:SWE:TINT. Together with the point count this fixes the capture length; for
        /// example, 1024 points at 0.00002048 s span about 21 ms.
        /// </summary>
        public void setSamplePeriod(double samplePeriod, int chanMask)
        {

            String chanList = ChanMask.getChanList(chanMask);

            StringBuilder cmdStr = new StringBuilder("SENS:SWE:TINT ");
            cmdStr.Append(samplePeriod);
            cmdStr.Append(chanList);
            streamInterface.WriteString(cmdStr.ToString());

            checkforerror();
        }

        /// <summary>
        /// Appends the Resolution enum member name, so those names must match the instrument's
        /// keywords.
        /// </summary>
        public void setResolution(Resolution res, int chanMask)
        {

            String chanList = ChanMask.getChanList(chanMask);

            StringBuilder cmdStr = new StringBuilder("SENS:SWE:TINT:RES ");
            cmdStr.Append(res);
            cmdStr.Append(chanList);
            streamInterface.WriteString(cmdStr.ToString());

            checkforerror();
        }


        /// <summary>
        /// Same zero-means-auto rule as dlogRange, applied to SENS:VOLT:RANG and SENS:CURR:RANG
        /// instead of the datalog ranges.
        /// </summary>
        [QTMTest]
        [QTMParameter("chanMask", "1", " ", " ", "Decimal Only", "Channel Mask")]
        [QTMParameter("voltage", "0", " ", " ", "V", "Voltage Range. 0 used for Auto ranging supported by only SMUs.Units are in volts.")]
        [QTMParameter("current", "0", " ", " ", "A", "current Range. 0 used for Auto ranging supported by only SMUs. Units are in amperes.")]
        [QTMParameter("voltAutoRange", "False", " ", " ", "", "Enable/disable Voltage Autoranging")]
        [QTMParameter("currAutoRange", "False", " ", " ", "", "Enable/disable Current AutoRanging")]
        public bool measureRange(int chanMask, double voltage, double current, bool voltAutoRange, bool currAutoRange)
        {

            errorMessage = "";

            try
            {
                // Example: voltage 0 with voltAutoRange true sends "SENS:VOLT:RANG:AUTO ON".
                // voltage 2 sends "SENS:VOLT:RANG 2" and ignores the auto flag.
                if (voltage == 0)
                {

                    autoVoltageRange(voltAutoRange, chanMask);
                }
                else
                {
                    setVoltageRange(voltage, chanMask);
                }

                if (current == 0)
                {

                    autoCurrentRange(currAutoRange, chanMask);
                }
                else
                {
                    setCurrentRange(current, chanMask);
                }

                return true;
            }
            catch (Exception ex)
            {
                LogError("measureRange() failed:" +ex.Message);
                return false;
            }


        }
        /// <summary>
        /// Measurement range, kept separate from setVoltRangeDLOG's datalog range.
        /// </summary>
        public void setVoltageRange(double range, int chanMask)
        {

            String chanList = ChanMask.getChanList(chanMask);

            StringBuilder cmdStr = new StringBuilder("SENS:VOLT:RANG ");
            cmdStr.Append(range);
            cmdStr.Append(chanList);
            streamInterface.WriteString(cmdStr.ToString());
            checkforerror();
        }

        public void autoVoltageRange(bool state, int chanMask)
        {

            String chanList = ChanMask.getChanList(chanMask);
            String states = (state == true) ? "ON" : "OFF";

            StringBuilder cmdStr = new StringBuilder("SENS:VOLT:RANG:AUTO ");
            cmdStr.Append(states);
            cmdStr.Append(chanList);
            streamInterface.WriteString(cmdStr.ToString());
            checkforerror();
        }

        public void setCurrentRange(double range, int chanMask)
        {

            String chanList = ChanMask.getChanList(chanMask);

            StringBuilder cmdStr = new StringBuilder("SENS:CURR:RANG ");
            cmdStr.Append(range);
            cmdStr.Append(chanList);
            streamInterface.WriteString(cmdStr.ToString());
            checkforerror();
        }

        public void autoCurrentRange(bool state, int chanMask)
        {

            String chanList = ChanMask.getChanList(chanMask);
            String states = (state == true) ? "ON" : "OFF";

            StringBuilder cmdStr = new StringBuilder("SENS:CURR:RANG:AUTO ");
            cmdStr.Append(states);
            cmdStr.Append(chanList);
            streamInterface.WriteString(cmdStr.ToString());
            checkforerror();
        }


        /// <summary>
        /// Arms an acquisition, polls the operation condition register until the bit with value 8
        /// is set, and only then sends the trigger. This method has no error-queue query; failure
        /// means a stream exception, an unparsable reply or the poll limit.
        /// </summary>
        [QTMTest]
        [QTMParameter("chanMask", "1", " ", " ", "Decimal Only", "Channel Mask")]
        public bool measureImmediateTrigger(int chanMask)
        {
            errorMessage = "";
            // Poll counter. Its value after the loop tells whether the loop ended by the bit or by
            // the limit.
            int bit = 0;

            try
            {
                String chanList = ChanMask.getChanList(chanMask);
                chanList = ChanMask.fetchChanList(chanList); // change from (@1!2) to (@1,2)

                StringBuilder cmdStr = new StringBuilder();
                // INIT:ACQ is written without an error query. A rejected arm shows up only as the
                // bit never being set.
                cmdStr.Append("INIT:ACQ");
                cmdStr.Append(chanList);
                streamInterface.WriteString(cmdStr.ToString());
                cmdStr = new StringBuilder();
                // Built once and rewritten on each poll, so the query string stays the same.
                cmdStr.Append("STAT:OPER:COND?");
                cmdStr.Append(chanList);

                bit = 0;

                // Up to 10000 polls with a Thread.Sleep(1) between them. That is at least about
                // ten seconds plus the round-trip time of each query.
                while (bit < 10000)
                {
                    streamInterface.WriteString(cmdStr.ToString());
                    // Int32.Parse accepts surrounding whitespace. A non-numeric reply throws into
                    // the catch and returns false.
                    int wait = Int32.Parse(streamInterface.ReadString().Replace(@"\n", ""));

                    // Example: reply 40 gives 40 & 8 = 8, so the loop stops. Reply 32 gives 0, so
                    // it keeps polling.
                    if ((wait & 8) == 8)
                        break;

                    Thread.Sleep(1);

                    bit++;

                }

                // The counter reaches 10000 only when the bit was never seen, so the trigger is
                // not sent.
                if (bit >= 10000)
                {
                    LogError("measureImmediateTrigger() time out !");
                    return false;
                }
                else
                {
                    // TRIG:ACQ uses the same converted list as INIT:ACQ, and no error query
                    // follows it.
                    cmdStr = new StringBuilder();
                    cmdStr.Append("TRIG:ACQ");
                    cmdStr.Append(chanList);
                    streamInterface.WriteString(cmdStr.ToString());
                    return true;
                }

            }
            catch (Exception ex)
            {
                LogError("measureImmediateTrigger() failed:" +ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Sets the acquisition trigger source, then level and slope, and finally arms with
        /// INIT:ACQ. Example: mask 1, TriggerOutput 2, VOLT sends "TRIG:ACQ:SOUR VOLT2" plus the
        /// getChanList list before the level and slope commands.
        /// </summary>
        [QTMTest]
        [QTMParameter("chanMask", "1", " ", " ", "Decimal Only", "Channel Mask")]
        [QTMParameter("TriggerOutput", "1", " ", " ", "", "Output channel acting as trigger source ")]
        [QTMParameter("voltOrCurr", "VOLT", " ", " ", "", "Voltage or Current Type")]
        [QTMParameter("Level", "0", " ", " ", "", "Trigger Level")]
        [QTMParameter("slope", "POS", " ", " ", "", "Trigger Slope")]

        public bool measureInternalTrigger(int chanMask, int TriggerOutput, type voltOrCurr, double level, polarity slope)
        {

            errorMessage = "";

            try
            {
                String chanList = ChanMask.getChanList(chanMask);
                // The source command takes the getChanList form and INIT:ACQ takes the
                // fetchChanList form, so both strings are kept.
                String fetchList = ChanMask.fetchChanList(chanList);

                StringBuilder cmdStr = new StringBuilder("TRIG:ACQ:SOUR ");
                if (voltOrCurr == type.VOLT)
                {

                    cmdStr.Append("VOLT");
                }
                else if (voltOrCurr == type.CURR)
                {

                    cmdStr.Append("CURR");
                }

                // When voltOrCurr is neither VOLT nor CURR, only the number follows "TRIG:ACQ:SOUR
                // ".
                cmdStr.Append(TriggerOutput);
                cmdStr.Append(chanList);
                streamInterface.WriteString(cmdStr.ToString());

                // The else branch covers CURR and any other type value, so a non-VOLT value always
                // sets the current level and slope.
                if (voltOrCurr == type.VOLT)
                {
                    setVoltTriggerlevel(level, TriggerOutput);
                    setVoltTriggerSlope(slope, TriggerOutput);
                }
                else
                {
                    setCurrTriggerlevel(level, TriggerOutput);
                    setCurrTriggerSlope(slope, TriggerOutput);
                }

                // Arming comes last, after source, level and slope are in place.
                cmdStr = new StringBuilder();
                cmdStr.Append("INIT:ACQ");
                cmdStr.Append(fetchList);
                streamInterface.WriteString(cmdStr.ToString());

                // A single error query at the end. Any error left from the source or INIT writes,
                // which had no query of their own, is read here.
                checkforerror();
                return true;
            }
            catch (Exception ex)
            {
                LogError("measureInternalTrigger() failed:" +ex.Message);
                return false;
            }

        }

        public void setVoltTriggerlevel( double level, int chanMask)
        {

            StringBuilder cmdStr = new StringBuilder("TRIG:ACQ:VOLT ");
            cmdStr.Append(level);
            cmdStr.Append(", (@");
            cmdStr.Append(chanMask);
            cmdStr.Append(")");
            streamInterface.WriteString(cmdStr.ToString());
            checkforerror();

        }

        /// <summary>
        /// Appends the polarity member name after "TRIG:ACQ:VOLT:SLOP ".
        /// </summary>
        public void setVoltTriggerSlope(polarity slope, int chanMask)
        {

            StringBuilder cmdStr = new StringBuilder("TRIG:ACQ:VOLT:SLOP ");
            cmdStr.Append(slope);
            cmdStr.Append(", (@");
            cmdStr.Append(chanMask);
            cmdStr.Append(")");
            streamInterface.WriteString(cmdStr.ToString());
            checkforerror();
        }

        /// <summary>
        /// Current trigger level for acquisition. The argument is written as a literal channel
        /// number.
        /// </summary>
        public void setCurrTriggerlevel(double level, int chanMask)
        {

            StringBuilder cmdStr = new StringBuilder("TRIG:ACQ:CURR ");
            cmdStr.Append(level);
            cmdStr.Append(", (@");
            cmdStr.Append(chanMask);
            cmdStr.Append(")");
            streamInterface.WriteString(cmdStr.ToString());
            checkforerror();

        }

        /// <summary>
        /// Current trigger slope for acquisition. It writes the polarity member name.
        /// </summary>
        public void setCurrTriggerSlope(polarity slope, int chanMask)
        {

            StringBuilder cmdStr = new StringBuilder("TRIG:ACQ:CURR:SLOP ");
            cmdStr.Append(slope);
            cmdStr.Append(", (@");
            cmdStr.Append(chanMask);
            cmdStr.Append(")");
            streamInterface.WriteString(cmdStr.ToString());
            checkforerror();

        }

        /// <summary>
        /// A pin of 0 selects the EXT source. Any other value selects that digital pin. Both paths
        /// also arm the acquisition.
        /// </summary>
        [QTMTest]
        [QTMParameter("chanMask", "1", " ", " ", "Decimal Only", "Channel Mask")]
        [QTMParameter("pin", "", " ", " ", "", "PIN NUMBER")]
        public bool measureExternalTrigger(int pin, int chanMask)
        {

            errorMessage = "";

            try
            {
                if (pin == 0)
                {
                    setTriggerBNC(chanMask);
                }
                else
                {
                    setTriggerPin(pin, chanMask);
                }

                return true;
            }
            catch (Exception ex)
            {
                LogError("measureExternalTrigger() failed:" +ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Example: pin 3 sends "TRIG:ACQ:SOUR PIN3" plus the getChanList list, then INIT:ACQ with
        /// the fetchChanList list. Each write has its own error query, so a rejected source stops
        /// before arming.
        /// </summary>
        public void setTriggerPin(int pin, int chanMask)
        {

            String chanList = ChanMask.getChanList(chanMask);
            String fetchList = ChanMask.fetchChanList(chanList);

            StringBuilder cmdStr = new StringBuilder("TRIG:ACQ:SOUR ");
            cmdStr.Append("PIN");
            cmdStr.Append(pin);
            cmdStr.Append(chanList);
            streamInterface.WriteString(cmdStr.ToString());
            checkforerror();

            cmdStr = new StringBuilder();
            cmdStr.Append("INIT:ACQ");
            cmdStr.Append(fetchList);
            streamInterface.WriteString(cmdStr.ToString());
            checkforerror();

        }
        /// <summary>
        /// Same sequence as setTriggerPin, with EXT as the source keyword.
        /// </summary>
        public void setTriggerBNC(int chanMask)
        {

            String chanList = ChanMask.getChanList(chanMask);
            String fetchList = ChanMask.fetchChanList(chanList);

            StringBuilder cmdStr = new StringBuilder();
            cmdStr.Append("TRIG:ACQ:SOUR ");
            cmdStr.Append("EXT");
            cmdStr.Append(chanList);
            streamInterface.WriteString(cmdStr.ToString());
            checkforerror();

            cmdStr = new StringBuilder();
            cmdStr.Append("INIT:ACQ");
            cmdStr.Append(fetchList);
            streamInterface.WriteString(cmdStr.ToString());
            checkforerror();
        }

        #endregion "Measurement Setup "
        #region "Measurement functions "

        /// <summary>
        /// Reads six current figures in a fixed order, each by a separate FETC query converted from
        /// amperes to milliamperes. This method does not clear errorMessage first, so an older
        /// message can remain after a successful call.
        /// </summary>
        [QTMTest]
        [QTMParameter("chanMask", "1", " ", " ", "Decimal Only", "Channel Mask")]
        [QTMParameter("Current_DC", "-999", " ", " ", "mA", "Average output current in milli-amperes.")]
        [QTMParameter("Current_ACDC", "-999", " ", " ", "mA", "Total RMS current (AC + DC) in milli-amperes.")]
        [QTMParameter("Current_High", "-999", " ", " ", "mA", "High level of a current pulse waveform in milli-amperes.")]
        [QTMParameter("Current_Low", "-999", " ", " ", "mA", "Low level of a current pulse waveform in milli-amperes.")]
        [QTMParameter("Current_Max", "-999", " ", " ", "mA", "The maximum value in milli-ampere.")]
        [QTMParameter("Current_Min", "-999", " ", " ", "mA", "The maximum value in milli-ampere")]
        public bool measureCurrentRetrieve(int chanMask, out double Current_DC, out double Current_ACDC, out double Current_High, out double Current_Low, out double Current_Max, out double Current_Min)
        {

            // Every output starts at -999. If a later query fails, the values fetched before it
            // are kept and the rest stay at -999, with false returned.
            Current_DC = -999;
            Current_ACDC = -999;
            Current_High = -999;
            Current_Low = -999;
            Current_Max = -999;
            Current_Min = -999;

            try
            {
                // The long timeout covers every FETC read. Both the success path and the catch put
                // the stream back to ten seconds.
                streamInterface.IOTimeout = _ioTimeoutReadTrace;
                // Example: a reply of "0.0123" parses to 0.0123 A, and 1000 times that gives 12.3
                // mA.
                Current_DC = 1000 * Double.Parse(getAvgCurrent(chanMask));

                Current_ACDC = 1000 * Double.Parse(getRMSCurrent(chanMask));

                Current_High = 1000 * Double.Parse(getHighCurrPulse(chanMask));

                Current_Low = 1000 * Double.Parse(getLowCurrPulse(chanMask));

                Current_Max = 1000 * Double.Parse(getMaxCurrent(chanMask));

                Current_Min = 1000 * Double.Parse(getMinCurrent(chanMask));
                streamInterface.IOTimeout = _ioTimeoutDefault;
                return true;
            }

            catch (Exception ex)
            {
                LogError("measureCurrentRetrieve() failed: Verify if there was a valid Acquistion to fetch from. " + ex.Message);
                streamInterface.IOTimeout = _ioTimeoutDefault;
                return false;
            }
        }

        /// <summary>
        /// Writes the query and reads one reply as text. The five current getters below follow the
        /// same pattern with a different FETC keyword.
        /// </summary>
        public string getAvgCurrent(int chanMask)
        {
            try 
            {

                String chanList = ChanMask.getChanList(chanMask);
                // The query needs the comma-separated list form that fetchChanList returns.
                chanList = ChanMask.fetchChanList(chanList);

                StringBuilder cmdStr = new StringBuilder("FETC:CURR?");
                cmdStr.Append(chanList);
                streamInterface.WriteString(cmdStr.ToString());

                string response = streamInterface.ReadString();
                // The verbatim literal @"\n" matches a backslash followed by the letter n, not a
                // newline character. A real trailing newline stays in the reply, and Double.Parse
                // in the callers tolerates it as whitespace.
                response = response.Replace(@"\n", "");
                return response;
            }
            catch (Exception ex)
            {
                // Concatenating ex embeds its full ToString, including the stack trace, in the new
                // exception's message.
                throw new WCNCustomException("Failed getAvgCurrent():" + ex);
            }
        }

        /// <summary>
        /// Total RMS current (AC+DC) through FETC:CURR:ACDC?.
        /// </summary>
        public string getRMSCurrent(int chanMask)
        {
            try
            {
                String chanList = ChanMask.getChanList(chanMask);
                chanList = ChanMask.fetchChanList(chanList);

                StringBuilder cmdStr = new StringBuilder("FETC:CURR:ACDC?");
                cmdStr.Append(chanList);
                streamInterface.WriteString(cmdStr.ToString());
                string response = streamInterface.ReadString();
                response = response.Replace(@"\n", "");
                return response;
            }
            catch (Exception ex)
            {
                throw new WCNCustomException("Failed getRMSCurrent():" + ex);
            }
        }
        /// <summary>
        /// High level of a current pulse through FETC:CURR:HIGH?.
        /// </summary>
        public string getHighCurrPulse(int chanMask)
        {
            try
            {
                String chanList = ChanMask.getChanList(chanMask);
                chanList = ChanMask.fetchChanList(chanList);

                StringBuilder cmdStr = new StringBuilder("FETC:CURR:HIGH?");
                cmdStr.Append(chanList);
                streamInterface.WriteString(cmdStr.ToString());
                string response = streamInterface.ReadString();
                response = response.Replace(@"\n", "");
                return response;
            }
            catch (Exception ex)
            {
                throw new WCNCustomException("Failed getHighCurrPulse():" + ex);
            }
        }

        /// <summary>
        /// Low level of a current pulse through FETC:CURR:LOW?.
        /// </summary>
        public string getLowCurrPulse(int chanMask)
        {
            try
            {
                String chanList = ChanMask.getChanList(chanMask);
                chanList = ChanMask.fetchChanList(chanList);

                StringBuilder cmdStr = new StringBuilder("FETC:CURR:LOW?");
                cmdStr.Append(chanList);
                streamInterface.WriteString(cmdStr.ToString());
                string response = streamInterface.ReadString();
                response = response.Replace(@"\n", "");
                return response;
            }
            catch (Exception ex)
            {
                throw new WCNCustomException("Failed getLowCurrPulse():" + ex);
            }

        }

        /// <summary>
        /// Maximum current through FETC:CURR:MAX?.
        /// </summary>
        public string getMaxCurrent(int chanMask)
        {
            try
            {
                String chanList = ChanMask.getChanList(chanMask);
                chanList = ChanMask.fetchChanList(chanList);

                StringBuilder cmdStr = new StringBuilder("FETC:CURR:MAX?");
                cmdStr.Append(chanList);
                streamInterface.WriteString(cmdStr.ToString());
                string response = streamInterface.ReadString();
                response = response.Replace(@"\n", "");
                return response;
            }
            catch (Exception ex)
            {
                throw new WCNCustomException("Failed getMaxCurrent():" + ex);
            }
        }

        /// <summary>
        /// Minimum current through FETC:CURR:MIN?.
        /// </summary>
        public string getMinCurrent(int chanMask)
        {

            try
            {
                String chanList = ChanMask.getChanList(chanMask);
                chanList = ChanMask.fetchChanList(chanList);

                StringBuilder cmdStr = new StringBuilder("FETC:CURR:MIN?");
                cmdStr.Append(chanList);
                streamInterface.WriteString(cmdStr.ToString());
                string response = streamInterface.ReadString();
                response = response.Replace(@"\n", "");
                return response;
            }
            catch (Exception ex)
            {
                throw new WCNCustomException("Failed getMinCurrent():" + ex);
            }
        }

        /// <summary>
        /// Voltage counterpart of measureCurrentRetrieve. It clears errorMessage first and then
        /// fetches six voltage figures in volts, scaled to millivolts.
        /// </summary>
        [QTMTest]
        [QTMParameter("chanMask", "1", " ", " ", "Decimal Only", "Channel Mask")]
        [QTMParameter("Voltage_DC", "-999", " ", " ", "mV", "Average output voltage in milli-volts.")]
        [QTMParameter("Voltage_ACDC", "-999", " ", " ", "mV", "Total RMS voltage (AC + DC) in milli-volts.")]
        [QTMParameter("Voltage_High", "-999", " ", " ", "mV", "High level of a voltage pulse waveform in milli-volts.")]
        [QTMParameter("Voltage_Low", "-999", " ", " ", "mV", "Low level of a voltage pulse waveform in milli-volts.")]
        [QTMParameter("Voltage_Max", "-999", " ", " ", "mV", "The maximum voltage value in milli-volts.")]
        [QTMParameter("Voltage_Min", "-999", " ", " ", "mV", "The maximum voltage value in milli-volts")]
        public bool measureVoltageRetrieve(int chanMask, out double Voltage_DC, out double Voltage_ACDC, out double Voltage_High, out double Voltage_Low, out double Voltage_Max, out double Voltage_Min)
        {

            errorMessage = "";

            Voltage_DC = -999;
            Voltage_ACDC = -999;
            Voltage_High = -999;
            Voltage_Low = -999;
            Voltage_Max = -999;
            Voltage_Min = -999;

            try
            {
                streamInterface.IOTimeout = _ioTimeoutReadTrace;

                // Example: a reply of "3.3" gives 3300 mV. The same -999 and partial-fill rules
                // apply as for the current retrieve.
                Voltage_DC = 1000 * Double.Parse(getAvgVoltage(chanMask));

                Voltage_ACDC = 1000 * Double.Parse(getRMSVoltage(chanMask));

                Voltage_High = 1000 * Double.Parse(getHighVoltPulse(chanMask));

                Voltage_Low = 1000 * Double.Parse(getLowVoltPulse(chanMask));

                Voltage_Max = 1000 * Double.Parse(getMaxVoltage(chanMask));

                Voltage_Min = 1000 * Double.Parse(getMinVoltage(chanMask));
                streamInterface.IOTimeout = _ioTimeoutDefault;
                return true;
            }

            catch (Exception ex)
            {
                LogError("measureVoltageRetrieve() failed: Verify if there was a valid Acquistion to fetch from. " + ex.Message);
                streamInterface.IOTimeout = _ioTimeoutDefault;
                return false;
            }
        }

        /// <summary>
        /// Same query-and-read pattern as getAvgCurrent, using FETC:VOLT?. The five voltage getters
        /// below differ only in their keyword.
        /// </summary>
        public string getAvgVoltage(int chanMask)
        {
            try
            {
                String chanList = ChanMask.getChanList(chanMask);
                chanList = ChanMask.fetchChanList(chanList);

                StringBuilder cmdStr = new StringBuilder("FETC:VOLT?");
                cmdStr.Append(chanList);
                streamInterface.WriteString(cmdStr.ToString());
                string response = streamInterface.ReadString();
                response = response.Replace(@"\n", "");
                return response;
            }
            catch (Exception ex)
            {
                throw new WCNCustomException("Failed getAvgVoltage():" + ex);
            }
        }

        public string getRMSVoltage(int chanMask)
        {
            try
            {
                String chanList = ChanMask.getChanList(chanMask);
                chanList = ChanMask.fetchChanList(chanList);

                StringBuilder cmdStr = new StringBuilder("FETC:VOLT:ACDC?");
                cmdStr.Append(chanList);
                streamInterface.WriteString(cmdStr.ToString());
                string response = streamInterface.ReadString();
                response = response.Replace(@"\n", "");
                return response;
            }
            catch (Exception ex)
            {
                throw new WCNCustomException("Failed getRMSVoltage():" + ex);
            }
        }
        public string getHighVoltPulse(int chanMask)
        {

            try
            {
                String chanList = ChanMask.getChanList(chanMask);
                chanList = ChanMask.fetchChanList(chanList);

                StringBuilder cmdStr = new StringBuilder("FETC:VOLT:HIGH?");
                cmdStr.Append(chanList);
                streamInterface.WriteString(cmdStr.ToString());
                string response = streamInterface.ReadString();
                response = response.Replace(@"\n", "");
                return response;
            }
            catch (Exception ex)
            {
                throw new WCNCustomException("Failed getHighVoltPulse():" + ex);
            }
        }

        public string getLowVoltPulse(int chanMask)
        {
            try
            {
                String chanList = ChanMask.getChanList(chanMask);
                chanList = ChanMask.fetchChanList(chanList);

                StringBuilder cmdStr = new StringBuilder("FETC:VOLT:LOW?");
                cmdStr.Append(chanList);
                streamInterface.WriteString(cmdStr.ToString());
                string response = streamInterface.ReadString();
                response = response.Replace(@"\n", "");
                return response;
            }
            catch (Exception ex)
            {
                throw new WCNCustomException("Failed getLowVoltPulse():" + ex);
            }
        }

        public string getMaxVoltage(int chanMask)
        {
            try
            {
                String chanList = ChanMask.getChanList(chanMask);
                chanList = ChanMask.fetchChanList(chanList);

                StringBuilder cmdStr = new StringBuilder("FETC:VOLT:MAX?");
                cmdStr.Append(chanList);
                streamInterface.WriteString(cmdStr.ToString());
                string response = streamInterface.ReadString();
                response = response.Replace(@"\n", "");
                return response;
            }
            catch (Exception ex)
            {
                throw new WCNCustomException("Failed getMaxVoltage():" + ex);
            }

        }

        public string getMinVoltage(int chanMask)
        {
            try
            {
                String chanList = ChanMask.getChanList(chanMask);
                chanList = ChanMask.fetchChanList(chanList);

                StringBuilder cmdStr = new StringBuilder("FETC:VOLT:MIN?");
                cmdStr.Append(chanList);
                streamInterface.WriteString(cmdStr.ToString());
                string response = streamInterface.ReadString();
                response = response.Replace(@"\n", "");
                return response;
            }
            catch (Exception ex)
            {
                throw new WCNCustomException("Failed getMinVoltage():" + ex);
            }

        }
        /// <summary>
        /// Fetches average power for one mask, with the long timeout in force while reading.
        /// Example: a reply of "0.25" W becomes 250 mW. AvgPower stays -999 on failure.
        /// </summary>
        [QTMTest]
        [QTMParameter("chanMask", "1", " ", " ", "Decimal only", "Channel Mask")]
        [QTMParameter("AvgPower", "-999", " ", " ", "mW", "Average output power in milli-watts.")]
        public bool measurePowerRetrieve(int chanMask, out double AvgPower)
        {
            errorMessage = "";
            AvgPower = -999;

            try
            {
                streamInterface.IOTimeout = _ioTimeoutReadTrace;
                AvgPower = 1000 * Double.Parse(getAvgOutPower(chanMask));
                streamInterface.IOTimeout = _ioTimeoutDefault;
                return true;
            }

            catch (Exception ex)
            {
                LogError("measurePowerRetrieve() failed: " + ex.Message);
                streamInterface.IOTimeout = _ioTimeoutDefault;
                return false;
            }
        }

        /// <summary>
        /// Reads FETC:POW? for the converted list and returns the raw text to measurePowerRetrieve
        /// for parsing.
        /// </summary>
        public string getAvgOutPower(int chanMask)
        {

            try
            {
                String chanList = ChanMask.getChanList(chanMask);
                chanList = ChanMask.fetchChanList(chanList);

                StringBuilder cmdStr = new StringBuilder("FETC:POW?");
                cmdStr.Append(chanList);
                streamInterface.WriteString(cmdStr.ToString());
                string response = streamInterface.ReadString();
                response = response.Replace(@"\n", "");
                return response;
            }
            catch (Exception ex)
            {
                throw new WCNCustomException("Failed getAvgOutPower():" + ex);
            }

        }


        #endregion "Measurement functions "
        #region "Graphical Functions "

        #endregion "Graphical Functions "
        #region "Properites"
        /// <summary>
        /// Exposed to the test framework as an output, so a step's failure text can be read after
        /// it returns false.
        /// </summary>
        [QTMParameter(ParameterIOType.Output, Description = "Error Message")]
        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }

        /// <summary>
        /// Writes to the framework error log and stores the same text. Every catch in the [QTMTest]
        /// methods goes through here.
        /// </summary>
        private void LogError(string message)
        {
            QTALogMgr.Error(message);
            errorMessage = message;
        }

        #endregion "properties"

        #region "Init functions "

        /// <summary>
        /// Points ResourceManager at the config file, gets the analyzer handle and hardware
        /// interface, opens and casts the stream, and then maps installed modules to the
        /// chanmask_smu fields. Any failure along the way returns false with the reason logged.
        /// </summary>
        [QTMTest]
        [QTMParameter("testerConfigFileName", @"C:\Talvavan\WCN\ProdTests\ConfigFiles\WCNTesterConfig.xml", " ", " ", "", "WLAN Tester Config File name including path", DisplayHint = DisplayHints.FILE)]
        [QTMParameter("DCPAResourceId", "N6705PowerAnalyzer", " ", " ", "", "Resource ID string for Power analyzer")]
        public bool ConnectToDCPA(string testerConfigFileName, string DCPAResourceId)
        {
            errorMessage = "";
            try
            {
                // This sets a static property, so the config file chosen here also applies to
                // other ResourceManager lookups in the process.
                RALNOZA.TILib.ResourceManager.ResourceManager.ConfigFileName = testerConfigFileName;
                paHandle = RALNOZA.TILib.ResourceManager.ResourceManager.GetAnInstrument(DCPAResourceId, this) as IDCPowerAnalyzer;
                if (paHandle == null)
                { throw new Exception("Could not get PWR Analyzer handle; Null ."+DCPAResourceId); }

                hwInterface = RALNOZA.TILib.ResourceManager.ResourceManager.GetHWInterface(DCPAResourceId);

                // The interface is requested once more with the same id before the method gives up
                // with ResourceNotFoundException.
                if (hwInterface == null)
                {
                    hwInterface = RALNOZA.TILib.ResourceManager.ResourceManager.GetHWInterface(DCPAResourceId);
                }
                if (hwInterface == null)
                {
                    throw new RALNOZA.TILib.CustomException.ResourceNotFoundException("Fail to find instrument:" + DCPAResourceId);
                }
                // Opens only when closed, so connecting twice does not reopen an interface that is
                // already open.
                if (!hwInterface.IsOpen())
                {
                    hwInterface.Open();
                }

                // The stream is the same interface object viewed as IHWStream. A non-stream
                // interface stops the connection here.
                streamInterface = hwInterface as IHWStream;
                if (streamInterface == null)
                {
                    throw new RALNOZA.TILib.CustomException.InterfaceNotImplementedException(DCPAResourceId + " hardware interface is not IHWStream.");
                }

                /* STARTS here - how do I know the channel of the smu. vs. dc power supply */

                streamInterface.WriteString("*RDT?");
                // Reads the module list reply from the *RDT? query. The code treats ';' as the
                // separator between up to four fields.
                String resp1 = streamInterface.ReadString();

                String resp1a = "";
                String resp2b = "";
                String resp3c = "";
                String resp4d = "";
                // Indexing past the last field throws and the empty catch swallows it. Missing
                // fields stay "" and never match "N678".
                try
                {
                    resp1a = resp1.Split(';')[0];
                    resp2b = resp1.Split(';')[1];
                    resp3c = resp1.Split(';')[2];
                    resp4d = resp1.Split(';')[3];
                }
                catch { }

                int slot_num;

                // Example: if a matching field has '3' at index 5, slot_num is 3 and the mask
                // becomes 2^(3-1) = 4. The four fields are assigned by position, not by slot.
                if (resp1a.Contains("N678"))
                {
                    // A matching field shorter than six characters, or a non-digit at index 5,
                    // throws into the outer catch and makes the whole connect return false.
                    slot_num = Convert.ToInt32(resp1a.Substring(5, 1));
                    // Math.Pow returns a double, so Convert.ToInt32 turns it back into the integer
                    // mask. Fields that do not match keep whatever value an earlier connect gave
                    // them.
                    chanmask_smu1 = Convert.ToInt32(Math.Pow(2, slot_num - 1));
                }
                if (resp2b.Contains("N678"))
                {
                    slot_num = Convert.ToInt32(resp2b.Substring(5, 1));
                    chanmask_smu2 = Convert.ToInt32(Math.Pow(2, slot_num - 1));
                }
                if (resp3c.Contains("N678"))
                {
                    slot_num = Convert.ToInt32(resp3c.Substring(5, 1));
                    chanmask_smu3 = Convert.ToInt32(Math.Pow(2, slot_num - 1));
                }
                if (resp4d.Contains("N678"))
                {
                    slot_num = Convert.ToInt32(resp4d.Substring(5, 1));
                    chanmask_smu4 = Convert.ToInt32(Math.Pow(2, slot_num - 1));
                }

                /* ENDS here - how do I know the channel of the smu. vs. dc power supply */

                QTALogMgr.Debug(string.Format("Activate DCPAResourceId: {0}", DCPAResourceId));
                return true;

            }
            catch (Exception ex)
            {
                LogError("ConnectToDCPA() failed:"+ex.Message);
                return false;
            }

        }

        /// <summary>
        /// Rebinds the stream to another resource id without reloading the config, fetching
        /// paHandle or rereading modules. The chanmask_smu fields keep their previous values, and
        /// errorMessage is not cleared first.
        /// </summary>
        [QTMTest]
        [QTMParameter("DCPAResourceId", "N6705PowerAnalyzer", " ", " ", "", "Resource ID string for Power analyzer")]
        public bool SetResourceForIDCPA(string DCPAResourceId)
        {
            try
            {

                hwInterface = RALNOZA.TILib.ResourceManager.ResourceManager.GetHWInterface(DCPAResourceId);
                if (hwInterface == null)
                {
                    throw new RALNOZA.TILib.CustomException.ResourceNotFoundException("Fail to find instrument:" + DCPAResourceId);
                }
                if (!hwInterface.IsOpen())
                {
                    hwInterface.Open();
                }

                streamInterface = hwInterface as IHWStream;
                if (streamInterface == null)
                {
                    throw new RALNOZA.TILib.CustomException.InterfaceNotImplementedException(DCPAResourceId + " hardware interface is not IHWStream.");
                }

                QTALogMgr.Debug(string.Format("Activate DCPAResourceId: {0}", DCPAResourceId));
            }
            catch (Exception ex)
            {
                LogError("SetResourceForIDCPA() failed:" +ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Closes the hardware interface and leaves streamInterface and hwInterface assigned.
        /// Without a prior connect, hwInterface is null, and the resulting exception is caught and
        /// returns false.
        /// </summary>
        [QTMTest]
        public bool DisconnectDCPA()
        {
            try
            {
                hwInterface.Close();
                return true;
            }
            catch (Exception ex)
            {
                LogError("DisconnectDCPA() failed:" + ex.Message);
                return false;
            }


        }

        /// <summary>
        /// Chooses the command set by whether chanMask exactly equals one of the chanmask_smu
        /// values. For such a channel only one of the two level/limit pairs is sent, according to
        /// voltOrCurr; for any other mask both voltage and current levels are sent.
        /// </summary>
        [QTMTest]
        [QTMParameter("chanMask", "1", " ", " ", "Decimal Only", "Output Channel Mask")]
        [QTMParameter("voltage", "0", " ", " ", "V", "Voltage Level. Units are in volts.")]
        [QTMParameter("current", "0", " ", " ", "A", "Current Level. Units are in amperes.")]
        [QTMParameter("voltRange", "1", " ", " ", "V", "Voltage Range. Needed for SMU. Units are in volts.")]
        [QTMParameter("currLimit", "0", " ", " ", "A", "Current Limit. Needed for SMU. Units are in amperes.")]
        [QTMParameter("voltLimit", "0", " ", " ", "V", "Voltage Limit. Needed for SMU for setting current. Units are in volts.")]
        [QTMParameter("voltOrCurr", "VOLT", " ", " ", "", "Voltage or Current Priority Mode for SMU")]
        public bool outputSetting(int chanMask, double voltage, double current, double voltRange, double currLimit, double voltLimit, type voltOrCurr)
        {

            errorMessage = "";

            try
            {

                // Equality means a combined mask never takes this path. Example: with
                // chanmask_smu1 = 4, mask 4 takes it and mask 5 does not. A mask of 0 matches any
                // chanmask_smu field still at 0.
                if (chanMask == chanmask_smu1 || chanMask == chanmask_smu2 || chanMask == chanmask_smu3 || chanMask == chanmask_smu4)
                {
                    // A voltOrCurr value other than VOLT or CURR sends nothing on this path and
                    // still returns true.
                    if (voltOrCurr == type.VOLT)
                    {
                        setVoltage(voltage, chanMask, voltRange);
                        setCurrentLimit(currLimit, chanMask);
                    }
                    else if (voltOrCurr == type.CURR)
                    {
                        setCurrent(current, chanMask);
                        setVoltageLimit(voltLimit, chanMask);
                    }

                }
                else
                {
                    // The non-smu path sends voltage and current levels, and voltRange is still
                    // passed but only used when setVoltage sees an smu mask.
                    setVoltage(voltage, chanMask, voltRange);
                    setCurrent(current, chanMask);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogError("outputSetting() failed: " +ex.Message);
                return false;
            }
        }



        /// <summary>
        /// For an smu mask it first writes "FUNC VOLT" and "VOLT:RANG" and then the level.
        /// Otherwise only "VOLT &lt;level&gt;" goes out.
        /// </summary>
        public void setVoltage(double level, int chanMask, double range)
        {
            String chanList = ChanMask.getChanList(chanMask);

            // The same equality test as in outputSetting, so setVoltage also behaves differently
            // when it is called directly.
            if (chanMask == chanmask_smu1 || chanMask == chanmask_smu2 || chanMask == chanmask_smu3 || chanMask == chanmask_smu4)
            {
                StringBuilder cmdStrfunc = new StringBuilder();
                cmdStrfunc.Append("FUNC VOLT");
                cmdStrfunc.Append(chanList);
                streamInterface.WriteString(cmdStrfunc.ToString());

                StringBuilder cmdStrrang = new StringBuilder("VOLT:RANG ");
                cmdStrrang.Append(range);
                cmdStrrang.Append(chanList);
                streamInterface.WriteString(cmdStrrang.ToString());
            }


            // The single error query at the end reads the oldest queued error, which covers the
            // FUNC and range writes that had no query of their own.
            StringBuilder cmdStr = new StringBuilder("VOLT ");
            cmdStr.Append(level);
            cmdStr.Append(chanList);
            streamInterface.WriteString(cmdStr.ToString());
            checkforerror();
        }

        /// <summary>
        /// For an smu mask it writes "FUNC CURR" before the level, with one error query after both.
        /// </summary>
        public void setCurrent(double level, int chanMask)
        {
            String chanList = ChanMask.getChanList(chanMask);

            if (chanMask == chanmask_smu1 || chanMask == chanmask_smu2 || chanMask == chanmask_smu3 || chanMask == chanmask_smu4)
            {
                StringBuilder cmdStrfunc = new StringBuilder();
                cmdStrfunc.Append("FUNC CURR");
                cmdStrfunc.Append(chanList);
                streamInterface.WriteString(cmdStrfunc.ToString());
            }

            StringBuilder cmdStr = new StringBuilder("CURR ");
            cmdStr.Append(level);
            cmdStr.Append(chanList);
            streamInterface.WriteString(cmdStr.ToString());
            checkforerror();
        }

        /// <summary>
        /// Sent only on the voltage-priority path of outputSetting. Example: 0.1 gives "CURR:LIM
        /// 0.1" plus the list.
        /// </summary>
        public void setCurrentLimit(double CurrentLimit, int chanMask)
        {
            String chanList = ChanMask.getChanList(chanMask);

            StringBuilder cmdStr = new StringBuilder("CURR:LIM ");
            cmdStr.Append(CurrentLimit);
            cmdStr.Append(chanList);
            streamInterface.WriteString(cmdStr.ToString());
            checkforerror();
        }

        /// <summary>
        /// Sent only on the current-priority path of outputSetting. Example: 5 gives "VOLT:LIM 5"
        /// plus the list.
        /// </summary>
        public void setVoltageLimit(double VoltLimit, int chanMask)
        {
            String chanList = ChanMask.getChanList(chanMask);

            StringBuilder cmdStr = new StringBuilder("VOLT:LIM ");
            cmdStr.Append(VoltLimit);
            cmdStr.Append(chanList);
            streamInterface.WriteString(cmdStr.ToString());
            checkforerror();
        }

        /// <summary>
        /// Parameters come state first, then mask. The OUTP write has no error query, so only
        /// stream failures return false.
        /// </summary>
        [QTMTest]
        [QTMParameter("chanMask", "1", " ", " ", "", "Output Channel Mask")]
        [QTMParameter("state", "True", " ", " ", "", "STATE")]
        public bool outputEnable(bool state, int chanMask)
        {

            errorMessage = "";

            try
            {

                String states = (state == true) ? "ON" : "OFF";
                String chanList = ChanMask.getChanList(chanMask);

                StringBuilder cmdStr = new StringBuilder("OUTP ");
                cmdStr.Append(states);
                cmdStr.Append(chanList);
                streamInterface.WriteString(cmdStr.ToString());
                return true;
            }
            catch (Exception ex)
            {
                LogError("outputEnable() failed: " +ex.Message);
                return false;
            }
        }


        /// <summary>
        /// Appends the IntOrExt member name as the sense-source keyword, so those names have to be
        /// the keywords the instrument accepts.
        /// </summary>
        [QTMTest]
        [QTMParameter("chanMask", "1", " ", " ", "", "Output Channel Mask")]
        [QTMParameter("mode", "", " ", " ", "", "Internal/ External")]
        public bool outputSensing(IntOrExt mode, int chanMask)
        {

            errorMessage = "";

            try
            {

                String chanList = ChanMask.getChanList(chanMask);

                StringBuilder cmdStr = new StringBuilder("VOLT:SENS:SOUR ");
                cmdStr.Append(mode);
                cmdStr.Append(chanList);
                streamInterface.WriteString(cmdStr.ToString());
                checkforerror();
                return true;
            }
            catch (Exception ex)
            {
                LogError("outputSensing() failed:" +ex.Message);
                return false;
            }
        }

        #endregion "Function calls "

    }
}
