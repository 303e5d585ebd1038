using System.Threading;

namespace RALNOZATILib.Tests
{
    /// <summary>
    /// Instrument elements for the ResourceManager on 085's serial port and TCP client interfaces.
    /// </summary>
    internal static class StreamBench
    {
        private static int lastPort = 200;

        /// <summary>A serial port number of its own (the stand-in links "COM" and the number).</summary>
        public static int NewPortNumber()
        {
            return Interlocked.Increment(ref lastPort);
        }

        public static string SerialInstrument(string id, string model, string driverDll, int portNumber)
        {
            return Instrument(id, model, driverDll, "SerialPort", "<SerialPort><BaudRate>9600</BaudRate><PortNumber>" + portNumber
                + "</PortNumber><Handshake>N</Handshake><DataBits>8</DataBits><Parity>N</Parity><StopBits>1</StopBits></SerialPort>");
        }

        public static string TcpInstrument(string id, string model, string driverDll, string host, int port)
        {
            return Instrument(id, model, driverDll, "TcpClient", "<TcpClient><Host>" + host + "</Host><Port>" + port + "</Port></TcpClient>");
        }

        private static string Instrument(string id, string model, string driverDll, string partialClassName, string settings)
        {
            return "<Instrument><ResourceIDList><Item>" + id + "</Item></ResourceIDList><Model>" + model + "</Model>"
                + "<DriverDLL>" + driverDll + "</DriverDLL><HardwareInterface><InterfaceDLL>085_ralnoza.dll</InterfaceDLL>"
                + "<PartialClassName>" + partialClassName + "</PartialClassName>" + settings + "</HardwareInterface></Instrument>";
        }
    }
}
