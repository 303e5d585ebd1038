/*
 * Hosts a single-client TCP server, a TCP client with an optional two-step login, and a serial
 * port, all as blocking calls that report success as a bool and log through the test log. Each
 * channel keeps its handle in an instance field, so the calls must come in order: open or connect,
 * then read and write, then close, on the same object. The server side also keeps the last
 * received text in a field so that a later send can echo it. Received server text is split into
 * name=value pairs that become global variables.
 */
using System;
using System.Text;
using System.IO;

using RALNOZA.TestResource;
using RALNOZA.QTMDotNetKernelInterface;

using System.Net;
using System.Net.Sockets;
using System.IO.Ports;
using System.Threading;

using RALNOZA.CTE.WLANCharPostProc;

namespace RALNOZA.CYSAVO.WLANCharPostProc
{
    class Networking
    {
        #region Public Variables

        /// <summary>
        /// Set by every TPCServerReceiveMessage call (to "" when the peer has closed) and reused by
        /// TPCServerSendMessage when its response is left empty.
        /// </summary>
        public string data;    //received data string
        public Socket listener; //listener socket
        public Socket handler;  //handler socket
        /// <summary>
        /// Created by TCPClientConnect, used by TCPClientRead and TCPClientWrite, and set back to
        /// null by TCPClientClose; any read or write before a connect fails through the catch and
        /// returns false.
        /// </summary>
        public TcpClient qClient;  //TCP Client 
        public NetworkStream qStream;
        /// <summary>
        /// Exists only between SerialOpen and SerialClose; the serial read and write calls use
        /// whatever port this holds.
        /// </summary>
        private SerialPort qComPort;

        #endregion

        #region Methods: TCP Server
        /// <summary>
        /// Blocks the caller until one client connects, then keeps that connection in handler for
        /// the receive, send and close calls; only this first client is served.
        /// </summary>
        [QTMTest("Opens a socket at the specified hostIP:port.")]
        [QTMParameter(ArgumentName = "portNumber", NumberOfElements = 1, DefaultValue = "11000",
        Description = "Port number")]
        [QTMParameter(ArgumentName = "errorMessage", NumberOfElements = 1, DefaultValue = "",
        Description = "Error information")]
        [QTMParameter(ArgumentName = "hostIP", NumberOfElements = 1, DefaultValue = "127.0.0.1",
        Description = "hostIP")]
        public bool TPCServerOpenSocket(String hostIP, int portNumber, out String errorMessage)
        {
            try
            {
                // Parse accepts only a literal IPv4 or IPv6 address, not a host name, and the
                // address family chosen here also sets the socket's family.
                IPAddress ipAddress = IPAddress.Parse(hostIP); ;
                IPEndPoint localEndPoint = new IPEndPoint(ipAddress, portNumber);

                // Create a TCP socket: 
                listener = new Socket(ipAddress.AddressFamily, SocketType.Stream, ProtocolType.Tcp);

                // Bind the socket to the local endpoint and begin listening:
                listener.Bind(localEndPoint);
                // Up to 10 pending connections can queue, but only one Accept is ever made, so
                // later clients are never taken.
                listener.Listen(10);

                handler = listener.Accept(); //blocks till a connection is established
                errorMessage = "";
                return true;
            }
            catch (Exception e)
            {
                // Parse, Bind, Listen and Accept failures all end here; the full exception text
                // goes back to the caller and only the short message is logged.
                errorMessage = "Error: " + e.ToString();
                TestResource.QTALogMgr.Error("ServerOpenSocket() failed: " + e.Message);
                return false;
            }
        }

        //---------------------------------------------------------------
        //check if the client is connected! or if the connection has timed out
        public bool TPCSocketConnected(Socket s)
        {
            // Poll waits up to 1000 microseconds; a socket that reads as ready while holding no
            // bytes means the peer has closed. Example: a peer that shut down gives Poll true and
            // Available 0, so the method returns false, as it also does once Connected is false.
            return !((s.Poll(1000, SelectMode.SelectRead) && (s.Available == 0)) || !s.Connected);
        }

        //---------------------------------------------------------------

        [QTMTest("Receives a message from a client and parses and writes the global variables.")]
        [QTMParameter(ArgumentName = "gvCount", NumberOfElements = 1, DefaultValue = "",
        Description = "Number of GV variables updated.")]
        [QTMParameter(ArgumentName = "receivedMessage", NumberOfElements = 1, DefaultValue = "",
        Description = "Message received from client.")]
        public bool TPCServerReceiveMessage(out String receivedMessage, out int gvCount)
        {
            //defaults
            receivedMessage = "";
            gvCount = 0;

            // A single Receive into 1024 bytes, so longer messages arrive cut off and the rest
            // waits for the next call.
            byte[] receiveBuffer = new byte[1024];
            string eol = "<EOF>";

            // Pairs may be separated by ';' or ',', and each pair splits on '='.
            String[] separators = new String[] { ";", "," };
            String[] separators2 = new String[] { "=" };
            char[] charsToTrim = { '\0' };

            try
            {
                receiveBuffer = new byte[1024];
                // Receive blocks until data arrives or the peer closes; zero bytes means an
                // orderly close.
                int noOfBytesReceived = handler.Receive(receiveBuffer);
                data = Encoding.ASCII.GetString(receiveBuffer, 0, noOfBytesReceived);

                // data has already been overwritten by this point, so an echo sent after a failed
                // receive sends the empty string.
                if ((noOfBytesReceived == 0) || !(TPCSocketConnected(handler)))
                {
                    return false;
                }

                // The marker is assumed to sit at the very end; its five characters are cut from
                // the tail wherever it was found.
                if (data.Contains(eol))
                {
                    data = data.Substring(0, data.Length - eol.Length);
                }

                data = data.Trim(charsToTrim);
                receivedMessage = data;

                // Process received message, update GV
                String[] pairs = receivedMessage.Split(separators, StringSplitOptions.None);
                // Example: "A=1; B = 2,C" gives pairs "A=1", " B = 2" and "C"; A and B are set to
                // "1" and "2", C has no '=' and is skipped, so gvCount is 2.
                gvCount = 0;

                TestResource.QTALogMgr.Log("ServerReceiveMessage ------>");
                foreach (String s in pairs)
                {
                    // With more than one '=', only the text before the second one becomes the
                    // value: "K=a=b" sets K to "a".
                    String[] pair = s.Split(separators2, StringSplitOptions.None);
                    if (pair.Length >= 2)
                    {
                        pair[0] = pair[0].Trim();
                        pair[1] = pair[1].Trim();

                        GlobalVariable.SetGlobalVariable(pair[0], pair[1]);
                        TestResource.QTALogMgr.Log("Set: " + pair[0] + " = " + pair[1]);
                        ++gvCount;
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                receivedMessage = "Error: " + e.ToString();
                TestResource.QTALogMgr.Error("ServerReceiveMessage() failed: " + e.Message);
                return false;
            }
        }

        //---------------------------------------------------------------

        [QTMParameter(ArgumentName = "sentMessage", NumberOfElements = 1, DefaultValue = "",
        Description = "Message sent or error information")]
        [QTMParameter(ArgumentName = "responseMessage", NumberOfElements = 1, DefaultValue = "",
        Description = "Response message to client, leave blank to echo last received message")]
        [QTMTest("Sends a message.")]
        public bool TPCServerSendMessage(String responseMessage, out String sentMessage)
        {
            try
            {
                // An empty response echoes the last received message with its end marker and
                // trailing NULs removed.
                if (responseMessage == "")
                {
                    responseMessage = data;
                }

                TestResource.QTALogMgr.Log("ServerSendMessage ------>");
                // Text is sent as ASCII, so characters outside that range go out as '?'; no
                // terminator is added.
                byte[] sendBuffer = Encoding.ASCII.GetBytes(responseMessage);
                handler.Send(sendBuffer);

                sentMessage = responseMessage;
                TestResource.QTALogMgr.Log("Send: " + sentMessage);
                return true;
            }
            catch (Exception e)
            {
                sentMessage = "Error: " + e.ToString();
                TestResource.QTALogMgr.Error("ServerSendMessage() failed: " + e.Message);
                return false;
            }
        }

        //---------------------------------------------------------------

        [QTMParameter(ArgumentName = "errorMessage", NumberOfElements = 1, DefaultValue = "",
        Description = "Error message")]
        [QTMTest("Close the socket.")]
        public bool TPCServerCloseSocket(out String errorMessage)
        {
            try
            {
                // Shutdown is only tried while the peer still looks connected, and Dispose then
                // releases both sockets whatever the state.
                if (TPCSocketConnected(handler))
                {
                    handler.Shutdown(SocketShutdown.Both);
                }
                handler.Dispose();
                handler.Close();
                listener.Dispose();
                listener.Close();
                errorMessage = "";
                return true;
            }
            catch (Exception e)
            {
                // The sockets are released here as well, so a failed shutdown still leaves nothing
                // open.
                handler.Dispose();
                handler.Close();
                listener.Dispose();
                listener.Close();
                errorMessage = "Error: " + e.ToString();
                TestResource.QTALogMgr.Error("ServerCloseSocket() failed: " + e.Message);
                return false;
            }
        }
        #endregion

        #region Methods: TCPClient
        /// <summary>
        /// With an empty userId the connection alone counts as success. Otherwise the first reply
        /// picks the login style: a "User Name" prompt leads to a user then password exchange, and
        /// a reply containing "9258Telnet" leads to one "user=password" line checked against a
        /// fixed success text.
        /// </summary>
        [QTMTest("Opens a TCPClient at the specified hostIP:port.")]
        [QTMParameter(ArgumentName = "hostIP", NumberOfElements = 1, DefaultValue = "192.168.1.64",
        Description = "hostIP")]
        [QTMParameter(ArgumentName = "errorMessage", NumberOfElements = 1, DefaultValue = "",
        Description = "Error information")]
        [QTMParameter(ArgumentName = "portNumber", NumberOfElements = 1, DefaultValue = "23",
        Description = "Port number")]
        [QTMParameter(ArgumentName = "userId", NumberOfElements = 1, DefaultValue = "apc",
        Description = "user id for telnet")]
        [QTMParameter(ArgumentName = "userPassword", NumberOfElements = 1, DefaultValue = "apc -c",
        Description = "user password for telnet")]
        public bool TCPClientConnect(String hostIP, int portNumber, String userId, String userPassword)
        {
            String receivedMessage;
            try
            {
                TestResource.QTALogMgr.Log("\n\r<------TCPClientConnect ------>");
                // This constructor resolves the host and connects at once, and throws when the
                // connection fails, which is caught below.
                qClient = new TcpClient(hostIP, portNumber);
                qStream = qClient.GetStream();
                // A Read that has started waits at most 4000 ms, but TCPClientRead only calls Read
                // after DataAvailable is true.
                qStream.ReadTimeout = 4000; //force a 4 second timeout... or set to infinity!
                if (userId != "")
                {
                    TestResource.QTALogMgr.Log("userId:" + userId);
                    TestResource.QTALogMgr.Log("userPassword:********");

                    // If no prompt came, receivedMessage holds whatever the read got, which the
                    // else-if checks next; it is empty when nothing arrived within the polling
                    // window.
                    if (TCPClientRead("User Name", out receivedMessage) == true)
                    {
                        TCPClientWrite(userId, 500);
                        if (TCPClientRead("Password", out receivedMessage) == true)
                        {
                            TCPClientWrite(userPassword, 500);
                            // The reply after the password is logged only; its content does not
                            // change the result.
                            TCPClientRead("", out receivedMessage);
                        }
                        else
                        {
                            TestResource.QTALogMgr.Log("No Password in receivedMessage");
                            return false;
                        }
                    }
                    else if (receivedMessage.Contains("9258Telnet"))
                    {
                        // Both credentials go on one line joined by '=', and success depends on
                        // the fixed confirmation text appearing in the next read.
                        TCPClientWrite(userId + "=" + userPassword, 500);
                        if (TCPClientRead("Username and password is ok!", out receivedMessage) == true)
                        {
                            return true;
                        }
                        else
                        {
                            TestResource.QTALogMgr.Log("Username or password is error!");
                            return false;
                        }
                    }
                    else
                    {
                        TestResource.QTALogMgr.Log("Unsupported type !");
                        return false;
                    }
                }
                // Reached when no login was asked for or after the prompt-style login, whatever
                // the reply to the password was.
                return true;
            }
            catch (Exception e)
            {
                TestResource.QTALogMgr.Error("TCPClientRead() failed: " + e.Message);
                return false;
            }
        }

        //---------------------------------------------------------------

        [QTMTest("Receives a message from a TCP server.")]
        [QTMParameter(ArgumentName = "checkString", NumberOfElements = 1, DefaultValue = "",
        Description = "search checkString is in receivedMessage, default is empty")]
        [QTMParameter(ArgumentName = "receivedMessage", NumberOfElements = 1, DefaultValue = "",
        Description = "Message received from server.")]
        public bool TCPClientRead(String checkString, out String receivedMessage)
        {
            int i;
            //defaults
            receivedMessage = "";

            byte[] receiveBuffer = new byte[1024];

            try
            {
                // Polls up to 100 times with 20 ms sleeps, so it gives up and returns false after
                // about 2 seconds with nothing received.
                for (i = 0; i < 100; i++)
                {
                    if (qStream.DataAvailable)
                    {
                        // The buffer is sized to the client's receive buffer, and one Read returns
                        // only what has arrived so far, so a reply split across packets may come
                        // back in part.
                        receiveBuffer = new byte[qClient.ReceiveBufferSize];
                        qStream.Read(receiveBuffer, 0, (int)qClient.ReceiveBufferSize);
                        String responseString = Encoding.ASCII.GetString(receiveBuffer);
                        char[] charsToTrim = { '\0' };
                        // The whole buffer is decoded, so the unused tail shows up as NUL
                        // characters, which are trimmed off here.
                        receivedMessage = responseString.TrimEnd(charsToTrim);
                        TestResource.QTALogMgr.Log("\n\r<------TCPClientRead ------>");
                        TestResource.QTALogMgr.Log(receivedMessage);
                        // An empty checkString accepts any reply; otherwise the reply must contain
                        // it, compared with case and culture taken into account.
                        if (checkString != "")
                        {
                            if (!receivedMessage.Contains(checkString))
                            {
                                TestResource.QTALogMgr.Log("Error, no string: " + checkString);
                                return false;
                            }
                        }
                        return true;
                    }
                    else
                    {
                        Thread.Sleep(20);
                    }
                }
                // Reached when no data arrived in any polling round, whatever checkString was.
                return false;

            }
            catch (Exception e)
            {
                TestResource.QTALogMgr.Error("TCPClientRead() failed: " + e.Message);
                return false;
            }
        }

        //---------------------------------------------------------------

        [QTMParameter(ArgumentName = "sentMessage", NumberOfElements = 1, DefaultValue = "",
        Description = "Message sent or error information")]
        [QTMParameter(ArgumentName = "delayAfterTx", NumberOfElements = 1, DefaultValue = "500",
        Description = "delay after Tx in ms")]
        [QTMTest("Send a message to a TCP server.")]
        public bool TCPClientWrite(String sentMessage, int delayAfterTx)
        {
            try
            {
                TestResource.QTALogMgr.Log("\n\r<------TCPClientWrite ------>");
                TestResource.QTALogMgr.Log(sentMessage);
                // Each message gets a CR LF line ending, unlike SerialWrite, which adds only CR.
                byte[] sendBuffer = System.Text.Encoding.ASCII.GetBytes(sentMessage + "\r\n");
                qStream.Write(sendBuffer, 0, sendBuffer.Length);
                // The sleep gives the far side time to answer before the caller's next read, which
                // only polls for about 2 seconds.
                if (delayAfterTx > 0)
                {
                    TestResource.QTALogMgr.Log("Wait ------>" + delayAfterTx + "ms");
                    Thread.Sleep(delayAfterTx);
                }
                return true;
            }
            catch (Exception e)
            {
                TestResource.QTALogMgr.Error("TCPClientWrite() failed: " + e.Message);
                return false;
            }
        }

        //---------------------------------------------------------------
        [QTMTest("Close the TCPClient.")]
        public bool TCPClientClose()
        {
            // There is no try block here; calling this without an open client throws to the caller
            // instead of returning false.
            qStream.Close();
            qStream = null;
            qClient.Close();
            qClient = null;
            return true;
        }

        #endregion

        #region Methods: Serial Port
        #region Serial Port
        /// <summary>
        /// Opens the port as 8 data bits, no parity and one stop bit at the given baud rate; reads
        /// and writes time out after 500 ms.
        /// </summary>
        [QTMParameter(ArgumentName = "errorMessage", NumberOfElements = 1, DefaultValue = "",
        Description = "Error information")]
        [QTMTest("Opens a Comport")]
        [QTMParameter(ArgumentName = "comPort", NumberOfElements = 1, DefaultValue = "COM19",
        Description = "comPort")]
        [QTMParameter(ArgumentName = "baudrate", NumberOfElements = 1, DefaultValue = "115200",
        Description = "baudrate")]
        public bool SerialOpen(String comPort, int baudrate)
        {

            try
            {
                TestResource.QTALogMgr.Log("\n\r<------SerialOpen ------>");
                TestResource.QTALogMgr.Log("comPort:" + comPort);
                TestResource.QTALogMgr.Log("baudrate:" + baudrate.ToString());

                // The port name must be one the system knows, and an unknown or busy port makes
                // Open throw, which ends in the catch.
                qComPort = new SerialPort(comPort, baudrate, Parity.None, 8, StopBits.One);
                qComPort.ReadTimeout = 500;
                qComPort.WriteTimeout = 500;
                qComPort.Open();
            }
            catch (Exception e)
            {
                TestResource.QTALogMgr.Error("SerialOpen() failed: " + e.Message);
                return false;

            }

            return true;
        }


        //---------------------------------------------------------------
        [QTMTest("Receives a message from a serial port")]
        [QTMParameter(ArgumentName = "checkString", NumberOfElements = 1, DefaultValue = "",
        Description = "search checkString is in receivedMessage, default is empty")]

        [QTMParameter(ArgumentName = "receivedMessage", NumberOfElements = 1, DefaultValue = "",
        Description = "Message received from serial port.")]

        public bool SerialRead(String checkString, out String receivedMessage)
        {
            int i;
            //defaults
            receivedMessage = "";

            try
            {

                // Takes only the bytes already buffered at the time of the call and does not wait,
                // so a reply still arriving is read in part or not at all.
                i = qComPort.BytesToRead;
                byte[] receiveBuffer = new byte[i];
                qComPort.Read(receiveBuffer, 0, i);

                String responseString = Encoding.ASCII.GetString(receiveBuffer);
                char[] charsToTrim = { '\0' };
                receivedMessage = responseString.TrimEnd(charsToTrim);
                TestResource.QTALogMgr.Log("\n\r<------SerialRead ------>");
                TestResource.QTALogMgr.Log(receivedMessage);

                // With nothing buffered, receivedMessage is empty, giving true for an empty
                // checkString and false for any other.
                if (checkString != "")
                {
                    if (!receivedMessage.Contains(checkString))
                    {
                        TestResource.QTALogMgr.Log("Error, no string: " + checkString);
                        return false;

                    }
                }

                return true;

            }
            catch (Exception e)
            {
                TestResource.QTALogMgr.Error("SerialRead() failed: " + e.Message);
                return false;
            }
        }

        //---------------------------------------------------------------
        [QTMParameter(ArgumentName = "sentMessage", NumberOfElements = 1, DefaultValue = "",
        Description = "Message sent or error information")]
        [QTMParameter(ArgumentName = "delayAfterTx", NumberOfElements = 1, DefaultValue = "500",
        Description = "delay after Tx in ms")]
        [QTMTest("Send a message to a serial port.")]
        public bool SerialWrite(String sentMessage, int delayAfterTx)
        {
            try
            {
                TestResource.QTALogMgr.Log("\n\r<------SerialWrite ------>");
                TestResource.QTALogMgr.Log(sentMessage);
                // The string is written with a carriage return appended, using the port's
                // encoding.
                qComPort.Write(sentMessage + "\r");

                if (delayAfterTx > 0)
                {
                    TestResource.QTALogMgr.Log("Wait ------>" + delayAfterTx + "ms");
                    Thread.Sleep(delayAfterTx);

                }
                return true;
            }
            catch (Exception e)
            {
                TestResource.QTALogMgr.Error("SerialWrite() failed: " + e.Message);
                return false;
            }
        }
        //---------------------------------------------------------------
        [QTMTest("Close the Comport.")]
        public bool SerialClose()
        {
            // As with TCPClientClose, a call without an open port throws instead of returning
            // false.
            qComPort.Close();
            qComPort = null;
            return true;

        }

        #endregion
        #endregion
    }
}
