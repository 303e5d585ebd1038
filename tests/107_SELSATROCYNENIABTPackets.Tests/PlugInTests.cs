using System;
using System.IO;
using System.Linq;
using SELSATRO.Framework;
using Xunit;

namespace SELSATRO.CYNENIA.BT.Tests
{
    // The host finds the technologies as SELSATRO.CYNENIA.*.dll files in its directory.
    public class PlugInTests
    {
        [Fact]
        public void Host_LoadsThePlugInAndBuildsItsApiAndWorkerAndItsGooierWithItsTabs()
        {
            string previous = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Path.GetDirectoryName(typeof(BTBuilder).Assembly.Location);
            try
            {
                CYNENIAHandler handler = new CYNENIAHandler(1);
                handler.LoadAllLibrariesAndCreateTypes(false, false);   // window mode: the technology's gooier too
                Assert.Equal(new[] { "BT" }, handler.GetTechnologyNames());
                Assert.IsType<BTAPI>(handler.GetAPIs().Single());
                Assert.IsType<BTMainWorkerThread>(handler.GetBuilders().Single().WorkerThreads.Single());
                handler.StartupGooiers();
                Assert.Contains("SCO over HCI", handler.GetGooiers().Single().UserControls.Select(c => c.TabName));
            }
            finally
            {
                Environment.CurrentDirectory = previous;
            }
        }
    }
}
