/*
 * Byte and string I/O over a hardware interface with a settable timeout. Reads go by count, single
 * byte or string, and a query returns the bytes available.
 */
using System;

namespace RALNOZA.TILib.HWInterface
{
    public interface IHWStream : IHWInterface, IDisposable
    {
        TimeSpan IOTimeout { get; set; }

        // reads
        byte[] Read(int count);
        byte ReadByte();
        string ReadString();
        String ReadString(int count);
        string ReadStringBlock(int count);
        int GetAvailableBytes();

        // writes
        void Write(byte[] data);
        void WriteByte(byte data);
        void WriteString(string data);
    }

}
