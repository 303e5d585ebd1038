/*
 * Assembles the FM I2C tool for one device under test. It rejects emulation mode, names the DUT
 * from its number and creates a logger, a packet list and an API. Outside command-line mode it
 * also adds a configurer, an FMGooier and a scripter that share that API.
 */
using System;
using SELSATRO.Framework;
using static SELSATRO.Framework.APIBase;
using SELSATRO.CYNENIA.FM.Packets;

namespace SELSATRO.CYNENIA.FM
{
	public class FMBuilder : BuilderBase
	{
		private PacketListBase packetListForGooier = new FMPacketList();

		public FMBuilder()
		{

		}

		public override void BuildCYNENIA(PacketReceiveMode packetReceiveMode, bool deviceEmulationMode = false, int dutNumber = 1, bool commandLineMode = false, bool automationMode = false)
		{
			if (deviceEmulationMode == true)
			{
				throw new Exception("Device emulation mode not supported");
			}

			this.name      = "FM I2C";
			this.dutName   = "DUT" + dutNumber;
			this.logger    = new Logger(name, dutName);

			if (commandLineMode == true)
			{
				this.packetList = new FMPacketList();
				this.api = new FMAPI(this.packetList, this.logger, packetReceiveMode);
			}
			else
			{
				this.configurer = new Configurer();
				this.packetList = new FMPacketList();
				this.api = new FMAPI(this.packetList, this.logger, packetReceiveMode);
				// The FMGooier gets packetListForGooier, a separate FMPacketList created at field
				// initialization, not the packetList handed to the API.
				this.gooier     = new FMGooier(this.name, this.logger, this.configurer, (FMAPI)this.api, this.packetListForGooier);
				this.scripter   = new FMScripter((FMAPI)this.api);
			}
		}


	}
}
