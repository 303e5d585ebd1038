using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT.Packets;

namespace SELSATRO.CYNENIA.BT
{
    /// <summary>
    /// Jallanor scripting for the Bluetooth device: scripts send and receive through the BT API, and
    /// the connection values the tool learns (BD address, connection handles, packet types) are
    /// offered to scripts as override parameter variables.
    /// </summary>
    public class BTScripter : ScripterBase
    {
        private BTAPI btAPI;
        protected BTPacketList btPacketList;
        private BTScriptOverrideParams btScriptOverrideParams;

        public BTScripter(BTAPI btAPI, BTPacketList btPacketList)
        {
            this.btAPI = btAPI;
            this.btPacketList = btPacketList;

            // Create a ModeAgnosticDataReceiver that will wrap the passed in APIBase and interface jallanor to it.
            this.modeAgnosticDataReceiver = new ModeAgnosticDataReceiver(btAPI);

            this.btScriptOverrideParams = new BTScriptOverrideParams(this, btAPI);
        }
    }
}
