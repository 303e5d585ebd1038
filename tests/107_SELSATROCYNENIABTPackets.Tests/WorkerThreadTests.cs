using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SELSATRO.CYNENIA.BT.Packets;
using SELSATRO.Framework;
using Xunit;

namespace SELSATRO.CYNENIA.BT.Tests
{
    public class WorkerThreadTests
    {
        // A failed job shows its error box on the worker thread, and the job runs until the box is closed.
        private static Form WaitForErrorBox(Form other)
        {
            for (int i = 0; i < 100; i++)
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Error" && f != other);
                if (box != null)
                    return box;
                Thread.Sleep(50);
            }
            return null;
        }

        [Fact]
        public void WriteNvm_ASecondWriteRequestedWhileTheFirstRunsIsRunToo()
        {
            Logger logger = new Logger("BT", "DUT1");
            BTMainWorkerThread worker = new BTMainWorkerThread(logger, new BTAPI(new BTPacketList(), logger, PacketReceiveMode.Synchronous, new BTConfigSettings()), new SpecificPacketNotifier());
            worker.Startup();
            worker.WriteNvm("no-such-nvm-1.nvm", false, ProtocolHCI.SleepModeState.NONE);
            Form first = WaitForErrorBox(null);
            worker.WriteNvm("no-such-nvm-2.nvm", false, ProtocolHCI.SleepModeState.NONE);
            first.Invoke((MethodInvoker)first.Close);
            Form second = WaitForErrorBox(first);
            if (second != null)
                second.Invoke((MethodInvoker)second.Close);
            worker.Shutdown();
            Assert.NotNull(second);
        }
    }
}
