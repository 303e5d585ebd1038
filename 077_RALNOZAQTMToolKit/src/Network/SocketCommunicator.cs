using System;
using System.Collections.Generic;
using System.Linq;
using RALNOZA.QTMDotNetKernelInterface;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.ComponentModel;

namespace RALNOZA.QTMToolKit.Network
{
    /// <summary>
    /// Tool that Enables communication through Socket.
    /// </summary>
    [QTMTestClass]
    public class SocketCommunicator
    {
        /// <summary>
        /// These two fields are the socket that every read and write step uses. CreateSocket and
        /// SetCurrentSocket replace them.
        /// </summary>
        private TcpClient currentTcpClient;
        private NetworkStream currentStream;
        /// <summary>
        /// Holds every open client under its GetSocketKey text, so a test plan can switch between
        /// several connections.
        /// </summary>
        private Dictionary<string, TcpClient> tcpClientDictionary = new Dictionary<string, TcpClient>();
        private BackgroundWorker backgroundWorker;
        private string currentSocketKey = "";
        private Exception lastException;
        /// <summary>
        /// Reset before each read and set by the worker's completion handler, so the caller knows
        /// the read has ended.
        /// </summary>
        private AutoResetEvent readCompleted = new AutoResetEvent(false);
        /// <summary>
        /// Filled on the worker thread. The caller reads it only after the completion signal, or
        /// after the worker has stopped following a cancel.
        /// </summary>
        private List<byte> readByteList = new List<byte>();

        public SocketCommunicator()
        {
            // There is one worker per instance, so only one read can run at a time. RunWorkerAsync
            // throws if the previous read is still busy.
            backgroundWorker = new BackgroundWorker();
            backgroundWorker.WorkerSupportsCancellation = true;
            backgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);
        }

        /// <summary>
        /// This method creates a socket end points for the given local port number, remote host IP address and remote port number combination.
        /// </summary>
        /// <param name="localPortNumber"></param>
        /// <param name="remoteHostAddress"></param>
        /// <param name="remotePortNumber"></param>
        [QTMTest(CanAddToTestPlan = true)]
        public void CreateSocket(int localPortNumber, string remoteHostAddress, int remotePortNumber)
        {
            string currSocketKey = GetSocketKey(localPortNumber, remoteHostAddress, remotePortNumber);

            // Check if a connection for the same is already made. If so, throw an exception
            if (tcpClientDictionary.ContainsKey(currSocketKey))
            {
                throw new Exception("Socket connection already exists. Call SetCurrentSocket to use the specified socket.");
            }
            
            //Get the local host name
            string localHostName = Dns.GetHostName();
            
            //Get the local IP addresses
            IPAddress[] localIPAddresses = Dns.GetHostAddresses(localHostName);
            if (localIPAddresses.Length <= 0)
            {
                throw new Exception("No local IP address found");
            }
            IPAddress remoteIpAddress = IPAddress.Parse(remoteHostAddress);
            // The first local address of the same family as the remote address is bound. If there
            // is none, the first address the resolver returns is bound.
            IPAddress localIPAddress = localIPAddresses.FirstOrDefault(a => a.AddressFamily == remoteIpAddress.AddressFamily) ?? localIPAddresses[0];
            IPEndPoint localEndPt = new IPEndPoint(localIPAddress, localPortNumber);
            
            // Create a TcpClient at at the local port
            currentTcpClient = new TcpClient(localEndPt);
            
            // Connect the TcpClient to the specified remote ip address and port number
            // If Connect throws, the new client is closed but already current, and it is not in the
            // dictionary and currentSocketKey still names the previous socket.
            try
            {
                currentTcpClient.Connect(remoteIpAddress, remotePortNumber);
            }
            catch
            {
                currentTcpClient.Close();
                throw;
            }
            
            // Get the communication stream
            currentStream = currentTcpClient.GetStream();
            
            // Backup current socket key
            currentSocketKey = currSocketKey;
            
            // Add the current client to dictions
            tcpClientDictionary[currSocketKey] = currentTcpClient;
        }

        /// <summary>
        /// Sets the given local port number, remote host IP address and remote port number combination as a current socket.
        /// </summary>
        /// <param name="localPortNumber"></param>
        /// <param name="remoteHostAddress"></param>
        /// <param name="remotePortNumber"></param>
        [QTMTest(CanAddToTestPlan = true)]
        public void SetCurrentSocket(int localPortNumber, string remoteHostAddress, int remotePortNumber)
        {
            string currSocketKey = GetSocketKey(localPortNumber, remoteHostAddress, remotePortNumber);

            // Check if a connection exists
            if (tcpClientDictionary.ContainsKey(currSocketKey))
            {
                currentTcpClient = tcpClientDictionary[currSocketKey];
                // The stream is fetched again so that later reads and writes go to the selected
                // client.
                currentStream = currentTcpClient.GetStream();
                currentSocketKey = currSocketKey;
            }
            else
            {
                throw new Exception("Specified Socket connection does not exist. Call CreateSocket first.");
            }
        }

        /// <summary>
        /// Receives a comma separated string of hexadecimal bytes from the socket stream. 
        /// If numberOfBytesToBeRead is greater than 0, numberOfBytesToBeRead bytes will be read to the socket stream otherwise all the bytes available in the socket stream will be read.
        /// </summary>
        /// <param name="numberOfBytesToBeRead"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        [QTMTest(CanAddToTestPlan = true)]
        public string ReadFromCurrentSocket(int numberOfBytesToBeRead, int timeout)
        {
            // Precondition: a socket must have been created or selected, and it must still report
            // Connected.
            if (currentTcpClient != null)
            {
                if (currentTcpClient.Connected == false)
                {
                    throw new Exception("No Socket Connection not established");
                }
            }
            else
            {
                throw new Exception("Socket not initialized properly");
            }

            // Set read timeout
            currentStream.ReadTimeout = timeout;

            // Clear any previous exception
            lastException = null;
            readCompleted.Reset();
            readByteList.Clear();
            // The read runs on the worker thread while this thread waits. The count is passed as
            // the argument, and zero or less means read whatever is available.
            backgroundWorker.RunWorkerAsync(numberOfBytesToBeRead);
            // With no synchronization context, RunWorkerCompleted is raised on a pool thread. That
            // lets it set the event while this thread is blocked here.
            bool readCompleteSig = readCompleted.WaitOne(timeout);
            if (!readCompleteSig)
            {
                // Cancellation is checked only between Read calls. A Read that is already blocked
                // ends only when ReadTimeout expires, and the loop spins until then.
                backgroundWorker.CancelAsync();
                while(backgroundWorker.IsBusy);
                throw new Exception("Read time out occured");
            }

            // Rethrows any error raised inside the worker, for example the IOException from a Read
            // that timed out.
            if (lastException != null)
                throw lastException;

            // For example, bytes 0x01 and 0xAB become "01-AB" and then "01,AB". No bytes gives an
            // empty string.
            string hexByteStr = BitConverter.ToString(readByteList.ToArray());
            hexByteStr	= hexByteStr.Replace('-', ',');
            return hexByteStr;
        }
 
        /// <summary>
        /// Writes a comma separate string of Hexadecimal bytes to the Ethernet port.
        /// </summary>
        /// <param name="csvString"></param>
        /// <param name="timeout"></param>
        [QTMTest(CanAddToTestPlan = true)]
        public void WriteBytesToCurrentSocket(string csvString, int timeout)
        {
            if (currentTcpClient != null)
            {
                if (currentTcpClient.Connected == false)
                {
                    throw new Exception("No Socket Connection not established");
                }
            }
            else
            {
                throw new Exception("Socket not initialized properly");
            }
            
            // Split the comma separated csvString
            string[] hexBytes = csvString.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            byte[] byteToSend = new byte[hexBytes.Length];
            for (int byteIndex = 0; byteIndex < hexBytes.Length; byteIndex++)
            {
                byteToSend[byteIndex] = byte.Parse(hexBytes[byteIndex], System.Globalization.NumberStyles.HexNumber);
            }
            currentStream.WriteTimeout = timeout;
            currentStream.Write(byteToSend, 0, byteToSend.Length);
        }

        /// <summary>
        /// Closes the socket connection and completes the Socket related operations.
        /// </summary>
        [QTMTest(CanAddToTestPlan = true)]
        public void CloseCurrentSocket()
        {
            // Only the current socket is closed and removed. Other sockets in the dictionary stay
            // open.
            if (currentStream != null)
            {
                currentStream.Close();
            }

            if (currentTcpClient != null)
            {
                currentTcpClient.Close();
            }
            currentStream = null;
            currentTcpClient = null;
            // currentSocketKey is not cleared here. A second close therefore finds no entry and
            // throws, after closing nothing.
            if (tcpClientDictionary.ContainsKey(currentSocketKey))
            {
                tcpClientDictionary.Remove(currentSocketKey);
            }
            else
            {
                throw new Exception("Cannot close socket. Socket does not exist.");
            }
        }

        /// <summary>
        /// Call back function to read data from the Socket stream
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            int numOfBytesToRead = (int)e.Argument;
            const int kChunckSize = 1024;
            byte[] buffer = new byte[kChunckSize];
            
            // If numOfBytesToRead is greater than 0, read that many bytes to the stream
            if (numOfBytesToRead > 0)
            {

                // Reads in 1024-byte chunks until at least the requested count has arrived. One
                // chunk may overshoot, so more bytes than requested can be returned.
                while ((!backgroundWorker.CancellationPending) && (readByteList.Count < numOfBytesToRead))
                {
                    // Read to the stream
                    int bytesRead = currentStream.Read(buffer, 0, kChunckSize);
                    // Append the read-bytes to readByteList
                    readByteList.AddRange(buffer.Take(bytesRead));
                }
            }
            else //If numOfBytesToRead is not greater than 0, read all available bytes in the stream
            {
                // Wait until data arrives or a cancel request has been made
                while ((!backgroundWorker.CancellationPending) && !currentStream.DataAvailable);

                // Loop while new data is comming and a cancel request has not been made
                while ((!backgroundWorker.CancellationPending) && currentStream.DataAvailable)
                {
                    // Read to the stream
                    int bytesRead = currentStream.Read(buffer, 0, kChunckSize);
                    // Append the read-bytes to readByteList
                    readByteList.AddRange(buffer.Take(bytesRead));
                }
            }
        }

        /// <summary>
        /// Callback function called after the data read operation is completed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Sets the last exception that occured
            lastException = e.Error;
            // Sets the read completed signal
            readCompleted.Set();
        }

        /// <summary>
        /// Combines the give localPortNumber, remoteHostAddress and remotePortNumber to produce a unique socket key.
        /// </summary>
        /// <param name="localPortNumber"></param>
        /// <param name="remoteHostAddress"></param>
        /// <param name="remotePortNumber"></param>
        /// <returns></returns>
        private string GetSocketKey(int localPortNumber, string remoteHostAddress, int remotePortNumber)
        {
            // Built from all three values, so the same remote end reached through two local ports
            // gives two distinct keys.
            return String.Format("{0}:{1}:{2}", localPortNumber, remoteHostAddress, remotePortNumber.ToString());
        }
    }
}
