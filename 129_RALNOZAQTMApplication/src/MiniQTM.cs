using System.Windows.Forms;
using RALNOZA.QTMInterface;

namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// The mini QSPR window of mini mode: one line showing the last test message of the run.
    /// </summary>
    public class MiniQTM : Form
    {
        private readonly Label status = new Label();

        public MiniQTM()
        {
            Text = "QSPR";
            Height = 80;
            status.Dock = DockStyle.Fill;
            Controls.Add(status);
        }

        public void OnTestMessage(TestMsgType msgType, TestMessage message)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => OnTestMessage(msgType, message)));
                return;
            }
            status.Text = msgType + " " + message.Message + " " + message.Result;
        }
    }
}
