using System.Windows.Forms;

namespace RALNOZA.QTMApplication
{
    /// <summary>An embedded (remote) target's settings: name, address, port, default path, time-out.</summary>
    public class Options : InputDialog
    {
        private readonly TextBox name = new TextBox();
        private readonly TextBox address = new TextBox();
        private readonly NumericUpDown port = new NumericUpDown { Maximum = 65535 };
        private readonly TextBox path = new TextBox();
        private readonly NumericUpDown timeout = new NumericUpDown { Maximum = int.MaxValue };
        private readonly CheckBox connect = new CheckBox { Text = "Connect on creation", Checked = true };

        public Options() : base("Target Options")
        {
            AddField("Target name", name);
            AddField("IP address", address);
            AddField("Port", port);
            AddField("Default path", path);
            AddField("Time-out (s)", timeout);
            AddField(null, connect);
            AddButtons("OK");
            TargetCreation = false;
        }

        /// <summary>A new target: its name and whether to connect at once can be set; else they are fixed.</summary>
        public bool TargetCreation
        {
            get { return name.Enabled; }
            set { name.Enabled = connect.Visible = value; }
        }

        /// <summary>A connected target's address and port cannot change.</summary>
        public bool TargetConnected
        {
            get { return !address.Enabled; }
            set { address.Enabled = port.Enabled = !value; }
        }

        public string TargetName { get { return name.Text; } set { name.Text = value; } }
        public string IPAddress { get { return address.Text; } set { address.Text = value; } }
        public int PortNumber { get { return (int)port.Value; } set { port.Value = value; } }
        public string DefaultPath { get { return path.Text; } set { path.Text = value; } }
        public int Timeout { get { return (int)timeout.Value; } set { timeout.Value = value; } }
        public bool ConnectOnCreation { get { return connect.Checked; } }
    }
}
