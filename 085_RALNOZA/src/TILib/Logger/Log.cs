using System;
using System.Diagnostics;

namespace RALNOZA.TILib.Logger
{
    /// <summary>
    /// One logged message: its type, where it came from and what it carries.
    /// </summary>
    public class Message
    {
        public MessageType Type;
        public string Source;
        public object Detail;
        public DateTime Time;

        public Message(MessageType type, string source, object detail)
        {
            Type = type;
            Source = source;
            Detail = detail;
            Time = DateTime.Now;
        }

        public override string ToString()
        {
            string detail = Detail is byte[] ? BitConverter.ToString((byte[])Detail) : Convert.ToString(Detail);
            return Time.ToString("HH:mm:ss.fff") + " " + Type + " " + Source + ": " + detail;
        }
    }

    /// <summary>
    /// The library's log: every message goes to the trace listeners of the process.
    /// </summary>
    public static class Log
    {
        public static void Add(Message message)
        {
            Trace.WriteLine(message.ToString(), "TILib");
        }
    }
}
