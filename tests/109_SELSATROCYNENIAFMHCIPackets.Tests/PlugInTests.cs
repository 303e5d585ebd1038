using System;
using System.IO;
using System.Linq;
using SELSATRO.Framework;
using Xunit;

namespace SELSATRO.CYNENIA.FMHCI.Tests
{
    // The host finds the technologies as SELSATRO.CYNENIA.*.dll files in its directory.
    public class PlugInTests
    {
        [Fact]
        public void Host_LoadsThePlugInAndBuildsItsApi()
        {
            string previous = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Path.GetDirectoryName(typeof(SELSATRO.CYNENIA.FMHCI.FMHCIBuilder).Assembly.Location);
            try
            {
                CYNENIAHandler handler = new CYNENIAHandler(1);
                handler.LoadAllLibrariesAndCreateTypes(false, true);
                Assert.Equal(new[] { "FM HCI" }, handler.GetTechnologyNames());
                Assert.IsType<SELSATRO.CYNENIA.FMHCI.FMHCIAPI>(handler.GetAPIs().Single());
            }
            finally
            {
                Environment.CurrentDirectory = previous;
            }
        }
    }
}
