/*
 * Keeps one TcpClient connection per address and port for line-based ASCII commands. The
 * constructor parses the endpoint, closes any socket another instance already registered for the
 * same endpoint in a process-wide static dictionary, opens a new connection and registers it.
 * Sends add CRLF. Reads poll DataAvailable, decode 100-byte chunks as UTF-8, log to a window named
 * after the endpoint and push the text to registered observers. ExecuteTCPCommand chains send,
 * read and a drain of leftover bytes. Destroy closes the socket only while this instance still
 * owns the registered entry.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using System.Net;
using CSTCore.Logging;
using CSTCore.Utils;
using System.Threading;

namespace CSTCore.Connections
{
    public class TCPWrapper
    {
        /// <summary>
        /// Default ExecuteTCPCommand timeout in milliseconds. It only bounds the wait for the first
        /// byte of the reply.
        /// </summary>
        private const int    TCP_Command_Timeout      = 10000;
        private string       logWindowName = "";
        /// <summary>
        /// Set by WaitForDesiredPattern and read by EndWaitForDesiredPattern.
        /// </summary>
        private bool         patternMatched = false;

        /// <summary>
        /// This struct is the dictionary key. Default struct equality compares IpAddr with
        /// IPAddress.Equals and PortNo, so two instances for the same endpoint map to one entry.
        /// </summary>
        private struct TCPPortInfo {
            public IPAddress     IpAddr;
            public int           PortNo;
        }

        private struct TCPPortObject
        {
            public TcpClient     TCPClientObj;
            public NetworkStream NetworkStreamObj;
        }

        private TCPPortInfo   tcpPortInfo   = new TCPPortInfo();
        private TCPPortObject tcpPortObject = new TCPPortObject();

        private CSTCore.Utils.GenericValueTypeNotifier<string> dataReceivedNotifier = new Utils.GenericValueTypeNotifier<string>();

        /// <summary>
        /// Static, so every instance in the process shares it; the key is the endpoint and the
        /// value is the client and stream currently open for it.
        /// </summary>
        private static Dictionary<TCPPortInfo, TCPPortObject> currentOpenTcpSocketsDict = new Dictionary<TCPPortInfo, TCPPortObject>();

        /// <summary>
        /// The order matters. Closing any registered socket first keeps Add from throwing a
        /// duplicate-key ArgumentException. Add runs only after Connect succeeds, so a failed
        /// connect registers nothing. An older instance for this endpoint is left holding a closed
        /// stream.
        /// </summary>
        public TCPWrapper(string Addr, int PortNo)
        {
            try
            {
                tcpPortInfo.IpAddr = IPAddress.Parse(Addr);
                tcpPortInfo.PortNo = PortNo;
            }
            catch(Exception exc)
            {
                // Null or badly formed addresses end up here; the port is not checked until
                // Connect.
                throw new Exception("Invalid IPAddress or the PortNo. - " + exc.Message);
            }
            logWindowName = "TCP_" + Addr + "_Port_" + PortNo;
            CloseTCPSocketIfOpen();
            OpenTCPSocket();
            currentOpenTcpSocketsDict.Add(tcpPortInfo, tcpPortObject);
        }

  
        public void SendRawTcpCommand (String Command)
        {
             // CRLF is always appended, even when the command already ends with one; ASCII
             // encoding turns any non-ASCII character into '?'.
             Command += "\r\n";
             byte[] sentBuffer = Encoding.ASCII.GetBytes(Command);
             tcpPortObject.NetworkStreamObj.Write(sentBuffer, 0, sentBuffer.Length);
        }

        /// <summary>
        /// Polls DataAvailable every timeout/20 ms (5000 gives 250 ms) until data arrives or the
        /// timeout passes. It then reads only while bytes are already buffered, so a reply that
        /// arrives in parts can be split across calls. With no data it returns "", which is still
        /// logged and sent to observers.
        /// </summary>
        public string ReadResponseFromTCPSocket(int TimeOutMsecToReceiveFirstCharacter = 5000)
        {
            string receiveDataString = "";

            int maxBuffSize = 100;
            byte[] receivedBuffer = new byte[maxBuffSize];
            int bufferIndex = 0;
            bool dataAvailable = false;

            StopWatch sw = new StopWatch();

            //Wait until TimeOutMsecToReceiveFirstCharacter to start receiving data..
            while (sw.GetElapsedTime().TotalMilliseconds < TimeOutMsecToReceiveFirstCharacter)
            {
                if (tcpPortObject.NetworkStreamObj.DataAvailable)
                {
                    dataAvailable = true;
                    break;
                }

                Thread.Sleep(TimeOutMsecToReceiveFirstCharacter / 20);
            }

            if (dataAvailable)
            {
                while (tcpPortObject.NetworkStreamObj.DataAvailable)
                {
                    bufferIndex = 0;
                    // The count returned by Read is ignored and the whole buffer is decoded.
                    // Because unused bytes are zero, the text is then cut at the first '\0', and a
                    // real zero byte in the payload also ends the text there.
                    tcpPortObject.NetworkStreamObj.Read(receivedBuffer, 0, maxBuffSize);
                    receiveDataString += System.Text.Encoding.UTF8.GetString(receivedBuffer);
                    if(receiveDataString.Contains("\0"))
                    {
                        receiveDataString = receiveDataString.Substring(0, receiveDataString.IndexOf("\0"));
                    }
                    // Zeroes the bytes just used, up to the first zero, so the buffer is all zeros
                    // again before the next shorter chunk lands in it.
                    while((bufferIndex < maxBuffSize)&&(receivedBuffer[bufferIndex]!=0))
                    {
                        receivedBuffer[bufferIndex] = 0;
                        bufferIndex++;
                    }

                   
                }
               
            }
            LogMessageToSpecialWindow(receiveDataString);
            LogLineSeparatorToSpecialWindow();

            dataReceivedNotifier.NotifyObservers(receiveDataString);

            return receiveDataString;
        }

        /// <summary>
        /// Each pass calls ReadResponseFromTCPSocket with its 5000 ms first-byte wait, so the call
        /// can run up to about 5 s past defaultTimeOut. The pattern must appear within one read:
        /// "OK" split into "O" and "K" across two reads is never matched.
        /// </summary>
        public bool WaitForDesiredPattern(string pattern, int defaultTimeOut = 10000)
        {
            string receiveDataString = "";
            string prevReceiveDataString = "";
            patternMatched = false;

            int maxBuffSize = 100;
            byte[] receivedBuffer = new byte[maxBuffSize];

            StopWatch sw = new StopWatch();

            while (sw.GetElapsedTime().TotalMilliseconds < defaultTimeOut)
            {
                Array.Clear(receivedBuffer, 0, receivedBuffer.Length);
                receiveDataString ="";
                receiveDataString = ReadResponseFromTCPSocket();
                if (receiveDataString.Contains(pattern))
                {
                    patternMatched = true;
                    LogMessageToSpecialWindow("Pattern Matched:" + receiveDataString);
                    return true;
                }

                if ((receiveDataString != "") && (receiveDataString != prevReceiveDataString))
                {
                    prevReceiveDataString = receiveDataString;
                    LogMessageToSpecialWindow(receiveDataString);
                }

                Thread.Sleep(200 );
            }

            return false;
        }

        /// <summary>
        /// Returns at once if the last WaitForDesiredPattern matched. Otherwise it spins without
        /// sleeping until the timeout, ending early only if another thread sets the flag.
        /// </summary>
        public bool EndWaitForDesiredPattern(int defaultTimeOut = 10000)
        {
            StopWatch sw = new StopWatch();
            while (sw.GetElapsedTime().TotalMilliseconds < defaultTimeOut)
            {
                if (patternMatched == true)
                    break;
            }

            return patternMatched;
        }

        /// <summary>
        /// After reading the reply, any bytes that are already buffered are discarded so the next
        /// command starts with an empty stream.
        /// </summary>
        public String ExecuteTCPCommand(String cmd, int defaultTimeOut = TCP_Command_Timeout)
        {
            string response = "";
            LogMessageToSpecialWindow(DebugUtils.GetCurrentMethodDetails() + cmd);
            SendRawTcpCommand(cmd);
            response = ReadResponseFromTCPSocket(defaultTimeOut);
            CleanupExistingBuffer();

            return response;
        }

        //Continuing to read off data until nothing is left. 
        public void CleanupExistingBuffer()
        {
            byte[] receivedBuffer = new byte[4096];
            while (tcpPortObject.NetworkStreamObj.DataAvailable)
            {
                tcpPortObject.NetworkStreamObj.Read(receivedBuffer, 0, receivedBuffer.Length);
            }
        }

        public void RegisterObserver(CSTCore.Utils.IObserver<string> observer)
        {
            this.dataReceivedNotifier.RegisterObserver(observer);
        }

        public void UnregisterObserver(CSTCore.Utils.IObserver<string> observer)
        {
            this.dataReceivedNotifier.UnregisterObserver(observer);
        }

        public void UnregisterAllObservers()
        {
            this.dataReceivedNotifier.UnregisterAllObservers();
        }

        /// <summary>
        /// The connect is synchronous; its SocketException propagates out of the constructor.
        /// </summary>
        private void OpenTCPSocket ()
        {
            tcpPortObject.TCPClientObj = new TcpClient();
            tcpPortObject.TCPClientObj.Connect(tcpPortInfo.IpAddr, tcpPortInfo.PortNo);
            tcpPortObject.NetworkStreamObj = tcpPortObject.TCPClientObj.GetStream();
        }

        private void LogMessageToSpecialWindow (String Msg)
        {
            Logger.EnqueueSpecialLogText(Msg, logWindowName, true);
        }

        private void LogLineSeparatorToSpecialWindow()
        {
            LogMessageToSpecialWindow ("---------------------------------------------------------------------------------------");
        }

        private void CloseTCPSocketIfOpen()
        {
            if (currentOpenTcpSocketsDict.ContainsKey(tcpPortInfo))
            {
                // This local shadows the field and refers to the registered object, which may
                // belong to a different instance for the same endpoint.
                TCPPortObject tcpPortObject = currentOpenTcpSocketsDict[tcpPortInfo];
                tcpPortObject.NetworkStreamObj.Dispose();
                tcpPortObject.TCPClientObj.Close();
                currentOpenTcpSocketsDict.Remove(tcpPortInfo);
            }
            else
            {
                LogMessageToSpecialWindow(DebugUtils.GetCurrentMethodDetails() + ":There is no Open Socket to :" + tcpPortInfo.IpAddr + " Port:" + tcpPortInfo.PortNo);            
            }
        }

        /// <summary>
        /// If the dictionary holds a different TcpClient, a newer instance for this endpoint has
        /// taken over and this one returns without closing. When there is no entry, only the "no
        /// open socket" message is logged.
        /// </summary>
        public void Destroy()
        {
            if (currentOpenTcpSocketsDict.ContainsKey(tcpPortInfo) &&
                currentOpenTcpSocketsDict[tcpPortInfo].TCPClientObj != tcpPortObject.TCPClientObj)
            {
                return;
            }
            this.CloseTCPSocketIfOpen();
        }


    }
}
