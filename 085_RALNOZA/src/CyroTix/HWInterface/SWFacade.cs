using Logger = RALNOZA.TILib.Logger;
using RALNOZA.TILib.HWInterface;

namespace RALNOZA.CyroTix.HWInterface
{
    /// <summary>
    /// Because the SW Facade layer doesn't directly interface to
    /// any hardware, these methods are essentially non-ops.
    /// </summary>
    public class SWFacade : ISWFacade, ISimulation
    {
        private string configInfo;

        /// <summary>
        /// Represents the Configuration Info associated with a HWInterface.  Typically,
        /// this would contain information such as serial port number, GPIB adapter type,
        /// server narrow or wide band IP address, etc.
        /// </summary>
        public string ConfigInfo
        {
            // The getter logs on every call, and both the get and set messages show the value,
            // which may be null.
            get
            {
                Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_USER_MESSAGE, "SWFacade.ConfigInfo get", configInfo));

                return configInfo;
            }

            set
            {
                configInfo = value;

                Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_USER_MESSAGE, "SWFacade.ConfigInfo set", configInfo));
            }
        }

        /// <summary>
        /// Because the SW Facade layer doesn't directly interface to
        /// any hardware, this function is a non-op.
        /// </summary>
        public bool IsOpen()
        {
            // This always returns true, so callers that open the port when IsOpen() is false never
            // call Open on this class.
            return true;
        }

        /// <summary>
        /// Because the SW Facade layer doesn't directly interface to
        /// any hardware, this function is a non-op.
        /// </summary>
        public void Close()
        {
        }

        /// <summary>
        /// Because the SW Facade layer doesn't directly interface to
        /// any hardware, this function is a non-op.
        /// </summary>
        public void Open()
        {
        }

        /// <summary>
        /// Because the SW Facade layer doesn't directly interface to
        /// any hardware, this function is a non-op.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
