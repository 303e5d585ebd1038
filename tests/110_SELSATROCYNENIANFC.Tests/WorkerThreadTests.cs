using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SELSATRO.CYNENIA.NFC.Packets;
using SELSATRO.Framework;
using Xunit;

namespace SELSATRO.CYNENIA.NFC.Tests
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
        public void PatchFirmware_ASecondPatchRequestedWhileTheFirstRunsIsRunToo()
        {
            Logger logger = new Logger("NFC", "DUT");
            NFCMainWorkerThreadInternal worker = new NFCMainWorkerThreadInternal(logger, new NFCAPI(new NFCPacketList(), logger, PacketReceiveMode.Synchronous));
            worker.Startup();
            worker.PatchFirmware("no-such-patch-1.bin");
            Form first = WaitForErrorBox(null);
            worker.PatchFirmware("no-such-patch-2.bin");
            first.Invoke((MethodInvoker)first.Close);
            Form second = WaitForErrorBox(first);
            if (second != null)
                second.Invoke((MethodInvoker)second.Close);
            worker.Shutdown();
            Assert.NotNull(second);
        }
    }
}
