/*
 * Sends one ASCII message over a new TCP connection with a 4-byte length prefix and returns the
 * length-prefixed reply frames joined as text. The constructor stores the server address and port
 * and throws unless the address holds a dotted-quad pattern. Connect then opens, writes, polls,
 * reads and closes within each call.
 */
using System;
using System.Text;
using System.Net.Sockets;
using CSTCore.Logging;
using System.Text.RegularExpressions;
using System.Threading;

namespace CSTCore.Connections
{
    class SocketClientConnect
    {
        public SocketClientConnect(string serverIP, int port = 25050)
        {
            socketSeverIP = serverIP;
            socketPort = port;
            this.SanityCheck();
        }

        /// <summary>
        /// Send the content and return the received response
        /// </summary>
        /// <param name="message"></param>
        public string Connect(string message, int timeOut = 30)
        {
            StringBuilder rstMsg = new StringBuilder();
            try
            {
                TcpClient tcpClient = new TcpClient(socketSeverIP, socketPort);

                Byte[] data = System.Text.Encoding.ASCII.GetBytes(message);

                NetworkStream stream = tcpClient.GetStream();
                // The prefix is in host byte order from BitConverter, so a 5-byte message is sent
                // as 05 00 00 00 on a little-endian machine, followed by the bytes.
                Byte[] bTemp = BitConverter.GetBytes((UInt32)data.Length);
                stream.Write(bTemp, 0, 4);
                stream.Write(data, 0, data.Length);
                Console.WriteLine("Sent: {0}", message);
                if (stream.CanRead)
                {
                    // Polls once a second, so the default of 30 waits about 30 seconds; if nothing
                    // arrives, an empty string is returned.
                    while (!stream.DataAvailable && timeOut-- > 0)
                    {
                        Thread.Sleep(1000);
                    }
                    if (stream.DataAvailable)
                    {
                        Byte[] dataout = new byte[1024];
                        Byte[] rBuffer = new byte[4];
                        int bytes = 0;
                        int rLen = 0;
                        // Each pass reads one frame header and then its body, and passes repeat
                        // only while more bytes are already buffered.
                        do
                        {
                            //receive the data head: total size
                            bytes = stream.Read(rBuffer, 0, 4);
                            if (bytes != 4)
                            {
                                // A header shorter than 4 bytes ends the call with this marker
                                // instead of the text collected so far.
                                return "SocketError";
                            }
                            UInt32 dataTotalLen = BitConverter.ToUInt32(rBuffer, 0);

                            //receive the data content: dataout, size: dataTotalLen, in chunks of dataout.length
                            rLen = 0;
                            while (rLen < dataTotalLen)
                            {
                                // Reads no more than 1024 bytes and never past the frame end, so a
                                // 2500-byte frame is read as 1024, 1024 and 452.
                                bytes = stream.Read(dataout, 0, (int)Math.Min((long)dataout.Length, (long)dataTotalLen - rLen)); //1024
                                if (bytes <= 0)
                                {
                                    break;
                                }
                                rLen += bytes;
                                rstMsg.AppendFormat("{0}", Encoding.ASCII.GetString(dataout, 0, bytes));
                            }
                        } while (stream.DataAvailable);
                    }
                }
                // Close everything.
                stream.Close();
                tcpClient.Close();
            }
            catch (ArgumentNullException e)
            {
                // This error's text is appended to the returned result, while a SocketException is
                // logged and rethrown.
                Console.WriteLine("ArgumentNullException: {0}", e);
                rstMsg.AppendFormat("ArgumentNullException: {0}", e);
            }
            catch (SocketException e)
            {
                Console.WriteLine("SocketException: {0}", e);
                rstMsg.AppendFormat("SocketException: {0}", e);
                throw e;
            }
            System.Threading.Thread.Sleep(30);
            Logger.EnqueueVerboseText("You received the following message : " + rstMsg);
            return rstMsg.ToString();
        }
        /// <summary>
        /// Validation on the format. Throw an exception if the server address is not an IPv4 address.
        /// </summary>
        private void SanityCheck()
        {
            // The pattern is not anchored, so any string containing four dot-separated groups of 1
            // to 3 digits passes and host names fail.
            Match match = Regex.Match(socketSeverIP, @"\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!match.Success)
            {
                throw new Exception("ERROR hostip: " + socketSeverIP);
            }
        }

        private string socketSeverIP = "";
        private int socketPort = 25050;
    }

}
