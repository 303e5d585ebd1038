/*
 * Builds a DUT instance. It names the DUT from its number, creates its logger and wraps the given
 * API list in a DUTSpecificAPI. Outside command-line mode it also adds a Configurer and a
 * DUTSpecificGooier that shares this builder's CommonConfigSettings.
 */
using System.Collections.Generic;

namespace SELSATRO.Framework
{
    public class DUTSpecificBuilder : BuilderBase
    {
        private PacketListBase packetList = new EmptyPacketList();
        private CommonConfigSettings commonConfigSettings = new CommonConfigSettings();
        

        public override void BuildCYNENIA(PacketReceiveMode packetReceiveMode, bool deviceEmulationMode = false, int dutNumber = 1, bool commandLineMode = false, bool automationMode = false)
        {
            // Forwards to the overload with an empty API list, so the resulting API has no
            // technologies to fan out to.
            this.BuildCYNENIA(packetReceiveMode, deviceEmulationMode, dutNumber, commandLineMode, automationMode, new List<APIBase>());
        }

        /// <summary>
        /// apiList is passed to DUTSpecificAPI as given, including null when omitted.
        /// </summary>
        public void BuildCYNENIA(PacketReceiveMode packetReceiveMode, bool deviceEmulationMode = false, int dutNumber = 1, bool commandLineMode = false, bool automationMode = false, List<APIBase> apiList = null)
        {
            this.name = "DUT";
            // dutNumber 2 gives "DUT2", which also labels the logger.
            this.dutName = "DUT" + dutNumber;
            this.logger = new Logger("  ", dutName);

            // Command-line mode creates no configurer or gooier, so no GUI or saved settings exist
            // for this DUT.
            if (commandLineMode)
            {
                this.api = new DUTSpecificAPI(packetList, logger, packetReceiveMode, apiList);
            }
            else
            {
                this.configurer = new Configurer();
                this.api = new DUTSpecificAPI(packetList, logger, packetReceiveMode, apiList);
                this.gooier = new DUTSpecificGooier(name, logger, configurer, (DUTSpecificAPI)this.api, commonConfigSettings);
            }
        }

    }
}
