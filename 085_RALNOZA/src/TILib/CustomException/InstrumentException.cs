using System;

namespace RALNOZA.TILib.CustomException
{
    /// <summary>
    /// Represents an exception that could be thrown about an instrument and need to be handled properly by the instrument driver.
    /// </summary>
    public class InstrumentException : TILibException
    {
        /// <summary>
        /// This is a separate branch from ConfigureFileException, so a catch of either one never
        /// catches the other.
        /// </summary>
        public InstrumentException():base() {}
        public InstrumentException(String msg) : base(msg) {}
        public InstrumentException(string msg, Exception innerException) : base(msg, innerException) {}
    }

    /// <summary>
    /// Represents an exception that is thrown when the specified bus is not listed as a section in the configuration file.
    /// </summary>
    public class HWInterfaceNotFoundException : InstrumentException
    {
        /// <summary>
        /// This derives from InstrumentException, not ConfigureFileException, so handlers for
        /// configuration file errors do not catch a bus missing from the configuration.
        /// </summary>
        public HWInterfaceNotFoundException():base() {}
        public HWInterfaceNotFoundException(String msg) : base(msg) {}
        public HWInterfaceNotFoundException(string msg, Exception innerException) : base(msg, innerException) {}
    }

    /// <summary>
    /// Represents an exception that is thrown when the specified instrument is not available. Could be because the instrument is being used.
    /// </summary>
    public class InstrumentNotAvailableException : InstrumentException
    {
        /// <summary>
        /// Catch this before InstrumentException to treat an unavailable instrument apart from
        /// other instrument errors.
        /// </summary>
        public InstrumentNotAvailableException():base() {}
        public InstrumentNotAvailableException(String msg) : base(msg) {}
        public InstrumentNotAvailableException(string msg, Exception innerException) : base(msg, innerException) {}
    }

    /// <summary>
    /// Represents an exception that is thrown when the specified instrument does not fully implement a certain interface required to perform an operation.
    /// </summary>
    public class InterfaceNotImplementedException : InstrumentException
    {
        /// <summary>
        /// The parameterless form carries only the default message, naming neither the instrument
        /// nor the interface.
        /// </summary>
        public InterfaceNotImplementedException():base() {}
        public InterfaceNotImplementedException(String msg) : base(msg) {}
        public InterfaceNotImplementedException(string msg, Exception innerException) : base(msg, innerException) {}
    }
}
