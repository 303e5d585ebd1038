using RALNOZA.QRCT.ModuleLib.Logs;
using RALNOZA.QRCT.UI.Windows;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;

namespace RALNOZA.QRCT.UI.Logs
{
    /// <summary>
    /// To capture and display the F3 log.
    /// AMSSTimeStamp, SSID, Mask, File Line, and Message all are captured 
    /// from QXDM extended message
    /// </summary>
    public class F3MsgLog
    {
        private string m_timeStamp;
        private int m_mask;
        private string m_message;
        private int m_ssid;
        private string m_file;
        private int m_line;
        private long timeStamp;
        private IEnumerable<UInt32> m_args;


        /// <summary>
        /// Constructor overloading for string as argument
        /// </summary>
        /// <param name="f3Msg"></param>
        public F3MsgLog(string f3Msg)
        {
            try
            {
                
                // Fields are '@'-separated: 0 raw timestamp, 1 SSID, 2 mask, 3 file, 4 line, 5
                // message text, optional 6 argument list. Fewer than six fields throws and lands
                // in the catch below, leaving the object half filled.
                string[] splitArray = f3Msg.Split('@');
                // A line that fails to parse leaves m_line at 0; it is set before SetData because
                // "0" is passed there, so SetData keeps this value.
                Int32.TryParse(splitArray[4], out m_line);
                // The raw value is kept so entries can be ordered numerically; the display string
                // does not sort in time order.
                timeStamp = Int64.Parse(splitArray[0]);//for sorting
                m_timeStamp = TimeStampConvert(timeStamp);//for display
                SetData(splitArray[1], splitArray[2], splitArray[3],splitArray[5],"0");
                if (splitArray.Length > 6)
                {
                    // The first ':'-separated token is skipped, so "x:5:10" gives arguments 5 and
                    // 10. This query is lazy, so a bad number only throws when GenerateMsgStr
                    // enumerates it, outside this try.
                    m_args = splitArray[6].Split(':').Skip(1).Select(a=> Convert.ToUInt32(a));
                }
            }
            catch (Exception exp)
            {
                // Any parse failure is logged rather than thrown, so a malformed line still yields
                // an object with whatever fields were set before the failure.
                LoggerFactory.Logger.LogMessage(exp.Message, LogCategory.Error);
            }
        }

        /// <summary>
        /// Overloading Constructor
        /// </summary>
        internal F3MsgLog()
        {

        }

        #region Public Properties

        /// <summary>
        /// Gets the AMSS time stamp.
        /// </summary>
        public string AMSSTimeStamp
        {
            get
            {
                return m_timeStamp;
            }
        }

        /// <summary>
        /// Gets the log Mask associated with the F3 message.
        /// </summary>
        public Int32 Mask
        {
            get
            {
                return m_mask;
            }
        }

        /// <summary>
        /// Gets the SSID associated with the F3 message.
        /// </summary>
        public Int32 SSID
        {
            get
            {
                return m_ssid;
            }
        }

        /// <summary>
        /// Gets or sets the name of the file that produced the F3 message.
        /// </summary>
        public String File
        {
            get
            {
                return m_file;
            }

            set
            {
                if (value != m_file)
                {
                    m_file = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the line of code that produced the F3 message.
        /// </summary>
        public Int32 Line
        {
            get
            {
                return m_line;
            }

            set
            {
                if (value != m_line)
                {
                    m_line = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the text of the F3 message with output variables if any.
        /// </summary>
        public String Message
        {
            get
            {
                return m_message;
            }

            set
            {
                if (value != m_message)
                {
                    m_message = value;
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Format("{0}, {1}, {2}, {3}, {4}, {5}",
                                    AMSSTimeStamp,
                                    SSID,
                                    Mask,
                                    File,
                                    Line,
                                    Message);
        }

        /// <summary>
        /// Replaces the $ symbols from the f3 message
        /// </summary>
        /// <param name="fmt_string"></param>
        /// <returns></returns>
        internal string GenerateMsgStr(string fmt_string)
        {
            // With no argument list every conversion reads 0, because ResolveMessageString treats
            // null args as all zeros.
            return ResolveMessageString(fmt_string, m_args == null ? null : m_args.ToArray());
        }

        /// <summary>
        /// Checks whether the condition matches with the f3 message or not
        /// </summary>
        /// <param name="triggerCondition"></param>
        /// <returns></returns>
        internal bool TriggerConditionMet(F3MsgLog triggerCondition)
        {
            // Each check either passes or returns false at once, so status is only true here when
            // line, file and message all match. A zero line, empty file or empty message in the
            // condition acts as a wildcard.
            bool status = false;
            if(triggerCondition.Line == 0)
                status = true;
            else if (triggerCondition.Line > 0 && triggerCondition.Line == this.Line)
                status = true;
            else
                return status = false;

            // File and Message on the condition must not be null; only length is tested before
            // Trim is called.
            if (triggerCondition.File.Length == 0)
                status = true;
            else if (triggerCondition.File.Trim().Equals(this.File.Trim(), StringComparison.OrdinalIgnoreCase))
                status = true;
            else
                return status = false;

            // Message matching is a case-insensitive prefix test after trimming, so "TX" matches
            // "tx power 10".
            if (triggerCondition.Message.Length == 0)
                status = true;
            else if (this.Message.ToUpper().Trim().StartsWith(triggerCondition.Message.ToUpper().Trim()))
                status = true;
            else
                return status = false;

            return status;
        }

        /// <summary>
        /// Updates the message details from the QSR file when the message is flattened.
        /// </summary>
        internal void UpdateMsgFromQSRFile()
        {
            //QMSL does not decode message. So get details like file and msg from QSR fimgr/f3log/messages_ASIC.QSR4
            if (System.IO.File.Exists(SettingsWindowVM.SettingsWindowVMInstance.F3LogSetting.QsrFile))
            {
                // The lookup key is the line number already parsed, so a zero line searches for
                // entries starting with "0:".
                string msg = QSR4Messages.GetFormatedMessage(m_line.ToString());
                if(!string.IsNullOrEmpty(msg))
                {
                    var tokens = msg.Split(':');
                    // QSR lines are ':'-separated as key:mask:ssid:line:file:text. The text is
                    // rejoined from token 5 on so colons inside it survive. Fewer than five tokens
                    // throws here.
                    SetData(tokens[2], tokens[1], tokens[4], string.Join(":", tokens, 5, tokens.Length - 5), tokens[3]);
                }
            }
        }

        /// <summary>
        /// Data of F3log are set to the property
        /// </summary>
        /// <param name="ssid"></param>
        /// <param name="mask"></param>
        /// <param name="file"></param>
        /// <param name="message"></param>
        /// <param name="line"></param>
        private void SetData(string ssid,string mask,string file, string message, string line = "0")
        {
            Int32.TryParse(ssid, out m_ssid);
            Int32.TryParse(mask, out m_mask);
            // "0" means "keep the current line", so callers that already set m_line do not
            // overwrite it.
            if (line != "0")
            {
                Int32.TryParse(line, out m_line);
            }
            m_file = file;
            m_message = message;
        }

        /// <summary>
        /// Convert the Diag version of timestamp to human readable format.
        /// </summary>
        /// <param name="lTime"></param>
        /// <returns>
        /// The converted timestamp will be in the format of M/D/YYYY H:M:S.SSS
        /// </returns>
        private string TimeStampConvert(long lTime)
        {
            // The low 16 bits are dropped; the upper part counts 1.25 ms ticks. Example: 0x50000
            // gives 5 ticks, 6.25 ms after the epoch.
            long time = (lTime >> 16);
            double timeInMs = time * 1.25;//QXDM log always  is in ticks(1.25 ms), So need to convert ticks to MS
            // The tick count is measured from 6 Jan 1980, the GPS epoch.
            DateTime dtTimestamp = new DateTime(1980, 1, 6, 0, 0, 0, 0);
            DateTime dtConverted = dtTimestamp.AddMilliseconds(timeInMs);
            string sFormattedDate = "";
            // Fields are not zero-padded, so 09:05:03.007 shows as "9:5:3.7".
            sFormattedDate += dtConverted.Month +"/"+dtConverted.Day+"/"+dtConverted.Year+" "+dtConverted.Hour+":"+dtConverted.Minute+":"+dtConverted.Second+"."+dtConverted.Millisecond;
            return sFormattedDate;
        }

        /// <summary>
        /// Resolve the message string to include the arguments in place of the format string.
        /// If more parameters are available, it just ignores it.
        /// </summary>
        /// <param name="str"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        /// <remarks>
        /// The regex pattern used in this method is the regex pattern defined in K&R C for c language, but extended for C sharp.
        /// http://www.gnu.org/software/gnu-c-manual/gnu-c-manual.html#Formatted-Output
        /// </remarks>
        private String ResolveMessageString(String str, UInt32[] args)
        {
            StringBuilder sbMessage = new StringBuilder();
            // Groups: 1 positional "n$", 2 width, 3 precision, 4 h/l length, 5 conversion.
            Regex formatSplitter = new Regex("\\%(\\d*\\$)?(\\d*)(?:\\.(\\d+))?([hl])?([dioxXucsfeEgGpn%])");
            Match m = null;
            string result = string.Empty;

            int argCount = 0;
            int index = 0;
            UInt32 arg = 0;
            int length = 0;
            int precision = 0;
            char lengthSpecifier = '\0';
            char formatSpecifier = '\0';
            var padding = ' ';

            sbMessage.Append(str);
            m = formatSplitter.Match(sbMessage.ToString());

            while (m.Success)
            {
                // Without a positional prefix, arguments are taken in the order conversions
                // appear.
                index = argCount;

                /* Check if a position arg is available. format : %index$nth */
                if (m.Groups[1] != null &&
                    m.Groups[1].Value.Length > 0)
                {
                    // "%2$d" is 1-based in the string, so it reads args[1].
                    index = Convert.ToInt32(m.Groups[1].Value.Substring(0, m.Groups[1].Value.Length - 1)) - 1;
                }

                length = Int32.MinValue;
                if (m.Groups[2] != null &&
                    m.Groups[2].Value.Length > 0)
                {
                    length = Convert.ToInt32(m.Groups[2].Value);
                    // A width starting with '0', as in "%08x", selects zero padding. padding is
                    // never reset, so a later conversion without a width reuses the last value.
                    padding = (m.Groups[2].Value[0] == '0') ? '0' : ' ';
                }

                precision = Int32.MinValue;
                if (m.Groups[3] != null &&
                    m.Groups[3].Value.Length > 0)
                    precision = Convert.ToInt32(m.Groups[3].Value);

                lengthSpecifier = '\0';
                if (m.Groups[4] != null &&
                    m.Groups[4].Value.Length > 0)
                    lengthSpecifier = m.Groups[4].Value[0];

                formatSpecifier = '\0';
                if (m.Groups[5] != null &&
                    m.Groups[5].Value.Length > 0)
                    formatSpecifier = m.Groups[5].Value[0];

                // Decimal and float conversions without precision get 4; "d" and "u" ignore it,
                // as FormatSigned takes none and FormatNumber is passed Int32.MinValue.
                if (precision == Int32.MinValue &&
                    formatSpecifier != 's' &&
                    formatSpecifier != 'c' &&
                    Char.ToUpper(formatSpecifier) != 'X' &&
                    formatSpecifier != 'o')
                    precision = 4;

                // A missing argument prints as 0 instead of throwing.
                if (args == null || index >= args.Length)
                    arg = 0;
                else
                {
                    arg = args[index];
                    if (lengthSpecifier == 'h')
                        arg = (UInt16)arg;
                }
                result = string.Empty;

                switch (formatSpecifier)
                {
                    case '%':
                        // "%%" consumes no argument, so argCount is left unchanged.
                        result = "%";
                        break;
                    case 'd':
                    case 'i':
                        result = FormatSigned(length, (lengthSpecifier == 'h') ? unchecked((Int16)arg) : unchecked((Int32)arg), padding);
                        argCount++;
                        break;
                    case 'o':
                        result = FormatOct(length, arg, padding);
                        argCount++;
                        break;
                    case 'X':
                    case 'x':
                        result = FormatHex(formatSpecifier.ToString(), length, precision, arg, padding);                       
                        argCount++;
                        break;
                    case 'u':
                        result = FormatNumber("d", length, Int32.MinValue, arg, padding);
                        argCount++;
                        break;
                    case 'c':
                        result = Convert.ToChar(arg).ToString();
                        argCount++;
                        break;
                    case 'E':
                    case 'G':
                    case 'e':
                    case 'f':
                    case 'g':
                        result = FormatNumber(formatSpecifier.ToString(), length, precision, arg, padding);
                        argCount++;
                        break;
                    default:
                        result = string.Empty;
                        argCount++;
                        break;
                }

                // The match is replaced in place and the search resumes after the inserted text,
                // so a '%' produced by a substitution is not parsed again.
                sbMessage.Remove(m.Index, m.Length);
                sbMessage.Insert(m.Index, result);
                m = formatSplitter.Match(sbMessage.ToString(), m.Index + result.Length);
            }
            return sbMessage.ToString();
        }

        /// <summary>
        /// Formats the Number based on the encoded length and precision.
        /// </summary>
        /// <param name="nativeFormat"></param>
        /// <param name="length"></param>
        /// <param name="precision"></param>
        /// <param name="arg"></param>
        /// <param name="padding"></param>
        /// <returns></returns>
        private static string FormatNumber(string nativeFormat, int length, int precision, uint arg, char padding)
        {
            string result = String.Empty;
            string paddingFormat = "{0" + ((length != Int32.MinValue) ? "," + length.ToString() : String.Empty) + "}";
            // Without a precision the format becomes "d0", which adds no leading zeros.
            string format = "{0:" + nativeFormat + ((precision != Int32.MinValue) ? precision.ToString() : "0") + "}";
            result = String.Format(format, arg);

            // Space padding uses composite alignment, which pads on the left for a positive width;
            // zero padding uses PadLeft. Text longer than the width is never cut.
            result = (padding == ' ') ? String.Format(paddingFormat, result) : ((length != Int32.MinValue) ? result.PadLeft(length, padding) : result);
            return result;
        }

        /// <summary>
        /// Formats a signed decimal number with the encoded length and padding.
        /// </summary>
        private static string FormatSigned(int length, int arg, char padding)
        {
            string result = arg.ToString();
            if (length == Int32.MinValue)
                return result;
            if (padding == '0' && arg < 0)
                return "-" + result.Substring(1).PadLeft(Math.Max(length - 1, 0), '0');
            return result.PadLeft(length, padding);
        }

        /// <summary>
        /// Formats the hex string based on the encoded length and precision.
        /// </summary>
        /// <param name="nativeFormat"></param>
        /// <param name="length"></param>
        /// <param name="precision"></param>
        /// <param name="arg"></param>
        /// <param name="padding"></param>
        /// <returns></returns>
        private static string FormatHex(string nativeFormat, int length, int precision, uint arg, char padding)
        {
            string result = String.Empty;
            string paddingFormat = "{0" + ((length != Int32.MinValue) ? "," + length.ToString() : String.Empty) + "}";
            // Hex has no default precision, so "{0:x}" prints the minimal number of digits.
            string format = "{0:" + nativeFormat + ((precision != Int32.MinValue) ? precision.ToString() : String.Empty) + "}";
            result = String.Format(format, arg);

            result = (padding == ' ') ? String.Format(paddingFormat, result) : ((length != Int32.MinValue) ? result.PadLeft(length, padding) : result);
            return result;
        }

        /// <summary>
        /// Converts the integer to octal string
        /// </summary>
        /// <param name="length"></param>
        /// <param name="arg"></param>
        /// <param name="padding"></param>
        /// <returns></returns>
        private static string FormatOct(int length, uint arg, char padding)
        {
            string result = String.Empty;
            string paddingFormat = "{0" + ((length != Int32.MinValue) ? "," + length.ToString() : String.Empty) + "}";
            // Convert.ToString with base 8 has no format-string form, so octal is built by hand
            // here.
            result = Convert.ToString(arg, 8);
            result = (padding == ' ') ? String.Format(paddingFormat, result) : ((length != Int32.MinValue) ? result.PadLeft(length, padding) : result);
            return result;
        }
    }

    /// <summary>
    /// An internal class for managing all the QSR file. Typed or made as static for performance issue.
    /// </summary>
    static class QSR4Messages
    {
        //store all the featched to show it fast next time
        static Dictionary<string, string> alreadyFeatched = new Dictionary<string, string>();

        internal static string GetFormatedMessage (string v)
        {
            // The cache is shared across threads; the lock also covers the file read, so a miss
            // blocks other lookups until the whole file is read.
            lock (alreadyFeatched)
            {
                if (!alreadyFeatched.ContainsKey(v))
                {
                    // The whole file is read on every cache miss. A line that is not found caches
                    // null, so it is never searched again until ClearAll.
                    var x = File.ReadAllLines(SettingsWindowVM.SettingsWindowVMInstance.F3LogSetting.QsrFile).FirstOrDefault(a=> a.StartsWith(v +":"));
                    alreadyFeatched.Add(v, x);
                }
                return alreadyFeatched[v];
            }
        }

        internal static void ClearAll()
        {
            // No lock is taken here, unlike GetFormatedMessage.
            alreadyFeatched.Clear();
        }
    }

}
