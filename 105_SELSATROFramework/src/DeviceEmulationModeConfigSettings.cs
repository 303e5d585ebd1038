/*
 * Holds device emulation settings: an automatic-response flag and a response delay, both
 * defaulting off.
 */
namespace SELSATRO.Framework
{
    public class DeviceEmulationModeConfigSettings
    {

        public bool AutomaticallyRespondToCommands = false;
        public int AutomaticResponseDelayMs = 0;

        public DeviceEmulationModeConfigSettings()
        {
        }


    }

}
