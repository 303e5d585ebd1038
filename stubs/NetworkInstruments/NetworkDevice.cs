// Stand-in for the LAN port of an instrument: a listener on 127.0.0.1 (a free port, given by
// Port) that serves one connection at a time, as the instrument does.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace NetworkInstruments
{
    public abstract class NetworkDevice : IDisposable
    {
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly Thread server;

        protected NetworkDevice()
        {
            listener.Start();
            server = new Thread(Serve) { IsBackground = true };
            server.Start();
        }

        public string Host
        {
            get { return "127.0.0.1"; }
        }

        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        /// <summary>Talks with one connected program until it hangs up.</summary>
        protected abstract void Talk(TextReader reader, TextWriter writer);

        private void Serve()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;
                }
                using (client)
                using (var stream = client.GetStream())
                using (var reader = new StreamReader(stream))
                using (var writer = new StreamWriter(stream) { AutoFlush = true, NewLine = "\r\n" })
                {
                    try
                    {
                        Talk(reader, writer);
                    }
                    catch (IOException)
                    {
                        // the program hung up
                    }
                }
            }
        }

        public void Dispose()
        {
            listener.Stop();
            server.Join();
        }
    }
}
