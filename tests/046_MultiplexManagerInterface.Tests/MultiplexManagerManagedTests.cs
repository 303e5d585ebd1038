using System;
using System.IO;
using System.Runtime.InteropServices;
using MultiplexManagerInterface;
using RALNOZA.VISA;
using Xunit;

namespace MultiplexManagerInterfaceTests
{
    // The calls a native test program makes, with the char pointers it passes.
    public unsafe class MultiplexManagerManagedTests : IDisposable
    {
        private const int TestTreeInputParameters = 1;
        private readonly string resource = "TCPIP0::127.0.0.1::" + Guid.NewGuid().ToString("N") + "::INSTR";
        private readonly string file = Path.Combine(Path.GetTempPath(), "mmi-" + Guid.NewGuid().ToString("N") + ".xml");
        private readonly MultiplexManagerManaged mm = new MultiplexManagerManaged();

        public MultiplexManagerManagedTests()
        {
            File.WriteAllText(file,
                "<root><MULTI_DUT_CONFIG><MULTIPLEXERS><MULTIPLEXER ID=\"1\">" +
                "<DRIVER_DLL>MCI_EVNEZO_SCPI.dll</DRIVER_DLL><BUS_CONFIG>" + resource + "</BUS_CONFIG>" +
                "<ROUTING_CONFIG PORTS=\"C0_LTE_TX0,WWAN_ANT0\" CALDB_TX_PATH_ID=\"4\" CALDB_RX_PATH_ID=\"5\">1:2;3:4</ROUTING_CONFIG>" +
                "</MULTIPLEXER></MULTIPLEXERS><GROUPS><GROUP ID=\"7\">" +
                "<DUT ID=\"1\"><MULTIPLEXER_IDS>1</MULTIPLEXER_IDS><MULTIPLEXER_PATHS>1</MULTIPLEXER_PATHS></DUT>" +
                "<DUT ID=\"2\"><MULTIPLEXER_IDS>1</MULTIPLEXER_IDS><MULTIPLEXER_PATHS>2</MULTIPLEXER_PATHS></DUT>" +
                "</GROUP></GROUPS></MULTI_DUT_CONFIG></root>");
        }

        public void Dispose()
        {
            File.Delete(file);
        }

        private static sbyte* Ansi(string s)
        {
            return (sbyte*)Marshal.StringToHGlobalAnsi(s);
        }

        private string Closed()
        {
            Visa32 visa = new Visa32 { Resource = resource };
            try
            {
                visa.WriteString("QCOM:SENS:ROUT:PORT:CLOS?");
                return visa.ReadString().TrimEnd('\n');
            }
            finally
            {
                visa.Close();
            }
        }

        [Fact]
        public void SwitchPathRoutesTheDutNamedByTheGlobalVariables()
        {
            mm.SetMultiPortGlobalVariable(Ansi(file), 2);

            Assert.True(mm.SwitchPath(0, Ansi(""), 0, Ansi("C0_LTE_TX0"), Ansi("")));
            Assert.Equal("(@3)", Closed());

            Assert.True(mm.SwitchPathByAntennaNumbers(TestTreeInputParameters, Ansi(file), 1, Ansi("WWAN_ANT0"), Ansi("WWAN_ANT0"), Ansi("")));
            Assert.Equal("(@1)", Closed());
        }

        [Fact]
        public void GlobalVariablesAreSet()
        {
            mm.SetGlobalVariable(Ansi("MMI_TEST"), Ansi("x"));
            Assert.True(mm.SetPortsPathsGlobalVariable(TestTreeInputParameters, Ansi(file), 1));
            Assert.Equal("x", RALNOZA.MultiplexManager.MultiplexManagerStatic.GetGlobalVariable("MMI_TEST"));
            Assert.Equal("4:5", RALNOZA.MultiplexManager.MultiplexManagerStatic.GetGlobalVariable("MM_Paths_For_AntNumbers"));
        }

        [Fact]
        public void GlobalVariableIsReadIntoTheCallersBufferWithinItsSize()
        {
            mm.SetGlobalVariable(Ansi("MMI_READ"), Ansi("abc"));
            sbyte* buffer = stackalloc sbyte[4];
            mm.GetGlobalVariable(Ansi("MMI_READ"), buffer, 4);
            Assert.Equal("abc", new string(buffer));
            mm.GetGlobalVariable(Ansi("MMI_READ"), buffer, 3);   // no room for its NUL
            Assert.Equal("", new string(buffer));
        }

        [Fact]
        public void LockAndUnlockTheDutsGroup()
        {
            Assert.True(mm.LockResource(TestTreeInputParameters, Ansi(file), 1, 5));
            Assert.False(mm.LockResource(TestTreeInputParameters, Ansi(file), 2, 1));
            Assert.True(mm.UnlockResource(TestTreeInputParameters, Ansi(file), 1));
            Assert.True(mm.UnlockResource(TestTreeInputParameters, Ansi(file), 2));
        }
    }
}
