/*
 * Input plugin variant with a settable connection flag and an EstablishConnection hook that
 * returns false unless overridden.
 */
namespace RALNOZA.ELNEVIK.DM.DataStructures.PluginDataStructure
{
    public class ConnectionBasedInputPlugin : InputPlugin 
    {
        private bool pluginNeedsConnection;
        public bool PluginNeedsConnection
        {
            get { return pluginNeedsConnection; }
            set { pluginNeedsConnection = value; }
        }

        public virtual bool EstablishConnection(object connectionDetails)
        {
            return false;
        }
    }
}
