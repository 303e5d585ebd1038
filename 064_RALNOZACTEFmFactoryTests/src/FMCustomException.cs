using System;

namespace RALNOZA.CTE.FmFactoryTests
{
    /// <summary>
    /// Serializable lets the exception be copied across AppDomain or remoting boundaries; without
    /// it, serializing throws SerializationException.
    /// </summary>
    [Serializable]
    public class FMCustomException : Exception
    {
        /// <summary>
        /// Parameter less constructor. If there is no constructor,
        /// every constructor will call base parameter less
        /// constructor implicitly.
        /// </summary>
        public FMCustomException()
        {
        }

        /// <summary>
        /// This constructor will call base(string)
        /// as we want to print own messages
        /// </summary>
        /// <param name="ExceptionMessage">Message to be thrown.</param>
        public FMCustomException(string ExceptionMessage)
            : base(ExceptionMessage)   
        {
            
        }

        /// <summary>
        /// This is used to create inner exceptions.
        /// </summary>
        /// <param name="ExceptionMessage">Message to be thrown.</param>
        /// <param name="innerException">Inner Exception object.</param>
        public FMCustomException(string ExceptionMessage, Exception innerException)
            :base(ExceptionMessage,innerException)
        {
        }

        /// <summary>
        /// Runtime serialization calls this by reflection to rebuild the exception, and base
        /// restores Message and InnerException. Removing it breaks deserialization even with the
        /// attribute.
        /// </summary>
        protected FMCustomException(System.Runtime.Serialization.SerializationInfo serialInfo,
            System.Runtime.Serialization.StreamingContext streamContext)
            : base(serialInfo, streamContext)
        {
        }
    } 
}
