using System;
using System.IO;
using System.Linq;
using SELSATRO.Framework;
using Xunit;

namespace SELSATRO.CYNENIA.ZigBee.Tests
{
    // The host finds the technologies as SELSATRO.CYNENIA.*.dll files in its directory.
    public class PlugInTests
    {
        [Fact]
        public void Host_LoadsThePlugInAndBuildsItsApiAndItsGooierWithItsTabs()
        {
            string previous = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Path.GetDirectoryName(typeof(SELSATRO.CYNENIA.ZigBee.ZigBeeBuilder).Assembly.Location);
            try
            {
                CYNENIAHandler handler = new CYNENIAHandler(1);
                handler.LoadAllLibrariesAndCreateTypes(false, false);   // window mode: the technology's gooier too
                Assert.Equal(new[] { "15.4" }, handler.GetTechnologyNames());
                Assert.IsType<SELSATRO.CYNENIA.ZigBee.ZigBeeAPI>(handler.GetAPIs().Single());
                handler.StartupGooiers();
                Assert.Equal(new[] { "Packets", "Config", "Send Raw 15.4 Bytes", "Data Transfer", "Devices" }, handler.GetGooiers().Single().UserControls.Select(c => c.TabName));
            }
            finally
            {
                Environment.CurrentDirectory = previous;
            }
        }
    }
}
