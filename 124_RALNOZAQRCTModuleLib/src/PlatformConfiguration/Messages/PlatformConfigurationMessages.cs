/*
 * Defines typed messages for opening NV, RFC and PFC files, for application exit, and for
 * launching an RF config control. Each one carries its data as read-only properties set in the
 * constructor.
 */
namespace RALNOZA.QRCT.ModuleLib.PlatformConfiguration.Messages
{
    public class PlatformConfiguration_OpenNVFile
    {
        public PlatformConfiguration_OpenNVFile(string filePath)
        {
            FilePath = filePath;
        }
        public string FilePath { get; }
    }
    public class PlatformConfiguration_OpenRFCFile
    {
        public PlatformConfiguration_OpenRFCFile(string filePath)
        {
            FilePath = filePath;
        }
        public string FilePath { get; }
    }

    /// <summary>
    /// Carries no data; its type alone is the signal.
    /// </summary>
    public class QRCT_ApplicationExit
    {
        public QRCT_ApplicationExit()
        {
        }
    }

    public class QRCT_LaunchRFConfigControl
    {
        /// <summary>
        /// Identifier can be any object. It is passed through unchanged next to the control.
        /// </summary>
        public QRCT_LaunchRFConfigControl(Interfaces.RFConfig.IRFConfigControl RFConfigControl, object Identifier)
        {
            this.RFConfigControl = RFConfigControl;
            this.Identifier = Identifier;
        }
        public Interfaces.RFConfig.IRFConfigControl RFConfigControl { get; }
        public object Identifier { get; }
    }

    public class PlatformConfiguration_OpenPFCFile
    {
        public PlatformConfiguration_OpenPFCFile(string filePath)
        {
            FilePath = filePath;
        }
        public string FilePath { get; }
    }
}
