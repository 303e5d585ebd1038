using System;
using System.Threading;

using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace SELSATRO.Framework
{
    /// <summary>
    /// A simple TCP client that has nonblocking, asynchronous send and receive methods.
    /// </summary>
    public class AsyncClient
    {
        /// <summary>Size of receive buffer.</summary>
        private const int ReadBufferSize = 65536;

        /// <summary>Connection to the device</summary>
        Socket client = null;

        /// <summary>
        /// One buffer serves every receive; only one receive is outstanding at a time, and
        /// ReceiveCallback copies bytes out before posting the next.
        /// </summary>
        private byte[] buffer = new byte[ReadBufferSize];

        // ManualResetEvent instances signal completion.
        private ManualResetEvent receiveDone = new ManualResetEvent(false);
        private ManualResetEvent connectDone = new ManualResetEvent(false);
        private ManualResetEvent sendDone = new ManualResetEvent(false);
        private SocketException connectError = null;

        // This Event and delegate are used to notify the process that is using this class to log receiving bytes
        public delegate void LogHandler(byte[] message);
        public event LogHandler Log;
    
        public bool initializationComplete = false;


        /// <summary>
        /// This delegate used to generate logs.
        /// </summary>
        private void OnLog(byte[] message)
        {
            if (Log != null)
            {
                Log(message);
            }
        }

        /// <summary>
        /// Delegate used to provide a method for a new client to be setup.
        /// </summary>
        private void ConnectCallback(IAsyncResult ar)
        {
            // On a failed connect EndConnect throws here, on the callback thread; the error is
            // kept for StartClient to throw, so that connectDone is still set.
            client = (Socket)ar.AsyncState;
            connectError = null;
            try
            {
                client.EndConnect(ar);
            }
            catch (SocketException e)
            {
                connectError = e;
            }

            connectDone.Set();
        }

        /// <summary>
        /// Watch the network to see when bytes arrive
        /// </summary>
        private void EnableReceive()
        {
            client.BeginReceive(buffer, 0, ReadBufferSize, 0, new AsyncCallback(ReceiveCallback), buffer);
        }

        /// <summary>
        /// A callback executed when bytes arrive
        /// </summary>
        private void ReceiveCallback(IAsyncResult ar)
        {
            byte[] buffer = (byte[])ar.AsyncState;
            if (client != null)
            {
                if (client.Connected)
                {
                    // Read data from the client socket. 
                    int bytesRead;
                    try
                    {
                        bytesRead = client.EndReceive(ar);
                    }
                    catch (SocketException)
                    {
                        return;
                    }

                    // Zero bytes means the peer closed; no further receive is posted, so receiving
                    // stops until the next StartClient.
                    if (bytesRead > 0)
                    {
                        byte[] retArray = new byte[bytesRead];
                        // Copied because the next BeginReceive overwrites buffer while observers
                        // may still hold the data. Until initializationComplete is set, the copy
                        // is discarded, not queued.
                        Array.Copy(buffer, retArray, bytesRead);
                        // Once received, this event is used to raise the log event. This allows processing to continue
                        // while data is parsed for logs and a new read request is issued.
                        if (initializationComplete == true)
                        {
                            OnLog(retArray);
                        }
                        // Ask for more data
                        client.BeginReceive(buffer, 0, ReadBufferSize, 0, new AsyncCallback(ReceiveCallback), buffer);
                    }
                }
            }
        }

        /// <summary>
        /// A Sender method.
        /// </summary>
        private void Send(Socket client, byte[] byteData)
        {
            client.BeginSend(byteData, 0, byteData.Length, SocketFlags.None, new AsyncCallback(SendCallback), client);
        }

        /// <summary>
        /// A Callback function to significate that a send operation has finished.
        /// </summary>
        private void SendCallback(IAsyncResult ar)
        {
            Socket client = (Socket)ar.AsyncState;
            if (client != null)
            {
                try
                {
                    int bytesSent = client.EndSend(ar);
                }
                catch (SocketException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
                sendDone.Set();
            }
        }

        /// <summary>
        /// Handle the correct setup of a DoD telnet session.
        /// </summary>
        private void InitializeWillAndDos()
        {
            // Telnet option negotiation, each message being IAC (255) then DO (253) or WILL (251)
            // and an option: 3 suppress go-ahead, 0 binary transmission, 1 echo.
            byte[] buffer = { (byte)255, (byte)253, (byte)3 };
            Send(buffer);
            
            buffer = new byte[] { (byte)255, (byte)251, (byte)3 };
            Send(buffer);

            buffer = new byte[] { (byte)255, (byte)253, (byte)0 };
            Send(buffer);

            buffer = new byte[] { (byte)255, (byte)251, (byte)0 };
            Send(buffer);

            buffer = new byte[] { (byte)255, (byte)251, (byte)1 };
            Send(buffer);
        }

        /// <summary>
        /// Connects to the server.
        /// </summary>
        public void StartClient(string ipAddr, int portNumber, bool initializeWillsAndDos)
        {
            // Create a new IP Endpoint to monitor
            IPAddress ip = IPAddress.Parse(ipAddr);
            // IPAddress.Parse throws FormatException on malformed text. The socket is IPv4 only,
            // so an IPv6 address fails when connecting.
            IPEndPoint remoteEP = new IPEndPoint(ip, portNumber);

            // Create the client
            Socket tmpClient = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            if (tmpClient != null)
            {
                // Start the async connect, and hand it our endpoint to connect to 
                // (a failed connect leaves connectDone set, so it is cleared first)
                connectDone.Reset();
                tmpClient.BeginConnect(remoteEP, new AsyncCallback(ConnectCallback), tmpClient);
                // Blocks the caller, with no timeout, until ConnectCallback sets connectDone.
                connectDone.WaitOne();
                if (connectError != null)
                    throw connectError;

                // Setup the server to receive all incoming bytes (all devices, not just DM)
                EnableReceive();
                // If the caller asked for it, startup DoD
                if (initializeWillsAndDos == true)
                {
                    // A receive is already posted, so replies to these options land in
                    // ReceiveCallback; they reach Log only if initializationComplete is already
                    // true.
                    InitializeWillAndDos();
                }
            } // if (tmpClient != null)
        }

        /// <summary>
        /// For users - Provide a single method for a single send. The thread which
        /// received the None command needs to be halted, and the send blocked,
        /// preferably through a manual handle.
        /// </summary>
        public void Send(byte[] data)
        {
            // Call the core, shared, send method
            sendDone.Reset();
            Send(client, data);

            // Block (we don't want to let them re-send over the old send we just started)
            sendDone.WaitOne();
        }

        /// <summary>
        /// Shutdown the connection to the device.
        /// </summary>
        public void DisconnectClient()
        {
            // Close the asynchronous events.
            connectDone.Reset();
            receiveDone.Reset();
            // The resets make the next StartClient wait for its own connect instead of returning
            // at once.
            sendDone.Reset();

            // Shutdown & Close.
            client.Shutdown(SocketShutdown.Both);
            client.Close();
            // Until StartClient runs again, Send or another DisconnectClient throws
            // NullReferenceException, and a pending ReceiveCallback sees null and stops.
            client = null;
        }
    }
}
