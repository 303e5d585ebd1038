using System;
using System.IO.Ports;
using RALNOZA.TILib.Logger;
using RALNOZA.TILib.HWInterface;

namespace RALNOZA.CyroTix.HWInterface
{
    /// <summary>
    /// From Microsoft's MSDN Library Center:
    /// Handshake Enumeration
    /// Specifies the control protocol used in establishing a serial port communication for a SerialPort object.
    /// 
    /// Member Name                     Description
    /// None                            No control protocol is used.
    /// 
    /// RequestToSend                   Request-to-Send (RTS) hardware flow control is used.
    ///                                 RTS is enabled if the ReadBufferSize property is lower than 90 percent full. 
    /// 
    /// RequestToSendXOnXOff            Both Request-to-Send (RTS) hardware flow control and
    ///                                 the XON/XOFF software control protocol are used.
    ///                                 RTS hardware flow control is used as specified in RequestToSend,
    ///                                 and XON/XOFF software control is used as specified in XOnXOff.  
    /// 
    /// XOnXOff                         The XON/XOFF software control protocol is used.
    /// 
    /// --------------------------------------------------------------------------------------------------
    /// From Microsoft's MSDN Library Center:
    /// Parity Enumeration
    /// Specifies the parity bit for a SerialPort object.
    /// 
    /// Member Name                 Description
    /// Even                        Sets the parity bit so that the count of bits set is an even number.
    /// 
    /// Mark                        Leaves the parity bit set to 1.
    /// 
    /// None                        No parity check occurs. 
    /// 
    /// Odd                         Sets the parity bit so that the count of bits set is an odd number.
    /// 
    /// Space                       Leaves the parity bit set to 0.  
    /// 
    /// --------------------------------------------------------------------------------------------------
    /// From Microsoft's MSDN Library Center:
    /// StopBits Enumeration
    /// Specifies the number of stop bits used on the SerialPort object.
    /// 
    /// Member Name                 Description
    /// 
    /// None                        No stop bits are used. This value is not supported by the StopBits property.
    /// 
    /// One                         One stop bit is used.
    /// 
    /// OnePointFive                1.5 stop bits are used.
    /// 
    /// Two                         Two stop bits are used.  
    /// </summary>
    public class SerialPort : ISerialPort
    {
        /// <summary>
        /// Port numbers run from 1 to this value, and each number maps to array slot number minus
        /// one, so port 1 is slot 0 and port 256 is slot 255.
        /// </summary>
        private const int NumberOfPorts = 256;
        /// <summary>
        /// This array is static, so every SerialPort instance shares the same 256 underlying port
        /// objects. Closing or reconfiguring a port through one instance affects every other
        /// instance that has the same port number selected.
        /// </summary>
        private static System.IO.Ports.SerialPort[] serialPortArray;
        /// <summary>
        /// How many live instances have each port number selected, indexed like serialPortArray.
        /// </summary>
        private static int[] portUserCounts = new int[NumberOfPorts];
        private int baudRate;
        /// <summary>
        /// This is only set by the PortNumber setter, so GetUnderlyingPort returns null until a
        /// port number has been assigned.
        /// </summary>
        private System.IO.Ports.SerialPort currentSerialPort;
        /// <summary>
        /// The default is 1, so slot 0 is valid even before PortNumber is set. Other members index
        /// with portNumber - 1 and depend on this value never dropping below 1.
        /// </summary>
        private int portNumber = 1;
        private Handshake handshake;
        private int dataBits;
        private Parity parity;
        private System.IO.Ports.StopBits stopBits;

        /// <summary>
        /// The baud rate to use for communications on the current port. Valid baud rate values
        /// are provided by the Configuration namespace's SerialPortConfiguration.BaudRate object.
        /// </summary>
        public int BaudRate
        {
            get
            {
                Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "SerialPort.BaudRate get", baudRate.ToString()));

                return baudRate;
            }

            set
            {
                baudRate = value;

                Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "SerialPort.BaudRate set", baudRate.ToString()));
            }
        }

        /// <summary>
        /// The current port number.
        /// </summary>
        public int PortNumber
        {
            get
            {
                Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "SerialPort.PortNumber get", portNumber.ToString()));

                return portNumber;
            }

            set
            {
                // The setter rejects values outside 1..NumberOfPorts before any indexing happens,
                // which keeps every later portNumber - 1 lookup inside the shared array.
                if (value < 1 || value > NumberOfPorts)
                {
                    ArgumentOutOfRangeException exc = new ArgumentOutOfRangeException("PortNumber", value, "Unsupported port number");
                    Log.Add(new Message(MessageType.HW_INTERFACE_EXCEPTION, "SerialPort.PortNumber set", exc));
                    throw exc;
                }
                else
                {
                    // The previously selected port is closed only when the number actually
                    // changes. Setting the same number again leaves an open port open.
                    if (value != portNumber)
                    {
                        Close(portNumber);
                        System.Threading.Interlocked.Decrement(ref portUserCounts[portNumber - 1]);
                        System.Threading.Interlocked.Increment(ref portUserCounts[value - 1]);
                    }

                    portNumber = value;
                    // This keeps the reference that GetUnderlyingPort returns in step with the
                    // selected slot.
                    currentSerialPort = serialPortArray[portNumber - 1];
                }

                Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "SerialPort.PortNumber set", portNumber.ToString()));
            }
        }

        /// <summary>
        /// The handshake protocol to use with the current port. Valid protocols are N, R and X, meaning
        /// no handshaking, request to send and xon/xoff, respectively.
        /// </summary>
        public string Handshake
        {
            get
            {
                string handshakeString = "";

                // The getter only recognises the three codes the setter can produce.
                // RequestToSendXOnXOff has no code, so if the field ever held it, the getter would
                // throw instead of returning a code.
                switch (handshake)
                {
                    case System.IO.Ports.Handshake.None:
                        handshakeString = "N";
                        break;
                    case System.IO.Ports.Handshake.RequestToSend:
                        handshakeString = "R";
                        break;
                    case System.IO.Ports.Handshake.XOnXOff:
                        handshakeString = "X";
                        break;
                    default:
                        ArgumentOutOfRangeException exc = new ArgumentOutOfRangeException("Unknown handshake value");
                        Log.Add(new Message(MessageType.HW_INTERFACE_EXCEPTION, "SerialPort.Handshake get", exc));
                        throw exc;
                }

                Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "SerialPort.Handshake get", handshakeString));

                return handshakeString;
            }
            set
            {
                // Only the first character counts and case does not matter, so "n", "None" and
                // "NO" all select None. An empty string throws IndexOutOfRangeException here
                // rather than the logged ArgumentOutOfRangeException, and null throws before
                // anything is logged.
                char newHandshake = value.ToUpper()[0];

                switch (newHandshake)
                {
                    case 'N':
                        handshake = System.IO.Ports.Handshake.None;
                        break;

                    case 'R':
                        handshake = System.IO.Ports.Handshake.RequestToSend;
                        break;

                    case 'X':
                        handshake = System.IO.Ports.Handshake.XOnXOff;
                        break;

                    default:
                        ArgumentOutOfRangeException exc = new ArgumentOutOfRangeException("Unknown handshake value: " + newHandshake);
                        Log.Add(new Message(MessageType.HW_INTERFACE_EXCEPTION, "SerialPort.Handshake set", exc));
                        throw exc;
                }

                Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "SerialPort.Handshake set", newHandshake));
            }
        }

        /// <summary>
        /// The number of data bits in a character to use with the current port.
        /// </summary>
        public int DataBits
        {
            get
            {
                Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "SerialPort.DataBits get", dataBits.ToString()));

                return dataBits;
            }

            set
            {
                dataBits = value;

                Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "SerialPort.DataBits set", dataBits.ToString()));
            }
        }

        /// <summary>
        /// The parity-checking protocol to use with the current port. Valid parity values are N, E
        /// and O, meaning none, even and odd, respectively.
        /// </summary>
        public string Parity
        {
            get
            {
                string parityString = "";

                // Mark and Space have no code, so the setter cannot produce them and the getter
                // throws if the field holds either.
                switch (parity)
                {
                    case System.IO.Ports.Parity.Even:
                        parityString = "E";
                        break;
                    case System.IO.Ports.Parity.None:
                        parityString = "N";
                        break;
                    case System.IO.Ports.Parity.Odd:
                        parityString = "O";
                        break;
                    default:
                        ArgumentOutOfRangeException exc = new ArgumentOutOfRangeException("Unknown parity value");
                        Log.Add(new Message(MessageType.HW_INTERFACE_EXCEPTION, "SerialPort.Parity get", exc));
                        throw exc;
                }

                Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "SerialPort.Parity get", parityString));

                return parityString;
            }
            set
            {
                // As with Handshake, only the first character is used and case is ignored, so
                // "even" gives Even. An empty or null value fails before the switch and is not
                // logged.
                char newParity = value.ToUpper()[0];

                switch (newParity)
                {
                    case 'E':
                        parity = System.IO.Ports.Parity.Even;
                        break;

                    case 'N':
                        parity = System.IO.Ports.Parity.None;
                        break;

                    case 'O':
                        parity = System.IO.Ports.Parity.Odd;
                        break;

                    default:
                        ArgumentOutOfRangeException exc = new ArgumentOutOfRangeException("Unknown parity value: " + newParity);
                        Log.Add(new Message(MessageType.HW_INTERFACE_EXCEPTION, "SerialPort.Parity set", exc));
                        throw exc;
                }

                Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "SerialPort.Parity set", newParity));
            }
        }

        /// <summary>
        /// The number of stop bits to use with the current port. Valid values are 0, 1 and 2, meaning
        /// none, one and two, respectively.
        /// </summary>
        public int StopBits
        {
            get
            {
                int stopBitsValue = 0;

                // OnePointFive has no numeric code, so the getter throws for it. Zero maps to
                // None.
                switch (stopBits)
                {
                    case System.IO.Ports.StopBits.None:
                        stopBitsValue = 0;
                        break;

                    case System.IO.Ports.StopBits.One:
                        stopBitsValue = 1;
                        break;

                    case System.IO.Ports.StopBits.Two:
                        stopBitsValue = 2;
                        break;

                    default:
                        ArgumentOutOfRangeException exc = new ArgumentOutOfRangeException("Unknown stop bits value: " + stopBits.ToString());
                        Log.Add(new Message(MessageType.HW_INTERFACE_EXCEPTION, "SerialPort.StopBits get", exc));
                        throw exc;
                }

                Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "SerialPort.StopBits get", stopBitsValue.ToString()));

                return stopBitsValue;
            }
            set
            {
                switch (value)
                {
                    // StopBits.None is accepted here but only applied to the port in Open.
                    // System.IO.Ports rejects it there, so choosing 0 makes the next Open throw.
                    case 0:
                        stopBits = System.IO.Ports.StopBits.None;
                        break;

                    case 1:
                        stopBits = System.IO.Ports.StopBits.One;
                        break;

                    case 2:
                        stopBits = System.IO.Ports.StopBits.Two;
                        break;

                    default:
                        ArgumentOutOfRangeException exc = new ArgumentOutOfRangeException("Unknown stop bits value: " + value.ToString());
                        Log.Add(new Message(MessageType.HW_INTERFACE_EXCEPTION, "SerialPort.StopBits set", exc));
                        throw exc;
                }

                Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "SerialPort.StopBits set", value.ToString()));
            }
        }

        /// <summary>
        /// The constructor.
        /// </summary>
        public SerialPort()
        {
            System.Threading.Interlocked.Increment(ref portUserCounts[this.portNumber - 1]);
            Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "SerialPort()", "Entry"));

            // The shared array is built only once, by the first instance constructed. Later
            // instances reuse the existing port objects along with their current timeouts and open
            // state.
            if (serialPortArray == null)
            {
                serialPortArray = new System.IO.Ports.SerialPort[NumberOfPorts];

                for (int portNumber = 0; portNumber < NumberOfPorts; portNumber++)
                {
                    serialPortArray[portNumber] = new System.IO.Ports.SerialPort();
                    // The default timeout is 10000 ms, so a read or write waits up to 10 seconds
                    // before it times out. IOTimeout can change this per slot.
                    serialPortArray[portNumber].ReadTimeout = 10000;
                    serialPortArray[portNumber].WriteTimeout = 10000;
                }

                Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "SerialPort()", "Exit, serialPortArray was null"));
            }
            else
            {
                Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "SerialPort()", "Exit, serialPortArray was not null"));
            }
        }

        /// <summary>
        /// The destructor.
        /// </summary>
        ~SerialPort()
        {
            Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "~SerialPort()", "Entry"));
            // Close acts on the shared slot for this instance's port number, so it is only
            // called when no other live instance still has that port number selected.
            if (System.Threading.Interlocked.Decrement(ref portUserCounts[portNumber - 1]) == 0)
            {
                this.Close();
            }
            Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "~SerialPort()", "Exit"));
        }
        #region IHWStream Methods /////////////////////////////////////////

        /// <summary>
        /// The I/O timeout for the current connection.
        /// </summary>
        public System.TimeSpan IOTimeout
        {
            get
            {
                // The timeout is read only from ReadTimeout. The setter keeps ReadTimeout and
                // WriteTimeout equal, so this value stands for both. For example, 2500 ms gives
                // 00:00:02.5.
                TimeSpan timeout = new TimeSpan(0, 0, 0, 0, serialPortArray[portNumber - 1].ReadTimeout);

                Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "SerialPort.IOTimeout get", timeout.ToString()));

                return timeout;
            }

            set
            {
                // TotalMilliseconds is truncated to int, so 1.9 ms becomes 1 ms. Spans too large
                // for int do not fit this conversion.
                serialPortArray[portNumber - 1].ReadTimeout = (int)value.TotalMilliseconds;
                serialPortArray[portNumber - 1].WriteTimeout = (int)value.TotalMilliseconds;

                Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "SerialPort.IOTimeout set", value.ToString()));
            }
        }

        /// <summary>
        /// Read specified number of bytes from the specified port number.
        /// </summary>
        /// <param name="count">Number of bytes to read.</param>
        /// <returns>Returns characters read.</returns>
        public byte[] Read(int count)
        {
            Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                                                        "SerialPort.Read(int count)",
                                                        String.Format("Entry, count = {0}", count)));

            try
            {
                // The buffer is allocated before the count check, so a negative count throws
                // OverflowException inside the try block and is logged. A count of zero returns an
                // empty array.
                byte[] buffer = new byte[count];
                byte[] data;
                int readCount = 0;
                int timeoutTmp = serialPortArray[portNumber - 1].ReadTimeout;

                if (count < 1)
                {
                    data = new byte[0];
                    Log.Add(new Message(MessageType.HW_INTERFACE_RAW_DATA_READ, "SerialPort.Read(int count)", data));
                    Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "SerialPort.Read(int count)",
                                                                                            "Exit, count < 1"));

                    return data;
                }

                // Check to see if the serial port is open
                if (IsOpen() == false)
                {
                    Open();
                }

                // wait for desired number of characters before returning
                while (readCount < count)
                {
                    // Read the remaining data (if any) available in the input buffer
                    try
                    {
                        if (readCount == 0)
                        {
                            // The first byte is read using the full configured timeout. No data at
                            // all before that timeout is treated as a real failure.
                            buffer[0] = (byte)(serialPortArray[portNumber - 1].ReadByte());
                            readCount++;
                            // Once the first byte arrives, the remaining bytes are waited on for
                            // only 2 s each. A device that sends fewer bytes than requested then
                            // returns a short result after 2 s instead of the full timeout.
                            serialPortArray[portNumber - 1].ReadTimeout = 2000; //change timeout to short TO after first char
                        }
                        else
                        {
                            // Read can return fewer bytes than asked for, so the loop adds up
                            // partial reads until count is reached.
                            readCount += serialPortArray[portNumber - 1].Read(buffer, readCount, count - readCount);
                        }
                    }
                    catch (Exception exc)
                    {
                        // A timeout with no bytes read is rethrown. The outer catch then prefixes
                        // Source a second time, so it reads "Read Read ...". Note that ReadTimeout
                        // stays at its configured value in this case, because it is only lowered
                        // after the first byte.
                        if (readCount == 0) //No chars were read so there was really a timeout error
                        {
                            exc.Source = "Read " + exc.Source;
                            throw exc;
                        }
                        else //Some chars were read before the timeout so the comm port is fine!
                        {
                            // The 2 s timeout set after the first byte must be put back on both
                            // return paths. Otherwise the shared port keeps the short timeout for
                            // every later caller.
                            serialPortArray[portNumber - 1].ReadTimeout = timeoutTmp; //restore before return
                            data = new byte[readCount];
                            System.Array.Copy(buffer, data, readCount);
                            Log.Add(new Message(MessageType.HW_INTERFACE_RAW_DATA_READ,
                                 "SerialPort.Read(int count)",
                                                             data));
                            Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                                                             "SerialPort.Read(int count)", "Exit, exception caught, but data read"));
                            return data;
                        }//else
                    }//catch

                    // give the data time to arrive
                    System.Threading.Thread.Sleep(1);
                }//while

                serialPortArray[portNumber - 1].ReadTimeout = timeoutTmp; //restore before return
                data = new byte[readCount];
                System.Array.Copy(buffer, data, readCount);
                Log.Add(new Message(MessageType.HW_INTERFACE_RAW_DATA_READ,
                                     "SerialPort.Read(int count)",
                                                 data));
                Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                                                 "SerialPort.Read(int count)", "Exit, read expected amount of data"));

                return data;
            }
            catch (Exception exc)
            {
                exc.Source = "Read " + exc.Source;
                Log.Add(new Message(MessageType.HW_INTERFACE_EXCEPTION, "SerialPort.Read(int count)", exc));
                throw exc;
            }
        }


        /// <summary>
        /// Read a byte from the port.
        /// </summary>
        /// <returns></returns>
        public byte ReadByte()
        {
            Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                                                        "SerialPort.ReadByte()",
                                                        "Entry"));

            try
            {
                // Check to see if the serial port is open
                if (IsOpen() == false)
                {
                    Open();
                }

                byte data = (byte)(serialPortArray[portNumber - 1].ReadByte());

                Log.Add(new Message(MessageType.HW_INTERFACE_RAW_DATA_READ,
                                                             "SerialPort.ReadByte()",
                                                             data));
                Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                                                             "SerialPort.ReadByte()",
                                                             "Exit"));

                return data;
            }
            catch (Exception exc)
            {
                exc.Source = "ReadByte " + exc.Source;
                Log.Add(new Message(MessageType.HW_INTERFACE_EXCEPTION, "SerialPort.ReadByte()", exc));
                throw exc;
            }
        }


        /// <summary>
        /// Read a single line from port.
        /// </summary>
        /// <returns></returns>
        public string ReadString()
        {
            Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                                                        "SerialPort.ReadString()",
                                                        "Entry"));

            try
            {
                // Check to see if the serial port is open
                if (IsOpen() == false)
                {
                    Open();
                }

                // ReadLine blocks until it sees the port's NewLine or the timeout expires.
                // Trailing whitespace is trimmed and a single "\n" is added back, and real CR/LF
                // characters are then turned into the literal text \n and \r. For example, "OK\r"
                // becomes "OK\n" and then "OK\\n".
                string data = InsertCommonEscapeSequences(serialPortArray[portNumber - 1].ReadLine().TrimEnd() + '\n');

                Log.Add(new Message(MessageType.HW_INTERFACE_RAW_DATA_READ,
                                                             "SerialPort.ReadString()",
                                                             data));
                Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                                                             "SerialPort.ReadString()",
                                                             "Exit"));

                return data;
            }
            catch (Exception exc)
            {
                exc.Source = "ReadString " + exc.Source;
                Log.Add(new Message(MessageType.HW_INTERFACE_EXCEPTION, "SerialPort.ReadString()", exc));
                throw exc;
            }
        }


        public string ReadStringEntire()
        {
            Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                                                        "SerialPort.ReadStringEntire()",
                                                        "Entry"));
            try
            {
                // Check to see if the serial port is open
                if (IsOpen() == false)
                {
                    Open();
                }

                string data = "";
                // This returns only what is already buffered and never waits. The result is an
                // empty string when nothing has arrived, and bytes that arrive after the buffer
                // empties are left for a later read.
                while (serialPortArray[portNumber - 1].BytesToRead > 0)
                    data += serialPortArray[portNumber - 1].ReadExisting();

                Log.Add(new Message(MessageType.HW_INTERFACE_RAW_DATA_READ,
                                                             "SerialPort.ReadStringEntire()",
                                                             data));
                Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                                                             "SerialPort.ReadStringEntire()",
                                                             "Exit"));

                return data;
            }
            catch (Exception exc)
            {
                // The Source prefix is "ReadString" rather than the method's own name, so
                // exceptions from this method cannot be told apart from ReadString by Source
                // alone.
                exc.Source = "ReadString " + exc.Source;
                Log.Add(new Message(MessageType.HW_INTERFACE_EXCEPTION, "SerialPort.ReadStringEntire()", exc));
                throw exc;
            }
        }

        /// <summary>
        /// Read an ASCII string from port.
        /// </summary>
        /// <param name="count">Number of characters to read.</param>
        /// <returns>Returns ASCII string read.</returns>
        public string ReadString(int count)
        {
            Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                                                        "SerialPort.ReadString(int count)",
                                                        String.Format("Entry, count = {0}", count)));

            try
            {
                // A count below 1 returns "" at once, without opening the port and without logging
                // any data.
                if (count < 1)
                {
                    return ("");
                }
                //Max number allowed
                System.Char[] data = new System.Char[count];
                int i = 0;
                bool foundEOL = false;

                // Check to see if the serial port is open
                if (IsOpen() == false)
                {
                    Open();
                }

                // wait for desired number of characters before returning or EOL char found
                while (!(i >= count))
                {
                    // Each character waits up to ReadTimeout. A timeout partway through discards
                    // the characters already read and throws.
                    System.Char c = (System.Char)(serialPortArray[portNumber - 1].ReadChar());
                    // Carriage returns are dropped and do not count toward count. Line feeds are
                    // stored and count. For example, "AB\r\n" with count 10 stores "AB\n", and
                    // after trimming and the added "\n" the result is "AB\\n".
                    if (c != '\r')
                    {
                        data[i] = c;
                        i++;
                    }

                    if (c == '\n')
                    {
                        foundEOL = true;
                        break;
                    }
                }//while

                // TrimEnd also removes the stored "\n", so it is added back below only when a line
                // end was actually seen. A read cut short by count gets no "\n".
                string dataStr = (new System.String(data, 0, i)).TrimEnd();
                if (foundEOL == true)
                    dataStr += '\n';

                dataStr = InsertCommonEscapeSequences(dataStr);

                Log.Add(new Message(MessageType.HW_INTERFACE_RAW_DATA_READ,
                                     "SerialPort.ReadString(int count)",
                                                 dataStr));
                Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                                                 "SerialPort.ReadString(int count)",
                                                 "Exit"));

                return dataStr;
            }
            catch (Exception exc)
            {
                exc.Source = "ReadString " + exc.Source;
                Log.Add(new Message(MessageType.HW_INTERFACE_EXCEPTION, "SerialPort.ReadString(int count)", exc));
                throw exc;
            }
        }

        public int GetAvailableBytes()
        {
            // This does not open the port first. On a closed port, the System.IO.Ports property
            // throws rather than returning 0.
            return serialPortArray[portNumber - 1].BytesToRead;
        }

        /// <summary>
        /// Read an ASCII string from port.
        /// </summary>
        /// <param name="count">Number of characters to read.</param>
        /// <returns>Returns ASCII string read.</returns>
        public string ReadStringBlock(int count)
        {
            return ReadString(count);
        }

        /// <summary>
        /// Write specified number of bytes to the currently selected port.
        /// </summary>
        /// <param name="data">The byte data to write.</param>
        public void Write(byte[] data)
        {
            Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "SerialPort.Write(byte[] data)", "Entry"));

            try
            {
                // Open the serial port if it is closed
                if (IsOpen() == false)
                {
                    Open();
                }

                // Read any characters in the serial port stream before writing to avoid unexpected responses being
                // misinterpreted as the response from the most recently issued command (only when
                // there are any: Mono's ReadExisting waits for a byte when none is buffered)
                if (serialPortArray[portNumber - 1].BytesToRead > 0)
                    serialPortArray[portNumber - 1].ReadExisting();

                // Write the data to the serial port
                serialPortArray[portNumber - 1].Write(data, 0, data.GetLength(0));
            }
            catch (Exception exc)
            {
                exc.Source = "Write " + exc.Source;
                Log.Add(new Message(MessageType.HW_INTERFACE_EXCEPTION, "SerialPort.Write(byte[] data)", exc));
                throw exc;
            }

            Log.Add(new Message(MessageType.HW_INTERFACE_RAW_DATA_WRITE, "SerialPort.Write(byte[] data)", data));
            Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "SerialPort.Write(byte[] data)", "Exit"));
        }

        /// <summary>
        /// Write a byte to the currently selected port.
        /// </summary>
        /// <param name="data">The byte data to write.</param>
        public void WriteByte(byte data)
        {
            Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "SerialPort.WriteByte(byte data)", "Entry"));

            try
            {
                byte[] buffer = new byte[1];
                buffer[0] = data;

                // Open the serial port if it is closed
                if (IsOpen() == false)
                {
                    Open();
                }

                // Read any characters in the serial port stream before writing to avoid unexpected responses being
                // misinterpreted as the response from the most recently issued command (only when
                // there are any: Mono's ReadExisting waits for a byte when none is buffered)
                if (serialPortArray[portNumber - 1].BytesToRead > 0)
                    serialPortArray[portNumber - 1].ReadExisting();

                // Write the data to the serial port
                serialPortArray[portNumber - 1].Write(buffer, 0, 1);
            }
            catch (Exception exc)
            {
                exc.Source = "WriteByte " + exc.Source;
                Log.Add(new Message(MessageType.HW_INTERFACE_EXCEPTION, "SerialPort.WriteByte(byte data)", exc));
                throw exc;
            }

            Log.Add(new Message(MessageType.HW_INTERFACE_RAW_DATA_WRITE, "SerialPort.WriteByte(byte data)", data));
            Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "SerialPort.WriteByte(byte data)", "Exit"));
        }

        /// <summary>
        /// Write a string.
        /// </summary>
        /// <param name="data">The string data to write.</param>
        public void WriteString(string data)
        {
            Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "SerialPort.WriteString(string data)", "Entry"));

            try
            {
                // Open the serial port if it is closed
                if (IsOpen() == false)
                {
                    Open();
                }

                // Read any characters in the serial port stream before writing to avoid unexpected responses being
                // misinterpreted as the response from the most recently issued command (only when
                // there are any: Mono's ReadExisting waits for a byte when none is buffered)
                if (serialPortArray[portNumber - 1].BytesToRead > 0)
                    serialPortArray[portNumber - 1].ReadExisting();

                // Literal \n and \r text in the argument becomes real control characters, and
                // WriteLine then adds the port's NewLine. For example, "*IDN?" is sent as "*IDN?"
                // followed by NewLine. The log records the string before these replacements.
                serialPortArray[portNumber - 1].WriteLine(ReplaceCommonEscapeSequences(data));
            }
            catch (Exception exc)
            {
                exc.Source = "WriteString " + exc.Source;
                Log.Add(new Message(MessageType.HW_INTERFACE_EXCEPTION, "SerialPort.WriteString(string data)", exc));
                throw exc;
            }

            Log.Add(new Message(MessageType.HW_INTERFACE_RAW_DATA_WRITE, "SerialPort.WriteString(string data)", data));
            Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "SerialPort.WriteString(string data)", "Exit"));
        }

        /// <summary>
        /// Check to see if the port is open.
        /// </summary>
        /// <returns></returns>
        public bool IsOpen()
        {
            bool open = false;

            try
            {
                // portNumber is always kept in 1..256, so this indexing cannot go out of range.
                // The catch only rethrows errors raised by the port object itself.
                open = serialPortArray[portNumber - 1].IsOpen;
            }
            catch (Exception exc)
            {
                exc.Source = "IsOpen " + exc.Source;
                Log.Add(new Message(MessageType.HW_INTERFACE_EXCEPTION, "SerialPort.IsOpen()", exc));
                throw exc;
            }

            Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "SerialPort.IsOpen()", open));

            return open;
        }

        /// <summary>
        /// Close the current port.
        /// </summary>
        public void Close()
        {
            Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "SerialPort.Close()", "Entry"));

            try
            {
                serialPortArray[portNumber - 1].Close();
            }
            catch (Exception exc)
            {
                exc.Source = "Close " + exc.Source;
                Log.Add(new Message(MessageType.HW_INTERFACE_EXCEPTION, "SerialPort.Close()", exc));
                throw exc;
            }

            Log.Add(new Message(MessageType.HW_INTERFACE_USER_MESSAGE, "SerialPort.Close()", String.Format("Closed port {0}", portNumber)));
            Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "SerialPort.Close()", "Exit"));
        }

        /// <summary>
        /// Close the specified port.
        /// </summary>
        public void Close(int portToClose)
        {
            Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "SerialPort.Close(int portToClose)", String.Format("Entry, portToClose = {0}", portToClose)));

            try
            {
                // portToClose is not range-checked, so a value outside 1..NumberOfPorts throws
                // IndexOutOfRangeException, which is logged and rethrown.
                serialPortArray[portToClose - 1].Close();
            }
            catch (Exception exc)
            {
                exc.Source = "Close " + exc.Source;
                Log.Add(new Message(MessageType.HW_INTERFACE_EXCEPTION, "SerialPort.Close(int portToClose)", exc));
                throw exc;
            }

            Log.Add(new Message(MessageType.HW_INTERFACE_USER_MESSAGE, "SerialPort.Close(int portToClose)", String.Format("Closed port {0}", portToClose)));
            Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "SerialPort.Close(int portToClose)", "Exit"));
        }


        /// <summary>
        /// Open the currently selected port with the parameters already set.
        /// </summary>
        public void Open()
        {
            Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "SerialPort.Open()", "Entry"));

            try
            {
                // The port is closed first because System.IO.Ports refuses to change PortName on
                // an open port. This also means every Open resets the connection and picks up the
                // current settings.
                this.Close();
                // The device name comes straight from the number, so port 3 opens "COM3".
                serialPortArray[portNumber - 1].PortName = "COM" + portNumber.ToString();
                // The settings are only pushed to the port here, so changing BaudRate, Parity or
                // the other properties has no effect on an already open port until the next Open.
                // Every read and write method opens the port only when it is closed.
                serialPortArray[portNumber - 1].BaudRate = baudRate;
                serialPortArray[portNumber - 1].Handshake = handshake;
                serialPortArray[portNumber - 1].DataBits = dataBits;
                serialPortArray[portNumber - 1].Parity = parity;
                serialPortArray[portNumber - 1].StopBits = stopBits;
                serialPortArray[portNumber - 1].Open();
            }
            catch (Exception exc)
            {
                exc.Source = "Open " + exc.Source;
                Log.Add(new Message(MessageType.HW_INTERFACE_EXCEPTION, "SerialPort.Open()", exc));
                throw exc;
            }

            Log.Add(new Message(MessageType.HW_INTERFACE_RAW_DATA_WRITE, "SerialPort.Open()", String.Format("Opened port {0}", portNumber)));
            Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "SerialPort.Open()", "Exit"));
        }

        #endregion IHWStream Methods //////////////////////////////////////


        #region IHWInterface Methods //////////////////////////////////////////

        /// <summary>
        /// The interface for closing the port and releasing the resources.
        /// </summary>
        public void Dispose()
        {
            Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "SerialPort.Dispose()", "Entry"));
            // Dispose only closes the port. The shared port objects themselves are never disposed,
            // because other instances keep using them.
            this.Close();
            Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "SerialPort.Dispose()", "Exit"));
        }

        #endregion IHWInterface Methods ///////////////////////////////////////


        /// <summary>
        /// Returns the serial port use to communicate.
        /// </summary>
        /// <returns>Returns the serial port.</returns>
        public System.IO.Ports.SerialPort GetUnderlyingPort()
        {
            return currentSerialPort;
        }


        #region Private methods ///////////////////////////////////////////////

        private string ReplaceCommonEscapeSequences(string str)
        {
            // This turns the two-character text \n and \r into real control characters. Other
            // escape text is left as it is.
            return str.Replace("\\n", "\n").Replace("\\r", "\r");
        }


        private string InsertCommonEscapeSequences(string str)
        {
            // This is the reverse of ReplaceCommonEscapeSequences, so logged and returned text
            // shows line ends as visible \n and \r.
            return str.Replace("\n", "\\n").Replace("\r", "\\r");
        }


        #endregion Private methods ////////////////////////////////////////////
    }
}
