using System;

namespace RALNOZA.TILib.CustomException
{
    /// <summary>
    /// Represents an exception that could be thrown with regards to the configuration file parsing in
    /// the Test Instrumentation Library (TILib). It has three concrete subclasses.
    /// </summary>
    public class ConfigureFileException : TILibException
    {
        /// <summary>
        /// Catching this type also catches CorruptedFileException, DriverNotFoundException and
        /// ResourceNotFoundException. Catch clauses for those must come before this one, or the
        /// compiler rejects them as unreachable.
        /// </summary>
        public ConfigureFileException():base() {}
        public ConfigureFileException(String msg) : base(msg) {}
        public ConfigureFileException(string msg, Exception innerException) : base(msg, innerException) {}
    }

    /// <summary>
    /// Represents an exception that is thrown when a Test Instrumentation Library configure file is corrupted.
    /// </summary>
    public class CorruptedFileException : ConfigureFileException
    {
        /// <summary>
        /// Without a message, Message falls back to the system default text, which names neither
        /// the file nor the fault.
        /// </summary>
        public CorruptedFileException():base() {}
        public CorruptedFileException(String msg) : base(msg) {}
        public CorruptedFileException(string msg, Exception innerException) : base(msg, innerException) {}
    }

    /// <summary>
    /// Represents an exception that is thrown when the driver class specified is not found in the configuration (XML) file.
    /// </summary>
    public class DriverNotFoundException : ConfigureFileException
    {
        public DriverNotFoundException():base() {}
        public DriverNotFoundException(String msg) : base(msg) {}
        /// <summary>
        /// innerException may be null; any cause passed here is kept as InnerException.
        /// </summary>
        public DriverNotFoundException(string msg, Exception innerException) : base(msg, innerException) {}
    }

    /// <summary>
    /// Represents an exception that is thrown when the specified resource doesn't exist in the configure file section.
    /// </summary>
    public class ResourceNotFoundException : ConfigureFileException
    {
        public ResourceNotFoundException():base() {}
        public ResourceNotFoundException(String msg) : base(msg) {}
        public ResourceNotFoundException(string msg, Exception innerException) : base(msg, innerException) {}
    }
}
