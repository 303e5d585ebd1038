using System;

namespace RALNOZA.ZaldaLin.Libraries.ExcelLibrary
{
    /// <summary>
    /// The error type this library throws for spreadsheet automation failures. ExcelCell wraps its
    /// conversion errors in it and keeps the original error as the inner exception.
    /// </summary>
    public class ExcelException : Exception
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public ExcelException()
            : base()
        {

        }

        /// <summary>
        /// Constructor with message.
        /// </summary>
        /// <param name="message">Message that describes the error.</param>
        public ExcelException(string message)
            : base(message)
        {

		}

		/// <summary>
		/// Constructor with message and inner exception.
		/// </summary>
		/// <param name="message">Message that describes the error.</param>
		/// <param name="innerException">Exception that caused this exception to be thrown.</param>
		public ExcelException(string message, Exception innerException)
			: base(message, innerException)
		{

		}

		/// <summary>
		/// Constructor with SerializationInfo and StreamingContext.
		/// </summary>
		/// <param name="info">The System.Runtime.Serialization.SerializationInfo that holds the serialized object data about the exception being thrown.</param>
		/// <param name="context">The System.Runtime.Serialization.StreamingContext that contains contextual information about the source or destination.</param>
		public ExcelException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{

		}
    }
}
