/*
 * TCP stream with a host and port, plus line-ending strings for writes and reads and an ignore
 * list for reads.
 */
using System;

namespace RALNOZA.TILib.HWInterface
{
    public interface ITcpClient : IHWStream
    {
        String Host { get; set; }
        int Port { get; set; }

        string WriteStringLineEnding { get; set; }
        string ReadStringIgnoreList { get; set; }
        string ReadStringLineEnding { get; set; }
    }
}
