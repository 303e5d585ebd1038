using System;
using System.Drawing;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.ZigBee
{
    /// <summary>
    /// Asks for the parameters the coordinator starts its beacon with: channel, PAN ID, superframe
    /// and beacon order, whether it is the PAN coordinator, and the short address it hands out.
    /// </summary>
    public class ZigBeeBeaconParameters : Form
    {
        private readonly NumericUpDown channelId = new NumericUpDown { Minimum = 11, Maximum = 26 };
        private readonly TextBox panId = new TextBox();
        private readonly NumericUpDown superFrameOrder = new NumericUpDown { Maximum = 15 };
        private readonly NumericUpDown beaconOrder = new NumericUpDown { Maximum = 15 };
        private readonly CheckBox isPanCoordinator = new CheckBox { Text = "PAN coordinator", AutoSize = true };
        private readonly TextBox assignShortAddress = new TextBox();

        public ZigBeeBeaconParameters()
        {
            Text = "Beacon Parameters";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 250);
            AddRow("Channel", channelId, 12);
            AddRow("PAN ID (hex)", panId, 42);
            AddRow("Superframe order", superFrameOrder, 72);
            AddRow("Beacon order", beaconOrder, 102);
            AddRow("Short address to assign (hex)", assignShortAddress, 132);
            isPanCoordinator.Location = new Point(12, 164);
            Controls.Add(isPanCoordinator);
            Button ok = new Button { Text = "OK", Location = new Point(132, 210) };
            ok.Click += buttonOK_Click;
            Button cancel = new Button { Text = "Cancel", Location = new Point(214, 210), DialogResult = DialogResult.Cancel };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void AddRow(string label, Control control, int top)
        {
            Controls.Add(new Label { Text = label, AutoSize = true, Location = new Point(12, top + 3) });
            control.Location = new Point(190, top);
            control.Width = 98;
            Controls.Add(control);
        }

        public uint ChannelId
        {
            get { return (uint)channelId.Value; }
            set { channelId.Value = Math.Max(channelId.Minimum, Math.Min(channelId.Maximum, value)); }
        }

        public uint PanId { get; set; }

        public uint SuperFrameOrder
        {
            get { return (uint)superFrameOrder.Value; }
            set { superFrameOrder.Value = Math.Min(superFrameOrder.Maximum, value); }
        }

        public uint BeaconOrder
        {
            get { return (uint)beaconOrder.Value; }
            set { beaconOrder.Value = Math.Min(beaconOrder.Maximum, value); }
        }

        public bool IsPanCoordinator
        {
            get { return isPanCoordinator.Checked; }
            set { isPanCoordinator.Checked = value; }
        }

        public uint AssignShortAddress { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            panId.Text = PanId.ToString("X4");
            assignShortAddress.Text = AssignShortAddress.ToString("X4");
        }

        /// <summary>
        /// Keeps the dialog open while the PAN ID or the short address is not a 16-bit hex number.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            ushort pan, shortAddress;
            if (!ushort.TryParse(panId.Text, System.Globalization.NumberStyles.HexNumber, null, out pan)
                || !ushort.TryParse(assignShortAddress.Text, System.Globalization.NumberStyles.HexNumber, null, out shortAddress))
            {
                return;
            }
            PanId = pan;
            AssignShortAddress = shortAddress;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
