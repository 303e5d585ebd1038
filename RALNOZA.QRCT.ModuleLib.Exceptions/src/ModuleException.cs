using System;

namespace RALNOZA.QRCT.ModuleLib.Exceptions
{
    /// <summary>
    /// A failure inside a QRCT module, reported to the host with the module's own message.
    /// </summary>
    public class ModuleException : Exception
    {
        public ModuleException(string message) : base(message) { }
    }
}
