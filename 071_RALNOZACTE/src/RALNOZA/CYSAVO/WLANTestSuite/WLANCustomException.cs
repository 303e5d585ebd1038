using System;
using RALNOZA.TILib.InterfaceDefinitions;
using System.Runtime.Serialization;

using RALNOZA.CTE.WLANTestSuite;

namespace RALNOZA.CTE.WLANTestSuite
{
    [Serializable]
    public class WLANCustomException : Exception
    {
        public WLANCustomException()
        {
        }

        public WLANCustomException(string ExceptionMessage) : base(ExceptionMessage) 
        { 
        }

        /// <summary>
        /// Keeps the original error as InnerException.
        /// </summary>
        public WLANCustomException(string ExceptionMessage, Exception innerException) : base(ExceptionMessage, innerException) 
        { 
        }

        /// <summary>
        /// Deserialization calls this constructor, so without it the exception cannot be rebuilt
        /// after crossing a process boundary.
        /// </summary>
        protected WLANCustomException(SerializationInfo serialInfo, StreamingContext streamContext) : base(serialInfo, streamContext)
        {
        }
    }
}

// RALNOZA.CYSAVO.WLANTestSuite is RALNOZA.CTE.WLANTestSuite under its other name: the files that
// import it find the suite's classes through RALNOZA.CTE.WLANTestSuite.
namespace RALNOZA.CYSAVO.WLANTestSuite
{
}
