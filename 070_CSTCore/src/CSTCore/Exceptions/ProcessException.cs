/*
 * Timeout-derived exception that carries a process's captured output and a message. ToString
 * returns only that stored message, while the base Message keeps the default TimeoutException text
 * because no message is passed to the base. The parameterless form starts with both output streams
 * empty.
 */
using System;
using CSTCore.Utils;

namespace CSTCore.Exceptions
{
    public class ProcessException : System.TimeoutException
    {
        ProcessOutput data;
        string message;

        public ProcessException(string message = "")
        {
            this.message = message;
            this.data.StandardOutput = "";
            this.data.StandardError = "";

        }

        public ProcessException(string message, ProcessOutput processOutput)
        {
            this.message = message;
            this.data = processOutput;
        }
        public ProcessException(ProcessOutput processOutput)
        {
            data = processOutput;
            message = "";
        }
        public ProcessOutput processOutput { get { return data; } set { data = value; } }

        public override string ToString()
        {
            return message;
        }
    }
}
