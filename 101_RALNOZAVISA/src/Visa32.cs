/*
 * Wraps the VISA library in Visa32.dll so one object can exchange bytes and text lines with one
 * instrument. P/Invoke declarations reach the native calls. The object holds a resource-manager
 * session and an instrument session as uint handles, where VI_NULL means none. Reads and writes
 * open lazily through IsOpen and Open. Open closes anything left over, opens the default resource
 * manager, opens the Resource string, and configures newline termination, the timeout and buffer
 * flushing. On most errors the read and write methods close both sessions and clear the handles
 * before rethrowing, so the next call reopens from scratch. GetStatusCodeDescription turns status
 * codes into text.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace RALNOZA.VISA
{
    public class Visa32
    {
        #region constants

        private const int VI_NULL = 0;
        private const int VI_TRUE = 1;
        private const int VI_FALSE = 0;

        private const int VI_SUCCESS = 0;
        /// <summary>
        /// Completion codes viRead returns when it stopped on the termination character or after
        /// filling the requested count; the read methods accept both as success, and the
        /// parameterless ReadString keeps looping on the max-count one.
        /// </summary>
        private const int VI_SUCCESS_TERM_CHAR = 1073676293;
        private const int VI_SUCCESS_MAX_CNT = 1073676294;

        /// <summary>
        /// Warning code that Close accepts from viClose as if it were VI_SUCCESS.
        /// </summary>
        private const int VI_WARN_NULL_OBJECT = 1073676418;

        private const int VI_READ_BUF = 1;
        private const int VI_WRITE_BUF = 2;
        private const int VI_READ_BUF_DISCARD = 4;
        private const int VI_WRITE_BUF_DISCARD = 8;
        private const int VI_IO_IN_BUF = 16;
        private const int VI_IO_OUT_BUF = 32;
        private const int VI_IO_IN_BUF_DISCARD = 64;
        private const int VI_IO_OUT_BUF_DISCARD = 128;

        /// <summary>
        /// Attribute identifiers for viGetAttribute and viSetAttribute; Open sets each of these,
        /// and IOTimeout reads and writes only the timeout one.
        /// </summary>
        private const int VI_ATTR_SEND_END_EN = 1073676310;
        private const int VI_ATTR_TERMCHAR = 1073676312;
        private const int VI_ATTR_TMO_VALUE = 1073676314;
        private const int VI_ATTR_TERMCHAR_EN = 1073676344;
        private const uint VI_ATTR_RD_BUF_OPER_MODE = 1073676330;
        private const uint VI_ATTR_WR_BUF_OPER_MODE = 1073676333;

        /// <summary>
        /// Buffer operation modes; Open sets both the read and the write buffer mode to
        /// VI_FLUSH_ON_ACCESS.
        /// </summary>
        private const int VI_FLUSH_ON_ACCESS = 1;
        private const int VI_FLUSH_WHEN_FULL = 2;
        private const int VI_FLUSH_DISABLE = 3;
        #endregion

        [DllImport("Visa32.dll")]
        private static extern int viClose(uint session);
        [DllImport("Visa32.dll")]
        private static extern int viGetAttribute(uint instrumentSession,
            uint attributeName, 
            ref uint attributeValue);
        [DllImport("Visa32.dll")]
        private static extern int viOpen(uint resourceManagerSession,
            String resourceName, 
            uint accessMode, 
            uint openTimeout, 
            ref uint instrumentSession);
        [DllImport("Visa32.dll")]
        private static extern int viOpenDefaultRM(ref uint resourceManagerSession);
        /// <summary>
        /// [Out] makes the marshaller copy what the library filled back into the managed array;
        /// numberOfBytesRead says how many leading bytes are valid, which every reader uses to trim
        /// its buffer.
        /// </summary>
        [DllImport("Visa32.dll")]
        private static extern int viRead(uint instrumentSession,
            [Out] Byte[] dataRead, 
            uint numberOfBytesToRead, 
            ref uint numberOfBytesRead);
        [DllImport("Visa32.dll")]
        private static extern int viSetAttribute(uint instrumentSession,
            uint attributeName, 
            uint attributeValue);
        [DllImport("Visa32.dll")]
        private static extern int viWrite(uint instrumentSession,
            Byte[] dataToWrite,
            uint numberOfBytesToWrite,
            ref uint numberOfBytesWritten);
        [DllImport("Visa32.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern int viStatusDesc(uint instrumentSession,
            uint statusCode,
            [Out] Byte[] statusCodeDescription);

        /// <summary>
        /// Session handles with VI_NULL meaning not open; IsOpen tests only instrumentSession, and
        /// the error paths of the read and write methods reset both so the next access reopens.
        /// </summary>
        private uint resourceManagerSession = (uint)VI_NULL;
        private uint instrumentSession = (uint)VI_NULL;
        private string resource;
        /// <summary>
        /// VISA resource string handed to viOpen; changing it does not affect a session that is
        /// already open until Open runs again.
        /// </summary>
        public string Resource
        {
            get
            {
                return resource;
            }
            set
            {
                resource = value;
            }
        }
        /// <summary>
        /// Cached I/O timeout in milliseconds, 10000 by default; Open applies it to every new
        /// session it configures.
        /// </summary>
        private int timeoutMilliseconds = 10000;
        /// <summary>
        /// When a session is open the getter reads VI_ATTR_TMO_VALUE from the library and refreshes
        /// the cache, otherwise it returns the cached value, so the result survives Close and is
        /// reapplied by the next Open.
        /// </summary>
        public TimeSpan IOTimeout
        {
            get
            {
                if (instrumentSession != VI_NULL)
                {
                    uint timeoutMilliseconds = (uint)VI_NULL;
                    int status = 0;
                    status = viGetAttribute(instrumentSession,
                        VI_ATTR_TMO_VALUE,
                        ref timeoutMilliseconds);
                    if (status != VI_SUCCESS)
                    {
                        Exception exception = new Exception("viGetAttribute() error: " + GetStatusCodeDescription(status));
                        throw exception;
                    }
                    this.timeoutMilliseconds = (int)timeoutMilliseconds;
                }
                TimeSpan ts = new TimeSpan(0, 0, 0, 0, timeoutMilliseconds);
                return ts;
            }
            set
            {
                // The cast truncates, so TimeSpan.FromMilliseconds(2500.7) stores 2500; the value
                // is stored even with no session open so that Open can apply it later.
                timeoutMilliseconds = (int)value.TotalMilliseconds;
                if (instrumentSession != VI_NULL)
                {
                    int status = 0;
                    status = viSetAttribute(instrumentSession,
                        VI_ATTR_TMO_VALUE,
                        (uint)timeoutMilliseconds);
                    if (status != VI_SUCCESS)
                    {
                        Exception exception = new Exception("viSetAttribute() error: " + GetStatusCodeDescription(status));
                        throw exception;
                    }
                }
            }
        }

        public static string DEBUG_FILE_NAME = @"c:\temp\VISA_DEBUG.TXT";
        public static void DebugWrite(string str)
        {
        }
        #region public methods
        /// <summary>
        /// Reads up to count bytes in a single viRead and returns only the bytes actually received,
        /// which can be fewer when the newline termination ends the read; a count of 0 returns an
        /// empty array without opening a session.
        /// </summary>
        public byte[] Read(int count)
        {

            Byte[] dataRead = new Byte[count];
            Byte[] returnBytes;
            uint actualCount = 0;

            try
            {
                if (count < 1)
                {
                    returnBytes = new Byte[0];
                    return returnBytes;
                }

                if (IsOpen() == false)
                {
                    Open();
                }

                int result = viRead(instrumentSession,
                    dataRead,
                    (uint)count,
                    ref actualCount);
                switch (result)
                {
                    case VI_SUCCESS:
                    case VI_SUCCESS_MAX_CNT:
                    case VI_SUCCESS_TERM_CHAR:
                        break;

                    default:
                        throw new Exception("viRead() error: " + GetStatusCodeDescription(result));
                }

                // Trim to the reported length, e.g. count 64 with a 12-byte reply ending in the
                // newline yields a 12-byte array.
                returnBytes = new Byte[actualCount];
                Array.Copy(dataRead, returnBytes, actualCount);

                return returnBytes;
            }
            catch (Exception e)
            {
                // Exceptions from Open also land here, with actualCount still 0. If viRead failed
                // after moving bytes, as when the timeout expires partway, those bytes are
                // returned and the sessions stay open; only a failure with nothing received closes
                // both sessions and rethrows.
                if (actualCount == 0)
                {
                    viClose(instrumentSession);
                    instrumentSession = (uint)VI_NULL;
                    viClose(resourceManagerSession);
                    resourceManagerSession = (uint)VI_NULL;
                    // Prefixing Source records which wrapper the failure passed through; every
                    // public method does the same with its own name.
                    e.Source = "Read " + e.Source;
                    throw e;
                }
                else
                {
                    returnBytes = new Byte[actualCount];
                    Array.Copy(dataRead, returnBytes, actualCount);
                    return returnBytes;
                }
            }

        }


        /// <summary>
        /// Reads exactly one byte per call; if the library reports success without moving a byte,
        /// the 0 the new array starts with is returned. Any failure closes both sessions and
        /// rethrows.
        /// </summary>
        public byte ReadByte()
        {
            try
            {
                if (IsOpen() == false)
                {
                    Open();
                }

                byte[] dataRead = new Byte[1];
                uint actualCount = 0;
                int result = viRead(instrumentSession,
                    dataRead,
                    1,
                    ref actualCount);
                switch (result)
                {
                    case VI_SUCCESS:
                    case VI_SUCCESS_MAX_CNT:
                    case VI_SUCCESS_TERM_CHAR:
                        break;

                    default:
                        throw new Exception("viRead() error: " + GetStatusCodeDescription(result));
                }

                byte returnByte = dataRead[0];

                return returnByte;
            }
            catch (Exception e)
            {
                viClose(instrumentSession);
                instrumentSession = (uint)VI_NULL;
                viClose(resourceManagerSession);
                resourceManagerSession = (uint)VI_NULL;
                e.Source = "ReadByte " + e.Source;
                throw e;
            }

        }

        /// <summary>
        /// Reads a reply of any length by calling viRead with a 256-byte buffer until a call ends
        /// for a reason other than filling it. Example: a 600-byte reply gives chunks of 256 and
        /// 256, each with VI_SUCCESS_MAX_CNT, then 88 ending at the newline, so three calls build
        /// the 600-character string.
        /// </summary>
        public string ReadString()
        {
            try
            {
                if (IsOpen() == false)
                {
                    Open();
                }

                string returnString = "";
                uint actualCount = 0;
                int result;
                do
                {
                    // A fresh buffer each pass, and only the first actualCount bytes are decoded,
                    // so bytes from an earlier chunk never leak into the result.
                    Byte[] dataRead = new Byte[256];
                    result = viRead(instrumentSession,
                        dataRead,
                        256,
                        ref actualCount);
                    switch (result)
                    {
                        case VI_SUCCESS:
                        case VI_SUCCESS_MAX_CNT:
                        case VI_SUCCESS_TERM_CHAR:
                            break;

                        default:
                            throw new Exception("viRead() error: " + GetStatusCodeDescription(result));
                    }

                    Byte[] returnBytes = new Byte[actualCount];
                    Array.Copy(dataRead, returnBytes, actualCount);
                    // ASCII decoding turns any byte above 0x7F into a question mark.
                    returnString += Encoding.ASCII.GetString(returnBytes);
                } while (result == VI_SUCCESS_MAX_CNT);

                return returnString;
            }
            catch (Exception e)
            {
                viClose(instrumentSession);
                instrumentSession = (uint)VI_NULL;
                viClose(resourceManagerSession);
                resourceManagerSession = (uint)VI_NULL;
                e.Source = "ReadString " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// One viRead for at most count bytes, decoded as ASCII; unlike the parameterless overload
        /// it does not continue when the buffer fills, so the rest of a longer reply stays for the
        /// next read.
        /// </summary>
        public string ReadString(int count)
        {
            try
            {
                if (IsOpen() == false)
                {
                    Open();
                }

                Byte[] dataRead = new Byte[count];
                uint actualCount = 0;
                int result = viRead(instrumentSession,
                    dataRead,
                    (uint)count,
                    ref actualCount);
                switch (result)
                {
                    case VI_SUCCESS:
                    case VI_SUCCESS_MAX_CNT:
                    case VI_SUCCESS_TERM_CHAR:
                        break;

                    default:
                        throw new Exception("viRead() error: " + GetStatusCodeDescription(result));
                }

                Byte[] returnBytes = new Byte[actualCount];
                Array.Copy(dataRead, returnBytes, actualCount);

                string returnString = Encoding.ASCII.GetString(returnBytes);

                return returnString;
            }
            catch (Exception e)
            {
                viClose(instrumentSession);
                instrumentSession = (uint)VI_NULL;
                viClose(resourceManagerSession);
                resourceManagerSession = (uint)VI_NULL;
                e.Source = "ReadString " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Sends the raw bytes followed by one 0x0A, so callers pass the command without a
        /// terminator; no escape-sequence replacement happens here.
        /// </summary>
        public void Write(Byte[] data)
        {
            DebugWrite("Write");
            try
            {
                if (IsOpen() == false)
                {
                    Open();
                }

                uint actualCount = 0;

                // The copy is one byte longer so the newline can go last, e.g. 5 data bytes become
                // a 6-byte write.
                Byte[] dataToWrite = new Byte[data.Length + 1];
                for (int i = 0; i < data.Length; i++)
                {
                    dataToWrite[i] = data[i];
                }
                dataToWrite[dataToWrite.Length - 1] = 0x0A;
                int result = viWrite(instrumentSession,
                    dataToWrite,
                    (uint)dataToWrite.Length,
                    ref actualCount);
                // Only exactly VI_SUCCESS counts as success; actualCount is not compared with the
                // length sent.
                if (result != VI_SUCCESS)
                {
                    throw new Exception("viWrite() error: " + GetStatusCodeDescription(result));
                }
            }
            catch (Exception e)
            {
                viClose(instrumentSession);
                instrumentSession = (uint)VI_NULL;
                viClose(resourceManagerSession);
                resourceManagerSession = (uint)VI_NULL;
                e.Source = "Write " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Sends a single byte with no newline appended, unlike Write and WriteString.
        /// </summary>
        public void WriteByte(byte data)
        {
            try
            {
                if (IsOpen() == false)
                {
                    Open();
                }

                uint actualCount = 0;

                Byte[] dataToWrite = new Byte[1];
                dataToWrite[0] = data;
                int result = viWrite(instrumentSession,
                    dataToWrite,
                    (uint)dataToWrite.Length,
                    ref actualCount);
                if (result != VI_SUCCESS)
                {
                    throw new Exception("viWrite() error: " + GetStatusCodeDescription(result));
                }
            }
            catch (Exception e)
            {
                viClose(instrumentSession);
                instrumentSession = (uint)VI_NULL;
                viClose(resourceManagerSession);
                resourceManagerSession = (uint)VI_NULL;
                e.Source = "WriteByte " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Appends a newline, turns the two-character sequences backslash-n and backslash-r into
        /// real line feed and carriage return, then sends the ASCII bytes in one viWrite.
        /// </summary>
        public void WriteString(string data)
        {
            DebugWrite("WriteString(" + data + ")");
            try
            {
                if (IsOpen() == false)
                {
                    Open();
                }

                uint actualCount = 0;

                // The newline is added before replacement and is already a real line feed, so the
                // replacement leaves it alone; e.g. SYST:ERR? followed by a typed backslash and r
                // is sent as SYST:ERR? then CR then LF.
                data += "\n";
                Byte[] dataToWrite = Encoding.ASCII.GetBytes(ReplaceCommonEscapeSequences(data));

                DebugWrite("viWrite (Length" + (uint)dataToWrite.Length + ")Session" + instrumentSession);

                int result = viWrite(instrumentSession,
                    dataToWrite,
                    (uint)dataToWrite.Length,
                    ref actualCount);
                if (result != VI_SUCCESS)
                {
                    DebugWrite("viWrite() error: " + GetStatusCodeDescription(result) + "InstrumentSession" + instrumentSession);
                    throw new Exception("viWrite() error: " + GetStatusCodeDescription(result));
                }
            }
            catch (Exception e)
            {
                viClose(instrumentSession);
                instrumentSession = (uint)VI_NULL;
                viClose(resourceManagerSession);
                resourceManagerSession = (uint)VI_NULL;
                e.Source = "WriteString " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Reports only whether an instrument handle is held; it does not contact the device.
        /// </summary>
        public bool IsOpen()
        {
            bool isOpen = false;
            try
            {
                if (instrumentSession != VI_NULL)
                {
                    isOpen = true;
                }
            }
            catch (Exception e)
            {
                e.Source = "IsOpen " + e.Source;
                throw e;
            }

            return isOpen;
        }
        /// <summary>
        /// Releases the instrument session before the resource-manager session. Each field is
        /// cleared before its viClose, so even a failing close leaves the object marked closed. If
        /// the instrument close throws, the resource-manager step is skipped and that handle stays
        /// set until a later Close.
        /// </summary>
        public void Close()
        {
            uint instrumentSessionToClose = (uint)VI_NULL;
            uint resourceManagerSessionToClose = (uint)VI_NULL;
            try
            {
                if (instrumentSession != VI_NULL)
                {
                    instrumentSessionToClose = instrumentSession;
                    instrumentSession = (uint)VI_NULL;
                    int result = viClose(instrumentSessionToClose);
                    switch (result)
                    {
                        case VI_SUCCESS:
                        case VI_WARN_NULL_OBJECT:
                            break;

                        default:
                            throw new Exception("viClose(instrumentSessionToClose) error: " + GetStatusCodeDescription(result));
                    }
                }

                if (resourceManagerSession != VI_NULL)
                {
                    resourceManagerSessionToClose = resourceManagerSession;
                    resourceManagerSession = (uint)VI_NULL;
                    int result = viClose(resourceManagerSessionToClose);
                    switch (result)
                    {
                        case VI_SUCCESS:
                        case VI_WARN_NULL_OBJECT:
                            break;

                        default:
                            throw new Exception("viClose(resourceManagerSessionToClose) error: " + GetStatusCodeDescription(result));
                    }
                }
            }
            catch (Exception e)
            {
                e.Source = "Close " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Starts from a clean state by calling Close, then opens the default resource manager,
        /// opens Resource with access mode and open timeout both 0, and configures the new session.
        /// A failure while obtaining a handle clears that handle and rethrows with Open prefixed to
        /// Source.
        /// </summary>
        public void Open()
        {
            DebugWrite("Open");
            int result;

            try
            {
                Close();
            }
            catch (Exception e)
            {
                e.Source = "Open " + e.Source;
                throw e;
            }

            try
            {
                if (resourceManagerSession == VI_NULL)
                {
                    result = viOpenDefaultRM(ref resourceManagerSession);
                    DebugWrite("viOpenDefaultRM " + resourceManagerSession);
                    if (result != VI_SUCCESS)
                    {
                        resourceManagerSession = (uint)VI_NULL;
                        DebugWrite("viOpenDefaultRM() error: " + GetStatusCodeDescription(result));
                        throw new Exception("viOpenDefaultRM() error: " + GetStatusCodeDescription(result));
                    }
                }

            }
            catch (Exception e)
            {
                resourceManagerSession = (uint)VI_NULL;
                e.Source = "Open " + e.Source;
                throw e;
            }

            try
            {
                DebugWrite("ViOpen " + resourceManagerSession);
                result = viOpen(resourceManagerSession,
                    resource,
                    (uint)VI_FALSE,
                    (uint)VI_FALSE,
                    ref instrumentSession);
                DebugWrite("ViOpen returns " + resourceManagerSession + " InstrumentSession" + instrumentSession);
                // On failure only instrumentSession is cleared; the resource-manager handle
                // obtained above is kept and is released by the Close at the start of the next
                // Open.
                if (result != VI_SUCCESS)
                {
                    DebugWrite("viOpen() error: " + GetStatusCodeDescription(result));
                    throw new Exception("viOpen() error: " + GetStatusCodeDescription(result));
                }

            }
            catch (Exception e)
            {
                instrumentSession = (uint)VI_NULL;
                e.Source = "Open " + e.Source;
                throw e;
            }

            try
            {
                // Newline as termination character, together with VI_ATTR_TERMCHAR_EN below, lets
                // reads stop at the end of a line, which is what ends the ReadString loop.
                result = viSetAttribute(instrumentSession,
                    VI_ATTR_TERMCHAR,
                    0x0A); //new line characters
                // This check accepts any non-negative status, warnings included, since VISA
                // reports errors as negative codes; the later checks require exactly VI_SUCCESS.
                if (result < 0)
                {
                    throw new Exception("viSetAttribute() error: " + GetStatusCodeDescription(result));
                }


                result = viSetAttribute(instrumentSession,
                    VI_ATTR_TERMCHAR_EN,
                    (uint)(VI_TRUE));
                if (result != VI_SUCCESS)
                {
                    throw new Exception("viSetAttribute() error: " + GetStatusCodeDescription(result));
                }

                // Applies the cached timeout, so a value set through IOTimeout while closed takes
                // effect here.
                result = viSetAttribute(instrumentSession,
                    VI_ATTR_TMO_VALUE,
                    (uint)timeoutMilliseconds);
                if (result != VI_SUCCESS)
                {
                    throw new Exception("viSetAttribute() error: " + GetStatusCodeDescription(result));
                }

                result = viSetAttribute(instrumentSession,
                    VI_ATTR_RD_BUF_OPER_MODE,
                    VI_FLUSH_ON_ACCESS);
                if (result != VI_SUCCESS)
                {
                    throw new Exception("viSetAttribute() error: " + GetStatusCodeDescription(result));
                }

                result = viSetAttribute(instrumentSession,
                    VI_ATTR_WR_BUF_OPER_MODE,
                    VI_FLUSH_ON_ACCESS);
                if (result != VI_SUCCESS)
                {
                    throw new Exception("viSetAttribute() error: " + GetStatusCodeDescription(result));
                }

                // With END signalling off, writes do not mark their last byte, which leaves the
                // newline appended by Write and WriteString as the only message terminator.
                result = viSetAttribute(instrumentSession,
                    VI_ATTR_SEND_END_EN,
                    (uint)(VI_FALSE));
                if (result != VI_SUCCESS)
                {
                    throw new Exception("viSetAttribute() error: " + GetStatusCodeDescription(result));
                }
            }
            catch (Exception e)
            {
                e.Source = "Open " + e.Source;
                throw e;
            }
        }

        /// <summary>
        /// Releases both sessions through Close; calling it again does nothing because Close skips
        /// handles that are already VI_NULL.
        /// </summary>
        public void Dispose()
        {
            Close();
        }
        #endregion

        #region private methods
        /// <summary>
        /// Replaces literal backslash-n and backslash-r pairs typed into command strings with the
        /// real control characters; other backslash sequences pass through unchanged.
        /// </summary>
        private string ReplaceCommonEscapeSequences(string str)
        {
            return str.Replace("\\n", "\n").Replace("\\r", "\r");
        }

        /// <summary>
        /// Asks the library to describe the status code into a 256-byte buffer and strips the NUL
        /// bytes padding the unused tail. The native return value is ignored; only a managed
        /// exception, such as the DLL failing to load, selects the fallback text with the numeric
        /// code.
        /// </summary>
        private string GetStatusCodeDescription(int statusCode)
        {
            string statusCodeDescription;

            try
            {
                Byte[] description = new Byte[256];
                viStatusDesc(instrumentSession, (uint)statusCode, description);
                statusCodeDescription = (Encoding.ASCII.GetString(description)).Replace("\0", "");
            }
            catch (Exception)
            {
                statusCodeDescription = "Unknown, status code: " + statusCode.ToString();
            }

            return statusCodeDescription;
        }
        #endregion
    }
}
