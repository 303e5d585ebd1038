using System;
using System.Runtime.Serialization;

namespace RALNOZA.CTE.TCMDCal_AR6003
{
    #region class AR6003CalCustomException
    /// <summary>
    /// Represents the Exception Class used for throwing Custom Exceptions
    /// in the Test Case developed for AR6003 TCMD Cal.
    /// </summary>
    [Serializable]
    public class AR6003CalCustomException : Exception
    {
        /// <summary>
        /// Represents the Custom Exception Class used for throwing Custom Exceptions
        /// for AR6003 TCMD Cal.
        /// </summary>
        public AR6003CalCustomException()
        {

        }

        /// <summary>
        /// Represents the Custom Exception Class used for throwing Custom Exceptions
        /// for AR6003 TCMD Cal.
        /// </summary>
        /// <param name="exceptionMessage">Exception Message</param>
        public AR6003CalCustomException(string exceptionMessage)
            : base(exceptionMessage)
        {

        }

        /// <summary>
        /// Represents the Custom Exception Class used for throwing Custom Exceptions
        /// for AR6003 TCMD Cal.
        /// </summary>
        /// <param name="exceptionMessage">Exception Message</param>
        /// <param name="innerException">Inner Exception</param>
        public AR6003CalCustomException(string exceptionMessage, System.Exception innerException)
            : base(exceptionMessage, innerException)
        {

        }

        /// <summary>
        /// Represents the Custom Exception Class used for throwing Custom Exceptions
        /// for AR6003 TCMD Cal.
        /// </summary>
        /// <param name="serialInfo">Serialization Info</param>
        /// <param name="streamContext">Streaming Context</param>
        protected AR6003CalCustomException(SerializationInfo serialInfo, StreamingContext streamContext) : base(serialInfo, streamContext)
        {
            
 
        }



    }
    #endregion class AR6003CalCustomException

}
