using System.IO;
using System.Windows.Forms;

namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// Tools > MessageUI: the trace logs that TraceMessage writes (QSPR\Logs under the temporary
    /// folder), newest first; picking one shows its messages.
    /// </summary>
    public class TraceMessageUI : Form
    {
        private readonly ListBox files = new ListBox { Dock = DockStyle.Left, Width = 260 };
        private readonly TextBox messages = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };

        public TraceMessageUI()
        {
            Text = "Trace Messages";
            Width = 900;
            Height = 500;
            Controls.Add(messages);
            Controls.Add(files);
            string folder = Path.Combine(Path.GetTempPath(), "QSPR", "Logs");
            if (Directory.Exists(folder))
            {
                string[] logs = Directory.GetFiles(folder, "*.xml");
                System.Array.Sort(logs);
                System.Array.Reverse(logs);
                foreach (string log in logs)
                    files.Items.Add(log);
            }
            files.SelectedIndexChanged += delegate
            {
                // The log being written stays open, so it is read with sharing.
                using (StreamReader reader = new StreamReader(new FileStream((string)files.SelectedItem, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                    messages.Text = reader.ReadToEnd();
            };
        }
    }
}
