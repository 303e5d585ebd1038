using System;
using System.Linq;

namespace RALNOZA.TILib.WCNTester
{
    /// <summary>
    /// Without this attribute, serializing across a process boundary throws SerializationException.
    /// No fields are added, so the base serialization constructor restores all state.
    /// </summary>
    [Serializable()]
    public class WCNCustomException : System.Exception
    {
        //Implementing the constructors
        public WCNCustomException()
            : base()
        {
        }

        public WCNCustomException(string exceptionMessage)
            : base(exceptionMessage)
        {
        }

        /// <summary>
        /// Keeps the underlying failure as InnerException, so its stack trace survives the rethrow.
        /// </summary>
        public WCNCustomException(string exceptionMessage, Exception innerException)
            : base(exceptionMessage, innerException)
        {
        }
        //Constructor needed for serialization
        //when exception propagates from a remoting server to the client.
        protected WCNCustomException(System.Runtime.Serialization.SerializationInfo serialInfo, System.Runtime.Serialization.StreamingContext streamContext) : base(serialInfo, streamContext) { }
    }
}
