/*
 * Signals a connection failure; it carries the message plus a settable Timeout, which stays zero
 * unless assigned.
 */
using CSTCore.CommonStructures;
using System;

namespace CSTCore.Exceptions
{
    public class ConnectionFailedException : Exception
    {
        public int Timeout { get; set; }
        public ConnectionFailedException(string message):base(message)
        {
                    
        }
    }
}
